/*
 * Adapts many event signatures to one forwarding path. Each ReDelegate subclass has a Slot method
 * whose parameters match one event, packs those arguments in order into an object array and passes
 * it to the inherited execute method. Parameterless slots pass an empty array, and value-type
 * arguments such as enums, bools and ints are boxed into the array. EventSubscriberMessageWrapper
 * is an IMethodCallMessage that keeps the method identity of a wrapped call message: its name,
 * signature, type, URI and MethodBase. In place of the original arguments it reports a single
 * argument, the signal object it was built with.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace TORLAFEN.API.Remoting
{
    #region ReDelegate* implementation

    /// <summary>
    /// Used for parameterless events; it passes an empty array rather than null, so execute
    /// receives zero arguments.
    /// </summary>
    internal class ReDelegateEmpty : ReDelegate
    {
        public void Slot()
        {
            execute(new Object[] { });
        }
    }

    internal class ReDelegateEventHandler : ReDelegate
    {
        /// <summary>
        /// new[] infers object[] here because sender is typed Object and args converts to it.
        /// </summary>
        public void Slot(Object sender, EventArgs args)
        {
            execute(new[] { sender, args });
        }
    }

    internal class ReDelegateOnErrorEvent : ReDelegate
    {
        public void Slot(System.Exception ex)
        {
            execute(new object[] { ex });
        }
    }

    internal class ReDelegateOnLoginFailedEvent : ReDelegate
    {
        /// <summary>
        /// Casting the enum to Object boxes it and makes new[] infer object[]; without the cast the
        /// array would be a FailReason[].
        /// </summary>
        public void Slot(TORLAFEN.Data.FailReason reason)
        {
            execute(new[] { reason as Object });
        }
    }

    internal class ReDelegateOnDisconnectedEvent : ReDelegate
    {
        /// <summary>
        /// Same boxing as the login-failed slot: the bool is boxed, so the array is an object[]
        /// with one element.
        /// </summary>
        public void Slot(bool unexpected)
        {
            execute(new[] { unexpected as Object });
        }
    }

    internal class ReDelegateOnOrderConfirmedEvent : ReDelegate
    {
        /// <summary>
        /// oldOrderID is boxed as an int in the second element; element order follows the parameter
        /// order.
        /// </summary>
        public void Slot(Order order, int oldOrderID)
        {
            execute(new object[] { order, oldOrderID });
        }
    }

    internal class ReDelegateOnOrderStateChangedEvent : ReDelegate
    {
        public void Slot(Order order, TORLAFEN.Data.OrderState oldOrderState)
        {
            execute(new object[] { order, oldOrderState });
        }
    }

    internal class ReDelegateOnOrderFilledEvent : ReDelegate
    {
        public void Slot(Order order, Fill fill)
        {
            execute(new object[] { order, fill});
        }
    }

    internal class ReDelegateOnCommandUpdatedEvent : ReDelegate
    {
        public void Slot(Order order, Command command)
        {
            execute(new object[] { order, command});
        }
    }

    internal class ReDelegateOnPositionChangedEvent : ReDelegate
    {
        public void Slot(Account account, Position contractPosition)
        {
            execute(new object[] { account, contractPosition});
        }
    }

    internal class ReDelegateOnAccountSummaryChangedEvent : ReDelegate
    {
        public void Slot(Account account, Currency currency)
        {
            execute(new object[] { account, currency});
        }
    }

    internal class ReDelegateOnPriceChangedEvent : ReDelegate
    {
        public void Slot(Contract contract, Price price)
        {
            execute(new object[] { contract, price});
        }
    }

    internal class ReDelegateOnCurrencyPriceChangedEvent : ReDelegate
    {
        public void Slot(Currency currency, Price price)
        {
            execute(new object[] { currency, price});
        }
    }

    internal class ReDelegateOnDOMChangedEvent : ReDelegate
    {
        public void Slot(Contract contract)
        {
            execute(new object[] { contract});
        }
    }

    internal class ReDelegateOnBalanceChangedEvent : ReDelegate
    {
        public void Slot(Account account, Currency currency)
        {
            execute(new object[] { account, currency});
        }
    }

    internal class ReDelegateOnUserStatusChangedEvent : ReDelegate
    {
        public void Slot(User status)
        {
            execute(new object[] { status});
        }
    }

    internal class ReDelegateOnUserMessageEvent : ReDelegate
    {
        public void Slot(User user, string message)
        {
            execute(new object[] { user, message});
        }
    }

    internal class ReDelegateOnNewsMessageEvent : ReDelegate
    {
        public void Slot(string channel, string message)
        {
            execute(new object[] { channel, message});
        }
    }

    internal class ReDelegateOnTicksReceivedEvent : ReDelegate
    {
        public void Slot(Subscription subscription, Ticks ticks)
        {
            execute(new object[] { subscription, ticks});
        }
    }

    internal class ReDelegateOnHistoryReceivedEvent : ReDelegate
    {
        /// <summary>
        /// bars is stored as one element, so execute receives two arguments: the subscription and
        /// the whole Bar array, not the bars spread out.
        /// </summary>
        public void Slot(Subscription subscription, Bar[] bars)
        {
            execute(new object[] { subscription, bars});
        }
    }

    internal class ReDelegateOnBarsReceivedEvent: ReDelegate
    {
        /// <summary>
        /// Same argument shape as the history slot: subscription first, then the Bar array as a
        /// single element.
        /// </summary>
        public void Slot(Subscription subscription, Bar[] bars)
        {
            execute(new object[]{ subscription, bars});
        }
    }

    internal class ReDelegateOnHistogramReceivedEvent : ReDelegate
    {
        public void Slot(Subscription subscription, Histogram hist)
        {
            execute(new object[] { subscription, hist});
        }
    }

    internal class ReDelegateOnContractsChangedEvent : ReDelegate
    {
        public void Slot(BaseContract bc)
        {
            execute(new object[] { bc});
        }
    }

    internal class ReDelegateOnOsmAlgoListUpdatedEvent : ReDelegate
    {
        /// <summary>
        /// Parameterless like ReDelegateEmpty; the empty array means execute gets no arguments.
        /// </summary>
        public void Slot()
        {
            execute(new object[] { });
        }
    }

    internal class ReDelegateOnOsmAlgoListLoadedEvent : ReDelegate
    {
        public void Slot(TORLAFEN.API.OSM.Info.IAlgoList algoList)
        {
            execute(new object[] { algoList});
        }
    }

    internal class ReDelegateOnSymbolLookupEvent : ReDelegate
    {
        public void Slot(SymbolLookupCriteria symbolLookup, ContractList contracts)
        {
            execute(new object[] { symbolLookup, contracts});
        }
    }

    internal class ReDelegateOnQuoteDetailsChangedEvent : ReDelegate
    {
        public void Slot(Contract contract)
        {
            execute(new object[] { contract});
        }
    }

    internal class ReDelegateOnIndexComponentsReceivedEvent : ReDelegate
    {
        public void Slot(Contract contract)
        {
            execute(new object[] { contract });
        }
    }

    internal class ReDelegateOnCompoundPositionGroupChangedEvent : ReDelegate
    {
        public void Slot(CompoundPositionGroup compoundPositionGroup, CompoundLegPosition compoundLegPosition)
        {
            execute(new object[] { compoundPositionGroup, compoundLegPosition});
        }
    }

    internal class ReDelegateOnAccountRiskLimitChangedEvent : ReDelegate
    {
        public void Slot(Account account)
        {
            execute(new object[] { account});
        }
    }

    internal class ReDelegateOnContractRiskLimitChangedEvent : ReDelegate
    {
        public void Slot(Contract contract)
        {
            execute(new object[] { contract});
        }
    }

    internal class ReDelegateOnContractChangedEvent : ReDelegate
    {
        public void Slot(Contract contract)
        {
            execute(new object[] { contract });
        }
    }

    internal class ReDelegateOnAllocationBlocksChangedEvent : ReDelegate
    {
        public void Slot(AllocationBlockList allocationBlocks)
        {
            execute(new object[] { allocationBlocks });
        }
    }

    internal class ReDelegateOnLoggedUserClientsChangedEvent : ReDelegate
    {
        public void Slot(LoggedUserClientList loggedUserClientList)
        {
            execute(new object[] { loggedUserClientList });
        }
    }

    internal class ReDelegateOnRiskLimitDetailsReceivedEvent : ReDelegate
    {
        public void Slot(RiskLimitDetailList riskLimitDetailList)
        {
            execute(new object[] { riskLimitDetailList });
        }
    }

    internal class ReDelegateOnProductCalendarUpdatedEvent : ReDelegate
    {
        public void Slot(BaseContract baseContract)
        {
            execute(new object[] { baseContract });
        }
    }

    internal class ReDelegateOnContinuousContractRuleChangedEvent : ReDelegate
    {
        /// <summary>
        /// The int request ID is boxed into the first element, ahead of the rule.
        /// </summary>
        public void Slot(int requestID, ContinuousContractRule rule)
        {
            execute(new object[] { requestID, rule});
        }
    }

    #region Subscriber helper classes

    /// <summary>
    /// Presents a base call message as if it had been called with exactly one argument, the signal.
    /// Everything about the target method comes from _base, while argument data, names, properties
    /// and call context are replaced.
    /// </summary>
    internal class EventSubscriberMessageWrapper : IMethodCallMessage
    {
        /// <summary>
        /// Used only for method identity; its arguments are never read here.
        /// </summary>
        private readonly IMethodCallMessage _base;
        private readonly Object _signal;

        /// <summary>
        /// The parameter _base shadows the field, so this. is required on the assignment; without
        /// it the parameter would be assigned to itself and the field left null.
        /// </summary>
        public EventSubscriberMessageWrapper(IMethodCallMessage _base, object signal)
        {
            this._base = _base;
            this._signal = signal;
        }

        /// <summary>
        /// argNum is ignored, so every index, including out-of-range ones, returns the signal.
        /// </summary>
        public Object GetInArg(int argNum)
        {
            return _signal;
        }

        /// <summary>
        /// No parameter names are reported; callers get null for every index.
        /// </summary>
        public string GetInArgName(int index)
        {
            return null;
        }

        /// <summary>
        /// One argument regardless of how many the wrapped call had; this matches InArgs and Args,
        /// which hold only the signal.
        /// </summary>
        public int InArgCount
        {
            get { return 1; }
        }

        public int ArgCount
        {
            get { return 1; }
        }

        public object GetArg(int argNum)
        {
            return GetInArg(argNum);
        }

        public string GetArgName(int index)
        {
            return GetInArgName(index);
        }

        public bool HasVarArgs
        {
            get { return false; }
        }

        /// <summary>
        /// Null, so the wrapped call's logical call context is not carried through.
        /// </summary>
        public System.Runtime.Remoting.Messaging.LogicalCallContext LogicalCallContext
        {
            get { return null; }
        }

        /// <summary>
        /// Still describes the original method, whose parameter count can differ from the one
        /// argument reported here.
        /// </summary>
        public MethodBase MethodBase
        {
            get { return _base.MethodBase; }
        }

        public string MethodName
        {
            get { return _base.MethodName; }
        }

        public object MethodSignature
        {
            get { return _base.MethodSignature; }
        }

        public string TypeName
        {
            get { return _base.TypeName; }
        }

        public string Uri
        {
            get { return _base.Uri; }
        }

        /// <summary>
        /// A new empty Hashtable is returned on each read, so entries a caller adds are not kept
        /// and the base message's properties are not exposed.
        /// </summary>
        public IDictionary Properties
        {
            get { return new Hashtable(); }
        }

        /// <summary>
        /// A new one-element array on each read; Args returns the same kind of array, and changing
        /// it does not change the signal.
        /// </summary>
        public object[] InArgs
        {
            get { return new[] { _signal}; }
        }

        public object[] Args
        {
            get { return InArgs; }
        }
    }

    #endregion // Subscriber helper classes
    #endregion // ReDelegate* implementation
}
