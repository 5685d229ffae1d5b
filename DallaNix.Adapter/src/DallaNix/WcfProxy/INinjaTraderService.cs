/*
 * Declares a WCF service contract with six order operations, each keyed by an alias: placing an
 * order, changing an order's price or size, cancelling one or all orders, and closing positions.
 */
namespace DallaNix.WcfProxy
{
    using System.ServiceModel;
    [ServiceContract]
    internal interface INinjaTraderService
    {
        /// <summary>
        /// Being one-way, the call returns once the message is sent, with no reply or fault, so a
        /// caller cannot learn from the call whether the order was accepted.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendOrder(string alias, bool isBuy, double limitPrice, double stopPrice, int size, string duration);
        [OperationContract(IsOneWay = true)]
        void ModifyOrderPrice(string alias, string orderId, double price);
        [OperationContract(IsOneWay = true)]
        void ModifyOrderSize(string alias, string orderId, int quantity);
        [OperationContract(IsOneWay = true)]
        void CancelOrder(string alias, string orderId);
        [OperationContract(IsOneWay = true)]
        void CancelAll(string alias);
        [OperationContract(IsOneWay = true)]
        void ClosePositions(string alias);
    }
}
