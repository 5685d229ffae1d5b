/*
 * Defines the WCF contract the proxy calls to push instrument, quote, depth, account and order
 * events into the DallaNix service. Every operation is one-way except SelectAccount, so callers
 * neither wait for nor receive service-side faults from them. SelectAccount blocks until the
 * service returns its int.
 */
using System.ServiceModel;

namespace DallaNix.Adapter.Nt
{
    [ServiceContract]
    internal interface IDallaNixService
    {
        [OperationContract(IsOneWay = true)]
        void OnWarning(string message, bool showPopup);

        /// <summary>
        /// The alias passed here is the same string that the market-data, status and order
        /// operations below take as their first argument.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddInstrument(string symbol, string exchange, string type, double pips, double multiplier, string alias);

        [OperationContract(IsOneWay = true)]
        void DelInstrument(string symbol, string message);

        [OperationContract(IsOneWay = true)]
        void OnTrade(string alias, double price, long size);

        [OperationContract(IsOneWay = true)]
        void OnBid(string alias, double price, long volume);

        [OperationContract(IsOneWay = true)]
        void OnAsk(string alias, double price, long volume);

        [OperationContract(IsOneWay = true)]
        void OnDepthData(string alias, int marketDataType, int position, int operation, double price, long volume);

        /// <summary>
        /// Because this is request-reply, the calling thread stays blocked until the service
        /// answers or the call times out.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        int SelectAccount(string[] accounts);

        [OperationContract(IsOneWay = true)]
        void OnStatus(string alias, double pnl, int position, int workingBuy, int workingSell, int volume, string avgPrice);

        [OperationContract(IsOneWay = true)]
        void OnExecution(string alias, string orderId, string executionId, bool isOrderFilled, double price, int size);

        [OperationContract(IsOneWay = true)]
        void OnNewOrder(string alias, string orderId, bool isBuy, double price, int size);

        [OperationContract(IsOneWay = true)]
        void OnOrderCancelled(string alias, string orderId);

        [OperationContract(IsOneWay = true)]
        void OnOrderUpdated(string alias, string orderId, double price, int size);
    }
}
