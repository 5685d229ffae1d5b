/*
 * Holds per-order-template default settings. OrderDefaultEntry carries a template name, four match
 * criteria (gateway, market, product, product type) and a long list of order parameters. Its
 * constructor and every setter are internal, so code outside the assembly can only read an entry.
 * Each of the four nested Info structs pairs an optional value with an IsAny wildcard flag and
 * prints as "*", the value, or an empty string. Time holds a clock time with no date, and
 * assignTime builds one from a seconds-since-epoch value through
 * DateTimeExtensions.FromUnixEpochTime.
 */
using System;

namespace LanvoVan.JALVOZO.CustomerDefaults
{
	/// <summary>
	/// A time of day with no date part. default(Time) has all parts zero and IsTimeSet false, so
	/// midnight and "no time" can only be told apart by the flag.
	/// </summary>
	internal struct Time
	{
		
		public int Hours
		{
			
			get
			{
				return this.m_Hours;
			}
			
			set
			{
				this.m_Hours = value;
			}
		}

		
		public int Minutes
		{
			
			get
			{
				return this.m_Minutes;
			}
			
			set
			{
				this.m_Minutes = value;
			}
		}

		
		public int Seconds
		{
			
			get
			{
				return this.m_Seconds;
			}
			
			set
			{
				this.m_Seconds = value;
			}
		}

		/// <summary>
		/// Tells a real 00:00:00 apart from an unset time; check it before reading Hours, Minutes
		/// or Seconds.
		/// </summary>
		public bool IsTimeSet
		{
			
			get
			{
				return this.m_IsTimeSet;
			}
			
			set
			{
				this.m_IsTimeSet = value;
			}
		}

		
		private int m_Hours;

		
		private int m_Minutes;

		
		private int m_Seconds;

