using System;
using System.Windows.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Radio button that mirrors its caption as a tooltip and takes part in the application's
    /// internal event reporting, like the other control wrappers.
    /// </summary>
    internal sealed class DRRadioButtonClass : RadioButton
    {
        private object tagEx;
        private DRToolTipClass drToolTipButton;

        public DRRadioButtonClass()
        {
            // Flicker-free drawing is switched on only when the configuration requests it.
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            // The tooltip must exist before any caption is assigned, because the Text setter uses
            // it.
            InitializeInternalData();

            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += DeviceRemoverOperations_DeviceRemoverInternalEvent;
        }

        private void InitializeInternalData()
        {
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
                // Mnemonic ampersands are removed so the tooltip shows plain text, e.g. "&Hex"
                // becomes "Hex".
                drToolTipButton.SetToolTip(this, value.Replace("&", string.Empty));
            }
        }

        /// <summary>
        /// Every internal event goes to the shared handler with this radio button as the target,
        /// and its result is returned unchanged.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// This hides Control.Dispose; the Dispose(bool) override below releases the static event
        /// handler and the tooltip too, so disposal through any type releases them.
        /// </summary>
        public new void Dispose()
        {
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
