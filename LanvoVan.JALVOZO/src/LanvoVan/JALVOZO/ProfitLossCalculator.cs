/*
 * Keeps profit/loss per instrument and sums it across instruments. ProfitLossCalculator wraps a
 * native PLCalculator pointer: every query goes through the private `calculator` accessor, which
 * throws ObjectDisposedException once that pointer is null, and the class raises PLUpdateNeeded to
 * its subscribers. ProfitLossAccumulator keeps one calculator per InstrumentKey in a dictionary
 * guarded by a single lock and routes each fill to the calculator for its instrument, creating one
 * on first use. Each new calculator's PLUpdateNeeded starts a 50 ms DispatcherTimer, and the
 * timer's tick tells the IProfitLoss observer only if some calculator still needs recalculation,
 * so a burst of updates gives one notification. The totals are rebuilt on every read by adding
 * each calculator's values, skipping formats the observer does not support and values equal to
 * ProfitLossValue.InvalidValue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LanvoVan.JALVOZO;
using OrderFeedHandling;


namespace LanvoVan.JALVOZO
{
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="The object is disposed in Dispose(bool) function")]
    internal partial class ProfitLossCalculator : IDisposable 
    {
        // Callback support
        private OnPLUpdateNeededHandler PLUpdateNeeded_handlers = null;

        /// <summary>
        /// Native calculator behind every query. When it is null the `calculator` accessor throws
        /// ObjectDisposedException, so all members that read through it fail from that point on.
        /// </summary>
        unsafe PLCalculator *m_pCalc;
        unsafe IPLObserver* m_pObserver;
        /// <summary>
        /// Returned by the InstrumentKey property and compared against each fill in
        /// checkFillInstrumentKey.
        /// </summary>
        InstrumentKey m_instrumentKey;

        /// <summary>
        /// Captures Dispatcher.Current on the constructing thread and passes it to
        /// CreatePLCalculator together with the instrument details.
        /// </summary>
        public ProfitLossCalculator(InstrumentDetails instrumentDetails)
        {
            CreatePLCalculator(instrumentDetails, Dispatcher.Current);
        }

        /// <summary>
        /// Dispose path taken from user code. It currently does the same work as the finalizer
        /// path: a single call to ReleaseResources.
        /// </summary>
        private void InternalDispose()
        {
            ReleaseResources();
        }

        /// <summary>
        /// Copies the handler field to a local first, so an unsubscribe on another thread between
        /// the null check and the call cannot leave a null delegate to invoke.
        /// </summary>
        internal void raise_PLUpdateNeeded(ProfitLossCalculator sender, ProfitLossChangedEventArgs args)
        { 
            OnPLUpdateNeededHandler threadSafeHandler = PLUpdateNeeded_handlers;
            if (threadSafeHandler != null)
            {
                // In this branch the whole multicast delegate is invoked in one call. The first
                // handler that throws stops the remaining ones, and its exception reaches the
                // caller unchanged.
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    threadSafeHandler(sender, args);
                }
                else
                {
                    // Each subscriber is called on its own here, so a failing handler does not
                    // keep later ones from running. Its exception is swallowed unless
                    // ShouldRethrowException says otherwise. In that case it is logged and
                    // rethrown with `throw;`, which keeps the original stack trace and skips the
                    // remaining handlers.
                    Delegate[] delegates = threadSafeHandler.GetInvocationList();
                    for (int i = 0; i < delegates.Length; i++)
                    {
                        OnPLUpdateNeededHandler handler = (OnPLUpdateNeededHandler)delegates[i];
                        try
                        {
                            handler(sender, args);
                        }
                        catch (System.Exception ex)
                        {
                            if (ExceptionManager.ShouldRethrowException(null, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Raises PLUpdateNeeded with this calculator as both the sender and the subject of the
        /// event args.
        /// </summary>
        protected internal void OnPLUpdateNeeded()
        {
            raise_PLUpdateNeeded(this, new ProfitLossChangedEventArgs(this));
        }

        
        /// <summary>
        /// Clears all calculated profit/loss values.
        /// </summary>
        public unsafe void Clear()
        {
            // Goes through the accessor, so calling Clear after disposal throws
            // ObjectDisposedException instead of using a null native pointer.
            PLCalculator* calculator = this.calculator;

            calculator->clear();
        }

        /// <summary>
        /// Returns true if profit loss calculation is needed.
        /// </summary>
        public unsafe bool IsProfitLossRecalculationNeeded 
        { 
            get {
                PLCalculator* calculator = this.calculator;

                // Asks the native calculator about the realized/total profit-loss field set only.
                // The open profit-loss set is checked by the next property.
                return calculator->isRecalculationNeeded(PLCalculator.InterestedFields.PROFIT_LOSS_INTERESTED_FIELDS);
            }
        }

        /// <summary>
        /// Returns true if open profit loss calculation is needed.
        /// </summary>
        public unsafe bool IsOpenProfitLossRecalculationNeeded 
        { 
            get
            {
                PLCalculator* calculator = this.calculator;

                return calculator->isRecalculationNeeded(PLCalculator.InterestedFields.OPEN_PROFIT_LOSS_INTERESTED_FIELDS);
            }
        }

        /// <summary>
        /// Returns true if any profit loss calculation is needed.
        /// </summary>
        public unsafe bool IsAnyRecalculationNeeded
        {
            get 
            { 
                PLCalculator* calculator = this.calculator;
                     
                // Returns as soon as the first field set reports a need, so the second query runs
                // only when the first says false.
                if (calculator->isRecalculationNeeded(PLCalculator.InterestedFields.PROFIT_LOSS_INTERESTED_FIELDS))
                {
                    return true;
                }

                // Reading the accessor again repeats the disposed check before the second native
                // call.
                calculator = this.calculator;
                if (calculator->isRecalculationNeeded(PLCalculator.InterestedFields.OPEN_PROFIT_LOSS_INTERESTED_FIELDS))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the number of lots in the position.
        /// </summary>
        public unsafe int Lots
        {
            get 
            { 
                PLCalculator* calculator = this.calculator;
                     
                return calculator->getLots();
            }
        }

        public InstrumentKey InstrumentKey
        {
            get { return m_instrumentKey; }
        }

        /// <summary>
        /// Throws ArgumentException when the fill's key differs from this calculator's key, using
        /// InstrumentKey's != operator.
        /// </summary>
        private void checkFillInstrumentKey(Fill fill)
        {
            InstrumentKey key = m_instrumentKey;
            if (fill.InstrumentKey != key)
            {
                throw new ArgumentException("Fill's InstrumentKey does not match calculator's InstrumnetKey");
            }
        }

        /// <summary>
        /// Single gate to the native object. The field is read once into a local, so the null check
        /// and the returned pointer are the same value.
        /// </summary>
        private unsafe OrderFeedHandling.PLCalculator* calculator
        {
            get
            {
                OrderFeedHandling.PLCalculator* pCalc = m_pCalc;

                if (null == pCalc)
                {
                    throw new ObjectDisposedException("Object has been disposed");
                }

                return pCalc;
            }
        }

        #region Proper Dispose() functionality
        /// <summary>
        /// Both branches end in ReleaseResources. Only the user-code branch goes through
        /// InternalDispose, which is where user-only cleanup belongs.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]        
        protected virtual void Dispose(bool callFromUserCode)
        {
            // This method is called through Dispose() or the finalizer.
            // DONT call it from other methods in this class.
            // Always call Dispose() or rely on the finalizer to call this method.

            if (callFromUserCode)
            {
                // Call from user code through Dispose() method.
                InternalDispose();
            }
            else
            {
                // Called from class finalizer.
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            // SuppressFinalize comes after Dispose(true): if releasing throws, the object stays
            // registered for finalization and gets another chance to release.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    [SuppressMessage("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers")]
    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="The object is disposed in Dispose(bool) function")]
    internal partial class ProfitLossAccumulator : IDisposable
    {
        #region Private data members

        // AccumulatePNL accumulates profit loss values over the
        // calculators, one calculator per instrument.

        /// <summary>
        /// Calculators keyed by instrument.
        /// </summary>
        private System.Collections.Generic.Dictionary<InstrumentKey, ProfitLossCalculator> m_plCalculators;
        /// <summary>
        /// This mode and the calculation type below are copied into each new calculator and pushed
        /// to all existing ones by their setters, so every calculator shares the same settings.
        /// </summary>
        private OpenProfitLossMode m_openProfitLossMode;
        private ProfitLossCalculationType m_calculationType;
        /// <summary>
        /// Starts as Currency.PrimaryCurrency. Nothing in this class assigns it again; it is only
        /// read by DisplayCurrency.
        /// </summary>
        private Currency m_displayCurrency = Currency.PrimaryCurrency;

        /// <summary>
        /// Dispatcher.Current at construction time. The recalculation timer is created on it.
        /// </summary>
        private Dispatcher m_dispatcher;

        // For recalculating profit loss
        // DispatchTimer delays in case mutli-threads call the calculation
        // in case the delay offload the computation for
        // target thread itself.
        private static TimeSpan m_timerDelay = TimeSpan.FromMilliseconds(50);
        /// <summary>
        /// Guards m_plCalculators and the two settings pushed to calculators. Every dictionary read
        /// or write in this class takes this lock.
        /// </summary>
        private readonly object m_plCalculatorsLock;
        /// <summary>
        /// One-shot coalescing timer: started by OnPLUpdateNeeded and stopped by its own tick
        /// handler.
        /// </summary>
        private DispatcherTimer m_dispatchTimer;
        private EventHandler m_timerEventhandler;
        private IProfitLoss m_observer;

        // Let the observer indicate which profit loss value they support
        // such that we don't need to pass null to indicate unsupported value type
        // Unsupported values read as ProfitLossValue.InvalidValue
        private bool m_supportsAsQuantityTimesPrice;
        /// <summary>
        /// These four flags, with the one above, are read from the observer once in the
        /// constructor. Later changes on the observer side are not picked up.
        /// </summary>
        private bool m_supportsAsPrimaryCurrency;
        private bool m_supportsAsNativeCurrency;
        private bool m_supportsAsTicks;

        #endregion

        #region Constructors
        /// <summary>
        /// The observer is called right away for its supported formats, so it must not be null. The
        /// timer is created and wired here but not started; the first PLUpdateNeeded starts it.
        /// </summary>
        public ProfitLossAccumulator(IProfitLoss observer)
        {
            m_plCalculatorsLock = new object();
            m_observer = observer;
            m_dispatcher = Dispatcher.Current;

            m_plCalculators = new Dictionary<InstrumentKey, ProfitLossCalculator>();

            m_timerEventhandler = new EventHandler(onTimerHandler);
            m_dispatchTimer = new DispatcherTimer(m_dispatcher);
            m_dispatchTimer.Interval = m_timerDelay;
            m_dispatchTimer.Tick += m_timerEventhandler;

            m_supportsAsQuantityTimesPrice = m_observer.SupportAsQtyTimePrice();
            m_supportsAsPrimaryCurrency = m_observer.SupportAsPrimary();
            m_supportsAsNativeCurrency = m_observer.SupportAsNative();
            m_supportsAsTicks = m_observer.SupportAsTicks();
        }
        #endregion

        #region Accumulator API
        /// <summary>
        /// Adds fills of one instrument to the calculator of that instrument.
        /// </summary>
        /// <param name="fills"></param>
        public void Add(IEnumerable<Fill> fills)
        {
            // First() throws InvalidOperationException on an empty sequence. It runs before the
            // lock, so nothing is created in that case. Only the first fill picks the calculator,
            // and the whole sequence goes to it, so callers must pass fills of a single
            // instrument.
            Fill first = fills.First<Fill>();
            ProfitLossCalculator pCalc = null;

            // Thread safety
            lock (m_plCalculatorsLock)
            {
                InstrumentKey key = first.InstrumentDetails.Key;
                // If we found the instrument's calculator, then just bundled it and add the fill in.
                if (!m_plCalculators.TryGetValue(key, out pCalc))
                {
                    // Otherwise, we need to create a new one and attach the fills in as a whole
                    InstrumentDetails def = first.InstrumentDetails;
                    // The calculator is created on the calling thread, so it binds to that
                    // thread's Dispatcher.Current. Settings are copied before it is stored and
                    // subscribed.
                    pCalc = new ProfitLossCalculator(def);
                    pCalc.OpenProfitLossMode = m_openProfitLossMode;
                    pCalc.CalculationType = m_calculationType;
                    
                    InstrumentKey instrumentKey = def.Key;                  
                    m_plCalculators.Add(instrumentKey, pCalc);
                    // Subscribing here is what lets this calculator's later changes start the
                    // accumulator's timer.
                    pCalc.PLUpdateNeeded += OnPLUpdateNeeded;
                }
                // Fills are added while the lock is held, so a total being summed on another
                // thread never sees a half-added batch.
                pCalc.Add(fills);
            }
        }

        public void Add(Fill fill)
        {
            ProfitLossCalculator pCalc = null;
            // Thread safety
            lock (m_plCalculatorsLock)
            {
                // Unlike the batch overload, the lookup key comes from fill.InstrumentKey rather
                // than InstrumentDetails.Key.
                InstrumentKey key = fill.InstrumentKey;
                // If we found the instrument's calculator, then just bundled it and add the fill in.
                if (!m_plCalculators.TryGetValue(key, out pCalc))
                {
                    // Otherwise, we need to create a new one and attach the fills in as a whole
                    InstrumentDetails def = fill.InstrumentDetails;
                    pCalc = new ProfitLossCalculator(def);
                    pCalc.OpenProfitLossMode = m_openProfitLossMode;
                    pCalc.CalculationType = m_calculationType;
                    
                    InstrumentKey instrumentKey = def.Key;
                    m_plCalculators.Add(instrumentKey, pCalc);
                    pCalc.PLUpdateNeeded += OnPLUpdateNeeded;
                }
                pCalc.Add(fill);
            }
        }

        /// <summary>
        /// An unknown key returns quietly with no notification. For a known key, the entry is
        /// dropped and the observer is told synchronously while the lock is still held. Monitor
        /// locks are re-entrant, so an observer that reads the totals on this same thread does not
        /// deadlock; other threads wait.
        /// </summary>
        public void Remove(InstrumentKey instrumentKey)
        {
            // Thread safety
            lock (m_plCalculatorsLock)
            {
                ProfitLossCalculator pCalc = null;
                if (!m_plCalculators.TryGetValue(instrumentKey, out pCalc))
                {
                    return;
                }
                m_plCalculators.Remove(instrumentKey);
                
                m_observer.ProfitLossChanged();
            }
        }

        /// <summary>
        /// Fills of an instrument without a calculator are ignored. Any later notification depends
        /// on the calculator raising PLUpdateNeeded.
        /// </summary>
        public void Remove(Fill fill)
        {
            // Thread safety
            lock (m_plCalculatorsLock)
            {
                InstrumentKey key = fill.InstrumentKey;
                ProfitLossCalculator pCalc = null;
                if (!m_plCalculators.TryGetValue(key, out pCalc))
                {
                    return;
                }
                pCalc.Remove(fill);
            }
        }

        /// <summary>
        /// Only the new fill's key is looked up. If that instrument has no calculator, the update
        /// is dropped and no calculator is created.
        /// </summary>
        public void Update(Fill newFill, Fill oldFill)
        {
            // Thread safety
            lock (m_plCalculatorsLock)
            {
                InstrumentKey key = newFill.InstrumentKey;
                ProfitLossCalculator pCalc = null;
                if (!m_plCalculators.TryGetValue(key, out pCalc))
                {
                    return;
                }
                pCalc.Update(newFill, oldFill);
            }
        }


        /// <summary>
        /// Each read takes the lock and rebuilds a fresh sum. Reading this and RealizedProfitLoss
        /// one after the other can therefore see different sets of fills.
        /// </summary>
        public ProfitLossValue ProfitLoss
        {
            get { return AccumulatePNL();}
        }

        public ProfitLossValue RealizedProfitLoss
        {
            get { return AccumulateRealizedPNL();}
        }

        public ProfitLossValue OpenProfitLoss
        {
            get { return AccumulateOpenPNL();}
        }

        public OpenProfitLossMode OpenProfitLossMode
        {
            get { return m_openProfitLossMode; }
            // The value is pushed to every calculator and stored under the lock. An Add that runs
            // concurrently either sees the old value and is then updated by this loop, or sees the
            // new one.
            set {
                lock (m_plCalculatorsLock)
                {
                    foreach (var calc in m_plCalculators.Values)
                    {
                        calc.OpenProfitLossMode = value;
                    }
                    m_openProfitLossMode = value;
                }
            }
        }
        
        public ProfitLossCalculationType CalculationType
        {
            get { return m_calculationType; }
            set
            {
                lock (m_plCalculatorsLock)
                {
                    foreach(var calc in m_plCalculators.Values)
                    {
                        calc.CalculationType = value;
                    }
                    m_calculationType = value;
                }
            }
        }
        
        public Currency DisplayCurrency
        {
            get { return m_displayCurrency; }
        }

        /// <summary>
        /// Sums five statistics over all calculators, skipping any field equal to InvalidValue. For
        /// example, BuyPosition 3 and InvalidValue give 3. With no calculators, a freshly
        /// constructed ProfitLossStatistics is returned.
        /// </summary>
        public ProfitLossStatistics ProfitLossStats
        {
            get
            {
                ProfitLossStatistics profitLossStats = new ProfitLossStatistics();

                lock (m_plCalculatorsLock)
                {
                    foreach (var calc in m_plCalculators.Values)
                    {
                        ProfitLossStatistics stats = calc.ProfitLossStats;

                        int buyPosition = stats.BuyPosition;
                        if (buyPosition != ProfitLossValue.InvalidValue)
                        {
                            profitLossStats.BuyPosition += buyPosition;
                        }

                        int sellPosition = stats.SellPosition;
                        if (sellPosition != ProfitLossValue.InvalidValue)
                        {
                            profitLossStats.SellPosition += sellPosition;
                        }

                        double totalBuyPrice = stats.TotalBuyPrice;
                        if (totalBuyPrice != ProfitLossValue.InvalidValue)
                        {
                            profitLossStats.TotalBuyPrice += totalBuyPrice;
                        }

                        double totalSellPrice = stats.TotalSellPrice;
                        if (totalSellPrice != ProfitLossValue.InvalidValue)
                        {
                            profitLossStats.TotalSellPrice += totalSellPrice;
                        }

                        int fillCount = stats.FillCount;
                        if (fillCount != ProfitLossValue.InvalidValue)
                        {
                            profitLossStats.FillCount += fillCount;
                        }
                    }
                }
                return profitLossStats;
            }
        }
        #endregion

        #region Private Methods
        
        /// <summary>
        /// This is the function that passed to ProfitLossCalculators as their callback
        /// </summary>
        /// <param name="calculator"></param>
        /// <param name="e"></param>
        private void OnPLUpdateNeeded(ProfitLossCalculator calculator, ProfitLossChangedEventArgs e)
        {
            // Starts the timer only if it is not already running, so later updates do not push the
            // deadline back. Updates at 0, 20 and 40 ms give a single tick about 50 ms after the
            // first one.
            if(!m_dispatchTimer.IsEnabled)
	        {
	           m_dispatchTimer.Start();
	        }
        }

        // Only gets invoked when it's elapsed and the timer is enabled. That is disabled when it's stopped
        private void onTimerHandler(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot. An update raised while the observer runs
            // will start it again.
            m_dispatchTimer.Stop();
            // If no calculator reports a pending recalculation, the tick ends without telling the
            // observer.
            if (IsAnyRecalculationNeeded())
            {
                m_observer.ProfitLossChanged();
            }
        }
        
        /// <summary>
        /// Each supported format adds every calculator's value to the running field, and values
        /// equal to InvalidValue are skipped. If the fresh value starts at zero, calculators
        /// reporting 120, -45 and InvalidValue give 75. Unsupported formats are never added, so
        /// they keep the fresh object's initial value.
        /// </summary>
        private ProfitLossValue AccumulatePNL()
        {
            var pnl = new ProfitLossValue();
            pnl.SupportsAsQuantityTimesPrice = m_supportsAsQuantityTimesPrice;
            pnl.SupportsAsPrimaryCurrency = m_supportsAsPrimaryCurrency;
            pnl.SupportsAsNativeCurrency = m_supportsAsNativeCurrency;
            pnl.SupportsAsTicks = m_supportsAsTicks;
            lock (m_plCalculatorsLock)
            {
                foreach (var calc in m_plCalculators.Values)
                {
                    var profitLoss = calc.ProfitLoss;

                    if (m_supportsAsPrimaryCurrency
                    && profitLoss.AsPrimaryCurrency != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsPrimaryCurrency = profitLoss.AsPrimaryCurrency + pnl.AsPrimaryCurrency;
                    }
                    if (m_supportsAsNativeCurrency
                    && profitLoss.AsNativeCurrency != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsNativeCurrency = profitLoss.AsNativeCurrency + pnl.AsNativeCurrency;
                    } 
                    if (m_supportsAsQuantityTimesPrice
                    && profitLoss.AsQuantityTimesPrice != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsQuantityTimesPrice = profitLoss.AsQuantityTimesPrice + pnl.AsQuantityTimesPrice;
                    }
                    if (m_supportsAsTicks
                    && profitLoss.AsTicks != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsTicks = profitLoss.AsTicks + pnl.AsTicks;
                    }
                }
            }
            return pnl;
        }

        /// <summary>
        /// Same summing rules as AccumulatePNL but over OpenProfitLoss. A change to those rules has
        /// to be made in all three accumulate methods.
        /// </summary>
        private ProfitLossValue AccumulateOpenPNL()
        {
            var pnl = new ProfitLossValue();
            pnl.SupportsAsQuantityTimesPrice = m_supportsAsQuantityTimesPrice;
            pnl.SupportsAsPrimaryCurrency = m_supportsAsPrimaryCurrency;
            pnl.SupportsAsNativeCurrency = m_supportsAsNativeCurrency;
            pnl.SupportsAsTicks = m_supportsAsTicks;
            lock (m_plCalculatorsLock)
            {
                foreach (var calc in m_plCalculators.Values)
                {
                    var profitLoss = calc.OpenProfitLoss;

                    if (m_supportsAsPrimaryCurrency
                    && profitLoss.AsPrimaryCurrency != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsPrimaryCurrency = profitLoss.AsPrimaryCurrency + pnl.AsPrimaryCurrency;
                    }
                    if (m_supportsAsNativeCurrency
                    && profitLoss.AsNativeCurrency != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsNativeCurrency = profitLoss.AsNativeCurrency + pnl.AsNativeCurrency;
                    } 
                    if (m_supportsAsQuantityTimesPrice
                    && profitLoss.AsQuantityTimesPrice != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsQuantityTimesPrice = profitLoss.AsQuantityTimesPrice + pnl.AsQuantityTimesPrice;
                    }
                    if (m_supportsAsTicks
                    && profitLoss.AsTicks != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsTicks = profitLoss.AsTicks + pnl.AsTicks;
                    }
                }
            }
            return pnl;
        }

        /// <summary>
        /// Same summing rules again, this time over RealizedProfitLoss.
        /// </summary>
        private ProfitLossValue AccumulateRealizedPNL()
        {
            var pnl = new ProfitLossValue();
            pnl.SupportsAsQuantityTimesPrice = m_supportsAsQuantityTimesPrice;
            pnl.SupportsAsPrimaryCurrency = m_supportsAsPrimaryCurrency;
            pnl.SupportsAsNativeCurrency = m_supportsAsNativeCurrency;
            pnl.SupportsAsTicks = m_supportsAsTicks;
            lock (m_plCalculatorsLock)
            {
                foreach (var calc in m_plCalculators.Values)
                {
                    var profitLoss = calc.RealizedProfitLoss;

                    if (m_supportsAsPrimaryCurrency
                    && profitLoss.AsPrimaryCurrency != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsPrimaryCurrency = profitLoss.AsPrimaryCurrency + pnl.AsPrimaryCurrency;
                    }
                    if (m_supportsAsNativeCurrency
                    && profitLoss.AsNativeCurrency != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsNativeCurrency = profitLoss.AsNativeCurrency + pnl.AsNativeCurrency;
                    } 
                    if (m_supportsAsQuantityTimesPrice
                    && profitLoss.AsQuantityTimesPrice != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsQuantityTimesPrice = profitLoss.AsQuantityTimesPrice + pnl.AsQuantityTimesPrice;
                    }
                    if (m_supportsAsTicks
                    && profitLoss.AsTicks != ProfitLossValue.InvalidValue)
                    {
                        pnl.AsTicks = profitLoss.AsTicks + pnl.AsTicks;
                    }
                }
            }
            return pnl;
        }
        
        /// <summary>
        /// Returns at the first calculator that needs recalculation. An empty dictionary gives
        /// false, so a tick with no calculators sends no notification.
        /// </summary>
        private bool IsAnyRecalculationNeeded()
        {
            lock (m_plCalculatorsLock)
            {
                foreach (var calc in m_plCalculators.Values)
                {
                    if (calc.IsAnyRecalculationNeeded)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Proper Dispose() functionality

        /// <summary>
        /// Both paths call ReleaseResources. The dictionary's calculators are not touched here.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]        
        protected virtual void Dispose(bool callFromUserCode)
        {
            // This method is called through Dispose() or the finalizer.
            // DONT call it from other methods in this class.
            // Always call Dispose() or rely on the finalizer to call this method.

            if (callFromUserCode)
            {
                // Call from user code through Dispose() method.
                ReleaseResources();
            }
            else
            {
                // Called from class finalizer.
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) runs first, so a throw during release leaves the object registered for
            // finalization.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
