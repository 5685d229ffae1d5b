/*
 * Holds general helpers. RangeMap stores int keys as sorted runs of consecutive keys that share a
 * value. SafeSet and SafeBitArray wrap a collection so that every call takes a lock on it. Log
 * sends formatted lines to a replaceable ILogImpl; the built-in one queues items and writes them
 * to daily files on a background thread, stamped by ExactTime. PacketSocket frames byte arrays
 * with a four-byte length prefix, both blocking and with callbacks, and ProtoSocket serializes
 * objects into those frames, encrypting them if a provider is set.
 */
namespace TORLAFEN {
    using System;

    /// <summary>
    /// Keeps List sorted by StartRange with no overlap between runs, so a key lookup is one binary
    /// search plus a check of the run to its left.
    /// </summary>
    public class RangeMap<T> {
        private readonly System.Collections.Generic.List<Range> List = new System.Collections.Generic.List<Range>();

        /// <summary>
        /// Range is a class, so changing ri alters the entry in List directly. If the key sits in a
        /// run with a different value, the run is trimmed or split and a one-key run is inserted.
        /// For example, run 1-10 holding A plus Add(5, B) gives 1-4 A, 5-5 B and 6-10 A: the right
        /// part is inserted first, and the new run then goes at that same index in front of it. A
        /// one-key run simply takes the new value.
        /// </summary>
        public void Add(int key, T value) {
            int insertionIndex = 0;
            if (this.List.Count > 0) {
                insertionIndex = this.IndexOf(key);
                if (insertionIndex >= 0) {
                    Range ri = this.List[insertionIndex];
                    if (System.Object.Equals(ri.Value, value))
                        return;

                    if (ri.StartRange == ri.EndRange) {
                        ri.Value = value;
                        return;
                    } else if (key == ri.StartRange)
                        ri.StartRange++;
                    else if (key == ri.EndRange) {
                        ri.EndRange--;
                        insertionIndex++;
                    } else {
                        int CurrentEnd = ri.EndRange;
                        ri.EndRange = key-1;
                        Range newRange = new Range() { StartRange = key+1, EndRange = CurrentEnd, Value = ri.Value };
                        insertionIndex++;
                        this.List.Insert(insertionIndex, newRange);
                    }
                } else {
                    // A key not found lies in a gap. A neighbour that ends at key-1 or starts at
                    // key+1 with an equal value is widened instead of inserting. Only one
                    // neighbour is widened, so adding 5 with A between 1-4 A and 6-9 A gives 1-5 A
                    // and 6-9 A.
                    insertionIndex = ~insertionIndex;
                    if (insertionIndex > 0) { // Check if to the left
                        Range ri = this.List[insertionIndex - 1];
                        if (ri.EndRange == key - 1 && System.Object.Equals(ri.Value, value)) {
                            ri.EndRange = key;
                            return;
                        }
                    }
                    if (insertionIndex < this.List.Count) { // Check if to the right
                        Range ri = this.List[insertionIndex];
                        if (ri.StartRange == key + 1 && System.Object.Equals(ri.Value, value)) {
                            ri.StartRange = key;
                            return;
                        }
                    }
                }
            }
            // Reached for an empty list (index 0), for a gap with no neighbour to widen, and after
            // the trim and split cases above.
            Range r = new Range() { StartRange = key, EndRange = key, Value = value };
            this.List.Insert(insertionIndex, r);
        }

        /// <summary>
        /// Returns the index of the run holding key, or a negative value whose complement is where
        /// a run starting at key would go. Because CompareTo looks only at StartRange, an exact hit
        /// means the key starts a run. Otherwise the run just left of the insertion point is
        /// checked: with runs 1-4 and 8-9, key 3 returns 0, and key 6 returns ~1.
        /// </summary>
        private int IndexOf(int key) {
            Range searchKey = new Range() { StartRange = key };

            int searchResult = this.List.BinarySearch(searchKey);
            if (searchResult >= 0)
                return searchResult;

            searchResult = ~searchResult;
            if (searchResult > 0) {
                Range ri = this.List[searchResult - 1];
                if (key <= ri.EndRange)
                    return searchResult - 1;
            }
            return ~searchResult;
        }

        public bool Contains(int key) { return this.IndexOf(key) >= 0; }

