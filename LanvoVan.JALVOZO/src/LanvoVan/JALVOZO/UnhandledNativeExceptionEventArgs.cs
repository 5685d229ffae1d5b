using System;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Provides data for unhandled native exception events.
    /// </summary>
    public class UnhandledNativeExceptionEventArgs : EventArgs
    {
        #region Fields

        bool m_bIsHandled;
        /// <summary>
        /// Stored as uint but exposed as int. In the default unchecked context both casts keep
        /// every bit, so codes with the high bit set read back as negative ints.
        /// </summary>
        readonly uint m_exceptionCode;

        #endregion

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="UnhandledNativeExceptionEventArgs"/> class.
        /// </summary>
        /// <param name="code">Unhandled native exception code.</param>
        public UnhandledNativeExceptionEventArgs(int code)
        {
            m_exceptionCode = (uint)code;
            Handled = false;
        }

        #region Properties        

        /// <summary>
        /// Gets native exception code.
        /// </summary>
        public int ExceptionCode
        {
            get { return (int)m_exceptionCode; }
        }


        /// <summary>
        /// Gets or sets a value indicating if exception is handled.
        /// </summary>
        /// <value>
        /// True if exception is handled within
        /// callback, false if unhandled.
        /// </value>
        public bool Handled
        {
            // U1 marshals the flag as a single byte for native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_bIsHandled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set {m_bIsHandled = value;}
        }

        #endregion
    }
}
