/*
 * Converts a gateway server status into a FeedStatus with Up or Down from IsUp plus its IP address
 * and version; a null status yields a default FeedStatus.
 */
using LanvoVan.JALVOZO;

namespace LanvoVan.JALVOZO.Internal
{
    static internal class FeedStatusExtensions
    {
        public static FeedStatus ToFeedStatus(this GatewayStatusTracker.ServerStatus me)
        {
            var feedStatus = default(FeedStatus);
            if (null != me)
            {
                feedStatus.Availability = me.IsUp ? FeedAvailability.Up : FeedAvailability.Down;
                feedStatus.IPAddress = me.IPAddress;
                feedStatus.Version = me.Version;
            }

            return feedStatus;
        }
    }
}
