using System;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// Provides the status of the most recently routed order.
	/// </summary>
	public class OrderRoutingStatus
	{
		/// <summary>
		/// State is not set here, so a new status holds the enum's default value until one of the
		/// setters runs.
		/// </summary>
		private OrderRoutingState m_orderRoutingState;
		private string m_Message;

		/// <summary>
		/// Returns the state of the order that routed by RoutingNotificationHandler.
		/// </summary>
		public OrderRoutingState State { get { return m_orderRoutingState; } }
		/// <summary>
		/// Returns the error message that may have been attached to the state.
		/// </summary>
		public string Message { get { return m_Message; } }

		/// <summary>
		/// Returns a string describing the order routing status state.
		/// If the state is <see cref="OrderRoutingState.Error" />, returns the value of the <see cref="OrderRoutingStatus.Message" />.
		/// </summary>
		public override string ToString()
		{
			// Only Error adds the message, e.g. SetError(null) prints "Error: Could not route
			// order profile."; other states print only the enum name.
			switch (m_orderRoutingState)
			{
				case OrderRoutingState.Error:
					return String.Format("Error: {0}", m_Message);
				default:
					return m_orderRoutingState.ToString();
			}
		}

		internal OrderRoutingStatus()
		{
			// Message starts as empty rather than null.
			m_Message = String.Empty;
		}

		internal void SetError(string message)
		{
			m_orderRoutingState = OrderRoutingState.Error;
			// A null or empty message is replaced, so an Error set here always carries non-empty
			// text.
			m_Message = String.IsNullOrEmpty(message) ? "Could not route order profile." : message;
		}

		internal void SetSuccess()
		{
			m_orderRoutingState = OrderRoutingState.Success;
			m_Message = String.Empty;
		}

		internal void SetStatus(OrderRoutingState orderRoutingState)
		{
			m_orderRoutingState = orderRoutingState;
			// Passing Error here leaves Message empty, so ToString gives "Error: ".
			m_Message = String.Empty;
		}

		internal void Reset()
		{
			m_orderRoutingState = OrderRoutingState.None;
			m_Message = String.Empty;
		}
	}
} //namespace LanvoVan.JALVOZO
