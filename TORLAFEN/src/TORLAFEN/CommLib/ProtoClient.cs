/*
 * Carries typed messages over a connected Socket by wrapping it in a ProtoSocket. Incoming TInput
 * items are read either on a dedicated background thread (StartSync) or by a chain of asynchronous
 * reads (StartAsync); each non-null item is raised through OnNewMessage, and a null read counts as
 * a keep-alive. Outgoing TOutput items and keep-alives are written synchronously or
 * asynchronously, and every write enters a monitor on the ProtoSocket first. Any read or write
 * failure goes to Close, which acts once, closes the ProtoSocket and raises OnDisconnected.
 * LastRead and LastWrite feed CheckTimeout, which a caller polls to find idle connections.
 */
namespace TORLAFEN.CommLib
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Sockets;
    using System.Security.Cryptography;
    using System.Threading;

    public class ProtoClient<TInput, TOutput> : IDisposable where TInput : class, new()
    {
        public event ClientHandler<TInput> OnNewMessage;

        public event ClientHandler<Exception> OnDisconnected;

        private readonly ProtoSocket _protoSocket;

        private readonly Socket _socket;

        private string _host;

        private string _name = "Unknown";
        //seconds
        public TimeSpan Timeout = TimeSpan.FromSeconds(300);

        /// <summary>
        /// Volatile so the reader thread sees the flag that Close sets on another thread without
        /// taking a lock.
        /// </summary>
        volatile bool _closed;

        /// <summary>
        /// Starts at construction time, so CheckTimeout measures from creation until the first real
        /// traffic arrives.
        /// </summary>
        private DateTime _lastRead = DateTime.UtcNow;

        private DateTime _lastWrite = DateTime.UtcNow;

        /// <summary>
        /// Keep-alive counters that only appear in trace output.
        /// </summary>
        private int _rKeepAlive;

        private int _wKeepAlive;

        private int _traceLevel;

        public ProtoClient(Socket sock)
        {
            _socket = sock;
            // Disables Nagle batching so small messages go out immediately.
            sock.NoDelay = true;
            // Needs a connected socket, because RemoteEndPoint is cast to IPEndPoint to get the
            // host address.
            SetRemoteName();
            _protoSocket = new ProtoSocket(new PacketSocket(sock));
        }

        public override string ToString()
        {
            return Name;
        }

        public string GetStats()
        {
            return _protoSocket.GetStats();
        }

        public string Host
        {
            get { return _host; }
        }

        public string Name
        {
            get { return _name; }
        }

        public bool Closed
        {
            get { return _closed; }
        }

        public DateTime LastRead
        {
            get { return _lastRead; }
        }

        public DateTime LastWrite
        {
            get { return _lastWrite; }
        }

        public void SetRemoteName()
        {
            _host = ((IPEndPoint) _socket.RemoteEndPoint).Address.ToString();
            _name = _socket.RemoteEndPoint.ToString();
        }

        public void SetLocalName()
        {
            // Replaces the remote-endpoint naming done in the constructor with the local
            // endpoint's address and name.
            _host = ((IPEndPoint)_socket.LocalEndPoint).Address.ToString();
            _name = _socket.LocalEndPoint.ToString();
        }

        public void StartAsync()
        {
            // Returns at once; reading then continues on the callback threads of BeginRead.
            ReadLoopAsync();
        }

        public void StartSync()
        {
            StartSync(_host);
        }

        public void StartSync(String name)
        {
            var thr = new Thread(ReadLoop);
            // The name only labels the reader thread.
            thr.Name = string.Format("Reader {0}", name);
            thr.IsBackground = true;
            thr.Start();            
        }

        public void Stop()
        {
            // Swallows any exception, including one thrown by an OnDisconnected handler.
            try
            {
                Close(new Exception("app request"));
            }
            catch { }

        }

        public void WriteSync(TOutput item)
        {
            // A closed client drops the item silently. Otherwise the loop tries the lock in
            // 1-second slices and traces each miss, so it blocks for as long as another writer
            // holds it. A write failure closes the connection instead of propagating.
            if (_closed)
                return;
            try
            {
                Trace(1, "{0} Begin WriteSync\t{1}", Name, item);
                while (true)
                {
                    if (Monitor.TryEnter(_protoSocket, TimeSpan.FromSeconds(1)))
                    {
                        try { _protoSocket.Write(item); }
                        finally { Monitor.Exit(_protoSocket); }
                        _lastWrite = DateTime.UtcNow;
                        break;
                    }
                    Trace(1, "{0} WriteSync locked, retrying\t{1}", Name, item);                    
                }
                Trace(5, "{0} End WriteSync", Name);
            }
            catch (Exception ex)
            {
                Trace(1, "{0} WriteSync {1}", Name, ex);
                Close(ex);
            }
        }

        void ReadLoopAsync()
        {
            if (_closed) return;

            Trace(18, "{0} ReadLoop - Enter",Name);
            try
            {
                Trace(6, "{0} BeginRead",Name);                
                // OnRead calls back into this method, so exactly one read is outstanding at a
                // time.
                _protoSocket.BeginRead(OnRead);
            }
            catch (Exception ex)
            {
                Close(ex);
            }
            Trace(18, "{0} ReadLoop - Exit ", Name);
        }

        void OnRead(IAsyncResult ar)
        {
            TInput item;
            try
            {
                item = _protoSocket.EndRead<TInput>(ar);
                _lastRead = DateTime.UtcNow;
                // A null item is a keep-alive: LastRead is updated but nothing is raised.
                if (item != null)
                    Trace(2, "{0} EndRead\t{1}\t{2}",Name, ar.CompletedSynchronously, item);                
                else
                    Trace(10, "{0} EndRead\t{1}\tKeepAlive {2}", Name, ar.CompletedSynchronously, ++_rKeepAlive);                
            }
            catch (Exception ex)
            {
                Close(ex);
                return;
            }
            // Checked after the read so that no message is delivered once Close has run.
            if (_closed)
                return;
            if (item != null)
            {
                // Handler exceptions are logged and the connection stays open.
                try
                {
                    if (OnNewMessage != null)
                        OnNewMessage(this, item);
                    else
                        Log.WriteLine("{0} Message {1} discarded", Name, item);
                }
                catch (Exception ex)
                {
                    Log.WriteLine(Severity.Err, "{0} Error processing message {1} : {2}", Name, ex, item);
                }
            }
            // The next read starts only after the handler returns, so messages are delivered in
            // order and one at a time.
            ReadLoopAsync();
        }

        void ReadLoop()
        {
            // Read blocks. The loop ends after a read returns or throws once Close has set
            // _closed; a read exception calls Close, which sets the flag.
            while (!_closed)
            {
                try
                {
                    var item = _protoSocket.Read<TInput>();
                    if (_closed)
                        break;
                    _lastRead = DateTime.UtcNow;
                    if (item != null)
                    {
                        Trace(2, "{0} Read\t{1}",Name, item);
                        try
                        {
                            if (OnNewMessage != null)
                                OnNewMessage(this, item);
                            else
                                Log.WriteLine("{0} Message {1} discarded", Name, item);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLine(Severity.Err, "{0} Error processing message {1} : {2}", Name, ex, item);
                        }
                    }
                    else
                        Trace(10, "{0} Read\t{1}\tKeepAlive", Name, ++_rKeepAlive);                    
                }
                catch (Exception ex)
                {
                    Close(ex);
                }
            }
        }

        public void Close(string msg)
        {
            Close(new Exception(msg));
        }

        void Close(Exception ex)
        {
            // The lock makes the test-and-set atomic, so simultaneous failures on the reader and
            // writer paths close and notify only once. The socket close and the event run outside
            // the lock.
            lock (this)
            {
                if (_closed) return;
                _closed = true;
            }
            Trace(16, "{0} Closing {1}",Name, ex);
            try
            {
                _protoSocket.Close();
            }
            catch { }
            // Runs on whichever thread hit the failure.
            if (OnDisconnected != null)
                OnDisconnected(this, ex);
        }

        public void WriteAsync(TOutput item)
        {
            // Passes EndWrite as the callback, which completes the write, updates LastWrite and
            // closes on failure.
            BeginWrite(item, EndWrite);
        }

        public void BeginWrite(TOutput item, AsyncCallback callback)
        {
            if (_closed)
                return;
            try
            {
                Trace(1, "{0} BeginWrite\t{1}",Name, item);
                while (true)
                {
                    // Uses the same 1-second retry as WriteSync. The lock covers only starting the
                    // write, not its completion. A caller-supplied callback has to call EndWrite
                    // itself for LastWrite and failure handling to happen.
                    if (Monitor.TryEnter(_protoSocket, TimeSpan.FromSeconds(1)))
                    {
                        try { _protoSocket.BeginWrite(item, callback); }
                        finally { Monitor.Exit(_protoSocket); }
                        break;
                    }
                    Trace(1, "{0} Write timeout, retrying\t{1}", Name, item);                    
                }
            }
            catch (Exception ex)
            {
                Trace(1, "{0} BeginWrite {1}",Name, ex);
                Close(ex);

            }
        }

        public void EndWrite(IAsyncResult ar)
        {
            try
            {
                _protoSocket.EndWrite(ar);
                _lastWrite = DateTime.UtcNow;
                Trace(5, "{0} EndWrite\t{1}", Name, ar.CompletedSynchronously);
            }
            catch (Exception ex)
            {
                Trace(5, "{0} OnWrite {1}", Name, ex);
                Close(ex);
            }
        }

        public void Dispose()
        {
            try
            {
                _protoSocket.Dispose();
            }
            catch { }
        }

        public void SetCryptoProvider(SymmetricAlgorithm alg)
        {
            _protoSocket.SetCryptoProvider(alg);
        }

        public void WriteKeepAliveSync()
        {
            if (_closed)
                return;
            try
            {
                Trace(9, "{0} WriteKeepAliveSync {1}",Name, ++_wKeepAlive);
                // Waits only 1 ms. If a write holds the lock, the keep-alive is skipped and
                // traced, not retried, and LastWrite stays unchanged.
                if (Monitor.TryEnter(_protoSocket, TimeSpan.FromMilliseconds(1)))
                {
                    try
                    {
                        _protoSocket.WriteKeepAliveSync();
                        Trace(13, "{0} EndWriteKeepAliveSync",Name);
                    }
                    finally { Monitor.Exit(_protoSocket); }
                    _lastWrite = DateTime.UtcNow;
                }
                else
                    Trace(9, "{0} WriteKeepAliveSync discarded", Name, _wKeepAlive);
            }
            catch (Exception ex)
            {
                Trace(9, "{0} WriteKeepAliveSync {1}",Name, ex);
                Close(ex);
            }
        }

        public void WriteKeepAlive()
        {
            if (_closed)
                return;
            try
            {
                Trace(9, "{0} WriteKeepAlive {1}", Name, ++_wKeepAlive);
                // Same 1 ms attempt as WriteKeepAliveSync. The write completes in
                // OnWriteKeepAlive.
                if (Monitor.TryEnter(_protoSocket, TimeSpan.FromMilliseconds(1)))
                {
                    try
                    {
                        _protoSocket.WriteKeepAlive(OnWriteKeepAlive);
                    }
                    finally { Monitor.Exit(_protoSocket); }
                }
                else
                    Trace(9, "{0} WriteKeepAlive discarded", Name, _wKeepAlive);
            }
            catch (Exception ex)
            {
                Trace(9, "{0} WriteKeepAlive {1}",Name, ex);
                Close(ex);
            }
        }

        void OnWriteKeepAlive(IAsyncResult ar)
        {
            try
            {
                _protoSocket.EndWrite(ar);
                _lastWrite = DateTime.UtcNow;
                Trace(13, "{0} EndWriteKeepAlive\t{1}",Name, ar.CompletedSynchronously);
            }
            catch (Exception ex)
            {
                Trace(13, "{0} OnWriteKeepAlive {1}",Name, ex);
                Close(ex);
            }
        }

        public int TraceLevel
        {
            get
            {
                return _traceLevel;
            }
            set
            {
                _traceLevel = value;
                // Bit 32 switches NetFilter, and touching NetFilter runs its static constructor,
                // which attaches it to the System.Net listener.
                NetFilter.Enabled = (value & 32) > 0 ? true : false;
            }
        }


        /// <summary>
        /// Calls are removed unless TRACE is defined, and so are their argument expressions; the ++
        /// keep-alive counters advance only in TRACE builds.
        /// </summary>
        [Conditional("TRACE")]
        void Trace(int level, string format, params object[] args)
        {
            // Every bit of level must be set in TraceLevel. For example, level 18 (16+2) prints
            // when TraceLevel is 18 or 19 but not when it is 2 or 16, and level 1 prints for any
            // odd TraceLevel.
            if ((level & TraceLevel) == level)
            {
                Log.WriteLine(format, args);
                if (mySource != null)
                    mySource.TraceInformation(format, args);
            }
        }
        
        /// <summary>
        /// Shared by all instances and consulted by NetFilter's static constructor.
        /// </summary>
        private static TraceSource mySource = new TraceSource("TORLAFEN.CommLib");

        public string GetDnsName()
        {
            // Does a blocking reverse lookup. It returns "Not connected" only while _host is null
            // and reports a lookup error as "host:message" instead of throwing.
            try
            {
                if (_host != null)
                    return Dns.GetHostEntry(_host).HostName;
                return "Not connected";
            }
            catch (Exception ex)
            {
                return _host+":"+ex.Message;
            }
        }

        public bool CheckTimeout()
        {
            return CheckTimeout(Timeout);
        }

        public bool CheckTimeout(TimeSpan period)
        {
            // A closed client never reports a timeout.
            if (!Closed)
            {
                // Example: with Timeout 300 s, at 12:10:00 the cutoff is 12:05:00, so a last read
                // at 12:04:59 reports a read timeout. A stale read is checked before a stale
                // write.
                var lastTime = DateTime.UtcNow - period;
                if (LastRead < lastTime)
                    Log.WriteLine("{0} Read Timeout", Name);
                else if (LastWrite < lastTime)
                    Log.WriteLine("{0} Write Timeout", Name);
                else
                    return false;                
                // Resets both stamps so a timed-out connection reports true once per period rather
                // than on every poll.
                _lastWrite = _lastRead = DateTime.UtcNow;
                return true;
            }
            return false;
        }

        public bool HasPendingData
        {
            // Available counts bytes the OS has received that have not yet been read.
            get { return _socket.Connected && _socket.Available > 0; }
        }

        public class NetFilter : TraceFilter
        {
            static NetFilter()
            {
                // Runs before the first use of NetFilter. It installs the filter only if the
                // shared source has a listener named "System.Net" and ignores any error.
                try
                {
                    if (mySource != null && 
                        mySource.Listeners["System.Net"] != null)
                    {
                        mySource.Listeners["System.Net"].Filter = new NetFilter();
                    }
                }
                catch { }
            }

            /// <summary>
            /// One static switch for all clients; the TraceLevel setter writes it.
            /// </summary>
            public static bool Enabled;

            public override bool ShouldTrace(TraceEventCache cache, string source, TraceEventType eventType, int id, string formatOrMessage, object[] args, object data1, object[] data)
            {
                return Enabled;
            }
        }

        public delegate void ClientHandler<T>(ProtoClient<TInput, TOutput> client, T item);
    }
}
