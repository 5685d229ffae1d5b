/*
 * Frames byte packets over a stream with a 4-byte length prefix and reads them back, either
 * blocking or asynchronously. Reads append incoming chunks to a shared receive buffer. Decode
 * scans that buffer for one complete packet at a time and keeps any extra bytes for the next read.
 * Writes go one at a time through the m_inWrite flag. An asynchronous write that finds another in
 * progress is queued, and CheckQueue hands the slot to the next queued write. The blocking Write
 * waits on m_WriteLock until the slot is free. Begin calls return a private AsyncResult, which End
 * calls wait on, dispose and rethrow errors from.
 */
namespace TORLAFEN.CommLib
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Threading;

	/// <summary>
	/// Summary description for PacketStream.
	/// </summary>
	public class PacketStream : IDisposable
	{
		#region Implementation
		/// <summary>
		/// Largest chunk read from or written to the underlying stream in one call, and the initial
		/// capacity of each receive buffer.
		/// </summary>
		private const int bufsize = 16384;
		/// <summary>
		/// Upper limit for a declared packet length; a larger or negative header makes Decode throw
		/// InvalidDataException.
		/// </summary>
		private const int MaxSize = 0x10000000;
		private byte[] m_buffer = new byte[bufsize];
		private MemoryStream m_RcvBuf = new MemoryStream(bufsize);
		/// <summary>
		/// Signaled while no writer holds the slot: Reset when a writer takes m_inWrite, Set when
		/// the slot is released, so the blocking Write can wait on it.
		/// </summary>
		ManualResetEvent m_WriteLock = new ManualResetEvent(true);
		/// <summary>
		/// Asynchronous writes waiting for the slot, sent in arrival order by CheckQueue.
		/// </summary>
		Queue<AsyncResult> m_Queue = new Queue<AsyncResult>();

		private Stream m_Stream;
		long m_InCount;
		bool m_inWrite = false;
		long m_OutCount;

		#region C_TOR
		/// <summary>
		/// Initializes a new instance of the <see cref="PacketStream"/> class.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public PacketStream(Stream stream)
		{
			m_Stream = stream;
		}
		#endregion
		#region Read
		#region BeginRead
		/// <summary>
		/// Begins the read.
		/// </summary>
		/// <param name="callback">The callback.</param>
		/// <returns></returns>
		public IAsyncResult BeginRead(AsyncCallback callback)
		{
			AsyncResult ar = new AsyncResult() { Callback = callback };
			// A previous read may already have buffered a whole packet; decoding with no new data
			// serves it at once, completing synchronously and invoking the callback on this
			// thread.
			ar.Buffer = Decode(null, 0);
			if(ar.Buffer != null)
				ar.Complete();
			else
				m_Stream.BeginRead(m_buffer, 0, bufsize, new AsyncCallback(OnRead), ar);
			return ar;
		}


		private void OnRead(IAsyncResult ar)
		{
			AsyncResult par = (AsyncResult)ar.AsyncState;
			par.CompletedSynchronously = ar.CompletedSynchronously;
			byte[] result = null;
			try
			{
				int cnt = m_Stream.EndRead(ar);
				if(cnt == 0)
				{ // end of data
					par.Exception = new EndOfStreamException("Connection closed");
					par.Complete();
					return;
				}
				result = Decode(m_buffer, cnt);
				// With no full packet yet, reading continues with the same result object; if the
				// stream can no longer read, the result completes with a null buffer.
				if(result == null && m_Stream.CanRead)
				{
					m_Stream.BeginRead(m_buffer, 0, bufsize, new AsyncCallback(OnRead), par);
					return;
				}
			}
			catch(Exception ex)
			{
				par.Exception = ex;
			}
			par.Buffer = result;
			par.Complete();
		}
		#endregion
		#region EndRead
		/// <summary>
		/// Ends the read.
		/// </summary>
		/// <param name="ar">The ar.</param>
		/// <returns></returns>
		public byte[] EndRead(IAsyncResult ar)
		{
			AsyncResult par = (AsyncResult)ar;
			// Blocks until Complete sets the handle, then disposes it; any exception stored by the
			// read or write path is rethrown here.
			par.AsyncWaitHandle.WaitOne();
			par.Dispose();
			if(par.Exception != null)
				throw par.Exception;
			return par.Buffer;
		}
		#endregion

		#region Read

		/// <summary>
		/// Reads packet from the stream.
		/// </summary>
		/// <returns></returns>
		public byte[] Read()
		{
			int cnt = m_Stream.Read(m_buffer, 0, bufsize);
			if(cnt == 0)
				throw new EndOfStreamException("Connection closed");
			byte[] packet=Decode(m_buffer,cnt);
			// A partial packet leaves its bytes in m_RcvBuf, so the next read continues from them.
			if(packet==null)
				return Read();
			return packet;
		}

		#endregion
		#region Decode
		/// <summary>
		/// Decodes the specified buffer.
		/// </summary>
		/// <param name="buf">The buffer.</param>
		/// <param name="size">The size.</param>
		/// <returns></returns>
		private byte[] Decode(byte[] buf, int size)
		{
			byte[] ret = null;
			long oldPos = m_RcvBuf.Position;
			if(size > 0)
			{
				// New bytes are appended at the end while the position stays on the first unread
				// byte.
				m_RcvBuf.Seek(0, SeekOrigin.End);
				m_RcvBuf.Write(buf, 0, size);
				m_RcvBuf.Position = oldPos;
			}
			BinaryReader br = new BinaryReader(m_RcvBuf);
			if(m_RcvBuf.Length - m_RcvBuf.Position >= 4)
			{ // len read
				// Reads the length as a little-endian Int32, matching BinaryWriter in the write
				// paths.
				int size2 = br.ReadInt32();
				if(size2 < 0 || size2 > MaxSize)
					throw new InvalidDataException(); // drop connection
				// Zero length yields an empty packet. If the payload is not fully buffered, the
				// position rewinds to before the header so the next call rereads it.
				if(size2 == 0)
					ret = new byte[0];
				else
					if(m_RcvBuf.Length - m_RcvBuf.Position < size2)
						m_RcvBuf.Position = oldPos;
					else
					{
						ret = br.ReadBytes(size2);
						m_InCount += size2;
					}
			}
			// When everything has been consumed, a fresh buffer replaces the old one. Otherwise a
			// buffer over 0x40000 bytes that is more than half consumed is compacted: at length
			// 300000 and position 200000, 100000 unread bytes are copied into a stream of capacity
			// 116384.
			if(m_RcvBuf.Position == m_RcvBuf.Length && m_RcvBuf.Length > 0)
				m_RcvBuf = new MemoryStream(bufsize);
			else
				if(m_RcvBuf.Length > 0x40000 && m_RcvBuf.Position > m_RcvBuf.Length / 2)
				{
					byte[] buf2 = br.ReadBytes((int)(m_RcvBuf.Length - m_RcvBuf.Position));
					m_RcvBuf = new MemoryStream(buf2.Length + bufsize);
					m_RcvBuf.Write(buf2, 0, buf2.Length);
					m_RcvBuf.Position = 0;
				}
			return ret;
		}

		#endregion

		#region AsyncResult

		private class AsyncResult : IAsyncResult, IDisposable
		{
			public Exception Exception;
			public byte[] Buffer;
			/// <summary>
			/// Count of Buffer bytes already handed to BeginWrite.
			/// </summary>
			public int BufPos;
			public AsyncCallback Callback;


			/// <summary>
			/// Gets the wait handle.
			/// </summary>
			/// <value>The wait handle.</value>
			public ManualResetEvent WaitHandle = new ManualResetEvent(false);


			volatile bool m_completed;

			#region IAsyncResult Members
				
			public object AsyncState
			{
				get
				{
					return null;
				}
			}

			public WaitHandle AsyncWaitHandle
			{
				get
				{
					return WaitHandle;
				}
			}

			private bool m_sync = true;
			public bool CompletedSynchronously
			{
				set
				{
					// ANDed, so any asynchronous hop in a multi-step read or write makes the whole
					// operation report false.
					m_sync &= value;
				}
				get
				{
					return m_sync;
				}
			}

			public bool IsCompleted
			{
				get
				{
					return m_completed;
				}
			}
			#endregion
			#region Complete
			/// <summary>
			/// Completes this operation. It calls WaitHandle.Set(), IsComplete=true and runs callback.
			/// </summary>
			public void Complete()
			{
				if(!m_completed)
				{
					// The handle is set before the callback runs, so a callback that calls EndRead
					// or EndWrite does not block; the flag stops a second Complete from running
					// the callback again.
					m_completed = true;
					if(WaitHandle != null)
						WaitHandle.Set();
					Callback(this);
					Callback = null;
				}
			}
			#endregion
			#region IDisposable Members
			public void Dispose()
			{
				WaitHandle.Dispose();
				WaitHandle = null;
			}
			#endregion
		}
		#endregion

		#endregion
		#region Write
		#region BeginWrite
		/// <summary>
		/// Begins the write.
		/// </summary>
		/// <param name="packet">The packet.</param>
		/// <param name="callback">The callback.</param>
		/// <returns></returns>
		public IAsyncResult BeginWrite(byte[] packet, AsyncCallback callback)
		{
			MemoryStream ms = new MemoryStream(packet.Length + 4);
			BinaryWriter bw = new BinaryWriter(ms);
			// The frame is the 4-byte length followed by the payload.
			bw.Write(packet.Length);
			bw.Write(packet, 0, packet.Length);
			byte[] buf = ms.ToArray();
			ms.Dispose();
			m_OutCount += packet.Length;
			AsyncResult ar = new AsyncResult() { Callback = callback, Buffer = buf };
			lock(this)
			{
				if(m_inWrite)
				{
					m_Queue.Enqueue(ar);
					return ar;
				}
				// This caller takes the slot and starts sending; the send itself runs outside the
				// lock.
				m_inWrite = true;
				m_WriteLock.Reset();
			}
			SendBufferPortion(ar);
			return ar;
		}

		private void SendBufferPortion(AsyncResult ar)
		{
			// BufPos advances before BeginWrite so the next portion starts after this one; a
			// 40004-byte frame goes out as 16384, 16384 and 7236 bytes.
			int cnt = Math.Min(bufsize, ar.Buffer.Length - ar.BufPos);
			ar.BufPos += cnt;
			m_Stream.BeginWrite(ar.Buffer, ar.BufPos - cnt, cnt, new AsyncCallback(OnWrite), ar);
		}

		private void OnWrite(IAsyncResult ar)
		{
			AsyncResult par = (AsyncResult)ar.AsyncState;
			par.CompletedSynchronously = ar.CompletedSynchronously;
			try
			{
				m_Stream.EndWrite(ar);
				if(par.BufPos < par.Buffer.Length)
				{
					SendBufferPortion(par);
					return;
				}
				par.Complete();
				// Passes the slot to the next queued write, or releases it if none is waiting.
				CheckQueue();
			}
			catch(Exception ex)
			{
				AsyncResult[] dropped = new AsyncResult[0];
				try
				{
					lock(this)
					{
						// After a failed write the queued results are removed and completed
						// with the same error.
						m_inWrite = false;
						dropped = m_Queue.ToArray();
						m_Queue.Clear();
						m_WriteLock.Set();
					}
				}
				catch
				{
				}
				par.Exception = ex;
				par.Complete();
				foreach(AsyncResult q in dropped)
				{
					q.Exception = ex;
					q.Complete();
				}
			}
		}

		private void CheckQueue()
		{
			AsyncResult pending = null;
			lock(this)
			{
				if(m_Queue.Count == 0)
				{
					m_inWrite = false;
					m_WriteLock.Set();
					return;
				}
				// m_inWrite stays true, handing the slot straight to the dequeued write so no
				// other writer can slip in between.
				pending = m_Queue.Dequeue();
			}
			SendBufferPortion(pending);
		}

		#endregion
		#region EndWrite
		/// <summary>
		/// Ends the write.
		/// </summary>
		/// <param name="ar">The ar.</param>
		public void EndWrite(IAsyncResult ar)
		{
			AsyncResult par = (AsyncResult)ar;
			par.AsyncWaitHandle.WaitOne();
			par.Dispose();
			if(par.Exception != null)
				throw par.Exception;
		}
		#endregion
		#region Write/1 arg

		/// <summary>
		/// Writes the specified packet.
		/// </summary>
		/// <param name="packet">The packet.</param>
		public void Write(byte[] packet)
		{
			MemoryStream ms = new MemoryStream(packet.Length + 4);
			BinaryWriter bw = new BinaryWriter(ms);
			bw.Write(packet.Length);
			bw.Write(packet, 0, packet.Length);
			byte[] buf = ms.ToArray();
			ms.Dispose();
			while(true)
			{
				// The flag is rechecked under the lock because another writer may take the slot
				// between the wait and the lock, in which case the loop waits again; an
				// IOException is thrown if the slot stays busy for a minute.
				if(!m_WriteLock.WaitOne(TimeSpan.FromMinutes(1), true))
					throw new IOException("Stream.Write timed out");
				lock(this)
				{
					if(!m_inWrite)
					{
						m_inWrite = true;
						m_WriteLock.Reset();
						break;
					}
				}
			}
			try
			{
				int pos = 0;
				while(pos < buf.Length)
				{
					int cnt = Math.Min(bufsize, buf.Length - pos);
					m_Stream.Write(buf, pos, cnt);
					pos += cnt;
				}
				m_OutCount += buf.Length;
			}
			finally
			{
				// Releases the slot or starts the next queued asynchronous write, even when this
				// write threw.
				CheckQueue();
			}
		}

		#endregion
		#endregion
		#region IDisposable Members
		#region Close
		/// <summary>
		/// Closes this instance.
		/// </summary>
		public void Close()
		{
			m_Stream.Close();
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			m_Stream.Dispose();
			m_RcvBuf.Dispose();
		}
		#endregion
		#endregion
		#region Stats
		/// <summary>
		/// Gets the stats.
		/// </summary>
		/// <returns></returns>
		public string GetStats()
		{
			// Shows byte counts in KiB with one decimal; for example, 2048 bytes received prints
			// Rcv: 2.0K.
			return String.Format("Rcv: {0:#,0.0}K\tWrt: {1:#,0.0}K\tQue: {2}",
				m_InCount / 1024.0,
				m_OutCount / 1024.0,
				m_Queue.Count);
		}
		#endregion
		#endregion

		#region DropQueue
		/// <summary>
		/// Drops the queue.
		/// </summary>
		internal void DropQueue()
		{
			// Queued writes are discarded unsent; a write already in progress continues.
			lock(this)
				m_Queue.Clear();
		}
		#endregion
	}
}
