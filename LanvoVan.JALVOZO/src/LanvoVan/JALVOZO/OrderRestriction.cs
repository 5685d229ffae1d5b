using System.CodeDom.Compiler;
namespace LanvoVan.JALVOZO
{
    using System.Collections.Generic;
/// <summary>OrderRestriction</summary>
    [GeneratedCode("XML Enum Generator", "1.0.0.12")]
    public partial struct OrderRestriction : global::System.IEquatable<global::LanvoVan.JALVOZO.OrderRestriction>
    {
        private int m_Id;

        private static global::System.Collections.Generic.Dictionary<int, string> s_nameCache;

        /// <summary>No order restriction</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction None;

        /// <summary>Block order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Block;

        /// <summary>Iceberg order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Iceberg;

        /// <summary>FOK (Fill Or Kill) order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Fok;

        /// <summary>Fill And Save order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction FillAndSave;

        /// <summary>IOC (Immediate Or Cancel) order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Ioc;

        /// <summary>MOC (Market On Closed) order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Moc;

        /// <summary>AON (All Or Nothing) order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Aon;

        /// <summary>Market on Open order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction MarketOnOpen;

        /// <summary>Protective/Min Vol order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Minvol;

        /// <summary>Flex order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Flex;

        /// <summary>Volatility order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Volatility;

        /// <summary>Basis order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Basis;

        /// <summary>Limit On Open order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction LimitOnOpen;

        /// <summary>Limit On Close order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction LimitOnClose;

        /// <summary>Limit To Market On Close order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction LimitToMarketOnClose;

        /// <summary>Market to Limit On Leftover order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction MarketToLimitOnLeftover;

        /// <summary>Limit Stop Market order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction LimitStopMarket;

        /// <summary>Against Actuals order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction AgainstActuals;

        /// <summary>External Match order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction ExternalMatch;

        /// <summary>Exchange For Swap order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction ExchangeForSwap;

        /// <summary>Exchange For Physical order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction ExchangeForPhysical;

        /// <summary>Guaranteed Cross order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction GuaranteedCross;

        /// <summary>Professional order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction Professional;

        /// <summary>Asset Allocation Order </summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction AssetAllocation;

        /// <summary>Wholesale Order </summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_ORDER_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_ONE_SIDED_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_CROSS_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_COMBO_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_EXCH_FOR_PHY_EQUITY_INDEX_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_EXCH_FOR_PHY_FIX_INCOME_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_COMMITTED_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_INTERBANK_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_WHOLESALE_INTERNAL_RES;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_LARGE_IN_SCALE_TRADE;

        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_LARGE_IN_SCALE_PACKAGE;

        /// <summary>Request For Cross Order</summary>
        public static readonly global::LanvoVan.JALVOZO.OrderRestriction TT_REQUEST_FOR_CROSS_ORDER_RES;

        public OrderRestriction(int id) => m_Id = id;

        public int Id => this.m_Id;

        public override string ToString() => this.Name;

        public override int GetHashCode() => this.m_Id;
        public bool Equals(global::LanvoVan.JALVOZO.OrderRestriction other) => this.m_Id == other.m_Id;

        public static bool operator ==(global::LanvoVan.JALVOZO.OrderRestriction lhs, global::LanvoVan.JALVOZO.OrderRestriction rhs) => lhs.m_Id == rhs.m_Id;

        public static bool operator !=(global::LanvoVan.JALVOZO.OrderRestriction lhs, global::LanvoVan.JALVOZO.OrderRestriction rhs) => lhs.m_Id != rhs.m_Id;

        /// <summary>
        /// <para>Convert string to <see cref="T:LanvoVan.JALVOZO.OrderRestriction"/></para>
        /// <para>Throws exception if string is invalid,</para>
        /// </summary>
        public static global::LanvoVan.JALVOZO.OrderRestriction Parse(string text, bool ignoreCase)
        {
            if (global::LanvoVan.JALVOZO.OrderRestriction.TryParse(text, ignoreCase, out var match))
                return match;
            throw new global::System.FormatException("Parsing failed");
        }

        /// <summary>
        /// <para>Convert string to <see cref="T:LanvoVan.JALVOZO.OrderRestriction"/></para>
        /// <para>If cannot be parsed will throw an exception.</para>
        /// </summary>
        public static global::LanvoVan.JALVOZO.OrderRestriction Parse(string text)
        {
            if (global::LanvoVan.JALVOZO.OrderRestriction.TryParse(text, false, out var match))
                return match;
            throw new global::System.FormatException("Parsing failed");
        }

        /// <summary>
        /// <para>Convert string to <see cref="T:LanvoVan.JALVOZO.OrderRestriction"/></para>
        /// <para>Returns false if cannot be parsed.</para>
        /// </summary>
        public static bool TryParse(string text, out global::LanvoVan.JALVOZO.OrderRestriction @out) => global::LanvoVan.JALVOZO.OrderRestriction.TryParse(text, false, out @out);

        public static ICollection<OrderRestriction> AllAvailableValues => new RuntimeAgileEnumCollectionAdapter_OrderRestriction();
    }
}