        /// <summary>
        /// Reading a missing key throws IndexOutOfRangeException; TryGet is the form that does not
        /// throw. Writing goes through Add.
        /// </summary>
        public T this[int key] {
            get {
                int index = this.IndexOf(key);
                if (index < 0) throw new System.IndexOutOfRangeException();
                return this.List[index].Value;
            }
            set {
                this.Add(key, value);
            }
        }

        public bool TryGet(int key, out T value) {
            value = default(T);
            int index = this.IndexOf(key);
            if (index < 0)
                return false;
            value = this.List[index].Value;
            return true;
        }

        public override string ToString() {
            return string.Join("\n", this.List.ConvertAll(x=>x.ToString()).ToArray());
        }

        private class Range : System.IComparable<Range> {
            public  int StartRange;
            public  int EndRange;
            public T Value;

            public override string ToString() {
                return string.Format("{0}-{1}, {2}", StartRange, EndRange, Value);
            }


            public int CompareTo(Range other) {
                return this.StartRange.CompareTo(other.StartRange);
            }
        }
    }
}

namespace TORLAFEN
{
    /// <summary>
    /// Uses a dictionary with dummy byte values as a set. Every member locks the container itself,
    /// so calls from different threads run one at a time.
    /// </summary>
    public class SafeSet<T, Container>
        where Container : System.Collections.Generic.IDictionary<T, byte>, new()
    {
        private readonly Container Data = new Container();

        public void Set(T item)
        {
            lock(Data)
            {
                Data[item] = 1;
            }
        }

        public void Remove(T item)
        {
            lock (Data)
            {
                Data.Remove(item);
            }
        }

        public void Clear()
        {
            lock (Data)
            {
                Data.Clear();
            }
        }

        public bool Has(T item)
        {
            lock (Data)
            {
                return Data.ContainsKey(item);
            }
        }

        public int Count
        {
            get
            {
                lock (Data) {
                    return Data.Count;
                }
            }
        }

        /// <summary>
        /// The lock is held while action runs for every key. Other threads wait until it ends, and
        /// if action changes this set the enumeration of the underlying Dictionary throws.
        /// </summary>
        public void ForEach(System.Action<T> action)
        {
            lock(Data)
            {
                foreach (T key in Data.Keys)
                {
                    action(key);
                }
            }
        }
    }


    public class SafeSet<T> : SafeSet<T, System.Collections.Generic.Dictionary<T, byte>>
    {
        /// <summary>
        /// Returns true whether or not the item was already present.
        /// </summary>
        public bool Add(T item)
        {
            Set(item);
            return true;
        }

        public bool Contains(T item)
        {
            return Has(item);
        }
    }

    /// <summary>
    /// Wraps a BitArray whose every read and write takes a lock on the array.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class SafeBitArray {
        protected readonly System.Collections.BitArray Array;

        public SafeBitArray(int length)
        {
            Array = new System.Collections.BitArray(length);
        }

        /// <summary>
        /// Starts with a copy of the other array's bits, so later changes to either array do not
        /// affect the other.
        /// </summary>
        public SafeBitArray(SafeBitArray other)
        {
            Array = new System.Collections.BitArray(other.Array);
        }

        public bool this[int index]
        {
            get
            {
                return Get(index);
            }
            set
            {
                Set(index, value);
            }
        }

        public int Count
        {
            get
            {
                lock(Array) {
                    return Array.Count;
                }
            }
        }

        public bool Get(int index)
        {
            lock (Array)
            {
                return Array.Get(index);
            }
        }

        public void Set(int index, bool value)
        {
            lock (Array)
            {
                Array.Set(index, value);
            }
        }

        public void SetAll(bool value)
        {
            lock (Array)
            {
                Array.SetAll(value);
            }
        }

    }
}

namespace TORLAFEN {
    using System.Threading;
    using System.IO;
    using System.Text;
    using System.Collections.Generic;
	using System;

	public class Log {
		#region External log interface

		/// <summary>
		/// When true, lines that are neither Dbg nor Prf are also echoed to the console by the
		/// built-in writer.
		/// </summary>
		public static bool ConsoleOutput = true;
		private static ILogImpl LogImpl = new InternalLogImpl();
		private const string logpath = "Log";
		/// <summary>
		/// Prf lines are dropped in WriteLine unless this is set.
		/// </summary>
		public static bool WritePerformanceInfo = false; 

