using System;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LanvoVan.Logging;
using LanvoVan.JALVOZO.Autospreader;
using LanvoVan.JALVOZO.CustomerDefaults;
using LanvoVan.Utils.Enums;
using LanvoVan.JALVOZO.Risk;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// <para>Sessions can represent one or more of the following providers: <see cref="SessionOrderRouting"/>,
    /// <see cref="SessionMarketData"/>, or <see cref="SessionRT"/>.
    ///
    /// Sessions can be created by using either <see cref="TTAPI.TTAPI.CreateSession(SessionSettings)"/> or
    /// <see cref="TTAPI.TTAPI.CreateSessions(SessionSettings, UInt32, Session[])"/> without,
    /// or by connecting to a data source using one of the TTAPI
    /// <see cref="TTAPI.ConnectDataSource(DataSource, object)"/> methods.</para>
    ///
    /// <para>When a session is created, an internal <seealso cref="Dispatcher"/> is created. In order
    /// to subscribe for callbacks to Session, TTAPI or Dispatcher related events or receive a Session
    /// status update, at least one active Dispatcher must be created and running in the client's thread.
    /// See the <see cref="Dispatcher"/> class for more information.</para>
    ///
    /// <para>This class also has properties SyntheticSiteOrderKey, SyntheticSenderCompID, SyntheticSenderSubID,
    /// SyntheticSenderLocationID, SyntheticOnBehalfOfCompID, SyntheticDeliverToCompID, SyntheticSessionQualifier,
    /// SyntheticSenderCountryCode, SyntheticSenderRegionCode, that are used to define the order fields of the
    /// orders being sent through TTAPI. The properties define the order field defaults when sending an order
    /// with <see cref="OrderProfileBase.SyntheticOrderFields"/> as an argument and when properties are not overwritten.</para>
    ///
    /// <para><example>For example:
    /// <code language="c#">
    /// false, filter => filter.ProductKey.Index == &quot;ES&quot;, session => {
    ///     OrderProfile orderProfile = new OrderProfile(session);
    ///     orderProfile.DisposeAfterCallback = false;
    ///     orderProfile.InstrumentKey = session.MarketCatalog.Instruments.Single().Key;
    ///
    ///     Debug.Print(&quot;subscribed for order profile: &quot; + orderProfile);
    ///     orderProfile.Subscribe();
    ///
    ///     // Override session watermark default, so only this order uses watermark &quot;CUSTOM_WATERMARK&quot;
    ///     var syntheticOrderFields = orderProfile.SyntheticOrderFields;
    ///     syntheticOrderFields.OnBehalfOfCompID = &quot;CUSTOM_WATERMARK&quot;;
    ///
    ///     // The order message will contain/use watermark &quot;CUSTOM_WATERMARK&quot; in the tag OnBehalfOfCompID
    ///     orderProfile.SendOrder(syntheticOrderFields);
    ///     Debug.Print(&quot;order profile sent: &quot; + orderProfile);
    /// });
    /// </code></example></para>
    /// <para>It should also be noted that actual order fields of a <see cref="OrderProfileBase.SyntheticOrderFields"/>
    /// may change after an order is sent depending upon which risk cuts and transformations occur on the order.</para>
    /// <seealso cref="TTAPI"/>
    /// <seealso cref="SessionMarketData"/>
    /// <seealso cref="SessionOrderRouting"/>
    /// <seealso cref="SessionRT"/>
    /// </summary>
    public abstract partial class Session : IDisposable
    {
        #region Private and protected member variables
        private DisposableObjectTracker m_DisposableObjectTracker;

        private EventHandler<GatewayLoginUpdatedEventArgs> GatewayLoginsUpdated_handlers;
        private readonly HashSet<EventHandler<GatewayLoginUpdatedEventArgs>> GatewayLoginsUpdated_pending_async_handlers =
            new HashSet<EventHandler<GatewayLoginUpdatedEventArgs>>();
        private EventHandler<CurrencyUpdatedEventArgs> CurrencyUpdated_handlers;
        private EventHandler<AdminMessageEventArgs> AdminMessage_handlers;
        private EventHandler CustomerDefaultsChanged_handlers;
        private EventHandler<BeforeSendOrderEventArgs> BeforeSendOrder_handlers;
        private EventHandler<AfterSendOrderEventArgs> AfterSendOrder_handlers;
        private EventHandler<PermissionedConnectionsAddedEventArgs> PermissionedConnectionsAdded_handlers;
        private EventHandler<AuditTrailMessageEventArgs> AuditTrailMessage_handlers;

        internal JALVOZO m_api;
        internal readonly Marshal m_marshal;

        protected int m_sessionID;
        /// <summary>
        /// Native pointer to <see cref="string"/>.
        /// </summary>
        protected unsafe sbyte* m_pSyntheticSiteOrderKey;
        /// <summary>
        /// Every profile passed to SendOrder adds one to this count, including profiles whose send
        /// is later cancelled or fails.
        /// </summary>
        protected int m_sendOrderCount;
        protected String m_SyntheticSiteOrderKey;
        /// <summary>
        /// This count is kept per thread. Every thread starts at zero, and the increments in
        /// SendOrder only count sends made on the current thread.
        /// </summary>
        [ThreadStatic]
        protected static Int32 s_tlsSendOrderCount = 0;

        // Protects m_ordersSubscriptions.
        private readonly System.Threading.ReaderWriterLockSlim m_ordersSubscriptionsLock =
            new System.Threading.ReaderWriterLockSlim();
        private List<OrdersSubscription> m_ordersSubscriptions = new List<OrdersSubscription>();

        /// <summary>
        /// This is volatile because limit updates write it from one thread while order paths read
        /// it from others.
        /// </summary>
        private volatile Boolean m_IsUserAllowedToTrade = false;

        // Protects m_readyGateways
        private readonly System.Threading.ReaderWriterLockSlim m_readyGatewaysLock =
            new System.Threading.ReaderWriterLockSlim();
        private readonly HashSet<FeedConnectionKey> m_readyGateways =
            new HashSet<FeedConnectionKey>();

        private MarketCatalog m_MarketCatalog;
        private Dispatcher m_DefaultDispatcher;
        private Boolean m_SkipCheckingIfInstrumentIsAvailableOnGivenOrderFeed = true;
        private Boolean sendRiskApproveMessages = false;

        /// <summary>
        /// Native pointer to <see cref="string"/>.
        /// </summary>
        private unsafe sbyte* m_pSyntheticSenderCountryCode;
        /// <summary>
        /// Native pointer to <see cref="string"/>.
        /// </summary>
        private unsafe sbyte* m_pSyntheticSenderRegionCode;

        private object m_OrderFieldsLock = new object();

        private unsafe EnvironmentNativeObserver* m_pEnvironmentObserver;
        private RiskManager m_RiskManager;

        private readonly ConcurrentDictionary<String, Object> m_InternalUserData = new ConcurrentDictionary<String, Object>();

        /// <summary>
        /// This list is shared by every call as the "no failures" result. Code that returns it must
        /// never add to it; sendAutospreaderOrders replaces it, checked by reference, before its
        /// first Add.
        /// </summary>
        private static readonly List<OrderProfileBase> s_emptyOrderProfileList = new List<OrderProfileBase>(0);
        #endregion

        #region Session Abstract Properties
        /// <summary>
        /// <para>Gets the user name.</para>
        /// </summary>
        public abstract string UserName { get; }

        /// <summary>
        /// <para>Gets the customer defaults.</para>
        /// </summary>
        internal abstract ReadOnlyCollection<CustomerDefaultEntry> CustomerDefaults { get; }

        /// <summary>
        /// <para>Returns a <see cref="IDictionary{TKey,TValue}"/> of <see cref="PermissionedConnection"/>.
        /// The key of the <see cref="IDictionary{TKey,TValue}"/> is <see cref="InternalFeedConnectionKey"/>.</para>
        /// </summary>
        internal abstract IDictionary<InternalFeedConnectionKey, PermissionedConnection> PermissionedConnections { get; }

        /// <summary>
        /// <para>Adds the given internal feed key to the permissioned connections.</para>
        /// </summary>
        /// <param name="internalFeedConnection"></param>
        internal abstract void AddPermissionedConnection(InternalFeedConnectionKey internalFeedConnection);
        #endregion

        #region Events
        /// <summary>
        /// <para>This event occurs when the risk accounts are changed. Subscribers will need
        /// to query Session.RiskManager.RiskAccounts to get the new collection risk accounts.</para>
        /// </summary>
        public event EventHandler RiskAccountsChanged;

        /// <summary>
        /// <para>Occurs when there is a change in the end user account information.</para>
        /// </summary>
        public event EventHandler UserInfoChanged;
        #endregion

        /// <summary>
        /// Adds a given disposable object to the list of disposable objects.
        /// </summary>
        /// <param name="object">The disposable object</param>
        internal void AddDisposableObject(IDisposable @object)
        {
            m_DisposableObjectTracker.Add(@object);
        }

        /// <summary>
        /// Removes a given disposable object from the list of disposable objects.
        /// </summary>
        /// <param name="object">The disposable object</param>
        internal void RemoveDisposableObject(IDisposable @object)
        {
            m_DisposableObjectTracker.Remove(@object);
        }

        /// <summary>
        /// <para>Returns a reference to the instance of <see cref="TTAPI.TTAPI"/> that raised the event.</para>
        /// </summary>
        public JALVOZO TTAPI { get { return m_api; } }

        /// <summary>
        /// <para>Gets a reference to this session's dispatcher instance.</para>
        /// </summary>
        public Dispatcher DefaultDispatcher { get { return m_DefaultDispatcher; } }

        /// <summary>
        /// <para>Gets a reference to the session's MarketCatalog instance.</para>
        /// </summary>
        /// <returns>
        /// Returns a reference to the session's MarketCatalog instance if successful otherwise returns null.
        /// </returns>
        public virtual MarketCatalog MarketCatalog
        {
            get
            {
                return m_MarketCatalog;
            }
        }

        /// <summary>
        /// <para>Gets a reference to the session's <see cref="RiskManager"/> instance.</para>
        /// </summary>
        public RiskManager RiskManager
        {
            get
            {
                return m_RiskManager;
            }
        }

        /// <summary>
        /// <para>Gets or sets the avoid crossing criteria.</para>
        /// </summary>
        public virtual AvoidCrossing AvoidCrossing
        {
            // The avoid-crossing property is available only outside MultiBroker. GetAvoidCrossing
            // is available only inside it, so each environment has exactly one way to read this
            // setting.
            get
            {
                if (m_api.IsMultiBroker)
                    throw new InvalidOperationException("Not allowed to use this property while in MultiBroker environment.");

                lock (m_OrderFieldsLock)
                    return m_api.AvoidCrossing;
            }
            internal set
            {
                lock (m_OrderFieldsLock)
                {
                    if (m_api.IsMultiBroker)
                        throw new InvalidOperationException("Not allowed to set this property while in MultiBroker environment.");

                    m_api.AvoidCrossing = value;
                }
            }
        }

        #region Event wrappers with try-catch
        /// <summary>
        /// All raise_ wrappers follow the same pattern. The handler field is copied once, so this
        /// raise uses one fixed invocation list. When the exception manager requests it, each
        /// handler is invoked separately, so that one throwing handler does not stop the rest. When
        /// ShouldRethrowException says so, the exception is logged and rethrown, and the remaining
        /// handlers are skipped.
        /// </summary>
        internal void raise_GatewayLoginsUpdated(object sender, GatewayLoginUpdatedEventArgs args)
        {
            if (GatewayLoginsUpdated_handlers != null)
            {
                EventHandler<GatewayLoginUpdatedEventArgs> handler = GatewayLoginsUpdated_handlers;
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    // Without try-catch mode, the multicast delegate is invoked directly. An
                    // exception from any handler then stops the later handlers and reaches the
                    // caller.
                    handler(sender, args);
                }
                else
                {
                    Delegate[] handlers = handler.GetInvocationList();
                    for (int i = 0; i < handlers.Length; ++i)
                    {
                        EventHandler<GatewayLoginUpdatedEventArgs> singleHandler =
                            (EventHandler<GatewayLoginUpdatedEventArgs>)handlers[i];
                        try
                        {
                            singleHandler(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <inheritdoc cref="Session.GatewayLoginsUpdated" path="/summary"/>
        /// </summary>
        /// <remarks>
        /// <inheritdoc cref="Session.GatewayLoginsUpdated" path="/remarks"/>
        /// </remarks>
        /// <param name="singleHandler">Handler to remove from the async handlers set.</param>
        /// <param name="snapshotGatewayLoginUpdated">Function to call if snapshot is necessary, to actually call the handler.</param>
        private void GatewayLoginsUpdated_EventSnapshotHelper(
            EventHandler<GatewayLoginUpdatedEventArgs> singleHandler,
            Action<EventHandler<GatewayLoginUpdatedEventArgs>> snapshotGatewayLoginUpdated)
        {
            // Check if a handler is still within the handlers chain or if it was removed in the meantime.
            // The calling thread may remove some event handlers.
            System.Threading.Monitor.Enter(GatewayLoginsUpdated_pending_async_handlers);
            // The pending set is guarded by its own monitor, because other threads may add or
            // remove handlers from it while this dispatcher callback runs.
            try
            {
                GatewayLoginsUpdated_pending_async_handlers.Remove(singleHandler);
            }
            finally
            {
                System.Threading.Monitor.Exit(GatewayLoginsUpdated_pending_async_handlers);
            }

            // The handler is taken out of the pending set before the chain is checked, so a
            // handler that is queued again from now on counts as a new request, not as this one.
            if (singleHandler != null)
            {
                EventHandler<GatewayLoginUpdatedEventArgs> handlersChain = GatewayLoginsUpdated_handlers;
                // The snapshot is delivered only if the handler is still subscribed. A handler
                // removed between queuing and this point gets nothing, and a null handler is only
                // taken out of the pending set.
                if (handlersChain != null &&
                    handlersChain.GetInvocationList().Contains(singleHandler))
                {
                    // If the handler wasn't removed then snapshot the event and invoke it. Otherwise, do nothing.
                    this.snapshotGatewayLoginUpdated(singleHandler);
                }
            }
        }


        internal void raise_CurrencyUpdated(object sender, CurrencyUpdatedEventArgs args)
        {
            if (CurrencyUpdated_handlers != null)
            {
                EventHandler<CurrencyUpdatedEventArgs> handler = CurrencyUpdated_handlers;
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    handler(sender, args);
                }
                else
                {
                    Delegate[] handlers = handler.GetInvocationList();
                    for (int i = 0; i < handlers.Length; ++i)
                    {
                        EventHandler<CurrencyUpdatedEventArgs> singleHandler =
                            (EventHandler<CurrencyUpdatedEventArgs>)handlers[i];
                        try
                        {
                            singleHandler(sender, args);
                        }
                        catch (Exception e)
                        {
                            // Unlike most wrappers here, this one passes null instead of the
                            // session to ShouldRethrowException.
                            if (ExceptionManager.ShouldRethrowException(null, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }


        internal void raise_AdminMessage(object sender, AdminMessageEventArgs args)
        {
            if (AdminMessage_handlers != null)
            {
                EventHandler<AdminMessageEventArgs> handler = AdminMessage_handlers;
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    handler(sender, args);
                }
                else
                {
                    Delegate[] handlers = handler.GetInvocationList();
                    for (int i = 0; i < handlers.Length; ++i)
                    {
                        EventHandler<AdminMessageEventArgs> singleHandler =
                            (EventHandler<AdminMessageEventArgs>)handlers[i];
                        try
                        {
                            singleHandler(sender, args);
                        }
                        catch (Exception e)
                        {
                            // Like the currency wrapper, this passes null rather than the session
                            // to ShouldRethrowException.
                            if (ExceptionManager.ShouldRethrowException(null, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// <inheritdoc cref="Session.GatewayLoginsUpdated" path="/summary"/>
        /// </summary>
        /// <remarks>
        /// <inheritdoc cref="Session.GatewayLoginsUpdated" path="/remarks"/>
        /// </remarks>
        /// <param name="handler">The <see cref="EventHandler{GatewayLoginUpdatedEventArgs}"/> of the event.</param>
        private void snapshotGatewayLoginUpdated(EventHandler<GatewayLoginUpdatedEventArgs> handler)
        {
            handler(this, new GatewayLoginUpdatedEventArgs());
        }

        private void OnGatewayLoginUpdated_handler(GatewayLoginUpdatedEventArgs e)
        {
            raise_GatewayLoginsUpdated(this, e);
        }

        internal void OnGatewayLoginUpdated(GatewayLoginUpdatedEventArgs e)
        {
            // Gateway login updates go through the default dispatcher, so subscribers are always
            // called on that dispatcher's thread.
            runOnDefaultDispatcher<GatewayLoginUpdatedEventArgs>(OnGatewayLoginUpdated_handler, e);
        }

        /// <summary>
        /// Unlike runOnDefaultDispatcher, this always queues, even when it is already on the
        /// dispatcher thread. Subscribers are never called synchronously from here.
        /// </summary>
        internal void RiskAccountsChangedHandle()
        {
            // Need to invoke the call back in the client's thread.
            // And not lose the thread-synchronization context.
            // Hence the use of BeginInvoke().
            m_DefaultDispatcher.BeginInvoke(FireRiskAccountsChangedEvent);
        }

        internal void UserInfoChangedHandle()
        {
            // Need to invoke the call back in the client's thread.
            // And not lose the thread-synchronization context.
            // Hence the use of BeginInvoke().
            m_DefaultDispatcher.BeginInvoke(FireUserInfoChangedEvent);
        }

        private void FireRiskAccountsChangedEvent()
        {
            RiskAccountsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void FireUserInfoChangedEvent()
        {
            UserInfoChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// <para>Gets about sets the synthetic sender country code. The default is %empty%.</para>
        /// <para>This setting can be overridden by an <see cref="OrderProfileBase.SyntheticOrderFields"/> instance
        /// available in an <see cref="OrderProfileBase"/> instance and assigned as a property of the
        /// order profile.</para>
        /// </summary>
        public unsafe string SyntheticSenderCountryCode
        {
            get
            {
                // A null native pointer gives an empty string, which is why the default reads as
                // empty. The pointer is read and replaced under m_OrderFieldsLock, the same lock
                // that guards the other order-field settings.
                lock (m_OrderFieldsLock)
                    return new string(m_pSyntheticSenderCountryCode);
            }
            set
            {
                // The setter replaces the pointer with a new native copy made by m_marshal. The
                // getter always builds a new managed string from that copy.
                lock (m_OrderFieldsLock)
                    m_pSyntheticSenderCountryCode = m_marshal.ToCString(value);
            }
        }

        /// <summary>
        /// <para>Gets about sets the synthetic sender region code. The default is %empty%.</para>
        /// <para>This setting can be overridden by an <see cref="OrderProfileBase.SyntheticOrderFields"/> instance
        /// available in an <see cref="OrderProfileBase"/> instance and assigned as a property of the
        /// order profile.</para>
        /// </summary>
        public unsafe string SyntheticSenderRegionCode
        {
            get
            {
                lock (m_OrderFieldsLock)
                    return new string(m_pSyntheticSenderRegionCode);
            }
            set
            {
                lock (m_OrderFieldsLock)
                    m_pSyntheticSenderRegionCode = m_marshal.ToCString(value);
            }
        }

        internal void raiseCustomerDefaultsChangedEvent()
        {
            raise_CustomerDefaultsChanged(this, EventArgs.Empty);
        }

        internal void raise_CustomerDefaultsChanged(object sender, EventArgs args)
        {
            if (CustomerDefaultsChanged_handlers != null)
            {
                EventHandler handler = CustomerDefaultsChanged_handlers;
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    handler(sender, args);
                }
                else
                {
                    Delegate[] handlers = handler.GetInvocationList();
                    for (int i = 0; i < handlers.Length; ++i)
                    {
                        EventHandler singleHandler = (EventHandler)handlers[i];
                        try
                        {
                            singleHandler(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        internal Boolean SkipCheckingIfInstrumentIsAvailableOnGivenOrderFeed
        {
            get { return m_SkipCheckingIfInstrumentIsAvailableOnGivenOrderFeed; }
            set { m_SkipCheckingIfInstrumentIsAvailableOnGivenOrderFeed = value; }
        }

        internal Boolean SendRiskApproveMessages
        {
            get { return sendRiskApproveMessages; }
            set { sendRiskApproveMessages = value; }
        }

        /// <summary>
        /// <para>Finds customer defaults.</para>
        /// </summary>
        /// <param name="instrumentKey"></param>
        /// <param name="customer"></param>
        /// <param name="exchangeId"></param>
        /// <param name="brokerId"></param>
        /// <param name="gmid"></param>
        /// <returns>Returns a customer default entry. This may be null if the matched customer defaults entry
        /// is selected.</returns>
        internal virtual CustomerDefaultEntry FindCustomerDefaults(
            InstrumentKey instrumentKey, String customer, Int32 exchangeId, UInt16 brokerId, Int32 gmid)
        {
            // The empty-key check runs before the virtual lookup, so every override gets a
            // non-empty key.
            if (InstrumentKey.IsEmpty(instrumentKey))
            {
                throw new ArgumentException("InstrumentKey cannot be empty");
            }

            // Customer names are upper-cased, so lookups ignore case in the input. Null and empty
            // names are passed on unchanged.
            if (!String.IsNullOrEmpty(customer))
            {
                customer = customer.ToUpper();
            }

            return findCustomerDefaults(instrumentKey, customer, exchangeId, brokerId, gmid);
        }

        internal virtual CustomerDefaultEntry FindCustomerDefaults(InstrumentKey instrumentKey, String customer, Int32 exchangeId, UInt16 brokerId)
        {
            if (InstrumentKey.IsEmpty(instrumentKey))
            {
                throw new ArgumentException("InstrumentKey cannot be empty");
            }

            if (!String.IsNullOrEmpty(customer))
            {
                customer = customer.ToUpper();
            }

            return findCustomerDefaults(instrumentKey, customer, exchangeId, brokerId);
        }

        /// <summary>
        /// Returns whether customer criteria data is available. The base implementation always returns true.
        /// </summary>
        /// <returns></returns>
        internal virtual bool HasCustomerCriteriaData()
        {
            return true;
        }

        /// <summary>
        /// Unlike TryLoadCustomerDefaults, this turns "no match" into a CustomerDefaultsException.
        /// Lookup errors have already been logged and turned into false by the Try form, so they
        /// also end up here as that exception.
        /// </summary>
        internal virtual void LoadCustomerDefaults(OrderProfileBase orderProfile, String customer, BrokerKey brokerKey, Int32 gmId)
        {
            // Check if matching customer defaults were found.
            if (!TryLoadCustomerDefaults(orderProfile, customer, brokerKey, gmId))
            {
                throw new CustomerDefaultsException("Could not find customer defaults");
            }
        }

        /// <summary>
        /// Returns false for a null profile, for no match, and for any exception from the lookup,
        /// including an empty instrument key or a session that does not support customer defaults.
        /// The profile is changed only when an entry is found.
        /// </summary>
        internal virtual bool TryLoadCustomerDefaults(OrderProfileBase orderProfile, String customer, BrokerKey brokerKey, Int32 gmId)
        {
            if (orderProfile == null)
            {
                return false;
            }

            CustomerDefaultEntry newCustomerDefaults = null;
            try
            {
                newCustomerDefaults =
                    FindCustomerDefaults(
                                         orderProfile.InstrumentKey,
                                         customer,
                                         (Int32)orderProfile.InstrumentDetails.GatewayKey,
                                         brokerKey.m_id,
                                         gmId);
            }
            catch (Exception e)
            {
                String message;
                if (e.Message != null)
                {
                    message = e.Message;
                }
                else
                {
                    message = "<unknown>";
                }
                Log._LogError_114092_customer_defaults_load_problem(
                             this, customer, orderProfile.InstrumentKey, orderProfile.InstrumentDetails.GatewayKey, brokerKey, message);
                // Set to null to EXPLICITLY not get the customer defaults
                newCustomerDefaults = null;
            }

            if (newCustomerDefaults != null)
            {
                orderProfile.SetCustomerDefaults(newCustomerDefaults);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The result is discarded. A missing template or a failed lookup is not an error for
        /// callers of this form.
        /// </summary>
        internal virtual void LoadOrderDefaults(OrderProfileBase orderProfile)
        {
            TryLoadOrderDefaults(orderProfile);
        }

        /// <summary>
        /// Order defaults depend on customer defaults being loaded first. Without a customer entry
        /// that has a non-empty OrderTemplate, this returns false and leaves the profile unchanged.
        /// </summary>
        internal virtual bool TryLoadOrderDefaults(OrderProfileBase orderProfile)
        {
            if (orderProfile != null &&
                orderProfile.m_cutomerDefaultEntry != null && !String.IsNullOrEmpty(orderProfile.m_cutomerDefaultEntry.OrderTemplate))
            {
                OrderDefaultEntry newOrderDefaults = null;
                try
                {
                    newOrderDefaults = FindOrderDefaults(
                                                         orderProfile.InstrumentKey,
                                                         orderProfile.m_cutomerDefaultEntry.OrderTemplate,
                                                         (Int32)orderProfile.InstrumentDetails.GatewayKey);
                }
                catch (Exception e)
                {
                    String message;
                    if (e.Message != null)
                    {
                        message = e.Message;
                    }
                    else
                    {
                        message = "<unknown>";
                    }
                    Log._LogError_114093_order_defaults_load_problem(
                                 this, orderProfile.m_cutomerDefaultEntry.OrderTemplate, orderProfile.InstrumentKey, orderProfile.InstrumentDetails.GatewayKey, message);
                    // Set to null to EXPLICITLY not get the order defaults
                    newOrderDefaults = null;
                }

                if (newOrderDefaults != null)
                {
                    orderProfile.SetOrderDefaults(newOrderDefaults);
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// <para>Finds order defaults.</para>
        /// </summary>
        /// <param name="instrumentKey"></param>
        /// <param name="templateName"></param>
        /// <param name="exchangeId"></param>
        /// <returns>Returns a order default entry. This may be null if the matched order defaults entry
        /// is selected.</returns>
        internal virtual OrderDefaultEntry FindOrderDefaults(
            InstrumentKey instrumentKey, String templateName, Int32 exchangeId)
        {
            if (InstrumentKey.IsEmpty(instrumentKey))
            {
                throw new ArgumentException("InstrumentKey cannot be empty");
            }

            // Template names are upper-cased the same way customer names are. Null and empty names
            // pass through.
            if (!String.IsNullOrEmpty(templateName))
            {
                templateName = templateName.ToUpper();
            }

            return findOrderDefaults(instrumentKey, templateName, exchangeId);
        }

        /// <summary>
        /// <para>Verifies if the given customer name is valid for the given gateway. </para>
        /// </summary>
        /// <param name="customerName"></param>
        /// <param name="feedConnectionKey"></param>
        /// <returns>Returns true if the given customer name is a valid customer default for the given
        /// product, otherwise returns false.</returns>
        internal virtual Boolean IsValidCustomerDefault(String customerName, FeedConnectionKey feedConnectionKey)
        {
            // Only the first entry whose Customer equals customerName decides the result. Any
            // mismatch after that breaks out of the loop and returns false, so later entries with
            // the same name are never looked at. The name comparison here is ordinal and
            // case-sensitive, unlike the FindCustomerDefaults lookups, which upper-case their
            // input.
            foreach (CustomerDefaultEntry customerDefaultEntry in CustomerDefaults)
            {
                if (customerDefaultEntry.Customer == customerName)
                {
                    if (!customerDefaultEntry.IsSelected)
                    {
                        break;
                    }

                    if (customerDefaultEntry.Broker.BrokerId != feedConnectionKey.BrokerKey.m_id)
                    {
                        break;
                    }

                    // A market set to "any" matches every gateway. Otherwise the entry's market
                    // key must equal the market key of the connection's gateway.
                    if (!customerDefaultEntry.Market.IsAny
                        && !(customerDefaultEntry.Market.Exchange.Value
                            == feedConnectionKey.GatewayKey.MarketKey))
                    {
                        break;
                    }

                    // A GMId of 0 or -1 on the entry matches any GmId on the connection. Any other
                    // value must equal the connection's GmId exactly.
                    if (customerDefaultEntry.GMId != 0 && customerDefaultEntry.GMId != -1
                        && customerDefaultEntry.GMId != feedConnectionKey.GmId)
                    {
                        break;
                    }

                    return true;
                }
            }

            return false;
        }

        internal void raise_BeforeSendOrder(object sender, BeforeSendOrderEventArgs args)
        {
            if (BeforeSendOrder_handlers != null)
            {
                EventHandler<BeforeSendOrderEventArgs> handler = BeforeSendOrder_handlers;
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    handler(sender, args);
                }
                else
                {
                    Delegate[] handlers = handler.GetInvocationList();
                    for (int i = 0; i < handlers.Length; ++i)
                    {
                        EventHandler<BeforeSendOrderEventArgs> singleHandler =
                            (EventHandler<BeforeSendOrderEventArgs>)handlers[i];
                        try
                        {
                            singleHandler(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        internal void raise_AfterSendOrder(object sender, AfterSendOrderEventArgs args)
        {
            if (AfterSendOrder_handlers != null)
            {
                EventHandler<AfterSendOrderEventArgs> handler = AfterSendOrder_handlers;
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    handler(sender, args);
                }
                else
                {
                    Delegate[] handlers = handler.GetInvocationList();
                    for (int i = 0; i < handlers.Length; ++i)
                    {
                        EventHandler<AfterSendOrderEventArgs> singleHandler =
                            (EventHandler<AfterSendOrderEventArgs>)handlers[i];
                        try
                        {
                            singleHandler(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        internal void raisePermissionedConnectionsAdded(PermissionedConnectionsAddedEventArgs e)
        {
            raise_PermissionedConnectionsAdded(this, e);
        }

        internal void raise_PermissionedConnectionsAdded(
            object sender,
            PermissionedConnectionsAddedEventArgs args)
        {
            if (PermissionedConnectionsAdded_handlers != null)
            {
                EventHandler<PermissionedConnectionsAddedEventArgs> handler =
                    PermissionedConnectionsAdded_handlers;
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    handler(sender, args);
                }
                else
                {
                    Delegate[] handlers = handler.GetInvocationList();
                    for (int i = 0; i < handlers.Length; ++i)
                    {
                        EventHandler<PermissionedConnectionsAddedEventArgs> singleHandler =
                            (EventHandler<PermissionedConnectionsAddedEventArgs>)handlers[i];
                        try
                        {
                            singleHandler(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        internal unsafe String SyntheticSiteOrderKey
        {
            get
            {
                return m_SyntheticSiteOrderKey;
            }
            // The managed string and its native copy are both set here. Any other write to
            // m_SyntheticSiteOrderKey would leave m_pSyntheticSiteOrderKey out of step.
            set
            {
                m_SyntheticSiteOrderKey = value;
                m_pSyntheticSiteOrderKey = m_marshal.ToCString(value);
            }
        }

        internal GatewayKey HostGatewayKey
        {
            get
            {
                return m_api.HostGatewayKey;
            }
        }

        internal FeedConnectionKey LocalConnectionKey
        {
            get
            {
                return m_api.LocalConnectionKey;
            }
        }

        internal InternalFeedConnectionKey LocalInternalPriceFeedConnectionKey
        {
            get
            {
                return m_api.LocalInternalPriceFeedConnectionKey;
            }
        }

        internal InternalFeedConnectionKey LocalInternalOrderFeedConnectionKey
        {
            get
            {
                return m_api.LocalInternalOrderFeedConnectionKey;
            }
        }

        /// <summary>
        /// Sends a batch. Each profile is counted and gets its order fields initialized before any
        /// notification, so the before-send handlers see filled-in fields. Standard and
        /// Autospreader profiles are split up and sent by separate paths. An empty sequence still
        /// raises both before and after notifications and returns true.
        /// </summary>
        internal virtual Boolean SendOrder(IEnumerable<OrderProfileBase> orderProfiles, ISendOrderBeforeAfterNotify owner, Boolean skipRiskManager, Boolean checkTradability, Boolean priceCheck, Boolean checkPriceTradable)
        {
            List<AutospreaderSyntheticOrderProfile> asOrderProfile = null;
            List<OrderProfileBase> standardOrderProfiles = new List<OrderProfileBase>(32);
            foreach (var orderProfile in orderProfiles)
            {
                m_sendOrderCount++;
                s_tlsSendOrderCount++;
                initializeOrderFields(orderProfile);
                // Autospreader profiles are cast to AutospreaderSyntheticOrderProfile here, so any
                // profile that reports IsAutospreaderSyntheticOrder must really be of that type.
                // The list is only allocated when the first such profile shows up.
                if (orderProfile.IsAutospreaderSyntheticOrder)
                {
                    AutospreaderSyntheticOrderProfile asProfile =
                        (AutospreaderSyntheticOrderProfile)orderProfile;
                    if (asOrderProfile == null)
                    {
                        asOrderProfile = new List<AutospreaderSyntheticOrderProfile>();
                    }
                    asOrderProfile.Add(asProfile);
                }
                else
                {
                    standardOrderProfiles.Add(orderProfile);
                }
            }

            var args = new BeforeSendOrderEventArgs(orderProfiles);

            // The owner is always notified before the public BeforeSendOrder subscribers, and both
            // get the same args. Either one can set Cancel.
            if (owner != null)
            {
                owner.BeforeSendOrder(args);
            }

            raise_BeforeSendOrder(this, args);

            // If the send is cancelled, nothing is sent, no after-send notification is raised and
            // no rejection is queued. The call then returns false even though nothing failed.
            if (args.Cancel)
            {
                return false;
            }

            IList<OrderProfileBase> failedAutospreaderOrders;
            IList<OrderProfileBase> failedStandardOrders;
            // Standard orders are always sent before Autospreader orders. When a group is empty,
            // the shared empty list stands in for its failures, so nothing is allocated.
            if (standardOrderProfiles.Count > 0)
            {
                failedStandardOrders = sendOrders(standardOrderProfiles, skipRiskManager, checkTradability, priceCheck, checkPriceTradable);
            }
            else
            {
                failedStandardOrders = s_emptyOrderProfileList;
            }

            if (asOrderProfile != null && asOrderProfile.Count > 0)
            {
                failedAutospreaderOrders = sendAutospreaderOrders(asOrderProfile);
            }
            else
            {
                failedAutospreaderOrders = s_emptyOrderProfileList;
            }

            // After-send notifications go out once every send has been attempted, whether or not
            // any of them failed. Rejections are queued only after that.
            var afterArgs = new AfterSendOrderEventArgs(orderProfiles);
            if (owner != null)
            {
                owner.AfterSendOrder(afterArgs);
            }

            raise_AfterSendOrder(this, afterArgs);

            fireAsyncOrderRejected(failedStandardOrders);
            fireAsyncOrderRejected(failedAutospreaderOrders);

            // The result is true only when neither group had a failure. With 2 standard failures
            // and 0 Autospreader failures, for example, it returns false, and both
            // fireAsyncOrderRejected calls still run, the second with an empty list.
            var result = (failedAutospreaderOrders.Count + failedStandardOrders.Count) == 0;
            // As in sendAutospreaderOrders, this keeps the profiles reachable until all the native
            // sends and notifications above have finished.
            System.GC.KeepAlive(orderProfiles);
            return result;
        }

        internal Boolean SendOrder(IEnumerable<OrderProfileBase> orderProfiles, ISendOrderBeforeAfterNotify owner)
        {
            return SendOrder(orderProfiles, owner, false, true, true, true);
        }

        /// <summary>
        /// This is the single-order form of the batch flow. The counters and field initialization
        /// come first, then before-notifications, the send, and after-notifications. A rejection is
        /// queued only when the send fails.
        /// </summary>
        internal virtual Boolean SendOrder(OrderProfileBase orderProfile, ISendOrderBeforeAfterNotify owner, Boolean skipRiskManager, Boolean checkTradability, Boolean priceCheck, Boolean checkPriceTradable)
        {
            m_sendOrderCount++;
            s_tlsSendOrderCount++;

            initializeOrderFields(orderProfile);

            Boolean result;

            var args = new BeforeSendOrderEventArgs(new[] { orderProfile });

            if (owner != null)
            {
                owner.BeforeSendOrder(args);
            }

            raise_BeforeSendOrder(this, args);

            if (args.Cancel)
            {
                return false;
            }

            if (orderProfile.IsAutospreaderSyntheticOrder)
            {
                var asOrderProfile = (AutospreaderSyntheticOrderProfile)orderProfile;
                // For an Autospreader order, only ASReturnCodes.Success counts as sent. Every
                // other code gives false, and the reason is already recorded in RoutingStatus.
                result = sendSingleAutospreaderOrder(asOrderProfile) == ASReturnCodes.Success;
            }
            else
            {
                result = sendSingleOrder(orderProfile, skipRiskManager, checkTradability, priceCheck, checkPriceTradable);
            }

            var afterArgs = new AfterSendOrderEventArgs(new[] { orderProfile });

            if (owner != null)
            {
                owner.AfterSendOrder(afterArgs);
            }

            raise_AfterSendOrder(this, afterArgs);

            // The rejection is queued after AfterSendOrder has been raised, so subscribers get the
            // event from their dispatcher only after the synchronous notifications.
            if (!result)
            {
                fireAsyncOrderRejected(orderProfile);
            }

            // This keeps the profile reachable until the native send and every notification have
            // completed.
            System.GC.KeepAlive(orderProfile);
            return result;
        }

        /// <summary>
        /// <para>Attempts to send an order and notifies order session of send order event. If risk acceptance is
        /// enabled, the order will be sent only after risk acceptance is granted from the session.</para>
        /// </summary>
        /// <param name="orderProfile">The order information.</param>
        /// <param name="owner">A send order event subscriber.</param>
        /// <returns>Returns true if order is sent otherwise false</returns>
        internal Boolean SendOrder(OrderProfileBase orderProfile, ISendOrderBeforeAfterNotify owner)
        {
            return SendOrder(orderProfile, owner, false, true, true, true);
        }

        internal Boolean SendOrder(OrderProfileBase orderProfile, Boolean skipRiskManager,
                                   Boolean checkTradability, Boolean priceCheck, Boolean checkPriceTradable)
        {
            return SendOrder(orderProfile, null, skipRiskManager, checkTradability, priceCheck, checkPriceTradable);
        }

        internal Boolean SendOrder(IEnumerable<OrderProfileBase> orderProfiles, Boolean skipRiskManager,
                                   Boolean checkTradability, Boolean priceCheck, Boolean checkPriceTradable)
        {
            return SendOrder(orderProfiles, null, skipRiskManager, checkTradability, priceCheck, checkPriceTradable);
        }

        /// <summary>
        /// <para>Attempts to send an order and notifies order session of send order event.
        /// Similar to above form except priceCheck and checkPriceTradable are defaulted
        /// to true.</para>
        /// </summary>
        /// <param name="orderProfile">The order information.</param>
        /// <param name="skipRiskManager">if set to true [skip risk manager].</param>
        /// <param name="checkTradability">if set to true [check tradability].</param>
        /// <returns>
        /// Returns true if order is sent otherwise false
        /// </returns>
        internal Boolean SendOrder(OrderProfileBase orderProfile, Boolean skipRiskManager, Boolean checkTradability)
        {
            return SendOrder(orderProfile, null, skipRiskManager, checkTradability, true, true);
        }

        /// <summary>
        /// <para>Attempts to send orders and notifies order session of send order event.
        /// Similar to above form except priceCheck and checkPriceTradable are defaulted
        /// to true.</para>
        /// </summary>
        /// <param name="orderProfiles">The order information.</param>
        /// <param name="skipRiskManager">if set to true [skip risk manager].</param>
        /// <param name="checkTradability">if set to true [check tradability].</param>
        /// <returns>
        /// Returns true if orders are sent otherwise false
        /// </returns>
        internal Boolean SendOrder(IEnumerable<OrderProfileBase> orderProfiles, Boolean skipRiskManager, Boolean checkTradability)
        {
            return SendOrder(orderProfiles, null, skipRiskManager, checkTradability, true, true);
        }

        /// <summary>
        /// <para>Attempts to send orders and notifies session of send order event.</para>
        /// </summary>
        /// <param name="orderProfiles">The order information.</param>
        /// <returns>Returns true if all orders are sent successfully otherwise false.</returns>
        public Boolean SendOrder(IEnumerable<OrderProfileBase> orderProfiles)
        {
            return SendOrder(orderProfiles, null, false, true, true, true);
        }

        /// <summary>
        /// <para>Attempts to send an order and notifies order session of send order event.
        /// Similar to above form except priceCheck and checkPriceTradable are defaulted
        /// to true.</para>
        /// </summary>
        /// <param name="orderProfile">The order information.</param>
        /// <returns>
        /// Returns true if order is sent otherwise false
        /// </returns>
        public Boolean SendOrder(OrderProfileBase orderProfile)
        {
            return SendOrder(orderProfile, null, false, true, true, true);
        }

        /// <summary>
        /// <para>Gets the avoid crossing criteria by broker.</para>
        /// </summary>
        /// <returns>The avoid crossing dictionary where the key is the broker id and value is the avoid crossing
        /// criteria</returns>
        public Dictionary<BrokerKey, AvoidCrossing> GetAvoidCrossing()
        {
            // Per-broker avoid crossing exists only in a MultiBroker environment. Otherwise use
            // the AvoidCrossing property.
            if (!m_api.IsMultiBroker)
            {
                throw new InvalidOperationException("Cannot call this method while in Non-MultiBroker environment.");
            }

            return m_api.GetAvoidCrossing();
        }

        internal virtual FeedConnectionKey GetFeedKeyForSendingOrders(OrderProfileBase orderProfile)
        {
            // By default, orders go out on the profile's own feed connection. Derived sessions may
            // pick another one.
            return orderProfile.FeedConnectionKey;
        }

        internal virtual bool IsInternalSession()
        {
            return false;
        }

        internal virtual void UnsubscribeObservers()
        {
        }

        /// <summary>
        /// Broker permission is decided by the owning TTAPI instance, so every session of that
        /// instance gives the same answer for a broker.
        /// </summary>
        internal virtual Boolean IsBrokerAllowedToUseTTAPI(Int32 brokerId)
        {
            return m_api.IsBrokerAllowedToUseTTAPI(brokerId);
        }

        /// <summary>
        /// This returns false as soon as one leg's broker is not allowed. A spread with no legs
        /// passes.
        /// </summary>
        internal virtual Boolean AreBrokersOfSpreadLegsAllowedToUseTTAPI(SpreadDetails spreadDetails)
        {
            foreach (SpreadLegDetails legDetails in spreadDetails.Legs)
            {
                UInt16 brokerId = legDetails.FeedConnectionKey.BrokerKey.m_id;
                if (!IsBrokerAllowedToUseTTAPI(brokerId))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The base session denies this and gives no error message. Derived sessions that allow it
        /// must override.
        /// </summary>
        internal virtual Boolean IsUserAllowedToPublishSOD(String riskAccount,
                                                              out String errorMessage)
        {
            errorMessage = null;
            return false;
        }

        /// <summary>
        /// As with publishing SOD, the base session denies manual fills and gives no message.
        /// </summary>
        internal virtual Boolean IsUserAllowedToManualFill(
            String riskAccount, out String errorMessage)
        {
            errorMessage = null;
            return false;
        }

        internal virtual IList<OrderProfileBase> sendAutospreaderOrders(
            IList<AutospreaderSyntheticOrderProfile> orderProfiles)
        {
            // A null input list gives the shared empty list, which means no failures.
            var failedOrder = s_emptyOrderProfileList;
            if (orderProfiles != null)
            {
                var orderProfileCount = orderProfiles.Count;

                if (Log.ShouldLog(Severity.Debug, Log.LogCategory.Orders))
                {
                    Log._LogDebug_Orders_114161_session_send_batch_as(ToString(), orderProfileCount);
                }

                // Every profile is attempted even after an earlier one fails. Failures are
                // collected in their original order.
                for (var i = 0; i < orderProfileCount; ++i)
                {
                    AutospreaderSyntheticOrderProfile orderProfile = orderProfiles[i];
                    var res = sendSingleAutospreaderOrder(orderProfile);
                    if (res != ASReturnCodes.Success)
                    {
                        // The shared empty list is swapped for a new list on the first failure, so
                        // the static instance is never changed.
                        if (object.ReferenceEquals(failedOrder, s_emptyOrderProfileList))
                        {
                            failedOrder = new List<OrderProfileBase>();
                        }
                        failedOrder.Add(orderProfile);
                    }
                }
                // Keep orderProfiles alive since it holds the native context see OrderProfileBase::m_context.
                System.GC.KeepAlive(orderProfiles);
            }
            return failedOrder;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first one that fails stops the send. Each failure
        /// writes its reason to RoutingStatus and returns UnknownError, without contacting the
        /// Autospreader manager. A missing SpreadDetails has to be caught first, because the broker
        /// check below walks its legs.
        /// </summary>
        internal virtual unsafe ASReturnCodes sendSingleAutospreaderOrder(AutospreaderSyntheticOrderProfile asOrderProfile)
        {
            if (Log.ShouldLog(Severity.Debug, Log.LogCategory.Orders))
            {
                Log._LogDebug_Orders_114160_session_send_single_as_order(ToString(), asOrderProfile.ToStringInCoreLogFormat());
            }
            if (asOrderProfile.SpreadDetails == null)
            {
                asOrderProfile.RoutingStatus.SetError("SpreadDetails not found.");
                return ASReturnCodes.UnknownError;
            }
            // Do NOT send orders if the user is force logged off via the Hub.
            if (m_api.SOLMEDEXHubAPI != null && m_api.SOLMEDEXHubAPI.IsUserForceLogOff())
            {
                asOrderProfile.RoutingStatus.SetError("Not allowed to Trade.");
                return ASReturnCodes.UnknownError;
            }

            // Edge case for OBO.
            if (asOrderProfile.HasCustomerDefaultOBO())
            {
                asOrderProfile.RoutingStatus.SetError("Not allowed to send an order with a customer default that has 'On Behalf Of'.");
                return ASReturnCodes.UnknownError;
            }

            // Snipe orders go out only when the gateway setting for the order's own gateway
            // enables the broker snipe feature.
            if (asOrderProfile.SyntheticOrderModifier == SyntheticOrderModifier.Snipe)
            {
                if (!GatewayUserConfig.getUintSetting(m_api.m_pGatewayUserConfig, asOrderProfile.FeedConnectionKey.GatewayKey.m_id, CAutospreaderEngine.ASFeatureEnum.ASFeatureEnum_BrokerSnipe))
                {
                    asOrderProfile.RoutingStatus.SetError(
                        "Sending Autospreader Snipe order is not supported. Order was not sent.");
                    return ASReturnCodes.UnknownError;
                }
            }

            // In a MultiBroker environment, the broker of every spread leg is checked and the
            // user-level hub check is skipped. Otherwise only the user is checked, and that check
            // passes when there is no hub API.
            if (m_api.IsMultiBroker)
            {
                if (!AreBrokersOfSpreadLegsAllowedToUseTTAPI(asOrderProfile.SpreadDetails))
                {
                    asOrderProfile.RoutingStatus.SetError(
                        "Selected Broker not allowed to trade via TTAPI.");
                    return ASReturnCodes.UnknownError;
                }
            }
            else
            {
                if (m_api.SOLMEDEXHubAPI != null && !m_api.SOLMEDEXHubAPI.IsUserAllowedToUseTTAPI())
                {
                    asOrderProfile.RoutingStatus.SetError(
                        "User not allowed to trade via TTAPI.");
                    return ASReturnCodes.UnknownError;
                }
            }

            // The manager's return code becomes the routing status, so callers can read the
            // failure reason from the profile itself.
            var result = m_api.AutospreaderManager.SendOrder(asOrderProfile);
            if (result != ASReturnCodes.Success)
            {
                asOrderProfile.RoutingStatus.SetError(result.ToString());
            }
            else
            {
                asOrderProfile.RoutingStatus.SetSuccess();
            }
            return result;
        }

        /// <summary>
        /// <para>Call this when an order send attempt fails.
        /// Queues the dispatch of an OrdersSubscription::OrderRejected event
        /// in the client's thread by calling its Dispatcher.</para>
        /// </summary>
        /// <param name="e">A OrderRejectedEventArgs instance</param>
        internal void fireAsyncOrderRejected(OrderRejectedEventArgs e)
        {
            // The subscription list is copied under the read lock, so the dispatcher calls below
            // run without holding it. A subscription added after the copy misses this rejection,
            // and one removed after it can still be skipped through IsSubscribed.
            List<OrdersSubscription> ordersSubscriptions = null;
            m_ordersSubscriptionsLock.EnterReadLock();
            try
            {
                ordersSubscriptions = new List<OrdersSubscription>(m_ordersSubscriptions);
            }
            finally
            {
                m_ordersSubscriptionsLock.ExitReadLock();
            }
            for (var i = 0; i < ordersSubscriptions.Count; ++i)
            {
                var sub = ordersSubscriptions[i];
                if (sub.IsSubscribed)
                {
                    var dispatcher = sub.Dispatcher;
                    // Subscriptions without a dispatcher, or whose dispatcher has been disposed,
                    // are skipped without notice. The event is queued and never invoked inline.
                    if (dispatcher != null && !dispatcher.IsDisposed)
                    {
                        dispatcher.BeginInvoke<OrderRejectedEventArgs>(sub.OnOrderRejected, e);
                    }
                }
            }
        }

        /// <summary>
        /// <para>An alternative fireAsyncOrderRejected for a batch of orders. Used by
        /// SendOrder for edge-cases involving different failure conditions where we want
        /// to update all OrderSubscription objects with a bundle of error messages and at
        /// same time do so asynchronous to the client's thread ran by the intern OrderSubscription
        /// object of the session.</para>
        /// </summary>
        /// <param name="failedOrders">Failed orders.</param>
        internal void fireAsyncOrderRejected(IList<OrderProfileBase> failedOrders)
        {
            // Builds one list of rejection args for the batch and queues that same list instance
            // to every live subscription. An empty batch queues nothing and never takes the lock.
            List<OrdersSubscription> ordersSubscriptions = null;

            var orderCounter = failedOrders.Count;
            if (orderCounter > 0)
            {
                var orderRejectedEventArgsList = new List<OrderRejectedEventArgs>(orderCounter);
                for (var j = 0; j < orderCounter; ++j)
                {
                    orderRejectedEventArgsList.Add(failedOrders[j].createOrderRejectedEventArgs());
                }

                m_ordersSubscriptionsLock.EnterReadLock();
                try
                {
                    ordersSubscriptions = new List<OrdersSubscription>(m_ordersSubscriptions);
                }
                finally
                {
                    m_ordersSubscriptionsLock.ExitReadLock();
                }

                for (var j = 0; j < ordersSubscriptions.Count; ++j)
                {
                    var sub = ordersSubscriptions[j];
                    if (sub.IsSubscribed)
                    {
                        var dispatcher = sub.Dispatcher;
                        if (dispatcher != null && !dispatcher.IsDisposed)
                        {
                            dispatcher.BeginInvoke<IList<OrderRejectedEventArgs>>(sub.OnOrderRejected, orderRejectedEventArgsList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <para>Queues the dispatch of an OrderRejected event for a single failed order.</para>
        /// </summary>
        /// <param name="failedOrder">Failed order.</param>
        internal void fireAsyncOrderRejected(OrderProfileBase failedOrder)
        {
            // The rejection args are built on the calling thread when this is called, not later on
            // the dispatcher thread.
            fireAsyncOrderRejected(failedOrder.createOrderRejectedEventArgs());
        }

        /// <summary>
        /// Writers take the write lock so that the snapshot copies made in fireAsyncOrderRejected
        /// never see a list that is halfway through changing.
        /// </summary>
        internal void addToOrdersSubscriptionsList(OrdersSubscription subscription)
        {
            m_ordersSubscriptionsLock.EnterWriteLock();
            try
            {
                m_ordersSubscriptions.Add(subscription);
            }
            finally
            {
                m_ordersSubscriptionsLock.ExitWriteLock();
            }
        }

        internal void removeFromOrdersSubscriptionsList(OrdersSubscription subscription)
        {
            m_ordersSubscriptionsLock.EnterWriteLock();
            try
            {
                m_ordersSubscriptions.Remove(subscription);
            }
            finally
            {
                m_ordersSubscriptionsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// When called from another thread, this queues itself on the default dispatcher and
        /// returns, so the currency event is always raised on the dispatcher thread. The Currency
        /// object is built there too.
        /// </summary>
        internal void OnCurrencyTable(string currency)
        {
            if (!m_DefaultDispatcher.CheckAccess())
            {
                Action<string> action = OnCurrencyTable;
                m_DefaultDispatcher.BeginInvoke(action, currency);
            }
            else
            {
                var currencyObject = new Currency(currency);
                var eventArgs = new CurrencyUpdatedEventArgs(currencyObject);
                raise_CurrencyUpdated(this, eventArgs);
            }
        }

        /// <summary>
        /// <para>Received admin message.</para>
        /// </summary>
        /// <param name="message"></param>
        internal void OnUserComm(string message)
        {
            // This re-posts to the default dispatcher the same way OnCurrencyTable does, so admin
            // messages always reach handlers on the dispatcher thread.
            if (!m_DefaultDispatcher.CheckAccess())
            {
                Action<string> action = OnUserComm;
                m_DefaultDispatcher.BeginInvoke(action, message);
            }
            else
            {
                var eventArgs = new AdminMessageEventArgs(message);
                raise_AdminMessage(this, eventArgs);
            }
        }

        internal virtual Boolean getAvoidCrossingByBroker(Int32 brokerId, ref AvoidCrossing avoidCrossing)
        {
            return m_api.GetAvoidCrossingByBroker(brokerId, ref avoidCrossing);
        }

        /// <summary>
        /// <para>Invokes an action in the defaultDispatcher.</para>
        /// </summary>
        /// <param name="action"></param>
        internal void runOnDefaultDispatcher(Action action)
        {
            // Once the default dispatcher is disposed, the action is dropped without notice. On
            // the dispatcher's own thread it runs synchronously, and from any other thread it is
            // queued.
            if (!m_DefaultDispatcher.IsDisposed)
            {
                if (m_DefaultDispatcher.CheckAccess())
                {
                    action();
                }
                else
                {
                    m_DefaultDispatcher.BeginInvoke(action);
                }
            }
        }

        /// <summary>
        /// <para>Invokes an action in the defaultDispatcher.</para>
        /// </summary>
        /// <param name="action"></param>
        /// <param name="args"></param>
        internal void runOnDefaultDispatcher<T>(Action<T> action, T args)
        {
            if (!m_DefaultDispatcher.IsDisposed)
            {
                if (m_DefaultDispatcher.CheckAccess())
                {
                    action(args);
                }
                else
                {
                    m_DefaultDispatcher.BeginInvoke(action, args);
                }
            }
        }

        /// <summary>
        /// <para>Invokes an action in the defaultDispatcher.</para>
        /// </summary>
        /// <param name="action"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        internal void runOnDefaultDispatcher<T1, T2>(Action<T1, T2> action, T1 t1, T2 t2)
        {
            if (!m_DefaultDispatcher.IsDisposed)
            {
                if (m_DefaultDispatcher.CheckAccess())
                {
                    action(t1, t2);
                }
                else
                {
                    m_DefaultDispatcher.BeginInvoke(action, t1, t2);
                }
            }
        }

        /// <summary>
        /// This is the general form of the raise_ wrappers, for callers that hold their own
        /// handler. The handler must not be null, because nothing here checks it.
        /// </summary>
        internal void RaiseEventTryCatch(EventHandler handler, object sender, EventArgs args)
        {
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                handler(sender, args);
            }
            else
            {
                Delegate[] handlers = handler.GetInvocationList();
                for (int i = 0; i < handlers.Length; ++i)
                {
                    EventHandler singleHandler = (EventHandler)handlers[i];
                    try
                    {
                        singleHandler(sender, args);
                    }
                    catch (Exception e)
                    {
                        if (ExceptionManager.ShouldRethrowException(this, e))
                        {
                            Log._LogError_114096_exception_event_handler(e);
                            throw;
                        }
                    }
                }
            }
        }

        internal void RaiseEventTryCatch<TEventArgs>(EventHandler<TEventArgs> handler, object sender, TEventArgs args)
            where TEventArgs : EventArgs
        {
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                handler(sender, args);
            }
            else
            {
                Delegate[] handlers = handler.GetInvocationList();
                for (int i = 0; i < handlers.Length; ++i)
                {
                    EventHandler<TEventArgs> singleHandler =
                        (EventHandler<TEventArgs>)handlers[i];
                    try
                    {
                        singleHandler(sender, args);
                    }
                    catch (Exception e)
                    {
                        if (ExceptionManager.ShouldRethrowException(this, e))
                        {
                            Log._LogError_114096_exception_event_handler(e);
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <para>Virtual implementation of findCustomerDefaults. Sessions of type InternalSession have
        /// a different implementation and therefore are virtualized outside the scope of <see cref="CustomerDefaultsManager"/>.</para>
        /// </summary>
        /// <param name="instrumentKey">The instrument key.</param>
        /// <param name="customer">The customer.</param>
        /// <param name="exchangeId">The exchange id.</param>
        /// <param name="brokerId">The broker id.</param>
        /// <param name="gmid">The gmid.</param>
        /// <returns></returns>
        internal virtual CustomerDefaultEntry findCustomerDefaults(
            InstrumentKey instrumentKey, String customer, Int32 exchangeId, UInt16 brokerId, Int32 gmid)
        {
            // The base session has no customer defaults. The Try loaders log this exception and
            // treat it as "not found".
            throw new NotSupportedException("Session does not support CustomerDefaults.");
        }

        internal virtual CustomerDefaultEntry findCustomerDefaults(InstrumentKey instrumentKey, String customer, Int32 exchangeId, UInt16 brokerId)
        {
            throw new NotSupportedException("Session does not support CustomerDefaults.");
        }

        /// <summary>
        /// m_marshal is disposed even if dispose() throws. With disposing false, nothing is
        /// released here.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    dispose();
                }
                finally
                {
                    m_marshal.Dispose();
                }
            }
        }

        internal void raise_AuditTrailMessage(object sender, AuditTrailMessageEventArgs args)
        {
            if (AuditTrailMessage_handlers != null)
            {
                EventHandler<AuditTrailMessageEventArgs> handler = AuditTrailMessage_handlers;
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    handler(sender, args);
                }
                else
                {
                    Delegate[] handlers = handler.GetInvocationList();
                    for (int i = 0; i < handlers.Length; ++i)
                    {
                        EventHandler<AuditTrailMessageEventArgs> singleHandler =
                            (EventHandler<AuditTrailMessageEventArgs>)handlers[i];
                        try
                        {
                            singleHandler(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        internal void onConnectionReadyChanged(ConnectionTradingEnabledChangedEventArgs e)
        {
            MarketCatalog.ConnectionReadyChanged(e);
        }

        /// <summary>
        /// Only updates for this session's own user change the trade flag and refresh the market
        /// catalog. Updates for other users are ignored.
        /// </summary>
        internal void internalUserLimitsUpdated(object sender, UserLimitUpdatedEventArgs e)
        {
            if (UserName == e.UserName)
            {
                m_IsUserAllowedToTrade = e.CanTrade;
                MarketCatalog.UserLimitUpdated();
            }
        }

        /// <summary>
        /// Trader limit updates for other users are ignored, the same way user limit updates are.
        /// </summary>
        internal void internalTraderLimitsUpdated(object sender, TraderLimitUpdatedEventArgs e)
        {
            if (UserName == e.UserName)
            {
                MarketCatalog.TraderLimitUpdated(e);
            }
        }

        internal Dispatcher OrderFillDispatcher
        {
            get { return m_api.OrderFillDispatcher; }
        }

        internal Dispatcher ContractFinderDispatcher
        {
            get { return m_api.ContractFinderDispatcher; }
        }

        internal Dispatcher AutospreaderAPIDispatcher
        {
            get { return m_api.AutospreaderAPIDispatcher; }
        }

        internal unsafe OrderFeedHandling.IOrderFeed* OrderFeed
        {
            get { return m_api.OrderFeed; }
        }

        internal unsafe Autospreader.RalviVoBridge* RalviVoBridge
        {
            get { return m_api.RalviVoBridge; }
        }

        internal ConcurrentDictionary<String, Object> InternalUserData
        {
            get { return m_InternalUserData; }
        }

        internal virtual Boolean IsUserAllowedToTrade
        {
            get { return m_IsUserAllowedToTrade; }
            set { m_IsUserAllowedToTrade = value; }
        }

        internal virtual Boolean CanSendMachineGunOrders { get; set; }

        /// <summary>
        /// Leaves m_pEnvironmentObserver untouched when the observer is disabled. If the allocation
        /// returns null, the field becomes null. If construction throws, the raw block is freed and
        /// the exception propagates, and the field keeps its old value.
        /// </summary>
        internal unsafe void CreateEnvironmentObserver()
        {
            // When the environment observer is disabled, nothing is allocated.
            if (!NativeMethods.IsEnvironmentObserverEnabled())
            {
                return;
            }
            var envObserver = NativeMethods.OperatorNew(80ul);// sizeof(EnvironmentNativeObserver)
            EnvironmentNativeObserver* observer = null;
            bool constructed = false;
            try
            {
                if (envObserver != null)
                {
                    observer = NativeMethods.ConstructEnvironmentObserver(envObserver, this, m_DefaultDispatcher);
                }
                // This is set only after construction returns. Until then, the finally block
                // treats the allocation as something it owns and has to free.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete(envObserver);
                }
            }
            // The field is assigned only after the try/finally, so it never points at memory the
            // finally block has already freed.
            m_pEnvironmentObserver = observer;
        }

        /// <summary>
        /// <para>Virtual implementation of findOrderDefaults. Sessions of type InternalSession have
        /// a different implementation and therefore are virtualized outside the scope of <see cref="OrderDefaultsManager"/>.</para>
        /// </summary>
        /// <param name="instrumentKey"></param>
        /// <param name="templateName"></param>
        /// <param name="exchangeId"></param>
        /// <returns></returns>
        internal virtual OrderDefaultEntry findOrderDefaults(InstrumentKey instrumentKey, String templateName, Int32 exchangeId)
        {
            // The base session has no order defaults. TryLoadOrderDefaults logs this exception and
            // returns false.
            throw new NotSupportedException("Session does not support OrderDefaults.");
        }

        public void Dispose()
        {
            // Finalization is suppressed only after Dispose(true) has returned. If disposal
            // throws, the object is still finalized.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    } // class Session
} // namespace LanvoVan.TTAPI
