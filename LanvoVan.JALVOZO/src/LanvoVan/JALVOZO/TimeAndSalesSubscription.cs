using System;
using LanvoVan.TTUtilsClassLib;
using XTAPI_UTILS_DOTNET_35;
using LanvoVan.JALVOZO;
using LanvoVan.Logging;
namespace LanvoVan.JALVOZO
{
    /// <summary> Object for subscribing to Time and Sales updates of an Instrument. </summary>
    public sealed partial class TimeAndSalesSubscription : DispatcherBoundSubscription
    {
        public event System.EventHandler<TimeAndSalesEventArgs> Update;

        // START USER CODE SECTION CODE_0 DO NOT EDIT THIS TAG 

        private unsafe XTObserver* m_pObserver;

        private unsafe NativeContracts.Contract* m_pContract;

        private readonly Instrument m_instrument= null;

        private String m_PrefixForLogging;

        private bool m_shouldSkipOTC;
        // END USER CODE SECTION CODE_0 DO NOT EDIT THIS TAG 

        #region "exposed members of JALVOZO::TimeAndSalesSubscription class"
        // START USER CODE SECTION CODE_9 DO NOT EDIT THIS TAG 

        #region ObserverCallbacks


        /// <summary> Called when the subscription is about to be started. </summary>
        protected sealed override void StartImpl()
        {
            if (this.Dispatcher.CheckAccess())
                this.Start_Handler();
            else
                // START USER CODE KEY_TimeAndSalesSubscriptionStartHandler 
                this.Dispatcher.Invoke(new Action(this.Start_Handler));
                // END USER CODE KEY_TimeAndSalesSubscriptionStartHandler 
        }
        #endregion



        /// <summary> Read only property for the instrument of interest. </summary>
        // START USER CODE SECTION CODE_11 DO NOT EDIT THIS TAG 
        public Instrument Instrument 
        { 
            get { return this.m_instrument; } 
        }

        #endregion

        #region "private members of JALVOZO.TimeAndSalesSubscription class"

        /// <summary> Raise <see cref="Update"/> for subscribed instruments. </summary>
        internal void raise_Update(object sender, TimeAndSalesEventArgs args)
        {
            if (this.Update != null)
            {
                System.EventHandler<TimeAndSalesEventArgs> handler = this.Update;
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    Delegate[] snaps = handler.GetInvocationList();
                    for (int i = 0; i < snaps.Length; ++i)
                    {
                        System.EventHandler<TimeAndSalesEventArgs> c = (System.EventHandler<TimeAndSalesEventArgs>)snaps[i];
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


        /// <summary> Processes an event delegate from an asynchronous operation. </summary>
        private void OnUpdate(TimeAndSalesEventArgs e)
        {
            if (null != e.Error)
            {
                Log._LogError_114077_TasSub_update_error(this.Session, PrefixForLogging, e.Error.Message);
            }
            if (Log.ShouldLog(Severity.Debug, Log.LogCategory.General))
            {
                Log._LogDebug_114078_TasSub_update_trace(this.Session, PrefixForLogging, e.Data.Count);
            }
            raise_Update(this, e);
        }

        #endregion

        #region "internal/protected members of JALVOZO.TimeAndSalesSubscription class"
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
        #endregion
        // END USER CODE SECTION CODE_9 DO NOT EDIT THIS TAG 
    }
}
