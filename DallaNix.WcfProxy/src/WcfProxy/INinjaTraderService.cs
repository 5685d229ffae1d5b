/*
 * Defines the order commands this process accepts over WCF: placing, repricing, resizing and
 * cancelling orders, and closing positions. All six operations are one-way, so a sender gets no
 * result and no fault back.
 */
using System.ServiceModel;

namespace DallaNix.WcfProxy
{
    [ServiceContract]
    internal interface INinjaTraderService
    {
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
