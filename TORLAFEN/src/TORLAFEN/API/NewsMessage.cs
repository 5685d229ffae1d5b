using System;

namespace TORLAFEN.API {
	/// <summary>
	/// This is a news (NOTE) message
	/// </summary>
	public class NewsMessage {
		private readonly string _channel;
		private readonly string _message;
		private readonly DateTime _timestamp;

		/// <summary>
		/// The channel name is copied at construction, so ch must not be null.
		/// </summary>
		internal NewsMessage(TORLAFEN.Data.NewsMessage response, Channel ch) {
			_channel = ch.Name;
			_message = response.Message;
			_timestamp = response.Timestamp;
		}

		/// <summary>
		/// Channel name
		/// </summary>
		public string Channel {
			get { return _channel; }
		}

		/// <summary>
		/// Message text
		/// </summary>
		public string Message {
			get { return _message; }
		}

		/// <summary>
		/// Timestamp
		/// </summary>
		public DateTime Timestamp {
			get { return _timestamp; }
		}
	}
}
