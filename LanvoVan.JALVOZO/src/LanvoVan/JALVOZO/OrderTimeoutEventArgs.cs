/*
 * Two small holders. TimedOutOrder keeps a site order key string, and OrderTimeoutEventArgs
 * carries the Order for a timeout event. Both store the constructor argument unchanged, expose it
 * read-only and accept null without checking.
 */
using System;
using System.ComponentModel;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Holds only the key string and no Order reference.
    /// </summary>
    public class TimedOutOrder
    {
        private String m_SiteOrderKey;

        /// <summary>
        /// Initializes an instance of a <see cref="TimedOutOrder"/>.
        /// </summary>
        public TimedOutOrder(String siteOrderKey)
        {
            m_SiteOrderKey = siteOrderKey;
        }

        public String SiteOrderKey
        {
            get
            {
                return m_SiteOrderKey;
            }
        }
    }

    public class OrderTimeoutEventArgs : EventArgs
    {
        #region Private Data

        private Order m_Order;

        #endregion Private Data

        /// <summary>
        /// Initializes an instance of an <see cref="OrderTimeoutEventArgs"/>.
        /// </summary>
        public OrderTimeoutEventArgs(Order order)
        {
            m_Order = order;
        }

        /// <summary>
        /// Marked expandable so a property grid can show the order's members.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order Order
        {
            get
            {
                return m_Order;
            }
        }
    }
} // namespace LanvoVan.JALVOZO
