/*
 * Publishes a .NET Remoting object over a named IPC channel, or connects to one, while
 * coordinating remote calls with a Windows Forms thread. RemoteHost registers the channel with
 * client and server formatter sink providers that both hold the host. It also registers itself as
 * a tracking handler so that objects marshaled from this assembly get longer leases, and it runs
 * queued delegates on its hidden Control's thread. RemoteHostT either marshals a HostObject under
 * the port name or obtains a proxy to an object another process published, then sponsors the
 * lease. The client sink runs each synchronous call on a pool thread, and while the caller waits
 * it keeps running delegates from the host's queue. A channel must be registered through Start or
 * Connect before calls are made; Dispose unregisters it.
 */
namespace TORLAFEN.API.Remoting
{
    using System;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Remoting.Lifetime;
    using System.Runtime.Remoting.Services;
    using System.Runtime.Serialization.Formatters;
    using System.Threading;
    using System.Windows.Forms;

    internal abstract class RemoteHost : ITrackingHandler
    {
        /// <summary>
        /// Null while disabled; Enabled reports whether this is set.
        /// </summary>
        private IpcChannel _channel;
        /// <summary>
        /// Set while an Application_Idle call is posted but not yet started, so at most one such
        /// post is pending at a time.
        /// </summary>
        private bool _inProcessQueue;
        /// <summary>
        /// Count of executions in progress, changed only through Interlocked; InRemoting is true
        /// while it is nonzero.
        /// </summary>
        private int _remotingCounter;
        #region Protected fields
        /// <summary>
        /// Delegates waiting to run. They are drained by Application_Idle on the Control's thread
        /// and also by a client sink while that thread waits for a remote call.
        /// </summary>
        internal SyncDelegateQueue Queue = new SyncDelegateQueue();
        /// <summary>
        /// Created in the constructor, before ProcessQueue can post to it through BeginInvoke.
        /// </summary>
        internal readonly Control Control = new Control();
        protected readonly string PortName;

        /// <summary>
        /// Given to the server sink provider; both are empty when the one-argument constructor is
        /// used.
        /// </summary>
        protected readonly string LockMethod;
        protected readonly string UnlockMethod;
        #endregion

        protected RemoteHost(string portName, string lockMethod, string unlockMethod)
        {
            PortName = portName;
            LockMethod = lockMethod;
            UnlockMethod = unlockMethod;
            Control.CreateControl();
            // register this object as a tracking handler to inspects beginning and ending of remote calls            
            TrackingServices.RegisterTrackingHandler(this);
        }

