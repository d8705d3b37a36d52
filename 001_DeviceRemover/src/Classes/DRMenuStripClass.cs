/*
 * A menu strip that can enable double-buffered painting from a configuration flag and, at
 * construction, subscribes to a shared static internal event. Each raised call is forwarded to a
 * common handler with the menu strip as the target. The handler is removed in Dispose(bool) only
 * when disposing is true. TagEx stores an arbitrary object for callers.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    internal sealed class DRMenuStripClass : MenuStrip
    {
        private object tagEx;

        public DRMenuStripClass()
        {
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                // The configuration flag is read once per control, at construction.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            // The static event keeps this menu strip reachable until Dispose(true) removes the
            // handler.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // The shared handler's result is returned to the code that raised the event.
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// This hides Control.Dispose rather than overriding it; the handler is removed in
        /// Dispose(bool), which runs however the control is disposed.
        /// </summary>
        public new void Dispose()
        {                
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same instance method matches the original subscription,
                // because delegates compare by target and method.
                DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            }
            base.Dispose(disposing);
        }

        [Browsable(true), DesignOnly(false), ReadOnly(false), Bindable(false), DefaultValue(""), Category("Extra Properties"), Description("Property to hold extended Object Information.")]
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
