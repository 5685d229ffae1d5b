using System;
using System.IO;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
	// Token: 0x02000069 RID: 105
	[Serializable]
	internal class NonClosableStream : Stream
	{
		private Stream m_stream;

		private bool m_isClosed;

		// Token: 0x060003ED RID: 1005 RVA: 0x00011E88 File Offset: 0x00010088
		public NonClosableStream(Stream stream)
		{
			// No null check; a null inner stream fails only when a member is first used.
			this.m_stream = stream;
			this.m_isClosed = false;
		}

		// Token: 0x060003EE RID: 1006 RVA: 0x00011E9E File Offset: 0x0001009E
		public void checkIfClosedOrDisposed()
		{
			// Every forwarding member checks this first, so use after Close throws
			// ObjectDisposedException even though the inner stream still works.
			if (this.m_isClosed)
			{
				throw new ObjectDisposedException("NonClosableStream has been closed or disposed.");
			}
		}

		// Token: 0x17000060 RID: 96
		// (get) Token: 0x060003EF RID: 1007 RVA: 0x00011EB3 File Offset: 0x000100B3
		public Stream WrappedStream
		{
			get
			{
				// Returns the inner stream even after Close, so callers can keep using it
				// directly.
				return this.m_stream;
			}
		}

		// Token: 0x17000061 RID: 97
		// (get) Token: 0x060003F0 RID: 1008 RVA: 0x00011EBB File Offset: 0x000100BB
		public bool IsClosed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_isClosed;
			}
		}

		// Token: 0x060003F1 RID: 1009 RVA: 0x00011EC3 File Offset: 0x000100C3
		public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{
			this.checkIfClosedOrDisposed();
			return this.WrappedStream.BeginRead(buffer, offset, count, callback, state);
		}

		// Token: 0x060003F2 RID: 1010 RVA: 0x00011EDB File Offset: 0x000100DB
		public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{
			this.checkIfClosedOrDisposed();
			return this.WrappedStream.BeginWrite(buffer, offset, count, callback, state);
		}

		// Token: 0x060003F3 RID: 1011 RVA: 0x00011EF3 File Offset: 0x000100F3
		public override void Close()
		{
			// Close is idempotent; Stream.Dispose calls Close, so disposing a reader or writer
			// built on this wrapper flushes but never closes the inner stream.
			if (!this.m_isClosed)
			{
				// Flush happens before the flag is set, because Flush on this wrapper would throw
				// once it is marked closed.
				this.WrappedStream.Flush();
				this.m_isClosed = true;
			}
		}

		// Token: 0x060003F4 RID: 1012 RVA: 0x00011F0F File Offset: 0x0001010F
		public override int EndRead(IAsyncResult asyncResult)
		{
			this.checkIfClosedOrDisposed();
			return this.WrappedStream.EndRead(asyncResult);
		}

		// Token: 0x060003F5 RID: 1013 RVA: 0x00011F23 File Offset: 0x00010123
		public override void EndWrite(IAsyncResult asyncResult)
		{
			this.checkIfClosedOrDisposed();
			this.WrappedStream.EndWrite(asyncResult);
		}

		// Token: 0x060003F6 RID: 1014 RVA: 0x00011F37 File Offset: 0x00010137
		public override void Flush()
		{
			this.checkIfClosedOrDisposed();
			this.WrappedStream.Flush();
		}

		// Token: 0x060003F7 RID: 1015 RVA: 0x00011F4A File Offset: 0x0001014A
		public override int Read(byte[] buffer, int offset, int count)
		{
			this.checkIfClosedOrDisposed();
			return this.WrappedStream.Read(buffer, offset, count);
		}

		// Token: 0x060003F8 RID: 1016 RVA: 0x00011F5F File Offset: 0x0001015F
		public override int ReadByte()
		{
			this.checkIfClosedOrDisposed();
			return this.WrappedStream.ReadByte();
		}

		// Token: 0x060003F9 RID: 1017 RVA: 0x00011F72 File Offset: 0x00010172
		public override long Seek(long offset, SeekOrigin origin)
		{
			this.checkIfClosedOrDisposed();
			return this.WrappedStream.Seek(offset, origin);
		}

		// Token: 0x060003FA RID: 1018 RVA: 0x00011F87 File Offset: 0x00010187
		public override void SetLength(long value)
		{
			this.checkIfClosedOrDisposed();
			this.WrappedStream.SetLength(value);
		}

		// Token: 0x060003FB RID: 1019 RVA: 0x00011F9B File Offset: 0x0001019B
		public override void Write(byte[] buffer, int offset, int count)
		{
			this.checkIfClosedOrDisposed();
			this.WrappedStream.Write(buffer, offset, count);
		}

		// Token: 0x060003FC RID: 1020 RVA: 0x00011FB0 File Offset: 0x000101B0
		public override void WriteByte(byte value)
		{
			this.checkIfClosedOrDisposed();
			this.WrappedStream.WriteByte(value);
		}

		// Token: 0x17000062 RID: 98
		// (get) Token: 0x060003FD RID: 1021 RVA: 0x00011FC4 File Offset: 0x000101C4
		public override bool CanRead
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// The Can properties return false after Close instead of throwing, as Stream
				// callers expect of a closed stream.
				return !this.m_isClosed && this.WrappedStream.CanRead;
			}
		}

		// Token: 0x17000063 RID: 99
		// (get) Token: 0x060003FE RID: 1022 RVA: 0x00011FDB File Offset: 0x000101DB
		public override bool CanSeek
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return !this.m_isClosed && this.WrappedStream.CanSeek;
			}
		}

		// Token: 0x17000064 RID: 100
		// (get) Token: 0x060003FF RID: 1023 RVA: 0x00011FF2 File Offset: 0x000101F2
		public override bool CanWrite
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return !this.m_isClosed && this.WrappedStream.CanWrite;
			}
		}

		// Token: 0x17000065 RID: 101
		// (get) Token: 0x06000400 RID: 1024 RVA: 0x00012009 File Offset: 0x00010209
		public override long Length
		{
			get
			{
				this.checkIfClosedOrDisposed();
				return this.WrappedStream.Length;
			}
		}

		// Token: 0x17000066 RID: 102
		// (get) Token: 0x06000401 RID: 1025 RVA: 0x0001201C File Offset: 0x0001021C
		// (set) Token: 0x06000402 RID: 1026 RVA: 0x0001202F File Offset: 0x0001022F
		public override long Position
		{
			get
			{
				this.checkIfClosedOrDisposed();
				return this.WrappedStream.Position;
			}
			set
			{
				this.checkIfClosedOrDisposed();
				this.WrappedStream.Position = value;
			}
		}
	}
}
