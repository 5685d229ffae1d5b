using System;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    /// <summary>
    /// Defines the basic threading methods that must be implemented by a
    /// threading policy, which ensures the threading consistency
    /// for any functionality that is using the policy.
    /// A policy is also used to isolate the code that is using it from
    /// a specific platform that was used at development.
    /// </summary>
    public interface ThreadingPolicy : IDisposable
    {
        /// <summary>
        /// Sets a timer object
        /// </summary>
        /// <param name="timeout">timeout in milliseconds</param>
        /// <param name="action">action to perform</param>
        /// <returns>timer object</returns>
        object SetTimer(int timeout, EventHandler action);
        /// <summary>
        /// Kills created timer object
        /// </summary>
        /// <param name="timerObject">timer object to kill</param>
        void KillTimer(object timerObject);
        /// <summary>
        /// Sends an action synchronously (via windows control)
        /// </summary>
        /// <param name="action">action to send</param>
        void Send(APIAction action);
        /// <summary>
        /// Posts an action asynchronously (via windows control)
        /// </summary>
        /// <param name="action">action to post</param>
        void Post(APIAction action);
    }

    /// <summary>
    /// Position of an account in a contract.
    /// </summary>
    public interface IPosition
    {
        /// <summary>
        /// ID is typed Contract, like Contract and PositionContract, yet each is a separate getter
        /// that may return a different object.
        /// </summary>
        Contract ID { get; }
        bool Detailed { get; }
        Account Account { get; }
        Contract Contract { get; }
        double ContractSize { get; }
        /// <summary>
        /// Most amounts come as a Currency-prefixed member and a plain one; each is its own getter,
        /// so read the one whose basis you need.
        /// </summary>
        double CurrencyMarketValue { get; }
        double MarketValue { get; }
        double CurrencyCostBasis { get; }
        double CostBasis { get; }
        PositionFillList Fills { get; }
        DateTime Date { get; }
        double RealizedCommissions { get; }
        double OpenCommissions { get; }
        double CurrencyMaintenanceMargin { get; }
        double MaintenanceMargin { get; }
        double CurrencyInitialMargin { get; }
        double InitialMargin { get; }
        DateTime CutOff { get; }
        string DisplayContractSymbol { get; }
        Contract PositionContract { get; }
        double MarketPrice { get; }
        /// <summary>
        /// Long, Short, Net and Prev share the VolPrice type, so each getter carries both a volume
        /// and a price.
        /// </summary>
        VolPrice Long { get; }
        VolPrice Short { get; }
        VolPrice Net { get; }
        VolPrice Prev { get; }
        double CurrencyNetGain { get; }
        double NetGain { get; }
        double CurrencyOTE { get; }
        double OTE { get; }
        double CurrencyGain { get; }
        double Gain { get; }
        double CurrencySettlePnL { get; }
        double SettlePnL { get; }
        double CurrencyHypoPnL { get; }
        double HypoPnL { get; }
    }
}
