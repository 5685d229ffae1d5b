/*
 * Fills a market's shared product catalog from the market's price feeds. StartImpl creates the
 * native observer once, under m_nativeObserverLock, then runs start_handler on the session's
 * contract-finder dispatcher. start_handler hooks the market's PriceFeedsUpdated event and replays
 * the current price feeds through that same handler. Each price-feed update moves to the
 * contract-finder dispatcher to run onMarketsPriceFeedsUpdated_handler. A null m_pNativeObserver
 * means not started, and each step checks it under the lock.
 */
using msclr;

namespace LanvoVan.JALVOZO
{
	internal partial class PriceFeedSharedProductCatalogSubscription : SharedProductCatalogSubscription
	{
		public PriceFeedSharedProductCatalogSubscription(Market market)
			: base(market)
		{
			// The lock is created in the constructor because every other method here locks on it.
			m_nativeObserverLock = new object();
		}

		/// <summary>
		/// <see cref="Subscription.StartImpl"/>.
		/// </summary>
		protected override unsafe void StartImpl()
		{
		    lock (m_nativeObserverLock)
		    {
		        // A non-null observer means StartImpl already ran, so a second call does nothing.
		        if (m_pNativeObserver != null)
		        {
		            return; // already started
		        }
                m_pNativeObserver = SharedProductCatalogSubscription_NativeObserver.@new(this, Session.ContractFinderDispatcher);

                Dispatcher contractFinderDispatcher = Session.ContractFinderDispatcher;
                if (contractFinderDispatcher.IsDisposed)
                {
                    return; // cannot subscribe to the shared product catalog
                }

                if (contractFinderDispatcher.CheckAccess())
                {
                    start_handler();
                }
                else
                {
                    contractFinderDispatcher.BeginInvoke(start_handler);
                }
		    }
		}

		private unsafe void start_handler()
		{
            lock (m_nativeObserverLock)
            {
                // start_handler may run later from the dispatcher queue. If the observer was
                // cleared in the meantime, it does nothing.
                if (m_pNativeObserver == null)
                {
                    return;     // already stopped
                }
                m_Market.PriceFeedsUpdated += onMarketsPriceFeedsUpdated;
		        var market = m_Market;
                // Replays the market's existing price feeds so that feeds present before the event
                // hook are also handled.
                onMarketsPriceFeedsUpdated(this, new CatalogUpdatedEventArgs<PriceFeed>(null, market.PriceFeeds.Values));
            }
		}

		private unsafe void onMarketsPriceFeedsUpdated(object sender, CatalogUpdatedEventArgs<PriceFeed> e)
		{
            lock (m_nativeObserverLock)
            {
                if (m_pNativeObserver == null)
                {
                    return;     // already stopped
                }
                Dispatcher contractFinderDispatcher = Session.ContractFinderDispatcher;
                if (contractFinderDispatcher.IsDisposed)
                {
                    return; // cannot subscribe to the shared product catalog
                }
                if (contractFinderDispatcher.CheckAccess())
                {
                    onMarketsPriceFeedsUpdated_handler();
                }
                else
                {
                    // Queued calls run onMarketsPriceFeedsUpdated_handler later on the
                    // contract-finder dispatcher's thread.
                    contractFinderDispatcher.BeginInvoke(onMarketsPriceFeedsUpdated_handler);
                }
		    }
		}

        private object m_nativeObserverLock;
        private unsafe SharedProductCatalogSubscription_NativeObserver* m_pNativeObserver;
	} // PriceFeedSharedProductCatalogSubscription
} // namespace LanvoVan.JALVOZO
