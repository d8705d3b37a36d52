/*
 * Shows a small modal dialog while a worker thread sends one command (start, stop, pause or
 * continue) to a named service on a given machine and waits for the service to reach the matching
 * status. ShowProgressForServiceCommand creates the window, starts the worker, enables a
 * one-second timer and then blocks in ShowDialog. The worker ends the dialog by invoking
 * DialogCleanupAndShutdown on the form's thread, whether the command succeeded or failed. If the
 * timer counts up to the bar's Maximum first, it aborts the worker, reports the timeout and closes
 * the dialog. The FormClosing handler cancels every close except one made through Close(true).
 */
namespace DeviceRemover.Forms {
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows.Forms;
    using System.ComponentModel;
    using DeviceRemover.Classes;
    using DeviceRemover.Globals;

    /// <summary>
    /// Executes a Service Command and Shows Progress of the Command operation.
    /// </summary>
    /// <remarks>Version 1.0</remarks>
    internal sealed class DRServiceCommandProgressFormClass : DRBaseForm {

        // allow closing of the dialog
        private bool formCanClose = false;
        // the service name
        private string serviceName;
        // the main form object
        private DRMainForm drMainForm;
        // the service controller thread
        private Thread threadServiceControllerControllerThread = null;

        #region Designer fields
        /// <summary>
        /// Owns the timer created in InitializeComponent, so disposing this container in Dispose
        /// also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DRPictureBoxClass drPictureBoxClassServiceIcon;
        private DRLabelClass drLabelClassServiceAndControllerStatus;
        private DRProgressBarEx drProgressBarExServiceTimeout;
        private DRLabelClass drLabelClassServiceTimeout;
        private System.Windows.Forms.Timer timerServiceTimeoutTimer;
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing) {
            // Only an explicit dispose (disposing is true) releases the container; a finalizer
            // call passes false and skips it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRServiceCommandProgressFormClass));
            // Passing the components container here ties the timer's lifetime to the form's
            // Dispose.
            this.timerServiceTimeoutTimer = new System.Windows.Forms.Timer(this.components);
            this.drLabelClassServiceTimeout = new DRLabelClass();
            this.drProgressBarExServiceTimeout = new DRProgressBarEx();
            this.drLabelClassServiceAndControllerStatus = new DRLabelClass();
            this.drPictureBoxClassServiceIcon = new DRPictureBoxClass();
            ((System.ComponentModel.ISupportInitialize) (this.drPictureBoxClassServiceIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // timerServiceTimeoutTimer
            // 
            this.timerServiceTimeoutTimer.Interval = 1000;
            // Each tick comes about 1000 ms after the last and adds one to the bar, so with
            // Maximum 60 below the command gets roughly 60 seconds before the timeout path runs.
            this.timerServiceTimeoutTimer.Tick += new System.EventHandler(this.timerServiceTimeoutTimer_Tick);
            // 
            // drLabelClassServiceTimeout
            // 
            this.drLabelClassServiceTimeout.AutoSize = true;
            this.drLabelClassServiceTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.drLabelClassServiceTimeout.Location = new System.Drawing.Point(12, 54);
            this.drLabelClassServiceTimeout.Name = "drLabelClassServiceTimeout";
            this.drLabelClassServiceTimeout.Size = new System.Drawing.Size(56, 13);
            this.drLabelClassServiceTimeout.TabIndex = 3;
            this.drLabelClassServiceTimeout.TagEx = null;
            this.drLabelClassServiceTimeout.Text = "Timeout:";
            // 
            // drProgressBarExServiceTimeout
            // 
            this.drProgressBarExServiceTimeout.BackColor = System.Drawing.Color.Navy;
            this.drProgressBarExServiceTimeout.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.drProgressBarExServiceTimeout.GradientColorBegin = System.Drawing.Color.Empty;
            this.drProgressBarExServiceTimeout.GradientColorEnd = System.Drawing.Color.Empty;
            this.drProgressBarExServiceTimeout.Location = new System.Drawing.Point(74, 50);
            // Maximum is the timeout in ticks. The "60 Seconds ..." text set in
            // ShowProgressForServiceCommand is a separate literal and has to be changed along with
            // this value.
            this.drProgressBarExServiceTimeout.Maximum = 60D;
            this.drProgressBarExServiceTimeout.Minimum = 0D;
            this.drProgressBarExServiceTimeout.Name = "drProgressBarExServiceTimeout";
            this.drProgressBarExServiceTimeout.ProgressBarMessage = null;
            this.drProgressBarExServiceTimeout.ProgressDrawMode = DRProgressBarEx.ProgressBarDrawMode.LinearDrawMode;
            this.drProgressBarExServiceTimeout.Size = new System.Drawing.Size(288, 21);
            this.drProgressBarExServiceTimeout.TabIndex = 2;
            this.drProgressBarExServiceTimeout.TagEx = null;
            this.drProgressBarExServiceTimeout.Value = 0D;
            // 
            // drLabelClassServiceAndControllerStatus
            // 
            this.drLabelClassServiceAndControllerStatus.AutoEllipsis = true;
            this.drLabelClassServiceAndControllerStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.drLabelClassServiceAndControllerStatus.Location = new System.Drawing.Point(34, 12);
            this.drLabelClassServiceAndControllerStatus.Name = "drLabelClassServiceAndControllerStatus";
            this.drLabelClassServiceAndControllerStatus.Size = new System.Drawing.Size(328, 35);
            this.drLabelClassServiceAndControllerStatus.TabIndex = 1;
            this.drLabelClassServiceAndControllerStatus.TagEx = null;
            this.drLabelClassServiceAndControllerStatus.Text = "-";
            // 
            // drPictureBoxClassServiceIcon
            // 
            this.drPictureBoxClassServiceIcon.Image = global::DeviceRemover.Properties.Resources.DRServices2;
            this.drPictureBoxClassServiceIcon.Location = new System.Drawing.Point(12, 12);
            this.drPictureBoxClassServiceIcon.Name = "drPictureBoxClassServiceIcon";
            this.drPictureBoxClassServiceIcon.Size = new System.Drawing.Size(16, 16);
            this.drPictureBoxClassServiceIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassServiceIcon.TabIndex = 0;
            this.drPictureBoxClassServiceIcon.TabStop = false;
            this.drPictureBoxClassServiceIcon.TagEx = null;
            // 
            // DRServiceCommandProgressFormClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 83);
            this.Controls.Add(this.drProgressBarExServiceTimeout);
            this.Controls.Add(this.drLabelClassServiceTimeout);
            this.Controls.Add(this.drLabelClassServiceAndControllerStatus);
            this.Controls.Add(this.drPictureBoxClassServiceIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRServiceCommandProgressFormClass";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            // CenterParent centres the dialog on the form that owns it when ShowDialog runs.
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            // This handler is what forces every close to go through Close(bool).
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRServiceCommandProgressClass_FormClosing);
            ((System.ComponentModel.ISupportInitialize) (this.drPictureBoxClassServiceIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Constructor for initialization of all controls.
        /// </summary>
        /// <remarks>Version 2.0</remarks>
        public DRServiceCommandProgressFormClass (DRMainForm drmainForm) {
            // pass the parent reference
            drMainForm = drmainForm;
            // init visual object
            InitializeComponent();
            // init some form-dependant data
            InitializeStartupData();
        }

        // initialize all start-up data
        private void InitializeStartupData () {
            // form text
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Service Command ...";
        }

        #region Form specific Code
        /// <summary>
        /// Shows progress while issueing service commands.
        /// </summary>
        /// <param name="serviceName">The service name.</param>
        /// <param name="serviceStatusCommand">The status command for the service.</param>
        /// <remarks>Version 2.2</remarks>
        public void ShowProgressForServiceCommand (string serviceName, ServiceControllerStatus serviceStatusCommand, string targetMachineName) {
            try {
                // Kept in a field because the timer's timeout message needs the service name after
                // this method has handed the rest to the worker thread.
                this.serviceName = serviceName;
                drLabelClassServiceAndControllerStatus.Text = string.Format("Waiting for Service \"{0}\" to enter the Service Status \"{1}\" ...", serviceName, serviceStatusCommand.ToString());
                drProgressBarExServiceTimeout.ProgressBarMessage = "60 Seconds ...";
                drMainForm.WriteMessageLog(drLabelClassServiceAndControllerStatus.Text);
                // The window is made here, on the UI thread, before the command thread starts: a command that failed
                // at once read Handle in DisableTimer on that thread first, which made the window there, and the
                // dialog never closed.
                CreateHandle();
                // The worker receives one object array, and ServiceCommandThread unpacks it by
                // index: name, then machine, then command. The order at Start must stay the same.
                threadServiceControllerControllerThread = new Thread(new ParameterizedThreadStart(ServiceCommandThread));
                threadServiceControllerControllerThread.Name = "threadServiceControllerControllerThread";
                threadServiceControllerControllerThread.Start(new object[] {serviceName, targetMachineName, serviceStatusCommand});
                // The timer is enabled only after the worker has started, so the countdown covers
                // the command itself. ShowDialog then blocks this call until Close(true) is
                // reached.
                timerServiceTimeoutTimer.Enabled = true;
                this.ShowDialog();
            }
            catch {
                // If anything here throws, the countdown is stopped and Close(true) skips the
                // FormClosing cancel, so the dialog does not stay open without a worker.
                timerServiceTimeoutTimer.Enabled = false;
                Close(true);
            }
        }

        // cleanup and shutdown the form
        public void DialogCleanupAndShutdown () {
            // Fills the bar to show the wait has ended. Close(true) then sets formCanClose so
            // FormClosing lets the dialog close.
            drProgressBarExServiceTimeout.Value = drProgressBarExServiceTimeout.Maximum;
            Close(true);
        }

        // invokes the service on a different thread
        private void ServiceCommandThread (object parameter) {
            // get the service controller info
            object[] arguments = parameter as object[];
            // Indexes match the array built in ShowProgressForServiceCommand: 0 is the service
            // name, 1 is the machine name and 2 is the boxed ServiceControllerStatus.
            string serviceName = arguments[0].ToString();
            string machineName = arguments[1].ToString();
            ServiceControllerStatus serviceStatusCommand = ((ServiceControllerStatus) arguments[2]);
            
            // none if null, no inner exception
            string innerExceptionMessageText = string.Empty;

            try {
                // The using block disposes the controller on both the success and the exception
                // path.
                using (ServiceController serviceController = new ServiceController(serviceName, machineName)) {
                    //start the commands and wait for it to execute
                    switch (serviceStatusCommand) {
                        // ContinuePending works as the request to continue. After Continue() the
                        // awaited status is changed to Running, because the service only passes
                        // through ContinuePending. For example, resuming a paused service waits
                        // for Running, not ContinuePending.
                        case ServiceControllerStatus.ContinuePending: {
                                serviceController.Continue();
                                serviceStatusCommand = ServiceControllerStatus.Running;
                                break;
                            }
                        // For Paused, Running and Stopped, the requested status is also the status
                        // awaited below. Any other value sends no command, and WaitForStatus still
                        // waits for that value.
                        case ServiceControllerStatus.Paused: {
                                serviceController.Pause();
                                break;
                            }
                        case ServiceControllerStatus.Running: {
                                serviceController.Start();
                                break;
                            }
                        case ServiceControllerStatus.Stopped: {
                                serviceController.Stop();
                                break;
                            }
                    }
                    // This overload has no timeout. The wait ends either when the status is
                    // reached or when the form's timer aborts this thread.
                    serviceController.WaitForStatus(serviceStatusCommand);
                    drMainForm.WriteMessageLog(string.Format("Waiting for Service \"{0}\" to enter the Service Status \"{1}\" ... success.", serviceController.ServiceName, serviceStatusCommand.ToString()));
                    // This runs on the worker thread, so the form method is called by name through
                    // the thread-safe helper. Renaming DialogCleanupAndShutdown would break this
                    // string lookup.
                    DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafe(this, "DialogCleanupAndShutdown", null, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public);
                }
            }
            catch (Exception ex) {
                if (this != null) {
                    // The countdown is stopped first so the timeout path cannot abort this thread
                    // while the failure message box is still open.
                    DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafe(this, "DisableTimer", null, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public);

                    // When the inner exception is a Win32Exception, its message and native error
                    // code are added to the text shown to the user.
                    if (ex.InnerException is Win32Exception) {
                        innerExceptionMessageText = "\n\n" + (ex.InnerException as Win32Exception).Message + ", Error Code: " + (ex.InnerException as Win32Exception).NativeErrorCode;
                    }
                    drMainForm.WriteMessageLog(string.Format("Waiting for Service \"{0}\" to enter the Service Status \"{1}\" ... failed. Reason: " + ex.Message, serviceName, serviceStatusCommand.ToString()));
                    // This message box is shown from the worker thread and blocks it until
                    // dismissed. Only after that is the dialog closed at the next step.
                    DRMessageBoxClass.Show("Could not drop Command on Service \"" + serviceName + "\". Reason:\n\n" + ex.Message + innerExceptionMessageText + "\n\nCanceling Service Controlling Operation.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafe(this, "DialogCleanupAndShutdown", null, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public);
                }
            }
        }

        // disable the timer
        public void DisableTimer () {
            // When called from the worker, DisableTimer calls itself again on the form's thread
            // through Invoke, so the timer is only touched on the thread that owns it.
            if (this.InvokeRequired) {
                this.Invoke(new MethodInvoker(DisableTimer));
            }
            else {
                // The timer is changed only while the form is neither disposing nor disposed and
                // has a window handle.
                if (!this.Disposing && !this.IsDisposed && (this.Handle != IntPtr.Zero)) {
                    timerServiceTimeoutTimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Cleans up the dialog.
        /// </summary>
        /// <param name="FormCanClose">true to allow closing, false to otherwise.</param>
        /// <remarks>Version 2.5</remarks>
        public void Close (bool FormCanClose) {
            // sets the form closing var
            formCanClose = FormCanClose;
            // closes the form
            base.Close();
        }

        // prevent closing the dialog
        private void DRServiceCommandProgressClass_FormClosing (object sender, FormClosingEventArgs e) {
            // if form can not close then cancel it
            e.Cancel = (formCanClose ? false : true);
        }

        // Timer for handling service Timeout
        private void timerServiceTimeoutTimer_Tick (object sender, EventArgs e) {
            // default second added to the progress bar
            drProgressBarExServiceTimeout.Value += 1;

            // check if the progress bar has timed out
            if (drProgressBarExServiceTimeout.Value == drProgressBarExServiceTimeout.Maximum) {
                // Kill the Service Controller thread
                try {
                    // Exceptions from Abort are ignored so the timeout message and the shutdown
                    // below still run.
                    threadServiceControllerControllerThread.Abort();
                }
                catch {
                }
                // The same text goes to the main form's message log and to the message box.
                string messageString = "The Service named \"" + serviceName + "\" did not respond to the Command properly.\n\nCanceling Service Command Operation.";
                drMainForm.WriteMessageLog(messageString);
                DRMessageBoxClass.Show(messageString, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                // Tick already runs on the form's thread. The shutdown still goes through the same
                // helper and method name that the worker uses.
                DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafe(this, "DialogCleanupAndShutdown", null, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public);
                return;
            }
            // Shows the seconds left as Maximum minus Value. For example, after 15 ticks the bar
            // reads "45 Seconds ...".
            drProgressBarExServiceTimeout.ProgressBarMessage = (drProgressBarExServiceTimeout.Maximum - drProgressBarExServiceTimeout.Value).ToString() + " Seconds ...";
        }
        #endregion
    }
}
