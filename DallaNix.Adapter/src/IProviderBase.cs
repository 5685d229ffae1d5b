namespace DallaNix.Adapter
{
    /// <summary>
    /// Calls the host makes on every provider. Prices are plain prices; alias is the name the
    /// provider gave the instrument in add_instrument.
    /// </summary>
    public interface IProviderBase
    {
        void subscribe(string symbol, string exchange, string type);
        void unsubscribe(string alias);
        string format_price(string alias, double price);
        void fini();
        void shut_down();
        /// <summary>
        /// NaN in limitPrice or stopPrice means the order has no such price.
        /// </summary>
        void send_order(string alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration);
        void ModifyOrderPrice(string alias, string orderId, double price);
        void ModifyOrderSize(string alias, string orderId, int quantity);
        void cancel_order(string alias, string oid);
        void cancel_all(string alias);
        void close_positions(string alias);
    }
}
