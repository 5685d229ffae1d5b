using System;

namespace TORLAFEN.API {
	/// <summary>
	/// This is a chat message
	/// </summary>
	public class ChatMessage {
		private readonly bool _incoming;
		private readonly string _message;
		private readonly DateTime _timestamp;
		private readonly User _user;

		internal ChatMessage(User user, TORLAFEN.Data.ChatMessage res) {
			_user = user;
			_message = res.Message;
			_timestamp = res.Timestamp;
			// With no user every message counts as incoming; otherwise incoming means sent by that
			// user.
			_incoming = user == null || res.FromUserID == user.ID;
		}

		public User User {
			get { return _user; }
		}

		/// <summary>
		/// Chat message text
		/// </summary>
		public string Message {
			get { return _message; }
		}

		/// <summary>
		/// Chat message time
		/// </summary>
		public DateTime Timestamp {
			get { return _timestamp; }
		}

		/// <summary>
		/// Set to true if messages is incoming, false if it's outgoing message
		/// </summary>
		public bool Incoming {
			get { return _incoming; }
		}
	}
}
