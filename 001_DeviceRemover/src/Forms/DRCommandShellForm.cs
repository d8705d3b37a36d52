using System;
using System.Text;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// The application's command shell window: a console that shows the output written to it and
    /// a command line whose commands the main form executes (the same commands as its own command
    /// box, e.g. "DEVICE FIND ..."). The window is created once and hidden when closed.
    /// </summary>
    internal sealed partial class DRCommandShellForm : DRBaseForm
    {
        public DRCommandShellForm()
        {
            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Command Shell ...";
        }

        /// <summary>
        /// The most console text kept while the window is hidden (its last part is shown when the
        /// window shows): all of a long run's output would make the first Show take minutes.
        /// </summary>
        private const int HiddenConsoleTextLimit = 32 * 1024;

        /// <summary>
        /// Console text written while the window is hidden.
        /// </summary>
        private readonly StringBuilder hiddenConsoleText = new StringBuilder();

        /// <summary>
        /// Writes text to the console as it is; may be called from any thread.
        /// </summary>
        public void WriteToConsole(string consoleText)
        {
            RunOnFormThread(delegate
            {
                if (!Visible)
                {
                    hiddenConsoleText.Append(consoleText);
                    if (hiddenConsoleText.Length > HiddenConsoleTextLimit)
                    {
                        hiddenConsoleText.Remove(0, hiddenConsoleText.Length - HiddenConsoleTextLimit);
                    }
                    return;
                }

                drRichTextBoxExClassConsole.AppendText(consoleText);
                drRichTextBoxExClassConsole.ScrollToCaret();
            });
        }

        /// <summary>
        /// Empties the auto-complete list of the command line.
        /// </summary>
        public void ClearAutoComplete()
        {
            RunOnFormThread(delegate { drTextBoxClassCommandToExecute.AutoCompleteCustomSource.Clear(); });
        }

        /// <summary>
        /// Adds an executed command to the auto-complete list of the command line.
        /// </summary>
        public void AddToAutoComplete(string command)
        {
            RunOnFormThread(delegate
            {
                if (!drTextBoxClassCommandToExecute.AutoCompleteCustomSource.Contains(command))
                {
                    drTextBoxClassCommandToExecute.AutoCompleteCustomSource.Add(command);
                }
            });
        }

        /// <summary>
        /// Enables or disables the command line while commands run.
        /// </summary>
        public void EnableCommandControls(bool enableControls)
        {
            RunOnFormThread(delegate
            {
                drTextBoxClassCommandToExecute.Enabled = enableControls;
                drButtonClassExecute.Enabled = enableControls;

                if (enableControls && Visible)
                {
                    drTextBoxClassCommandToExecute.Focus();
                }
            });
        }

        /// <summary>
        /// Runs an update on the thread that created the window; from another thread it is
        /// queued.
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
        /// Hands the command line to the main form, which runs its commands and writes their
        /// output; the command line is emptied for the next command.
        /// </summary>
        private void drButtonClassExecute_Click(object sender, EventArgs e)
        {
            string commandToExecute = drTextBoxClassCommandToExecute.Text;

            try
            {
                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm == null)
                {
                    WriteToConsole("Commands can be executed once the application has been started.\r\n");
                    return;
                }

                WriteToConsole("> " + commandToExecute + "\r\n");
                drTextBoxClassCommandToExecute.Text = string.Empty;
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ExecuteCommand(commandToExecute);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }

        /// <summary>
        /// The shell is shared by the whole application, so closing it only hides it; it closes
        /// for real when the application or Windows ends.
        /// </summary>
        private void DRCommandShellForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Keeps the main form's menu check mark in step with the window.
        /// </summary>
        private void DRCommandShellForm_VisibleChanged(object sender, EventArgs e)
        {
            DRMainForm mainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;

            if ((mainForm != null) && !mainForm.IsDisposed)
            {
                mainForm.drToolStripMenuItemClassDeviceRemoverCommandShell.Checked = Visible;
            }

            if (Visible)
            {
                drRichTextBoxExClassConsole.AppendText(hiddenConsoleText.ToString());
                hiddenConsoleText.Length = 0;
                drRichTextBoxExClassConsole.ScrollToCaret();
                drTextBoxClassCommandToExecute.Focus();
            }
        }
    }
}
