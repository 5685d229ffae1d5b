using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Runs delegates on the thread that processes its native event queue. Each thread has at most
    /// one attached dispatcher, which is Dispatcher.Current on that thread.
    /// </summary>
    public abstract unsafe partial class Dispatcher : IDisposable
    {
        [ThreadStatic]
        private static Dispatcher s_current;

        internal NativeContracts.EventQueue* m_pEventQueue;
        internal bool m_isReady;
        private bool m_isDisposed;
        private readonly List<IDisposable> m_disposableObjects = new List<IDisposable>();

        internal Dispatcher(NativeContracts.EventQueue* pEventQueue)
        {
            m_pEventQueue = pEventQueue;
            m_isReady = true;
        }

        /// <summary>
        /// A dispatcher whose queue is set by the derived class once it has made it.
        /// </summary>
        internal Dispatcher(int pEventQueue)
            : this((NativeContracts.EventQueue*)pEventQueue)
        {
        }

        internal Dispatcher()
            : this(0)
        {
        }

        /// <summary>
        /// The dispatcher attached to the calling thread, or null.
        /// </summary>
        public static Dispatcher Current => s_current;

        public static bool IsAttached => s_current != null;

        /// <summary>
        /// Attaches a dispatcher to the calling thread, whose message loop then runs its events.
        /// </summary>
        public static UIDispatcher AttachUIDispatcher()
        {
            UIDispatcher dispatcher = new UIDispatcher();
            dispatcher.m_pEventQueue = NativeModule.CreateUIEventQueue();
            Attach(dispatcher);
            return dispatcher;
        }

        /// <summary>
        /// Wraps a queue that an internal thread of the API runs.
        /// </summary>
        internal static Dispatcher AttachInternalDispatcher(NativeContracts.EventQueue* pEventQueue)
        {
            return new InternalDispatcher(pEventQueue);
        }

        private static void Attach(Dispatcher dispatcher)
        {
            if (s_current != null)
            {
                Log.DoLogError_114007_DispatcherAlreadyAttached(dispatcher.DispatcherType.ToString(), Thread.CurrentThread.ManagedThreadId);
                throw new InvalidOperationException("A dispatcher is already attached to this thread.");
            }
            s_current = dispatcher;
            dispatcher.SetThread();
        }

        internal abstract DispatcherType DispatcherType { get; }

        internal NativeContracts.EventQueue* EventQueue => m_pEventQueue;

        public bool IsDisposed => m_isDisposed;

        /// <summary>
        /// True when called on the thread this dispatcher is attached to.
        /// </summary>
        public bool CheckAccess()
        {
            return s_current == this;
        }

        public void BeginInvoke(Delegate method, params object[] args)
        {
            new DispatcherOperation(this, method, args);
        }

        public void BeginInvoke(Action method)
        {
            BeginInvoke((Delegate)method);
        }

        public void BeginInvoke<T>(Action<T> method, T arg)
        {
            BeginInvoke((Delegate)method, arg);
        }

        public void BeginInvoke<T1, T2>(Action<T1, T2> method, T1 arg1, T2 arg2)
        {
            BeginInvoke((Delegate)method, arg1, arg2);
        }

        public void BeginInvoke<T1, T2, T3>(Action<T1, T2, T3> method, T1 arg1, T2 arg2, T3 arg3)
        {
            BeginInvoke((Delegate)method, arg1, arg2, arg3);
        }

        /// <summary>
        /// Runs the delegate on this dispatcher's thread and returns its result; on that thread it runs at once.
        /// </summary>
        public object Invoke(Delegate method, params object[] args)
        {
            if (CheckAccess())
                return method.DynamicInvoke(args);
            return invokeWithResult(new DynamicRunnable(method, args));
        }

        public object Invoke(Action method)
        {
            return Invoke((Delegate)method);
        }

        /// <summary>
        /// Posts the delegate even when called on this dispatcher's thread, and waits for its result.
        /// </summary>
        internal object InvokeViaPost(Delegate method, params object[] args)
        {
            return invokeWithResult(new DynamicRunnable(method, args));
        }

        internal void beginInvoke(ManagedRunnable runnable)
        {
            NativeModule.PostRunnable(m_pEventQueue, runnable.CreateWrapper(), 0, true);
        }

        /// <summary>
        /// Posts a runnable on behalf of a session; nothing is posted once the session has shut down.
        /// </summary>
        internal void beginInvoke(ManagedRunnable runnable, Session session)
        {
            if (session != null && session.DefaultDispatcher.IsDisposed)
                return;
            beginInvoke(runnable);
        }

        internal object invokeWithResult(ManagedRunnable runnable)
        {
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                runnable.Done = done;
                beginInvoke(runnable);
                done.WaitOne();
            }
            if (runnable.Exception != null)
                throw runnable.Exception;
            return runnable.Result;
        }

        internal void AddDisposableObject(IDisposable obj)
        {
            lock (m_disposableObjects)
                m_disposableObjects.Add(obj);
        }

        internal void RemoveDisposableObject(IDisposable obj)
        {
            lock (m_disposableObjects)
                m_disposableObjects.Remove(obj);
        }

        /// <summary>
        /// Stops the dispatcher: the objects bound to it are disposed and it leaves its thread.
        /// </summary>
        internal void Shutdown()
        {
            m_isReady = false;
            IDisposable[] objects;
            lock (m_disposableObjects)
            {
                objects = m_disposableObjects.ToArray();
                m_disposableObjects.Clear();
            }
            foreach (IDisposable obj in objects)
                obj.Dispose();
            if (s_current == this)
                s_current = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (m_isDisposed)
                return;
            if (disposing)
                Shutdown();
            m_isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// An object bound to the dispatcher on whose thread it was created.
    /// </summary>
    public abstract partial class DispatcherObject
    {
        private readonly Dispatcher m_dispatcher;

        internal DispatcherObject(Dispatcher dispatcher)
        {
            m_dispatcher = dispatcher;
        }

        /// <summary>
        /// An object of a session is bound to the session's default dispatcher.
        /// </summary>
        internal DispatcherObject(Session session)
            : this(session.DefaultDispatcher)
        {
        }

        public Dispatcher Dispatcher => m_dispatcher;

        public bool CheckAccess()
        {
            return m_dispatcher.CheckAccess();
        }
    }

    /// <summary>
    /// A unit of work that a dispatcher's event queue runs. The queue holds it through a native
    /// wrapper that keeps a handle to it.
    /// </summary>
    internal abstract unsafe partial class ManagedRunnable
    {
        internal object Result;
        internal Exception Exception;
        internal ManualResetEvent Done;

        protected abstract void run();

        internal RunnableWrapper* CreateWrapper()
        {
            RunnableWrapper* wrapper = (RunnableWrapper*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(RunnableWrapper));
            Module1.AllocateManagedRunnableHandle((msclr.InteropHandle*)wrapper, this);
            return wrapper;
        }

        /// <summary>
        /// Called by the event queue: runs the work once and releases the wrapper. An exception of
        /// a waited-for runnable goes back to the waiting caller.
        /// </summary>
        internal static void RunWrapper(RunnableWrapper* wrapper)
        {
            ManagedRunnable runnable = Module1.GetManagedRunnable((msclr.InteropHandle*)wrapper);
            Module1.FreeManagedRunnableHandle((msclr.InteropHandle*)wrapper);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)wrapper);
            try
            {
                runnable.run();
            }
            catch (Exception ex)
            {
                if (runnable.Done == null)
                    throw;
                runnable.Exception = ex;
            }
            finally
            {
                if (runnable.Done != null)
                    runnable.Done.Set();
            }
        }
    }

    /// <summary>
    /// Runs a delegate with its arguments and keeps the result.
    /// </summary>
    internal partial class DynamicRunnable : ManagedRunnable
    {
        private readonly Delegate m_method;
        private readonly object[] m_params;

        public DynamicRunnable(Delegate method, params object[] @params)
        {
            m_method = method;
            m_params = @params;
        }

        internal void Run()
        {
            Result = m_method.DynamicInvoke(m_params);
        }

        protected override void run()
        {
            Run();
        }
    }

    internal class Runnable : DynamicRunnable
    {
        public Runnable(Action method)
            : base(method)
        {
        }
    }

    internal class Runnable2<T1, T2> : DynamicRunnable
    {
        public Runnable2(Action<T1, T2> method, T1 arg1, T2 arg2)
            : base(method, arg1, arg2)
        {
        }
    }
}
