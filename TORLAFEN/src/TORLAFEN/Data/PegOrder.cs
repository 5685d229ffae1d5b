using System;
using System.ComponentModel;

namespace TORLAFEN.Data
{
    /// <summary>
    /// Type of PeggedOrderField being pegged.
    /// </summary>
    public enum PegPriceType
    {
        /// <summary>
        /// The Price Type is unknown.
        /// </summary>
        None,
        /// <summary>
        /// the opening midpoint
        /// </summary>
        MidPrice,
        /// <summary>
        /// PeggedOrderField at Market
        /// </summary>
        Market,
        /// <summary>
        /// PeggedOrderField at Primary Market (listing market)
        /// </summary>
        Primary
    }

    /// <summary>
    /// Offset type for a pegged order.
    /// </summary>
    public enum PegOffsetType
	{
		/// <summary>
		/// Offset by price.
		/// </summary>
		Price,
		/// <summary>
		/// Offset by ticks count.
		/// </summary>
		Ticks,
        /// <summary>
        /// Offset by none (UI only type)
        /// </summary>
        PnL
	}


    /// <summary>
    /// Scopes for pegging the orders
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum PegScope
    {
        /// <summary>
        /// Global (0) is the default when no scope is set.
        /// </summary>
        Global = 0,
        ExcludeLocal = 1
    }

    public enum PegRoundDirection
    {
        /// <summary>
        /// None is zero, so an unset value asks for neither direction.
        /// </summary>
        None = 0,
        MoreAggressive = 1,
        MorePassive = 2
    }
}
