using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Defines contract kind.
	/// </summary>
	public enum ContractKind
	{
		/// <summary>
		/// Unknown contract kind.
		/// </summary>
		Unknown,
		/// <summary>
		/// Future contract kind.
		/// </summary>
		Future,
		/// <summary>
		/// Option contract kind.
		/// </summary>
		Option = 3,
        /// <summary>
        /// Equity contract kind.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		Equity,
		/// <summary>
		/// Forex spot contract kind.
		/// </summary>
		Forex,
        /// <summary>
        /// An option on an
        /// Equity
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        EquityOption,
        /// <summary>
        /// An equity index.
        /// A FutureUnderlyer is a equity index.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        EquityIndex,
        /// <summary>
        /// A Mutual Fund is an oo-Security.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        MutualFund,
        /// <summary>
        /// A bond, that is, debt. Also an oo-Security.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Bond,
		/// <summary>
		/// Forex forward.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		ForexForward,
        /// <summary>
        /// A Continuous Contract is a subordinate to F_Series1, which is used
        /// to display price information for the CFE (CBOE) volatility contract.
        /// Also this is the kind that is normally associated with an
        /// IndicationBar.
        /// </summary>
        Continuous,
		/// <summary>
		/// Generic compound.
		/// </summary>
		GenericCompound = 256,
		/// <summary>
		/// Futures compound.
		/// </summary>
		FutureCompound = 257,
		/// <summary>
		/// Options compound.
		/// </summary>
		OptionsCompound = 258,
		/// <summary>
		/// Custom compound.
		/// </summary>
		CustomCompound = 259
	}
}
