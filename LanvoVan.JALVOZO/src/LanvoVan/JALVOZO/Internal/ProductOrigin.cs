/*
 * Records which gateways a product came from: one primary gateway plus any others. Each key maps
 * to itself in a concurrent dictionary, which serves as a thread-safe set. TryAdd ignores
 * duplicates, so All contains the primary exactly once.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO.Internal
{
    internal class ProductOrigin : IProductOrigin
    {
        public GatewayKey Primary { get; private set; }

        private readonly ConcurrentDictionary<GatewayKey, GatewayKey> m_dict;

        public ICollection<GatewayKey> All
        {
            get { return m_dict.Values; }
        }

        /// <summary>
        /// Secondary may be null; a secondary equal to the primary adds nothing.
        /// </summary>
        public ProductOrigin(GatewayKey primary, IList<GatewayKey> secondary = null)
        {
            Primary = primary;

            m_dict = new ConcurrentDictionary<GatewayKey, GatewayKey>();

            m_dict.TryAdd(primary, primary);

            if (secondary != null)
            {
                foreach (var gatewayKey in secondary)
                {
                    m_dict.TryAdd(gatewayKey, gatewayKey);
                }
            }
        }

        internal void AddOrigin(GatewayKey gatewayKey)
        {
            m_dict.TryAdd(gatewayKey, gatewayKey);
        }

        public bool Contains(GatewayKey gatewayKey)
        {
            GatewayKey actual;
            return m_dict.TryGetValue(gatewayKey, out actual);
        }
    }
}
