/*
 * Represents one instrument lookup, made either by InstrumentKey or by a product key plus an
 * instrument name, and reports its outcome through the Update event. The key-based constructors
 * first ask the session's market catalog; if that yields an instrument, StartImpl posts a final
 * notification to the dispatcher and never contacts the manager. Otherwise StartImpl hands the
 * subscription to the session's InstrumentLookupSubscriptionManager, and results come back through
 * FindContractNotify. FindContractNotify wraps the shared instrument, stores it with the error,
 * and calls the private findContractNotify. That method stops the subscription on a final callback
 * and raises Update with a RequestInfo describing the request.
 */
using System;
using System.Threading;
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Payload of Update; Instrument is null whenever the notification carried no shared
    /// instrument, and IsFinal marks the callback after which the subscription has already been
    /// stopped.
    /// </summary>
    public class InstrumentLookupSubscriptionEventArgs : EventArgs
    {
        public InstrumentLookupSubscriptionEventArgs(Exception error, Instrument instrument, RequestInfo requestInfo, bool isFinal)
        {
            Error = error;
            Instrument = instrument;
            RequestInfo = requestInfo;
            IsFinal = isFinal;
        }

        public Instrument Instrument { get; private set; }
        public Exception Error { get; private set; }
        public bool IsFinal { get; private set; }
        public RequestInfo RequestInfo { get; private set; }
    }

    /// <summary>
    /// Encapsulates  a search for instrument.
    /// <para>There are two ways to search for instruments.</para>
    /// By name: You can use ProductKey to search for an instrument by its name.
    /// By Instrument Key: Use this option if you know the InstrumentKey of the instrument.
    /// </summary>
    public sealed class InstrumentLookupSubscription : Subscription
    {
        public event EventHandler<InstrumentLookupSubscriptionEventArgs> Update;

        /// <summary>
        /// ForOTCUse is never assigned in this constructor, so it is still false when the catalog
        /// lookup below reads it.
        /// </summary>
        public InstrumentLookupSubscription(Session session, Dispatcher dispatcher, InstrumentKey instrumentKey)
            : base(session, dispatcher)
        {
            m_InstrumentKey = instrumentKey;
            m_InstrumentNameOrSeriesKey = instrumentKey.SeriesKey;
            m_IsByName = false;
            m_ProductKey = instrumentKey.ProductKey;
            // A hit here fills m_Instrument, which makes StartImpl report from cache instead of
            // submitting to the manager.
            Session.MarketCatalog.TryGetInstrument(instrumentKey, ForOTCUse, out m_Instrument);
        }

        internal InstrumentLookupSubscription(Session session, Dispatcher dispatcher, InstrumentKey instrumentKey, bool forOtcUse)
            : base(session, dispatcher)
        {
            // Assigned before the catalog lookup because that lookup reads ForOTCUse; moving it
            // later would make the lookup run with false.
            ForOTCUse = forOtcUse;
            m_InstrumentKey = instrumentKey;
            m_InstrumentNameOrSeriesKey = instrumentKey.SeriesKey;
            m_IsByName = false;
            m_ProductKey = instrumentKey.ProductKey;
            Session.MarketCatalog.TryGetInstrument(instrumentKey, ForOTCUse, out m_Instrument);
        }

        /// <summary>
        /// By-name lookups never consult the catalog, so Instrument stays null and StartImpl always
        /// submits them to the manager; null or empty names and any Autospreader market,
        /// AutospreaderSpread or Aggregator product are rejected before anything is stored.
        /// </summary>
        public InstrumentLookupSubscription(Session session, Dispatcher dispatcher, ProductKey productKey, string instrumentName)
            : base(session, dispatcher)
        {
            if (string.IsNullOrEmpty(instrumentName))
            {
                throw new ArgumentException("Instrument name cannot be null or empty", "instrumentName");
            }
            if (productKey.MarketKey == MarketKey.Autospreader
                || productKey.Type == ProductType.AutospreaderSpread
                || productKey.Type == ProductType.Aggregator)
            {
                throw new NotSupportedException("Searching for AutospreaderSpreads by name is not supported.");
            }
            // By-name requests carry no instrument key; RequestInfo later reports ProductKey for
            // them instead.
            m_InstrumentKey = InstrumentKey.Empty;
            m_InstrumentNameOrSeriesKey = instrumentName;
            m_IsByName = true;
            m_ProductKey = productKey;
            m_Error = null;
        }

        /// <summary>
        /// Same checks and state as the public by-name constructor, plus the ForOTCUse flag used
        /// later when wrapping a found shared instrument.
        /// </summary>
        internal InstrumentLookupSubscription(Session session, Dispatcher dispatcher, ProductKey productKey, string instrumentName, bool forOtcUse)
            : base(session, dispatcher)
        {
            if (string.IsNullOrEmpty(instrumentName))
            {
                throw new ArgumentException("Instrument name cannot be null or empty", "instrumentName");
            }
            if (productKey.MarketKey == MarketKey.Autospreader
                || productKey.Type == ProductType.AutospreaderSpread
                || productKey.Type == ProductType.Aggregator)
            {
                throw new NotSupportedException("Searching for AutospreaderSpreads by name is not supported.");
            }
            ForOTCUse = forOtcUse;
            m_InstrumentKey = InstrumentKey.Empty;
            m_InstrumentNameOrSeriesKey = instrumentName;
            m_IsByName = true;
            m_ProductKey = productKey;
            m_Error = null;
        }

        public Exception Error
        {
            get { return m_Error; }
            private set { m_Error = value; }
        }

        public Instrument Instrument
        {
            get { return m_Instrument; }
            private set { m_Instrument = value; }
        }

        #region Required By DispatchedSubscriptionManager

        internal InstrumentKey InstrumentKey
        {
            get { return m_InstrumentKey; }
        }

        internal bool IsByName
        {
            get { return m_IsByName; }
        }

        internal ProductKey ProductKey
        {
            get { return m_ProductKey; }
        }

        internal string InstrumentNameOrSeriesKey
        {
            get { return m_InstrumentNameOrSeriesKey; }
        }

        /// <summary>
        /// Read by the catalog lookup in the key-based constructors and passed to each
        /// non-autospreader Instrument built in FindContractNotify.
        /// </summary>
        internal bool ForOTCUse {get; private set;}

        #endregion
        #region Subscription

        protected override void StartImpl()
        {
            if (Instrument != null)
            {
                Log._LogInfo_114030_InstrumentLookup_found_in_cache(Session, Instrument);
                // With a disposed dispatcher, a cached hit produces no notification at all.
                if (!Dispatcher.IsDisposed)
                {
                    // Posted with isFinal true, so findContractNotify stops the subscription
                    // before raising Update; Error is whatever m_Error holds, which the key-based
                    // constructors never set.
                    Dispatcher.BeginInvoke(new Action<Exception, Instrument, bool>(findContractNotify), Error, Instrument, true);
                }
            }
            else
            {
                Session.TTAPI.InstrumentLookupSubscriptionManager.SubmitSubscription(this);
            }
        }

        protected override void StopImpl()
        {
            Session.TTAPI.InstrumentLookupSubscriptionManager.StopSubscription(this);
        }

        #endregion
        #region Notifications

        /// <summary>
        /// Entry point for lookup results; it runs on the caller's thread and, unlike the cached
        /// path, calls findContractNotify directly rather than through the dispatcher.
        /// </summary>
        internal void FindContractNotify(Exception error, SharedInstrument shInstrument, bool isFinalCallback)
        {
            Log.DoLogDebug_114041_InstrumentLookup_got_notify(Session,
                                                              m_ProductKey,
                                                              m_InstrumentNameOrSeriesKey ?? "<no instr info>",
                                                              (shInstrument != null),
                                                              (error == null ? "<none>" : error.Message),
                                                              isFinalCallback);
            // Results arriving after the subscription stopped are dropped without touching the
            // stored instrument or error.
            if (IsSubscribed)
            {
                Instrument instrument = null;
                if (shInstrument != null)
                {
                    // Autospreader shared instruments get an AutospreaderInstrument wrapper, which
                    // does not take ForOTCUse.
                    AutospreaderSharedInstrument autoSpreaderInstrument = shInstrument as AutospreaderSharedInstrument;
                    if (autoSpreaderInstrument != null)
                    {
                        instrument = new AutospreaderInstrument(Session, autoSpreaderInstrument);
                    }
                    else
                    {
                        instrument = new Instrument(Session, shInstrument, this.ForOTCUse);
                    }
                }
                // Overwrites unconditionally, so a later callback with no shared instrument resets
                // Instrument to null.
                Interlocked.Exchange(ref m_Instrument, instrument);
                Interlocked.Exchange(ref m_Error, error);
                findContractNotify(error, instrument, isFinalCallback);
            }
        }

        private void findContractNotify(Exception error, Instrument instrument, bool isFinalCallback)
        {
            if (IsSubscribed)
            {
                // IsSubscribed was checked above, so Update still fires after this Stop; a final
                // callback with an error passes true to Stop.
                if (isFinalCallback)
                {
                    Stop(error != null);
                }

                // InstrumentNameOrSeriesKey is always copied; by-name requests add ProductKey, and
                // key-based requests add InstrumentKey instead.
                RequestInfo requestInfo = default (RequestInfo);
                requestInfo.IsByName = IsByName;
                requestInfo.InstrumentNameOrSeriesKey = InstrumentNameOrSeriesKey;
                if (IsByName)
                {
                    requestInfo.ProductKey = ProductKey;
                }
                else
                {
                    requestInfo.InstrumentKey = InstrumentKey;
                }

                InstrumentLookupSubscriptionEventArgs args = new InstrumentLookupSubscriptionEventArgs(error, instrument, requestInfo, isFinalCallback);
                // The event args are built even when no handler is attached, but the log entry and
                // the event are skipped in that case.
                if (Update != null)
                {
                    Log._LogInfo_114037_InstrumentLookup_fire_event(Session,
                                                                   m_ProductKey,
                                                                   m_InstrumentNameOrSeriesKey ?? "<no instr info>",
                                                                   (instrument != null),
                                                                   (error == null ? "<none>" : error.Message),
                                                                   isFinalCallback);
                    EventHelper.Fire(Session, Update, this, args);
                }
            }
        }

        #endregion
        /// <summary>
        /// Holds the instrument name for by-name lookups and the key's SeriesKey for key-based
        /// lookups; the manager uses it to group requests.
        /// </summary>
        private readonly string m_InstrumentNameOrSeriesKey;
        private readonly bool m_IsByName;
        private readonly ProductKey m_ProductKey;
        /// <summary>
        /// m_Error and m_Instrument are written with Interlocked.Exchange in FindContractNotify,
        /// and otherwise only by the constructors.
        /// </summary>
        private Exception m_Error;
        private readonly InstrumentKey m_InstrumentKey;
        private Instrument m_Instrument;
    }
}
