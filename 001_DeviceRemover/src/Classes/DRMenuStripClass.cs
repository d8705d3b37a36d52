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
            // The setting is read only here, so changing it later affects only controls created
            // afterwards.
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            // The static event keeps this control reachable until the handler is removed in
            // Dispose.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// This hides Control.Dispose rather than overriding it, so the handler is removed only
        /// when Dispose is called through a DRMenuStripClass reference.
        /// </summary>
        public new void Dispose()
        {                
            // A new delegate over the same target and method compares equal, so this removes the
            // handler added in the constructor.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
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
