/*
 * Handles the main form's checking, command and menu-building work around the device list and
 * device tree. Check and selection events feed the two Adjust...DeletionControlStates methods,
 * which keep the remove buttons and their menu items in step, while CheckAllItems and
 * CheckAllTreeNodes bulk-check whichever tab is showing. ExecuteCommand splits typed text on
 * semicolons and hands each piece to the command runner. BuildUserDefinedToolsMenuItems and
 * BuildWindowsControlPanelMenuEntries fill menus from the XML configuration, the system directory
 * and the registry, storing launch data in each item's Tag for the click handlers to read back.
 * The hardware rescan and workstation lock first show a privilege dialog that the user can cancel,
 * and most handlers log failures and show them in DRExceptionForm.
 */
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Globals.DRStaticData;
using DeviceRemover.Globals.DRStaticMethods;
using DeviceRemover.Globals.DRWin32API;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace DeviceRemover
{
    internal partial class DRMainForm : DeviceRemover.Classes.DRBaseForm
    {
        /// <summary>
        /// Forwards to the Remove All Checked button so the menu item and the button share one code
        /// path; PerformClick does nothing while the button is disabled or hidden, so the button's
        /// Enabled state also gates this item.
        /// </summary>
        private void removeAllCheckedToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            buttonRemoveAllChecked.PerformClick();
        }

        private void deviceDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the properties dialog for the device that GetSelectedDevice returns.
            DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject selectedDevice = GetSelectedDevice();
            DeviceRemover.Globals.DRStaticMethods.DeviceOperations.ShowDRDevicePropertiesDialog(selectedDevice);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects the whole message log text so it can be copied.
            drRichTextBoxDRMessages.SelectAll();
        }

        private void timerGeneric500Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the status bar clock on every tick, using the current culture's
                // default date and time format.
                toolStripStatusLabelDateAndTime.Text = DateTime.Now.ToString();
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void listViewDRAvailableDevices_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Any check or uncheck in the list view re-evaluates which remove commands are
            // available.
            AdjustListViewDeletionControlStates();
        }

        private void treeViewDRDeviceTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Keeps LocalCheckedTreeNodes in step with the tree's check marks, keyed by node with
            // the node's Tag as value; the cast assumes every checkable node carries a
            // DeviceInstanceObject Tag.
            if (e.Node.Checked)
            {
                // The ContainsKey guard keeps a node from being entered twice when the checked
                // state is raised again for it.
                if (!LocalCheckedTreeNodes.ContainsKey(e.Node))
                    LocalCheckedTreeNodes.Add(e.Node, (DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)e.Node.Tag);
            }
            else
            {
                if (!e.Node.Checked && LocalCheckedTreeNodes.ContainsKey(e.Node))
                    LocalCheckedTreeNodes.Remove(e.Node);
            }
            // The button states are recomputed from the tree itself after every check change.
            AdjustTreeViewDeletionControlStates();
        }

        private bool IsDeviceListListViewItemSelected()
        {
            try
            {
                // Convert.ToBoolean on the count turns 0 into false and any positive count into
                // true, so 3 selected items gives true; any exception while reading the control
                // reports false.
                return Convert.ToBoolean(drListViewDRAvailableDevicesList.SelectedItems.Count);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsDeviceListListViewItemChecked()
        {
            try
            {
                // The same conversion as for selections: zero checked items gives false, and one
                // or more gives true.
                return Convert.ToBoolean(drListViewDRAvailableDevicesList.CheckedItems.Count);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void AdjustListViewDeletionControlStates()
        {
            // With an empty list nothing is changed here, so the buttons keep whatever state they
            // had before.
            if (drListViewDRAvailableDevicesList.Items.Count != 0)
            {
                // Remove All Checked, its main menu item and its context menu item are chained, so
                // all three always share the button's Enabled value.
                buttonRemoveAllChecked.Enabled = IsDeviceListListViewItemChecked();

                removeAllCheckedToolStripMenuItem.Enabled = buttonRemoveAllChecked.Enabled;
                removeAllCheckedToolStripMenuItemContext.Enabled = removeAllCheckedToolStripMenuItem.Enabled;

                // Remove Selected follows the selection rather than the check marks, and its two
                // menu items copy the button's value in the same chained way.
                buttonRemoveSelected.Enabled = IsDeviceListListViewItemSelected();

                removeSelectedToolStripMenuItem.Enabled = buttonRemoveSelected.Enabled;
                toolStripMenuItemRemoveDevice.Enabled = removeSelectedToolStripMenuItem.Enabled;
            }
        }

        private void AdjustTreeViewDeletionControlStates()
        {
            // blnSelectedNode stays false unless a selected node exists and its Tag marks it as a
            // device node, so nodes whose Tag is not a device node never enable Remove Selected.
            bool blnSelectedNode = false;
            // The checked test walks from the first root node, so the tree must hold at least one
            // node before this runs.
            buttonRemoveAllChecked.Enabled = DeviceRemover.Globals.DRStaticMethods.TreeViewOperations.IsADeviceNodeChecked(drTreeViewDRAvailableDevicesTree.Nodes[0]);

            removeAllCheckedToolStripMenuItem.Enabled = buttonRemoveAllChecked.Enabled;
            removeAllCheckedToolStripMenuItemContext.Enabled = removeAllCheckedToolStripMenuItem.Enabled;

            // The null test comes first so the Tag cast is only tried on a real selection; the
            // cast assumes the selected node's Tag is a DeviceInstanceObject.
            if ((drTreeViewDRAvailableDevicesTree.SelectedNode != null)
                && (((DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)drTreeViewDRAvailableDevicesTree.SelectedNode.Tag).IsDeviceNode))
            {
                blnSelectedNode = true;
            }
            buttonRemoveSelected.Enabled = blnSelectedNode;
            removeSelectedToolStripMenuItem.Enabled = buttonRemoveSelected.Enabled;
            toolStripMenuItemRemoveDevice.Enabled = removeSelectedToolStripMenuItem.Enabled;
        }

        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckAllItems(true);
        }

        private void CheckAllItems(bool CheckItems)
        {
            try
            {
                //Using current Tab page
                if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                {
                    // BeginUpdate suspends repainting during the loop, but each assignment still
                    // raises ItemChecked, which re-runs AdjustListViewDeletionControlStates once
                    // per item.
                    drListViewDRAvailableDevicesList.BeginUpdate();
                    foreach (ListViewItem lviItem in drListViewDRAvailableDevicesList.Items)
                    {
                        lviItem.Checked = CheckItems;
                        // DoEvents lets the window process pending messages between items so a
                        // long list does not freeze the UI, which also means other handlers can
                        // run in the middle of the loop.
                        Application.DoEvents();
                    }
                    drListViewDRAvailableDevicesList.EndUpdate();
                }
                else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                {
                    drTreeViewDRAvailableDevicesTree.BeginUpdate();
                    if (CheckItems)
                    {
                        // The requested state is passed down to CheckAllTreeNodes, starting at the
                        // tree's first root node.
                        CheckAllTreeNodes(drTreeViewDRAvailableDevicesTree.Nodes[0], true);
                    }
                    else
                    {
                        CheckAllTreeNodes(drTreeViewDRAvailableDevicesTree.Nodes[0], false);
                    }
                    drTreeViewDRAvailableDevicesTree.EndUpdate();
                }
                else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDriversAndServices)
                {
                    //We want to check only for real devices, not for drivers and services;
                }
            }
            catch(Exception exc)
            {
                // Both controls are resumed because the exception could have come from either
                // tab's update block.
                drTreeViewDRAvailableDevicesTree.EndUpdate();
                drListViewDRAvailableDevicesList.EndUpdate();
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void CheckAllTreeNodes(TreeNode tnRootNode, bool Check)
        {
            try
            {
                //Tmporarily remove the event
                tnRootNode.TreeView.BeginUpdate();
                // BeforeCheck is unhooked for the bulk change so treeViewDRDeviceTree_BeforeCheck
                // is not consulted for each node; other check events stay attached and still fire
                // per node.
                tnRootNode.TreeView.BeforeCheck -= new TreeViewCancelEventHandler(treeViewDRDeviceTree_BeforeCheck);
                // The work always starts at the tree's first root node, and tnRootNode is used
                // only to reach its TreeView. The root, its children and their children are set,
                // three levels in all, and deeper nodes keep their state.
                tnRootNode.TreeView.Nodes[0].Checked = Check;
                foreach (TreeNode tnSubNode in tnRootNode.TreeView.Nodes[0].Nodes)
                {
                    tnSubNode.Checked = Check;
                    // Checking expands each node so the newly checked entries are visible, and
                    // unchecking collapses them.
                    if (!Check)
                    {
                        tnSubNode.Collapse();
                    }
                    else
                    {
                        tnSubNode.Expand();
                    }
                    foreach (TreeNode tnSubSubNode in tnSubNode.Nodes)
                    {
                        tnSubSubNode.Checked = Check;
                        if (!Check)
                        {
                            tnSubSubNode.Collapse();
                        }
                        else
                        {
                            tnSubSubNode.Expand();
                        }
                    }
                    // DoEvents once per top-level child keeps the window responsive while large
                    // trees are processed.
                    Application.DoEvents();
                }
                //Reinsert the event
                tnRootNode.TreeView.BeforeCheck += new TreeViewCancelEventHandler(treeViewDRDeviceTree_BeforeCheck);
                tnRootNode.TreeView.EndUpdate();
            }
            catch (Exception exc)
            {
                // On failure the tree is resumed and BeforeCheck is attached again, so the tree is
                // not left suspended or without its BeforeCheck handler.
                tnRootNode.TreeView.EndUpdate();
                tnRootNode.TreeView.BeforeCheck += new TreeViewCancelEventHandler(treeViewDRDeviceTree_BeforeCheck);
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                // Errors here are logged through the globally registered main form rather than
                // through the tree's own form reference.
                DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Error: " + exc.ToString());
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void unCheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckAllItems(false);
        }

        private void checkAllDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The device-specific entries forward to Check All and Uncheck All, so both menus end
            // in CheckAllItems for the current tab.
            checkAllToolStripMenuItem.PerformClick();
        }

        private void unCheckAllDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unCheckAllToolStripMenuItem.PerformClick();
        }

        private void listViewModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects the list tab; CheckAllItems decides what to check from whichever tab is
            // selected.
            tabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesList;
        }

        private void treeViewModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
        }

        private void buttonExecuteCommand_Click(object sender, EventArgs e)
        {
            // Runs whatever text is in the command box, without trimming it first.
            ExecuteCommand(textBoxCommand.Text);
        }

        private void ExecuteCommand(string CommandToExecute)
        {
            string[] RealCommands = null;

            try
            {
                // Blank or whitespace-only input is rejected with both a log line and a message
                // box, and no command is run.
                if (CommandToExecute.Trim().Length == 0)
                {
                    WriteMessageLog("Please enter a valid Command. Empty Commands are not allowed!");
                    MessageBox.Show("Please enter a valid Command.\nEmpty Commands are not allowed!",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }
                WriteMessageLogNoDate("\nCommand(s): " + CommandToExecute);
                // Semicolons separate commands and empty pieces are dropped; for example "a; b;;c"
                // yields "a", " b" and "c", and each piece is trimmed before it is run.
                RealCommands = CommandToExecute.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string UnitCommand in RealCommands)
                {
                    WriteMessageLogNoDate("\nExecuting Command: " + UnitCommand + "\n");
                    // RunCommandString returns false for an unknown command or missing parameters,
                    // which is logged here instead of being thrown.
                    if (DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands.RunCommandString(UnitCommand.Trim()))
                    {
                        // On success the full text as typed, not just this piece, is offered for
                        // autocompletion in both the form's command box and the toolstrip command
                        // box.
                        textBoxCommand.AutoCompleteCustomSource.Add(CommandToExecute);
                        drToolStripTextBoxApplicationCommand.AutoCompleteCustomSource.Add(CommandToExecute);
                        WriteMessageLogNoDate("");
                    }
                    else
                    {
                        WriteMessageLog("Unknown Command issued or parameter(s) missing: " + UnitCommand);
                        // An empty log entry follows each command's result in both branches.
                        WriteMessageLogNoDate("");
                    }
                }
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        internal void BuildUserDefinedToolsMenuItems()
        {
            try
            {
                // blnAdd records whether at least one tool reached the menu; the Tools menu is
                // shown only then.
                bool blnAdd = false;
                // Without a loaded configuration document the menu is left untouched.
                if (DeviceRemover.Globals.DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXMLFile != null)
                {
                    // Only the first ApplicationUserDefinedTools element is read; the XmlNodeList
                    // indexer yields null when there is none, which the next test handles.
                    XmlNode xmlnRootTools = DeviceRemover.Globals.DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXMLFile.GetElementsByTagName("ApplicationUserDefinedTools")[0];
                    if (xmlnRootTools != null)
                    {
                        // The preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass entry is
                        // taken out of the drop-down before any tools are appended.
                        userDefinedToolsdrToolStripMenuItemClass.DropDownItems.Remove(preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass);

                        foreach (XmlNode ToolNode in xmlnRootTools.ChildNodes)
                        {
                            // A child element counts as a tool only when it is named TOOL in any
                            // letter case; other child nodes are skipped.
                            if (ToolNode.Name.ToUpperInvariant() == "TOOL")
                            {
                                try
                                {
                                    // All four attributes are required. A missing one makes the
                                    // attribute lookup null and throws, and the inner catch turns
                                    // that into a warning so the remaining tools still load.
                                    string ToolName = ToolNode.Attributes["name"].Value;
                                    string ToolPath = ToolNode.Attributes["path"].Value;
                                    string ToolDescription = ToolNode.Attributes["description"].Value;
                                    string ToolParameter = ToolNode.Attributes["parameters"].Value;
                                    // The configured path is resolved through FindPathForFileName,
                                    // and a null or empty result leaves the tool out without any
                                    // message.
                                    string ToolRealPath = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FindPathForFileName(ToolPath);
                                    if (!string.IsNullOrEmpty(ToolRealPath))
                                    {
                                        //Create a new entry to add for this tool menu item
                                        UserDefinedToolMenuItemEntry pdmuiItemData = new UserDefinedToolMenuItemEntry();
                                        // The icon is read from the resolved file; when none comes
                                        // back, the generic application icon becomes the menu
                                        // image further down.
                                        pdmuiItemData.ToolIcon = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.GetIconFromBinaryFileImage(ToolRealPath, true);
                                        pdmuiItemData.ToolName = ToolName;
                                        pdmuiItemData.ToolParameter = ToolParameter;
                                        pdmuiItemData.ToolPath = ToolRealPath;

                                        DeviceRemover.Classes.DRToolStripMenuItemClass toolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                                        toolStripMenuItem.Click += new EventHandler(UserDefinedToolMenuItem_Click);
                                        // A GUID suffix keeps item names unique even when two
                                        // tools share a display name.
                                        toolStripMenuItem.Name = ToolName + "_" + Guid.NewGuid().ToString();
                                        // The Tag carries the launch data that
                                        // UserDefinedToolMenuItem_Click reads back.
                                        toolStripMenuItem.Tag = pdmuiItemData;
                                        toolStripMenuItem.Text = ToolName;
                                        toolStripMenuItem.ToolTipText = ToolDescription;
                                        if (pdmuiItemData.ToolIcon != null)
                                        {
                                            toolStripMenuItem.Image = pdmuiItemData.ToolIcon.ToBitmap();
                                        }
                                        else
                                        {
                                            toolStripMenuItem.Image = System.Drawing.SystemIcons.Application.ToBitmap();
                                        }

                                        userDefinedToolsdrToolStripMenuItemClass.DropDownItems.Add(toolStripMenuItem);
                                        blnAdd = true;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("User defined Tool Menu Item Problem: " + exc.Message);
                                }
                            }
                            // DoEvents between nodes keeps the UI responsive while icons are read
                            // from disk.
                            Application.DoEvents();
                        }
                        if (blnAdd)
                        {
                            userDefinedToolsdrToolStripMenuItemClass.Visible = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void UserDefinedToolMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender must be one of the items built above, because its Tag is cast to
                // UserDefinedToolMenuItemEntry. The tool is started elevated with its configured
                // parameters and icon, and any launch error ends in the catch below.
                DeviceRemover.Classes.DRToolStripMenuItemClass thisToolStripMenuItemClass = (DeviceRemover.Classes.DRToolStripMenuItemClass)sender;
                DeviceRemover.Globals.DRDataStructures.UserDefinedToolMenuItemEntry ExecutableItem = ((DeviceRemover.Globals.DRDataStructures.UserDefinedToolMenuItemEntry)thisToolStripMenuItemClass.Tag);
                DeviceRemover.Globals.DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Executing " + ExecutableItem.ToolName, ExecutableItem.ToolPath, ExecutableItem.ToolParameter, ExecutableItem.ToolIcon);
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.Message);
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        internal void BuildWindowsControlPanelMenuEntries()
        {
            try
            {
                //1. Find out default Control Panel add-in application icon
                System.Drawing.Icon cplAddInPluginFileIcon = null;
                // The icon of appwiz.cpl in the system directory becomes the fallback image for
                // every entry and for the parent menu, with the Windows logo as a further
                // fallback.
                cplAddInPluginFileIcon = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.GetIconFromBinaryFileImage(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + System.IO.Path.DirectorySeparatorChar + "appwiz.cpl", true);
                if (cplAddInPluginFileIcon == null)
                {
                    cplAddInPluginFileIcon = System.Drawing.SystemIcons.WinLogo;
                }
                //2. Create a [Key,Value] pair collection of these CPLs
                System.Collections.Generic.Dictionary<string, string> ControlPanelItems = new System.Collections.Generic.Dictionary<string, string>();
                // The drop-down is cleared first, so calling this again rebuilds the menu instead
                // of appending duplicates.
                windowsControlPanelApplicationsToolStripMenuItem.DropDownItems.Clear();

                //Add first CPLs from the filesystem
                string[] DirectoryCPLS = System.IO.Directory.GetFiles(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + System.IO.Path.DirectorySeparatorChar, "*.cpl", System.IO.SearchOption.TopDirectoryOnly);
                // Files found in the system directory are keyed by their full path, so each file
                // is added once.
                foreach (string DirectoryCPLPath in DirectoryCPLS)
                {
                    ControlPanelItems.Add(DirectoryCPLPath, DirectoryCPLPath);
                }
                //Add last(and more complete) CPLs from the registry (First by Value, then by Name)
                Microsoft.Win32.RegistryKey rkCPLPluginsByValue = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Control Panel\Cpls", false /* readonly */);
                // The Cpls key stores .cpl paths in its value data, which is why the ByValue
                // reader is used here.
                if (rkCPLPluginsByValue != null)
                    AddCPLDataToStringCollectionByValue(ref ControlPanelItems, rkCPLPluginsByValue);

                // Each subkey of Extended Properties lists .cpl paths as value names, so each
                // opened subkey is passed to the ByName reader.
                Microsoft.Win32.RegistryKey rkDriverSignatureGroups = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Control Panel\Extended Properties", false /* readonly */);
                if (rkDriverSignatureGroups != null)
                {
                    string[] CPLSubkeyNames = rkDriverSignatureGroups.GetSubKeyNames();
                    foreach (string CPLSubkeyName in CPLSubkeyNames)
                    {
                        Microsoft.Win32.RegistryKey rkSubKey = rkDriverSignatureGroups.OpenSubKey(CPLSubkeyName, false);
                        if (rkSubKey != null)
                            AddCPLDataToStringCollectionByName(ref ControlPanelItems, rkSubKey);
                        rkSubKey.Close();
                    }
                }
                //Close main CPL keys now
                if (rkDriverSignatureGroups != null)
                {
                    rkDriverSignatureGroups.Close();
                }
                if (rkCPLPluginsByValue != null)
                {
                    rkCPLPluginsByValue.Close();
                }

                string CPLFilePath;

                // Several dictionary entries can differ only in a parameter suffix and so map to
                // the same bare path; only the first of them becomes a menu item.
                foreach (System.Collections.Generic.KeyValuePair<string, string> KVP in ControlPanelItems)
                {
                    CPLFilePath = GetCPLFilePathOnlyWithoutParameters(KVP.Value);
                    // Items are named by their bare path, which is what ContainsKey tests against.
                    if (!windowsControlPanelApplicationsToolStripMenuItem.DropDownItems.ContainsKey(CPLFilePath))
                    {
                        //3. Find out details about this .CPL Plugin
                        FileVersionInfo CPLFileVersionInfo = FileVersionInfo.GetVersionInfo(CPLFilePath);
                        FileInfo CPLFileInformation = new FileInfo(CPLFilePath);
                        //Create a tool strip menu item
                        DeviceRemover.Classes.DRToolStripMenuItemClass CPLItemToStripMenu = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                        CPLItemToStripMenu.Name = CPLFilePath;
                        // FileVersionInfo and FileInfo are stored together as an object array in
                        // that order, and CPItem_Click reads them back by index 0 and 1.
                        CPLItemToStripMenu.Tag = (new object[] { CPLFileVersionInfo, CPLFileInformation });
                        // The menu text is the description from the file's version resource, not
                        // its file name.
                        CPLItemToStripMenu.Text = CPLFileVersionInfo.FileDescription;
                        // The tooltip lists the version info's properties as produced by
                        // GetObjectProperties.
                        CPLItemToStripMenu.ToolTipText = DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(CPLFileVersionInfo, true, null);
                        System.Exception LastException = null;
                        // The first icon in the file is used when one can be read; otherwise the
                        // shared fallback icon stands in.
                        System.Drawing.Icon CPLAddInPluginFileIconByFile = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.GetAppFirstIconForBinaryFile(CPLFilePath, ref LastException);
                        if (CPLAddInPluginFileIconByFile != null)
                            CPLItemToStripMenu.Image = CPLAddInPluginFileIconByFile.ToBitmap();
                        else
                            CPLItemToStripMenu.Image = cplAddInPluginFileIcon.ToBitmap();
                        CPLItemToStripMenu.Click += new EventHandler(CPItem_Click);
                        windowsControlPanelApplicationsToolStripMenuItem.DropDownItems.Add(CPLItemToStripMenu);
                    }
                }
                // With no entries found the parent menu is disabled; otherwise it gets the
                // fallback icon as its image.
                if (ControlPanelItems.Count != 0)
                {
                    windowsControlPanelApplicationsToolStripMenuItem.Image = cplAddInPluginFileIcon.ToBitmap();
                }
                else
                {
                    windowsControlPanelApplicationsToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.Message);
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void AddCPLDataToStringCollectionByName(ref System.Collections.Generic.Dictionary<string, string> ControlPanelItems, Microsoft.Win32.RegistryKey rkTargetKey)
        {
            // Here each value name is itself the path. Environment variables are expanded, and an
            // entry is kept only if the part before any comma has a .cpl extension and exists on
            // disk; the full expanded string, parameters included, is stored as both key and
            // value.
            string[] CPLFilesByValueName = rkTargetKey.GetValueNames();
            string ValueCPLFile;
            string ValueCPLFileOnly;
            foreach (string ValueCPLValue in CPLFilesByValueName)
            {
                ValueCPLFile = DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.ExpandEnvironmentVariablesInString(ValueCPLValue);
                ValueCPLFileOnly = GetCPLFilePathOnlyWithoutParameters(ValueCPLFile);
                if (System.IO.Path.GetExtension(ValueCPLFileOnly).ToUpperInvariant() == ".CPL" && System.IO.File.Exists(ValueCPLFileOnly))
                {
                    DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.AddStringToStringDictionary(ref ControlPanelItems, ValueCPLFile, ValueCPLFile);
                }
            }
        }

        private string GetCPLFilePathOnlyWithoutParameters(string CPLFile)
        {
            try
            {
                // Everything from the first comma on is dropped and the rest is trimmed, so
                // "C:\Windows\System32\main.cpl ,@0" becomes "C:\Windows\System32\main.cpl". Text
                // without a comma comes back unchanged, and null input falls through the catch and
                // comes back as null.
                if (CPLFile.Contains(","))
                {
                    return CPLFile.Substring(0, CPLFile.IndexOf(",")).Trim();
                }
                return CPLFile;
            }
            catch (Exception)
            {
                return CPLFile;
            }
        }

        private void AddCPLDataToStringCollectionByValue(ref System.Collections.Generic.Dictionary<string, string> ControlPanelItems, Microsoft.Win32.RegistryKey rkTargetKey)
        {
            string[] CPLFilesByValueName = rkTargetKey.GetValueNames();
            string ValueCPLFile;
            string ValueCPLFileOnly;
            foreach (string ValueCPLValue in CPLFilesByValueName)
            {
                // Uses the same filtering as the ByName reader, but the path is taken from the
                // value's data. A missing value defaults to an empty string, which has no .cpl
                // extension and is skipped.
                ValueCPLFile = DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.ExpandEnvironmentVariablesInString(rkTargetKey.GetValue(ValueCPLValue, string.Empty).ToString());
                ValueCPLFileOnly = GetCPLFilePathOnlyWithoutParameters(ValueCPLFile);
                if (System.IO.Path.GetExtension(ValueCPLFileOnly).ToUpperInvariant() == ".CPL" && System.IO.File.Exists(ValueCPLFileOnly))
                {
                    DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.AddStringToStringDictionary(ref ControlPanelItems, ValueCPLFile, ValueCPLFile);
                }
            }
        }

        private void CPItem_Click(object sender, EventArgs e)
        {
            try
            {
                DeviceRemover.Classes.DRToolStripMenuItemClass tsItem = (DeviceRemover.Classes.DRToolStripMenuItemClass)sender;
                // The Tag layout must match what BuildWindowsControlPanelMenuEntries stores: index
                // 0 holds the FileVersionInfo and index 1 the FileInfo.
                object[] CPLData = (object[])tsItem.Tag;
                System.Diagnostics.FileVersionInfo CPLFileVersionInfo = (System.Diagnostics.FileVersionInfo)CPLData[0];
                System.IO.FileInfo CPLFileInformation = (System.IO.FileInfo)CPLData[1];
                // The file's full path is launched elevated with no parameters and no icon, titled
                // by its description.
                DeviceRemover.Globals.DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException(CPLFileVersionInfo.FileDescription, CPLFileInformation.FullName, string.Empty, null);
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void triggerHardwareDetectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to the rescan button so the menu item and the button share one path,
            // including the privilege dialog.
            buttonTriggerHWDetection.PerformClick();
        }

        private void buttonTriggerHWDetection_Click(object sender, EventArgs e)
        {
            // The privilege dialog covers both the hardware and the operating-system categories,
            // and cancelling it stops the rescan.
            DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm PrivilegedForm = new DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm(this, PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment, null);
            PrivilegedForm.ShowPrivilegedOperationDialog(DeviceRemover.Globals.DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
            if (PrivilegedForm.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            // On Windows 2000 the synchronous rescan runs on a separate thread so this handler
            // returns at once; elsewhere an asynchronous re-enumeration is requested from this
            // thread. Any failure to start the thread is swallowed.
            bool IsW2K = DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsW2K();
            if (IsW2K)
            {
                try
                {
                    Thread thdHardwareRescanThread = null;
                    thdHardwareRescanThread = new Thread(new ThreadStart(RescanHardwareBusThread));
                    // A foreground thread keeps the process alive until the rescan finishes, even
                    // if the form is closed.
                    thdHardwareRescanThread.IsBackground = false;
                    thdHardwareRescanThread.Start();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                RequestHardwareBusRescan(HardwareEnumerationKind.CM_REENUMERATE_ASYNCHRONOUS, HardwareScanningKind.CM_LOCATE_DEVNODE_CANCELREMOVE);
            }
        }

        private void RescanHardwareBusThread()
        {
            // Thread entry point that uses the synchronous enumeration kind with the same locate
            // flag as the direct path.
            RequestHardwareBusRescan(HardwareEnumerationKind.CM_REENUMERATE_SYNCHRONOUS, HardwareScanningKind.CM_LOCATE_DEVNODE_CANCELREMOVE);
        }

        internal void RequestHardwareBusRescan(DeviceRemover.Globals.DRWin32API.HardwareEnumerationKind ScaningType, DeviceRemover.Globals.DRWin32API.HardwareScanningKind WhatToScanFor)
        {
            try
            {
                WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices, please wait ...");
                // The handle starts at zero and is filled by CM_Locate_DevNode, which is called
                // with an empty device ID string and WhatToScanFor as its flags.
                uint uint32RootDNHandle = 0u;

                ConfigurationManagerStatusCodes legacyReportedStatus = DeviceRemover.Globals.DRWin32API.SetupAPI.CM_Locate_DevNode(ref uint32RootDNHandle, string.Empty, WhatToScanFor);
                // Configuration Manager returns 0 on success; any other status is logged by its
                // enum name and the rescan stops.
                if (((uint)legacyReportedStatus) != 0u)
                {
                    WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... failed: Reason: " + legacyReportedStatus.ToString());
                    return;
                }

                // Only on Windows 2000 is an interim progress line written, and Update forces the
                // message box to repaint so that line appears before the re-enumeration call.
                bool IsW2K = DeviceRemover.Globals.DRStaticMethods.WindowsInformation.IsWindowsW2K();
                if (IsW2K)
                {
                    WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... success. Rescanning System Buses, please wait ...");
                    this.drRichTextBoxDRMessages.Update();
                }

                // The located handle is re-enumerated with the caller's synchronous or
                // asynchronous kind.
                legacyReportedStatus = DeviceRemover.Globals.DRWin32API.SetupAPI.CM_Reenumerate_DevNode(uint32RootDNHandle, ScaningType);
                if (((uint)legacyReportedStatus) != 0u)
                {
                    WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... failed: Reason: " + legacyReportedStatus.ToString());
                    return;
                }
                else
                {
                    // The final message depends on the path: "silently" on Windows 2000 and "done"
                    // elsewhere.
                    if (IsW2K)
                    {
                        WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... success. Rescanning System Buses silently ...");
                    }
                    else
                    {
                        WriteMessageLog("Initiating Hardware Bus and Nodes Enumeration for pending/new Devices ... success. Rescanning System Buses done ...");
                    }
                }
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.Message);
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void treeViewDRDeviceTree_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click moves the selection to the node under the pointer, so context-menu
            // commands and the Remove Selected state act on that node; a click on empty space
            // keeps the current selection.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                try
                {
                    TreeNode myNode = drTreeViewDRAvailableDevicesTree.GetNodeAt(e.Location);
                    if (myNode != null)
                    {
                        drTreeViewDRAvailableDevicesTree.SelectedNode = myNode;
                    }
                }
                catch (Exception exc)
                {
                    DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                    DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                    exceptionForm.ShowDialog();
                }
            }
        }

        private void expandAllNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Repainting is suspended while every node expands.
            drTreeViewDRAvailableDevicesTree.BeginUpdate();
            drTreeViewDRAvailableDevicesTree.ExpandAll();
            drTreeViewDRAvailableDevicesTree.EndUpdate();
        }

        private void collapseAllNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drTreeViewDRAvailableDevicesTree.BeginUpdate();
            drTreeViewDRAvailableDevicesTree.CollapseAll();
            // After everything is collapsed, the first root is opened again so its direct children
            // stay visible.
            drTreeViewDRAvailableDevicesTree.Nodes[0].Expand();
            drTreeViewDRAvailableDevicesTree.EndUpdate();
        }

        private void removeAllCheckedToolStripMenuItemContext_Click(object sender, EventArgs e)
        {
            // The context menu entry forwards to the same Remove All Checked button as the main
            // menu.
            buttonRemoveAllChecked.PerformClick();
        }

        private void lockWorkstationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The privilege dialog covers the operating-system category only, and cancelling
                // it returns before the confirmation is shown.
                DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm PrivilegedForm = new DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm(this, DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null);
                PrivilegedForm.ShowPrivilegedOperationDialog(DeviceRemover.Globals.DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
                if (PrivilegedForm.DialogResult == DialogResult.Cancel)
                {
                    return;
                }

                // The confirmation defaults to No (Button2), so pressing Enter does not lock the
                // system.
                if (MessageBox.Show("Do you really want to Lock the System?",
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    WriteMessageLog("Locking System ...");
                    bool blnLocked;
                    // LockWorkStation returns false when the lock request fails; a parameterless
                    // Win32Exception picks up the last Win32 error, so its message gives the
                    // reason.
                    blnLocked = DeviceRemover.Globals.DRWin32API.User32API.LockWorkStation();
                    if (!blnLocked)
                    {
                        WriteMessageLog("Locking System Status: " + blnLocked.ToString() + ". Failed. Fail Reason: " + new System.ComponentModel.Win32Exception().Message);
                    }
                    else
                    {
                        WriteMessageLog("Locking System Status: " + blnLocked.ToString() + ". Success ...");
                    }
                }
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error:: " + exc.ToString());
                DeviceRemover.Forms.DRExceptionForm exceptionForm = new DeviceRemover.Forms.DRExceptionForm(this, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }
    }
}
