/*
 * Carries out main-form menu commands: removing a device's driver package, toggling tool windows,
 * opening program folders, marking files for deletion at boot and answering shutdown requests.
 * Most of the work is handed to DRStaticMethods helpers, and results are reported through
 * WriteMessageLog and DRMessageBoxClass. Commands that change the system first call
 * PromptForPrivilegedExecutionAffirmation with combined PrivilegedCommandType flags and stop if it
 * returns Cancel. Tool windows are created once and then reused: each click restores, raises or
 * hides the window, and the menu item's Checked state follows. Dispose frees owned forms first,
 * then the form itself, then shared static graphics objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Principal;
using System.Diagnostics;
using System.Security.Permissions;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Removes the driver package for the INF file of the given device through
        /// UninstallDriverPackageWithDIFxAPI, after a privilege prompt, an optional backup and a
        /// final confirmation. The deleteBinaries flag changes both the warning text and the DIFx
        /// flag passed. On success it logs, shows a notice, rebuilds the current view and may ask
        /// for a reboot. On failure it logs and shows the message of the returned exception. A null
        /// device does nothing.
        /// </summary>
        private void
            UninstallSelectedDeviceDeviceDriverPackage(DRDataStructures.DeviceInstanceObject dioSelectedDevice, Boolean deleteBinaries)
        {
            // The finally block unlocks the UI on every path, including the early returns taken
            // before the UI was ever locked.
            try
            {
                if (dioSelectedDevice != null)
                {
                    // The result code written to lDRSetupAPIOperationResult is received but never
                    // read here; only bResult, bRebootRequired and eResultError decide what
                    // happens next.
                    DRMessageBoxFormEx DRMsgBoxEx = null;
                    String strDeviceInfoString = String.Empty;
                    String strDeleteBinariesString = String.Empty;

                    Exception eResultError = null;
                    Boolean bResult = false;

                    DRWin32API.DIFxAPIAndSetupAPIOperationResults lDRSetupAPIOperationResult = DRWin32API.DIFxAPIAndSetupAPIOperationResults.ERROR_SEVERITY_SUCCESS;
                    Boolean bRebootRequired = false;

                    // The flags are ORed into one value so a single prompt covers file, hardware
                    // and OS-environment changes; the string array names the specific operation to
                    // the prompt.
                    DRDataStructures.PrivilegedCommandType privCommandType = DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification |
                     DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment;

                    // Cancel ends the method before any dialog is built, so the user sees neither
                    // warning.
                    if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(privCommandType, new String[] { "DriverPackageUninstallOrRemoval" })
                        == DialogResult.Cancel)
                    {
                        return;
                    }

                    // The extended box is built before the warnings so that its device details tab
                    // and its defaults are ready when the final confirmation is shown.
                    DRMsgBoxEx = new DRMessageBoxFormEx();
                    DRMsgBoxEx.Height = 400;

                    // Button2 is "No" in a Yes/No box, so pressing Enter on the final confirmation
                    // does not delete anything.
                    DRMsgBoxEx.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                    // If the device details tab cannot be added, the error is dropped so that the
                    // confirmation still appears, only without that tab.
                    try
                    {
                        DRMsgBoxEx.AddTabPageWithPropertyGrid(
                         dioSelectedDevice, dioSelectedDevice.DeviceClassIcon, "Selected Device Details", null);
                    }
                    catch
                    {
                    }

                    // This fragment is put into the final question, so it reads "delete the Device
                    // Driver Package and its Binary files for ..." only when binaries will be
                    // removed.
                    if (deleteBinaries == true)
                    {
                        strDeleteBinariesString = "and its Binary files ";
                    }

                    // The same device description is used in the warnings, the log entries and the
                    // result message, so all of them name the device in the same way.
                    strDeviceInfoString = DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);

                    // The first prompt only offers a backup. Answering No skips
                    // RequestDeviceDriverBackup, but the method still goes on to the final
                    // confirmation.
                    if (DRMessageBoxClass.Show("[CRITICAL WARNING!!!]\n\nYou are about to delete a Driver Package for the selected Driver:\n\n" + strDeviceInfoString +
                                               "\n\non your System. It is \"HIGHLY\" advised to create a Backup of the installed drivers for the selected Device and create a System Restore Point " +
                                               "before you delete any data from your System! Would you like to create a Driver Backup before you continue deleting the Driver package?",
                                               this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        RequestDeviceDriverBackup(dioSelectedDevice);
                    }

                    // The extended box is shown with this form as its owner, so any answer other
                    // than Yes leaves the system unchanged.
                    if (DRMsgBoxEx.ShowMessageBox("Do you really want to delete the Device Driver Package " + strDeleteBinariesString +
                                                  "for the selected Device Object:\n\n" + strDeviceInfoString +
                                                  "\n\nfrom your System? It is \"HIGHLY\" advised to create a Backup of the installed drivers for the selected Device " +
                                                  "before you delete any data from your System! Are you really sure?",
                                                  this.Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(),
                                                  DRWin32API.BeepType.Exclamation, this) == DialogResult.Yes)
                    {
                        // The UI is locked only after the user has confirmed, and it stays locked
                        // until the finally block runs.
                        LockMainFormUserInterface(true);

                        WriteMessageLog("A Driver Package Uninstall Operation on the selected Device:\n\n" + strDeviceInfoString + "\n\nhas been started ...please wait ...");

                        // The two calls differ only in the flag: DRIVER_PACKAGE_DELETE_FILES when
                        // binaries are to go, otherwise the default install/uninstall flag.
                        if (deleteBinaries == true)
                        {
                            bResult = DRStaticMethods.DeviceOperations.UninstallDriverPackageWithDIFxAPI(
                                dioSelectedDevice.DeviceDriverInfFile, DRWin32API.DriverPackageInstallFlags.DRIVER_PACKAGE_DELETE_FILES,
                                out lDRSetupAPIOperationResult, out bRebootRequired, ref eResultError);
                        }
                        else
                        {
                            bResult = DRStaticMethods.DeviceOperations.UninstallDriverPackageWithDIFxAPI(
                                dioSelectedDevice.DeviceDriverInfFile, DRWin32API.DriverPackageInstallFlags.DRIVER_PACKAGE_DEFAULT_INSTALL_OR_UNINSTALL,
                                out lDRSetupAPIOperationResult, out bRebootRequired, ref eResultError);
                        }

                        // bResult alone chooses the branch. bRebootRequired is checked only on
                        // success, and eResultError is read only on failure.
                        if (bResult)
                        {
                            String strUninstallSummaryResultString = "The Driver Package Uninstall on the selected Device:\n\n" + strDeviceInfoString +
                                                                     "\n\nhas been completed successfully.";

                            WriteMessageLog(strUninstallSummaryResultString);

                            DRMessageBoxClass.Show(strUninstallSummaryResultString,
                                                   this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // The view is rebuilt so that it no longer lists the driver package
                            // that was just removed.
                            BuildCurrentViewInformation();

                            // The reboot prompt is shown only when bRebootRequired comes back
                            // true. No prompt appears when it is false.
                            if (bRebootRequired)
                            {
                                DRWin32API.SetupAPI.SetupPromptReboot(IntPtr.Zero, this.Handle, false);
                            }
                        }
                        else
                        {
                            // The failure path writes the full exception to the debug output, but
                            // the log and the message box show only its Message.
                            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + eResultError.ToString() + "\r\n");

                            WriteMessageLog("Performing a Driver Package Uninstall on the selected Device:\n\n" + strDeviceInfoString +
                                            "\n\nfailed! Reason: " + eResultError.Message);

                            DRMessageBoxClass.Show("Could not remove Device Drivers and Driver Packages. Reason: " + eResultError.Message,
                                                   this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
            finally
            {
                LockMainFormUserInterface(false);
            }
        }

        /// <summary>
        /// Forwards to the hardware search menu item, so both entries run the same Click handler.
        /// </summary>
        private void drToolStripMenuItemClassSearchForHardware_Click(object sender, EventArgs e)
        {
            searchForDeviceToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Forwards to the service/driver search menu item, so both entries share one handler.
        /// </summary>
        private void drToolStripMenuItemClassSearchForServicesDrivers_Click(object sender, EventArgs e)
        {
            drToolStripMenuItemClassFindServiceOrDriver.PerformClick();
        }

        private void drToolStripMenuItemClassDRHelp_Click(object sender, EventArgs e)
        {
            DRStaticMethods.DeviceRemoverOperations.ShowApplicationHelp(this);
        }

        /// <summary>
        /// Launches the device diagnostic of msdt.exe elevated, with a display name for the launch.
        /// Any exception thrown by the launch is shown in the standard error dialog.
        /// </summary>
        private void microsoftDiagnosticsTooldrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // The main window handle is passed as text after /modal, so the diagnostic opens
                // as a modal child of this application's window.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(
                    "Microsoft Diagnostics Tool (Device Diagnostics)", "msdt.exe",
                    "/id DeviceDiagnostic /modal " + DRStaticData.DeviceRemoverProcess.DeviceRemoverMainWindowHandle.ToString(), null);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Installs or repairs the control panel item after a Yes/No question whose default is No.
        /// Failures are gathered by the helper into lstResults and turned into a single text.
        /// </summary>
        private void drToolStripMenuItemClassInstallDRCPLItem_Click(object sender, EventArgs e)
        {
            List<Exception> lstResults = new List<Exception>();

            if (DRMessageBoxClass.Show("Do you really want to install/repair the Device Remover Control Panel Item on your System?", this.Text, MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                WriteMessageLog("Installing Device Remover Control Panel Item ...");

                // true selects install/repair. The delete handler below calls the same helper with
                // false.
                if (DRStaticMethods.DeviceRemoverOperations.InstallDeviceRemoverControlPanelItem(true, ref lstResults))
                {
                    WriteMessageLog("Installing Device Remover Control Panel Item ... success.");

                    DRMessageBoxClass.Show("The Control Panel Item for Device Remover has been successfully installed/repaired on your System.",
                                           this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The text built from all collected exceptions is used for the log, the debug
                    // output and the message box.
                    String strErrInfo = DRStaticMethods.RuntimeOperations.GetExceptionListExceptionStringDetails(lstResults);
                    String strMsg = "Could not install/repair the Device Remover Control Panel Item on your System. Reason:\n\n" + strErrInfo;

                    WriteMessageLog("Installing Device Remover Control Panel Item ... failed. Reason: " + strErrInfo);

                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + strErrInfo + "\r\n");

                    WriteMessageLog("Error: " + strErrInfo);

                    DRMessageBoxClass.Show(strMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Mirrors the install handler step for step, but passes false to
        /// InstallDeviceRemoverControlPanelItem so the item is removed.
        /// </summary>
        private void drToolStripMenuItemClassDeleteDRCPLItem_Click(object sender, EventArgs e)
        {
            List<Exception> lstResults = new List<Exception>();

            if (DRMessageBoxClass.Show("Do you really want to remove the Device Remover Control Panel Item from your System?", this.Text, MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                WriteMessageLog("Deleting Device Remover Control Panel Item ...");

                if (DRStaticMethods.DeviceRemoverOperations.InstallDeviceRemoverControlPanelItem(false, ref lstResults))
                {
                    WriteMessageLog("Deleting Device Remover Control Panel Item ... success.");

                    DRMessageBoxClass.Show("The Control Panel Item for Device Remover has been successfully removed from your System.",
                                           this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    String strErrInfo = DRStaticMethods.RuntimeOperations.GetExceptionListExceptionStringDetails(lstResults);
                    String strMsg = "Could not remove the Device Remover Control Panel Item from your System. Reason:\n\n" + strErrInfo;

                    WriteMessageLog("Deleting Device Remover Control Panel Item ... failed. Reason: " + strErrInfo);

                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + strErrInfo + "\r\n");

                    WriteMessageLog("Error: " + strErrInfo);

                    DRMessageBoxClass.Show(strMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Forwards to the module properties item of the loaded-drivers list, so both entries share
        /// one handler.
        /// </summary>
        private void modulePropertydrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.PerformClick();
        }

        /// <summary>
        /// Forwards to the process properties item, so both entries share one handler.
        /// </summary>
        private void processPropertydrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            processPropertiesdrToolStripMenuItemClass.PerformClick();
        }

        /// <summary>
        /// Toggles the volume dirty-flag / re-mount window. The first call creates it with this
        /// form as its parent, and later calls reuse the same instance, because Hide keeps the
        /// object alive.
        /// </summary>
        private void drToolStripMenuItemClassSetVolumeDirtyFlag_Click(object sender, EventArgs e)
        {
            if (DRDriveOrVolumeDirtyFlagForm == null)
            {
                DRDriveOrVolumeDirtyFlagForm = new DRDriveOrVolumeDirtyFlagReMountForm(this);
            }

            // A visible window goes through three cases in order: if minimized it is restored, if
            // not focused it is brought to front, and only if it already has focus a click hides
            // it.
            if (DRDriveOrVolumeDirtyFlagForm.Visible)
            {
                if (DRDriveOrVolumeDirtyFlagForm.WindowState == FormWindowState.Minimized)
                {
                    DRWin32API.User32API.ShowWindowAsync(DRDriveOrVolumeDirtyFlagForm.Handle, DRWin32API.ShowWindowConstants.Restore);
                }
                else if (!DRStaticMethods.ControlOperations.HasWindowFocus(DRDriveOrVolumeDirtyFlagForm.Handle))
                {
                    DRDriveOrVolumeDirtyFlagForm.BringToFront();
                }
                else
                {
                    // The check mark is cleared together with Hide so that the menu matches the
                    // window's visibility.
                    drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Checked = false;
                    DRDriveOrVolumeDirtyFlagForm.Hide();
                }
            }
            else
            {
                // The privilege prompt appears only when the window is about to be shown, never
                // when it is restored, raised or hidden.
                DRDataStructures.PrivilegedCommandType privCommandType = DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment |
                 DRDataStructures.PrivilegedCommandType.FileSystemObjectAccessRequest | DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess;

                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(privCommandType,
                                                                                               new String[] { "VolumeDeviceDirtyFlagRequest",
                                                                                                              "NTFSDataStructureModification",
                                                                                                              "VolumeDeviceReMountRequest" })
                        == DialogResult.Cancel)
                {
                    return;
                }

                // The check mark is set before Show, and only after the prompt has been confirmed.
                drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Checked = true;

                DRDriveOrVolumeDirtyFlagForm.Show();
            }
        }

        /// <summary>
        /// Uses the same toggle cycle as the other tool windows, but on the shell form held in
        /// DRStaticData rather than on a field of this form. That is why it is never created here
        /// and is assumed to exist.
        /// </summary>
        private void drToolStripMenuItemClassDeviceRemoverCommandShell_Click(object sender, EventArgs e)
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Visible)
            {
                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.WindowState == FormWindowState.Minimized)
                {
                    DRWin32API.User32API.ShowWindowAsync(
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Handle, DRWin32API.ShowWindowConstants.Restore);
                }
                else if (!DRStaticMethods.ControlOperations.HasWindowFocus(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Handle))
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.BringToFront();
                }
                else
                {
                    drToolStripMenuItemClassDeviceRemoverCommandShell.Checked = false;
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Hide();
                }
            }
            else
            {
                // Only FullSystemQueryAndModificationAccess is asked for, with
                // "DeviceRemoverCommandShell" as the operation name.
                DRDataStructures.PrivilegedCommandType privCommandType = DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess;

                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(privCommandType, new String[] { "DeviceRemoverCommandShell" })
                        == DialogResult.Cancel)
                {
                    return;
                }

                drToolStripMenuItemClassDeviceRemoverCommandShell.Checked = true;

                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Show();
            }
        }

        /// <summary>
        /// Calls the toggle handler, so if the shell is already visible and focused this call hides
        /// it instead of showing it.
        /// </summary>
        public void ShowDeviceRemoverCommandShell()
        {
            drToolStripMenuItemClassDeviceRemoverCommandShell_Click(null, null);
        }

        /// <summary>
        /// Every call builds a new export form and shows it modally, so this method returns only
        /// after that dialog closes.
        /// </summary>
        public void ShowRegistryExportInterface()
        {
            DRDataStructures.PrivilegedCommandType privCommandType = DRDataStructures.PrivilegedCommandType.RegistryDataModification |
               DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.FileSystemObjectAccessRequest;

            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(privCommandType, new String[] { "BinaryRegistryDataExport" })
                == DialogResult.Cancel)
            {
                return;
            }

            // The form gets this form as its constructor argument, and ShowDialog is also given
            // this form as owner.
            DRExportSystemRegistryHivesForm DRESRHForm = new DRExportSystemRegistryHivesForm(this);

            DRESRHForm.ShowDialog(this);
        }

        private void exportSystemRegistryHivesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            ShowRegistryExportInterface();
        }

        /// <summary>
        /// Uses Close rather than Hide, and only when the shell is visible. A hidden shell is left
        /// untouched.
        /// </summary>
        public void HideDeviceRemoverCommandShell()
        {
            if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Visible)
            {
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.Close();
            }
        }

        /// <summary>
        /// Each folder command passes one configured path from
        /// DRStaticData.DeviceRemoverConfiguration to OpenDeviceRemoverFolder.
        /// </summary>
        private void openDeviceRemoverToolsFolderdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder);
        }

        private void openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder);
        }

        /// <summary>
        /// The copy, and any error it reports, are handled by the helper's own UI. Nothing from
        /// eError is shown here.
        /// </summary>
        private void copyLockedFileSystemObjectdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            Exception eError = null;

            DRStaticMethods.FileSystemOperations.CopyLockedFileSystemObjectWithUI(this, true, ref eError);
        }

        /// <summary>
        /// Fills the module grids only when exactly one driver row is selected. Any other count
        /// clears all three grids.
        /// </summary>
        private void drListViewExClassInMemoryLoadedDrivers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (drListViewExClassInMemoryLoadedDrivers.SelectedItems.Count == 1)
                {
                    ListViewItem LVI = drListViewExClassInMemoryLoadedDrivers.SelectedItems[0];

                    // The row's Tag is expected to hold the module path. If it is not a string,
                    // only the item grid is updated and the two file grids keep what they showed
                    // before.
                    String strModulePath = LVI.Tag as String;

                    drListViewItemPropertyGridClassLoadedDriverModule.SelectedListViewItem = LVI;

                    if (strModulePath != null)
                    {
                        // A path that no longer exists on disk clears both file grids rather than
                        // leaving stale data from the previous selection.
                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(strModulePath) == true)
                        {
                            // FileInfo and FileVersionInfo are loaded in separate try blocks, so a
                            // failure in one clears only its own grid. For example, a missing
                            // version resource still leaves the file grid filled.
                            try
                            {
                                drPropertyGridClassModuleFileProperty.SelectedObject = new FileInfo(strModulePath);
                            }
                            catch
                            {
                                drPropertyGridClassModuleFileProperty.SelectedObject = null;
                            }

                            try
                            {
                                drPropertyGridClassModuleVersionProperty.SelectedObject = FileVersionInfo.GetVersionInfo(strModulePath);
                            }
                            catch
                            {
                                drPropertyGridClassModuleVersionProperty.SelectedObject = null;
                            }
                        }
                        else
                        {
                            drPropertyGridClassModuleFileProperty.SelectedObject = null;

                            drPropertyGridClassModuleVersionProperty.SelectedObject = null;
                        }
                    }
                }
                else
                {
                    drPropertyGridClassModuleFileProperty.SelectedObject = null;

                    drPropertyGridClassModuleVersionProperty.SelectedObject = null;

                    drListViewItemPropertyGridClassLoadedDriverModule.SelectedListViewItem = null;
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder);
        }

        private void tray_drToolStripMenuItemClassShowDRShell_Click(object sender, EventArgs e)
        {
            drToolStripMenuItemClassDeviceRemoverCommandShell_Click(null, null);
        }

        /// <summary>
        /// Toggles the remote system devices window with the same cycle as the other tool windows,
        /// but shows it without a privilege prompt.
        /// </summary>
        private void remoteSystemDevicesInformationdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            if (DRRemoteSystemDevicesInformationForm == null)
            {
                DRRemoteSystemDevicesInformationForm = new DRRemoteSystemDevicesForm(this);
            }

            if (DRRemoteSystemDevicesInformationForm.Visible)
            {
                if (DRRemoteSystemDevicesInformationForm.WindowState == FormWindowState.Minimized)
                {
                    DRWin32API.User32API.ShowWindowAsync(DRRemoteSystemDevicesInformationForm.Handle, DRWin32API.ShowWindowConstants.Restore);
                }
                else if (!DRStaticMethods.ControlOperations.HasWindowFocus(DRRemoteSystemDevicesInformationForm.Handle))
                {
                    DRRemoteSystemDevicesInformationForm.BringToFront();
                }
                else
                {
                    remoteSystemDevicesInformationdrToolStripMenuItemClass.Checked = false;
                    DRRemoteSystemDevicesInformationForm.Hide();
                }
            }
            else
            {
                remoteSystemDevicesInformationdrToolStripMenuItemClass.Checked = true;
                DRRemoteSystemDevicesInformationForm.Show();
            }
        }

        /// <summary>
        /// Decides whether the application may close. Each registered shutdown lock is listed in a
        /// warning, and CriticalOperationStillRunning is returned. With no locks, NoShutdownReason
        /// is returned and no dialog appears.
        /// </summary>
        public
            DRDataStructures.ApplicationShutdownLockReason RequestApplicationShutdown()
        {
            DRDataStructures.ApplicationShutdownLockReason shutReason =
                DRDataStructures.ApplicationShutdownLockReason.NoShutdownReason;

            try
            {
                StringBuilder strbReasonShutdownCancelLocks = new StringBuilder();

                if (DRStaticData.DeviceRemoverEnvironment.ShutdownCancelReasonLocks.Count > 0)
                {
                    foreach (DRDataStructures.ApplicationShutdownLock shutdownLock in
                              DRStaticData.DeviceRemoverEnvironment.ShutdownCancelReasonLocks)
                    {
                        // Each lock adds an entry with its operation type and its description. Two
                        // locks therefore produce two such entries, separated by blank lines, in
                        // the one warning.
                        strbReasonShutdownCancelLocks.AppendLine(
                           "Operation Type: " +
                           shutdownLock.ShutdownLockReason + "\r\nOperationDescription: " +
                           shutdownLock.LockOperationDescription + "\r\n");

                        // Messages are pumped between entries, so the UI keeps responding while
                        // the list is built.
                        Application.DoEvents();
                    }

                    // ServiceNotification makes the box appear on the active desktop even when no
                    // user is logged on, as documented for that MessageBox option.
                    DRMessageBoxClass.Show("Application shutdown request denied. Reason(s):\n\n" +
                                           strbReasonShutdownCancelLocks.ToString(), this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                                           MessageBoxOptions.ServiceNotification);

                    shutReason = DRDataStructures.ApplicationShutdownLockReason.CriticalOperationStillRunning;
                }
            }
            catch
            {
                // An exception while reading the locks returns NoShutdownReason, so shutdown is
                // then allowed.
                shutReason = DRDataStructures.ApplicationShutdownLockReason.NoShutdownReason;
            }

            return shutReason;
        }

        /// <summary>
        /// The menu check is flipped first, and word wrap is then set to the opposite of the new
        /// state. For example, unchecked becomes checked, which turns WordWrap off.
        /// </summary>
        private void drToolStripMenuItemClassNoWordWrap_Click(object sender, EventArgs e)
        {
            drToolStripMenuItemClassNoWordWrap.Checked = !drToolStripMenuItemClassNoWordWrap.Checked;

            drRichTextBoxExDRMessages.WordWrap = !drToolStripMenuItemClassNoWordWrap.Checked;
        }

        /// <summary>
        /// Opens the system's Safely Remove Hardware dialog with this window as owner, then sets
        /// the form icon again from the DRMainIcon resource once the dialog call returns.
        /// </summary>
        private void safelyRemoveHardwaredrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            DRStaticMethods.DeviceOperations.ShowSafelyRemoveHardwareDialog(this.Handle);

            this.Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(DeviceRemover.Properties.Resources.DRMainIcon);
        }

        /// <summary>
        /// Reuses the handler above, so both menu entries run the same dialog and icon reset.
        /// </summary>
        private void drToolStripMenuItemClassSafelyRemoveDevice_Click(object sender, EventArgs e)
        {
            safelyRemoveHardwaredrToolStripMenuItemClass_Click(null, null);
        }

        /// <summary>
        /// Rebuilds the extra tools menu entries.
        /// </summary>
        private void drToolStripMenuItemClassReloadApplicationExtraTools_Click(object sender, EventArgs e)
        {
            BuildApplicationExtraToolsMenuItems();
        }

        /// <summary>
        /// Toggles the extra tools editor with the shared cycle. The editor is created once on
        /// first use and reused afterwards.
        /// </summary>
        private void drToolStripMenuItemClassEditApplicationExtraTools_Click(object sender, EventArgs e)
        {
            if (DRAppToolsEdtorForm == null)
            {
                DRAppToolsEdtorForm = new DRApplicationExtraToolsEditorForm(this);
            }

            if (DRAppToolsEdtorForm.Visible)
            {
                if (DRAppToolsEdtorForm.WindowState == FormWindowState.Minimized)
                {
                    DRWin32API.User32API.ShowWindowAsync(DRAppToolsEdtorForm.Handle, DRWin32API.ShowWindowConstants.Restore);
                }
                else if (!DRStaticMethods.ControlOperations.HasWindowFocus(DRAppToolsEdtorForm.Handle))
                {
                    DRAppToolsEdtorForm.BringToFront();
                }
                else
                {
                    drToolStripMenuItemClassEditApplicationExtraTools.Checked = false;
                    DRAppToolsEdtorForm.Hide();
                }
            }
            else
            {
                // These flags cover changes to the program's own files, UI and environment. Unlike
                // the other prompts, no operation names are passed here.
                DRDataStructures.PrivilegedCommandType privCommandType = DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification |
                 DRDataStructures.PrivilegedCommandType.DeviceRemoverUIModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverEnvironmentModification;

                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(privCommandType, null)
                        == DialogResult.Cancel)
                {
                    return;
                }

                drToolStripMenuItemClassEditApplicationExtraTools.Checked = true;

                DRAppToolsEdtorForm.Show();
            }
        }

        /// <summary>
        /// Opens the donate link from the resources, non-elevated if possible, and shows any thrown
        /// exception in the standard error dialog.
        /// </summary>
        private void drToolStripMenuItemClassDonate_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ShellProcessOperations.OpenInternetLink_NonElevatedIfPossible_ThrowsException(DeviceRemover.Properties.Resources.DRDonateLink);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// The startup and shutdown executable folders are opened the same way as the other program
        /// folders.
        /// </summary>
        private void drToolStripMenuItemClassOpenStartupExecFolder_Click(object sender, EventArgs e)
        {
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverConfiguration.ApplicationStartupExecutablesFolder);
        }

        private void drToolStripMenuItemClassOpenShutdownExecFolder_Click(object sender, EventArgs e)
        {
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverConfiguration.ApplicationShutdownExecutablesFolder);
        }

        /// <summary>
        /// Marks a loaded driver for deletion at the next boot. The target name comes from the Tag
        /// of the loaded-drivers context menu, not from the selected row.
        /// </summary>
        private void drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion_Click(object sender, EventArgs e)
        {
            try
            {
                // Indexing the selection throws when no row is selected, and the catch below then
                // shows the standard error dialog.
                ListViewItem selectedLVI = drListViewExClassInMemoryLoadedDrivers.SelectedItems[0];

                String strTargetDriverName = drContextMenuStripClassInMemoryLoadedDrivers.Tag as String;

                DRStaticMethods.FileSystemOperations.MarkFileDeleteOnSystemBootWithFileDetails(this, strTargetDriverName);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Marks a service binary for deletion at boot. The service name is read from the Tag of
        /// the backup menu item, and the path is then looked up in the services list.
        /// </summary>
        private void drToolStripMenuItemClassMarkServiceExecutableForDeletion_Click(object sender, EventArgs e)
        {
            try
            {
                String strTargetServiceName = backupBinaryFileForServicedrToolStripMenuItemClass.Tag as String;

                // The row is found by its text, and its path comes from the subitem named
                // "ServiceFixedBinaryPath". A missing row or subitem throws and ends in the error
                // dialog.
                ListViewItem sourceLVI = DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, strTargetServiceName);

                String strServicePath = sourceLVI.SubItems["ServiceFixedBinaryPath"].Text;

                DRStaticMethods.FileSystemOperations.MarkFileDeleteOnSystemBootWithFileDetails(this, strServicePath);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// The order matters: designer components first, then owned tool windows, then the form and
        /// its controls, and last the shared static graphics objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The tool windows it owns are disposed with it, on its thread: for a form nothing disposes, Mono's
            // Form.Dispose on the finalizer's thread unhooks it from its owner and lays the owner out there, and
            // text layout under Mono's libgdiplus is not thread safe.
            if (disposing)
            {
                foreach (Form ownedForm in OwnedForms)
                    ownedForm.Dispose();
            }

            base.Dispose(disposing);

            // Destroy all get/pens/fonts and other kind of object after this window and its controls,
            // some of which hold them (the status bar's device status).
            if (disposing)
            {
                // Exceptions from disposing the shared objects are swallowed so that disposal,
                // which the base class has already finished, ends without an error.
                try
                {
                    DRStaticData.GraphicsObjects.FontGenericBoldFont.Dispose();
                    DRStaticData.GraphicsObjects.FontGenericRegularFont.Dispose();
                    DRStaticData.GraphicsObjects.RegistryObjectIcon.Dispose();
                }
                catch
                { }
            }
        }
    }
}
