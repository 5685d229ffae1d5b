using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// A class whose instances are used for events containing order book download information.
    /// </summary>
    public class OrderBookDownloadEventArgs : EventArgs
        {
        /// <summary>
        /// Read-only view over the caller's order list; the list itself is not copied.
        /// </summary>
        private ReadOnlyCollection<Order> m_Orders;

        /// <summary>
        /// Initializes an instance of a <see cref="OrderBookDownloadEventArgs"/>.
        /// </summary>
        public OrderBookDownloadEventArgs(IList<Order> orders)
        {
            // A null list throws ArgumentNullException; an empty list gives an empty collection.
            addOrders(orders);
        }

        /// <summary>
        /// Contains a collection of <see cref="Order"/>.
        /// </summary>
        public ReadOnlyCollection<Order> Orders
        {
            get 
            {
                return m_Orders;
            }
            }

        private void addOrders(IList<Order> orders)
            {
            // The wrapper stops handlers from adding or removing orders, but changes made through
            // the original list are still visible.
            m_Orders = new ReadOnlyCollection<Order>(orders);
        }
    }
} // namespace LanvoVan.JALVOZO
