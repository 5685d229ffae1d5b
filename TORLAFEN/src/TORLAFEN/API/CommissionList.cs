/*
 * Lists commissions keyed by CommissionType and adds only a public parameterless constructor.
 */
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
	public class CommissionList : IDList<CommissionType, Commission>
	{
		#region Constructors

		public CommissionList() { }

		#endregion
	}
}
