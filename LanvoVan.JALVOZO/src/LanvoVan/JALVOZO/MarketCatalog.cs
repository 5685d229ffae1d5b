namespace LanvoVan.JALVOZO {
	using System;
	using System.Collections.Generic;
	using System.Linq;



	/// <summary>
	/// Encapsulates information for market catalog update events.
	/// </summary>
	public class MarketCatalogUpdatedEventArgs
		: CatalogUpdatedEventArgs<Market>
	{
		/// <summary>
		/// Initializes a new instance with all markets of the given catalog.
		/// </summary>
		/// <param name="marketCatalog">The catalog whose markets are reported.</param>
		public MarketCatalogUpdatedEventArgs( MarketCatalog marketCatalog )
			: base( null, marketCatalog.Markets.Values )
		{
		}

		/// <summary>
		/// Initializes a new instance with the given markets.
		/// </summary>
		/// <param name="markets">The markets that are reported.</param>
		public MarketCatalogUpdatedEventArgs( IDictionary< MarketKey, Market > markets )
			: base( null, markets.Values )
		{
		}

		/// <summary>
		/// Initializes a new instance with an error and the changed markets.
		/// </summary>
		/// <param name="error">The error that occurred, or null.</param>
		/// <param name="delta">The markets that changed.</param>
		public MarketCatalogUpdatedEventArgs( Exception error, ICollection< Market > delta )
			: base( error, delta )
		{
		}
	}


	/// <summary>
	/// A <see cref="MarketCatalog"/> is a collection of <see cref="Market"/> instances with
	/// access to explore them via a variety of mechanisms.
	/// </summary>
	public abstract partial class MarketCatalog: IDisposable {
		/// <summary>List of handlers to be called when MarketsUpdated.</summary>
		private EventHandler<MarketCatalogUpdatedEventArgs> MarketsUpdated_handlers;

		/// <summary>Used to keep track of handlers added to MarketsUpdated_handlers but did not receive MarketsUpdated yet.</summary>
		private readonly HashSet< System.EventHandler< MarketCatalogUpdatedEventArgs > > MarketsUpdated_pending_async_handlers;

		/// <summary>List of handlers to be called when FeedStatusChanged.</summary>
		private EventHandler<FeedStatusChangedEventArgs> FeedStatusChanged_handlers;

		/// <summary>Used to keep track of handlers added to FeedStatusChanged_handlers but did not receive FeedStatusChanged yet.</summary>
		private readonly HashSet< System.EventHandler< FeedStatusChangedEventArgs > > FeedStatusChanged_pending_async_handlers;

		/// <summary>List of handlers to be called when TradingEnabledChanged.</summary>
		private EventHandler<TradingEnabledChangedEventArgs> TradingEnabledChanged_handlers;

		/// <summary>
		/// Holds TradingEnabledChanged handlers that have not yet received their snapshot. The set
		/// is also the lock object for itself.
		/// </summary>
		private readonly HashSet<EventHandler<TradingEnabledChangedEventArgs>> TradingEnabledChanged_pending_async_handlers;

		/// <summary>The <see cref="Session"/> that owns this Catalog</summary>
		private readonly Session m_Session;


		/// <summary>
		/// Starts the catalog.
		/// </summary>
		internal abstract void Start();

		/// <summary>All markets on this trading platform.</summary>
		public abstract IDictionary< MarketKey, Market > Markets
		{
			get;
		}

		/// <summary>
		/// Gets the fill feed for a specified exchange and feed.
		/// </summary>
		/// <param name="feedConnectionId">The <see cref="FeedConnection "/> that owns the returned <see cref="FillFeed"/>.</param>
		/// <returns>The <see cref="FillFeed"/>.</returns>
		public abstract FillFeed GetFillFeed( FeedConnectionKey feedConnectionId );

		/// <summary>
		/// Gets the price feed for a specified exchange and feed.
		/// </summary>
		/// <param name="feedConnectionId">
		/// The <see cref="FeedConnection"/> that owns the returned <see cref="PriceFeed"/>.
		/// </param>
		/// <returns>
		/// Returns the <see cref="PriceFeed"/>, null if none exists.
		/// </returns>
		public abstract PriceFeed GetPriceFeed( FeedConnectionKey feedConnectionId );

		/// <summary>
		/// Gets the order feed for a specified gateway and broker.
		/// </summary>
		/// <param name="gatewayId">The gateway id.</param>
		/// <param name="brokerId">The broker id.</param>
		/// <returns>The matching <see cref="OrderFeed"/>.</returns>
		public abstract OrderFeed GetOrderFeed( int gatewayId, int brokerId );

		/// <summary>
		/// Gets the order feed for a specified feed connection.
		/// </summary>
		/// <param name="feedConnectionId">The feed connection key.</param>
		/// <returns>The matching <see cref="OrderFeed"/>.</returns>
		public abstract OrderFeed GetOrderFeed( FeedConnectionKey feedConnectionId);

		internal abstract void ClearAllFeeds();

		internal abstract void PrintAllFeeds();

		/// <summary>All price feeds belonging to all markets.</summary>
		public abstract IEnumerable<PriceFeed> PriceFeeds
		{
			get;
		}

		/// <summary>All fill feeds belonging to all markets.</summary>
		public abstract IEnumerable< FillFeed > FillFeeds
		{
			get;
		}

		/// <summary>All Order feeds belonging to all markets.</summary>
		public abstract IEnumerable<OrderFeed> OrderFeeds
		{
			get;
		}

		/// <summary>The internal Autospreader order feed for this catalog.</summary>
		public abstract OrderFeed LocalAutospreaderEngineOrderFeed
		{
			get;
		}

		/// <summary>
		/// Gets the <see cref="Product"/> that is the singleton for all autospreader-related instruments in this <see cref="MarketCatalog"/>.
		/// </summary>
		internal abstract Product AutospreaderProduct
		{
			get;
		}

		/// <summary>This function is called when a user limit update is received or when positions have changed.</summary>
		internal abstract void UserLimitUpdated();

		/// <summary>This function is called when a trader limit update is received.</summary>
		internal abstract void TraderLimitUpdated(TraderLimitUpdatedEventArgs e);


		/// <summary>
		/// Called when the trading enabled state of a connection changes.
		/// </summary>
		internal abstract void ConnectionReadyChanged(ConnectionTradingEnabledChangedEventArgs e);

		/// <summary>This function is called when the OFH instance starts.</summary>
		/// <param name="connections">An empty list, must be populated by this function</param>
		internal abstract void PopulateReadyConnectionsFromOFH(IDictionary<FeedConnectionKey, bool> connections);

		/// <summary>
		/// Get the market object for the specified key.  If the market doesn't exist already, 
		/// then, create the market and add it to the catalog.
		/// </summary>
		/// <param name="key">The key of the market that is requested.</param>
		/// <returns>A new or existing market.</returns>
		internal abstract Market GetOrCreateMarket(MarketKey key);
		/// <summary>
		/// Get the instrument for the specified key from the instrument caches.
		/// </summary>
		/// <param name="instrumentKey">The instrument key with market and instrument details.</param>
		/// <param name="forOtcUse">True if the instrument is used for OTC.</param>
		/// <param name="instrument">Out param for the instrument.</param>
		/// <returns>True if instrument was obtained and false if we need to wait for instrument details from ^FNDR.</returns>
		public virtual bool TryGetInstrument( InstrumentKey instrumentKey, bool forOtcUse, out Instrument instrument )
		{
			bool success = false;
			SharedInstrument sharedInstrument = null;
			AutospreaderSharedInstrument autospreaderInstrument = null;
			instrument = null;

			// Autospreader spreads and aggregators live in their own cache and come back as
			// AutospreaderInstrument. Every other type is looked up in the price feed instrument
			// cache.
			if (instrumentKey.ProductKey.Type != ProductType.AutospreaderSpread &&
				instrumentKey.ProductKey.Type != ProductType.Aggregator)
			{
				sharedInstrument = null;
				// On a cache miss this returns false and leaves instrument null; the caller then
				// waits for instrument details.
				success = Session.m_api.PriceFeedInstrumentCache.TryGet( instrumentKey, out sharedInstrument );

				// A new Instrument wrapper is built around the shared cached data on every
				// successful call.
				if (success)
					instrument = new Instrument( m_Session, sharedInstrument, forOtcUse );
			}
			else
			{
				autospreaderInstrument = null;
				success = Session.m_api.AutospreaderInstrumentCache.TryGet( instrumentKey, out autospreaderInstrument );

				// forOtcUse has no effect on this branch.
				if (success)
					instrument = new AutospreaderInstrument( m_Session, autospreaderInstrument );
			}

			return success;
		}

		/// <summary>
		/// Get the product for the specified key from an existing market.
		/// </summary>
		/// <param name="productKey">The product key with market and product details.</param>
		/// <param name="product">Out param for the product.</param>
		/// <returns>True if product was obtained and false if we need to wait for product details from ^FNDR.</returns>
		public virtual bool TryGetProduct( ProductKey productKey, out Product product )
		{
			var success = false;
			Market market = null;
			IProductOrigin productOrigin = null;
			product = null;

			// For other product types, both the market and the product origin must already be
			// known. If either is missing, the result is false and product stays null.
			if (productKey.Type != ProductType.AutospreaderSpread && productKey.Type != ProductType.Aggregator)
			{
				market = null;
				if (Markets.TryGetValue( productKey.MarketKey, out market ))
				{
					if(Session.m_api.ProductOriginStore.TryGetOrigin( productKey, out productOrigin ))
					{
						// The product is bound to the primary gateway of its origin.
						GatewayKey gateway = productOrigin.Primary;

						product = new Product( market, gateway, productKey );
						success = true;
					}
				}
			}
			else
			{
				// All autospreader spreads and aggregators share one product, whatever market the
				// key names, so this branch always reports success.
				product = this.AutospreaderProduct;
				success = true;
			}

			return success;
		}

		/// <summary>Adds the autospreader market.</summary>
		internal abstract void AddAutospreaderMarket();

		/// <summary>
		/// Get an order feed for the native exchange of the gateway key.
		/// </summary>
		/// <param name="gatewayKey">The gateway key with the native exchange ID number.</param>
		/// <returns>The order feed for the native exchange or null if it doesn't exist.</returns>
		internal abstract OrderFeed GetAnyOrderFeedForGatewayKey( GatewayKey gatewayKey );

		/// <summary>Raises the MarketsUpdated event.</summary>
		internal void OnMarketsUpdated( MarketCatalogUpdatedEventArgs e ) {
			// MarketsUpdated is queued to the session's default dispatcher. FeedStatusChanged and
			// TradingEnabledChanged are raised on the calling thread instead.
			m_Session.runOnDefaultDispatcher<MarketCatalogUpdatedEventArgs>( OnMarketsUpdated_handler, e );
		}

		/// <summary>
		/// Calls every handler of MarketsUpdated. When the exception manager asks for it,
		/// each handler is called on its own and its exceptions are only rethrown when required.
		/// </summary>
		internal void raise_MarketsUpdated( object sender, MarketCatalogUpdatedEventArgs args )
		{
			// Copy the delegate once, so a concurrent unsubscribe cannot null it between the check
			// and the call.
			EventHandler< MarketCatalogUpdatedEventArgs > handlers = MarketsUpdated_handlers;

			if( handlers == null )
				return;

			if( !ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock() )
			{
				handlers( sender, args );
				return;
			}

			// Each handler is called in isolation. Its exception is dropped unless
			// ShouldRethrowException says otherwise for this session; then it is logged and the
			// rest are skipped.
			foreach( EventHandler< MarketCatalogUpdatedEventArgs > handler in handlers.GetInvocationList() )
			{
				try
				{
					handler( sender, args );
				}
				catch( Exception ex )
				{
					if( ExceptionManager.ShouldRethrowException( m_Session, ex ) )
					{
						Log._LogError_114096_exception_event_handler( ex );
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Delegate to only call the async event handler if it is still attached.
		/// This handles the case of the user subscribing and unsubscribing before
		/// the async event is called.
		/// </summary>
		/// <param name="singleHandler">The event handler that requested the event.</param>
		/// <param name="snapshotMarketsUpdated">Code block to event MarketsUpdated
		/// if the handler is still attached.</param>
		private void MarketsUpdated_EventSnapshotHelper( System.EventHandler< MarketCatalogUpdatedEventArgs > singleHandler, Action< EventHandler< MarketCatalogUpdatedEventArgs > > snapshotMarketsUpdated )
		{
			// The handler leaves the pending set first, whatever happens next, so it never stays
			// pending once its turn has come.
			lock( MarketsUpdated_pending_async_handlers )
				MarketsUpdated_pending_async_handlers.Remove( singleHandler );

			if( singleHandler == null )
				return;

			var currentEventHandler = MarketsUpdated_handlers;

			if( currentEventHandler == null )
				return;

			// A handler that unsubscribed after subscribing, but before this ran, is no longer in
			// the invocation list and gets no snapshot. Delegate equality compares target and
			// method, so an equal delegate added again still counts.
			if( currentEventHandler.GetInvocationList().Contains( singleHandler ) == false )
				return;

			// Only this one handler receives the full snapshot. Other subscribers are not called
			// again.
			this.snapshotMarketsUpdated( singleHandler );
		}

		/// <summary>Raises the FeedStatusChanged event.</summary>
		internal void OnFeedStatusChanged( FeedStatusChangedEventArgs e ) {
			// This is raised synchronously on the caller's thread, unlike MarketsUpdated.
			raise_FeedStatusChanged(this, e);
		}

		/// <summary>
		/// Calls every handler of FeedStatusChanged. When the exception manager asks for it,
		/// each handler is called on its own and its exceptions are only rethrown when required.
		/// </summary>
		internal void raise_FeedStatusChanged( object sender, FeedStatusChangedEventArgs args )
		{
			EventHandler< FeedStatusChangedEventArgs > handlers = FeedStatusChanged_handlers;

			if( handlers == null )
				return;

			if( !ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock() )
			{
				handlers( sender, args );
				return;
			}

			foreach( EventHandler< FeedStatusChangedEventArgs > handler in handlers.GetInvocationList() )
			{
				try
				{
					handler( sender, args );
				}
				catch( Exception ex )
				{
					if( ExceptionManager.ShouldRethrowException( m_Session, ex ) )
					{
						Log._LogError_114096_exception_event_handler( ex );
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Delegate to only call the async event handler if it is still attached.
		/// This handles the case of the user subscribing and unsubscribing before
		/// the async event is called.
		/// </summary>
		/// <param name="singleHandler">The event handler that requested the event.</param>
		/// <param name="snapshotFeedStatusChanged">Code block to event FeedStatusChanged
		/// if the handler is still attached.</param>
		private void FeedStatusChanged_EventSnapshotHelper( System.EventHandler< FeedStatusChangedEventArgs > singleHandler, Action< EventHandler< FeedStatusChangedEventArgs > > snapshotFeedStatusChanged )
		{
			// The handler is taken out of the pending set before any check, as for MarketsUpdated.
			lock( FeedStatusChanged_pending_async_handlers )
				FeedStatusChanged_pending_async_handlers.Remove( singleHandler );

			if( singleHandler == null )
				return;

			var currentEventHandler = FeedStatusChanged_handlers;

			if( currentEventHandler == null )
				return;

			// A handler detached before this runs gets no feed snapshot.
			if( currentEventHandler.GetInvocationList().Contains( singleHandler ) == false )
				return;

			this.snapshotFeedStatusChanged( singleHandler );
		}

		/// <summary>Raises the TradingEnabledChanged event.</summary>
		internal void OnTradingEnabledChanged(TradingEnabledChangedEventArgs e)
		{
			// This is raised synchronously on the caller's thread.
			raise_TradingEnabledChanged(this, e);
		}

		/// <summary>
		/// Calls every handler of TradingEnabledChanged. When the exception manager asks for it,
		/// each handler is called on its own and its exceptions are only rethrown when required.
		/// </summary>
		internal void raise_TradingEnabledChanged(object sender, TradingEnabledChangedEventArgs args)
		{
			EventHandler<TradingEnabledChangedEventArgs> handlers = TradingEnabledChanged_handlers;

			if (handlers == null)
				return;

			if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
			{
				handlers(sender, args);
				return;
			}

			foreach (EventHandler<TradingEnabledChangedEventArgs> handler in handlers.GetInvocationList())
			{
				try
				{
					handler(sender, args);
				}
				catch (Exception ex)
				{
					if (ExceptionManager.ShouldRethrowException(m_Session, ex))
					{
						Log._LogError_114096_exception_event_handler(ex);
						throw;
					}
				}
			}
		}

		private void TradingEnabledChanged_EventSnapshotHelper(EventHandler<TradingEnabledChangedEventArgs> singleHandler, Action<EventHandler<TradingEnabledChangedEventArgs>> snapshotTradingEnabledChanged)
		{
			// The handler is taken out of the pending set before any check, as for the other two
			// events.
			lock (TradingEnabledChanged_pending_async_handlers)
				TradingEnabledChanged_pending_async_handlers.Remove(singleHandler);

			if (singleHandler == null)
				return;

			var currentEventHandler = TradingEnabledChanged_handlers;

			if (currentEventHandler == null)
				return;

			// A handler detached before this runs gets no trading snapshot.
			if (currentEventHandler.GetInvocationList().Contains(singleHandler) == false)
				return;

			this.snapshotTradingEnabledChanged(singleHandler);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="JALVOZO.MarketCatalog"/> class.
		/// </summary>
		/// <param name="session">The session.</param>
		internal MarketCatalog( Session session ) {
			m_Session = session;
			// The pending sets double as their own lock objects. They are created here, before any
			// snapshot helper can run, and are never replaced.
			MarketsUpdated_pending_async_handlers = new HashSet<EventHandler<MarketCatalogUpdatedEventArgs>>();
			FeedStatusChanged_pending_async_handlers = new HashSet<EventHandler<FeedStatusChangedEventArgs>>();
			TradingEnabledChanged_pending_async_handlers = new HashSet<EventHandler<TradingEnabledChangedEventArgs>>();;
		}

		#region Private Members
		/// <summary>
		/// The <see cref="Session"/> that owns this catalog.
		/// </summary>
		public Session Session
		{
			get
			{
				return m_Session;
			}
		}

		/// <summary>
		/// Sends all current markets to a single handler.
		/// </summary>
		/// <param name="handler">The handler that receives the snapshot.</param>
		private void snapshotMarketsUpdated( EventHandler< MarketCatalogUpdatedEventArgs > handler )
		{
			// Sends every market now in Markets, not only recent changes.
			handler( this, new MarketCatalogUpdatedEventArgs( Markets ) );
		}

		/// <summary>
		/// Sends the status of every price, order and fill feed to a single handler.
		/// </summary>
		/// <param name="handler">The handler that receives the snapshot.</param>
		private void snapshotFeedStatusChanged( EventHandler< FeedStatusChangedEventArgs > handler )
		{
			// The snapshot order is all price feeds, then order feeds, then fill feeds, with one
			// event per feed.
			foreach( PriceFeed priceFeed in PriceFeeds )
				handler( this, new FeedStatusChangedEventArgs( priceFeed ) );

			foreach( OrderFeed orderFeed in OrderFeeds )
				handler( this, new FeedStatusChangedEventArgs( orderFeed ) );

			foreach( FillFeed fillFeed in FillFeeds )
				handler( this, new FeedStatusChangedEventArgs( fillFeed ) );
		}

		/// <summary>
		/// Sends the trading enabled state of every order feed to a single handler.
		/// </summary>
		/// <param name="handler">The handler that receives the snapshot.</param>
		private void snapshotTradingEnabledChanged( EventHandler< TradingEnabledChangedEventArgs > handler )
		{
			// Sends one event per order feed. Price and fill feeds are not included.
			foreach( OrderFeed orderFeed in OrderFeeds )
				handler( this, new TradingEnabledChangedEventArgs( orderFeed ) );
		}

		/// <summary>
		/// Start Markets Updated delegate.
		/// </summary>
		/// <param name="e">The arguments.</param>
		private void OnMarketsUpdated_handler( MarketCatalogUpdatedEventArgs e ) 
		{
			// This runs on the default dispatcher, where OnMarketsUpdated queued it.
			raise_MarketsUpdated(this, e);
		}

		#endregion

		#region dtor, full support

		/// <summary>
		/// Releases the resources of this catalog.
		/// </summary>
		/// <param name="disposing">True when called from <see cref="Dispose()"/>.</param>
		protected virtual void Dispose( bool disposing ) {
		}
		/// <summary>
		/// Destructor: releases all allocated resources.
		/// </summary>
		public void Dispose() {
			// The base Dispose(bool) releases nothing, so anything to free must come from an
			// override.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
}
