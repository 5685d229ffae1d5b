using System;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API {
	/// <summary>
	/// This is a collection of news (NOTE) messages
	/// </summary>
	public class NewsMessages : BasicList<NewsMessage> {
		/// <summary>
		/// Orders messages oldest first by timestamp.
		/// </summary>
		internal void Sort() {
			Sort(delegate(NewsMessage left,
			             NewsMessage right) {
				     return left.Timestamp.CompareTo(right.Timestamp);
			     });
		}
	}
}
