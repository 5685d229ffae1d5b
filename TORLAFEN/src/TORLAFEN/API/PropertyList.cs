/*
 * Keyed list of string values by string key, with no members of its own.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API {
	public class PropertyList : KeyedList<string, string> {
		
	}
}
