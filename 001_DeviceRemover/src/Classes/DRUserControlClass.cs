using System;
using System.Windows.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Enhanced UserControl.
    /// </summary>
    internal class DRUserControlClass : UserControl
    {
        #region Private and public members & events.

        /// <summary>
        /// This holds caller data beside Tag; the control never reads it.
        /// </summary>
        object tagEx;

        #endregion

        #region Constructors.

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DRUserControlClass()
        {
            // This turns off the WinForms cross-thread check for every control, not only this one,
            // and for as long as the process runs.
            CheckForIllegalCrossThreadCalls = false;
            // The double-buffer styles are set only when the configuration flag is on, and only at
            // construction.
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            // This subscribes to a static event, so the control stays referenced until Dispose
            // removes the handler.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        #endregion

        #region WndProc overrides.

        /// <summary>
        /// Handles the event DeviceRemoverInternalEvent.
        /// </summary>
        /// <param name="deviceRemoverEvent">The Event object.</param>
        /// <param name="wParam">The wParam object.</param>
        /// <param name="lParam">The lParam object.</param>
        /// <returns>Returns an event reply object.</returns>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // The internal event is forwarded to the shared handler with this control, and the
            // handler's reply is returned.
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Disposes the base control and releases all resources.
        /// </summary>
        public new void Dispose()
        {
            // Dispose is hidden with new; the handler is also removed in Dispose(bool), so a call
            // through Control or IDisposable removes it too.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        /// <summary>
        /// Removes the internal event handler and disposes the base control.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Gets or sets a value that is used to store a UserControl's Tag object.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Description("Property to hold extended Object Information.")]
        [System.ComponentModel.Category("Extra Properties")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(false)]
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
    }
}
