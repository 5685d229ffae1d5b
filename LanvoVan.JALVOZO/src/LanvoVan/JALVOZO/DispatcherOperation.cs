using System;
namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Represents an operation that has been invoked asynchronously.
    /// </summary>
    /// <remarks>A single instance of a DispatcherOperation represents an instance of any operation 
    /// that has been invoked asynchronously. It acts as a proxy for that 
    /// operation, and you can use it to query the status or retrieve the 
    /// return value.</remarks>
    /// <product>
    /// ---Product Info Start---
    /// Products: XTAPI
    /// ---Product Info End---
    /// </product>
    internal class DispatcherOperation
    {
        #region Member Variables
        /// <summary>
        /// Backing delegates for the Aborted and Completed notifications, read once into a local
        /// before raising.
        /// </summary>
        private EventHandler<EventArgs> Aborted_handlers;
        private EventHandler<EventArgs> Completed_handlers;
        /// <summary>The dispatcher this operation is related to.</summary>
        private Dispatcher m_Dispatcher;
        /// <summary>The status of the operation.</summary>
        private DispatcherOperationStatus m_status;
        private DynamicRunnable m_runnable;

        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// Posting happens in the constructor, so the operation may start running before the caller
        /// gets this object back.
        /// </summary>
        internal unsafe DispatcherOperation(Dispatcher dispatcher, Delegate method, params object[] @params) : base()
        {
            m_Dispatcher = dispatcher;
            // Pending is set before the post, since the queued callback may change the status at
            // any time after it.
            m_status = DispatcherOperationStatus.Pending;
            m_runnable = new DispatcherOperationRunnable(this, method, @params);
            NativeModule.PostRunnable( m_Dispatcher.EventQueue, m_runnable.CreateWrapper( ), 0, true );
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Dispatcher this object is associated with.
        /// </summary>
        public Dispatcher Dispatcher => m_Dispatcher;

        /// <summary>
        /// Gets the return value of the Dispatcher.Invoke method.
        /// </summary>
        /// <product>
        /// ---Product Info Start---
        /// Products: XTAPI
        /// ---Product Info End---
        /// </product>
        /// <value>The return value of the Dispatcher.Invoke method which may be null.</value>
        public Object Result => m_status == DispatcherOperationStatus.Completed ? m_runnable.Result : null;

        /// <summary>
        /// Gets or sets the current status of the DispatcherOperation.
        /// </summary>
        public DispatcherOperationStatus Status
        {
            get => m_status;
            internal set
            {
                // The new status is stored before the handlers run, so a handler reading Status
                // sees the value being reported.
                m_status = value;
                if (value == DispatcherOperationStatus.Completed)
                    raise_Completed(this, EventArgs.Empty);
                else if (value == DispatcherOperationStatus.Aborted)
                    raise_Aborted(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Event Support
#pragma warning disable 169
#pragma warning disable 67
#pragma warning disable 69
        /// <summary>
        /// Signals to a listener that the DispatcherOperation has been aborted.
        /// </summary>
        /// <product>
        /// ---Product Info Start---
        /// Products: XTAPI
        /// ---Product Info End---
        /// </product>
        internal void raise_Aborted(object sender, EventArgs args)
        {
            // A copy is taken so a handler unsubscribing during the raise does not change the list
            // being walked.
            EventHandler<EventArgs> privateInternalStaticInvocationVar = Aborted_handlers;
            if (privateInternalStaticInvocationVar != null)
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    Delegate[] privateInternalStaticInvocationList = privateInternalStaticInvocationVar.GetInvocationList();
                    int privateInternalStaticCounter=0;
                    while (privateInternalStaticCounter < privateInternalStaticInvocationList.Length)
                    {
                        var privateInternalStaticHandler = (EventHandler<EventArgs>)privateInternalStaticInvocationList[privateInternalStaticCounter]; // get the listener
                        try
                        { // call it
                            privateInternalStaticHandler.Invoke(sender, args);
                        }
                        catch (Exception privateInternalStaticEx)
                        {
                            // An exception is logged and rethrown only when the manager says so;
                            // otherwise it is dropped and the next handler runs.
                            if (ExceptionManager.ShouldRethrowException(null, privateInternalStaticEx))
                            {
                                Log.LogErrorExceptionEventHandler(privateInternalStaticEx);
                                throw;
                            }
                        }
                        privateInternalStaticCounter++; // next listener
                    }
                }
                else
                    privateInternalStaticInvocationVar(sender, args);
        }

        /// <summary>
        /// Signals to a listener that the DispatcherOperation has been completed.
        /// </summary>
        /// <product>
        /// ---Product Info Start---
        /// Products: XTAPI
        /// ---Product Info End---
        /// </product>
        internal void raise_Completed(object sender, EventArgs args)
        {
            // Same per-handler dispatch as raise_Aborted, for completion.
            EventHandler<EventArgs> privateInternalStaticInvocationVar = Completed_handlers;
            if (privateInternalStaticInvocationVar != null)
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    Delegate[] privateInternalStaticInvocationList = privateInternalStaticInvocationVar.GetInvocationList();
                    int privateInternalStaticCounter=0;
                    while (privateInternalStaticCounter < privateInternalStaticInvocationList.Length)
                    {
                        var privateInternalStaticHandler = (EventHandler<EventArgs>)privateInternalStaticInvocationList[privateInternalStaticCounter]; // get the listener
                        try
                        { // call it
                            privateInternalStaticHandler.Invoke(sender, args);
                        }
                        catch (Exception privateInternalStaticEx)
                        {
                            if (ExceptionManager.ShouldRethrowException(null, privateInternalStaticEx))
                            {
                                Log.LogErrorExceptionEventHandler(privateInternalStaticEx);
                                throw;
                            }
                        }
                        privateInternalStaticCounter++; // next listener
                    }
                }
                else
                    privateInternalStaticInvocationVar(sender, args);
        }
#pragma warning restore 69
#pragma warning restore 67
#pragma warning restore 169
#endregion
    }
}
