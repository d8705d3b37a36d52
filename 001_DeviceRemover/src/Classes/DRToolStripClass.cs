/*
 * Tool strip that double-buffers its painting when the configuration, read once in the
 * constructor, asks for it. Each instance subscribes to the program-wide internal event and
 * forwards it, with itself as the target, to the shared handler. Both Dispose paths remove that
 * subscription, so a disposed strip is no longer held by the static event.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;
using System.ComponentModel;

namespace DeviceRemover.Classes
{
    internal sealed class DRToolStripClass : ToolStrip
    {
        #region Constructor
        public DRToolStripClass()
            : base()
        {
            // No ResizeRedraw is set here, since this class does none of its own drawing.
            if (Globals.DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // The static event holds a reference to this strip until one of the Dispose methods
            // removes the handler.
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }
        #endregion

        #region Methods
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // Returns the shared handler's result unchanged.
            return Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// This hides Dispose rather than overriding it. The handler is also removed in Dispose(bool),
        /// so disposal through a base reference unsubscribes as well.
        /// </summary>
        public new void Dispose()
        {
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // The static event is only touched on explicit disposal; when disposing is false it is
            // left alone.
            if (disposing)
                Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose(disposing);
        }
        #endregion

        #region Extra Properties
        /// <summary>
        /// Spare slot for extra data beside Tag; nothing in this class reads it.
        /// </summary>
        private object tagEx;

        [Category("Extra Properties"), Browsable(true), ReadOnly(false), Bindable(false), DefaultValue(""), DesignOnly(false),
         Description("Property to hold extended Object Information.")]
        public object TagEx
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }
        #endregion
    }
}
