using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Event args for IsTradingEnabledChanged event in
    /// <see cref="JALVOZO.CoreManagerBasedOnMarketDepth"/>.
    /// </summary>
    class ConnectionTradingEnabledChangedEventArgs : EventArgs
    {
        /// <summary>
        /// All fields are set once in the constructor and exposed read-only, so handlers see the
        /// values captured when the event was raised.
        /// </summary>
        private FeedConnectionKey m_key;
        private bool m_isTradingEnabled;
        private string m_userName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key"><see cref="LanvoVan.JALVOZO.FeedConnectionKey"/>
        /// for the event.</param>
        /// <param name="isTradingEnabled">True if trading is enabled, false otherwise.</param>
        /// <param name="userName">User associated with the key.</param>
        public ConnectionTradingEnabledChangedEventArgs(FeedConnectionKey key, bool isTradingEnabled, string userName)
        {
            m_key = key;
            m_isTradingEnabled = isTradingEnabled;
            // The user name is stored as passed and may be null; handlers should not assume a
            // value.
            m_userName = userName;
        }

        /// <summary>
        /// The <see cref="LanvoVan.JALVOZO.FeedConnectionKey"/> associated with the
        /// change.
        /// </summary>
        public FeedConnectionKey ConnectionKey
        {
            get
            {
                return m_key;
            }
        }

        /// <summary>
        /// True if trading is enabled, false otherwise.
        /// </summary>
        public bool IsTradingEnabled
        {
            get
            {
                return m_isTradingEnabled;
            }
        }

        /// <summary>
        /// User associated with the <see cref="LanvoVan.JALVOZO.FeedConnectionKey"/>.
        /// </summary>
        public string UserName
        {
            get
            {
                return m_userName;
            }
        }
    }
}
