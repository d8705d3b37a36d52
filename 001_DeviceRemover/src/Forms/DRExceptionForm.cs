using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Error report window: the exception with its type, message and stack, its inner exceptions,
    /// and the call stack at the time of the report. The report can be copied or saved as text.
    /// </summary>
    internal sealed partial class DRExceptionForm : DRBaseForm
    {
        /// <summary>
        /// Builds the report of a handled exception.
        /// </summary>
        /// <param name="ownerForm">The window the error happened in; its topmost state is copied,
        /// so the report does not open behind it.</param>
        /// <param name="reportedException">The exception to report.</param>
        /// <param name="reportStackTrace">The call stack at the time of the report.</param>
        public DRExceptionForm(Form ownerForm, Exception reportedException, StackTrace reportStackTrace)
            : this(ownerForm, reportedException, reportStackTrace, false)
        {
        }

        /// <summary>
        /// Builds the report of an exception; isTerminating tells that the runtime ends the process
        /// once the report is closed (an unhandled exception).
        /// </summary>
        public DRExceptionForm(Form ownerForm, Exception reportedException, StackTrace reportStackTrace, bool isTerminating)
        {
            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Error Report ...";
            drPictureBoxClassErrorIcon.Image = SystemIcons.Error.ToBitmap();

            if ((ownerForm != null) && ownerForm.TopMost)
            {
                TopMost = true;
            }

            if (reportedException != null)
            {
                drLabelClassErrorMessage.Text = reportedException.Message;
            }
            else
            {
                drLabelClassErrorMessage.Text = "An error without exception information has occurred.";
            }

            if (isTerminating)
            {
                drLabelClassErrorMessage.Text += "\r\n\r\nThe application will be terminated when this window is closed.";
            }

            drRichTextBoxExClassErrorReport.Text = BuildErrorReport(reportedException, reportStackTrace, isTerminating);
        }

        /// <summary>
        /// The report text: program and time, then each exception from the outermost to the
        /// innermost with its type, message, source, method and stack, then the call stack at the
        /// time of the report.
        /// </summary>
        private static string BuildErrorReport(Exception reportedException, StackTrace reportStackTrace, bool isTerminating)
        {
            StringBuilder report = new StringBuilder();

            report.AppendLine(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Error Report");
            report.AppendLine("Date/Time: " + DateTime.Now.ToString());
            report.AppendLine("Terminating: " + (isTerminating ? "Yes" : "No"));

            Exception currentException = reportedException;
            int exceptionLevel = 0;

            while (currentException != null)
            {
                report.AppendLine();
                report.AppendLine(exceptionLevel == 0 ? "Exception:" : "Inner Exception (" + exceptionLevel.ToString() + "):");
                report.AppendLine("Type: " + currentException.GetType().FullName);
                report.AppendLine("Message: " + currentException.Message);
                report.AppendLine("Source: " + currentException.Source);
                report.AppendLine("Method: " + ((currentException.TargetSite != null) ? currentException.TargetSite.ToString() : string.Empty));
                report.AppendLine("Stack:");
                report.AppendLine(currentException.StackTrace);

                currentException = currentException.InnerException;
                exceptionLevel++;
            }

            if (reportStackTrace != null)
            {
                report.AppendLine();
                report.AppendLine("Call Stack at Report Time:");
                report.AppendLine(reportStackTrace.ToString());
            }

            return report.ToString();
        }

        private void drButtonClassCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(drRichTextBoxExClassErrorReport.Text, TextDataFormat.UnicodeText);
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show(this, "Could not copy the Error Report. Reason:\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Saves the report as a UTF-8 text file.
        /// </summary>
        private void drButtonClassSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveFileDialogErrorReport.ShowDialog(this) != DialogResult.Cancel)
                {
                    File.WriteAllText(saveFileDialogErrorReport.FileName, drRichTextBoxExClassErrorReport.Text, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show(this, "Could not save the Error Report. Reason:\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
