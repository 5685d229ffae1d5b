/*
 * Declares provider and listener contracts in four namespaces, and each listener's add_listener
 * takes that namespace's provider type. The S5, Ta and Tt providers each add to IProviderBase a
 * Connect that takes a user name, a password and a demo flag. The Nt namespace also holds a WCF
 * service contract whose operations are one-way except SelectAccount. Beside it sits a listener
 * interface that carries the same kinds of events under different names and shapes.
 */
namespace DallaNix.Adapter.S5
{
    public interface IS5Provider : IProviderBase
    {
        void Connect(string aUserName, string aPassword, bool isDemo);
    }

    /// <summary>
    /// Callbacks from the S5 platform; AccountSelected passes the provider's IAccount
    /// directly.
    /// </summary>
    public interface IS5Listener : IListenerBase
    {
        void add_listener(IS5Provider provider);
        /// <summary>
        /// Unlike the Nt variant, this takes the requested symbol next to the alias, rather than a
        /// symbol, exchange and type.
        /// </summary>
        void add_instrument(string alias, string requested, double pips, double multiplier);
        /// <summary>
        /// Takes the symbol and a message, not an alias.
        /// </summary>
        void instrument_not_found(string symbol, string message);
        void AccountSelected(IAccount anAccount);
    }
}

namespace DallaNix.Adapter.Ta
{
    public interface ITaProvider : IProviderBase
    {
        void Connect(string aUserName, string aPassword, bool isDemo);
    }

    public interface ITaListener : IListenerBase
    {
        void add_listener(ITaProvider provider);
    }
}

namespace DallaNix.Adapter.Tt
{
    public interface ITtProvider : IProviderBase
    {
        void Connect(string aUserName, string aPassword, bool isDemo);
        /// <summary>
        /// Takes a window handle as an int, unlike Connect, which takes credentials.
        /// </summary>
        void drag_and_drop(int hWnd);
    }

    public interface ITtListener : IListenerBase
    {
        void add_listener(ITtProvider provider);
    }
}

namespace DallaNix.Adapter.Nt
{
    using System.ServiceModel;
    [ServiceContract]
    internal interface IDallaNixService
    {
        [OperationContractAttribute(IsOneWay = true)]
        void OnWarning(string message, bool showPopup);

        [OperationContractAttribute(IsOneWay = true)]
        void AddInstrument(string symbol, string exchange, string type, double pips, double multiplier, string alias);
        [OperationContractAttribute(IsOneWay = true)]
        void DelInstrument(string symbol, string message);
        [OperationContractAttribute(IsOneWay = true)]
        void OnTrade(string alias, double price, long size);
        [OperationContractAttribute(IsOneWay = true)]
        void OnBid(string alias, double price, long volume);
        [OperationContractAttribute(IsOneWay = true)]
        void OnAsk(string alias, double price, long volume);
        /// <summary>
        /// Carries no market maker argument, while INtListener.on_depth_data does, so code passing
        /// depth from one to the other must supply that value itself.
        /// </summary>
        [OperationContractAttribute(IsOneWay = true)]
        void OnDepthData(string alias, int marketDataType, int position, int operation, double price, long volume);

        /// <summary>
        /// This is the only two-way operation in this contract: the caller waits for the int the
        /// service returns for the given account names, and service faults come back to the caller.
        /// </summary>
        [OperationContractAttribute(IsOneWay = false)]
        int SelectAccount(string[] accounts);

        /// <summary>
        /// The average price is passed as a string, while every other price in this contract is a
        /// double.
        /// </summary>
        [OperationContractAttribute(IsOneWay = true)]
        void OnStatus(string alias, double pnl, int position, int workingBuy, int workingSell, int volume, string avgPrice);
        [OperationContractAttribute(IsOneWay = true)]
        void OnExecution(string alias, string orderId, string executionId, bool isOrderFilled, double price, int size);
        [OperationContractAttribute(IsOneWay = true)]
        void OnNewOrder(string alias, string orderId, bool isBuy, double price, int size);
        [OperationContractAttribute(IsOneWay = true)]
        void OnOrderCancelled(string alias, string orderId);
        [OperationContractAttribute(IsOneWay = true)]
        void OnOrderUpdated(string alias, string orderId, double price, int size);
    }

    /// <summary>
    /// Listener-side counterpart of IDallaNixService, with snake_case names and the same
    /// instrument, depth, account and order events.
    /// </summary>
    public interface INtListener : IListenerBase
    {
        void add_listener(INtProvider provider);
        void add_instrument(string symbol, string exchange, string type, double pips, double multiplier, string alias);
        /// <summary>
        /// The first argument is an alias, while DelInstrument on the service contract takes a
        /// symbol in that position.
        /// </summary>
        void remove_instrument(string alias, string message);
        void on_depth_data(string alias, int market_data_type, string market_maker, int position, int operation, double price, long volume);
        /// <summary>
        /// Takes the place of both OnBid and OnAsk from the service contract, with is_bid telling
        /// which side the price and volume belong to.
        /// </summary>
        void on_data(string alias, bool is_bid, double price, long volume);
        /// <summary>
        /// Matches the service's SelectAccount as the one member here that returns a value.
        /// </summary>
        int select_account(string[] accounts);

        void on_new_order(string alias, string order_id, bool is_buy, double price, int size);
        void on_order_updated(string alias, string order_id, double new_price, int new_size);
        void on_order_cancelled(string alias, string order_id);
        void on_execution(string alias, string order_id, string executionId, bool isOrderFilled, double price, int size);
    }
}
