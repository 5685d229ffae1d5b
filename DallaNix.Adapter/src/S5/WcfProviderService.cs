/*
 * Bridges a trading API client to an S5Provider listener. Public calls from any thread are
 * marshalled onto a dedicated WinForms message-pump thread, where they drive the API; the API's
 * events, raised on that same thread, are turned into listener callbacks. Subscribe starts a
 * symbol lookup, and its result creates an InstrumentData holding the contract, the tick
 * subscription and an OrderTracker, stored in _subscribed. Order calls need a logged-in account
 * and a known subscription, and return silently otherwise. After a disconnect, the next login
 * looks symbols up again, resubscribes their data and replays missed order history in timestamp
 * order; ShutDown sets a closed flag that the public methods and most handlers check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLAFEN.API;
using TORLAFEN.Data;
using DallaNix.Adapter.Common;
using Contract = TORLAFEN.API.Contract;
using Order = TORLAFEN.API.Order;
using Fill = TORLAFEN.API.Fill;
using Position = TORLAFEN.API.Position;
using Ticks = TORLAFEN.API.Ticks;
using SymbolLookupCriteria = TORLAFEN.API.SymbolLookupCriteria;

// ReSharper disable SimplifyLinqExpression

namespace DallaNix.Adapter.S5
{
	/// <summary>
	/// Owns one API client and one pump thread for its lifetime; every exception inside an entry
	/// point or handler is caught and logged through info rather than thrown to the caller.
	/// </summary>
	internal sealed class WcfProviderService
	{
		/// <summary>
		/// Receiver of every report this class produces: connection state, symbol resolution,
		/// prices through InstrumentData, orders and positions.
		/// </summary>
		private readonly S5Provider _wcfListenerClient;
		/// <summary>
		/// Created on the pump thread in the HandleCreated handler; stays null if creation failed,
		/// and later calls then fail inside their try blocks and are only logged.
		/// </summary>
		private TORLAFENClient _api;

		/// <summary>
		/// Set once by ShutDown and never reset; public methods test it before and again inside
		/// Invoke, because ShutDown may run between the two checks.
		/// </summary>
		private bool _isClosed;
		/// <summary>
		/// First account of the last successful login; null before login, after a disconnect and
		/// after shutdown, which makes the order methods return early.
		/// </summary>
		private TORLAFEN.API.Account _account;

		private readonly MessagePump _synchronizationContext = new MessagePump();
		/// <summary>
		/// Key is the text passed to Subscribe or a resolved contract symbol, compared ordinally. A
		/// null value marks a lookup that is still pending, so the handlers that touch contracts
		/// test for null before use.
		/// </summary>
		private readonly IDictionary<string, InstrumentData>	_subscribed = new Dictionary<string, InstrumentData>(StringComparer.Ordinal);
		/// <summary>
		/// Keys of _subscribed captured at disconnect; login re-issues a lookup for each one, and
		/// the lookup handler removes a symbol when it resubscribes its data.
		/// </summary>
		private readonly HashSet<string>						_symbolsSubscribedBeforeDisconnect = new HashSet<string>();

		/// <summary>
		/// Blocks until the pump thread has created the API client, or failed to, so the object is
		/// usable as soon as the constructor returns.
		/// </summary>
		public WcfProviderService(S5Provider aListener)
		{
			_wcfListenerClient = aListener;
			// The API object is created and all its events are raised on this message-pump thread.
			// Every public call marshals onto it through Invoke, so the handlers and the
			// dictionaries are touched from one thread only.
			// Under Mono the API's WinForms timer does not tick while the hidden pump is the loop's
			// main form, so the loop runs without one; the pump becomes it on closing, which ends the loop.
			var thread = new System.Threading.Thread(() =>
			{
				var context = new System.Windows.Forms.ApplicationContext();
				_synchronizationContext.FormClosing += (sender, args) => context.MainForm = _synchronizationContext;
				// Reading Handle forces the window handle to be created on this thread, which
				// raises HandleCreated and runs the API setup there before the message loop
				// starts.
				var handle = _synchronizationContext.Handle;
				System.Windows.Forms.Application.Run(context);
			}) {IsBackground = true};

			var waitHandle = new System.Threading.ManualResetEvent(false);
			// Must be attached before thread.Start, otherwise the handle could be created before
			// the handler exists and the wait below would never end.
			_synchronizationContext.HandleCreated += (sender, args) =>
			                                         {
			                                         	try
			                                         	{
			                                         		// Every API event handler is attached here, on the
			                                         		// pump thread, so the API raises them on that thread
			                                         		// too; ShutDown detaches the same list.
			                                         		_api = TORLAFENClient.CreateInstance(false);
			                                         		_api.OnLoginComplete +=	processApiOnLoginComplete;
			                                         		_api.OnLoginFailed += processApiOnLoginFailed;
			                                         		_api.OnDisconnected += processApiOnDisconnected;
			                                         		_api.OnError +=	processApiError;
			                                         		_api.OnSymbolLookupReceived += processApiSymoblLookUpReceived;
			                                         		_api.OnPriceTick +=	processApiOnPriceChanged;
			                                         		_api.OnTicksReceived +=	procesApiOnTicksReceived;
			                                         		_api.OnDOMChanged += processApiOnDomChanged;
			                                         		_api.OnOrderConfirmed += processApiOnOrderConfirmed;
			                                         		_api.OnOrderFilled += processApiOnOrderFilled;
			                                         		_api.OnOrderStateChanged +=	processApiOnOrderStateChanged;
			                                         		_api.OnAvgPositionChanged += processApiOnPositionChanged;
			                                         		_api.OnCommandUpdated += processApiOnCommandUpdated;
															_api.EventBatchInterval = 100;
															_api.UUID = "YOUR_TORLAFEN_API_UUID";
			                                         	}
			                                         	catch (Exception e)
			                                         	{
			                                         		info("CreateTorlafenApi: " + e);
			                                         	}
			                                         	finally
			                                         	{
			                                         		// Signalled in finally so the constructor's WaitOne
			                                         		// returns even when creation throws.
			                                         		waitHandle.Set();
			                                         	}
			                                         };
			thread.Start();
			waitHandle.WaitOne();
		}

		/// <summary>
		/// Returns without waiting for login; the outcome arrives later through
		/// processApiOnLoginComplete or processApiOnLoginFailed. A non-numeric S5.Port makes
		/// int.Parse throw, and the exception is only logged.
		/// </summary>
		public void Connect(string aUserName, string aPassword, bool isDemo)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
			                                                                      {
			                                                                      	try
																					{
																						if (_isClosed) return;
																						// The app settings S5.Host, S5.DemoHost and S5.Port name the servers; the price
																						// server listens on the next port.
																						var settings = System.Configuration.ConfigurationManager.AppSettings;
																						_api.Connect(settings[isDemo ? "S5.DemoHost" : "S5.Host"] ?? (isDemo ? "sim.openecry.com": "prod.openecry.com"), int.Parse(settings["S5.Port"] ?? "9200"), aUserName, aPassword, true);
																					}
			                                                                      	catch (Exception e)
			                                                                      	{
			                                                                      		info("Connect: " + e);
			                                                                      	}
			                                                                      }));
		}
		/// <summary>
		/// Only starts a lookup; the subscription becomes usable when
		/// processApiSymoblLookUpReceived receives a matching result.
		/// </summary>
		public void Subscribe(string aProposedSymbol)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
				{
					try
					{
						if (_isClosed) return;
						InstrumentData subscription;
						// A repeated call for a key that is already subscribed or still pending
						// does nothing, so each alias gets at most one lookup in flight.
						if (_subscribed.TryGetValue(aProposedSymbol, out subscription)) return;
						// The null placeholder lets the lookup handler recognise a result it asked
						// for, and makes Unsubscribe able to drop a request that is still pending.
						_subscribed[aProposedSymbol] = null;
						_api.SymbolLookup(aProposedSymbol);
					}
					catch (Exception e)
					{
						info("Subscribe: " + e);
					}
				}));
		}
		/// <summary>
		/// Removing a pending entry is enough to cancel it, because a later lookup result whose
		/// search text is no longer a key is ignored.
		/// </summary>
		public void Unsubscribe(string aSymbolAlias)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
		    {
		        try
		        {
		            if (_isClosed) return;
		            InstrumentData subscribtion;
		            if (!_subscribed.TryGetValue(aSymbolAlias, out subscribtion)) return;
		            _subscribed.Remove(aSymbolAlias);
		            if (subscribtion == null) return;

		            // Mirrors the three subscriptions made on resolution: price updates, depth of
		            // market and the tick stream.
		            _api.Unsubscribe(subscribtion.Contract);
		            _api.UnsubscribeDOM(subscribtion.Contract);
		            _api.CancelSubscription(subscribtion.TicksSubscription);
		        }
		        catch (Exception e)
		        {
		            info("Unsubscribe: " + e);
		        }
		    }));
		}

		/// <summary>
		/// NaN in aLimitPrice or aStopPrice means that price is absent, which selects the order
		/// type in setOrderPriceAndType. The call is dropped with no report when there is no
		/// account or the alias is unknown.
		/// </summary>
		public void SendOrder(string aSymbolAlias, bool isBuyOrder, double aLimitPrice, double aStopPrice, int aQuantity, string aDuration)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
		    {
		        try
		        {
		            if (_isClosed || _account == null) return;
		            InstrumentData subscribtion;
		            if (!_subscribed.TryGetValue(aSymbolAlias, out subscribtion)) return;

		            var order = _api.CreateDraft();
		            order.Account = _account;
		            order.Contract = subscribtion.Contract;
		            setOrderPriceAndType(order, aLimitPrice, aStopPrice);
		            setOrderDuration(order, aDuration);
		            order.Quantity = aQuantity;
		            order.Side = isBuyOrder ? OrderSide.Buy : OrderSide.Sell;
		            _api.SendOrder(order);
		        }
		        catch (Exception e)
		        {
		            info("SendOrder: " + e);
		        }
		    }));
		}
		/// <summary>
		/// Looks the order up by its numeric ID in the API's order map; ids that do not parse or
		/// are unknown are ignored.
		/// </summary>
		public void ModifyOrderPrice(string aSymbolAlias, string orderId, double price)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
			                                                                      {
			                                                                      	try
																					{
																						if (_isClosed || _account == null) return;
																						InstrumentData subscribtion;
																						if (!_subscribed.TryGetValue(aSymbolAlias, out subscribtion)) return;
			                                                                      		int id;
			                                                                      		if (!int.TryParse(orderId, out id))
			                                                                      			return;
																						if (!_api.Orders.ContainsKey(id))
				                                                                      		return;
																						var orig = _api.Orders[id];
																						var order = _api.CreateDraft(orig);
			                                                                      		// Market and any other order types are not modified;
			                                                                      		// the method returns before ModifyOrder is called.
			                                                                      		switch (orig.Type)
			                                                                      		{
			                                                                      			case OrderType.Stop:
			                                                                      				order.Price = price;
			                                                                      				break;
			                                                                      			case OrderType.Limit:
			                                                                      				order.Price = price;
			                                                                      				break;
			                                                                      			case OrderType.StopLimit:
			                                                                      				// Keeps the stop-to-limit distance of a stop-limit
			                                                                      				// order: with Price 100 and Price2 98 the gap is 2,
			                                                                      				// so a new price of 105 gives Price2 103.
			                                                                      				var priceDif = orig.Price - orig.Price2;
			                                                                      				order.Price = price;
			                                                                      				order.Price2 = price - priceDif;
			                                                                      				break;
			                                                                      			default:
			                                                                      				return;
			                                                                      		}
																						_api.ModifyOrder(order);
																					}
			                                                                      	catch (Exception e)
			                                                                      	{
			                                                                      		info("ModifyOrderPrice: " + e);
			                                                                      	}
			                                                                      }));
		}

		/// <summary>
		/// quantity is the wanted remaining size, not the total size.
		/// </summary>
		public void ModifyOrderSize(string aSymbolAlias, string orderId, int quantity)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() => modifyOrdersImpl(aSymbolAlias, orderId, quantity)));
		}
		private void modifyOrdersImpl(string aSymbolAlias, string orderId, int quantity)
		{
			try
			{
			    if (_isClosed || _account == null) return;
			    InstrumentData subscribtion;
			    if (!_subscribed.TryGetValue(aSymbolAlias, out subscribtion)) return;
			    int id;
			    if (!int.TryParse(orderId, out id))
			        return;
			    if (!_api.Orders.ContainsKey(id))
			        return;
			    var orig = _api.Orders[id];
			    var order = _api.CreateDraft(orig);
			    // The API takes total quantity, so quantities already filled are added back: an
			    // order of 10 with 4 filled and a request of 3 becomes a total of 7.
			    order.Quantity = quantity + orig.Fills.TotalQuantity;
			    _api.ModifyOrder(order);
			}
			catch (Exception e)
			{
			    info("ModifyOrder: " + e);
			}
		}

		/// <summary>
		/// Flattens the net position with one opposite order: net -3 sends a buy of 3 priced at the
		/// ask, and net 5 sends a sell of 5 priced at the bid.
		/// </summary>
		public void ClosePositions(string aSymbolAlias)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
		    {
		        try
		        {
		            if (_isClosed || _account == null) return;
		            InstrumentData subscribtion;
		            if (!_subscribed.TryGetValue(aSymbolAlias, out subscribtion)) return;
		            // No position record or a zero net volume means there is nothing to close.
		            if (!_account.AvgPositions.ContainsKey(subscribtion.Contract)) return;

		            var position = _account.AvgPositions[subscribtion.Contract];
		            if (position.Net.Volume == 0) return;

		            var order = _api.CreateDraft();
		            order.Account = _account;
		            order.Contract = subscribtion.Contract;
		            order.Quantity = Math.Abs(position.Net.Volume);
		            order.Side = position.Net.Volume < 0 ? OrderSide.Buy : OrderSide.Sell;
		            var currentPrice = subscribtion.Contract.CurrentPrice;
		            order.Price = position.Net.Volume < 0 ? currentPrice.AskPrice : currentPrice.BidPrice;
		            _api.SendOrder(order);
		        }
		        catch (Exception e)
		        {
		            info("SendOrder: " + e);
		        }
		    }));
		}

		public void CancelOrder(string aSymbolAlias, string orderId)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
			                                                                      {
			                                                                      	try
																					{
																						if (_isClosed || _account == null) return;
																						InstrumentData subscribtion;
																						if (!_subscribed.TryGetValue(aSymbolAlias, out subscribtion)) return;
			                                                                      		int id;
			                                                                      		if (!int.TryParse(orderId, out id)) return;
																						if (_api.Orders.ContainsKey(id))
																							_api.CancelOrder(_api.Orders[id]);
																					}
			                                                                      	catch (Exception e)
			                                                                      	{
			                                                                      		info("SendOrder: " + e);
			                                                                      	}
			                                                                      }));
		}
		public void CancelAll(string aSymbolAlias)
		{
			if (_isClosed) return;
			_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
			                                                                      {
			                                                                      	try
			                                                                      	{
			                                                                      		if (_isClosed || _account == null) return;
			                                                                      		InstrumentData subscribtion;
			                                                                      		if (!_subscribed.TryGetValue(aSymbolAlias, out subscribtion)) return;
			                                                                      		// Matches orders by account, symbol and a non-final
			                                                                      		// state, and copies them to a list first so the loop
			                                                                      		// does not enumerate the dictionary's values while
			                                                                      		// the cancel calls run.
			                                                                      		foreach (var order in _api.Orders.Values.Where(order => order.Account == _account && order.Contract.Symbol == subscribtion.Contract.Symbol && !order.IsFinalState).ToList()) 
			                                                                      			_api.CancelOrder(order);
		                                                                      		}
			                                                                      	catch (Exception e)
			                                                                      	{
			                                                                      		info("SendOrder: " + e);
			                                                                      	}
			                                                                      }));
		}

		/// <summary>
		/// Runs at most once. The flag is raised before marshalling so that calls arriving
		/// meanwhile return early.
		/// </summary>
		public void ShutDown()
		{
			if (_isClosed) return;
			_isClosed = true;
			try
			{
				_synchronizationContext.Invoke(new System.Windows.Forms.MethodInvoker(() =>
				                                                                      {
				                                                                      	// Handlers are detached before Dispose so that no
				                                                                      	// event reaches this object while the client is torn
				                                                                      	// down.
				                                                                      	_api.OnLoginComplete -= processApiOnLoginComplete;
				                                                                      	_api.OnLoginFailed -= processApiOnLoginFailed;
				                                                                      	_api.OnDisconnected -= processApiOnDisconnected;
				                                                                      	_api.OnError -= processApiError;
				                                                                      	_api.OnSymbolLookupReceived -= processApiSymoblLookUpReceived;
				                                                                      	_api.OnPriceTick -= processApiOnPriceChanged;
				                                                                      	_api.OnTicksReceived -= procesApiOnTicksReceived;
				                                                                      	_api.OnDOMChanged -= processApiOnDomChanged;
				                                                                      	_api.OnOrderConfirmed -= processApiOnOrderConfirmed;
				                                                                      	_api.OnOrderFilled -= processApiOnOrderFilled;
				                                                                      	_api.OnOrderStateChanged -= processApiOnOrderStateChanged;
				                                                                      	_api.OnAvgPositionChanged -= processApiOnPositionChanged;
				                                                                      	_api.OnCommandUpdated -= processApiOnCommandUpdated;
				                                                                      	_account = null;
				                                                                      	_api.Dispose();
				                                                                      	// Closing the pump raises FormClosing, whose handler
				                                                                      	// makes the pump the loop's main form, so the
				                                                                      	// message loop and its thread end.
				                                                                      	_synchronizationContext.Close();
				                                                                      }));
			}
			catch (Exception e)
			{
				info("ShutDown: " + e);
			}
		}

		/// <summary>
		/// Raised after a first login and after a failover; in both cases the account is taken
		/// again and earlier subscriptions are restored.
		/// </summary>
		private void processApiOnLoginComplete()
		{
			info("Logon/failover completed: API connected successfully.");
			// Only the account at index 0 is used; all account checks later compare against it.
			_account = _api.Accounts.GetByIndex(0);
			_wcfListenerClient.OnAccountSelected(new Account(_api, _account));

			// Each re-lookup ends in processApiSymoblLookUpReceived, which resubscribes data and
			// replays missed order history for that symbol.
			foreach (var symbol in _symbolsSubscribedBeforeDisconnect)
				_api.SymbolLookup(symbol);
			// Connection is reported only after the account and the re-lookups are in place.
			_wcfListenerClient.SetIsConnected(true);
		}
		private void processApiOnLoginFailed(FailReason aReason)
		{
			_wcfListenerClient.SetIsConnected(false);
			info(string.Format("Logon failed with reason code: {0}", aReason));
		}
		/// <summary>
		/// Keeps the _subscribed entries and their InstrumentData, including the OrderTracker, so a
		/// later login can pick them up; only the API-side data subscriptions are cancelled.
		/// </summary>
		private void processApiOnDisconnected(bool isUnexpected)
		{
			info(string.Format("API disconnected: {0}expected disconnection.", isUnexpected ? "un" : ""));
			_wcfListenerClient.SetIsConnected(false);
			foreach (var kvPair in _subscribed)
			{
			    // Pending keys with null values are remembered too, so their lookup is re-issued
			    // on the next login.
			    _symbolsSubscribedBeforeDisconnect.Add(kvPair.Key);
			    var subscriptionInfo = kvPair.Value;
			    if (subscriptionInfo == null) continue;
			    _api.Unsubscribe(subscriptionInfo.Contract);
			    _api.UnsubscribeDOM(subscriptionInfo.Contract);
			    _api.CancelSubscription(subscriptionInfo.TicksSubscription);
			}
			// Clearing the account makes the order methods and order handlers do nothing until the
			// next login.
			_account = null;
		}
		/// <summary>
		/// Results are matched to requests by SearchText; a result for text that is no longer a key
		/// is dropped.
		/// </summary>
		private void processApiSymoblLookUpReceived(SymbolLookupCriteria aSymbolLookupCriteria, ContractList aContractList)
		{
			if (_isClosed) return;
			try
			{
				// An empty result removes the placeholder, so a later Subscribe with the same text
				// starts a new lookup, and the listener is told the lookup failed.
				if (aContractList.Count == 0)
				{
					_subscribed.Remove(aSymbolLookupCriteria.SearchText);
					_wcfListenerClient.OnSymbolLookupFailed(aSymbolLookupCriteria.SearchText);
					return;
				}
				InstrumentData subscription;
				if (!_subscribed.TryGetValue(aSymbolLookupCriteria.SearchText, out subscription)) return;
				// Only the first matching contract is used.
				var contract = aContractList.First;
				// check whether subscribed under other alias...
				if (_subscribed.TryGetValue(contract.Symbol, out subscription) && subscription != null)
				{
				    // A true Remove means this is the first lookup after a reconnect: the existing
				    // InstrumentData takes the fresh contract and its data is resubscribed.
				    // Otherwise the symbol is already live and only positions and orders are
				    // reported again.
				    if (_symbolsSubscribedBeforeDisconnect.Remove(contract.Symbol))
				    {
				        subscription.Contract = contract;
				        _api.Subscribe(contract);
				        _api.SubscribeDOM(contract);
						subscription.TicksSubscription = _api.SubscribeTicks(contract, DateTime.UtcNow);
				    }
					// Without an account, positions and orders are not reported here;
					// processApiOnLoginComplete brings them through a later lookup.
					if (_account == null) return;
					reportPositionAndWorkingOrders(subscription, getContractPosition(contract));
					processOrdersAfterReconnect(contract, subscription.OrderTracker);
				}
				else
				{
					// The listener learns the mapping from the requested text to the contract
					// symbol, which is the key all later events use.
					_wcfListenerClient.OnSymbolResolved(aSymbolLookupCriteria.SearchText, contract.Symbol, contract.TickSize, contract.ContractSize);
					subscription = new InstrumentData(contract, _wcfListenerClient);
					_subscribed[contract.Symbol] = subscription;
					_api.Subscribe(contract);
					_api.SubscribeDOM(contract);
					subscription.TicksSubscription = _api.SubscribeTicks(contract, DateTime.UtcNow);

					if (_account == null) return;

					reportPositionAndWorkingOrders(subscription, getContractPosition(contract));

					// Orders that were already working before this subscription are announced as
					// sent and then with their fill state, so the listener starts with a full
					// picture.
					foreach (var order in _api.Orders.Values)
						if (order.Account == _account &&
							order.Contract.Symbol == contract.Symbol &&
							!order.IsFinalState)
						    {
						        _wcfListenerClient.OnOrderSent(contract.Symbol, order.ID.ToString(CultureInfo.InvariantCulture), order.IsBuySide, order.Quantity, order.Price);
						        reportOrderChanged(contract.Symbol, order);
						    }
				}
			}
			catch (Exception e)
			{
				info("ProcessApiSymoblLookUpReceived: " + e);
			}
		}
		/// <summary>
		/// Replays the commands, states and fills that happened after the tracker's last connect
		/// time and that the tracker has not yet recorded, so the listener catches up on what
		/// happened while it was disconnected.
		/// </summary>
		private void processOrdersAfterReconnect(Contract contract, OrderTracker orderTracker)
		{
			var cutoffTime = orderTracker.LastConnectTime;
			foreach (var order in _api.Orders.Values)
			{
				if (order.Account != _account || order.Contract.Symbol != contract.Symbol) continue;

				// AddCommand, AddState and AddFill run as a side effect of the Where for every
				// item; only items where they return true are kept. Because the timestamp filter
				// comes later, ids older than the cutoff are still recorded without being
				// replayed.
				var commands = order.Commands.Where(command => orderTracker.AddCommand(command.ID)).Select(command => new {command.Timestamp, Action = (Action) (() => processApiOnCommandUpdated(order, command))});
				// Replays the historical state stored on each state record, not the order's
				// current state.
				var states   = order.States.Where(state => orderTracker.AddState(state.ID)).Select(state => new {state.Timestamp, Action = (Action) (() => processApiOnOrderStateChanged(contract.Symbol, order, state.OrderState))});
				var fills    = order.Fills.Where(fill => orderTracker.AddFill(fill.ID)).Select(fill => new {fill.Timestamp, Action = (Action) (() => processApiOnOrderFilled(order, fill))});
				// Merging the three kinds and sorting by timestamp lets the listener see them in
				// the order they happened; ToList forces the lazy queries, and so the tracker
				// updates, before any action runs.
				commands
					.Concat(states)
					.Concat(fills)
					.Where(x => x.Timestamp > cutoffTime)
					.OrderBy(x => x.Timestamp)
					.ToList()
					.ForEach(x => x.Action());
			}
			// The next replay starts from this moment.
			orderTracker.LastConnectTime = DateTime.UtcNow;
		}
		/// <summary>
		/// Price updates for keys that are unknown or still pending are ignored.
		/// </summary>
		private void processApiOnPriceChanged(Contract contract, Price price)
		{
			if (_isClosed) return;
			try
			{
				InstrumentData subscribtion;
				if (_subscribed.TryGetValue(contract.Symbol, out subscribtion) && subscribtion != null)
					subscribtion.OnPriceTick(price);
			}
			catch (Exception e)
			{
				info("ProcessApiOnPriceTick: " + e);
			}
		}
		/// <summary>
		/// The tick stream is matched by its subscription's contract symbol.
		/// </summary>
		private void procesApiOnTicksReceived(Subscription subscription, Ticks ticks)
		{
			if (_isClosed) return;
			try
			{
				InstrumentData subs;
				if (_subscribed.TryGetValue(subscription.Contract.Symbol, out subs) && subs != null)
					subs.OnTicks(ticks);
			}
			catch (Exception e)
			{
				info("ProcessApiOnPriceTick: " + e);
			}
		}
		private void processApiOnDomChanged(Contract contract)
		{
			if (_isClosed) return;
			try
			{
				InstrumentData subscribtion;
				if (_subscribed.TryGetValue(contract.Symbol, out subscribtion) && subscribtion != null)
					subscribtion.OnDomChanged();
			}
			catch (Exception e)
			{
				info("processApiOnDomChanged: " + e);
			}
		}

		/// <summary>
		/// Writes to the listener and to standard error; if the listener throws, only the fallback
		/// line goes to standard error.
		/// </summary>
		private void info(string aMessage)
		{
			try
			{
				_wcfListenerClient.Info(aMessage);
				Console.Error.WriteLine(aMessage);
			}
			catch(Exception)
			{
				Console.Error.WriteLine("Unable to write error into log: " + aMessage);
			}
		}

		private void warn(string aMessage)
		{
			try
			{
				_wcfListenerClient.Warn(aMessage);
			}
			catch (Exception)
			{
				Console.Error.WriteLine("Unable to write error into log: " + aMessage);
			}
		}

		private void processApiError(Exception ex)
		{
			info("S5 API system error: " + ex.Message);
		}

		/// <summary>
		/// Positions of accounts other than the selected one are ignored.
		/// </summary>
		private void processApiOnPositionChanged(TORLAFEN.API.Account account, Position contractPosition)
		{
			if (_isClosed) return;
			try
			{
				if (_account == null || _account.ID != account.ID) return;
				InstrumentData subscribtion;
				if (_subscribed.TryGetValue(contractPosition.Contract.Symbol, out subscribtion) && subscribtion != null)
					reportPositionAndWorkingOrders(subscribtion, contractPosition);
			}
			catch (Exception e)
			{
				info("ProcessApiOnPositionChanged: " + e);
			}
		}
		/// <summary>
		/// Records the order in the tracker so a later replay skips it, then reports it as sent.
		/// </summary>
		private void processApiOnOrderConfirmed(Order order, int oldOrderId)
		{
			if (_isClosed) return;
			try
			{
				if (_account == null || _account.ID != order.Account.ID) return;
				var symbol = order.Contract.Symbol;
				InstrumentData subscribtion;
				if (_subscribed.TryGetValue(symbol, out subscribtion) && subscribtion != null)
				{
					subscribtion.OrderTracker.AddOrder(order.ID);
					// A market order has no price of its own, so it is reported at the contract's
					// last price, or at the subscription's side-dependent current price when the
					// contract has no current price.
					var currentPrice = order.Contract.CurrentPrice != null ? order.Contract.CurrentPrice.LastPrice : subscribtion.GetCurrentPrice(order.IsBuySide);
					_wcfListenerClient.OnOrderSent(symbol, order.ID.ToString(CultureInfo.InvariantCulture), order.IsBuySide, order.Quantity, order.Type == OrderType.Market ? currentPrice : order.Price);
				}
			}
			catch(Exception e)
			{
				info("ProcessApiOnOrderConfirmed: " + e);
			}
		}
		/// <summary>
		/// Records the fill id so replay after a reconnect does not report this fill a second time,
		/// then reports the fill and the order's new filled and remaining quantities.
		/// </summary>
		private void processApiOnOrderFilled(Order order, Fill fill)
		{
			if (_isClosed) return;
			try
			{
				if (_account == null || _account.ID != order.Account.ID) return;
				var symbol = order.Contract.Symbol;
				InstrumentData subscribtion;
				if (_subscribed.TryGetValue(symbol, out subscribtion) && subscribtion != null)
				{
				    subscribtion.OrderTracker.AddFill(fill.ID);
				    _wcfListenerClient.OnOrderFill(symbol, order.ID.ToString(CultureInfo.InvariantCulture), fill.Quantity, fill.Price, order.IsBuySide);
				    reportOrderChanged(symbol, order);
				}
			}
			catch(Exception e)
			{
				info("ProcessApiOnOrderFilled: " + e);
			}
		}
		/// <summary>
		/// oldOrderState is not used; the order's current state and its last state record are what
		/// get reported and tracked.
		/// </summary>
		private void processApiOnOrderStateChanged(Order order, OrderState oldOrderState)
		{
			if (_isClosed) return;
			try
			{
				if (_account == null || _account.ID != order.Account.ID) return;
				var symbol = order.Contract.Symbol;
				InstrumentData subscribtion;
				if (_subscribed.TryGetValue(symbol, out subscribtion) && subscribtion != null)
				{
				    // The last state record's id is tracked so processOrdersAfterReconnect does
				    // not replay it.
				    subscribtion.OrderTracker.AddState(order.States.Last.ID);
				    processApiOnOrderStateChanged(symbol, order, order.CurrentState);
				    // A state change can alter working volumes, so the position line is refreshed
				    // with the new bid and offer order totals.
				    reportPositionAndWorkingOrders(subscribtion, getContractPosition(order.Contract));	
				}
			}
			catch(Exception e)
			{
				info("ProcessApiOnOrderStateChanged: " + e);
			}
		}
		/// <summary>
		/// Shared by live events and by replay; other states produce no report.
		/// </summary>
		private void processApiOnOrderStateChanged(string symbol, Order order, OrderState orderState)
		{
			var orderId = order.ID.ToString(CultureInfo.InvariantCulture);
			switch (orderState)
			{
				case OrderState.Working:
					// Same market-order price choice as in processApiOnOrderConfirmed.
					var currentPrice = order.Contract.CurrentPrice != null ? order.Contract.CurrentPrice.LastPrice : _subscribed[symbol].GetCurrentPrice(order.IsBuySide);
					_wcfListenerClient.OnOrderSent(symbol, orderId, order.IsBuySide, order.Quantity, order.Type == OrderType.Market ? currentPrice : order.Price);
					break;
				case OrderState.Cancelled:
					_wcfListenerClient.OnOrderCancelled(symbol, orderId);
					break;
				// A rejected order is reported to the receiver as a rejection.
				case OrderState.Rejected:
					_wcfListenerClient.OnOrderRejected(symbol, orderId, order.IsBuySide);
					break;
				// An accepted order carries its current quantities and price, so it is reported as
				// changed rather than as new.
				case OrderState.Accepted:
					reportOrderChanged(symbol, order);
					break;
				case OrderState.Completed:
					_wcfListenerClient.OnOrderFilled(symbol, orderId);
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Only commands in the Executed state are handled; other command updates are ignored.
		/// </summary>
		private void processApiOnCommandUpdated(Order order, Command command)
		{
			if (_isClosed) return;
			try
			{
				if (_account == null || _account.ID != order.Account.ID || command.State != CommandState.Executed) return;
				var symbol = order.Contract.Symbol;
				InstrumentData subscribtion;
				if (_subscribed.TryGetValue(symbol, out subscribtion) && subscribtion != null)
				{
				    subscribtion.OrderTracker.AddCommand(command.ID);
				    // A completed modify leaves the order Accepted, which is when new price and
				    // quantity are sent.
				    if (order.CurrentState == OrderState.Accepted)
				        reportOrderChanged(symbol, order);
				    reportPositionAndWorkingOrders(subscribtion, getContractPosition(order.Contract));
				}
			}
			catch (Exception e)
			{
				info("ProcessApiOnOrderStateChanged: " + e);
			}
		}
		/// <summary>
		/// Requires _account to be non-null; every caller checks this before calling it. Returns
		/// null when the account holds no position in the contract.
		/// </summary>
		private Position getContractPosition(Contract contract)
		{
			return _account.AvgPositions.ContainsKey(contract) ? _account.AvgPositions[contract] : null;
		}

		/// <summary>
		/// Sums the unfilled quantity of every non-final order per side: a buy of 10 with 4 filled
		/// plus a buy of 2 gives a bid order volume of 8.
		/// </summary>
		private void reportPositionAndWorkingOrders(InstrumentData instrumentData, Position contractPosition)
		{
			int bidOrderVolume = 0, offerOrderVolume = 0;
			foreach (var order in _api.Orders.Values.Where(order => order.Account == _account && order.Contract.Symbol == instrumentData.Contract.Symbol && !order.IsFinalState))
			{
				if (order.IsBuySide) bidOrderVolume += order.Quantity - order.Fills.TotalQuantity;
				else offerOrderVolume += order.Quantity - order.Fills.TotalQuantity;
			}
			if (contractPosition != null)
			{
			    var contract = instrumentData.Contract;
			    // Sends the net volume, a formatted average price and, as the last value, long
			    // plus short volume.
			    _wcfListenerClient.OnPositionChanged(instrumentData.Contract.Symbol, contractPosition.CurrencyGain, contractPosition.Net.Volume, Strings.AvgPriceToString(contract.PriceFormat, contract.PriceMultiplier, contract.TickSize, contractPosition.Net.Price), bidOrderVolume, offerOrderVolume, contractPosition.Long.Volume + contractPosition.Short.Volume);
			}
			else _wcfListenerClient.OnPositionChanged(instrumentData.Contract.Symbol, 0, 0, "--", bidOrderVolume, offerOrderVolume, 0);
		}
		/// <summary>
		/// Sends filled quantity, remaining quantity (total minus filled) and the order's price.
		/// </summary>
		private void reportOrderChanged(string contractSymbol, Order order)
		{
			_wcfListenerClient.OnOrderChanged(contractSymbol, order.ID.ToString(CultureInfo.InvariantCulture),
			                                  order.Fills.TotalQuantity, order.Quantity - order.Fills.TotalQuantity, order.Price);
		}

		/// <summary>
		/// NaN in both prices gives Market, a limit price alone gives Limit and a stop price alone
		/// gives Stop; with both set, Price holds the stop and Price2 the limit for StopLimit.
		/// </summary>
		private static void setOrderPriceAndType(OrderDraft anOrder, double aLimitPrice, double aStopPrice)
		{
			if (double.IsNaN(aStopPrice))
			{
				if (double.IsNaN(aLimitPrice))	anOrder.Type = OrderType.Market;
				else
				{
					anOrder.Price	= aLimitPrice;
					anOrder.Type	= OrderType.Limit;
				}
			}
			else if (double.IsNaN(aLimitPrice))
			{
				anOrder.Price	= aStopPrice;
				anOrder.Type	= OrderType.Stop;
			}
			else
			{
				anOrder.Price	= aStopPrice;
				anOrder.Price2	= aLimitPrice;
				anOrder.Type	= OrderType.StopLimit;
			}
		}
		/// <summary>
		/// Only "GTC", "FOK" and "IOC" set flags; any other value, including null, leaves the
		/// draft's flags as they were.
		/// </summary>
		private void setOrderDuration(OrderDraft anOrder, string aDuration)
		{
			switch (aDuration)
			{
				case "GTC": anOrder.Flags = OrderFlags.GTC; break;
				case "FOK": anOrder.Flags = OrderFlags.FOK; break;
				case "IOC": anOrder.Flags = OrderFlags.IOC; break;
			}
		}
	}
}
