/*
 * Declares the price feed as a Feed subclass that adds no members of its own.
 */
using jalvozo = LanvoVan.JALVOZO;
using jalvozoUtils = LanvoVan.JALVOZO.Utils;
using tt_messages = LanvoVan.JALVOZO.Messages;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Represents the Price Feed Server (MD_TRADER).
    /// </summary>
    public class PriceFeed : Feed
    {
        #region Constructors

        /// <summary>
        /// Internal, so only this assembly creates instances.
        /// </summary>
        internal PriceFeed(Market market, FeedConnectionKey feedConnectionKey)
            : base(market, feedConnectionKey)
        { }

        #endregion
    }
}
