/*
 * Handles the main window's device, tool and command-shell actions: installing new hardware,
 * starting system tools elevated, checking or unchecking every device, running semicolon-separated
 * commands, and building the extra-tools, user-defined-tools and Control Panel menus. Check and
 * selection changes in the device views lead to two enablement routines, which pick the list or
 * the tree by the selected tab and copy each remove button's state to its main menu item and then
 * to its context menu item. The tree's check events keep LocalCheckedTreeNodes in step with the
 * checked nodes under a shared lock. The command runner and the two autocomplete routines work on
 * one shared entries list and one shared collection. Two of the menu builders move control work
 * onto the window's thread with Invoke, and all three menu builders end with a forced full garbage
 * collection.
 */
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;
using DeviceRemover.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        #region Public FieldsProperties
        #endregion

        #region Event Handlers
        private void addNewDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is installed unless the user confirms the privileged hardware operation;
                // Cancel leaves the method before anything is logged.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.SystemHardwareEnvironment, null) == System.Windows.Forms.DialogResult.Cancel)
                    return;

                WriteMessageLog("Starting new Device Installation ...");

                uint NeedReboot = 0;
                // The device change message counter is saved here so that, after the wizard
                // returns, any difference shows that device nodes changed during the installation.
                ulong OriginalDeviceEventsChangedValue = DRStaticData.DeviceRemoverDiagnostics.DeviceChangeMessagesCounter.DBT_EVENTSTOTAL;
                // Passes the window handle as the wizard's owner; NeedReboot is set by the call
                // and is only looked at if the call succeeds.
                if (!DeviceManagerAPI.InstallNewDevice(Handle, out NeedReboot))
                {
                    // A Win32Exception built without arguments takes the thread's last Win32
                    // error, so the shown reason is the error left by the failed installation
                    // call.
                    DRMessageBoxClass.Show("Starting new Device Installation ... failed. Reason: " + new Win32Exception().Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                else
                {
                    // The last Win32 error is logged on success as well, as a status text only; it
                    // has no effect on what follows.
                    WriteMessageLog("Starting new Device Installation ... finished. Last Operations Status: " + new Win32Exception().Message);
                }

                // Any non-zero value counts as a reboot request, and the user is asked rather than
                // the system being restarted directly.
                if (NeedReboot != 0)
                    DRStaticMethods.OperatingSystemOperations.PromptForSystemReboot("Your System must be rebooted. Do you want\nto reboot your System now?", ShutdownReason.MinorOtherDriver);

                // The rebuild question only appears when the counter moved, and it defaults to No;
                // for example, a saved total of 120 that is now 123 asks, while 120 against 120
                // skips both the question and the rebuild.
                if ((OriginalDeviceEventsChangedValue != DRStaticData.DeviceRemoverDiagnostics.DeviceChangeMessagesCounter.DBT_EVENTSTOTAL) &&
                    DRMessageBoxClass.Show("Changes have been detected on the Device Systems Nodes. Would you like to rebuild the Devices List?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by the privilege prompt, ends in the standard
                // error dialog instead of escaping the event handler.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void openRegistryEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the path from the Windows directory and passes "/m" so that a new
                // Registry Editor window opens even if one is already running.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Registry Editor with \"/m\" Option (Multiple Instances)", DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "regedit.exe", "/m", null);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void windowsTaskManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string WTMPath;
                // The system directory is tried first; only if taskmgr.exe is not there is the
                // file name searched for through the path lookup.
                WTMPath = DRStaticMethods.FileSystemOperations.CombinePath(DRStaticData.WindowsEnvironment.SystemDirectory, "taskmgr.exe");
                if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(WTMPath))
                    WTMPath = DRStaticMethods.FileSystemOperations.FindPathForFileName("taskmgr.exe");
                // If the search also finds nothing, the launch helper gets whatever the search
                // returned, and any exception it throws goes to the error dialog below.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Task Manager", WTMPath, string.Empty, null);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void toolStripMenuItemRemoveDevice_Click(object sender, EventArgs e)
        {
            // Menu entries forward to the remove buttons with PerformClick, so the menus and the
            // buttons run the same removal handler.
            buttonRemoveSelected.PerformClick();
        }

        private void removeAllCheckedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonRemoveAllChecked.PerformClick();
        }

        private void removeSelectedToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            buttonRemoveSelected.PerformClick();
        }

        private void removeAllCheckedToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            buttonRemoveAllChecked.PerformClick();
        }

        private void deviceDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Whatever GetSelectedDevice returns, including no device, is handed straight to the
            // properties dialog helper.
            DeviceInstanceObject SelectedDevice = GetSelectedDevice();
            DRStaticMethods.DeviceOperations.ShowDRDevicePropertiesDialog(SelectedDevice);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drRichTextBoxExDRMessages.SelectAll();
        }

        private void timerGeneric500Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Fired by the generic timer, this rewrites the status bar clock in the current
                // culture's default date and time format on every tick.
                toolStripStatusLabelDateAndTime.Text = DateTime.Now.ToString();
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Each check or uncheck of a list item, including each one made by CheckAllItems,
        /// recalculates the remove controls.
        /// </summary>
        private void drListViewDRAvailableDevices_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            AdjustListViewDeviceDeletionControlStates();
        }

        private void drTreeViewDRDeviceTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The shared lock keeps the checked-node dictionary and the control update together
            // while the nodes change.
            lock (DRStaticData.ControlSynchronizationObjects.TreeAfterCheckLock)
            {
                if (e.Node.Checked)
                {
                    // The dictionary is keyed by node, so a node raised as checked twice is stored
                    // once; the value is the node's Tag as a DeviceInstanceObject, which is null
                    // when the Tag holds something else.
                    if (!LocalCheckedTreeNodes.ContainsKey(e.Node))
                        LocalCheckedTreeNodes.Add(e.Node, e.Node.Tag as DeviceInstanceObject);
                }
                else
                {
                    if (!e.Node.Checked && LocalCheckedTreeNodes.ContainsKey(e.Node))
                        LocalCheckedTreeNodes.Remove(e.Node);
                }
                // Runs after every check change, so the remove-all-checked controls follow the
                // tree's checked state as it changes.
                AdjustTreeViewDeviceDeletionControlStates();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Convert.ToBoolean on a count gives true for any non-zero value: 3 selected items give
        /// true, 0 gives false, and any exception also gives false.
        /// </summary>
        private bool IsDeviceListListViewItemSelected()
        {
            try
            { return Convert.ToBoolean(drListViewDRAvailableDevicesList.SelectedItems.Count); }
            catch
            { return false; }
        }

        private bool IsDeviceListListViewItemChecked()
        {
            try
            { return Convert.ToBoolean(drListViewDRAvailableDevicesList.CheckedItems.Count); }
            catch
            { return false; }
        }

        /// <summary>
        /// Enables the list view's remove controls from the list's checked and selected items, and
        /// copies each button state to its main menu item and then to its context menu item.
        /// </summary>
        private void AdjustListViewDeviceDeletionControlStates()
        {
            //No Items at all, most likely a Devices List refresh underway, nevertheless do nothing ...
            if (drListViewDRAvailableDevicesList.Items.Count == 0)
                return;

            //Now enable or disable our buttons on our main form as applicable ...
            buttonRemoveAllChecked.Enabled = IsDeviceListListViewItemChecked();
            // Each menu state is copied from the control before it in the chain, so the button,
            // main menu item and context menu item always end equal.
            removeAllCheckedToolStripMenuItem.Enabled = buttonRemoveAllChecked.Enabled;
            removeAllCheckedToolStripMenuItemContext.Enabled = removeAllCheckedToolStripMenuItem.Enabled;

            // Selection and checking are independent: a list with a selected but unchecked item
            // enables Remove Selected and disables Remove All Checked.
            buttonRemoveSelected.Enabled = IsDeviceListListViewItemSelected();
            removeSelectedToolStripMenuItem.Enabled = buttonRemoveSelected.Enabled;
            toolStripMenuItemRemoveDevice.Enabled = removeSelectedToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// Only the tab on display decides which view's rules apply; if neither device tab is
        /// selected, the controls are left as they are.
        /// </summary>
        public void AdjustDeviceViewDeletionControlStates()
        {
            if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                AdjustTreeViewDeviceDeletionControlStates();
            else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                AdjustListViewDeviceDeletionControlStates();
        }

        /// <summary>
        /// Like the list view routine, but checked state comes from the tree helper starting at the
        /// first root node, and Remove Selected depends on what the selected node holds.
        /// </summary>
        private void AdjustTreeViewDeviceDeletionControlStates()
        {
            // Stays false when no node is selected, so Remove Selected is disabled in that case.
            bool SelectedNodeHasDevice = false;

            //No Nodes at all, most likely a Devices List refresh underway, nevertheless do nothing ...
            if (drTreeViewDRAvailableDevicesTree.Nodes.Count == 0)
                return;

            //Now enable or disable our buttons on our main form as applicable ...
            buttonRemoveAllChecked.Enabled = DRStaticMethods.TreeViewOperations.IsADeviceNodeChecked(drTreeViewDRAvailableDevicesTree.Nodes[0]);
            removeAllCheckedToolStripMenuItem.Enabled = buttonRemoveAllChecked.Enabled;
            removeAllCheckedToolStripMenuItemContext.Enabled = removeAllCheckedToolStripMenuItem.Enabled;

            // Remove Selected is only enabled when the selected node's Tag is a
            // DeviceInstanceObject that reports itself as a device node.
            if (drTreeViewDRAvailableDevicesTree.SelectedNode != null &&
                (drTreeViewDRAvailableDevicesTree.SelectedNode.Tag as DeviceInstanceObject).IsDeviceNode)
                SelectedNodeHasDevice = true;

            buttonRemoveSelected.Enabled = SelectedNodeHasDevice;
            removeSelectedToolStripMenuItem.Enabled = buttonRemoveSelected.Enabled;
            toolStripMenuItemRemoveDevice.Enabled = removeSelectedToolStripMenuItem.Enabled;
        }
        #endregion

        #region Form Event Handlers for Checking All Items (both in ListView and TreeView modes)
        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckAllItems(true);
        }

        /// <summary>
        /// Checks or unchecks every item in whichever device view is on display; true checks and
        /// false unchecks.
        /// </summary>
        private void CheckAllItems(bool CheckItems)
        {
            try
            {
                if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                {
                    // BeginUpdate stops redrawing while items change one by one; the matching
                    // EndUpdate is called both on success and in the catch.
                    drListViewDRAvailableDevicesList.BeginUpdate();
                    foreach (ListViewItem LVI in drListViewDRAvailableDevicesList.Items)
                    {
                        LVI.Checked = CheckItems;
                        // Messages are pumped after each item, so each ItemChecked event and its
                        // enablement update are handled while the loop runs.
                        Application.DoEvents();
                    }
                    drListViewDRAvailableDevicesList.EndUpdate();
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                {
                    drTreeViewDRAvailableDevicesTree.BeginUpdate();
                    // Both branches start from the tree's first root node; on an empty tree
                    // Nodes[0] throws, and the catch ends the update and shows the error.
                    if (CheckItems)
                        CheckAllTreeNodes(drTreeViewDRAvailableDevicesTree.Nodes[0], true);
                    else
                        CheckAllTreeNodes(drTreeViewDRAvailableDevicesTree.Nodes[0], false);
                    drTreeViewDRAvailableDevicesTree.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                // Both views are ended in the catch because the failing branch is not known here;
                // this assumes that ending an update on a view that did not begin one has no
                // effect.
                drTreeViewDRAvailableDevicesTree.EndUpdate();
                drListViewDRAvailableDevicesList.EndUpdate();
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Sets the check state of the tree's first root, its children and their children; nodes
        /// deeper than that keep their state. Unchecked nodes are collapsed and checked nodes
        /// expanded.
        /// </summary>
        private void CheckAllTreeNodes(TreeNode tnRootNode, bool Check)
        {
            try
            {
                tnRootNode.TreeView.BeginUpdate();
                // The BeforeCheck handler is detached during the mass change and attached again
                // afterwards, so it does not run for each node set here; AfterCheck still runs and
                // keeps the checked-node dictionary up to date.
                tnRootNode.TreeView.BeforeCheck -= drTreeViewDRDeviceTree_BeforeCheck;
                // The work always starts at the tree's own first root, reached through the node's
                // TreeView rather than through tnRootNode itself.
                tnRootNode.TreeView.Nodes[0].Checked = Check;
                foreach (TreeNode tnChild in tnRootNode.TreeView.Nodes[0].Nodes)
                {
                    tnChild.Checked = Check;

                    //Note: Expand() and Collapse() calls GUI refreshing to be done in this section ...
                    if (!Check)
                        tnChild.Collapse();
                    else tnChild.Expand();

                    foreach (TreeNode tnChildOfChild in tnChild.Nodes)
                    {
                        tnChildOfChild.Checked = Check;

                        if (!Check)
                            tnChildOfChild.Collapse();
                        else tnChildOfChild.Expand();
                    }
                    // Messages are pumped once per child branch, after it and its children have
                    // been set.
                    Application.DoEvents();
                }
                tnRootNode.TreeView.BeforeCheck += drTreeViewDRDeviceTree_BeforeCheck;
                tnRootNode.TreeView.EndUpdate();
            }
            catch (Exception ex)
            {
                tnRootNode.TreeView.EndUpdate();
                // Attaches the BeforeCheck handler again in the catch too, so a failed pass does
                // not leave the tree without it.
                tnRootNode.TreeView.BeforeCheck += drTreeViewDRDeviceTree_BeforeCheck;
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        private void unCheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckAllItems(false);
        }
        #endregion

        #region Form Event Handlers for Checking All Items Context Menu
        private void checkAllDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu entries fire the main menu items, so both menus use the same check
            // and uncheck code.
            checkAllToolStripMenuItem.PerformClick();
        }

        private void unCheckAllDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unCheckAllToolStripMenuItem.PerformClick();
        }
        #endregion

        #region Form Event Handlers for Select Devices View
        private void listViewModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the tab is switched here; enablement for the shown view comes from
            // AdjustDeviceViewDeletionControlStates.
            drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesList;
        }

        private void treeViewModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
        }
        #endregion

        #region Form Command Shell Event Handlers
        private void buttonExecuteCommand_Click(object sender, EventArgs e)
        {
            // Runs the text box contents as they are; splitting, trimming and checking for empty
            // input happen in ExecuteCommand.
            ExecuteCommand(textBoxCommand.Text);
        }

        private void AutoCompleteDatabaseReloaded()
        {
            // Rebuilds autocomplete from CommandsAutoCompleteEntriesList so that the main command
            // box, the command shell form's box and the tool strip command box end up using one
            // collection object.
            textBoxCommand.AutoCompleteCustomSource.Clear();
            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.ClearAutoComplete();
            // After this assignment the command shell form's box uses the main box's collection,
            // so later additions to that collection are seen by both.
            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.drTextBoxClassCommandToExecute.AutoCompleteCustomSource = textBoxCommand.AutoCompleteCustomSource;

            //Apply autocomplete contents to the the "ApplicationCommand" DRToolStripTextBox
            drToolStripTextBoxApplicationCommand.AutoCompleteCustomSource.Clear();
            drToolStripTextBoxApplicationCommand.AutoCompleteCustomSource = textBoxCommand.AutoCompleteCustomSource;
            // Filled last: from the second reload on, the clears above empty the shared collection.
            textBoxCommand.AutoCompleteCustomSource.AddRange(DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.ToArray());
        }

        /// <summary>
        /// Empties the entries list and the autocomplete collection of each command box; where the
        /// boxes share one collection, clearing it again is harmless.
        /// </summary>
        private void AutoCompleteDatabasePurged()
        {
            DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.Clear();
            textBoxCommand.AutoCompleteCustomSource.Clear();

            //Clear autocomplete contents from the the "ApplicationCommand" DRToolStripTextBox
            drToolStripTextBoxApplicationCommand.AutoCompleteCustomSource.Clear();
            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.ClearAutoComplete();
        }

        public void ExecuteCommand(string CommandToExecute)
        {
            string[] Commands = null;

            // The lock stops another thread from running commands at the same time; the UI thread
            // can still re-enter, so the command controls are also disabled while commands run.
            lock (this)
            {
                // Refuses to run anything once shutdown has begun, logging an access denied
                // message; this happens before the try, so the controls are left untouched.
                if (DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown)
                {
                    WriteMessageLog(new System.ComponentModel.Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_ACCESS_DENIED).Message + ". Reason: Command Execution is not allowed while the application is shutting down.");
                    return;
                }

                try
                {
                    // The main form's and the command shell form's command controls are disabled
                    // together, so neither window can start another run while messages are pumped.
                    textBoxCommand.Enabled = false;
                    // ReSharper disable once RedundantAssignment
                    buttonExecuteCommand.Enabled = textBoxCommand.Enabled;
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.EnableCommandControls(false);

                    // Whitespace-only input is refused; the return inside the try still runs the
                    // finally, which enables the controls again and clears the box.
                    if (CommandToExecute.Trim().Length == 0)
                    {
                        WriteMessageLog("Please enter a valid Command. Empty Commands are not allowed!");
                        DRMessageBoxClass.Show("Please enter a valid Command.\nEmpty Commands are not allowed!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                        WriteMessageLog("Command(s): " + CommandToExecute);

                    // Each piece between semicolons is one command, and empty pieces are dropped:
                    // "scan;;list" gives "scan" and "list", while "scan; " gives "scan" and a
                    // space that is trimmed to an empty command.
                    Commands = CommandToExecute.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string Command in Commands)
                    {
                        WriteMessageLog("Executing Command: " + Command + "\r\n");

                        // ExecuteCommandString returns false for an unknown command or missing
                        // parameters, which goes to the branch that logs it.
                        if (DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands.ExecuteCommandString(Command.Trim()))
                        {
                            /*Note: Check for shutdown here because some command executions may do a shutdown, and it would be unadvisable to trigger
                              collection update logic like indicated below ... */
                            if (!DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown)
                            {
                                //Add Command to AutoCompleteDatabase if it doesn't exist (add at the end of the list ...):
                                if (!DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.Contains(CommandToExecute))
                                {
                                    // The whole input line is stored, not the single command, and
                                    // only after a command in it succeeds; "a;b" is added once,
                                    // when "a" succeeds, because later commands find it already
                                    // listed.
                                    DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.Add(CommandToExecute);
                                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.AddToAutoComplete(CommandToExecute);
                                    textBoxCommand.AutoCompleteCustomSource.Add(CommandToExecute);

                                    //Also add autocomplete contents to the the "ApplicationCommand" DRToolStripTextBox
                                    drToolStripTextBoxApplicationCommand.AutoCompleteCustomSource.Add(CommandToExecute);
                                }
                                // A blank log line, without a date, separates the output of one
                                // command from the next.
                                WriteMessageLogNoDate(string.Empty);
                            }
                        }
                        else
                        {
                            WriteMessageLog("Unknown Command issued or parameter(s) missing: " + Command);
                            WriteMessageLogNoDate(string.Empty);
                        }
                        // Pumping messages between commands keeps the window drawing and the log
                        // up to date during a long sequence.
                        Application.DoEvents();
                    }
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
                }
                finally
                {
                    // Runs on success, on an empty command and on failure alike, so the controls
                    // are always enabled again and the box is emptied and focused for the next
                    // command.
                    textBoxCommand.Enabled = true;
                    // ReSharper disable once RedundantAssignment
                    buttonExecuteCommand.Enabled = textBoxCommand.Enabled;
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.CommandShellForm.EnableCommandControls(true);

                    textBoxCommand.Text = string.Empty;
                    textBoxCommand.TabIndex = 0;
                    textBoxCommand.Focus();
                }
            }
        }
        #endregion

        #region Application Extra Tools and Windows Control Panel Methods
        public void BuildApplicationExtraToolsMenuItems()
        {
            Exception CaughtException = null;
            
            try
            {
                // The database is only created when it is not found in the databases folder;
                // because of the short-circuit, creation is not attempted when the file is
                // present.
                if (!DRStaticMethods.FileSystemOperations.IsFileInDRSubDirectory(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder, Resources.apptoolsdb_atd) &&
                    !DRStaticMethods.DeviceRemoverOperations.ApplicationExtraToolsDatabase.CreateApplicationExtraToolsDatabase(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsDatabaseFile, ref CaughtException))
                    throw CaughtException;

                // On failure, both helper calls report through CaughtException, which is rethrown
                // so that a single catch handles either failure.
                if(!DRStaticMethods.DeviceRemoverOperations.ApplicationExtraToolsDatabase.BuildApplicationExtraToolsMenuItems(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsDatabaseFile, false, null, ref CaughtException))
                    throw CaughtException;

                // Success and failure both report the same 85 percent step, so loading goes on
                // either way; errors go to debug output instead of a dialog.
                ReportDRApplicationLoadingAndInitializationProgress("Loading/Building Application Extra Tools Menu Items ...success.", 85);
            }
            catch (Exception ex)
            {
                string ErrorText = "Loading/Building Application Extra Tools Menu Items ...failed.";
                ReportDRApplicationLoadingAndInitializationProgress(ErrorText, 85);
                DRStaticMethods.DebuggingOperations.OutputDebugStringError(ErrorText + "\r\n. Reason: " + ex.Message + "\r\n" + ex.ToString() + "\r\n");
            }
            finally
            {
                // A forced full collection runs whatever the outcome.
                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }

        public void BuildUserDefinedToolsMenuItems()
        {
            // From the loader thread the items are made on this window's thread: a menu item measures its text when
            // it is set, and text layout under Mono's libgdiplus is not thread safe (two threads at once corrupt its heap).
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(BuildUserDefinedToolsMenuItems));
                return;
            }

            try
            {
                // Becomes true once one tool is added, and decides at the end whether the User
                // Defined Tools menu is shown.
                bool UserDefinedToolsExist = false;

                if (DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile != null)
                {
                    // XmlNodeList's indexer returns null when there is no such element, so a
                    // configuration without ApplicationUserDefinedTools skips the whole build and
                    // leaves the menu's visibility as it was.
                    XmlNode UserDefinedToolsNodeRoot = DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile.GetElementsByTagName("ApplicationUserDefinedTools")[0];
                    if (UserDefinedToolsNodeRoot != null)
                    {
                        foreach (XmlNode XN in UserDefinedToolsNodeRoot.ChildNodes)
                        {
                            // Only child elements named TOOL, in any letter case, are read; other
                            // children are skipped, but messages are still pumped for them.
                            if (string.Compare(XN.Name, "TOOL", StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                try
                                {
                                    string ToolName, ToolPath, ToolDescription, ToolParameter, ResolvedToolPath;
                                    // All fields start empty, so a missing attribute leaves an
                                    // empty string instead of null.
                                    ToolName = ToolPath = ToolDescription = ToolParameter = ResolvedToolPath = string.Empty;

                                    try
                                    {
                                        // A missing attribute makes the indexer return null, so
                                        // reading Value throws; each attribute has its own try, so
                                        // one missing attribute does not stop the others being
                                        // read.
                                        ToolName = XN.Attributes["name"].Value;
                                    }
                                    catch
                                    {
                                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("User defined Tool error: Missing \"name\" attribute.");
                                    }

                                    try
                                    {
                                        ToolPath = XN.Attributes["path"].Value;
                                    }
                                    catch
                                    {
                                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("User defined Tool error: Missing \"path\" attribute.");
                                    }

                                    try
                                    {
                                        ToolDescription = XN.Attributes["description"].Value;
                                    }
                                    catch
                                    {
                                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("User defined Tool error: Missing \"description\" attribute.");
                                    }

                                    try
                                    {
                                        ToolParameter = XN.Attributes["parameters"].Value;
                                    }
                                    catch
                                    {
                                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("User defined Tool error: Missing \"parameters\" attribute.");
                                    }

                                    // The configured path goes through the file name lookup; a
                                    // tool whose path cannot be resolved to a result is logged and
                                    // gets no menu item.
                                    ResolvedToolPath = DRStaticMethods.FileSystemOperations.FindPathForFileName(ToolPath);

                                    if (!string.IsNullOrEmpty(ResolvedToolPath))
                                    {
                                        UserDefinedToolMenuItemEntry UTMenuItemEntry = new UserDefinedToolMenuItemEntry();
                                        // Falls back to the generic application icon when no icon
                                        // can be taken from the executable.
                                        UTMenuItemEntry.ToolIcon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(ResolvedToolPath, SystemIcons.Application);
                                        UTMenuItemEntry.ToolName = ToolName;
                                        UTMenuItemEntry.ToolParameter = ToolParameter;
                                        UTMenuItemEntry.ToolPath = ResolvedToolPath;

                                        DRToolStripMenuItemClass DRMenuItem = new DRToolStripMenuItemClass();
                                        DRMenuItem.Click += UserDefinedToolMenuItem_Click;
                                        // Marking the item privileged with the process command
                                        // type sends its click through the privileged execution
                                        // rules of the menu item class.
                                        DRMenuItem.MenuItemExecutesPrivilegedOperation = true;
                                        DRMenuItem.MenuItemPrivilegedCommandType = PrivilegedCommandType.OperatingSystemProcesses;
                                        // A new Guid is appended to the name so that two tools
                                        // with the same name still get different item names, for
                                        // example "Editor_" followed by the Guid text.
                                        DRMenuItem.Name = (ToolName + "_" + Guid.NewGuid()); ;
                                        // The Tag carries the resolved path, parameters and icon
                                        // that the click handler reads back.
                                        DRMenuItem.Tag = UTMenuItemEntry;
                                        DRMenuItem.Text = ToolName;
                                        DRMenuItem.ToolTipText = ToolDescription;
                                        if (UTMenuItemEntry.ToolIcon != null)
                                            DRMenuItem.Image = UTMenuItemEntry.ToolIcon.ToBitmap();
                                        else DRMenuItem.Image = SystemIcons.Application.ToBitmap();
                                        // This method has already moved to the window's thread, so
                                        // the helper adds the item to the User Defined Tools menu
                                        // on the thread that owns it.
                                        DRStaticMethods.ToolStripMenuItemOperations.AddMenuItemToParentMenuThreadSafe(this, userDefinedToolsdrToolStripMenuItemClass, DRMenuItem);

                                        UserDefinedToolsExist = true;
                                    }
                                    else
                                    {
                                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("User defined Tool error: Could not resolve \"path\" attribute path to the user defined file.");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure with one tool is only logged, and the loop goes on
                                    // with the next TOOL element.
                                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("User defined Tool Menu Item Problem: " + ex.Message);
                                }
                            }
                            // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                            // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                            if (Application.MessageLoop) Application.DoEvents();
                        }
                        // The menu is shown only if at least one tool was added, for example
                        // hidden when every configured path failed to resolve.
                        DRStaticMethods.ToolStripMenuItemOperations.SetMenuItemVisibleStateThreadSafe(menuStripDRMainMenuStrip, userDefinedToolsdrToolStripMenuItemClass, UserDefinedToolsExist);
                    }
                }
            }
            finally
            {
                // Other exceptions are not caught here and go to the caller; the forced full
                // collection runs either way.
                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }

        void UserDefinedToolMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender is the generated menu item, and its Tag is the entry stored when the
                // item was built.
                DRToolStripMenuItemClass DRTSIMC = sender as DRToolStripMenuItemClass;
                UserDefinedToolMenuItemEntry UTMIE = (UserDefinedToolMenuItemEntry)DRTSIMC.Tag;
                // Starts the tool elevated with its configured parameters, using the item's icon;
                // a failure goes to the error dialog.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Executing " + UTMIE.ToolName, UTMIE.ToolPath, UTMIE.ToolParameter, UTMIE.ToolIcon);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        public void BuildWindowsControlPanelMenuEntries()
        {
            // Declared outside the try so the finally can dispose it once the menu images have
            // been made from it.
            Icon AppWizCplIcon = null;
            try
            {
                Exception CaughtException = null;
                List<ControlPanelItem> ControlPanelItemsEntries;

                // When the shell cannot list the Control Panel items, the menu is built from the
                // file system instead, on the thread that owns the menu.
                if (!DRStaticMethods.WindowsInformation.GetControlPanelItemsWithShell(System.IntPtr.Zero, out ControlPanelItemsEntries, ref CaughtException))
                {
                    Invoke((MethodInvoker)BuildWindowsControlPanelMenuEntriesWithFileSystem);
                    return;
                }

                // Under Mono a menu built on this loader thread takes its window events here, after the thread has
                // ended (the drop-down stayed unplaced): the menu is built on the thread that owns it.
                Invoke((MethodInvoker)delegate
                {
                    // Uses the icon of appwiz.cpl in the system directory for the Control Panel
                    // menu entries, with the Windows logo when none is returned.
                    AppWizCplIcon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(DRStaticData.WindowsEnvironment.SystemDirectory + Path.DirectorySeparatorChar + "appwiz.cpl", SystemIcons.Application);
                    if (AppWizCplIcon == null)
                        AppWizCplIcon = SystemIcons.WinLogo;
                    windowsControlPanelApplicationsToolStripMenuItem.Image = AppWizCplIcon.ToBitmap();
                    // Both menu items share one image object, made once from the icon.
                    drToolStripMenuItemClassDeviceRemoverControlPanelItem.Image = windowsControlPanelApplicationsToolStripMenuItem.Image;

                    // Existing entries are removed first, so building the menu again does not
                    // create duplicates.
                    windowsControlPanelApplicationsToolStripMenuItem.DropDownItems.Clear();
                    foreach (ControlPanelItem Entry in ControlPanelItemsEntries)
                    {
                        DRToolStripMenuItemClass NewCplItem = new DRToolStripMenuItemClass();
                        NewCplItem.Tag = Entry;
                        NewCplItem.Text = Entry.ItemText;
                        NewCplItem.ToolTipText = Entry.ItemDescription;
                        // Each entry's image is a bitmap made from its own icon, so the entry's
                        // icon is not used by the menu after this.
                        NewCplItem.Image = Entry.ItemIcon.ToBitmap();
                        NewCplItem.MenuItemExecutesPrivilegedOperation = true;
                        // Opening a Control Panel item is marked as needing both operating system
                        // environment and full system query and modification privileges.
                        NewCplItem.MenuItemPrivilegedCommandType = PrivilegedCommandType.OperatingSystemEnvironment | PrivilegedCommandType.FullSystemQueryAndModificationAccess;
                        NewCplItem.Click += CPLMenuItemShell_Click;
                        windowsControlPanelApplicationsToolStripMenuItem.DropDownItems.Add(NewCplItem);
                        Application.DoEvents();
                    }
                });
            }
            catch (Exception ex)
            {
                // Because Invoke passes on exceptions thrown inside the delegate, a failure while
                // building the menu on the window's thread also ends up here, logged only to the
                // console.
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Failed to build Control Panel items. Reason: " + ex.Message);
            }
            finally
            {
                // The icon is only disposed after the synchronous Invoke has returned, once its
                // bitmap copies exist.
                if (AppWizCplIcon != null)
                    AppWizCplIcon.Dispose();

                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }

        /// <summary>
        /// Opens a Control Panel item listed through the shell: the item's Tag is its ControlPanelItem, whose shell
        /// parsing name the Windows Explorer opens.
        /// </summary>
        private void CPLMenuItemShell_Click(object sender, EventArgs e)
        {
            try
            {
                ControlPanelItem controlPanelItem = (ControlPanelItem)((ToolStripItem)sender).Tag;
                // The shell opens the item through a "shell:" path: a parsing name X becomes the
                // argument "shell:X" for an elevated explorer.exe.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(controlPanelItem.ItemText, "explorer.exe", "shell:" + controlPanelItem.ItemParsingName);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }
        #endregion
    }
}
