/*
 * A label that can switch on double-buffered painting from a configuration flag, mirrors its text
 * into a tooltip with every ampersand removed, and handles two window messages by showing its text
 * in a message box or copying it to the clipboard. The constructor subscribes the label to a
 * shared static internal event, and each raised call goes to a common handler with the label as
 * the target. Both Dispose paths unsubscribe that handler and dispose the tooltip. TagEx holds an
 * arbitrary object for callers.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
	internal sealed class DRLabelClass : Label
	{
        private object tagEx;
        /// <summary>
        /// Created in the constructor and used by the Text setter without a null check, so it must
        /// exist before Text is assigned.
        /// </summary>
        private DRToolTipClass drToolTipButton;

		public DRLabelClass()
		{
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {    
                // AllPaintingInWmPaint together with OptimizedDoubleBuffer paints through an
                // off-screen buffer in one pass to cut flicker; the flag is read once, when the
                // control is built.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            InitializeInternalData();
            // The static event holds a reference to this label until Dispose removes the handler.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        private void InitializeInternalData()
        {
            drToolTipButton = new DRToolTipClass();
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // With non-empty text, the full text is shown in a message box titled with the
                // assembly name and version; empty text does nothing.
                case 515:
                    {
                        if (Text.Length != 0)
                        {
                            DRMessageBoxClass.Show(Text, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    }
                case 518:
                    {
                        if (Text.Length != 0)
                        {
                            // Any exception from the clipboard call is caught and dropped, so the
                            // message still reaches the base handler.
                            try
                            {
                                DRStaticMethods.ControlOperations.SetClipboardText(Text, TextDataFormat.Text);
                            }
                            catch
                            {
                                // Bail waaaaay out deah'
                            }
                        }
                        break;
                    }
            }
            // Both handled messages still fall through here, so default processing runs after the
            // local action.
            base.WndProc(ref m);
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
                // Null becomes an empty tooltip, and every "&" is stripped, e.g. "&Remove" gives
                // the tooltip "Remove".
                drToolTipButton.SetToolTip(this, (value ?? string.Empty).Replace("&", string.Empty));
            }
        }

        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // Whatever the shared handler returns is passed back to the code that raised the
            // event.
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        public new void Dispose()
        {
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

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
                // A new delegate for the same instance method still removes the subscription,
                // because delegates compare by target and method.
                DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

                if (drToolTipButton != null)
                {
                    drToolTipButton.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        [Browsable(true), DesignOnly(false), DefaultValue(""), ReadOnly(false), Bindable(false), Category("Extra Properties"), Description("Property to hold extended Object Information.")]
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
