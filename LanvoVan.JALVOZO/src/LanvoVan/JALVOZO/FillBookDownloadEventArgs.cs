using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// A class whose instances are used for events containing Fill book download information.
    /// </summary>
    public class FillBookDownloadEventArgs : EventArgs
        {
        /// <summary>
        /// Read-only wrapper over the caller's list, not a copy, so later changes to that list
        /// still show through.
        /// </summary>
        private ReadOnlyCollection<Fill> m_Fills;

        /// <summary>
        /// Initializes an instance of a <see cref="FillBookDownloadEventArgs"/>.
        /// </summary>
        public FillBookDownloadEventArgs(IList<Fill> fills)
        {
            // Passing null throws ArgumentNullException here, because the ReadOnlyCollection
            // constructor rejects a null list.
            addFills(fills);
        }

        /// <summary>
        /// Contains a collection of <see cref="Fill"/>.
        /// </summary>
        public ReadOnlyCollection<Fill> Fills
        {
            get 
            {
                return m_Fills;
            }
        }

        private void addFills(IList<Fill> fills)
        {
            // Wraps the list without copying; an empty list gives an empty, non-null collection.
            m_Fills = new ReadOnlyCollection<Fill>(fills);
        }
    }

    /// <summary>
    /// Raised when a feed rolls over, carrying the fills the engine cleared for one session.
    /// </summary>
    public class RolloverEventArgs : EventArgs
    {
        #region Private Data

        private FeedConnectionKey m_feedConnectionKey;

        private ReadOnlyCollection<Fill> m_Fills;

        /// <summary>
        /// Session number as supplied; zero or negative values are not checked.
        /// </summary>
        private int m_sessionId;

        #endregion Private Data

        /// <summary>
        /// Constructs a new instance of RolloverEventArgs from the list of cleared fills
        /// </summary>
        /// <param name="feedConnectionKey">Feed that generated fills</param>
        /// <param name="sessionId">Session ID that case orders where cleared for</param>
        /// <param name="fills">List of fills that have been cleared by the engine during rollover</param>
        public RolloverEventArgs(FeedConnectionKey feedConnectionKey, 
                                    int sessionId, 
                                    IList<Fill> fills)
        {
            m_feedConnectionKey = feedConnectionKey;

            m_sessionId = sessionId;

            // Same wrapping rule as the fill book download: a null list throws and the list is not
            // copied.
            addFills(fills);
        }
        
        /// <summary>
        /// Gets array of fills that were cleared during rollover
        /// </summary>
        public ReadOnlyCollection<Fill> Fills
        {
            get
            {
                return m_Fills;
            }
        }

        /// <summary>
        /// Gets feedConnectionKey of Feed that is rolling over
        /// </summary>
        public FeedConnectionKey FeedConnectionKey
        {
            get
            {
                return m_feedConnectionKey;
            }
        }
        
        /// <summary>
        /// Gets Session ID that orders where cleared from
        /// </summary>
        public int SessionId
        {
            get
            {
                return m_sessionId;
            }
        }

        private void addFills(IList<Fill> fills)
        {
            // The caller's list stays the backing store, so it must not be changed while handlers
            // read Fills.
            m_Fills = new ReadOnlyCollection<Fill>(fills);
        }
    }
} // namespace LanvoVan.JALVOZO
