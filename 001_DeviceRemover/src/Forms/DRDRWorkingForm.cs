using System;
using System.Drawing;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// The "working, please wait" window shown while a longer operation runs: a message, an
    /// optional extra message and image, a running progress bar and an optional Cancel button.
    /// Unless DontLockUserInterface is set, the window it was created for is disabled while it is
    /// shown. The properties and Close(bool) may be used from any thread.
    /// </summary>
    internal sealed partial class DRDRWorkingForm : DRBaseForm
    {
        /// <summary>
        /// Handler of CancelButtonPressed.
        /// </summary>
        public delegate void CancelPressed();

        /// <summary>
        /// Raised when the user presses Cancel. The window stays open; the operation decides when
        /// to close it.
        /// </summary>
        public event CancelPressed CancelButtonPressed;

        private readonly Form ownerForm;
        private bool ownerFormLocked;
        private bool closeAllowed;
        private bool showCancelButton;

        /// <summary>
        /// Creates the window for the window whose operation it reports (e.g. the main form).
        /// </summary>
        public DRDRWorkingForm(Form ownerForm)
        {
            this.ownerForm = ownerForm;

            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Working, please wait ...";
        }

        /// <summary>
        /// True keeps the owner window usable while this window is shown.
        /// </summary>
        public bool DontLockUserInterface { get; set; }

        /// <summary>
        /// The main message, e.g. the item being worked on.
        /// </summary>
        public string ProgressBarMessage
        {
            get { return drLabelClassProgressMessage.Text; }
            set { RunOnFormThread(delegate { drLabelClassProgressMessage.Text = value; }); }
        }

        /// <summary>
        /// An additional message below the progress bar; empty hides it.
        /// </summary>
        public string ProgressExtraMessage
        {
            get { return drLabelClassProgressExtraMessage.Text; }
            set
            {
                RunOnFormThread(delegate
                {
                    drLabelClassProgressExtraMessage.Text = value;
                    drLabelClassProgressExtraMessage.Visible = !string.IsNullOrEmpty(value);
                });
            }
        }

        /// <summary>
        /// The colour of the additional message.
        /// </summary>
        public Color ProgressExtraMessageColor
        {
            get { return drLabelClassProgressExtraMessage.ForeColor; }
            set { RunOnFormThread(delegate { drLabelClassProgressExtraMessage.ForeColor = value; }); }
        }

        /// <summary>
        /// The font of the additional message.
        /// </summary>
        public Font ProgressExtraMessageFont
        {
            get { return drLabelClassProgressExtraMessage.Font; }
            set { RunOnFormThread(delegate { drLabelClassProgressExtraMessage.Font = value; }); }
        }

        /// <summary>
        /// The image shown beside the message, e.g. the icon of the object being worked on.
        /// </summary>
        public Image ProgressImage
        {
            get { return drPictureBoxClassProgressImage.Image; }
            set { RunOnFormThread(delegate { drPictureBoxClassProgressImage.Image = value; }); }
        }

        /// <summary>
        /// Shows or hides the Cancel button.
        /// </summary>
        public bool ShowCancelButton
        {
            get { return showCancelButton; }
            set
            {
                showCancelButton = value;
                RunOnFormThread(delegate { drButtonClassCancel.Visible = value; });
            }
        }

        /// <summary>
        /// Disables the Cancel button (e.g. once cancelling is under way).
        /// </summary>
        public bool CancelButtonDisabled
        {
            get { return !drButtonClassCancel.Enabled; }
            set { RunOnFormThread(delegate { drButtonClassCancel.Enabled = !value; }); }
        }

        /// <summary>
        /// Closes the window from any thread. The window refuses to be closed by the user while
        /// the operation runs; forceClose lifts that refusal, which is what the operation does
        /// when it has finished.
        /// </summary>
        public void Close(bool forceClose)
        {
            RunOnFormThread(delegate
            {
                if (forceClose)
                {
                    closeAllowed = true;
                }

                if (!IsDisposed)
                {
                    Close();
                }
            });
        }

        /// <summary>
        /// Runs an update on the thread that created the window. From another thread it is queued
        /// (BeginInvoke), so a worker never waits for a busy user interface thread.
        /// </summary>
        private void RunOnFormThread(MethodInvoker formUpdate)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(formUpdate);
            }
            else
            {
                formUpdate();
            }
        }

        /// <summary>
        /// Disables the owner window while this window is shown, unless DontLockUserInterface is
        /// set. An owner that is already disabled is left alone and not enabled again later.
        /// </summary>
        private void DRDRWorkingForm_Shown(object sender, EventArgs e)
        {
            if (DontLockUserInterface || (ownerForm == null) || ownerForm.IsDisposed || !ownerForm.Enabled)
            {
                return;
            }

            ownerForm.Enabled = false;
            ownerFormLocked = true;
        }

        private void DRDRWorkingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason == CloseReason.UserClosing) && !closeAllowed)
            {
                e.Cancel = true;
            }
        }

        private void DRDRWorkingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (ownerFormLocked && !ownerForm.IsDisposed)
            {
                ownerForm.Enabled = true;
                ownerFormLocked = false;
            }
        }

        private void drButtonClassCancel_Click(object sender, EventArgs e)
        {
            CancelPressed cancelButtonPressed = CancelButtonPressed;

            if (cancelButtonPressed != null)
            {
                cancelButtonPressed();
            }
        }
    }
}
