using System;
using System.ComponentModel;
using System.Windows.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Tooltip used by the control wrappers and dropped on forms by the designers. It takes part
    /// in the application's internal event reporting, like the controls it serves.
    /// </summary>
    internal sealed class DRToolTipClass : ToolTip
    {
        private object tagEx;

        public DRToolTipClass()
        {
            // The static subscription holds this tooltip alive until Dispose unsubscribes it.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += DeviceRemoverOperations_DeviceRemoverInternalEvent;
        }

        /// <summary>
        /// Every internal event goes to the shared handler with this tooltip as the target, and its
        /// result is returned unchanged.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Removes the static event handler before the tooltip releases its window. Component
        /// containers call this through Dispose(bool), so the handler is removed on every path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;
            }

            base.Dispose(disposing);
        }

        [DesignOnly(false)]
        [Description("Property to hold extended Object Information.")]
        [Category("Extra Properties")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Bindable(false)]
        [DefaultValue("")]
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
