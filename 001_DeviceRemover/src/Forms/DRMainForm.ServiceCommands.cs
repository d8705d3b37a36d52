/*
 * Runs the main window's service, tool and window commands: Windows service and driver commands
 * from the services list, tool-window toggles, launchers for system tools, and the decision on
 * whether the form may close. Service commands go through ServiceCommand_Click. It reads the
 * selected row and the service name carried in the clicked menu item's Tag, asks for
 * privileged-operation consent, prepares a detail message box, dispatches by menu item name, and
 * refreshes the view only for commands that leave the switch with break. The tool-window toggles
 * keep each menu item's Checked state in step with whether its window is shown.
 * DRMainForm_FormClosing checks shutdown locks and flags in a fixed order before it cleans up.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Management;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        # region DRMainForm Event Handlers

        /// <summary>
        /// Handles every service-related menu item; the command is chosen by the sender's Name, and
        /// the service name comes from its Tag, not from the row text.
        /// </summary>
        private void ServiceCommand_Click(object sender, System.EventArgs e)
        {
            // Requires at least one selected row. This read happens before the try block, so an
            // empty selection is not handled by this method's catch.
            ListViewItem SelectedServiceRow = drListViewExClassDriversAndServices.SelectedItems[0];
            DRServiceCommandProgressFormClass DRServiceCommandProgressForm = null;
            // The sender must be a ToolStripMenuItem; tool.Name is read without a null check both
            // here and in the switch below.
            ToolStripMenuItem tool = sender as ToolStripMenuItem;

            // The message box is built up front so the detail tab pages below are attached to it
            // before any confirmation is shown. Button2 makes No the default answer of the YesNo
            // confirmations.
            DRMessageBoxFormEx MsgBoxForm = new DRMessageBoxFormEx();
            MsgBoxForm.Height = 400;
            MsgBoxForm.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

            // Only the item named propertiesToolStripMenuItem skips the consent prompt.
            // servicePropertydrToolStripMenuItemClass leads to the same case but is still
            // prompted, because only that one name is compared here.
            if (tool.Name != propertiesToolStripMenuItem.Name)
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation) == DialogResult.Cancel)
                    return;
            }

            try
            {
                // Created before the switch so the catch block can close it if a command fails
                // while progress is shown.
                DRServiceCommandProgressForm = new DRServiceCommandProgressFormClass(this);

                // Text form of the selected row; the command cases write it to the message log
                // under their header line.
                string RowDataText = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(SelectedServiceRow.ListView as DRListViewExClass, SelectedServiceRow);
                string ServiceName = tool.Tag as string;
                string ComputerName = DRStaticData.WindowsEnvironment.MachineName;

                // add tab page for service information ...
                try
                {
                    ListView dockedListView = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(SelectedServiceRow);
                    MsgBoxForm.AddTabPage(dockedListView, SelectedServiceRow.ListView.SmallImageList.Images[SelectedServiceRow.ImageIndex] as Bitmap, "Selected Service/Driver Details");
                }
                catch { }
                
                // add tab page for property grid of the service ...
                try
                {
                    ServiceController serviceObjectForPropertyGrid = new ServiceController(ServiceName, DRStaticData.WindowsEnvironment.MachineName);
                    MsgBoxForm.AddTabPageWithPropertyGrid(serviceObjectForPropertyGrid, SystemIcons.Information.ToBitmap(), "Selected Service/Driver Details");
                    // The message box takes over the controller and disposes it on close. If
                    // adding the property grid fails, the controller is not registered for
                    // disposal.
                    MsgBoxForm.ObjectsToDisposeOnClose.Add(serviceObjectForPropertyGrid); // free it on close
                }
                catch { }

                // Execute the Service Command here ...
                switch (tool.Name)
                {
                    # region Service Command = START OR STOP
                    case "startToolStripMenuItem":
                        // Every state command writes the same two log entries: a dated header with
                        // the tooltip text and quoted service name, then the undated row text.
                        WriteMessageLog(tool.ToolTipText + " \"" + ServiceName + "\":\n---------------");
                        WriteMessageLogNoDate(RowDataText);
                        DRServiceCommandProgressForm.ShowProgressForServiceCommand(ServiceName, ServiceControllerStatus.Running, ComputerName);
                        break;
                    case "stopToolStripMenuItem":
                        WriteMessageLog(tool.ToolTipText + " \"" + ServiceName + "\":\n---------------");
                        WriteMessageLogNoDate(RowDataText);
                        DRServiceCommandProgressForm.ShowProgressForServiceCommand(ServiceName, ServiceControllerStatus.Stopped, ComputerName);
                        break;
                    case "pauseToolStripMenuItem":
                        WriteMessageLog(tool.ToolTipText + " \"" + ServiceName + "\":\n---------------");
                        WriteMessageLogNoDate(RowDataText);
                        DRServiceCommandProgressForm.ShowProgressForServiceCommand(ServiceName, ServiceControllerStatus.Paused, ComputerName);
                        break;
                    case "continueToolStripMenuItem":
                        WriteMessageLog(tool.ToolTipText + " \"" + ServiceName + "\":\n---------------");
                        WriteMessageLogNoDate(RowDataText);
                        // Continue passes ServiceControllerStatus.ContinuePending as its target,
                        // while the other three commands pass a final state.
                        DRServiceCommandProgressForm.ShowProgressForServiceCommand(ServiceName, ServiceControllerStatus.ContinuePending, ComputerName);
                        break;
                    // Restart runs two separate progress steps: Stopped, then Running. The first
                    // progress form is closed, and a new instance is made for the start step
                    // instead of reusing the closed one.
                    case "restartToolStripMenuItem":
                        WriteMessageLog(tool.ToolTipText + " \"" + ServiceName + "\":\n---------------");
                        WriteMessageLogNoDate(RowDataText);
                        DRServiceCommandProgressForm.ShowProgressForServiceCommand(ServiceName, ServiceControllerStatus.Stopped, ComputerName);
                        DRServiceCommandProgressForm.Close(true);
                        DRServiceCommandProgressForm = new DRServiceCommandProgressFormClass(this);
                        DRServiceCommandProgressForm.ShowProgressForServiceCommand(ServiceName, ServiceControllerStatus.Running, ComputerName);
                        break;
                    # endregion
                    # region Service Command = PROPERTIES
                    case "propertiesToolStripMenuItem":
                    case "servicePropertydrToolStripMenuItemClass":
                        // The properties cases return at once, which skips
                        // BuildCurrentViewInformation. Per the existing note,
                        // ShowServiceDeviceProperties reports its own problems.
                        DRStaticMethods.ServiceOperations.ShowServiceDeviceProperties(null);
                        return; // we show the message ourselves in here if there is an issue so we safe the code below to be executed ...
                    # endregion
                    # region Service Command = REGISTRY 
                    case "openRegistryKeyForToolStripMenuItem":
                        // The registry cases build the key path from the service name, for example
                        // a service named "Spooler" gives
                        // SYSTEM\CurrentControlSet\Services\Spooler. They return without
                        // refreshing the view; exceptions reach the catch below.
                        DRStaticMethods.RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(@"SYSTEM\CurrentControlSet\Services\" + ServiceName);
                        return;
                    case "exportSerOrDrvRegistryDatadrToolStripMenuItemClass":
                        // Registry.OpenSubKey returns null when the key does not exist, and that
                        // null is passed on as is.
                        DRStaticMethods.RegistryOperations.ExportDeviceObjectRegistryData(this, null, Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + ServiceName));
                        return;
                    case "showRegistryDetailsSerOrDrvdrToolStripMenuItemClass":
                        // Non-modal window: Show returns right away, so the handler returns while
                        // the window stays open.
                        DRDeviceHardwareObjectRegistryInformationForm profBox = new DRDeviceHardwareObjectRegistryInformationForm(this, null, ServiceName);
                        profBox.RegistryKeyType = DRDeviceHardwareObjectRegistryInformationForm.RegistryObjectKeyType.Service;
                        profBox.AddRegistryKey(Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + ServiceName));
                        profBox.Show();
                        return;
                    # endregion
                    # region Service Command = DELETE, ENABLE OR DISABLE
                    case "deleteToolStripMenuItem":
                        // Delete goes ahead only on an explicit Yes; No, or closing the box,
                        // returns before anything is logged.
                        DialogResult res = MsgBoxForm.ShowMessageBox(string.Format("Do you really want to delete the Service\nnamed \"" + ServiceName + "\" from your System?"),
                                                 Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this);

                        if (res != DialogResult.Yes)
                            return;

                        WriteMessageLog(tool.ToolTipText + " \"" + ServiceName + "\":\n---------------");
                        WriteMessageLogNoDate(RowDataText);

                        Exception Ex = null;
                        // Failure is reported through the ref parameter, not thrown. It is
                        // rethrown here so the catch below shows it the same way as other
                        // failures.
                        DRStaticMethods.ServiceOperations.DeleteServiceObject(ServiceName, DRStaticData.WindowsEnvironment.MachineName, ref Ex);
                        if (Ex != null)
                            throw Ex;

                        break;
                    case "enableToolStripMenuItem":
                        res = MsgBoxForm.ShowMessageBox("Do you really want to enable the Service named:\n\n" + ServiceName + "\n\non your System?",
                                                 Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this);

                        // Unlike delete, this confirmation returns only on an explicit No; any
                        // other result goes on to the enable-type dialog.
                        if (res == DialogResult.No)
                            return;

                        Exception Ex2 = null;

                        DRServiceEnableTypeForm DRServEnableType = new DRServiceEnableTypeForm(this);
                        DRServEnableType.ServiceName = ServiceName;
                        DRServEnableType.ShowDialog();

                        // A null or empty mode means the dialog closed without a choice, and the
                        // method returns before logging.
                        if (string.IsNullOrEmpty(DRServEnableType.SelectedEnablingMode))
                            return;

                        WriteMessageLog(tool.ToolTipText + " \"" + ServiceName + "\":\n---------------");
                        WriteMessageLogNoDate(RowDataText);

                        // Maps the chosen mode string to an enabling state.
                        // SERVICE_AUTO_START_DELAYED uses SERVICE_AUTO_START with the final flag
                        // set to true; every other mode passes false. The third argument is true
                        // in every call.
                        switch (DRServEnableType.SelectedEnablingMode)
                        {
                            case "SERVICE_AUTO_START":
                                DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceName, DRStaticData.WindowsEnvironment.MachineName, true,
                                                        DRWin32API.ServiceEnablingStates.SERVICE_AUTO_START, false, ref Ex2);
                                break;
                            case "SERVICE_AUTO_START_DELAYED":
                                DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceName, DRStaticData.WindowsEnvironment.MachineName, true,
                                                        DRWin32API.ServiceEnablingStates.SERVICE_AUTO_START, true, ref Ex2);
                                break;
                            case "SERVICE_BOOT_START":
                                DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceName, DRStaticData.WindowsEnvironment.MachineName, true,
                                                        DRWin32API.ServiceEnablingStates.SERVICE_BOOT_START, false, ref Ex2);
                                break;
                            case "SERVICE_DEMAND_START":
                                DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceName, DRStaticData.WindowsEnvironment.MachineName, true,
                                                        DRWin32API.ServiceEnablingStates.SERVICE_DEMAND_START, false, ref Ex2);
                                break;
                            case "SERVICE_SYSTEM_START":
                                DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceName, DRStaticData.WindowsEnvironment.MachineName, true,
                                                        DRWin32API.ServiceEnablingStates.SERVICE_SYSTEM_START, false, ref Ex2);
                                break;
                            // An unknown mode returns after the log entries were written, with no
                            // change and no view refresh.
                            default:
                                return;
                        }

                        if (Ex2 != null)
                            throw Ex2;

                        break;
                    case "disableToolStripMenuItem":
                        res = MsgBoxForm.ShowMessageBox("Do you really want to disable the Service named:\n\n" + ServiceName + "\n\non your System?",
                                                 Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this);

                        if (res == DialogResult.No)
                            return;

                        WriteMessageLog(tool.ToolTipText + " \"" + ServiceName + "\":\n---------------");
                        WriteMessageLogNoDate(RowDataText);

                        Exception Ex3 = null;
                        // Disabling uses the same EnableServiceObject call as enabling, with
                        // SERVICE_DISABLED as the state.
                        DRStaticMethods.ServiceOperations.EnableServiceObject(ServiceName, DRStaticData.WindowsEnvironment.MachineName, true,
                                                DRWin32API.ServiceEnablingStates.SERVICE_DISABLED, false, ref Ex3);
                        if (Ex3 != null)
                            throw Ex3;

                        break;
                    # endregion
                    default:
                        // An unrecognised menu item name only shows this notice, then still falls
                        // through to the view refresh below.
                        DRMessageBoxClass.Show("The Service Command is unknown to this Application.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }

                // Reached only by cases that end with break (start, stop, pause, continue,
                // restart, delete, enable, disable, and the default). Every registry and
                // properties case returns before this point.
                BuildCurrentViewInformation();

            }
            catch (Exception ex)
            {
                // Closes a progress form left open by the failed command, so it does not remain on
                // screen behind the error message.
                if (DRServiceCommandProgressForm != null)
                    if (DRServiceCommandProgressForm.Visible)
                        DRServiceCommandProgressForm.Close(true);

                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                
                // The inner exception's message, if any, is added on its own line; otherwise an
                // empty string is appended.
                string ex2 = string.Empty;
                if (ex.InnerException != null)
                    ex2 = ex.InnerException.Message;

                DRMessageBoxClass.Show("Could not successfully execute Service Command. Reason:\n\n" + ex.Message + "\r\n" + ex2, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        # region DRMainForm Menu Items

        # region DRMainForm Menu Items (File)

        /// <summary>
        /// Two confirmations guard this: the privileged-process consent, then a Yes/No box whose
        /// default is No.
        /// </summary>
        private void forceApplicationTerminationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification) == DialogResult.Cancel)
                return;
    
            DialogResult dr = DRMessageBoxClass.Show("Do you really want to terminate the Application? You should use this only if Device Remover turn instable for any reasons or cant be stopped/exited/terminated!", 
                                                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

            if (dr == DialogResult.Yes)
            {
                WriteMessageLog("User requested Application Termination initiated ...");
                ShutdownAndCleanupApplication();
                // Environment.FailFast ends the process at once, without running pending finally
                // blocks or finalizers. So ShutdownAndCleanupApplication is called first, and the
                // log line before it is the last entry written.
                Environment.FailFast("DEVICE_REMOVER_USER_REQUEST_FOR_APPLICATION_FORCED_TERMINATION");
            }
        }

        # endregion
        # region DRMainForm Menu Items (Tools)

        private void showSystemPowerEventsInLogWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is flipped by hand before the power-status broadcast is requested.
            showSystemPowerEventsInLogWindowToolStripMenuItem.Checked = !showSystemPowerEventsInLogWindowToolStripMenuItem.Checked;
            DRStaticMethods.DeviceRemoverOperations.RequestSystemPowerStatusByWMBroadcast();
        }

        private void OpenRegistryHiveKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment) == DialogResult.Cancel)
                    return;

                ToolStripMenuItem TSItem = sender as ToolStripMenuItem;
                if (TSItem != null)
                {
                    string RegistryPath = TSItem.Text;
                    // Drops everything up to and including the first backslash of the menu text.
                    // For example, "HKEY_LOCAL_MACHINE\SYSTEM\Setup" becomes "SYSTEM\Setup". With
                    // no backslash, IndexOf gives -1, the start index becomes 0, and the whole
                    // text is used.
                    RegistryPath = RegistryPath.Substring(RegistryPath.IndexOf(@"\", 0, StringComparison.InvariantCultureIgnoreCase) + 1);

                    DRStaticMethods.RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(RegistryPath);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        # endregion
        # region DRMainForm Menu Items (Help)

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification) == DialogResult.Cancel)
                    return;

                // Shown modally with this form as owner, after the consent prompt; any exception,
                // including one from the dialog itself, goes to the standard error dialog.
                DRApplicationUpdateForm DRAppUpdateForm = new DRApplicationUpdateForm(this);
                if (DRAppUpdateForm != null)
                    DRAppUpdateForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        # endregion
        # region DRMainForm Menu Items (Options)

        /// <summary>
        /// Acts only when the options window is hidden, so a call goes through the click handler's
        /// consent prompt and never hides an open window.
        /// </summary>
        public void ShowApplicationOptionsSettingsDialog()
        {
            if (!DRApplicationOptionsForm.Visible)
                optionsToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Toggles the options window. Hiding needs no consent; showing needs consent first. The
        /// menu check mark follows the window's visibility in both directions.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DRApplicationOptionsForm.Visible)
            {
                optionsToolStripMenuItem.Checked = false;
                DRApplicationOptionsForm.Hide();
                return;
            }

            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification) == DialogResult.Cancel)
                return;

            optionsToolStripMenuItem.Checked = true;
            DRApplicationOptionsForm.Show();
        }

        # endregion

        # endregion

        # region DRMainForm Windows Form Events ...

        /// <summary>
        /// Checks run in a fixed order, and each blocking check cancels the close and returns: an
        /// active shutdown lock, then a forbidden shutdown, then a shutdown already in progress.
        /// Only when all pass does the real shutdown run.
        /// </summary>
        private void DRMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            # region DRMainForm_FormClosing
            // Any reason other than None means something still holds the application open.
            DRDataStructures.ApplicationShutdownLockReason lockReason = RequestApplicationShutdown();

            // If there are still lock objects on the main form we will not shut-down yet ...
            if (lockReason != DRDataStructures.ApplicationShutdownLockReason.None)
            {
                e.Cancel = true;
                return;
            }

            if (DRStaticData.DeviceRemoverEnvironment.IsAppShutdownForbidden)
            {
                e.Cancel = true;
                return;
            }

            if (DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown)
            {
                WriteMessageLog("Device Remover is already shuting-down ...please be patient ...");

                e.Cancel = true;

                // While a shutdown is already running, each further close attempt is cancelled,
                // but it offers to start the cleanup application.
                if (DRMessageBoxClass.Show("The application is shutting down, but if it takes too long it possibly has locked somewhere " +
                    "and you can force its termination. Would you like to start the Device Remover Cleanup Application?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The ShowPrivilegedOperationDialog setting is saved, set to false only for
                    // the cleanup handler call, then restored. The handler is called with null
                    // sender and arguments, so it must not depend on them.
                    bool tmp = DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.ShowPrivilegedOperationDialog;
                    DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.ShowPrivilegedOperationDialog = false;
                    deviceRemoverCleanupToolStripMenuItem_Click(null, null);
                    DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.ShowPrivilegedOperationDialog = tmp;
                }

                return;
            }

            WriteMessageLog("Device Remover shutdown initialized ...");

            if (DRStaticData.DeviceRemoverEnvironment.ExecuteApplicationShutdownFoldersContent)
            {
                string StatMsg = "Executing Device Remover ShutdownExec Folder files ...";
                WriteMessageLog(StatMsg);
                // Runs the shutdown folder contents before the application cleans up.
                DRStaticMethods.DeviceRemoverOperations.ProcessApplicationExecutableFolders(false);
                WriteMessageLog(StatMsg + " done.");
            }

            // shutdown the app and unhook all event handlers to free resources ...
            WriteMessageLog("Device Remover is cleaning-up its resources and terminating then.");
            // If IsAppEnvironmentExitNeeded is false, the close then goes ahead normally, because
            // e.Cancel was never set.
            ShutdownAndCleanupApplication();

            // If Application and Environment wide settings do not match (App=true, Env=false) the application will exit gracefully ...
            if (DRStaticData.DeviceRemoverEnvironment.IsAppEnvironmentExitNeeded)
                Environment.Exit(0);
            # endregion
        }

        # endregion

        # region DRMainForm ToolStripMenuItem Event Handlers ...

        private void startSelectedDevicedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Start and stop differ only in the verb strings and the DICS flag passed for the
            // device from GetSelectedDevice.
            DRStaticMethods.DeviceOperations.RequestDeviceStateModification("start", "started", DRWin32API.DeviceStateFlags.DICS_START, GetSelectedDevice());
        }

        private void stopSelectedDevicedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            DRStaticMethods.DeviceOperations.RequestDeviceStateModification("stop", "stopped", DRWin32API.DeviceStateFlags.DICS_STOP, GetSelectedDevice());
        }

        /// <summary>
        /// Owner-draws a lower-pane tab label in the page's own fore colour and font. The Graphics
        /// belongs to the event arguments and is not disposed here; only the brush made for this
        /// call is.
        /// </summary>
        private void drTabControlClassLowerPane_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics graphics = null;
            SolidBrush brush = null;

            try
            {
                // The tab page is cast to DRTabPageClass, so every tab in this control is expected
                // to be of that type.
                DRTabPageClass Page = drTabControlClassLowerPane.TabPages[e.Index] as DRTabPageClass;

                graphics = e.Graphics;
                brush = new SolidBrush(Page.ForeColor);
                graphics.DrawString(Page.Text, Page.Font, brush, new PointF(2, 2));
            }
            finally
            {
                if (brush != null)
                    brush.Dispose();
            }
        }

        private void drToolStripMenuItemClassDontShowToolTips_Click(object sender, EventArgs e)
        {
            // Flips the option by hand, then reapplies tooltip settings to all main views.
            drToolStripMenuItemClassDontShowToolTips.Checked = !drToolStripMenuItemClassDontShowToolTips.Checked;
            SetMainViewToolTipOptions();
        }

        /// <summary>
        /// The check mark stores "don't show", so tooltips are on when it is cleared. Tree and list
        /// node status is saved before the properties change and restored in the outer finally,
        /// even if a change throws.
        /// </summary>
        public void SetMainViewToolTipOptions()
        {
            DRDataStructures.DevicesTreeAndListNodeStatus NodeStatus = null;

            bool showToolTips = !drToolStripMenuItemClassDontShowToolTips.Checked;

            try
            {
                DRStaticMethods.TreeViewOperations.SaveDevicesTreeAndListNodeStatus(out NodeStatus, drTreeViewDRAvailableDevicesTree, drListViewDRAvailableDevicesList, LocalCheckedTreeNodes);

                drTreeViewDRAvailableDevicesTree.ShowNodeToolTips = showToolTips;
                drListViewDRAvailableDevicesList.ShowItemToolTips = showToolTips;
                drListViewExClassDriversAndServices.ShowItemToolTips = showToolTips;
                drListViewExClassInMemoryLoadedDrivers.ShowItemToolTips = showToolTips;
                try
                {
                    // The process list's SelectedIndexChanged handler is detached while its
                    // tooltip property changes and re-attached in finally. This keeps exactly one
                    // subscription, provided there was one before.
                    drListViewExClassSystemRunningProcesses.SelectedIndexChanged -= drListViewExClassSystemRunningProcesses_SelectedIndexChanged;
                    drListViewExClassSystemRunningProcesses.ShowItemToolTips = showToolTips;
                }
                finally
                {
                    drListViewExClassSystemRunningProcesses.SelectedIndexChanged += drListViewExClassSystemRunningProcesses_SelectedIndexChanged;
                }
            }
            finally
            {
                if (NodeStatus != null)
                    DRStaticMethods.TreeViewOperations.RestoreDevicesTreeAndListNodeStatus(NodeStatus);
            }
        }

        private void drTreeViewDRDeviceTree_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character as handled so the tree view's default handling of that key
            // is skipped.
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        /// <summary>
        /// The menu check mark stands for "search window open". A click on the open window restores
        /// it if minimized, brings it to front if it lacks focus, and hides it only when it is
        /// already focused.
        /// </summary>
        private void drToolStripMenuItemClassFindServiceOrDriver_Click(object sender, EventArgs e)
        {
            if (drToolStripMenuItemClassFindServiceOrDriver.Checked)
            {
                if (DRSearchForServiceOrDriver.WindowState == FormWindowState.Minimized)
                {
                    DRWin32API.User32API.ShowWindowAsync(DRSearchForServiceOrDriver.Handle, DRWin32API.ShowWindowConstants.Restore);
                    return;
                }

                if (!DRStaticMethods.ControlOperations.HasWindowFocus(DRSearchForServiceOrDriver.Handle))
                {
                    DRSearchForServiceOrDriver.BringToFront();
                    return;
                }

                drToolStripMenuItemClassFindServiceOrDriver.Checked = false;
                DRSearchForServiceOrDriver.Hide();
                return;
            }

            // The search needs the services list, so the list is built first if it is still empty.
            if (drListViewExClassDriversAndServices.Items.Count == 0)
                BuildServicesAndDriversList(true);

            drToolStripMenuItemClassFindServiceOrDriver.Checked = true;
            DRSearchForServiceOrDriver.Show();
        }

        private void drToolStripButtonClassSearchServiceOrDevice_Click(object sender, EventArgs e)
        {
            // The toolbar button goes through the menu item's click handler so both share one
            // toggle state.
            drToolStripMenuItemClassFindServiceOrDriver.PerformClick();
        }

        private void drToolStripMenuItemClassSaveServiceInformation_Click(object sender, EventArgs e)
        {
            try
            {
                string saveTextFilePath = string.Empty;
                DRToolStripMenuItemClass tool = sender as DRToolStripMenuItemClass;
                // The service name comes from the sender's Tag. The list row is then looked up by
                // the controller's ServiceName; a missing row raises an exception that the
                // standard error dialog shows.
                ServiceController serviceObject = new ServiceController(tool.Tag as string, DRStaticData.WindowsEnvironment.MachineName);
                // FindListViewItemByText matches the first item whose text is the given name.
                ListViewItem SelectedServiceRow = DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, serviceObject.ServiceName);
                if (SelectedServiceRow == null)
                    throw new Exception("SERVICE_OR_DRIVER_ITEM_COULD_NOT_BE_FOUND");
                    
                string RowDataText = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(drListViewExClassDriversAndServices, SelectedServiceRow);

                DRStaticMethods.FileSystemOperations.SaveStringToFile(RowDataText, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Driver/Service Information ...", out saveTextFilePath);
                // The confirmation box is shown only when SaveStringToFile returned a non-empty
                // path.
                if (!string.IsNullOrEmpty(saveTextFilePath))
                {
                    DRMessageBoxFormEx MsgBoxForm = new DRMessageBoxFormEx();
                    MsgBoxForm.Height = 400;
                    MsgBoxForm.ShowMessageBox("The following Informaton:\n\n" + RowDataText + "\n\nhas been saved successfully to:\n\n\"" + saveTextFilePath + "\"",
                                      "Saved Driver/Service Information ...", MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, this);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void drToolStripMenuItemClassShowMountedDevices_Click(object sender, EventArgs e)
        {
            // Same toggle as the search window, but keyed on the window's Visible state. Consent
            // is asked only when opening, and the list is rebuilt each time the window is shown.
            if (DRMountedDevicesForm.Visible)
            {
                if (DRMountedDevicesForm.WindowState == FormWindowState.Minimized)
                {
                    DRWin32API.User32API.ShowWindowAsync(DRMountedDevicesForm.Handle, DRWin32API.ShowWindowConstants.Restore);
                    return;
                }

                if (!DRStaticMethods.ControlOperations.HasWindowFocus(DRMountedDevicesForm.Handle))
                {
                    DRMountedDevicesForm.BringToFront();
                    return;
                }

                drToolStripMenuItemClassShowMountedDevices.Checked = false;
                DRMountedDevicesForm.Hide();
                return;
            }

            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment) == DialogResult.Cancel)
                return;

            drToolStripMenuItemClassShowMountedDevices.Checked = true;
            DRMountedDevicesForm.BuildMountedDevicesList(true);
            DRMountedDevicesForm.Show();
        }

        private void hardwareAssistantdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Hardware Assistant", "hdwwiz.cpl", "");
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void showFilteredDevicesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Created on first use and then kept; later clicks reuse the same instance.
            if (DRFilteredDevicesForm == null)
                DRFilteredDevicesForm = new DRFilteredDevicesForm(this);

            if (DRFilteredDevicesForm.Visible)
            {
                if (DRFilteredDevicesForm.WindowState == FormWindowState.Minimized)
                {
                    DRWin32API.User32API.ShowWindowAsync(DRFilteredDevicesForm.Handle, DRWin32API.ShowWindowConstants.Restore);
                    return;
                }

                if (!DRStaticMethods.ControlOperations.HasWindowFocus(DRFilteredDevicesForm.Handle))
                {
                    DRFilteredDevicesForm.BringToFront();
                    return;
                }

                showFilteredDevicesdrToolStripMenuItemClass.Checked = false;
                DRFilteredDevicesForm.Hide();
                return;
            }

            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment) == DialogResult.Cancel)
                return;

            showFilteredDevicesdrToolStripMenuItemClass.Checked = true;
            DRFilteredDevicesForm.Show();
        }

        private void windowsCommandPromptdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // start Windows Command Prompt elevated with User Account Login and Foreground/Background Color
                string arguments = DRStaticMethods.DeviceRemoverOperations.GetCMDConsoleStartCommandLine(ConsoleColor.White, ConsoleColor.Black, DRStaticData.UserEnvironmentInformation.UserName);
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Command Prompt", "cmd.exe", arguments);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Goes through the menu item's click handler so callers get the same error handling.
        /// </summary>
        public void ShowWindowsRunDialog()
        {
            windowsRunDialogdrToolStripMenuItemClass.PerformClick();
        }

        private void windowsRunDialogdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the shell Run dialog owned by this window, with this form's icon, an empty
                // working-directory string and custom title and prompt text.
                DRWin32API.Shell32API.SHRunDialog(this.Handle, Icon.Handle, string.Empty, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Execute Application ...", "Please enter the Applications Path here:", DRWin32API.RunDialogFlags.SHRD_DEFAULT);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void openDRExeFolderToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Open the Device Remover Installation Folder
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverProcess.ExecutableDirectory);
        }

        private void openDRLogfilesFolderdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Open the Device Remover Log-Files Folder
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverConfiguration.ApplicationLogFilesFolder);
        }

        private void openDRDatabasesFolderToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Open the Device Remover Databases Folder
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder);
        }

        # endregion

        # endregion
    }
}
