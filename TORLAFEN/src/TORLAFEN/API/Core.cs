/*
 * Keeps a client-side copy of a trading server session and raises the client's events as that copy
 * changes. Responses from the front execution layer reach DispatchClientResponse through
 * FrontLayer_ResponseReceived. Until LoadClient has applied the login snapshot, they are held in a
 * queue. After that, each part of a response goes to its Process or Store method between
 * BeginUpdate and EndUpdate, so the events queued through CallEvent run only once the whole
 * response has been applied. Quotes are instead merged per contract and flushed every 50 ms by
 * CheckEvents, which VerifyConnection calls along with its timeout, reconnect and keep-alive work.
 * Outgoing requests go through Write, which fills in the UUID chosen by SelectUUID. Price, DOM and
 * histogram subscriptions are counted per contract, and continuous contracts are handed to a
 * ContinuousSubscriptionMachine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Linq;

namespace TORLAFEN.API
{
	using Bases;
	using Protocol;
	using Data;
	using HashTools;
	using Security;
	using Layers;
	using Strategies;

	/// <summary>
	/// Holds every list the session mirrors (accounts, contracts, orders, positions, subscriptions
	/// and more) and the connection state around them. All of its members read and change these
	/// shared lists, so work on them is expected to run on the thread that ThreadingPolicy posts
	/// to.
	/// </summary>
	internal class Core : IDisposable
	{
		/// <summary>
		/// True when any loaded user has ID -1. Users is rebuilt by ProcessRelations and filled out
		/// by AddUserTraders, so the result follows the last relations list that was received.
		/// </summary>
		public bool IsAdministrator
		{
			get
			{
				foreach ( User user in Users )
				{
					if ( user.ID == -1 )
						return true;
				}
				return false;
			}
		}

		#region Threading Policy

		/// <summary>
		/// Actions that CallEvent collects while a response or a price batch is applied. EndUpdate
		/// runs them in order once the state is complete.
		/// </summary>
		private readonly List<APIAction> _deferredEvents = new List<APIAction>();

		/// <summary>
		/// True only while EndUpdate is running the queued actions. CallEvent checks it to decide
		/// between running an action now and queuing it.
		/// </summary>
		bool _directCallEvents = false;

		/// <summary>
		/// Opens an update window. Clearing the list means EndUpdate runs only the actions queued
		/// since this call, and anything queued outside a window is dropped here.
		/// </summary>
		private void BeginUpdate()
		{
			_deferredEvents.Clear();
		}

		private void EndUpdate( ClientResponse response )
		{
			// Set before the loop. An action that itself calls CallEvent then runs the nested
			// action at once instead of adding to the list being enumerated, which would make the
			// foreach throw.
			_directCallEvents = true;
			try
			{
				foreach ( APIAction action in _deferredEvents )
				{
					if ( action != null )
					{
						// Each action has its own try, so one failing handler is reported through
						// HandleCaughtException and the remaining actions still run.
						try
						{
							action();
						}
						catch ( Exception e )
						{
							HandleCaughtException(response, e);
						}
					}
				}
			}
			finally
			{
				// Restored in finally so that later CallEvent calls go back to queuing even if the
				// enumeration throws.
				_directCallEvents = false;
			}
			// Emptied after the run so that the same actions cannot run again at the next
			// EndUpdate.
			_deferredEvents.Clear();
		}

		/// <summary>
		/// Wraps the exception in a SoftwareErrorException and offers it to the client's error
		/// handlers. It is also reported to the server through SendSysMessage when no handler took
		/// it and TrackUnhandledExceptions is on, or whenever IsTorlafenStackTrace passes. The
		/// response is null when called from CheckEvents' flush, and string.Format then prints it
		/// as an empty string.
		/// </summary>
		private void HandleCaughtException(ClientResponse response, Exception ex)
		{
			SoftwareErrorException swException = new SoftwareErrorException(ex);
			bool handled = _client.FireOnError(swException);
			if ((!handled && _client.TrackUnhandledExceptions) || IsTorlafenStackTrace(ex))
			{
				SendSysMessage(ex, "Error {0} processing {1}", ex, response);
			}
		}

		/// <summary>
		/// Walks the exception's stack frames. Frames with no method, no namespace, or a namespace
		/// starting with "System" are skipped. It returns false at the first remaining frame whose
		/// assembly Loader.IsAssemblySigned rejects. Example: a passing frame followed by a frame
		/// from a rejected assembly gives false. With no rejected frame it returns true, and it
		/// also returns true when walking the trace throws, because the empty catch falls through
		/// to the final return.
		/// </summary>
		private bool IsTorlafenStackTrace(Exception ex)
		{
			try
			{
				StackTrace trace = new StackTrace(ex);
				for (int i = 0; i < trace.FrameCount; i++)
				{
					StackFrame frame = trace.GetFrame(i);
					MethodBase method = frame.GetMethod();
					if (method == null)
						continue;
					Type type = method.ReflectedType;
					if (type.Namespace == null)
						continue;
					// A prefix test, so any namespace that begins with those six letters is
					// skipped as well.
					if (type.Namespace.StartsWith("System"))
						continue;
					if (!Loader.IsAssemblySigned(type.Assembly))
						return false;
				}
			}
			catch
			{ }
			return true;
		}

		/// <summary>
		/// Price changes waiting for the next CheckEvents flush, one entry per contract. Because
		/// AddPriceEvent keeps the first old price and only replaces the new one, a burst of quotes
		/// gives one comparison per contract per flush.
		/// </summary>
		private readonly SortedList<Contract, PricePair> _priceEvents = new SortedList<Contract, PricePair>();

		/// <summary>
		/// Inside EndUpdate the action runs at once. Anywhere else it is queued for the next
		/// EndUpdate, where BeginUpdate may clear it first.
		/// </summary>
		private void CallEvent(APIAction action)
		{
			if ( _directCallEvents )
			{
				action();
			}
			else
			{
				_deferredEvents.Add(action);
			}
		}

		#endregion

		/// <summary>
		/// Milliseconds between reconnect attempts for both the main and the price connection. The
		/// slow-connection simulation in ReducedDataFeed also uses it as its timeout.
		/// </summary>
		private const int ReconnectTimeOut = 1000;
		/// <summary>
		/// Minimum milliseconds between two price-event flushes in CheckEvents.
		/// </summary>
		private const int EventsTimeOut = 50;
		/// <summary>
		/// LightReconnectFailed turns true once _reconnectAttempt exceeds this, so the first retry
		/// is silent and the second raises OnDisconnected.
		/// </summary>
		private const int LightReconnectAttempts = 1;

		/// <summary>
		/// Filled from the login data in LoadClient. Subscribe checks each price request against it
		/// before anything is sent.
		/// </summary>
		private readonly PriceRestraints _priceRestraints = new PriceRestraints();

		/// <summary>
		/// These lists are cleared and refilled by LoadClient on a fresh login and changed piece by
		/// piece by the dispatch methods afterwards.
		/// </summary>
		internal readonly AccountList Accounts = new AccountList();
		internal readonly ExchangeList Exchanges = new ExchangeList();
		internal readonly CurrencyList Currencies = new CurrencyList();
		internal readonly OrderList Orders = new OrderList();
		internal readonly ContractGroupList ContractGroups = new ContractGroupList();
		internal readonly BaseContractList BaseContracts = new BaseContractList();
		internal readonly ContractList Contracts = new ContractList();
		internal readonly UserList Users = new UserList();
		internal readonly ChannelList Channels = new ChannelList();
		internal readonly TraderList Traders = new TraderList();
		internal readonly PitGroupList PitGroups = new PitGroupList();
		internal readonly RouteList Routes = new RouteList();
		internal readonly ClearingHouseList ClearingHouses = new ClearingHouseList();
		internal readonly PropertyList Props = new PropertyList();
		internal readonly NewsMessages News = new NewsMessages();
		internal readonly ChatMessages Chat = new ChatMessages();
		internal readonly CategoryList Categories = new CategoryList();
		/// <summary>
		/// Accounts of type Wash are kept here instead of in Accounts by AddAccount. AddOrder looks
		/// here when Accounts lacks the order's account.
		/// </summary>
		internal readonly AccountList WashAccounts = new AccountList();
		/// <summary>
		/// Position contract → account → open detailed position. ProcessPrice reads it to find the
		/// accounts a price change touches without scanning every account, and _CheckOpenPosition
		/// keeps it current.
		/// </summary>
		internal readonly SortedList<Contract, SortedList<Account, Position>> OpenPositions = new SortedList<Contract, SortedList<Account, Position>>();
		internal OSM.Info.AlgoList OsmAlgoList = new OSM.Info.AlgoList();
		internal readonly SubscriptionList Subscriptions = new SubscriptionList();
		internal readonly AllocationBlockList AllocationBlocks = new AllocationBlockList();
		internal readonly LoggedUserClientList LoggedUserClients = new LoggedUserClientList();
		/// <summary>
		/// Replaced whole on the initial load and merged entry by entry on live updates in
		/// ProcessRisks. GetRelated and MarginRelatedRiskLimits read it.
		/// </summary>
		internal RiskLimitDetailList RiskLimits = new RiskLimitDetailList();

		/// <summary>
		/// Currency → accounts whose position summary must be raised again. It is used as a set:
		/// only the keys are read, and the bool values are always true.
		/// </summary>
		private class CurrencyAccountCheckList : SortedList<Currency, SortedList<Account, bool>> { }

		/// <summary>
		/// Copied from the login data on a fresh login.
		/// </summary>
		internal DateTime ExpirationPasswordDate;

		/// <summary>
		/// Started in the constructor and stopped in Dispose. It is passed to the
		/// ContinuousSubscriptionMachine.
		/// </summary>
		Scheduler _scheduler;

		private readonly TORLAFENClient _client;
		internal Certificate Certificate;
		internal ExecutionLayer FrontLayer;
		private readonly Connection _connection;
		internal readonly ServerStrategyManager ServerStrategyManager;
		internal readonly SymbolLookupProcessor SymbolLookupProcessor;

		/// <summary>
		/// Computed on first use from RiskLimits. CheckMarginChanges resets it whenever a changed
		/// detail is margin-related, so the next read rebuilds it.
		/// </summary>
		internal readonly LazyValue<RiskLimitDetailList> MarginRelatedRiskLimits;

		internal readonly DashboardMessages DashboardMessages = new DashboardMessages(Tools.Empty<DashboardMessage>());

		/// <summary>
		/// Connection parameters kept by Connect so that DoConnect and DoPriceConnect can reconnect
		/// later without the caller.
		/// </summary>
		private string _host;
		private string _username;
		private string _password;
		private int _port;
		/// <summary>
		/// The caller's reconnect wish from Connect. It is copied into AutoReconnect only after a
		/// successful login, so a first connect that fails is never retried.
		/// </summary>
		private bool _needAutoReconnect;
		/// <summary>
		/// True while VerifyConnection should keep calling DoConnect. Connect, Disconnect and a
		/// successful login clear it.
		/// </summary>
		private bool _waitingAutoReconnect = false;
		/// <summary>
		/// Retries since the last completed login. LoadClient resets it to 0, and
		/// LightReconnectFailed compares it with LightReconnectAttempts.
		/// </summary>
		private int _reconnectAttempt;
		/// <summary>
		/// Responses that arrive before CompleteConnected. LoadClient takes them all, folds their
		/// contracts into the snapshot, and dispatches the rest after loading.
		/// </summary>
		private readonly Queue<ClientResponse> _heldClientResponses = new Queue<ClientResponse>();
		/// <summary>
		/// Makes FireOnDisconnect raise OnDisconnected once per connection. LoadClient clears it
		/// and raises OnLoginComplete when it was set.
		/// </summary>
		private bool _onDisconnectedFired = false;
		/// <summary>
		/// The remoting UUID last sent in a RemotingSession request. The RemotingUUID getter
		/// registers again whenever this differs from _ruuid.
		/// </summary>
		private string _lastRegisteredUUID = null;
		/// <summary>
		/// True until DoConnect's connect call returns. VerifyConnection sets it again when it sees
		/// the connection closed.
		/// </summary>
		internal bool Closed = true;
		/// <summary>
		/// Set only at the end of LoadClient. It gates response dispatch, price-connection retries
		/// and the recalculation in UseHypoPnL.
		/// </summary>
		internal bool CompleteConnected = false;
		internal bool AutoReconnect = false;
		private bool _useHypoPnL = false;
		/// <summary>
		/// Price hosts used in turn by DoPriceConnect. Connect puts PriceHost here when it is set;
		/// when the list is empty the main host is used.
		/// </summary>
		private readonly List<string> _priceHosts = new List<string>();
		private int _currentPriceHostIndex;

		/// <summary>
		/// Remoting UUID, set through RemotingUUID. Its starting value differs from the null in
		/// _lastRegisteredUUID, so the first read of RemotingUUID registers it.
		/// </summary>
		private string _ruuid = "<none>";
		internal string PriceHost = string.Empty;

		/// <summary>
		/// Minimum time between two rate events for the same currency when the rate comes from
		/// UpdateCurrency.
		/// </summary>
		internal TimeSpan FxCurrencyUpdateInterval = TimeSpan.FromSeconds(10.0);

		/// <summary>
		/// Earliest time CheckEvents may flush again.
		/// </summary>
		DateTime _nextEvents = DateTime.Now;
		/// <summary>
		/// Passed to OnDisconnected. Disconnect sets it false, while Connect and every retry set it
		/// true.
		/// </summary>
		bool _unexpectedDisconnect = true;
		/// <summary>
		/// MinValue so that the first reconnect check passes at once.
		/// </summary>
		DateTime _nextReconnectTime = DateTime.MinValue;

		/// <summary>
		/// Currency ID → time of the last rate event fired from UpdateCurrency. A missing entry
		/// yields default(DateTime), which is DateTime.MinValue, so the first update of each
		/// currency is never held back.
		/// </summary>
		readonly CreatingDictionary<int, DateTime> _lastCurrencyUpdate = new CreatingDictionary<int, DateTime>( delegate { return default(DateTime); } );
		private readonly ContinuousSubscriptionMachine _continuousSubscriptionMachine;
		/// <summary>
		/// GetNextLocalOrderID hands out -1, -2, -3 and so on. ConfirmOrder later replaces such an
		/// ID with the server's through UpdateID(ReplaceLocalID, ...).
		/// </summary>
		int _localOrderID = -1;
		/// <summary>
		/// Post-incremented, so RequestCreateContract returns 1, 2, 3 and so on.
		/// </summary>
		int _contractRequestID = 1;
		/// <summary>
		/// Starts at 0 and is pre-incremented, so the first continuous-rule request ID is 1.
		/// </summary>
		int _continuousContractRuleRequestID;
		/// <summary>
		/// Its top entry is the UUID that SelectUUID falls back to when the permission demand
		/// fails.
		/// </summary>
		internal readonly Stack<string> AppIdentifiers = new Stack<string>();
		private bool ServerSupportsFeatures( string serverVersion )
		{
			bool isLegacyServer = serverVersion == "TORLAFEN Server 4.0.0.0";
			return !isLegacyServer;
		}

		/// <summary>
		/// The connection is built first because FrontLayer wraps it. The response handler is
		/// attached to that layer, and the scheduler is started before the
		/// ContinuousSubscriptionMachine is given it.
		/// </summary>
		internal Core( TORLAFENClient client )
		{
			_client = client;
			ServerStrategyManager = new ServerStrategyManager(this);
			// The price stream reports that it is ready on its reading thread. The subscriptions are
			// walked on the API's thread, the one that changes them.
			_connection = new Connection( client ) { ResubscribeAll = () => ThreadingPolicy.Post( ResubscribeAll ) };
			FrontLayer = new TORLAFENConnectionLayer( _connection );
			FrontLayer.ResponseReceived += FrontLayer_ResponseReceived;
			FrontLayer.TORLAFENClient = client;

			SymbolLookupProcessor = new SymbolLookupProcessor( this, client.FireOnSymbolLookup );

			_scheduler = new Scheduler();
			_scheduler.Start();
			_continuousSubscriptionMachine = new ContinuousSubscriptionMachine(this, _scheduler);

			// The lambda captures this and reads RiskLimits only when evaluated. After
			// ProcessRisks replaces the list and CheckMarginChanges resets the value, the next
			// read sees the new list.
			MarginRelatedRiskLimits = new LazyValue<RiskLimitDetailList>(() =>
			                                                             RiskLimits.Select(rl => rl.IsMarginRelated(this))
				);
		}

		internal TORLAFENClient Client
		{
			get { return _client; }
		}

		/// <summary>
		/// The client's threading policy. Post on it moves work such as ResubscribeAll, Reconnect
		/// and synthesized responses onto the API thread.
		/// </summary>
		internal ThreadingPolicy ThreadingPolicy
		{
			get { return _client.ThreadingPolicy; }
		}

		/// <summary>
		/// Stacks a layer from the assembly on top of FrontLayer. Detaching first and reattaching
		/// in finally leaves exactly one handler on whatever FrontLayer is afterwards. If
		/// Loader.Load throws, the assignment never happens, FrontLayer is still the previous
		/// layer, and the failure is only logged.
		/// </summary>
		internal void AddLayer( Assembly assembly )
		{
			FrontLayer.ResponseReceived -= FrontLayer_ResponseReceived;
			try
			{
				FrontLayer = Loader.Load( FrontLayer, assembly, _client );
			}
			catch ( Exception e )
			{
				_client.LogCore( "Assembly failed to load: {0} {1}", assembly.ToString(), e );
			}
			finally
			{
				FrontLayer.TORLAFENClient = _client;
				FrontLayer.ResponseReceived += FrontLayer_ResponseReceived;
			}
		}

		/// <summary>
		/// An InitiateReconnect triggers a full reconnect. A response with a Challenge reports that
		/// the price stream is ready. Anything else goes to DispatchClientResponse.
		/// </summary>
		void FrontLayer_ResponseReceived( ClientResponse response )
		{
			if ( response is InitiateReconnect )
			{
				Reconnect( true );
				return;
			}
			else
			{
				if ( response.Challenge != null )
				{
					_connection.PriceConnectionReady = true;
					// For the legacy server version the subscriptions are resent here, on the
					// thread that raised the response.
					if ( !ServerSupportsFeatures( response.Challenge.ServerVersion ) )
						ResubscribeAll();
				}
				else
					DispatchClientResponse( response );
			}
		}

		/// <summary>
		/// Example: attempt 1 gives false and attempt 2 gives true, because LightReconnectAttempts
		/// is 1.
		/// </summary>
		private bool LightReconnectFailed
		{
			get { return _reconnectAttempt > LightReconnectAttempts; }
		}

		/// <summary>
		/// Stores any value except the one literal compared below, which throws
		/// InvalidOperationException and leaves dest unchanged. It takes ref so that it can write
		/// either _ruuid or the connection's UUID field.
		/// </summary>
		private void SetUUID( ref string dest, string value )
		{
			if ( value != "00000000-0000-0000-0000-000000000000" )
				dest = value;
			else
				throw new InvalidOperationException( "TORLAFEN Unique Identifier is not allowed to be used in 3rd party applications." );
		}

		/// <summary>
		/// The getter sends a RemotingSession request whenever the current value has not yet been
		/// registered. The setter ignores an unchanged value. If SetUUID throws, _ruuid keeps its
		/// old value and nothing is registered.
		/// </summary>
		internal string RemotingUUID
		{
			get
			{
				if ( _lastRegisteredUUID != _ruuid )
					RegisterRemotingSession();
				return _ruuid;
			}
			set
			{
				if ( value != _ruuid ) 
				{
					SetUUID( ref _ruuid, value );
					RegisterRemotingSession();
				}
			}
		}

		/// <summary>
		/// Stored on the connection. The setter goes through SetUUID's check, which DoConnect
		/// avoids by writing the field directly.
		/// </summary>
		internal string UUID
		{
			get { return _connection.UUID; }
			set { SetUUID( ref _connection.UUID, value ); }
		}

		/// <summary>
		/// _lastRegisteredUUID is set before Write. If Write has to call SelectUUID, that can read
		/// RemotingUUID, and the getter then finds nothing to register instead of recursing.
		/// </summary>
		private void RegisterRemotingSession()
		{
			_lastRegisteredUUID = _ruuid;
			Write( new ClientRequest
				   {
					   UUID = UUID,
					   Order = new OrderRequest
							   {
								   RemotingSession = new RemotingSession { StartTime = DateTime.UtcNow, UUID = _ruuid }
							   }
				   }
			);
		}

		/// <summary>
		/// Turning it on while CompleteConnected recalculates every account at once. Turning it off
		/// only stores the flag, which ProcessPrice reads on later quotes to decide whether bid and
		/// ask moves matter.
		/// </summary>
		public bool UseHypoPnL
		{
			get { return _useHypoPnL; }
			set
			{
				if ( _useHypoPnL != value )
				{
					_useHypoPnL = value;
					if ( _useHypoPnL && CompleteConnected )
						RecalculatePositions();
				}
			}
		}

		/// <summary>
		/// Resets the session state and opens both connections. AutoReconnect stays false until
		/// DispatchClientResponse sees a successful login. Subscriptions are dropped because the
		/// new session starts without any. The main connection is started before the price
		/// connection.
		/// </summary>
		internal void Connect( string host, int port, string username, string password, bool autoReconnect, Certificate certificate )
		{
			_host = host;
			_port = port;
			_username = username;
			_password = password;
			AutoReconnect = false;
			_needAutoReconnect = autoReconnect;
			_waitingAutoReconnect = false;
			_unexpectedDisconnect = true;
			Certificate = certificate;
			_priceHosts.Clear();
			if (!string.IsNullOrEmpty(PriceHost))
				_priceHosts.Add(PriceHost);
			Subscriptions.Clear();

			_onDisconnectedFired = false;
			_connection.ResetSessions();
			DoConnect();
			DoPriceConnect();
		}

		/// <summary>
		/// Formats the assembly's public key token with BitConverter.ToString, so bytes 0xB7, 0x7A
		/// become "B7-7A". A null assembly gives an empty string.
		/// </summary>
		private static string GetAssemlyTokenString(Assembly assembly)
		{
			return assembly == null ? string.Empty : BitConverter.ToString(new AssemblyName(assembly.FullName).GetPublicKeyToken());
		}

		/// <summary>
		/// True when this library's assembly and the entry assembly give the same token string from
		/// GetAssemlyTokenString.
		/// </summary>
		private static bool IsTORLAFENExecuting
		{
			get
			{
				return GetAssemlyTokenString(Assembly.GetExecutingAssembly()) == GetAssemlyTokenString(Assembly.GetEntryAssembly());
			}
		}

		/// <summary>
		/// When IsTORLAFENExecuting and the connection has no UUID yet, it writes the literal
		/// straight into _connection.UUID. Going through the UUID setter would make SetUUID throw
		/// for that value. Closed is cleared only if _connection.Connect returns, and a throw is
		/// caught by VerifyConnection's retry, which schedules the next attempt.
		/// </summary>
		internal void DoConnect()
		{
			if ( IsTORLAFENExecuting && string.IsNullOrEmpty( _connection.UUID ) )
				_connection.UUID = "00000000-0000-0000-0000-000000000000";
			_connection.Connect( _host, _port, _username, _password, Certificate );
			Closed = false;
			FrontLayer.Connect();
		}

		/// <summary>
		/// Drops the pending price events and connects the price stream on port _port + 1, so a
		/// main port of 9000 gives 9001. The host index then moves on modulo the list size: with
		/// one host it stays 0, and with three hosts it goes 0, 1, 2, 0.
		/// </summary>
		private void DoPriceConnect()
		{
			_priceEvents.Clear();
			var priceHost = _host;
			if (_priceHosts.Count > 0)
			{
				priceHost = _priceHosts[_currentPriceHostIndex];
				_currentPriceHostIndex = (_currentPriceHostIndex + 1)%_priceHosts.Count;
			}
			_connection.ConnectPrice(priceHost, _port + 1, _username, _password);
		}

		/// <summary>
		/// Marks the close as requested, so OnDisconnected reports false and no retry is scheduled,
		/// then closes the connection and the layer.
		/// </summary>
		internal void Disconnect()
		{
			_unexpectedDisconnect = false;
			AutoReconnect = false;
			_waitingAutoReconnect = false;
			_connection.Close("by request");
			FrontLayer.Disconnect();
		}

		/// <summary>
		/// Raises OnDisconnected at most once until LoadClient clears the flag, and drops all
		/// subscriptions with it.
		/// </summary>
		private void FireOnDisconnect()
		{
			if ( !_onDisconnectedFired )
			{
				_onDisconnectedFired = true;
				_client.FireOnDisconnected( _unexpectedDisconnect );
				Subscriptions.Clear();

			}
		}

		/// <summary>
		/// Periodic step. It flushes price events, pumps the layer, then does one of three things.
		/// While a retry is pending and Core is closed, it retries DoConnect once the delay has
		/// passed. When the connection has just closed, it records the close. When only the price
		/// stream is down, it reconnects that stream. The keep-alive is written only when neither
		/// of the first two cases returned early.
		/// </summary>
		internal void VerifyConnection()
		{
			CheckEvents();
			FrontLayer.MainThreadPump();
			if ( _waitingAutoReconnect && Closed )
			{
				if( _nextReconnectTime < DateTime.Now )
				{
					// Each due retry counts as one attempt. From the second attempt on,
					// OnDisconnected is raised, but only once, because of _onDisconnectedFired.
					_reconnectAttempt++;
					if ( LightReconnectFailed )
						FireOnDisconnect();
					try
					{
						// Only a lost connection is retried, so its disconnect stays unexpected.
						_unexpectedDisconnect = true;
						DoConnect();
					}
					catch
					{
						// The next try is 1000 ms later. A DoConnect that returns clears Closed,
						// which ends this branch and leaves the login reply to arrive through
						// dispatch.
						_nextReconnectTime = DateTime.Now.AddMilliseconds( ReconnectTimeOut );
					}
				}
				return;
			}

			// CheckTimeout gets whether login has completed, so the connection can apply its own
			// timeout rules in each phase.
			_connection.CheckTimeout(CompleteConnected);
			if ( _connection.Closed && !Closed )
			{
				// The connect-failure error is raised only for a login that never completed, was
				// not a retry, was not requested, and has a non-empty LastError.
				Closed = true;
				if ( !CompleteConnected && !_waitingAutoReconnect && _unexpectedDisconnect && _connection.LastError != string.Empty )
					_client.FireOnError(new TORLAFENError(null, string.Format("Connect to TORLAFEN Server failed. Please check your internet connection.\n{0}", _connection.LastError)));
				CompleteConnected = false;
				// Schedules a retry when reconnecting is enabled. OnDisconnected is then held back
				// until LightReconnectFailed, or until a fresh login in LoadClient raises it.
				if ( AutoReconnect )
				{
					_nextReconnectTime = DateTime.Now.AddMilliseconds( ReconnectTimeOut );
					_waitingAutoReconnect = true;
				}
				_priceEvents.Clear();
				_connection.Clear();
				if ( !_waitingAutoReconnect )
					FireOnDisconnect();
				return;
			}
			else if ( _connection.PriceClosed && CompleteConnected && !Closed )
			{
				if(_nextReconnectTime < DateTime.Now)
				{
					DoPriceConnect();
					_nextReconnectTime = DateTime.Now.AddMilliseconds(ReconnectTimeOut);
				}
			}

			_connection.WriteKeepAlive();
		}

		/// <summary>
		/// Sends the subscribe request again for every subscription that is updatable and not on a
		/// continuous contract. One-shot and continuous subscriptions are skipped.
		/// </summary>
		private void ResubscribeAll()
		{
			foreach(Subscription sub in Subscriptions)
			{
				if (!sub.Updatable || (sub.Contract != null && sub.Contract.IsContinuous))
					continue;
				this.Write(new ClientRequest { Price = sub.ToSubscribeReq() });
			}
		}

		/// <summary>
		/// A failed login disconnects first and then raises LoginFailed. A successful login loads
		/// the snapshot and only then turns on automatic reconnect. Every other response is held
		/// until login has completed, then applied inside an update window.
		/// </summary>
		private void DispatchClientResponse( ClientResponse response )
		{
			if ( response.InitializationResponse != null && response.InitializationResponse.LoginStatus != FailReason.OK )
			{
				Disconnect();
				_client.FireOnLoginFailed( response.InitializationResponse.LoginStatus );
				return;
			}

			if( response.InitializationResponse != null && response.InitializationResponse.LoginStatus == FailReason.OK )
			{
				LoadClient( response.InitializationResponse );
				_waitingAutoReconnect = false;
				AutoReconnect = _needAutoReconnect;
				return;
			}

			// Held responses are taken by LoadClient, which folds their contracts into the
			// snapshot and dispatches the rest afterwards.
			if ( !CompleteConnected )
			{
				_heldClientResponses.Enqueue(response);
				return;
			}
			BeginUpdate();
			try
			{

				#region Order Response

				// A non-zero ReplaceLocalID makes the response a confirmation of a locally created
				// order or command. Otherwise the parts are applied in a fixed order: order,
				// version, strategy link, command, state, fill and extended data. A state or fill
				// then finds the order created earlier in the same response.
				if( response.Order != null )
				{
					if (response.Order.ReplaceLocalID != 0)
					{
						if( response.Order.Order != null )
							ConfirmOrder( response.Order );
						else if( response.Order.Command != null )
							ConfirmCommand( response.Order );
					}
					else
					{
						if( response.Order.Order != null )
							ProcessOrderCreated( response.Order );
						if( response.Order.Version != null )
							ProcessOrderVersion( response.Order );
						if (response.Order.ServerStrategyLink != null)
							ServerStrategyManager.ProcessStrategyLink(response.Order.ServerStrategyLink);
						if( response.Order.Command != null )
							UpdateCommand( response.Order );
						if( response.Order.State != null )
							AddOrderState( response.Order.State, true );
						if( response.Order.Fill != null )
							AddOrderFill( response.Order.Fill );
						if ( response.Order.AllocBlock != null )
							ProcessAllocationBlock( response.Order.AllocBlock );
						if ( response.Order.OrderExtData != null )
							ProcessOrderExtendedData( response.Order.OrderExtData );
						if ( response.Order.FillExtData != null )
							ProcessFillExtendedData( response.Order.FillExtData, true );
						if ( response.Order.PostAllocation != null )
							ProcessPostAllocation( response.Order.PostAllocation );
					}
				}

				#endregion

				#region Account Response

				// Account parts. Positions, balances and margins queue their events through
				// CallEvent, so they run together at EndUpdate.
				if( response.Account != null )
				{
					if( response.Account.Position != null )
						StorePosition( response.Account.Position, true );
					if( response.Account.Balance != null )
						UpdateBalance( response.Account.Balance, true );
					if( response.Account.SpanMargin != null )
						UpdatePortfolioMargin( response.Account.SpanMargin, true );
					if( response.Account.MarginCalculator != null )
						RaiseMarginCalculatorResponse( response.Account.MarginCalculator );
					if( response.Account.Margins != null )
						ProcessMargin( response.Account.Margins );
					if( response.Account.ContractMargins != null )
						ProcessContractMargin( response.Account.ContractMargins );
					if ( response.Account.CurrencyRate != null )
						ProcessCurrencyRate( response.Account.CurrencyRate, true, true );
					if( response.Account.CompoundPositionGroup != null )
						StoreCompoundPositionGroup( response.Account.CompoundPositionGroup, false );
				}

				#endregion

				#region Price Logic

				// Quotes only update the contract and add to _priceEvents here. Their price events
				// are raised later by CheckEvents.
				PriceResponse priceResponse = response.Price;
				if( priceResponse != null )
				{
					if( priceResponse.Quote != null )
						StorePrice( priceResponse.Quote );

					if( priceResponse.DOM != null )
						StoreDOM( priceResponse.DOM );

					if( priceResponse.Ticks != null )
						ProcessTicks( priceResponse );

					if( priceResponse.Tick != null )
						ProcessTick( priceResponse );

					if( priceResponse.Bars != null )
						ProcessBars( priceResponse );

					if( priceResponse.Histogram != null )
						ProcessHistogram( priceResponse );

					if ( priceResponse.DealQuote != null )
						ProcessDealQuotes(priceResponse);

					if ( priceResponse.ContinuousContractOffsets != null )
						ProcessContinuousContractOffsets(priceResponse);

				}
				#endregion

				#region Message Logic

				// A response carries one kind of message. Only the first non-null kind, in this
				// order, is handled.
				if( response.Message != null )
				{
					if( response.Message.ChatMessage != null )
						ProcessUserMessage( response.Message.ChatMessage );
					else if( response.Message.NewsMessage != null )
						ProcessNewsMessage( response.Message.NewsMessage );
					else if (response.Message.Dashboard != null)
						ProcessDashboard(response.Message.Dashboard);
				}

				#endregion

				#region OSM Logic

				if( response.OsmAlgoList != null )
					ProcessOsmAlgoListLoaded( response.OsmAlgoList );

				#endregion

				#region Contract Logic

				if( response.Contracts != null )
					ProcessContracts( response.Contracts );

				#endregion

				#region Risk Logic

				if( response.Risk != null )
					ProcessRisks( response.Risk, true );

				#endregion

				#region Trader Logic

				if ( response.Traders != null )
					ProcessTraders( response.Traders, true );

				if( response.UserStatus != null )
					UpdateUserStatus( response.UserStatus );

				if( response.Relations != null )
					ProcessRelations( response.Relations, true );

				#endregion

				#region PitGroup Logic
				if ( response.PitGroups != null )
					ProcessPitGroups( response.PitGroups, true );
				#endregion

				#region Exception Logic

				if( response.Error != null )
					ProcessError( response.Error );

				#endregion

				#region Allocation Block

				if (response.AllocationBlocks != null)
					ProcessAllocationBlockDescriptions(response.AllocationBlocks);

				#endregion

				#region ConnectedUserClients

				if (response.LoggedUserClients != null )
					ProcessLoggedUserClients(response.LoggedUserClients);

				#endregion

				if ( response.Strategy != null )
					ServerStrategyManager.ProcessStrategyResponse(response.Strategy);

			    if (response.UpdateContinuousContractRule != null)
			        ProcessContinuousContractRuleUpdate(response.UpdateContinuousContractRule);

				// Reached only when no part threw. After a throw the queued actions stay queued
				// until the next BeginUpdate clears them.
				EndUpdate(response);
			}
			catch ( Exception e )
			{
				// An exception from any step above is wrapped, offered to the client and possibly
				// reported through HandleCaughtException.
				HandleCaughtException(response, e);
			}
		}

		/// <summary>
		/// Looks up the order and contract in the client's collections, and drops an instruction
		/// for an unknown one after logging it, without any event. The block is stored and the
		/// allocation children are linked only when the server check result is OK, but the event
		/// fires for every check result.
		/// </summary>
		private void ProcessPostAllocation( PostAllocationRequest postAllocationInstructions )
		{
			Order rootOrder = _client.Orders[ postAllocationInstructions.OrderID ];
			if ( rootOrder == null )
			{
				WriteLog( "Post-allocation for unknown order: " + postAllocationInstructions.OrderID );
				return;
			}

			Contract contract = _client.Contracts.GetContract( postAllocationInstructions.Instruction.ContractID );
			if ( contract == null )
			{
				WriteLog( "Post-allocation for unknown contract: " + postAllocationInstructions.Instruction.ContractID );
				return;
			}

			PostAllocationBlock postAllocationBlock = new PostAllocationBlock( postAllocationInstructions.Instruction.AllocationBlock, _client );
			if ( postAllocationInstructions.CheckResult == PostAllocationCheckResult.OK )
			{
				if ( rootOrder.PostAllocationInstructions == null )
					rootOrder.PostAllocationInstructions = new PostAllocationInstructions( rootOrder );
				rootOrder.PostAllocationInstructions[ contract ] = postAllocationBlock;
				AssignABOrderLinks( postAllocationInstructions.Instruction.AllocationBlock.CreateAllocationBlock(), rootOrder );
			}
			_client.FireOnPostAllocation( rootOrder, contract, postAllocationBlock, postAllocationInstructions.CheckResult );
		}

		/// <summary>
		/// Initial load. The order's instructions are replaced with a fresh set and each
		/// instruction is added in turn, so an instruction for an unknown contract is skipped
		/// without affecting the others.
		/// </summary>
		private void StorePostAllocation( Data.PostAllocationInstructions postAllocationInstructions )
		{
			Order order = _client.Orders[ postAllocationInstructions.OrderID ];
			if ( order == null )
			{
				WriteLog( "Post-allocation for unknown order: " + postAllocationInstructions.OrderID );
				return;
			}
			order.PostAllocationInstructions = new PostAllocationInstructions( order );
			Tools.ForEach( postAllocationInstructions.Instructions, instruction => ProcessPostAllocationInstruction( order, instruction ) );
		}

		private void ProcessPostAllocationInstruction( Order order, PostAllocationInstruction instruction )
		{
			Contract contract = _client.Contracts.GetContract( instruction.ContractID );
			if ( contract == null )
			{
				WriteLog( "Post-allocation for unknown contract: " + instruction.ContractID );
				return;
			}

			PostAllocationBlock postAllocationBlock = new PostAllocationBlock( instruction.AllocationBlock, _client );
			order.PostAllocationInstructions[ contract ] = postAllocationBlock;
			AssignABOrderLinks( instruction.AllocationBlock.CreateAllocationBlock(), order );
		}

		/// <summary>
		/// When raiseevent is false (initial load) RiskLimits is replaced. When it is true each
		/// detail is merged with Update and only the changed list is raised. Both paths then
		/// recompute contract and account limit types, check margins and apply frozen accounts.
		/// Monitoring data is handled only when an Administrator exists.
		/// </summary>
		private void ProcessRisks( RiskRequest response, bool raiseevent )
		{
			if ( response.Response != null )
			{
				if (response.Response.Data != null)
				{
					response.Response.Data = response.Response.Data;
					RiskLimitDetailList changedRiskList = new RiskLimitDetailList(response.Response.Data);
					if ( raiseevent )
					{
					    foreach (var rl in response.Response.Data)
					        RiskLimits.Update(rl);
					}
					else
						RiskLimits = changedRiskList;
					if (raiseevent)
						_client.FireOnRiskLimitDetailsReceivedEvent(changedRiskList);
					StoreContractRiskLimits(response.Response.Data, raiseevent);
					StoreAccountRiskLimits(response.Response.Data, raiseevent);

                    CheckMarginChanges(new List<RiskLimitDetail>(changedRiskList.Values));
				}
				if ( response.Response.FrozenRiskAccounts != null )
					StoreFrozenRiskAccounts( response.Response.FrozenRiskAccounts, raiseevent );
			}

			if ( _client.Administrator == null )
				return;

			if ( response.MonitoringData != null )
				_client.Administrator.Monitor.ProcessMonitoringMessage( response.MonitoringData, raiseevent );

		}

        /// <summary>
        /// Drops non-margin details from the list it is given, which the caller builds as a copy.
        /// One detail without an AccountID affects every account. Otherwise only the named accounts
        /// that exist are refreshed. Example: changes for accounts 5 and 7 refresh those two; a
        /// change with no account refreshes all.
        /// </summary>
        private void CheckMarginChanges(List<RiskLimitDetail> riskLimits) {
            //remove non-margin
            riskLimits.RemoveAll(rl => !rl.IsMarginRelated(this));
            if (riskLimits.Count > 0)
            {
                MarginRelatedRiskLimits.Reset();
                if (Tools.Any(riskLimits, rl => !rl.Key.AccountID.HasValue))
                {
                    AfterMarginChanged(Accounts);
                }
                else
                {
                    AfterMarginChanged(Tools.Filter(Tools.Convert(riskLimits, rl => Accounts[rl.Key.AccountID.Value]), acc => acc !=null));
                }
            }
        }

		/// <summary>
		/// Every account's flag is recomputed from the full list, so an account missing from it, or
		/// every account when Items is null, becomes unfrozen. The event fires only when a flag
		/// actually flips and raiseEvent is set.
		/// </summary>
		private void StoreFrozenRiskAccounts( RiskMessage.FrozenRiskAccountList frozenRisksAccountList, bool raiseEvent )
		{
			foreach ( Account account in Accounts )
			{
				bool oldFrozenRisk = account.FrozenRisks;
				account.FrozenRisks = frozenRisksAccountList.Items != null && frozenRisksAccountList.Items.Contains( account.ID );
				if ( raiseEvent && oldFrozenRisk != account.FrozenRisks )
					_client.Administrator.FireOnFrozenRiskChanged( account );
			}
		}

		/// <summary>
		/// ProviderId 0 is grouped as provider 1. Example: details for contract 42 from providers 0
		/// and 3 give groups 1 and 3. Each group gives one limit type, which is written to both the
		/// pit and the electronic contract with that ID when missing or different.
		/// </summary>
		private void StoreContractRiskLimits( List<Protocol.RiskLimitDetail> list, bool raiseevent )
		{
			foreach ( var pair in GetRelated( list, r => r.ContractId, r => r.Key.ContractID ) )
			{
				int contractId = pair.Key;
				foreach ( var group in Tools.GroupBy( pair.Value, risk => risk.ProviderId == 0 ? 1 : risk.ProviderId ) )
				{
					int providerId = group.Left;
					RiskLimitsType newRiskLimit = Protocol.RiskLimitDetail.GetLimitType( group.Right, false );
					// Both the pit and the electronic variant of each contract are updated, as
					// contract margins are.
					foreach ( bool pit in new[] { true, false } )
					{
						Contract contract = Contracts.GetContract( contractId, pit );
						if ( contract != null && (!contract.RiskLimitsTypes.ContainsKey( providerId ) || contract.RiskLimitsTypes[ providerId ] != newRiskLimit) )
						{
							contract.Update( providerId, newRiskLimit );
							if ( raiseevent )
								_client.FireOnContractRiskLimitChanged( contract );
						}
					}
				}
			}
		}

		/// <summary>
		/// Only details from the account's own provider are kept, and RiskProviderId 0 or below
		/// means provider 1. The limit type is recomputed from them, and when it changes the event
		/// fires for the account and then for each subaccount. RemoveAll changes the lists that
		/// GetRelated built, not the caller's list.
		/// </summary>
		private void StoreAccountRiskLimits( List<Protocol.RiskLimitDetail> list, bool raiseEvent )
		{
			foreach ( KeyValuePair<int, List<Protocol.RiskLimitDetail>> pair in GetRelated( list, r => r.AccountId, r => r.Key.AccountID ) )
			{
				int accountID = pair.Key;
				Account acc = Accounts[ accountID ];
				if ( acc == null )
					continue;
				int riskProviderID = acc.RiskProviderId > 0 ? acc.RiskProviderId : 1;
				pair.Value.RemoveAll( r => r.ProviderId != riskProviderID );
				RiskLimitsType newRiskLimit = Protocol.RiskLimitDetail.GetLimitType( pair.Value, true );
				if ( acc.RiskLimitsType != newRiskLimit )
				{
					acc.Update( newRiskLimit, pair.Value.Exists( det => det.Compliance ) );
					if ( raiseEvent )
					{
						_client.FireOnAccountRiskLimitChanged( acc );
						foreach ( Account subAccount in acc.Subaccounts )
							_client.FireOnAccountRiskLimitChanged( subAccount );
					}
				}
			}
		}

		/// <summary>
		/// Groups the changed details by the ID that getRiskId extracts, skipping nulls. It then
		/// adds the stored RiskLimits, serialized, for IDs already present, so the limit type is
		/// computed over stored and changed details together. IDs found only in stored limits are
		/// not added. Example: changes for account 5 and stored limits for 5 and 9 give one entry,
		/// 5, with both sets.
		/// </summary>
		private CreatingDictionary<int, List<Protocol.RiskLimitDetail>> GetRelated( List<Protocol.RiskLimitDetail> changedRiskList, Func<Protocol.RiskLimitDetail, int?> getRiskId, Func<RiskLimitDetail, int?> getApiRiskId )
		{
			var result = new CreatingDictionary<int, List<Protocol.RiskLimitDetail>>( ( c => new List<Protocol.RiskLimitDetail>() ) );
			foreach ( var rl in changedRiskList )
			{
				var riskId = getRiskId( rl );
				if ( riskId != null )
					result[ riskId.Value ].Add( rl );
			}

			foreach ( var rl in RiskLimits )
			{
				var riskId = getApiRiskId(rl);
			    if( riskId != null && result.ContainsKey( riskId.Value ))
			        result[riskId.Value].Add(rl.Serialize());
			}

			return result;
		}

		/// <summary>
		/// Sets the currency's price and, when fireEvent is on and the rate moved, queues a price
		/// event and recalculates the affected accounts. Rates from UpdateCurrency (isCommonRate
		/// false) are held to one event per FxCurrencyUpdateInterval per currency. The price is
		/// still stored before that check. Example with 10 s: a change at 0 s fires, one at 4 s is
		/// only stored, one at 11 s fires.
		/// </summary>
		private void ProcessCurrencyRate( CurrencyRate rate, bool fireEvent, bool isCommonRate )
		{
			APIAction action = null;
			Currency cy = Currencies[ rate.CurrencyID ];
			if ( cy != null )
			{
				// During live updates common rates for currencies whose name starts with "*" are
				// ignored, so these take their live rates from UpdateCurrency. At login fireEvent
				// is false, so the common rate is applied.
				if ( isCommonRate && cy.Name.StartsWith( "*" ) && fireEvent )
					return;
				double oldRate = cy.CurrentPrice;
				cy.SetPrice(rate.Rate);
				// float.Epsilon is the smallest positive float, so any real difference counts as a
				// move.
				if (fireEvent && Math.Abs(oldRate - rate.Rate) > float.Epsilon)
				{
					if (!isCommonRate && DateTime.Now - _lastCurrencyUpdate[cy.ID] < FxCurrencyUpdateInterval)
						return;
					_lastCurrencyUpdate[cy.ID] = DateTime.Now;

					if (action == null)
					{
						action = delegate
						{
							_client.FireOnCurrencyPriceChanged(cy, new Price(rate.Date, cy.CurrentPrice));
						};
					}
					CallEvent(action);
					RecalculatePositions(cy);
				}
			}
		}

		/// <summary>
		/// Replaces the list every time. An empty XML string leaves it empty, and the loaded event
		/// fires either way.
		/// </summary>
		private void ProcessOsmAlgoListLoaded( Data.OsmAlgoList response )
		{
			OsmAlgoList = new OSM.Info.AlgoList();
			if ( !string.IsNullOrEmpty( response.XmlString ) )
			{
				OsmAlgoInfoList list = new OsmAlgoInfoList();
				list.DeserializeFromXml( response.XmlString );
				OsmAlgoList.Deserialize( list );
			}
			_client.FireOnOsmAlgoListLoaded( OsmAlgoList );
		}

		/// <summary>
		/// Attaches the extended data to the order version named in the response and points it back
		/// at that version. An unknown order or version is logged and skipped.
		/// </summary>
		private void ProcessOrderExtendedData( OrderExtendedData response )
		{
			Order order = Orders[ response.OrderID ];
			if ( order == null )
			{
				WriteLog( "Order {0} not found for order extended data", response.OrderID );
				return;
			}
			Version version = order.Versions[ response.VersionID ];
			if ( version == null )
			{
				WriteLog( "Version {0} not found in order {1} for order extended data", response.VersionID, response.OrderID );
				return;
			}
			version.ExtData = ExtendedData.CreateInstance( response, this );
            version.ExtData.Version = version;
		}

		/// <summary>
		/// Replaces the fill's extended data. When callEvent is set, OrderFilled is raised again
		/// once EndUpdate runs, so handlers see the extended data.
		/// </summary>
		private void ProcessFillExtendedData( Data.FillExtendedData response, bool callEvent )
		{
			Order order = Orders[ response.OrderID ];
			if ( order == null )
			{
				WriteLog( "Order {0} not found for extended data", response.OrderID );
				return;
			}
			Fill fill = order.Fills[ response.FillID ];
			if ( fill == null )
			{
				WriteLog( "Fill {0} not found in order {1} for fill extended data", response.FillID, response.OrderID );
				return;
			}
			fill.ExtData = new FillExtendedData();
			fill.ExtData.Deserialize( response, this );
			if ( callEvent )
			{
				CallEvent( delegate { _client.FireOnOrderFilled( order, fill ); } );
			}
		}

	    /// <summary>
	    /// An iterator, so nothing runs, not even the base-contract step, until a caller enumerates
	    /// it. Unknown base contracts are added first. Contracts whose base contract is unknown are
	    /// skipped, known contracts are returned as they are, and new ones are added. A contract
	    /// that AddContract rejects is not returned.
	    /// </summary>
	    internal IEnumerable<Contract> StoreContracts(IEnumerable<Data.BaseContract> baseContracts, IEnumerable<Data.Contract> contracts)
		{
            Tools.ForEach(baseContracts, this.AddMissingBaseContract);
            if (contracts != null)
			{
				using (IEnumerator<Data.Contract> enumerator = contracts.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Data.Contract apiContract = enumerator.Current;
                        BaseContract baseContract = this.BaseContracts[apiContract.BaseContractID];
					    if (baseContract == null)
					        continue;
						Contract newContract =
							Contracts.GetContract(apiContract.ID, baseContract.Type == ContractType.Pit) ?? AddContract(apiContract);
						if (newContract != null)
							yield return newContract;
					}
				}
			}
		}

        void AddMissingBaseContract(Data.BaseContract bc)
        {
            if (!BaseContracts.ContainsKey(bc.ID))
                AddBaseContract(bc);
        }
	    /// <summary>
	    /// Only a non-zero BaseContractID carries contract updates. An unknown base contract is
	    /// created from the response when it is included, and if it still can't be found all
	    /// contract updates are skipped.
	    /// </summary>
	    private void ProcessContracts( ContractResponse res )
		{
			if ( res.BaseContractID != 0 )
			{
                BaseContract baseContract = this.BaseContracts[res.BaseContractID];
				if( baseContract == null && res.BaseContract != null )
					baseContract = AddBaseContract( res.BaseContract );

                if (baseContract != null)
                {
                    var positionUpdateInfo = new CurrencyAccountCheckList();
                    Tools.ForEach(res.Contracts, contract =>
                    {
                        var updatedContract = Contracts.GetContract(contract.ID, baseContract.Type == ContractType.Pit);
                        if (updatedContract != null)
                        {
                            // Update returns true when the contract changed. Every account holding
                            // it then has its averages recomputed and its events raised at once,
                            // not through CallEvent.
                            if (updatedContract.Update(contract))
                            {
                                _client.FireOnContractChanged(updatedContract);
                                foreach (var account in Accounts)
                                {
                                    var single = account.AvgPositions[updatedContract];
                                    var list = ((KeyedList<Contract, PositionList>)account.DetailedPositions)[updatedContract];
                                    // The compound assignment keeps the flag set when it was
                                    // already set, and sets it when the account holds the contract
                                    // in either form.
                                    account.NeedToRecalcPL |= list != null || single != null;
                                    if (list != null)
                                        foreach (var position in list)
                                        {
                                            position.PreCalculateAverage(true);
                                            _client.FireOnDetailedPositionChanged(account, position);
                                        }

                                    if (single != null)
                                    {
                                        single.PreCalculateAverage(true);
                                        _client.FireOnAvgPositionChanged(account, single);
                                    }
                                    if (single != null || list != null)
                                    {
                                        _client.FireOnPositionSummaryChanged(account, updatedContract.Currency);
                                        _client.FireOnBalanceChanged(account, updatedContract.Currency);
                                    }
                                }
                            }
                        }
                        else
                            AddContract(contract);
                    });
                    _client.FireOnContractsChanged(baseContract);
                    FireOnPositionSummaryChanged( positionUpdateInfo );
                }
            }

			if ( res.SymbolLookup != null )
				SymbolLookupProcessor.ProcessResponse( res.SymbolLookup );

			if ( res.Info != null )
				ProcessContractInfo( res.Info );

            if (res.CreateContract != null)
                ProcessCreatedContract(res.CreateContract);
		}

		/// <summary>
		/// Each contract margin is applied to both the electronic and the pit contract with that
		/// ID, then every account's positions are refreshed.
		/// </summary>
		private void ProcessContractMargin( List<ContractMargin> margins )
		{
			Tools.ForEach( margins, margin =>
			{
				SetMargin(margin, false);
				SetMargin(margin, true);
			} );
			AfterMarginChanged(Accounts);
		}

		private void ProcessMargin( List<Margin> marginResponse )
		{
			Tools.ForEach( marginResponse, SetMargin );
			AfterMarginChanged(Accounts);
		}

		/// <summary>
		/// Marks and recomputes the averages now, and queues the events. The accounts sequence is
		/// enumerated twice, once here and once when the queued action runs, so a lazy filter is
		/// evaluated again at that point.
		/// </summary>
		private void AfterMarginChanged( IEnumerable<Account> accounts )
		{
			foreach ( Account account in accounts )
			{
				foreach ( Position pos in account.AvgPositions )
				{
					if ( pos != null )
					{
						account.NeedToRecalcPL = true;
						pos.PreCalculateAverage(false);
					}
				}
			}
			CallEvent( delegate
			{
				foreach ( Account account in accounts )
				{
					foreach ( Position pos in account.AvgPositions )
					{
						if ( pos != null )
							_client.FireOnAvgPositionChanged( account, pos );
					}
					foreach ( Balance bal in account.Balances )
					{
						_client.FireOnPositionSummaryChanged( account, bal.Currency );
					}
				}
			} );
		}

		/// <summary>
		/// Applied to the base contract keyed by the margin's ID and to the one keyed by its
		/// negation, whichever exist.
		/// </summary>
		private void SetMargin( Margin margin )
		{
			BaseContract basecontract = BaseContracts[ margin.BaseContractID ];
			if( basecontract != null )
				basecontract.Margin = margin;
			basecontract = BaseContracts[ -margin.BaseContractID ];
			if( basecontract != null )
				basecontract.Margin = margin;
		}

		/// <summary>
		/// Sets initial and maintenance margin on the contract with this ID and pit flag. A missing
		/// contract is ignored.
		/// </summary>
		private void SetMargin( ContractMargin margin, bool pit )
		{
			Contract contract = Contracts[ new Contract.ContractKey( margin.ContractID, pit ) ];
			if( contract != null )
			{
				contract.InitialMargin = margin.Initial;
				contract.MaintenanceMargin = margin.Maintenance;
			}
		}

		private void ProcessAllocationBlock(Data.AllocationBlock ab)
		{
			AssignAllocationBlock(ab);
		}

		/// <summary>
		/// Builds the block for its order when the order and the map exist. A map larger than the
		/// block's items is logged with the count of missing accounts: a map of 5 with 3 items logs
		/// "2 account(s)".
		/// </summary>
		private void AssignAllocationBlock( Data.AllocationBlock allocationBlock )
		{
			Order order = Orders[ allocationBlock.OrderID ];
			if ( order == null )
			{
				WriteLog( "Order {0} for allocation block {1} not found", allocationBlock.OrderID, allocationBlock.Name );
				return;
			}
			if( allocationBlock.AllocationMap == null )
			{
				WriteLog( "Order {0} allocation block {1} - map is empty", allocationBlock.OrderID, allocationBlock.Name );
				return;
			}
			order.AllocationBlock = new AllocationBlock( allocationBlock, _client );
			if ( order.AllocationBlock.Items.Count != allocationBlock.AllocationMap.Count )
				WriteLog(
					"{0} account(s) of allocation block (ord: {1}) is not found",
					allocationBlock.AllocationMap.Count - order.AllocationBlock.Items.Count,
					allocationBlock.OrderID );
			AssignABOrderLinks( allocationBlock, order );
		}

		/// <summary>
		/// Every child order found is made read-only, added to the root's ABChildren once, and
		/// pointed back at the root. A missing child is logged and skipped.
		/// </summary>
		private void AssignABOrderLinks( Data.AllocationBlock allocationBlock, Order rootOrder )
		{
			foreach ( AllocationPair item in allocationBlock.AllocationMap )
			{
				Order order = Orders[ item.ChildOrderID ];
				if ( order == null )
				{
					WriteLog(
						"Child Order {0} for allocation block {1} (ord: {2}) not found",
						item.ChildOrderID, allocationBlock.Name, allocationBlock.OrderID );
					continue;
				}
				order.ReadOnly = true;
				if ( !rootOrder.ABChildren.ContainsKey( order.ID ) )
					rootOrder.ABChildren.Add( order );
				order.ABParent = rootOrder;
			}
		}

		/// <summary>
		/// Applies the login snapshot. Without RestoredSessionID every list is cleared and rebuilt.
		/// With it, only the contracts are added. The order of steps follows the lookups:
		/// currencies, clearing houses and accounts come before traders; groups come before base
		/// contracts, which come before contracts; and contracts, accounts, traders, pit groups and
		/// routes come before orders, commands, versions, states, positions and fills. Any
		/// exception ends in LoginFailed with DataError.
		/// </summary>
		internal void LoadClient( APIData initdata )
		{
			WriteLog( "Loading" );
			DateTime preApiLoad = DateTime.Now;
			try
			{
				_priceRestraints.Register(initdata.PriceRestraints);
				// The held responses are copied and the queue emptied before loading, so responses
				// dispatched later are not held twice.
				List<ClientResponse> pending = new List<ClientResponse>( _heldClientResponses );
				_heldClientResponses.Clear();
				bool init = false;
				if( ! initdata.RestoredSessionID.HasValue )
				{
					init = true;
					// A fresh login after a reconnect that hasn't reported yet raises
					// OnDisconnected before the lists below are rebuilt. _waitingAutoReconnect is
					// cleared only after LoadClient returns.
					if (_waitingAutoReconnect && !LightReconnectFailed)
						FireOnDisconnect();
					ExpirationPasswordDate = initdata.ExpirationPasswordDate;
					OpenPositions.Clear();
					_priceEvents.Clear();
					// Continuous tasks are stopped and the machine reset while Subscriptions still
					// lists them, since ContinuousSubscriptions enumerates that collection.
					StopContinuousSubscriptionsTasks();
					_continuousSubscriptionMachine.Reset();
					Subscriptions.Clear();

					#region Clearing House List

					Exchanges.Clear();
					Tools.ForEach( initdata.Exchanges, exchange => Exchanges.Add( new Exchange( exchange ) ) );

					#endregion

					#region Currency List

					Currencies.Clear();
					Tools.ForEach( initdata.Currencies, currency => Currencies.Add( new Currency( currency ) ) );
					// fireEvent is false, so the common rate is applied even for "*" currencies
					// and no events are raised.
					Tools.ForEach( initdata.CurrencyRates, rate => ProcessCurrencyRate( rate, false, true ) );

					#endregion

					#region ClearingHouse List

					ClearingHouses.Clear();
					Tools.ForEach( initdata.ClearingHouses, ch => ClearingHouses.Add( new ClearingHouse( ch ) ) );

					#endregion

					#region Account List

					Accounts.Clear();
					WashAccounts.Clear();
					Tools.ForEach( initdata.Accounts, AddAccount );
					// Linked only after every account has been added, so each parent can be found.
					LinkAccounts( Tools.NotNull( initdata.Accounts ) );

					#endregion

					#region Trader List
					Categories.Clear();
					Tools.ForEach( initdata.UserCategories, cat => Categories.Add( new TraderCategory( cat ) ) );

					Traders.Clear();
					ProcessTraders( initdata.Traders, false );
					ProcessPitGroups( initdata.PitGroups, false );

					#endregion

					#region Route

					ProcessRoutes( initdata.Routes, false );

					#endregion

					#region ContractGroup List

					ContractGroups.Clear();
					Tools.ForEach( initdata.ContractGroups, cg => ContractGroups.Add( new ContractGroup( cg.ID, cg.Name ) ) );

					#endregion

					#region ContractList

					// Contracts from held responses are merged into the snapshot before the lists
					// are cleared and loaded, so they are added in the same pass.
					ProcessPendingContracts( initdata, pending );

					BaseContracts.Clear();
					Contracts.Clear();
					ProcessInitContracts( initdata );

					#endregion

					#region Commission

					Tools.ForEach(
						initdata.Commissions,
						comm =>
						{
							BaseContract basecontract = BaseContracts[ comm.BaseContractID ];
							if( basecontract != null )
								basecontract.Commissions.Add(
									new Commission( comm.Commissions, comm.Type ) );
							else
								WriteLog( "BaseContract {0} not found for commission {1}",
										  comm.BaseContractID, comm.Commissions );
						} );

					#endregion

					#region Order List

					Orders.Clear();
					// Capacity is set to the order count before the orders are added.
					if (initdata.Orders != null)
						Orders.Capacity = initdata.Orders.Count;

					Tools.ForEach( initdata.Orders, orderdata => AddOrder( orderdata ) );
					UpdateOrdersLinks( initdata.OrderLinks, initdata.OCOOrderLinks );

					Tools.ForEach( initdata.Commands, command =>
					{
						Order order = Orders[ command.OrderID ];
						if( order != null )
							order.Commands.Add( new Command( command, order ) );
					} );

					// A version needs the command with the same ID. Without it, the version is
					// logged and skipped.
					foreach( var version in Tools.NotNull( initdata.Versions ) )
					{
						Order order = Orders[ version.OrderID ];
						if( order == null )
							continue;
						Command command = order.Commands[ version.ID ];
						if( command == null )
						{
							WriteLog( "Order {0} Version {1} - command not found", order.ID, version.ID );
							continue;
						}
						order.Versions.Add( command.Version = new Version( order, version, command ) );
					}


					// States are added without events, because the order's state history is being
					// rebuilt.
					Tools.ForEach( initdata.States, state => AddOrderState( state, false ) );

					#endregion

					#region ServerStrategy

					ServerStrategyManager.LoadData(initdata);

					#endregion

					#region Margin List

					Tools.ForEach( initdata.Margins, SetMargin );

					#endregion

					#region Position List

					Tools.ForEach( initdata.Positions, pos => StorePosition( pos, false ) );

					#endregion

					#region Cash List

					Tools.ForEach( initdata.CashHistory, cash => UpdateBalance( cash, false ) );

					#endregion

					#region SpanMargin

					Tools.ForEach( initdata.PortfolioMargins, margin => UpdatePortfolioMargin( margin, false ) );

					#endregion

					#region PrevPosition List

					// Previous positions with zero net are skipped.
					Tools.ForEach( initdata.PrevPositions, pos =>
					{
						if( pos.NetPosition != 0 )
							StorePrevPosition( pos );
					} );

					#endregion

					#region CompoundPositionGroupList

					Tools.ForEach( initdata.CompoundPositionGroups, g => StoreCompoundPositionGroup( g, true ) );

					#endregion

					#region Fill List

					// Fills are created in snapshot order. Those that could not be created or are
					// inactive are dropped, and the rest are applied to positions grouped by
					// account and contract.
					List<Fill> fills =
						new List<Fill>( Tools.Filter( Tools.Convert( Tools.NotNull( initdata.Fills ), CreateOrderFill ),
													 fill => fill != null && fill.Active ) );
					FillPositions( fills );
					Tools.ForEach(initdata.AllocBlocks, AssignAllocationBlock);
					Tools.ForEach( initdata.OrderExtData, ProcessOrderExtendedData );
					Tools.ForEach( initdata.FillExtData, ( fed => ProcessFillExtendedData( fed, false ) ) );
					Tools.ForEach( initdata.PostAllocationInstructions, StorePostAllocation );

					#endregion

					#region User List

					// ProcessRelations rebuilds Users from scratch, so AddUserTraders must run
					// after it to add the traders it didn't list.
					ProcessRelations( initdata.Relations, false );

					AddUserTraders(initdata.Traders);

					#endregion

					#region Message List

					Channels.Clear();
					Tools.ForEach( initdata.ReadChannels, ch => Channels.Add( new Channel( ch ) ) );
					// Write channels are merged into the read channels with Update.
					Tools.ForEach( initdata.WriteChannels, ch => Channels.Update( new Channel( ch ) ) );

					Props.Clear();
					Tools.ForEach( initdata.UserProperties, prop => Props.Add( prop.Name, prop.Value ) );

					News.Clear();
					foreach( var mes in Tools.NotNull( initdata.NewsMessages ) )
						News.Add( new NewsMessage( mes, Channels[ mes.ChannelID ] ) );
					News.Sort();

					Chat.Clear();
					foreach( var mes in Tools.NotNull( initdata.ChatMessages ) )
						Chat.Add( new ChatMessage( Users.ContainsKey( mes.FromUserID ) ? Users[ mes.FromUserID ] : Users[ mes.ToUserID ], mes ) );
					Chat.Sort();


					#endregion

					#region Risk Settings

					if ( initdata.RiskLimits != null )
						ProcessRisks( initdata.RiskLimits, false );

					// Allocation block descriptions need Accounts loaded. Continuous rules need
					// BaseContracts loaded.
					FillAllocationBlockDescriptions(initdata.AllocationBlocks);

					FillContinuousContractRules(initdata.UserContinuousContractRules);
					#endregion


					#region Data Feed Entitlements
					_client.DataFeedEntitlements.Clear();
					Tools.ForEach(initdata.DataFeedEntitlements,(AddDataFeedEntitlement));

					#endregion


					SymbolLookupProcessor.Clear();
				}
				else
				{
					// A restored session keeps all its lists and only adds contracts from the
					// snapshot and the held responses.
					ProcessPendingContracts(initdata, pending);
					ProcessInitContracts( initdata );
				}
				FillLoggedUserSessions(initdata.LoggedUserClients);

				// Set before the held responses are dispatched. Otherwise DispatchClientResponse
				// would queue them again.
				CompleteConnected = true;
				DateTime postApiLoad = DateTime.Now;
				TimeSpan apiLoadTimeSpan = postApiLoad - preApiLoad;

				double apiLoadTime = apiLoadTimeSpan.TotalMilliseconds;

				// LoginComplete fires on a fresh login or after a disconnect was reported. A
				// restored session with no reported disconnect resumes without it.
				if ( init || _onDisconnectedFired )
				{
					_onDisconnectedFired = false;
					_client.FireOnLoginComplete();
				}
				_reconnectAttempt = 0;

				DateTime postClientLoad = DateTime.Now;
				TimeSpan clientLoadTimeSpan = postClientLoad -postApiLoad;
				double clientLoadTime = clientLoadTimeSpan.TotalMilliseconds;

				WriteLog(string.Format("Loaded, API: {0}ms, Client: {1}ms", apiLoadTime, clientLoadTime));

				// Held responses are dispatched in arrival order, each in its own update window.
				foreach (var response in pending)
					DispatchClientResponse(response);

			}
			catch ( Exception e )
			{
				// A load failure is reported to the server, closes and disconnects the session,
				// and is raised as an error and as LoginFailed with DataError.
				SendSysMessage( e, "Fatal error on login: {0}", e );
				Closed = true;
				CompleteConnected = false;
				Disconnect();
				_client.FireOnError( e );
				_client.FireOnLoginFailed( FailReason.DataError );
			}
		}

		private void AddDataFeedEntitlement(Data.DataFeedEntitlement dataFeedEntitlement)
		{
			_client.DataFeedEntitlements.Add(new TORLAFEN.API.DataFeedEntitlement(_client, dataFeedEntitlement));
		}

		/// <summary>
		/// Base contracts before contracts, since AddContract needs the base contract. Capacity is
		/// set to the contract count before the contracts are added.
		/// </summary>
		private void ProcessInitContracts( APIData initdata )
		{
			Tools.ForEach( initdata.BaseContracts, tbc => AddBaseContract( tbc ) );
			if( initdata.Contracts != null )
				Contracts.Capacity = initdata.Contracts.Count;
			Tools.ForEach( initdata.Contracts, contract => AddContract( contract ) );
		}

		[Conditional("DEBUG")]
		private void TestPendingFutures(APIData initdata, List<ClientResponse> pending)
		{
			if (initdata.Contracts != null)
			{
				var contracts = Tools.Extract(initdata.Contracts, c => c.BaseContractID == 0x57);
				pending.AddRange(Tools.Convert(contracts, x => new ClientResponse { Contracts = new ContractResponse { Contracts = new List<Data.Contract> { x }, BaseContractID = x.BaseContractID } }));
			}
		}

		/// <summary>
		/// Moves contract lists from held responses into the snapshot. A new base contract is added
		/// unless its ID exists. A contract not yet present is inserted before the first snapshot
		/// contract that is its child (ParentID) or uses it as a compound leg, so AddContract finds
		/// it first. Example: pending contract 200, with snapshot option 201 whose ParentID is 200,
		/// is inserted just before 201.
		/// </summary>
		private void ProcessPendingContracts(APIData initdata, List<ClientResponse> pending)
		{
			var pendingContracts = Tools.Extract(pending, x => x.Contracts != null && x.Contracts.Contracts != null && (x.Contracts.BaseContract != null || x.Contracts.BaseContractID != 0));
			if (pendingContracts.Count > 0)
			{
				if (initdata.BaseContracts == null)
					initdata.BaseContracts = new List<Data.BaseContract>();
				if (initdata.Contracts == null)
					initdata.Contracts = new List<Data.Contract>();
				foreach (var cr in pendingContracts)
				{
					var newBc = cr.Contracts;
					var bc = newBc.BaseContract;
					if (bc != null)
					{
						if (initdata.BaseContracts.Find(x => x.ID == bc.ID) == null)
							initdata.BaseContracts.Add(bc);
					}
					else
						bc = initdata.BaseContracts.Find(x => x.ID == newBc.BaseContractID);
					if (newBc.Contracts != null && bc != null)
					{
						foreach (var c in newBc.Contracts)
						{
							// A contract already in the snapshot is only logged, and the snapshot
							// copy is kept.
							if (initdata.Contracts.Find(x => x.ID == c.ID) == null)
							{
								var pos =
									initdata.Contracts.FindIndex(
										x => x.ParentID == c.ID || x.Compound != null && x.Compound.Legs != null && x.Compound.Legs.Find(l => l.ContractID == c.ID) != null);
								if (pos > -1)
									initdata.Contracts.Insert(pos, c);
								else
									initdata.Contracts.Add(c);
							}
							else
								_client.LogCore("Double contract: {0}: {1}", c.ID, bc.Symbol);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the list. A null list leaves it empty.
		/// </summary>
		private void FillLoggedUserSessions(List<LoggedUserSession> initdata)
		{
			LoggedUserClients.Clear();
			foreach (LoggedUserSession client in initdata ?? new List<LoggedUserSession>())
			{
				LoggedUserClients.Add(new LoggedUserClient(client));
			}
		}

		/// <summary>
		/// Replaces the session list and raises the change event.
		/// </summary>
		private void ProcessLoggedUserClients(List<LoggedUserSession> list)
		{
			FillLoggedUserSessions(list);
			_client.FireOnLoggedUserClientsChanged();
		}

		/// <summary>
		/// Outside the initial load an existing group is updated, removed if the update left it
		/// Broken, and raised either way. A new group is added only when every leg contract
		/// resolves. A missing leg contract is reported per leg and the group is dropped. An
		/// unknown account is reported and skipped.
		/// </summary>
		private void StoreCompoundPositionGroup( Data.CompoundPositionGroup dataGroup, bool initialLoading )
		{
			Account account = Accounts[ dataGroup.AccountID ];
			if( account != null )
			{
				if( !initialLoading )
				{
					CompoundPositionGroup group = account.CompoundPositionGroups[ dataGroup.ID ];
					if( group != null )
					{
						// While the group updates, the client is pushed on the logging context
						// stack, and the using block pops it.
						using ( Log.ThreadContext.Stacks[ LoggingProperties.LogSourceClientPropertyName ].Push( _client ) )
							group.Update( dataGroup );
						if (group.Broken)
						{
							account.CompoundPositionGroups.Remove(dataGroup.ID);
						}
						_client.FireOnCompoundPositionGroupChanged( group, null );
						return;
					}
				}
				CompoundPositionGroup initialGroup = new CompoundPositionGroup( account, Contracts, dataGroup );
				bool hasErrors = false;
				foreach( CompoundLegPosition legPosition in Tools.Filter( initialGroup.Positions, x => x.Contract == null ) )
				{
					hasErrors = true;
					SendSysMessage(null, "Unknown contract in compound position group {0}, leg no {1}", dataGroup.ID, legPosition.LegNo);
				}
				if (!hasErrors)
				{
					account.CompoundPositionGroups.Add( initialGroup );
					if( !initialLoading )
						_client.FireOnCompoundPositionGroupChanged( initialGroup, null );
				}
			}
			else
				SendSysMessage( null, "Account {0} not found for compound group {1}", dataGroup.AccountID, dataGroup.ID );
		}

		/// <summary>
		/// Adds a user for each trader not already in Users, without touching existing users.
		/// </summary>
		private void AddUserTraders( List<Data.Trader> traders )
		{
			foreach ( Data.Trader trader in Tools.NotNull( traders ) )
				if ( !Users.ContainsKey( trader.ID ) )
					Users.Add( new User( trader ) );
		}

		/// <summary>
		/// Returns null, adding nothing, when a non-zero parent, any leg or the base contract is
		/// unknown, or when an equity option has no parent. Otherwise the contract is added to
		/// Contracts and its base contract, to its parent's options when it has one, and finally
		/// passed to the continuous subscription machine.
		/// </summary>
		private Contract AddContract( Data.Contract contract )
		{
			Contract parent = Contracts.GetContract( contract.ParentID );
			if( parent == null && contract.ParentID != 0 )
			{
				WriteLog( "Unknown parent {0} for option {1}", contract.ParentID, contract.ID );
				return null;
			}

			List<Leg> legs = new List<Leg>();
			if( contract.Compound != null && contract.Compound.Legs != null )
				foreach ( CompoundLeg item in contract.Compound.Legs )
				{
					Contract leg = Contracts.GetContract( item.ContractID );
					if( leg == null )
					{
						WriteLog( "Unknown leg {0} for compound {1}", item.ContractID, contract.ID );
						return null;
					}
					legs.Add( new Leg( leg, item.Quantity, item.Weight ) );
				}


			BaseContract basecontract = BaseContracts[ contract.BaseContractID ];
			if( basecontract == null )
			{
				WriteLog( "BaseContract {0} not found for {1}", contract.BaseContractID, contract.ID );
				return null;
			}
            if (basecontract.ContractKind == Data.ContractKind.EquityOption && contract.ParentID == 0)
            {
                WriteLog("Undefined parent for equity option {0}", contract.ID);
                return null;
            }
			Contract newContract = new Contract( this, contract, parent, legs, basecontract );

			Contracts.Add( newContract );
			basecontract.Add( newContract );
			if( parent != null )
				parent.Options.Add( newContract );

			_continuousSubscriptionMachine.ProcessContract(newContract);
			return newContract;
		}

		/// <summary>
		/// Wash accounts go to WashAccounts and all other types to Accounts. An unknown base
		/// currency falls back to Currency.Default.
		/// </summary>
		private void AddAccount( Data.Account account )
		{
			Account newAccount = new Account( account, null, ClearingHouses[ account.ClearingID ],
											  Currencies[ account.BaseCurrencyID ] ?? Currency.Default );
			if ( account.Type == AccountType.Wash )
				WashAccounts.Add(newAccount);
			else
				Accounts.Add( newAccount );
		}

		/// <summary>
		/// Added only when its contract group exists. Otherwise the base contract is logged and
		/// null is returned, and the caller then skips its contracts.
		/// </summary>
		private BaseContract AddBaseContract( Data.BaseContract tbc )
		{
			ContractGroup group = ContractGroups[ tbc.GroupID ];
			if( group != null )
			{
				BaseContract basecontract = new BaseContract( tbc, group, Currencies[tbc.CurrencyID], Exchanges[tbc.ExchangeID] );
				basecontract.SetContinuousContractRule(tbc.ContinuousContractRule);
				group.BaseContracts.Add( basecontract );
				BaseContracts.Add( basecontract );
				return basecontract;
			}
			else
			{
				WriteLog( "ContractGroup {0} not found for {1}", tbc.GroupID, tbc.Symbol );
				return null;
			}
		}


		/// <summary>
		/// Flushes at most once every EventsTimeOut. The batch is copied and cleared before
		/// processing, so AddPriceEvent calls made meanwhile start the next batch. EndUpdate runs
		/// in finally, so queued handlers still run when ProcessPrice throws, and the exception
		/// then leaves through VerifyConnection.
		/// </summary>
		private void CheckEvents()
		{
			if ( _nextEvents < DateTime.Now )
			{
				if ( _priceEvents.Count > 0 )
				{
					SortedList<Contract, PricePair> old = new SortedList<Contract, PricePair>( _priceEvents );
					_priceEvents.Clear();
					BeginUpdate();
					try
					{
						CurrencyAccountCheckList curs = new CurrencyAccountCheckList();
						foreach ( KeyValuePair<Contract, PricePair> kvp in old )
						{
							ProcessPrice( kvp.Key, kvp.Value.NewPrice, kvp.Value.OldPrice, curs );
						}
						FireOnPositionSummaryChanged( curs );
					}
					finally
					{
						EndUpdate(null);
					}
				}
				_nextEvents = DateTime.Now.AddMilliseconds( EventsTimeOut );
			}
		}

		/// <summary>
		/// The currencies and accounts are read when the queued action runs, so entries added to
		/// curs before then are included.
		/// </summary>
		private void FireOnPositionSummaryChanged( CurrencyAccountCheckList curs )
		{
			CallEvent( delegate
			{
				foreach ( Currency cy in curs.Keys )
				{
					foreach ( Account account in curs[ cy ].Keys )
					{
						_client.FireOnPositionSummaryChanged( account, cy );
					}
				}
			} );
		}

		/// <summary>
		/// Keeps the first old price and the latest new price per contract. Example: a contract
		/// going from 10 to 11 and then to 12 within one window is flushed once, as 10 to 12.
		/// </summary>
		private void AddPriceEvent( Contract contract, Price newprice, Price oldprice )
		{
			if( _priceEvents.ContainsKey( contract ) )
				_priceEvents[ contract ].NewPrice = newprice;
			else
				_priceEvents.Add( contract, new PricePair( newprice, oldprice ) );
		}

		/// <summary>
		/// Rebuilds Users from the relation list. A null list leaves it empty. The event fires only
		/// when callevent is set.
		/// </summary>
		private void ProcessRelations( List<UserStatus> relations, bool callevent )
		{
			Users.Clear();
			foreach ( UserStatus rel in Tools.NotNull( relations ) )
				Users.Add( new User( rel ) );
			if ( callevent )
				_client.FireOnRelationsChanged();
		}

		/// <summary>
		/// Adds or updates each trader, then its accounts: known accounts are updated and
		/// reattached, unknown ones created. The parent links are then applied again. With update
		/// set, every order's trader is looked up again and TradersChanged fires.
		/// </summary>
		private void ProcessTraders( List<Data.Trader> traders, bool update )
		{
			foreach ( Data.Trader tt in Tools.NotNull( traders ) )
			{
				if ( Traders[ tt.ID ] == null )
					Traders.Add( new Trader( tt, Categories[ tt.CategoryID ] ) );
				else
				{
					Trader t = Traders[ tt.ID ];
					t.Update( tt.Name, Categories[ tt.CategoryID ] );
					Traders.Update( t );
				}
				Trader trader = Traders[ tt.ID ];
				foreach ( Data.Account ta in Tools.NotNull( tt.Accounts ) )
				{
					if ( Accounts.ContainsKey( ta.ID ) )
					{
						Account account = Accounts[ ta.ID ];
						account.Update( ta, trader, ClearingHouses[ ta.ClearingID ] );
						Accounts.Update( account );
						trader.Accounts.Update( account );
						// Root is cleared before LinkAccounts below applies the parent link again.
						account.Root = null;
					}
					else
					{
						Account account = new Account( ta, trader, ClearingHouses[ ta.ClearingID ], Currencies[ ta.BaseCurrencyID ] ?? Currency.Default );
						Accounts.Add( account );
						trader.Accounts.Add( account );
					}
				}

				LinkAccounts( Tools.NotNull( tt.Accounts ) );
			}

			if( update )
			{
				foreach( Order order in Orders )
				{
					order.Trader = Traders[ order.UserID ];
				}
				_client.FireOnTradersChanged();
			}
		}

		/// <summary>
		/// Sorts accounts without a parent first (false sorts before true), so a parent is handled
		/// before its subaccounts. Example: [C with parent P, P] becomes [P, C]. A subaccount is
		/// attached only when its parent is itself a root account. Accounts without a parent get
		/// Root cleared.
		/// </summary>
		private void LinkAccounts( IEnumerable<Data.Account> accounts )
		{
			var arr = new List<Data.Account>( accounts );

			arr.Sort(
				delegate( Data.Account x, Data.Account y )
				{
					return ( x.ParentAccount != null ).CompareTo( y.ParentAccount != null );
				} );
			foreach( var rd in arr )
			{
				Account acc = Accounts[ rd.ID ];
				if( acc != null )
				{
					if( rd.ParentAccount != null )
					{
						Account root = Accounts[ rd.ParentAccount ];
						if( root != null && root.Root == null )
							root.AddSubaccount( acc );
					}
					else
					{
						acc.Root = null;
					}
				}
			}
		}

        /// <summary>
        /// Rebuilds the groups. If the server sent ID 0, that entry is replaced by a group named
        /// "None". With update set, every order's group is looked up again and PitGroupsChanged
        /// fires.
        /// </summary>
        private void ProcessPitGroups(List<Data.PitGroup> pitGroups, bool update)
        {
            PitGroups.Clear();
            foreach (Data.PitGroup rd in Tools.NotNull(pitGroups))
            {
                PitGroups.Add(new TORLAFEN.API.PitGroup(rd));
            }

            if (PitGroups.ContainsKey(0))
                PitGroups.Update(0, new PitGroup(0, "None"));

            if (update)
            {
                foreach (Order order in Orders)
                {
                    order.Group = PitGroups[order.PitGroupID];
                }
                _client.FireOnPitGroupsChanged();
            }
        }

		/// <summary>
		/// Rebuilds the routes and adds Route.Default when the server didn't send its ID. With
		/// update set, orders that don't use the default route look up their route again.
		/// </summary>
		private void ProcessRoutes( List<Data.Route> routes, bool update )
		{
			Routes.Clear();
			foreach ( Data.Route rd in Tools.NotNull( routes ) )
			{
				Routes.Add( new Route( rd ) );
			}

			if ( !Routes.ContainsKey( Route.Default.ID ) )
				Routes.Add( Route.Default );

			if ( update )
			{
				foreach ( Order order in Orders )
				{
					if ( order.RouteID != Route.Default.ID )
						order.Route = Routes[ order.RouteID ];
				}
			}
		}

		/// <summary>
		/// Returns null, adding nothing, when the contract is unknown (and the order isn't a custom
		/// compound), when the account is in neither Accounts nor WashAccounts, or when a custom
		/// compound leg is unknown. Otherwise the order is stored and added to its trader's orders.
		/// </summary>
		private Order AddOrder( Data.Order orderdata )
		{
			Order order = new Order( orderdata.ID );
			// A short-sale order is stored with the short side in place of Buy or Sell: a buy as
			// BuyToCover, a sell as SellShort, as Order sends them.
			if( orderdata.Short )
				order.Side = ( orderdata.Side == OrderSide.Buy ) ? OrderSide.BuyToCover : OrderSide.SellShort;
			else
				order.Side = orderdata.Side;
			order.Timestamp = orderdata.Timestamp;
			// Tries the variant named by the Pit flag first and then the other one.
			order.Contract = Contracts.GetContract( orderdata.ContractID, orderdata.Pit) ??
                            Contracts.GetContract(orderdata.ContractID, !orderdata.Pit);
			if( order.Contract == null && orderdata.CustomCompound == null )
			{
				WriteLog( "Order {0} contract {1} not found", order.ID, orderdata.ContractID );
				return null;
			}
			order.AccountID = orderdata.AccountID;
			order.Account = Accounts[ order.AccountID ] ?? WashAccounts[order.AccountID];
			if( order.Account == null )
			{
				WriteLog( "Order {0} account {1} not found", order.ID, orderdata.AccountID );
				return null;
			}
			order.Comments = orderdata.Comments ?? string.Empty;
			order.UserID = orderdata.UserID;
			order.Trader = Traders[ order.UserID ];
			order.PitGroupID = orderdata.PitGroupID;
			order.Group = PitGroups[ order.PitGroupID ];
			order.RouteID = orderdata.RouteID;
		    if (order.RouteID != Route.Default.ID)
		    {
		        order.Route = Routes[order.RouteID];
		    }

            if ( orderdata.CustomCompound != null )
			{
				order.CustomCompound = new CustomCompound( this, orderdata.CustomCompound, Contracts );
				for( int i = 0; i < order.CustomCompound.Legs.Count; i++ )
				{
					CustomCompoundLeg leg = order.CustomCompound.Legs[ i ];
					if( leg.Contract == null )
					{
						WriteLog( "Order {0} contract {1} not found", order.ID,
								  orderdata.CustomCompound.Legs[ i ].ContractID );
						return null;
					}
				}
				// A custom compound order gets a contract built from its legs, whose key and
				// compound ID are then set to the server's contract ID.
				order.Contract = order.CustomCompound.ToContract();

				Contract.ContractKey key = order.Contract._id;
				key.ContractID = orderdata.ContractID;
				order.Contract._id = key;
				order.CustomCompound.ID = orderdata.ContractID;
			}

			if( orderdata.DealQuote != null )
				order.DealQuote = new DealQuote( null, orderdata.DealQuote );

			Orders.Add( order );

			if( order.Trader != null )
				order.Trader.Orders.Add( order );

			return order;
		}

		/// <summary>
		/// An unknown order is logged. A state whose ID the order already has is ignored, so
		/// replayed states are not added twice.
		/// </summary>
		private void AddOrderState( Data.State datastate, bool callevent )
		{
			Order order = Orders[ datastate.OrderID ];
			if( order == null )
			{
				WriteLog( "Order {0} for state {1} not found", datastate.OrderID, datastate.ID );
				return;
			}
			if (order.States[datastate.ID] == null)
	            AddOrderState( order, new State( datastate, order ), callevent );
		}

	    /// <summary>
	    /// The old state is read before the new state is added, so the event receives the state the
	    /// order had before this one. During the initial load it is Undefined and no event fires.
	    /// </summary>
	    internal void AddOrderState(Order order, State newState, bool callevent)
	    {
	        OrderState oldState = callevent ? order.CurrentState : OrderState.Undefined;
            order.States.Add(newState);
	        if (callevent)
	            _client.FireOnOrderStateChanged(order, oldState);
	    }

		/// <summary>
		/// The fill's contract is looked up with the order contract's pit flag and then without it.
		/// An ID of 0 or an unknown contract means the order's contract is used. The commission
		/// currency falls back to the account's base currency. Returns null when the order is
		/// unknown or Fills.Add refuses the fill.
		/// </summary>
		private Fill CreateOrderFill( Data.Fill datafill )
		{
			Order order = Orders[ datafill.OrderID ];
			if( order == null )
			{
				WriteLog( "Order {0} for fill {1} not found", datafill.OrderID, datafill.ID );
				return null;
			}
			Contract contract = null;
			if ( datafill.ContractID != 0 )
			    contract = Contracts.GetContract(datafill.ContractID, order.Contract.Pit) ??
			               Contracts.GetContract(datafill.ContractID, !order.Contract.Pit);
			if ( contract == null )
				contract = order.Contract;
			Fill fill = new Fill( order, datafill, contract, Currencies[datafill.CommissionCurrencyID] ?? order.Account.BaseCurrency );

			if( !order.Fills.Add( fill ) )
				return null;
			return fill;
		}

		/// <summary>
		/// An active fill is added to the positions one at a time with events. An inactive one
		/// rebuilds the account's positions for that contract from scratch. OrderFilled is not
		/// raised for OSM root orders.
		/// </summary>
		private void AddOrderFill( Data.Fill datafill )
		{
			APIAction action = null;
			Fill fill = CreateOrderFill( datafill );
			if( fill != null )
			{
				if( fill.Active )
					AddPositionFill( fill.Order.Account, fill.Contract, Tools.Single( fill ), true, true );
				else
					RefreshPositions( fill.Order.Account, fill.Contract.PositionContract );
				if( !fill.Order.IsOsmRoot )
				{
					if (action == null)
					{
						action = delegate
						{
							_client.FireOnOrderFilled(fill.Order, fill);
						};
					}
					CallEvent(action);
				}
			}
		}

		/// <summary>
		/// Keyed by PositionContract, so every contract sharing a position contract shares one
		/// entry. The entry is created on first access.
		/// </summary>
		private SortedList<Account, Position> _GetOpenPositions(Contract contract)
		{
			contract = contract.PositionContract;
			if (!OpenPositions.ContainsKey(contract))
				OpenPositions[contract] = new SortedList<Account, Position>();
			return OpenPositions[contract];
		}

		/// <summary>
		/// Records the account's open detailed position for the contract, or removes the account
		/// when there is none, keeping OpenPositions in line with the account.
		/// </summary>
		private void _CheckOpenPosition(Contract c, Account a)
		{
			SortedList<Account, Position> list = _GetOpenPositions(c);
			Position position = a.DetailedPositions.GetOpenPosition(c);
			if( position != null )
				list[ a ] = position;
			else
			    list.Remove(a);
		}

		/// <summary>
		/// Clears the average and detailed positions for the contract, puts back the previous-day
		/// position, then replays every active fill of the account's orders on the same position
		/// contract, sorted, without per-fill events. One set of events is queued at the end.
		/// </summary>
		private void RefreshPositions( Account account, Contract contract )
		{
			APIAction action = null;
			Position position = account.AvgPositions[ contract ];
			if( position != null )
			{
				position.ClearFills();
				account.DetailedPositions.ClearContract(contract);
				if( position.Prev != null )
					account.DetailedPositions.AddPrevPosition( contract, position.Prev, position.OpenTrades );
				_CheckOpenPosition(contract, account);
			}
			List<Fill> fills = Tools.ToList( Tools.SelectMany( Tools.Filter( Orders, order => order.Account == account && order.Contract.PositionContract == contract.PositionContract ),
				order => Tools.Filter( order.Fills, fill => fill.Active ) ) );
			fills.Sort();
			AddPositionFill( account, contract.PositionContract, fills, false, true );
			CallEvent( delegate { _client.FireOnDetailedPositionChanged( account, null ); } );
			Position position0 = account.AvgPositions[ contract ];
			if( position0 != null )
			{
				if (action == null)
				{
					action = delegate
					{
						_client.FireOnAvgPositionChanged(position0.Account, position0);
						_client.FireOnPositionSummaryChanged(position0.Account, position0.Contract.Currency);
					};
				}
				CallEvent(action);
			}
		}

		/// <summary>
		/// Sets the net position and, when raiseevent is set, queues the events. First it asks for
		/// permanent price subscriptions on the contract's USD rate contract, electronic and pit
		/// variants, and parent, whichever exist. Unknown accounts or contracts are logged and
		/// skipped.
		/// </summary>
		private void StorePosition( Data.Position position, bool raiseevent )
		{
			APIAction action = null;
			Account account = Accounts[ position.AccountID ];
			if( account == null )
			{
				WriteLog( "Account not found, position {0}, {1}", position.AccountID, position.ContractID );
				return;
			}
			Contract contract = Contracts.GetContract( position.ContractID );
			if( contract == null )
			{
				WriteLog( "Contract not found, position {0}, {1}", position.AccountID, position.ContractID );
				return;
			}
			Contract c = contract.UsdRateContract;
            if (c != null)
            {
                DoSubscription(true, c, true);
            }

            DoSubscription(true, contract.ElectronicContract, true);
			DoSubscription( true, contract.PitContract, true );
			if( contract.ParentContract != null )
				DoSubscription( true, contract.ParentContract, true );
			var avgPosition = account.AvgPositions.SetNetPosition( contract, position );
			if( raiseevent && avgPosition != null )
			{
				if (action == null)
				{
					action = delegate 
					{
						_client.FireOnAvgPositionChanged(account, avgPosition);
						_client.FireOnPositionSummaryChanged(avgPosition.Account, avgPosition.Contract.Currency);
					};
				}
				CallEvent(action);
			}
		}

		/// <summary>
		/// Updates the balance and, when it changed and raiseevent is set, queues BalanceChanged.
		/// FX account types first subscribe to the currency's cross. Universal accounts with a "*"
		/// currency subscribe to its forward-spot cross, and to the base currency's cross unless
		/// the base is named "USD".
		/// </summary>
		private void UpdateBalance( Data.Balance cash, bool raiseevent )
		{
			Account account = Accounts[ cash.AccountID ];
			if( account == null )
			{
				WriteLog( "Account not found, balance {0}, {1}", cash.AccountID, cash.CurrencyID );
				return;
			}
			Currency currency = Currencies[ cash.CurrencyID ];
			if( currency == null )
			{
				WriteLog( "Currency not found, balance {0}, {1}", cash.AccountID, cash.CurrencyID );
				return;
			}

		    if (account.Type == AccountType.MiniFX || account.Type == AccountType.StandardFX)
		        DoCurrencySubscription(currency, false);
		    else if (account.Type == AccountType.Universal && currency.Name.StartsWith("*"))
		    {
		        DoCurrencySubscription(currency, true);
                if (account.BaseCurrency.Name != "USD")
                   DoCurrencySubscription(account.BaseCurrency, true);
		    }

		    bool updated = account.UpdateBalance( currency, cash, cash.Date );
			if( raiseevent && updated )
			{
				CallEvent( delegate { _client.FireOnBalanceChanged( account, currency ); } );
			}
		}

		/// <summary>
		/// Unknown accounts are logged. Otherwise the margin is stored and, when raiseevent is set,
		/// an event is queued.
		/// </summary>
		private void UpdatePortfolioMargin( Data.PortfolioMargin margin, bool raiseevent )
		{
			Account account = Accounts[ margin.AccountID ];
			if (account == null)
			{
				WriteLog("Account not found, portfolio margin {0}", margin);
				return;
			}
			account.UpdatePortfolioMargin(margin);
			if (raiseevent)
			{
				CallEvent(delegate { _client.FireOnPortfolioMarginChanged(account); });
			}
		}

		private void RaiseMarginCalculatorResponse( Data.MarginCalculator response )
		{
			_client.FireOnMarginCalculationCompleted(
				new API.MarginCalculator.MarginCalculatorResponse( response ) );
		}

		/// <summary>
		/// Initial load only, so no events. Subscribes the contract's variants and parent
		/// permanently, then adds the previous position to the detailed and average positions and
		/// updates OpenPositions between the two.
		/// </summary>
		private void StorePrevPosition( Data.Position position )
		{
			Account account = Accounts[ position.AccountID ];
			if( account == null )
			{
				WriteLog( "Account not found, prevpos {0}, {1}", position.AccountID, position.ContractID );
				return;
			}
			Contract contract = Contracts.GetContract( position.ContractID );
			if( contract == null )
			{
				WriteLog( "Contract not found, prevpos {0}, {1}", position.AccountID, position.ContractID );
				return;
			}
			DoSubscription( true, contract.ElectronicContract, true );
			DoSubscription( true, contract.PitContract, true );
			if( contract.ParentContract != null )
				DoSubscription( true, contract.ParentContract, true );
			account.DetailedPositions.AddPrevPosition( contract, position );
			_CheckOpenPosition(contract, account);
			account.AvgPositions.AddPrevPosition( contract, position );
		}

		/// <summary>
		/// Groups the active fills by account and then by contract, adds each group without events
		/// or per-group averaging, and then, for each account, updates OpenPositions and computes
		/// the averages once per position.
		/// </summary>
		private void FillPositions( List<Fill> fills )
		{
			foreach( var accountBlock in Tools.GroupBy(Tools.Filter( fills, x => x.Active ), x => x.Order.Account) )
			{
				var account = accountBlock.Left;
				foreach( var contractBlock in Tools.GroupBy( accountBlock.Right, x => x.Contract ) )
				{
					var contract = contractBlock.Left;
					AddPositionFill( account, contract, contractBlock.Right, false, false );
				}
				foreach (var position in account.AvgPositions )
				{
					_CheckOpenPosition(position.Contract, account);
					position.PreCalculateAverage(true);
				}
			}
		}

		/// <summary>
		/// Adds the fills to the detailed positions and then to the average position. OpenPositions
		/// is refreshed only when averages are recomputed. With callevent set, the queued action
		/// raises each changed detailed position (or one null change when none was returned), then
		/// the average and the summary.
		/// </summary>
		private void AddPositionFill( Account account, Contract contract, IEnumerable<Fill> fills, bool callevent, bool recalculateAveragePosition )
		{
			APIAction action = null;
			{
				var list = account.DetailedPositions.AddFills( contract, fills );
				if (recalculateAveragePosition)
					_CheckOpenPosition(contract, account);

				var avgPosition = account.AvgPositions.AddFills( contract, fills, recalculateAveragePosition );

				if( callevent )
				{
					if (action == null)
					{
						action = delegate
						{
							if (list != null)
							{
								foreach (var pos in list)
									_client.FireOnDetailedPositionChanged(pos.Account, pos);
							}
							else
								_client.FireOnDetailedPositionChanged(avgPosition.Account, null);

							_client.FireOnAvgPositionChanged(avgPosition.Account, avgPosition);
							_client.FireOnPositionSummaryChanged(avgPosition.Account, avgPosition.Contract.Currency);
						};
					}
					CallEvent(action);
				}
			}
		}

		/// <summary>
		/// Tries the pit variant named by the quote and then the other one. An unknown contract is
		/// ignored. The continuous parent, when there is one, also gets the quote shifted by the
		/// base contract's FinalOffset.
		/// </summary>
		private void StorePrice( Data.Quote response )
		{
			Contract contract = Contracts.GetContract( response.ContractID, response.Pit ) ??
                                Contracts.GetContract(response.ContractID, !response.Pit);
			if( contract == null ) return;

			StoreContractPrice(contract, response);
			StoreContractPrice(contract.ParentPriceContinuousContract, response, contract.BaseContract.FinalOffset);
		}


		/// <summary>
		/// Snapshots the old price with Clone(0) before SetPrice and adds the pair to the batch for
		/// CheckEvents. PriceTick fires at once only when the quote has a last price and the
		/// contract already had a price, so the first quote of a contract never ticks.
		/// </summary>
		private void StoreContractPrice(Contract contract, Data.Quote response, float delta = 0.0f)
		{
			if (contract == null)
				return;
			Price oldPrice = null;
			if (contract.InternalCurrentPrice != null)
				oldPrice = contract.InternalCurrentPrice.Clone(0);
			contract.SetPrice(response, delta);
			AddPriceEvent(contract, contract.InternalCurrentPrice, oldPrice);
			if (response.LastPrice.HasValue && oldPrice != null)
			{
				_client.FireOnPriceTick(contract, contract.CurrentPrice);
			}
		}

		/// <summary>
		/// Same as the quote version, but with an API Price. A tick here needs the LastPrice flag
		/// in its Fields.
		/// </summary>
		internal void StoreContractPrice(Contract contract, Price price, float delta = 0.0f)
		{
			if (contract == null)
				return;
			Price oldPrice = null;
			if (contract.InternalCurrentPrice != null)
				oldPrice = contract.InternalCurrentPrice.Clone(0);
			contract.SetPrice(price, delta);
			AddPriceEvent(contract, contract.InternalCurrentPrice, oldPrice);
			
			if ( (price.Fields & PriceFields.LastPrice) != 0 && oldPrice != null)
			{
				_client.FireOnPriceTick(contract, contract.CurrentPrice);
			}
		}

		/// <summary>
		/// Refreshes every account's total balance and marks accounts with positions for P&amp;L
		/// recalculation. The queued action then raises every detailed and average position and a
		/// summary per balance currency.
		/// </summary>
		private void RecalculatePositions()
		{
			foreach( Account account in Accounts )
			{
				account.RefreshTotalBalance();
				if( account.AvgPositions.Count > 0 )
					account.NeedToRecalcPL = true;
			}
			CallEvent( delegate
			{
				foreach( Account account in Accounts )
				{
					foreach( Contract contract in account.DetailedPositions.Keys )
					{
						PositionList list = ((KeyedList<Contract, PositionList>)account.DetailedPositions)[ contract ];
						foreach( Position pos in list )
						{
							_client.FireOnDetailedPositionChanged( account, pos );
						}
					}
					foreach( Position pos in account.AvgPositions )
					{
						if( pos != null )
							_client.FireOnAvgPositionChanged( account, pos );
					}
					foreach( Balance bal in account.Balances )
					{
						_client.FireOnPositionSummaryChanged( account, bal.Currency );
					}
				}
			} );
		}

		/// <summary>
		/// Only accounts whose base currency is cy, or that hold a cy balance, are touched. An
		/// account with base currency cy is always marked for recalculation. Any other such account
		/// is marked only when it has a position priced in cy. The queued action raises the
		/// matching positions and one summary for cy per account.
		/// </summary>
		private void RecalculatePositions( Currency cy )
		{
			foreach( Account account in Accounts )
			{
				if( account.BaseCurrency != cy && !account.ContainsBalance(cy))
					continue;

				account.RefreshTotalBalance();
				if( account.BaseCurrency == cy )
					account.NeedToRecalcPL = true;
				else
				{
					foreach( Position pos in account.AvgPositions )
					{
						if( pos == null || pos.Contract.Currency != cy )
							continue;
						account.NeedToRecalcPL = true;
						break;
					}
				}
			}
			CallEvent( delegate
			{
				foreach( Account account in Accounts )
				{
					bool flag = account.BaseCurrency == cy;
					if( !flag && !account.ContainsBalance(cy)) 
						continue;

					foreach( Contract contract in account.DetailedPositions.Keys )
					{
						PositionList list = ((KeyedList<Contract, PositionList>)account.DetailedPositions)[ contract ];
						if( flag || contract.Currency == cy )
						{
							foreach( Position pos in list )
							{
								_client.FireOnDetailedPositionChanged( account, pos );
							}
						}
					}
					foreach( Position pos in account.AvgPositions )
					{
						if( pos == null ||
								( !flag && pos.Contract.Currency != cy ) )
							continue;
						_client.FireOnAvgPositionChanged( account, pos );
					}
					_client.FireOnPositionSummaryChanged( account, cy );
				}
			} );
		}

		/// <summary>
		/// Positions are updated when there was no old price, or when the last or settlement price
		/// moved. Bid or ask moves count only for equity, option and forex contracts, or when
		/// UseHypoPnL is on. Affected accounts are marked and added to curs, and their position
		/// events are queued. PriceChanged is queued in every case.
		/// </summary>
		private void ProcessPrice( Contract c, Price newprice, Price oldprice, CurrencyAccountCheckList curs )
		{
			if( oldprice == null ||
				Math.Abs( newprice.LastPrice - oldprice.LastPrice ) > float.Epsilon ||
				Math.Abs( newprice.Settlement - oldprice.Settlement ) > float.Epsilon ||
				( ( c.IsEquityAsset || UseHypoPnL || c.IsOption || c.IsForex ) &&
				( Math.Abs( newprice.BidPrice - oldprice.BidPrice ) > float.Epsilon ||
				Math.Abs( newprice.AskPrice - oldprice.AskPrice ) > float.Epsilon ) ) )
			{
				APIAction positionAction = null;
				Contract c2 = c.PositionContract;
				SortedList<Account, Position> list = _GetOpenPositions(c2);
				var affectedPositions = new List<Position>();
				// For forward contracts the average position is recomputed on each price change
				// that touches positions, not only marked.
				bool isForwardSpot = c.BaseContract.ContractKind == ContractKind.ForexForward;
                if (c.ContractKind == ContractKind.Forex || c.ContractKind == ContractKind.ForexForward)
                    UpdateCurrency(c);
                foreach (var account in list.Keys)
                {
					Position pos = account.DetailedPositions.GetOpenPosition(c2);
					if (pos != null)
					{
						Position avg = account.AvgPositions[c2];
						if (avg != null)
						{
							if(isForwardSpot)
								avg.PreCalculateAverage(false);
							account.NeedToRecalcPL = true;
                            if (!curs.ContainsKey(avg.Contract.Currency))
                                curs[avg.Contract.Currency] = new SortedList<Account, bool>();
                            curs[avg.Contract.Currency][account] = true;
						}
						affectedPositions.Add(pos);
					}
                }
				if ( affectedPositions.Count > 0 )
				{
					if (positionAction == null)
					{
						positionAction = delegate
						{

							foreach (var pos in affectedPositions)
							{
								Account account = pos.Account;
								_client.FireOnDetailedPositionChanged(account, pos);
								Position avg = account.AvgPositions[c2];
								if (avg != null)
									_client.FireOnAvgPositionChanged(account, avg);
								foreach (
									CompoundPositionGroup group in
										account.CompoundPositionGroups)
								{
									CompoundLegPosition legPosition =
										group.Positions[c];
									if (legPosition != null)
										_client.FireOnCompoundPositionGroupChanged(group, legPosition);
								}

							}
						};
					}
					CallEvent(positionAction);
				}
			}			
			CallEvent(delegate
			{
				_client.FireOnPriceChanged(c, newprice);
			}
			);
		}

	    /// <summary>
	    /// Takes the text before the first space and splits it on "/". Example: "USD/JPY" with a
	    /// mid price of 150.12345 rounds to 150.1235, inverts it and feeds it as the rate of
	    /// "*JPY". "EUR/USD" feeds the rounded mid price to "*EUR" directly. A zero mid price, or a
	    /// pair without USD on either side, changes nothing.
	    /// </summary>
	    private void UpdateCurrency(Contract fxContract)
	    {
	        string name = fxContract.Symbol.Split(' ')[0];
            string[] symbol = name.Split('/');
            double price = fxContract.CurrentPrice.MidPrice;
            if (!Tools.EqualDouble(price, 0))
	        {
	            price = Math.Round(price, 4);
	            Currency cy = null;
	            if (symbol[0] == "USD")
	            {
	                price = 1 / price;
	                cy = Currencies["*" + symbol[1]];
	            }
                else if (symbol[1] == "USD")
	                cy = Currencies["*" + symbol[0]];
                if (cy != null)
                    ProcessCurrencyRate(new CurrencyRate {Rate = price, CurrencyID = cy.ID, Date = fxContract.CurrentPrice.LastDateTime}, true, false);
	        }
	    }

		/// <summary>
		/// Unknown contracts are logged. Otherwise exchange names are filled in and the book is
		/// updated, first the contract's and then its continuous parent's. DOMChanged fires for
		/// each. Example: a tick size of 0.25 gives a matching tolerance of 0.0625.
		/// </summary>
		private void StoreDOM( Data.DOM response )
		{
			Contract contract = Contracts.GetContract( response.ContractID );
			if( contract == null )
			{
				WriteLog( "Contract not found, DOM {0}", response.ContractID );
			}
			else
			{
				UpdatePriceLevelExchange(response.Asks);
				UpdatePriceLevelExchange(response.Bids);
				Contract c = contract.ParentDOMContinuousContract;
				using (Log.ThreadContext.Stacks[LoggingProperties.LogSourceClientPropertyName].Push(_client))
				{
					// Incoming DOM levels are matched at a quarter of a tick size. The continuous
					// parent shows them shifted by its FinalOffset.
					contract.DOM.Update(response, contract.TickSize / 4d);
					if (c != null)
					{
						c.DOM.Update(response, c.BaseContract.FinalOffset, contract.TickSize / 4d);
					}
				}
				_client.FireOnDOMChanged( contract );
				if (c != null)
				{
					_client.FireOnDOMChanged(c);
				}
			}
		}

		/// <summary>
		/// Fills in the exchange name only on levels that have none and carry a positive exchange
		/// ID that is known.
		/// </summary>
		private void UpdatePriceLevelExchange(List<PriceLevel> list)
		{
			foreach (PriceLevel priceLevel in list)
			{
				if (priceLevel.Exchange != null || priceLevel.ExchangeID <= 0)
					continue;
				Exchange exchange = Exchanges[priceLevel.ExchangeID];
				if (exchange != null)
					priceLevel.Exchange = exchange.Name;
			}
		}

		/// <summary>
		/// Unknown users are logged. Otherwise the online flag is set and the event fires.
		/// </summary>
		private void UpdateUserStatus( UserStatus response )
		{
			User user = Users[ response.UserID ];
			if( user == null )
			{
				WriteLog( "User not found, Status {0}, {1}", response.UserID, response.Online );
				return;
			}
			user.Online = response.Online;
			_client.FireOnUserStatusChanged( user );
		}

		/// <summary>
		/// Messages from unknown users are logged and dropped. Known ones are added to Chat and
		/// raised.
		/// </summary>
		private void ProcessUserMessage( Data.ChatMessage response )
		{
			User user = Users[ response.FromUserID ];
			if( user == null )
			{
				WriteLog( "User not found, Message {0}, {1}", response.FromUserID, response.Message );
				return;
			}
			Chat.Add( new API.ChatMessage( user, response ) );
			_client.FireOnUserMessage( user, response.Message );
		}

		/// <summary>
		/// An unknown channel with ID -1 is raised under the name "SYSTEM" but not stored in News.
		/// Other unknown channels are logged and dropped.
		/// </summary>
		private void ProcessNewsMessage( Data.NewsMessage response )
		{
			string channelName;
			Channel channel = Channels[ response.ChannelID ];

			if (channel == null)
			{
				if (response.ChannelID == -1)
					channelName = "SYSTEM";
				else
				{
					WriteLog("Channel not found, Message {0}, {1}", response.ChannelID, response.Message);
					return;
				}
			}
			else
			{
				channelName = channel.Name;
                News.Add(new NewsMessage(response, channel));
			}

			_client.FireOnNewsMessage(channelName, response.Message);
		}

		/// <summary>
		/// Adds the board and raises the administrator's dashboard event.
		/// </summary>
		private void ProcessDashboard(Data.Dashboard dashboard)
		{
			DashboardMessages.AddNewBoard(dashboard);
			_client.Administrator.FireOnDashboardChangedEvent();
		}

		/// <summary>
		/// The trader is looked up by the response's user ID and passed as is, null when unknown.
		/// </summary>
		private void ProcessError( Protocol.Error response )
		{
			_client.FireOnError( new TORLAFENError( Traders[ response.UserID ], response.Message ) );
		}

		/// <summary>
		/// Records the last tick time, logs batches of more than 10 ticks, and raises them. An
		/// empty batch removes a one-shot subscription before the event fires.
		/// </summary>
		private void ProcessTicks( PriceResponse response )
		{
			Subscription sub = Subscriptions[response.SubscriptionID];
			if (sub == null)
			{
				_client.LogCore("Subscription {0} not found", response.SubscriptionID);
				return;
			}
			
			Ticks ticks = new Ticks(response.Ticks.Items);

			if(ticks.Timestamps.Length > 0)
				sub.LastUpdate = ticks.Timestamps[ticks.Timestamps.Length - 1];

			if(ticks.Timestamps.Length > 10)
				_client.LogCore("{2} {0}: {1} Ticks", sub.Contract, ticks.Timestamps.Length, response.SubscriptionID);

			RemoveUnupdatableSubscription(sub, ticks.Timestamps.Length);
			_client.FireOnTicksReceived(sub, ticks);
		}

		/// <summary>
		/// A subscription that is not updatable is removed when a response brings no data, so an
		/// empty reply closes a one-shot request.
		/// </summary>
		private void RemoveUnupdatableSubscription( Subscription s, int dataReceived )
		{
			if ( !s.Updatable && dataReceived == 0 )
				Subscriptions.Remove( s.ID );
		}

		/// <summary>
		/// A single live tick is wrapped in a one-item Ticks and raised.
		/// </summary>
		private void ProcessTick( PriceResponse response )
		{
			Subscription sub = Subscriptions[ response.SubscriptionID ];
			if( sub == null )
			{
				WriteLog( "Subscription {0} not found", response.SubscriptionID );
				return;
			}
			List<Data.Tick> tickList = new List<Data.Tick> { response.Tick };
			Ticks ticks = new Ticks(tickList);
			sub.LastUpdate = response.Tick.Timestamp;
			_client.FireOnTicksReceived( sub, ticks );
		}

		/// <summary>
		/// Converts the bars, records the last bar's time, and logs any multi-bar batch or any
		/// batch for a one-shot subscription. Bar subscriptions with an interval of 1440 minutes,
		/// TimeSpan.FromDays(1).TotalMinutes, also raise HistoryReceived.
		/// </summary>
		private void ProcessBars( PriceResponse response )
		{
			Subscription sub = Subscriptions[ response.SubscriptionID ];
			if( sub == null )
			{
				_client.LogCore( "Subscription {0} not found", response.SubscriptionID );
				return;
			}
			var barDatas = Tools.Convert( Tools.NotNull( response.Bars.Items ),
										  x =>
										  {
											  Bar result = new Bar( x );
											  return result;
										  } ).ToArray();

			if ( barDatas.Length > 0 )
				sub.LastUpdate = barDatas[ barDatas.Length - 1 ].Timestamp;

			if( barDatas.Length > 1 || !sub.Updatable )
			{
				_client.LogCore(
						"{2} {0}: {1} Bars {3}",
						sub.Contract, barDatas.Length,
						response.SubscriptionID,
						Tools.DumpFields( response.Bars ) );
			}
			RemoveUnupdatableSubscription( sub, barDatas.Length );
			_client.FireOnBarsReceived( sub, barDatas );
			if( ( sub.IntInterval == TimeSpan.FromDays( 1 ).TotalMinutes ) && ( sub.Type == SubscriptionType.Bar ) )
				_client.FireOnHistoryReceived( sub, barDatas );
		}

		/// <summary>
		/// Updates the subscription's histogram and, when it has a continuous parent subscription,
		/// that parent's histogram shifted by FinalOffset, then raises each.
		/// </summary>
		private void ProcessHistogram( PriceResponse response )
		{
			Subscription sub = Subscriptions[ response.SubscriptionID ];
			if( sub == null )
			{
				_client.LogCore( "Subscription {0} not found", response.SubscriptionID );
				return;
			}
			Subscription parent = sub.ParentHistorgramSubscription;
			sub.Contract.UpdateHistogram( response.Histogram, 0.0f );
			if(parent != null)
				parent.Contract.UpdateHistogram(response.Histogram, parent.Contract.BaseContract.FinalOffset);

			_client.FireOnHistogramReceived( sub, sub.Contract.Histogram );
			if (parent != null)
			{
				_client.FireOnHistogramReceived(parent, parent.Contract.Histogram);
			}
		}

		/// <summary>
		/// A new order is added and linked to its parent, OCO and allocation root. A known order
		/// gets its user and pit group refreshed and StateChanged with its current state as the old
		/// state.
		/// </summary>
		private void ProcessOrderCreated( OrderRequest response )
		{
			Order order = Orders[ response.Order.ID ];
			if( order == null )
			{
					order = AddOrder( response.Order );
					if (order != null)
					{
						UpdateOrderLinks(order, response.OrderLink, response.OCOOrderLink);
						UpdateABOrderLinks(order, response.ChildABOrder);
					}
				}
			else
			{
				order.UserID = response.Order.UserID;
				order.Trader = Traders[order.UserID];
				order.PitGroupID = response.Order.PitGroupID;
				order.Group = PitGroups[order.PitGroupID];
				_client.FireOnOrderStateChanged(order, order.CurrentState);
				UpdateABOrderLinks( order, response.ChildABOrder );
			}
		}

		/// <summary>
		/// Adds the order to the root's ABChildren once and points it back at the root. An unknown
		/// root is logged.
		/// </summary>
		private void UpdateABOrderLinks( Order apiOrder, Data.ChildABOrder childABOrder )
		{
			if ( childABOrder != null )
			{
				Order rootABOrder = Orders[ childABOrder.RootABOrderID ];
				if ( rootABOrder != null )
				{
					if ( !rootABOrder.ABChildren.ContainsKey( apiOrder.ID ) )
						rootABOrder.ABChildren.Add( apiOrder );
					apiOrder.ABParent = rootABOrder;
				}
				else
					WriteLog( "Root order {0} not found for {1}", childABOrder.RootABOrderID, apiOrder.ID );
			}
		}

		/// <summary>
		/// Updates a known version or adds a new one bound to the command with the same ID. Unknown
		/// orders are logged.
		/// </summary>
		private void ProcessOrderVersion( OrderRequest response )
		{
			Order order = Orders[ response.Version.OrderID ];
			if( order == null )
			{
				WriteLog( "Order {0} for version {1} not found", response.Version.OrderID, response.Version.ID );
				return;
			}
			Version version = order.Versions[ response.Version.ID ];
			if( version != null )
				version.Update( response.Version );
			else
			{
				version = new Version( order, response.Version, order.Commands[ response.Version.ID ] );
				order.Versions.Add( version );
			}
		}

		/// <summary>
		/// Replaces the local ID with the server's on the order, command and version, and moves the
		/// state with ID 0 to the server state ID. Each missing piece is logged and stops the
		/// method before the links and the event. When more commands are queued, the one at
		/// Commands.First is sent now if it is a cancel or a modify.
		/// </summary>
		private void ConfirmOrder( OrderRequest response )
		{
			Order order = Orders.UpdateID( response.ReplaceLocalID, response.Order.ID );
			if( order == null )
			{
				WriteLog( "Order {0} for confirmation {1} not found", response.ReplaceLocalID, response.Order.ID );
				return;
			}
			order.Timestamp = response.Order.Timestamp;
			Command command = order.Commands.UpdateID( response.ReplaceLocalID, response.Order.ID );
			if( command == null )
			{
				WriteLog( "Order {0} Command {1} not found", response.Order.ID, response.ReplaceLocalID );
				return;
			}
			command.Timestamp = response.Order.Timestamp;
			command.ResultTimestamp = response.Order.Timestamp;
			Version version = order.Versions.UpdateID( response.ReplaceLocalID, response.Order.ID );
			if( version == null )
			{
				WriteLog( "Order {0} Version {1} not found", response.Order.ID, response.ReplaceLocalID );
				return;
			}
			State state = order.States.UpdateID( 0, response.State.ID );
			if( state == null )
			{
				WriteLog( "Order {0} State {1} not found", response.Order.ID, response.State.ID );
				return;
			}
			state.Timestamp = response.Order.Timestamp;

			// A custom compound's contract key and compound ID take the server's contract ID, as
			// AddOrder does.
			if ( response.Order.CustomCompound != null )
			{
				Contract.ContractKey key = order.Contract._id;
				key.ContractID = response.Order.ContractID;
				order.Contract._id = key;
				order.CustomCompound.ID = response.Order.ContractID;
			}
			UpdateOrderLinks( order, response.OrderLink, response.OCOOrderLink );
			_client.FireOnOrderConfirmed( order, response.ReplaceLocalID );
			if ( order.Commands.Count > 1 )
			{
				Command current = order.Commands.First;
				if ( current.Type == CommandType.Cancel )
					_client.SendCancelRequest( order.ID, current );
				if ( current.Type == CommandType.Modify )
					_client.SendModifyRequest( order.ID, current, current.Version );
			}
		}

		/// <summary>
		/// Applies parent links and then OCO links from the snapshot. A link with either side
		/// unknown is skipped.
		/// </summary>
		private void UpdateOrdersLinks( List<OrderLink> orderLinks, List<OCOOrderLink> ocoLinks )
		{
			if ( orderLinks != null )
			{
				foreach ( OrderLink orderLink in orderLinks )
				{
					Order parent = Orders[ orderLink.ParentID ];
					Order child = Orders[ orderLink.ChildID ];
					if ( parent != null && child != null )
						UpdateParentOrderLink( child, parent );
				}
			}

			if ( ocoLinks != null )
			{
				foreach ( OCOOrderLink ocoLink in ocoLinks )
				{
					Order first = Orders[ ocoLink.FirstOrderID ];
					Order second = Orders[ ocoLink.SecondOrderID ];
					if ( first != null && second != null )
						UpdateOCOOrderLink( first, second );
				}
			}
		}

		/// <summary>
		/// Links the order to its parent and to its OCO partner when they are known. Missing ones
		/// are logged.
		/// </summary>
		private void UpdateOrderLinks( Order order, OrderLink orderLink, OCOOrderLink ocoLink )
		{
			if ( orderLink != null )
			{
				Order parent = Orders[ orderLink.ParentID ];
				if ( parent != null )
				{
					UpdateParentOrderLink( order, parent );
				}
				else
					WriteLog( "Parent order {0} not found for leg {1}", orderLink.ParentID, order.ID );
			}
			if ( ocoLink != null )
			{
				Order first = Orders[ ocoLink.FirstOrderID ];
				if ( first != null )
				{
					UpdateOCOOrderLink( first, order );
				}
				else
					WriteLog( "OCO pair {0} not found for order {1}", ocoLink.FirstOrderID, order.ID );
			}
		}

		/// <summary>
		/// Makes the two orders each other's OCO and gives them the same parent. When both already
		/// had one, the second's parent wins.
		/// </summary>
		private static void UpdateOCOOrderLink( Order first, Order second )
		{
			second.OCO = first;
			first.OCO = second;
			if ( first.Parent != null )
				second.Parent = first.Parent;
			if ( second.Parent != null )
				first.Parent = second.Parent;
		}

		/// <summary>
		/// Sets parent and child links both ways. An OCO partner of the child is pointed back at
		/// the child and given the same parent.
		/// </summary>
		private static void UpdateParentOrderLink( Order child, Order parent )
		{
			parent.Linked = child;
			child.Parent = parent;
			if ( child.OCO != null )
			{
				child.OCO.OCO = child;
				child.OCO.Parent = parent;
			}
		}

		/// <summary>
		/// Replaces the command's local ID with the server's and updates its timestamp. The version
		/// is renamed only when the command has one.
		/// </summary>
		private void ConfirmCommand( OrderRequest response )
		{
			Order order = Orders[ response.Command.OrderID ];
			if( order == null )
			{
				WriteLog( "Order {0} for Command {1} not found", response.Command.OrderID,
						  response.Command.ID );
				return;
			}
			Command command = order.Commands.UpdateID( response.ReplaceLocalID, response.Command.ID );
			if( command == null )
			{
				WriteLog( "Order {0} Command {1} not found", response.Command.OrderID, response.Command.ID );
				return;
			}
			command.Timestamp = response.Command.Timestamp;
			if( command.Version != null )
				order.Versions.UpdateID( response.ReplaceLocalID, response.Command.ID );
			_client.FireOnCommandUpdated( order, command );
		}

		/// <summary>
		/// A known command is updated only when its state changed or it is a create command;
		/// otherwise the method returns with no event. An unknown command is added with the version
		/// of the same ID. The current version is then reloaded and any extended data attached to
		/// this order.
		/// </summary>
		private void UpdateCommand( OrderRequest response )
		{
			Order order = Orders[ response.Command.OrderID ];
			if( order == null )
			{
				WriteLog( "Order {0} for Command {1} not found", response.Command.OrderID,
						  response.Command.ID );
				return;
			}
			Command command = order.Commands[ response.Command.ID ];
			if( command != null )
			{
				if( command.State != response.Command.State || command.Type == CommandType.Create )
					command.Update( response.Command );
				else
					return;
			}
			else
				order.Commands.Add( command = new Command( response.Command, order.Versions[ response.Command.ID ], order ) );

			order.Versions.ReloadCurrent();

			if(response.OrderExtData  != null)
			{
				response.OrderExtData.OrderID = order.ID;
				ProcessOrderExtendedData( response.OrderExtData );
			}

			_client.FireOnCommandUpdated( order, command );
		}

		/// <summary>
		/// Counted per contract: the first subscribe creates the subscription and the last
		/// unsubscribe removes it. Example: counter 0→1 subscribes, 1→2 returns; 2→1 returns, 1→0
		/// unsubscribes. A permanent subscribe is skipped when AutoSubscribe is off. Otherwise it
		/// sets LockSubscription, after which every call for that contract returns at once.
		/// Continuous contracts go through the machine.
		/// </summary>
		internal void DoSubscription( bool subscribe, Contract contract, bool permanent )
		{
			if (contract == null)
				return;
			if (contract.LockSubscription)
				return;
			if (permanent)
			{
				if (subscribe && !_client.AutoSubscribe)
					return;
				contract.LockSubscription = true;
			}
			if (subscribe)
			{
				if (++contract.PriceSubscriptionCounter > 1)
					return;
				if (contract.IsContinuous)
				{
					var sub = new PriceContinuousSubscription(this, contract);
					contract.PriceSubscription = sub;
					AddSubscription(sub);
					_continuousSubscriptionMachine.Subscribe(sub, permanent);
				}
				else
				{
					contract.PriceSubscription = new Subscription(contract, SubscriptionType.Price);
					Subscribe(contract.PriceSubscription);
				}
			}
			else
			{
				if (contract.PriceSubscriptionCounter == 0)
					return;
				if (--contract.PriceSubscriptionCounter > 0)
					return;
				Unsubscribe(contract.PriceSubscription);
				contract.PriceSubscription = null;
			}
		}

		/// <summary>
		/// Strips "*" and looks up "XXX/&lt;default&gt;" and then "&lt;default&gt;/XXX", with " SP"
		/// appended for forward spot. Example: "*EUR" tries "EUR/&lt;default&gt;" first. The
		/// default currency itself and pairs not found are skipped.
		/// </summary>
		private void DoCurrencySubscription(Currency currency, bool forwardSpot)
		{
			string baseName = Currency.Default.Name;
			string tmpname = currency.Name.ToUpper().Trim('*');
			if (tmpname == baseName) 
				return;
			string symbol1 = tmpname + "/" + baseName;
			string symbol2 = baseName + "/" + tmpname;
			if (forwardSpot)
			{
				symbol1 += " SP";
				symbol2 += " SP";
			}
			Contract forex = Contracts[symbol1] ?? Contracts[symbol2];
			if (forex != null)
				DoSubscription(true, forex, true);
		}

		/// <summary>
		/// Counted like DoSubscription, with continuous contracts handed to the machine.
		/// Unsubscribing at zero or below does nothing.
		/// </summary>
		internal void DoDOMSubscription( Contract contract, bool subscribe )
		{
			if( subscribe )
			{
				if( ++contract.DOMSubscriptionCounter > 1 )
					return;
				if( contract.IsContinuous )
				{
				    var subscription = new DOMContinuousSubscription(this, contract);
					contract.DOMSubscription = subscription;
					AddSubscription(subscription);
					_continuousSubscriptionMachine.Subscribe(subscription, false);
				}
				else
				{
					contract.DOMSubscription = new Subscription( contract, SubscriptionType.DOM );
					Subscribe( contract.DOMSubscription );
				}
			}
			else
			{
				if( contract.DOMSubscriptionCounter <= 0 )
					return;
				if( --contract.DOMSubscriptionCounter > 0 )
					return;
				Unsubscribe( contract.DOMSubscription );
				contract.DOMSubscription = null;
			}
		}

		/// <summary>
		/// Counted like DoSubscription. The histogram is cleared before the first subscription, so
		/// data from an earlier one is not mixed in.
		/// </summary>
		internal void DoHistogramSubscription( Contract contract, bool subscribe )
		{
			if( subscribe )
			{
				if( ++contract.HistogramSubscriptionCounter > 1 )
					return;
				contract.ClearHistogram();
				if (contract.IsContinuous)
				{
					var subscription = new HistogramContinuousSubscription(this, contract);
					contract.HistogramSubscription = subscription;
					AddSubscription(subscription);
					_continuousSubscriptionMachine.Subscribe(subscription, false);
				}
				else
				{
					contract.HistogramSubscription = new Subscription(contract, SubscriptionType.Histogram);
					Subscribe(contract.HistogramSubscription);
				}					
			}
			else
			{
				if( contract.HistogramSubscriptionCounter <= 0 )
					return;
				if( --contract.HistogramSubscriptionCounter > 0 )
					return;
				Unsubscribe( contract.HistogramSubscription );
				contract.HistogramSubscription = null;
			}
		}

		/// <summary>
		/// Registers the subscription and sends the request when the price restraints allow it.
		/// Otherwise a final packet from Tools.GetFinalPacket is dispatched later through Post, so
		/// the caller still gets a reply.
		/// </summary>
		internal void Subscribe( Subscription sub )
		{
			AddSubscription( sub );
			PriceRequest preq = sub.ToSubscribeReq();
			if( _priceRestraints.Validate( preq ) )
				Write( new ClientRequest { Price = preq } );
			else
			{
				_client.ThreadingPolicy.Post( delegate
				{
					DispatchClientResponse( new ClientResponse { Price = Tools.GetFinalPacket( preq ) } );
				} );
			}
		}

		/// <summary>
		/// Throws when the subscription is not valid or its ID is already registered.
		/// </summary>
		private void AddSubscription( Subscription subscription )
		{
			if (!subscription.Valid || Subscriptions.ContainsKey(subscription.ID))
				throw new Exception("Invalid subscription");
			Subscriptions.Add(subscription);
		}

		/// <summary>
		/// Continuous subscriptions are released through the machine and removed. Others send an
		/// unsubscribe request only when they are registered and updatable; one-shot subscriptions
		/// are left for RemoveUnupdatableSubscription.
		/// </summary>
		internal void Unsubscribe( Subscription sub )
		{
			if( sub == null )
				return;
			var cps = sub as ContinuousSubscription;

			if (cps != null)
			{
				_continuousSubscriptionMachine.Unsubscribe(cps);
				if (Subscriptions.ContainsKey(cps.ID))
					Subscriptions.Remove(cps.ID);
			}
			else
			{
				if (!Subscriptions.ContainsKey(sub.ID) || !sub.Updatable )
					return;
				sub.ParentHistorgramSubscription = null;
			    Subscriptions.Remove(sub.ID);
				Write( new ClientRequest { Price = sub.ToUnsubscribeReq() } );
			}
		}

		/// <summary>
		/// When IsTORLAFENExecuting, the caller must pass an APIAccessPermission demand. If it
		/// fails, the top of AppIdentifiers is used when set, else a SecurityException is thrown.
		/// Otherwise the remoting UUID is used while in remoting, and the connection's UUID outside
		/// it.
		/// </summary>
		internal string SelectUUID()
		{
			if ( IsTORLAFENExecuting )
			{
				try
				{
                    var permission = new APIAccessPermission(PermissionState.Unrestricted);
                    permission.Demand();
				}
				catch ( SecurityException ex1 )
				{
					string str = AppIdentifiers.Count > 0 ? AppIdentifiers.Peek() : string.Empty;
					// not TORLAFEN UUID and there is an UUID
					if ( !IsTorlafenUUID( str ) && !string.IsNullOrEmpty( str ) )
						return str;
					throw new SecurityException(
						"Your code can not use Trader's UUID or empty UUID. Please call torlafenClient.UsingUUID() with your registered UUID.", ex1 );
				}
			}
			return _client.InRemoting ? RemotingUUID : UUID;
		}

		/// <summary>
		/// Case-insensitive comparison with the same literal SetUUID rejects.
		/// </summary>
		private bool IsTorlafenUUID( string value )
		{
			return string.Compare( value, "00000000-0000-0000-0000-000000000000", StringComparison.OrdinalIgnoreCase ) == 0;
		}

		/// <summary>
		/// Post-decrement: returns -1, then -2, and so on.
		/// </summary>
		internal int GetNextLocalOrderID()
		{
			return _localOrderID--;
		}

		/// <summary>
		/// Logs the message and sends it to user ID 0 with the exception text when given. Any
		/// failure while sending is logged and swallowed, so callers inside catch blocks are not
		/// interrupted.
		/// </summary>
		internal void SendSysMessage( Exception ex, string format, params object[] args )
		{
			try
			{
				WriteLog( format, args );
				Data.ChatMessage mes = new Data.ChatMessage { ToUserID = 0, Message = string.Format( format, args ) };
			    if (ex != null)
			    {
			        mes.Exception = ex.ToString();
                }
                Write(new ClientRequest { Message = new MessageRequest { ChatMessage = mes } });
			}
			catch ( Exception exc )
			{
				WriteLog( "SysMessage: {0}", exc );
				return;
			}
		}

		/// <summary>
		/// Formats the message first and prefixes it with the login user name.
		/// </summary>
		internal void WriteLog( string format, params object[] args )
		{
			_client.LogCore( "{0} : {1}", _username, string.Format(format, args) );
		}

		/// <summary>
		/// Stops the scheduler, then closes the connection, then disposes the layer.
		/// </summary>
		public void Dispose()
		{
			_scheduler.Stop();
			_connection.Close( "Disposing" );
			FrontLayer.Dispose();
		}

		/// <summary>
		/// Leaves a UUID already set on the request untouched.
		/// </summary>
		private void SetUUID( ClientRequest req )
		{
			if ( string.IsNullOrEmpty( req.UUID ) )
				req.UUID = SelectUUID();
		}

		internal void Write( ClientRequest req )
		{
			this.SetUUID( req );
			FrontLayer.ExecuteRequest( req );
		}

		/// <summary>
		/// The UUID is chosen now, on the caller's thread, while its AppIdentifiers and call stack
		/// apply. The write itself is posted.
		/// </summary>
		internal void WriteAsync( ClientRequest req )
		{
			this.SetUUID( req );
			this.ThreadingPolicy.Post( delegate { Write( req ); } );
		}

		/// <summary>
		/// Quote details and index components need a known contract. Index components combine the
		/// contracts stored from the response with known contracts listed by ID. A product calendar
		/// updates its base contract and the machine, or is logged when the base contract is
		/// unknown.
		/// </summary>
		private void ProcessContractInfo( InfoResponse info )
		{
			Contract contract = _client.Contracts.GetContract( info.Request.ContractID );
			switch ( info.Request.Type )
			{
				case InfoRequestType.QuoteDetails:
					if ( contract != null )
					{
						contract.QuoteDetails = new QuoteDetails( info.QuoteDetails );
						_client.FireOnQuoteDetailsChanged( contract );
					}
					break;
				case InfoRequestType.IndexComponents:
					if ( contract != null )
					{
						ContractList indexedContracts = new ContractList();
						foreach ( var c in StoreContracts( info.IndexInfo.BaseContracts, info.IndexInfo.Contracts ) )
							indexedContracts.Add(c);
						if ( info.IndexInfo.ContractIDs != null )
						{
							foreach ( int contractID in info.IndexInfo.ContractIDs )
							{
								Contract indexedContract = _client.Contracts.GetContract( contractID );
								if ( indexedContract != null )
									indexedContracts.Add( indexedContract );
							}
						}
						contract.IndexComponents = indexedContracts;
						_client.FireOnIndexComponentsReceived( contract );
					}
					break;
				case InfoRequestType.ProductCalendar:
					{
						ProductCalendarInfo det = info.ProductCalendarInfo;
						BaseContract basecontract = _client.BaseContracts[ det.BaseContractID ];
						if( basecontract !=null )
						{
							basecontract.Add( det.ProductCalendar );
                            _continuousSubscriptionMachine.ProcessProductCalendar(det, basecontract);
							_client.FireOnProductCalendarUpdated( basecontract );
						}
						else
						{
							Log.WriteLine(Severity.Wrn, "Can not find base contract. ID: {0}", det.BaseContractID);
						}
						break;
					}
			}
		}

		internal void RequestContractInfo( InfoRequestType infoRequestType, int contractID )
		{
			this.Write(
				new ClientRequest
				{
					Contracts = new ContractRequest
					{
						Info = new InfoRequest { ContractID = contractID, Type = infoRequestType }
					}
				} );
		}

		internal void RequestMarginCalculation( Data.MarginCalculator request )
		{
			this.Write(
				new ClientRequest
				{
					Account = new AccountRequest
					{
						MarginCalculator = request
					}
				} );
		}

		/// <summary>
		/// Returns the current value and then advances it.
		/// </summary>
		private int GetNextContractRequestID()
		{
			return _contractRequestID++;
		}

		/// <summary>
		/// Sends the serialized contract with a new request ID and returns that ID, which
		/// ContractCreated later carries.
		/// </summary>
		internal int RequestCreateContract( Contract newContract )
		{
			int requestID = GetNextContractRequestID();
			this.Write(
				new ClientRequest
				{
					Contracts = new ContractRequest
					{
						CreateContract = new ContractMessage.CreateContractRequest
						{
							Contract = newContract.Serialize(),
							RequestID = requestID
						}
					}
				} );
			return requestID;
		}

		/// <summary>
		/// ContractCreated fires for each contract StoreContracts yields, including one that was
		/// already known.
		/// </summary>
		private void ProcessCreatedContract(ContractMessage.CreateContractResponse createContractResponse)
		{
			if (createContractResponse.Contract != null)
			{
                foreach (Contract createdContract in StoreContracts(Tools.Empty<Data.BaseContract>(), Tools.Single(createContractResponse.Contract)))
                {
                    _client.FireOnContractCreated(createContractResponse.RequestID, createdContract);
                }					
			}
		}

		/// <summary>
		/// Only a registered DealQuoteSubscription counts. Anything else is logged as not found.
		/// </summary>
		private void ProcessDealQuotes( PriceResponse response )
		{
			DealQuoteSubscription sub = Subscriptions[ response.SubscriptionID ] as DealQuoteSubscription;
			if( sub == null )
			{
				_client.LogCore( "Subscription {0} not found", response.SubscriptionID );
				return;
			}
			_client.FireOnDealQuoteUpdated( new DealQuote( sub, response.DealQuote ) );
		}

		/// <summary>
		/// Only while fully connected. The posted step disconnects, optionally resets the
		/// connection's sessions, and marks a retry due 100 ticks (10 µs) later. VerifyConnection
		/// then reconnects on its next run.
		/// </summary>
		internal void Reconnect( bool complete )
		{
			if ( CompleteConnected )
			{
				this.ThreadingPolicy.Post(delegate
				{
					Disconnect();
					if (complete)
						_connection.ResetSessions();
					_waitingAutoReconnect = true;
					_nextReconnectTime = DateTime.Now.AddTicks(100);


				});
			}
		}

        internal void SetClientInfo(ClientInfo clientInfo)
        {
            _connection.SetClientInfo(clientInfo);
        }

        /// <summary>
        /// Copies the details into a new list for the request.
        /// </summary>
        internal void RiskLimitDetailsRequest(IEnumerable<Protocol.RiskLimitDetail> details, RiskDetailRequestType type) {
            Write(new ClientRequest
            {
                Risk = new RiskRequest
                {
                    DetailsRequest = new RiskMessage.DetailRequest
                    {
                        Type = type,
                        Data = new List<Protocol.RiskLimitDetail>(details)
                    }
                }
            });
        }

        /// <summary>
        /// Sends the details with the lock, liquidation and comment settings.
        /// </summary>
        internal void RiskLimitAdminRequest(IEnumerable<Protocol.RiskLimitDetail> details, bool isLiq, bool isLock, string comment)
        {
            Write(new ClientRequest
            {
                Risk = new RiskRequest
                {
                    AdminRequest = new RiskMessage.AdminRequest
                    {
                        IsLock = isLock,
                        IsLiq = isLiq,
                        Data = new List<Protocol.RiskLimitDetail>(details),
                        Comment = comment
                    }
                }
            });
        }

        internal void MonitoringRequest(RiskMessage.MonitoringData monitoringData)
        {
            Write(new ClientRequest
                {
                    Risk = new RiskRequest
                        {
                            MonitoringData = monitoringData
                        }
                });
        }

        /// <summary>
        /// Rebuilds the blocks. Unknown accounts are left out and listed in the block's Warning,
        /// for example "Accounts not found: 12,15".
        /// </summary>
        private void FillAllocationBlockDescriptions(UserAllocationBlockList allocationBlocksData)
        {
            AllocationBlocks.Clear();
            if (allocationBlocksData != null && allocationBlocksData.Items != null)
            {
                foreach (var allocationBlockDesc in allocationBlocksData.Items)
                {

                    var allocationBlock = new AllocationBlock(allocationBlockDesc.Name, allocationBlockDesc.AllocationRule);
                    var notFoundAccounts = new List<string>();
                    foreach (var item in allocationBlockDesc.AllocationMap)
                    {
                        var acc = Accounts[item.AccountId];
                        if (acc != null)
                            allocationBlock.Add(Accounts[item.AccountId], item.Weight);
                        else
                        {
                            notFoundAccounts.Add(item.AccountId.ToString());
                        }
                    }
                    if (notFoundAccounts.Count > 0)
                        allocationBlock.Warning = string.Format("Accounts not found: {0}", string.Join(",", notFoundAccounts.ToArray()));
                    AllocationBlocks.Add(allocationBlock);
                }
            }
        }

        /// <summary>
        /// Each rule's ID names a base contract. An unknown one is skipped, and a rule that throws
        /// is logged without stopping the rest.
        /// </summary>
        private void FillContinuousContractRules(List<Data.ContinuousContractRule> source)
        {
            Tools.ForEach(source, rule =>
            {
                try
                {
                    BaseContract baseContract = BaseContracts[rule.ID];
                    if (baseContract != null)
                    {
                        baseContract.SetUserContinuousContractRule(rule);
                    }
                }
                catch (Exception ex)
                {
                    WriteLog("Can not create ContinuousContractRule ID={0}. Rule: {1}\nException: {2}", rule.ID, rule.Rule, ex);
                }
            });
        }

        internal int GetNextContinuousContractRuleRequestID()
        {
            return ++_continuousContractRuleRequestID;
        }

        /// <summary>
        /// A null rule is answered locally with a response carrying only the request ID, posted to
        /// the API thread. Otherwise the request is sent for the rule's base contract. Either way
        /// the new ID is returned.
        /// </summary>
        internal int SubmitContinuousContractRule(UpdateContinuousContractRuleRequest request)
        {
            request.RequestID = GetNextContinuousContractRuleRequestID();
            
            if (request.Rule == null)
                this.ThreadingPolicy.Post(delegate
                {
                    DispatchClientResponse(new ClientResponse { UpdateContinuousContractRule = new UpdateContinuousContractRuleResponse { RequestID = request.RequestID } });
                });
			else
				Write(new ClientRequest { Contracts = new ContractRequest { BaseContractID = request.Rule.ID, ContinuousContractRuleRequest = request } });

            return request.RequestID;
        }

        /// <summary>
        /// An empty rule string clears the user rule. Every continuous subscription on that base
        /// contract is then rebuilt before the change event fires.
        /// </summary>
        private void ProcessContinuousContractRuleUpdate(UpdateContinuousContractRuleResponse response)
        {
            Data.ContinuousContractRule rule = response.Rule;
            BaseContract baseContract = BaseContracts[rule.ID];
            if (baseContract == null)
            {
                WriteLog("Can not update ContinuousContractRule. Unknown BaseContract; RuleID={0}. Rule: {1}", rule.ID, rule.Rule);
                return;
            }
            baseContract.SetUserContinuousContractRule(string.IsNullOrEmpty(rule.Rule) ? null : rule);

            foreach (var subscription in ContinuousSubscriptions)
            {
                if (subscription.Contract.BaseContract.ID == response.Rule.ID)
                {
                    _continuousSubscriptionMachine.UpdateSubscription(subscription, subscription.IsPermanent);
                }
            }

            _client.FireOnContinuousContractRuleChanged(response.RequestID, baseContract.ContinuousContractRule );
        }

        /// <summary>
        /// Throws ArgumentException for null or non-continuous contracts. Otherwise it posts a
        /// GetInfo bar request carrying the base contract's rule.
        /// </summary>
        internal void RequestContinuousContractOffsets(Contract contract)
        {

            if (contract == null || !contract.IsContinuous)
                throw new ArgumentException("The request support only continuous contarcts", "contract");


            WriteAsync(new ClientRequest
                           {
                               Price = new PriceRequest
                                           {
                                               Type = SubscriptionType.Bar,
                                               ContinuousContractRule = ContinuousContractRule.ToContinuousContractRule(contract.BaseContract.ContinuousContractRule),
                                               ContractID = contract.ID,
                                                Subscribe = SubscribeType.GetInfo
                                           }
                           })
                           ;
        }

        /// <summary>
        /// Stores the offsets on the base contract and lets the machine apply them. Unknown
        /// contracts are ignored.
        /// </summary>
        private void ProcessContinuousContractOffsets(PriceResponse price)
        {
            Contract contract = Contracts.GetContract(price.ContractID);
            if (contract == null)
                return;
            contract.BaseContract.ContinuousOffsets = price.ContinuousContractOffsets;
            _continuousSubscriptionMachine.ProcessOffsets(contract);
        }

        /// <summary>
        /// Evaluated lazily on each enumeration, so it reflects Subscriptions at that moment.
        /// </summary>
        IEnumerable<ContinuousSubscription> ContinuousSubscriptions
        {
            get
            {
                foreach (var sub in Subscriptions)
                {
                    var cps = sub as ContinuousSubscription;
                    if (cps != null)
                        yield return cps;
                }
            }
        }

        private void StopContinuousSubscriptionsTasks()
        {
            foreach (var sub in ContinuousSubscriptions)
            {
                sub.StopTask();
            }
        }
        
        private void ProcessAllocationBlockDescriptions(UserAllocationBlockList allocationBlocksData)
        {
            FillAllocationBlockDescriptions(allocationBlocksData);
            _client.FireOnAllocationBlocksChanged(AllocationBlocks);
        }

        /// <summary>
        /// Converts each block's items to account ID, Lots as weight, and index, and sends them all
        /// in one request.
        /// </summary>
        internal void SubmitAllocationBlocks(AllocationBlockList allocationBlocks)
        {
            var api = new List<AllocationBlockDesc>();
            foreach (var allocationBlock in allocationBlocks)
            {
                var desc = new AllocationBlockDesc { AllocationRule = allocationBlock.Rule, Name = allocationBlock.Name };
                foreach (var item in allocationBlock.Items)
                {
                    desc.AllocationMap.Add(new AllocationBlockItemDesc
                                               {
                                                   AccountId = item.Account.ID, 
                                                   Weight = item.Lots,
                                                   Index = item.Index
                                               });
                }
                api.Add(desc);
            }

            this.Write(new ClientRequest { AllocationBlocks = new UserAllocationBlockList { Items = api } });
        }
        
        /// <summary>
        /// Asks the server to disconnect the given logged-in session.
        /// </summary>
        internal void DisconnectClient(LoggedUserSession loggedUserClient)
        {
            Write(new ClientRequest
                {
                    LoggedUserSessionCommand = new LoggedUserSessionCommand
                        {
                            CommandType = LoggedUserSessionCommandType.Disconnect,
                            LoggedUserSession = loggedUserClient
                        }
                });
        }


        internal void SetLoggingConfig(LoggingConfiguration config)
        {
            _connection.SetLoggingConfig(config);
        }

        /// <summary>
        /// Reads whether the slow-connection simulation is on. Every set replaces it with a new one
        /// using ReconnectTimeOut as its timeout.
        /// </summary>
        public bool ReducedDataFeed
        {
            get { return _connection.SlowConnectionSimulation != null && _connection.SlowConnectionSimulation.Enabled; }
            set
            {
                _connection.SlowConnectionSimulation = new SlowConnectionSimulation {Enabled = value, Timeout = TimeSpan.FromMilliseconds(ReconnectTimeOut)};
            }
        }
    }
}
