/*
 * Maps product keys to their ProductOrigin. GetOrCreateOrigin returns the existing origin
 * unchanged and does not add the given gateway to it. Only when no origin exists does it store a
 * new one with that gateway as primary, and it builds a new one on every call. AddOrigin replaces
 * any existing origin outright.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO.Internal
{
    internal class ProductOriginStore : IProductOriginStore
    {
        // Keeps track of where (Gateway Name) products originated from in the JALVOZO session.
        private readonly ConcurrentDictionary<ProductKey, ProductOrigin> m_ProductOrigins;

        public ProductOriginStore()
        {
            m_ProductOrigins = new ConcurrentDictionary<ProductKey, ProductOrigin>();
        }

        public IProductOrigin GetOrCreateOrigin(ProductKey productKey, GatewayKey gateway)
        {
            var o2 = new ProductOrigin(gateway);
            var o = m_ProductOrigins.GetOrAdd(productKey, o2);

            return o;
        }

        public bool TryGetOrigin(ProductKey productKey, out IProductOrigin origin)
        {
            ProductOrigin actual;
            var result = m_ProductOrigins.TryGetValue(productKey, out actual);
            origin = actual;
            return result;
        }

        public void AddOrigin(ProductKey productKey, GatewayKey primaryGateway, IList<GatewayKey> secondayGateways)
        {
            var pAct = new ProductOrigin(primaryGateway, secondayGateways);
            m_ProductOrigins[productKey] = pAct;
        }
    }
}
