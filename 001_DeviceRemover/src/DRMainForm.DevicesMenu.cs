/*
 * Handles the main form's menu commands for the device views: exporting the active tab, building
 * the device context menu each time it opens, acting on single column values of the selected
 * device, saving the message log, launching system tools, starting a new device installation and
 * forwarding remove commands to the form's buttons. When the context menu opens, it creates one
 * copy, one search and one online-search entry for each column of the devices list, and tags each
 * entry with a ListNodeColumnDeviceCopySelector holding the column index and device instance ID.
 * The three value handlers read that tag and look the value up again in the devices list, so they
 * depend on that list still containing the device. Most handlers use the same failure path: the
 * exception goes to debug output and the message log, then a modal DRExceptionForm shows it with
 * the current stack trace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.Win32;

using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Globals.DRWin32API;



namespace DeviceRemover {
internal partial class DRMainForm : DRBaseForm {

    // exportDevicesListToolStripMenuItem_Click
    private void exportDevicesListToolStripMenuItem_Click(object sender, EventArgs e) {
        // Picks the exporter from the selected tab: the devices tree uses the tree saver, and the
        // four list tabs use the list saver with their own heading text. Both get a dialog title
        // built from the assembly name and version. If the selected tab matches none of the five
        // pages, nothing is exported and no message is shown.
        try {
            if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree) {
                DRStaticMethods.TreeViewOperations.SaveTreeViewContent(drTreeViewDRAvailableDevicesTree, (DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - " + "Exporting Devices Tree ..."));
            } else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList) {
                DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewDRAvailableDevicesList, (DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - " + "Exporting Devices List ..."), "Details: Devices on System");
            } else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDriversAndServices) {
                DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassDriversAndServices, (DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - " + "Exporting Drivers/Services List ..."), "Details: Services/Drivers on System");
            } else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageMemoryLoadedDrivers) {
                DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassInMemoryLoadedDrivers, (DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - " + "Exporting Memory Loaded Drivers List ..."), "Details: Memory Loaded Drivers List on System");
            } else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageSystemProcessesAndHandles) {
                DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassSystemRunningProcesses, (DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - " + "Exporting System Processes List ..."), "Details: System Processes List on System");
            }
        } catch (Exception exc) {
            // Failures are reported three ways in this order: the debugger output, the in-form
            // message log, then a modal exception dialog, which blocks the form until it is
            // closed.
            DRStaticMethods.DebuggingOperations.OutputDebugStringError(("\n" + exc.ToString() + "\n"));

            WriteMessageLog(("Error: " + exc.ToString()));

            DRExceptionForm uForm = new DRExceptionForm(this, exc, new StackTrace(true));
            uForm.ShowDialog();
        }
    }


    // mnuCopyDeviceIndexName_Click
    private void mnuCopyDeviceIndexName_Click(object sender, EventArgs e) {
        try {
            string TargetValue = string.Empty;

            // The sender is the generated submenu entry, and its Tag is the selector that the
            // context menu's opening handler attached. Only entries built there should be wired to
            // this handler.
            ToolStripMenuItem DRmnuItem = (ToolStripMenuItem)sender;
            ListNodeColumnDeviceCopySelector nSelector = (ListNodeColumnDeviceCopySelector)DRmnuItem.Tag;

            // FindItemWithText with includeSubItemsInSearch true and startIndex 0 returns the
            // first row whose text or any subitem matches the instance ID. The column index then
            // picks the subitem, so a selector with Index 2 copies the text of that row's third
            // column. A null result or an out-of-range index throws, and the catch block reports
            // it.
            TargetValue = drListViewDRAvailableDevicesList.FindItemWithText(nSelector.DeviceID, true, 0).SubItems[nSelector.Index].Text;

            // The value is placed on the clipboard as plain text and then echoed to the message
            // log, so the user can see what was copied.
            DRStaticMethods.ControlOperations.SetClipboardText(TargetValue, TextDataFormat.Text);

            WriteMessageLog(("Clipboard Text Data set to : " + TargetValue));
        } catch (Exception exc1) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError(("\n" + exc1.ToString() + "\n"));

            WriteMessageLog(("Error: " + exc1.ToString()));

            DRExceptionForm uForm1 = new DRExceptionForm(this, exc1, new StackTrace(true));
            uForm1.ShowDialog();
        }
    }


    // contextMenuStripDRDevicesMenu_Opening
    /// <summary>
    /// Learn: https://msdn.microsoft.com/de-de/library/awbftdfh.aspx
    /// 
    /// [...]
    /// You can create new menu items and set their properties in
    /// a MouseDown or MouseUp message handler, 
    /// but you cannot create or modify menu items in the Popup event of a ContextMenu
    /// because Windows no longer considers this to be an interactive operation. 
    /// </summary>
    private void contextMenuStripDRDevicesMenu_Opening(object sender, CancelEventArgs e) {
        // Runs before the menu is drawn, and rebuilds the whole menu state from the current
        // selection on every opening.
        try {
            copyToolStripMenuItem.Enabled = true;
            // The three generated submenus are emptied first so that entries from an earlier
            // opening, possibly for another device, never remain; the column loops below fill them
            // again.
            copyToolStripMenuItem.DropDownItems.Clear();

            drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Clear();

            drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.DropDownItems.Clear();


            // GetSelectedDevice returns the device for the active view. A null result disables the
            // whole menu and, a few lines below, cancels the opening.
            DeviceInstanceObject SelectedDevice = GetSelectedDevice();

            if (DRStaticMethods.RuntimeOperations.IsObjectNotNull(SelectedDevice) == false) {
                contextMenuStripDRDevicesMenu.Enabled = false;
            } else {
                contextMenuStripDRDevicesMenu.Enabled = true;
            }



            if (SelectedDevice == null) {
                selectedDeviceNamedrToolStripMenuItemClass.Text = "Nothing Selected";
                deviceDetailsToolStripMenuItem.Text = "Details ...";
                deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "Registry Data Details ...";
                drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print Information ...";

                // Setting Cancel keeps the menu from appearing at all. The return also skips the
                // per-tab setup and the operating system adjustment at the end.
                e.Cancel = true;

                return;
            } else if (SelectedDevice != null) {
                // Device-only commands are hidden rather than disabled for the root and class
                // nodes, so those nodes show a shorter menu.
                deviceOperationsAndCommandsdrToolStripMenuItemClass.Visible = SelectedDevice.IsDeviceNode;
                drToolStripSeparatorClassLowerDeviceDescription.Visible = SelectedDevice.IsDeviceNode;
                drToolStripMenuItemClassOpenSearchWithDeviceProperty.Visible = SelectedDevice.IsDeviceNode;
                drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Visible = SelectedDevice.IsDeviceNode;
                copyToolStripMenuItem.Visible = SelectedDevice.IsDeviceNode;
                devicePropertiesToolStripMenuItem.Visible = SelectedDevice.IsDeviceNode;
                deviceAdvancedPropertiesdrToolStripMenuItemClass.Visible = SelectedDevice.IsDeviceNode;

                // The root, class and device checks run in that order and the first true one sets
                // the labels. If none is true, the labels keep whatever text they had from the
                // previous opening.
                if (SelectedDevice.IsRootNode) {
                    deviceDetailsToolStripMenuItem.Text = "System Details ...";
                    deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "System Registry Data Details ...";
                    drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print System Information ...";
                } else if (SelectedDevice.IsClassNode) {
                    deviceDetailsToolStripMenuItem.Text = "Device Class Details ...";
                    deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "Device Class Registry Data Details ...";
                    drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print Device Class Information ...";
                } else if (SelectedDevice.IsDeviceNode) {
                    deviceDetailsToolStripMenuItem.Text = "Device Details ...";
                    deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "Device Registry Data Details ...";
                    drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print Device Information ...";
                }
            }



            // The list tab and the tree tab get separate setup. For any other tab only the steps
            // above and the final adjustment run.
            if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList) {
                // Convert.ToBoolean of an integer is true for any nonzero count, so an empty list
                // (0 items) disables the menu and returns early, skipping the final adjustment.
                contextMenuStripDRDevicesMenu.Enabled = Convert.ToBoolean(drListViewDRAvailableDevicesList.Items.Count);
                if (contextMenuStripDRDevicesMenu.Enabled == false)
                    return;


                DeviceInstanceObject DeviceObj = GetSelectedDevice();

                // The machine root class GUID uses image 0 of the class image list. Every other
                // class uses the image whose key is the class GUID's string form, the same key
                // used when the images were added.
                if (DeviceObj.DeviceClassGUID == DRStaticData.HardwareAndDevicesInformation.DevicesMachineRootGUID) {
                    deviceOperationsAndCommandsdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[0];
                } else {
                    deviceOperationsAndCommandsdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[DeviceObj.DeviceClassGUID.ToString()];
                }

                // The header entry shows the same class image as the operations entry, and the
                // text of the first selected row as its label.
                selectedDeviceNamedrToolStripMenuItemClass.Image = deviceOperationsAndCommandsdrToolStripMenuItemClass.Image;
                selectedDeviceNamedrToolStripMenuItemClass.Text = drListViewDRAvailableDevicesList.SelectedItems[0].Text;

                // Expand all and collapse all apply only to the tree, so they are hidden on the
                // list tab.
                expandAllNodesToolStripMenuItem.Visible = false;
                collapseAllNodesToolStripMenuItem.Visible = false;

                //
                //  only supported for a valid Device Node:
                //
                if (DeviceObj.IsDeviceNode == true) {
                    // These two submenus were already emptied at the start. Clearing again here
                    // still leaves each submenu with exactly one entry per column after the loop.
                    copyToolStripMenuItem.DropDownItems.Clear();
                    drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Clear();
                    drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.DropDownItems.Clear();

                    ListView.ColumnHeaderCollection ListViewHeaderCollection = drListViewDRAvailableDevicesList.Columns;

                    // One pass per list column. Each column yields three entries with the same
                    // label, one each for copy, local search and online search. Five columns give
                    // fifteen new menu items.
                    foreach (ColumnHeader TargetListColumn in ListViewHeaderCollection) {
                        // The value comes from the first selected row at the column's index, and
                        // is trimmed so that a value made only of spaces counts as empty below.
                        string TargetValue = drListViewDRAvailableDevicesList.SelectedItems[0].SubItems[TargetListColumn.Index].Text.Trim();

                        DRToolStripMenuItemClass mnuItem = new DRToolStripMenuItemClass();
                        DRToolStripMenuItemClass mnuSearch = new DRToolStripMenuItemClass();
                        DRToolStripMenuItemClass mnuOnlineSearch = new DRToolStripMenuItemClass();

                        // A single selector instance is shared by all three entries. It stores the
                        // column index and instance ID, not the text, so each click handler looks
                        // up the value again when it runs.
                        mnuItem.Tag = mnuSearch.Tag = mnuOnlineSearch.Tag = new ListNodeColumnDeviceCopySelector(TargetListColumn.Index, DeviceObj.DeviceInstanceID);

                        mnuItem.Image = copyToolStripMenuItem.Image;
                        mnuSearch.Image = drToolStripMenuItemClassOpenSearchWithDeviceProperty.Image;
                        mnuOnlineSearch.Image = drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Image;

                        // An empty value gives disabled entries labelled "[No Info available]".
                        // Otherwise the label is the column header followed by the value in
                        // brackets, for example "Class [USB]". The entry name is the column header
                        // in both cases.
                        if (TargetValue.Length == 0) {
                            mnuItem.Enabled = false;
                            mnuItem.Text = (TargetListColumn.Text + " [No Info available]");
                            mnuItem.Name = TargetListColumn.Text;

                            mnuSearch.Enabled = mnuItem.Enabled;
                            mnuSearch.Text = mnuItem.Text;
                            mnuSearch.Name = mnuItem.Name;

                            mnuOnlineSearch.Enabled = mnuSearch.Enabled;
                            mnuOnlineSearch.Text = mnuSearch.Text;
                            mnuOnlineSearch.Name = mnuSearch.Name;
                        } else {
                            mnuItem.Text = (TargetListColumn.Text + " [" + TargetValue + "]");
                            mnuItem.Name = TargetListColumn.Text;
                            mnuItem.Enabled = true;

                            mnuSearch.Enabled = mnuItem.Enabled;
                            mnuSearch.Text = mnuItem.Text;
                            mnuSearch.Name = mnuItem.Name;

                            mnuOnlineSearch.Enabled = mnuSearch.Enabled;
                            mnuOnlineSearch.Text = mnuSearch.Text;
                            mnuOnlineSearch.Name = mnuSearch.Name;
                        }

                        // events:
                        mnuItem.Click += new EventHandler(mnuCopyDeviceIndexName_Click);
                        mnuSearch.Click += new EventHandler(mnuSearchDeviceIndexName_Click);
                        mnuOnlineSearch.Click += new EventHandler(mnuOnlineSearchIndexName_Click);

                        // sub menu items:
                        copyToolStripMenuItem.DropDownItems.Add(mnuItem);
                        drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Add(mnuSearch);
                        drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.DropDownItems.Add(mnuOnlineSearch);

                        // Messages are processed after each column so the interface keeps
                        // responding while the submenus are built. Other queued events can run at
                        // this point, in the middle of the menu setup.
                        Application.DoEvents();
                    }

                    // For a device node on the list tab, the device commands are enabled, and only
                    // the jump-to-tree entry is offered because the list is already showing.
                    deviceProblemWizardtoolStripMenuItem.Enabled = true;
                    backupSelectedDevicesDriverstoolStripMenuItem.Enabled = true;
                    savedetailedDeviceInformationtoolStripMenuItem.Enabled = true;
                    enableDeviceToolStripMenuItem.Enabled = true;
                    disableDeviceToolStripMenuItem.Enabled = true;
                    tryEjectDeviceToolStripMenuItem.Enabled = true;
                    updateDeviceDriverToolStripMenuItem.Enabled = true;

                    jumpToDeviceInListViewToolStripMenuItem.Visible = false;
                    jumpToDeviceInTreeViewToolStripMenuItem.Visible = true;

                    startSelectedDevicedrToolStripMenuItemClass.Enabled = true;
                    stopSelectedDevicedrToolStripMenuItemClass.Enabled = true;

                    drToolStripMenuItemClassOpenSearchWithDeviceProperty.Enabled = true;
                } else {
                    // no information available to deal with:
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
            } else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree) {
                // Same empty check as for the list: a tree with no root nodes disables the menu
                // and returns before the final adjustment.
                contextMenuStripDRDevicesMenu.Enabled = Convert.ToBoolean(drTreeViewDRAvailableDevicesTree.Nodes.Count);
                if (contextMenuStripDRDevicesMenu.Enabled == false)
                    return;



                // Expand and collapse are shown only when the tree tab is active.
                expandAllNodesToolStripMenuItem.Visible = true;
                collapseAllNodesToolStripMenuItem.Visible = true;

                // Ensure:
                contextMenuStripDRDevicesMenu.Enabled = Convert.ToBoolean(drTreeViewDRAvailableDevicesTree.Nodes.Count);
                if (contextMenuStripDRDevicesMenu.Enabled == false) {
                    return;
                }



                // required only for submenus: 
                DeviceInstanceObject DeviceObj = GetSelectedDevice();


                // The image rule is the same as on the list tab: machine root class to image 0,
                // any other class to the image keyed by its GUID string.
                if (DeviceObj.DeviceClassGUID == DRStaticData.HardwareAndDevicesInformation.DevicesMachineRootGUID) {
                    deviceOperationsAndCommandsdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[0];
                } else {
                    deviceOperationsAndCommandsdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[DeviceObj.DeviceClassGUID.ToString()];
                }

                selectedDeviceNamedrToolStripMenuItemClass.Image = deviceOperationsAndCommandsdrToolStripMenuItemClass.Image;
                selectedDeviceNamedrToolStripMenuItemClass.Text = drTreeViewDRAvailableDevicesTree.SelectedNode.Text;


                //
                ListViewItem lvItem = drListViewDRAvailableDevicesList.FindItemWithText(DeviceObj.DeviceInstanceID);


                //
                //  only supported for a valid Device Node:
                //
                enableDeviceToolStripMenuItem.Enabled = DeviceObj.IsDeviceNode;
                // Builds the same per-column copy, search and online-search entries as on the list
                // tab, taking the values from the list row found above instead of from the list's
                // selection.
                if (DeviceObj.IsDeviceNode) {
                    copyToolStripMenuItem.DropDownItems.Clear();
                    drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Clear();

                    ListView.ColumnHeaderCollection ListViewHeaderCollection = drListViewDRAvailableDevicesList.Columns;

                    foreach (ColumnHeader TargetListColumn in ListViewHeaderCollection) {
                        // The column indexes of the list header are used to read the found row's
                        // subitems, so the menu keeps the list's column order even on the tree
                        // tab.
                        string TargetValue = lvItem.SubItems[TargetListColumn.Index].Text.Trim();

                        DRToolStripMenuItemClass mnuItem = new DRToolStripMenuItemClass();
                        DRToolStripMenuItemClass mnuSearch = new DRToolStripMenuItemClass();
                        DRToolStripMenuItemClass mnuOnlineSearch = new DRToolStripMenuItemClass();


                        mnuItem.Tag = mnuSearch.Tag = mnuOnlineSearch.Tag = new ListNodeColumnDeviceCopySelector(TargetListColumn.Index, DeviceObj.DeviceInstanceID);

                        mnuItem.Image = copyToolStripMenuItem.Image;

                        mnuSearch.Image = drToolStripMenuItemClassOpenSearchWithDeviceProperty.Image;
                        mnuOnlineSearch.Image = drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Image;

                        if (TargetValue.Length == 0) {
                            mnuItem.Enabled = false;
                            mnuItem.Text = (TargetListColumn.Text + " [No Info available]");
                            mnuItem.Name = TargetListColumn.Text;

                            mnuSearch.Enabled = mnuItem.Enabled;
                            mnuSearch.Text = mnuItem.Text;
                            mnuSearch.Name = mnuItem.Name;

                            mnuOnlineSearch.Enabled = mnuSearch.Enabled;
                            mnuOnlineSearch.Text = mnuSearch.Text;
                            mnuOnlineSearch.Name = mnuSearch.Name;
                        } else {
                            mnuItem.Text = (TargetListColumn.Text + " [" + TargetValue + "]");
                            mnuItem.Name = TargetListColumn.Text;
                            mnuItem.Enabled = true;

                            mnuSearch.Enabled = mnuItem.Enabled;
                            mnuSearch.Text = mnuItem.Text;
                            mnuSearch.Name = mnuItem.Name;

                            mnuOnlineSearch.Enabled = mnuSearch.Enabled;
                            mnuOnlineSearch.Text = mnuSearch.Text;
                            mnuOnlineSearch.Name = mnuSearch.Name;
                        }

                        // events:
                        mnuItem.Click += new EventHandler(mnuCopyDeviceIndexName_Click);
                        mnuSearch.Click += new EventHandler(mnuSearchDeviceIndexName_Click);
                        mnuOnlineSearch.Click += new EventHandler(mnuOnlineSearchIndexName_Click);

                        // sub menu items:
                        copyToolStripMenuItem.DropDownItems.Add(mnuItem);
                        drToolStripMenuItemClassOpenSearchWithDeviceProperty.DropDownItems.Add(mnuSearch);
                        drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.DropDownItems.Add(mnuOnlineSearch);

                        Application.DoEvents();
                    }

                    deviceProblemWizardtoolStripMenuItem.Enabled = true;
                    backupSelectedDevicesDriverstoolStripMenuItem.Enabled = true;
                    savedetailedDeviceInformationtoolStripMenuItem.Enabled = true;
                    enableDeviceToolStripMenuItem.Enabled = true;
                    disableDeviceToolStripMenuItem.Enabled = true;
                    tryEjectDeviceToolStripMenuItem.Enabled = true;
                    updateDeviceDriverToolStripMenuItem.Enabled = true;

                    // From the tree, only the jump-to-list entry is shown, which mirrors the list
                    // tab where only the jump-to-tree entry is shown.
                    jumpToDeviceInListViewToolStripMenuItem.Visible = true;
                    jumpToDeviceInTreeViewToolStripMenuItem.Visible = false;

                    startSelectedDevicedrToolStripMenuItemClass.Enabled = true;
                    stopSelectedDevicedrToolStripMenuItemClass.Enabled = true;

                    drToolStripMenuItemClassOpenSearchWithDeviceProperty.Enabled = true;
                } else if (DeviceObj.IsDeviceNode == false) {
                    // no information available to deal with:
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

                // A second pass that switches removal, properties, registry key, copy and advanced
                // properties by node type. For other nodes the copy submenu is emptied as well as
                // disabled, so no stale value entries remain.
                if (DeviceObj != null) {
                    if (DeviceObj.IsDeviceNode == true) {
                        toolStripMenuItemRemoveDevice.Enabled = true;
                        devicePropertiesToolStripMenuItem.Enabled = true;
                        openDeviceRegistryKeyToolStripMenuItem.Enabled = true;
                        copyToolStripMenuItem.Enabled = true;
                        deviceAdvancedPropertiesdrToolStripMenuItemClass.Enabled = true;
                    } else {
                        toolStripMenuItemRemoveDevice.Enabled = false;
                        devicePropertiesToolStripMenuItem.Enabled = false;
                        openDeviceRegistryKeyToolStripMenuItem.Enabled = false;
                        copyToolStripMenuItem.DropDownItems.Clear();
                        copyToolStripMenuItem.Enabled = false;
                        deviceAdvancedPropertiesdrToolStripMenuItemClass.Enabled = false;
                    }
                }
            }

            // Runs last, after all per-tab state has been set, on every path that reaches the end
            // of the try block.
            ModifyDeviceMenuesForTargetOperatingSystem();
        } catch (Exception exc2) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError(("\n" + exc2.ToString() + "\n"));

            WriteMessageLog(("Error: " + exc2.ToString()));

            DRExceptionForm uForm2 = new DRExceptionForm(this, exc2, new StackTrace(true));
            uForm2.ShowDialog();
        }
    }


    // mnuOnlineSearchIndexName_Click
    private void mnuOnlineSearchIndexName_Click(object sender, EventArgs e) {
        try {
            string TargetValue = string.Empty;

            // The cast is to DRToolStripMenuItemClass, which matches the items the opening handler
            // creates. The selector in its Tag supplies the device ID and column index for the
            // lookup below.
            DRToolStripMenuItemClass DRmnuItem = (DRToolStripMenuItemClass)sender;
            ListNodeColumnDeviceCopySelector nSelector = (ListNodeColumnDeviceCopySelector)DRmnuItem.Tag;

            TargetValue = drListViewDRAvailableDevicesList.FindItemWithText(nSelector.DeviceID, true, 0).SubItems[nSelector.Index].Text;

            // The search string is logged before the search is started, so it is recorded even if
            // starting the search throws.
            WriteMessageLog(("Online Search for \"" + TargetValue + "\""));

            DRStaticMethods.ShellProcessOperations.OpenOnlineSearchForString_NonElevatedIfPossible_ThrowsException(TargetValue);
        } catch (Exception exc) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");

            WriteMessageLog("Error: " + exc.ToString());

            DRExceptionForm uForm = new DRExceptionForm(this, exc, new StackTrace(true));
            uForm.ShowDialog();
        }
    }

    // mnuSearchDeviceIndexName_Click
    private void mnuSearchDeviceIndexName_Click(object sender, EventArgs e) {
        try {
            string TargetValue = string.Empty;


            DRToolStripMenuItemClass DRmnuItem = (DRToolStripMenuItemClass)sender;
            ListNodeColumnDeviceCopySelector nSelector = (ListNodeColumnDeviceCopySelector)DRmnuItem.Tag;


            // Same lookup as the copy handler: the first row matching the instance ID in its text
            // or subitems, then the subitem at the stored column index.
            TargetValue = drListViewDRAvailableDevicesList.FindItemWithText(nSelector.DeviceID, true, 0).SubItems[nSelector.Index].Text;


            // The value is handed to the search form, which opens a search tab for it.
            DRSearchForDeviceForm.AddSearchTabAndPrepareSearch(TargetValue);
        } catch (Exception exc) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");

            WriteMessageLog("Error: " + exc.ToString());

            DRExceptionForm uForm = new DRExceptionForm(this, exc, new StackTrace(true));
            uForm.ShowDialog();
        }
    }


    // saveMessagesToolStripMenuItem_Click
    private void saveMessagesToolStripMenuItem_Click(object sender, EventArgs e) {
        try {
            // The filter string holds label and pattern pairs separated by bars: text files first,
            // then all files.
            saveFileDialogDRExportDL.Filter = ("Text Files (.txt)|*.txt|" + "All Files|*");

            saveFileDialogDRExportDL.Title = (DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - " + "Saving Device Remover Messages ...");


            // Any result other than Cancel saves the file. The log is written before and after the
            // save, so a failed save leaves only the first entry followed by the error.
            if (saveFileDialogDRExportDL.ShowDialog() != DialogResult.Cancel) {
                WriteMessageLog(("Saving Device Remover Messages" + " to " + "\"" + saveFileDialogDRExportDL.FileName + "\"" + "...")); 

                // PlainText drops the rich text formatting of the message box and writes only its
                // characters.
                drRichTextBoxDRMessages.SaveFile(saveFileDialogDRExportDL.FileName, RichTextBoxStreamType.PlainText);

                WriteMessageLog(("Saving Device Remover Messages" + " to " + "\"" + saveFileDialogDRExportDL.FileName + "\"" + " ..." + " " + "success."));
            }
        } catch (Exception exc) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");

            WriteMessageLog("Error: " + exc.ToString());

            DRExceptionForm uForm = new DRExceptionForm(this, exc, new StackTrace(true));
            uForm.ShowDialog();
        }
    }


    // deviceEventsLogToolStripMenuItem_CheckedChanged
    private void deviceEventsLogToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
        // Only logs the new checked state; the visibility of the events window itself is not
        // changed here.
        WriteMessageLog("Changed Device Events Window Visibility-State to: " + deviceEventsLogToolStripMenuItem.Checked.ToString());
    }


    // reloadDevicesListToolStripMenuItemContext_Click
    private void reloadDevicesListToolStripMenuItemContext_Click(object sender, EventArgs e) {
        // Passes true to the list builder, the same argument used after a new device installation.
        BuildSystemHardwareDevicesList(true);
    }


    // openDeviceRegistryKeyToolStripMenuItem_Click
    private void openDeviceRegistryKeyToolStripMenuItem_Click(object sender, EventArgs e) {
        try {
            // The privileged operation dialog is created for registry changes. Whether it is
            // actually shown depends on the user's environment setting, and a Cancel result ends
            // the handler before anything is opened.
            DRPrivilegedOperationSurfaceForm pForm = new DRPrivilegedOperationSurfaceForm(this, PrivilegedCommandType.RegistryDataModification, null);

            pForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
            if (pForm.DialogResult == DialogResult.Cancel)
                return;


            DeviceInstanceObject DeviceObj = GetSelectedDevice();

            // Logs the registry key, names and instance ID of the selected device before opening,
            // then logs the same text with "success." after the call returns.
            WriteMessageLog(("Opening Device Registry Key for" + ": " + DeviceObj.DeviceRegistryKey + " - " + DeviceObj.DeviceName + " - " + DeviceObj.DeviceFriendlyName + " - " + DeviceObj.DeviceInstanceID + " ... "));


            // The hive prefix is removed from the stored key path, and the remaining path is
            // opened under local machine in the registry editor. The method name states that it
            // throws on failure, which the catch block reports.
            DRStaticMethods.RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(DeviceObj.DeviceRegistryKey));
            
            WriteMessageLog(("Opening Device Registry Key for" + ":" + " " + DeviceObj.DeviceRegistryKey + " - " + DeviceObj.DeviceName + " - " + DeviceObj.DeviceFriendlyName + " - " + DeviceObj.DeviceInstanceID + " ... " + "success."));
        } catch (Exception exc2) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc2.ToString() + "\n");

            WriteMessageLog(("Error: " + exc2.ToString()));

            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc2.ToString() + "\n");

            DRExceptionForm uForm2 = new DRExceptionForm(this, exc2, new StackTrace(true));
            uForm2.ShowDialog();
        }
    }


    // addNewDeviceToolStripMenuItem_Click
    /// <summary>
    /// Learn: http://msdn.microsoft.com/en-us/library/ff545433.aspx
    /// Learn: http://www.osronline.com/article.cfm?article=564
    /// Learn: http://msdn.microsoft.com/en-us/library/ff544828.aspx
    /// Learn: http://msdn.microsoft.com/en-us/library/ff544361.aspx
    /// </summary>
    private void addNewDeviceToolStripMenuItem_Click(object sender, EventArgs e) {
        try {
            // The dialog is created for system hardware changes, and cancelling it stops the
            // handler before the installation starts.
            DRPrivilegedOperationSurfaceForm pForm = new DRPrivilegedOperationSurfaceForm(this, PrivilegedCommandType.SystemHardwareEnvironment, null);

            pForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
            if (pForm.DialogResult == DialogResult.Cancel)
                return;


            WriteMessageLog("Starting new Device Installation ...");

            // rebootRequest is passed by reference and Return by out; the installer call fills
            // them. Only Return is read afterwards, to decide about the reboot prompt.
            Guid rebootRequest = Guid.Empty;

            uint Return = 0;

            DeviceManagerAPI.DRInstallNewDevice(this, ref rebootRequest, out Return);


            // Looks for the newdev module under either of the two names. If it is loaded in this
            // process, FreeLibrary drops one reference to it; a zero address means it was not
            // found and nothing is freed.
            IntPtr newDevModule = DRStaticMethods.BinaryImageOperations.GetLoadedLibraryBaseAddressByModuleName(new string[] { "newdev", "newdev.dll" } );
            if (newDevModule != IntPtr.Zero) {
                Kernel32API.FreeLibrary(newDevModule);
            }


            // The parameterless Win32Exception takes its message from the last Win32 error code,
            // so the log shows the status text left by the most recent native call.
            WriteMessageLog(("Starting new Device Installation ... finished. Last Error Status: " + new Win32Exception().Message));

            // A nonzero Return triggers the reboot question, whose default button is No. Yes
            // forces a reboot with a minor driver reason code, and open applications are not asked
            // to save.
            if ((Return != 0x0) && (MessageBox.Show(("Your System must be rebooted. Do you want" + "\n" + "to reboot your System now?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)) {
                User32API.ExitWindowsEx(ExitWindows.Reboot | ExitWindows.Force, ShutdownReason.MinorOtherDriver);
            }

            // Rebuilding is offered separately and also defaults to No, so the device list stays
            // as it was unless the user agrees.
            if (MessageBox.Show(("Do you want to rebuild the Devices List?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                BuildSystemHardwareDevicesList(true);
            }
        } catch (Exception exc2) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc2.ToString() + "\n");

            WriteMessageLog(("Error: " + exc2.ToString()));

            DRExceptionForm uForm2 = new DRExceptionForm(this, exc2, new StackTrace(true));
            uForm2.ShowDialog();
        }
    }


    // openRegistryEditorToolStripMenuItem_Click
    private void openRegistryEditorToolStripMenuItem_Click(object sender, EventArgs e) {
        try {
            string windowsDirectory = DRStaticData.WindowsEnvironment.WindowsDirectory;

            // Builds the editor path from the Windows directory and the platform separator, and
            // starts it elevated with the /m switch that the label names.
            DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Registry Editor with \"/m\" Option (Multiple Instances)", (windowsDirectory + System.IO.Path.DirectorySeparatorChar + "regedit.exe"), "/m", null);
        } catch (Exception exc) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");

            WriteMessageLog("Error: " + exc.ToString());

            DRExceptionForm uForm = new DRExceptionForm(this, exc, new StackTrace(true));
            uForm.ShowDialog();
        }
    }

    // windowsTaskManagerToolStripMenuItem_Click
    private void windowsTaskManagerToolStripMenuItem_Click(object sender, EventArgs e) {
        try {
            // Started elevated with no arguments and only a file name, so the executable is
            // located by the process start logic.
            DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Task Manager", @"taskmgr.exe", string.Empty, null);
        } catch (Exception exc) {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");

            WriteMessageLog("Error: " + exc.ToString());

            DRExceptionForm uForm = new DRExceptionForm(this, exc, new StackTrace(true));
            uForm.ShowDialog();
        }
    }


    /// <summary>
    /// Forwards to the remove-selected button so that the menu and the button run the same handler.
    /// </summary>
    private void toolStripMenuItemRemoveDevice_Click(object sender, EventArgs e) {
        buttonRemoveSelected.PerformClick();
    }

    /// <summary>
    /// Forwards to the remove-all-checked button; the checked devices are then handled by that
    /// button's code.
    /// </summary>
    private void removeAllCheckedToolStripMenuItem_Click(object sender, EventArgs e) {
        buttonRemoveAllChecked.PerformClick();
    }

    /// <summary>
    /// A second menu entry forwarding to the same remove-selected button as the context menu entry
    /// above.
    /// </summary>
    private void removeSelectedToolStripMenuItem_Click_1(object sender, EventArgs e) {
        buttonRemoveSelected.PerformClick();
    }
}

}
