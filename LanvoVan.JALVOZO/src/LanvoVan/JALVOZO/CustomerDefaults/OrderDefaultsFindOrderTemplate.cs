using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace LanvoVan.JALVOZO.CustomerDefaults
{
    /// <summary>
    /// <para> Placeholder to fake UI behavior to make <see cref="OrderDefaultsSubscription"/> usable by UI when it is retrieving defaults from the <see cref="XTraderModeJALVOZO"/></para>
    /// </summary>
    internal partial class OrderDefaultsFindOrderTemplate
    {
        private ReadOnlyCollection<OrderDefaultEntry> m_orderDefaults;

        /// <summary>
        /// Keeps the collection as passed; a ReadOnlyCollection reflects later changes to the list
        /// it wraps.
        /// </summary>
        public OrderDefaultsFindOrderTemplate(ReadOnlyCollection<OrderDefaultEntry> orderDefaults)
        {
            m_orderDefaults = orderDefaults;
        }

        private static readonly String DefaultOrderTemplate = "<DEFAULT>";
    }
}
