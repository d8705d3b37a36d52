/*
 * A list box that can switch on double buffering from the global configuration and, while it
 * lives, passes every raised program-wide internal event to a shared handler with itself as the
 * target control. The subscription made in the constructor is removed on disposal, because a
 * static event would otherwise keep the control reachable.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
    internal sealed class DRListBoxClass : System.Windows.Forms.ListBox
    {
        public DRListBoxClass()
        {
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        /// <summary>
        /// Forwards the event arguments unchanged and hands the shared handler's return value back
        /// to whoever raised the event.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Hides the inherited parameterless Dispose; it unsubscribes and then calls base.Dispose,
        /// which reaches the override below and unsubscribes again, which is harmless because
        /// removing a handler that is not in the list leaves the list unchanged.
        /// </summary>
        public void Dispose()
        {
            DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Runs on every disposal path, including disposal through a base Control reference.
            DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose(disposing);
        }

        [Description("Property to hold extended Object Information."),
         Category("Extra Properties"),
         Browsable(true),
         ReadOnly(false),
         Bindable(false),
         DefaultValue(""),
         DesignOnly(false)]
        public object TagEx { get;set; }
    }
}
