using System;
using System.Collections.Generic;
using System.Linq;
using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO.Tradebook
{
    /// <summary>
    /// Trade subscription for an automated spread instrument and the orders and fills of its legs.
    /// </summary>
    public class ASInstrumentTradeSubscription : InstrumentTradeSubscription
    {
        #region Public Events
        /// <summary>
        /// Raised when the tradable status of the automated spread instrument changes.
        /// </summary>
        public event EventHandler<TradableStatusChangedEventArgs> TradableStatusChanged;

        /// <summary>
        /// Raised when the connection data of the automated spread instrument changes.
        /// </summary>
        public event EventHandler<ConnectionDataChangedEventArgs> ConnectionDataChanged;
        #endregion

        /// <summary>
        /// Created only while profit and loss is enabled and set back to null when it is turned
        /// off, so every reader must handle null.
        /// </summary>
        ProfitLossCalculator m_syntheticInstrumentProfitLoss;

        /// <summary>
        /// legs key lookup table. Key is the InstrumentKey of each leg in the AutospreaderInstrument.SpreadDetails
        /// </summary>
        Dictionary<InstrumentKey, bool> m_legInstrumentKeys = new Dictionary<InstrumentKey, bool>();

        #region Constructor
        /// <summary>
        /// AS instrument trade subscription constructor
        /// </summary>
        /// <param name="session"> JALVOZO session </param>
        /// <param name="dispatcher"> dispatcher object </param>
        /// <param name="instrument"> automated spread instrument </param>
        public ASInstrumentTradeSubscription( Session session, Dispatcher dispatcher, AutospreaderInstrument instrument )
            : base( session, dispatcher, (Instrument)instrument, false, false, false, true )
        {
            // Runs after the base constructor has set the instrument, because Initialize reads it
            // through the base field.
            Initialize();            
        }

        /// <summary>
        /// AS instrument trade subscription constructor
        /// </summary>
        /// <param name="session"> JALVOZO session </param>
        /// <param name="dispatcher"> dispatcher object </param>
        /// <param name="instrument"> automated spread instrument </param>
        /// <param name="enablePNLCalculation"> Flag to enable or disable the ProfitLoss calculation </param>
        /// <param name="ownOrdersOnly">True if we need trade market data only on our orders.
        /// Specifying false will significantly increase message throughput.</param>
        /// <param name="enableTrackTrades">Enable track trades</param>
        /// <param name="includePositionReserve">True if position reserve is to be calculated by this position handler, false otherwise.</param>
        public ASInstrumentTradeSubscription( Session session,
                                            Dispatcher dispatcher,
                                            AutospreaderInstrument instrument,
                                            bool enablePNLCalculation,
                                            bool ownOrdersOnly,
                                            bool enableTrackTrades,
                                            bool includePositionReserve )
            : base( session, dispatcher, (Instrument)instrument, enablePNLCalculation, ownOrdersOnly, enableTrackTrades, includePositionReserve )
        {
            Initialize();
        }

        #endregion


        #region Public/Internal Methods
        /// <summary>
        /// Releases the profit/loss calculator and the base resources.
        /// </summary>
        /// <param name="dispose"></param>
        protected override void Dispose( bool dispose )
        {
            // The calculator is released only on an explicit dispose; the finalizer path leaves it
            // and the base untouched.
            if( dispose )
            {
                if( m_syntheticInstrumentProfitLoss != null )
                {
                    m_syntheticInstrumentProfitLoss.Dispose();
                }

                // The base is disposed after the calculator, so the calculator is gone before the
                // subscription's own resources go.
                base.Dispose( dispose );
            }
        }
        #endregion

        #region Initialization/Validity checking

        /// <summary>
        /// Validates the instrument, starts the order feed and builds the leg lookup table.
        /// </summary>
        void Initialize()
        {
            // The key check runs before the cast below, so a non-spread instrument fails with an
            // ArgumentException rather than an InvalidCastException.
            InstrumentKey instrumentKey = m_instrument.Key;
            if( !instrumentKey.IsAutospreaderSpread() )
            {
                throw new ArgumentException( "Invalid instrument argument. instrument is not of type AutospreaderInstrument" );
            }

            AutospreaderInstrument autospreaderInstrument = ( AutospreaderInstrument )m_instrument;
            // The leg table is built from SpreadDetails, so a spread without details is rejected
            // here and not later inside the filters.
            if( autospreaderInstrument.SpreadDetails == null )
            {
                throw new ArgumentException( "Invalid instrument argument. Insturment.SpreadDetails not found" );
            }
            
            // The order feed starts before any handler is attached, so synthetic and leg orders
            // can reach the filters once the subscription starts.
            Session.m_api.StartOrderFeed();

            foreach (SpreadLegDetails legDetails in autospreaderInstrument.SpreadDetails.Legs)
            {
                // The indexer is used rather than Add, so two legs on the same instrument collapse
                // into one entry and do not throw.
                m_legInstrumentKeys[legDetails.InstrumentKey] = true;
            }

            if (EnablePNL)
            {
                // Uses the spread's own instrument details, so profit and loss is priced in spread
                // terms and not per leg.
                m_syntheticInstrumentProfitLoss = new ProfitLossCalculator(m_instrument.InstrumentDetails);
            }
        }

        /// <summary>
        /// only allow trade subscription filter or a filter that derived 
        /// from TradeSubscriptionInstrumentFilter
        /// </summary>
        /// <param name="filter"> filter object to validate against </param>
        private bool ValidFilter( TradeSubscriptionFilter filter )
        {
            // A null filter is reported as invalid and not as an exception.
            if( filter == null )
            {
                return false;
            }
            
            if( filter is TradeSubscriptionInstrumentFilter )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Start the AS instrument trade subscription class
        /// </summary>
        protected override void StartImpl()
        {
            // Hook up to the automated spread instrument event handlers
            ((AutospreaderInstrument)m_instrument).TradableStatusChanged += TradableStatusChangedHandler;
            ((AutospreaderInstrument)m_instrument).ConnectionDataChanged += ConnectionDataChangedHandler;
            	
            // Handlers are attached before the base starts, so a status change raised during the
            // base start still reaches listeners.
            base.StartImpl();
        }

        /// <summary>
        /// Stop the AS instrument trade subscription class
        /// </summary>
        protected override void StopImpl()
        {
            // Guarded because StopImpl may run when the instrument is gone; the base stop runs
            // either way.
            if( m_instrument != null )
            {
                ((AutospreaderInstrument)m_instrument).TradableStatusChanged -= TradableStatusChangedHandler;
                ((AutospreaderInstrument)m_instrument).ConnectionDataChanged -= ConnectionDataChangedHandler;
            }

            // Runs after unhooking, so no spread event is relayed while the base is stopping.
            base.StopImpl();
        }
        #endregion

        #region Support methods
        /// <summary>
        /// can be used as primary filter
        /// </summary>
        internal override bool SupportAsPrimary()
        {
            // This subscription produces data only as a primary filter; the other filter kinds
            // below produce none.
            return true;
        }

        /// <summary>
        /// setting this filter to native would not 
        /// produce any data
        /// </summary>
        internal override bool SupportAsNative()
        {
            return false;
        }

        /// <summary>
        /// setting this filter to qtytimeprice 
        /// would not produce any data
        /// </summary>
        internal override bool SupportAsQtyTimePrice()
        {
            return false;
        }

        /// <summary>
        /// setting the ticks filter would not have any effect on 
        /// the data being produced
        /// </summary>
        internal override bool SupportAsTicks()
        {
            // setting this filter to ticks would not produce any data
            return false;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles calling any listeners that are listening on the TradableStatusChanged event
        /// </summary>
        /// <param name="sender">Sender of the event to be handled</param>
        /// <param name="e">Event args</param>
        private void TradableStatusChangedHandler( object sender, TradableStatusChangedEventArgs e )
        {
            // Sender is rewritten to this subscription, and the event is fired through the session
            // dispatcher and not on the instrument's thread.
            EventHelper.Fire<TradableStatusChangedEventArgs>( Session, Dispatcher, TradableStatusChanged, this, e );
        }

        /// <summary>
        /// Handles calling any listeners that are listening on the ConnectionDataChanged event
        /// </summary>
        /// <param name="sender">Sender of the event to be handled</param>
        /// <param name="e">Event args</param>
        private void ConnectionDataChangedHandler( object sender, ConnectionDataChangedEventArgs e )
        {
            // Like the tradable status relay, listeners see this subscription as the sender.
            EventHelper.Fire<ConnectionDataChangedEventArgs>( Session, Dispatcher, ConnectionDataChanged, this, e );
        }
        #endregion

        #region Deprecated methods
        /// <summary>
        /// Checks the tradable state of the instrument on the given order feed.
        /// </summary>
        /// <param name="orderFeed"></param>
        private void IsTradable( OrderFeed orderFeed )
        {
            AutospreaderInstrument asInstrument = ( AutospreaderInstrument )m_instrument;
            asInstrument.IsTradable( orderFeed );
        }

        /// <summary>
        /// Checks the launched state of the instrument on the given order feed.
        /// </summary>
        /// <param name="orderFeed"></param>
        private void IsLaunched( OrderFeed orderFeed )
        {
            AutospreaderInstrument asInstrument = ( AutospreaderInstrument )m_instrument;
            asInstrument.IsLaunched( orderFeed );
        }
        #endregion

        /// <summary>
        /// An order passes only if it is the spread itself or a leg order that both trades a known
        /// leg instrument and belongs to this spread's series.
        /// </summary>
        internal override bool PassFilterInternal(Order order)
        {
            AutospreaderSyntheticOrder asOrder = order as AutospreaderSyntheticOrder;

            // A synthetic order must match the full spread key; a series match alone is not
            // enough.
            if (asOrder != null)
            {
                // the order is synthetic
                return m_instrument.Key == order.InstrumentKey;
            }

            AutospreaderLegOrder asLegOrder = order as AutospreaderLegOrder;
            // Leg instruments can be shared by several spreads, so the leg key alone does not
            // decide; the spread id must also equal this series key.
            if (asLegOrder != null)
            {
                // the order is a leg order
                if (m_legInstrumentKeys.ContainsKey(asLegOrder.InstrumentKey))
                {
                    // the order is a leg order
                    return m_instrument.Key.SeriesKey == asLegOrder.SpreadId;
                }
                else
                {
                    //The leg isn't a leg of this instrument
                    return false;
                }

            }

            // Order is not a synthetic or leg order
            return false;
        }

        /// <summary>
        /// Mirrors the order filter: synthetic fills match the full key, and leg fills need both a
        /// known leg instrument and a matching spread id.
        /// </summary>
        internal override bool PassFilterInternal(Fill fill)
        {
            if (fill.IsAutospreaderSyntheticFill)
            {
                return m_instrument.Key == fill.InstrumentKey;
            }

            if (fill.IsAutospreaderLegFill)
            {
                if (m_legInstrumentKeys.ContainsKey(fill.InstrumentKey))
                {
                    // the order is a leg order
                    return m_instrument.Key.SeriesKey == fill.SpreadId;
                }
                else
                {
                    //The leg isn't a leg of this instrument
                    return false;
                }
            }

            // Fill is not a synthetic or leg fill
            return false;
        }

        public override ProfitLossStatistics ProfitLossStatistics
        {
            get
            {
                // Throws rather than returning empty statistics, so callers can tell a disabled
                // calculation from a flat position.
                if (!EnablePNL)
                {
                    throw new InvalidOperationException("ProfitLoss calculation not enabled.  To enable ProfitLoss calculation, set EnablePNL property to true.");
                }

                if (m_syntheticInstrumentProfitLoss != null)
                {
                    return m_syntheticInstrumentProfitLoss.ProfitLossStats;
                }

                // Reached only when PNL is enabled but no calculator exists; an empty result is
                // returned in place of null.
                return new ProfitLossStatistics();
            }
        }

        internal override void TradeSubscriptionResetHandler(TradeSubscriptionResetEventArgs e)
        {
            if (m_syntheticInstrumentProfitLoss != null)
            {
                // Cleared before the base reset, so fills replayed by the base are not counted on
                // top of old totals.
                m_syntheticInstrumentProfitLoss.Clear();
            }

            base.TradeSubscriptionResetHandler(e);
        }

        internal override void EnablePNLChanged(bool value)
        {
            // Turning PNL on again clears an existing calculator, so totals restart and are not
            // carried over from before.
            if (value == true)
            {
                if (m_syntheticInstrumentProfitLoss != null)
                {
                    m_syntheticInstrumentProfitLoss.Clear();
                }
                else
                {
                    m_syntheticInstrumentProfitLoss = new ProfitLossCalculator(m_instrument.InstrumentDetails);
                }
            }
            else
            {
                if (m_syntheticInstrumentProfitLoss != null)
                {
                    // Disposed and nulled, so the property getter and the reset handler see that
                    // no calculator exists.
                    m_syntheticInstrumentProfitLoss.Dispose();
                    m_syntheticInstrumentProfitLoss = null;
                }
            }
        }

        /// <summary>
        /// Only synthetic fills feed the spread calculator; leg fills are not added to it.
        /// </summary>
        internal override void AddNetPosition(Fill fill)
        {
            if (fill.IsAutospreaderSyntheticFill)
            {
                m_syntheticInstrumentProfitLoss.Add(fill);
            }
        }

        internal override void AddNetPosition(IEnumerable<Fill> fills)
        {
            foreach (Fill fill in fills)
            {
                if (fill.IsAutospreaderSyntheticFill)
                {
                    m_syntheticInstrumentProfitLoss.Add(fill);
                }
            }
        }


        internal override void RemoveNetPosition(Fill fill)
        {
            if (fill.IsAutospreaderSyntheticFill)
            {
                m_syntheticInstrumentProfitLoss.Remove(fill);
            }
        }

        /// <summary>
        /// The update is decided by the new fill's kind only; the old fill is not checked.
        /// </summary>
        internal override void UpdateNetPosition(Fill newfill, Fill oldFill)
        {
            if (newfill.IsAutospreaderSyntheticFill)
            {
                m_syntheticInstrumentProfitLoss.Update(newfill, oldFill);
            }
        }

        /// <summary>
        /// True for leg fills and false for every other kind, including synthetic fills.
        /// </summary>
        internal override bool AddFillToProfitLossCalculation(Fill fill)
        {
            if (fill.IsAutospreaderLegFill)
            {
                return true;
            }
            return false;
        }
    }
}
