using System;
using LanvoVan.JALVOZO.Internal;
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Tradebook;

namespace LanvoVan.JALVOZO
{
	/// <summary>
	/// Internal fill feed subscription that starts the fill feed on behalf
	/// of a managed fill subscription observer.
	/// </summary>
	internal sealed partial class InternalFillsSubscription : Subscription
	{
		private readonly object m_observerLock;
		private unsafe OrderFeedHandling.IOrderFillObserver* m_pObserver;
		private string m_siteOrderKey;
		//Logger ID of this subscription.
		private string m_LogId;
		private bool m_filterBySOK;
		private bool m_realFills;

		private IFillSubscriptionObserver m_ManagedObserver;

		internal InternalFillsSubscription(
			IFillSubscriptionObserver observer,
			Session session,
			Dispatcher dispatcher,
			bool filterBySOK,
			string siteOrderKey,
			bool realFills)
			: base(session, dispatcher)
		{
			// Created before the try block so it exists even if the feed start fails.
			m_observerLock = new object();

			m_siteOrderKey = siteOrderKey;
			m_filterBySOK = filterBySOK;
			m_realFills = realFills;
			m_ManagedObserver = observer;
			bool disposeCommitted = false;
			// If formatting or StartFillFeed throws, base Dispose(true) releases what the base
			// constructor set up, since the caller never gets the object to dispose.
			try
			{
				//NOTE: The API has a subscription per FillsSubscription,  but
				//there can be many FillsSubscription instances for each
				//Login. So we use custom string making for the logger ID.
				m_LogId = String.Format("[{0}; IFSub h:{1}]", Session, GetHashCode());
				Session.m_api.StartFillFeed();

				// Set only once the feed has started, so the cleanup is skipped.
				disposeCommitted = true;
			}
			finally
			{
				if (!disposeCommitted)
				{
					base.Dispose(true);
				}
			}
		}

		internal InternalFillsSubscription(
			IFillSubscriptionObserver observer,
			Session session,
			Dispatcher dispatcher,
			bool filterBySOK,
			bool realFills)
			: base(session, dispatcher)
		{
			m_observerLock = new object();
			// Same feed start and failure cleanup as the first constructor, with no site order
			// key.
			m_siteOrderKey = null;
			m_filterBySOK = filterBySOK;
			m_realFills = realFills;
			m_ManagedObserver = observer;
			bool disposeCommitted = false;
			try
			{
				//NOTE: The API has a subscription per FillsSubscription,  but
				//there can be many FillsSubscription instances for each
				//Login. So we use custom string making for the logger ID.
				m_LogId = String.Format("[{0}; IFSub h:{1}]", Session, GetHashCode());
				Session.m_api.StartFillFeed();

				disposeCommitted = true;
			}
			finally
			{
				if (!disposeCommitted)
				{
					base.Dispose(true);
				}
			}
		}

		internal InternalFillsSubscription(
			IFillSubscriptionObserver observer,
			Session session,
			Dispatcher dispatcher,
			string siteOrderKey)
			: base(session, dispatcher)
		{
			m_observerLock = new object();
			// Same feed start and failure cleanup; one key means filtering on and real fills off.
			m_siteOrderKey = siteOrderKey;
			m_filterBySOK = true;
			m_realFills = false;
			m_ManagedObserver = observer;
			bool disposeCommitted = false;
			try
			{
				//NOTE: The API has a subscription per FillsSubscription,  but
				//there can be many FillsSubscription instances for each
				//Login. So we use custom string making for the logger ID.
				m_LogId = String.Format("[{0}; IFSub h:{1}]", Session, GetHashCode());
				Session.m_api.StartFillFeed();

				disposeCommitted = true;
			}
			finally
			{
				if (!disposeCommitted)
				{
					base.Dispose(true);
				}
			}
		}

		internal InternalFillsSubscription(
			IFillSubscriptionObserver observer,
			Session session,
			Dispatcher dispatcher)
			: base(session, dispatcher)
		{
			m_observerLock = new object();
			// Same feed start and failure cleanup; no filter, real fills on.
			m_siteOrderKey = null;
			m_filterBySOK = false;
			m_realFills = true;
			m_ManagedObserver = observer;
			bool disposeCommitted = false;
			try
			{
				//NOTE: The API has a subscription per FillsSubscription,  but
				//there can be many FillsSubscription instances for each
				//Login. So we use custom string making for the logger ID.
				m_LogId = String.Format("[{0}; IFSub h:{1}]", Session, GetHashCode());
				Session.m_api.StartFillFeed();

				disposeCommitted = true;
			}
			finally
			{
				if (!disposeCommitted)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Custom method so we format the log ID in a special way.
		/// Add the hash code of this instance, so that each
		/// subscription can be told apart.
		/// </summary>
		private void initLogId()
		{
			// Same format as the constructors use; change both together.
			m_LogId = String.Format("[{0}; IFSub h:{1}]", Session, GetHashCode());
		}

		internal string LogId { get { return m_LogId; } }
	}
} //namespace LanvoVan.JALVOZO
