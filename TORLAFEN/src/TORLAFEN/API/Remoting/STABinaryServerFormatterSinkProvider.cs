/*
 * Wraps the standard binary server formatter so that remoting calls are run through RemoteHost's
 * queue on the thread that owns RemoteHost.Control, with an optional lock that holds that thread
 * for a client. CreateSink puts an STASink in front of each base sink. Its ProcessMessage queues
 * the base processing, asks RemoteHost to process the queue when the control exists, and blocks
 * until the queued work signals completion. When a reply names LockMethod, the sink parks the
 * control's thread inside a BeginInvoke delegate. Later calls then run straight on the channel
 * thread until UnlockMethod arrives or UnlockTimeout milliseconds pass with no call.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using TORLAFEN.API.Security;
using System.Security;

namespace TORLAFEN.API.Remoting
{
    #region STABinaryServerFormatterSinkProvider
    internal class STABinaryServerFormatterSinkProvider : IServerFormatterSinkProvider
    {
        /// <summary>
        /// Method names compared with the __MethodName of each reply; an empty LockMethod turns off
        /// both the lock and the unlock checks.
        /// </summary>
        public string LockMethod = String.Empty;
        public string UnlockMethod = String.Empty;
        /// <summary>
        /// Milliseconds the main thread stays locked after the lock call or the latest call handled
        /// under the lock; at 25000, a lock with no further calls is released 25 seconds later by
        /// the timer.
        /// </summary>
        public int UnlockTimeout = 25000;
        private readonly RemoteHost _remoteHost;
        /// <summary>
        /// Does the actual binary formatting; the provider forwards to it and only wraps the sinks
        /// it creates.
        /// </summary>
        private readonly BinaryServerFormatterSinkProvider _base = new BinaryServerFormatterSinkProvider();

        public STABinaryServerFormatterSinkProvider(RemoteHost remoteHost)
        {
            _remoteHost = remoteHost;
        }

        /// <summary>
        /// Forwarded to the base provider; set it before the channel calls CreateSink, since the
        /// base applies its level to sinks as it builds them.
        /// </summary>
        public TypeFilterLevel FilterLevel
        {
            get { return _base.TypeFilterLevel; }
            set { _base.TypeFilterLevel = value; }
        }

        #region IServerFormatterSinkProvider Members

        public IServerChannelSink CreateSink(IChannelReceiver channel)
        {
            // Each created sink has its own lock state and timer, but reads LockMethod,
            // UnlockMethod and UnlockTimeout from this shared provider at each use.
            IServerChannelSink baseSink = _base.CreateSink(channel);
            IServerChannelSink sink = new STASink(this, baseSink);
            return sink;
        }

        public void GetChannelData(IChannelDataStore channelData)
        {
            _base.GetChannelData(channelData);
        }

        #endregion

        #region IServerChannelSinkProvider Members
        public IServerChannelSinkProvider Next
        {
            get { return _base.Next; }
            set { _base.Next = value; }
        }
        #endregion

        /// <summary>
        /// Server channel sink that runs incoming calls through the base sink via RemoteHost's
        /// queue, and tracks the main-thread lock in _locked, _locker, _lockerControl and _timer.
        /// </summary>
        private class STASink : IServerChannelSink
        {
            private readonly STABinaryServerFormatterSinkProvider _provider;
            /// <summary>
            /// One-shot timer that releases the lock; it is created stopped, armed by
            /// LockMainThread and ProcessMessage, and disarmed by UnlockMainThread.
            /// </summary>
            private readonly System.Threading.Timer _timer;

            private readonly System.Runtime.Remoting.Channels.IServerChannelSink _base;
            /// <summary>
            /// Manual-reset: it holds the parked delegate on the control's thread until set.
            /// </summary>
            private readonly System.Threading.ManualResetEvent _locker = new ManualResetEvent(false);
            /// <summary>
            /// Auto-reset: it tells LockMainThread that the delegate has started, and a single
            /// WaitOne consumes the signal.
            /// </summary>
            private readonly System.Threading.AutoResetEvent _lockerControl = new AutoResetEvent(false);

            private delegate void SimpleDelegate();

            /// <summary>
            /// True only while the control's thread is blocked inside the lock delegate; it is
            /// written on that thread and read by channel threads.
            /// </summary>
            private bool _locked = false;

            public STASink(STABinaryServerFormatterSinkProvider provider, System.Runtime.Remoting.Channels.IServerChannelSink _base)
            {
                this._base = _base;
                this._provider = provider;
                this._timer = new System.Threading.Timer(Callback);
            }

            #region IServerChannelSink Members

            /// <summary>
            /// called when async response ready
            /// </summary>
            public void AsyncProcessResponse(System.Runtime.Remoting.Channels.IServerResponseChannelSinkStack sinkStack,
                                             object state, System.Runtime.Remoting.Messaging.IMessage msg,
                                             System.Runtime.Remoting.Channels.ITransportHeaders headers,
                                             System.IO.Stream stream)
            {
                // Passed straight through; async replies do not go through the main-thread queue.
                _base.AsyncProcessResponse(sinkStack, state, msg, headers, stream);
            }

            /// <summary>
            /// called to reserve response stream, no change by us.
            /// </summary>
            public System.IO.Stream GetResponseStream(System.Runtime.Remoting.Channels.IServerResponseChannelSinkStack sinkStack,
                                               object state,
                                               System.Runtime.Remoting.Messaging.IMessage msg,
                                               System.Runtime.Remoting.Channels.ITransportHeaders headers)
            {
                return _base.GetResponseStream(sinkStack, state, msg, headers);
            }

            /// <summary>
            /// The next item in the chain, no change
            /// </summary>
            public System.Runtime.Remoting.Channels.IServerChannelSink NextChannelSink
            {
                get { return _base.NextChannelSink; }
            }

            /// <summary>
            /// Main work is here.
            /// </summary>
            public System.Runtime.Remoting.Channels.ServerProcessing ProcessMessage(System.Runtime.Remoting.Channels.IServerChannelSinkStack sinkStack,
                                                                                    System.Runtime.Remoting.Messaging.IMessage requestMsg,
                                                                                    System.Runtime.Remoting.Channels.ITransportHeaders requestHeaders,
                                                                                    System.IO.Stream requestStream,
                                                                                    out System.Runtime.Remoting.Messaging.IMessage responseMsg,
                                                                                    out System.Runtime.Remoting.Channels.ITransportHeaders responseHeaders,
                                                                                    out System.IO.Stream responseStream)
            {
                System.Runtime.Remoting.Channels.ServerProcessing res = System.Runtime.Remoting.Channels.ServerProcessing.Complete;
                // While locked, the control's thread is blocked on _locker, so the call is handled
                // here on the channel thread. Each such call restarts the full UnlockTimeout, so
                // with 25000 a call every 10 seconds keeps the lock held.
                if (_locked)
                {
                    // already locked by a client
                    if (_locked) // still locked
                    {   // extend lock time
                        _timer.Change(_provider.UnlockTimeout, 0); // extend lock timeout
                    }

                    // process message normally
                    res = _base.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream,
                                   out responseMsg, out responseHeaders, out responseStream);
                }
                else
                {
                    // Out parameters cannot be used inside an anonymous method, so the queued
                    // delegate fills these locals and they are copied to the outs after the wait.
                    ITransportHeaders _responseHeaders = null;
                    Stream _responseStream = null;
                    IMessage _responseMsg = null;

                    // Set in the delegate's finally, so the wait below ends even when the base
                    // sink throws; in that case the response locals stay null.
                    AutoResetEvent ev = new System.Threading.AutoResetEvent(false);

                    // process message on main thread
                    RemoteHost.Queue.Enqueue(delegate()
                                                      {
                                                          try
                                                          {
                                                              RemoteHost.StartRemotingExecution();
                                                              res = _base.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream,
                                                                           out _responseMsg, out _responseHeaders, out _responseStream);
                                                          }
                                                          finally
                                                          {
                                                              ev.Set();
                                                              RemoteHost.EndRemotingExecution();
                                                          }
                                                      });
                    // do the actual processing
                    if (RemoteHost.Control.Created)
                        RemoteHost.ProcessQueue();

                    // Blocks with no timeout. If the control was not created, the queue is not
                    // processed by this call, and the wait lasts until something else runs the
                    // delegate.
                    ev.WaitOne(); // wait till processed

                    responseHeaders = _responseHeaders;
                    responseMsg = _responseMsg;
                    responseStream = _responseStream;
                }

                // check for lock requests
                if (!String.IsNullOrEmpty(_provider.LockMethod))
                {
                    // Reads the name from the reply, so a lock starts only after the lock method
                    // itself has been processed normally.
                    object prop = responseMsg.Properties["__MethodName"];
                    if (prop != null)
                    {
                        string remoteMethod = prop.ToString();

                        // Example: with LockMethod "Lock" and UnlockMethod "Unlock", a reply for
                        // Lock parks the main thread and a reply for Unlock releases it; any other
                        // name leaves the state unchanged.
                        if (remoteMethod == _provider.LockMethod)
                        {
                            LockMainThread();
                        }
                        else if (remoteMethod == _provider.UnlockMethod)
                        {
                            UnlockMainThread();
                        }
                    }
                }

                return res;
            }

            /// <summary>
            /// Read through the provider, so every sink it creates uses the same RemoteHost.
            /// </summary>
            private RemoteHost RemoteHost
            {
                get { return _provider._remoteHost; }
            }

            /// <summary>
            /// Timer callback on a thread-pool thread; it releases the lock when UnlockTimeout
            /// elapses without being restarted.
            /// </summary>
            private void Callback(object state)
            {
                lock (this)
                {
                    UnlockMainThread();
                }
            }

            /// <summary>
            /// Both events are reset before BeginInvoke so stale signals cannot end the waits
            /// early. The channel thread then waits until the delegate has set _locked, so the next
            /// call on this sink already takes the locked path, and only then arms the timer.
            /// </summary>
            private void LockMainThread()
            {
                _locker.Reset();
                _lockerControl.Reset();
                // BeginInvoke returns at once; the delegate runs later on the control's thread and
                // keeps that thread blocked until _locker is set.
                RemoteHost.Control.BeginInvoke(
                    new SimpleDelegate(
                        delegate()
                            {
                                // on mainthread
                                this._locked = true;
                                _lockerControl.Set(); // loker created, we can proceed
                                _locker.WaitOne();  // waiting for unlock event
                                _locked = false;
                            }));

                _lockerControl.WaitOne(); // waiting for locker init
                _timer.Change(_provider.UnlockTimeout, 0); // starting main thread lock
            }

            private void UnlockMainThread()
            {
                // -1 is Timeout.Infinite, which stops a pending timer callback after an explicit
                // unlock.
                _timer.Change(-1, 0);   // cancel timer if any
                // Stays set, so the parked delegate wakes whenever it reaches its wait;
                // LockMainThread resets it before the next lock.
                _locker.Set();
            }

            #endregion

            #region IChannelSinkBase Members

            /// <summary>
            /// Forwarded, so channel properties come from the base sink.
            /// </summary>
            public System.Collections.IDictionary Properties
            {
                get { return _base.Properties; }
            }

            #endregion
        }
    }
    #endregion // STABinaryServerFormatterSinkProvider
}
