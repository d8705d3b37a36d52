/*
 * Runs one chosen service control action (stop, start, pause, continue, restart, enable, disable,
 * delete or interrogate) on a set of services, shows one row per service, and reports each outcome
 * in that row. During construction the rows are built by copying the matching rows and columns
 * from the main form's service list. For Enable, a start mode is asked for once and applied to
 * every row. The start button asks for confirmation twice, may create a restore point, and then
 * hands the work to a foreground worker thread that updates the rows through Invoke. The button's
 * Tag, FormCanBeClosed and AbortServiceOperations are shared between the UI thread and that
 * worker: they switch the button between start and abort, block closing while work runs, and end
 * the run after the current item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Forms
{
    sealed partial class DRServicesControlBulkOperationForm : DRBaseForm
    {
        /// <summary>
        /// Names handed in by the caller. Each one is looked up in the main form's list, and a name
        /// with no matching row gets no row here and is never processed.
        /// </summary>
        private readonly string[] ServiceNames;
        /// <summary>
        /// Supplies the image list, the column layout and the source rows at startup, and receives
        /// the log lines written during the run.
        /// </summary>
        private readonly DRMainForm drMainForm = null;
        /// <summary>
        /// Picks the verb used in every text on the form and the branch the worker thread takes for
        /// every row.
        /// </summary>
        private readonly ServiceControllerStatusEx RequestedServiceStatus;
        /// <summary>
        /// Verb such as "Stop" or "Enable", derived from RequestedServiceStatus. It is reused in
        /// the labels, the pending row text, the failure messages and the final message boxes.
        /// </summary>
        private string operationMessageString = null;
        /// <summary>
        /// Read by the FormClosing handler. It becomes false once the worker has started, and true
        /// again when the run ends, is aborted, or fails outside an item.
        /// </summary>
        private bool FormCanBeClosed = true;
        /// <summary>
        /// Written by the UI thread when the button is clicked during a run, and read by the worker
        /// only after each item, so the item in progress still completes.
        /// </summary>
        private bool AbortServiceOperations = false;
        /// <summary>
        /// Set at the very start of the worker run, whatever the outcome, so the property reports
        /// true as soon as any run has begun.
        /// </summary>
        private bool serviceStatesChangeOccurred = false;
        /// <summary>
        /// Start mode chosen in the enable-type dialog. It is shown in each row's inserted column
        /// and matched case-sensitively against five fixed mode names in the worker.
        /// </summary>
        private string EnablingModeString = null;

        /// <summary>
        /// If the Called DialogForm predictably changes the internal Service States, this Property returns True. Otherwise False
        /// </summary>
        public bool ServiceStatesChangeOccurred
        {
            get { return this.serviceStatesChangeOccurred; }
        }

        /// <summary>
        /// The fields are assigned before InitializeComponent and InitializeStartupData because the
        /// startup step reads RequestedServiceStatus, drMainForm and ServiceNames to build the
        /// columns and rows.
        /// </summary>
        public DRServicesControlBulkOperationForm(DRMainForm drmainForm, string[] serviceNames, ServiceControllerStatusEx requestedServiceStatus)
        {
            this.RequestedServiceStatus = requestedServiceStatus;
            this.drMainForm = drmainForm;
            this.ServiceNames = serviceNames;
            InitializeComponent();
            InitializeStartupData();
        }

        /// <summary>
        /// Fills the window before it is shown: title, columns, verb texts, the optional start
        /// mode, one row per found service, and the restore point option. A progress form stays
        /// open while the rows are built. It is closed both on success and in the catch, where any
        /// error goes to the standard error dialog.
        /// </summary>
        private void InitializeStartupData()
        {
            DRDRWorkingForm drDRWorkingForm = null;

            try
            {

                Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Selected Services Control Interface ...";

                // Sharing the main form's image list lets each copied row reuse the ImageIndex of
                // its source row.
                drListViewExClassDriversAndOrServices.SmallImageList = this.drMainForm.imageListServiceStatusImages;

                // Column 0 holds the per-row progress text, so every cloned source column lands
                // one index later than it sits in the main list.
                ColumnHeader columnHeader = drListViewExClassDriversAndOrServices.Columns.Add("Progress Status");
                columnHeader.Width = 100;

                foreach (ColumnHeader columnHeaderX in this.drMainForm.drListViewExClassDriversAndServices.Columns)
                {
                    drListViewExClassDriversAndOrServices.Columns.Add(columnHeaderX.Clone() as ColumnHeader);
                    // For Enable, once Progress Status and the first cloned column exist (count
                    // 2), the Enabling Mode column is added at index 2. For example, main columns
                    // A, B, C become Progress Status, A, Enabling Mode, B, C here.
                    if (this.RequestedServiceStatus == ServiceControllerStatusEx.Enable && drListViewExClassDriversAndOrServices.Columns.Count == 2)
                    {
                        columnHeader = drListViewExClassDriversAndOrServices.Columns.Add("Enabling Mode");
                        columnHeader.Name = "ENABLING_MODE";
                        columnHeader.Width = 100;
                    }

                    // Pumps pending window messages between steps so the window keeps repainting
                    // while the columns and rows are built; the same call appears in the row loops
                    // below.
                    Application.DoEvents();
                }

                // Maps each of the nine supported values to its verb. Any other value leaves
                // operationMessageString null, which string concatenation renders as empty text.
                switch (this.RequestedServiceStatus)
                {
                    case ServiceControllerStatusEx.Stopped:
                        operationMessageString = "Stop";
                        break;

                    case ServiceControllerStatusEx.Continue:
                        operationMessageString = "Continue";
                        break;

                    case ServiceControllerStatusEx.Running:
                        operationMessageString = "Start";
                        break;

                    case ServiceControllerStatusEx.Paused:
                        operationMessageString = "Pause";
                        break;

                    case ServiceControllerStatusEx.Restart:
                        operationMessageString = "Restart";
                        break;

                    case ServiceControllerStatusEx.Enable:
                        operationMessageString = "Enable";
                        break;

                    case ServiceControllerStatusEx.Disable:
                        operationMessageString = "Disable";
                        break;

                    case ServiceControllerStatusEx.Delete:
                        operationMessageString = "Delete";
                        break;

                    case ServiceControllerStatusEx.Interrogate:
                        operationMessageString = "Interrogate";
                        break;
                }

                // For Disable, for example, the check box reads "After all Disable do:" and the
                // warning asks whether to Disable a couple of Services/Drivers.
                checkBoxAfterOperationDo.Text = "After all " + operationMessageString + " do:";
                labelAfterOperationDoInfo.Text = "Warning: The \"After all " + operationMessageString + " do\" Options will be executed with \"Force\"-Flag!";
                labelWarningInfo.Text = "You are about to " + operationMessageString + " a couple of Services/Drivers on your System! Are you really sure about that?";

                // For Enable the start mode is asked for once, in a modal dialog that cannot be
                // cancelled, and that single mode is used for every row.
                if (RequestedServiceStatus == ServiceControllerStatusEx.Enable)
                {
                    var drServiceEnableTypeForm = new DRServiceEnableTypeForm(this.drMainForm);
                    drServiceEnableTypeForm.ServiceName = "Multiple Services/Drivers";
                    drServiceEnableTypeForm.AllowCancel = false;
                    drServiceEnableTypeForm.ShowDialog();
                    this.EnablingModeString = drServiceEnableTypeForm.SelectedEnablingMode;
                }

                // Shown with this form as owner and closed with Close(true) once all rows are
                // built.
                drDRWorkingForm = new DRDRWorkingForm(this.drMainForm);
                drDRWorkingForm.Show(this);

                foreach (string serviceName in ServiceNames)
                {
                    // Matches on the first column's whole text, case-insensitively
                    // (FindListViewItemByText), starting at index 0.
                    ListViewItem listViewItem = DRStaticMethods.ListViewOperations.FindListViewItemByText(drMainForm.drListViewExClassDriversAndServices, serviceName);
                    drDRWorkingForm.ProgressBarMessage = "Preparing Service: " + serviceName;
                    // A name that FindListViewItemByText cannot find gets no row, so it never
                    // reaches the worker.
                    if (listViewItem != null)
                    {
                        // The new row starts with the pending text and the source row's image. The
                        // source's first column text, the service name, becomes sub item 1, which
                        // the worker later reads to open the service.
                        ListViewItem listViewItemX = drListViewExClassDriversAndOrServices.Items.Add(operationMessageString + " pending ...", listViewItem.ImageIndex);
                        foreach (ListViewItem.ListViewSubItem listViewSubItem in listViewItem.SubItems)
                        {
                            // When the new row holds its text plus one copied sub item, the
                            // enabling mode is inserted before the next source sub item. This
                            // puts the mode at index 2, under the inserted column.
                            if (this.RequestedServiceStatus == ServiceControllerStatusEx.Enable && listViewItemX.SubItems.Count == 2)
                            {
                                listViewItemX.SubItems.Add(this.EnablingModeString);
                                listViewItemX.SubItems.Add(listViewSubItem.Text);
                            }
                            else
                            {
                                listViewItemX.SubItems.Add(listViewSubItem.Text);
                            }

                            Application.DoEvents();
                        }
                        // Builds a property text for the source row, passing 100, and sets it as
                        // the list view's tooltip. Each found row replaces the previous tooltip
                        // text.
                        listViewItem.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(listViewItem, 100);
                        drToolTipClassPendingServiceOrDriverProgressTT.SetToolTip(drListViewExClassDriversAndOrServices, listViewItem.ToolTipText);
                    }

                    Application.DoEvents();
                }

                drDRWorkingForm.Close(true);

                // Index 0 is "Nothing" in the designer's item list, so no after-run action is
                // preselected.
                comboBoxAfterServiceDriverOperationsDo.SelectedIndex = 0;
                // Tag false puts the button in start mode. The click handler reads it with
                // Convert.ToBoolean, which also treats a null Tag as false.
                buttonProgressAllServicesOrDrivers.Tag = false;

                FormCanBeClosed = true;
                AbortServiceOperations = false;

                // When System Restore is reported unavailable, the option is disabled and its text
                // gets a suffix. When it is available, the check box is left as designed.
                bool isSystemRestorePointEnabledAndAvailable = DRStaticMethods.WindowsInformation.IsSystemRestoreEnabledAndAvailable();
                if (!isSystemRestorePointEnabledAndAvailable)
                {
                    this.drCheckBoxClassCreateSystemRestorePoint.Enabled = isSystemRestorePointEnabledAndAvailable;
                    this.drCheckBoxClassCreateSystemRestorePoint.Text = this.drCheckBoxClassCreateSystemRestorePoint.Text + " (Possibly Disabled)";
                }
            }
            catch (Exception ex)
            {
                if (drDRWorkingForm != null)
                {
                    drDRWorkingForm.Close(true);
                }

                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Runs on its own short-lived thread started from Load and plays the error beep.
        /// </summary>
        private void PlayAsyncWarningSound()
        {
            User32API.MessageBeep(BeepType.Error);
        }

        private void drButtonClassCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes out all rows, including their current progress texts, under the form title and a
        /// fixed description.
        /// </summary>
        private void buttonSaveProgressLog_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ListViewOperations.SaveListViewContent(this.drListViewExClassDriversAndOrServices, Text, "Details: Progress or Progress Pending Log for Drivers/Services");
        }

        /// <summary>
        /// The combo starts disabled in the designer and follows this check box, so an after-run
        /// action can only be picked while the box is checked.
        /// </summary>
        private void checkBoxAfterOperationDo_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxAfterServiceDriverOperationsDo.Enabled = checkBoxAfterOperationDo.Checked;
        }

        /// <summary>
        /// Starts the warning sound on a separate thread. A failure to start that thread is only
        /// written to the debug output, and the form still loads.
        /// </summary>
        private void DRServicesControlBulkOperationForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Play a Warning Sound ...
                var threadAsyncBeepThread = new Thread(PlayAsyncWarningSound) { Name = "threadAsyncBeepThread" };
                threadAsyncBeepThread.Start();
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
            }
        }

        /// <summary>
        /// One button both starts and aborts. Tag true means a run is active, so a click only
        /// requests an abort and disables the button. Otherwise the click asks for privileged
        /// affirmation, then a Yes/No confirmation, and only then starts the worker.
        /// </summary>
        private void buttonProgressAllServicesOrDrivers_Click(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(buttonProgressAllServicesOrDrivers.Tag))
            {
                AbortServiceOperations = true;
                buttonProgressAllServicesOrDrivers.Enabled = false;
                buttonProgressAllServicesOrDrivers.Text = "Process aborted!";
            }
            else
            {
                DialogResult dialogResult = DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                                                PrivilegedCommandType.RegistryDataModification |
                                                PrivilegedCommandType.OperatingSystemEnvironment |
                                                PrivilegedCommandType.OperatingSystemDriverOrServiceOperation,
                                                null);

                // Cancel on the privileged prompt returns before any control changes, so the form
                // stays ready to start.
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }

                try
                {
                    // The default button is No (Button2), so pressing Enter at this prompt does
                    // not start the run.
                    var dialogResultX = DRMessageBoxClass.Show("Are you really sure in processing all these Services/Drivers on your System?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    if (dialogResultX == DialogResult.Yes)
                    {
                        // Disables cancel, save and the restore point box and switches the button
                        // to abort mode before any work begins.
                        DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "EnableUI", new object[] { false });

                        // The restore point is created here on the UI thread, before the worker
                        // exists. If creation throws, the catch below logs and shows the message
                        // and re-enables the UI, and no service is touched.
                        if (drCheckBoxClassCreateSystemRestorePoint.Checked)
                        {
                            string desc = "Device Remover Multiple Services Operation";
                            drToolStripStatusLabelClassCurrentProcessMessage.Text = "Generating System Restore Point \"" + desc + "\" ...";
                            drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                            drToolStripStatusLabelClassCurrentProcessMessage.Invalidate();

                            DRStaticMethods.OperatingSystemOperations.CreateSystemRestorePointSafe_ThrowsException(desc,
                                    RestorePointEventType.BEGIN_SYSTEM_CHANGE,
                                    RestorePointEventType.END_NESTED_SYSTEM_CHANGE,
                                    RestorePointRestorePtType.DEVICE_DRIVER_INSTALL, false);
                        }

                        // A foreground thread (IsBackground false) keeps the process running until
                        // the loop ends. It is set to a single-threaded apartment before Start, as
                        // SetApartmentState requires.
                        var threadServiceCommandDispatcherThread = new Thread(ServiceCommandDispatcherThread) { Name = "threadServiceCommandDispatcherThread" };
                        threadServiceCommandDispatcherThread.IsBackground = false;
                        threadServiceCommandDispatcherThread.SetApartmentState(ApartmentState.STA);
                        threadServiceCommandDispatcherThread.Start();

                        // Set only after Start succeeds. From here FormClosing cancels every close
                        // until the worker sets the flag back.
                        FormCanBeClosed = false;
                    }
                }
                catch (Exception ex)
                {
                    this.drMainForm.WriteMessageLog(ex.Message);
                    DRMessageBoxClass.Show("Could not perform multiple service commands. Reason: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "EnableUI", new object[] { true });
                }
            }
        }

        /// <summary>
        /// Processes the rows in order, one at a time. A failure on one item is written into that
        /// row and does not stop the loop. Only the abort flag ends the run early. The row, status
        /// label and button updates, and the message box forms, are made on the UI thread through
        /// Invoke, while EnableUI goes through the thread-safe invoke helper.
        /// </summary>
        private void ServiceCommandDispatcherThread()
        {
            // Created on the UI thread through Invoke after each item, then shown from the worker
            // with this form as owner.
            DRMessageBoxFormEx drMessageBoxForm = null;
            // Declared outside the loop so the per-item catch can still read its status and
            // dispose it.
            ServiceController serviceController = null;

            try
            {
                serviceStatesChangeOccurred = true;

                // Types passed to GetObjectProperties together with each controller when the log
                // entry for a service is built.
                var serviceControllerType = new List<Type>();
                serviceControllerType.Add(typeof(ServiceController[]));
                serviceControllerType.Add(typeof(SafeHandle));

                // The items are only enumerated here; every change to a row or label runs inside
                // an Invoke call on the UI thread.
                foreach (ListViewItem listViewItem in drListViewExClassDriversAndOrServices.Items)
                {
                    try
                    {
                        Invoke((MethodInvoker)delegate
                        {
                            listViewItem.EnsureVisible();
                            listViewItem.Text = "Connecting to Service ...";
                        });
                        // Sub item 1 holds the service name copied from the main list's first
                        // column. The controller targets the machine name from DRStaticData.
                        serviceController = new ServiceController(listViewItem.SubItems[1].Text, DRStaticData.WindowsEnvironment.MachineName);

                        // Each service gets a log entry with the requested status and its
                        // properties before any action runs, so a failing item is still logged.
                        string operationString = "Operating on Service \"" + serviceController.ServiceName + "\". Requested Status is: " + this.RequestedServiceStatus.ToString();
                        operationString = operationString + "\r\nService Details:\r\n" + DRStaticMethods.RuntimeOperations.GetObjectProperties(serviceController, true, serviceControllerType) + "\r\n";
                        this.drMainForm.WriteMessageLog(operationString);

                        switch (this.RequestedServiceStatus)
                        {
                            // Each branch follows the same pattern: mark the row yellow, call the
                            // ServiceController action, wait up to one minute for the target
                            // state, then show dark green text on the window colour. A state not
                            // reached in time makes WaitForStatus throw, and that failure lands in
                            // the per-item catch.
                            case ServiceControllerStatusEx.Stopped:
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Stopping Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });
                                serviceController.Stop();
                                serviceController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.Text = "Service stopped successfully ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;

                            case ServiceControllerStatusEx.Running:
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Starting Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });
                                serviceController.Start();
                                serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 1, 0));
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.Text = "Service started successfully ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;

                            case ServiceControllerStatusEx.Paused:
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Pausing Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });
                                serviceController.Pause();
                                serviceController.WaitForStatus(ServiceControllerStatus.Paused, new TimeSpan(0, 1, 0));
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.Text = "Service paused successfully ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;

                            case ServiceControllerStatusEx.Continue:
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Continuing Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });
                                serviceController.Continue();
                                // Continue waits for Running, the state a continued service
                                // returns to.
                                serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 1, 0));
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.Text = "Service continued successfully ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;

                            case ServiceControllerStatusEx.Restart:
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Restarting Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });
                                // A service that is already stopped skips the stop step, so
                                // Restart on a stopped service only starts it.
                                if (serviceController.Status != ServiceControllerStatus.Stopped)
                                {
                                    Invoke((MethodInvoker)delegate
                                    {
                                        listViewItem.Text = "Stopping Service, please wait ...";
                                        drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                        drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    });
                                    serviceController.Stop();
                                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
                                }
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.Text = "Starting Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });
                                serviceController.Start();
                                serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 1, 0));
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.Text = "Service restarted successfully ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;

                            case ServiceControllerStatusEx.Enable:
                                // Filled by EnableServiceObject, which reports failure through
                                // this ref parameter. Throwing it below sends the failure to the
                                // per-item catch, which marks the row.
                                Exception ex = null;
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Enabling Service to \"" + this.EnablingModeString + "\", please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });

                                // With an empty mode, or one matching none of the five names, no
                                // configuration call is made and ex stays null.
                                if (!String.IsNullOrEmpty(this.EnablingModeString))
                                {
                                    switch (this.EnablingModeString)
                                    {
                                        case "SERVICE_AUTO_START":
                                            DRStaticMethods.ServiceOperations.EnableServiceObject(serviceController.ServiceName, DRStaticData.WindowsEnvironment.MachineName, true, ServiceEnablingStates.SERVICE_AUTO_START, false, ref ex);
                                            break;

                                        // The delayed variant uses the same auto-start state with
                                        // the fifth argument set to true.
                                        case "SERVICE_AUTO_START_DELAYED":
                                            DRStaticMethods.ServiceOperations.EnableServiceObject(serviceController.ServiceName, DRStaticData.WindowsEnvironment.MachineName, true, ServiceEnablingStates.SERVICE_AUTO_START, true, ref ex);
                                            break;

                                        case "SERVICE_BOOT_START":
                                            DRStaticMethods.ServiceOperations.EnableServiceObject(serviceController.ServiceName, DRStaticData.WindowsEnvironment.MachineName, true, ServiceEnablingStates.SERVICE_BOOT_START, false, ref ex);
                                            break;

                                        case "SERVICE_DEMAND_START":
                                            DRStaticMethods.ServiceOperations.EnableServiceObject(serviceController.ServiceName, DRStaticData.WindowsEnvironment.MachineName, true, ServiceEnablingStates.SERVICE_DEMAND_START, false, ref ex);
                                            break;

                                        case "SERVICE_SYSTEM_START":
                                            DRStaticMethods.ServiceOperations.EnableServiceObject(serviceController.ServiceName, DRStaticData.WindowsEnvironment.MachineName, true, ServiceEnablingStates.SERVICE_SYSTEM_START, false, ref ex);
                                            break;
                                    }

                                    if (ex != null)
                                    {
                                        throw ex;
                                    }
                                }

                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.Text = "Service enabled successfully ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;

                            case ServiceControllerStatusEx.Disable:
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Disabling Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });

                                Exception exX = null;
                                // Disable uses the same helper and ref-exception pattern, with the
                                // disabled state.
                                DRStaticMethods.ServiceOperations.EnableServiceObject(serviceController.ServiceName, DRStaticData.WindowsEnvironment.MachineName, true, ServiceEnablingStates.SERVICE_DISABLED, false, ref exX);
                                if (exX != null)
                                {
                                    throw exX;
                                }

                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.Text = "Service disabled successfully ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;

                            case ServiceControllerStatusEx.Delete:
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Deleting Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });

                                // DeleteService runs on the handle owned by the controller. A
                                // false result becomes a Win32Exception, whose parameterless
                                // constructor takes the last Win32 error code and message.
                                if (Advapi32API.DeleteService(serviceController.ServiceHandle.DangerousGetHandle()))
                                {
                                    Invoke((MethodInvoker)delegate
                                    {
                                        listViewItem.Text = "Service deleted successfully ...";
                                        drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                        drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    });
                                }
                                else
                                {
                                    throw new Win32Exception();
                                }

                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;

                            case ServiceControllerStatusEx.Interrogate:
                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.BackColor = Color.Yellow;
                                    listViewItem.Text = "Interrogating Service, please wait ...";
                                    drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                });

                                // ControlService fills this structure. Only the success result of
                                // the interrogate control is used.
                                SERVICE_STATUS_PACK1 serviceStatus = new SERVICE_STATUS_PACK1();
                                if (Advapi32API.ControlService(serviceController.ServiceHandle.DangerousGetHandle(), SERVICE_CONTROL.INTERROGATE, ref serviceStatus))
                                {
                                    Invoke((MethodInvoker)delegate
                                    {
                                        listViewItem.Text = "Service Interrogating successfully ...";
                                        drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                                        drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                                    });
                                }
                                else
                                {
                                    throw new Win32Exception();
                                }

                                Invoke((MethodInvoker)delegate
                                {
                                    listViewItem.ForeColor = Color.DarkGreen;
                                    listViewItem.BackColor = SystemColors.Window;
                                });
                                break;
                        }

                        // The status is read on the worker thread; only the assignment to the
                        // row's sub item runs on the UI thread.
                        string serviceStatusString = serviceController.Status.ToString();
                        Invoke((MethodInvoker)delegate { listViewItem.SubItems[7].Text = serviceStatusString; });
                        // Disposed after each successful item. The next row constructs its own
                        // controller.
                        serviceController.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // The row text becomes the verb plus the exception message, for example
                        // "Delete failed. Reason: " followed by the message.
                        Invoke((MethodInvoker)delegate { listViewItem.Text = operationMessageString + " failed. Reason: " + ex.Message; });
                        Exception exx = null;
                        try
                        {
                            // GetBaseException returns the innermost exception. When that is a
                            // Win32Exception, its message is appended in parentheses after the
                            // outer message.
                            exx = ex.GetBaseException();
                        }
                        catch
                        {
                        }
                        if (exx != null)
                        {
                            if (exx is Win32Exception)
                            {
                                Invoke((MethodInvoker)delegate { listViewItem.Text = listViewItem.Text + " (" + exx.Message + ")"; });
                            }
                        }
                        // The failure text is copied to the status label in red.
                        Invoke((MethodInvoker)delegate
                        {
                            drToolStripStatusLabelClassCurrentProcessMessage.Text = listViewItem.Text;
                            drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.Red;
                        });
                        // The status is read again inside its own try, since the service may be
                        // unreachable after a failure. Any error there is ignored and the sub item
                        // keeps its old text.
                        if (serviceController != null)
                        {
                            try
                            {
                                string serviceStatusString = serviceController.Status.ToString();
                                Invoke((MethodInvoker)delegate { listViewItem.SubItems[8].Text = serviceStatusString; });
                            }
                            catch
                            {
                            }
                        }
                        // Failed rows end with red text on the window colour, against the dark
                        // green of successful rows.
                        Invoke((MethodInvoker)delegate
                        {
                            listViewItem.BackColor = SystemColors.Window;
                            listViewItem.ForeColor = Color.Red;
                        });
                        serviceController.Dispose();
                    }

                    Invoke((MethodInvoker)delegate { drMessageBoxForm = new DRMessageBoxFormEx(); });
                    // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                    // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                    if (Application.MessageLoop) Application.DoEvents();
                    // Abort is checked only here, after the item's success or failure has been
                    // written, so the row in progress always finishes. On abort the after-run
                    // action is never performed, and the button stays disabled because EnableUI
                    // does not touch its Enabled state.
                    if (AbortServiceOperations)
                    {
                        drMessageBoxForm.ShowMessageBox("All processed \"" + operationMessageString + "\" Operations have been finished so far, but the Operation has been aborted by user Request. See the Service Status Column for more Information!", Text, MessageBoxButtons.OK, SystemIcons.Warning.ToBitmap(), BeepType.OK, this);
                        FormCanBeClosed = true;
                        AbortServiceOperations = false;
                        // EnableUI(true) resets Tag to false and the text to "Start Progress". The
                        // Invoke just after it overwrites the text with the aborted notice.
                        DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "EnableUI", new object[] { true });
                        Invoke((MethodInvoker)delegate
                        {
                            buttonProgressAllServicesOrDrivers.Text = "Process aborted!";
                            drToolStripStatusLabelClassCurrentProcessMessage.Text = buttonProgressAllServicesOrDrivers.Text;
                            drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.Red;
                        });
                        return;
                    }
                }

                // After the last row the UI is re-enabled and then the button is disabled, so one
                // instance of this form runs its list only once.
                DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "EnableUI", new object[] { true });
                Invoke((MethodInvoker)delegate
                {
                    buttonProgressAllServicesOrDrivers.Enabled = false;
                    buttonProgressAllServicesOrDrivers.Text = "Process finished!";
                    drToolStripStatusLabelClassCurrentProcessMessage.Text = buttonProgressAllServicesOrDrivers.Text;
                    drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                });

                FormCanBeClosed = true;
                AbortServiceOperations = false;
                Invoke((MethodInvoker)delegate { drMessageBoxForm = new DRMessageBoxFormEx(); });
                // The finish message box comes before the after-run action below.
                drMessageBoxForm.ShowMessageBox("All \"" + operationMessageString + "\" Operations have been finished. See the Service Status Column for more Information!", Text, MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), BeepType.OK, this);

                // Perform the Operations ...
                if (checkBoxAfterOperationDo.Checked)
                {
                    // Matches the upper-cased combo text against the designer's fixed item labels,
                    // for example "Reboot (Restart Apps)" becomes "REBOOT (RESTART APPS)". Every
                    // ExitWindowsEx call includes the Force flag, as the warning label announces.
                    switch (comboBoxAfterServiceDriverOperationsDo.Text.ToUpperInvariant())
                    {
                        case "NOTHING":
                            break;

                        case "REBOOT":
                            User32API.ExitWindowsEx(ExitWindows.Reboot | ExitWindows.Force, ShutdownReason.FlagUserDefined);
                            break;

                        case "REBOOT (RESTART APPS)":
                            User32API.ExitWindowsEx(ExitWindows.RestartApps | ExitWindows.Force, ShutdownReason.FlagUserDefined);
                            break;

                        case "SHUTDOWN":
                            User32API.ExitWindowsEx(ExitWindows.ShutDown | ExitWindows.Force, ShutdownReason.FlagUserDefined);
                            break;

                        case "POWEROFF":
                            User32API.ExitWindowsEx(ExitWindows.PowerOff | ExitWindows.Force, ShutdownReason.FlagUserDefined);
                            break;

                        case "HIBERNATE":
                            // SetSystemPowerState hibernates when its first argument is false and
                            // suspends (standby) when it is true. The second argument forces the
                            // change.
                            Kernel32API.SetSystemPowerState(false, true);
                            break;

                        case "STANDBY":
                            Kernel32API.SetSystemPowerState(true, true);
                            break;

                        case "LOGOFF":
                            // Log off passes only the Force flag, with no reboot, shutdown or
                            // power-off flag.
                            User32API.ExitWindowsEx(ExitWindows.Force, ShutdownReason.FlagUserDefined);
                            break;

                        case "LOCK WORKSTATION":
                            // Locks the session without ending it; no force flag applies here.
                            User32API.LockWorkStation();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-item catch. The UI is re-enabled and
                // FormCanBeClosed is reset here.
                FormCanBeClosed = true;
                DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "EnableUI", new object[] { true });
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Used to actually perform the the User Interface Enabling ...
        /// </summary>
        /// <param name="Enable"></param>
        private void EnableUI(bool Enable)
        {
            // Called by name through InvokeControlMethodThreadSafeInstance with the string
            // "EnableUI", so renaming it means changing those strings too. False disables cancel,
            // save and the restore point box and sets Tag true (abort mode); true reverses both.
            // The button's own Enabled state is left unchanged.
            drButtonClassCancel.Enabled = Enable;
            buttonSaveProgressLog.Enabled = Enable;

            drCheckBoxClassCreateSystemRestorePoint.Enabled = Enable;

            if (Enable)
            {
                buttonProgressAllServicesOrDrivers.Tag = false;
                buttonProgressAllServicesOrDrivers.Text = "Start Progress";
            }
            else
            {
                buttonProgressAllServicesOrDrivers.Tag = true;
                buttonProgressAllServicesOrDrivers.Text = "Stop Progress";
            }
        }

        private void DRServicesControlBulkOperationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a run is active every close is cancelled. This covers the Cancel button,
            // Escape and the window's close box.
            if (!FormCanBeClosed)
            {
                e.Cancel = true;
            }
        }

        private void drListViewExClassDriversAndOrServices_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // With OwnerDraw set in the designer, headers are drawn only on request. DrawDefault
            // true keeps the standard header look.
            e.DrawDefault = true;
        }

        private void drListViewExClassDriversAndOrServices_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only the Enabling Mode column, index 2, which exists only for Enable, is drawn by
            // hand on one line. "Click here to Set" appears in red and any other text in dark
            // green; every other cell uses default drawing.
            if (e.ColumnIndex == 2 && this.RequestedServiceStatus == ServiceControllerStatusEx.Enable)
            {
                e.DrawBackground();
                var stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

                if (e.SubItem.Text == "Click here to Set")
                {
                    e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, Brushes.Red, e.SubItem.Bounds, stringFormat);
                }
                else
                {
                    e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, Brushes.DarkGreen, e.SubItem.Bounds, stringFormat);
                }
                e.DrawFocusRectangle(e.SubItem.Bounds);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void DRServicesControlBulkOperationForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape calls Close, which FormClosing cancels while a run is active. The designer
            // also maps Escape to the cancel button through CancelButton.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
