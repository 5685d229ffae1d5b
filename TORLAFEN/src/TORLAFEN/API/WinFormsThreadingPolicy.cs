/*
 * Runs API actions and timers through an InvokeControl and WinForms timers. Send blocks until the
 * action has run through Invoke. Post queues the action with BeginInvoke and returns at once.
 * Timer ticks are raised from the WinForms message loop.
 */
#region Using Directives

using System;
using TORLAFEN.CommLib;

#endregion

namespace TORLAFEN.API {
    internal class WinFormsThreadingPolicy : ThreadingPolicy, IDisposable {
        #region IThreadingPolicy Members
        private readonly InvokeControl _invokeControl = new InvokeControl();
        /// <summary>
        /// The timer ticks at the interval given by the timeout argument, in milliseconds.
        /// </summary>
        public object SetTimer(int timeout, EventHandler handler) {
            var timer = new System.Windows.Forms.Timer();
            timer.Interval = timeout;
            timer.Tick += handler;
            timer.Start();
            object timerObject = timer;
            return timerObject;
        }

        /// <summary>
        /// Expects the handle returned by SetTimer; anything else, including null, is ignored.
        /// </summary>
        public void KillTimer(object timerObject) {
            var timer = timerObject as System.Windows.Forms.Timer;
            if (timer != null) {
                timer.Stop();
                timer.Dispose();
            }
        }

        public void Send(APIAction action) {
            _invokeControl.Invoke(new System.Windows.Forms.MethodInvoker(action.Invoke), new object[0]);
        }

        public void Post(APIAction action) {
            _invokeControl.BeginInvoke(new System.Windows.Forms.MethodInvoker(action.Invoke), new object[0]);
        }
        #endregion

        #region IDisposable Members

        public void Dispose() {}
        #endregion
    }
}
