namespace TORLAFEN.CommLib
{
	using System;
	using System.IO;
	using System.Security.Cryptography;

	/// <summary>
	/// Summary description for ProtoStream.
	/// </summary>
	public class ProtoStream : IDisposable
	{
		/// <summary>
		/// A zero-length payload goes out as a bare 4-byte zero length prefix; Read and EndRead
		/// return null for it instead of deserializing.
		/// </summary>
		private static byte[] ping = new byte[0];
		private PacketStream m_Stream;
		private ICryptoTransform m_encryptor = null;
		private ICryptoTransform m_decryptor = null;

		#region C_TOR
		/// <summary>
		/// Initializes a new instance of the <see cref="ProtoStream"/> class.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public ProtoStream(PacketStream stream)
		{
			m_Stream = stream;
		}
		#endregion

		#region Read
		/// <summary>
		/// Creates packet reader for the specified stream.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public T Read<T>()
			where T : class,new()
		{
			byte[] buffer = m_Stream.Read();
			if(buffer != null && buffer.Length > 0)
				return Protocol.Serializer.Deserialize<T>(Decrypt(buffer));
			return null;
		}

		/// <summary>
		/// Begins the read.
		/// </summary>
		/// <param name="callback">The callback.</param>
		/// <returns></returns>
		public IAsyncResult BeginRead(AsyncCallback callback)
		{
			return m_Stream.BeginRead(callback);
		}

		/// <summary>
		/// Ends the read.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="ar">The ar.</param>
		/// <returns></returns>
		public T EndRead<T>(IAsyncResult ar)
			where T : class,new()
		{
			byte[] buffer = m_Stream.EndRead(ar);
			if(buffer != null && buffer.Length > 0)
				return Protocol.Serializer.Deserialize<T>(Decrypt(buffer));
			return null;
		}

		/// <summary>
		/// Decrypts the specified SRC.
		/// </summary>
		/// <param name="src">The SRC.</param>
		/// <returns></returns>
		private byte[] Decrypt(byte[] src)
		{
			// Without a provider, payloads pass through unchanged in both directions, so both ends
			// must call SetCryptoProvider or neither.
			if(m_decryptor != null)
			{
				MemoryStream ms = new MemoryStream(src);
				CryptoStream crypt = new CryptoStream(ms, m_decryptor, CryptoStreamMode.Read);
				// The output buffer is sized to the ciphertext length; padding removal makes the
				// plaintext shorter, so the buffer is trimmed to the bytes actually read.
				byte[] ret = new byte[src.Length];
				int total = 0, n;
				while((n = crypt.Read(ret, total, ret.Length - total)) > 0)
					total += n;
				Array.Resize(ref ret, total);
				return ret;
			}
			return src;
		}
		#endregion

		#region Crypto
		/// <summary>
		/// Encrypts the specified data.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns></returns>
		private byte[] Encrypt(byte[] data)
		{
			if(m_encryptor != null)
			{
				MemoryStream ms = new MemoryStream();
				CryptoStream crypt = new CryptoStream(ms, m_encryptor, CryptoStreamMode.Write);
				crypt.Write(data, 0, data.Length);
				// FlushFinalBlock writes the padded last block; without it the final partial block
				// would never reach ms.
				crypt.FlushFinalBlock();
				return ms.ToArray();
			}
			return data;
		}

		/// <summary>
		/// Sets the crypto provider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		public void SetCryptoProvider(SymmetricAlgorithm provider)
		{
			// The encryptor and decryptor are reused for every packet, so each packet is
			// transformed with the same key and IV starting state.
			m_encryptor = provider.CreateEncryptor();
			m_decryptor = provider.CreateDecryptor();
		}
		#endregion
		#region Write
		/// <summary>
		/// Writes the specified item.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="item">The item.</param>
		public void Write<T>(T item)
		{
			// Order is serialize, then encrypt, then frame, and the receiver undoes it in reverse:
			// unframe, decrypt, deserialize.
			m_Stream.Write(Encrypt(Protocol.Serializer.Serialize<T>(item)));
		}

		/// <summary>
		/// Begins the write.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="item">The item.</param>
		/// <param name="callback">The callback.</param>
		/// <returns></returns>
		public IAsyncResult BeginWrite<T>(T item, AsyncCallback callback)
		{
			return m_Stream.BeginWrite(Encrypt(Protocol.Serializer.Serialize<T>(item)), callback);
		}

		/// <summary>
		/// Ends the write.
		/// </summary>
		/// <param name="ar">The ar.</param>
		public void EndWrite(IAsyncResult ar)
		{
			m_Stream.EndWrite(ar);
		}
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
		}
		#endregion
		#endregion


		#region WriteKeepAlive
		/// <summary>
		/// Begins the write.
		/// </summary>
		/// <param name="callback">The callback.</param>
		/// <returns></returns>
		internal IAsyncResult WriteKeepAlive(AsyncCallback callback)
		{
			// Keep-alives bypass Encrypt, so they stay empty frames that the reader recognises by
			// their length of zero.
			return m_Stream.BeginWrite(ping, callback);
		}


		/// <summary>
		/// Writes the keep alive sync.
		/// </summary>
		internal void WriteKeepAliveSync()
		{
			m_Stream.Write(ping);
		}
		#endregion

		/// <summary>
		/// Gets the stats.
		/// </summary>
		/// <returns></returns>
		public string GetStats()
		{
			return m_Stream.GetStats();
		}

		/// <summary>
		/// Drops the queue.
		/// </summary>
		public void DropQueue()
		{
			m_Stream.DropQueue();
		}
	}
}
