/*
 * A PictureBox that may switch on double-buffered painting from a global configuration flag and
 * carries an extra untyped tag. Each instance subscribes to a static application event and
 * forwards every call, with itself as the control, to a shared handler. Because the event is
 * static, that subscription keeps the control reachable until it is removed, so both disposal
 * paths unsubscribe.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DeviceRemover.Classes {
    internal sealed class DRPictureBoxClass : PictureBox {
        #region Public Properties
        /// <summary>
        /// Backing field for TagEx; it stays null until set.
        /// </summary>
        private object tagEx;

        [Browsable(true),
        Category("Extra Properties"),
        Bindable(false),
        DefaultValue(""),
        ReadOnly(false),
        DesignOnly(false),
        Description("Property to hold extended Object Information.")]
        public object TagEx {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion

        public DRPictureBoxClass() {
            // The flag is read once at construction, so changing the configuration later leaves
            // existing controls as they are.
            if (Globals.DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls) {
                SetStyle(
                ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
            }
            // A new delegate for the same instance method compares equal to this one, which is why
            // the later -= removes it.
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent +=
                new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        /// <summary>
        /// Passes this control to the shared handler so it can act on this instance, and returns
        /// whatever that handler returns.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam) {
            return Globals.DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Hides the base Dispose; the unsubscribe also runs in Dispose(bool), so disposal through
        /// Control or IDisposable removes the handler from the static event as well.
        /// </summary>
        new public void Dispose() {
            Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -=
                new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        protected override void Dispose(bool disposing) {
            // Unsubscribes only on explicit disposal, not on the finalizer path. Removing a
            // handler that is already gone does nothing, so running after Dispose() has no further
            // effect.
            if (disposing) {
                Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -=
                    new Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            }
            base.Dispose(disposing);
        }

    }
}
