namespace DallaNix.Adapter
{
    /// <summary>
    /// Callbacks every provider makes on the host. The platform listeners add their own
    /// overloads.
    /// </summary>
    public interface IListenerBase
    {
        void add_listener(IProviderBase provider);
        void add_instrument(string symbol, string exchange, string type, double pips, double multiplier);
        void instrument_not_found(string symbol, string exchange, string type, string msg);
        /// <summary>
        /// Changed depth levels of one side; a size of 0 removes the level.
        /// </summary>
        void on_depth_incr(string alias, bool is_bid, int[] prices, int[] sizes);
        void on_snapshot(string alias, double bid, int bid_size, double ask, int ask_size);
        /// <summary>
        /// aggr is 1 when the buyer took the ask, -1 when the seller hit the bid, 0 when unknown.
        /// </summary>
        void on_trade(string alias, double price, int size, int aggr, int volume);
        void on_aux(string aux);
        void on_warn(string msg, bool show_popup);
        void on_status(string alias, double pnl, int position, string avg_price, int working_long, int working_short, int volume);
        void on_order_rejected(string alias, string oid, bool isbuy, double price, int q);
        void on_order_submitted(string alias, string oid, bool isbuy, int eOrderAction, int wrkQty, double price, string sOrderType, string sOrderTraits);
        void on_order_updated(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int filledQty, int remainingQty, double updPrice, string sOrderType, string sOrderTraits);
        void on_order_filled(string alias, string oid, int enumOrderNotifyState, int fillQty, int remainedQty);
        void on_execution(string alias, string oid, string fillTime, int fillQty, double fillPrice, bool is_buy);
        void on_order_deleted(string alias, string oid, int enumOrderNotifyState, int eOrderAction, int delQty);
    }
}