		#region LoggingContext

		/// <summary>
		/// Overrides the thread name shown in log lines for the current thread only; if it is null
		/// or empty, Thread.Name is used.
		/// </summary>
		[ThreadStatic]
		public static String CurrentLogicalThread;

		/// <summary>
		/// Holds named stacks of values for one thread. Current&lt;T&gt; reads the stack keyed by
		/// the short type name, so two types with the same name share a stack. A missing key or an
		/// empty stack yields default(T).
		/// </summary>
		public class Context {
			public CreatingDictionary<string, LogStack> Stacks = new CreatingDictionary<string, LogStack>(prop => new LogStack());
			
			public T Current<T>() {
				object r = Current(typeof(T).Name);
				if (r == null)
					r=default(T);
				return (T) r;
			}

			public object Current(string propName) {
				LogStack stack;
				if (Stacks.TryGetValue(propName, out stack))
					return stack.Peek();
				return null;
			}
		}

		/// <summary>
		/// Push returns a frame that remembers the depth before it. Disposing the frame pops back
		/// to that depth, which also removes any later frames that were never disposed. This is
		/// meant for using blocks. Pop and Peek return null on an empty stack.
		/// </summary>
		public class LogStack {
			struct StackFrame : IDisposable {
				public readonly object Item;
				Stack<StackFrame> _stack;
				int _depth;
				internal StackFrame(Stack<StackFrame> stack, object item) {
					this.Item = item;
					this._stack = stack;
					_depth = stack.Count;
					stack.Push(this);
				}
				public void Dispose() {
					while (_stack.Count > _depth)
						_stack.Pop();
				}
			}
			Stack<StackFrame> _items = new Stack<Log.LogStack.StackFrame>();

			public IDisposable Push(object val) {
				return new StackFrame(_items, val);
			}

			public object Pop() {
				if (_items.Count > 0)
					return _items.Pop().Item;
				return null;
			}

			public object Peek() {
				if (_items.Count > 0)
					return _items.Peek().Item;
				return null;
			}

			public override string ToString() {
				var val = Peek();
				if (val != null)
					return val.ToString();
				return "<NULL>";
			}
		}
		[ThreadStatic]
		private static Context _threadContext;
		/// <summary>
		/// Created lazily, once per thread, because the backing field is ThreadStatic.
		/// </summary>
		public static Context ThreadContext {
			get {
				if (_threadContext == null)
					_threadContext = new Context();
				return _threadContext;
			}
		}

		#endregion

		private Log() {
		}

		private static string _CurrentLogicalThread {
			get {
				if (string.IsNullOrEmpty(CurrentLogicalThread))
					return Thread.CurrentThread.Name;
				return CurrentLogicalThread;
			}
		}

		/// <summary>
		/// Stops the current implementation before swapping it in. The new one is not started here,
		/// so Start must be called afterwards.
		/// </summary>
		public static void Initialize(ILogImpl logImpl) {
			if (logImpl == null)
				throw new System.ArgumentNullException("logImpl");

			LogImpl.Stop();
			LogImpl = logImpl;
		}

		public static void Start() {
			Start(logpath);
		}

		public static void Start(string path) {
			LogImpl.Start(path);
		}

		public static void Stop() {
			LogImpl.Stop();
		}

		public static void WriteLine(string format, params object[] args) {
			WriteLine(Severity.Dbg, format, args);
		}

		/// <summary>
		/// Any exception from the implementation is swallowed, so logging never throws to the
		/// caller.
		/// </summary>
		public static void WriteLine(Severity severity, string format, params object[] args) {
			if (severity == Severity.Prf && !WritePerformanceInfo)
				return;
			try {
				LogImpl.WriteLine(severity, format, args);
			} catch {
				// ignore
			}
		}
		#endregion

		#region Internal logimpl
		class InternalLogImpl : ILogImpl {
			#region LogItem
			public class LogItem {
				public Severity Severity;
				public string Message;
				public string ThreadName;
				public DateTime Timestamp;

