using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Event args for the OnAdminMessage event in <see cref="LanvoVan.JALVOZO.CoreManagerBasedOnMarketDepth"/>
    /// </summary>
    public class AdminMessageEventArgs : EventArgs
    {
        private string m_Message;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Administration message.</param>
        public AdminMessageEventArgs(string message)
        {
            // Held as given; a null message is possible because no check is made.
            m_Message = message;
        }

        /// <summary>
        /// Administration message.
        /// </summary>
        public string Message
        {
            get
            {
                return m_Message;
            }
        }
    }
}
