/*
 * Starts and stops the core's observers for fills, orders, time and sales and messages, and sends
 * product and contract requests for the catalog subscriptions. Each start stores the pointer the
 * core hands back in m_pObserver or m_pNativeObserver. The fill, order, time and sales and message
 * stops pass that same pointer back for removal when it is not null and then clear the field, so a
 * second stop sends nothing. The catalog stops only clear the field, and the catalog request paths
 * send nothing once it is null. Fill and order subscriptions guard the field with m_observerLock
 * and catalog subscriptions with m_nativeObserverLock; time and sales and messages take no lock.
 */
using System;

namespace LanvoVan.JALVOZO
{
    // Starting a subscription registers its native observer with the core's feed; stopping it
    // removes the observer again. The core's observers take no site order key filter, so the
    // filter calls have nothing to pass on.

    internal sealed partial class InternalFillsSubscription
    {
        protected override unsafe void StartImpl()
        {
            // Holding m_observerLock for the add means a concurrent StopImpl sees either no
            // observer or the stored one, never a start that is only half done.
            lock (m_observerLock)
                m_pObserver = NativeModule.AddFillObserver(Session.OrderFeed, m_realFills);
        }

        protected override unsafe void StopImpl()
        {
            lock (m_observerLock)
            {
                // The null check lets a stop without a prior start, or a repeated stop, skip the
                // core call; clearing the field afterwards sends the next stop down that same
                // path.
                if (m_pObserver != null)
                    NativeModule.RemoveFillObserver(Session.OrderFeed, m_pObserver);
                m_pObserver = null;
            }
        }

        /// <summary>
        /// None of the three keep any state, so calling Reset after filters were added leaves the
        /// observer exactly as StartImpl registered it.
        /// </summary>
        internal void AddSOKFilter(string siteOrderKey) { }

        internal void RemoveSOKFilter(string siteOrderKey) { }

        internal void Reset() { }
    }

    internal partial class OrdersSubscription
    {
        protected override unsafe void StartImpl()
        {
            // Unlike the fill observer, this one is given the subscription itself, along with the
            // m_realFills and m_prioritizeOptimizedEvents flags as they stand at start time.
            lock (m_observerLock)
                m_pObserver = NativeModule.AddOrderObserver(this, Session.OrderFeed, m_realFills, m_prioritizeOptimizedEvents);
        }

        protected override unsafe void StopImpl()
        {
            lock (m_observerLock)
            {
                if (m_pObserver != null)
                    NativeModule.RemoveOrderObserver(Session.OrderFeed, m_pObserver);
                m_pObserver = null;
            }
        }

        internal void AddSOKFilter(string siteOrderKey) { }

        internal void RemoveSOKFilter(string siteOrderKey) { }

        internal void Reset() { }
    }

    public sealed partial class TimeAndSalesSubscription
    {
        /// <summary>
        /// Trades of the instrument; the subscription must be made on the dispatcher's thread.
        /// </summary>
        public TimeAndSalesSubscription(Instrument instrument, Dispatcher dispatcher)
            : this(instrument, dispatcher, false)
        {
        }

        /// <summary>
        /// shouldSkipOTC leaves out the trades reported over the counter.
        /// </summary>
        public TimeAndSalesSubscription(Instrument instrument, Dispatcher dispatcher, bool shouldSkipOTC)
            : base(instrument.Session, dispatcher)
        {
            m_instrument = instrument;
            m_shouldSkipOTC = shouldSkipOTC;
        }

        private unsafe void Start_Handler()
        {
            // The contract is looked up from the instrument's native series id when the handler
            // runs and kept in m_pContract, because StopImpl must pass that same contract to
            // unsubscribe.
            m_pContract = NativeModule.GetContract(m_instrument.InstrumentDetails.GetNativeSeriesID());
            m_pObserver = NativeModule.SubscribeTimeAndSales(this, m_pContract);
        }

        protected override unsafe void StopImpl()
        {
            // No lock guards m_pObserver here; the null check alone is what skips unsubscribing
            // when nothing was stored.
            if (m_pObserver != null)
                NativeModule.UnsubscribeTimeAndSales(m_pContract, m_pObserver);
            m_pObserver = null;
        }
    }

    internal partial class PriceFeedSharedProductCatalogSubscription
    {
        /// <summary>
        /// Asks the core for the products of every price feed the market has now.
        /// </summary>
        private unsafe void onMarketsPriceFeedsUpdated_handler()
        {
            lock (m_nativeObserverLock)
            {
                // Returns without sending requests once StopImpl has cleared the observer under
                // the same lock, so a feed update that arrives after the stop sends nothing.
                if (m_pNativeObserver == null)
                    return;
                // Sends one request per price feed currently in m_Market.PriceFeeds, each with
                // that feed's gateway id; a market with three feeds sends three requests.
                foreach (PriceFeed feed in m_Market.PriceFeeds.Values)
                    NativeModule.RequestProducts(m_pNativeObserver, feed.ConnectionKey.GatewayKey.m_id);
            }
        }

        protected override unsafe void StopImpl()
        {
            lock (m_nativeObserverLock)
            {
                // The feed update handler is unhooked before the observer is cleared, both inside
                // the lock, so a handler already waiting on the lock finds a null observer and
                // returns.
                m_Market.PriceFeedsUpdated -= onMarketsPriceFeedsUpdated;
                m_pNativeObserver = null;
            }
        }
    }

    internal partial class PriceFeedSharedInstrumentCatalogSubscription
    {
        /// <summary>
        /// Asks the core for the contracts of the product.
        /// </summary>
        private unsafe void start_handler()
        {
            lock (m_nativeObserverLock)
            {
                // The request carries the product's gateway id, market id, type id and name;
                // nothing is sent if StopImpl has already cleared the observer.
                if (m_pNativeObserver != null)
                    NativeModule.RequestContracts(m_pNativeObserver, m_Product.GatewayKey.m_id, m_Product.MarketKey.Id, m_Product.Type.Id, m_Product.Name);
            }
        }

        protected override unsafe void StopImpl()
        {
            lock (m_nativeObserverLock)
                m_pNativeObserver = null;
        }
    }

    public abstract partial class JALVOZO
    {
        internal unsafe void StartFillFeed()
        {
            NativeModule.StartFillFeed(OrderFeed);
        }

        public unsafe void StartOrderFeed()
        {
            NativeModule.StartOrderFeed(OrderFeed);
        }
    }
}

namespace LanvoVan.JALVOZO.Internal
{
    public partial class MessageSubscription
    {
        protected override unsafe void StartImpl()
        {
            // AddMessageObserver takes no argument, so the pointer it returns is the only thing
            // StopImpl needs to remove the observer again.
            m_pObserver = NativeModule.AddMessageObserver();
        }

        protected override unsafe void StopImpl()
        {
            if (m_pObserver != null)
                NativeModule.RemoveMessageObserver(m_pObserver);
            m_pObserver = null;
        }
    }
}
