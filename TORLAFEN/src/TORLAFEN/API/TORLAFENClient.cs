using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TORLAFEN.API.Bases;
using TORLAFEN.API.Layers;
using TORLAFEN.API.OSM;
using TORLAFEN.API.OSM.Info;
using TORLAFEN.Data;
using TORLAFEN.API.Remoting;
using TORLAFEN.API.Security;

namespace TORLAFEN.API
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class TORLAFENClient : Component
	{
		#region Consts
		
		private const string HostChannel = "OECAPIChannel";
		private const string HostClientChannel = "OECAPIClientChannel";

		#endregion Consts

		#region Fields

		private object _eventsTimer = null;
		private readonly HashTools.ProcessHasher _hasher;
		private static TORLAFENClient _global;

		#endregion Fields
		#region OnContractCreated event

		/// <summary>
		/// Occurs after contract creation request has been processed (both in case of success or failure)
		/// </summary>
		/// <remarks>This event is not for general use, do not rely on it!</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event OnContractCreatedEvent OnContractCreated;

		internal void FireOnContractCreated(int requestID, Contract contract)
		{
			if (OnContractCreated != null)
			{
				OnContractCreated(requestID, contract);
			}
		}
		
		#endregion
		#region RequestCreateForward method

		/// <summary>
		/// Requests the create forward contract.
		/// </summary>
		/// <param name="baseContract">The base contract with underlying asset.</param>
		/// <param name="settlementDate">The settlement date of the requested forward.</param>
		/// <returns>
		/// Request ID for corresponding event
		/// </returns>
		/// <remarks>This method is in development, not ready yet for use!</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int RequestCreateForward(BaseContract baseContract, DateTime settlementDate)
		{
			int rID = _core.RequestCreateContract(baseContract.CreateForward(settlementDate));
			return rID;
		}

		#endregion

		private readonly DataFeedEntitlementList _dataFeedEntitlements = new DataFeedEntitlementList();

		/// <summary>
		/// Gets 'Data Feed entitlements'
		/// </summary>
		public DataFeedEntitlementList DataFeedEntitlements
		{
			get { return _dataFeedEntitlements; }
		}

		/// <summary>
		/// Subscribes to contract deal quote.
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="quantity">The quantity.</param>
		/// <param name="currency">The currency.</param>
		/// <param name="side">The side.</param>
		/// <param name="endDate">The end date.</param>
		/// <returns>Returns subscription</returns>
		public Subscription SubscribeDealQuote(Contract contract, int quantity, Currency currency, OrderSide side, DateTime endDate)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}

			var subs = new DealQuoteSubscription(contract, null, quantity, 0, currency, side, endDate);
			_core.Subscribe(subs);
			return subs;
		}

		/// <summary>
		/// Subscribes to position swap deal quote.
		/// Creates special subscription that gets quote for remove current position from one contract (closeFromContract)
		/// and put the position on another contract (openToContract). Used swap policy rule to recalculate
		/// close/open quantity for each contract. Initial/Maintenance margin is netted, in other words initial/maintenance
		/// of open contract will be subtracted from initial/maintenance of close contract, open prices: execution prices.
		/// </summary>
		/// <param name="contract">Contract, used as closeFromContract</param>
		/// <param name="swapToContract">Contract, used as openToContract</param>
		/// <param name="quantity">Quantity that should be full closed at given contract to given price 
		/// and swap proceeds applied to opening position on the specified contract</param>
		/// <param name="quantity2">Quantity that will be opened at new contract (for example buy EM at contract, sell EM, specify specify buy quantity as quantity, sell quantity as quantity2)</param>
		/// <param name="side">The side of closeFromContract</param>
		/// <returns>
		/// Opposite to the side of OpenToContract.
		/// </returns>
		public Subscription SubscribeDealQuote(Contract contract, Contract swapToContract, int quantity, int quantity2,
								OrderSide side)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			if (swapToContract == null)
			{
				throw new ArgumentNullException("swapToContract");
			}
			// A swap must move between two different contracts of the same base contract. Any
			// other pair is rejected before a subscription is created.
			if ((swapToContract.ID == contract.ID) || (swapToContract.BaseContract.ID != contract.BaseContract.ID))
			{
				throw new ArgumentException("swapToContract");
			}

			// A swap quote has no currency and uses DateTime.MinValue as its end date. The plain
			// deal quote overload instead passes a null swap contract and 0 for quantity2.
			var subs = new DealQuoteSubscription(contract, swapToContract, quantity, quantity2, null, side, DateTime.MinValue);
			_core.Subscribe(subs);
			return subs;
		}

		#region OnDealQuoteUpdated event

		/// <summary>
		/// Occurs when deal quote updated.
		/// </summary>
		/// <remarks>This event is not for general use, do not rely on it!</remarks>
		public event OnDealQuoteUpdatedEvent OnDealQuoteUpdated;

		internal void FireOnDealQuoteUpdated(DealQuote dealQuote)
		{
			if (OnDealQuoteUpdated != null)
			{
				OnDealQuoteUpdated(dealQuote);
			}
		}
 
		#endregion

		/// <summary>
		/// Requests the margin calculation for the specified request
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>Request ID for corresponding event</returns>
		public int RequestMarginCalculation(MarginCalculator.MarginCalculatorRequest request)
		{
			var mc = request.ToProtocol();
			// When the request produces no protocol message, nothing goes to the server. An empty
			// response with the same RequestID is posted through the threading policy instead, so
			// callers always get exactly one completion event, raised asynchronously.
			if (mc != null)
			{
				_core.RequestMarginCalculation(mc);
			}
			else
			{
				ThreadingPolicy.Post(new APIAction(() => FireOnMarginCalculationCompleted(new MarginCalculator.MarginCalculatorResponse(new TORLAFEN.Data.MarginCalculator {RequestID = request.RequestID}))));
			}
			return request.RequestID;
		}

		#region OnMarginCalculationCompleted event

		/// <summary>
		/// Occurs when margin calculation completed.
		/// </summary>
		public event OnMarginCalculationCompletedEvent OnMarginCalculationCompleted;

		internal void FireOnMarginCalculationCompleted(MarginCalculator.MarginCalculatorResponse response)
		{
			if (OnMarginCalculationCompleted != null)
			{
				OnMarginCalculationCompleted(response);
			}
		}

		#endregion

		#region OnPortfolioMarginChanged event

		/// <summary>
		/// Occurs when vertical spread (padded or s-padded) is used, that creates margin requirement for stress test loss
		/// </summary>
		/// <remarks>This event is not for general use, do not rely on it!</remarks>
		public event OnPortfolioMarginChangedEvent OnPortfolioMarginChanged;

		internal void FireOnPortfolioMarginChanged(Account account)
		{
			if (OnPortfolioMarginChanged != null)
			{
				OnPortfolioMarginChanged(account);
			}
		}

		#endregion

		#region PostAllocate, OnPostAllocation event

		/// <summary>
		/// Posts the allocation for contract
		/// </summary>
		/// <param name="order">The order.</param>
		/// <param name="contract">The contract. For non compound orders, should be same as order.Contract. For compound orders could be each of the legs of the order.Contract.</param>
		/// <param name="allocationBlock">The allocation block.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">contract;Wrong contract</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">order;Order isn't sent</exception>
		/// <exception cref="System.InvalidOperationException">Post-allocation is invalid</exception>
		public void PostAllocate(Order order, Contract contract, PostAllocationBlock allocationBlock)
		{
			// The target contract itself must be a single contract. For a compound order it must
			// be one of the order's legs; otherwise it must be the order's own contract.
			if (contract.IsCompound)
			{
				throw new ArgumentOutOfRangeException("contract", "Contract cannot be compound");
			}

			if (order.Contract.IsCompound)
			{
				if(!Tools.Any(order.Contract.Legs, l => l.Contract == contract))
					throw new ArgumentOutOfRangeException("contract", "Wrong contract");
			}
			else
			{
				if (order.Contract != contract)
				{
					throw new ArgumentOutOfRangeException("contract", "Wrong contract");
				}
			}

			// Post-allocation needs a server-assigned order ID. Local, unconfirmed orders have an
			// ID below 1 and are rejected.
			if (order.ID < 1)
			{
				throw new ArgumentOutOfRangeException("order");
			}

			var check = allocationBlock.CheckPostAllocationInstructions(order, contract);
			if (check != PostAllocationCheckResult.OK)
			{
				throw new InvalidOperationException("Post-allocation is invalid: " + check);
			}

			var postAlloc = new PostAllocationRequest()
			                  	{
			                  		OrderID = order.ID,
									Instruction = new PostAllocationInstruction()
									{
										AllocationBlock = allocationBlock.Serialize(),
										ContractID = contract.ID
									}
			                  	};
			var protoRequest = new TORLAFEN.Protocol.ClientRequest  { Order = new TORLAFEN.Protocol.OrderRequest { PostAllocation = postAlloc }};
			_core.Write(protoRequest);
		}

		/// <summary>
		/// Occurs when PostAllocate succeeded or failed.
		/// </summary>
		/// <remarks>This event is not for general use, do not rely on it!</remarks>
		public event OnPostAllocationEvent OnPostAllocation;

		internal void FireOnPostAllocation(Order order, Contract contract, PostAllocationBlock allocationBlock, PostAllocationCheckResult result)
		{
			if (OnPostAllocation != null)
			{
				OnPostAllocation(order, contract, allocationBlock, result);
			}
		}
		#endregion

		/// <summary>
		/// Returns global instance of API object.
		/// </summary>
		public static TORLAFENClient Global
		{
			get { return _global; }
		}

		#region Events

		/// <summary>
		/// Occurs when some updates ready to process
		/// </summary>
		public event OnBeginEndEventsEvent OnBeginEvents;

		/// <summary>
		/// Occurs when all updates were processed
		/// </summary>
		public event OnBeginEndEventsEvent OnEndEvents;

		/// <summary>
		/// Occurs when something wrong happens, for example exception inside TORLAFENLib
		/// </summary>
		public event OnErrorEvent OnError;

		/// <summary>
		/// Occurs after user login to the server
		/// </summary>
		public event OnLoginCompleteEvent OnLoginComplete;

		/// <summary>
		/// Occurs when login action failed
		/// </summary>
		public event OnLoginFailedEvent OnLoginFailed;

		/// <summary>
		/// Occurs when API is disconnected from the server
		/// </summary>
		public event OnDisconnectedEvent OnDisconnected;

		/// <summary>
		/// Occurs when order request confirmed by server.
		/// Also occurs on the simulated orders after they are placed on the contract
		/// </summary>
		public event OnOrderConfirmedEvent OnOrderConfirmed;

		/// <summary>
		/// Occurs when order state changed
		/// </summary>
		public event OnOrderStateChangedEvent OnOrderStateChanged;

		/// <summary>
		/// Occurs when order filled
		/// </summary>
		public event OnOrderFilledEvent OnOrderFilled;

		/// <summary>
		/// Occurs when command updated, command executed/rejected result or command confirmed by server, see Order.Commands property for details
		/// </summary>
		public event OnCommandUpdatedEvent OnCommandUpdated;

		/// <summary>
		/// Occurs when position for contract in averaged mode changed
		/// </summary>
		public event OnPositionChangedEvent OnAvgPositionChanged;

		/// <summary>
		/// Occurs when position for contract in detailed mode changed
		/// This event can be used to provide self-averaging position
		/// </summary>
		public event OnPositionChangedEvent OnDetailedPositionChanged;

		/// <summary>
		/// Occurs when account P/L or balance parameters changed.
		/// Note: As for balances this event tracks Summary currency balances only. For other currencies
		/// use OnBalanceChanged event
		/// </summary>
		public event OnAccountSummaryChangedEvent OnAccountSummaryChanged;

		/// <summary>
		/// Occurs when price was changed, use Contract.LastPrice, Contract.Bid, Contract.Ask, etc.. to access price data
		/// </summary>
		public event OnPriceChangedEvent OnPriceChanged;

		/// <summary>
		/// Occurs when price was changed and ready to process tick-based actions (algorithms/strategies)
		/// </summary>
		public event OnPriceChangedEvent OnPriceTick;

		/// <summary>
		/// Occurs when currency rates exchange rates changed.  Use Currency.ConvertMoney() method to get currency exchange rates
		/// </summary>
		public event OnCurrencyPriceChangedEvent OnCurrencyPriceChanged;

		/// <summary>
		/// Occurs when market depths has been changed on the PIT side. DOM should be subscribed with SubscribeDOM() method to receive DOM events
		/// </summary>
		public event OnDOMChangedEvent OnDOMChanged;

		/// <summary>
		/// Occurs when user balance or cash has been changed on the PIT side. General balance object will be updated BEFORE particular events fires
		/// </summary>
		public event OnBalanceChangedEvent OnBalanceChanged;

		/// <summary>
		/// Occurs when status of user has been changed on server
		/// </summary>
		public event OnUserStatusChangedEvent OnUserStatusChanged;

		/// <summary>
		/// Occurs when message from another user has received
		/// </summary>
		public event OnUserMessageEvent OnUserMessage;

		/// <summary>
		/// Occurs when news message from channel has received
		/// </summary>
		public event OnNewsMessageEvent OnNewsMessage;

		/// <summary>
		/// Occurs when ticks response received
		/// </summary>
		public event OnTicksReceivedEvent OnTicksReceived;

		/// <summary>
		/// Occurs when daily bars response received
		/// </summary>
		public event OnHistoryReceivedEvent OnHistoryReceived;

		/// <summary>
		/// Occurs when bars response received
		/// </summary>
		public event OnBarsReceivedEvent OnBarsReceived;

		/// <summary>
		/// Occurs when histogram response received
		/// </summary>
		public event OnHistogramReceivedEvent OnHistogramReceived;

		/// <summary>
		/// Occurs when config files were changed on the server (Relations.cfg, Symbols.cfg and other)
		/// and were updated on the API
		/// </summary>
		public event OnConfigChangedEvent OnRelationsChanged;

		/// <summary>
		/// Occurs when config files were changed on the server (Relations.cfg, Symbols.cfg and other)
		/// and were updated on the API
		/// </summary>
		public event OnConfigChangedEvent OnPitGroupsChanged;

		/// <summary>
		/// Occurs when config files were changed on the server (Relations.cfg, Symbols.cfg and other)
		/// and were updated on the API
		/// </summary>
		public event OnConfigChangedEvent OnTradersChanged;

		/// <summary>
		/// Occurs when new set of contracts for the base ready to process 
		/// </summary>
		public event OnContractsChangedEvent OnContractsChanged;

		/// <summary>
		/// Occurs when Osm algo list has been updated
		/// </summary>
		public event OnOsmAlgoListUpdatedEvent OnOsmAlgoListUpdated;

		/// <summary>
		/// Occurs when Osm algo list has been loaded
		/// </summary>
		public event OnOsmAlgoListLoadedEvent OnOsmAlgoListLoaded;

		/// <summary>
		/// Occurs when some symbol lookup has completed
		/// </summary>
		public event OnSymbolLookupEvent OnSymbolLookupReceived;

		/// <summary>
		/// Occurs when quote details received
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event OnQuoteDetailsChangedEvent OnQuoteDetailsChanged;

		/// <summary>
		/// Occurs when index components received
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event OnIndexComponentsReceivedEvent OnIndexComponentsReceived;

		/// <summary>
		/// Occurs when CompoundPositionGroup has been changed
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event OnCompoundPositionGroupChangedEvent OnCompoundPositionGroupChanged;

		/// <summary>
		/// Occurs when contract changed, subscribe to any type data to receive this event
		/// </summary>
		public event OnContractChangedEvent OnContractChanged;

		/// <summary>
		/// Occurs when continuous contract rule (broker rule) changed
		/// </summary>
		public event OnContinuousContractRuleChangedEvent OnContinuousContractRuleChanged;

		/// <summary>
		/// Occurs when allocation blocks changed
		/// </summary>
		public event OnAllocationBlocksChangedEvent OnAllocationBlocksChanged;

		/// <summary>
		/// Occurs when logged clients changed
		/// </summary>
		public event OnLoggedUserClientsChangedEvent OnLoggedUserClientsChanged;

		/// <summary>
		/// Occurs when risk limit details for account changed
		/// </summary>
		public event OnAccountRiskLimitChangedEvent OnAccountRiskLimitChanged;

		/// <summary>
		/// Occurs when risk limit details for contract changed
		/// </summary>
		public event OnContractRiskLimitChangedEvent OnContractRiskLimitChanged;

		/// <summary>
		/// Occurs when risk limit details requested/revered. All risk limits for entire accounts (Account.RiskLimitDetails)/contracts (Contract.RiskLimitDetails)
		/// updated before raising event.
		/// </summary>
		public event OnRiskLimitDetailsReceivedEvent OnRiskLimitDetailsReceived;

		/// <summary>
		/// Occurs when product calendar for contracts changed
		/// </summary>
		public event OnProductCalendarUpdatedEvent OnProductCalendarUpdated;
		#endregion

		#region Properties

		/// <summary>
		/// This property is obsolete. Server event batching is used instead. 
		/// Do not use this property until advised to do so.
		/// Gets or sets the event batch interval.
		/// The minimum interval considering optimal access and update of information is 100-200 ms.
		/// In case if you need updates faster, make sure you using synchronous collections (i.e. SyncAccountList), otherwise
		/// you might experience slow down of the other part and collection corruption
		/// </summary>
		public int EventBatchInterval
		{
			get { return _eventBatchInterval; }
			set
			{
				SetEventBatchInterval(value);
			}
		}
		private int _eventBatchInterval;

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TimeSpan FxCurrencyUpdateInterval
		{
			get { return _core.FxCurrencyUpdateInterval; }
			set { _core.FxCurrencyUpdateInterval = value; }
		}

		private readonly Core _core;
		internal readonly ThreadingPolicy ThreadingPolicy;

		/// <summary>
		/// Gets or sets if unhandled exceptions will be catched by API and 
		/// notification sent to server
		/// </summary>
		public bool TrackUnhandledExceptions
		{
			get { return _trackUnhandledExceptions; }
			set { _trackUnhandledExceptions = value; }
		}
		private bool _trackUnhandledExceptions;

		private bool _disposed;

		private RemoteHostT<TORLAFENClient> _host;

		/// <summary>
		/// Gets whether connection with server closed
		/// </summary>
		[Browsable(false)]
		public bool ConnectionClosed
		{
			get { return _core.Closed; }
		}

		/// <summary>
		/// Gets whether fully connected, all data received from server.
		/// Until CompleteConnected is TRUE, no events will fire
		/// </summary>
		[Browsable(false)]
		public bool CompleteConnected
		{
			get { return _core.CompleteConnected; }
		}

		/// <summary>
		/// Gets whether auto-reconnect enabled and in waiting state
		/// </summary>
		[Browsable(false)]
		public bool InAutoReconnect
		{
			get { return _core.AutoReconnect; }
		}

		/// <summary>
		/// Gets the server strategy manager
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TORLAFEN.API.Strategies.ServerStrategyManager ServerStrategyManager
		{
			get { return _core.ServerStrategyManager; }
		}

		private LogLevel _loggingLevel;

		/// <summary>
		/// Gets all accounts list, available for current user
		/// </summary>
		[Browsable(false)]
		public AccountList Accounts
		{
			get { return _core.Accounts; }
		}

		/// <summary>
		/// Gets all allocation blocks list
		/// </summary>
		[Browsable(false)]
		public AllocationBlockList AllocationBlocks
		{
			get { return _core.AllocationBlocks; }
		}

		/// <summary>
		/// Gets all orders list
		/// </summary>
		[Browsable(false)]
		public OrderList Orders
		{
			get { return _core.Orders; }
		}

		/// <summary>
		/// Gets all contract groups list
		/// </summary>
		[Browsable(false)]
		public ContractGroupList ContractGroups
		{
			get { return _core.ContractGroups; }
		}

		/// <summary>
		/// Gets all contracts list
		/// </summary>
		[Browsable(false)]
		public ContractList Contracts
		{
			get { return _core.Contracts; }
		}

		/// <summary>
		/// Gets all base contracts list
		/// </summary>
		[Browsable(false)]
		public BaseContractList BaseContracts
		{
			get { return _core.BaseContracts; }
		}

		/// <summary>
		/// Gets all exchanges list
		/// </summary>
		[Browsable(false)]
		public ExchangeList Exchanges
		{
			get { return _core.Exchanges; }
		}

		/// <summary>
		/// Gets all currency list
		/// </summary>
		[Browsable(false)]
		public CurrencyList Currencies
		{
			get { return _core.Currencies; }
		}

		/// <summary>
		/// Gets all users list, available for current user
		/// </summary>
		[Browsable(false)]
		public UserList Users
		{
			get { return _core.Users; }
		}

		/// <summary>
		/// Gets all channels list
		/// </summary>
		[Browsable(false)]
		public ChannelList Channels
		{
			get { return _core.Channels; }
		}

		/// <summary>
		/// Gets all traders list
		/// </summary>
		[Browsable(false)]
		public TraderList Traders
		{
			get { return _core.Traders; }
		}

		/// <summary>
		/// Gets all trading categories
		/// </summary>
		[Browsable(false)]
		public CategoryList TraderCategories
		{
			get { return _core.Categories; }
		}

		/// <summary>
		/// Gets all PIT groups list
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public PitGroupList PitGroups
		{
			get { return _core.PitGroups; }
		}

		/// <summary>
		/// Gets all order routes list
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RouteList Routes
		{
			get { return _core.Routes; }
		}

		/// <summary>
		/// Gets all clearing houses list
		/// </summary>
		[Browsable(false)]
		public ClearingHouseList ClearingHouses
		{
			get { return _core.ClearingHouses; }
		}

		/// <summary>
		/// Gets general properties collection
		/// </summary>
		[Browsable(false)] 
		public PropertyList Properties
		{
			get { return _core.Props; }
		}

		/// <summary>
		/// Gets all news categories and messages
		/// </summary>
		[Browsable(false)]
		public NewsMessages News
		{
			get { return _core.News; }
		}

		/// <summary>
		/// Gets all chat dialogs
		/// </summary>
		[Browsable(false)]
		public ChatMessages Chat
		{
			get { return _core.Chat; }
		}

		/// <summary>
		/// Gets all subscriptions list
		/// </summary>
		[Browsable(false)]
		public SubscriptionList Subscriptions
		{
			get { return _core.Subscriptions; }
		}

		/// <summary>
		/// Gets current server host value
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string ServerHost { get; private set; }

		/// <summary>
		/// Gets current username value
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string Username { get; private set; }

		/// <summary>
		/// Gets password expiration date
		/// </summary>
		public DateTime PasswordExpirationDate
		{
			get { return _core.ExpirationPasswordDate; }
		}

		/// <summary>
		/// Gets or sets unique UUID of client, if empty - generated automatically during Login
		/// </summary>
		public string UUID
		{
			get
			{
				// In remoting the UUID is read and written on a separate remoting value, so a
				// remote caller does not overwrite the host's own UUID.
				return InRemoting ? _core.RemotingUUID : _core.UUID;
			}
			set
			{
				if (InRemoting)
				{
					_core.RemotingUUID = value;
				}
				else
				{
					_core.UUID = value;
				}
				LogApp("UUID{0} is set to {1}", InRemoting ? "(remoting)" : "", value);
			}
		}

		/// <summary>
		/// Should API use hypothetical values of eDefaultPm (PIT/screen)
		/// </summary>
		public bool UseHypoPL
		{
			get { return _core.UseHypoPnL; }
			set { _core.UseHypoPnL = value; LogApp("UseHypoPL is set to {0}", value); }
		}

		/// <summary>
		/// Gets whether the API executes in remote domain or local
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool InRemoting
		{
			get { return _host != null && _host.InRemoting; }
		}

		/// <summary>
		/// Gets or sets whether reduced data subscription is active.
		/// Usually it is applied in special cases when only couple contracts are used 
		/// and quality of the feed for those individual does not matter, in
		/// other words when default data feed subscription level (which impacts performance/memory consumption) is not enough
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ReducedDataFeed
		{
			get { return _core.ReducedDataFeed; }
			set { _core.ReducedDataFeed = value; }
		}

		/// <summary>
		/// Gets logged user clients
		/// </summary>
		public LoggedUserClientList LoggedUserClients
		{
			get { return _core.LoggedUserClients; }
		}

		/// <summary>
		/// Gets available risk limit details
		/// </summary>
		public RiskLimitDetailList RiskLimits
		{
			get { return _core.RiskLimits; }
		}

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="TORLAFENClient"/> class.
		/// </summary>
		public TORLAFENClient()
			: this(new WinFormsThreadingPolicy())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TORLAFENClient"/> class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TORLAFENClient(ThreadingPolicy threadingPolicy)
		{
			ThreadingPolicy = threadingPolicy;
			// Each new instance replaces the static Global reference, so Global always points to
			// the most recently constructed client.
			_global = this;
			AutoSubscribe = true;
			TrackUnhandledExceptions = true;
			// Core is created after AutoSubscribe and TrackUnhandledExceptions are set, and before
			// SetLoggingConfig, because that method writes through _core.
			_core = new Core(this);
			Log.ConsoleOutput = false;
			SetLoggingConfig(new LoggingConfiguration());
			// The process hasher is created once here. Connect recalculates it before each
			// connection attempt and sends its certificate.
			_hasher = new HashTools.ProcessHasher(Process.GetCurrentProcess());
			// The timer starts with the fallback period, because _eventBatchInterval is still 0
			// here.
			SetEventTimer();
			Administrator = new AdministratorExtenstion(this, _core);
			Username = String.Empty;
			ServerHost = String.Empty;
			LogApp("TORLAFEN Client instance is created");
		}

		[Conditional("DEBUG")]
		private void SetDebugLogging()
		{
			SetLoggingConfig(new LoggingConfiguration
				{
					Level = LogLevel.All,
				});

			Log.Start(FolderInfo.AppLocalDataFolder);
			LogCore("Debug mode logging is set");
		}

		private void SetEventTimer()
		{
			ThreadingPolicy.KillTimer(_eventsTimer);
			// Any interval of 0 or below falls back to 10 ms. The old timer is killed first, so
			// changing EventBatchInterval never leaves two timers running.
			_eventsTimer = ThreadingPolicy.SetTimer(_eventBatchInterval > 0 ? _eventBatchInterval : 10, m_EventsTimer_Tick);
		}

		/// <summary>
		/// Releases resources, closes connections and network sockets
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				// The threading policy is disposed first, which stops the timer, before remoting
				// and the core are torn down. The _disposed flag makes repeated Dispose calls do
				// nothing beyond the base call.
				ThreadingPolicy.Dispose();

				// When object is created in remoting domain and API process disposed, no reason to keep remoting binding
				RemoteHostingEnabled = false;
				_core.Dispose();
				_disposed = true;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Methods

		private void SetEventBatchInterval(int val)
		{
			_eventBatchInterval = val;
			SetEventTimer();
		}

		/// <summary>
		/// Starts the connection with server
		/// </summary>
		/// <param name="host">The host.</param>
		/// <param name="port">The port.</param>
		/// <param name="username">The username.</param>
		/// <param name="password">The password.</param>
		/// <param name="autoReconnect">if set to <c>true</c> [auto reconnect].</param>
		/// <remarks>The results of connection process will be notified by OnLoginComplete or OnLoginFailed events</remarks>
		public void Connect(string host, int port, string username, string password, bool autoReconnect)
		{
			if (String.IsNullOrEmpty(host))
			{
				throw new ArgumentNullException("host");
			}
			if (String.IsNullOrEmpty(username))
			{
				throw new ArgumentNullException("username");
			}
			Username = username;
			ServerHost = host;
			// CompleteConnected is reset before connecting, so no events fire until the new
			// session has received all of its data.
			_core.CompleteConnected = false;
			_hasher.Calculate(true);
			LogApp("Connecting to {0}:{1} with {2}", host, port, Username);
			_core.Connect(host, port, username, password, autoReconnect, _hasher.Certificate);
		}

		/// <summary>
		/// Gets or sets the price host.
		/// </summary>
		/// <value>The price host.</value>
		public string PriceHost
		{
			get { return _core.PriceHost; }
			set
			{
				_core.PriceHost = value;
				LogApp("Price host is set to {0}", String.IsNullOrEmpty(value) ? "Default" : value);
			}
		}

		/// <summary>
		/// Disconnects connection with server
		/// </summary>
		public void Disconnect()
		{
			LogApp("Disconnect called");
			_core.Disconnect();
			// The flag is cleared after Disconnect returns, so it stays false even if the core
			// reported completion while closing.
			_core.CompleteConnected = false;
		}

		/// <summary>
		/// Forces reconnection to server
		/// </summary>
		public void Reconnect()
		{
			LogApp("Reconnect called");
			_core.Reconnect(true);
		}

		/// <summary>
		/// Creates OCO orders package and sends it to the PIT side for execution
		/// OCO orders package creates 'One Cancel Other' order processing. Any of orders in such packages will cancel the 
		/// other after execution is complete. As a result only one order of OCO group will be executed
		/// At the same time user will be able to operate every independently. Although all orders should be for the same account,
		/// otherwise orders will cancel each other and ends with error
		/// </summary>
		/// <param name="orders">Array of orders in the package</param>
		/// <returns>Array of returned orders</returns>
		public Order[] SendOCOOrders(params OrderDraft[] orders)
		{
			if (orders == null)
			{
				throw new ArgumentNullException("orders");
			}
			if (orders.Length < 2)
			{
				throw new ArgumentException("Number of orders should be more than 1");
			}
			// This builder collects the drafts' text for the log only.
			var sb = new StringBuilder();
			foreach (var o in orders)
			{
				if (o == null)
				{
					throw new ArgumentNullException("One of the orders is null");
				}
				// Every draft is validated before any order is created, so one invalid draft
				// rejects the whole OCO package without leaving partial local orders behind.
				CheckInvalidOrderParts(o);
				sb.Append(o).Append(';');
			}			
			LogApp("Sending OCO orders: {0}", sb.ToString());
			Order[] rOrders;
			Send(GetOCOCreateRequest(orders, out rOrders));
			return rOrders;
		}

		private void Send(TORLAFEN.Protocol.ClientRequest req)
		{
			_core.Write(req);
		}

		private void Send(TORLAFEN.Protocol.OrderRequest req)
		{
			_core.Write(new TORLAFEN.Protocol.ClientRequest {Order = req});
		}

		private TORLAFEN.Protocol.OrderRequest GetOCOCreateRequest(OrderDraft[] orderDrafts, out Order[] orders)
		{
			orders = new Order[orderDrafts.Length];
			var req =
				new TORLAFEN.Protocol.OrderRequest
					{
						ExtOrderType = TORLAFEN.Protocol.ExtOrderType.OCO,
						OrderRequests = new List<TORLAFEN.Protocol.OrderRequest>()
					};
			// For OCO, only the first draft's allocation block is applied to the package request.
			// Each child request also carries its own block through GetCreateRequest.
			if (orderDrafts[0].AllocationBlock != null)
			{
				req.AllocBlock = orderDrafts[0].AllocationBlock.Serialize();
			}
			var index = 0;
			foreach (var draft in orderDrafts)
			{
				// Local orders are created and added to Orders before the package is sent, so the
				// returned array matches the draft order one for one.
				orders[index] = CreateOrder(draft);
				req.OrderRequests.Add(GetCreateRequest(orders[index], draft));
				index++;
			}
			return req;
		}

		/// <summary>
		/// Creates linked orders package (OSO) and sends it to the PIT side for execution
		/// OSO orders package creates draft (main) and linked orders. Every linked order becomes active only after main one has been
		/// SENT for execution. If the main order is deleted before it is sent, the linked are also deleted. Otherwise every is 
		/// independent. Although all orders should be for the same account
		/// </summary>
		/// <param name="main">Main draft - parent</param>
		/// <param name="linked">Array of linked orders</param>
		/// <returns>Array of result orders. First order is main</returns>
		/// <exception cref="System.ArgumentNullException">
		/// main
		/// or
		/// linked
		/// </exception>
		/// <exception cref="System.ArgumentException">No linked orders specified</exception>
		public Order[] SendLinkedOrders(OrderDraft main, params OrderDraft[] linked)
		{
			if (main == null)
			{
				throw new ArgumentNullException("main");
			}
			if (linked == null)
			{
				throw new ArgumentNullException("linked");
			}
			if (linked.Length < 1)
			{
				throw new ArgumentException("No linked orders specified");
			}
			// The main order and all linked drafts are validated first. Only after that is any
			// local order created, so a rejected linked draft leaves nothing in Orders.
			CheckInvalidOrderParts(main);
			var sb = new StringBuilder(main.ToString());
			foreach (var o in linked)
			{
				if (o == null)
				{
					throw new ArgumentNullException("One of the linked orders is null");
				}
				CheckInvalidOrderParts(o);
				sb.Append(';').Append(o);
			}
			LogApp("Sending OSO orders: {0}", sb.ToString());

			var orders = new List<Order>();
			var mainOrder = CreateOrder(main);
			// The OSO package is the main order's own create request, with the linked creates
			// nested inside it. The returned array lists the main order first.
			var req = GetCreateRequest(mainOrder, main);			
			req.ExtOrderType = TORLAFEN.Protocol.ExtOrderType.OSO;
			req.OrderRequests = new List<TORLAFEN.Protocol.OrderRequest>();
			if (main.AllocationBlock != null)
			{
				req.AllocBlock = main.AllocationBlock.Serialize();
			}
			orders.Add(mainOrder);			
			foreach (var draft in linked)
			{
				var order = CreateOrder(draft);
				req.OrderRequests.Add(GetCreateRequest(order, draft));
				orders.Add(order);
			}
			Send(req);
			return orders.ToArray();
		}

		/// <summary>
		/// Creates and sends order draft for execution on the pit side
		/// </summary>
		/// <param name="draft">The draft.</param>
		/// <param name="pit">if set to <c>true</c> then the draft will process near the contract's pit.</param>
		/// <returns>Sent order</returns>
		/// <exception cref="System.ArgumentNullException">draft</exception>
		[Browsable(false)]
		public Order SendOrder(OrderDraft draft, bool pit)
		{
			if (draft == null)
			{
				throw new ArgumentNullException("draft");
			}
			CheckInvalidOrderParts(draft);
			LogApp("Sending {0}order: {1}", pit ? "pit " : "", draft);
			var order = CreateOrder(draft);
			var req = GetCreateRequest(order, draft);
			// The pit flag can only be set after GetCreateRequest, because that method builds the
			// serialized order this flag is written to.
			req.Order.Pit = pit;
			Send(req);
			return order;
		}
		
		/// <summary>
		/// Creates and sends order draft for execution on the main pit side
		/// </summary>
		/// <param name="draft">The draft.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">draft</exception>
		public Order SendOrder(OrderDraft draft)
		{
			if (draft == null)
			{
				throw new ArgumentNullException("draft");
			}

			CheckInvalidOrderParts(draft);
			LogApp("Sending order: {0}", draft);
			var order = CreateOrder(draft);
			Send(GetCreateRequest(order, draft));
			return order;
		}

		internal void CheckInvalidOrderParts(OrderDraft draft)
		{
			// The prefix is added before the restricted-comment check. A remoting draft therefore
			// never exactly matches a restricted word, and its comment grows by one prefix each
			// time the same draft is checked.
			if (InRemoting)
			{
				draft.Comments = "Remoting " + draft.Comments;
			}
			if (draft.Comments != null)
			{
				// The match is on the whole lowercased comment: "Admin" is rejected for
				// non-admins, while "admin order" is accepted. The check is skipped when Comments
				// is null.
				if (!Administrator.IsAdmin && RestrictedOrderComments.Contains(draft.Comments.ToLower()))
				{
					throw new ProhibitedOrderCommentException(draft.Comments);
				}
			}

			var parts = draft.GetInvalidParts();
			if (parts != OrderParts.None)
			{
				throw new InvalidOrderPartsException(parts);
			}
		}

		/// <summary>
		/// Gets the wash account list
		/// </summary>
		public AccountList WashAccounts
		{
			get { return _core.WashAccounts; }
		}

		internal TORLAFEN.Protocol.OrderRequest GetCreateRequest(Order order, OrderDraft draft)
		{
			var dorder = order.Serialize();
			dorder.PIN = draft.PIN;
			// The PIN is copied into this create message and then cleared on the draft, so sending
			// the same draft again, or a later modify built from it, does not carry the PIN.
			draft.PIN = null; // Only in this message pin should be sent. Reset pin PROD-11948
			var req = new TORLAFEN.Protocol.OrderRequest
			{
				Order = dorder,
				Command = new TORLAFEN.Data.OrderCommand
				{
					ID = order.ID,
					OrderID = order.ID,
					Type = TORLAFEN.Data.CommandType.Create
				},
				Version = order.Versions.Current.Serialize(),
				AllocBlock = draft.AllocationBlock != null ? draft.AllocationBlock.Serialize() : null,
				OrderExtData = draft.ExtData != null ? draft.ExtData.Serialize() : null
			};
			return req;
		}

		internal Order CreateOrder(OrderDraft draft)
		{
			return CreateOrder(draft, true);
		}
		
		internal Order CreateOrder(OrderDraft draft, bool addToOrdersList)
		{
			// The draft's order is cloned, so the draft itself keeps no local ID and can be used
			// again to create further orders.
			var order = draft.Order.Clone();
			order.ID = _core.GetNextLocalOrderID();
			order.Timestamp = DateTime.UtcNow;

			var cmd = new Command(order.ID, order.Timestamp, TORLAFEN.Data.CommandType.Create, TORLAFEN.Data.CommandState.Executed, order);
			order.Commands.Add(cmd);
			var ver = draft.Version.Clone(order);
			ver.ID = order.ID;
			ver.Command = cmd;
			cmd.Version = ver;
			order.Versions.Add(ver);
			// Only orders added here get the Sent state. Callers that pass false get a bare order
			// that is not tracked in Orders.
			if (addToOrdersList)
			{
				_core.Orders.Add(order);
				_core.AddOrderState(order, new State(TORLAFEN.Data.OrderState.Sent, order), true);
			}
			return order;
		}

		/// <summary>
		/// Sends order modification request
		/// </summary>
		/// <param name="draft">The draft.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">draft</exception>
		public Order ModifyOrder(OrderDraft draft)
		{
			if (draft == null)
			{
				throw new ArgumentNullException("draft");
			}
			LogApp("Order modification request: {0}", draft);
			var cmd = new Command(_core.GetNextLocalOrderID(), DateTime.UtcNow,
				TORLAFEN.Data.CommandType.Modify, TORLAFEN.Data.CommandState.Sent, draft.Order);
			var ver = draft.Version.Clone();
			ver.Command = cmd;
			ver.ID = cmd.ID;
			cmd.Version = ver;
			// An order with ID 0 or below has not been confirmed by the server yet. The modify
			// command and version are still recorded locally, but nothing is sent until a server
			// ID exists.
			if (draft.Order.ID > 0)
			{
				SendModifyRequest(draft.Order.ID, cmd, ver);
			}
			draft.Order.Versions.Add(ver);
			draft.Order.Commands.Add(cmd);
			return draft.Order;
		}

		internal void SendModifyRequest(int orderID, Command cmd, Version version)
		{
			// Trailing stop versions get fresh trailing data built from the contract's current
			// last price, which keeps the old delta or uses 0 when there is none. Equity
			// contracts, and forex forwards that carry no ext data, keep their version data as it
			// is.
			if (version.Type == TORLAFEN.Data.OrderType.TrailingStopLimit || version.Type == TORLAFEN.Data.OrderType.TrailingStopLoss)
			{
				if (!(version.Order.Contract.IsEquityAsset || (version.Order.Contract.ContractKind == TORLAFEN.Data.ContractKind.ForexForward && version.ExtData == null)))
				{
					var tsd = version.ExtData as TrailingStopData;
					version.ExtData = new TrailingStopData(cmd.Order.Contract.LastPrice, tsd == null ? 0.0 : tsd.Delta);
				}
			}
			Send(new TORLAFEN.Protocol.OrderRequest { Command = cmd.Serialize(), Version = version.Serialize(), OrderExtData = version.ExtData != null ? version.ExtData.Serialize() : null });
		}

		/// <summary>
		/// Sends order cancellation request
		/// </summary>
		/// <param name="order">The order.</param>
		/// <exception cref="System.ArgumentNullException">order</exception>
		public void CancelOrder(Order order)
		{
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}
			LogApp("Cancel order request: {0}", order);

			// Command IDs come from the same local counter as order IDs, so the next value can
			// already be a key in this order's Commands (for example when the order was created
			// locally with that ID). Then the ID is set to one below the smallest existing key:
			// with keys 7, 9 and 12 the new command gets ID 6, which cannot collide.
			var cmdID = _core.GetNextLocalOrderID();
			if (order.Commands.ContainsKey(cmdID))
			{
				LogCore("Next local ID={0} already contains in commands list.", cmdID);
				foreach (var key in order.Commands.Keys)
				{
					if (key < cmdID)
						cmdID = key;
				}
				cmdID--;
			}

			var cmd = new Command(cmdID, DateTime.UtcNow, TORLAFEN.Data.CommandType.Cancel, TORLAFEN.Data.CommandState.Sent, order);
			// The same rule as for modify applies here: a cancel for an order that has no server
			// ID yet is only added to Commands and is not sent.
			if (order.ID > 0)
			{
				SendCancelRequest(order.ID, cmd);
			}
			order.Commands.Add(cmd);
		}

		internal void SendCancelRequest(int orderID, Command cmd)
		{
			Send(new TORLAFEN.Protocol.OrderRequest { Command = cmd.Serialize() });
		}

		/// <summary>
		/// Sends accept order command to broker
		/// </summary>
		/// <param name="order">The order.</param>
		/// <exception cref="System.ArgumentNullException">order</exception>
		/// <remarks>This method should be used for broker (admin) TORLAFEN.Client connected instances</remarks>
		public void AcceptOrder(Order order)
		{
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}
			LogApp("Broker: Accept order request: {0}", order);

			Send(new TORLAFEN.Protocol.OrderRequest { State = new TORLAFEN.Data.State { OrderID = order.ID, NewState = TORLAFEN.Data.OrderState.Accepted } });
		}

		/// <summary>
		/// Sends reject order command to broker
		/// </summary>
		/// <param name="order">The order.</param>
		/// <param name="comments">The comments.</param>
		/// <exception cref="System.ArgumentNullException">order</exception>
		/// <remarks>This method should be used for broker (admin) TORLAFEN.Client connected instances</remarks>
		public void RejectOrder(Order order, string comments)
		{
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}
			LogApp("Broker: Reject order request: {0}", order);
			// Broker comments are limited to 64 characters before sending.
			Send(new TORLAFEN.Protocol.OrderRequest { State = new TORLAFEN.Data.State { OrderID = order.ID, NewState = TORLAFEN.Data.OrderState.Rejected, Comments = Tools.StrLimit(comments, 64) } });
		}

		/// <summary>
		/// Sends complete order command to broker
		/// </summary>
		/// <param name="order">The order.</param>
		/// <param name="comments">The comments.</param>
		/// <exception cref="System.ArgumentNullException">order</exception>
		/// <remarks>This method should be used for broker (admin) TORLAFEN.Client connected instances</remarks>
		public void CompleteOrder(Order order, string comments)
		{
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}
			LogApp("Broker: Complete order request: {0}", order);
			Send(new TORLAFEN.Protocol.OrderRequest { State = new TORLAFEN.Data.State { OrderID = order.ID, NewState = TORLAFEN.Data.OrderState.Completed, Comments = Tools.StrLimit(comments, 64) } });
		}

		/// <summary>
		/// Sends accept command command to broker
		/// </summary>
		/// <param name="command">The command.</param>
		/// <exception cref="System.ArgumentNullException">command</exception>
		/// <remarks>This method should be used for broker (admin) TORLAFEN.Client connected instances</remarks>
		public void AcceptCommand(Command command)
		{
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}
			LogApp("Broker: Accept command request: {0}", command);
			var req = new TORLAFEN.Protocol.OrderRequest { PitCommand = command.Serialize() };
			req.PitCommand.State = TORLAFEN.Data.CommandState.Executed;
			Send(req);
		}

		/// <summary>
		/// Sends reject command command to broker
		/// </summary>
		/// <param name="command">The command.</param>
		/// <param name="comments">The comments.</param>
		/// <exception cref="System.ArgumentNullException">command</exception>
		/// <remarks>This method should be used for broker (admin) TORLAFEN.Client connected instances</remarks>
		public void RejectCommand(Command command, string comments)
		{
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}
			LogApp("Broker: Reject command request: {0}, comment: {1}", command, comments);
			var req = new TORLAFEN.Protocol.OrderRequest { PitCommand = command.Serialize() };
			req.PitCommand.State = TORLAFEN.Data.CommandState.Failed;
			req.PitCommand.ResultComments = Tools.StrLimit(comments, 64);
			Send(req);
		}

		/// <summary>
		/// Sends add fill request for simulated order
		/// </summary>
		/// <param name="order">The order.</param>
		/// <param name="quantity">The quantity.</param>
		/// <param name="price">The price.</param>
		/// <param name="comments">The comments.</param>
		/// <param name="createTime">Time</param>
		/// <exception cref="System.ArgumentNullException">order</exception>
		/// <remarks>This method should be used for broker (admin) TORLAFEN.Client connected instances</remarks>
		public void AddFill(Order order, int quantity, double price, string comments, DateTime createTime)
		{
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}
			LogApp("Broker: Add fill request: {0}, qty:{1}, price:{2}, comment:{3}", order, quantity, price, comments);
			var fill = new TORLAFEN.Data.Fill
			{
				OrderID = order.ID,
				Quantity = quantity,
				Price = price,
				Timestamp = createTime.ToUniversalTime(),
				Comments = Tools.StrLimit(comments, 64),
				Active = true
			};
			Send(new TORLAFEN.Protocol.OrderRequest { Fill = fill });
		}
		/// <summary>
		/// Sends add fill request for simulated order
		/// </summary>
		/// <param name="order">The order.</param>
		/// <param name="quantity">The quantity.</param>
		/// <param name="price">The price.</param>
		/// <param name="comments">The comments.</param>
		/// <exception cref="System.ArgumentNullException">order</exception>
		/// <remarks>This method should be used for broker (admin) TORLAFEN.Client connected instances</remarks>
		public void AddFill(Order order, int quantity, double price, string comments)
		{
			AddFill(order, quantity, price, comments, DateTime.UtcNow);
		}

		/// <summary>
		/// Sends cancel fill request for simulated order
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <exception cref="System.ArgumentNullException">fill</exception>
		public void CancelFill(Fill fill)
		{
			if (fill == null)
			{
				throw new ArgumentNullException("fill");
			}
			LogApp("Broker: Cancel fill request: {0}", fill);

			var sfill = fill.Serialize();
			// A fill is cancelled by sending it back with Active set to false.
			sfill.Active = false;
			Send(new TORLAFEN.Protocol.OrderRequest { Fill = sfill });
		}

		/// <summary>
		/// Creates new order draft
		/// </summary>
		/// <returns></returns>
		public NewOrderDraft CreateDraft()
		{
			return new NewOrderDraft(null);
		}

		/// <summary>
		/// Creates new order draft from template
		/// </summary>
		/// <param name="template">
		/// 0 - Account
		/// 1 - side
		/// 2 - quantity
		/// 3 - symbol
		/// 4 - type
		/// 5 - price1
		/// 6 - price2
		/// 7 - start date
		/// 8 - end date
		/// </param>
		/// <returns></returns>
		public NewOrderDraft CreateDraft(string template)
		{
			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			var draft = CreateDraft();
			try
			{
				// Both ';' and '~' separate fields. Fields are read in a fixed position order, and
				// a short template simply stops filling the draft. Any parse error is logged, and
				// the draft is returned filled only up to the failing field, without throwing.
				var split = template.Split(';', '~');
				int index = 0;
				if (index < split.Length)
				{
					draft.Account = Accounts[split[index++]];
				}
				if (index < split.Length)
				{
					draft.Side = Enum<TORLAFEN.Data.OrderSide>.ParseNoCase(split[index++]);
				}
				if (index < split.Length)
				{
					// An empty quantity field means 0, while a non-numeric value throws and ends
					// the parsing.
					draft.Quantity = String.IsNullOrEmpty(split[index]) ? 0 : Int32.Parse(split[index]);
					index++;
				}
				if (index < split.Length)
				{
					var symbol = split[index++];
					draft.Contract = Contracts[symbol];
					// A symbol that is not a known contract is treated as a custom compound
					// expression, with each of its part symbols resolved through Contracts.
					if (draft.Contract == null)
					{
						draft.CustomCompound = CustomCompound.Create(_core, symbol, (s) => { return Contracts[s]; });
					}
				}
				if (index < split.Length)
				{
					draft.Type = Enum<TORLAFEN.Data.OrderType>.ParseNoCase(split[index++]);
				}
				if (index < split.Length)
				{
					draft.Flags = Enum<TORLAFEN.Data.OrderFlags>.ParseNoCase(split[index++]);
				}
				if (index < split.Length)
				{
					// Price parsing uses the contract just set. When a custom compound was used
					// instead, Contract stays null.
					draft.Price = PriceIntern.ParsePrice(draft.Contract, split[index++]);
				}
				if (index < split.Length)
				{
					draft.Price2 = PriceIntern.ParsePrice(draft.Contract, split[index++]);
				}
				if (index < split.Length)
				{
					// Start and End are parsed in local time against their default bounds and then
					// stored as UTC. End is measured from the later of Start and now.
					draft.Start = Strings.TextToExecutionTime(split[index++], Version.MinimumStart.ToLocalTime(), DateTime.Now).ToUniversalTime();
				}
				if (index < split.Length)
				{
					draft.End = Strings.TextToExecutionTime(split[index++], Version.MaximumEnd.ToLocalTime(),
						Strings.Max(draft.Start.ToLocalTime(), DateTime.Now)).ToUniversalTime();
				}
				if (index < split.Length)
				{
					draft.ExecInst = Enum<TORLAFEN.Data.ExecInst>.ParseNoCase(split[index++]);
				}
				if (index < split.Length)
				{
					draft.TradingSession = Enum<TORLAFEN.Data.TradingSession>.ParseNoCase(split[index++]);
				}
				if (index < split.Length)
				{
					// Route is the last field read; any fields after it are ignored.
					draft.Route = Routes[split[index]];
				}
			}
			catch (Exception ex)
			{
				LogApp("Error creating draft from template, check template format: {0}, Error: {1}", template, ex.Message);
			}
			return draft;
		}

		/// <summary>
		/// Creates a new modify draft.
		/// </summary>
		/// <param name="order">The order.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">order</exception>
		public ModifyOrderDraft CreateDraft(Order order)
		{
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}
			return new ModifyOrderDraft(order, null);
		}

		/// <summary>
		/// Subscribes to contract price updates
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public void Subscribe(Contract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Subscribe for: {0}", contract);
			_core.DoSubscription(true, contract, false);
		}

		/// <summary>
		/// Unsubscribes from contract price updates
		/// </summary>
		/// <param name="contract">The contract.</param>
		public void Unsubscribe(Contract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Unsubscribe for: {0}", contract);
			_core.DoSubscription(false, contract, false);
		}

		/// <summary>
		/// Subscribes to contract market depth
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public void SubscribeDOM(Contract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Subscribe DOM for: {0}", contract);
			_core.DoDOMSubscription(contract, true);
		}

		/// <summary>
		/// Unsubscribes from contract market depth
		/// </summary>
		/// <param name="contract">The contract.</param>
		public void UnsubscribeDOM(Contract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Unsubscribe DOM for: {0}", contract);
			_core.DoDOMSubscription(contract, false);
		}

		/// <summary>
		/// Sends chat message to another user
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="message">The message.</param>
		/// <exception cref="System.ArgumentNullException">target</exception>
		public void SendMessage(User target, string message)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			LogApp("Send message. User:{0}, Message:{1}", target, message);
			// Chat and news text is limited to 4000 characters.
			var chat = new TORLAFEN.Data.ChatMessage { ToUserID = target.ID, Message = Tools.StrLimit(message, 4000) };
			Send(new TORLAFEN.Protocol.ClientRequest { Message = new TORLAFEN.Protocol.MessageRequest { ChatMessage = chat } });
		}

		/// <summary>
		/// Sends chat message to another user
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="message">The message.</param>
		/// <exception cref="System.ArgumentNullException">target</exception>
		public void SendMessage(Trader target, string message)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			LogApp("Send message. Trader:{0}, Message:{1}", target, message);
			var chat = new TORLAFEN.Data.ChatMessage {ToUserID = target.ID, Message = Tools.StrLimit(message, 4000)};
			Send(new TORLAFEN.Protocol.ClientRequest { Message = new TORLAFEN.Protocol.MessageRequest { ChatMessage = chat } });
		}

		/// <summary>
		/// Sends news message to all subscribers of a channel
		/// </summary>
		/// <param name="channel">The channel.</param>
		/// <param name="message">The message.</param>
		/// <exception cref="System.ArgumentNullException">channel</exception>
		public void SendNewsMessage(Channel channel, string message)
		{
			if (channel == null)
			{
				throw new ArgumentNullException("channel");
			}
			LogApp("Send news. Channel:{0}, Message:{1}", channel, message);
			var news = new TORLAFEN.Data.NewsMessage { ChannelID = channel.ID, Message = Tools.StrLimit(message, 4000) };
			Send(new TORLAFEN.Protocol.ClientRequest { Message = new TORLAFEN.Protocol.MessageRequest { NewsMessage = news } });
		}

		internal void SubmitDashboard(DashboardMessages messages)
		{
			if (messages == null)
			{
				throw new ArgumentNullException("messages");
			}
			LogApp("Sending messages to dashboard: {0}", Tools.ListToString(messages));
			Send(new TORLAFEN.Protocol.ClientRequest { Message = new TORLAFEN.Protocol.MessageRequest { Dashboard = messages.Serialize() } });
		}

		/// <summary>
		/// Makes request for historical data (typically ticks), necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public Subscription RequestTicks(Contract contract, DateTime startDate, DateTime endDate)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Request ticks for:{0}, StartDate:{1}, EndDate:{2}", contract, startDate, endDate);
			var sub = new Subscription(contract, startDate, endDate, 0, false, TORLAFEN.Data.SubscriptionType.Tick);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Makes request for historical data (typically ticks) to the end date, 
		/// with limited amount of data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="amount">The amount.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Subscription RequestTicks(Contract contract, DateTime endDate, int amount)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Request ticks for:{0}, EndDate:{1}, Amount:{2}", contract, endDate, amount);
			var sub = new Subscription(contract, endDate, amount, 0, false, TORLAFEN.Data.SubscriptionType.Tick);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Subscribes to ticks data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public Subscription SubscribeTicks(Contract contract, DateTime startDate)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Subscribe ticks for:{0}, StartDate:{1}", contract, startDate);
			var sub = new Subscription(contract, startDate, DateTime.MaxValue, 0, true, TORLAFEN.Data.SubscriptionType.Tick);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Subscribes to ticks data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="amount">Amount of trades</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Subscription SubscribeTicks(Contract contract, int amount)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Subscribe ticks for:{0}, Amount:{1}", contract, amount);
			var sub = new Subscription(contract, DateTime.MaxValue, amount, 0, true, TORLAFEN.Data.SubscriptionType.Tick);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Subscribes to tick bars data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="ticks">The ticks.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use SubscribeBars with SubscriptionType.TickBar")]
		public Subscription SubscribeTickBars(Contract contract, DateTime startDate, int ticks)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("[OBSOLETE!]Subscribe tick bars for:{0}, StartDate:{1}, Ticks:{2}", contract, startDate, ticks);
			var sub = new Subscription(contract, startDate, DateTime.MaxValue, ticks, true, TORLAFEN.Data.SubscriptionType.TickBar);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Subscribes to volume bars data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="volume">The volume.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use SubscribeBars with SubscriptionType.VolumeBar")]
		public Subscription SubscribeVolumeBars(Contract contract, DateTime startDate, int volume)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("[OBSOLETE!]Subscribe volume bars for:{0}, StartDate:{1}, Volume:{2}", contract, startDate, volume);
			var sub = new Subscription(contract, startDate, DateTime.MaxValue, volume, true, TORLAFEN.Data.SubscriptionType.VolumeBar);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Subscribes range bars data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="range">The range.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use SubscribeBars with SubscriptionType.RangeBar")]
		public Subscription SubscribeRangeBars(Contract contract, DateTime startDate, int range)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("[OBSOLETE!]Subscribe range bars for:{0}, StartDate:{1}, Range:{2}", contract, startDate, range);
			var sub = new Subscription(contract, startDate, DateTime.MaxValue, range, true, TORLAFEN.Data.SubscriptionType.RangeBar);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Requests the history (daily data), necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use RequestBars with SubscriptionType.Bar and interval of 1440 minutes")]
		public Subscription RequestHistory(Contract contract, DateTime startDate, DateTime endDate)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			var sub = RequestBars(contract, startDate, endDate, TimeSpan.FromDays(1));
			return sub;
		}

		/// <summary>
		/// Subscribes the history (daily data), necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use SubscribeBars with SubscriptionType.Bar and interval of 1440 minutes")]
		public Subscription SubscribeHistory(Contract contract, DateTime startDate)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			var sub = SubscribeBars(contract, startDate, TimeSpan.FromDays(1));
			return sub;
		}

		/// <summary>
		/// Requests the bars data (intraday aggregated ticks), necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="interval">The interval.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use RequestBars with SubscriptionType.Bar and interval in minutes")]
		public Subscription RequestBars(Contract contract, DateTime startDate, DateTime endDate, TimeSpan interval)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("[OBSOLETE!]Request bars for:{0}, StartDate:{1}, EndDate:{2}, Interval:{3}", contract, startDate, endDate, interval);
			// The interval is cut to whole minutes: 90 seconds becomes 1, and anything under a
			// minute becomes 0.
			var sub = new Subscription(contract, startDate, endDate, (int)interval.TotalMinutes, false, TORLAFEN.Data.SubscriptionType.Bar);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Requests the tick bars data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="interval">The interval.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use RequestBars with SubscriptionType.TickBar")]
		public Subscription RequestTickBars(Contract contract, DateTime startDate, DateTime endDate, int interval)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("[OBSOLETE!]Request tick bars for:{0}, StartDate:{1}, EndDate:{2}, Interval:{3}", contract, startDate, endDate, interval);
			var sub = new Subscription(contract, startDate, endDate, interval, false, TORLAFEN.Data.SubscriptionType.TickBar);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Requests the volume bars data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="volume">The volume.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use RequestBars with SubscriptionType.VolumeBar")]
		public Subscription RequestVolumeBars(Contract contract, DateTime startDate, DateTime endDate, int volume)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("[OBSOLETE!]Request volume bars for:{0}, StartDate:{1}, EndDate:{2}, Volume:{3}", contract, startDate, endDate, volume);
			var sub = new Subscription(contract, startDate, endDate, volume, false, TORLAFEN.Data.SubscriptionType.VolumeBar);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Requests the range bars data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="range">The range.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use RequestBars with SubscriptionType.RangeBar")]
		public Subscription RequestRangeBars(Contract contract, DateTime startDate, DateTime endDate, int range)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("[OBSOLETE!]Request range bars for:{0}, StartDate:{1}, EndDate:{2}, Range:{3}", contract, startDate, endDate, range);
			var sub = new Subscription(contract, startDate, endDate, range, false, TORLAFEN.Data.SubscriptionType.RangeBar);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Subscribes bars data, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="interval">The interval.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		[Obsolete("Please use SubscribeBars with SubscriptionType.Bar and interval in minutes")]
		public Subscription SubscribeBars(Contract contract, DateTime startDate, TimeSpan interval)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			var sub = new Subscription(contract, startDate, DateTime.MaxValue, (int)interval.TotalMinutes, true, TORLAFEN.Data.SubscriptionType.Bar);
			LogApp("[OBSOLETE!]Subscribe bars for:{0}, StartDate:{1}, Interval:{2}", contract, startDate, interval);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Subscribes to bars calculated using specific subscription type (normal non-ignoring session boundaries bar), necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="type">The type.</param>
		/// <param name="interval">The interval.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public Subscription SubscribeBars(Contract contract, DateTime startDate, SubscriptionType type, int interval)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			var sub = SubscribeBars(contract, startDate, type, interval, false);
			return sub;
		}

		/// <summary>
		/// Subscribes to bars calculated using specific subscription type, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="type">The type.</param>
		/// <param name="interval">The interval.</param>
		/// <param name="ignoreSessionBoundaries">Ignore session boundaries. In this mode bars will be calculated ignoring the gaps by session hours or by non-trade periods. 
		/// All data will be merged continuously in time. NOTE: In this case you will loose Open prices for all bars</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public Subscription SubscribeBars(Contract contract, DateTime startDate, SubscriptionType type, int interval, bool ignoreSessionBoundaries)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Subscribe bars for:{0}, StartDate:{1}, Type:{2}, Interval:{3}, IgnoreSessionBoundaries:{4}",
				contract, startDate, type, interval, ignoreSessionBoundaries);
			CheckType(type);
			var sub = new Subscription(contract, startDate, DateTime.MaxValue, interval, true, type, ignoreSessionBoundaries);
			_core.Subscribe(sub);
			return sub;
		}

		public Subscription SubscribeBars(Contract contract, int amount, SubscriptionType type, int interval, bool ignoreSessionBoundaries)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Subscribe bars for:{0}, Amount:{1}, Type:{2}, Interval:{3}, IgnoreSessionBoundaries:{4}",
				contract, amount, type, interval, ignoreSessionBoundaries);
			CheckType(type);
			var sub = new Subscription(contract, DateTime.MaxValue, amount, interval, true, type, ignoreSessionBoundaries);
			_core.Subscribe(sub);
			return sub;
		}

		/// <summary>
		/// Requests bar history calculated using specific subscription type, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="type">The type.</param>
		/// <param name="interval">The interval.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public Subscription RequestBars(Contract contract, DateTime startDate, DateTime endDate, SubscriptionType type, int interval)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			var sub = RequestBars(contract, startDate, endDate, type, interval, false);
			return sub;
		}

		/// <summary>
		/// Requests bar history calculated using specific subscription type, necessary to call after connection values were set
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="type">The type.</param>
		/// <param name="interval">The interval.</param>
		/// <param name="ignoreSessionBoundaries">Ignore session boundaries. In this mode bars will be calculated ignoring the gaps by session hours or by non-trade periods.
		/// All data will be merged continuously in time. NOTE: In this case you will loose Open prices for all bars</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public Subscription RequestBars(Contract contract, DateTime startDate, DateTime endDate, SubscriptionType type, int interval, bool ignoreSessionBoundaries)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Request bars for:{0}, StartDate:{1}, EndDate:{2}, Type:{3}, Interval:{4}, IgnoreSessionBoundaries:{5}",
				contract, startDate, endDate, type, interval, ignoreSessionBoundaries);
			CheckType(type);
			var sub = new Subscription(contract, startDate, endDate, interval, false, type, ignoreSessionBoundaries);
			_core.Subscribe(sub);
			return sub;
		}

		public Subscription RequestBars(Contract contract, DateTime endDate, int amount, SubscriptionType type, int interval, bool ignoreSessionBoundaries)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Request bars for:{0}, EndDate:{1}, Amount:{2}, Type:{3}, Interval:{4}, IgnoreSessionBoundaries:{5}",
				contract, endDate, amount, type, interval, ignoreSessionBoundaries);
			CheckType(type);
			var sub = new Subscription(contract, endDate, amount, interval, false, type, ignoreSessionBoundaries);
			_core.Subscribe(sub);
			return sub;
		}

		private void CheckType(SubscriptionType type)
		{
			// DOM, price, histogram and deal quote data have their own subscription methods, so
			// these types cannot be used for bar or tick requests.
			if (type == SubscriptionType.DOM || type == SubscriptionType.Price || type == SubscriptionType.Histogram || type == SubscriptionType.DealQuote)
			{
				throw new ArgumentException("Invalid subscription type");
			}
		}

		/// <summary>
		/// Subscribes the histogram data
		/// </summary>
		/// <param name="contract">The contract.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public Subscription SubscribeHistogram(Contract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Subscribe histogram for:{0}", contract);
			_core.DoHistogramSubscription(contract, true);
			// The histogram subscription lives on the contract, so repeated calls return the
			// contract's existing subscription.
			return contract.HistogramSubscription;
		}

		/// <summary>
		/// Cancels the subscription.
		/// </summary>
		/// <param name="sub">The sub.</param>
		public void CancelSubscription(Subscription sub)
		{
			if (sub == null)
			{
				throw new ArgumentNullException("sub");
			}
			LogApp("Subscribe cancelation for:{0}, Type:{1}", sub.Contract, sub.Type);
			// Price, DOM and histogram subscriptions are held per contract and are cancelled
			// through their per-contract paths. All other kinds are removed as individual
			// subscriptions.
			if (sub.Type == TORLAFEN.Data.SubscriptionType.Price)
			{
				_core.DoSubscription(false, sub.Contract, false);
			}
			else if (sub.Type == TORLAFEN.Data.SubscriptionType.DOM)
			{
				_core.DoDOMSubscription(sub.Contract, false);
			}
			else if (sub.Type == TORLAFEN.Data.SubscriptionType.Histogram)
			{
				_core.DoHistogramSubscription(sub.Contract, false);
			}
			else
			{
				_core.Unsubscribe(sub);
			}
		}

		/// <summary>
		/// Although this method can load any kind of contracts for given base, it is strongly recommended to use SymbolLookup method for non-options/non-strategies contracts. Otherwise using of this method can lead to extreme memory/network traffic consumption 
		/// </summary>
		[Obsolete("Although this method can load any kind of contracts for given base, it is strongly recommended to use SymbolLookup method for non-options/non-strategies contracts. Otherwise using of this method can lead to extreme memory/network traffic consumption", false)]
		public void RequestContracts(BaseContract bc)
		{
			if (bc == null)
			{
				throw new ArgumentNullException("bc");
			}
			LogApp("Contracts request for base:{0}", bc);
			_core.WriteAsync(new TORLAFEN.Protocol.ClientRequest { Contracts = new TORLAFEN.Protocol.ContractRequest { BaseContractID = bc.ID } });
		}

		internal void RequestCashAdjustment(Account account, Currency currency, double amount, TORLAFEN.Data.CashChangeReason changeReason, string comment, DateTime? revertDateTime)
		{
			Send(new TORLAFEN.Protocol.ClientRequest
				{
					Account = new TORLAFEN.Protocol.AccountRequest
						{
							Operation = TORLAFEN.Protocol.AccountOperation.AdjustBalance,
							Balance = new TORLAFEN.Data.Balance { AccountID = account.ID, CurrencyID = currency.ID, Amount = amount, ChangeReason = changeReason, Comment = comment },
							CashAdjustmentRevertTime = revertDateTime
						}
				});
		}

		/// <summary>
		/// Gets layer configurations from top to bottom
		/// </summary>
		public IEnumerable<object> LayerConfigurations
		{
			get
			{
				// Layers are walked from the front layer down the chain. Layers without a
				// configuration are skipped.
				for (var l = _core.FrontLayer; l != null; l = l.NextLayer)
				{
					var c = l.GetConfiguration(null);
					if (c != null)
					{
						yield return c;
					}
				}
			}
		}

		/// <summary>
		/// Adds user layer to the execution layers list
		/// </summary>
		/// <param name="assembly"></param>
		public void AddLayer(Assembly assembly)
		{
			if (assembly == null)
			{
				throw new ArgumentNullException("assembly");
			}
			LogApp("API layer added: {0}", assembly);
			_core.AddLayer(assembly);
		}

		private void m_EventsTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				_core.VerifyConnection();
			}
			catch (Exception exc)
			{
				_core.SendSysMessage(exc, "API Exception {0}", exc);
				FireOnError(exc);
			}
		}

		internal void FireOnBeginEvents()
		{
			if (OnBeginEvents != null)
			{
				OnBeginEvents();
			}
		}
		internal void FireOnEndEvents()
		{
			if (OnEndEvents != null)
			{
				OnEndEvents();
			}
		}
		/// <summary>
		/// The return value tells the caller whether any handler received the exception.
		/// </summary>
		internal bool FireOnError(Exception ex)
		{
			if (OnError != null)
			{
				OnError(ex);
				return true;
			}
			return false;
		}
		internal void FireOnLoginComplete()
		{
			if (OnLoginComplete != null)
			{
				OnLoginComplete();
			}
		}
		internal void FireOnLoginFailed(TORLAFEN.Data.FailReason reason)
		{
			if (OnLoginFailed != null)
			{
				OnLoginFailed(reason);
			}
		}
		internal void FireOnDisconnected(bool unexpected)
		{
			if (OnDisconnected != null)
			{
				OnDisconnected(unexpected);
			}
		}
		internal void FireOnOrderConfirmed(Order order, int oldOrderID)
		{
			if (OnOrderConfirmed != null)
			{
				OnOrderConfirmed(order, oldOrderID);
			}
		}
		internal void FireOnOrderStateChanged(Order order, TORLAFEN.Data.OrderState oldOrderState)
		{
			if (OnOrderStateChanged != null)
			{
				OnOrderStateChanged(order, oldOrderState);
			}
		}
		internal void FireOnOrderFilled(Order order, Fill fill)
		{
			if (OnOrderFilled != null)
			{
				OnOrderFilled(order, fill);
			}
		}
		internal void FireOnCommandUpdated(Order order, Command command)
		{
			if (OnCommandUpdated != null)
			{
				OnCommandUpdated(order, command);
			}
		}
		internal void FireOnAvgPositionChanged(Account account, Position contractPosition)
		{
			// The position revision is increased even when no handler is attached, so revision
			// counters track every change.
			PositionRevision.IncAvgPosititionRevision(contractPosition);
			if (OnAvgPositionChanged != null)
			{
				OnAvgPositionChanged(account, contractPosition);
			}
		}
		internal void FireOnDetailedPositionChanged(Account account, Position contractPosition)
		{
			if (OnDetailedPositionChanged != null)
			{
				OnDetailedPositionChanged(account, contractPosition);
			}
		}
		internal void FireOnPositionSummaryChanged(Account account, Currency currency)
		{
			if (OnAccountSummaryChanged != null)
			{
				OnAccountSummaryChanged(account, currency);
			}
		}
		internal void FireOnPriceChanged(Contract contract, Price price)
		{
			if (OnPriceChanged != null)
			{
				OnPriceChanged(contract, price);
			}
		}
		internal void FireOnPriceTick(Contract contract, Price price)
		{
			if (OnPriceTick != null)
			{
				OnPriceTick(contract, price);
			}
		}
		internal void FireOnCurrencyPriceChanged(Currency currency, Price price)
		{
			if (OnCurrencyPriceChanged != null)
			{
				OnCurrencyPriceChanged(currency, price);
			}
		}
		internal void FireOnDOMChanged(Contract contract)
		{
			if (OnDOMChanged != null)
			{
				OnDOMChanged(contract);
			}
		}
		internal void FireOnBalanceChanged(Account account, Currency currency)
		{
			if (OnBalanceChanged != null)
			{
				OnBalanceChanged(account, currency);
			}
		}
		internal void FireOnUserStatusChanged(User status)
		{
			if (OnUserStatusChanged != null)
			{
				OnUserStatusChanged(status);
			}
		}
		internal void FireOnUserMessage(User user, string message)
		{
			if (OnUserMessage != null)
			{
				OnUserMessage(user, message);
			}
		}
		internal void FireOnNewsMessage(string channel, string message)
		{
			if (OnNewsMessage != null)
			{
				OnNewsMessage(channel, message);
			}
		}
		internal void FireOnTicksReceived(Subscription subscription, Ticks ticks)
		{
			if (OnTicksReceived != null)
			{
				OnTicksReceived(subscription, ticks);
			}
		}
		internal void FireOnHistoryReceived(Subscription subscription, Bar[] bars)
		{
			if (OnHistoryReceived != null)
			{
				OnHistoryReceived(subscription, bars);
			}
		}
		internal void FireOnBarsReceived(Subscription subscription, Bar[] bars)
		{
			if (OnBarsReceived != null)
			{
				OnBarsReceived(subscription, bars);
			}
		}
		internal void FireOnHistogramReceived(Subscription subscription, Histogram histogram)
		{
			if (OnHistogramReceived != null)
			{
				OnHistogramReceived(subscription, histogram);
			}
		}
		internal void FireOnRelationsChanged()
		{
			if (OnRelationsChanged != null)
			{
				OnRelationsChanged();
			}
		}
		internal void FireOnPitGroupsChanged()
		{
			if (OnPitGroupsChanged != null)
			{
				OnPitGroupsChanged();
			}
		}
		internal void FireOnTradersChanged()
		{
			if (OnTradersChanged != null)
			{
				OnTradersChanged();
			}
		}
		internal void FireOnContractsChanged(BaseContract bc)
		{
			if (OnContractsChanged != null)
			{
				OnContractsChanged(bc);
			}
		}
		internal void FireOnContractChanged(Contract contract)
		{
			if (OnContractChanged != null)
			{
				OnContractChanged(contract);
			}
		}
		internal void FireOnOsmAlgoListUpdated()
		{
			if (OnOsmAlgoListUpdated != null)
			{
				OnOsmAlgoListUpdated();
			}
		}
		internal void FireOnOsmAlgoListLoaded(IAlgoList algoList)
		{
			if (OnOsmAlgoListLoaded != null)
			{
				OnOsmAlgoListLoaded(algoList);
			}
		}
		internal void FireOnCompoundPositionGroupChanged(CompoundPositionGroup compoundPositionGroup, CompoundLegPosition compoundLegPosition)
		{
			// A null group is rejected even when no handler is attached.
			if (compoundPositionGroup == null)
			{
				throw new ArgumentNullException("compoundPositionGroup");
			}
			if (OnCompoundPositionGroupChanged != null)
			{
				OnCompoundPositionGroupChanged(compoundPositionGroup, compoundLegPosition);
			}
		}
		internal void FireOnLoggedUserClientsChanged()
		{
			if (OnLoggedUserClientsChanged != null)
			{
				OnLoggedUserClientsChanged(LoggedUserClients);
			}
		}
		internal void FireOnSymbolLookup(SymbolLookupCriteria symbolLookup, ContractList contracts)
		{
			if (OnSymbolLookupReceived != null)
			{
				OnSymbolLookupReceived(symbolLookup, contracts);
			}
		}
		internal void FireOnQuoteDetailsChanged(Contract contract)
		{
			if (OnQuoteDetailsChanged != null)
			{
				OnQuoteDetailsChanged(contract);
			}
		}
		internal void FireOnIndexComponentsReceived(Contract contract)
		{
			if (OnIndexComponentsReceived != null)
			{
				OnIndexComponentsReceived(contract);
			}
		}
		internal void FireOnContinuousContractRuleChanged(int requestID, ContinuousContractRule rule)
		{
			if (OnContinuousContractRuleChanged != null)
			{
				OnContinuousContractRuleChanged(requestID, rule);
			}
		}
		internal void FireOnAllocationBlocksChanged(AllocationBlockList allocationBlocks)
		{
			if (OnAllocationBlocksChanged != null)
			{
				OnAllocationBlocksChanged(allocationBlocks);
			}
		}

		internal void FireOnAccountRiskLimitChanged(Account account)
		{
			if(OnAccountRiskLimitChanged != null)
				OnAccountRiskLimitChanged(account);
		}

		internal void FireOnContractRiskLimitChanged(Contract contract)
		{
			if (OnContractRiskLimitChanged != null)
				OnContractRiskLimitChanged(contract);
		}

		internal void FireOnRiskLimitDetailsReceivedEvent(RiskLimitDetailList details)
		{
			if(OnRiskLimitDetailsReceived != null)
				OnRiskLimitDetailsReceived(details);
		}

		#endregion
		#region Remoting

		/// <summary>
		/// Gets or sets whether it is allowed to bind object to remoting channel.
		/// </summary>
		/// <value>Remoting hosting status</value>
		/// <exception cref="RemotingException">Fails to host the instance in remoting domain</exception>
		[Browsable(false)]
		public bool RemoteHostingEnabled
		{
			get { return _host != null; }
			set
			{
				// Setting the current value again does nothing. When the host cannot be enabled,
				// the failure is swallowed and hosting stays disabled (_host stays null), so the
				// getter reports false.
				if (value != RemoteHostingEnabled)
				{
					LogApp("Remoting is {0}", value ? "Enabled" : "Disabled");
					if (value)
					{
						_host = new RemoteHostT<TORLAFENClient>(HostChannel);
						try
						{
							_host.Enabled = true;
							_host.HostObject = this;
						}
						catch
						{
							_host = null;
						}
					}
					else
					{
						_host.Dispose();
						_host = null;
					}
				}
			}
		}

		/// <summary>
		/// Creates TORLAFENClient instance using remoting from another process if desired. Otherwise incatnates new process
		/// to execute the code
		/// </summary>
		/// <param name="searchRemoteAtFirst">If set to <c>true</c> search for another instance of the API, that was
		/// bound for remoting, otherwise create new API object instance.</param>
		/// <returns>TORLAFENClient object</returns>
		/// <remarks>To be able to host TORLAFENClient instance in remoting, the client application should be signed and certificate should be
		/// put in the same folder with the executable
		/// </remarks>
		public static TORLAFENClient CreateInstance(bool searchRemoteAtFirst)
		{
			TORLAFENClient api = null;
			if (searchRemoteAtFirst)
			{
				// The client channel name is made unique per process and per call: the process ID,
				// or a random number when the ID cannot be read, followed by a random suffix
				// seeded from the current ticks.
				string clName = HostClientChannel + "_";
				var rnd = new Random((int)DateTime.Now.Ticks);

				try
				{
					clName += Process.GetCurrentProcess().Id;
				}
				catch
				{
					clName += rnd.Next();
				}

				clName += "_" + rnd.Next();
				var host = new RemoteHostT<TORLAFENClient>(clName);
				if (host.Connect(HostChannel))
				{
					api = host.HostObject;
					// A remote instance found here becomes Global. If none is found, a new local
					// client is created, and its constructor sets Global.
					_global = api;
				}
			}
			// The remoting client host is discarded whenever no remote instance is found.
			return api ?? new TORLAFENClient();
		}

	    #endregion
		#region Osm Algo
		/// <summary>
		/// Updates the Orders Status Management (OSM) algo list.
		/// </summary>
		/// <param name="algoList">The algo list.</param>
		/// <exception cref="System.ArgumentNullException">algoList</exception>
		public void UpdateOsmAlgoList(AlgoList algoList)
		{
			if (algoList == null)
			{
				throw new ArgumentNullException("algoList");
			}
			LogApp("OSM Algo list update");
			var osmList = algoList.Serialize();
			Send(new TORLAFEN.Protocol.ClientRequest { OsmAlgoList = new TORLAFEN.Data.OsmAlgoList{XmlString = osmList.SerializeToXml()}});
		}

		/// <summary>
		/// Loads the server stored Orders Status Management (OSM) algo list.
		/// </summary>
		public void LoadOsmAlgoList()
		{
			LogApp("OSM Algo list load");
			Send(new TORLAFEN.Protocol.ClientRequest { LoadOsmAlgo = new TORLAFEN.Protocol.OsmAlgoListRequest() });
		}

		/// <summary>
		/// Gets the orders status management algo list.
		/// </summary>
		/// <value>The orders status management red and green algos listed.</value>
		public IAlgoList OsmAlgoList
		{
			get
			{
				return _core.OsmAlgoList;
			}
		}

		/// <summary>
		/// Creates the ding the child from the given parent. This method is not designed for common use and algo-executions'.
		/// </summary>
		/// <param name="osmRoot">The OSM root.</param>
		/// <returns>Wrapped draft so the child OSM order packet can be sent</returns>
		/// <exception cref="System.ArgumentNullException">osmRoot</exception>
		public NewOrderDraft CreateOsmChildDraft(Order osmRoot)
		{
			if (osmRoot == null)
			{
				throw new ArgumentNullException("osmRoot");
			}
			var childOrderDraft = new NewOrderDraft(null) {Order = osmRoot.Clone(), Version = osmRoot.Versions.Current.Clone()};
			childOrderDraft.ExtData = new ChildOrder(osmRoot);
			return childOrderDraft;
		}
		#endregion

		#region SymbolLookup
		/// <summary>
		/// Symbols the lookup the specified symbol
		/// </summary>
		/// <param name="symbolLookup">The symbol lookup.</param>
		/// <returns></returns>
		public void SymbolLookup(SymbolLookupCriteria symbolLookup)
		{
			if (symbolLookup == null)
			{
				throw new ArgumentNullException("symbolLookup");
			}
			LogApp("Symbol lookup: {0}", symbolLookup.SearchText);
			_core.SymbolLookupProcessor.Execute(symbolLookup);
		}

		/// <summary>
		/// Symbols the lookup the specified symbol
		/// </summary>
		/// <param name="symbol">The symbol.</param>
		/// <returns></returns>
		public SymbolLookupCriteria SymbolLookup(string symbol)
		{
			var symbolLookup = new SymbolLookupCriteria(symbol);
			SymbolLookup(symbolLookup);
			return symbolLookup;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RequestQuoteDetails(Contract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Quote details for: {0}", contract);
			_core.RequestContractInfo(TORLAFEN.Protocol.InfoRequestType.QuoteDetails, contract.ID);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RequestIndexComponents(Contract contract)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			LogApp("Index components for: {0}", contract);
			_core.RequestContractInfo(TORLAFEN.Protocol.InfoRequestType.IndexComponents, contract.ID);
		}
		
		/// <summary>
		/// Creates new instance of CustomCompound object
		/// </summary>
		/// <param name="compoundType"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CustomCompound CreateCustomCompound(TORLAFEN.Data.CompoundType compoundType)
		{
			return new CustomCompound(_core, compoundType);
		}
		#endregion

		#region Continuous contract rule
		/// <summary>
		/// Submits the continuous contract rule.
		/// </summary>
		/// <param name="rule">The rule.</param>
		/// <remarks>
		/// To subscribe for returned rule (after success or error the rule will be updated)
		/// <para>public event <see cref="OnContinuousContractRuleChangedEvent"/> Api.OnContinuousContractRuleChanged; </para> 
		/// </remarks>
		public int SubmitContinuousContractRule(ContinuousContractRule rule)
		{
			LogApp("Continuous contract rule submit");
			var requestId = _core.SubmitContinuousContractRule(new TORLAFEN.Protocol.UpdateContinuousContractRuleRequest
			                                                   	{
																	Rule = ContinuousContractRule.ToContinuousContractRule(rule)
			                                                   	});
			return requestId;
		}

		/// <summary>
		/// Removes/Sets to default the continuous contract rule.
		/// </summary>
		/// <param name="rule">The rule.</param>
		/// <remarks>
		/// To subscribe for returned rule (after success or error the rule will be updated)
		/// <para>public event <see cref="OnContinuousContractRuleChangedEvent"/> Api.OnContinuousContractRuleChanged; </para> 
		/// </remarks>
		public int RemoveContinuousContractRule(ContinuousContractRule rule)
		{
			LogApp("Continuous contract rule remove");
			var requestId = _core.SubmitContinuousContractRule(new TORLAFEN.Protocol.UpdateContinuousContractRuleRequest
			                                                   {
			                                                   	Rule = ContinuousContractRule.ToEmptyContinuousContractRule(rule)
			                                                   });
			return requestId;
		}
		#endregion

		#region Allocation blocks
		/// <summary>
		/// Submits the allocation blocks.
		/// </summary>
		/// <param name="allocationBlocks">The allocation blocks.</param>
		/// <remarks>This method is for high-use advanced-technical customers only, do not use this method until advised to do so.</remarks>
		public void SubmitAllocationBlocks(AllocationBlockList allocationBlocks)
		{
			ValidateAllocationBlock(allocationBlocks);
			LogApp("Allocation block list submit");
			_core.SubmitAllocationBlocks(allocationBlocks);
		}

		/// <summary>
		/// Validates the allocation block.
		/// </summary>
		/// <param name="allocationBlocks">The allocation blocks.</param>
		public void ValidateAllocationBlock(AllocationBlockList allocationBlocks)
		{
			if (allocationBlocks == null) throw new ArgumentNullException("allocationBlocks");

			// Allocation blocks can only be validated once at least one wash account is known.
			if (WashAccounts.Count == 0) throw new InvalidOperationException("No wash accounts");

			// Account specs must be unique within one block. The set is cleared after each block,
			// so the same account may appear in different blocks.
			var washAccSpecs = new Set<string>();

			foreach (var block in allocationBlocks.Values)
			{
				foreach (var item in block.Items)
				{
					// Every item needs at least 1 lot and a non-null account; 0 or negative lots
					// are rejected.
					if (item.Lots < 1)
						throw new ArgumentException(string.Format("{0} has less than 1 lots", block.Name));
					if (item.Account == null)
						throw new ArgumentNullException(string.Format("{0} has null account", block.Name));
					if (washAccSpecs.ContainsKey(item.Account.Spec))
						throw new ArgumentException(string.Format("Duplicate account detected at {0}", block.Name));
					washAccSpecs.Add(item.Account.Spec);
				}
				washAccSpecs.Clear();
			}
		}
		#endregion
		#region Administrator methods
		/// <summary>
		/// Gets administrator extension methods
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AdministratorExtenstion Administrator { get; private set; }
		#endregion
		#region SetClientInfo
		/// <summary>
		/// Sets the client info.
		/// </summary>
		/// <param name="clientInfo">The client info.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetClientInfo(ClientInfo clientInfo)
		{
			if (clientInfo == null)
			{
				throw new ArgumentNullException("clientInfo");
			}
			_core.SetClientInfo(clientInfo);
			
		}
		#endregion
		#region Risk limit related methods
		internal void SubmitRiskLimitDetails(IEnumerable<RiskLimitDetail> data, bool approve)
		{
			_core.RiskLimitDetailsRequest(Tools.Convert(data, r => r.Serialize()), approve ? TORLAFEN.Protocol.RiskDetailRequestType.Approve : TORLAFEN.Protocol.RiskDetailRequestType.Reject);
		}


		internal void SendRiskRequest(IEnumerable<Account> accounts, bool isLiq, bool isLock, string comment, bool compliance)
		{
			_core.RiskLimitAdminRequest(Tools.Convert(accounts, acc => new TORLAFEN.Protocol.RiskLimitDetail() {AccountId = acc.ID, Compliance = compliance}), isLiq, isLock, comment);
		}

		internal void SendRiskRequest(IEnumerable<Contract> contracts, bool isLiq, bool isLock, string comment, bool compliance)
		{
			_core.RiskLimitAdminRequest(Tools.Convert(contracts, acc => new TORLAFEN.Protocol.RiskLimitDetail() {ContractId = acc.ID, Compliance = compliance}), isLiq, isLock, comment);
		}

		/// <summary>
		/// Disconnect client
		/// </summary>
		/// <param name="item">The user client.</param>
		/// <remarks>
		/// This method is only for Administrator/Service mode only
		/// </remarks>
		public void DisconnectClient(LoggedUserClient item)
		{
			_core.DisconnectClient(new LoggedUserSession
				{
					ApplicationName = item.ApplicationName,
					LoginTime = item.LoginTime,
					Host = item.Host,
					SessionCode = item.UUID
				});
		}
		#endregion
		
		/// <summary>
		/// Gets or sets whether automatic subscription to LastTrade channel for position and account are applied.
		/// <para>
		/// When true, the API automatically subscribes/unsubscribes to positions accordingly to Account.Positions, Account.Position(Contract)
		/// and Account.SummaryCurrencyBalance.PositionWrapper.
		/// </para>
		/// <para>
		/// If the automatic price feed is not desired, it could be turned off by TORLAFENClient.AutoSubscribe = false. In this case, Subscribe method should be called
		/// in order to subscribe for LastTrade channel for positions/accounts
		/// </para>
		/// </summary>
		public bool AutoSubscribe { get; set; }
		#region SetLoggingConfig
		/// <summary>
		/// Sets the logging config.
		/// </summary>
		/// <param name="config">The config.</param>
		public void SetLoggingConfig(LoggingConfiguration config)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config");
			}
			_loggingLevel = config.Level;
			_core.SetLoggingConfig(config);
			WriteLog(LogLevel.Core, "Logger level: {0} (Data feed: every {1} per {2})", config.Level, config.DataFeedLogIndexNumber, config.DataFeedLoggingInterval);
		}
		#endregion

		internal void WriteLog(LogLevel source, string item, params object[] pars)
		{
			WriteLog(source, Severity.Dbg, item, pars);
		}
		internal void WriteLog(LogLevel source, Severity svr, string item, params object[] pars)
		{
			// The level works as a bit mask: a message is written only when all bits of its source
			// are enabled in the configured level.
			if ((_loggingLevel & source) == source)
			{
				using (Log.ThreadContext.Stacks[LoggingProperties.LogSourceClientPropertyName].Push(this))
				using (Log.ThreadContext.Stacks[LoggingProperties.LogSourceLevelPropertyName].Push(source))
				{
					Log.WriteLine(svr, item, pars);
				}
			}
		}
		internal void LogApp(string item, params object[] pars)
		{
			WriteLog(LogLevel.Application, item, pars);
		}
		internal void LogCore(string item, params object[] pars)
		{
			WriteLog(LogLevel.Core, item, pars);
		}
		internal void LogCore(Severity svr, string item, params object[] pars)
		{
			WriteLog(LogLevel.Core, svr, item, pars);
		}

		#region Product Calendar
		public void RequestProductCalendar(BaseContract baseContract)
		{
			if (baseContract == null)
			{
				throw new ArgumentNullException("baseContract");
			}
			// Product calendars are only available for futures bases.
			if (baseContract.ContractKind != ContractKind.Future)
			{
				throw new ArgumentException(string.Format("Unsupported contract kind: {0}. Futures are supported only.", baseContract.ContractKind));
			}
			LogApp("Request product calendar for base:{0}", baseContract);
			_core.WriteAsync(new TORLAFEN.Protocol.ClientRequest { Contracts = new TORLAFEN.Protocol.ContractRequest { Info = new TORLAFEN.Protocol.InfoRequest { Type = TORLAFEN.Protocol.InfoRequestType.ProductCalendar }, BaseContractID = baseContract.ID } });
		}

		internal void FireOnProductCalendarUpdated(BaseContract baseContract)
		{
			if (OnProductCalendarUpdated != null)
			{
				OnProductCalendarUpdated(baseContract);
			}
		}
		#endregion

		#region New subscriptions

		/// <summary>
		/// Request bar history depending on bar description
		/// </summary>
		/// <param name="contract">Contract</param>
		/// <param name="duration">StartTime and EndTime</param>
		/// <param name="description">BarDescription depending on subscription type</param>
		/// <returns>Subscription</returns>
		/// <exception cref="System.ArgumentNullException">contract</exception>
		public Subscription RequestBars(Contract contract, Duration duration, BarDescription description)
		{
			if (contract == null)
			{
				throw new ArgumentNullException("contract");
			}
			// An N-line-break bar is built on a non-aggregate sub-description that must keep
			// session boundaries. The sub-description type gets the same type check as the outer
			// one.
			if (description.SubscriptionType == SubscriptionType.NLineBreakBar)
			{
				var descr = description as AggregateBarDescription;
				if (descr == null)
				{
					throw new ArgumentException("Incorrect description type");
				}
				if (descr.SubDescription == null)
				{
					throw new ArgumentException("description.SubDescription");
				}
				if (descr.SubDescription is AggregateBarDescription)
				{
					throw new ArgumentException("Incorrect SubDescription type");
				}
				var sessionDescription = descr.SubDescription as SessionBoundariesBarDescription;
				if (sessionDescription != null && sessionDescription.IsIgnoreSessionBoundaries)
				{
					throw new ArgumentException("NLineBreak subscription is not allowed ignoring session boundaries for underlying subscription");
				}
				CheckType(descr.SubDescription.SubscriptionType);
			}
			CheckType(description.SubscriptionType);
			var sub = new Subscription(contract, duration, description);
			_core.Subscribe(sub);
			return sub;
		}

		#endregion
		#region Security

		private static readonly List<string> RestrictedOrderComments = new List<string>
						{
							"admin",
							"external",
							"give-in",
						};


		/// <summary>
		/// Apply UUID for session, will be used all actions under the scope of this session. Important: Will be reset after session disposed
		/// This method is for internal use. Do not use this method until advised to do so.
		/// </summary>
		/// <param name="identifier">UUID identifier, should be datagram signature must be equal to the hardware UUID of the client.</param>
		/// <returns>IDisposable for using block</returns>
		public IDisposable UsingUUID(string identifier)
		{
			// The returned token applies this identifier for the session until it is disposed, as
			// the method's summary describes.
			return new UUIDToken(_core.AppIdentifiers, identifier);
		}
		#endregion
	}
}
