/*
 * Provides an order feed for the local autospreader engine that reports itself as up and trading
 * enabled, with the session's local IP as its address, and keeps that status fixed.
 */
using System.Net;

namespace LanvoVan.JALVOZO.Internal
{
    internal class LocalAutospreaderEngineOrderFeed : OrderFeed
    {
        public LocalAutospreaderEngineOrderFeed(Market market, FeedConnectionKey connectionKey) : base(market, connectionKey)
        {
            FeedStatus status = new FeedStatus()
            {
                Availability = FeedAvailability.Up,
                IPAddress = new IPAddress(System.BitConverter.GetBytes(this.Session.TTAPI.LocalIP)),
            };

            base.Status = status;
        }

        public override FeedStatus Status
        {
            get
            {
                return base.Status;
            }

            // Assignments are discarded; the constructor writes through base.Status, which
            // bypasses this empty setter.
            internal set
            {
            }
        }

        public override bool IsTradingEnabled
        {
            get { return true; }
        }
    }
}
