/*
 * Holds dashboard messages for the API and converts them to and from TORLAFEN.Data.Dashboard.
 * AddNewBoard replaces the whole list from incoming data, and Serialize builds a new Dashboard
 * from the current items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API {
	using Data;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DashboardMessages : BasicList<DashboardMessage> {
		public DashboardMessages(IEnumerable<DashboardMessage> list) : base(list) {
		}

		internal void AddNewBoard(Dashboard dashboard) {
			// Existing messages are dropped first, so a dashboard whose Messages is null leaves
			// the list empty.
			Clear();
			if (dashboard.Messages != null)
				AddRange(Tools.Convert(dashboard.Messages, msg => new DashboardMessage(msg)));
		}

		internal Dashboard Serialize() {
			var dash = new Dashboard {
				Messages = Tools.ToList(
					Tools.Convert(this, msg => msg.Serialize()))
			};
			return dash;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DashboardMessage : IComparable<DashboardMessage> {
		private string _message;
		private DateTime _expiration;

		public DashboardMessage() {
			
		}

		internal DashboardMessage(TORLAFEN.Data.DashboardMessage msg) {
			Message = msg.Message;
			Expiration = msg.Expiration;
		}

		public string Message {
			get { return _message; }
			set { _message = value; }
		}

		public DateTime Expiration {
			get { return _expiration; }
			set { _expiration = value; }
		}

		internal TORLAFEN.Data.DashboardMessage Serialize() {
			var msg = new TORLAFEN.Data.DashboardMessage {
				Expiration = Expiration,
				Message = Message,
			};
			return msg;
		}

		public int CompareTo(DashboardMessage other) {
			if (other == null)
				return 1;
			// Sorts by message text, ignoring case under the invariant culture, and then by
			// Expiration; a null other sorts before this instance. For example, "alert" and
			// "ALERT" tie on text, so the earlier expiration comes first.
			var result = string.Compare(Message, other.Message, StringComparison.InvariantCultureIgnoreCase);
			return result == 0 ? DateTime.Compare(Expiration, other.Expiration) : result;
		}
	}
}
