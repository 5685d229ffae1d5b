using System;

namespace LanvoVan.JALVOZO
{
	// Token: 0x02000020 RID: 32
	public abstract class DispatcherBoundSubscription : DispatcherObject, IDisposable
	{
		/// <summary>
		/// Volatile so that Status and IsSubscribed read on another thread see the latest value,
		/// although changes are made on the dispatcher thread.
		/// </summary>
		private volatile SubscriptionStatus m_status;

		private Session m_Session;

		// Token: 0x06000258 RID: 600
		protected abstract void StartImpl();

		// Token: 0x06000259 RID: 601
		protected abstract void StopImpl();

		// Token: 0x0600025A RID: 602 RVA: 0x00008507 File offset: 0x00006707
		internal DispatcherBoundSubscription(Session session, Dispatcher dispatcher) : base(dispatcher)
		{
			// The dispatcher must be the one attached to the calling thread, so a subscription is
			// always created on its own dispatcher thread; any other dispatcher throws before the
			// session is stored.
			if (dispatcher != Dispatcher.Current)
			{
				throw new InvalidOperationException("Subscription must be using dispatcher that is attached to the current thread");
			}
			this.m_Session = session;
		}

		// Token: 0x0600025C RID: 604 RVA: 0x00008538 File Offset: 0x00006738
		public virtual void Start()
		{
			// Start only runs from NotSubscribed, so a second call while subscribed does nothing
			// and never registers the object twice.
			if (this.CanStart())
			{
				// Status is set before StartImpl runs, so a derived start that calls back into the
				// subscription already sees it as Subscribed.
				this.m_status = SubscriptionStatus.Subscribed;
				// Registering with both the session and the dispatcher lets either owner dispose
				// this subscription when it shuts down.
				this.m_Session.AddDisposableObject(this);
				this.Dispatcher.AddDisposableObject(this);
				this.StartImpl();
			}
		}

		// Token: 0x17000092 RID: 146
		// (get) Token: 0x0600025D RID: 605 RVA: 0x0000855D File Offset: 0x0000675D
		// (set) Token: 0x0600025E RID: 606 RVA: 0x00008565 File Offset: 0x00006765
		public object Tag { get; set; }

		// Token: 0x17000093 RID: 147
		// (get) Token: 0x0600025F RID: 607 RVA: 0x0000856E File Offset: 0x0000676E
		// (set) Token: 0x06000260 RID: 608 RVA: 0x00008576 File Offset: 0x00006776
		public SubscriptionStatus Status
		{
			get
			{
				return this.m_status;
			}
			private set
			{
				this.m_status = value;
			}
		}

		// Token: 0x17000094 RID: 148
		// (get) Token: 0x06000261 RID: 609 RVA: 0x0000857F File Offset: 0x0000677F
		public Session Session
		{
			get
			{
				return this.m_Session;
			}
		}

		// Token: 0x06000262 RID: 610 RVA: 0x00008587 File Offset: 0x00006787
		protected virtual bool CanStart()
		{
			return this.m_status == SubscriptionStatus.NotSubscribed;
		}

		// Token: 0x06000263 RID: 611 RVA: 0x00008592 File Offset: 0x00006792
		protected virtual bool CanStop()
		{
			return this.m_status == SubscriptionStatus.Subscribed;
		}

		// Token: 0x06000264 RID: 612 RVA: 0x0000859C File Offset: 0x0000679C
		internal virtual void Stop()
		{
			this.stop();
		}

		// Token: 0x06000265 RID: 613 RVA: 0x000085A4 File Offset: 0x000067A4
		internal void stop()
		{
			// Stop is idempotent: unregistering and StopImpl happen only while subscribed, but the
			// status is reset to NotSubscribed on every path.
			if (this.CanStop())
			{
				this.m_Session.RemoveDisposableObject(this);
				this.Dispatcher.RemoveDisposableObject(this);
				this.StopImpl();
			}
			// This assignment runs even when CanStop was false, so a derived CanStop that allows
			// other states still ends with the subscription restartable.
			this.m_status = SubscriptionStatus.NotSubscribed;
		}

		// Token: 0x17000097 RID: 151
		// (get) Token: 0x06000266 RID: 614 RVA: 0x000085D9 File Offset: 0x000067D9
		internal bool IsSubscribed
		{
			get
			{
				return this.m_status == SubscriptionStatus.Subscribed;
			}
		}

		// Token: 0x06000267 RID: 615 RVA: 0x000085E4 File Offset: 0x000067E4
		protected virtual void Dispose(bool disposing)
		{
			// Only an explicit Dispose stops the subscription; a finalizer path must not touch the
			// session or dispatcher from another thread.
			if (disposing)
			{
				this.stop();
			}
		}

		// Token: 0x06000268 RID: 616 RVA: 0x000085F9 File Offset: 0x000067F9
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
