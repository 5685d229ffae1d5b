using System;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Defines all possible compound types
	/// </summary>
	public enum CompoundType
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown= 0,
		DntCr = -1,

		/// <summary>
		/// Generic compound
		/// </summary>
		Generic, 

		/// <summary>
		/// Performance index basket compound
		/// </summary>
		PerformanceIndexBasket,

		/// <summary>
		/// Non performance index basket
		/// </summary>
		NonPerformanceIndexBasket, 

		/// <summary>
		/// Straddle
		/// </summary>
		Straddle,

		/// <summary>
		/// Strangle
		/// </summary>
		Strangle, 

		/// <summary>
		/// Future time spread
		/// </summary>
		[CompoundDescription("Calendar Futures")]
		FutureTimeSpread,

		/// <summary>
		/// Option time spread
		/// </summary>
		OptionTimeSpread, 

		/// <summary>
		/// Price spread
		/// </summary>
		PriceSpread,

		/// <summary>
		/// Synthetic underlying
		/// </summary>
		SyntheticUnderlying,

		/// <summary>
		/// Straddle time spread
		/// </summary>
		StraddleTimeSpread,
		/// <summary>
		/// Ratio Calendar Spread
		/// </summary>
		RatioSpread,
		/// <summary>
		/// Ratio Future Time Spread
		/// </summary>
		RatioFutureTimeSpread,
		/// <summary>
		/// Ratio Option Time Spread
		/// </summary>
		RatioOptionTimeSpread,
		/// <summary>
		/// Put/Call Spread
		/// </summary>
		PutCallSpread,
		/// <summary>
		/// Ratio Put/Call Spread
		/// </summary>
		RatioPutCallSpread,
		/// <summary>
		/// Ladder
		/// </summary>
		Ladder,
		/// <summary>
		/// Box
		/// </summary>
		[CompoundDescription("Box Spread")]
		Box,
		/// <summary>
		/// Butterfly
		/// </summary>
		Butterfly,
		/// <summary>
		/// Condor
		/// </summary>
		Condor,
		/// <summary>
		/// Iron butterfly
		/// </summary>
		IronButterfly,
		/// <summary>
		/// Diagonal spread
		/// </summary>
		DiagonalSpread,
		/// <summary>
		/// Ratio diagonal spread
		/// </summary>
		RatioDiagonalSpread,
		/// <summary>
		/// Straddle diagonal spread
		/// </summary>
		[CompoundDescription("Diagonal Straddle Calendar Spread")]
		StraddleDiagonalSpread,
		/// <summary>
		/// Conversion/reversal
		/// </summary>
		ConversionReversal,
		/// <summary>
		/// Covered Option
		/// </summary>
		[CompoundDescription("Covered Call Write")]
		CoveredOption,
		/// <summary>
		/// Reserved
		/// </summary>
		reserved1 = 26,
		/// <summary>
		/// Reserved
		/// </summary>
		reserved2 = 27,
        /// <summary>
        /// Currency Future Spread (Compound FOP Strategy)
        /// </summary>
        CurrencyFutureSpread = 28,
        /// <summary>
        /// Rate Future Spread (Compound FOP Strategy)
        /// </summary>
        RateFutureSpread = 29,
        /// <summary>
        /// Index Future Spread (Compound FOP Strategy)
        /// </summary>
        IndexFutureSpread = 30,
        /// <summary>
        /// Future Butterfly (Compound FOP Strategy)
        /// </summary>
        FutureButterfly = 31,
        /// <summary>
        /// Future Condor (Compound FOP Strategy)
        /// </summary>
        FutureCondor = 32,
        /// <summary>
        /// Strip
        /// </summary>
        Strip = 33,
        /// <summary>
        /// Pack
        /// </summary>
        Pack = 34,
        /// <summary>
        /// Bundle
        /// </summary>
        Bundle = 35,
        /// <summary>
        /// Bond Deliverable Basket
        /// </summary>
        BondDeliverableBasket = 36,
        /// <summary>
        /// Stock Basket
        /// </summary>
        StockBasket = 37,
        /// <summary>
        /// Price Spread vs Options (Compound Straddle)
        /// </summary>
        PriceSpreadVsOption = 38,
        /// <summary>
        /// Straddle vs Options
        /// </summary>
        StraddleVsOption = 39,
        /// <summary>
        /// Bond Spread
        /// </summary>
        BondSpread = 40,
        /// <summary>
        /// Exchange Spread
        /// </summary>
        ExchangeSpread = 41,
        /// <summary>
        /// Future Pack Spread
        /// </summary>
        FuturePackSpread = 42,
        /// <summary>
        /// Future Pack Butterfly
        /// </summary>
        FuturePackButterfly = 43,
        /// <summary>
        /// Whole Sale
        /// </summary>
        WholeSale = 44,
        /// <summary>
        /// Commodity Spread
        /// </summary>
        CommoditySpread = 45,
        /// <summary>
        /// Jelly Roll
        /// </summary>
        JellyRoll = 46,
        /// <summary>
        /// Iron Condor
        /// </summary>
        IronCondor = 47,
        /// <summary>
        /// Options Strip
        /// </summary>
        OptionsStrip = 48,
        /// <summary>
        /// Contigent Orders
        /// </summary>
        ContingentOrders = 49,
        /// <summary>
        /// Interproduct Spread
        /// </summary>
        InterproductSpread = 50,
        /// <summary>
        /// Pseudo Straddle
        /// </summary>
        PseudoStraddle = 51,
        /// <summary>
        /// Tailor Made
        /// </summary>
        TailorMade = 52,
        /// <summary>
        /// Futures Generic
        /// </summary>
        FuturesGeneric = 53,
        /// <summary>
        /// Options Generic
        /// </summary>
        OptionsGeneric = 54,
        /// <summary>
        /// Basis Trade
        /// </summary>
        BasisTrade = 55,
        /// <summary>
        /// Future Time Spread with fill price rounding to nearest tick
        /// </summary>
        FutureTimeSpreadReducedTickSize = 56,    
        /// <summary>
        /// Generic volatility strategy
        /// </summary>
        GenericVolaStrategyVS = 0x2711,
        /// <summary>
        /// Straddle volatility strategy
        /// </summary>
        StraddleVolaStrategyVS = 0x2714,
        /// <summary>
        /// Strangle
        /// </summary>
        StrangleVS = 0x2715,
        /// <summary>
        /// Option time spread volatility strategy
        /// </summary>
        OptionTimeSpreadVS = 0x2717,
        /// <summary>
        /// Price spread volatility strategy
        /// </summary>
        PriceSpreadVS = 0x2718,
        /// <summary>
        /// Ratio spread volatility strategy
        /// </summary>
        RatioSpreadVS = 0x271b,
        /// <summary>
        /// Put/Call spread volatility strategy
        /// </summary>
        PutCallSpreadVS = 0x271e,
        /// <summary>
        /// Ladder volatility strategy
        /// </summary>
        LadderVS = 0x2720,
        /// <summary>
        /// Price Spread vs Options volatility strategy (Compound Straddle)
        /// </summary>
        PriceSpreadVsOptionVS = 0x2736,

		/// <summary>
		/// Collar
		/// </summary>
		Collar = 0x10000,
		/// <summary>
		/// Combo
		/// </summary>
		Combo = 0x10001,
		/// <summary>
		/// Protective put
		/// </summary>
		ProtectivePut = 0x10002,
		/// <summary>
		/// Spread
		/// </summary>
		Spread = 0x10003,
		/// <summary>
		/// Straddle calendar spread
		/// </summary>
		StraddleCalendarSpread = 0x10004,
		/// <summary>
		/// Synthetic underlying long
		/// </summary>
		SyntheticUnderlyingLong = 0x10005,
		/// <summary>
		/// Synthetic underlying short
		/// </summary>
		SyntheticUnderlyingShort = 0x10006,
		/// <summary>
		/// Double Butterfly on Futures (Vertical Compound Futures Option Strategy of two Butterflies)
		/// </summary>
		FutureDoubleButterfly = 0x10007,
		/// <summary>
		/// Reverse Future Spread  (Compound FOP Strategy)
		/// </summary>
		FutureReverseSpread = 0x10008,
		/// <summary>
		/// Synthetic
		/// </summary>
		[CompoundDescription("Synthetic Short")]
		Synthetic = 0x10009,
		/// <summary>
		/// Synthetic Long
		/// </summary>
		SyntheticLong = 0x1000A,
		/// <summary>
		/// Call Vertical
		/// </summary>
		CallVertical = 0x1000B,
		/// <summary>
		/// Put Vertical
		/// </summary>
		PutVertical = 0x1000C,
		/// <summary>
		/// Call Butterfly
		/// </summary>
		CallButterfly = 0x1000D,
		/// <summary>
		/// Put Butterfly
		/// </summary>
		PutButterfly = 0x1000E,
		/// <summary>
		/// Call Horizontal
		/// </summary>
		CallHorizontal = 0x1000F,
		/// <summary>
		/// Put Horizontal
		/// </summary>
		PutHorizontal = 0x10010,
		/// <summary>
		/// Call Diagonal
		/// </summary>
		CallDiagonal = 0x10011,
		/// <summary>
		/// Put Diagonal
		/// </summary>
		PutDiagonal = 0x10012,
		/// <summary>
		/// Call 1x2
		/// </summary>
		Call_1X2 = 0x10013,
		/// <summary>
		/// Put 1x2
		/// </summary>
		Put_1X2 = 0x10014,
	}
}
