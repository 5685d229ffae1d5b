using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Carries the reason the API could not be created.
    /// </summary>
    public partial class ApiCreationException : Exception
    {
        private readonly bool m_isRecoverable;

        internal ApiCreationException(string message, bool isRecoverable)
            : base(message)
        {
            m_isRecoverable = isRecoverable;
        }

        /// <summary>
        /// Whether creating the API again may succeed.
        /// </summary>
        public bool IsRecoverable => m_isRecoverable;
    }

    /// <summary>
    /// Reports a change of the universal login's authentication status.
    /// </summary>
    public partial class AuthenticationStatusUpdateEventArgs : EventArgs
    {
        private readonly AuthenticationStatus m_status;

        internal AuthenticationStatusUpdateEventArgs(AuthenticationStatus status)
        {
            m_status = status;
        }

        public AuthenticationStatus Status => m_status;
    }

    /// <summary>
    /// Profit and loss figures of a calculator, a trade subscription or the tradebook.
    /// </summary>
    public partial class ProfitLossStatistics
    {
        public int BuyPosition { get; internal set; }

        public int SellPosition { get; internal set; }

        public double TotalBuyPrice { get; internal set; }

        public double TotalSellPrice { get; internal set; }

        public int FillCount { get; internal set; }
    }

    /// <summary>
    /// The error of an asynchronous operation, such as a feed request.
    /// </summary>
    public unsafe partial class AsyncOperationError
    {
        private readonly string m_message;

        /// <summary>
        /// An error the core reported with a status; the first int of the status is its code.
        /// </summary>
        internal AsyncOperationError(xt_ns.Status* status)
        {
            m_message = "Error " + *(int*)status;
        }

        internal AsyncOperationError(FeedRequest request)
        {
            m_message = "Feed request " + request.RequestId + " failed";
        }

        public string Message => m_message;

        public override string ToString()
        {
            return m_message;
        }
    }

    /// <summary>
    /// A request to a feed, known by the id the core gave it; the core keeps whether it failed.
    /// </summary>
    internal partial class FeedRequest
    {
        private readonly int m_requestId;

        internal FeedRequest(int requestId)
        {
            m_requestId = requestId;
        }

        internal int RequestId => m_requestId;

        internal bool IsError => NativeModule.IsFeedRequestError(m_requestId);
    }

    internal partial class ConnectionReadyListener
    {
    }

    /// <summary>
    /// The universal login's hub: it tells whether the user may trade and through which brokers.
    /// </summary>
    internal partial class SolmeDexHub
    {
        private volatile bool m_forceLogOff;
        private readonly System.Collections.Generic.HashSet<int> m_deniedBrokers = new System.Collections.Generic.HashSet<int>();
        private readonly System.Collections.Generic.Dictionary<int, string> m_differentialGatewayData = new System.Collections.Generic.Dictionary<int, string>();

        internal bool IsUserForceLogOff()
        {
            return m_forceLogOff;
        }

        internal bool IsUserAllowedToUseTTAPI()
        {
            return !m_forceLogOff;
        }

        internal bool IsBrokerAllowed(int brokerId)
        {
            lock (m_deniedBrokers)
                return !m_deniedBrokers.Contains(brokerId);
        }

        /// <summary>
        /// Forgets the per-gateway data the hub sent since the last full gateway list.
        /// </summary>
        internal void ClearDifferentialGatewayData()
        {
            lock (m_differentialGatewayData)
                m_differentialGatewayData.Clear();
        }
    }

    public partial class RiskManager
    {
    }

    /// <summary>
    /// Gives the instrument details of an order, fill, price or quantity.
    /// </summary>
    public interface IInstrumentDetailsProvider
    {
        InstrumentDetails InstrumentDetails { get; }
    }

    /// <summary>
    /// The outcome of a request: Error is null when it succeeded.
    /// </summary>
    public partial class RequestCompletedEventArgs : EventArgs
    {
        private readonly Exception m_error;

        public RequestCompletedEventArgs(Exception error)
        {
            m_error = error;
        }

        public Exception Error => m_error;
    }

    /// <summary>
    /// A request of a session whose completion is reported once with TEventArgs.
    /// </summary>
    public abstract partial class Request<TEventArgs> : InternalNonSessionRequest<TEventArgs> where TEventArgs : RequestCompletedEventArgs
    {
        public Session Session { get; internal set; }
    }

    /// <summary>
    /// Submit starts the request; Completed is raised when it completes.
    /// </summary>
    public abstract partial class InternalNonSessionRequest<TEventArgs> : IDisposable where TEventArgs : RequestCompletedEventArgs
    {
        public event EventHandler<TEventArgs> Completed;

        protected abstract void SubmitImpl();

        public void Submit()
        {
            SubmitImpl();
        }

        protected void OnCompleted(TEventArgs args)
        {
            EventHandler<TEventArgs> handlers = Completed;
            if (handlers != null)
                handlers(this, args);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Completed = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The legs of an instrument, each with its own Instrument for the session.
    /// </summary>
    public class LegList : System.Collections.ObjectModel.ReadOnlyCollection<Leg>
    {
        internal LegList(Session session, SharedLegList legs)
            : base(legs.ConvertAll(leg => new Leg(session, leg)))
        {
        }
    }
}

namespace LanvoVan.JALVOZO.Autospreader
{
    /// <summary>
    /// One leg of a spread's details.
    /// </summary>
    public partial class SpreadLegDetails
    {
    }
}

namespace LanvoVan.JALVOZO.CustomerDefaults
{
    /// <summary>
    /// Customer defaults of one customer for a gateway, market, product and product type.
    /// </summary>
    internal partial class CustomerDefaultEntry : OrderDefaultEntry
    {
        /// <summary>
        /// The broker of an entry.
        /// </summary>
        public struct BrokerInfo
        {
            private readonly ushort m_brokerId;

            public BrokerInfo(ushort brokerId)
            {
                m_brokerId = brokerId;
            }

            public ushort BrokerId => m_brokerId;
        }

        public string Customer { get; internal set; }

        public BrokerInfo Broker { get; internal set; }

        public string AccountName { get; internal set; }

        public AccountType AccountType { get; internal set; }

        public string FFT2 { get; internal set; }

        public string FFT3 { get; internal set; }

        public string GiveUp { get; internal set; }

        public string UserTag { get; internal set; }

        public string OnBehalfOfUser { get; internal set; }

        public string OnBehalfOfMemberGroupTrader { get; internal set; }

        /// <summary>
        /// True when the entry trades on behalf of another user or trader.
        /// </summary>
        public bool HasOBO => !string.IsNullOrEmpty(OnBehalfOfUser) || !string.IsNullOrEmpty(OnBehalfOfMemberGroupTrader);
    }
}

namespace LanvoVan.JALVOZO.Internal
{
    internal partial class SyntheticOrderResponse
    {
    }
}
