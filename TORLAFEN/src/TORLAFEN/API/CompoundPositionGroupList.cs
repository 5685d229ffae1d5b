/*
 * A named collection of compound position groups that adds nothing to NamedList.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API {
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CompoundPositionGroupList : NamedList<CompoundPositionGroup> {
	}
}
