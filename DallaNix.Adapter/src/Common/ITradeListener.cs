namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// Receives the trades a TradeAggregator lets through; price is in ticks.
    /// </summary>
    public interface ITradeListener
    {
        void OnTrade(int price, int volume, int aggressor);
    }
}
