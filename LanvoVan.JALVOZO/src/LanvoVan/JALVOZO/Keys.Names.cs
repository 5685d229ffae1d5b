using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    // Names of the ids the core knows. Enumerated keys keep the names they looked up in their
    // cache; the others ask the core on every read, like GatewayKey.Name.

    public partial struct BrokerKey
    {
        public unsafe string Name
        {
            get
            {
                sbyte* ptr = NativeModule.GetBrokerName(this.m_id);
                return ptr != null ? new string(ptr) : string.Empty;
            }
        }
    }

    public partial struct CompanyKey
    {
        public unsafe string Name
        {
            get
            {
                sbyte* ptr = NativeModule.GetCompanyName(this.m_id);
                return ptr != null ? new string(ptr) : string.Empty;
            }
        }
    }

    public partial struct GatewayKey
    {
        /// <summary>
        /// The key of the gateway with this name; Empty when the core knows no such gateway.
        /// </summary>
        internal static unsafe GatewayKey FromName(string gatewayName)
        {
            return new GatewayKey(NativeModule.GetGatewayId(gatewayName));
        }

        public MarketKey MarketKey => new MarketKey(NativeModule.GetGatewayMarketId(this.m_id));
    }

    public partial struct MarketKey
    {
        public string Name => NameCache.Get(ref s_nameCache, m_Id, 0);
    }

    public partial struct ProductType
    {
        public string Name => NameCache.Get(ref s_nameCache, m_Id, 1);
    }

    public partial struct OrderRestriction
    {
        public string Name => NameCache.Get(ref s_nameCache, m_Id, 2);
    }

    public abstract partial class Market
    {
        public string Name => m_MarketKey.Name;
    }

    /// <summary>
    /// The names of one enumerated key kind, asked of the core once per id.
    /// </summary>
    internal static partial class NameCache
    {
        internal static unsafe string Get(ref Dictionary<int, string> cache, int id, int kind)
        {
            if (cache == null)
                System.Threading.Interlocked.CompareExchange(ref cache, new Dictionary<int, string>(), null);
            lock (cache)
            {
                string name;
                if (!cache.TryGetValue(id, out name))
                {
                    sbyte* ptr = NativeModule.GetEnumeratedName(kind, id);
                    name = ptr != null ? new string(ptr) : id.ToString();
                    cache[id] = name;
                }
                return name;
            }
        }
    }
}
