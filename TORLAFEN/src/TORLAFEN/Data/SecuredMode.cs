using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Secure mode for exchange.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum SecuredMode
	{
		/// <summary>
		/// Secured/Segregated mode is not detected yet.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Segregated.
		/// </summary>
		Segregated = 1,
		/// <summary>
		/// Secured.
		/// </summary>
		Secured = 2
	}
}
