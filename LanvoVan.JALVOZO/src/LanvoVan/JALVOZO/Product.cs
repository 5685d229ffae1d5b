using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// A product of a market, such as a future or a spread, traded through one gateway; its
    /// instruments are looked up through the session of its market.
    /// </summary>
    public partial class Product
    {
        private readonly Market m_Market;
        private readonly GatewayKey m_GatewayKey;
        private readonly ProductKey m_Key;

        internal Product(Market market, GatewayKey gatewayKey, ProductKey key)
        {
            m_Market = market;
            m_GatewayKey = gatewayKey;
            m_Key = key;
        }

        public Market Market => m_Market;

        public Session Session => m_Market.Session;

        public GatewayKey GatewayKey => m_GatewayKey;

        public ProductKey Key => m_Key;

        public MarketKey MarketKey => m_Key.MarketKey;

        public ProductType Type => m_Key.Type;

        public string Name => m_Key.Name;

        public override string ToString()
        {
            return m_Key.ToString();
        }

        public override bool Equals(object obj)
        {
            Product other = obj as Product;
            return other != null && other.m_Key.Equals(m_Key) && other.m_GatewayKey.Equals(m_GatewayKey);
        }

        public override int GetHashCode()
        {
            return m_Key.GetHashCode();
        }
    }

    public partial class Instrument
    {
        /// <summary>
        /// An instrument of a session for a shared instrument; its product is the shared
        /// instrument's product in the session's market catalog.
        /// </summary>
        internal Instrument(Session session, SharedInstrument sharedInstrument, bool forOtcUse)
            : this(new Product(session.MarketCatalog.GetOrCreateMarket(sharedInstrument.InstrumentDetails.Key.ProductKey.MarketKey),
                               sharedInstrument.InstrumentDetails.GatewayKey, sharedInstrument.InstrumentDetails.Key.ProductKey),
                   sharedInstrument)
        {
            m_forOTCUse = forOtcUse;
        }
    }
}
