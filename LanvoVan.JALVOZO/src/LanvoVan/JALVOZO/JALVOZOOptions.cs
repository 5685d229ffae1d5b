using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Specifies options for creating JALVOZO instances.
    /// </summary>
    ///
    public partial class JALVOZOOptions
    {
        /// <summary>
        /// This app Id is used to differentiate applications over web services.
        /// The Guid below the one you specify should be used when testing is performed
        /// and it is intended for use by all JALVOZO .NET API users in testing.
        /// </summary>
        public static System.Guid DefaultApplicationId = new System.Guid("{00000000-0000-0000-0000-000000000001}");

        /// <summary>
        /// A new options object starts with gateway key 0, an empty application id and no preferred
        /// gateway rules.
        /// </summary>
        public JALVOZOOptions()
        {
            HostGatewayKey = new GatewayKey(0);
            m_applicationId = System.Guid.Empty;
            m_PreferredGatewayRules = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Copy constructor behind Clone; every setting a clone should keep must be copied here.
        /// </summary>
        internal JALVOZOOptions(JALVOZOOptions options)
        {
            EnableImplieds = options.EnableImplieds;
            EnableInstrumentation = options.EnableInstrumentation;
            HostGatewayKey = options.HostGatewayKey;
            // Copies the raw field because ApplicationId has no getter.
            ApplicationId = options.m_applicationId;
            StartOrderFillFeed = options.StartOrderFillFeed;
            UseProductAlias = options.UseProductAlias;
            UseExchangeNames = options.UseExchangeNames;
            GenerateAcceptMessages = options.GenerateAcceptMessages;
            SupportDetailedPosition = options.SupportDetailedPosition;
            SupportPublishSOD = options.SupportPublishSOD;
            EnablePriceSubscriptionConsolidation = options.EnablePriceSubscriptionConsolidation;
            SupportAlgo = options.SupportAlgo;
            // The rules dictionary is copied so the clone and the source can add or remove keys
            // independently. The List values are still shared between them.
            m_PreferredGatewayRules = new Dictionary<string, List<string>>(options.PreferredGatewayRules);
        }
		
        /// <summary>
        /// Implied data is processed unless this is turned off.
        /// </summary>
        private bool m_IsImpliedsEnabled = true;

        /// <summary>
        /// Indicates whether Implied Market Data will be processed by this JALVOZO instance.
        /// If this flag is not set to true, then Implied messages will be received but ignored when updating TTPrice instances.
        /// </summary>
        public bool EnableImplieds
        {
            get { return m_IsImpliedsEnabled ; }
            set { m_IsImpliedsEnabled = value; }
        }

        private bool m_IsInstrumentationEnabled = false;

        /// <summary>
        /// Indicates whether latency instrumentation should be enabled.
        /// </summary>
        internal bool EnableInstrumentation
        {
            get { return m_IsInstrumentationEnabled; }
            set { m_IsInstrumentationEnabled = value; }
        }

        /// <summary>
        /// The order fill feed starts unless this is turned off.
        /// </summary>
        private bool m_ShouldStartOrderFillFeed = true;
        /// <summary>
        /// Determines whether order fill feed should be started. If set to false, then Order's fill feed TTOrderFillSubscriptionStatus
        /// event callback will not subscribe to order fill feed and so order fill notification will never be generated.
        /// </summary>
        public bool StartOrderFillFeed
        {
            get { return m_ShouldStartOrderFillFeed; }
            set { m_ShouldStartOrderFillFeed = value; }
        }

        private bool m_UseProductAlias = false;
        /// <summary>
        /// Decides if product display name should be shown instead of the raw product name.
        /// <remarks>
        /// Example: "Crude Oil" instead "CL"
        /// </remarks>
        /// </summary>
        public bool UseProductAlias
        {
            get { return m_UseProductAlias; }
            set { m_UseProductAlias = value; }
        }

        private bool m_UseExchangeNames;
        /// <summary>
        /// Decides if market display name should be shown instead of the raw market name.
        /// <remarks>
        /// Example: "CME Globex" instead "CME"
        /// </remarks>
        /// </summary>
        public bool UseExchangeNames
        {
            get { return m_UseExchangeNames; }
            set { m_UseExchangeNames = value; }
        }

        private bool m_SupportDetailedPosition = false;
        /// <summary>
        /// Decides if position per account should be published by CPTY in addition to combined position of ADL and non-ADL accounts
        /// </summary>
        public bool SupportDetailedPosition
        {
            get { return m_SupportDetailedPosition; }
            set { m_SupportDetailedPosition = value; }
        }

        private bool m_SupportPublishSOD = false;
        /// <summary>
        /// Decides if SOD Data is published by CPTY on the start of the day. Means all trades from the Start of the day would be suppressed by ADL and not AT
        /// </summary>
        public bool SupportPublishSOD
        {
            get { return m_SupportPublishSOD; }
            set { m_SupportPublishSOD = value; }
        }

        private bool m_EnablePriceSubscriptionConsolidation = false;
        /// <summary>
        /// Decides if Price Subscription should be consolidated
        /// </summary>
        public bool EnablePriceSubscriptionConsolidation
        {
            get { return m_EnablePriceSubscriptionConsolidation; }
            set { m_EnablePriceSubscriptionConsolidation = value; }
        }

        /// <summary>
        /// SupportAlgo is copied by the copy constructor, so a clone keeps its value.
        /// </summary>
        private bool m_SupportAlgo = false;
        /// <summary>
        /// Decides if agent orders should be published by CPTY
        /// </summary>
        internal bool SupportAlgo
        {
            get { return m_SupportAlgo; }
            set { m_SupportAlgo = value; }
        }

        private Guid m_applicationId;
        /// <summary>
        /// Sets the Guid as which this application will identify itself to JALVOZO
        /// </summary>
        public Guid ApplicationId
        {
            // Write-only from outside; the value is read only by the copy constructor.
            set { m_applicationId = value; }
        }

        /// <summary>
        /// Indicates whether to generate an appropriate Order Accept message whenever certain order update messages
        /// have been received. If true, message converter will generate order accept messages.
        /// </summary>
        internal bool GenerateAcceptMessages { get; set; }

        /// <summary>
        /// The custom preferred network gateway selection rules
        /// </summary>
        public Dictionary<string, List<string>> PreferredGatewayRules
        {
            get { return m_PreferredGatewayRules; }
            // Stores a copy of the assigned dictionary, so later changes to the caller's
            // dictionary are not seen. A null value throws ArgumentNullException.
            set { m_PreferredGatewayRules = new Dictionary<string, List<string>>(value); }
        }

        /// <summary>
        /// Derived option types override this so a clone keeps its runtime type and its extra
        /// settings.
        /// </summary>
        internal virtual object Clone()
        {
            return new JALVOZOOptions(this);
        }

        // Stores the preferred gateway selection rules
        private Dictionary<string, List<string>> m_PreferredGatewayRules;

        internal GatewayKey HostGatewayKey { get; set; }
    }
}
