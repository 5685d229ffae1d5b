using System;
using System.Diagnostics.CodeAnalysis;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Specifies options for creating JALVOZO instances for XTrader connections.
    /// </summary>
    public sealed class XTraderModeJALVOZOOptions : JALVOZOOptions
    {
        #region Constructors
        /// <summary>
        /// Initialize a new instance of XTraderModeJALVOZOOptions class.
        /// </summary>
        public XTraderModeJALVOZOOptions()
            : base()
		{
			// XTrader connections wait 10 seconds for services by default.
			m_XTServicesConnectionTimeout = TimeSpan.FromSeconds(10);
		}

        /// <summary>
        /// Copies the base settings and then the XTrader-only ones, so Clone keeps the timeout and
        /// the ADL and WholeSale flags.
        /// </summary>
        private XTraderModeJALVOZOOptions(XTraderModeJALVOZOOptions options)
            : base(options)
        {
			m_XTServicesConnectionTimeout = options.m_XTServicesConnectionTimeout;
            IsADL = options.IsADL;
            IsWholeSale = options.IsWholeSale;
        }
        #endregion

        #region Public members
        private TimeSpan m_XTServicesConnectionTimeout;

        /// <summary>
        /// Timeout that is used when waiting on XTrader services connection.
        /// </summary>
        /// <remarks>A value of <code>TimeSpan.FromMilliseconds(0)</code> causes the connection to services
        /// to immediately issue a timeout.</remarks>
		public TimeSpan XTServicesConnectionTimeout
		{
			get { return m_XTServicesConnectionTimeout; }
			set
			{
				// Zero is allowed and makes the wait time out at once; only a negative value is
				// rejected.
				if(value < TimeSpan.Zero)
                    throw new ArgumentException("Timeout cannot be lesser than zero.");
				m_XTServicesConnectionTimeout = value;
			}
		}
        #endregion

        #region protected members
        /// <summary>
        /// Sealed so the copy always comes back as this type with its XTrader settings.
        /// </summary>
        internal sealed override object Clone()
        {
            return new XTraderModeJALVOZOOptions(this);
        }
        #endregion

        #region Internal members
        internal bool IsADL { get; set; }
        internal bool IsWholeSale { get; set; }
        #endregion
    }
}
