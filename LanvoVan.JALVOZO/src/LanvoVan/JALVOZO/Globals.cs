using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.InteropServices;
using LanvoVan;
using LanvoVan.JALVOZO;
using LanvoVan.Logging;

namespace LanvoVan.JALVOZO
{
	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum FillTransaction
	{
		TT_NORMAL_FILL = 1000,
		DEPRECATED_FAST_FILL = 1001,
		TP_INTERNAL_FILL_DELETE = 1002,
		TP_INTERNAL_FILL_ADJUSTMENT = 1003,
		DEPRECATED_CLEARING_ERROR = 1004,
		DEPRECATED_ROLLOVER = 1005
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum FillType
	{
		Full = 1,
		Partial = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum FeeType
	{
		Other = 77,
		None = 32,
		Unallocated = 85,
		InterestHolder = 73,
		FullMember = 70,
		FullCustomer = 67,
		Allocated = 65,
		FifthPlusYear = 57,
		FifthYear = 53,
		FourthYear = 52,
		ThirdYear = 51,
		SecondYear = 50,
		FirstYear = 49
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum FieldId
	{
		BestAskId = 36,
		BestBidId = 35,
		ForwardPresentValue = 114,
		ForwardRate = 113,
		SettlePresentValue = 112,
		TradePresentValue = 111,
		ReserveDays = 110,
		SettlementPriceUnits = 109,
		NetChangePercent = 101,
		NetChange = 100,
		MergedAskCounterparty = 75,
		MergedAskCount = 74,
		BestAskQuantity = 73,
		BestAskPrice = 70,
		MergedBidCounterparty = 67,
		MergedBidCount = 66,
		BestBidQuantity = 65,
		BestBidPrice = 62,
		CalculatedImpliedAskQuantity = 61,
		CalculatedImpliedAskPrice = 60,
		CalculatedImpliedBidQuantity = 59,
		CalculatedImpliedBidPrice = 58,
		AskMarketQuantity = 57,
		BidMarketQuantity = 56,
		IndicativeSettlPrc = 55,
		IndicativeAskQuantity = 54,
		IndicativeAskPrice = 53,
		IndicativeBidQuantity = 52,
		IndicativeBidPrice = 51,
		IndicativeOpenQuantity = 47,
		IndicativeOpenPrice = 46,
		IndicativeClosePrice = 44,
		SessionRollover = 41,
		CurrentSessionId = 40,
		WorkupState = 38,
		WorkupPrice = 37,
		OtcTradeQuantity = 34,
		OtcTradePrice = 33,
		ImbalanceQuantity = 31,
		MarketSide = 30,
		LowerLimitPrice = 23,
		UpperLimitPrice = 22,
		SeriesStatus = 21,
		ImpliedAskQuantity = 20,
		ImpliedAskPrice = 19,
		ImpliedBidQuantity = 18,
		ImpliedBidPrice = 17,
		SettlementPrice = 16,
		ClosePrice = 15,
		OpenPrice = 14,
		LowPrice = 13,
		HighPrice = 12,
		LastTradedQuantity = 11,
		TotalTradedQuantity = 10,
		LastTradedPrice = 9,
		DirectAskCounterparty = 7,
		DirectAskCount = 6,
		DirectAskQuantity = 5,
		DirectAskPrice = 4,
		DirectBidCounterparty = 3,
		DirectBidCount = 2,
		DirectBidQuantity = 1,
		DirectBidPrice = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum FieldIdType
	{
		Other = 6,
		State = 2,
		Price = 0,
		Piq = 5,
		Double = 4,
		UInt64 = 3,
		Quantity = 1,
		Unknown = -1
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum FillUpdateFlag
	{
		InternalUserField = 5,
		ConfirmFillRecord = 4,
		FillFeedFields = 3,
		PriceNotAvailable = 2,
		Price = 1,
		PositionAndPrice = 0,
		Unknown = 6
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum FieldType
	{
		Double = 2,
		UInt64 = 1,
		Normal = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum FieldDisplayFormat
	{
		Native = 78,
		Ticks = 84,
		Currency = 67,
		Decimal = 68
	}

	public enum FeedAvailability
	{
		Up = 1,
		Down = 0,
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum HedgeType
	{
		MLMOrder = 2,
		MarketOrder = 1,
		LimitOrder = 0
	}

	[Flags]
	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum HoldOrderFeatures
	{
		None = 0,
		AutoSubmit = 2,
		CausesNewOrderId = 1
	}

	[Flags]
	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum InstrumentNameFormat : int
	{
		Expiry = 0,
		Normal = 2,
		Short = 8,
		Full = 6,
		ExpiryUser = 16,
		NormalUser = 18,
		FullUser = 22,
		User = 16,
		TT_SeriesName = 32,
		ExchangeSeriesName = 64,
		TT_ProductName = 128,
		ExchangeProductName = 256,
		RTD = 512,
		Expiration = 1024
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum LTPModel
	{
		BidToBidAskToAsk = 1,
		LastToLast = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum LeftoverAction
	{
		Payup = 4,
		GoToMarket = 3,
		Join = 2,
		Leave = 1,
		None = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum LeftoverActionTime
	{
		AtEnd = 2,
		HalfLife = 1,
		None = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum LimitPriceType
	{
		Bid = 2,
		OppositeSide = 6,
		SameSide = 5,
		Trigger = 4,
		Ask = 3,
		LTP = 1,
		None = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum MergeSource
	{
		FromBoth = 3,
		FromImplied = 2,
		FromDirect = 1,
		NotMerged = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum OpenClose
	{
		ComboCloseOpen = 85,
		ComboOpenClose = 84,
		StartOfDay = 83,
		Rollover = 82,
		Manual = 77,
		FIFO = 70,
		StartOfDayFill = 68,
		Close = 67,
		XRiskAdmin = 65,
		Open = 79,
		ModificationRecord = 86,
		SpecialRecord = 87,
		RolloverRecord = 88,
		Administrative = 89,
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum OptionType
	{
		Put = 80,
		Unknown = 88,
		Misc = 77,
		Call = 67,
		NoCode = 32
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum OrderAction
	{
		TT_ORDER_ACTION_ADMIN_PASS = 88,
		Update = 85,
		Hold = 72,
		None = 32,
		Add = 65,
		Resubmit = 83,
		Replace = 82,
		Accept = 80,
		AdminDelete = 75,
		Inquire = 73,
		Delete = 68,
		Change = 67
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum OrderApproval
	{
		Yes = 89,
		No = 78,
		Unknown = 32
	}

	[Flags]
	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum OrderModifiers
	{
		IfTouched = 8,
		MarketToLimit = 2,
		None = 0,
		Stop = 32,
		TTRelayOrigin = 8192,
		LimitMarketToLimit = 4096,
		Trailing = 2048,
		AutoAgress = 1024,
		BestOnly = 512,
		Passive = 256,
		NonLeave = 128,
		Timed = 64,
		Auction = 16,
		SellShortExempt = 4,
		AwayMarket = 1
	}


	public enum OrderRoutingState
	{
		Error = 3,
		OrderRemovedAvoidCrossingDeleteResting = 2,
		Success = 1,
		None = 0,
		Sent = 4,
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum OrderStatus
	{
		OK = 8202,
		Expired = 8206,
		Hold = 8204,
		None = 0,
		ResubmitPending = 8208,
		Rejected = 8207,
		Deleted = 8205,
		Filled = 8203,
		Accept = 8201,
		New = 8200
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum OrderStatusModifier
	{
		PendingTrigger = 8306,
		None = 0,
		PendingTime = 8305,
		Unknown = 1
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum OrderType
	{
		Cross = 88,
		MarketToLimit = 84,
		BestLimit = 83,
		Limit = 76,
		CMO = 67,
		OCO = 66,
		None = 32,
		Quote = 81,
		Market = 77
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum PriceDisplayFormat
	{
		Fractional = 70,
		Decimal = 68
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum PriceDisplayType
	{
		Spread = 8,
		Basis = 6,
		BTEC_Inverted = 56,
		Normal25X = 55,
		Normal500X = 54,
		Normal50X = 53,
		Normal10X = 52,
		QuarterOneHundredths = 51,
		TenHundredths10X = 50,
		TenHundredths5X = 49,
		TenHundredths2X = 48,
		FiveOneThousandths10X = 47,
		FiveOneThousandths5X = 46,
		FiveOneThousandths2X = 45,
		Normal100X = 44,
		Normal5X = 43,
		Normal2X = 42,
		Halves2X = 41,
		BTEC_Yield = 40,
		QuarterThirtySeconds2X = 39,
		QuarterThirtySeconds4X = 38,
		BTEC_Whole_1_8_of_1_32 = 37,
		BTEC_1_4_of_1_64 = 36,
		BTEC_Normal = 35,
		BTEC_1_100_and_1_8 = 34,
		BTEC_1_8_of_1_32 = 33,
		BTEC_2_8_of_1_32 = 32,
		BTEC_2_8 = 31,
		BTEC_1_64 = 30,
		ModifiedOneFortieths = 27,
		NoDecimals = 26,
		TenHundredths = 25,
		Tenths = 24,
		OneHundredths = 23,
		FiveOneThousandths = 22,
		HalfPoints = 21,
		Fives = 20,
		HalfSixtyFourths = 19,
		QuarterThirtySeconds = 18,
		HalfThirtySeconds = 17,
		SixtyFourths = 16,
		ThirtySeconds = 15,
		ModifiedDecimalFourths = 14,
		Eighths = 13,
		ModifiedFourths = 12,
		Fourths = 11,
		Halves = 10,
		FiveHundredTwelfths = 9,
		Roll = 7,
		Decimal = 5,
		Discount = 4,
		Yield2 = 3,
		Yield1 = 2,
		ThirtySecondsWithDecimalPoint = 1,
		Normal = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum PricingModel
	{
		Custom = 5,
		Ratio = 3,
		NetChange = 2,
		Implied = 0,
		Yield = 4
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum PriceMode
	{
		Offset = 2,
		Absolute = 1,
		None = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum PriceSubscriptionType
	{
		MarketDepth = 2,
		None = 0,
		DetailedDepth = 3,
		InsideMarket = 1
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum PriceTrigger
	{
		TrailingIfTouched = 4,
		TrailingStop = 3,
		IfTouched = 2,
		None = 0,
		Stop = 1
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum ProfitLossCalculationType
	{
		RiskWaterfall = 7,
		SettlementPrice = 6,
		ClosingPrice = 5,
		OpeningPrice = 4,
		LowPrice = 3,
		HighPrice = 2,
		LastKnownTradablePrice = 1,
		DirectBidOrAskPrice = 0,
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum QuantityDisplayFormat
	{
		Flow = 1,
		Contracts = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum QuantityMode
	{
		Percentage = 2,
		Quantity = 1,
		None = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum QuoteQuantityCondition
	{
		MoreOrEqual = 2,
		LessOrEqual = 1,
		None = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum QuoteType
	{
		Indicative = 3,
		Tradeable = 2,
		CrossTradeRequest = 1,
		Default = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum RFQStatusCodes
	{
		OK = 1,
		Rejected = 2,
		Unknown = 99,
		Void = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum RejectImmediateTrigger
	{
		Reject = 1,
		None = 0,
		Allow = 2
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum OTCConfigurationType
	{
		NYSELiffeAmsterdam = 3,
		NYSELiffeContinental = 2,
		NYSELiffeLondon = 1,
		Not_Applicable = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum OpenProfitLossMode
	{
		RealPrice = 1,
		AveragePrice = 0
	}

	internal enum MergeType
	{
		Merged = 1,
		Raw = 0
	}


	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum GiveupType
	{
		GiveupToMember = 2,
		GiveupToTrader = 1,
		None = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum PostingCode
	{
		House = 13631490,
		Customer = 13631489
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum PartialFill
	{
		Partial = 80,
		Full = 70
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum ProfTradeRole
	{
		Reactor = 82,
		Initiator = 73,
		Unknown = 32
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum LegSecurityType
	{
		CS = 51,
		OPT = 50,
		FUT = 49
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum GatewayFeed
	{
		Fill = 2,
		Order = 1,
		Price = 0,
		Undefined = 3,
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum EurexHedgeType
	{
		PriceFactorHedge = 3,
		NominalHedge = 2,
		DurationHedge = 1
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum GalTag
	{
		SupportsFillFeedHasClearingData = 65,
		PriceServerAcceptsSeriesCreate = 64,
		SupportsEBSStyleFOREXTrading = 63,
		SupportsOpenCloseCodes = 62,
		SupportEPIQ = 61,
		SupportsXBlockVersion = 60,
		SupportsTypeCodes = 59,
		SupportsRestrictionCodes = 58,
		SupportsModificationCodes = 57,
		SupportsContractCreation = 56,
		SupportsFillModification = 55,
		SupportsAlphanumericOrderTransactionId = 54,
		VolQtyRatioDenom = 53,
		LimitMarketToLimit = 52,
		SupportsLTM = 51,
		SupportsLOC = 50,
		SupportsLOO = 49,
		EnhancedRfqFields = 48,
		WorkUpMarket = 47,
		FastFills = 46,
		NonLeave = 45,
		SupportsLimitIfTouched = 44,
		AlwaysSetClearingFirm = 43,
		ImpliedDepth = 42,
		SupportsMarketIfTouched = 41,
		SupportsStopLimit = 40,
		SupportsStopMarket = 39,
		SupportsTimed = 38,
		ImpliedMatchingBehavior = 36,
		ClientFixFlag = 35,
		ClientModFlag = 34,
		ClientRevisionFlag = 33,
		ClientVersionFlag = 32,
		UseSeriesName = 31,
		FillPassiveAggressive = 30,
		NonTradablePrices = 29,
		SpreadFills = 28,
		DirectInsideMarket = 27,
		DirectMarketDepth = 26,
		ExchangeTimeInterval = 25,
		ExchangeIsSimulated = 24,
		SupportsBatch = 23,
		SupportsFLEX = 22,
		SupportsMOC = 21,
		SupportsMOO = 20,
		SupportsVolatility = 19,
		SupportsBasis = 18,
		SupportsBlock = 17,
		SupportsIceberg = 15,
		SupportsOCO = 14,
		StopMarketNotSupported = 13,
		StopLimitNotSupported = 12,
		DepthMemberMeaning = 11,
		SupportsDeleteAll = 10,
		SiteOrderKeyNotUsed = 9,
		LastTradedQuantityNotAccumulated = 8,
		SupportsMarketDepthUpdates = 7,
		SupportedProducts = 6,
		QuotesAsOrders = 5,
		ImplicitOutrightPrices = 4,
		ImplicitSpreadPrices = 3,
		MinorVersion = 2,
		MajorVersion = 1
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum OrderSource
	{
		Aggregator = 30,
		AlgoSE = 12,
		Wholesale = 29,
		HedgeManager = 28,
		OrderToolbar = 27,
		Unknown = 26,
		InternalTTTools = 25,
		StagedOrder = 24,
		StagedFixAdapterOrder = 23,
		ADL = 22,
		TTAPIULMode = 21,
		SSE = 20,
		ASE = 19,
		FloatingOrderBook = 18,
		OrderFillWindow = 17,
		OrderBar = 16,
		MDTrader = 15,
		OrderPane = 14,
		XTraderPro = 13,
		TTAPIXTMode = 11,
		SSEEngine = 10,
		AutospreaderEngine = 9,
		TTTrader = 8,
		XTAPILiteDeprecated = 7,
		FixAdapter = 6,
		FixAdapterDeprecated = 5,
		External = 4,
		XTAPI = 3,
		Autotrader = 2,
		AutospreaderDesktop = 1,
		XTrader = 0
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum OrderCategory
	{
		AlgoExchangeChildOrder = 7,
		AlgoSyntheticOrder = 6,
		StagedSyntheticOrder = 5,
		SomSyntheticOrder = 4,
		AutospreaderSyntheticOrder = 3,
		AutospreaderLegOrder = 1,
		SomExchangeChildOrder = 2,
		NativeExchangeOrder = 0,
		Order = 8,
		Child = 9,
		Parent = 10,
		Aggregator = 11,
		Future = 12,
		AutospreaderLeg = 13,
		AutospreaderSynthetic = 14,
	}

	[Flags]
	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum OrderHint : int
	{
		None = 0,
		HINT_SUSPENDED = 128,
		PlacedByADL = 64,
		OrderResourceIsManual = 32,
		PositionReserve = 16,
		HedgeOrderMustRoute = 8,
		RejectedByXRisk = 2
	}

	internal delegate void OnPLUpdateNeededHandler(ProfitLossCalculator calculator, ProfitLossChangedEventArgs e);

	internal struct OrderFillTimeline
	{
		public long tReceivedFromCore;
		public long tReceivedByOfh;
		public long tPostedByOfh;
		public long tReceivedByJalvozo;
	}

	public delegate void FieldsUpdatedEventHandler(object sender, FieldsUpdatedEventArgs e);

	[DefaultMember("Item")]
	public interface IExtendedData : IDictionary<ushort, byte[]>
	{
		ushort MinKey { get; }
		ushort MaxKey { get; }
		void SetStringValue(ushort key, string value);
		string GetStringValue(ushort key);
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	internal enum InstrumentStatus
	{
		PendingValidation = 0,
		Invalid = 1,
		Valid = 2
	}

	[System.CodeDom.Compiler.GeneratedCode("XML Enum Generator", "1.0.0.12")]
	public enum InstrumentFeature
	{
		SnipeOrder = 37,
		ProfitLossByPresentValue = 14,
		ProfitLossByPriceUnits = 13,
		ProfitLossSupported = 12,
		OrderQuantityAtDepth = 11,
		InsideMarketSupported = 10,
		RepeatOrder = 9,
		QueueHolderOrder = 8,
		InvertedMarket = 7,
		TimeAndSales = 6,
		LastTradedQuantityNotCumulative = 4,
		TradedInFlow = 3,
		Workup = 2,
		MarketDepth = 1
	}

	internal interface IProductOrigin
	{
		GatewayKey Primary { get; }
		ICollection<GatewayKey> All { get; }
		[return: MarshalAs(UnmanagedType.U1)]
		bool Contains(GatewayKey gatewayKey);
	}

	internal interface IProductOriginStore
	{
		IProductOrigin GetOrCreateOrigin(ProductKey productKey, GatewayKey gateway);
		[return: MarshalAs(UnmanagedType.U1)]
		bool TryGetOrigin(ProductKey productKey, out IProductOrigin origin);
		void AddOrigin(ProductKey productKey, GatewayKey primaryGateway, IList<GatewayKey> secondaryGateways);
	}

	internal interface IFillSubscriptionObserver
	{
		void OnFillAdded(Fill fill);
		void OnFillAmended(FillUpdateFlag flag, Fill newFill, Fill oldFill);
		void OnFillDeleted(Fill fill);
		void OnFillBookDownload(IList<Fill> fills);
		void OnFillListStart(FeedConnectionKey feedConnectionKey);
		void OnFillListEnd(FeedConnectionKey feedConnectionKey);
		void OnRollover(FeedConnectionKey feedConnectionKey, int sessionId, IList<Fill> disposedFills);
		void OnConfirmFillFailed(Fill fill, string msg);
	}

	internal interface IOrderSubscriptionObserver
	{
		void OrderAdded(Order order, string message, [MarshalAs(UnmanagedType.U1)] bool inCancelReplace);
		void UnmatchedFill(Fill fill);
		void OrderStatusUnknown(Order order, string message);
		void OrderFilled(Order newOrder, Order oldOrder, Fill fill, FillType fillType, string message);
		void OrderUpdated(Order newOrder, Order oldOrder, string message);
		void OrderDeleted(Order deletedUpdate, Order oldOrder, string message, [MarshalAs(UnmanagedType.U1)] bool inCancelReplace);
		void OrderRejected(Order order, string message, [MarshalAs(UnmanagedType.U1)] bool isJALVOZOGenerated);
		void OrderBookDownload(IList<Order> orders);
		void OrderWorkupOwnerUpdated(string message, [MarshalAs(UnmanagedType.U1)] bool isOwner);
		void OrderTimeout(Order timedOutOrder);
		void OnRFQCReply(string message, int requestId, RFQStatusCodes statusCode, ActionCode actionCode);
	}

	internal interface ITTUSHubObserver
	{
		void OnSOLMEDEXHubGatewayListChanged();
		void OnSOLMEDEXHubUserInfoChanged();
		void OnSOLMEDEXHubCustomerDefaultsChanged(ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry> cd);
		void OnRiskAccountList();
	}

	internal interface ISendOrderBeforeAfterNotify
	{
		void BeforeSendOrder(SendOrderEventArgs e);
		void AfterSendOrder(SendOrderEventArgs e);
	}

	internal interface IAutospreaderInstrumentCacheObserver
	{
		void OnASInstrumentAdded(AutospreaderSharedInstrument instrument);
	}

	internal interface IProfitLoss
	{
		void ProfitLossChanged();
		[return: MarshalAs(UnmanagedType.U1)]
		bool SupportAsPrimary();
		[return: MarshalAs(UnmanagedType.U1)]
		bool SupportAsNative();
		[return: MarshalAs(UnmanagedType.U1)]
		bool SupportAsQtyTimePrice();
		[return: MarshalAs(UnmanagedType.U1)]
		bool SupportAsTicks();
	}
}
