/*
 * Keeps one tracker per dispatcher per session that subscribes to orders and fills with no account
 * filter. It holds current orders by SiteOrderKey and fills by FillKey, and forwards each
 * notification to its registered observers. The first observer starts both subscriptions, later
 * observers receive a snapshot through Reset, and removing the last one stops the subscriptions
 * and clears both maps. Handlers update the maps first and then notify a copy of the observer set,
 * so observers can add or remove observers during a callback. The maps and the observer set are
 * plain Dictionary and HashSet with no locking.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO.Tradebook
{
    /// <summary>
    /// Carries the Values collection of the adapter passed in, exposed as Orders.
    /// </summary>
    class NoneFilteredOrderFillTrackerResetOrdersSnapshotEventArgs : EventArgs
    {
        private ICollection<Order> m_readOnlyOrders;

        internal NoneFilteredOrderFillTrackerResetOrdersSnapshotEventArgs(DictionaryAdapter<string, Order> readOnlyOrders)
        {
            m_readOnlyOrders = readOnlyOrders.Values;
        }

        internal ICollection<Order> Orders
        {
            get
            {
                return m_readOnlyOrders;
            }
        }
    }

    /// <summary>
    /// Carries the Values collection of the adapter passed in, exposed as Fills.
    /// </summary>
    class NoneFilteredOrderFillTrackerResetFillsSnapshotEventArgs : EventArgs
    {
        private ICollection<Fill> m_readOnlyFills;

        internal NoneFilteredOrderFillTrackerResetFillsSnapshotEventArgs(DictionaryAdapter<string, Fill> readOnlyFills)
        {
            m_readOnlyFills = readOnlyFills.Values;
        }

        internal ICollection<Fill> Fills
        {
            get
            {
                return m_readOnlyFills;
            }
        }
    }

    /// <summary>
    /// NoneFilteredOrderFillTracker tracks both orders and fills without regard to the account filter.
    /// This class is intended only for internal use.
    /// </summary>
    class NoneFilteredOrderFillTracker : IDisposable, IOrderSubscriptionObserver, IFillSubscriptionObserver
    {
        /// <summary>
        /// Trackers live in a per-session dictionary keyed by Dispatcher.Current. If two threads
        /// race, GetOrAdd may construct an extra tracker, but its subscriptions are not started,
        /// and only one tracker is stored.
        /// </summary>
        public static NoneFilteredOrderFillTracker GetTrackerForCurrentThread(LanvoVan.JALVOZO.Session session)
        {
            Dispatcher dispatcher = Dispatcher.Current;
            ConcurrentDictionary<Dispatcher, NoneFilteredOrderFillTracker> dictForOF = 
                (ConcurrentDictionary<Dispatcher, NoneFilteredOrderFillTracker>)session.InternalUserData.GetOrAdd("NoneFilterdOrderFillTrackerForThread",
                    (string x) => 
                    {
                        return new ConcurrentDictionary<Dispatcher, NoneFilteredOrderFillTracker>();
                    });

            return dictForOF.GetOrAdd(dispatcher, 
                (Dispatcher disp) =>
                { 
                     return new NoneFilteredOrderFillTracker(session, disp);
                });
        }


        private readonly Dispatcher m_Dispatcher;
        private readonly LanvoVan.JALVOZO.Session m_Session;
        private readonly OrdersSubscription m_OrdersSubscription;
        private readonly LanvoVan.JALVOZO.InternalFillsSubscription m_FillSubscription;
        /// <summary>
        /// Current orders keyed by SiteOrderKey; m_ReadOnlyWorkingOrdersIncludeChildren wraps this
        /// same dictionary and is what Reset hands to observers.
        /// </summary>
        private readonly Dictionary<string, Order> m_OrdersIncludeChildren =
            new Dictionary<string, Order>();
        private readonly DictionaryAdapter<string, Order> m_ReadOnlyWorkingOrdersIncludeChildren;
        private Dictionary<string, Fill> m_FillsIncludeChildren = new Dictionary<string, Fill>();
        private readonly DictionaryAdapter<string, Fill> m_ReadOnlyFillsIncludeChildren;
        private readonly HashSet<INoneFilterOrderFillTrackerObserver> m_Observers = new HashSet<INoneFilterOrderFillTrackerObserver>();

        /// <summary>
        /// Set by Start and Stop; AddObserver reads it to choose between starting and sending a
        /// snapshot.
        /// </summary>
        private volatile bool IsSubscribed;

        private NoneFilteredOrderFillTracker(LanvoVan.JALVOZO.Session session, Dispatcher dispatcher)
        {
            m_Session = session;
            m_Dispatcher = dispatcher;
            m_OrdersSubscription = new OrdersSubscription(this, m_Session, m_Dispatcher, false, false, false);
            m_FillSubscription = new LanvoVan.JALVOZO.InternalFillsSubscription(this, m_Session, m_Dispatcher, false, false);
            m_ReadOnlyWorkingOrdersIncludeChildren = new DictionaryAdapter<string, Order>(m_OrdersIncludeChildren, true);
            m_ReadOnlyFillsIncludeChildren = new DictionaryAdapter<string, Fill>(m_FillsIncludeChildren, true);
        }

        #region Helpers

        /// <summary>
        /// Only registered observers get a snapshot, and each empty map is skipped, so with no
        /// orders and no fills the observer receives nothing.
        /// </summary>
        public void Reset(INoneFilterOrderFillTrackerObserver observer)
        {
            if (m_Observers.Contains(observer))
            {
                if (m_OrdersIncludeChildren.Count > 0)
                {
                    observer.OnOrderFillTrackerResetOrdersSnapshot(m_ReadOnlyWorkingOrdersIncludeChildren.Values);                    
                }
                if (m_FillsIncludeChildren.Count > 0)
                {
                    observer.OnOrderFillTrackerResetFillsSnapshot(m_ReadOnlyFillsIncludeChildren.Values);
                }
            }
        }

        /// <summary>
        /// The HashSet ignores a duplicate add, but an already registered observer still gets a
        /// fresh snapshot when the tracker is running.
        /// </summary>
        public void AddObserver(INoneFilterOrderFillTrackerObserver observer)
        {
            m_Observers.Add(observer);

            if (!IsSubscribed)
            {
                Start();
            }
            else
            {
                Reset(observer);
            }
        }

        /// <summary>
        /// Stop runs whenever the set is empty after the call, even if the observer was never
        /// registered.
        /// </summary>
        public bool RemoveObserver(INoneFilterOrderFillTrackerObserver observer)
        {
            bool removed = m_Observers.Remove(observer);

            if (m_Observers.Count == 0)
            {
                Stop();
            }

            return removed;
        }

        public Dispatcher Dispatcher
        {
            get
            {
                return m_Dispatcher;
            }
        }

        public LanvoVan.JALVOZO.Session Session
        {
            get
            {
                return m_Session;
            }
        }

        /// <summary>
        /// Keyed by SiteOrderKey; a repeated add, for example when a download repeats an order
        /// already added, replaces the stored order.
        /// </summary>
        private void DoAddOrder(Order order)
        {
            m_OrdersIncludeChildren[order.SiteOrderKey] = order;
        }

        /// <summary>
        /// Only replaces orders already present; an update for an unknown SiteOrderKey is dropped,
        /// so updates never insert.
        /// </summary>
        private void DoUpdateOrder(Order order)
        {
            var key = order.SiteOrderKey;
            if (m_OrdersIncludeChildren.ContainsKey(key))
            {
                m_OrdersIncludeChildren[key] = order;
            }
        }

        private void DoRemoveOrder(Order order)
        {
            var key = order.SiteOrderKey;
            m_OrdersIncludeChildren.Remove(key);
        }

        #endregion // helpers for updating orders/working orders
        #region IOrderSubscriptionObserver

        void IOrderSubscriptionObserver.OrderAdded(Order order, string message, bool inCancelReplace)
        {
            DoAddOrder(order);

            // The copy lets an observer add or remove observers during the callback without
            // breaking the loop over the set.
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnOrderAdded(order, message, inCancelReplace);
            }            
        }

        void IOrderSubscriptionObserver.OrderBookDownload(IList<Order> orders)
        {
            foreach (var order in orders)
            {
                DoAddOrder(order);
            }

            // An empty download changes nothing and notifies no observer.
            if (orders.Count > 0)
            {
                var observers = m_Observers.ToList();
                foreach (var observer in observers)
                {
                    observer.OnOrderBookDownload(orders);
                }
            }
        }

        void IOrderSubscriptionObserver.OrderUpdated(Order newOrder, Order oldOrder, string message)
        {
            DoUpdateOrder(newOrder);

            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnOrderUpdated(newOrder, oldOrder, message);
            }
        }

        void IOrderSubscriptionObserver.OrderStatusUnknown(Order order, string message)
        {
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnOrderStatusUnknown(order, message);
            }
        }


        void IOrderSubscriptionObserver.OrderRejected(Order order, string message, bool isJALVOZOGenerated)
        {
            // Only a rejected add is removed from the map; a rejected change or delete leaves the
            // stored order in place.
            if (order.Action == OrderAction.Add)
            {
                DoRemoveOrder(order);
            }

            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnOrderRejected(order, message);
            }
        }

        void IOrderSubscriptionObserver.OrderFilled(LanvoVan.JALVOZO.Order newOrder, LanvoVan.JALVOZO.Order oldOrder, LanvoVan.JALVOZO.Fill fill, LanvoVan.JALVOZO.FillType fillType, string message)
        {
            // A full fill removes the order, and a partial fill replaces the order only if it is
            // stored; the fill is recorded either way.
            if (fillType == FillType.Full)
            {
                DoRemoveOrder(newOrder);
            }
            else
            {
                DoUpdateOrder(newOrder);
            }

            AddFill(fill);

            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnOrderFilled(newOrder, oldOrder, fill, fillType, message);
            }
        }

        void IOrderSubscriptionObserver.OrderDeleted(Order deletedUpdate, Order oldOrder, string message, bool inCancelReplace)
        {
            // Removes by the old order's SiteOrderKey.
            DoRemoveOrder(oldOrder);

            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnOrderDeleted(deletedUpdate, oldOrder, message, inCancelReplace);
            }
        }

        void IOrderSubscriptionObserver.UnmatchedFill(Fill fill)
        {
            // Fills with no matching order are still kept in the fill map.
            AddFill(fill);

            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnUnmatchedFill(fill);
            }
        }

        void IOrderSubscriptionObserver.OrderWorkupOwnerUpdated(string message, bool isOwner)
        {
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnOrderWorkupOwnerUpdated(message, isOwner);
            }
        }

        void IOrderSubscriptionObserver.OrderTimeout(Order timedOutOrder)
        {
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnOrderTimeout(timedOutOrder);
            }
        }

        /// <summary>
        /// RFQ replies are neither stored nor forwarded to observers.
        /// </summary>
        void IOrderSubscriptionObserver.OnRFQCReply(string message, int requestId, RFQStatusCodes statusCode, ActionCode actionCode)
        {
        }

        #endregion
        #region IFillSubscriptionObserver Helpers

        /// <summary>
        /// Same as AddFill: both insert or replace by FillKey.
        /// </summary>
        private void UpdateFill(Fill fill)
        {
            m_FillsIncludeChildren[fill.FillKey] = fill;
        }

        private void AddFill(Fill fill)
        {
            m_FillsIncludeChildren[fill.FillKey] = fill;
        }

        private void DeleteFill(Fill fill)
        {
            m_FillsIncludeChildren.Remove(fill.FillKey);
        }

        #endregion // IFillSubscriptionObserver Helpers
        #region IFillSubscriptionObserver

        void IFillSubscriptionObserver.OnRollover(FeedConnectionKey feedConnectionKey, int sessionId, IList<Fill> disposedFills)
        {
            // Fills disposed by the rollover leave the map before observers see the list.
            foreach (var fill in disposedFills)
            {
                m_FillsIncludeChildren.Remove(fill.FillKey);
            }

            var observers = m_Observers.ToList();
            observers.ForEach(o => { o.OnRollover(feedConnectionKey, sessionId, disposedFills); });
        }

        void IFillSubscriptionObserver.OnFillBookDownload(IList<LanvoVan.JALVOZO.Fill> fills)
        {
            foreach (var fill in fills)
            {
                AddFill(fill);
            }

            // An empty download changes nothing and notifies no observer.
            if (fills.Count > 0)
            {
                var observers = m_Observers.ToList();
                foreach (var observer in observers)
                {
                    observer.OnFillBookDownload(fills);
                }
            }
        }

        void IFillSubscriptionObserver.OnFillAmended(LanvoVan.JALVOZO.FillUpdateFlag flag, LanvoVan.JALVOZO.Fill newFill, LanvoVan.JALVOZO.Fill oldFill)
        {
            UpdateFill(newFill);
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnFillAmended(flag, newFill, oldFill);
            }
        }

        void IFillSubscriptionObserver.OnConfirmFillFailed(Fill fill, string message)
        {
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnConfirmFillFailed(fill, message);
            }
        }

        void IFillSubscriptionObserver.OnFillListStart(FeedConnectionKey feedConnectionKey)
        {
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnFillListStart(feedConnectionKey);
            }
        }

        void IFillSubscriptionObserver.OnFillListEnd(FeedConnectionKey feedConnectionKey)
        {
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnFillListEnd(feedConnectionKey);
            }
        }

        void IFillSubscriptionObserver.OnFillDeleted(Fill fill)
        {
            DeleteFill(fill);
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnFillDeleted(fill);
            }
        }

        void IFillSubscriptionObserver.OnFillAdded(Fill fill)
        {
            AddFill(fill);
            var observers = m_Observers.ToList();
            foreach (var observer in observers)
            {
                observer.OnFillAdded(fill);
            }
        }

        #endregion


        private void Start()
        {
            // The flag is set before the subscriptions start, so an AddObserver that runs
            // meanwhile takes the snapshot path.
            IsSubscribed = true;
            m_OrdersSubscription.Start();
            m_FillSubscription.Start();
        }

        private void Stop()
        {
            IsSubscribed = false;
            m_OrdersSubscription.Stop(false);
            m_FillSubscription.Stop(false);
            // Both maps are cleared after the subscriptions stop, so the next Start begins empty
            // and refills from the downloads.
            m_OrdersIncludeChildren.Clear();
            m_FillsIncludeChildren.Clear();
        }

        /// <summary>
        /// Only stops the subscriptions and clears the maps; registered observers stay in the set.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
    }
}