		private bool m_IsTimeSet;
	}
	/// <summary>
	/// The constructor and all setters are internal, so an entry can only be built and filled
	/// inside this assembly.
	/// </summary>
	internal class OrderDefaultEntry
	{
		public string OrderTemplate
		{
			
			get
			{
				return this.m_OrderTemplate;
			}
			
			// Null or empty names throw ArgumentException. Other names are upper-cased with the
			// current culture, so "myTemplate" is stored and read back as "MYTEMPLATE". The getter
			// returns null until the setter has run once.
			internal set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException("Order Template name cannot be null or empty");
				}
				this.m_OrderTemplate = value.ToUpper();
			}
		}
		public bool IsSelected
		{
			get
			{
				return this.m_IsSelected;
			}
			
			internal set
			{
				this.m_IsSelected = value;
			}
		}
		public bool IsServerEntry
		{
			get
			{
				return this.m_IsServerEntry;
			}
			
			internal set
			{
				this.m_IsServerEntry = value;
			}
		}
		/// <summary>
		/// GatewayInfo is a struct, so this getter returns a copy. Changing IsAny or GatewayName on
		/// the returned value does not change the entry; build a new value and assign it through
		/// the internal setter instead. Market, Product and ProductType behave the same way.
		/// </summary>
		public OrderDefaultEntry.GatewayInfo Gateway
		{
			
			
			get
			{
				return this.m_Gateway;
			}
			
			internal set
			{
				this.m_Gateway = value;
			}
		}
		public OrderDefaultEntry.MarketInfo Market
		{
			
			
			get
			{
				return this.m_Market;
			}
			
			internal set
			{
				this.m_Market = value;
			}
		}
		public OrderDefaultEntry.ProductInfo Product
		{
			
			
			get
			{
				return this.m_Product;
			}
			
			internal set
			{
				this.m_Product = value;
			}
		}
		public OrderDefaultEntry.ProductTypeInfo ProductType
		{
			
			
			get
			{
				return this.m_ProductType;
			}
			
			internal set
			{
				this.m_ProductType = value;
			}
		}
		public bool UseDefaultQuantity
		{
			
			get
			{
				return this.m_UseDefaultQuantity;
			}
			
			internal set
			{
				this.m_UseDefaultQuantity = value;
			}
		}
		/// <summary>
		/// Stored whether or not UseDefaultQuantity is true; nothing here links the flag to the
		/// value. MaxQuantity and UseMaxQuantity are likewise independent.
		/// </summary>
		public int DefaultQuantity
		{
			
			get
			{
				return this.m_DefaultQuantity;
			}
			
			internal set
			{
				this.m_DefaultQuantity = value;
			}
		}
		public bool UseMaxQuantity
		{
			
			get
			{
				return this.m_UseMaxQuantity;
			}
			
			internal set
			{
				this.m_UseMaxQuantity = value;
			}
		}
		public int MaxQuantity
		{
			
			get
			{
				return this.m_MaxQuantity;
			}
			
			internal set
			{
				this.m_MaxQuantity = value;
			}
		}
		/// <summary>
		/// Returns a copy of the Time struct, so setting fields on the result does not change the
		/// entry. EndTime behaves the same way.
		/// </summary>
		public Time StartTime
		{
			
			
			get
			{
				return this.m_StartTime;
			}
			
			internal set
			{
				this.m_StartTime = value;
			}
		}
		public Time EndTime
		{
			
			
			get
			{
				return this.m_EndTime;
			}
			
			internal set
			{
				this.m_EndTime = value;
			}
		}
		public EndTimeAction EndTimeAction
		{
			
			get
			{
				return this.m_EndTimeAction;
			}
			
			internal set
			{
				this.m_EndTimeAction = value;
			}
		}
		public PriceTrigger PriceTrigger
		{
			
			get
			{
				return this.m_PriceTrigger;
			}
			
			internal set
			{
				this.m_PriceTrigger = value;
			}
		}
		public TriggerPriceType TriggerPriceType
		{
			
			get
			{
				return this.m_TriggerPriceType;
			}
			
			internal set
			{
				this.m_TriggerPriceType = value;
			}
		}
		public LimitPriceType LimitPriceType
		{
			
			get
			{
				return this.m_LimitPriceType;
			}
			
			internal set
			{
				this.m_LimitPriceType = value;
			}
		}
		public PriceMode PriceMode
		{
			
			get
			{
				return this.m_PriceMode;
			}
			
			internal set
			{
				this.m_PriceMode = value;
			}
		}
		public SlicerType SlicerType
		{
			
			get
			{
				return this.m_SlicerType;
			}
			
			internal set
			{
				this.m_SlicerType = value;
			}
		}
		public short VariancePercentage
		{
			
			get
			{
				return this.m_VariancePercentage;
			}
			
			internal set
			{
				this.m_VariancePercentage = value;
			}
		}
		public int PriceVariance
		{
			
			get
			{
				return this.m_PriceVariance;
			}
			
			internal set
			{
				this.m_PriceVariance = value;
			}
		}
		public LeftoverAction LeftoverAction
		{
			
			get
			{
				return this.m_LeftoverAction;
			}
			
			internal set
			{
				this.m_LeftoverAction = value;
			}
		}
		public LeftoverActionTime LeftoverActionTime
		{
			
			get
			{
				return this.m_LeftoverActionTime;
			}
			
			internal set
			{
				this.m_LeftoverActionTime = value;
			}
		}
		public bool OverrideExchangeRules
		{
			
			get
			{
				return this.m_OverrideExchangeRules;
			}
			
			internal set
			{
				this.m_OverrideExchangeRules = value;
			}
		}
		public int Interval
		{
			
			get
			{
				return this.m_Interval;
			}
			
			internal set
			{
				this.m_Interval = value;
			}
		}
		public TimeUnits TimeUnits
		{
			
			get
			{
				return this.m_TimeUnits;
			}
			
			internal set
			{
				this.m_TimeUnits = value;
			}
		}
		public short NumberOfRetries
		{
			
			get
			{
				return this.m_NumberOfRetries;
			}
			
			internal set
			{
				this.m_NumberOfRetries = value;
			}
		}
		public short LimitOffset
		{
			
			get
			{
				return this.m_LimitOffset;
			}
			
			internal set
			{
				this.m_LimitOffset = value;
			}
		}
		public short TrailingOffset
		{
			
			get
			{
				return this.m_TrailingOffset;
			}
			
			internal set
			{
				this.m_TrailingOffset = value;
			}
		}
		public short PayupTicks
		{
			
			get
			{
				return this.m_PayupTicks;
			}
			
			internal set
			{
				this.m_PayupTicks = value;
			}
		}
		public QuoteQuantityCondition QuoteQuantityCondition
		{
			
			get
			{
				return this.m_QuoteQuantityCondition;
			}
			
			internal set
			{
				this.m_QuoteQuantityCondition = value;
			}
		}
		public SyntheticOrderModifier SyntheticOrderModifier
		{
			
			get
			{
				return this.m_SyntheticOrderModifier;
			}
			
			internal set
			{
				this.m_SyntheticOrderModifier = value;
			}
		}
		public OrderType OrderType
		{
			
			get
			{
				return this.m_OrderType;
			}
			
			internal set
			{
				this.m_OrderType = value;
			}
		}
		public OpenClose OpenClose
		{
			
			get
			{
				return this.m_OpenClose;
			}
			
			internal set
			{
				this.m_OpenClose = value;
			}
		}
		public OrderRestriction OrderRestriction
		{
			
			get
			{
				return this.m_OrderRestriction;
			}
			
			internal set
			{
				this.m_OrderRestriction = value;
			}
		}
		public string OrderTag
		{
			
			get
			{
				return this.m_OrderTag;
			}
			
			// Stored as given, with no null or case handling, unlike OrderTemplate.
			internal set
			{
				this.m_OrderTag = value;
			}
		}
		public TimeInForce TimeInForce
		{
			
			get
			{
				return this.m_TimeInForce;
			}
			
			internal set
			{
				this.m_TimeInForce = value;
			}
		}
		public int DisclosedQuantity
		{
			
			get
			{
				return this.m_DisclosedQuantity;
			}
			
			internal set
			{
				this.m_DisclosedQuantity = value;
			}
		}
		public int StopTriggerQuantity
		{
			
			get
			{
				return this.m_StopTriggerQuantity;
			}
			
			internal set
			{
				this.m_StopTriggerQuantity = value;
			}
		}
		public int ParentWatThreshold
		{
			
			get
			{
				return this.m_ParentWatThreshold;
			}
			
			internal set
			{
				this.m_ParentWatThreshold = value;
			}
		}
		public QuantityMode ParentWatThresholdQuantityMode
		{
			
			get
			{
				return this.m_ParentWatThresholdQuantityMode;
			}
			
			internal set
			{
				this.m_ParentWatThresholdQuantityMode = value;
			}
		}
		public QuantityMode StopTriggerQuantityMode
		{
			
			get
			{
				return this.m_StopTriggerQuantityMode;
			}
			
			internal set
			{
				this.m_StopTriggerQuantityMode = value;
			}
		}
		public QuantityMode DisclosedQuantityMode
		{
			
			get
			{
				return this.m_DisclosedQuantityMode;
			}
			
			internal set
			{
				this.m_DisclosedQuantityMode = value;
			}
		}
		public int GMId
		{
			
			get
			{
				return this.m_GMId;
			}
			
			internal set
			{
				this.m_GMId = value;
			}
		}

		
		/// <summary>
		/// Reads a seconds-since-epoch count through the pointer, so the caller must pass a valid
		/// pointer to a long. A zero or negative count returns default(Time) with IsTimeSet false.
		/// A positive count is turned into local time and only the hour, minute and second are
		/// kept, with the date dropped. For example, 3600 is 01:00:00 UTC, which becomes 03:00:00
		/// on a machine at UTC+2. Because 0 means unset, the epoch instant itself cannot be stored.
		/// </summary>
		private unsafe Time assignTime(long* from)
		{
			long num = *from;
			Time result = default(Time);
			if (num > 0L)
			{
				DateTime dateTime = DateTimeExtensions.FromUnixEpochTime(num);
				result.IsTimeSet = true;
				result.Hours = dateTime.Hour;
				result.Minutes = dateTime.Minute;
				result.Seconds = dateTime.Second;
			}
			return result;
		}

		
		private string m_OrderTemplate;

		
		private bool m_IsSelected;

		
		private bool m_IsServerEntry;

		
		private OrderDefaultEntry.GatewayInfo m_Gateway;

		
		private OrderDefaultEntry.MarketInfo m_Market;

		
		private OrderDefaultEntry.ProductInfo m_Product;

		
		private OrderDefaultEntry.ProductTypeInfo m_ProductType;

		
		private Time m_StartTime;

		
		private Time m_EndTime;

		
		private bool m_UseDefaultQuantity;

		
		private int m_DefaultQuantity;

		
		private bool m_UseMaxQuantity;

		
		private int m_MaxQuantity;

		
		private EndTimeAction m_EndTimeAction;

		
		private PriceTrigger m_PriceTrigger;

		
		private TriggerPriceType m_TriggerPriceType;

		
		private LimitPriceType m_LimitPriceType;

		
		private PriceMode m_PriceMode;

		
		private SlicerType m_SlicerType;

		
		private short m_VariancePercentage;

		
		private LeftoverAction m_LeftoverAction;

		
		private LeftoverActionTime m_LeftoverActionTime;

		
		private bool m_OverrideExchangeRules;

		
		private TimeUnits m_TimeUnits;

		
		private short m_NumberOfRetries;

		
		private short m_LimitOffset;

		
		private short m_TrailingOffset;

		
		private QuoteQuantityCondition m_QuoteQuantityCondition;

		
		private SyntheticOrderModifier m_SyntheticOrderModifier;

		
		private OrderType m_OrderType;

		
		private OpenClose m_OpenClose;

		
		private OrderRestriction m_OrderRestriction;

		
		private string m_OrderTag;

		
		private TimeInForce m_TimeInForce;

		
		private int m_PriceVariance;

		
		private int m_Interval;

		
		private short m_PayupTicks;

		
		private int m_StopTriggerQuantity;

		
		private int m_DisclosedQuantity;

		
		private int m_ParentWatThreshold;

		
		private QuantityMode m_ParentWatThresholdQuantityMode;

		
		private QuantityMode m_StopTriggerQuantityMode;

		
		private QuantityMode m_DisclosedQuantityMode;

		
		private int m_GMId;

		
		/// <summary>
		/// Leaves every field at its default: OrderTemplate and OrderTag are null, both Times are
		/// unset, and each Info struct has a null value with IsAny false.
		/// </summary>
		internal OrderDefaultEntry()
		{
		}

		/// <summary>
		/// Gateway criterion. When IsAny is true it matches any gateway, and GatewayName is ignored
		/// when the value is printed.
		/// </summary>
		public struct GatewayInfo
		{
			public GatewayInfo(string gatewayName, bool anyGateway)
			{
				this.m_GatewayName = gatewayName;
				this.m_IsAny = anyGateway;
			}

			public string GatewayName
			{
				get
				{
					return this.m_GatewayName;
				}
				set
				{
					this.m_GatewayName = value;
				}
			}

			public bool IsAny
			{
				
				get
				{
					return this.m_IsAny;
				}
				
				set
				{
					this.m_IsAny = value;
				}
			}

			
			/// <summary>
			/// IsAny takes priority over the name, so GatewayInfo("GW1", true) prints "*". With
			/// IsAny false, a null name prints as an empty string rather than null.
			/// </summary>
			public override string ToString()
			{
				if (this.m_IsAny)
				{
					return "*";
				}
				return (this.m_GatewayName != null) ? this.m_GatewayName : string.Empty;
			}

			
			private string m_GatewayName;

			
			private bool m_IsAny;
		}

		/// <summary>
		/// Market criterion that holds a nullable MarketKey plus the IsAny wildcard flag.
		/// </summary>
		public struct MarketInfo
		{
			public MarketInfo(Nullable<MarketKey> exchange, bool anyMarket)
			{
				this.m_Exchange = exchange;
				this.m_IsAny = anyMarket;
			}

			public Nullable<MarketKey> Exchange
			{
				get
				{
					return this.m_Exchange;
				}
				set
				{
					this.m_Exchange = value;
				}
			}

			public bool IsAny
			{
				
				get
				{
					return this.m_IsAny;
				}
				
				set
				{
					this.m_IsAny = value;
				}
			}

			
			public override string ToString()
			{
				if (this.m_IsAny)
				{
					return "*";
				}
				// IsAny is false here. A null Exchange prints as an empty string, the same text as
				// an empty name in the other Info structs.
				return this.m_Exchange != null ? this.m_Exchange.Value.ToString() : string.Empty;
			}

			
			private Nullable<MarketKey> m_Exchange;

			
			private bool m_IsAny;
		}

		/// <summary>
		/// Product criterion. It is the same pattern as GatewayInfo, applied to a product name.
		/// </summary>
		public struct ProductInfo
		{
			public ProductInfo(string productName, bool anyProduct)
			{
				this.m_ProductName = productName;
				this.m_IsAny = anyProduct;
			}

			public string ProductName
			{
				get
				{
					return this.m_ProductName;
				}
				set
				{
					this.m_ProductName = value;
				}
			}

			public bool IsAny
			{
				
				get
				{
					return this.m_IsAny;
				}
				
				set
				{
					this.m_IsAny = value;
				}
			}

			
			public override string ToString()
			{
				if (this.m_IsAny)
				{
					return "*";
				}
				// With IsAny false, a null product name gives an empty string, so the result is
				// never null.
				return (this.m_ProductName != null) ? this.m_ProductName : string.Empty;
			}

			
			private string m_ProductName;

			
			private bool m_IsAny;
		}

		/// <summary>
		/// Product type criterion that holds a nullable ProductType plus the IsAny wildcard flag.
		/// </summary>
		public struct ProductTypeInfo
		{
			public ProductTypeInfo(Nullable<ProductType> productType, bool anyProductType)
			{
				this.m_ProductType = productType;
				this.m_IsAny = anyProductType;
			}

			public Nullable<ProductType> ProductType
			{
				get
				{
					return this.m_ProductType;
				}
				set
				{
					this.m_ProductType = value;
				}
			}

			public bool IsAny
			{
				
				get
				{
					return this.m_IsAny;
				}
				
				set
				{
					this.m_IsAny = value;
				}
			}

			
			public override string ToString()
			{
				if (this.m_IsAny)
				{
					return "*";
				}
				// IsAny has already been handled, so a missing ProductType gives an empty string.
				// Otherwise the text is the value's own ToString result.
				return this.m_ProductType != null ? this.m_ProductType.Value.ToString() : string.Empty;
			}

			
			private Nullable<ProductType> m_ProductType;

			
			private bool m_IsAny;
		}
	}
}
