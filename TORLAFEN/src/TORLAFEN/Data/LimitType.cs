using System.ComponentModel;

namespace TORLAFEN.Data
{
    /// <summary>
    /// Describes any Pre-Trade Risk Limit type.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum LimitType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,
        /// <summary>
        /// MaxOrderQty.
        /// </summary>
        MaxOrderQty,
        /// <summary>
        /// MaxLongPosPerContract
        /// </summary>
        [Description("Max Long Pos")]
        MaxLongPosPerContract,
        /// <summary>
        /// MaxShortPosPerContract
        /// </summary>
        [Description("Max Short Pos")]
        MaxShortPosPerContract,
        /// <summary>
        /// MaxLongPos
        /// </summary>
        [Description("Max Sum Long Pos")]
        MaxLongPos,
        /// <summary>
        /// MaxShortPos
        /// </summary>
        [Description("Max Sum Short Pos")]
        MaxShortPos,
        /// <summary>
        /// InitialMarginLeverage
        /// </summary>
        InitialMarginLeverage,
        /// <summary>
        /// CashLeverage
        /// </summary>
        CashLeverage,
        /// <summary>
        /// OTELeverageLong
        /// </summary>
        OTELeverageLong,
        /// <summary>
        /// OTELeverageShort
        /// </summary>
        OTELeverageShort,
        /// <summary>
        /// LeverageOpenBidQty
        /// </summary>
        LeverageOpenBidQty,
        /// <summary>
        /// LeverageOpenAskQty
        /// </summary>
        LeverageOpenAskQty,
        /// <summary>
        /// GlobalCurrencyID
        /// </summary>
        GlobalCurrencyID,
        /// <summary>
        /// MaxCredit
        /// </summary>
        MaxCredit,
        /// <summary>
        /// MaxInvestablePremium
        /// </summary>
        MaxInvestablePremium,
        /// <summary>
        /// MaxIntradayPLPost
        /// </summary>
        MaxIntradayPLPost,
        /// <summary>
        /// MaxLongPosValPerContract
        /// </summary>
        [Description("Max Long Value")]
        MaxLongPosValPerContract,
        /// <summary>
        /// MaxShortPosValPerContract
        /// </summary>
        [Description("Max Short Value")]
        MaxShortPosValPerContract,
        /// <summary>
        /// MaxLongPosVal
        /// </summary>
        [Description("Max Sum Long Value")]
        MaxLongPosVal,
        /// <summary>
        /// MaxShortPosVal
        /// </summary>
        [Description("Max Sum Short Value")]
        MaxShortPosVal,
        /// <summary>
        /// MaxInitMarginPerContract
        /// </summary>
        [Description("Max Init Margin")]
        MaxInitMarginPerContract,
        /// <summary>
        /// MaxInitMargin
        /// </summary>
        [Description("Max Sum Init Margin")]
        MaxInitMargin,
        /// <summary>
        /// MaxLongPosPerContractPost
        /// </summary>
        MaxLongPosPerContractPost,
        /// <summary>
        /// MaxShortPosPerContractPost
        /// </summary>
        MaxShortPosPerContractPost,
        /// <summary>
        /// MaxLongPosValPost
        /// </summary>
        MaxLongPosValPost,
        /// <summary>
        /// MaxShortPosValPost
        /// </summary>
        MaxShortPosValPost,
        /// <summary>
        /// MaxIntradayPLChange
        /// </summary>
        MaxIntradayPLChange,
        /// <summary>
        /// MinTradingNetLiquidity
        /// </summary>
        MinTradingNetLiquidity,

        /// <summary>
        /// Points MLR/TR for long positions (insignificant)
        /// </summary>
        LeverageLongPosTradingPower, 
        /// <summary>
        /// Points MLR/TR for short positions (insignificant)
        /// </summary>
        LeverageShortPosTradingPower, 
        /// <summary>
        /// Points MLR/TR for long overnight holdings (notional long - long position, or short negative for index futures)
        /// </summary>
        LeverageLongOvernightPosTradingPower, 

        /// <summary>
        /// Points MLR/TR for short overnight holdings (notional short - short position)
        /// </summary>
        LeverageShortOvernightPosTradingPower, 

        /// <summary>
        /// MaxDeviationAbsolute
        /// </summary>
        MaxDeviationAbsolute,
        /// <summary>
        /// MaxDeviationPercent
        /// </summary>
        [Description("MaxDeviation FromRef %")]
        MaxDeviationPercent,

        /// <summary>
        /// MaxLongPosPost.
        /// </summary>
        MaxLongPosPost = 35,
        /// <summary>
        /// MaxShortPosPost.
        /// </summary>
        MaxShortPosPost = 36,
        /// <summary>
        /// ShouldRejectSellIfInconsistent
        /// </summary>
        [Description("ChkOpCl SellOrder")]
        ShouldRejectSellIfInconsistent = 37,

        /// <summary>
        /// MLR/TR Leverage for trading power calculation with MaxOrderQty, MaxLongPos and MaxShortPos
        /// </summary>
        InitialMarginLeverageTradingPower = 38,

        /// <summary>
        /// Force reject of individual sides of order
        /// </summary>
        [Description("Reject Trading (Sides)")]
        OrderSidesRejected = 39,
        /// <summary>
        /// MaxLongPosValPerContractPost
        /// </summary>
        MaxLongPosValPerContractPost = 40,
        /// <summary>
        /// MaxShortPosValPerContractPost
        /// </summary>
        MaxShortPosValPerContractPost = 41,
        /// <summary>
        /// Allow trading of individual sides of order
        /// </summary>
        [Description("Allow Trading (Sides)")]
        OrderSidesAccepted = 43,

        /// <summary>
        /// Minimum allowed order quantity (applies to a leg of compound, too).
        /// </summary>
        MinOrderQty = 52,


        /// <summary>
        /// Minimum allowed daily order value where value is sum of abs(account currency prices * quantity) for all fills that occurred during the market open day for the specified user scope, account, or account type
        /// </summary>
        MinOrderValue = 53,

        /// <summary>
        /// SPAN style aggregation account name - the account
        /// </summary>
        SPAN = 10000,
        /// <summary>
        /// SPAN style aggregation account name - the property
        /// </summary>
        [Description( "# Back Months" )]
        BackMonthNumber,

        /// <summary>
        /// Discount margin position limit
        /// </summary>
        DiscountMarginPosLimit,
    }
}
