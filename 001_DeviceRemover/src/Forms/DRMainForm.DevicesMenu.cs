/*
 * Serves the main form's devices menu and the devices context menu. The click handlers delete the
 * INF cache file, switch which devices the view shows, start system tools, export the control on
 * the active tab, save the message log and open a device's registry key. Before the context menu
 * appears, its Opening handler reads the selection and the active tab, then sets captions, images,
 * visibility and enablement. For a device node it also rebuilds three submenus with one entry per
 * column of the devices list. Each generated entry holds a selector with a column index and a
 * device instance id, and the copy, search and online search handlers use it to read that cell
 * again from the devices list when clicked. Most handlers pass any exception to the standard error
 * dialog instead of letting it leave the handler.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        #region Methods (15) 

        //  Private Methods (15) 

        private void deleteINFCHACHE1FileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The steps run in a fixed order: build the path, check that the file exists, ask for
            // privileged execution, ask for confirmation, then delete. A negative answer at any
            // step returns before anything changes. Exceptions raised anywhere in the block,
            // including the two FileNotFoundExceptions thrown below, are caught and shown in the
            // standard error dialog.
            try
            {
                string infCache1Path = string.Empty;

                // On Windows 7 the file is looked for under the system directory's DriverStore
                // folder, and on other systems under the Windows directory's inf folder. For
                // example, a system directory of C:\Windows\System32 gives
                // C:\Windows\System32\DriverStore\INFCACHE.1.
                if (DRStaticData.WindowsEnvironment.IsWindows7Seven)
                {
                    infCache1Path = DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "DriverStore\\INFCACHE.1";
                }
                else
                {
                    infCache1Path = DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + @"inf\INFCACHE.1";
                }

                // A missing file only produces a warning and a return, so the user never sees the
                // privilege prompt or the confirmation for a file that is not there.
                if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(infCache1Path))
                {
                    DRMessageBoxClass.Show("The \"INFCHACHE_1\" file does not exits and hence\ncant be deleted on this System.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only Cancel at the privilege prompt stops the delete; any other result from the
                // prompt continues to the confirmation.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification) == DialogResult.Cancel)
                {
                    return;
                }

                // Button2 makes No the default button, so pressing Enter keeps the file.
                if (DRMessageBoxClass.Show("Do you really want to delete the INFCHACHE.1 file?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // Only the Windows directory is tested here, whichever branch built the path
                // above. An empty value raises an exception that the catch block shows.
                if (String.IsNullOrEmpty(DRStaticData.WindowsEnvironment.WindowsDirectory))
                {
                    throw new FileNotFoundException("Could not get the Systen Directory from \"WINDIR\" Environment Variable.");
                }

                // Existence is tested a second time because the dialogs above can stay open for a
                // while. If the file is gone by the time the user confirms, the else branch throws
                // and the error dialog reports it.
                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(infCache1Path))
                {
                    // The two log lines surround the delete, so the success line is written only
                    // if DeleteFileSystemObject returns without throwing.
                    WriteMessageLog("Deleting the \"INFCACHE.1\" file in \"" + infCache1Path + "\" ...");

                    DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(infCache1Path);

                    WriteMessageLog("Deleting the \"INFCACHE.1\" file \"" + infCache1Path + "\" ... success.");

                }
                else
                {
                    throw new FileNotFoundException("Could not get the full Path to the \"INFCACHE.1\" File.");
                }
            }
            catch (Exception ex)
            {
                // Every failure in this handler ends here, so the user sees a dialog and the form
                // stays open.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }

        }

        /// <summary>
        /// Shows all detected devices and rebuilds the view. Clicking the item that is already
        /// checked returns at once, so no needless rebuild is done. The two handlers below follow
        /// the same pattern, each with its own mode.
        /// </summary>
        private void showAllDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem) sender).Checked)
            {
                // All ready checked dont need to do anything
                return;
            }

            // The chosen mode is stored in DeviceViewBuildingMode before the rebuild runs. The
            // rebuild call itself gets DefaultBuildingMode as its second argument, which is the
            // same call the reload handler makes.
            DeviceViewBuildingMode = DRDataStructures.DevicesViewBuildingMode.AllDetected;
            BuildSystemHardwareDevicesList(true, DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
        }

        /// <summary>
        /// Same pattern as above; this one selects the mode for present and active devices only.
        /// </summary>
        private void showOnlyPresentDevicesToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                // All ready checked dont need to do anything
                return;
            }

            DeviceViewBuildingMode = DRDataStructures.DevicesViewBuildingMode.AllPresentActive;
            BuildSystemHardwareDevicesList(true, DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
        }

        /// <summary>
        /// Same pattern as above; this one selects the mode for hidden and detached devices only.
        /// </summary>
        private void showOnlyHiddenDetachedDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                // All ready checked dont need to do anything
                return;
            }

            DeviceViewBuildingMode = DRDataStructures.DevicesViewBuildingMode.AllHiddenDetached;
            BuildSystemHardwareDevicesList(true, DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
        }

        /// <summary>
        /// Starts verifier.exe from the system directory through the elevated launcher, with no
        /// arguments. If the launch throws, the error goes to the standard dialog.
        /// </summary>
        private void driverVerifierToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Driver Verifier", DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "verifier.exe", string.Empty);
            }
            catch (Exception exception)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception, this);
            }
        }

        /// <summary>
        /// Opens devmgmt.msc from the system directory the same way, through the elevated launcher
        /// and with an empty argument string.
        /// </summary>
        private void windowsDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Device Manager", DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "devmgmt.msc", string.Empty);
            }
            catch (Exception exception)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception, this);
            }
        }

        /// <summary>
        /// Opens the Windows device properties dialog for the current selection, using the local
        /// machine name. Unlike most handlers in this file, it has no try block around the calls.
        /// </summary>
        private void devicePropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var node = GetSelectedDevice();
            DRStaticMethods.DeviceOperations.ShowWindowsDevicePropertiesDialog(DRStaticData.WindowsEnvironment.MachineName, node);
        }

        /// <summary>
        /// Exports whatever the active tab shows. The devices tab exports the tree, and four other
        /// tabs each export their own list view with a matching dialog title and heading. Any other
        /// tab matches none of the branches, and nothing is exported.
        /// </summary>
        private void exportDevicesListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                {
                    // The dialog title starts with the assembly name and version, followed by a
                    // text that names the content being exported.
                    DRStaticMethods.TreeViewOperations.SaveDevicesTreeViewContent(drTreeViewDRAvailableDevicesTree, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Exporting Devices Tree ...");
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                {
                    DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewDRAvailableDevicesList, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Exporting Devices List ...", "Details: Devices on System");
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDriversAndServices)
                {
                    DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassDriversAndServices, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Exporting Drivers/Services List ...", "Details: Services/Drivers on System");
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageMemoryLoadedDrivers)
                {
                    DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassInMemoryLoadedDrivers, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Exporting Memory Loaded Drivers List ...", "Details: Memory Loaded Drivers List on System");
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageSystemRunningProcesses)
                {
                    DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassSystemRunningProcesses, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Exporting System Processes List ...", "Details: System Processes List on System");
                }
            }
            catch (Exception exception)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception, this);
            }
        }

        /// <summary>
        /// Click handler for every generated Copy submenu entry. The entry's Tag holds the column
        /// index and device instance id that the Opening handler stored when it built the submenu.
        /// </summary>
        private void mnuCopyDeviceIndexName_Click(object sender, EventArgs e)
        {
            try
            {
                // The as cast gives null when the Tag is not a selector, and the member access
                // below then throws into the catch block.
                var copyNodeSelector = (((ToolStripMenuItem)(sender)).Tag as DRDataStructures.ListNodeColumnDeviceCopySelector);

                // The text is read again from the list view at click time, not from the menu
                // caption: the first row whose device instance id is the whole id. If nothing
                // matches, the result is null and the exception goes to the error dialog.
                string stringToCopy = DRStaticMethods.ListViewOperations.FindListViewItemByDeviceInstanceId(drListViewDRAvailableDevicesList, copyNodeSelector.DeviceID).SubItems[copyNodeSelector.Index].Text;

                // Only the text of the one cell the selector names is put on the clipboard.
                DRStaticMethods.ControlOperations.SetClipboardText(stringToCopy);

            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Runs before the devices context menu appears and rebuilds its state from the current
        /// selection. It first clears the generated submenus and cancels the opening when nothing
        /// is selected. Next it sets visibility and captions by node kind. Last, it handles the
        /// active tab: for the list or the tree it sets images, the name caption and enablement,
        /// and regenerates the submenus for device nodes.
        /// </summary>
        private void contextMenuStripDRDevicesMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Copy is enabled again on every opening because the tree branch below disables it
                // for nodes that are not devices.
                copyToolStripMenuItem.Enabled = true;
                // The submenus are emptied first, so entries from a previous opening never remain.
                // This matters most for the online search submenu, which the tree branch does not
                // clear again.
                copyToolStripMenuItem.DropDownItems.Clear();
                drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Clear();
                drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.DropDownItems.Clear();

                var node = GetSelectedDevice();

                // The whole menu is enabled only while some device is selected.
                contextMenuStripDRDevicesMenu.Enabled = DRStaticMethods.RuntimeOperations.IsObjectNotNull(node);

                // With no selection, the captions go back to their neutral texts, and setting
                // e.Cancel stops the menu from showing at all.
                if (node == null)
                {
                    selectedDeviceNamedrToolStripMenuItemClass.Text = "Nothing Selected";
                    deviceDetailsToolStripMenuItem.Text = "Details ...";
                    deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "Registry Data Details ...";
                    drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print Information ...";
                    e.Cancel = true;
                    return;
                }

                // Always true at this point, because a null node has already returned above.
                if (node != null)
                {
                    // The device-only items and separator are visible only for device nodes; root
                    // and class nodes hide them.
                    deviceOperationsAndCommandsdrToolStripMenuItemClass.Visible = node.IsDeviceNode;
                    drToolStripSeparatorClassLowerDeviceDescription.Visible = node.IsDeviceNode;
                    drToolStripMenuItemClassOpenSearchWithDeviceProperty.Visible = node.IsDeviceNode;
                    drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Visible = node.IsDeviceNode;
                    copyToolStripMenuItem.Visible = node.IsDeviceNode;
                    devicePropertiesToolStripMenuItem.Visible = node.IsDeviceNode;
                    deviceAdvancedPropertiesdrToolStripMenuItemClass.Visible = node.IsDeviceNode;

                    // Picks captions by node kind, testing root, then class, then device; the
                    // first matching kind wins.
                    if (node.IsRootNode)
                    {
                        deviceDetailsToolStripMenuItem.Text = "System Details ...";
                        deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "System Registry Data Details ...";
                        drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print System Information ...";
                    }
                    else if (node.IsClassNode)
                    {
                        deviceDetailsToolStripMenuItem.Text = "Device Class Details ...";
                        deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "Device Class Registry Data Details ...";
                        drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print Device Class Information ...";
                    }
                    else if (node.IsDeviceNode)
                    {
                        deviceDetailsToolStripMenuItem.Text = "Device Details ...";
                        deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "Device Registry Data Details ...";
                        drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print Device Information ...";
                    }
                }

                // Check if the Devices List is selected
                if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                {
                    // If no devices are listed just disable the context menu ...
                    contextMenuStripDRDevicesMenu.Enabled = Convert.ToBoolean(drListViewDRAvailableDevicesList.Items.Count);

                    // An empty list leaves the menu disabled and returns. This also skips the
                    // operating system adjustment at the end of the handler.
                    if (!contextMenuStripDRDevicesMenu.Enabled)
                    {
                        return;
                    }

                    // If there are devices, process what has been clicked

                    var selectedNode = GetSelectedDevice();

                    // The machine root uses the first image in the class image list. Any other
                    // node looks up its image by key, using the string form of its device class
                    // GUID.
                    if (selectedNode.DeviceClassGuid == DRStaticData.HardwareAndDevicesInformation.DevicesMachineRootGuid)
                    {
                        deviceOperationsAndCommandsdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[0];
                    }
                    else
                    {
                        deviceOperationsAndCommandsdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[selectedNode.DeviceClassGuid.ToString()];
                    }
                    // The name header shows the same image as the operations item.
                    selectedDeviceNamedrToolStripMenuItemClass.Image = deviceOperationsAndCommandsdrToolStripMenuItemClass.Image;

                    // In the list tab, the caption is the text of the first selected row.
                    selectedDeviceNamedrToolStripMenuItemClass.Text = drListViewDRAvailableDevicesList.SelectedItems[0].Text;

                    // Expand All and Collapse All only visible when in Tree View...

                    expandAllNodesToolStripMenuItem.Visible = false;
                    collapseAllNodesToolStripMenuItem.Visible = false;

                    // Do specific things depending on whether if we are on a Root or Class or Device node ....
                    // First check to see if we are on a device node ...

                    if (selectedNode.IsDeviceNode)
                    {

                        copyToolStripMenuItem.DropDownItems.Clear();
                        drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Clear();
                        drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.DropDownItems.Clear();

                        // For each column on the listview we will add a Copy command to the context menu so that the users
                        // can just select the copy part of the menu and take the text to copy ...

                        foreach (ColumnHeader listViewHeader in drListViewDRAvailableDevicesList.Columns)
                        {
                            // from the first list item, copy the items at the specified columns...

                            string tempString = drListViewDRAvailableDevicesList.SelectedItems[0].SubItems[listViewHeader.Index].Text.Trim();

                            // Each column gets three entries: copy, in-app search and online
                            // search.
                            var menuOption = new DRToolStripMenuItemClass();

                            var openInSearchContextMenuOption = new DRToolStripMenuItemClass();

                            var openInOnlineSearchContextMenuOption = new DRToolStripMenuItemClass();

                            // The selector pairs this column's index with the device's instance
                            // id; for column 2 it holds index 2 and the selected device's id. All
                            // three entries share this one object as their Tag, so they always act
                            // on the same cell.
                            var itemMethods = new DRDataStructures.ListNodeColumnDeviceCopySelector(listViewHeader.Index, selectedNode.DeviceInstanceId);

                            menuOption.Tag = itemMethods;
                            openInSearchContextMenuOption.Tag = menuOption.Tag;
                            openInOnlineSearchContextMenuOption.Tag = openInSearchContextMenuOption.Tag;

                            menuOption.Image = copyToolStripMenuItem.Image;
                            openInSearchContextMenuOption.Image = drToolStripMenuItemClassOpenSearchWithDeviceProperty.Image;
                            openInOnlineSearchContextMenuOption.Image = drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Image;

                            // Emptiness is judged on the trimmed text, so a cell holding only
                            // spaces counts as empty. The click handlers later read the cell
                            // without trimming.
                            if (tempString.Length == 0)
                            {
                                menuOption.Enabled = false;

                                // Assign the column name to the Menu Option, and Put "No Info Available" as Text for no information
                                // in the List view column

                                menuOption.Text = listViewHeader.Text + " [No Info available]";
                                menuOption.Name = listViewHeader.Text;
                                // The search entries copy Enabled, Text and Name from the copy
                                // entry in a chain, so all three entries always match.
                                openInSearchContextMenuOption.Enabled = menuOption.Enabled;
                                openInSearchContextMenuOption.Text = menuOption.Text;
                                openInSearchContextMenuOption.Name = menuOption.Name;
                                openInOnlineSearchContextMenuOption.Enabled = openInSearchContextMenuOption.Enabled;
                                openInOnlineSearchContextMenuOption.Text = openInSearchContextMenuOption.Text;
                                openInOnlineSearchContextMenuOption.Name = openInSearchContextMenuOption.Name;

                            }
                            else
                            {
                                // Assign the column name to the Menu Option, and Put the copy string as the explicit text from the list view

                                menuOption.Text = listViewHeader.Text + @" [" + tempString + @"]";
                                // For a column headed Class whose cell holds Ports, the caption
                                // reads Class [Ports]. Name is the bare header text in both
                                // branches.
                                menuOption.Name = listViewHeader.Text;
                                menuOption.Enabled = true;
                                openInSearchContextMenuOption.Enabled = menuOption.Enabled;
                                openInSearchContextMenuOption.Text = menuOption.Text;
                                openInSearchContextMenuOption.Name = menuOption.Name;
                                openInOnlineSearchContextMenuOption.Enabled = openInSearchContextMenuOption.Enabled;
                                openInOnlineSearchContextMenuOption.Text = openInSearchContextMenuOption.Text;
                                openInOnlineSearchContextMenuOption.Name = openInSearchContextMenuOption.Name;
                            }

                            // Set the event handler to handle when the menu optoins are clicked

                            menuOption.Click += mnuCopyDeviceIndexName_Click;
                            // Each entry gets a fresh handler subscription. Old entries are
                            // discarded when the submenus are cleared on the next opening.
                            openInSearchContextMenuOption.Click += mnuSearchDeviceIndexName_Click;
                            openInOnlineSearchContextMenuOption.Click += mnuOnlineSearchIndexName_Click;

                            // Entries are added in the order of the list view's Columns
                            // collection, so the submenu order follows the column order.
                            copyToolStripMenuItem.DropDownItems.Add(menuOption);
                            drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Add(openInSearchContextMenuOption);
                            drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.DropDownItems.Add(openInOnlineSearchContextMenuOption);

                            // Lets the message loop process pending messages after each column
                            // while the menus are being built.
                            Application.DoEvents();
                        }

                        // All menu options active since this is a device with properties ...
                        deviceProblemWizardtoolStripMenuItem.Enabled = true;
                        backupSelectedDevicesDriverstoolStripMenuItem.Enabled = true;
                        savedetailedDeviceInformationtoolStripMenuItem.Enabled = true;
                        enableDeviceToolStripMenuItem.Enabled = true;
                        disableDeviceToolStripMenuItem.Enabled = true;
                        tryEjectDeviceToolStripMenuItem.Enabled = true;
                        updateDeviceDriverToolStripMenuItem.Enabled = true;
                        // In the list tab, the jump item offered goes to the tree view, and the
                        // jump to the list stays hidden.
                        jumpToDeviceInListViewToolStripMenuItem.Visible = false;
                        jumpToDeviceInTreeViewToolStripMenuItem.Visible = true;
                        startSelectedDevicedrToolStripMenuItemClass.Enabled = true;
                        stopSelectedDevicedrToolStripMenuItemClass.Enabled = true;
                        drToolStripMenuItemClassOpenSearchWithDeviceProperty.Enabled = true;

                    }
                    else
                    {
                        // For a row that is not a device, the list tab leaves backup enabled,
                        // while the tree tab disables it.
                        deviceProblemWizardtoolStripMenuItem.Enabled = false;
                        backupSelectedDevicesDriverstoolStripMenuItem.Enabled = true;
                        savedetailedDeviceInformationtoolStripMenuItem.Enabled = false;
                        enableDeviceToolStripMenuItem.Enabled = false;
                        disableDeviceToolStripMenuItem.Enabled = false;
                        tryEjectDeviceToolStripMenuItem.Enabled = false;
                        updateDeviceDriverToolStripMenuItem.Enabled = false;
                        jumpToDeviceInListViewToolStripMenuItem.Visible = false;
                        jumpToDeviceInTreeViewToolStripMenuItem.Visible = false;
                        startSelectedDevicedrToolStripMenuItemClass.Enabled = false;
                        stopSelectedDevicedrToolStripMenuItemClass.Enabled = false;
                        drToolStripMenuItemClassOpenSearchWithDeviceProperty.Enabled = false;

                    }
                }
                // Check if the devices tree is selected...
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                {
                    // If no devices are listed just disable the context menu ...
                    contextMenuStripDRDevicesMenu.Enabled = Convert.ToBoolean(drTreeViewDRAvailableDevicesTree.Nodes.Count);

                    if (!contextMenuStripDRDevicesMenu.Enabled)
                    {
                        return;
                    }

                    // Expand and Collapse visibility

                    expandAllNodesToolStripMenuItem.Visible = true;
                    // Expand All and Collapse All are shown only while the tree tab is active.
                    collapseAllNodesToolStripMenuItem.Visible = true;

                    // If no devices are listed just disable the context menu ...

                    contextMenuStripDRDevicesMenu.Enabled = Convert.ToBoolean(drTreeViewDRAvailableDevicesTree.Nodes.Count);

                    if (!contextMenuStripDRDevicesMenu.Enabled)
                    {
                        return;
                    }

                    // If there are devices, process what has been clicked

                    var selectedNode = GetSelectedDevice();

                    if (selectedNode.DeviceClassGuid == DRStaticData.HardwareAndDevicesInformation.DevicesMachineRootGuid)
                    {
                        deviceOperationsAndCommandsdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[0];
                    }
                    else
                    {
                        deviceOperationsAndCommandsdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[selectedNode.DeviceClassGuid.ToString()];
                    }
                    selectedDeviceNamedrToolStripMenuItemClass.Image = deviceOperationsAndCommandsdrToolStripMenuItemClass.Image;

                    // In the tree tab, the caption comes from the tree's selected node, not from a
                    // list row.
                    selectedDeviceNamedrToolStripMenuItemClass.Text = drTreeViewDRAvailableDevicesTree.SelectedNode.Text;

                    // Get the related Devices node...

                    ListViewItem deviceItem = drListViewDRAvailableDevicesList.FindItemWithText(selectedNode.DeviceInstanceId);

                    //=============================
                    // Device Operation Functions
                    //=============================

                    // Now enable or disable the enable/disable functions for the available node ...

                    enableDeviceToolStripMenuItem.Enabled = selectedNode.IsDeviceNode;

                    // For the tree, the cell texts come from deviceItem, the devices list row that
                    // FindItemWithText returns for the selected instance id. FindItemWithText
                    // matches text that begins with the given value.
                    if (selectedNode.IsDeviceNode)
                    {
                        // Only the copy and search submenus are cleared here; the online search
                        // submenu was already emptied at the top of the handler.
                        copyToolStripMenuItem.DropDownItems.Clear();
                        drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Clear();

                        // For each column on the listview we will add a Copy command to the context menu so that the users
                        // can just select the copy part of the menu and take the text to copy ...

                        foreach (ColumnHeader listViewHeader in drListViewDRAvailableDevicesList.Columns)
                        {
                            // from the first list item, copy the items at the specified columns...

                            string tempString = deviceItem.SubItems[listViewHeader.Index].Text.Trim();

                            var menuOption = new DRToolStripMenuItemClass();
                            var openInSearchContextMenuOption = new DRToolStripMenuItemClass();
                            var openInOnlineSearchContextMenuOption = new DRToolStripMenuItemClass();

                            // The selector is created once and shared through Tag by all three
                            // entries, as in the list branch.
                            menuOption.Tag = new DRDataStructures.ListNodeColumnDeviceCopySelector(listViewHeader.Index, selectedNode.DeviceInstanceId);

                            openInSearchContextMenuOption.Tag = menuOption.Tag;
                            openInOnlineSearchContextMenuOption.Tag = openInSearchContextMenuOption.Tag;

                            menuOption.Image = copyToolStripMenuItem.Image;
                            openInSearchContextMenuOption.Image = drToolStripMenuItemClassOpenSearchWithDeviceProperty.Image;
                            openInOnlineSearchContextMenuOption.Image = drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Image;

                            if (tempString.Length == 0)
                            {
                                menuOption.Enabled = false;

                                // Assign the column name to the Menu Option, and Put "No Info Available" as Text for no information
                                // in the List view column

                                menuOption.Text = listViewHeader.Text + " [No Info available]";
                                menuOption.Name = listViewHeader.Text;
                                openInSearchContextMenuOption.Enabled = menuOption.Enabled;
                                openInSearchContextMenuOption.Text = menuOption.Text;
                                openInSearchContextMenuOption.Name = menuOption.Name;
                                openInOnlineSearchContextMenuOption.Enabled = openInSearchContextMenuOption.Enabled;
                                openInOnlineSearchContextMenuOption.Text = openInSearchContextMenuOption.Text;
                                openInOnlineSearchContextMenuOption.Name = openInSearchContextMenuOption.Name;

                            }
                            else
                            {
                                // Assign the column name to the Menu Option, and Put the copy string as the explicit text from the list view

                                menuOption.Text = listViewHeader.Text + @" [" + tempString + @"]";
                                menuOption.Name = listViewHeader.Text;
                                menuOption.Enabled = true;
                                openInSearchContextMenuOption.Enabled = menuOption.Enabled;
                                openInSearchContextMenuOption.Text = menuOption.Text;
                                openInSearchContextMenuOption.Name = menuOption.Name;
                                openInOnlineSearchContextMenuOption.Enabled = openInSearchContextMenuOption.Enabled;
                                openInOnlineSearchContextMenuOption.Text = openInSearchContextMenuOption.Text;
                                openInOnlineSearchContextMenuOption.Name = openInSearchContextMenuOption.Name;
                            }

                            // Set the event handler to handle when the menu optoins are clicked

                            menuOption.Click += mnuCopyDeviceIndexName_Click;
                            openInSearchContextMenuOption.Click += mnuSearchDeviceIndexName_Click;
                            openInOnlineSearchContextMenuOption.Click += mnuOnlineSearchIndexName_Click;

                            copyToolStripMenuItem.DropDownItems.Add(menuOption);
                            drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Add(openInSearchContextMenuOption);
                            drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.DropDownItems.Add(openInOnlineSearchContextMenuOption);

                            Application.DoEvents();
                        }

                        // All menu options active since this is a device with properties ...
                        deviceProblemWizardtoolStripMenuItem.Enabled = true;
                        backupSelectedDevicesDriverstoolStripMenuItem.Enabled = true;
                        savedetailedDeviceInformationtoolStripMenuItem.Enabled = true;
                        enableDeviceToolStripMenuItem.Enabled = true;
                        disableDeviceToolStripMenuItem.Enabled = true;
                        tryEjectDeviceToolStripMenuItem.Enabled = true;
                        updateDeviceDriverToolStripMenuItem.Enabled = true;
                        // In the tree tab, the jump item offered goes to the list view instead.
                        jumpToDeviceInListViewToolStripMenuItem.Visible = true;
                        jumpToDeviceInTreeViewToolStripMenuItem.Visible = false;
                        startSelectedDevicedrToolStripMenuItemClass.Enabled = true;
                        stopSelectedDevicedrToolStripMenuItemClass.Enabled = true;
                        drToolStripMenuItemClassOpenSearchWithDeviceProperty.Enabled = true;
                    }
                    else if (!selectedNode.IsDeviceNode)
                    {
                        deviceProblemWizardtoolStripMenuItem.Enabled = false;
                        backupSelectedDevicesDriverstoolStripMenuItem.Enabled = false;
                        savedetailedDeviceInformationtoolStripMenuItem.Enabled = false;
                        enableDeviceToolStripMenuItem.Enabled = false;
                        disableDeviceToolStripMenuItem.Enabled = false;
                        tryEjectDeviceToolStripMenuItem.Enabled = false;
                        updateDeviceDriverToolStripMenuItem.Enabled = false;
                        jumpToDeviceInListViewToolStripMenuItem.Visible = false;
                        jumpToDeviceInTreeViewToolStripMenuItem.Visible = false;
                        startSelectedDevicedrToolStripMenuItemClass.Enabled = false;
                        stopSelectedDevicedrToolStripMenuItemClass.Enabled = false;
                        drToolStripMenuItemClassOpenSearchWithDeviceProperty.Enabled = false;
                    }

                    // Remove, properties, registry key, copy and advanced properties are set only
                    // in this tree branch. In the list tab they keep whatever state an earlier
                    // opening left.
                    if (selectedNode != null)
                    {
                        if (selectedNode.IsDeviceNode)
                        {
                            toolStripMenuItemRemoveDevice.Enabled = true;
                            devicePropertiesToolStripMenuItem.Enabled = true;
                            openDeviceRegistryKeyToolStripMenuItem.Enabled = true;
                            copyToolStripMenuItem.Enabled = true;
                            deviceAdvancedPropertiesdrToolStripMenuItemClass.Enabled = true;
                        }
                        else
                        {
                            toolStripMenuItemRemoveDevice.Enabled = false;
                            devicePropertiesToolStripMenuItem.Enabled = false;
                            openDeviceRegistryKeyToolStripMenuItem.Enabled = false;
                            // For nodes that are not devices, the copy submenu is emptied and
                            // disabled, which is why copy is enabled again at the top of the
                            // handler.
                            copyToolStripMenuItem.DropDownItems.Clear();
                            copyToolStripMenuItem.Enabled = false;
                            deviceAdvancedPropertiesdrToolStripMenuItemClass.Enabled = false;

                        }
                    }
                }

                // Runs after all items are set. It is skipped when the list or tree is empty and
                // the handler returns early, and also when an exception is thrown first.
                ModifyDeviceMenuesForTargetOperatingSystem();

            }
            catch (Exception exception)
            {
                // An exception here still lets the menu open in whatever state it had reached.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception, this);
            }
        }

        /// <summary>
        /// Reads the current text of the cell the selector names, logs it, and opens an online
        /// search for it. The cell is found again through the device instance id, so a row that has
        /// since disappeared makes the lookup fail, and the error dialog shows it.
        /// </summary>
        private void mnuOnlineSearchIndexName_Click(object sender, EventArgs e)
        {
            try
            {
                string stringToOnlineSearch = string.Empty;

                // The cast throws if the sender is not a DRToolStripMenuItemClass; that exception
                // is caught below.
                var menuOption = ((DRToolStripMenuItemClass)(sender));

                var columnDeviceCopySelector =
                    (menuOption.Tag as DRDataStructures.ListNodeColumnDeviceCopySelector);

                // The text is read when the entry is clicked, not taken from the entry's caption,
                // so the bracketed value shown in the menu is not part of the search.
                stringToOnlineSearch = DRStaticMethods.ListViewOperations.FindListViewItemByDeviceInstanceId(drListViewDRAvailableDevicesList,
                        columnDeviceCopySelector.DeviceID).SubItems[columnDeviceCopySelector.Index].Text;

                WriteMessageLog(@"Online Search for """ + stringToOnlineSearch + @"""");

                DRStaticMethods.ShellProcessOperations.OpenOnlineSearchForString_NonElevatedIfPossible_ThrowsException(stringToOnlineSearch);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Same lookup as the online search handler, but the text is passed to the search form,
        /// which prepares a new search tab with it.
        /// </summary>
        private void mnuSearchDeviceIndexName_Click(object sender, EventArgs e)
        {
            try
            {
                string stringToSearch = string.Empty;

                var menuOption = ((DRToolStripMenuItemClass)(sender));

                var columnDeviceCopySelector = (menuOption.Tag as DRDataStructures.ListNodeColumnDeviceCopySelector);

                stringToSearch = DRStaticMethods.ListViewOperations.FindListViewItemByDeviceInstanceId(drListViewDRAvailableDevicesList, columnDeviceCopySelector.DeviceID).SubItems[columnDeviceCopySelector.Index].Text;

                // The second argument is false for every search started from this menu.
                DRSearchForDeviceForm.AddSearchTabAndPrepareSearch(stringToSearch, false);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Saves the message log to a file the user picks. Any dialog result except Cancel goes
        /// ahead and writes the file.
        /// </summary>
        private void saveMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The filter has two entries: text files by extension, and every file through the
                // bare * pattern.
                saveFileDialogDRExportDL.Filter = @"Text files (.txt)|*.txt|All files|*";
                saveFileDialogDRExportDL.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Device Remover Messages ...";
                if (saveFileDialogDRExportDL.ShowDialog() != DialogResult.Cancel)
                {
                    WriteMessageLog("Saving Device Remover Messages to \"" + saveFileDialogDRExportDL.FileName + "\"...");
                    // The PlainText stream type writes the log without rich text formatting. The
                    // success line is logged only after SaveFile returns.
                    drRichTextBoxExDRMessages.SaveFile(saveFileDialogDRExportDL.FileName, RichTextBoxStreamType.PlainText);
                    WriteMessageLog("Saving Device Remover Messages to \"" + saveFileDialogDRExportDL.FileName + "\" ... success.");
                }
            }
            catch (Exception exception)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception, this);
            }
        }

        private void reloadDevicesListToolStripMenuItemContext_Click(object sender, EventArgs e)
        {
            // Rebuilds with the mode already stored in the form; DeviceViewBuildingMode is not
            // changed here.
            BuildSystemHardwareDevicesList(true, DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
        }

        /// <summary>
        /// Asks for privileged execution first; Cancel returns before the selection is read or
        /// anything is logged.
        /// </summary>
        private void openDeviceRegistryKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification) == DialogResult.Cancel)
                {
                    return;
                }

                // A null selection makes the log line below throw, and the catch block shows that
                // error.
                var node = GetSelectedDevice();
                WriteMessageLog("Opening Device Registry Key for: " + node.DeviceSoftwareRegistryKey + " - " + node.DeviceName + " - " + node.DeviceFriendlyName + " - " + node.DeviceInstanceId + " ... ");
                // The device's software registry key is passed through
                // GetRegistryPathWithoutHKRootNode and then handed to the registry editor call.
                // The success line that follows is written only if that call returns without
                // throwing.
                DRStaticMethods.RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(node.DeviceSoftwareRegistryKey));
                WriteMessageLog("Opening Device Registry Key for: " + node.DeviceSoftwareRegistryKey + " - " + node.DeviceName + " - " + node.DeviceFriendlyName + " - " + node.DeviceInstanceId + " ... success.");


            }
            catch (Exception exception)
            {
                // Errors from the prompt, the path handling or the editor launch all end in the
                // standard error dialog.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception, this);
            }
        }

        #endregion Methods 
    }
}
