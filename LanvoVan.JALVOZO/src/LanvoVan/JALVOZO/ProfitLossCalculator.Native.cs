/*
 * Keeps one instrument's fills in a native P&L calculator and reads its figures back.
 * CreatePLCalculator binds the native calculator to the instrument's native series id and
 * remembers the instrument key. Add and Remove check each fill's instrument key, pass the fill's
 * native form to the calculator, then raise the update-needed notification. The figures are read
 * straight from the native calculator on every get. ProfitLossAccumulator keeps its calculators in
 * a dictionary guarded by m_plCalculatorsLock, and its release path clears them before stopping
 * its dispatch timer.
 */
using System;
using System.Collections.Generic;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The calculator of one instrument keeps its fills in the core's P&amp;L calculator and reads
    /// the figures back from it.
    /// </summary>
    internal partial class ProfitLossCalculator
    {
        /// <summary>
        /// The accessors forward to the PLUpdateNeeded_handlers delegate;
        /// ProfitLossAccumulator.Clear unhooks its handler through here before it disposes the
        /// calculator.
        /// </summary>
        internal event OnPLUpdateNeededHandler PLUpdateNeeded
        {
            add { PLUpdateNeeded_handlers += value; }
            remove { PLUpdateNeeded_handlers -= value; }
        }

        private unsafe void CreatePLCalculator(InstrumentDetails instrumentDetails, Dispatcher dispatcher)
        {
            m_instrumentKey = instrumentDetails.Key;
            m_pCalc = NativeModule.CreatePLCalculator(instrumentDetails.GetNativeSeriesID());
        }

        private unsafe void ReleaseResources()
        {
            // The pointer is copied and the field nulled before the delete, so m_pCalc never holds
            // a deleted calculator, and a second call finds null and deletes nothing.
            OrderFeedHandling.PLCalculator* pCalc = m_pCalc;
            m_pCalc = null;
            if (pCalc != null)
                NativeModule.DeletePLCalculator(pCalc);
        }

        public unsafe void Add(Fill fill)
        {
            checkFillInstrumentKey(fill);
            calculator->addFill(Internal.FillFactory.GetNativeFill(fill));
            // Keeps the managed fill reachable until the native call that used its native form has
            // returned.
            GC.KeepAlive(fill);
            OnPLUpdateNeeded();
        }

        public void Add(IEnumerable<Fill> fills)
        {
            foreach (Fill fill in fills)
                Add(fill);
        }

        public unsafe void Remove(Fill fill)
        {
            checkFillInstrumentKey(fill);
            calculator->removeFill(Internal.FillFactory.GetNativeFill(fill));
            GC.KeepAlive(fill);
            OnPLUpdateNeeded();
        }

        /// <summary>
        /// The old fill leaves the totals before the new one enters them, and each step raises its
        /// own notification, so one update raises two.
        /// </summary>
        public void Update(Fill newFill, Fill oldFill)
        {
            Remove(oldFill);
            Add(newFill);
        }

        public unsafe OpenProfitLossMode OpenProfitLossMode
        {
            get { return (OpenProfitLossMode)calculator->getOpenProfitLossMode(); }
            set { calculator->setOpenProfitLossMode((int)value); }
        }

        public unsafe ProfitLossCalculationType CalculationType
        {
            get { return (ProfitLossCalculationType)calculator->getCalculationType(); }
            set { calculator->setCalculationType((int)value); }
        }

        /// <summary>
        /// Kind 0 is the total, 1 the realized and 2 the open profit and loss, as GetValue reads
        /// them.
        /// </summary>
        public ProfitLossValue ProfitLoss => GetValue(0);

        public ProfitLossValue RealizedProfitLoss => GetValue(1);

        public ProfitLossValue OpenProfitLoss => GetValue(2);

        /// <summary>
        /// One kind of profit and loss (0 total, 1 realized, 2 open) in each of its units.
        /// </summary>
        private unsafe ProfitLossValue GetValue(int kind)
        {
            // Read once so all four units come from the same calculator pointer.
            OrderFeedHandling.PLCalculator* pCalc = calculator;
            ProfitLossValue value = new ProfitLossValue();
            value.SupportsAsQuantityTimesPrice = true;
            value.SupportsAsPrimaryCurrency = true;
            value.SupportsAsNativeCurrency = true;
            value.SupportsAsTicks = true;
            // The second argument picks the unit: 0 quantity times price, 1 primary currency, 2
            // native currency, 3 ticks.
            value.AsQuantityTimesPrice = pCalc->getProfitLoss(kind, 0);
            value.AsPrimaryCurrency = pCalc->getProfitLoss(kind, 1);
            value.AsNativeCurrency = pCalc->getProfitLoss(kind, 2);
            value.AsTicks = pCalc->getProfitLoss(kind, 3);
            return value;
        }

        public unsafe ProfitLossStatistics ProfitLossStats
        {
            get
            {
                OrderFeedHandling.PLCalculator* pCalc = calculator;
                ProfitLossStatistics stats = new ProfitLossStatistics();
                stats.BuyPosition = pCalc->getBuyPosition();
                stats.SellPosition = pCalc->getSellPosition();
                stats.TotalBuyPrice = pCalc->getTotalBuyPrice();
                stats.TotalSellPrice = pCalc->getTotalSellPrice();
                stats.FillCount = pCalc->getFillCount();
                return stats;
            }
        }
    }

    internal partial class ProfitLossAccumulator
    {
        public void Clear()
        {
            lock (m_plCalculatorsLock)
            {
                foreach (ProfitLossCalculator calc in m_plCalculators.Values)
                {
                    // The handler is removed before Dispose, so the calculator being disposed no
                    // longer calls back into the accumulator; this happens under the lock for
                    // every calculator before the dictionary is emptied.
                    calc.PLUpdateNeeded -= OnPLUpdateNeeded;
                    calc.Dispose();
                }
                m_plCalculators.Clear();
            }
        }

        private void ReleaseResources()
        {
            Clear();
            // The timer is unhooked, stopped and nulled at most once; a later call finds null and
            // only clears.
            if (m_dispatchTimer != null)
            {
                m_dispatchTimer.Tick -= m_timerEventhandler;
                m_dispatchTimer.Stop();
                m_dispatchTimer = null;
            }
        }
    }

    /// <summary>
    /// Tells the accumulator that a calculator's figures have to be read again.
    /// </summary>
    internal class ProfitLossChangedEventArgs : EventArgs
    {
        internal ProfitLossChangedEventArgs(ProfitLossCalculator calculator)
        {
        }
    }
}