				/// <summary>
				/// Thread name and timestamp are taken here on the calling thread, not on the
				/// logger thread. The shown name and time therefore belong to the caller. A thread
				/// with no name gets a "System #" label built from its hash code.
				/// </summary>
				public LogItem(Severity severity, string message) {
					this.Severity = severity;
					Message = message;
					ThreadName = _CurrentLogicalThread;
					if (string.IsNullOrEmpty(ThreadName)) {
						ThreadName = "System #" + Thread.CurrentThread.GetHashCode().ToString();
					}

					Timestamp = ExactTime.Now;
				}

			}
			#endregion LogItem

			object SyncRoot = new object();
			TextWriter m_writer;
			SyncQueue<LogItem> m_que = new SyncQueue<LogItem>();
			string ProcName = string.Empty;
			string logpath = "Log";
			/// <summary>
			/// Starts true, so WriteLine drops messages until createFile opens a file.
			/// </summary>
			volatile bool m_stopped = true;
			DateTime m_date;
            

			Thread m_Thread;

			

			/// <summary>
			/// The path is always stored, even when already running; a running logger uses it at
			/// its next daily file change. The writer thread is a below-normal background thread,
			/// so it does not keep the process alive.
			/// </summary>
			public void Start(string path) {
				logpath = path;
				if (!m_stopped)
					return;

				var proc = System.Diagnostics.Process.GetCurrentProcess();
				ProcName = Path.GetFileNameWithoutExtension(proc.MainModule.FileName);

				createFile(DateTime.Today);

				m_Thread = new Thread(new ThreadStart(ThreadProc));
				m_Thread.IsBackground = true;
				m_Thread.Priority = ThreadPriority.BelowNormal;
				m_Thread.Name = "Logger";
				m_Thread.Start();
				
			}


			/// <summary>
			/// Opens the file for appending, as ASCII, at path\ProcNameyyyyMMdd.log. If that fails,
			/// it tries _1 through _9 suffixes, ten attempts in all. Success clears m_stopped. If
			/// every attempt fails, m_stopped is set, so new messages are dropped and the writer
			/// thread ends once the queue drains.
			/// </summary>
			private void createFile(DateTime date) {
				if (m_writer != null)
					m_writer.Close();
				m_date = date;
				if (!Directory.Exists(logpath))
					Directory.CreateDirectory(logpath);
				var fBaseName = logpath + @"\" + ProcName + m_date.ToString("yyyyMMdd");
				var fName = fBaseName;
				for (int i = 0; i < 10; i++) {
					try {
						m_writer = new StreamWriter(fName + ".log", true, Encoding.ASCII);
						m_stopped = false;
						return;
					} catch {
						fName = string.Format("{0}_{1}", fBaseName, i + 1);
					}
				}
				m_stopped = true;
			}

			/// <summary>
			/// Joins the thread only if it was started. The thread's loop keeps running while items
			/// remain queued, so pending lines are written before the writer is flushed and closed.
			/// </summary>
			public void Stop() {
				m_stopped = true;
				if (m_Thread != null && (m_Thread.ThreadState & System.Threading.ThreadState.Unstarted) != System.Threading.ThreadState.Unstarted) {
					m_Thread.Join();
				}
				if (m_writer != null) {
					m_writer.Flush();
					m_writer.Close();
				}
			}

			// this method is asynchroneus
			public void WriteLine(Severity severity, String format, params object[] args) {
				if (m_stopped)
					return;
				try {
					// string.Format runs only when there are arguments, so a message without
					// arguments may contain braces. A bad format is logged as an error line with
					// the exception and the argument count instead.
					string message = args.Length == 0 ? format : string.Format(format, args);
					m_que.Enqueue(new LogItem(severity, message));
				} catch (Exception e) {
					m_que.Enqueue(new LogItem(severity, string.Format("log error {0} : format {1}, params {2}", e, format, args.Length)));
				}
			}

			private void ThreadProc() {
				// Runs until the logger is stopped and the queue is empty. An item of null from
				// Dequeue is skipped. An exception is printed to the console, followed by a 100 ms
				// pause so a repeating failure does not spin.
				while (!m_stopped || m_que.Count > 0) {
					try {
						var item = m_que.Dequeue(10);
						if (item != null) {
							Process(item.Severity, item.Message, item.ThreadName, item.Timestamp);
						}
					} catch (Exception ex) {
						Console.WriteLine("Log exception: {0}", ex);
						Thread.Sleep(100);
					}
				}
			}

