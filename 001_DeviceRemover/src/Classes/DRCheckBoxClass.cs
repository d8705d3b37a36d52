/*
 * A check box that, when the configuration enables it, paints double-buffered, mirrors its caption
 * into its own tooltip and forwards an application-wide static event to a shared handler, passing
 * itself as the target. The constructor subscribes to that static event and both dispose paths
 * unsubscribe it and dispose the tooltip. TagEx holds any extra object for the caller.
 */
using System;
using System.Windows.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    internal sealed class DRCheckBoxClass : CheckBox
    {
        private object tagEx;
        private DRToolTipClass drToolTipButton;

        public DRCheckBoxClass()
        {
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                // Setting both styles together makes the control paint only in WM_PAINT into an
                // off-screen buffer, which reduces flicker.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            InitializeInternalData();

            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += DeviceRemoverOperations_DeviceRemoverInternalEvent;
        }

        private void InitializeInternalData()
        {
            // Created before any Text assignment, because the Text setter uses this tooltip.
            drToolTipButton = new DRToolTipClass();
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
                // The ampersand marks a mnemonic access key in Windows Forms, so a caption
                // "&Remove" shows the tooltip "Remove".
                drToolTipButton.SetToolTip(this, value.Replace("&", string.Empty));
            }
        }

        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // The shared handler receives this control as the target, and its return value goes
            // back to the event raiser.
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        public new void Dispose()
        {
            // This hides Component.Dispose and runs only when called through a DRCheckBoxClass
            // reference; other callers reach Dispose(bool) instead.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;

            if (drToolTipButton != null)
            {
                drToolTipButton.Dispose();
            }

            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing matters because the static event's delegate references this
                // instance and would keep it reachable after disposal.
                DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= DeviceRemoverOperations_DeviceRemoverInternalEvent;

                if (drToolTipButton != null)
                {
                    drToolTipButton.Dispose();
                }
            }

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
