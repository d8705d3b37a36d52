/*
 * Extends the base Windows Forms control with optional double buffering, a subscription to the
 * shared DeviceRemoverOperations internal event, a free-form TagEx value and a hook that sees each
 * window message. The constructor subscribes to the static event, and each raised event is handed
 * to DeviceRemoverOperations.HandleDeviceRemoverInternalEvent with this control as the target.
 * Dispose(bool) with disposing true removes that subscription again.
 */
using System;
using DeviceRemover.Globals;
using System.Windows.Forms;
using System.ComponentModel;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
    class DRControlClass : System.Windows.Forms.Control
    {
        #region Private variables

        private object tagEx;

        #endregion

        #region Constructor

        public DRControlClass()
		{
            // This is a static setting, so it applies to every control in the process, not only to
            // this instance.
            Control.CheckForIllegalCrossThreadCalls = false;
            
            // The configuration is read once per instance here, so a later change to
            // DoubleBufferControls does not affect controls that already exist.
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            }
            // The static event holds a reference to this control until Dispose(true) removes the
            // handler.
            DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
		}

        #endregion

        #region Public events

        public delegate void WndProcHookDelegate(ref Message m);
        public event WndProcHookDelegate WndProcHook;

        #endregion
         

        #region DeviceRemover internal event handler

        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // Passing this lets the shared handler act on the control that received the event.
            return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam); 
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Calls the base Dispose, which runs Dispose(bool) below with disposing true.
        /// </summary>
        public void Dispose()
        {
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate instance still removes the earlier one, because delegates compare
                // equal when their target and method match.
                DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            }
            base.Dispose(disposing);
        }
                
        [Category("Extra Properties"),
        ReadOnly(false),
        Bindable(false),
        DesignOnly(false),
        Description("Property to hold extended Object Information."),
        Browsable(true),
        DefaultValue("")]
        public object TagEx
        {
            get
            {
                return tagEx;
            }
            set
            {
                tagEx = value;
            }
        }
                
        protected override void WndProc(ref Message m)
        {
            // The hook runs before default processing and gets the message by ref, so it can
            // change m before base.WndProc sees it, but it cannot skip that call.
            if (null != WndProcHook)
            {
                // Send the message to the WndProcHook callback
                WndProcHook(ref m);
            }

            base.WndProc(ref m);
        }
                
        #endregion
    }
}
