/*
 * Exposes a data-layer channel to API callers, keeping only its ID and name.
 */
using TORLAFEN.API.Bases;
namespace TORLAFEN.API
{
	public class Channel : NamedObject
	{
		#region Constructors

		internal Channel( TORLAFEN.Data.Channel ch )
			: base( ch.ID, ch.Name ) { }

		#endregion
	}
}
