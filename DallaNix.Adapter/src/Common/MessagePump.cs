using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// A form that never shows, run with Application.Run on a provider's own thread. The
    /// provider's platform API lives on that thread and Invoke brings every call onto it;
    /// HandleCreated fires on it once the pump is ready. Drops on the windows given to
    /// RegisterDragAndDropTarget arrive as this form's DragEnter, DragOver and DragDrop, on the
    /// pump thread.
    /// </summary>
    public sealed class MessagePump : Form
    {
        public MessagePump()
        {
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
        }

        private bool _isCreatingHandle;

        /// <summary>
        /// Application.Run shows its form; the pump creates its handle instead and stays hidden.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            base.SetVisibleCore(false);
        }

        /// <summary>
        /// HandleCreated is raised once the handle is complete: raised from inside the creation,
        /// an Invoke from another thread could still run on the caller's own thread.
        /// </summary>
        protected override void CreateHandle()
        {
            _isCreatingHandle = true;
            try
            {
                base.CreateHandle();
            }
            finally
            {
                _isCreatingHandle = false;
            }
            base.OnHandleCreated(EventArgs.Empty);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (!_isCreatingHandle)
            {
                base.OnHandleCreated(e);
            }
        }

        /// <summary>
        /// A window of this process passes its own drag events on; any other window is registered
        /// with OLE from the pump thread.
        /// </summary>
        public void RegisterDragAndDropTarget(IntPtr hWnd)
        {
            var control = FromHandle(hWnd);
            if (control != null)
            {
                control.Invoke((MethodInvoker)(() =>
                {
                    control.AllowDrop = true;
                    control.DragEnter += (sender, e) => Invoke(new Action<DragEventArgs>(OnDragEnter), e);
                    control.DragOver += (sender, e) => Invoke(new Action<DragEventArgs>(OnDragOver), e);
                    control.DragDrop += (sender, e) => Invoke(new Action<DragEventArgs>(OnDragDrop), e);
                }));
                return;
            }
            Invoke((MethodInvoker)(() =>
            {
                Application.OleRequired();
                var hr = RegisterDragDrop(hWnd, new DropTarget(this));
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }));
        }

        [DllImport("ole32.dll")]
        private static extern int RegisterDragDrop(IntPtr hWnd, IOleDropTarget aDropTarget);

        [ComImport, Guid("00000122-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IOleDropTarget
        {
            [PreserveSig]
            int OleDragEnter([MarshalAs(UnmanagedType.Interface)] object pDataObj, int grfKeyState, long pt, ref int pdwEffect);
            [PreserveSig]
            int OleDragOver(int grfKeyState, long pt, ref int pdwEffect);
            [PreserveSig]
            int OleDragLeave();
            [PreserveSig]
            int OleDrop([MarshalAs(UnmanagedType.Interface)] object pDataObj, int grfKeyState, long pt, ref int pdwEffect);
        }

        /// <summary>
        /// Turns the OLE calls into drag events of the pump. DragOver carries no data, so the data
        /// of the last DragEnter is kept; pt holds the screen point, x in the low half.
        /// </summary>
        private sealed class DropTarget : IOleDropTarget
        {
            private readonly MessagePump _pump;
            private IDataObject _data;

            public DropTarget(MessagePump aPump)
            {
                _pump = aPump;
            }

            public int OleDragEnter(object pDataObj, int grfKeyState, long pt, ref int pdwEffect)
            {
                _data = new DataObject(pDataObj);
                pdwEffect = raise(_pump.OnDragEnter, grfKeyState, pt, pdwEffect);
                return 0;
            }

            public int OleDragOver(int grfKeyState, long pt, ref int pdwEffect)
            {
                pdwEffect = raise(_pump.OnDragOver, grfKeyState, pt, pdwEffect);
                return 0;
            }

            public int OleDragLeave()
            {
                _data = null;
                return 0;
            }

            public int OleDrop(object pDataObj, int grfKeyState, long pt, ref int pdwEffect)
            {
                _data = new DataObject(pDataObj);
                pdwEffect = raise(_pump.OnDragDrop, grfKeyState, pt, pdwEffect);
                _data = null;
                return 0;
            }

            private int raise(Action<DragEventArgs> anEvent, int grfKeyState, long pt, int pdwEffect)
            {
                var args = new DragEventArgs(_data, grfKeyState, (int)pt, (int)(pt >> 32), (DragDropEffects)pdwEffect, DragDropEffects.None);
                anEvent(args);
                return (int)args.Effect;
            }
        }
    }
}
