using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Deal Quote state.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum DealQuoteState
	{
		/// <summary>
		/// Is valid.
		/// </summary>
		OK,
		/// <summary>
		/// Is not updated for a long time.
		/// </summary>
		Stale,
		/// <summary>
		///  Incorrect data received from data feed.
		/// </summary>
		Invalid
	}
}
