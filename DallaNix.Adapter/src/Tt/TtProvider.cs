/*
 * Bridges a host trading front end to a market-data and order-routing API, using a hidden
 * message-pump form on its own STA thread as the single place where API work runs. The constructor
 * starts that thread and blocks until the form's handle exists, so that the API's dispatcher is
 * attached there. Public interface calls are marshalled onto the pump with Invoke. Subscriptions
 * arriving before login or before an exchange's price feed is up are queued and replayed when a
 * feed reports Up. A resolved instrument gets price, depth, time-and-sales and trade
 * subscriptions. Their callbacks turn API events into listener calls keyed by the instrument's
 * alias.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DallaNix.Adapter.Common;
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Tradebook;
using LanvoVan.JALVOZO.WinFormsHelpers;

using InstrumentDetails = LanvoVan.JALVOZO.InstrumentDetails;
using InstrumentKey = LanvoVan.JALVOZO.InstrumentKey;
using Order = LanvoVan.JALVOZO.Order;
using Price = LanvoVan.JALVOZO.Price;
using Quantity = LanvoVan.JALVOZO.Quantity;

namespace DallaNix.Adapter.Tt
{
    internal sealed class TtProvider : ITtProvider
    {
        /// <summary>
        /// Hidden form whose message loop runs on the worker thread; its Invoke is how every public
        /// call reaches that thread, and its handle creation signals that the thread is ready.
        /// </summary>
        private readonly MessagePump _syncronizationContext = new MessagePump();
        /// <summary>
        /// Instrument lookups started by drag and drop, keyed by instrument key; an entry is
        /// disposed and removed once its lookup resolves to an instrument.
        /// </summary>
        private readonly IDictionary<InstrumentKey, InstrumentLookupSubscription> _subscriptions = new Dictionary<InstrumentKey, InstrumentLookupSubscription>();
        /// <summary>
        /// Symbol, exchange and type of subscribe requests that could not start yet, because there
        /// was no API or session or the market's price feed was not up; replayed in
        /// processFeedStatusChanged.
        /// </summary>
        private readonly IList<Tuple<string, string, string>> _pendingSubscriptions = new List<Tuple<string, string, string>>();
        /// <summary>
        /// Last known price-feed availability per market; processsSubscribe adds a market as false
        /// the first time it is seen, and feed status events overwrite it.
        /// </summary>
        private readonly IDictionary<MarketKey, bool> _isMarketAvailable = new Dictionary<MarketKey, bool>();
        /// <summary>
        /// Live instruments with their subscriptions; only instruments in here get market-data,
        /// order or status callbacks forwarded to the listener.
        /// </summary>
        private readonly Dictionary<InstrumentKey, InstrumentData> _instruments = new Dictionary<InstrumentKey, InstrumentData>();
        /// <summary>
        /// Maps the alias the host uses to the instrument key, so alias-based calls need two
        /// lookups (alias to key, then key to data); ordinal comparison makes aliases
        /// case-sensitive.
        /// </summary>
        private readonly Dictionary<string, InstrumentKey> _instrumentKeysByAliases = new Dictionary<string, InstrumentKey>(StringComparer.Ordinal);
        /// <summary>
        /// Receives every outbound event; the provider registers itself with it in the constructor.
        /// </summary>
        private readonly ITtListener _listener;
        /// <summary>
        /// Set by the first dispose so that later calls, including the finalizer, do nothing.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// API dispatcher attached on the pump thread in the HandleCreated handler; disposed and
        /// cleared only when API shutdown completes.
        /// </summary>
        private UIDispatcher _dispatcher;
        /// <summary>
        /// Non-null only after a successful initialize callback; connectApi treats a non-null value
        /// as already connected, and destroyTtApi skips cleanup while it is null.
        /// </summary>
        private JALVOZO _api;
        /// <summary>
        /// Taken from whichever API flavour was created; processsSubscribe queues requests while it
        /// is null.
        /// </summary>
        private Session _session;

        /// <summary>
        /// Registration with the listener happens before the worker thread starts, so the listener
        /// already knows the provider while the thread is being set up.
        /// </summary>
        public TtProvider(ITtListener listener)
        {
            _listener = listener;
            _listener.add_listener(this);

            // createTtApiThread never throws exceptions since all exceptions occurred
            // while in constructor makes executable just finishes.
            createTtApiThread();
        }

        /// <summary>
        /// A finalizer call passes false, which only marks the instance disposed and never touches
        /// the API, since the pump thread and API may already be gone by then.
        /// </summary>
        ~TtProvider()
        {
            dispose(false);
        }

        /// <summary>
        /// Suppressing finalization after the explicit dispose keeps the finalizer from running
        /// dispose(false) later.
        /// </summary>
        public void Dispose()
        {
            dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Same path as Dispose but without SuppressFinalize; a later finalizer call returns at
        /// once because _isDisposed is already set.
        /// </summary>
        void IProviderBase.fini()
        {
            dispose(true);
        }

        void IProviderBase.shut_down()
        {
            // Hack: Sometimes TT Dallanix hangs on shutdown, kill the process
            Process.GetCurrentProcess().Kill();
        }

        #region ITtProvider members

        /// <summary>
        /// The isDemo flag is not passed on; the login mode depends only on whether a user name is
        /// given.
        /// </summary>
        void ITtProvider.Connect(string aUserName, string aPassword, bool isDemo)
        {
            connectApi(aUserName, aPassword);
        }

        /// <summary>
        /// Subscribe and the other calls below hand their work to the pump thread and wait for it,
        /// so all dictionaries here are touched from that one thread.
        /// </summary>
        void IProviderBase.subscribe(string symbol, string exchange, string type)
        {
            _syncronizationContext.Invoke(
                new Action(() => processsSubscribe(symbol, exchange, type)));
        }

        void IProviderBase.unsubscribe(string alias)
        {
            _syncronizationContext.Invoke(
                new Action<string>(processsUnsubscribe),
                alias);
        }
        /// <summary>
        /// The result comes back through Invoke as object and is cast back; it is an empty string
        /// when the alias is unknown or formatting fails.
        /// </summary>
        string IProviderBase.format_price(string alias, double price)
        {
            return (string)_syncronizationContext.Invoke(
                new Func<string>(() => processFormatPrice(alias, price)));
        }
        /// <summary>
        /// The handle arrives as an int and is cast to IntPtr; registration is done directly, not
        /// through Invoke.
        /// </summary>
        void ITtProvider.drag_and_drop(int hWnd)
        {
            _syncronizationContext.RegisterDragAndDropTarget((IntPtr)hWnd);
        }
        void IProviderBase.send_order(string alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration)
        {
            _syncronizationContext.Invoke(
                new Action(() => processApiSendOrder(alias, isBuy, limitPrice, stopPrice, qty, duration)));
        }

        void IProviderBase.ModifyOrderPrice(string alias, string orderId, double price)
        {
            _syncronizationContext.Invoke(
                new Action(() => processApiModifyOrderPrice(alias, orderId, price)));
        }

        void IProviderBase.ModifyOrderSize(string alias, string orderId, int quantity)
        {
            _syncronizationContext.Invoke(
                new Action(() => processApiModifyOrderSize(alias, orderId, quantity)));
        }

        void IProviderBase.cancel_order(string alias, string oid)
        {
            _syncronizationContext.Invoke(
                new Action(() => processApiCancelOrder(alias, oid)));
        }

        void IProviderBase.cancel_all(string alias)
        {
            _syncronizationContext.Invoke(
                new Action(() => processApiCancelAll(alias)));
        }
        void IProviderBase.close_positions(string alias)
        {
            _syncronizationContext.Invoke(
                new Action(() => processApiClosePositions(alias)));
        }
        #endregion

        /// <summary>
        /// Standard dispose pattern: only an explicit dispose (true) tears down the API, because
        /// that work has to be marshalled onto the pump thread.
        /// </summary>
        private void dispose(bool isDisposing)
        {
            if (_isDisposed)
                return;

            if (isDisposing)
                destroyTtApi();

            _isDisposed = true;
        }

        /// <summary>
        /// Info, Warn and Error all go through on_warn; Info passes false as the second argument
        /// and the other two pass true.
        /// </summary>
        private void Info(string message)
        {
            _listener.on_warn(message, false);
        }

        private void Warn(string message)
        {
            _listener.on_warn(message, true);
        }

        /// <summary>
        /// Used for failures that point at the API setup: creation errors, failed connection or
        /// authentication, and exceptions while attaching the dispatcher.
        /// </summary>
        private void Error(string message)
        {
            const string prefix = "Make sure TT API is installed properly before launching DallaNix.\n"
                                + "Original error:\n";

            _listener.on_warn(prefix + message, true);
        }

        /// <summary>
        /// The worker runs the form's message loop; being a background thread it does not keep the
        /// process alive. The caller blocks on the wait handle until the HandleCreated handler has
        /// run, whether or not that handler succeeded.
        /// </summary>
        private void createTtApiThread()
        {
            // create work thread
            var worker = new Thread(() => Application.Run(_syncronizationContext))     // run Windows message pump
            {
                IsBackground = true
            };

            // Set before Start, since apartment state cannot be changed once the thread runs; STA
            // is what WinForms message loops and drag and drop need.
            worker.SetApartmentState(ApartmentState.STA);

            // create TT API logic thread
            var waitHandle = new ManualResetEvent(false);
            // Hooked before worker.Start so the event cannot fire before the handler exists.
            _syncronizationContext.HandleCreated += (sender, args) =>
            {
                // this function running in linked with SynchronizationContext thread

                try
                {
                    // Static API events, removed again in processApiShutdownCompleted.
                    JALVOZO.UnhandledNativeException += processApiUnhandledNativeException;
                    JALVOZO.UnhandledManagedException += processApiUnhandledManagedException;

                    // Need to attach UIDispatcher after the form has been created so it gets attached 
                    // to the newly created thread
                    _dispatcher = Dispatcher.AttachUIDispatcher();
                }
                catch (Exception ex)
                {
                    // Exceptions here are only reported; _dispatcher then stays null and the
                    // constructor still returns because the finally block releases the wait.
                    Error(ex.Message);
                }
                finally
                {
                    // Releasing in finally guarantees the constructor's WaitOne returns even if
                    // attaching failed.
                    waitHandle.Set();
                }
            };

            // enter to execution loop
            worker.Start();

            // Blocks the constructing thread until the pump thread has raised HandleCreated.
            waitHandle.WaitOne();
        }

        /// <summary>
        /// Returns early when the pump never got a handle, since Invoke needs one, or when no API
        /// was created.
        /// </summary>
        private void destroyTtApi()
        {
            if (!_syncronizationContext.IsHandleCreated    // TT API thread wasn't created successfully, nothing to clean up
            || _api == null)      // nothing to clean up
                return;

            // Runs synchronously on the pump thread, where the drag handlers were attached and
            // where the subscriptions were made.
            _syncronizationContext.Invoke(
                (Action)(() => // runs on working thread
                {
                    // Unhooks the three drag handlers added in processApiInitialize.
                    _syncronizationContext.DragEnter -= processDragEnterAndOver;
                    _syncronizationContext.DragOver -= processDragEnterAndOver;
                    _syncronizationContext.DragDrop -= processDragDrop;

                    // Checked again on the pump thread because _api may have changed between the
                    // outer check and this delegate running.
                    if (_api != null)
                    {
                        // Clean up all subscriptions.
                        foreach (var subscription in _subscriptions.Values)
                            subscription.Dispose();

                        // Handle the TT API shut down process asynchronously to avoid deadlock
                        JALVOZO.ShutdownCompleted += processApiShutdownCompleted;
                        // ShutdownCompleted is hooked just before this call so a completion raised
                        // during the call is not missed; the completion handler then closes the
                        // pump form.
                        _api.Shutdown();

                        // Session is disposed and both fields cleared right after requesting
                        // shutdown, without waiting for completion, so connectApi could create a
                        // new API afterwards.
                        _session.Dispose();

                        _session = null;
                        _api = null;
                    }
                }));

            // never wait for async callback or any result,
            // withraw all resources from current thread resource loop (closing form) 
            // and let user interface command from DallaNix.exe manage lifetime of the adapter,
            // becouse finalizer (~TtProvider) resides in other thread and can be called 
            // when other resources is withdraw too (TT API).
        }

        // runs in worker thread
        private void connectApi(string userName, string password)
        {
            // A second Connect after a successful one does nothing; after a failed creation _api
            // is still null, so Connect can be retried.
            if (_api != null)
                return;

            // API creation must start on the pump thread so that it uses the dispatcher attached
            // there; the result arrives later in processApiInitialize.
            _syncronizationContext.Invoke(
                (MethodInvoker)(() => // runs on working thread
                {
                    // An empty or null user name selects the mode that needs no credentials;
                    // otherwise the user name and password are used for a universal login.
                    if (string.IsNullOrEmpty(userName))
                    {
                        JALVOZO.CreateXTraderModeJALVOZO(_dispatcher, processApiInitialize);
                    }
                    else
                    {
                        JALVOZO.CreateUniversalLoginJALVOZO(_dispatcher, userName, password, processApiInitialize);
                    }
                }));
        }

        // runs in internal thread
        private void processApiInitialize(JALVOZO api, ApiCreationException ex)
        {
            // On a creation failure the error is reported and _api stays null.
            if (ex != null)
            {
                Error(ex.Message);
                return;
            }

            // Assigned before Start so that shutdown and the public calls can see the API from
            // here on.
            _api = api;

            // Drag handlers are attached on the pump thread and only once an API exists, since
            // dropped instruments need a session to be looked up.
            _syncronizationContext.Invoke(
                (MethodInvoker)(() => // runs on working thread
                {
                    _syncronizationContext.DragEnter += processDragEnterAndOver;
                    _syncronizationContext.DragOver += processDragEnterAndOver;
                    _syncronizationContext.DragDrop += processDragDrop;
                }));

            // Exactly one of the two type checks is expected to match; each hooks its own
            // login-status event, which later enables feed status tracking, and supplies the
            // session.
            var xTraderModeApi = api as XTraderModeJALVOZO;
            if (xTraderModeApi != null)
            {
                xTraderModeApi.ConnectionStatusUpdate_handlers += processConnectionStatusUpdate;
                _session = xTraderModeApi.Session;
            }

            var universalLoginApi = api as UniversalLoginJALVOZO;
            if (universalLoginApi != null)
            {
                universalLoginApi.AuthenticationStatusUpdate += processAuthenticationStatusUpdate;
                _session = universalLoginApi.Session;
            }

            // This can be set before or after calling start.
            _api.Start();

            // there is no need to catch FailedOrderFeedStartException. 
            //   DallaNix can work with TT API just for price feed and doesnt need the orderfeed.
            //   also in such case DallaNix wont be able to send orders simply. It will just send an error message
            _api.StartOrderFeed();
        }

        /// <summary>
        /// Final stage of teardown: disposes the dispatcher, closes the pump form, which ends
        /// Application.Run and so the worker thread, and removes the static exception handlers
        /// added at thread start.
        /// </summary>
        private void processApiShutdownCompleted(object sender, EventArgs e)
        {
            if (_dispatcher != null)
            {
                _dispatcher.Dispose();
                _dispatcher = null;
            }

            _syncronizationContext.Close();

            JALVOZO.UnhandledNativeException -= processApiUnhandledNativeException;
            JALVOZO.UnhandledManagedException -= processApiUnhandledManagedException;
        }

        /// <summary>
        /// Marking the exception handled after reporting it tells the API not to escalate it
        /// further.
        /// </summary>
        private void processApiUnhandledManagedException(object sender, UnhandledManagedExceptionEventArgs e)
        {
            Console.WriteLine("Managed: " + e.Exception.Message);

            Info(e.Exception.ToString());

            e.Handled = true;
        }

        /// <summary>
        /// Native failures only carry a code, which is written to the console and passed on as
        /// text.
        /// </summary>
        private void processApiUnhandledNativeException(object sender, UnhandledNativeExceptionEventArgs e)
        {
            Console.WriteLine("Native: " + e.ExceptionCode);

            Info(e.ExceptionCode.ToString());

            e.Handled = true;
        }

        /// <summary>
        /// Feed status tracking starts only after a successful connection, since queued
        /// subscriptions are only replayed through feed status events.
        /// </summary>
        private void processConnectionStatusUpdate(object sender, ConnectionStatusUpdateEventArgs eventArgs)
        {
            if (eventArgs.Status.IsSuccess)
            {
                _session.MarketCatalog.FeedStatusChanged += processFeedStatusChanged;
            }
            else
            {
                Error(eventArgs.Status.StatusMessage);
            }
        }

        /// <summary>
        /// Same as the connection handler, plus an informational message on success.
        /// </summary>
        private void processAuthenticationStatusUpdate(object sender, AuthenticationStatusUpdateEventArgs eventArgs)
        {
            if (eventArgs.Status.IsSuccess)
            {
                Info("TT API logged in");
                _session.MarketCatalog.FeedStatusChanged += processFeedStatusChanged;
            }
            else
            {
                Error(eventArgs.Status.StatusMessage);
            }
        }

        /// <summary>
        /// Only price feeds count; order feeds or other feed kinds never change market
        /// availability.
        /// </summary>
        private void processFeedStatusChanged(object sender, FeedStatusChangedEventArgs eventArgs)
        {
            if (!(eventArgs.Feed is PriceFeed))
            {
                return;
            }

            // Any status other than Up records the market as unavailable, and nothing more happens
            // for it.
            var isMarketAvailable = eventArgs.Feed.Status.Availability == FeedAvailability.Up;
            _isMarketAvailable[eventArgs.Feed.Market.Key] = isMarketAvailable;
            if (!isMarketAvailable)
            {
                return;
            }

            // The queue is copied and cleared before replay because each replayed subscribe may
            // add to it again, for example when its market is still down.
            var processingQueue = _pendingSubscriptions.ToArray();
            _pendingSubscriptions.Clear();
            foreach (var pendingItem in processingQueue)
            {
                // This could add back to _pendingSubscriptions but that is OK 
                ((IProviderBase)this).subscribe(pendingItem.Item1, pendingItem.Item2, pendingItem.Item3);
            }
        }

        /// <summary>
        /// Offers a copy effect only for data carrying instrument keys; other drags keep the
        /// default effect, so they cannot be dropped.
        /// </summary>
        private static void processDragEnterAndOver(object sender, DragEventArgs eventArgs)
        {
            if (DataObjectExtensions.HasInstrumentKeys(eventArgs.Data))
            {
                eventArgs.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Each dropped key starts a lookup whose result arrives in
        /// processInstrumentSubscriptionRequestUpdate, the same handler that serves symbol-based
        /// subscriptions.
        /// </summary>
        private void processDragDrop(object sender, DragEventArgs eventArgs)
        {
            if (!DataObjectExtensions.HasInstrumentKeys(eventArgs.Data))
                return;

            var instrumentKeys = DataObjectExtensions.GetInstrumentKeys(eventArgs.Data);

            // Create subscriptions
            foreach (var instrumentKey in instrumentKeys)
            {
                // Dispatcher.Current is read while handling the drop on the pump thread.
                var subscription = new InstrumentLookupSubscription(
                    _session,
                    Dispatcher.Current,
                    instrumentKey
                    );
                // Hooked before Start so an immediate result is not missed.
                subscription.Update += processInstrumentSubscriptionRequestUpdate;
                subscription.Start();

                // Save subscription for callback handling.
                _subscriptions[instrumentKey] = subscription;
            }

            eventArgs.Data.SetData("Test");
        }

        /// <summary>
        /// Shared result handler for symbol and drag-drop lookups. A failure is reported as a down
        /// feed or a not-found instrument. A success drops any pending drag lookup, ignores keys
        /// already known, and otherwise registers the instrument, tells the listener, and starts
        /// the market-data and trade subscriptions.
        /// </summary>
        private void processInstrumentSubscriptionRequestUpdate(object sender, InstrumentLookupSubscriptionEventArgs eventArgs)
        {
            try
            {
                // Only an error with no instrument counts as a failure; an error that still
                // delivers an instrument continues down the normal path.
                if (eventArgs.Error != null && eventArgs.Instrument == null)
                {
                    // The indexer below throws for a market that was never recorded; that
                    // exception is caught by the outer catch and reported as Info.
                    var product = eventArgs.RequestInfo.ProductKey;
                    if (!_isMarketAvailable[product.MarketKey])
                    {
                        Info(string.Format("Price feed for exchange '{0}' is down...", product.MarketKey.Name));
                        return;
                    }
                    _listener.instrument_not_found(product.Name, product.MarketKey.Name, product.Type.Name, eventArgs.Error.Message);
                    return;
                }

                var ttInstrument = eventArgs.Instrument;

                // Unsubscribe
                InstrumentLookupSubscription subscription;
                // Disposes a drag-and-drop lookup once it has resolved; symbol-based lookups are
                // not stored in _subscriptions, so nothing is found for them.
                if (_subscriptions.TryGetValue(eventArgs.Instrument.Key, out subscription))
                {
                    _subscriptions.Remove(ttInstrument.Key);
                    subscription.Dispose();
                }

                // Add only if it is not duplicate.
                if (_instruments.ContainsKey(ttInstrument.Key))
                {
                    return;
                }

                // Tick size is a fraction; for example 1/4 gives 0.25, and with
                // SmallestTickIncrement 1 the display multiplier is 1 × 0.25 = 0.25.
                var tickSize = ttInstrument.InstrumentDetails.TickSize;
                var tickSizeAsDouble = (double)tickSize.Numerator / tickSize.Denominator;
                var priceDisplayMultiplier = ttInstrument.InstrumentDetails.SmallestTickIncrement * tickSizeAsDouble;

                // store in collection
                var instrumentData = new InstrumentData(ttInstrument, _listener, priceDisplayMultiplier);
                // Add throws on a duplicate key, which the ContainsKey check above rules out; the
                // alias map is overwritten if the same alias appears again.
                _instruments.Add(ttInstrument.Key, instrumentData);
                _instrumentKeysByAliases[instrumentData.Alias] = ttInstrument.Key;

                // The fifth argument is tick value per unit of price, for example a tick value of
                // 12.5 with a tick size of 0.25 gives 12.5 / 0.25 = 50.
                var tickValueRaw = ttInstrument.InstrumentDetails.TickValue;
                _listener.add_instrument(
                        ttInstrument.InstrumentDetails.GetFormattedName(InstrumentNameFormat.ExchangeSeriesName),
                        ttInstrument.Product.Market.Name,
                        ttInstrument.Product.Type.Name,
                        ttInstrument.InstrumentDetails.SmallestTickIncrement * tickSizeAsDouble,
                        tickValueRaw / tickSizeAsDouble
                    );

                // start subscriptions
                instrumentData.PriceSubscription = new PriceSubscription(ttInstrument, Dispatcher.Current)
                {
                    Settings = new PriceSubscriptionSettings(PriceSubscriptionType.InsideMarket)
                };

                // Each subscription gets its handler before Start so the first update is received.
                instrumentData.PriceSubscription.FieldsUpdated += processPriceSubscriptionFieldsUpdated;
                instrumentData.PriceSubscription.Start();

                // The third argument asks for ascending order, so trades in one update arrive
                // oldest first.
                instrumentData.TimeAndSalsSubscription = new TimeAndSalesSubscription(
                        ttInstrument,
                        Dispatcher.Current,
                        true // ascending
                    );

                instrumentData.TimeAndSalsSubscription.Update += processTimeAndSalesSubscriptionUpdate;
                instrumentData.TimeAndSalsSubscription.Start();

                // A second price subscription on the same instrument delivers full market depth,
                // separate from the inside-market one above.
                instrumentData.DepthSubscription = new PriceSubscription(ttInstrument, Dispatcher.Current)
                {
                    Settings = new PriceSubscriptionSettings(PriceSubscriptionType.MarketDepth)
                };

                instrumentData.DepthSubscription.FieldsUpdated += processDepthSubscriptionFieldsUpdated;
                instrumentData.DepthSubscription.Start();

                // Subscribe to trading information
                subscribeTradingInformation(instrumentData, ttInstrument.Key);
            }
            catch (Exception ex)
            {
                Info(string.Format("Error during processing of 'InstrumentSubscriptionRequestUpdate': {0}", ex.Message));
            }
        }

        /// <summary>
        /// Events with an error, without an instrument, or for an instrument no longer tracked are
        /// dropped silently; each trade in the batch is forwarded in the order received.
        /// </summary>
        private void processTimeAndSalesSubscriptionUpdate(object sender, TimeAndSalesEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.Error != null)
                    return;

                var instrument = eventArgs.Instrument;
                if (instrument == null)
                    return;

                InstrumentData instrumentData;
                if (!_instruments.TryGetValue(instrument.Key, out instrumentData))
                    return;

                foreach (var timeAndSalesData in eventArgs.Data)
                {
                    var price = timeAndSalesData.TradePrice;
                    var quantity = timeAndSalesData.TradeQuantity;
                    var tradeDirection = timeAndSalesData.Direction;

                    // Hit (seller aggressor) maps to -1, Take (buyer aggressor) to 1, any other direction to 0.
                    var aggressor = tradeDirection == TradeDirection.Hit ? -1
                        : tradeDirection == TradeDirection.Take ? 1
                        : 0;

                    // Any exception while converting a trade ends the loop and is reported once,
                    // so later trades in the same batch are not forwarded.
                    instrumentData.OnTrade(price.ToDouble(), quantity.ToInt(), aggressor);
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Error during processing of 'processTimeAndSalesSubscriptionUpdate': {0}", ex.Message));
            }
        }

        /// <summary>
        /// Forwards best bid and ask only when at least one of the four fields changed and all four
        /// are valid; for example a one-sided book with no valid ask sends nothing.
        /// </summary>
        private void processPriceSubscriptionFieldsUpdated(object sender, FieldsUpdatedEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.Error != null)
                    return;

                var instrument = eventArgs.Fields.Subscription.Instrument;
                if (instrument == null)
                    return;

                InstrumentData instrumentData;
                if (!_instruments.TryGetValue(instrument.Key, out instrumentData))
                    return;

                var bestBidPrice = eventArgs.Fields.GetBestBidPriceField();
                var bestBidQuantity = eventArgs.Fields.GetBestBidQuantityField();
                var bestAskPrice = eventArgs.Fields.GetBestAskPriceField();
                var bestAskQuantity = eventArgs.Fields.GetBestAskQuantityField();

                var anyIsUpdated = bestBidPrice.HasChanged || bestBidQuantity.HasChanged
                    || bestAskPrice.HasChanged || bestAskQuantity.HasChanged;

                var allAreValid = bestBidPrice.Value.IsValid && bestBidQuantity.Value.IsValid
                    && bestAskPrice.Value.IsValid && bestAskQuantity.Value.IsValid;

                if (anyIsUpdated && allAreValid)
                {
                    // The instrument is notified before the listener receives the new top of book.
                    instrumentData.OnSnapshot();

                    _listener.on_snapshot(
                        instrumentData.Alias,
                        bestBidPrice.Value.ToDouble(),
                        bestBidQuantity.Value.ToInt(),
                        bestAskPrice.Value.ToDouble(),
                        bestAskQuantity.Value.ToInt()
                        );
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Error during processing of 'PriceSubscriptionFieldsUpdated': {0}", ex.Message));
            }
        }

        /// <summary>
        /// Depth updates are handed to the instrument's own handling without filtering by changed
        /// fields.
        /// </summary>
        private void processDepthSubscriptionFieldsUpdated(object sender, FieldsUpdatedEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.Error != null)
                    return;

                var instrument = eventArgs.Fields.Subscription.Instrument;
                if (instrument == null)
                    return;

                InstrumentData instrumentData;
                if (!_instruments.TryGetValue(instrument.Key, out instrumentData))
                    return;

                instrumentData.OnDepth(eventArgs.Fields);
            }
            catch (Exception ex)
            {
                Info(string.Format("Error during processing of 'DepthSubscriptionFieldsUpdated': {0}", ex.Message));
            }
        }

        /// <summary>
        /// Uses the instrument's own price formatting; an unknown alias or a conversion error gives
        /// an empty string.
        /// </summary>
        private string processFormatPrice(string alias, double price)
        {
            try
            {
                InstrumentKey key;
                InstrumentData data;
                if (_instrumentKeysByAliases.TryGetValue(alias, out key) && _instruments.TryGetValue(key, out data))
                {
                    return Price.FromDouble(data.Instrument, price).ToString();
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Error during instrument price formatting: {0}", ex.Message));
            }

            return string.Empty;
        }

        /// <summary>
        /// Runs on the pump thread. It queues the request when there is no session yet or the
        /// market feed is not known to be up; otherwise it splits the symbol and starts an
        /// instrument lookup.
        /// </summary>
        private void processsSubscribe(string symbol, string exchange, string type)
        {
            try
            {
                // Requests arriving before login are held until a price feed reports Up.
                if (_api == null || _session == null)
                {
                    // Queue this up, we will process later.
                    _pendingSubscriptions.Add(new Tuple<string, string, string>(symbol, exchange, type));
                    return;
                }

                // It is critical to not use specialized overload here, because it will cause wrong parsing.
                var productWords = symbol.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The first word of the symbol is the product; for "ES Dec12" the product is "ES"
                // and the lookup text is "Dec12". An empty symbol gives empty strings for both.
                var productKey = new ProductKey(
                    exchange,
                    type,
                    productWords.FirstOrDefault() ?? string.Empty
                    );

                bool isMarketAvailable;
                // A market seen for the first time is recorded as unavailable; the out value is
                // then false, so the request is queued below until its feed reports Up.
                if (!_isMarketAvailable.TryGetValue(productKey.MarketKey, out isMarketAvailable))
                {
                    // Adding product key to dictionary with value false
                    _isMarketAvailable[productKey.MarketKey] = false;
                }

                if (!isMarketAvailable)
                {
                    // Queue this up, we will process later.
                    _pendingSubscriptions.Add(new Tuple<string, string, string>(symbol, exchange, type));
                    return;
                }

                // The last word is passed as the lookup description; for a one-word symbol such as
                // "ES" it is the same word as the product.
                var spreadDescription = productWords.LastOrDefault() ?? string.Empty;

                var subscriptionRequest = new InstrumentLookupSubscription(
                        _session,
                        Dispatcher.Current,
                        productKey,
                        spreadDescription);
                // The lookup is not kept in any collection; its only reference is through this
                // handler registration.
                subscriptionRequest.Update += processInstrumentSubscriptionRequestUpdate;
                subscriptionRequest.Start();
            }
            catch (FormatException)
            {
                // A FormatException while building the product key is reported to the listener as
                // a bad exchange name.
                _listener.instrument_not_found(symbol, exchange, type, "Invalid exchange name, please check input data.");
            }
            catch (Exception ex)
            {
                var info = string.Format("Error during instrument subscription: {0}", ex.Message);
                _listener.instrument_not_found(symbol, exchange, type, info);
                Info(info);
            }
        }

        private void processsUnsubscribe(string alias)
        {
            try
            {
                // SingleOrDefault throws if two instruments share the alias, which the catch
                // reports; with no match the default pair has a null Value and nothing happens.
                var instrumPair = _instruments.SingleOrDefault(kvp => string.Equals(kvp.Value.Alias, alias, StringComparison.Ordinal));

                if (instrumPair.Value != null)
                {
                    var instrumData = instrumPair.Value;

                    // Each handler is removed before its subscription is disposed, so no further
                    // updates reach this provider.
                    instrumData.PriceSubscription.FieldsUpdated -= processPriceSubscriptionFieldsUpdated;
                    instrumData.PriceSubscription.Dispose();

                    instrumData.TimeAndSalsSubscription.Update -= processTimeAndSalesSubscriptionUpdate;
                    instrumData.TimeAndSalsSubscription.Dispose();

                    instrumData.DepthSubscription.FieldsUpdated -= processDepthSubscriptionFieldsUpdated;
                    instrumData.DepthSubscription.Dispose();

                    // Removed before the trade subscription is torn down, so order callbacks that
                    // check _instruments ignore this instrument from here on.
                    _instruments.Remove(instrumPair.Key);

                    unsubscribeTradingInformation(instrumData);
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Error during instrument unsubscription: {0}", ex.Message));
            }
        }

        private void subscribeTradingInformation(InstrumentData instrumentData, InstrumentKey instrumentKey)
        {
            // One trade subscription per instrument, filtered to that instrument key, with open
            // P&L valued at the direct bid or ask.
            var tradeSubscription = new TradeSubscription(_session, _dispatcher)
            {
                EnablePNL = true,
                CalculationType = ProfitLossCalculationType.DirectBidOrAskPrice,
            };

            // The filter limits this subscription's orders, fills and P&L to the one instrument
            // key.
            tradeSubscription.SetFilter(
                new TradeSubscriptionInstrumentFilter(_session, instrumentKey, false, "InstrumentKey"));

            // Handlers are attached before Start so the initial order book download is received.
            tradeSubscription.OrderBookDownload += processOrderBookDownload;
            tradeSubscription.OrderAdded += processOrderAdded;
            tradeSubscription.OrderDeleted += processOrderDeleted;
            tradeSubscription.OrderRejected += processOrderRejected;
            tradeSubscription.OrderFilled += processOrderFilled;
            tradeSubscription.OrderUpdated += processOrderUpdated;
            tradeSubscription.ProfitLossChanged += processProfitLossChanged;

            // Save for reuse
            instrumentData.TradeSubscription = tradeSubscription;

            // Used to lookup instrument data in callbacks
            tradeSubscription.Tag = instrumentData;

            // Starting triggers the order book download, which arrives in processOrderBookDownload
            // and reports existing orders for this instrument.
            tradeSubscription.Start();
        }

        /// <summary>
        /// Mirror of subscribeTradingInformation: the same seven handlers are removed and the Tag
        /// cleared before disposal.
        /// </summary>
        private void unsubscribeTradingInformation(InstrumentData instrumentData)
        {
            var tradeSubscription = instrumentData.TradeSubscription;

            tradeSubscription.OrderBookDownload -= processOrderBookDownload;
            tradeSubscription.OrderAdded -= processOrderAdded;
            tradeSubscription.OrderDeleted -= processOrderDeleted;
            tradeSubscription.OrderRejected -= processOrderRejected;
            tradeSubscription.OrderFilled -= processOrderFilled;
            tradeSubscription.OrderUpdated -= processOrderUpdated;
            tradeSubscription.ProfitLossChanged -= processProfitLossChanged;

            // Clearing the Tag makes processProfitLossChanged ignore any late event from this
            // subscription.
            tradeSubscription.Tag = null;

            tradeSubscription.Dispose();
        }

        /// <summary>
        /// Unlike the order handlers, which look instruments up by key, this one finds its
        /// instrument through the Tag set on the subscription.
        /// </summary>
        private void processProfitLossChanged(object sender, ProfitLossChangedEventArgs eventArgs)
        {
            var tradeSubscription = eventArgs.TradeSubscription;

            var instrumentData = tradeSubscription.Tag as InstrumentData;
            if (instrumentData == null)
                return;

            sendOnStatusUpdate(instrumentData, tradeSubscription);
        }

        /// <summary>
        /// Sends P&amp;L in primary currency, net position, average price, working buy and sell
        /// quantities, and the sum of buy and sell positions to the listener.
        /// </summary>
        private void sendOnStatusUpdate(InstrumentData instrumentData, TradeSubscription tradeSubscription)
        {
            var pos = tradeSubscription.ProfitLossStatistics.NetPosition;

            // The average shown is that of the side the position holds, the buys when long and the
            // sells when short, rounded toward zero to a valid price; with a flat position "--" is
            // shown instead.
            var averagePrice = Price.FromDouble(
                    instrumentData.Instrument,
                    pos > 0 ? tradeSubscription.ProfitLossStatistics.BuyAveragePrice
                        : tradeSubscription.ProfitLossStatistics.SellAveragePrice,
                    Rounding.Down);

            // With a net position of 0 the text "--" is sent and the computed average is not used.
            _listener.on_status(instrumentData.Alias,
                tradeSubscription.ProfitLoss.AsPrimaryCurrency,
                pos,
                pos == 0 ? "--" : averagePrice.ToString(),
                tradeSubscription.BuyWorking,
                tradeSubscription.SellWorking,
                tradeSubscription.ProfitLossStatistics.BuyPosition + tradeSubscription.ProfitLossStatistics.SellPosition);
        }

        /// <summary>
        /// Remaining quantity is order quantity minus filled; for example 10 ordered with 3 filled
        /// sends 3 filled and 7 remaining.
        /// </summary>
        private void sendOrderUpdate(string alias, Order order)
        {
            _listener.on_order_updated(
                alias,
                order.SiteOrderKey,
                1,
                (int)order.Action,
                (int)order.FillQuantity,
                (int)(order.OrderQuantity - order.FillQuantity),
                getOrderPrice(order),
                order.OrderType.ToString(),
                order.UserTag
            );
        }

        #region dallanix to TT order mapping

        /// <summary>
        /// Unknown aliases and instruments with no trading-enabled order feed are ignored without
        /// any message.
        /// </summary>
        private void processApiSendOrder(string alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration)
        {
            InstrumentKey instrumentKey;
            InstrumentData instrumentData;
            if (!_instrumentKeysByAliases.TryGetValue(alias, out instrumentKey)
                || !_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                return;
            }

            var instrument = instrumentData.Instrument;

            // Takes the first valid order feed that allows trading.
            var orderFeed = instrument.GetValidOrderFeeds().FirstOrDefault(f => f.IsTradingEnabled);
            if (orderFeed == null)
                return;

            // Orders are sent under the session's user name as the account.
            var orderProfile = new OrderProfile(orderFeed, instrument)
            {
                BuySell = isBuy ? BuySell.Buy : BuySell.Sell,
                OrderQuantity = Quantity.FromInt(instrument, qty),
                AccountName = _session.UserName
            };

            // Price and type must be set before restrictions and sending; the duration string only
            // sets time in force or restriction.
            setOrderPriceAndType(orderProfile, limitPrice, stopPrice, instrument);
            setOrderRestrictions(orderProfile, duration);

            // A false return is reported with the profile's routing status message.
            if (!_session.SendOrder(orderProfile))
            {
                Info(string.Format("Send order failed : {0}", orderProfile.RoutingStatus.Message));
            }
        }

        /// <summary>
        /// Looks the order up by id in the instrument's trade subscription; unknown aliases or ids
        /// do nothing.
        /// </summary>
        private void processApiModifyOrderPrice(string alias, string orderId, double price)
        {
            InstrumentKey instrumentKey;
            InstrumentData instrumentData;
            if (!_instrumentKeysByAliases.TryGetValue(alias, out instrumentKey)
                || !_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                return;
            }

            Order order;
            if (!instrumentData.TradeSubscription.Orders.TryGetValue(orderId, out order))
            {
                return;
            }

            var instrument = instrumentData.Instrument;
            var orderProfile = order.GetOrderProfile();

            // Stop orders move their stop price; plain limit orders move their limit; a market
            // order without a stop has no price to change, so no change is sent.
            if ((order.Modifiers & OrderModifiers.Stop) == OrderModifiers.Stop)
            {
                if (order.OrderType == OrderType.Limit)
                {
                    // For a stop-limit order the gap between stop and limit is kept: moving
                    // the stop to the new price shifts the limit by the same amount. Example: stop
                    // 100.50, limit 100.25, spread 0.25; a new price of 101.00 gives stop 101.00
                    // and limit 100.75.
                    var spread = order.StopPrice - order.LimitPrice;

                    orderProfile.StopPrice = Price.FromDouble(instrument, price);
                    orderProfile.LimitPrice = orderProfile.StopPrice - spread;
                }
                else
                {
                    // A stop-market order has no limit, so only the stop moves.
                    orderProfile.StopPrice = Price.FromDouble(instrument, price);
                }
            }
            else if (order.OrderType == OrderType.Limit)
            {
                orderProfile.LimitPrice = Price.FromDouble(instrument, price);
            }
            else
            {
                return;
            }

            // Sending the profile with Change turns it into a modification of the existing order
            // rather than a new one.
            orderProfile.Action = OrderAction.Change;

            if (!_session.SendOrder(orderProfile))
            {
                Info(string.Format("Order price modification failed : {0}", order.Message));
            }
        }

        /// <summary>
        /// Same lookups and silent returns as the price change.
        /// </summary>
        private void processApiModifyOrderSize(string alias, string orderId, int quantity)
        {
            InstrumentKey instrumentKey;
            InstrumentData instrumentData;
            if (!_instrumentKeysByAliases.TryGetValue(alias, out instrumentKey)
                || !_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                return;
            }

            Order order;
            if (!instrumentData.TradeSubscription.Orders.TryGetValue(orderId, out order))
            {
                return;
            }

            // Example: 10 ordered with 4 filled and a requested size of 5 sends an order quantity
            // of 5 + 4 = 9.
            var orderProfile = order.GetOrderProfile();

            // SendOrder sends Order Quantity filled plus current quantity. So need to account for current fill quantity.
            orderProfile.OrderQuantity = Quantity.FromInt(order, quantity) + order.FillQuantity;

            orderProfile.Action = OrderAction.Change;

            if (!_session.SendOrder(orderProfile))
            {
                Info(string.Format("Order price modification failed : {0}", order.Message));
            }
        }

        /// <summary>
        /// An order id no longer found is skipped without any message.
        /// </summary>
        private void processApiCancelOrder(string alias, string orderId)
        {
            InstrumentKey instrumentKey;
            InstrumentData instrumentData;
            if (!_instrumentKeysByAliases.TryGetValue(alias, out instrumentKey)
                || !_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                return;
            }

            Order order;
            // there might be such case when we try to process cancellation for staled order.
            // it can be when all orders are cancelled at exchanges and we try to cancel one 
            // order already canceled and DallaNix did not noticed it yet. in such a case
            // we have to omit cancellation of staled order at all.
            if (instrumentData.TradeSubscription.Orders.TryGetValue(orderId, out order))
            {
                // A false result is reported with the order's message.
                if (!order.Delete())
                {
                    Info(string.Format("Cancel order failed : {0}", order.Message));
                }
            }
        }

        /// <summary>
        /// Deletes every working order of this instrument's trade subscription; unknown aliases do
        /// nothing.
        /// </summary>
        private void processApiCancelAll(string alias)
        {
            InstrumentKey instrumentKey;
            InstrumentData instrumentData;
            if (!_instrumentKeysByAliases.TryGetValue(alias, out instrumentKey)
                || !_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                return;
            }

            instrumentData.TradeSubscription.DeleteAll();
        }

        /// <summary>
        /// Cancels working orders and then flattens the net position with a market order.
        /// </summary>
        private void processApiClosePositions(string alias)
        {
            InstrumentKey instrumentKey;
            InstrumentData instrumentData;
            if (!_instrumentKeysByAliases.TryGetValue(alias, out instrumentKey)
                || !_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                return;
            }

            var tradeSubscription = instrumentData.TradeSubscription;

            // order of operations important: first cancel any open orders then do closing. 
            // so processApiSendOrder closing in current net position is called after all working
            // orders for this instrument are cancelled.
            tradeSubscription.DeleteAll();

            // Read right after DeleteAll, from the trade subscription's current statistics.
            var pos = tradeSubscription.ProfitLossStatistics.NetPosition;

            // Example: a net position of -3 sends a buy of 3 (pos < 0 is true); +2 sends a sell of
            // 2. Both prices are NaN, so setOrderPriceAndType makes it a market order.
            if (pos != 0)
            {
                // GTC might work best among all instruments
                processApiSendOrder(alias, pos < 0, double.NaN, double.NaN, Math.Abs(pos), "GTC");
            }
        }

        /// <summary>
        /// Adds during a cancel-replace are skipped so a modification is not reported as a new
        /// order; the API's message, if any, is passed on as Info.
        /// </summary>
        private void processOrderAdded(object sender, OrderAddedEventArgs eventArgs)
        {
            if (eventArgs.InCancelReplace)
                return;

            if (!string.IsNullOrEmpty(eventArgs.Message))
            {
                Info(eventArgs.Message);
            }

            onOrderAdded(eventArgs.Order);
        }

        /// <summary>
        /// Existing orders found when the trade subscription starts are reported as if each had
        /// just been added.
        /// </summary>
        private void processOrderBookDownload(object sender, OrderBookDownloadEventArgs eventArgs)
        {
            foreach (var order in eventArgs.Orders)
            {
                onOrderAdded(order);
            }
        }

        /// <summary>
        /// Cancel-replace deletions are skipped for the same reason as in processOrderAdded; other
        /// deletions report the old order and refresh the status.
        /// </summary>
        private void processOrderDeleted(object sender, OrderDeletedEventArgs eventArgs)
        {
            if (eventArgs.InCancelReplace)
                return;

            if (!string.IsNullOrEmpty(eventArgs.Message))
            {
                Info(eventArgs.Message);
            }

            // OldOrder is used because the order no longer exists after deletion.
            var order = eventArgs.OldOrder;
            var instrumentKey = order.InstrumentKey;
            InstrumentData instrumentData;
            if (_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                _listener.on_order_deleted(
                    instrumentData.Alias,
                    order.SiteOrderKey,
                    1,
                    (int)order.Action,
                    (int)order.OrderQuantity
                );

                sendOnStatusUpdate(instrumentData, instrumentData.TradeSubscription);
            }
        }

        /// <summary>
        /// Uses the updated order and always follows it with a status refresh; unlike add and
        /// delete, cancel-replace updates are not filtered here.
        /// </summary>
        private void processOrderUpdated(object sender, OrderUpdatedEventArgs eventArgs)
        {
            if (!string.IsNullOrEmpty(eventArgs.Message))
            {
                Info(eventArgs.Message);
            }

            var order = eventArgs.NewOrder;
            var instrumentKey = order.InstrumentKey;
            InstrumentData instrumentData;
            if (_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                sendOrderUpdate(instrumentData.Alias, order);
                sendOnStatusUpdate(instrumentData, instrumentData.TradeSubscription);
            }
        }

        /// <summary>
        /// Each fill is reported as an execution, then as an order update, and, once the order is
        /// fully filled, as a completed order.
        /// </summary>
        private void processOrderFilled(object sender, OrderFilledEventArgs eventArgs)
        {
            if (!string.IsNullOrEmpty(eventArgs.Message))
            {
                Info(eventArgs.Message);
            }

            var order = eventArgs.NewOrder;
            var instrumentKey = order.InstrumentKey;
            InstrumentData instrumentData;
            if (_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                var fill = eventArgs.Fill;

                // The alias is passed both as the first and the third argument, and the buy side
                // is taken from the fill rather than the order.
                _listener.on_execution(
                    instrumentData.Alias,
                    order.SiteOrderKey,
                    instrumentData.Alias,
                    (int)fill.Quantity,
                    fill.MatchPrice.ToDouble(),
                    fill.BuySell == BuySell.Buy
                );

                sendOrderUpdate(instrumentData.Alias, order);

                // Only a fully filled trade state triggers on_order_filled; partial fills stop at
                // the update above.
                if (order.TradeState == TradeState.FullyFilled)
                {
                    _listener.on_order_filled(
                        instrumentData.Alias,
                        order.SiteOrderKey,
                        3,
                        (int)fill.Quantity,
                        (int)order.OrderQuantity
                    );
                }
            }
        }

        /// <summary>
        /// A rejected new order is first reported as submitted so the listener knows it before the
        /// rejection; rejected changes produce only a status refresh.
        /// </summary>
        private void processOrderRejected(object sender, OrderRejectedEventArgs eventArgs)
        {
            if (!string.IsNullOrEmpty(eventArgs.Message))
            {
                Info(eventArgs.Message);
            }

            var order = eventArgs.Order;
            var instrumentKey = order.InstrumentKey;
            InstrumentData instrumentData;
            if (_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                // This handles rejection of the initial new order.
                if (eventArgs.Order.Action == OrderAction.Add)
                {
                    _listener.on_order_submitted(
                        instrumentData.Alias,
                        order.SiteOrderKey,
                        order.BuySell == BuySell.Buy,
                        (int)order.Action,
                        (int)order.OrderQuantity,
                        getOrderPrice(order),
                        order.OrderType.ToString(),
                        order.UserTag
                    );
                }

                // Rejections of actions other than Change, such as Add, are forwarded.
                if (eventArgs.Order.Action != OrderAction.Change)
                {
                    // This handles order rejection (either new or updated).
                    _listener.on_order_rejected(
                        instrumentData.Alias,
                        order.SiteOrderKey,
                        order.BuySell == BuySell.Buy,
                        getOrderPrice(order),
                        (int)order.OrderQuantity
                    );
                }

                // Status is refreshed for every rejection, whatever its action.
                sendOnStatusUpdate(instrumentData, instrumentData.TradeSubscription);
            }
        }

        /// <summary>
        /// Shared by live adds and the initial order book download: the order is reported as
        /// submitted, then updated, then the instrument's status is refreshed.
        /// </summary>
        private void onOrderAdded(Order order)
        {
            var instrumentKey = order.InstrumentKey;
            InstrumentData instrumentData;
            if (_instruments.TryGetValue(instrumentKey, out instrumentData))
            {
                _listener.on_order_submitted(
                    instrumentData.Alias,
                    order.SiteOrderKey,
                    order.BuySell == BuySell.Buy,
                    (int)order.Action,
                    (int)order.OrderQuantity,
                    getOrderPrice(order),
                    order.OrderType.ToString(),
                    order.UserTag
                );

                sendOrderUpdate(instrumentData.Alias, order);
                sendOnStatusUpdate(instrumentData, instrumentData.TradeSubscription);
            }
        }

        #endregion

        #region conversion wuth specific colternal TT API data structures

        /// <summary>
        /// Reports the stop price for any order with the Stop modifier and the limit price
        /// otherwise.
        /// </summary>
        private static double getOrderPrice(Order order)
        {
            // For stop orders the stop price is the one reported, matching how
            // processApiModifyOrderPrice treats the incoming price as the stop for those orders.
            if ((order.Modifiers & OrderModifiers.Stop) == OrderModifiers.Stop)
            {
                return order.StopPrice.ToDouble();
            }

            return order.LimitPrice.ToDouble();
        }

        /// <summary>
        /// Example: stopPrice 99.5 and limitPrice NaN gives a stop-market order with stop 99.5;
        /// both NaN gives a plain market order, as used by processApiClosePositions.
        /// </summary>
        private static void setOrderPriceAndType(OrderProfileBase order, double limitPrice, double stopPrice, Instrument instrument)
        {
            // NaN marks an absent price. No stop and no limit gives a market order, a limit alone
            // gives a plain limit, and any stop adds the Stop modifier with the stop price,
            // as market or limit depending on whether a limit was given.
            if (double.IsNaN(stopPrice))
            {
                if (double.IsNaN(limitPrice))
                {
                    order.OrderType = OrderType.Market;
                }
                else
                {
                    order.OrderType = OrderType.Limit;
                    order.LimitPrice = Price.FromDouble(instrument, limitPrice);
                }
            }
            else
            {
                if (double.IsNaN(limitPrice))
                {
                    order.OrderType = OrderType.Market;
                    order.Modifiers = OrderModifiers.Stop;
                    order.StopPrice = Price.FromDouble(instrument, stopPrice);
                }
                else
                {
                    order.OrderType = OrderType.Limit;
                    order.Modifiers = OrderModifiers.Stop;
                    order.StopPrice = Price.FromDouble(instrument, stopPrice);
                    order.LimitPrice = Price.FromDouble(instrument, limitPrice);
                }
            }
        }

        /// <summary>
        /// Only GTC sets a time in force; the other known codes set a restriction. Any other
        /// string, including null, matches no case and leaves the profile unchanged.
        /// </summary>
        private static void setOrderRestrictions(OrderProfileBase order, string duration)
        {
            switch (duration)
            {
                case "GTC":
                    order.TimeInForce = new TimeInForce(TimeInForceCode.GoodTillCancel);
                    break;

                case "FOK":
                    order.Restriction = OrderRestriction.Fok;
                    break;

                case "ATO":
                    order.Restriction = OrderRestriction.MarketOnOpen;
                    break;

                case "ATC":
                    order.Restriction = OrderRestriction.Moc;
                    break;

                case "IOC":
                    order.Restriction = OrderRestriction.Ioc;
                    break;
            }
        }
        #endregion  conversions
    }
}
