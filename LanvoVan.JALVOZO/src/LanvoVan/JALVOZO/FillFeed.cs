/*
 * Declares the fill feed as a Feed subclass that adds no members of its own.
 */
using jalvozo = LanvoVan.JALVOZO;
using jalvozoUtils = LanvoVan.JALVOZO.Utils;
using tt_messages = LanvoVan.JALVOZO.Messages;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Represents the Fill Feed Server (X_TRADER).
    /// </summary>
    public class FillFeed : Feed
    {
        #region Constructors
        /// <summary>
        /// Internal, so only this assembly creates instances.
        /// </summary>
        internal FillFeed(Market market, FeedConnectionKey feedConnectionKey)
            : base(market, feedConnectionKey)
        {
        }
        #endregion
    }
}