        protected RemoteHost(string portName)
            : this(portName, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Returns false only when the channel cannot be registered. The TORLAFENClient singleton
        /// is registered only while the application name is still empty, and setting the name first
        /// stops a later Start from registering it again.
        /// </summary>
        public bool Start()
        {
            if (!RegisterChannel())
                return false;

            if (string.IsNullOrEmpty(RemotingConfiguration.ApplicationName))
            {
                RemotingConfiguration.ApplicationName = "IpcService";
                RemotingConfiguration.RegisterWellKnownServiceType(new WellKnownServiceTypeEntry(typeof(TORLAFENClient), "IpcService", WellKnownObjectMode.Singleton));
            }
            return true;
        }

        protected bool RegisterChannel()
        {
            // A channel already registered under this name is reused. Lookup by name works because
            // the name and portName properties are both set to PortName.
            _channel = ChannelServices.GetChannel(PortName) as IpcChannel;
            if (_channel == null)
            {
                var props = new System.Collections.Hashtable();
                props["name"] = PortName;
                props["portName"] = PortName;
                props["typeFilterLevel"] = TypeFilterLevel.Low;
                props["exclusiveAddressUse"] = false;
                // Both providers receive this host, which lets the client sink reach Queue while
                // it waits.
                var sRemotingProv = new STABinaryServerFormatterSinkProvider(this);
                var cRemotingProv = new STABinaryClientFormatterSinkProvider(this);
                sRemotingProv.FilterLevel = TypeFilterLevel.Full; // for .NET Framework 2.0
                 sRemotingProv.LockMethod = LockMethod;
                 sRemotingProv.UnlockMethod = UnlockMethod;
                try
                {
                    // If creating or registering the channel throws, _channel is reset to null and
                    // false is returned, so Enabled stays false.
                    _channel = new IpcChannel(props, cRemotingProv, sRemotingProv);
                    ChannelServices.RegisterChannel(_channel, false);
                }
                catch (System.Exception)
                {
                    _channel = null;
                    return (false);
                }            
            }
            return (true);
        }

        internal void ProcessQueue()
        {
            // Further calls while a post is pending do nothing, because the posted
            // Application_Idle will empty the whole queue.
            if (!_inProcessQueue)
            {
                _inProcessQueue = true;
                Control.BeginInvoke(new SimpleDelegate(Application_Idle));
            }
        }

        public bool InRemoting
        {
            // Reads the counter atomically without changing it, since a value of 0 is only ever
            // replaced by 0.
            get { return Interlocked.CompareExchange(ref _remotingCounter, 0, 0) != 0; }
        }

        internal void StartRemotingExecution()
        {
            Interlocked.Increment(ref _remotingCounter);
        }

        internal void EndRemotingExecution()
        {
            Interlocked.Decrement(ref _remotingCounter);
        }

        #region Private Methods
        /// <summary>
        /// Runs every queued delegate on the Control's thread and counts the run as an execution,
        /// so InRemoting is true while the delegates run. The finally block keeps the counter
        /// balanced if a delegate throws.
        /// </summary>
        private void Application_Idle()
        {
            StartRemotingExecution();
            try
            {
                // Cleared before draining, so if a running delegate calls ProcessQueue, a new post
                // is made and that call is not lost.
                _inProcessQueue = false;
                SimpleDelegate sd;
                while ((sd = Queue.DequeueNoWait(false)) != null)
                    sd();
            }
            finally
            {
                EndRemotingExecution();
            }
        }
        #endregion

        #region API
        private void Stop()
        {
            // A second call finds _channel null and does nothing.
            if (_channel != null)
            {
                ChannelServices.UnregisterChannel(_channel);
                _channel = null;
            }
        }

        public bool Enabled
        {
            get { return _channel != null; }
            set
            {
                // Setting the current value does nothing. Start's result is ignored, so if
                // registration fails Enabled simply stays false.
                if (value != Enabled)
                {
                    if (value)
                        Start();
                    else
                        Stop();
                }
            }
        }

        ~RemoteHost()
        {
            // Dispose is virtual, so the finalizer also runs RemoteHostT's cleanup before the
            // channel is unregistered.
            Dispose();
        }
        #endregion

        #region IDisposable Members
        public virtual void Dispose()
        {
            Stop();
        }
        #endregion

        #region ITrackingHandler Members

        public void DisconnectedObject(object obj)
        {
        }

        public void MarshaledObject(object obj, System.Runtime.Remoting.ObjRef or)
        {
            // Only objects whose type is in the same assembly as this host get their lease renewed
            // for one day when they are marshaled; others keep their default lease.
            if (obj.GetType().Assembly == GetType().Assembly)
            {
                ILease lease = (ILease)RemotingServices.GetLifetimeService((System.MarshalByRefObject)obj);
                lease.Renew(TimeSpan.FromDays(1));
            }
        }

        public void UnmarshaledObject(object obj, System.Runtime.Remoting.ObjRef or)
        {
        }

        #endregion

        /// <summary>
        /// The remoted type; RemoteHostT returns its type argument.
        /// </summary>
        protected abstract Type BaseType { get; }
        public abstract ILease Lease { get; }
    }

    /// <summary>
    /// Serves one object of type T: as host when HostObject is set, or as client after Connect
    /// returns true.
    /// </summary>
    internal class RemoteHostT<T> : RemoteHost where T : MarshalByRefObject
    {
        /// <summary>
        /// Either the locally published object or a proxy obtained by Connect.
        /// </summary>
        private T _hostObject;
        /// <summary>
        /// Set only in the host role, by marshaling in the HostObject setter.
        /// </summary>
        private ObjRef _objRef;
        public RemoteHostT(string portName, string lockMethod, string unlockMethod) : base(portName, lockMethod, unlockMethod) { }
        public RemoteHostT(string portName) : base(portName) { }

        protected override Type BaseType
        {
            get { return typeof(T); }
        }

        public override ILease Lease
        {
            get { return (ILease)RemotingServices.GetLifetimeService(this._hostObject); }
        }

        public T HostObject
        {
            get { return _hostObject; }
            set
            {
                _objRef = RemotingServices.Marshal(value, PortName);
                _hostObject = value;
                var lease = Lease; // register sponsor for lease covers
                if (lease != null) 
                    lease.Register(ClientSponsor.Instance);
            }
        }

