using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The base event args class for order send events.
    /// </summary>
    public class SendOrderEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given, not copied, so handlers see later changes to the caller's collection
        /// and a lazy sequence is enumerated again on each read.
        /// </summary>
        private IEnumerable<OrderProfileBase> m_OrderProfiles;

        /// <summary>
        /// Initializes an instance of a <see cref="SendOrderEventArgs"/>.
        /// </summary>
        /// <param name="orderProfiles">A collection of order profiles that are about to be submitted.</param>
        public SendOrderEventArgs(IEnumerable<OrderProfileBase> orderProfiles)
        {
            // No null check; a null collection reaches handlers as a null OrderProfiles.
            m_OrderProfiles = orderProfiles;
        }

        /// <summary>
        /// Receives a collection of <see cref="OrderProfileBase"/> order profiles. 
        /// </summary>
        public IEnumerable<OrderProfileBase> OrderProfiles
        {
            get
            {
                return m_OrderProfiles;
            }
        }
    }

    /// <summary>
    /// An event args class containing logic for cancelling order submissions.
    /// </summary>
    /// <seealso cref="SendOrderEventArgs"/>
    public class BeforeSendOrderEventArgs : SendOrderEventArgs
    {
        /// <summary>
        /// Only read after handlers run; any handler setting it to true cancels the submission for
        /// every profile in the batch.
        /// </summary>
        private bool m_cancel;

        /// <summary>
        /// Initializes an instance of a <see cref="BeforeSendOrderEventArgs"/>.
        /// </summary>
        /// <param name="orderProfiles">A collection of order profiles that are about to be submitted.</param>
        public BeforeSendOrderEventArgs(IEnumerable<OrderProfileBase> orderProfiles) : base(orderProfiles)
        {
            // Explicit default so submission goes ahead unless a handler opts out.
            this.Cancel = false;
        }

        /// <summary>
        /// Gets or sets whether the order submission is cancelled.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return m_cancel;
            }
            set
            {
                // Handlers can both set and clear the flag, so the last handler to write it wins.
                m_cancel = value;
            }
        }
    }

    /// <summary>
    /// An event args class for orders that have been sent.
    /// </summary>
    /// <seealso cref="SendOrderEventArgs"/>
    public class AfterSendOrderEventArgs : SendOrderEventArgs
    {
        /// <summary>
        /// Initializes an instance of an <see cref="AfterSendOrderEventArgs"/>.
        /// </summary>
        /// <param name="orderProfiles">A collection of order profiles that were submitted.</param>
        public AfterSendOrderEventArgs(IEnumerable<OrderProfileBase> orderProfiles) : base(orderProfiles)
        {

        }
    }
} // namespace LanvoVan.JALVOZO
