using System;
namespace LanvoVan.JALVOZO.XTInteraction
{
    /// <summary>
    /// Provides running status of the single instance of X_TRADER.
    /// </summary>
    /// <product>
    /// ---Product Info Start---
    /// Products: Omnet
    /// ---Product Info End---
    /// </product>
    public class XTraderStatus
    {
        #region Member Variables

        /// <summary>
        /// All fields keep their defaults (false or null) until set inside the assembly, since the
        /// constructor is internal and nothing here assigns them.
        /// </summary>
        private bool m_IsRunning;
        private bool m_IsAvailable;
        private bool m_IsPro;
        private bool m_IsCredentialMismatch;
        private bool m_IsValidOperationalMode;
        private Version m_Version;
        private String m_UserName;

        #endregion

        #region Constructors

        internal XTraderStatus()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indicates whether the X_TRADER is available.
        /// </summary>
        public bool IsAvailable => m_IsAvailable;

        /// <summary>
        /// Indicates whether the X_TRADER uses Pro license.
        /// </summary>
        public bool IsPro => m_IsPro;

        /// <summary>
        /// Indicates whether the OMnet credentials of the X_TRADER and your application are mismatched.
        /// </summary>
        public bool IsCredentialMismatch => m_IsCredentialMismatch;

        /// <summary>
        /// Indicates whether the X_TRADER is running.
        /// </summary>
        public bool IsRunning => m_IsRunning;
        /// <summary>
        /// Unlike the other flags this one has no text in ToString.
        /// </summary>
        public bool ValidOperationalMode => m_IsValidOperationalMode;

        /// <summary>
        /// Gets the version of X_TRADER. Null if X_TRADER is not running.
        /// </summary>
        public Version Version => m_Version;

        /// <summary>
        /// Gets the username of the currently logged in user of the X_TRADER. Null if X_TRADER is not running.
        /// </summary>
        public String Username => m_UserName;

        #endregion

        #region Methods

        /// <summary>
        /// Returns the current status.
        /// </summary>
        public override string ToString()
        {
            // Null username or version prints as "<unknown>", so ToString can be called on a
            // status that was never filled in.
            return string.Format("Username:{0}, IsRunning: {1}, IsPro: {2}, IsAvailable: {3}, Version: {4}",m_UserName==null?"<unknown>":m_UserName.ToString(),IsRunning,IsPro,IsAvailable,m_Version==null?"<unknown>":m_Version.ToString()); 
        }
        #endregion
    }
}
