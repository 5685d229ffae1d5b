namespace DallaNix.Adapter.Cqg
{
    public interface ICqgProvider : IProviderBase
    {
        void Connect(string aUserName, string aPassword, bool isDemo);
    }

    /// <summary>
    /// Callbacks from the CQG platform, with the shorter instrument and order overloads it uses.
    /// </summary>
    public interface ICqgListener : IListenerBase
    {
        void add_listener(ICqgProvider provider);
        void add_instrument(string alias, string requested, double pips, double multiplier);
        void instrument_not_found(string symbol, string message);
        void on_order_rejected(string alias, string oid, bool isbuy, double price, int size, string msg);
        void on_order_submitted(string alias, string oid, bool isbuy, double price, int size);
        void on_order_updated(string alias, string oid, double price, int filledSize, int remainingSize);
        void on_execution(string alias, string oid, double price, int size);
        void on_order_canceled(string alias, string oid);
        void on_order_filled(string alias, string oid);
        /// <summary>
        /// Takes the account names in one string and returns the index of the chosen one.
        /// </summary>
        int select_account(string accounts);
    }
}
