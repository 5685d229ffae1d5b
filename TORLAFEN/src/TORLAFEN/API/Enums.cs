using System;
using System.ComponentModel;
using System.Linq;

namespace TORLAFEN.API
{
    /// <summary>
    /// Log levels.
    /// </summary>
    [Flags]
    public enum LogLevel
    {
        /// <summary>
        /// Internal system messages
        /// </summary>
        Core = 0,
        /// <summary>
        /// Messages regarding new data being received on your data feed
        /// </summary>
        Datafeed = 1,
        /// <summary>
        /// Order Execution Client transport/execution transmission-related messages
        /// </summary>
        Transport = 2,
        /// <summary>
        /// Message from OTAPI: User, ALE, Signal
        /// </summary>
        Application = 4,
        /// <summary>
        /// Display all messages
        /// </summary>
        All = Core | Datafeed | Transport | Application,
    }

    /// <summary>
    /// Result of custom compound validation.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum CustomCompoundError
    {
        /// <summary>
        /// OK is zero, the default of an unset field; the other values are distinct results, not
        /// flags to combine.
        /// </summary>
        OK = 0,
        CannotMixPutCall = 1,
        ShouldMixPutCall = 2,
        SymbolAppearedMoreThanOnce = 3,
        IncorrectSellBuyDirection = 4,
        QtyShouldBeSame = 5,
        IncorrectDebitCredit = 6,
        UnsupportedCompoundType = 7,
        IncorrectLegs = 8,
    }

    /// <summary>
    /// Custom compound order type.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum CustomCompoundOrderType
    {
        /// <summary>
        /// Unknown is zero, the value of a field that was never assigned.
        /// </summary>
        Unknown = 0,
        Market = 1,
        Even = 2,
        Debit = 3,
        Credit = 4,
    }

    /// <summary>
    /// Parts of an order.
    /// </summary>
    [Flags]
    public enum OrderParts
    {
        /// <summary>
        /// Each part has its own bit, so parts combine with |. None (0) is the empty set, and
        /// HasFlag(None) is always true.
        /// </summary>
        None = 0,
        Account = 1,
        Side = 2,
        Quantity = 4,
        Contract = 8,
        Type = 16,
        Price = 32,
        Price2 = 64,
        ExtendedParams = 128,
        ExecutionTime = 256,
        AllocationBlock = 512,
        Route = 1024,
        CustomCompound = 2048,
    }

    /// <summary>
    /// Price used for valuation.
    /// </summary>
    internal enum PriceMode
    {
        Last = 0,
        Settle = 1,
        Worst = 2,
    }
}
