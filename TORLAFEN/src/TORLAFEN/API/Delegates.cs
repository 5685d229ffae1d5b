/*
 * Declares the callback signatures for the API's events. Each delegate returns void and receives
 * the object that changed, so a handler reads the new state from its arguments. Several also pass
 * context alongside it: the currency of a balance or summary change, the order's previous ID or
 * state, or an int request ID. Delegates marked EditorBrowsable Never are hidden from editor
 * completion but stay public and usable.
 */
using System;
using System.ComponentModel;

namespace TORLAFEN.API
{
    public delegate void OnAccountRiskLimitChangedEvent(Account account);
    public delegate void OnAccountSummaryChangedEvent(Account account, Currency currency);
    public delegate void OnAllocationBlocksChangedEvent(AllocationBlockList allocationBlocks);
    public delegate void OnBalanceChangedEvent(Account account, Currency currency);
    public delegate void OnBarsReceivedEvent(Subscription subscription, Bar[] bars);
    /// <summary>
    /// Takes no arguments, so a handler gets no data and must query any state it needs itself.
    /// </summary>
    public delegate void OnBeginEndEventsEvent();
    public delegate void OnCommandUpdatedEvent(Order order, Command command);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnCompoundPositionGroupChangedEvent(CompoundPositionGroup compoundPositionGroup, CompoundLegPosition compoundLegPosition);
    public delegate void OnConfigChangedEvent();
    /// <summary>
    /// The int requestID comes first, ahead of the rule it is reported with.
    /// </summary>
    public delegate void OnContinuousContractRuleChangedEvent(int requestID, ContinuousContractRule rule);
    public delegate void OnContractChangedEvent(Contract contract);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnContractCreatedEvent(int requestID, Contract contract);
    public delegate void OnContractRiskLimitChangedEvent(Contract contract);
    public delegate void OnContractsChangedEvent(BaseContract bc);
    public delegate void OnCurrencyPriceChangedEvent(Currency currency, Price price);
    public delegate void OnDOMChangedEvent(Contract contract);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnDashboardChangedEvent();
    public delegate void OnDealQuoteUpdatedEvent(DealQuote dealQuote);
    /// <summary>
    /// The handler gets only a bool marking the disconnect as unexpected or not; no reason or
    /// exception comes with it.
    /// </summary>
    public delegate void OnDisconnectedEvent(bool unexpected);
    public delegate void OnErrorEvent(Exception ex);
    public delegate void OnHistogramReceivedEvent(Subscription subscription, Histogram hist);
    public delegate void OnHistoryReceivedEvent(Subscription subscription, Bar[] bars);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnIndexComponentsReceivedEvent(Contract contract);
    public delegate void OnLoggedUserClientsChangedEvent(LoggedUserClientList loggedUserClientList);
    public delegate void OnLoginCompleteEvent();
    public delegate void OnLoginFailedEvent(TORLAFEN.Data.FailReason reason);
    public delegate void OnMarginCalculationCompletedEvent(TORLAFEN.API.MarginCalculator.MarginCalculatorResponse response);
    public delegate void OnNewsMessageEvent(string channel, string message);
    /// <summary>
    /// Passes the order's previous ID beside the order, so code that indexed the order under that
    /// ID can find its entry and update it.
    /// </summary>
    public delegate void OnOrderConfirmedEvent(Order order, int oldOrderID);
    public delegate void OnOrderFilledEvent(Order order, Fill fill);
    /// <summary>
    /// Passes the prior OrderState; comparing it with the order's current state gives the
    /// transition, for example Working to Completed.
    /// </summary>
    public delegate void OnOrderStateChangedEvent(Order order, TORLAFEN.Data.OrderState oldOrderState);
    public delegate void OnOsmAlgoListLoadedEvent(TORLAFEN.API.OSM.Info.IAlgoList algoList);
    public delegate void OnOsmAlgoListUpdatedEvent();
    public delegate void OnPortfolioMarginChangedEvent(Account account);
    public delegate void OnPositionChangedEvent(Account account, Position contractPosition);
    /// <summary>
    /// The result is OK on success, or a reason such as QuantityNotMatched or TooLate.
    /// </summary>
    public delegate void OnPostAllocationEvent(Order order, Contract contract, PostAllocationBlock allocationBlock, TORLAFEN.Data.PostAllocationCheckResult result);
    public delegate void OnPriceChangedEvent(Contract contract, Price price);
    public delegate void OnProductCalendarUpdatedEvent(BaseContract baseContract);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void OnQuoteDetailsChangedEvent(Contract contract);
    public delegate void OnRiskLimitDetailsReceivedEvent(RiskLimitDetailList riskLimitDetailList);
    public delegate void OnSymbolLookupEvent(SymbolLookupCriteria symbolLookup, ContractList contracts);
    public delegate void OnTicksReceivedEvent(Subscription subscription, Ticks ticks);
    public delegate void OnUserMessageEvent(User user, string message);
    public delegate void OnUserStatusChangedEvent(User status);
}
