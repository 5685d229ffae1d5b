namespace LanvoVan.JALVOZO {
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;


	/// <summary>A status for a gateway</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct GatewayStatus
	{
		/// <summary>The key of the gateway that has a change in status.</summary>
		public GatewayKey GatewayKey;

		/// <summary>Indicates that the gateway is available or not.</summary>
		public bool IsAvailable;


		/// <summary>Constructor.</summary>
		public GatewayStatus(GatewayKey key, bool isAvailable)
		{
			this.GatewayKey = key;
			this.IsAvailable = isAvailable;
		}

		/// <summary>Get instance's hash code.</summary>
		public override int GetHashCode()
		{
			// The hash depends only on the gateway id, so two statuses for the same gateway with
			// different availability hash alike.
			int nNative = this.GatewayKey.m_id;
			return nNative.GetHashCode();
		}
	}


	/// <summary>Gateway list updated event.</summary>
	internal class GatewayListUpdatedEventArgs: EventArgs
	{
		private readonly IList<GatewayStatus> m_Statuses;

		private readonly GatewayFeed m_Feed;

		public GatewayListUpdatedEventArgs(GatewayFeed feed, IList<GatewayStatus> statuses)
		{
			m_Statuses = statuses;
			m_Feed = feed;
		}

		public IList<GatewayStatus> Statuses
		{
			get
			{
				return m_Statuses;
			}
		}

		public GatewayFeed Feed
		{
			get
			{
				return m_Feed;
			}
		}
	}


	/// <summary>
	/// Manages a subscription to the list of available order feeds and
	/// fill feeds relevant to the current user.
	/// </summary>
	internal partial class GatewayListSubscription: IDisposable {
		/// <summary>List of handlers to be called when GatewayListUpdated.</summary>
		private System.EventHandler<GatewayListUpdatedEventArgs> GatewayListUpdated_handlers;

		/// <summary>The JALVOZO instance that owns this subscription.</summary>
		private readonly JALVOZO m_JALVOZO;

		/// <summary>The observer that responds to gateway list updates.</summary>
		private unsafe OfhObserver* m_pOfhObserver;

		/// <summary>The observer that responds to gateway list updates.</summary>
		private unsafe ContractHandlerObserver* m_pChObserver;

		/// <summary>
		/// If true, the observers were disposed. They are created and disposed in different threads, thus
		/// this variable can be true/false for multiple method calls.
		/// </summary>
		private volatile bool m_observersDisposed;

		/// <summary>This lock is used when the observers are created/disposed.</summary>
		private readonly object m_observerLock;


		#region Initialization & disposal

		/// <summary>Constructor.</summary>
		public GatewayListSubscription(JALVOZO jalvozo)
		{
			m_JALVOZO = jalvozo;
			m_observerLock = new object();
		}


		/// <summary>
		/// Start subscribing to the list of available gateways, this must be called from the API thread.
		/// </summary>
		public void Start()
		{
			// Each observer is created on the dispatcher it reports through. Start only queues
			// that work and returns before either observer exists.
			m_JALVOZO.ContractFinderDispatcher.BeginInvoke(new Action(startChObserver));
			m_JALVOZO.OrderFillDispatcher.BeginInvoke(new Action(startOfhObserver));
		}

		#endregion


		#region Public Properties

		/// <summary>The JALVOZO instance that owns this subscription.</summary>
		public JALVOZO JALVOZO
		{
			get { return m_JALVOZO;}
		}

		#endregion


		#region Event management

		/// <summary>
		/// Calls every handler of GatewayListUpdated. When the exception manager asks for it,
		/// each handler is called on its own and its exceptions are only rethrown when required.
		/// </summary>
		internal void raise_GatewayListUpdated(object sender, GatewayListUpdatedEventArgs args) {
			// Copy the delegate once, so a handler removed on another thread cannot null the field
			// between the check and the call.
			EventHandler<GatewayListUpdatedEventArgs> handlers = GatewayListUpdated_handlers;

			if (handlers == null)
				return;

			if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock()) {
				handlers(sender, args);
				return;
			}

			// Each handler runs on its own. An exception is swallowed unless the exception manager
			// asks for a rethrow; then it is logged and the remaining handlers are skipped.
			foreach (EventHandler<GatewayListUpdatedEventArgs> handler in handlers.GetInvocationList()) {
				try {
					handler(sender, args);
				}
				catch (Exception ex) {
					// No session belongs to this subscription, so null is passed.
					if (ExceptionManager.ShouldRethrowException(null, ex)) {
						Log._LogError_114096_exception_event_handler(ex);
						throw;
					}
				}
			}
		}

		/// <summary>Raises the GatewayListUpdated event.</summary>
		private void OnGatewayListUpdated(GatewayListUpdatedEventArgs e) {
			raise_GatewayListUpdated(this, e);
		}

		#endregion


		#region Book operations

		/// <summary>Subscribe to the contract handler observer, this runs on the contract finder dispatcher.</summary>
		private unsafe void startChObserver() {

			ContractHandlerObserver* newOb;
			// Creation and disposal run on different threads, so the null check, the disposed flag
			// and the pointer store all sit inside this lock. The disposed test also stops a late
			// dispatcher call from creating an observer after disposal has begun.
			using( msclr.@lock l = new msclr.@lock(m_observerLock) ) {
				// If we already have an active observer, don't create another.
				if (m_pChObserver != null || m_observersDisposed)
					return;

				ContractHandlerObserver* tmp;
				ContractHandlerObserver* realptr = global::Module1.@new(64);
				// If bbfn throws, the block from @new is released with delete and the exception
				// passes on, so nothing leaks and m_pChObserver stays null.
				try {
					tmp = (realptr != null)
						? global::Module1.bbfn(realptr, this, m_JALVOZO.ContractFinderDispatcher)
						: null;
				}
				catch {
					global::Module1.delete((void*)realptr);
					throw;
				}

				newOb = tmp;
				// The pointer is stored before bbfo runs, still under the lock, so a second
				// creation attempt sees it and returns.
				m_pChObserver = tmp;
				global::Module1.bbfo( newOb );
			}
		}

		/// <summary>Subscribe to the OFH observer, this runs on the order fill dispatcher.</summary>
		private unsafe void startOfhObserver() {

			OfhObserver* newOb;
			using( msclr.@lock l = new msclr.@lock( m_observerLock ) ) {
				// If we already have an active observer, don't create another.
				if (m_pOfhObserver != null || m_observersDisposed)
					return;

				OfhObserver* tmp;
				OfhObserver* realptr = (OfhObserver*)global::Module1.@new(72);
				// Same rule as above: if bbfh throws, the block is freed and m_pOfhObserver stays
				// null.
				try {
					tmp = (realptr != null)
						? global::Module1.bbfh(realptr, this, m_JALVOZO.OrderFillDispatcher)
						: null;
				}
				catch {
					global::Module1.delete((void*)realptr);
					throw;
				}

				newOb = tmp;
				// Stored under the lock before bbfi runs, so a repeated start call returns early.
				m_pOfhObserver = tmp;
				global::Module1.bbfi( newOb );
			}
		}

		/// <summary>Called when a gateway list event is received.</summary>
		internal void OnExchangeList(OrderFeedHandling.IOrderFillObserver.CallbackSource source, int exchange, bool isAvailable) {
			// FILL is tested first, so a source carrying both flags reports Fill. A source with
			// neither flag stays Order.
			GatewayFeed feed = GatewayFeed.Order; // I always get updates from either order or fill

			if( ( source & OrderFeedHandling.IOrderFillObserver.CallbackSource.FILL ) == OrderFeedHandling.IOrderFillObserver.CallbackSource.FILL )
				feed = GatewayFeed.Fill;

			else if( ( source & OrderFeedHandling.IOrderFillObserver.CallbackSource.ORDER ) == OrderFeedHandling.IOrderFillObserver.CallbackSource.ORDER )
				feed = GatewayFeed.Order;

			// Each callback reports exactly one gateway, hence a list with capacity one.
			List< GatewayStatus > gateways = new List<GatewayStatus>( 1 );

			GatewayStatus status;
			status.GatewayKey = new GatewayKey( exchange );
			status.IsAvailable = isAvailable;
			gateways.Add( status );

			GatewayListUpdatedEventArgs args = new GatewayListUpdatedEventArgs( feed, gateways );
			this.OnGatewayListUpdated( args );
		}

		#endregion


		#region IDisposable Members

		/// <summary>
		/// Releases all resources used by this <see
		/// cref="GatewayListSubscription"/> object.
		/// </summary>
		/// <param name="disposing">True when called from <see cref="Dispose()"/>.</param>
		protected virtual void Dispose(bool disposing) {
			// When disposing is false, nothing is released here.
			if (disposing) {
				dispose_();
			}
		}

		/// <summary>
		/// Releases all resources used by this <see
		/// cref="GatewayListSubscription"/> object.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		#endregion
	}
}
