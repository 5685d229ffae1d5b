/*
 * A WCF client that forwards each IDallaNixService call unchanged to a channel opened against the
 * configured DallaNix service address. The binding comes from that same address, so a net.tcp
 * address yields a TCP channel and anything else a named pipe. Each method passes its call
 * straight through. Only SelectAccount returns a value; the others complete once the one-way
 * message is handed to the channel.
 */
using System.ServiceModel;
using DallaNix.Adapter.Nt;

namespace DallaNix.WcfProxy
{
    internal sealed class DallaNixServiceClient : ClientBase<IDallaNixService>, IDallaNixService
    {
        public DallaNixServiceClient()
            : base(DallaNixServiceHost.BindingFor(DallaNixServiceHost.DallaNixServiceAddress), new EndpointAddress(DallaNixServiceHost.DallaNixServiceAddress))
        { }

        public void OnWarning(string message, bool showPopup)
        {
            // ClientBase creates Channel and opens the connection on first use if the client was
            // not opened explicitly.
            Channel.OnWarning(message, showPopup);
        }

        public void AddInstrument(string symbol, string exchange, string type, double pips, double multiplier, string alias)
        {
            Channel.AddInstrument(symbol, exchange, type, pips, multiplier, alias);
        }

        public void DelInstrument(string symbol, string message)
        {
            Channel.DelInstrument(symbol, message);
        }

        public void OnTrade(string alias, double price, long size)
        {
            Channel.OnTrade(alias, price, size);
        }

        public void OnBid(string alias, double price, long volume)
        {
            Channel.OnBid(alias, price, volume);
        }

        public void OnAsk(string alias, double price, long volume)
        {
            Channel.OnAsk(alias, price, volume);
        }

        public void OnDepthData(string alias, int marketDataType, int position, int operation, double price, long volume)
        {
            Channel.OnDepthData(alias, marketDataType, position, operation, price, volume);
        }

        public int SelectAccount(string[] accounts)
        {
            // Returns the service's int unchanged; a fault or timeout from the service surfaces
            // here as an exception instead.
            return Channel.SelectAccount(accounts);
        }

        public void OnStatus(string alias, double pnl, int position, int workingBuy, int workingSell, int volume, string avgPrice)
        {
            Channel.OnStatus(alias, pnl, position, workingBuy, workingSell, volume, avgPrice);
        }

        public void OnExecution(string alias, string orderId, string executionId, bool isOrderFilled, double price, int size)
        {
            Channel.OnExecution(alias, orderId, executionId, isOrderFilled, price, size);
        }

        public void OnNewOrder(string alias, string orderId, bool isBuy, double price, int size)
        {
            Channel.OnNewOrder(alias, orderId, isBuy, price, size);
        }

        public void OnOrderCancelled(string alias, string orderId)
        {
            Channel.OnOrderCancelled(alias, orderId);
        }

        public void OnOrderUpdated(string alias, string orderId, double price, int size)
        {
            // Like every other one-way call here, this gives no confirmation that the service
            // handled the update.
            Channel.OnOrderUpdated(alias, orderId, price, size);
        }
    }
}
