/*
 * Gives the main form's menu items, buttons and key presses their actions: launching system
 * consoles and bundled tools, opening folders, showing registry details, printing, toggling helper
 * windows and creating restore points. Most handlers follow one pattern: ask for
 * privileged-operation confirmation where needed, stop on Cancel, then call into the shared static
 * helpers, and send any exception to the standard error dialog owned by this form. Bundled tools
 * are extracted on demand into the configured tools folder before they are started, and extraction
 * failures are only written to debug output, so the launch still runs and surfaces its own error.
 * Several handlers only forward to another item through PerformClick, so confirmation and launch
 * logic stay in one handler.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Forms;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        #region Form Events

        /// <summary>
        /// Return runs the trimmed command line; Shift+Ctrl+Space inserts a file path picked in a
        /// dialog. Every other key falls through untouched, so normal typing is unaffected.
        /// </summary>
        private void textBoxCommand_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Trimming means a command made only of spaces reaches ExecuteCommand as an empty
                // string.
                ExecuteCommand(textBoxCommand.Text.Trim());
                textBoxCommand.Focus();
                // Suppressing the key press keeps the Return keystroke out of the text box after
                // the command has run.
                e.SuppressKeyPress = true;
            }
            else
            {
                if ((e.Shift && e.Control && e.KeyCode == Keys.Space))
                {
                    try
                    {
                        using (OpenFileDialog dialog = new OpenFileDialog())
                        {
                            dialog.Filter = "All files|*";
                            dialog.FilterIndex = 0;
                            dialog.Multiselect = false;
                            dialog.SupportMultiDottedExtensions = true;
                            dialog.ValidateNames = false;
                            // Any result other than Cancel is treated as a pick, so the chosen
                            // file name is used.
                            if (!(dialog.ShowDialog(this) == DialogResult.Cancel))
                            {
                                // The path is appended, not substituted, so it lands after
                                // whatever command text is already typed. A path containing spaces
                                // is passed through the quoting helper so it stays one argument.
                                textBoxCommand.Text += DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(dialog.FileName);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
                    }
                    // Set outside the try, so the shortcut never reaches the text box even when
                    // the dialog fails.
                    e.SuppressKeyPress = true;
                }
            }
        }

        private void deviceRemoverLicensedrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            DRAboutBoxForm frm = new DRAboutBoxForm(this);
            // Index 1 makes the about box open on its second tab rather than its first.
            frm.SelectedTabIndex = 1;
            frm.ShowDialog();
        }

        private void createServiceOrDriverdrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            // Creating a service touches the registry, the OS environment and driver/service
            // state, so all three flags are combined into one confirmation; Cancel leaves before
            // the form is built.
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, null) == DialogResult.Cancel)
            {
                return;
            }
            DRCreateServiceOrDriverForm frm = new DRCreateServiceOrDriverForm(this);
            frm.ShowDialog(this);
            // The list is only rebuilt when the creation form reports success, so a cancelled or
            // failed attempt leaves the current list as it is.
            if ((frm.ServiceOperationSuccess == true))
            {
                RebuildDriversAndServicesList();
            }
        }

        private void openServicesManagementMMCSnapIndrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The console is started from the system directory joined with the platform
                // separator, so the full path does not rely on the search path.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Services Management Console", (DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "services.msc"), string.Empty);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void servicesManagementConsoledrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            try
            {
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Services Management Console", (DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "services.msc"), string.Empty);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void drListViewExClassDriversAndServices_DoubleClick(object sender, System.EventArgs e)
        {
            // Opens the property view for the service; the null argument leaves the choice of
            // target to the helper.
            DRStaticMethods.ServiceOperations.ShowServiceDeviceProperties(null);
        }

        private void deviceRemoverHomepagedrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            try
            {
                DRStaticMethods.ShellProcessOperations.OpenInternetLink_NonElevatedIfPossible_ThrowsException("http://devtools.example");
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void verinfoVersionInformationApplicationdrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The prompt covers both writing tool files and changing the process, because the
                // handler may extract files before launching.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null) == DialogResult.Cancel)
                {
                    return;
                }
                try
                {
                    // The executable and its batch wrapper are both extracted only when missing;
                    // the batch call also gets the tools folder.
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("verinfo.exe", Properties.Resources.verinfo_exe_gz, false, string.Empty);
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("verinfo.bat", Properties.Resources.verinfo_bat_gz, true, DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder);
                }
                catch (Exception ex)
                {
                    // Extraction errors are logged and swallowed, so a failure here does not stop
                    // the launch below; if the files are really absent, the launch throws and the
                    // outer catch reports it.
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                }
                // cmd.exe /K keeps the console window open after the batch file finishes so its
                // output stays readable. The form's icon is handed to the launcher.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("verinfo - Version Information Application", "cmd.exe", " /K " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "verinfo.bat")), Icon);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void drButtonClassCreateServiceEntry_Click(object sender, System.EventArgs e)
        {
            // The button reuses the menu item through PerformClick, so it gets the same privilege
            // prompt and list refresh.
            createServiceOrDriverdrToolStripMenuItemClass.PerformClick();
        }

        private void drListViewExClassDriversAndServices_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Both counts are checked so Delete on an empty list or with nothing selected does
                // nothing.
                if ((drListViewExClassDriversAndServices.Items.Count > 0) && (drListViewExClassDriversAndServices.SelectedItems.Count > 0))
                {
                    // The first selected item's text is stored in the delete item's Tag before the
                    // shared command handler is called with that item as sender, which is how the
                    // target name travels with it.
                    deleteToolStripMenuItem.Tag = drListViewExClassDriversAndServices.SelectedItems[0].Text;
                    ServiceCommand_Click(deleteToolStripMenuItem, new EventArgs());
                }
            }
        }

        private void systemRestorePointToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // On Windows XP rstrui.exe sits in the restore subfolder of the system directory;
                // later versions keep it directly in the system directory.
                if (DRStaticData.WindowsEnvironment.IsWindowsXP == true)
                {
                    DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("System Restore", (DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "restore\\rstrui.exe"), string.Empty);
                }
                else
                {
                    DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("System Restore", (DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "rstrui.exe"), string.Empty);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void windowsBackupApplicationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Vista and later start sdclt.exe; older systems fall back to ntbackup.exe.
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper == true)
                {
                    DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Backup Application", (DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "sdclt.exe"), string.Empty);
                }
                else
                {
                    DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Backup Application", (DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "ntbackup.exe"), string.Empty);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void deviceRemoverCleanupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only process modification is confirmed here; the cleanup itself runs inside the
                // helper.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null) == DialogResult.Cancel)
                {
                    return;
                }
                DRStaticMethods.DeviceRemoverOperations.RunDeviceRemoverCleanupUtility_ThrowsException();
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }


        private void drToolStripMenuItemClassDeviceRemoverStartupHelper_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null) == DialogResult.Cancel)
                {
                    return;
                }
                try
                {
                    // Same extract-on-missing step as the verinfo tools; a failure is only logged.
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverStartupHelper.exe", Properties.Resources.DeviceRemoverStartupHelper_exe_gz, false, string.Empty);
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                }
                // The helper gets this process's own executable path as /DEVICEREMOVERBIN=, quoted
                // when it contains spaces so the value survives as a single argument.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("DeviceRemoverStartupHelper.exe", Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "DeviceRemoverStartupHelper.exe"), "/DEVICEREMOVERBIN=" + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.DeviceRemoverProcess.ExecutableFullPath));
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }


        private void drToolStripMenuItemClassStartNewDRWithStartupHelper_Click(object sender, EventArgs e)
        {
            // Forwards to the startup helper item so both entries share one prompt and launch
            // path.
            drToolStripMenuItemClassDeviceRemoverStartupHelper.PerformClick();
        }

        /// <summary>
        /// Builds a registry detail window whose keys depend on the kind of node selected: computer
        /// root, device class or single device.
        /// </summary>
        private void deviceRegistryDataDetailsdrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            try
            {
                DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject obj = GetSelectedDevice();
                DRDeviceHardwareObjectRegistryInformationForm frm = new DRDeviceHardwareObjectRegistryInformationForm(this, obj);
                string RegPathSelect = string.Empty;
                // Root node: the two Windows NT CurrentVersion keys under HKLM are shown, opened
                // read-only.
                if (obj.IsRootNode == true)
                {
                    frm.RegistryKeyType = DRDeviceHardwareObjectRegistryInformationForm.RegistryObjectKeyType.Computer;
                    frm.AddRegistryKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", false));
                    frm.AddRegistryKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Windows", false));
                }
                else if (obj.IsClassNode == true)
                {
                    frm.RegistryKeyType = DRDeviceHardwareObjectRegistryInformationForm.RegistryObjectKeyType.Class;
                    // Guid.ToString() gives no braces, so they are added by hand; for a class GUID
                    // such as aaaaaaaa-bbbb-... the key opened is
                    // SYSTEM\CurrentControlSet\Control\Class\{aaaaaaaa-bbbb-...}.
                    RegPathSelect = "SYSTEM\\CurrentControlSet\\Control\\Class\\{" + obj.DeviceClassGuid.ToString() + "}";
                    frm.AddRegistryKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegPathSelect, false));
                }
                else if (obj.IsDeviceNode == true)
                {
                    frm.RegistryKeyType = DRDeviceHardwareObjectRegistryInformationForm.RegistryObjectKeyType.Device;
                    // The hardware key is the PnP manager hive path joined with the device
                    // instance id; it is opened read-only and also used as the explorer's root.
                    Microsoft.Win32.RegistryKey DevicePnpMgrRegistryKeyRoot = Microsoft.Win32.Registry.LocalMachine.OpenSubKey((DRStaticData.HardwareAndDevicesInformation.DevicesPnpManagerRegistryKeyHivePath + Path.DirectorySeparatorChar + obj.DeviceInstanceId), false);
                    DRRegistryKeyExplorerClass DRRegKey = new DeviceRemover.Classes.DRRegistryKeyExplorerClass();
                    DRRegKey.RegistryKeyRoot = DevicePnpMgrRegistryKeyRoot;
                    // The device's software key path is stored with its hive prefix; it is
                    // stripped because it is reopened under LocalMachine, which needs a path
                    // relative to that hive.
                    RegPathSelect = DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(obj.DeviceSoftwareRegistryKey);
                    frm.AddRegistryKey(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegPathSelect, false));
                    // The hardware key gets its own tab, labelled and shown with the device class
                    // icon, next to the software key added above.
                    frm.AddTabPage(DevicePnpMgrRegistryKeyRoot, DRRegKey, obj.DeviceClassIcon, "Device Hardware Key");
                }
                // Show, not ShowDialog, so the details window stays open while the main form
                // remains usable.
                frm.Show();
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void deleteAllApplicationToolsdrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null) == DialogResult.Cancel)
                {
                    return;
                }
                // The default button is No (Button2), so an accidental Enter does not wipe the
                // tools folder.
                if (DRMessageBoxClass.Show(("Do you really want to delete all Device Remover Application Tools in the Device Remover Tools Directory? All Files in that directory will be permanently deleted. Directory:\n\n" + DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder + "\n\nAre you sure?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    DRStaticMethods.DeviceRemoverOperations.DeleteDeviceRemoverExtractedTools_ThrowsException();
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void verinfodbgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null) == DialogResult.Cancel)
                {
                    return;
                }
                try
                {
                    // Same extract-then-launch sequence as the verinfo handler, using the
                    // debug-output monitor's own executable and batch file.
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("verinfodbg.exe", Properties.Resources.verinfodbg_exe_gz, false, string.Empty);
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("verinfodbg.bat", Properties.Resources.verinfodbg_bat_gz, true, DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder);
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                }
                // As with verinfo, /K keeps the console open so the monitor keeps running in it.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("verinfodbg - Debug Output Monitor", "cmd.exe", " /K " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "verinfodbg.bat")), Icon);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void drToolStripMenuItemClassServiceDriverListViewMode_Click(object sender, System.EventArgs e)
        {
            drTabControlDRDevicesListAndTree.SelectedTab = tabPageDriversAndServices;
        }

        private void drToolStripMenuItemClassCopySelected_Click(object sender, System.EventArgs e)
        {
            // Copies only the highlighted part of the description; the handler below copies the
            // whole text.
            DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassServiceDriverDescription.SelectedText, TextDataFormat.Text);
        }

        private void drToolStripMenuItemClassCopyAll_Click(object sender, System.EventArgs e)
        {
            DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassServiceDriverDescription.Text, TextDataFormat.Text);
        }

        /// <summary>
        /// Acts as a toggle with three states for an already visible window: restore it if
        /// minimized, bring it forward if it lacks focus, otherwise hide it. Only a hidden window
        /// goes through the privilege prompt before it is shown.
        /// </summary>
        private void showWMIWQLIterfacedrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            if (DRWMIWQLQueryInterfaceForm.Visible)
            {
                if (DRWMIWQLQueryInterfaceForm.WindowState == FormWindowState.Minimized)
                {
                    // ShowWindowAsync with Restore un-minimizes the window without waiting for it
                    // to process the request.
                    DeviceRemover.Globals.DRWin32API.User32API.ShowWindowAsync(DRWMIWQLQueryInterfaceForm.Handle, DeviceRemover.Globals
						.DRWin32API.ShowWindowConstants.Restore);
                    return;
                }
                else if ((!DRStaticMethods.ControlOperations.HasWindowFocus(DRWMIWQLQueryInterfaceForm.Handle)))
                {
                    DRWMIWQLQueryInterfaceForm.BringToFront();
                    return;
                }
                else
                {
                    // The menu check mark is cleared together with hiding so it keeps matching the
                    // window's visibility.
                    showWMIWQLIterfacedrToolStripMenuItemClass.Checked = false;
                    DRWMIWQLQueryInterfaceForm.Hide();
                    return;
                }
            }
            // The prompt passes a named key alongside the full-access flag, unlike most prompts
            // here, which pass null.
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess, "SystemWMIInterfaceFullAccess") == DialogResult.Cancel)
            {
                return;
            }
            // Checked is set only after the prompt succeeds, so a cancelled prompt leaves the item
            // unchecked.
            showWMIWQLIterfacedrToolStripMenuItemClass.Checked = true;
            DRWMIWQLQueryInterfaceForm.Show();
        }

        private void microsoftManagementConsoledrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            try
            {
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Microsoft Management Console", "mmc.exe", string.Empty);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }
        #endregion

        private void drToolStripMenuItemClassPrintDriverOrServiceInformation_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strDataStringR = string.Empty;
                string strListViewItemString = string.Empty;
                // The service name comes from the clicked item's Tag; a sender that is not a
                // ToolStripMenuItem makes the cast null, and the resulting exception ends in the
                // catch below.
                strDataStringR = (sender as ToolStripMenuItem).Tag as string;
                // The list item whose text matches the name is looked up and its properties read
                // as text; that text is what gets printed.
                strListViewItemString = DRStaticMethods.ListViewOperations.GetListViewItemProperties(DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, strDataStringR), 0);
                // The same caption, built from the service name and machine name, is used both as
                // document title and as page header.
                DRStaticMethods.PrintingOperations.PrintStringWithPhysicalPrinter("Service Details for Service named " + strDataStringR + " on " + DRStaticData.WindowsEnvironment.MachineName, strListViewItemString, "Service Details for Service named " + strDataStringR + " on " + DRStaticData.WindowsEnvironment.MachineName, true);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// The selected device is printed with the property grid of the active tab; on any other
        /// tab nothing is printed.
        /// </summary>
        private void drToolStripMenuItemClassPrintSelectedDeviceInformation_Click(object sender, System.EventArgs e)
        {
            DRDataStructures.DeviceInstanceObject objDevice = GetSelectedDevice();
            if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
            {
                DRStaticMethods.PrintingOperations.PrintSelectedDeviceWithPhysicalPrinter(drPropertyGridClassSystemDevicesPropertyTree.PropertyListViewObject, objDevice);
            }
            else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
            {
                DRStaticMethods.PrintingOperations.PrintSelectedDeviceWithPhysicalPrinter(drPropertyGridClassSystemDevicesListPropertiesList.PropertyListViewObject, objDevice);
            }
        }

        /// <summary>
        /// Shared by the folder menu items: confirms file-system and environment access, then opens
        /// the folder in Explorer, non-elevated where the helper can manage it.
        /// </summary>
        private void OpenDeviceRemoverFolder(string folderPath)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverEnvironmentModification | DRDataStructures.PrivilegedCommandType.FileSystemObjectAccessRequest, null) == DialogResult.Cancel)
                {
                    return;
                }
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(folderPath);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void openDRConfigFileFolderdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            OpenDeviceRemoverFolder(DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationFolder);
        }

        private void tray_windowsTaskManagerdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            windowsTaskManagerToolStripMenuItem.PerformClick();
        }

        private void tray_windowsCommandPromptdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            windowsCommandPromptdrToolStripMenuItemClass.PerformClick();
        }

        private void tray_windowsRunDialogdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            windowsRunDialogdrToolStripMenuItemClass.PerformClick();
        }

        /// <summary>
        /// Same toggle scheme as the WMI window, without the minimized case: bring forward if
        /// unfocused, hide if focused, prompt and show if hidden.
        /// </summary>
        private void drToolStripMenuItemClassUserInterfaceDetails_Click(object sender, System.EventArgs e)
        {
            if (DRUserInterfaceInformation.Visible == true)
            {
                if ((!DRStaticMethods.ControlOperations.HasWindowFocus(DRUserInterfaceInformation.Handle)))
                {
                    DRUserInterfaceInformation.BringToFront();
                    return;
                }
                else
                {
                    drToolStripMenuItemClassUserInterfaceDetails.Checked = false;
                    DRUserInterfaceInformation.Hide();
                    return;
                }
            }
            // This prompt uses an overload with an extra true argument in addition to the combined
            // process and UI flags.
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverUIModification, true, null) == DialogResult.Cancel)
            {
                return;
            }
            drToolStripMenuItemClassUserInterfaceDetails.Checked = true;
            DRUserInterfaceInformation.Show();
        }

        private void drToolStripMenuItemClassShowApplicationFileProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the shell properties dialog for the running executable itself.
                DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, DRStaticData.DeviceRemoverProcess.ExecutableFullPath);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void drToolStripMenuItemClassOpenWindowsDriversFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // The drivers and INF folder items use the same three flags, since both open
                // operating-system folders.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.FileSystemObjectAccessRequest, null) == DialogResult.Cancel)
                {
                    return;
                }
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(DRStaticData.WindowsEnvironment.WindowsDriversDirectory);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void drToolStripMenuItemClassOpenWindowsINFFilesFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.FileSystemObjectAccessRequest, null) == DialogResult.Cancel)
                {
                    return;
                }
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(DRStaticData.WindowsEnvironment.WindowsInfDirectory);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void CreateSystemRestorePointdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null) == DialogResult.Cancel)
                {
                    return;
                }
                // Availability is checked before asking for a name, so the user is not prompted
                // for a name that cannot be used.
                if (!DRStaticMethods.WindowsInformation.IsSystemRestoreEnabledAndAvailable())
                {
                    DRMessageBoxClass.Show("System Restore is not available on your System. Please make sure it is enabled and running!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The suggested name is the assembly name and version followed by the current
                // local date and time; the answer is trimmed.
                string restorePointName = DRStaticMethods.ControlOperations.DRInputBox("Please enter a System Restore Point Name here:", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Create System Restore Point ...", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " " + System.DateTime.Now.ToString()).Trim();
                // An empty answer, after trimming, ends the handler without creating anything.
                if (restorePointName.Length == 0)
                {
                    return;
                }
                if (restorePointName.Trim().Length > 256)
                {
                    restorePointName = restorePointName.Substring(0, 255);
                }
                // The default button is No, because the confirmation states that creation cannot
                // be cancelled once started.
                if (DRMessageBoxClass.Show("Do you really want to create the System Restore Point named:\n\"" + restorePointName + "\"\non your System? The System Restore Point Creation cant be canceled once it has been started!", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                // Creation is handed to InitiateSystemRestorePointCreation with this form as
                // owner.
                InitiateSystemRestorePointCreation(restorePointName, this, null, true);
            }
            catch (Exception ex)
            {
                // If the progress window field was already created when the failure happened, it
                // is force-closed before the error is shown, so it does not stay open.
                if (drdrwfCreateSystemRestorePoint != null)
                {
                    drdrwfCreateSystemRestorePoint.Close(true);
                }
                // The error dialog is owned by the main form taken from the global form registry
                // rather than by this.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }
    }
}
