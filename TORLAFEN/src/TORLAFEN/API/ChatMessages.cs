using System;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API {
	/// <summary>
	/// This is a collection of chat messages
	/// </summary>
	public class ChatMessages : BasicList<ChatMessage> {
		/// <summary>
		/// Orders messages oldest first by timestamp.
		/// </summary>
		internal void Sort() {
			Sort(delegate(ChatMessage left,
			             ChatMessage right) {
				     return left.Timestamp.CompareTo(right.Timestamp);
			     });
		}
	}
}
