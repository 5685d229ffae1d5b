/*
 * An immutable value that carries one price update. The error, update type and long update value
 * are copied in when it is built, but Fields is looked up through the PriceSubscription on each
 * read rather than stored.
 */
namespace LanvoVan.JALVOZO
{
    public struct FieldsUpdatedEventArgs
    {
        private AsyncOperationError m_Error;
        private UpdateType m_UpdateType;
        private PriceSubscription m_PriceSubscription;
        private long m_updateRecivedFromCore;

        public FieldsUpdatedEventArgs(PriceSubscription subscription, AsyncOperationError error, UpdateType updateType, long updateRecivedFromCore)
        {
            this.m_Error = error;
            this.m_UpdateType = updateType;
            this.m_PriceSubscription = subscription;
            this.m_updateRecivedFromCore = updateRecivedFromCore;
        }

        public AsyncOperationError Error 
        { 
            get 
            { 
                return this.m_Error; 
            } 
        }

        public UpdateType UpdateType
        {
            get
            {
                return this.m_UpdateType;
            }
        }

        public PriceSubscriptionFields Fields
        {
            get
            {
                // A default-constructed instance has no subscription, so reading Fields on it
                // throws NullReferenceException.
                return m_PriceSubscription.Fields;
            }
        }
        public long UpdateReceivedFromCore
        { get { return m_updateRecivedFromCore; } }

    }
}
