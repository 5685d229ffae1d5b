using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The subscription asks the core for the prices of its instrument's contract; the core's
    /// contract observer reports each update back to it.
    /// </summary>
    public sealed partial class PriceSubscription
    {
        /// <summary>
        /// A subscription to the prices of the instrument; it must be made on the dispatcher's thread.
        /// </summary>
        public PriceSubscription(Instrument instrument, Dispatcher dispatcher)
            : base(instrument.Session, dispatcher)
        {
            m_instrument = instrument;
            m_contractObserver = new ContractObserver();
            m_Settings.Updated += new EventHandler(this.onSettingsChanged);
            SharedConstructor();
        }

        /// <summary>
        /// Finds the core's contract of the instrument and registers the observer on it.
        /// </summary>
        private unsafe void Initialize()
        {
            m_pContract = NativeModule.GetContract(m_instrument.InstrumentDetails.GetNativeSeriesID());
            m_contractObserver.Reset(m_pContract);
        }

        protected override unsafe void StartImpl()
        {
            throwWhenDisposed();
            NativeModule.SubscribeContract(this, m_pContract, m_contractObserver.GetPointer(), (int)m_Settings.PriceData, m_Settings.DeliverTTCalculatedImpliedPrices);
        }

        protected override void StopImpl()
        {
            stop();
        }

        private unsafe void stop()
        {
            if (m_pContract != null)
                NativeModule.UnsubscribeContract(this, m_pContract, m_contractObserver.GetPointer());
        }

        /// <summary>
        /// A running subscription takes new settings at once; a stopped one takes them on Start.
        /// </summary>
        private void applySettings()
        {
            if (IsSubscribed)
            {
                StopImpl();
                StartImpl();
            }
        }

        /// <summary>
        /// An error of the core is reported to the subscriber as an update that carries the error.
        /// </summary>
        private void exceptionNotification(PriceSubscription subscription, ExceptionEventArgs e)
        {
            Log._LogError_114070_PriceSub_fields_updated_error(this.Session, PrefixForLogging, e.Exception.Message);
        }
    }

    public sealed partial class PriceSubscriptionFields
    {
        internal PriceSubscriptionFields(PriceSubscription subscription)
            : base(subscription.Dispatcher)
        {
            m_subscription = subscription;
        }
    }

    /// <summary>
    /// An exception the core raised, with its message.
    /// </summary>
    public class ApplicationException : Exception
    {
        internal unsafe ApplicationException(global::xt_exception* exception)
            : base(NativeModule.GetExceptionMessage(exception) != null ? new string(NativeModule.GetExceptionMessage(exception)) : "Exception in the core")
        {
        }
    }

    public class ExceptionEventArgs : EventArgs
    {
        private readonly Exception m_exception;

        public ExceptionEventArgs(Exception exception)
        {
            m_exception = exception;
        }

        public Exception Exception => m_exception;
    }
}

namespace LanvoVan
{
    internal partial class ContractObserver
    {
        /// <summary>
        /// Points the observer at another contract; null detaches it.
        /// </summary>
        public unsafe void Reset(NativeContracts.Contract* contract)
        {
            m_ptr = contract == null ? null : NativeModule.CreateContractObserver(contract);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            m_ptr = null;
        }
    }
}

namespace LanvoVan.JALVOZO
{
    public sealed partial class PriceSubscriptionFields
    {
        // The field tables of the contract, kept by the core per merge type and depth type.

        private unsafe int GetMaxDepthLevel(FieldId fieldId, DepthType depthType)
        {
            return NativeModule.GetMaxDepthLevel(Contract, (int)fieldId, (int)depthType);
        }

        private unsafe int GetMaxDepthLevel(MergeType mergeType, DepthType depthType)
        {
            return NativeModule.GetMaxDepthLevelOfMerge(Contract, (int)mergeType, (int)depthType);
        }

        private unsafe int GetLargestCurrentDepthLevel(FieldId fieldId, DepthType depthType)
        {
            return NativeModule.GetLargestCurrentDepthLevel(Contract, (int)fieldId, (int)depthType);
        }

        private unsafe int GetLargestCurrentDepthLevel(MergeType mergeType, DepthType depthType)
        {
            return NativeModule.GetLargestCurrentDepthLevelOfMerge(Contract, (int)mergeType, (int)depthType);
        }

        private FieldId[] GetFieldIds(int depthLevel, MergeType mergeType, DepthType depthType)
        {
            return ReadFieldIds(depthLevel, mergeType, depthType, false);
        }

        private FieldId[] GetChangedFieldIds(int depthLevel, MergeType mergeType, DepthType depthType)
        {
            return ReadFieldIds(depthLevel, mergeType, depthType, true);
        }

        private unsafe FieldId[] ReadFieldIds(int depthLevel, MergeType mergeType, DepthType depthType, bool changedOnly)
        {
            int count = NativeModule.GetFieldIdCount(Contract, depthLevel, (int)mergeType, (int)depthType, changedOnly);
            FieldId[] fieldIds = new FieldId[count];
            for (int i = 0; i < count; i++)
                fieldIds[i] = NativeModule.GetFieldIdAt(Contract, depthLevel, (int)mergeType, (int)depthType, changedOnly, i);
            return fieldIds;
        }
    }
}
