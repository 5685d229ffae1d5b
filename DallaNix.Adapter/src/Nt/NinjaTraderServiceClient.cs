/*
 * Forwards each trading command, unchanged, over a WCF channel to the NinjaTrader service. The
 * endpoint comes from NinjaTraderServiceAddress and the binding from BindingFor, so a net.tcp
 * address gives TCP and any other address gives a named pipe. Each method makes exactly one
 * channel call and keeps no state of its own.
 */
using System.ServiceModel;
using DallaNix.WcfProxy;

namespace DallaNix.Adapter.Nt
{
    internal sealed class NinjaTraderServiceClient : ClientBase<INinjaTraderService>, INinjaTraderService
    {
        /// <summary>
        /// Both arguments read the same setting, so the binding always matches the endpoint's
        /// scheme.
        /// </summary>
        public NinjaTraderServiceClient()
            : base(
                DallaNixServiceHost.BindingFor(DallaNixServiceHost.NinjaTraderServiceAddress),
                new EndpointAddress(DallaNixServiceHost.NinjaTraderServiceAddress))
        {
        }

        public void SendOrder(string alias, bool isBuy, double limitPrice, double stopPrice, int size, string duration)
        {
            Channel.SendOrder(alias, isBuy, limitPrice, stopPrice, size, duration);
        }

        public void CancelOrder(string alias, string orderId)
        {
            Channel.CancelOrder(alias, orderId);
        }

        public void CancelAll(string alias)
        {
            Channel.CancelAll(alias);
        }

        public void ClosePositions(string alias)
        {
            Channel.ClosePositions(alias);
        }

        public void ModifyOrderPrice(string alias, string orderId, double price)
        {
            Channel.ModifyOrderPrice(alias, orderId, price);
        }

        public void ModifyOrderSize(string alias, string orderId, int quantity)
        {
            Channel.ModifyOrderSize(alias, orderId, quantity);
        }
    }
}
