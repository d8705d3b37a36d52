using System;
using System.Windows.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Enhanced SplitContainer.
    /// </summary>
    internal sealed class DRSplitContainerClass : SplitContainer
    {
        #region Private and public members & events.

        /// <summary>
        /// This holds caller data beside the normal Tag; the container itself never reads it.
        /// </summary>
        object tagEx;

        #endregion

        #region Constructors.

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DRSplitContainerClass()
        {
            // Double buffering is applied only when the configuration asks for it. The flag is
            // read once, in the constructor, so changing it later does not affect controls that
            // already exist.
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            // This subscribes to a static event, so the container stays reachable until Dispose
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
            // The internal event is forwarded to the shared handler with this container, and the
            // handler's reply is returned.
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Disposes the base control and releases all resources.
        /// </summary>
        public new void Dispose()
        {
            // The handler is removed before the base dispose. Because Dispose is hidden with new,
            // it runs only when called on a DRSplitContainerClass reference.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        /// <summary>
        /// Removes the static event handler when the control is disposed through any reference.
        /// </summary>
        /// <param name="disposing">True when managed resources are released.</param>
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
        /// Gets or sets a value that is used to store a panel's Tag object.
        /// </summary>
        [System.ComponentModel.Category("Extra Properties")]
        [System.ComponentModel.Description("Property to hold extended Object Information.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Bindable(false)]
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
