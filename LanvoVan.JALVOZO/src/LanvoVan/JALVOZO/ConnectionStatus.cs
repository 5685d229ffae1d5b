/*
 * Mutable result of a connection attempt: a result code, a message and a success flag. They are
 * set either all at once by the full constructor or later through the properties.
 */
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    public sealed class ConnectionStatus
    {
        private ConnectionResultCode m_Code;
        private string m_sMessage;
        private bool m_bIsSuccess;

        public ConnectionStatus()
        {
            // A status that is never filled in reads as Unknown, with an empty message, and counts
            // as a failure.
            this.m_Code = LanvoVan.JALVOZO.ConnectionResultCode.Unknown;
            this.m_sMessage = "";
            this.m_bIsSuccess = false;
        }

        public ConnectionStatus(ConnectionResultCode code, string message, bool Success)
        {
            this.m_Code = code;
            this.m_sMessage = message;
            this.m_bIsSuccess = Success;
        }

        public ConnectionResultCode ConnectionResultCode
        {
            get => 
                this.m_Code;
            set => 
                this.m_Code = value;
        }
        public string StatusMessage
        {
            get => 
                this.m_sMessage;
            set => 
                this.m_sMessage = value;
        }
        public bool IsSuccess
        {
            // U1 marshals the success flag as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this.m_bIsSuccess;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this.m_bIsSuccess = value;
        }

        /// <summary>
        /// Shows only the code when the message is null or empty, otherwise "code : message"; code
        /// Unknown with message "timeout" gives "Unknown : timeout".
        /// </summary>
        public sealed override string ToString() => 
            (string.IsNullOrEmpty(this.m_sMessage) ? this.m_Code.ToString() : string.Format("{0} : {1}", this.m_Code.ToString(), this.m_sMessage));
    }
}
