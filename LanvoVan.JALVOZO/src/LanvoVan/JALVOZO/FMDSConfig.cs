using System;
using System.Runtime.CompilerServices;
namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Holds the market data address and port information for a TCP or UDP FMDS feed.
    /// </summary>
    internal class FMDSConfig
    {
        /// <summary>
        /// Plain holder with no checks, so values such as an empty address or a zero port are kept
        /// as given.
        /// </summary>
        private String m_ip;
        private Int32 m_port;
        private Int32 m_service;
        /// <summary>
        /// No unit is applied to this value here; it is stored and returned unchanged.
        /// </summary>
        private Int32 m_timeout;
       
        public String IP
        {
            get => m_ip;
            internal set => m_ip = value;
        }
        
        public Int32 Port
        {
            get => m_port;
            internal set => m_port = value;
        }
        
        public Int32 Service
        {
            get => m_service;
            internal set => m_service = value;
        }

        public Int32 Timeout
        {
            get => m_timeout;
            internal set => m_timeout = value;
        }
    }
}
