/*
 * Status bar label whose tooltip follows its text. Like the other controls, each instance
 * subscribes to the program-wide internal event and forwards it, with itself as the target, to the
 * shared handler. The subscription is made in the constructor and removed on either Dispose path;
 * as a ToolStripItem it has no control styles to set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DeviceRemover.Classes
{
    internal sealed class DRToolStripStatusLabelClass : ToolStripStatusLabel
    {
        #region Constructor
        public DRToolStripStatusLabelClass()
            : base()
        {
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each assignment to Text copies the same value, null included, into ToolTipText; a later
        /// direct change to ToolTipText lasts only until Text is next set.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                ToolTipText = value;
            }
        }


        #region Extra Properties
        /// <summary>
        /// Spare slot for extra data beside Tag; nothing in this class reads it.
        /// </summary>
        private object tagEx;

        [Category("Extra Properties"), Browsable(true), ReadOnly(false), Bindable(false), DesignOnly(false), DefaultValue(""),
         Description("Property to hold extended Object Information.")]
        public object TagEx
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }
        #endregion

        #endregion

        #region Methods
        /// <summary>
        /// Returns the shared handler's result unchanged.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// This hides Dispose; the handler is also removed by Dispose(bool), so it is released
        /// however Dispose is called.
        /// </summary>
        public new void Dispose()
        {
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Also reached from the public Dispose above, which has already removed the handler;
            // the second removal finds nothing and has no effect.
            if (disposing)
            {
                Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
