/*
 * Wraps client event delegates in MarshalByRefObject instances so that events can be raised across
 * remoting boundaries. Wrap picks a ReDelegate subclass and stores the original delegate in its
 * Signal field. For three event types it uses ReDelegateEmpty; for other events it finds the
 * subclass by its name. It then binds a new delegate of the event's type to that subclass's public
 * Slot method. Calling the slot runs execute, which invokes the stored delegate dynamically.
 * RegressionTest uses Debug.Assert to compare each Slot's parameter types with the parameters of
 * the matching event.
 */
using System;
using System.Reflection;

using API = TORLAFEN.API;
using OSM = TORLAFEN.API.OSM;
using MarginCalculator = TORLAFEN.API.MarginCalculator;

namespace TORLAFEN.API.Remoting
{
    class ReDelegate : MarshalByRefObject
    {
        internal object Signal = null;

        /// <summary>
        /// Returning null gives this remoting object an infinite lease, so its proxy does not
        /// expire while clients still hold it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        protected void execute(params object[] args)
        { 
			// An instance with no Signal assigned silently ignores the call.
			if (Signal != null) 
			{
				Delegate eventSignal = (Delegate)Signal;
		        try
		        {
		            eventSignal.DynamicInvoke(args);
		        }
		        catch (TargetInvocationException exc)
		        {
		            // DynamicInvoke wraps handler exceptions, so rethrowing the inner one gives
		            // callers the handler's own exception type; the stack trace restarts here.
		            throw exc.InnerException;
		        }
			}
        }
        
		/// <summary>
		/// The cast through object is required because C# cannot convert a Delegate directly to an
		/// unconstrained type parameter.
		/// </summary>
		private static DelegateT Wrap<DelegateT, Class>(object signal)
		{
            ReDelegate remote = Activator.CreateInstance(typeof(Class)) as ReDelegate;
            remote.Signal = signal;
            // GetMethod on the runtime type finds the subclass's Slot; CreateDelegate throws if
            // Slot's signature does not fit DelegateT.
            DelegateT slot = (DelegateT) (object) Delegate.CreateDelegate(typeof(DelegateT), remote, remote.GetType().GetMethod("Slot"));
            
			return slot;
        }

        private static object Wrap(Type Class, object signal)
        {
            ReDelegate remote = Activator.CreateInstance(Class) as ReDelegate;
            remote.Signal = signal;
            // The delegate type is taken from the signal itself, so the wrapper can stand in
            // wherever the original delegate was used.
            object slot = Delegate.CreateDelegate(signal.GetType(), remote, remote.GetType().GetMethod("Slot"));

            return slot;
        }

        internal static object Wrap(object delegat)
        {
        	if (delegat is TORLAFEN.API.OnLoginCompleteEvent)
            	return Wrap<TORLAFEN.API.OnLoginCompleteEvent, ReDelegateEmpty>(delegat);
        	if (delegat is TORLAFEN.API.OnBeginEndEventsEvent)
            	return Wrap<TORLAFEN.API.OnBeginEndEventsEvent, ReDelegateEmpty>(delegat);
        	if (delegat is TORLAFEN.API.OnConfigChangedEvent)
            	return Wrap<TORLAFEN.API.OnConfigChangedEvent, ReDelegateEmpty>(delegat);

            // Yields null when no subclass matches the delegate's type.
            Type reDelegate = FindReDelegate(delegat.GetType());
            return reDelegate != null ? Wrap(reDelegate, delegat) : null;
        }

        private static Type FindReDelegate(Type eventType)
        {
            if (eventType == typeof(OnLoginCompleteEvent))
                return typeof(ReDelegateEmpty);

            if (eventType == typeof(OnBeginEndEventsEvent))
                return typeof(ReDelegateEmpty);

            if (eventType == typeof(OnConfigChangedEvent))
                return typeof(ReDelegateEmpty);

            // Assembly.GetType returns null on no match; for example, OnDealQuoteUpdatedEvent
            // resolves to TORLAFEN.API.Remoting.ReDelegateOnDealQuoteUpdatedEvent.
            return typeof(ReDelegate).Assembly.GetType(typeof(ReDelegate).Namespace + ".ReDelegate" + eventType.Name);
        }

        internal static void RegressionTest()
        { 
            foreach (EventInfo eventInfo in typeof(TORLAFENClient).GetEvents())
            {
                if (eventInfo.EventHandlerType.IsSubclassOf(typeof(Delegate)))
                {
                    Type reDelegate = FindReDelegate(eventInfo.EventHandlerType);
                    if (reDelegate != null)
                    {
                        MethodInfo reDelegateSlot = reDelegate.GetMethod("Slot");
                        if (reDelegateSlot != null)
                        {
                            ParameterInfo[] eventPI = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters();
                            ParameterInfo[] redelegatePI = reDelegateSlot.GetParameters();

                            // Debug.Assert calls are compiled out of release builds, so this
                            // comparison only runs in debug builds.
                            for (int i = 0; i < eventPI.Length; i++)
                                System.Diagnostics.Debug.Assert(eventPI[i].ParameterType.Equals(redelegatePI[i].ParameterType));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The class name must be "ReDelegate" followed by the event type's name, or FindReDelegate
    /// will not find it.
    /// </summary>
    class ReDelegateOnContractCreatedEvent: ReDelegate
    {
        public void Slot(int requestID, Contract contract)
        {
            execute(requestID, contract);
        }
    }

    class ReDelegateOnDealQuoteUpdatedEvent: ReDelegate
    {
        public void Slot(DealQuote dealQuote)
        {
            execute(dealQuote);
        }
    }

    class ReDelegateOnMarginCalculationCompletedEvent : ReDelegate
    {
        public void Slot(TORLAFEN.API.MarginCalculator.MarginCalculatorResponse response)
        {
            execute(response);
        }
    }

    class ReDelegateOnPortfolioMarginChangedEvent : ReDelegate
    {
        public void Slot(Account account)
        {
            execute(account);
        }
    }

    class ReDelegateOnPostAllocationEvent : ReDelegate
    {
        public void Slot(Order order, Contract contract, PostAllocationBlock allocationBlock, TORLAFEN.Data.PostAllocationCheckResult result)
        {
            execute(order, contract, allocationBlock, result);
        }
    }
}
