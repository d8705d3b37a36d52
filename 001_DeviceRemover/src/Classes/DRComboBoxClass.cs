using System;
using System.Windows.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Combo box that takes part in the application's internal event reporting, like the other
    /// control wrappers.
    /// </summary>
    internal sealed class DRComboBoxClass : ComboBox
    {
        private object tagEx;

        public DRComboBoxClass()
        {
            // Flicker-free drawing is switched on only when the configuration requests it.
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += DeviceRemoverOperations_DeviceRemoverInternalEvent;
        }

        /// <summary>
        /// Every internal event goes to the shared handler with this combo box as the target, and
        /// its result is returned unchanged.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// This hides Control.Dispose; the Dispose(bool) override below removes the static event
        /// handler too, so disposal through any type removes it.
        /// </summary>
        public new void Dispose()
        {
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;

            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;
            base.Dispose(disposing);
        }

        [System.ComponentModel.DesignOnly(false)]
        [System.ComponentModel.Description("Property to hold extended Object Information.")]
        [System.ComponentModel.Category("Extra Properties")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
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
