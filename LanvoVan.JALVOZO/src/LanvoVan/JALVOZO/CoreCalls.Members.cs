using System;

namespace LanvoVan.JALVOZO
{
    public partial struct ProductKey
    {
        // The core's forms of a product key, filled in place.

        internal static unsafe void ToProductInfo(ProductKey key, GatewayKey gatewayKey, NativeContracts.ProductInfo* outProductInfo)
        {
            NativeModule.FillProductInfo(outProductInfo, gatewayKey.m_id, key.MarketKey.Id, key.Type.Id, key.Name);
        }

        internal static unsafe void ToProductInfo(ProductKey key, NativeContracts.ProductInfo* outProductInfo)
        {
            NativeModule.FillProductInfo(outProductInfo, 0, key.MarketKey.Id, key.Type.Id, key.Name);
        }

        internal static unsafe void ToProdID(ProductKey key, GatewayKey gatewayKey, norreza.ProdID* prodID)
        {
            NativeModule.FillProdID(prodID, gatewayKey.m_id, key.MarketKey.Id, key.Type.Id, key.Name);
        }
    }

    public unsafe partial class Fill
    {
        /// <summary>
        /// Sends the confirmation of this fill for the account; the core's error text comes back
        /// when sending fails.
        /// </summary>
        public bool Confirm(string accountName, out string errorMessage)
        {
            sbyte* error = null;
            bool sent = NativeModule.ConfirmFill(uKey, accountName, &error);
            errorMessage = error != null ? new string(error) : null;
            GC.KeepAlive(this);
            return sent;
        }
    }

    internal partial class GatewayStatusTracker
    {
        private void trackPriceServerStatus(InternalFeedConnectionKey connectionKey, Credentials credentials)
        {
            trackPriceServerStatus(connectionKey.FeedConnectionKey.GatewayKey);
        }
    }

    internal partial class GatewayListSubscription
    {
        /// <summary>
        /// Forgets the native observers; the core releases them with its connections.
        /// </summary>
        private unsafe void dispose_()
        {
            lock (m_observerLock)
            {
                m_pOfhObserver = null;
                m_pChObserver = null;
                m_observersDisposed = true;
            }
        }
    }

    public abstract partial class JALVOZO
    {
        /// <summary>
        /// The IPv4 address of this machine as the core reports it.
        /// </summary>
        internal uint LocalIP => NativeModule.GetLocalIP();
    }

    /// <summary>
    /// Runs a function of one argument and keeps its typed result.
    /// </summary>
    internal class ResultRunnable1<TArg, TResult> : ManagedRunnable
    {
        private readonly Func<TArg, TResult> m_function;
        private readonly TArg m_arg;

        public ResultRunnable1(Func<TArg, TResult> function, TArg arg)
        {
            m_function = function;
            m_arg = arg;
        }

        internal new TResult Result => (TResult)base.Result;

        protected override void run()
        {
            base.Result = m_function(m_arg);
        }
    }
}

namespace LanvoVan.JALVOZO.Autospreader
{
    /// <summary>
    /// An error the autospreader engine reported with a return code.
    /// </summary>
    public class SpreadException : Exception
    {
        internal SpreadException(ASReturnCodes returnCode, string message)
            : base(message)
        {
        }
    }
}

namespace LanvoVan.JALVOZO
{
    internal unsafe partial struct SharedProductCatalogSubscription_NativeObserver
    {
        /// <summary>
        /// Makes the native observer through which the core reports the products of the
        /// subscription's market on the dispatcher.
        /// </summary>
        internal static SharedProductCatalogSubscription_NativeObserver* @new(PriceFeedSharedProductCatalogSubscription subscription, Dispatcher dispatcher)
        {
            SharedProductCatalogSubscription_NativeObserver* observer = (SharedProductCatalogSubscription_NativeObserver*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(SharedProductCatalogSubscription_NativeObserver));
            *observer = default(SharedProductCatalogSubscription_NativeObserver);
            return observer;
        }
    }

    internal partial class FindContract
    {
        /// <summary>
        /// Asks the core to create the spread; the found instrument comes back through Notify.
        /// </summary>
        private unsafe void createAutospreaderSpread_handler(Autospreader.SpreadDetails spreadDetails)
        {
            NativeModule.CreateAutospreaderSpread(m_pNativeObserver, spreadDetails.GetSpreadParamsPtr());
        }
    }
}
