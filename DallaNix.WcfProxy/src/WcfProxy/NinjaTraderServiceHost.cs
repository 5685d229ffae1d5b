/*
 * Hosts the INinjaTraderService endpoint in this process and hands each incoming command straight
 * to the DallaNixProxy static method of the same name. Constructing the object opens the host at
 * once on NinjaTraderServiceAddress, with a binding chosen from that address. StopWcfHost closes
 * the host.
 */
using System;
using System.ServiceModel;
using DallaNix.Adapter.Nt;

namespace DallaNix.WcfProxy
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    internal sealed class NinjaTraderServiceHost : INinjaTraderService
    {
        private ServiceHost _host;

        public NinjaTraderServiceHost()
        {
            StartWcfHost();
        }

        void INinjaTraderService.SendOrder(string alias, bool isBuy, double limitPrice, double stopPrice, int size, string duration)
        {
            DallaNixProxy.SendOrder(alias, isBuy, limitPrice, stopPrice, size, duration);
        }

        void INinjaTraderService.ModifyOrderPrice(string alias, string orderId, double price)
        {
            DallaNixProxy.ModifyOrderPrice(alias, orderId, price);
        }

        void INinjaTraderService.ModifyOrderSize(string alias, string orderId, int quantity)
        {
            DallaNixProxy.ModifyOrderSize(alias, orderId, quantity);
        }

        void INinjaTraderService.CancelOrder(string alias, string orderId)
        {
            DallaNixProxy.CancelOrder(alias, orderId);
        }

        void INinjaTraderService.CancelAll(string alias)
        {
            DallaNixProxy.CancelAll(alias);
        }

        void INinjaTraderService.ClosePositions(string alias)
        {
            DallaNixProxy.ClosePositions(alias);
        }

        private void StartWcfHost()
        {
            var uri = new Uri(DallaNixServiceHost.NinjaTraderServiceAddress);
            // ServiceHost is given this object as its singleton, which is why the class is marked
            // InstanceContextMode.Single; without it, WCF rejects the host.
            _host = new ServiceHost(this, uri);
            // AbsoluteUri keeps the net.tcp: or net.pipe: scheme, so BindingFor picks the same
            // transport the address names.
            _host.AddServiceEndpoint(typeof(INinjaTraderService), DallaNixServiceHost.BindingFor(uri.AbsoluteUri), uri);
            // If another process already listens on this address, Open throws, and so does the
            // constructor.
            _host.Open();
        }

        private void StopWcfHost()
        {
            // Clearing _host after closing makes a second stop do nothing.
            if (_host != null)
            {
                _host.Close();
                _host = null;
            }
        }
    }
}
