using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Provides data for unhandled exception events.
    /// </summary>
    public class UnhandledManagedExceptionEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Starts false. A handler sets it to true through Handled to mark the exception as dealt
        /// with.
        /// </summary>
        bool m_bIsHandled;
        readonly Exception m_exception;
        /// <summary>
        /// Stays null when the exception-only constructor is used, so handlers must check Session
        /// before using it.
        /// </summary>
        readonly Session m_session;

        #endregion

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="UnhandledManagedExceptionEventArgs"/> class.
        /// </summary>
        /// <param name="session">Session on which the exception occurred</param>
        /// <param name="exception">The exception from the <see cref="Session"/>.</param>
        public UnhandledManagedExceptionEventArgs(Session session, Exception exception)
        {
            m_exception = exception;
            m_session = session;
            Handled = false;
        }


        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="UnhandledManagedExceptionEventArgs"/> class.
        /// </summary>
        /// <param name="exception">The exception from the SDK.</param>
        public UnhandledManagedExceptionEventArgs(Exception exception)
        {
            m_exception = exception;
            Handled = false;
        }

        #region Properties  

        /// <summary>
        /// Gets the <see cref="Exception"/> that
        /// caused the Event.
        /// </summary>
        public Exception Exception
        {
            get {return m_exception; }
        }

        /// <summary>
        /// Gets the <see cref="Session"/> on which the exception occurred.
        /// </summary>
        public Session Session
        {
            get { return m_session; }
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
            // U1 marshals the flag as a single byte, so native callers see one byte rather than a
            // four-byte BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_bIsHandled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set {m_bIsHandled = value;}
        }

        #endregion
    }
}