			void Process(Severity severity, string message, string tname, DateTime timestamp) {
				if (severity != Severity.Dbg && severity != Severity.Prf && ConsoleOutput)
					Console.WriteLine("{0}\t{1}\t{2}", timestamp.ToString("HH:mm"), severity, message);
				// Rolls to a new file when an item's date differs from the open file's date, so
				// items written after midnight go to the next day's file.
				if (m_date.Date != timestamp.Date)
					createFile(timestamp.Date);
				// Carriage returns and line feeds become tabs so each record stays on one line.
				// The writer is flushed after every record.
				m_writer.WriteLine("{0}\t{1}\t{2}\t{3}", timestamp.ToString("HH:mm:ss.fff"), severity, tname, message.Replace('\r', '\t').Replace('\n', '\t'));
				m_writer.Flush();
			}

		}
		#endregion Internal logimpl
	}

    /// <summary>
    /// Gives finer resolution than DateTime.Now by adding Stopwatch time to a base clock reading.
    /// If the base is 12:00:00.000 and 30.5 s have elapsed, Now is 12:00:30.500. After more than a
    /// minute the base is re-read and the stopwatch restarted, to limit drift.
    /// </summary>
    public static class ExactTime {
        private static DateTime reftime;
        private static System.Diagnostics.Stopwatch sw;

        static ExactTime() {
            sw = new System.Diagnostics.Stopwatch();
            reftime = DateTime.Now;
            sw.Start();
        }

        public static DateTime Now {
            get {
                if (sw.Elapsed > TimeSpan.FromMinutes(1)) {
                    reftime = DateTime.Now;
                    sw.Reset();
                    sw.Start();
                    return reftime;
                }
                return reftime + sw.Elapsed;
            }
        }
    }
}

namespace TORLAFEN.CommLib {
	using System.IO;
	using System;
	using System.Security.Cryptography;
	using System.Net.Sockets;
	using System.Runtime.InteropServices;
	using TORLAFEN.Protocol;
	using system = System;


    public class PacketSocket : IDisposable {
        /// <summary>
        /// MaxBuf caps each Send or Receive at 64 KiB; MaxLen caps a packet at 256 MiB.
        /// </summary>
        const int MaxBuf = 65536;
        const int MaxLen = 268435456;

        private Socket m_Sock;
        private byte[] lenbuf = new byte[4];
        private byte[] packet;

        private long m_InCount, m_OutCount;
		

        public PacketSocket(Socket sock) {
            this.m_Sock = sock;

            this.Init();
        }


        /// <summary>
        /// Sends the packet with its length prefix, calling Send until every byte is out. A zero
        /// return is treated as a disconnect.
        /// </summary>
        public void Write(byte[] buffer) {
            WriteLen(AddLength(buffer));
        }

        private byte[] AddLength(byte[] packet) {
            var ms = new MemoryStream(packet.Length + 4);
            var bw = new BinaryWriter(ms);
            // BinaryWriter writes the Int32 little-endian, in the layout that Read decodes with
            // BitConverter on a little-endian machine.
            bw.Write(packet.Length);
            bw.Write(packet, 0, packet.Length);
            byte[] res = ms.ToArray();
            ms.Dispose();
            return res;
        }

        public void WriteLen(byte[] buf) {
            int pos = 0;
            while (pos < buf.Length) {
                int len = m_Sock.Send(buf, pos, Math.Min(MaxBuf, buf.Length - pos), SocketFlags.None);
                if (len == 0) throw new IOException("Disconnected");
                pos += len;
            }
            m_OutCount++;
        }

        [System.Diagnostics.DebuggerHidden]
        public byte[] Read() {
            ReadLen(lenbuf, 4);
            var length = BitConverter.ToInt32(lenbuf, 0);
            if (length > MaxLen || length < 0) throw new IOException("Invalid packet length");
            packet = new byte[length];
            ReadLen(packet, length);
            
            m_InCount++;
            return packet;
        }

        [System.Diagnostics.DebuggerHidden]
        private void ReadLen(byte[] buf, int length) {
            int pos = 0;
            while (pos < length) {
                int len = m_Sock.Receive(buf, pos, Math.Min(MaxBuf, length - pos), SocketFlags.None);
                if (len == 0) throw new IOException("Disconnected");
                pos += len;
            }
        }

        internal void Close() {
			try {
				if (m_Sock.Connected)
					m_Sock.Disconnect(false);
				m_Sock.Close();
			} catch { }
            
        }

