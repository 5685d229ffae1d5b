/*
 * Holds the state shared by one instrument: instrument details, a leg list built from a native
 * contract, bond terms, feature flags and feed connection keys, exposed mainly through read-only
 * properties. The display name is computed lazily from the current details and cached, so it stays
 * stale after the details are replaced until ResetName clears it. The two events are raised
 * through internal raise_ methods that share one dispatch routine.
 */
namespace LanvoVan.JALVOZO {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using LanvoVan.Utils.Enums;

    using NativeContracts;

    internal partial class SharedInstrument {
        /// <summary>
        /// Largest InstrumentFeature value, found by scanning because enum values need not be
        /// contiguous; values 0, 3 and 7 give 7, not the count 3.
        /// </summary>
        private static int s_MaxInstrumentFeatureValue;
        private static int[] s_InstrumentFeatureIntValues;

        protected SharedLegList m_legList;
        protected JALVOZO m_jalvozo;
        protected List<FeedConnectionKey> m_feedConnectionKeyList;
        private InstrumentDetails m_InstrumentDetails;
        private string m_name;
        /// <summary>
        /// Indexed by the integer value of an InstrumentFeature in IsFeatureSupported.
        /// </summary>
        private BitArray m_features;
        private Date m_SettlementDate;
        private Date m_IssueDate;
        private Date m_MaturityDate;
        private double m_CouponRate;
        private int m_CouponFrequency;
        private OTCConfigurationType m_otcConfigurationType;

        /// <summary>
        /// Copies each InstrumentFeature value into s_InstrumentFeatureIntValues in Enum.GetValues
        /// order while tracking the maximum.
        /// </summary>
        static SharedInstrument() {
            s_MaxInstrumentFeatureValue = 0;
            Array values = Enum.GetValues(typeof(InstrumentFeature));
            s_InstrumentFeatureIntValues = new int[values.Length];
            for (int i = 0; i < values.Length; i++) {
                int value = (int)values.GetValue(i);
                s_InstrumentFeatureIntValues[i] = value;
                s_MaxInstrumentFeatureValue = Math.Max(value, s_MaxInstrumentFeatureValue);
            }
        }

        public event EventHandler InstrumentDetailsChanged;
        public event EventHandler NameChanged;

        internal void raise_InstrumentDetailsChanged(object sender, EventArgs args) {
            InvokeHandlers(this.InstrumentDetailsChanged, sender, args);
        }

        internal void raise_NameChanged(object sender, EventArgs args) {
            InvokeHandlers(this.NameChanged, sender, args);
        }

        /// <summary>
        /// A null delegate means no subscribers, so nothing is raised.
        /// </summary>
        private static void InvokeHandlers(EventHandler handlers, object sender, EventArgs args) {
            if (null == handlers) {
                return;
            }
            // Direct multicast invocation: the first handler that throws stops the remaining
            // handlers and the exception propagates.
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock()) {
                handlers(sender, args);
                return;
            }
            // Calls each subscriber separately so that a swallowed exception from one still lets
            // the later ones run; a rethrown exception is logged first and stops the rest.
            foreach (EventHandler handler in handlers.GetInvocationList()) {
                try {
                    handler(sender, args);
                } catch (Exception ex) {
                    if (ExceptionManager.ShouldRethrowException(null, ex)) {
                        Log._LogError_114096_exception_event_handler(ex);
                        throw;
                    }
                }
            }
        }

        public InstrumentDetails InstrumentDetails {
            get { return this.m_InstrumentDetails; }
            // Interlocked.Exchange replaces the reference atomically with a full fence, so other
            // threads see either the old or the new details object.
            protected set { Interlocked.Exchange(ref this.m_InstrumentDetails, value); }
        }

        public GatewayKey GatewayKey { get {
                return this.m_InstrumentDetails.GatewayKey;
            }}

        public string Name { get {
            if (null == this.m_name) {
                // Reads the field once, so the name comes from a single details object even if the
                // setter runs concurrently.
                InstrumentDetails det = this.m_InstrumentDetails;
                this.m_name = det.GetFormattedName(InstrumentNameFormat.Full);
            }
            return this.m_name;
        }}

        public SharedLegList Legs { get { return this.m_legList; } }

        public JALVOZO JALVOZO { get { return this.m_jalvozo; } }

        public Date BondSettlementDate { get { return this.m_SettlementDate; } }
        public Date IssueDate { get { return this.m_IssueDate; } }
        public Date MaturityDate { get { return this.m_MaturityDate; } }
        public double CouponRate { get { return this.m_CouponRate; } }
        public int CouponFrequency { get { return this.m_CouponFrequency; } }
        public OTCConfigurationType OTCConfigurationType { get { return this.m_otcConfigurationType; } }

        public string GetFormattedName(InstrumentNameFormat format) { return m_InstrumentDetails.GetFormattedName(format); }

        /// <summary>
        /// The BitArray indexer throws ArgumentOutOfRangeException when the feature value is not
        /// below its length.
        /// </summary>
        public bool IsFeatureSupported(InstrumentFeature feature) { return m_features[(int)feature]; }

        public virtual unsafe void BuildLegList(NativeContracts.Contract* contract) {
            NativeContracts.LegList* legList = NativeContracts.NativeModule.GetLegList(contract);
            // With no native leg list, m_legList keeps whatever value it had before.
            if (null != legList) {
                var jalvozo = m_jalvozo;
                m_legList = new SharedLegList(jalvozo, legList);
            }
        }

        public List<FeedConnectionKey> ValidFeedConnectionKeys {
            get {
                // Returns a copy, so callers can change the list without altering this
                // instrument's keys.
                return new List<FeedConnectionKey>(this.m_feedConnectionKeyList);
            }
        }

        protected void ResetName() {
            this.m_name = null;
        }
    }
}
