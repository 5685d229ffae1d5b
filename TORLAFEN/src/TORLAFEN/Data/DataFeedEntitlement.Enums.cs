using System;
using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Specifies the type of an entitlement
	/// </summary>
	public enum DataFeedEntitlementType
	{
		/// <summary>
		/// CME Stuff
		/// </summary>
		CMEGroup
	}

	/// <summary>
	/// Subscription Types for CME Data
	/// </summary>
	[Flags]
	[EditorBrowsable( EditorBrowsableState.Never )]
	public enum DataFeedEntitlementSubscriptionType
	{
		/// <summary>
		/// "Full" subscription, i.e., Top of book and DOMs
		/// </summary>
		All         =   0,
		/// <summary>
		/// Top of book, i.e., the best bid/ask/last/volume
		/// </summary>
		TopOfBook   =   1,
		/// <summary>
		/// This specifically gets the DOM, i.e., the Depth of Market, for the price and for the DOM.
		/// </summary>
		DOM         =   2
	}
}