        public string GetStats() {
            return string.Format("Rcv: {0:#,0.0}K\tWrt: {1:#,0.0}K", m_InCount / 1024.0, m_OutCount / 1024.0);
        }

        public override string ToString() {
            try {
                return m_Sock.RemoteEndPoint.ToString();
            } catch (Exception e) {
                return e.Message;
            }
        }

        private void Init() {
           
        }

        /// <summary>
        /// AsyncState and AsyncWaitHandle return null, so callers cannot wait on a handle and must
        /// use the callback. Complete runs Callback at most once. The CompletedSynchronously setter
        /// can only turn the flag from true to false.
        /// </summary>
        private class AsyncResult : IAsyncResult, IDisposable {
            public Exception Exception;
            public byte[] Buffer;
            public int BufPos;
            public AsyncCallback Callback;
            public AsyncCallback InternalCallback;
            private bool m_sync = true;
            private volatile bool m_completed;
            public object AsyncState {
                get {
                    return null;
                }
            }

            public system.Threading.WaitHandle AsyncWaitHandle {
                get { return null; }
            }

            public bool CompletedSynchronously {
                get { return m_sync; }
                set { m_sync &= value; }
            }

            public bool IsCompleted {
                get { return m_completed; }
            }

            public void Complete() {
                if (!m_completed) {
                    m_completed = true;
                    Callback(this);
                    Callback = null;
                }
            }

            #region IDisposable Members

            public void Dispose() {

            }

            #endregion
        }

        public IAsyncResult BeginWrite(byte[] buf, AsyncCallback callback, object state) {
            byte[] b = AddLength(buf);
            return m_Sock.BeginSend(b, 0, b.Length, SocketFlags.None, callback, state);
        }

        public void EndWrite(IAsyncResult ar) {
            m_Sock.EndSend(ar);
            m_OutCount++;
        }

        /// <summary>
        /// Starts a two-stage read: first the four length bytes with OnLenRead, then the payload
        /// with OnPacketRead. Any failure stores an exception and completes early. The callback may
        /// run on a socket I/O thread, or on the calling thread if BeginReceive throws.
        /// </summary>
        internal IAsyncResult BeginRead(AsyncCallback callback) {
            AsyncResult ar = new AsyncResult() { 
                Callback = callback, 
                Buffer = new byte[4], 
                BufPos = 0, 
                InternalCallback = OnLenRead 
            };
            DoRead(ar);
            return ar;
        }

        private void OnLenRead(IAsyncResult ar) {
            AsyncResult r = (ar as AsyncResult);
            int length = BitConverter.ToInt32(r.Buffer, 0);
            if (length > MaxLen || length < 0) {
                r.Exception = new IOException("Invalid packet length");
                r.Complete();
                return;
            }
            
            // heartbeat
            if (length == 0) {
                r.Buffer = new byte[length];
                r.BufPos = 0;
                r.Complete();
                return;
            }

            r.Buffer = new byte[length];
            r.BufPos = 0;
            r.InternalCallback = OnPacketRead;
            DoRead(r);
        }

        private void OnPacketRead(IAsyncResult ar) {
            AsyncResult r = (ar as AsyncResult);
            r.Complete();
        }

        /// <summary>
        /// Asks only for the bytes still missing, at most MaxBuf. OnRead calls this again until the
        /// buffer is full.
        /// </summary>
        private void DoRead(AsyncResult ar) {
            try {
                m_Sock.BeginReceive(ar.Buffer, ar.BufPos, Math.Min(ar.Buffer.Length - ar.BufPos, MaxBuf),
                                SocketFlags.None, OnRead, ar);
            } catch (Exception ex) {
                ar.Exception = ex;
                ar.Complete();
            }
        }

        private void OnRead(IAsyncResult ar) {
            AsyncResult sar = ar.AsyncState as AsyncResult;
            try {
                int len = m_Sock.EndReceive(ar);

                if (len == 0) {
                    sar.Exception = new IOException("Disconnected");
                    sar.Complete();
                    return;
                }

                sar.BufPos += len;
                if (sar.BufPos < sar.Buffer.Length)
                    DoRead(sar);
                else
                    sar.InternalCallback(sar);
            } catch (Exception ex) {
                sar.Exception = ex;
                sar.Complete();
                return;
            }

        }

