namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// Receives the state of one account from AccountBase: first a replay of what the account
    /// holds, then each change.
    /// </summary>
    public interface IAccountListener
    {
        void OnAccountSummaryChanged(IAccountSummary aSummary);
        void OnCurrencyRateChanged(ICurrencyRate aRate);
        void OnPositionChanged(IPosition aPosition);
        void OnOrderChanged(IOrder anOrder);
        void OnOrderFilled(IOrder anOrder, IFill aFill);
    }
}
