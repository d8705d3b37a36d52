/*
 * Handles the main form's events that move the selection between views, toggle tool windows, and
 * act on the process, module and handle lists. Selection requests coming from registry key views
 * are turned into a tab switch plus a matching tree node or list item, searched from the device
 * tree's first root node or in the related list. The tool window menu items share a show, restore,
 * focus, hide cycle, and several of them ask for a privilege confirmation only at the moment the
 * window would be shown. Most handlers run inside a try block: failures either vanish in an empty
 * catch or go to the shared standard error dialog.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;

using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

using DRStaticMethods = DeviceRemover.Globals.DRStaticMethods;
using DRStaticData    = DeviceRemover.Globals.DRStaticData;

using Microsoft.Win32;
using Microsoft.VisualBasic;

#endregion

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {

        /// <summary>
        /// Turns a selected device class key into a selection in the device tree. An invalid GUID
        /// string, an empty tree or any failed lookup ends the method silently through the empty
        /// catch, leaving the tree and tab as they were. The tab changes only after a matching
        /// class node is found, so a class with no node leaves the user on the current tab.
        /// </summary>
        private void DRPnPServicesManagerHardwareKeys_DeviceClassRegistryKeySelected(string className, string classGuidString, RegistryKey selectedRegistryKey)
        {
            try {
                Guid deviceClassGuid = new Guid(classGuidString);

                // The search starts at Nodes[0], so only classes under the tree's first root node
                // can be found.
                TreeNode thisDeviceTreeViewNode = DeviceRemover.Globals.DRStaticMethods.TreeViewOperations.FindDeviceClassTreeNodeByClassGuid(drTreeViewDRAvailableDevicesTree.Nodes[0], deviceClassGuid);
                if (thisDeviceTreeViewNode != null) {
                    this.drTreeViewDRAvailableDevicesTree.SelectedNode = thisDeviceTreeViewNode;
                    thisDeviceTreeViewNode.EnsureVisible();

                    if (drTabControlDRDevicesListAndTree.SelectedTab != tabPageDevicesTree) {
                        drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Switches to the drivers and services tab, then selects the service whose name matches
        /// the given one. Any exception is swallowed, so a failed search shows the tab with its
        /// selection unchanged.
        /// </summary>
        private void DRPnPServicesManagerHardwareKeys_ServiceRegistryKeySelected(string serviceName, string serviceKeyString, RegistryKey selectedRegistryKey)
        {
            try {
                if (drTabControlDRDevicesListAndTree.SelectedTab != tabPageDriversAndServices) {
                    drTabControlDRDevicesListAndTree.SelectedTab = tabPageDriversAndServices;
                }

                // Only the first column is matched, as a whole and not case-sensitive. The tab is
                // switched before the search, so it changes even when no service matches.
                ListViewItem thisListViewItem = DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, serviceName);

                // With no match the list keeps its previous selection. Setting Selected to true
                // does not clear other selected items when the list allows multiple selection.
                if (thisListViewItem != null) {
                    thisListViewItem.Selected = true;
                    thisListViewItem.EnsureVisible();
                }
            } catch {
            }
        }

        /// <summary>
        /// Chooses one of three paths by the kind of node that was selected, testing root, then
        /// class, then device, so only the first true flag is acted on. A null dioDevice, a failed
        /// lookup or a failed search ends the method silently in the empty catch.
        /// </summary>
        public void DRPnPManagerHardwareKeys_HardwareRegistryKeySelected(string hardwareKeyString, RegistryKey selectedRegistryKey, DeviceInstanceObject dioDevice)
        {
            try {
                // The root node always maps to the tree's first node, and the tree tab is brought
                // forward without any search.
                if (dioDevice.IsRootNode) {
                    this.drTreeViewDRAvailableDevicesTree.SelectedNode = this.drTreeViewDRAvailableDevicesTree.Nodes[0];

                    if (drTabControlDRDevicesListAndTree.SelectedTab != tabPageDevicesTree) {
                        drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
                    }
                } else if (dioDevice.IsClassNode) {

                    // A class node carries no GUID of its own here: its enumerator name is used as
                    // the key into the static table of enumerators to get the class GUID to search
                    // for.
                    Guid deviceClassGuid = DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDeviceEnumerators[dioDevice.DevicePnPEnumeratorName];

                    TreeNode thisDeviceTreeViewNode = DRStaticMethods.TreeViewOperations.FindDeviceClassTreeNodeByClassGuid(drTreeViewDRAvailableDevicesTree.Nodes[0], deviceClassGuid);
                    if (thisDeviceTreeViewNode != null) {
                        this.drTreeViewDRAvailableDevicesTree.SelectedNode = thisDeviceTreeViewNode;
                        thisDeviceTreeViewNode.EnsureVisible();

                        if (drTabControlDRDevicesListAndTree.SelectedTab != tabPageDevicesTree) {
                            drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
                        }
                    }
                } else if (dioDevice.IsDeviceNode) {
                    // For a device node the current tab decides where to look. On the tree tab the
                    // tree is searched and the tab stays, on the list tab the device list is
                    // searched and the tab stays.
                    if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree) {
                        TreeNode thisSelectedNode = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceIdFirstMatchSubstring(drTreeViewDRAvailableDevicesTree.Nodes[0], dioDevice.DeviceInstanceId);
                        if (thisSelectedNode != null) {
                            this.drTreeViewDRAvailableDevicesTree.SelectedNode = thisSelectedNode;
                            thisSelectedNode.EnsureVisible();
                        }
                    } else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList) {
                        ListViewItem thisListViewItem = DRStaticMethods.ListViewOperations.FindListViewItemByDeviceInstanceIdFirstMatchSubstring(drListViewDRAvailableDevicesList, dioDevice.DeviceInstanceId);
                        if (thisListViewItem != null) {
                            thisListViewItem.Selected = true;
                            thisListViewItem.EnsureVisible();
                        }
                    } else {
                        // On any other tab, for example drivers and services, the tree is
                        // searched, and then the tree tab is shown whether or not a node was
                        // found.
                        TreeNode thisSelectedNode = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceIdFirstMatchSubstring(drTreeViewDRAvailableDevicesTree.Nodes[0], dioDevice.DeviceInstanceId);
                        if (thisSelectedNode != null) {
                            this.drTreeViewDRAvailableDevicesTree.SelectedNode = thisSelectedNode;
                            thisSelectedNode.EnsureVisible();
                        }

                        drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
                    }
                }
            } catch {
            }
        }

        private void drToolStripMenuItemClassINIINFFileExplorer_Click(object sender, EventArgs e)
        {
            ToggleMenuFormViewAndMenuItem(this.DRIniInfFileExplorerForm, drToolStripMenuItemClassINIINFFileExplorer);
        }

        /// <summary>
        /// Lets the user pick an executable and start it under credentials the user enters.
        /// Cancelling the dialog does nothing. The helper reports failure by returning false and
        /// filling exceptionError, which is rethrown so that this one catch writes it to debugger
        /// output, the message log and a warning box.
        /// </summary>
        private void runAsDifferentUserdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try {
                Exception exceptionError = null;

                openFileDialogGenericOpenFileDialog.Title      = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select a file for the Driver to Execute ...";
                openFileDialogGenericOpenFileDialog.Filter     = "Exe files (*.exe)|*.exe|All files|*";
                openFileDialogGenericOpenFileDialog.FilterIndex = 0;

                if (openFileDialogGenericOpenFileDialog.ShowDialog(this) != DialogResult.Cancel) {
                    // The empty string is passed as the second argument and the form handle is
                    // passed as the owner for the credential prompt.
                    if (DRStaticMethods.ProcessOperations.ExecuteApplicationPromptForUserCredentials(openFileDialogGenericOpenFileDialog.FileName, string.Empty, this.Handle, ref exceptionError) == false) {
                        throw exceptionError;
                    }
                }
            } catch (Exception exceptObject) {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptObject.ToString() + "\r\n");

                WriteMessageLog("Error: " + exceptObject.Message);
                DRMessageBoxClass.Show("Could not Execute the selected Application. Reason: " + exceptObject.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Creates the bad filter detection window on first use, with this form as owner, and keeps
        /// it for later clicks. A visible but minimized window is restored, a visible window
        /// without focus is brought to the front, and only a visible, focused window is hidden.
        /// Each of the first two cases returns early and leaves the check mark as it is.
        /// </summary>
        private void drToolStripMenuItemClassTryFindBadBrokenFilters_Click(object sender, EventArgs e)
        {
            if (DRBadBrokenFiltersForm == null) {
                DRBadBrokenFiltersForm = new DRDetectBadBrokenFiltersForm(this);
            }

            if (DRBadBrokenFiltersForm.Visible) {
                if (DRBadBrokenFiltersForm.WindowState == FormWindowState.Minimized) {
                    User32API.ShowWindowAsync(DRBadBrokenFiltersForm.Handle, ShowWindowConstants.Restore);

                    return;
                }

                if (DRStaticMethods.ControlOperations.HasWindowFocus(DRBadBrokenFiltersForm.Handle) == false) {
                    DRBadBrokenFiltersForm.BringToFront();

                    return;
                }

                // Hide instead of Close keeps the same instance, with its state, for the next
                // Show.
                drToolStripMenuItemClassTryFindBadBrokenFilters.Checked = false;
                DRBadBrokenFiltersForm.Hide();
            } else {
                // ****************************************
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification | PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment | PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, new string[] {"DeviceFilterModification"}) == DialogResult.Cancel) {
                    // The privilege prompt runs only when the window is about to be shown. Cancel
                    // leaves the window hidden and the item unchecked, but the instance created
                    // above remains.
                    return;
                }

                drToolStripMenuItemClassTryFindBadBrokenFilters.Checked = true;
                DRBadBrokenFiltersForm.Show();
            }
        }

        /// <summary>
        /// Follows the same toggle cycle as the filter window, but has no null check or try block,
        /// so the protection window must already exist before the first click.
        /// </summary>
        private void drToolStripMenuItemClassShowWindowsProtectedResources_Click(object sender, EventArgs e)
        {
            if (DRWindowsResourceProtectionForm.Visible) {
                if (DRWindowsResourceProtectionForm.WindowState == FormWindowState.Minimized) {
                    User32API.ShowWindowAsync(DRWindowsResourceProtectionForm.Handle, ShowWindowConstants.Restore);

                    return;
                }

                if (DRStaticMethods.ControlOperations.HasWindowFocus(DRWindowsResourceProtectionForm.Handle) == false) {
                    DRWindowsResourceProtectionForm.BringToFront();

                    return;
                }

                drToolStripMenuItemClassShowWindowsProtectedResources.Checked = false;
                DRWindowsResourceProtectionForm.Hide();
            } else {
                // The confirmation names registry, system file and operating system access, and
                // passes the same kind of one-item detail array used by the other prompts.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification | PrivilegedCommandType.OperatingSystemFilesModification | PrivilegedCommandType.OperatingSystemEnvironment, new string[] { "WindowsProtecedResourcesAccess" }) == DialogResult.Cancel) {
                    return;
                }

                drToolStripMenuItemClassShowWindowsProtectedResources.Checked = true;
                DRWindowsResourceProtectionForm.Show();
            }
        }

        /// <summary>
        /// The helper gets this form as owner for whatever dialog it shows.
        /// </summary>
        private void drToolStripMenuItemClassCheckSingleFileProtectionState_Click(object sender, EventArgs e)
        {
            DRStaticMethods.FileSystemOperations.CheckFileProtectionStatusByOperatingSystem(this);
        }

        /// <summary>
        /// Same toggle cycle as the other tool windows, with no privilege prompt, since the scratch
        /// pad only shows and hides.
        /// </summary>
        private void drToolStripMenuItemClassScratchPad_Click(object sender, EventArgs e)
        {
            if (DRQuickScratchPadForm.Visible) {
                if (DRQuickScratchPadForm.WindowState == FormWindowState.Minimized) {
                    User32API.ShowWindowAsync(DRQuickScratchPadForm.Handle, ShowWindowConstants.Restore);

                    return;
                }

                if (DRStaticMethods.ControlOperations.HasWindowFocus(DRQuickScratchPadForm.Handle) == false) {
                    DRQuickScratchPadForm.BringToFront();

                    return;
                }

                drToolStripMenuItemClassScratchPad.Checked = false;
                DRQuickScratchPadForm.Hide();
            } else {
                drToolStripMenuItemClassScratchPad.Checked = true;
                DRQuickScratchPadForm.Show();
            }
        }

        /// <summary>
        /// Backs up the first selected module, using the text of its second column as the file
        /// path. With nothing selected, SelectedItems[0] throws, and the standard error dialog
        /// reports it.
        /// </summary>
        private void backupModuleBinaryFiledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try {
                ListViewItem moduleItemSelected = drListViewExClassProcessLoadedModulesList.SelectedItems[0];
                string moduleFileName = moduleItemSelected.SubItems[1].Text;

                DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, moduleFileName, "backed-up");
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        /// <summary>
        /// The power states list is built once, when the window is first created, and not again on
        /// later shows. The privilege prompt guards only the show path, and cancelling leaves the
        /// created window hidden.
        /// </summary>
        private void showDevicePowerStatesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            if (DRCurrentDevicesPowerStatesForm == null) {
                DRCurrentDevicesPowerStatesForm = new DRDevicePowerStatesForm(this);
                DRCurrentDevicesPowerStatesForm.BuildDevicePowerStatesList();
            }

            if (DRCurrentDevicesPowerStatesForm.Visible) {
                if (DRCurrentDevicesPowerStatesForm.WindowState == FormWindowState.Minimized) {
                    User32API.ShowWindowAsync(DRCurrentDevicesPowerStatesForm.Handle, ShowWindowConstants.Restore);

                    return;
                }

                if (DRStaticMethods.ControlOperations.HasWindowFocus(DRCurrentDevicesPowerStatesForm.Handle) == false) {
                    DRCurrentDevicesPowerStatesForm.BringToFront();

                    return;
                }

                showDevicePowerStatesdrToolStripMenuItemClass.Checked = false;
                DRCurrentDevicesPowerStatesForm.Hide();
            } else {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment | PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, new string[] { "DevicePowerStatesModification" }) == DialogResult.Cancel) {
                    return;
                }

                showDevicePowerStatesdrToolStripMenuItemClass.Checked = true;
                DRCurrentDevicesPowerStatesForm.Show();
            }
        }

        /// <summary>
        /// Collects the file names of every module of the process that the context menu was opened
        /// on, then opens a backup file operation window for them. The process item comes from the
        /// menu's Tag. A missing Tag, a non-numeric ProcessId or a process that has exited raises
        /// an exception, which closes the menu and shows the error dialog.
        /// </summary>
        private void backupAllSelectedProcessModulesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try {
                Exception exceptionError = null;

                ListViewItem processItemSelected      = drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
                int          processIdentifier        = Convert.ToInt32(processItemSelected.SubItems["ProcessId"].Text);

                // ***************************************************

                string[]     moduleArrayNamesToBackup = null;
                string       selectedProcessName      = processItemSelected.Text;

                // For process ids 4 and 8 the names come from the loaded kernel drivers list
                // instead of Process.Modules. A null result means failure, and the filled
                // exceptionError is rethrown.
                if ((processIdentifier == 4) || (processIdentifier == 8)) {
                    Dictionary<UIntPtr, string> dictLoadedKernelDriversWithModuleIds = DRStaticMethods.DeviceOperations.GetAllLoadedDeviceDrivers(true, ref exceptionError);
                    if (dictLoadedKernelDriversWithModuleIds == null) {
                        throw exceptionError;
                    }

                    // ********************************************

                    moduleArrayNamesToBackup = new string[dictLoadedKernelDriversWithModuleIds.Count];

                    int iModuleIndex = 0;

                    foreach (KeyValuePair<UIntPtr, string> thisKernelModuleBaseAndFileNamePair in dictLoadedKernelDriversWithModuleIds) {
                        moduleArrayNamesToBackup[iModuleIndex++] = thisKernelModuleBaseAndFileNamePair.Value;

                        // DoEvents keeps the UI painting during long loops, but it also lets other
                        // queued events run before the loop ends.
                        Application.DoEvents();
                    }
                } else {
                    // The Process object is disposed by using once the names are copied, so only
                    // plain strings reach the backup window.
                    using (Process thisProcess = Process.GetProcessById(processIdentifier)) {
                        moduleArrayNamesToBackup = new string[thisProcess.Modules.Count];

                        for (int iModuleIndex = 0; iModuleIndex < moduleArrayNamesToBackup.Length; iModuleIndex++) {
                            moduleArrayNamesToBackup[iModuleIndex] = thisProcess.Modules[iModuleIndex].FileName;

                            Application.DoEvents();
                        }
                    }
                }
                
                // ***********************************************
                
                DRFileOperationsForm thisModuleBackupFileOperationForm = new DRFileOperationsForm(this, moduleArrayNamesToBackup, FileOperationType.FO_BACKUP, DRFileOperationsForm.FileBackupSource.OrdinaryFiles, "Modules Backup for Process: " + selectedProcessName + " [" + processIdentifier + "]");
                // The window's image is taken from the list's small image list by the item's
                // ImageKey. A missing key or a non-Bitmap image leaves OperationImage null.
                thisModuleBackupFileOperationForm.OperationImage = (processItemSelected.ListView.SmallImageList.Images[processItemSelected.ImageKey]) as Bitmap;
                thisModuleBackupFileOperationForm.ShowFileOperationDialog(this);
            } catch (Exception exceptObject) {
                // The context menu is closed before the error dialog so it does not stay open
                // behind the message.
                drContextMenuStripClassProcessesMenu.Close(ToolStripDropDownCloseReason.CloseCalled);
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        /// <summary>
        /// Double-click opens process properties through the menu item's PerformClick, so it runs
        /// the same code as the menu command. With no selection it does nothing.
        /// </summary>
        private void drListViewExClassSystemRunningProcesses_DoubleClick(object sender, EventArgs e)
        {
            try {
                if (drListViewExClassSystemRunningProcesses.SelectedItems.Count == 0) {
                    return;
                }

                processPropertiesdrToolStripMenuItemClass.PerformClick();
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        /// <summary>
        /// Forwards to the loaded module properties command only when a module is selected.
        /// </summary>
        private void drListViewExClassProcessLoadedModulesList_DoubleClick(object sender, EventArgs e)
        {
            try {
                if (drListViewExClassProcessLoadedModulesList.SelectedItems.Count == 0) {
                    return;
                }

                loadedModulePropertiesdrToolStripMenuItemClass.PerformClick();
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        /// <summary>
        /// Forwards to the handle properties command only when a handle is selected.
        /// </summary>
        private void drListViewExClassProcessOpenHandlesList_DoubleClick(object sender, EventArgs e)
        {
            try {
                if (drListViewExClassProcessOpenHandlesList.SelectedItems.Count == 0) {
                    return;
                }

                selectedHandlePropertiesdrToolStripMenuItemClass.PerformClick();
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        /// <summary>
        /// Shows the advanced properties dialog for the selected device. When the helper returns
        /// false, the user is offered the standard properties dialog instead, with No as the
        /// default button. This handler has no try block, so exceptions from these calls are not
        /// caught here.
        /// </summary>
        private void deviceAdvancedPropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            DeviceInstanceObject thisDevice = GetSelectedDevice();

            if (DRStaticMethods.DeviceOperations.ShowAdvancedWindowsDevicePropertiesDialog(DRStaticData.WindowsEnvironment.MachineName, thisDevice) == false) {
                if (DRMessageBoxClass.Show("The selected Device:\n\n\"" + thisDevice.DeviceNameAndFriendlyName + "\"\n\ndoes not seem to have a advanced Properties Dialog. Do you want to show the standard Properties Dialog instead?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    devicePropertiesToolStripMenuItem.PerformClick();
                }
            }
        }

        /// <summary>
        /// Forwards to the in-memory driver module properties command only when a driver is
        /// selected.
        /// </summary>
        private void drListViewExClassInMemoryLoadedDrivers_DoubleClick(object sender, EventArgs e)
        {
            try {
                if (drListViewExClassInMemoryLoadedDrivers.SelectedItems.Count == 0) {
                    return;
                }

                modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.PerformClick();
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        /// <summary>
        /// Saves the open handles list with a header naming the process. The empty check comes
        /// first, so an empty list gives a warning even when no process is selected. The name and
        /// id are read from the selected running process by subitem key, for example "explorer" and
        /// "1234" give "explorer [1234]".
        /// </summary>
        private void drToolStripMenuItemClassSaveHandlesList_Click(object sender, EventArgs e)
        {
            try {
                if (drListViewExClassProcessOpenHandlesList.Items.Count == 0) {
                    DRMessageBoxClass.Show("No Handles are available to be saved!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // The header describes the process currently selected in the processes list, which
                // is assumed to be the one whose handles are shown.
                ListViewItem processItemSelected = drListViewExClassSystemRunningProcesses.SelectedItems[0];
                string thisProcessName       = processItemSelected.SubItems["ProcessName"].Text;
                string thisProcessIdentifier = processItemSelected.SubItems["ProcessId"].Text;

                string thisCurrentProcessNameId = thisProcessName + " [" + thisProcessIdentifier + "]";

                DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassProcessOpenHandlesList, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Process Handles List ...", "Open Handles for Process: " + thisCurrentProcessNameId);
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        /// <summary>
        /// Same as the handles save, applied to the loaded modules list, with its own title and
        /// header text.
        /// </summary>
        private void drToolStripMenuItemClassSaveModulesList_Click(object sender, EventArgs e)
        {
            try {
                if (drListViewExClassProcessLoadedModulesList.Items.Count == 0) {
                    DRMessageBoxClass.Show("No Modules are available to be saved!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                ListViewItem processItemSelected = drListViewExClassSystemRunningProcesses.SelectedItems[0];
                string thisProcessName       = processItemSelected.SubItems["ProcessName"].Text;
                string thisProcessIdentifier = processItemSelected.SubItems["ProcessId"].Text;

                string thisCurrentProcessNameId = thisProcessName + " [" + thisProcessIdentifier + "]";

                DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassProcessLoadedModulesList, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Process Modules List ...", "Loaded Modules for Process: " + thisCurrentProcessNameId);
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        private void selectedDeviceNamedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // The same sender and event arguments are passed on, so the details handler cannot
            // tell which menu item started it.
            this.deviceDetailsToolStripMenuItem_Click(sender, e);
        }

        private void restartSelectedDevicedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // DICS_PROPCHANGE is the SetupAPI state change that makes a device restart, applied to
            // the device returned by GetSelectedDevice.
            DRStaticMethods.DeviceOperations.RequestDeviceStateModification("restart", "restarted", DeviceStateFlags.DICS_PROPCHANGE, this.GetSelectedDevice());
        }

        /// <summary>
        /// Writes the file packer executable and batch file from their compressed resources into
        /// the tools folder, then runs the batch file in an elevated console. Cancelling the
        /// privilege prompt stops everything before any file is written.
        /// </summary>
        private void deviceRemoverFilePackerdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.DeviceRemoverProcessModification, null) == DialogResult.Cancel) {
                    return;
                }

                // ******************************************

                try {
                    // Extraction errors are only written to debugger output, so the launch below
                    // is still tried. A failed launch then surfaces through the outer catch.
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverFilePacker.exe", DeviceRemover.Properties.Resources.DeviceRemoverFilePacker_exe_gz, false, string.Empty);
                    
                    // ************************
                    
                    DRStaticMethods.DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("DeviceRemoverFilePacker.bat", DeviceRemover.Properties.Resources.DeviceRemoverFilePacker_bat_gz, true, DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder);
                } catch (Exception exceptObject) {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptObject.ToString() + "\r\n");
                }

                // ******************************************

                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("DeviceRemoverFilePacker - Device Remover File [De-]Compression Utility", "cmd.exe", " /K " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "DeviceRemoverFilePacker.bat")), this.Icon);
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }

        private void drToolStripMenuItemClassArchiveFilePacker_Click(object sender, EventArgs e)
        {
            ToggleMenuFormViewAndMenuItem(this.DRFileArchivePackerForm, drToolStripMenuItemClassArchiveFilePacker);
        }

        /// <summary>
        /// Jumps from a service to its hosting process in the running processes list. The menu
        /// item's Tag must hold a Process at index 0 and a ServiceController at index 1. A wrong
        /// Tag raises an exception, which the error dialog shows.
        /// </summary>
        private void drToolStripMenuItemClassGoToServiceProcess_Click(object sender, EventArgs e)
        {
            try {
                object[] arrayDependentServiceObjects = drToolStripMenuItemClassGoToServiceProcess.Tag as object[];

                Process servicedProcess    = arrayDependentServiceObjects[0] as Process;
                ServiceController thisService = arrayDependentServiceObjects[1] as ServiceController;

                // ************

                drTabControlDRDevicesListAndTree.SelectedTab = this.tabPageSystemRunningProcesses;

                foreach (ListViewItem thisSearchedProcessItem in drListViewExClassSystemRunningProcesses.Items) {
                    // Both the name and the id must match, so a process with the same name and a
                    // different id is skipped. The method returns at the first match, and the
                    // warning below appears only when the whole list has been searched without
                    // one.
                    if ((thisSearchedProcessItem.Text == servicedProcess.ProcessName) && (Convert.ToInt32(thisSearchedProcessItem.SubItems["ProcessId"].Text) == servicedProcess.Id)) {

                        thisSearchedProcessItem.Selected = true;
                        thisSearchedProcessItem.EnsureVisible();

                        return;
                    }

                    Application.DoEvents();
                }

                DRMessageBoxClass.Show("Could not find the Process \"" + servicedProcess.ToString() + "\" for the Service \"" + thisService.ServiceName + "\" on your System.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } catch (Exception exceptObject) {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptObject, this);
            }
        }
    }
}
