using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Event args for AddSessionSiteOrderKeyEvent event in
    /// <see cref="LanvoVan.JALVOZO.CoreManagerBasedOnMarketDepth"/>
    /// </summary>
    class AddSessionSiteOrderKeyEventArgs : EventArgs
    {
        private string m_siteOrderKey;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="siteOrderKey">The sesssion's site order key.</param>
        public AddSessionSiteOrderKeyEventArgs(string siteOrderKey)
        {
            // Stored unchanged; null or empty keys are not rejected, so handlers must check before
            // use.
            m_siteOrderKey = siteOrderKey;
        }
        /// <summary>
        /// The session's site order key.
        /// </summary>
        public string SiteOrderKey
        {
            get
            {
                return m_siteOrderKey;
            }
        }
    }
}
