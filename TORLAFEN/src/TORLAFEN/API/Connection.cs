/*
 * Keeps two TCP links to a server: a main order stream and a separate price stream, each wrapped
 * in a ProtoClient that raises callbacks on new messages and on disconnect. Connect and
 * ConnectPrice start asynchronous connects, and their completion callbacks create, wire up and
 * start the streams under _connectionLock. A Challenge on either stream is answered only after the
 * server's RSA key matches RSAPublicKey, and the answer is an encrypted logon built for that
 * stream. Other incoming messages are acknowledged by packet number, have their session ID
 * recorded, go into one shared queue and are signalled through OnObjectReceived; callers drain the
 * queue with Read. Write sends a request to one stream or the other depending on whether it
 * carries a Price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using TORLAFEN.CommLib;
using TORLAFEN.Data;
using TORLAFEN.HashTools;
using TORLAFEN.Protocol;



namespace TORLAFEN.API
{
	/////////////////////////////////////////////////////////////////
	// Connection
	/////////////////////////////////////////////////////////////////

	internal class Connection
	{
		/// <summary>
		/// Guards replacing _stream and _priceStream, the Closed checks and every write; both
		/// socket callback threads and caller methods take it.
		/// </summary>
		private readonly object _connectionLock = new object();
		/// <summary>
		/// Shared by both streams: the message callbacks enqueue and Read dequeues, so main and
		/// price messages are mixed in the order they reach the queue.
		/// </summary>
		private readonly SyncQueue<ClientResponse> _incomingQue = new SyncQueue<ClientResponse>();
        /// <summary>
        /// Write and WriteKeepAlive update this, and keep-alives are sent only after more than
        /// _keepAliveInterval (1 s) has passed since it.
        /// </summary>
        private DateTime _lastWrite = DateTime.UtcNow;
        private readonly TimeSpan _keepAliveInterval = TimeSpan.FromSeconds(1);

		/// <summary>
		/// Expected server key in RSACryptoServiceProvider XML form; ProcessChallenge compares the
		/// challenge key's XML to this string exactly.
		/// </summary>
		internal const string RSAPublicKey = "<RSAKeyValue><Modulus>2zUJOZbpYiUA2SAvACL6b1qkVzEDzmWqIAjC8jf5NYYRzrugSnt4BbqGons23ebdrKwsT/T2PsxHpMgGfkN4J77WhNSfi+FIYOqrHkAcjps3/fEr5MZl04hVj1H8weRk490J9CRNEZeM4zG3iSyNIMz0dUaN2gjsCkKYRAQrodU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
		/// <summary>
		/// Feature flags sent in both the main and the price logon.
		/// </summary>
		private const APIFeatures SupportedFeatures = APIFeatures.LightReconnect | APIFeatures.PasswordExpiration | APIFeatures.ContinuousContracts;
		/// <summary>
		/// Set once per process by the static constructor and sent with main-stream logons.
		/// </summary>
		private static readonly string MachineID;

		private ProtoClient<ClientResponse, ClientRequest> _stream;
		private ProtoClient<ClientResponse, ClientRequest> _priceStream;
        /// <summary>
        /// These stay true from the start of a connect until its callback finishes, so Closed,
        /// PriceClosed and CheckTimeout treat a pending connect as open. They are volatile because
        /// the callbacks run on other threads.
        /// </summary>
        private volatile bool _connecting;
        private volatile bool _priceConnecting;
        /// <summary>
        /// Set only after the price logon reports OK; until then Write drops price requests.
        /// </summary>
        private volatile bool _priceStreamReady;
		private EventHandler _objectReceived;
        /// <summary>
        /// Invoked without a null check when the price logon does not restore the last price
        /// session, so it has to be assigned before the price stream logs on.
        /// </summary>
        public APIAction ResubscribeAll;
		/// <summary>
		/// When enabled, the price callback sleeps after price messages.
		/// </summary>
		public SlowConnectionSimulation SlowConnectionSimulation = new SlowConnectionSimulation();
        public string LastError = string.Empty;

		private ClientInfo _clientInfo;
		private string _user;
		private string _password;
	    private Certificate _certificate;

        /// <summary>
        /// Sent unchanged in both logon requests.
        /// </summary>
        internal string UUID;

		/// <summary>
		/// Last session ID and positive packet number seen on each stream. They are sent back in
		/// the next logon, and on the price side _priceSessionID is compared with the server's
		/// RestoredSessionID.
		/// </summary>
		private int _sessionID;
		private int _packetNo;
		private int _priceSessionID;
		private int _pricePacketNo;


        /// <summary>
        /// Per-slot throttle state for datafeed logging. Because it is a struct, LogDataFeedObject
        /// has to write the changed copy back.
        /// </summary>
        struct LastEntryInfo
        {
            public int DataFeedLogAccumulator;
            public DateTime DateTime;
        }
        /// <summary>
        /// The factory supplies a default entry (counter 0, DateTime.MinValue) for a slot.
        /// </summary>
        private readonly CreatingDictionary<int, LastEntryInfo> _lastDataFeedLog = new CreatingDictionary<int, LastEntryInfo>(i => new LastEntryInfo());
		/// <summary>
		/// Read without a null check by every logging helper and by the price callback, so
		/// SetLoggingConfig has to run before traffic arrives.
		/// </summary>
		private LoggingConfiguration _logConfig;

		private readonly TORLAFENClient _clientSource;

		public Connection(TORLAFENClient clientSource)
		{
			_clientSource = clientSource;
		}
        /// <summary>
        /// Runs the network and WMI lookups once, before the first use of the class.
        /// </summary>
        static Connection()
        {
            MachineID = GetMachineId();
        }

        public bool PriceConnectionReady 
        {
            set 
            {
                _priceStreamReady = value;
            }
        }

		/// <summary>
		/// Handlers are added and removed without a lock. If another thread changes _objectReceived
		/// between the read and CompareExchange, the loop rebuilds from the new value, so no
		/// concurrent add or remove is lost.
		/// </summary>
		public event EventHandler OnObjectReceived
        {
            add
            {
	            EventHandler prevHandler;
	            EventHandler newHandler;
	            do
	            {
		            prevHandler = _objectReceived;
		            newHandler = (EventHandler)Delegate.Combine(prevHandler, value);
	            } while (Interlocked.CompareExchange(ref _objectReceived, newHandler, prevHandler) != prevHandler);
            }
            remove
            {
	            EventHandler prevHandler;
	            EventHandler newHandler;
	            do
	            {
		            prevHandler = _objectReceived;
		            newHandler = (EventHandler)Delegate.Remove(prevHandler, value);
	            } while (Interlocked.CompareExchange(ref _objectReceived, newHandler, prevHandler) != prevHandler);
            }
        }

	    /// <summary>
	    /// After this, the next logons send SessionID 0 and PacketNo 0. A price-side
	    /// RestoredSessionID then triggers ResubscribeAll unless it equals 0.
	    /// </summary>
	    public void ResetSessions()
        {
            _sessionID = 0;
            _priceSessionID = 0;

            _packetNo = 0;
            _pricePacketNo = 0;
        }

		/// <summary>
		/// Stores the credentials for the later challenge reply and starts a non-blocking connect,
		/// so it returns before the socket is open. Only a synchronous BeginConnect failure is
		/// rethrown; later failures end up in LastError.
		/// </summary>
		public void Connect(string host, int port, string user, string password, Certificate cert)
        {	
            WriteLog("MainStream connecting to {0}:{1}", host, port);

		    LastError = string.Empty;
			_user = user;
			_password = password;
			_certificate = cert;

            TcpClient tc = new TcpClient();
            // Set before BeginConnect so that Closed reports false while the connect is pending,
            // even though _stream is still null.
            _connecting = true;
			try
			{
				tc.BeginConnect(host, port, _stream_OnConnected, tc);
			}
			catch(Exception ex)
			{
                _connecting = false;
				WriteLog("Connect Failed: {0}", ex.Message);
                LastError = ex.Message;
				throw;
			}
        }

        /// <summary>
        /// Completion callback on a pool thread. EndConnect raises any connect error, which is
        /// logged and stored in LastError instead of being thrown.
        /// </summary>
        private void _stream_OnConnected(IAsyncResult ar)
        {
            try
            {
                try
                {
                    TcpClient tc = (TcpClient) ar.AsyncState;

                    tc.EndConnect(ar);

                    lock (_connectionLock)
                    {
                        _stream = new ProtoClient<ClientResponse, ClientRequest>(tc.Client);

                        WriteLog("MainStream connected to {0}", _stream.Host);

                        // Handlers are attached before StartSync starts the stream.
                        _stream.OnDisconnected += StreamOnDisconnected;
                        _stream.OnNewMessage += StreamOnNewMessage;

                        _stream.StartSync("Order");
                    }
                }
                catch (Exception ex)
                {
                    WriteLog("Connect Failed: {0}", ex.Message);
                    LastError = ex.Message;
                }
            }
            finally
            {
                // Cleared in finally so that a failed attempt does not leave Closed reporting
                // false.
                _connecting = false;
            }
        }

		/// <summary>
		/// Acknowledges the latest packet with a request that carries only LastPacketNo.
		/// </summary>
		private void ConfirmPacketNo(ProtoClient<ClientResponse, ClientRequest> stream, int packetNo)
        {
            stream.WriteSync(new ClientRequest { LastPacketNo = packetNo});
        }

		/// <summary>
		/// A Challenge starts the handshake and is not queued. Any other message is logged,
		/// acknowledged if numbered, has its session ID kept, and is queued and signalled.
		/// </summary>
		private void StreamOnNewMessage(ProtoClient<ClientResponse, ClientRequest> client, ClientResponse item)
		{
			if (item.Challenge != null)
		    {
		        ProcessChallenge(client, item.Challenge, SendAuthResponse);            
            }
            else
            {
                // Account messages that carry a currency rate are not transport-logged.
                if (item.Account == null || item.Account.CurrencyRate == null)
                    LogObject("In", item);

                // Packet numbers of 0 or below are neither acknowledged nor stored.
                if (item.PacketNo > 0)
                {
                    _packetNo = item.PacketNo;
                    ConfirmPacketNo(_stream, _packetNo);
                }

                if (item.SessionID != null)
                {
                    _sessionID = item.SessionID.Value;
                }

                _incomingQue.Enqueue(item);

                // Subscribers get null event data and fetch the item through Read.
                if (_objectReceived != null)
                    _objectReceived(this, null);                
            }
		}

		/// <summary>
		/// Shared signature of SendAuthResponse and SendPriceAuthResponse, so that ProcessChallenge
		/// serves both streams.
		/// </summary>
		private delegate void SendAuthResponseDelegate(ProtoClient<ClientResponse, ClientRequest> client, RSACryptoServiceProvider rsa, DateTime timestamp, int sessionToken);
        /// <summary>
        /// Rebuilds the server key from the challenge modulus and exponent. A mismatch with
        /// RSAPublicKey sets LastError and throws CryptographicException out of the message
        /// callback. A match passes the key, the challenge timestamp and the token to the stream's
        /// responder, and the key is disposed when that returns.
        /// </summary>
        private void ProcessChallenge(ProtoClient<ClientResponse, ClientRequest> client, AuthChallenge authChallenge, SendAuthResponseDelegate sendResponse)
        {
            _clientSource.LogCore("Login to {0}", authChallenge.ServerVersion);
            RSAParameters publicKey = new RSAParameters {Modulus = authChallenge.PublicKeyM, Exponent = authChallenge.PublicKeyE};
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(publicKey);
                if (!rsa.ToXmlString(false).Equals(RSAPublicKey))
                {
                    LastError = string.Format("Wrong server detected - {0}", authChallenge.ServerVersion);
                    throw new CryptographicException(LastError);
                }

                sendResponse(client, rsa, authChallenge.Timestamp, authChallenge.Token);
            }            
        }

		/// <summary>
		/// Main handshake: a fresh RC2 key and IV are generated, and the key is sent RSA-encrypted
		/// with PKCS#1 v1.5 padding (fOAEP false) together with the plain IV.
		/// </summary>
		private void SendAuthResponse(ProtoClient<ClientResponse, ClientRequest> client, RSACryptoServiceProvider rsa, DateTime timestamp, int sessionToken)
        {
            RC2 rc2 = new RC2CryptoServiceProvider();
            rc2.GenerateKey();
            rc2.GenerateIV();

            client.WriteSync(new ClientRequest { AuthResponse = new AuthResponse {EncryptedKey = rsa.Encrypt(rc2.Key, false), IV = rc2.IV}});

            // Switched between the two writes, so the key message goes out before the provider
            // changes and the logon, password included, goes out after it.
            client.SetCryptoProvider(rc2);

            // Carries the main stream's saved session ID and packet number; BrandId is 0 until
            // SetClientInfo has run.
            client.WriteSync(new ClientRequest
            {
                Logon = new LogonRequest
                {
                    UserName = _user, Password = _password, ClientVersion = _certificate.StrongName, APIVersion = GetType().Assembly.GetName().Version.ToString(), 
                    FrameworkVersion = SystemInfo.FrameworkVersion, BrandId = GetBrandId(), OSVersion = SystemInfo.OSVersion,
                    MachineId = MachineID, UUID = UUID, Features = SupportedFeatures, SessionID = _sessionID, PacketNo = _packetNo, Timestamp = timestamp, Token = sessionToken
                }
            });

        }

        /// <summary>
        /// Concatenates the first adapter's MAC with disk, baseboard and processor serials, hashes
        /// the result with MD5 and returns it as Base64: 16 bytes give a 24-character string. A
        /// lookup that fails gives null, which concatenation treats as empty.
        /// </summary>
        private static string GetMachineId()
        {
            string mac = GetMAC();
            
            string comboStr = mac + GetWmiObj("Win32_PhysicalMedia", "SerialNumber") + GetWmiObj("Win32_BaseBoard", "SerialNumber") + GetWmiObj("Win32_processor", "ProcessorID");

            byte[] hash = (new MD5CryptoServiceProvider()).ComputeHash(Encoding.Default.GetBytes(comboStr));
            string base64Str = Convert.ToBase64String(hash);

            return base64Str;
        }

	    /// <summary>
	    /// Turns any exception from the getter into null, so one failed hardware query does not
	    /// stop the ID from being built.
	    /// </summary>
	    private static string Silent(Func<string> get)
	    {
		    try
		    {
			    return get();
		    }
		    catch
		    {
		    }

		    return null;
	    }

		/// <summary>
		/// The loop returns on its first pass: the physical address of the first interface listed
		/// (hex digits without separators), "None" if no interfaces exist, or null if the lookup
		/// throws.
		/// </summary>
		private static string GetMAC()
		{
			var mcaData = Silent(() =>
			{
				var nics = NetworkInterface.GetAllNetworkInterfaces();
				for (int i = 0; i < nics.Length; i++)
				{
					NetworkInterface adapter = nics[i];
					var pa = adapter.GetPhysicalAddress();
					var aa = pa.ToString();
					return aa;
				}
				return "None";
			});

			return mcaData;
		}

		/// <summary>
		/// Selects all objects of the WMI class qry and returns property prop of the first one, or
		/// "None" when there are none. It gives null on any error, including a missing property or
		/// a value that is not a string.
		/// </summary>
		private static string GetWmiObj(string qry, string prop)
        {
	        var wmiObj = Silent(() =>
	        {
		        ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("select * from " + qry);
		        var objects = managementObjectSearcher.Get();
		        using (var enumerator = objects.GetEnumerator())
		        {
			        while (enumerator.MoveNext())
			        {
				        var obj = (ManagementObject)enumerator.Current;
				        return (string)obj[prop];
			        }
		        }

		        return "None";
	        });

	        return wmiObj;
        }

        /// <summary>
        /// 0 until SetClientInfo has stored client info.
        /// </summary>
        private int GetBrandId()
        {
            return _clientInfo == null ? 0 : _clientInfo.BrandId;
        }


		/// <summary>
		/// Under the lock it detaches, stops and disposes the main stream, and also stops the price
		/// stream, so losing the main link takes both down. Clearing _stream first makes Closed and
		/// Write treat it as gone.
		/// </summary>
		private void StreamOnDisconnected(ProtoClient<ClientResponse, ClientRequest> client, Exception item)
		{
			lock(_connectionLock)
			{
			    _clientSource.LogCore("MainStream disconnected: {0}", item);

				if (_stream != null)
				{
                    ProtoClient<ClientResponse, ClientRequest> streamToClose = _stream;

                    _stream = null;
                    streamToClose.Stop();
                    streamToClose.Dispose();
				}

				if(_priceStream != null)
					_priceStream.Stop();
			}
		}
		
		/// <summary>
		/// Same pattern as Connect, but a synchronous failure is only logged, without a rethrow or
		/// LastError. Resetting _priceStreamReady holds price requests back until the new logon
		/// succeeds.
		/// </summary>
		public void ConnectPrice(string phost, int pport, string user, string password)
		{
            WriteLog("PriceStream connecting to {0}:{1}", phost, pport);

            _priceStreamReady = false;
            _priceConnecting = true;

            TcpClient client = new TcpClient();
			
            try
			{
				client.BeginConnect(phost, pport, PriceStreamOnConnected, client);
			}
			catch(Exception ex)
			{
                _priceConnecting = false;
				WriteLog("ConnectPrice Failed: {0}", ex.Message);
			}
		}

        /// <summary>
        /// Errors are logged under the lock and not stored in LastError.
        /// </summary>
        private void PriceStreamOnConnected(IAsyncResult ar)
        {
            try
            {
                try
                {
                    TcpClient client = (TcpClient) ar.AsyncState;

                    client.EndConnect(ar);

                    lock (_connectionLock)
                    {
                        _priceStream = new ProtoClient<ClientResponse, ClientRequest>(client.Client);
                        _priceStream.OnNewMessage += PriceStreamOnNewMessage;
                        _priceStream.OnDisconnected += PriceStreamOnDisconnected;

                        _priceStream.StartSync("Price");

                        WriteLog("PriceStream connected to {0}", _priceStream.Host);
                    }
                }
                catch (Exception ex)
                {
                    lock (_connectionLock)
                        WriteLog("ConnectPrice Failed: {0}", ex.Message);
                }
            }
            finally
            {
                _priceConnecting = false;
            }
        }

		/// <summary>
		/// Tears down only the price stream; the main stream is left running.
		/// </summary>
		private void PriceStreamOnDisconnected(ProtoClient<ClientResponse, ClientRequest> client, Exception item)
		{
			lock(_connectionLock)
			{
				if (_priceStream != null)
				{
				    _clientSource.LogCore("PriceStream disconnected: {0}", item);

                    ProtoClient<ClientResponse, ClientRequest> streamToClose = _priceStream;

					_priceStream = null;
                    streamToClose.Stop();
                    streamToClose.Dispose();
				}
			}
		}

		/// <summary>
		/// A challenge is answered with the price logon. An InitializationResponse is not queued:
		/// if it is OK it marks the stream ready and may trigger a resubscribe. Messages without
		/// one are acknowledged, queued, signalled and optionally logged per subscription.
		/// </summary>
		private void PriceStreamOnNewMessage(ProtoClient<ClientResponse, ClientRequest> client, ClientResponse item)
		{
            if (item.Challenge != null)
            {
                ProcessChallenge(client, item.Challenge, SendPriceAuthResponse);
            }

            if (item.InitializationResponse != null)
            {
                if (item.InitializationResponse.LoginStatus == FailReason.OK)
                {
                    _priceStreamReady = true;
                    
                    // Example: with _priceSessionID 7, a RestoredSessionID of 7 keeps the existing
                    // subscriptions, while null or 9 calls ResubscribeAll.
                    if (!item.InitializationResponse.RestoredSessionID.HasValue ||
                        item.InitializationResponse.RestoredSessionID.Value != _priceSessionID)
                    {
                        ResubscribeAll();
                    }
                }
            }
            else
            {
                if (item.PacketNo > 0)
                {
                    _pricePacketNo = item.PacketNo;
                    ConfirmPacketNo(_priceStream, _pricePacketNo);
                }

                if (item.SessionID != null)
                {
                    _priceSessionID = item.SessionID.Value;
                }

                if ((_logConfig.Level & LogLevel.Datafeed) == LogLevel.Datafeed)
                {
                    // Non-price messages share log slot -1.
                    LogDataFeedObject(item, item.Price != null ? item.Price.SubscriptionID : -1);
                }
                
                _incomingQue.Enqueue(item);

                if (_objectReceived != null)
                    _objectReceived(this, null);

                // Sleeps only when no further data is pending, so a burst is delivered first and
                // the delay falls after it.
                if (item.Price != null && SlowConnectionSimulation.Enabled && !client.HasPendingData)
                    Thread.Sleep(SlowConnectionSimulation.Timeout);
            }
		}


	    /// <summary>
	    /// Price handshake with no symmetric key: the serialized logon, which has no machine, OS,
	    /// framework or brand fields, goes to Tools.RSAChunkEncrypt with the server key. One chunk
	    /// is sent in EncryptedKey, several in EncryptedChunks, and the other field is null.
	    /// </summary>
	    private void SendPriceAuthResponse(ProtoClient<ClientResponse, ClientRequest> client, RSACryptoServiceProvider rsa,
	                                       DateTime timestamp, int sessionToken)
        {
	        LogonRequest logonRequest = new LogonRequest
	        {
		        UserName = _user,
		        Password = _password,
		        ClientVersion = _certificate.StrongName,
		        APIVersion = GetType().Assembly.GetName().Version.ToString(),
		        UUID = UUID,
		        Features = SupportedFeatures,
		        SessionID = _priceSessionID,
		        PacketNo = _pricePacketNo,
		        Timestamp = timestamp,
		        Token = sessionToken
	        };

	        var key =
		        Tools.RSAChunkEncrypt(rsa,
			        Serializer.Serialize(logonRequest));
	        List<byte[]> chunks = new List<byte[]>(key);
	        _priceStream.WriteSync(new ClientRequest
	        {
		        AuthResponse = new AuthResponse
		        {
			        EncryptedChunks = chunks.Count > 1 ? chunks : null,
			        EncryptedKey = chunks.Count == 1 ? chunks[0] : null
		        }
	        });
        }

		/// <summary>
		/// Under the lock, stops any stream not already closed and records the reason in LastError.
		/// If Stop throws, the error is logged and that stream's field is cleared; if Stop
		/// succeeds, the field stays set.
		/// </summary>
		public void Close(string reason)
		{
			lock(_connectionLock)
			{
			    try
			    {
					if(!Closed && _stream != null)
						_stream.Stop();
			    }
			    catch (Exception e)
			    {
			        WriteLog("Close: {0}", e);
					_stream = null;
			    }
			    try
			    {
					if (!PriceClosed && _priceStream != null)
						_priceStream.Stop();
			    }
			    catch (Exception e)
			    {
			        WriteLog("Close2: {0}", e);
					_priceStream = null;
			    }
			    
                LastError = reason;
			}
		}

		/// <summary>
		/// True when there is no main stream or it has closed, but false while a connect is
		/// pending.
		/// </summary>
		public bool Closed
		{
			get
			{
				lock(_connectionLock)
				{
					return (_stream == null || _stream.Closed) && !_connecting;
				}
			}
		}

		public bool PriceClosed
		{
			get
			{
				lock(_connectionLock)
				{
					return (_priceStream == null || _priceStream.Closed) && !_priceConnecting;
				}
			}
		}
		
		public bool DataAvailable
		{
			get
			{
				return _incomingQue.Count > 0;
			}
		}

		/// <summary>
		/// Does not block; check DataAvailable first.
		/// </summary>
		public ClientResponse Read()
		{
		    ClientResponse ret = _incomingQue.DequeueNoWait();
            return ret;
		}

		/// <summary>
		/// Discards queued messages from both streams.
		/// </summary>
		public void Clear()
		{
			_incomingQue.Clear();
		}
		
		/// <summary>
		/// Price requests are sent only when the price stream is ready. Otherwise they are logged
		/// as NoPriceStream, or silently dropped if there is no price stream at all. Other requests
		/// go to the main stream or are logged as NoStream. _lastWrite is updated even when nothing
		/// was sent, which delays the next keep-alive.
		/// </summary>
		public void Write(ClientRequest data)
		{
			lock(_connectionLock)
			{
				if (data.Price != null)
				{
					if (_priceStream != null)
					{
						if (_priceStreamReady)
						{
							LogObject("PriceOut", data);
							_priceStream.WriteSync(data);
						}
						else
						{
							LogObject("NoPriceStream", data);
						}
					}
				}
				else
				{
					if (_stream != null)
					{
						LogObject("Out", data);
						_stream.WriteSync(data);
					}
					else
					{
						LogObject("NoStream", data);
					}
				}
				_lastWrite = DateTime.UtcNow;
			}
		}

        /// <summary>
        /// Sends a keep-alive on each open stream once more than one second has passed since the
        /// last write. Example: with the last write at t, a call at t+0.8 s does nothing and a call
        /// at t+1.2 s sends.
        /// </summary>
        public void WriteKeepAlive()
        {
            if (DateTime.UtcNow > _lastWrite + _keepAliveInterval)
            {
                lock(_connectionLock)
                {
                    if(_stream != null && !_stream.Closed)
                        _stream.WriteKeepAliveSync();

                    if (_priceStream != null && !_priceStream.Closed)
                        _priceStream.WriteKeepAliveSync();
                }
                _lastWrite = DateTime.UtcNow;
            }
        }

		/// <summary>
		/// Closes any stream for which ProtoClient.CheckTimeout reports true with 60 s when started
		/// is true and 10 minutes otherwise. Streams still connecting are skipped.
		/// </summary>
		public void CheckTimeout(bool started)
		{
		    TimeSpan timeout = started ? TimeSpan.FromSeconds(60) : TimeSpan.FromMinutes(10);
			lock(_connectionLock)
			{
				if(_stream != null && !_connecting && _stream.CheckTimeout(timeout))
				{
					_stream.Close("Timeout");
				}

				if(_priceStream != null && !_priceConnecting && _priceStream.CheckTimeout(timeout))
				{
					_priceStream.Close("Timeout");
				}
			}
		}

		internal void SetLoggingConfig(LoggingConfiguration config)
		{
		    _logConfig = config;
		}

        /// <summary>
        /// Throttles logging per slot: the counter resets each time it reaches
        /// DataFeedLogIndexNumber, and a line is written then only if more than
        /// DataFeedLoggingInterval has passed. Example: with 100 and 5 s, the 100th message logs if
        /// 5 s have passed; if not, the next chance is the 200th.
        /// </summary>
        private void LogDataFeedObject<T>(T data, int logSlot)
        {
            LastEntryInfo lastEntryInfo = _lastDataFeedLog[logSlot];

            lastEntryInfo.DataFeedLogAccumulator++;
            
            var now = DateTime.Now;
            if (lastEntryInfo.DataFeedLogAccumulator >= _logConfig.DataFeedLogIndexNumber)
            {
                lastEntryInfo.DataFeedLogAccumulator = 0;
                if ((now - lastEntryInfo.DateTime) > _logConfig.DataFeedLoggingInterval)
                {
                    _clientSource.WriteLog(LogLevel.Datafeed, "PriceIn: #{0}, {1}", logSlot, Tools.DumpFields(data));
                    lastEntryInfo.DateTime = now;
                }
            }

            // Writes the struct copy back; without this the updated counter and time would be
            // lost.
            _lastDataFeedLog[logSlot] = lastEntryInfo;
        }

        /// <summary>
        /// DumpFields runs only when Transport logging is on.
        /// </summary>
        private void LogObject<T>(string prefix, T data)
		{
            if ((_logConfig.Level & LogLevel.Transport) == LogLevel.Transport)
				WriteLog("{0}: {1}", prefix, Tools.DumpFields(data));
		}

		/// <summary>
		/// Filters on the Transport level here and passes the same level on to the client's logger.
		/// </summary>
		private void WriteLog(string format, params object[] args)
		{
			if ((_logConfig.Level & LogLevel.Transport) == LogLevel.Transport)
				_clientSource.WriteLog(LogLevel.Transport, format, args);
		}

		/// <summary>
		/// Builds XML-like text by reflection. Public instance fields become attributes, except
		/// class-typed fields other than string, which are dumped nested. A field named password in
		/// any case is skipped, and enumerable items are dumped on separate lines. Example: an
		/// object with only Id 5 gives &lt;TypeName Id="5" /&gt;.
		/// </summary>
		public static string Dump(object data, string name)
		{
			if (data == null)
				return string.Format("<NULL name={0} />", name);

			StringBuilder buf = new StringBuilder();
			StringBuilder fieldData = new StringBuilder();

			buf.AppendFormat("<{0} ", data.GetType().Name);

			// Enumerable items are dumped with an empty name, which leaves this attribute out.
			if (name != "")
				buf.AppendFormat("name=\"{0}\" ", name);

			if (data is ArrayList)
				buf.AppendFormat("Count=\"{0}\" ", (data as ArrayList).Count);

			FieldInfo[] infos = data.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			foreach(FieldInfo info in infos)
			{
				if (info.Name.ToLower() == "password")
					continue;

				object field = info.GetValue(data);

				if (info.FieldType.IsClass && info.FieldType != typeof(string))
				{
					fieldData.AppendFormat("{0} ", Dump(field, info.Name));
				}
				else
				{
					buf.AppendFormat("{0}=\"{1}\" ", info.Name, field);
				}
			}

			if (data is IEnumerable)
			{
				foreach (object obj in ((IEnumerable)data))
				{
					fieldData.AppendFormat("{0}\n", Dump(obj, ""));
				}
			}

			// Nested content gives an open and close pair; otherwise the element is self-closing.
			if (fieldData.Length > 0)
				buf.AppendFormat("> {0} </>", fieldData);
			else
				buf.Append("/>");

			return buf.ToString();
		}


		/// <summary>
		/// Throws SecurityException if the entry assembly's public key differs from this
		/// assembly's; otherwise it stores the Clone result for GetBrandId.
		/// </summary>
		internal void SetClientInfo(ClientInfo clientInfo)
		{
            CheckPermission();
			_clientInfo = clientInfo.Clone();
		}

		/// <summary>
		/// Both public keys are turned into strings with Encoding.Default before being compared.
		/// </summary>
		private void CheckPermission()
		{
			if (Encoding.Default.GetString(Assembly.GetEntryAssembly().GetName().GetPublicKey()) !=
			    Encoding.Default.GetString(GetType().Assembly.GetName().GetPublicKey()))
				throw new SecurityException("Access denied");
		}

	}
}
