using DallaNix.Adapter.Common;

namespace DallaNix.Adapter
{
    /// <summary>
    /// A trading account a provider hands to the host. A listener added here first gets the
    /// account's current state, then every change.
    /// </summary>
    public interface IAccount
    {
        string Id { get; }
        string Name { get; }
        string Number { get; }
        /// <summary>
        /// The platform the account belongs to, such as "S5".
        /// </summary>
        string Provider { get; }
        void AddListener(IAccountListener aListener);
        void RemoveListener(IAccountListener aListener);
        void CancelOrder(string anOrderId);
        /// <summary>
        /// Replaces the working order by a market order for its unfilled quantity.
        /// </summary>
        void ConvertToMarket(string anOrderId);
    }

    public interface IAccountSummary
    {
        string Currency { get; }
        double PreviousDayBalance { get; }
        double RealizedProfitLoss { get; }
        double UnrealizedProfitLoss { get; }
        double CollateralOnDeposit { get; }
        double CashExcess { get; }
    }

    public interface ICurrencyRate
    {
        string MasterCurrency { get; }
        string TargetCurrency { get; }
        /// <summary>
        /// Units of TargetCurrency per unit of MasterCurrency.
        /// </summary>
        double CurrentRate { get; }
    }

    /// <summary>
    /// Times are milliseconds since 1970-01-01 UTC (see AccountBase.ToUnixTimeStamp).
    /// </summary>
    public interface IPosition
    {
        int Size { get; }
        int Id { get; }
        string Symbol { get; }
        long Date { get; }
        double Price { get; }
        string Currency { get; }
        string Description { get; }
        double UnrealizedProfitLoss { get; }
    }

    /// <summary>
    /// A price that does not apply to the order type is NaN.
    /// </summary>
    public interface IOrder
    {
        string Id { get; }
        string Contract { get; }
        bool IsWorking { get; }
        bool IsCancelled { get; }
        bool IsFilled { get; }
        bool IsBuySide { get; }
        double LimitPrice { get; }
        double StopPrice { get; }
        int TotalQuantity { get; }
        int RemainingQuantity { get; }
        string OrderType { get; }
        string Duration { get; }
        string Status { get; }
        long CreationTime { get; }
        long LastUpdateTime { get; }
    }

    public interface IFill
    {
        string Id { get; }
        string OrderId { get; }
        int Quantity { get; }
        double AveragePrice { get; }
        long Timestamp { get; }
    }
}