        public bool Connect(string servicePortName)
        {
            // The client side registers its own channel before requesting the proxy.
            if (!this.RegisterChannel())
                return false;

            try
            {
                _hostObject = (T)Activator.GetObject(typeof(T), string.Format("ipc://{0}/{0}", servicePortName));
                var lease = RemotingServices.GetLifetimeService(_hostObject) as ILease;
                // True is returned only when the proxy has a lease and a new sponsor has been
                // registered on it. If there is no lease, this host is disposed, which also
                // unregisters its channel, and the method falls through to false.
                if (lease != null)
                {
                    var cs = new ClientSponsor();
                    lease.Register(cs);
                    return true;
                }
                else
                    this.Dispose();
            }
            catch (Exception e)
            {
                // Any exception while obtaining the proxy or its lease is logged and reported as
                // false.
                Log.WriteLine("Cannot connect to remoting OECAPI object: {0}", e);
                return false;
            }               
            return false;
        }

        public override void Dispose()
        {
            if (this._objRef != null)
                RemotingServices.Unmarshal(this._objRef);
            // Lease is read through the property before _hostObject is cleared, because the
            // property depends on that field.
            if (Lease != null)
                Lease.Renew(TimeSpan.FromMilliseconds(1));
            _hostObject = null;
            _objRef = null;
            base.Dispose();
        }

        /// <summary>
        /// Whenever a lease it sponsors expires, this sponsor asks for another 60 seconds, so the
        /// object stays alive while the sponsor can be reached.
        /// </summary>
        private class ClientSponsor : MarshalByRefObject, ISponsor
        {
            public static readonly ClientSponsor Instance = new ClientSponsor();
            // Request renewal for the lease.
            public TimeSpan Renewal(ILease lease)
            {
                return (TimeSpan.FromSeconds(60)); // this lease will renew when `IDLE
            }
        }
    }

    /// <summary>
    /// Wraps the standard binary client provider. Each sink it creates is the binary sink wrapped
    /// in STAClientSink, and Next is forwarded so the rest of the chain is unchanged.
    /// </summary>
    internal class STABinaryClientFormatterSinkProvider : IClientFormatterSinkProvider
    {
        private readonly RemoteHost _remoteHost;
        private readonly BinaryClientFormatterSinkProvider _base = new BinaryClientFormatterSinkProvider();

        public STABinaryClientFormatterSinkProvider(RemoteHost remoteHost)
        {
            this._remoteHost = remoteHost;
        }

        public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
        {
            var sinkBase = this._base.CreateSink(channel, url, remoteChannelData);
            var result = new STAClientSink(this, sinkBase);
            return result;
        }

        public IClientChannelSinkProvider Next
        {
            get { return _base.Next; }
            set { _base.Next = value; }
        }

        /// <summary>
        /// Forwards every member to the wrapped binary sink except SyncProcessMessage.
        /// </summary>
        class STAClientSink : IClientFormatterSink
        {
            private readonly STABinaryClientFormatterSinkProvider _provider;
            private readonly IClientChannelSink _base;

            public STAClientSink(STABinaryClientFormatterSinkProvider provider, IClientChannelSink @base)
            {
                this._base = @base;
                this._provider = provider;
            }

            public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, System.Runtime.Remoting.Messaging.IMessage msg, ITransportHeaders headers, System.IO.Stream stream)
            {
                _base.AsyncProcessRequest(sinkStack, msg, headers, stream);
            }

            public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, System.IO.Stream stream)
            {
                _base.AsyncProcessResponse(sinkStack, state, headers, stream);
            }

            public System.IO.Stream GetRequestStream(System.Runtime.Remoting.Messaging.IMessage msg, ITransportHeaders headers)
            {
                return _base.GetRequestStream(msg, headers);
            }

            public IClientChannelSink NextChannelSink
            {
                get { return _base.NextChannelSink; }
            }

            public void ProcessMessage(System.Runtime.Remoting.Messaging.IMessage msg, ITransportHeaders requestHeaders, System.IO.Stream requestStream, out ITransportHeaders responseHeaders, out System.IO.Stream responseStream)
            {
                _base.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
            }

            public System.Collections.IDictionary Properties
            {
                get { return _base.Properties;}
            }

            public System.Runtime.Remoting.Messaging.IMessageCtrl AsyncProcessMessage(
                System.Runtime.Remoting.Messaging.IMessage msg, System.Runtime.Remoting.Messaging.IMessageSink replySink)
            {
                return ((System.Runtime.Remoting.Messaging.IMessageSink)_base).AsyncProcessMessage(msg, replySink);
            }

