using System;
using System.Drawing;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Progress window of a longer operation (e.g. file downloads): what is done, the state of the
    /// operation and a log of its messages. While the controls are locked the window cannot be
    /// closed. All members may be used from any thread.
    /// </summary>
    internal sealed partial class DRProgressStatusMessagesForm : DRBaseForm
    {
        private bool controlsLocked;

        public DRProgressStatusMessagesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The kind of operation, e.g. "Downloading files".
        /// </summary>
        public string OperationType
        {
            get { return drLabelClassOperationTypeValue.Text; }
            set { RunOnFormThread(delegate { drLabelClassOperationTypeValue.Text = value; }); }
        }

        /// <summary>
        /// What the operation is about.
        /// </summary>
        public string OperationDescription
        {
            get { return drLabelClassOperationDescriptionValue.Text; }
            set { RunOnFormThread(delegate { drLabelClassOperationDescriptionValue.Text = value; }); }
        }

        /// <summary>
        /// Locks the window while the operation runs: Close is disabled and closing is refused.
        /// </summary>
        public void LockControls(bool lockControls)
        {
            controlsLocked = lockControls;
            RunOnFormThread(delegate { drButtonClassClose.Enabled = !lockControls; });
        }

        /// <summary>
        /// Shows the state of the operation.
        /// </summary>
        public void ReportOperationStatus(DRDataStructures.OperationProgressStatus operationStatus)
        {
            string statusText;
            Color statusColor;

            switch (operationStatus)
            {
                case DRDataStructures.OperationProgressStatus.OperationPending:
                    statusText = "Pending";
                    statusColor = Color.DarkBlue;
                    break;

                case DRDataStructures.OperationProgressStatus.OperationInProgress:
                    statusText = "In progress ...";
                    statusColor = Color.DarkBlue;
                    break;

                case DRDataStructures.OperationProgressStatus.OperationSuccessfullyFinished:
                    statusText = "Finished successfully";
                    statusColor = Color.Green;
                    break;

                case DRDataStructures.OperationProgressStatus.OperationFailed:
                    statusText = "Failed";
                    statusColor = Color.Red;
                    break;

                default:
                    statusText = operationStatus.ToString();
                    statusColor = SystemColors.ControlText;
                    break;
            }

            RunOnFormThread(delegate
            {
                drLabelClassOperationStatusValue.Text = statusText;
                drLabelClassOperationStatusValue.ForeColor = statusColor;
            });
        }

        /// <summary>
        /// Writes a message with the current date and time, without ending the line.
        /// </summary>
        public void WriteMessage(string message)
        {
            AppendMessageText(DateTime.Now.ToString() + "::" + message);
        }

        /// <summary>
        /// Writes a message with the current date and time and ends the line.
        /// </summary>
        public void WriteMessageLine(string message)
        {
            AppendMessageText(DateTime.Now.ToString() + "::" + message + "\r\n");
        }

        /// <summary>
        /// Writes a message as it is, without ending the line (e.g. progress dots).
        /// </summary>
        public void WriteMessageNoDate(string message)
        {
            AppendMessageText(message);
        }

        /// <summary>
        /// Writes a message as it is and ends the line.
        /// </summary>
        public void WriteMessageLineNoDate(string message)
        {
            AppendMessageText(message + "\r\n");
        }

        private void AppendMessageText(string messageText)
        {
            RunOnFormThread(delegate
            {
                drRichTextBoxExClassMessages.AppendText(messageText);
                drRichTextBoxExClassMessages.ScrollToCaret();
            });
        }

        /// <summary>
        /// Runs an update on the thread that created the window. From another thread it is queued
        /// (BeginInvoke), so the operation never waits for a busy user interface thread.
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

        private void DRProgressStatusMessagesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason == CloseReason.UserClosing) && controlsLocked)
            {
                e.Cancel = true;
            }
        }

        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
