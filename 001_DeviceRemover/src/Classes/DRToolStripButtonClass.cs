using System;
using System.Windows.Forms;
using System.ComponentModel;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Toolbar button that subscribes to the shared internal event for its whole life and forwards
    /// each event, with itself as the target, to the common handler.
    /// </summary>
    internal sealed class DRToolStripButtonClass : ToolStripButton
    {
        #region Constructors & Destructors
        public DRToolStripButtonClass()
        {
            // This subscription keeps the instance reachable from the event until Dispose removes
            // it.
            DeviceRemoverOperations.DeviceRemoverInternalEvent += DeviceRemoverOperations_DeviceRemoverInternalEvent;
        }

        #region DeviceRemoverInternalEvent
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // The handler's return value is passed back unchanged to whoever raised the event.
            return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(
                this, deviceRemoverEvent, wParam, lParam);
        }
        #endregion

        /// <summary>
        /// This hides rather than overrides Dispose; the Dispose(bool) override below unsubscribes
        /// too, so disposal through any type unsubscribes.
        /// </summary>
        public new void Dispose()
        {
            DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        #region TagEx
        private object tagEx;
        /// <summary>
        /// Property to hold extended Object Information.
        ///</summary>
        [DesignOnly(false)]
        [Bindable(false)]
        [ReadOnly(false)]
        [Browsable(true)]
        [Category("Extra Properties")]
        [Description("Property to hold extended Object Information.")]
        [DefaultValue("")]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion
        #endregion
    }
}
