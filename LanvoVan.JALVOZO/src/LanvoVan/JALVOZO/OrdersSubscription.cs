/*
 * Connects a session's order feed to a managed observer. Each constructor records its filter
 * options, builds a log tag and starts the session's order feed, and disposes the half-built
 * object if that start throws. Native callbacks for unmatched fills, order book snapshots and
 * rejections become managed objects and go to the observer only while IsSubscribed is true, so
 * events that arrive after unsubscribing are dropped. The log tag goes into every log call the
 * handlers make.
 */
using System;
using System.Collections.Generic;
using norreza;
using System.Runtime.CompilerServices;
using boost;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// This class provides the user with a way to subscribe to a subset of the order feed.
	/// </summary>
	internal partial class OrdersSubscription : Subscription
	{
		internal OrdersSubscription(IOrderSubscriptionObserver observer, Session session,
			Dispatcher dispatcher, bool filterBySOK, bool realFills, bool prioritizeOptimizedEvents)
			: base(session, dispatcher)
		{
			m_observerLock = new object();
			m_siteOrderKey = null;
			m_filterBySOK = filterBySOK;
			m_realFills = realFills;
			m_prioritizeOptimizedEvents = prioritizeOptimizedEvents;
			m_ManagedObserver = observer;

			// ok stays false if initLogId or StartOrderFeed throws, so the finally block disposes
			// the object before the exception propagates; on success nothing is disposed.
			bool ok = false;
			try
			{
				initLogId();
				this.Session.m_api.StartOrderFeed();
				ok = true;
			}
			finally
			{
				if (!ok)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Stores the given site order key, forces filtering on and turns real fills off.
		/// </summary>
		internal OrdersSubscription(IOrderSubscriptionObserver observer, Session session,
			Dispatcher dispatcher, string  siteOrderKey, bool prioritizeOptimizedEvents)
			: base(session, dispatcher)
		{
			m_observerLock = new object();
			m_siteOrderKey = siteOrderKey;
			m_filterBySOK = true;
			m_realFills = false;
			m_prioritizeOptimizedEvents = prioritizeOptimizedEvents;
			m_ManagedObserver = observer;

			bool ok = false;
			try
			{
				initLogId();
				this.Session.m_api.StartOrderFeed();
				ok = true;
			}
			finally
			{
				if (!ok)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Creates and activates a subscription for managing orders.
		/// </summary>
		/// <param name="observer"> The IOrderSubscriptionObserver instance to receive events</param>
		/// <param name="session"> An instance of the Session class corresponding to the users's session</param>
		/// <param name="dispatcher"> The Dispatcher instance that will process the events</param>
		public OrdersSubscription(IOrderSubscriptionObserver observer, Session session, Dispatcher dispatcher)
			: base(session, dispatcher)
		{
			m_observerLock = new object();
			m_siteOrderKey = null;
			// The public constructor turns filtering off and real fills on;
			// m_prioritizeOptimizedEvents keeps its default of false.
			m_filterBySOK = false;
			m_realFills = true;
			m_ManagedObserver = observer;

			bool ok = false;
			try
			{
				initLogId();
				this.Session.m_api.StartOrderFeed();
				ok = true;
			}
			finally
			{
				if (!ok)
				{
					Dispose(true);
				}
			}
		}

		internal unsafe void OnUnmatchedFillFill(FillRecord* spFill)
		{
			if (IsSubscribed)
			{
				// The native record is wrapped once, so the same Fill object is logged and handed
				// to the observer; its log text is built only when debug logging for orders is on.
				Fill fill = new Fill(this.Session, spFill);
				if (Log.ShouldLog(LanvoVan.Logging.Severity.Debug, Log.LogCategory.Orders))
					Log._LogDebug_Orders_114142_OrderSub_unmatched_fill(m_LogId, fill.ToStringInCoreLogFormat());
				m_ManagedObserver.UnmatchedFill(fill);
			}
		}

		internal unsafe void OnOrderBookCurrentSnapshot(CunHandle* spSnapshot)
		{
			if (IsSubscribed)
			{
				// Converts the native snapshot into a managed order list, logs its count and
				// passes the whole list to the observer in one call.
				IList<Order> orders = tt_cs_jalvozo.GetOrderListFromSnapshot(this.Session, spSnapshot); Log._LogInfo_Orders_114124_OrderSubscription_OnOrderBookCurrentSnapshot(m_LogId, orders.Count);
				m_ManagedObserver.OrderBookDownload(orders);
			}
		}

		internal void OnOrderRejected(IList<OrderRejectedEventArgs> rejectedOrders)
		{
			if(IsSubscribed)
			{
				// Each rejection is logged and reported on its own, in list order; an empty list
				// produces no callbacks.
				for(int i = 0; i < rejectedOrders.Count; ++i)
				{
					Order order;
					string  reason;
					string logId = m_LogId; reason = rejectedOrders[i].Message; order = rejectedOrders[i].Order; IOrderSubscriptionObserver observer = m_ManagedObserver;
					if (Log.ShouldLog(LanvoVan.Logging.Severity.Debug, Log.LogCategory.Orders))
						Log._LogDebug_Orders_114137_OrderSub_order_rejected(logId, order.ToStringInCoreLogFormat(), reason);
					observer.OrderRejected(order, reason, true);
				}
			}
		}

		/// <summary>
		/// Single-rejection form with the same logging and observer call as the list overload.
		/// </summary>
		internal void OnOrderRejected(OrderRejectedEventArgs e)
		{
			if (IsSubscribed)
			{
				Order order;
				string reason;
				string logId = m_LogId; reason = e.Message; order = e.Order; IOrderSubscriptionObserver observer = m_ManagedObserver;
				if (Log.ShouldLog(LanvoVan.Logging.Severity.Debug, Log.LogCategory.Orders))
					Log._LogDebug_Orders_114137_OrderSub_order_rejected(logId, order.ToStringInCoreLogFormat(), reason);
				observer.OrderRejected(order, reason, true);
			}
		}

		internal string LogId
		{
			get { return m_LogId; }
		}

		private void initLogId()
		{
			// For example, a session whose text is S and a hash code of 42 give "[S; OSub h:42]".
			m_LogId = String.Format("[{0}; OSub h:{1}]", this.Session, this.GetHashCode());
		}

		private readonly object m_observerLock;
		private IOrderSubscriptionObserver m_ManagedObserver;
		private unsafe OrderFeedHandling.IOrderFillObserver* m_pObserver;
		private string m_siteOrderKey;
		private string m_LogId;
		private bool m_filterBySOK;
		private bool m_realFills;
		private bool m_prioritizeOptimizedEvents;
	}
}
