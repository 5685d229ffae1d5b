/*
 * Pairs an InternalFeedConnectionKey with a FeedConnectionKey; both are fixed by the constructor
 * and exposed only through read-only getters, so an instance never changes after it is built.
 */
namespace LanvoVan.JALVOZO
{
    class PermissionedConnection
    {
        
        private InternalFeedConnectionKey m_InternalFeedConnectionKey;
        private FeedConnectionKey m_actualConnectionKey;

        /// <summary>
        /// Stores both keys exactly as passed; nothing here checks that one key matches the other.
        /// </summary>
        public PermissionedConnection(InternalFeedConnectionKey internalFeedConnectionKey, FeedConnectionKey actualConnectionKey)
        {
            m_InternalFeedConnectionKey = internalFeedConnectionKey;
            m_actualConnectionKey = actualConnectionKey;
        }

        public InternalFeedConnectionKey InternalFeedConnectionKey
        {
            get
            {
               return m_InternalFeedConnectionKey;
            }
        }

        public FeedConnectionKey ActualConnectionKey
        {
            get
            {
                return m_actualConnectionKey;
            }
        }
    }
}
