using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System;
using LanvoVan.TTUtilsClassLib;
using XTAPI_UTILS_DOTNET_35;
using LanvoVan.Logging;
using xt_exception_ns;
using tt_exception_ns;
using qq_ns;
using NativeContracts;
using xt_discreet_time_and_sales_ns;
using Microsoft.VisualC;

/*************************************************************
 * NOTE: Do not edit any part of this file that is placed 
 *       between the START and END tags of a code block. Any 
 *       changes made within the code block will likely be 
 *       overwritten by the code generator.
 * SCRIPT_NAME: XTAPI
 *************************************************************/

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// An Instrument-specific level one subscription.
    /// </summary>
    public sealed partial class PriceSubscription : DispatcherBoundSubscription
    {
        internal interface IObserver
        {
            void OnUpdate(PriceSubscription priceSubscription, FieldsUpdatedEventArgs e);
        }



        public event FieldsUpdatedEventHandler RequestDataCompleted;
        public event FieldsUpdatedEventHandler FieldsUpdated;
        public event EventHandler<EventArgs> SupportsImpliedMatchingChanged;
        // START USER CODE SECTION CODE_1 DO NOT EDIT THIS TAG 
        #region "private members of class"

        private unsafe NativeContracts.Contract* m_pContract;
        private readonly ContractObserver m_contractObserver;
        private Instrument m_instrument;
        private PriceSubscriptionSettings m_Settings = new PriceSubscriptionSettings();
        private bool m_isDisposed;
        private PriceSubscriptionFields m_fields;
        private String m_PrefixForLogging;
        private PriceSubscription.IObserver m_observer;

        private bool m_isCallBackStopped = false;

        internal bool CallBackStopped { get { return m_isCallBackStopped; } }

        #endregion
        // END USER CODE SECTION CODE_1 DO NOT EDIT THIS TAG 

        private unsafe void handleExceptions(xt_exception* pe)
        {
            LanvoVan.JALVOZO.ApplicationException ex = new LanvoVan.JALVOZO.ApplicationException(pe);
            exceptionNotification(this, new ExceptionEventArgs(ex));
        }

        // START USER CODE SECTION CODE_2 DO NOT EDIT THIS TAG 
        private unsafe void ReleaseResources()
        {
            this.stop();
            this.m_isDisposed = true;
            this.m_pContract = null;
            this.m_contractObserver.Reset(null);
        }

        #region "exposed members of JALVOZO::PriceSubscription class"

        // END USER CODE SECTION CODE_2 DO NOT EDIT THIS TAG 

        /// <summary> Read only property for the instrument of interest. </summary>
        public Instrument Instrument { get { return m_instrument; } }

        /// <summary> Read only property to determine if the object has been disposed. </summary>
        public bool IsDisposed
        {
            get { return m_isDisposed; }
        }

        /// <summary> Read/write property for common PriceSubscription settings. </summary>
        public PriceSubscriptionSettings Settings
        {
            get { return m_Settings; }

            set
            {
                if (this.m_isDisposed)
                    throw new System.ObjectDisposedException("PriceSubscription");

                if (value != this.m_Settings)
                {
                    if (this.m_Settings != null)
                    {
                        m_Settings.Updated -= new EventHandler(this.onSettingsChanged);
                    }
                    m_Settings = (PriceSubscriptionSettings)value.Clone();
                    m_Settings.Updated += new EventHandler(this.onSettingsChanged);
                    this.applySettings();
                }
            }
        }

        /// <summary> Read only property for the updated PriceSubscription fields. </summary>
        public PriceSubscriptionFields Fields
        {
            get
            {
                if (m_fields == null)
                {
                    m_fields = new PriceSubscriptionFields(this);
                }

                return m_fields;
            }
        }

        /// <summary> Raises RequestDataCompleted for non-subscribed instruments. </summary>
        internal void raise_RequestDataCompleted(object sender, FieldsUpdatedEventArgs args)
        {
            if (this.RequestDataCompleted != null)
            {
                FieldsUpdatedEventHandler handler = this.RequestDataCompleted;
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    Delegate[] snaps = handler.GetInvocationList();
                    for (int i = 0; i < snaps.Length; ++i)
                    {
                        FieldsUpdatedEventHandler c = (FieldsUpdatedEventHandler)snaps[i];
                        try
                        {
                            c(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this.Session, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    handler(sender, args);
                }
            }
        }

        /// <summary> Raises FieldsUpdated for subscribed instruments. </summary>
        internal void raise_FieldsUpdated(object sender, FieldsUpdatedEventArgs args)
        {
            if (this.FieldsUpdated != null)
            {
                FieldsUpdatedEventHandler handler = this.FieldsUpdated;
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    Delegate[] snaps = handler.GetInvocationList();
                    for (int i = 0; i < snaps.Length; ++i)
                    {
                        FieldsUpdatedEventHandler c = (FieldsUpdatedEventHandler)snaps[i];
                        try
                        {
                            c(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this.Session, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    handler(sender, args);
                }
            }
        }

        #endregion

        #region "private members of JALVOZO.PriceSubscription class"

        private void OnFieldsUpdated(FieldsUpdatedEventArgs e)
        {
            if (null != e.Error)
            {
                Log._LogError_114070_PriceSub_fields_updated_error(this.Session, PrefixForLogging, e.Error.Message);
            }
            if (!IsSubscribed)
            {
                return;
            }

            if (m_observer != null)
            {
                this.m_observer.OnUpdate(this, e);
            }
            else
            {
                // START USER CODE KEY_PriceSubscriptionEvent 
                raise_FieldsUpdated(this, e);
                // END USER CODE KEY_PriceSubscriptionEvent 
            }
        }

        private void OnRequestDataCompleted(FieldsUpdatedEventArgs e)
        {
            if (null != e.Error)
            {
                Log._LogError_114073_PriceSub_request_data_completed_error(this.Session, PrefixForLogging, e.Error.Message);
            }
            // START USER CODE KEY_PriceSubscriptionRequestDataCompletedEvent 
            raise_RequestDataCompleted(this, e);
            // END USER CODE KEY_PriceSubscriptionRequestDataCompletedEvent 
        }

        private void throwWhenDisposed()
        {
            if (m_isDisposed)
                throw new System.ObjectDisposedException("PriceSubscription");
        }

        private void onSettingsChanged(object sender, EventArgs e)
        {
            if (object.ReferenceEquals(sender, m_Settings))
            {
                this.applySettings();
            }
        }

        private void SharedConstructor()
        {
            if (this.Dispatcher.CheckAccess())
                this.Initialize();
            else
                this.Dispatcher.Invoke(new Action(this.Initialize));
        }


        /// <summary> Raises the SupportsImpliedMatchingChanged Event for non-subscribed instruments. </summary>
        internal void raise_SupportsImpliedMatchingChanged(object sender, EventArgs args)
        {
            if (this.SupportsImpliedMatchingChanged != null)
            {
                EventHandler<EventArgs> handler = this.SupportsImpliedMatchingChanged;
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    Delegate[] snaps = handler.GetInvocationList();
                    for (int i = 0; i < snaps.Length; ++i)
                    {
                        EventHandler<EventArgs> c = (EventHandler<EventArgs>)snaps[i];
                        try
                        {
                            c(sender, args);
                        }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(this.Session, e))
                            {
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    handler(sender, args);
                }
            }
        }

        internal unsafe NativeContracts.Contract* Contract
        {
            get
            {
                if (this.m_isDisposed)
                {
                    throw new System.ObjectDisposedException("PriceSubscription");
                }

                return m_pContract;
            }
        }       

        #endregion

        #region "internal/protected members of JALVOZO.PriceSubscription class"

        internal string PrefixForLogging
        {
            get
            {
                if (m_PrefixForLogging == null)
                {
                    Instrument instr = this.m_instrument;
                    m_PrefixForLogging = String.Format("(h:{0}, {1})", this.GetHashCode(), instr.Name);
                }

                return m_PrefixForLogging;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        m_contractObserver.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion
    }
}
