/*
 * Event data for a change in a feed connection's readiness. It carries the connection key and a
 * trading-enabled flag that callers can set, and it owns a NativeHandle for user names, which its
 * Dispose releases.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
    internal class ConnectionReadyChangedEventArgs : EventArgs, IDisposable
    {
        private FeedConnectionKey m_ConnectionKey;
        private bool m_IsTradingEnabled;
        private readonly NativeHandle m_UserNames;
        public FeedConnectionKey ConnectionKey
        {
            get => 
                this.m_ConnectionKey;
            set => 
                this.m_ConnectionKey = value;
        }

        public bool IsTradingEnabled
        {
            // U1 makes the flag cross to native code as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this.m_IsTradingEnabled;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this.m_IsTradingEnabled = value;
        }

        public void NotifyChanged()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path touches m_UserNames; with disposing false nothing is
            // released here.
            if (disposing)
            {
                this.m_UserNames.Dispose();
            }
        }

        public void Dispose()
        {
            // The class declares no finalizer, so only an explicit Dispose call passes disposal on
            // to the native handle.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