            public System.Runtime.Remoting.Messaging.IMessageSink NextSink
            {
                get { return ((System.Runtime.Remoting.Messaging.IMessageSink) _base).NextSink; }
            }

            /// <summary>
            /// Sends the call on a pool thread and waits for insideEvent. Worker and caller share
            /// result and msg through the closure, and the event is set only after result has been
            /// assigned.
            /// </summary>
            public System.Runtime.Remoting.Messaging.IMessage SyncProcessMessage(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                System.Runtime.Remoting.Messaging.IMessage result = null;

                AutoResetEvent insideEvent = new AutoResetEvent(false);
                ILease lease = null;
                TimeSpan fwd = TimeSpan.Zero;
                System.Threading.ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        System.Runtime.Remoting.Messaging.IMethodCallMessage mcm = msg as System.Runtime.Remoting.Messaging.IMethodCallMessage;
                        if (mcm != null && mcm.InArgCount > 0)
                        {
                            // When the first argument is a delegate and ReDelegate.Wrap returns an
                            // object, the message is sent as a wrapper carrying that object in
                            // place of the delegate.
                            if (mcm.InArgs[0] is Delegate)
                            {
                                #region Replace delegate to avoid Sytem.Exception - can not find '.'                           
                                var del = mcm.InArgs[0] as Delegate;
                                object reType = ReDelegate.Wrap(del);
                                if (reType != null)
                                    msg = new EventSubscriberMessageWrapper(mcm, reType);
                                #endregion                                                              
                            }
                        }

                        result = ((System.Runtime.Remoting.Messaging.IMessageSink)_base).SyncProcessMessage(msg);

                        System.Runtime.Remoting.Messaging.IMethodReturnMessage imrm = result as System.Runtime.Remoting.Messaging.IMethodReturnMessage;
                        if (imrm != null)
                        {
                            if (imrm.Exception != null)
                            {
                                #region De-replace delegates, change args                         
                                try
                                {
                                    // Runs only for failed calls whose target type derives
                                    // directly from ReDelegate. The result becomes a message built
                                    // from the return value and out arguments, with no exception.
                                    // Any error while building it leaves the original result.
                                    if (mcm != null && mcm.MethodBase != null && mcm.MethodBase.DeclaringType != null && mcm.MethodBase.DeclaringType.BaseType == typeof(ReDelegate))
                                    {
                                        object[] outArgs = imrm.OutArgs;
                                        result = new System.Runtime.Remoting.Messaging.ReturnMessage(imrm.ReturnValue, outArgs, imrm.OutArgCount, imrm.LogicalCallContext, msg as System.Runtime.Remoting.Messaging.IMethodCallMessage);
                                    }
                                }
                                catch
                                {
                                }
                                #endregion
                            }
                        }
                    }
                    catch (RemotingException e)
                    {
                        // A RemotingException becomes the call's return message, so the caller
                        // gets it as the result of the call.
                        result = new System.Runtime.Remoting.Messaging.ReturnMessage(e, msg as System.Runtime.Remoting.Messaging.IMethodCallMessage);
                    }
                    finally
                    {
                        if (lease != null)
                        {
                            // give back to the lease the lifetime it used and inside this method
                            TimeSpan spanUsed = fwd - lease.CurrentLeaseTime;
                            lease.Renew(spanUsed);
                        }
                        // Set in finally, so the waiting thread is released even when the worker
                        // throws.
                        insideEvent.Set();
                    }
                });

                // A caller that is already on a pool thread just blocks and does not run queued
                // delegates.
                if (System.Threading.Thread.CurrentThread.IsThreadPoolThread)
                {
                    insideEvent.WaitOne(); // blocks the remote proxy execution
                    return result;
                }


                // by default .NET runs the remote calls in synchronous mode
                // encapsulating each method call into a Message and sends it throught sink chains
                while (true)
                {
                    // Index 0 means the call is complete. Index 1 means the queue has work, which
                    // is dequeued and run on the calling thread before waiting again, so queued
                    // delegates keep running while this thread is blocked in a remote call.
                    int whichOne = WaitHandle.WaitAny(new WaitHandle[] { insideEvent, RemoteHost.Queue.WaitHandle });
                    if (whichOne == 0) // first handle
                        return result;

                    SimpleDelegate sd;
                    if ((sd = RemoteHost.Queue.DequeueNoWait(true)) != null)
                        sd();
                }
            }

            /// <summary>
            /// The host given to the provider; used to reach its Queue.
            /// </summary>
            private RemoteHost RemoteHost
            {
                get { return this._provider._remoteHost; }
            }
        }
    }
}