        /// <summary>
        /// Rethrows a stored read error; otherwise returns the payload, which may be empty.
        /// </summary>
        public byte[] EndRead(IAsyncResult ar) {
            AsyncResult result = ar as AsyncResult;
            if (result.Exception != null)
                throw result.Exception;
            return result.Buffer;
        }

        #region IDisposable Members

        public void Dispose() {

        }

        #endregion

        internal void DropQueue() {
           
        }
    }

    /// <summary>
    /// Turns objects into frames with Serializer and back. The payload is encrypted after
    /// serializing and decrypted before deserializing, but only once SetCryptoProvider has been
    /// called. An empty payload reads back as null.
    /// </summary>
    public class ProtoSocket : IDisposable {
        private PacketSocket m_Socket;
        public ProtoSocket(PacketSocket socket) {
            m_Socket = socket;
        }

        private ICryptoTransform m_encryptor, m_decryptor;

        [System.Diagnostics.DebuggerHidden]
        public T Read<T>() where T : class, new() {
            byte[] data = m_Socket.Read();
            if (data != null && data.Length > 0)
                return Serializer.Deserialize<T>(Decrypt(data));
            else return default(T);
        }

        public IAsyncResult BeginRead(AsyncCallback callback) {
            return m_Socket.BeginRead(callback);
        }

        public T EndRead<T>(IAsyncResult ar) where T : class, new() {
            var data = m_Socket.EndRead(ar);
            if (data != null && data.Length > 0)
                return Serializer.Deserialize<T>(Decrypt(data));
            else return default(T);
        }

        private byte[] Decrypt(byte[] src) {
            int len=src.Length;
            return Decrypt(src, ref len);
        }

        /// <summary>
        /// Reads plaintext into a buffer the size of the ciphertext, then trims it to the decrypted
        /// length, which also goes to len.
        /// </summary>
        private byte[] Decrypt(byte[] src,ref int len) {
            if (m_decryptor == null) return src;

            var memoryStream = new MemoryStream(src);
            var cryptoStream = new CryptoStream(memoryStream, m_decryptor, CryptoStreamMode.Read);
            var result = new byte[src.Length];
            int total = 0, n;
            while ((n = cryptoStream.Read(result, total, src.Length - total)) > 0) total += n;
            len = total;
            Array.Resize(ref result, total);
            return result;
        }

        private byte[] Encrypt(byte[] data) {
            if (m_encryptor == null) return data;

            var memoryStream = new MemoryStream();
            var cryptoStream = new CryptoStream(memoryStream, m_encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(data, 0, data.Length);
            // FlushFinalBlock writes the final padded block; without it the last bytes would be
            // missing from the output.
            cryptoStream.FlushFinalBlock();
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Both transforms come from the same algorithm object, so the peer must set matching
        /// settings. Only reads and writes after this call are affected.
        /// </summary>
        public void SetCryptoProvider(SymmetricAlgorithm provider) {
            this.m_encryptor = provider.CreateEncryptor();
            this.m_decryptor = provider.CreateDecryptor();
        }

        public void Write<T>(T item) {
            m_Socket.Write(Encrypt(Serializer.Serialize(item)));
        }


        public IAsyncResult BeginWrite<T>(T item, AsyncCallback callback) {
            return m_Socket.BeginWrite(Encrypt(Serializer.Serialize(item)), callback, this);
        }

        public void EndWrite(IAsyncResult ar) {
            m_Socket.EndWrite(ar);
        }

        /// <summary>
        /// Keep-alive sends an empty payload without encryption, so the frame holds only a zero
        /// length. The reading side treats it as a heartbeat and returns null.
        /// </summary>
        static byte[] ping = new byte[0];
        internal IAsyncResult WriteKeepAlive(AsyncCallback callback) {
            return m_Socket.BeginWrite(ping, callback, this);
        }

        internal void WriteKeepAliveSync () {
            m_Socket.Write(ping);
        }

        public void Close() {
            m_Socket.Close();
        }

        public string GetStats() {
            return m_Socket.GetStats();
        }

        #region IDisposable Members

        public void Dispose() {
            m_Socket.Dispose();
        }

        #endregion


        public void DropQueue() {
            m_Socket.DropQueue();
        }
    }
}
