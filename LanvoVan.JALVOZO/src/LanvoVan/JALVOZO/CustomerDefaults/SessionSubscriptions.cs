/*
 * Delivers order-default changes to subscribers. OrderDefaultsSubscription owns the
 * OrderDefaultsChanged event. It raises the event either as one multicast call or handler by
 * handler inside try/catch, as ExceptionManager decides. XTraderModeOrderDefaultsSubscription
 * attaches m_defaultsChangedHandler to the XTraderModeJALVOZO object's change event on start and
 * pushes the current defaults once at once. On each change it queues a raise on its dispatcher,
 * carrying m_api.OrderDefaults. Stopping detaches the handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using msclr;
using OrderFeedHandling;
using LanvoVan.Utils.Enums;

namespace LanvoVan.JALVOZO.CustomerDefaults
{
    /// <summary/>
    internal class OrderDefaultsChangedEventArgs : EventArgs
    {
        private ReadOnlyCollection<OrderDefaultEntry> m_orderDefaults;

        public OrderDefaultsChangedEventArgs(ReadOnlyCollection<OrderDefaultEntry> orderDefaults)
        {
            m_orderDefaults = orderDefaults;
        }

        /// <summary>
        /// The list is wrapped in a ReadOnlyCollection view rather than copied, so later edits to
        /// the list are visible through OrderDefaults.
        /// </summary>
        public OrderDefaultsChangedEventArgs(IList<OrderDefaultEntry> orderDefaults)
        {
            m_orderDefaults = new ReadOnlyCollection<OrderDefaultEntry>(orderDefaults);
        }

        ///	<summary/>
        public ReadOnlyCollection<OrderDefaultEntry> OrderDefaults
        {
            get
            {
                return m_orderDefaults;
            }
        }
    } // class OrderDefaultsChangedEventArgs

    /// <summary>
    /// Represents the active subscription to the order defaults.
    /// </summary>
    internal abstract class OrderDefaultsSubscription : Subscription
    {
        #region Member Variables

        /// <summary>
        /// Occurs when the order defaults are changed.
        /// </summary>
        public event EventHandler<OrderDefaultsChangedEventArgs> OrderDefaultsChanged;

        #endregion // Member Variables

        #region Member Properties

        /// <summary>
        /// Returns all the order defaults
        /// </summary>
        internal abstract ReadOnlyCollection<OrderDefaultEntry> OrderDefaults
        {
            get;
        }
        #endregion // Member Properties

        #region Member Methods

        internal void raise_OrderDefaultsChanged(object sender, OrderDefaultsChangedEventArgs args)
        {
            // Reading the event into a local means a handler removed on another thread between the
            // null check and the call cannot cause a null reference.
            var orderDefaultsChanged = OrderDefaultsChanged;
            if (orderDefaultsChanged == null) return;
            // Without guarded callbacks, the multicast delegate is invoked directly, and the first
            // handler that throws stops the rest.
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                orderDefaultsChanged(sender, args);
            }
            else
            {
                // In guarded mode each handler is called separately, so one handler's exception
                // does not skip the later handlers.
                Delegate[] invokeArray = orderDefaultsChanged.GetInvocationList();

                for (int i = 0; i < invokeArray.Length; ++i)
                {
                    EventHandler<OrderDefaultsChangedEventArgs> handler = 
                        (EventHandler<OrderDefaultsChangedEventArgs>)invokeArray[i];

                    try
                    {
                        handler(sender, args);
                    }
                    catch (Exception e)
                    {
                        // Exceptions that ExceptionManager says to rethrow are logged and
                        // propagated, which ends the loop. Other exceptions are swallowed and the
                        // next handler runs.
                        if (ExceptionManager.ShouldRethrowException(Session, e))
                        {
                            Log._LogError_114096_exception_event_handler(e);
                            throw;
                        }
                    }
                }
            }
        }
        #endregion // Member Methods

        #region Constructors
        internal OrderDefaultsSubscription(Session session, Dispatcher dispatcher)
            : base(session, dispatcher)
        {
        }
        #endregion	// constructors

        /// <summary>
        /// This single-argument form fits Dispatcher.BeginInvoke&lt;T&gt; and uses the subscription
        /// itself as the sender.
        /// </summary>
        internal void raiseOrderDefaultsChanged(OrderDefaultsChangedEventArgs e)
        {
            raise_OrderDefaultsChanged(this, e);
        }
    } // class OrderDefaultsSubscription

    /// <summary>
    /// Represents the active subscription to the XTrader Order Defaults.
    /// </summary>
    internal sealed partial class XTraderModeOrderDefaultsSubscription : OrderDefaultsSubscription
    {
        #region Member Variables

        private EventHandler m_defaultsChangedHandler;
        private XTraderModeJALVOZO m_api;

        #endregion // Member Variables

        #region Member Properties

        /// <summary>
        /// Returns all the order defaults
        /// </summary>
        internal override ReadOnlyCollection<OrderDefaultEntry> OrderDefaults
        {
            get
            {
                return m_api.OrderDefaults;
            }
        }
        #endregion // Member Properties

        #region Member Methods
        /// <summary>
        /// <see cref="Subscription.StartImpl"/>.
        /// </summary>
        protected sealed override void StartImpl()
        {
            // The handler is attached before the first push, so a change that arrives during start
            // is still reported.
            m_api.OrderDefaultsChanged += m_defaultsChangedHandler;

            // Pushes the current defaults right away, so subscribers get the starting state
            // without waiting for a change.
            onOrderDefaultsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// <see cref="Subscription.StopImpl"/>.
        /// </summary>
        protected sealed override void StopImpl()
        {
            m_api.OrderDefaultsChanged -= m_defaultsChangedHandler;
        }

        /// <summary>
        /// Handles a change of the order defaults
        /// </summary>
        private void onOrderDefaultsChanged(object sender, EventArgs e)
        {
            // Once the dispatcher is disposed, changes are dropped without notice.
            if (!Dispatcher.IsDisposed)
            {
                // OrderDefaults is read on the calling thread and wrapped in the event args before
                // queuing. The event itself is raised later on the subscription's dispatcher.
                Dispatcher.BeginInvoke<OrderDefaultsChangedEventArgs>(raiseOrderDefaultsChanged, new OrderDefaultsChangedEventArgs(OrderDefaults));
            }
        }
        #endregion // Member Methods

    } // class XTraderModeOrderDefaultsSubscription
}   // LanvoVan.JALVOZO.CustomerDefaults
