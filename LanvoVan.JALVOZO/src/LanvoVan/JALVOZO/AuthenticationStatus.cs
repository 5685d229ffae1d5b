using System;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Models the result of an authentication attempt.
    /// </summary>
    public sealed class AuthenticationStatus
    {
        /// <summary>
        /// Defaults are code Unknown, an empty message and not successful.
        /// </summary>
        AuthenticationResultCode m_Code;
        string m_sMessage;
        bool m_bIsSuccess;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationStatus"/> class.
        /// </summary>
        public AuthenticationStatus()
        {
            m_Code = AuthenticationResultCode.Unknown;
            m_sMessage = "";
            m_bIsSuccess = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationStatus"/> class.
        /// </summary>
        /// <param name="code">The <see cref="LanvoVan.JALVOZO.AuthenticationResultCode"/>.</param>
        /// <param name="message">The status message.</param>
        /// <param name="Success">True if authentication was a success, false otherwise.</param>
        public AuthenticationStatus(AuthenticationResultCode code, string message, [MarshalAs(UnmanagedType.U1)] bool Success)
        {
            m_Code = code;
            // Null is accepted here. ToString treats a null message the same as an empty one.
            m_sMessage = message;
            // Set independently of code. Nothing checks that the flag and the result code agree.
            m_bIsSuccess = Success;
        }

        /// <summary>
        /// Gets or sets the <see cref="LanvoVan.JALVOZO.AuthenticationResultCode"/> of the result.
        /// </summary>
        /// <value>The <see cref="AuthenticationResultCode"/>.</value>
        public AuthenticationResultCode AuthenticationResultCode
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        /// <summary>
        /// Gets or sets the status message.
        /// </summary>
        /// <value>The status message.</value>
        public string StatusMessage
        {
            get { return m_sMessage; }
            set { m_sMessage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this authentication attempt was successful.
        /// </summary>
        /// <value><c>true</c> if this instance is success; otherwise, <c>false</c>.</value>
        public bool IsSuccess
        {
            // U1 marshals the flag as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_bIsSuccess; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_bIsSuccess = value; }
        }

        /// <summary>
        /// Converts the value of this instance to a String.
        /// </summary>
        /// <returns>A String representing the value of this instance.</returns>
        public sealed override string ToString()
        {
            // For example, code Unknown with message "x" gives "Unknown : x". A null or empty
            // message gives just "Unknown".
            if (!string.IsNullOrEmpty(m_sMessage))
                return String.Format("{0} : {1}", m_Code.ToString(), m_sMessage);
            else
                return m_Code.ToString();
        }

    }
}
