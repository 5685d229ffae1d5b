/*
 * Wraps data-layer order commands for API callers, and the OrderChild base ties each one to its
 * Order. A Command copies a data-layer OrderCommand's fields when built and takes newer state and
 * result fields later through Update. Serialize turns it back into an OrderCommand that carries
 * only identity, type, timestamp and state. TypeState turns the type and state pair into a
 * readable label.
 */
using System;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
	/// <summary>
	/// Base for ID-bearing objects that belong to an order; the order is set once in the
	/// constructor and cannot change.
	/// </summary>
	public class OrderChild : TORLAFEN.API.Bases.IDObject
	{
		#region Data Members

		private readonly Order _order;

		#endregion

		#region Constructors

		internal OrderChild( Int32 pID, Order order )
			: base( pID )
		{
			_order = order;
		}

		#endregion

		#region Public Properties (1) 

		public Order Order
		{
			get
			{
				return _order;
			}
		}

		#endregion

	}


	public class Command : OrderChild
	{
		#region Data Members

		private readonly TORLAFEN.Data.CommandType _type;
		private DateTime timestamp;
		private TORLAFEN.Data.CommandState state;
		private string result_comments;
		private DateTime result_timestamp;
		private string exchange_order_id;
		private string app_software;

		#endregion

		#region Constructors

		internal Command( OrderCommand command, Order order )
			: base( command.ID, order )
		{
			timestamp = command.Timestamp;
			_type = command.Type;
			this.State = command.State;
			// Null comments and app software become empty strings here, while the ID-based
			// constructor leaves those fields null.
			result_comments = command.ResultComments ?? string.Empty;
			result_timestamp = command.ResultTimestamp;
			exchange_order_id = command.ExchangeOrderID;
			app_software = command.AppSoftware ?? string.Empty;
		}

		internal Command( OrderCommand command, Version version, Order order )
			: this( command, order )
		{
			// Links both ways so the version can reach its command; a null version leaves the
			// command without one.
			Version = version;
			if ( Version != null )
				Version.Command = this;
		}

		internal Command( Int32 id, DateTime timestamp, TORLAFEN.Data.CommandType type, TORLAFEN.Data.CommandState state, Order order )
			: base( id, order )
		{
			this.timestamp = timestamp;
			_type = type;
			this.State = state;
		}

		#endregion

		#region Public Properties (9) 

		public string AppSoftware
		{
			get { return app_software; }
			private set { app_software = value; }
		}

		public string ExchangeOrderID
		{
			get { return exchange_order_id; }
			private set { exchange_order_id = value; }
		}

		public string ResultComments
		{
			get { return result_comments; }
			private set { result_comments = value; }
		}

		public DateTime ResultTimestamp
		{
			get
			{
				return result_timestamp;
			}
			internal set
			{
				result_timestamp = value;
			}
		}

		public TORLAFEN.Data.CommandState State
		{
			get { return state; }
			private set { state = value; }
		}

		public DateTime Timestamp
		{
			get
			{
				return timestamp;
			}
			internal set
			{
				timestamp = value;
			}
		}

		public TORLAFEN.Data.CommandType Type
		{
			get
			{
				return _type;
			}
		}

		public string TypeState
		{
			get
			{
				// Create gives "Created" in any state, while Modify and Cancel have labels only
				// for Sent and Executed. Every other pair falls through to type plus state, so
				// Modify in some other state reads "Modify " followed by the state name.
				switch ( Type )
				{
					case TORLAFEN.Data.CommandType.Create: return "Created";
					case TORLAFEN.Data.CommandType.Modify:
						switch ( State )
						{
							case TORLAFEN.Data.CommandState.Sent: return "Modifying";
							case TORLAFEN.Data.CommandState.Executed: return "Modified";
						}
						break;
					case TORLAFEN.Data.CommandType.Cancel:
						switch ( State )
						{
							case TORLAFEN.Data.CommandState.Sent: return "Cancelling";
							case TORLAFEN.Data.CommandState.Executed: return "Cancel succeeded";
						}
						break;
				}
				return Type.ToString() + " " + State;
			}
		}

		public Version Version
		{
			get;
			internal set;
		}


		#endregion

		#region Public Methods (3) 

		public override string ToString()
		{
			// For example, ID 7 of type Cancel prints "#7 Cancel".
			return String.Format( "#{0} {1}", ID, Type );
		}

		/// <summary>
		/// Takes state and result fields from a newer record. App software is kept once non-empty,
		/// and when it is copied here it is not null-coalesced.
		/// </summary>
		internal void Update( TORLAFEN.Data.OrderCommand command )
		{
			State = command.State;
			result_comments = command.ResultComments ?? string.Empty;
			result_timestamp = command.ResultTimestamp;
			exchange_order_id = command.ExchangeOrderID;
			if ( String.IsNullOrEmpty( AppSoftware ) )
				app_software = command.AppSoftware;
		}

		/// <summary>
		/// Result comments, result timestamp, exchange order ID and app software are not set on the
		/// returned record.
		/// </summary>
		internal TORLAFEN.Data.OrderCommand Serialize()
		{
			return new OrderCommand()
			{
				ID = ID,
				OrderID = this.Order.ID,
				Type = Type,
				Timestamp = Timestamp,
				State = State
			};
		}

		#endregion
	}
}
