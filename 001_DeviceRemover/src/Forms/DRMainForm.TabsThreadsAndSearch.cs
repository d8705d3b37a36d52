/*
 * Handles the main form's tab switching plus the menu actions for processes, threads, searches and
 * device uninstalls. On each tab change, the selecting handler relabels the shared reload, print
 * and export controls and sets the view-mode checks and removal-button states. It also builds the
 * tab's view when that view is empty, and turns process thread refreshing on only for the
 * processes tab. The process and thread actions read their target from list selections or from a
 * context menu's Tag, so those must be set before the action runs. Each action confirms through
 * privilege prompts and detail dialogs before the operation and sends failures to a message box.
 * The remaining handlers forward to search, uninstall, reset and child-form helpers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using System.Drawing;
using Microsoft.Win32.SafeHandles;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

using System.Diagnostics;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        private void drTabControlDRDevicesListAndTree_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // This early exit skips everything below while the device list is empty, including the
            // thread-refresh flag and the final repaints, so tab changes then leave all menu
            // captions and states as they were.
            if (this.drListViewDRAvailableDevicesList.Items.Count == 0) return;

            // Each branch sets the same group of controls for its own tab, so the menu checks act
            // like radio buttons: exactly one view-mode item ends up checked.
            if (e.TabPage == tabPageDevicesList)
            {
                /////////////////////////////////////////////////
                // DRTabControlSelecting is overriden because
                // the update logic for the various MenuItems 
                // is been handled here(as to have the Tab order
                // implicitly defined in the logic).
                /////////////////////////////////////////////////
                this.AdjustListViewDeviceDeletionControlStates();
                // The list view mode is checked and the other four view-mode items are cleared, so
                // the menu mirrors the tab being entered.
                this.listViewModeToolStripMenuItem.Checked = true;
                this.treeViewModeToolStripMenuItem.Checked = false;
                this.drToolStripMenuItemClassServiceDriverListViewMode.Checked = false;
                this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = false;
                this.drToolStripMenuItemClassSystemProcessesAndHandles.Checked = false;
                // The same reload caption goes to the button, the main menu item, the toolbar
                // button and the context menu item; the "&" makes "l" the access key on each of
                // them.
                this.buttonReloadDevicesList.Text = "Re&load Devices List";
                this.reloadDevicesListToolStripMenuItem.Text = "Re&load Devices List";
                this.toolStripButtonReloadDevicesList.Text = "Re&load Devices List";
                this.reloadDevicesListToolStripMenuItemContext.Text = "Re&load Devices List";

                // The print and export captions change with the tab because the same controls
                // print or export whatever the active tab shows.
                this.toolStripButtonPrintDevices.Text = "Print Device List";
                this.printDevices.Text = "Print Device List";
                this.exportDevicesListToolStripMenuItem.Text = "Export Devices List ...";

                // The removal states are adjusted a second time after the captions change, which
                // keeps the remove buttons in line with the list view's current items and checks.
                this.AdjustListViewDeviceDeletionControlStates();
                this.checkAllDevicesToolStripMenuItem.Enabled = true;
                this.unCheckAllDevicesToolStripMenuItem.Enabled = true;
                // The create-service-entry button belongs only to the drivers and services tab, so
                // it is hidden on every other tab.
                this.drButtonClassCreateServiceEntry.Visible = false;

                // The view is built only when it holds no items, so returning to a tab that is
                // already filled keeps its current contents without a reload.
                if (this.drListViewDRAvailableDevicesList.Items.Count == 0)
                {
                    this.BuildCurrentViewInformation();
                }
            }
            else if (e.TabPage == tabPageDevicesTree)
            {
                /////////////////////////////////////////////////
                // DRTabControlSelecting is overriden because
                // the update logic for the various MenuItems 
                // is been handled here(as to have the Tab order
                // implicitly defined in the logic).
                /////////////////////////////////////////////////
                this.AdjustTreeViewDeviceDeletionControlStates();
                // This branch mirrors the list branch, but checks tree mode and uses tree-specific
                // captions and removal-state logic.
                this.listViewModeToolStripMenuItem.Checked = false;
                this.treeViewModeToolStripMenuItem.Checked = true;
                this.drToolStripMenuItemClassServiceDriverListViewMode.Checked = false;
                this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = false;
                this.drToolStripMenuItemClassSystemProcessesAndHandles.Checked = false;
                this.buttonReloadDevicesList.Text = "Re&load Devices Tree";
                this.reloadDevicesListToolStripMenuItem.Text = "Re&load Devices Tree";
                this.toolStripButtonReloadDevicesList.Text = "Re&load Devices Tree";
                this.reloadDevicesListToolStripMenuItemContext.Text = "Re&load Devices Tree";
                
                this.toolStripButtonPrintDevices.Text = "Print Device Tree";
                this.printDevices.Text = "Print Device Tree";
                this.exportDevicesListToolStripMenuItem.Text = "Export Devices Tree List...";

                this.AdjustTreeViewDeviceDeletionControlStates();
                this.checkAllDevicesToolStripMenuItem.Enabled = true;
                this.unCheckAllDevicesToolStripMenuItem.Enabled = true;
                this.drButtonClassCreateServiceEntry.Visible = false;

                // The tree counts as empty when its first root node has no children, so this check
                // needs a root node at index 0 to exist.
                if (this.drTreeViewDRAvailableDevicesTree.Nodes[0].Nodes.Count == 0)
                {
                    this.BuildCurrentViewInformation();
                }
            }
            else if (e.TabPage == tabPageDriversAndServices)
            {
                /////////////////////////////////////////////////
                // DRTabControlSelecting is overriden because
                // the update logic for the various MenuItems 
                // is been handled here(as to have the Tab order
                // implicitly defined in the logic).
                /////////////////////////////////////////////////
                this.listViewModeToolStripMenuItem.Checked = false;
                // Device removal and check-all commands do not apply to drivers and services, so
                // every removal button and menu item is disabled in this branch.
                this.treeViewModeToolStripMenuItem.Checked = false;
                this.drToolStripMenuItemClassServiceDriverListViewMode.Checked = true;
                this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = false;
                this.drToolStripMenuItemClassSystemProcessesAndHandles.Checked = false;
                this.buttonReloadDevicesList.Text = "Re&load Drv/Srv List";
                this.reloadDevicesListToolStripMenuItem.Text = "Re&load Drv/Srv List";
                this.toolStripButtonReloadDevicesList.Text = "Re&load Drv/Srv List";

                this.toolStripButtonPrintDevices.Text = "Print Drv/Srv List";
                this.printDevices.Text = "Print Drivers/Services List";
                this.exportDevicesListToolStripMenuItem.Text = "Export Drivers/Services List...";

                this.reloadDevicesListToolStripMenuItemContext.Text = "Re&load Drv/Srv List";
                this.buttonRemoveAllChecked.Enabled = false;
                this.buttonRemoveSelected.Enabled = false;
                this.removeAllCheckedToolStripMenuItem.Enabled = false;
                this.removeSelectedToolStripMenuItem.Enabled = false;
                this.checkAllDevicesToolStripMenuItem.Enabled = false;
                this.unCheckAllDevicesToolStripMenuItem.Enabled = false;
                // This is the only tab where the create-service-entry button is shown.
                this.drButtonClassCreateServiceEntry.Visible = true;

                // As on the device tabs, the driver and service list is built only the first time
                // the tab is entered while the list is empty.
                if (this.drListViewExClassDriversAndServices.Items.Count == 0)
                {
                    this.BuildCurrentViewInformation();
                }
            }
            else if (e.TabPage == tabPageMemoryLoadedDrivers)
            {
                /////////////////////////////////////////////////
                // DRTabControlSelecting is overriden because
                // the update logic for the various MenuItems 
                // is been handled here(as to have the Tab order
                // implicitly defined in the logic).
                /////////////////////////////////////////////////
                this.listViewModeToolStripMenuItem.Checked = false;
                // In-memory drivers get the same disabled removal controls as the services tab,
                // and the create-service-entry button stays hidden.
                this.treeViewModeToolStripMenuItem.Checked = false;
                this.drToolStripMenuItemClassServiceDriverListViewMode.Checked = false;
                this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = true;
                this.drToolStripMenuItemClassSystemProcessesAndHandles.Checked = false;
                this.buttonReloadDevicesList.Text = "Re&load Mem Drv List";
                this.reloadDevicesListToolStripMenuItem.Text = "Re&load Mem Drv List";
                this.toolStripButtonReloadDevicesList.Text = "Re&load Mem Drv List";

                this.toolStripButtonPrintDevices.Text = "Print Mem Drv List";
                this.printDevices.Text = "Print Mem Drv List";
                this.exportDevicesListToolStripMenuItem.Text = "Export Mem Drv List";

                this.reloadDevicesListToolStripMenuItemContext.Text = "Re&load Mem Drv List";
                this.buttonRemoveAllChecked.Enabled = false;
                this.buttonRemoveSelected.Enabled = false;
                this.removeAllCheckedToolStripMenuItem.Enabled = false;
                this.removeSelectedToolStripMenuItem.Enabled = false;
                this.checkAllDevicesToolStripMenuItem.Enabled = false;
                this.unCheckAllDevicesToolStripMenuItem.Enabled = false;
                this.drButtonClassCreateServiceEntry.Visible = false;

                if (this.drListViewExClassInMemoryLoadedDrivers.Items.Count == 0)
                {
                    this.BuildCurrentViewInformation();
                }
            }
            else if (e.TabPage == tabPageSystemRunningProcesses)
            {
                /////////////////////////////////////////////////
                // DRTabControlSelecting is overriden because
                // the update logic for the various MenuItems 
                // is been handled here(as to have the Tab order
                // implicitly defined in the logic).
                /////////////////////////////////////////////////
                this.listViewModeToolStripMenuItem.Checked = false;
                // Entering the processes tab checks its view-mode item and relabels the shared
                // controls for processes; removal stays disabled because devices are not shown
                // here.
                this.treeViewModeToolStripMenuItem.Checked = false;
                this.drToolStripMenuItemClassServiceDriverListViewMode.Checked = false;
                this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Checked = false;
                this.drToolStripMenuItemClassSystemProcessesAndHandles.Checked = true;
                this.buttonReloadDevicesList.Text = "Re&load Processes List";
                this.reloadDevicesListToolStripMenuItem.Text = "Re&load Processes List";
                this.toolStripButtonReloadDevicesList.Text = "Re&load Processes List";

                this.toolStripButtonPrintDevices.Text = "Print Processes List";
                this.printDevices.Text = "Print Processes List";
                this.exportDevicesListToolStripMenuItem.Text = "Export Processes List";

                this.reloadDevicesListToolStripMenuItemContext.Text = "Re&load Processes List";
                this.buttonRemoveAllChecked.Enabled = false;
                this.buttonRemoveSelected.Enabled = false;
                this.removeAllCheckedToolStripMenuItem.Enabled = false;
                this.removeSelectedToolStripMenuItem.Enabled = false;
                this.checkAllDevicesToolStripMenuItem.Enabled = false;
                this.unCheckAllDevicesToolStripMenuItem.Enabled = false;
                this.drButtonClassCreateServiceEntry.Visible = false;

                // The processes list is built lazily in the same way, on the first visit while it
                // is empty.
                if (this.drListViewExClassSystemRunningProcesses.Items.Count == 0)
                {
                    this.BuildCurrentViewInformation();
                }
            }

            /////////////////////////////////////////////////
            // Enable/Disable the Threads Refresh
            /////////////////////////////////////////////////
            this.EnableProcessesThreadRefreshing = (e.TabPage == tabPageSystemRunningProcesses);

            /////////////////////////////////////////////////
            // Always make updates
            /////////////////////////////////////////////////
            this.drListViewDRAvailableDevicesList.Update();
            // Both device views are repainted on every tab change that gets past the empty-list
            // check, whichever tab was chosen.
            this.drTreeViewDRAvailableDevicesTree.Update();
        }

        private void drTreeViewDRAvailableDevicesTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // While details are being built for the selected device node, selection changes are
            // cancelled, so the node cannot change in the middle of a build.
            if (this.isDetailsViewBuildingForSelectedDeviceNode)
            {
                e.Cancel = true;
            }
        }
        
        private void debugBreakdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // The item, id and name are declared outside the try block so the catch handler can
            // put them into its error message.
            ListViewItem selSingleProcessItem = null;
            int selSingleProcessId = 0;
            string selSingleProcessName = string.Empty;

            Exception possibleException = null;

            try
            {
                /////////////////////////////////////////
                // Get the Item
                /////////////////////////////////////////
                selSingleProcessItem = this.drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
                // The target item comes from the processes context menu's Tag, so that Tag must
                // already hold a ListViewItem. Non-numeric id text makes Convert.ToInt32 throw,
                // which the outer catch reports.
                selSingleProcessId = Convert.ToInt32(selSingleProcessItem.SubItems["ProcessId"].Text);
                selSingleProcessName = selSingleProcessItem.SubItems["ProcessName"].Text;

                /////////////////////////////////////////
                // Security check
                /////////////////////////////////////////
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses) == DialogResult.Cancel)
                {
                    return;
                }

                /////////////////////////////////////////
                // Disclaim for critical System Processes
                /////////////////////////////////////////
                if (DRStaticMethods.ProcessOperations.IsProcessCriticalSystemProcess(selSingleProcessId) == DRDataStructures.TriStateResult.True)
                {
                    // The default button is No, so pressing Enter aborts the debug break.
                    if (DRMessageBoxClass.Show("The process \"" + selSingleProcessName + " [" + selSingleProcessId.ToString() + "]\" you selected seems to be a critical System Process and hence debugging it could crash your System or lead to instability. Do you really want to continue?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }

                /////////////////////////////////////////
                // Disclaim for debugging yourself
                /////////////////////////////////////////
                if (DRStaticData.DeviceRemoverProcess.ProcessId == selSingleProcessId)
                {
                    if (DRMessageBoxClass.Show("[WARNING!!!]\n\nYou are about to Debug Break yourself, means the current running Device Remover Instance. Are you sure about that?", "WARNING: " + this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // The extended message box gets a fixed size and defaults to its second button,
                // No, for the final confirmation.
                DRMessageBoxFormEx msgContainer = new DRMessageBoxFormEx();
                msgContainer.Height = 400;
                msgContainer.Width = 480;
                msgContainer.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                /////////////////////////////////////////
                // Show Process Details in ListView
                /////////////////////////////////////////
                try
                {
                    // The detail tab is optional: if building it fails, for example because of a
                    // missing image key, the empty catch drops the tab and the confirmation still
                    // appears.
                    ListView detailViewer = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(selSingleProcessItem);
                    // The tab icon is the process's row image, looked up in the list view's small
                    // image list by its ImageKey; the "as" cast yields null when that image is not
                    // a Bitmap.
                    msgContainer.AddTabPage(detailViewer, selSingleProcessItem.ListView.SmallImageList.Images[selSingleProcessItem.ImageKey] as Bitmap, "Selected Process Details");
                }
                catch
                {
                }

                /////////////////////////////////////////
                // Show Live Process Details in PropertyGrid
                /////////////////////////////////////////
                try
                {
                    Process proc = System.Diagnostics.Process.GetProcessById(selSingleProcessId);
                    // The live Process object is registered for disposal before its tab is added,
                    // so it is released when the box closes even if adding the property grid
                    // fails.
                    msgContainer.ObjectsToDisposeOnClose.Add(proc);

                    // The property grid is wrapped in a privileged-object descriptor that names
                    // process-related privilege flags, the Process type and the
                    // "ProcessEnvironmentModification" key.
                    msgContainer.AddTabPageWithPropertyGrid(proc, selSingleProcessItem.ListView.SmallImageList.Images[selSingleProcessItem.ImageKey] as Bitmap, "Selected Process Live Details", new DRDataStructures.DeviceRemoverPrivilegedObject(true, true, DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses, typeof(Process), new string[] { "ProcessEnvironmentModification" }));
                }
                catch
                {
                }

                /////////////////////////////////////////
                // Show Message Box
                /////////////////////////////////////////
                if (msgContainer.ShowMessageBox("Do you really want to Debug Break the following Process:\n\nName: " + selSingleProcessItem.Text + "\nModule Path: " + selSingleProcessItem.SubItems[3].Text + "\nId: " + selSingleProcessItem.SubItems[1].Text + "\n\nAre you really sure", this.Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Question, this) == DialogResult.Yes)
                {
                    // A text dump of the item is written to the message log before the debug break
                    // is attempted, so the log records the session even if the break fails.
                    string itemDesc = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(selSingleProcessItem.ListView as DRListViewExClass, selSingleProcessItem);
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Starting Debugging Session on Process:\n-----------------\n" + itemDesc);

                    if (!DRStaticMethods.DebuggingOperations.DebugBreakRemoteProcess(selSingleProcessId, ref possibleException))
                    {
                        // On failure the helper's reported exception is rethrown, so it reaches
                        // the catch block below and is shown with the process name and id.
                        throw possibleException;
                    }
                }
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Could not execute Debug Break on Process \"" + selSingleProcessItem.Text + " [" + selSingleProcessId.ToString() + "]\". Error: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void resetSelectedDevicedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            this.RequestDeviceObjectReset(this.GetSelectedDevice());
        }

        private void deviceRemoverRestartToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                /////////////////////////////////////////
                // Security check
                /////////////////////////////////////////
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DRDataStructures.PrivilegedCommandType.DeviceRemoverStartup | DRDataStructures.PrivilegedCommandType.DeviceRemoverShutdown, "DeviceRemoverRestart") == DialogResult.Cancel)
                {
                    return;
                }

                // The dialog shows both possible command lines: the original arguments for Yes and
                // the quoted executable path alone for No; Cancel is the default button.
                DialogResult dRes = DRMessageBoxClass.Show("Do you really want to restart Device Remover? If you press \"Yes\", the application will be restarted with these given command line parameters used for starting the application:\n\n" + DRStaticData.DeviceRemoverProcess.CommandLineNormal + "\n\nIf you press \"No\", the application will be restarted with the  executable file only and no parameters:\n\n" + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.DeviceRemoverProcess.ExecutableFullPath) + "\n\nIf you press \"Cancel\", the operation will be aborted.", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                bool restartWithArguments = false;

                // Yes restarts with the original arguments and No without any; Cancel returns
                // before the restart call is made.
                switch (dRes)
                {
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.No:
                        restartWithArguments = false;
                        break;
                    case DialogResult.Yes:
                        restartWithArguments = true;
                        break;
                }

                // The restart helper reports failure by throwing, and the catch turns that into
                // the standard error dialog.
                DRStaticMethods.DeviceRemoverOperations.RestartDeviceRemover_ThrowsException(restartWithArguments);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void saveThreadsListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty threads list is reported with a message box instead of opening a save
                // dialog.
                if (this.drListViewExClassProcessRunningThreadsList.Items.Count == 0)
                {
                    DRMessageBoxClass.Show("No Threads are available to be saved!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The caption uses the process selected in the processes list, giving for example
                // "explorer [1234]"; if no process is selected, indexing SelectedItems throws and
                // the standard error dialog appears.
                ListViewItem selProccessItem = this.drListViewExClassSystemRunningProcesses.SelectedItems[0];
                string procName = selProccessItem.SubItems["ProcessName"].Text;
                string procId = selProccessItem.SubItems["ProcessId"].Text;
                string customName = procName + " [" + procId + "]";

                DRStaticMethods.ListViewOperations.SaveListViewContent(this.drListViewExClassProcessRunningThreadsList, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Process Threads List ...", "Running Threads for Process: " + customName);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void drContextMenuStripClassProcessThreads_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Convert.ToBoolean turns the selection count into the enabled state: 0 selected
                // gives false, and 1 or more gives true.
                this.drContextMenuStripClassProcessThreads.Enabled = Convert.ToBoolean(this.drListViewExClassProcessRunningThreadsList.SelectedItems.Count);

                /////////////////////////////////////////
                // Clear Copy and Search Menus
                /////////////////////////////////////////
                this.copyThreadPropertyToolStripMenuItem.DropDownItems.Clear();
                this.openOnlineSearchWithThreadPropertyToolStripMenuItem.DropDownItems.Clear();

                if (this.drContextMenuStripClassProcessThreads.Enabled == true)
                {
                    /////////////////////////////////////////
                    // Enable and build Copy and Search Menus
                    /////////////////////////////////////////
                    this.drContextMenuStripClassProcessThreads.Tag = this.drListViewExClassProcessRunningThreadsList.SelectedItems[0].Tag as DRDataStructures.DRProcessThread;
                    // The same builder fills two menus from the selected row, one copying property
                    // values to the clipboard and one opening an online search with them.
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.copyThreadPropertyToolStripMenuItem, this.drListViewExClassProcessRunningThreadsList.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard);
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.openOnlineSearchWithThreadPropertyToolStripMenuItem, this.drListViewExClassProcessRunningThreadsList.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine);
                }
                else
                {
                    // With no selection the Tag is cleared, so no handler can act on a thread that
                    // is no longer selected.
                    this.drContextMenuStripClassProcessThreads.Tag = null;
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void selectedThreadPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The thread is taken from the current list selection, not from the context menu's
                // Tag. If the row's Tag is not a DRProcessThread, procThread is null, and the
                // live-state tab below fails inside its empty catch.
                DRDataStructures.DRProcessThread procThread = this.drListViewExClassProcessRunningThreadsList.SelectedItems[0].Tag as DRDataStructures.DRProcessThread;
                ListViewItem processItem = this.drListViewExClassProcessRunningThreadsList.SelectedItems[0];

                /////////////////////////////////////////
                // Build the short item description
                /////////////////////////////////////////
                string itemDesc = DRStaticMethods.ListViewOperations.GetListViewItemProperties(processItem, 0);

                DRMessageBoxFormEx msgContainer = new DRMessageBoxFormEx();
                msgContainer.Height = 450;

                /////////////////////////////////////////
                // Show Process Thread Details in ListView
                /////////////////////////////////////////
                try
                {
                    ListView detailViewer = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(processItem);
                    msgContainer.AddTabPage(detailViewer, SystemIcons.Information.ToBitmap(), "Selected Thread Details");
                }
                catch
                {
                }

                /////////////////////////////////////////
                // Show Live Thread Details in PropertyGrid
                /////////////////////////////////////////
                try
                {
                    // A live ProcessThread is looked up by process id and thread id; a null result
                    // means the thread was not found, and only the detail tab is shown.
                    ProcessThread thread = DRStaticMethods.ProcessOperations.GetProcessProcessThreadByProcessIdAndThreadId(procThread.ProcessId, procThread.Id);

                    if (thread != null)
                    {
                        msgContainer.AddTabPageWithPropertyGrid(thread, SystemIcons.Information.ToBitmap(), "Selected Thread State", new DRDataStructures.DeviceRemoverPrivilegedObject(true, true, DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, typeof(ProcessThread), new string[] { "ProcessThreadModification" }));
                        // The thread object is registered for disposal only after its tab has been
                        // added successfully.
                        msgContainer.ObjectsToDisposeOnClose.Add(thread);
                    }
                }
                catch
                {
                }

                // The box is shown non-modally, so the main form stays usable while the thread
                // information is open.
                msgContainer.ShowMessageBoxNonModal("Thread Information for:\n\n" + itemDesc, "Thread Information for Thread with Id \"" + processItem.SubItems["Id"].Text + "\"... - " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, this);
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void drListViewExClassProcessRunningThreadsList_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double-click with no selection does nothing; otherwise it runs the properties
                // menu item's handler, so both paths share one code path.
                if (this.drListViewExClassProcessRunningThreadsList.SelectedItems.Count == 0) return;
                this.selectedThreadPropertiesToolStripMenuItem.PerformClick();
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void terminateSelectedThreadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                /////////////////////////////////////////
                // Security check
                /////////////////////////////////////////
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses, "ProcessThreadModification") == DialogResult.Cancel)
                {
                    return;
                }

                // Both lists must have a selected item, or indexing SelectedItems throws and the
                // catch below reports the error.
                ListViewItem currentThreadIFO = this.drListViewExClassProcessRunningThreadsList.SelectedItems[0];
                ListViewItem currentProcessIFO = this.drListViewExClassSystemRunningProcesses.SelectedItems[0];
                DRDataStructures.DRProcessThread procThread = currentThreadIFO.Tag as DRDataStructures.DRProcessThread;

                /////////////////////////////////////////
                // Check if the Thread is still running ...
                // If not, offer to remove the Item or
                // reload the Threads List
                /////////////////////////////////////////
                if (!DRStaticMethods.ThreadingOperations.IsThreadAlive(procThread.Id))
                {
                    switch (DRMessageBoxClass.Show("The selected Thread \"" + procThread.Id.ToString() + "\" for the Process \"[" + currentProcessIFO.SubItems["ProcessName"].Text + "(" + currentProcessIFO.SubItems["ProcessId"].Text + ")]\" is not alive anymore. Press \"Yes\" to remove the Thread from the list, press \"No\" to reload the Threads list or press \"Cancel\" to skip all.", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3))
                    {
                        case DialogResult.Cancel:
                            return;
                        case DialogResult.No:
                            this.reloadThreadsListToolStripMenuItem.PerformClick();
                            return;
                        case DialogResult.Yes:
                            this.drListViewExClassProcessRunningThreadsList.Items.Remove(currentThreadIFO);
                            return;
                    }
                }

                /////////////////////////////////////////
                // Build the short item description
                /////////////////////////////////////////
                string itemDesc = DRStaticMethods.ListViewOperations.GetListViewItemProperties(currentThreadIFO, 0);
                string procDesc = DRStaticMethods.ListViewOperations.GetListViewItemProperties(currentProcessIFO, 0);

                DRMessageBoxFormEx msgContainer = new DRMessageBoxFormEx();
                // The box is made 100 pixels taller than its default height to make room for the
                // thread detail tab.
                msgContainer.Height += 100;

                try
                {
                    ListView detailViewer = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(currentThreadIFO);
                    msgContainer.AddTabPage(detailViewer, SystemIcons.Information.ToBitmap(), "Selected Thread Details");
                }
                catch
                {
                }

                // No is the default button, so pressing Enter does not terminate the thread.
                msgContainer.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
                if (msgContainer.ShowMessageBox("[WARNING!!!]\n\nYou are about to terminate a running Processes Thread Routine. This could lead to a Process Crash or even a complete System Crash! Do you really want to close this selected Thread:\n\n" + itemDesc + "\n\nfor the Process:\n\n" + procDesc, this.Text, MessageBoxButtons.YesNo, SystemIcons.Error.ToBitmap(), DRWin32API.BeepType.Error, this) == DialogResult.Yes)
                {
                    /////////////////////////////////////////
                    // Terminate the Thread and reload the Threads List
                    /////////////////////////////////////////
                    Exception possibleException = null;

                    // Termination needs both the owning process id and the thread id; failure is
                    // rethrown to the catch, which writes a debug string and a log entry before
                    // showing the message box.
                    if (!DRStaticMethods.ThreadingOperations.TerminateThread(procThread.ProcessId, procThread.Id, ref possibleException))
                    {
                        throw possibleException;
                    }

                    // After a successful termination, only the process threads page is reloaded,
                    // with null sender and event arguments, so the terminated thread disappears
                    // from the list.
                    this.ReloadProcessInformationForProcessInListView(null, null, this.tabPageProcessThreads);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("\r\n" + ex.ToString() + "\r\n");
                this.WriteMessageLog("Error: " + ex.Message);
                DRMessageBoxClass.Show("Error terminating Process Thread. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void reloadThreadsListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same reload call as after a termination refreshes only the threads page.
            this.ReloadProcessInformationForProcessInListView(null, null, this.tabPageProcessThreads);
        }

        private void drToolStripMenuItemClassSearchInDriverInMemLoadDrv_Click(object sender, EventArgs e)
        {
            /////////////////////////////////////////
            // Generic Search
            /////////////////////////////////////////
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(this.drListViewExClassInMemoryLoadedDrivers, this, "In-Memory Loaded Drivers");
        }

        private void drToolStripMenuItemClassSearchInProcessesList_Click(object sender, EventArgs e)
        {
            /////////////////////////////////////////
            // Generic Search
            /////////////////////////////////////////
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(this.drListViewExClassSystemRunningProcesses, this, "Running Processes List");
        }

        private void drToolStripMenuItemClassSearchInModulesList_Click(object sender, EventArgs e)
        {
            /////////////////////////////////////////
            // Generic Search
            /////////////////////////////////////////
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(this.drListViewExClassProcessLoadedModulesList, this, "Selected Process Modules");
        }

        private void drToolStripMenuItemClassSearchInHandlesList_Click(object sender, EventArgs e)
        {
            /////////////////////////////////////////
            // Generic Search
            /////////////////////////////////////////
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(this.drListViewExClassProcessOpenHandlesList, this, "Selected Process Handles");
        }

        private void drToolStripMenuItemClassSearchInThreadsList_Click(object sender, EventArgs e)
        {
            /////////////////////////////////////////
            // Generic Search
            /////////////////////////////////////////
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(this.drListViewExClassProcessRunningThreadsList, this, "Selected Process Threads");
        }

        private void drToolStripMenuItemClassDeviceIDsDatabasesExplorer_Click(object sender, EventArgs e)
        {
            /////////////////////////////////////////
            // Call the form for all "View" MenuItems
            /////////////////////////////////////////
            this.ToggleMenuFormViewAndMenuItem(this.DRPCIDatabasesExplorer, drToolStripMenuItemClassDeviceIDsDatabasesExplorer);
        }

        private void drToolStripMenuItemClassSearchOnlineForSelectedText_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected text of the messages box is sent to an online search; as the
                // helper's name states, it opens non-elevated when possible and reports problems
                // by throwing, and the catch turns that into the standard error dialog.
                DRStaticMethods.ShellProcessOperations.OpenOnlineSearchForString_NonElevatedIfPossible_ThrowsException(this.drRichTextBoxExDRMessages.SelectedText);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void drToolStripMenuItemClassFindInDRMessages_Click(object sender, EventArgs e)
        {
            // The find form for the messages box opens with a null argument.
            this.drRichTextBoxExDRMessages.ShowFindTextForm(null);
        }

        private void drToolStripMenuItemClassSetupAPILogs_Click(object sender, EventArgs e)
        {
            // The log form is created once and its log file tree is built only at creation time;
            // later clicks just toggle that same instance.
            if (this.DRSetupAPILogForm == null)
            {
                this.DRSetupAPILogForm = new DRSetupAPILogsForm(this);
                this.DRSetupAPILogForm.BuildSetupAPILogfilesTree();
            }

            /////////////////////////////////////////
            // Call the form DRSetupAPILogForm
            /////////////////////////////////////////
            this.ToggleMenuFormViewAndMenuItem(this.DRSetupAPILogForm, drToolStripMenuItemClassSetupAPILogs);
        }

        private void drToolStripMenuItemClassWordWrap_Click(object sender, EventArgs e)
        {
            // The check mark is flipped first, and its new value then drives word wrap, so menu
            // and text box always agree.
            this.drToolStripMenuItemClassWordWrap.Checked = !this.drToolStripMenuItemClassWordWrap.Checked;
            this.drRichTextBoxExDRMessages.WordWrap = this.drToolStripMenuItemClassWordWrap.Checked;
        }

        private void uninstallDeviceDriverPackagedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Both uninstall handlers pass the selected device; this one passes false and the next
            // one passes true, and the helper decides what that flag changes.
            this.UninstallSelectedDeviceDeviceDriverPackage(this.GetSelectedDevice(), false);
        }

        private void uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // This handler belongs to the menu item named for uninstalling the driver package
            // together with its binaries, and it passes true.
            this.UninstallSelectedDeviceDeviceDriverPackage(this.GetSelectedDevice(), true);
        }
    }
}
