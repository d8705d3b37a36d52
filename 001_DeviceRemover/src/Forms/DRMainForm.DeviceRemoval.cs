using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Implements Device Remover's main form class.
    /// </summary>
    internal sealed partial class DRMainForm : DRBaseForm
    {
        #region Event Handling Code

        /// <summary>
        /// Copy all text from the Messages window
        /// to the Clipboard.
        /// </summary>
        /// <param name="sender">Object invoking this method</param>
        /// <param name="e">Event arguments associated with the calling event</param>
        private void toolStripMenuItemCopyAll_Click(object sender, EventArgs e)
        {
            ControlOperations.SetClipboardText(drRichTextBoxExDRMessages.Text, TextDataFormat.Text);
        }

        /// <summary>
        /// Copy selected text from the Messages window
        /// to the Clipboard.
        /// </summary>
        /// <param name="sender">Object invoking this method</param>
        /// <param name="e">Event arguments associated with the calling event</param>
        private void toolStripMenuItemCopySelected_Click(object sender, EventArgs e)
        {
            ControlOperations.SetClipboardText(drRichTextBoxExDRMessages.SelectedText, TextDataFormat.Text);
        }

        /// <summary>
        /// Clears all text from the Messages window.
        /// </summary>
        /// <param name="sender">Object invoking this method</param>
        /// <param name="e">Event arguments associated with the calling event</param>
        private void toolStripMenuItemClearMessages_Click(object sender, EventArgs e)
        {
            try
            {
                // Button2, which is No, is the default, so pressing Enter does not clear the log.
                if (DRMessageBoxClass.Show("Do you really want to clear the Device Remover Messages?", Text, MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    drRichTextBoxExDRMessages.Clear();
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Controls the states of the Messages Area Context Menu.
        /// This includes the following items:
        /// <list type="bullet">
        /// <item>Copy Selected</item>
        /// <item>Copy All</item>
        /// <item>Clear Messages</item>
        /// <item>Save Log</item>
        /// </list>
        /// </summary>
        /// <param name="sender">Object invoking this method</param>
        /// <param name="e">Event arguments associated with the calling event</param>
        private void contextMenuStripDRMessages_Opening(object sender, CancelEventArgs e)
        {
            // bind the enabled state of the message clear item to the availability of device remover message history.
            toolStripMenuItemClearMessages.Enabled = Convert.ToBoolean(drRichTextBoxExDRMessages.Text.Length);

            // bind the enabled state of the copy all item to that of the clear messages item.
            toolStripMenuItemCopyAll.Enabled = toolStripMenuItemClearMessages.Enabled;

            // bind the enabled state of the select all item to that of the copy all item
            selectAllToolStripMenuItem.Enabled = toolStripMenuItemCopyAll.Enabled;

            // bind the enabled state of the save item to that of the copy all item
            saveMessagesToolStripMenuItem.Enabled = selectAllToolStripMenuItem.Enabled;

            // bind the enabled state of the find item to that of the copy all item
            drToolStripMenuItemClassFindInDRMessages.Enabled = saveMessagesToolStripMenuItem.Enabled;

            // bind the enabled state of the copy selected item to the availability
            // of selected device remover message history.
            toolStripMenuItemCopySelected.Enabled = Convert.ToBoolean(drRichTextBoxExDRMessages.SelectedText.Length);

            // synchronize the enabled state of the search online item to the copy selected item
            drToolStripMenuItemClassSearchOnlineForSelectedText.Enabled = toolStripMenuItemCopySelected.Enabled;
        }

        #endregion

        #region Methods Implementation

        /// <summary>
        /// Remove a selected device from the System Device List.
        /// </summary>
        /// <returns>true if the selected device is removed successfully; otherwise false.</returns>
        public bool RemoveSelectedDevice()
        {
            // The buffer is created before the try block so that the finally block can always test
            // and release it, whatever path the method leaves by.
            DeviceInstanceObject TempDeviceInstObject = null;
            string DeviceInfoString = String.Empty;
            DRMessageBoxFormEx TempMessageBoxFormEx = null;
            var TmpMemoryBuffer = new DRVMMemoryBufferClass<SP_DEVINFO_DATA>();
            try
            {
                // here we create our new MessageForm object.
                TempMessageBoxFormEx = new DRMessageBoxFormEx();
                // The extra height leaves room for the property grid tab added at 198.
                TempMessageBoxFormEx.Height = 400;
                // Button2, which is No, is the default for the removal confirmation.
                TempMessageBoxFormEx.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                // here we determine which device node to remove.
                // as you may know, we are supposed to only remove one device at a time.
                // so, we want to catch the device we are going to remove here.
                if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                {
                    // well, in this case, we are going to remove the device selected from our devices list view.
                    if (drListViewDRAvailableDevicesList.SelectedItems.Count > 0)
                    {
                        // The list is assumed to allow a single selection, so only the first
                        // selected item is removed.
                        TempDeviceInstObject = drListViewDRAvailableDevicesList.SelectedItems[0].Tag as DeviceInstanceObject;
                        DeviceInfoString = DeviceOperations.CreateDeviceInfoStringFromDIO(TempDeviceInstObject);
                    }
                    else
                    {
                        // if there is no device selected to remove, then we should return from this method.
                        return false;
                    }
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                {
                    // well, in this case, we are going to remove the device selected from our devices treenode.
                    if (drTreeViewDRAvailableDevicesTree.SelectedNode != null)
                    {
                        // well, it was discovered that, it is not easy to determine if the
                        // tag object returned is valid, it was discovered that if you return
                        // positive and try to reference the tag, it will return null values.
                        // so what we can use to determine if we are removing a valid device
                        // node is to determine if a tag is attached to the selected node.
                        // based on the behaviour of tag assignment, if a tag is attached to a
                        // tree node, then it must be a valid device node with a valid device
                        // instance object attached to it as a tag.
                        if (drTreeViewDRAvailableDevicesTree.SelectedNode.Tag != null)
                        {
                            // then get the device object from the tag of our treenode
                            TempDeviceInstObject = drTreeViewDRAvailableDevicesTree.SelectedNode.Tag as DeviceInstanceObject;
                            
                            // before we go any further, we want to make sure that we are trying to remove only
                            // a device node and not a class node.
                            // so, we are going to use the DeviceInstanceObject.IsDeviceNode property.
                            // if DeviceInstanceObject.IsDeviceNode returns false then we shouldn't continue
                            // deletion from here. Otherwise, we should continue. We have to do this because
                            // we do not want to remove class objects as this may damage the Operating System
                            // and the Hardware Environment of the platform the application is running on.
                            if (!TempDeviceInstObject.IsDeviceNode)
                            {
                                // Only device nodes may be removed. Class nodes and the machine
                                // root are rejected so that a whole device class is never passed
                                // to the class installer.
                                return false;
                            }

                            // then create the DeviceInfoString from the device instance object we selected.
                            DeviceInfoString = DeviceOperations.CreateDeviceInfoStringFromDIO(TempDeviceInstObject);
                        }
                        else
                        {
                            // if there is no device selected to remove, then we should return from this method.
                            return false;
                        }
                    }
                    else
                    {
                        // if there is no device selected to remove, then we should return from this method.
                        return false;
                    }
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDriversAndServices)
                {
                    // we cancel deletion if the drivers & services tab page is selected.
                    return false;
                }

                try
                {
                    // A failure to build the details tab is ignored on purpose, so the
                    // confirmation still appears, just without the property grid.
                    TempMessageBoxFormEx.AddTabPageWithPropertyGrid(TempDeviceInstObject, TempDeviceInstObject.DeviceClassIcon, "Selected Device Details", null);
                }
                catch
                {
                    ;
                }

                // now, we ask the user to confirm the removal of the selected device.
                DialogResult RemovalDialogStatus = TempMessageBoxFormEx.ShowMessageBox("Do you really want to remove:\n\n" + DeviceInfoString + "\n\nAre you really sure?", Text, MessageBoxButtons.YesNo, SystemIcons.Warning.ToBitmap(), BeepType.Exclamation, this);

                // Any answer other than Yes skips the removal and falls through to the final
                // return false.
                if (RemovalDialogStatus == DialogResult.Yes)
                {
                    // here, we collect the device information as a structure,
                    // from the device instance object we selected.
                    SP_DEVINFO_DATA DeviceInfoStruct = TempDeviceInstObject.DeviceInfoData;

                    #region Remove selected Device Instance from HDI.
                    
                    LockControlsWhileDeleting(true);

                    // here we marshal the structure we are passing to memory
                    TmpMemoryBuffer.AllocateMemory(Marshal.SizeOf(DeviceInfoStruct), MEMORY_STATE.MEM_COMMIT,
                                                 MEMORY_PROTECTION.PAGE_READWRITE);
                    // The class installer receives a pointer, so the SP_DEVINFO_DATA copy is
                    // marshalled into committed read/write memory first. Passing the managed
                    // struct directly would not give it a native address.
                    TmpMemoryBuffer.StructureToPtr(DeviceInfoStruct);

                    // here, we ask the class installer to remove the specified device node
                    // from our system device tree.
                    if (SetupAPI.SetupDiCallClassInstaller(ClassInstallerFunctionCodes.DIF_REMOVE,
                                                           DeviceInformationSet, TmpMemoryBuffer.MemoryBuffer))
                    {
                        // here, we print on the Messages/Log Window that we successfully
                        // removed the device.
                        WriteMessageLog("Removing Device:");
                        WriteMessageLogNoDate(DeviceInfoString);
                        WriteMessageLog("was successful!");

                        // then we find out, if the operating system or application needs to reboot/restart
                        // so that the changes made to the hardware environment would take effect.
                        SpDevInstallParamsFlags DevInstallParamsFlag = SpDevInstallParamsFlags.DI_ZERO_FLAG;
                        Exception CheckForDeviceInstallStateException;

                        // When the install state can't be read, the user is warned at 274 to
                        // reboot by hand. The list is still rebuilt and the removal still counts
                        // as successful.
                        if (
                            DeviceOperations.CheckForDeviceInstallState(DeviceInformationSet, TempDeviceInstObject,
                                                                        out DevInstallParamsFlag,
                                                                        out CheckForDeviceInstallStateException))
                        {
                            // Either flag is enough to offer a reboot. DI_NEEDRESTART and
                            // DI_NEEDREBOOT get the same prompt.
                            if ((BinaryDataOperations.IsFlagSet(DevInstallParamsFlag,
                                                               SpDevInstallParamsFlags.DI_NEEDREBOOT) ||
                                 BinaryDataOperations.IsFlagSet(DevInstallParamsFlag,
                                                               SpDevInstallParamsFlags.DI_NEEDRESTART)))
                            {
                                DialogResult RebootMessageDialogResult =
                                    DRMessageBoxClass.Show("Your Operating System must be rebooted to finish the Operation. Do you want to reboot your Operating System now?", Text,
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                                           MessageBoxDefaultButton.Button2);

                                // No means no reboot is attempted. The removal is still reported
                                // as successful.
                                if (RebootMessageDialogResult == DialogResult.Yes)
                                {
                                    // here we reboot the operating system through a call to user32.dll
                                    // ExitWindowsEx() API and we also check the reboot success state.
                                    bool _RebootSucceeded = User32API.ExitWindowsEx(ExitWindows.Reboot, ShutdownReason.FlagUserDefined);
                                    
                                    if (!_RebootSucceeded)
                                    {
                                        // A parameterless Win32Exception reads the calling
                                        // thread's last Win32 error. It has to be built straight
                                        // after ExitWindowsEx, before any other API call can
                                        // overwrite that error.
                                        WriteMessageLog("Operation System Status for \"Reboot\" : " + _RebootSucceeded.ToString() + ". failed! Fail Reason: " + new Win32Exception().Message);
                                    }
                                    else
                                    {
                                        WriteMessageLog("Operation System Status for \"Reboot\" : " + _RebootSucceeded.ToString() + ". Success ...");
                                    }
                                    LockControlsWhileDeleting(false);
                                }
                            }
                        }
                        else
                        {
                            DRMessageBoxClass.Show("The Application was not able to collect restarting Requirement Status from the Operating System. Reason:\n\n" + CheckForDeviceInstallStateException.Message + "\n\nYou may have to restart/reboot the Operating System to finish the Operation.", Text,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // here we reload and build the devices list to display on
                        // the Application's double tab page view class (which is
                        // either Devices List or Devices Tree (at the time of writing)).
                        BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
                        // The device views are rebuilt only after a successful removal, so the
                        // removed entry disappears from them.
                        return true;
                    }
                    
                    #endregion

                    
                    // here, since our removal operation failed,
                    // we have to print on the Messages Window that
                    // we failed to remove a device.
                    WriteMessageLog("Removing Device: "); 
                    WriteMessageLogNoDate(DeviceInfoString);
                    // As above, the parameterless Win32Exception picks up the last error left by
                    // SetupDiCallClassInstaller. Nothing that might make another Win32 call should
                    // be placed between that call and this line.
                    WriteMessageLog("failed. Reason: " + new Win32Exception().ToString());
                    return false;
                }

                // if we got to this point, then removal was cancelled by the user.
            }
            catch (Exception ex)
            {
                // first, we output our Exception.
                DebuggingOperations.OutputDebugStringError("\r\n" + ex + "\r\n");

                // here, we say that an error occured while removing the device.
                WriteMessageLog("Error: " + ex);
                return false;
            }
            finally
            {
                // we need to keep things tidy, don't we ???. (*__*)
                if (TmpMemoryBuffer.MemoryBuffer != IntPtr.Zero)
                {
                    TmpMemoryBuffer.FreeMemory(MEMORY_STATE.MEM_RELEASE);
                }
                // This runs on every exit, including the early returns and the user cancelling, so
                // the controls locked at 216 are always unlocked again.
                LockControlsWhileDeleting(false);
            }
            // and finally, we return false while removal wasn't complete.
            return false;
        }
        
        /// <summary>
        /// Checks if the Bulk Removing Devices form is open.
        /// </summary>
        /// <returns>
        /// true if the form is open otherwise false if it is not open.
        /// </returns>
        private bool CheckBulkRemovingFormIsOpen()
        {
            // here we check for the state of our Bulk Removing Devices
            // form to make sure that we only have one instance of it open.
            if (DRDeleteCheckedDevicesUIForm != null && DRDeleteCheckedDevicesUIForm.Visible)
            {
                DRMessageBoxClass.Show("Please close the Bulk Removing Devices form first before you start removing other Devices!",
                                       Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Show is called before BringToFront so that a hidden but live form becomes
                // visible again before it is raised.
                DRDeleteCheckedDevicesUIForm.Show();
                DRDeleteCheckedDevicesUIForm.BringToFront();
                return true;
            }
            else
            {
                // if we got to this point, then there are no other instances of
                // our Bulk Removing Devices form running. so, we must let the
                // program provide this functionality.
                return false;
            }
        }
        #endregion

        #region Event Handling Code For Remove Button

        /// <summary>
        /// Removes a device from the System Device List.
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Event arguments associated with the calling event.</param>
        private void buttonRemoveSelected_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one removal path may run at a time. Single removal is refused while the
                // bulk removal form is visible.
                if(CheckBulkRemovingFormIsOpen())
                {
                    return;
                }

                // here we check if the calling application has permission to
                // write to the currently running Operating System and to the
                // system hardware environment, so that it wouldn't raise any
                // security exceptions.
                // if the application has permission, then the dialog result is OK, else the dialog result is Cancel.

                if (
                    SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                        PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment,
                        null) == DialogResult.Cancel)
                {
                    // here we return because we have to respect security.
                    return;
                }
                
                
                // as you see, we are quite nice guys. we just removed
                // a very complex or well said too complex piece of code into its own method
                // so that it doesn't confuse callers.
                RemoveSelectedDevice();
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        /// <summary>
        /// Removes all checked devices from the System Device List.
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Event arguments associated with the calling event.</param>
        private void buttonRemoveAllChecked_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckBulkRemovingFormIsOpen())
                {
                    return;
                }

                // here we check if the calling application has permission to
                // write to the currently running Operating System and to the
                // system hardware environment, so that it wouldn't raise any
                // security exceptions.
                // if the application has permission, then the dialog result is OK, else the dialog result is Cancel.

                if (
                    SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                        PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment,
                        null) == DialogResult.Cancel)
                {
                    // here we return because we have to respect security.
                    return;
                }

                // this environment decision block determines
                // the current environment we are using so that
                // it would be easier to do some operations on the
                // control active environment.
                //
                if (drTabControlDRDevicesListAndTree.SelectedTab.Name == tabPageDevicesList.Name)
                {
                    // if the control on the currently selected tab page
                    // is our Devices list, then we should try to get all checked
                    // items from the ListView and delete them one by one.
                    if (drListViewDRAvailableDevicesList.CheckedItems.Count > 0)
                    {
                        // first we want to build a dictionary object to hold the
                        // devices to be deleted in the call to the Open Bulk Removing Devices form.
                        // dictionary<deviceinstanceid, deviceinstanceobject>.
                        var BulkOperationDictionary = new Dictionary<string, DeviceInstanceObject>();

                        // then get the tag object out of each checked item
                        // and add it to our bulk operation dictionary object.
                        foreach (ListViewItem LvDevItem in drListViewDRAvailableDevicesList.Items)
                        {
                            if (LvDevItem.Checked)
                            {
                                DeviceInstanceObject _TmpDio = LvDevItem.Tag as DeviceInstanceObject;

                                // Dictionary.Add throws if two checked items share a
                                // DeviceInstanceId. The outer catch then shows the error dialog,
                                // and the bulk form is not opened.
                                BulkOperationDictionary.Add(_TmpDio.DeviceInstanceId, _TmpDio);
                            }
                            // DoEvents keeps the window responsive while a long list is scanned.
                            // It also lets other queued UI events run in the middle of the loop.
                            Application.DoEvents();
                        }

                        // finally, open the BulkRemove form for removing
                        // all checked devices in batch mode.
                        DRDeleteCheckedDevicesUIForm = new DRDevicesBulkRemovalForm(this, BulkOperationDictionary, false);
                        // ShowDialog blocks until the bulk form closes. Because of that, the
                        // open-form check at 401 mainly matters while the form is still visible.
                        DRDeleteCheckedDevicesUIForm.ShowDialog();
                    }
                    else
                    {
                        DRMessageBoxClass.Show("You must check some Devices to remove first!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab.Name == tabPageDevicesTree.Name)
                {
                    // if the control on the currently selected tab page
                    // is our Devices tree, then we should try to get all checked
                    // nodes (items) from the TreeView and delete them one by one.

                    // first, we want to clear the Local Checked Tree nodes dictionary object
                    // so we can store the new list into it.
                    LocalCheckedTreeNodes.Clear();

                    // here, we search through each of the class nodes
                    // and retrieve checked nodes/items into the local
                    // checked tree nodes dictionary object.
                    foreach (TreeNode ClassTreeNode in drTreeViewDRAvailableDevicesTree.Nodes[0].Nodes)
                    {
                        foreach (TreeNode CurrentTreeNode in ClassTreeNode.Nodes)
                        {
                            if (CurrentTreeNode.Checked)
                            {
                                LocalCheckedTreeNodes.Add(CurrentTreeNode, CurrentTreeNode.Tag as DeviceInstanceObject);
                            }
                            Application.DoEvents();
                        }
                        Application.DoEvents();
                    }

                    // here we check that our local dictionary object
                    // contains some collection of TreeView nodes
                    if (LocalCheckedTreeNodes.Count > 0)
                    {
                        // we want to overwrite our BulkOperationDictionary
                        // deviceinstancedictionary<string, deviceinstanceobject>
                        // object holder with the new list generated from the tree...
                        var BulkOperationDictionary = new Dictionary<string, DeviceInstanceObject>();

                        // in the same way above, we get the device instance
                        // objects out of the tag of the tree nodes in our TreeView we populated
                        // into the LocalCheckedTreeNodes dictionary and we would pump the contents
                        // directly into the BulkOperationDictionary.
                        foreach (var tnPair in LocalCheckedTreeNodes)
                        {
                            // The key comes from the dictionary value and the stored object from
                            // the node's Tag. Both are the same Tag cast, so they refer to the
                            // same device object.
                            BulkOperationDictionary.Add(tnPair.Value.DeviceInstanceId, tnPair.Key.Tag as DeviceInstanceObject);
                            Application.DoEvents();
                        }

                        // finally, open the Bulk Deletion form for removing
                        // all checked devices in batch mode.
                        DRDeleteCheckedDevicesUIForm = new DRDevicesBulkRemovalForm(this, BulkOperationDictionary, false);
                        DRDeleteCheckedDevicesUIForm.ShowDialog();
                    }
                    else
                    {
                        DRMessageBoxClass.Show("You must check some Devices to remove first!", Text,
                                               MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
        }

        #endregion

        #region Event Handling Code For Devices List Show Present Devices Menu Items

        /// <summary>
        /// Enumerates and shows only devices that are physically in the system.
        /// </summary>
        /// <param name="sender">Object invoking this method</param>
        /// <param name="e">Event arguments associated with the calling event</param>
        private void showOnlyPresentDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // here, we reverse the check state so that it can tell
            // the program what part of code to run and what part to not run.
            showOnlyPresentDevicesToolStripMenuItem.Checked = !showOnlyPresentDevicesToolStripMenuItem.Checked;

            // and next, we tell the application to reload the devices list...
            // this is to be taken care of on the application environment level.
            BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
        }

        #endregion

        #region Event Handling Code For Other Menu Items and Buttons

        /// <summary>
        /// About Box
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Event arguments associated with the calling event.</param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // load the about window, and
            // tell it to show the about tab page.
            new DRAboutBoxForm(this) { SelectedTabIndex = 0 }.ShowDialog();
        }

        /// <summary>
        /// Remove the selected device from the System Device List.
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Event arguments associated with the calling event.</param>
        private void removeSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item goes through the button handler, so it gets the same bulk-form check
            // and privilege prompt.
            buttonRemoveSelected_Click(removeSelectedToolStripMenuItem, new EventArgs());
        }

        #endregion

        #region Event Handling Code for Controls Lock and Unlock (e.g. While operations are running).

        /// <summary>
        /// Locks or Unlocks Remove Devices controls (mainly for bulk operations)
        /// </summary>
        /// <param name="Lock">Lock or Unlock controls.</param>
        public void LockDeletionControls(bool Lock)
        {
            buttonRemoveAllChecked.Enabled = !Lock;
            buttonRemoveSelected.Enabled = !Lock;
            toolStripMenuItemRemoveDevice.Enabled = !Lock;
            removeAllCheckedToolStripMenuItem.Enabled = !Lock;
            removeSelectedToolStripMenuItem.Enabled = !Lock;
            removeAllCheckedToolStripMenuItemContext.Enabled = !Lock;

            enableDeviceToolStripMenuItem.Enabled = !Lock;
            disableDeviceToolStripMenuItem.Enabled = !Lock;
        }
        
        /// <summary>
        /// Locks or Unlocks User Interface Controls while
        /// deletion is in progress.
        /// </summary>
        /// <param name="Lock">true = Lock Controls while Deleting, false = Unlock Controls.</param>
        public void LockControlsWhileDeleting(bool Lock)
        {
            #region Lock my main UI controls while deleting the device.

            reloadDevicesListToolStripMenuItem.Enabled = !Lock;
            exportDevicesListToolStripMenuItem.Enabled = !Lock;
            exitToolStripMenuItem.Enabled = !Lock;

            buttonExit.Enabled = !Lock;
            buttonReloadDevicesList.Enabled = !Lock;
            buttonRemoveAllChecked.Enabled = !Lock;
            buttonRemoveSelected.Enabled = !Lock;

            toolStripMenuItemRemoveDevice.Enabled = !Lock;
            removeAllCheckedToolStripMenuItem.Enabled = !Lock;
            removeSelectedToolStripMenuItem.Enabled = !Lock;

            drTreeViewDRAvailableDevicesTree.Enabled = !Lock;
            drListViewDRAvailableDevicesList.Enabled = !Lock;

            reloadDevicesListToolStripMenuItemContext.Enabled = !Lock;
            deviceDetailsToolStripMenuItem.Enabled = !Lock;
            devicePropertiesToolStripMenuItem.Enabled = !Lock;
            removeAllCheckedToolStripMenuItemContext.Enabled = !Lock;
            enableDeviceToolStripMenuItem.Enabled = !Lock;
            disableDeviceToolStripMenuItem.Enabled = !Lock;
            #endregion
        }

        #endregion

        #region Event Handling Code for enabling and disabling UpdateDevicesListOnDeviceChanges Feature

        /// <summary>
        /// Enables/disables updating the Devices List (Both list and Tree) on Device Changes.
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Event arguments associated with the calling event.</param>
        private void updateDevicesListOnDeviceChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateDevicesListOnDeviceChangesToolStripMenuItem.Checked = !updateDevicesListOnDeviceChangesToolStripMenuItem.Checked;
        }
        #endregion

        #region Event Handling Code for the Devices Tree and Devices Status Bar
        /// <summary>
        /// This event is generated before any node in the devices tree view is checked or unchecked.
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Event arguments associated with the calling event.</param>
        private void drTreeViewDRDeviceTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            int i;
            try
            {
                // The lock and the unsubscribe stop the Checked assignments below from raising
                // BeforeCheck again. Without them, each child assignment would call back into this
                // handler. The finally block re-subscribes the handler on every exit, including
                // the early returns.
                lock (ControlSynchronizationObjects.TreeBeforeCheckLock)
                {
                    // to make sure that we are not going to get any recursions here,
                    // we unbind the BeforeCheck event here.
                    drTreeViewDRAvailableDevicesTree.BeforeCheck -= drTreeViewDRDeviceTree_BeforeCheck;

                    // first thing we want to do here is get the deviceinstanceobject object attached to the current tree node we are working
                    // on
                    DeviceInstanceObject DeviceInfoObject = e.Node.Tag as DeviceInstanceObject;

                    // now, we want to make sure that we don't select a "Phantom Class Node", i.e. A
                    // "Class,EMPTY" style Node. If we select a "ClassName,EMPTY" style node, then, we must
                    // abort the checking process.
                    if (DeviceInfoObject.IsClassNode)
                    {
                        // then, we should check how many child nodes are within the node we are working on.
                        if (e.Node.Nodes.Count == 0)
                        {
                            // if the child node count equals zero, then we should not accept
                            // black node checks.
                            e.Cancel = true;
                            return;
                        }
                    }

                    // In BeforeCheck, e.Node.Checked still holds the old state. So !Checked here
                    // means the node is about to become checked.
                    if (e.Node.Text == WindowsEnvironment.MachineName)
                    {
                        // here, we kind of use a department checkbox method.

                        if (!e.Node.Checked)
                        {
                            // here we iterate a tree of check boxes.
                            foreach (TreeNode CurrentTreeNode in e.Node.Nodes)
                            {
                                // this is to enable the correct display of childnodes, (fix checkbox redraw problem without using collapse-expand technology).
                                if (CurrentTreeNode.Nodes.Count != 0)
                                {
                                    CurrentTreeNode.Checked = true;
                                }

                                foreach (TreeNode SubTreeNode in CurrentTreeNode.Nodes)
                                {
                                    SubTreeNode.Checked = true;
                                }
                                Application.DoEvents();
                            }
                            // we expand the view of our tree so that it can cause correct redraw.
                            e.Node.Expand();
                        }
                        else
                        {
                            // here we iterate a tree of check boxes.
                            foreach (TreeNode CurrentTreeNode in e.Node.Nodes)
                            {
                                CurrentTreeNode.Checked = false;

                                foreach (TreeNode SubTreeNode in CurrentTreeNode.Nodes)
                                {
                                    SubTreeNode.Checked = false;
                                }
                                Application.DoEvents();
                            }
                        }
                        // and we stop checking values because we don't want tooltip conflicts due to
                        // treeview node indentation changes and also we don't want to deal with infinite loops.
                        return;
                    }
                    else
                    {
                        if (DeviceInfoObject.IsClassNode)
                        {
                            if (!e.Node.Checked)
                            {
                                foreach (TreeNode CurrentTreeNode in e.Node.Nodes)
                                {
                                    CurrentTreeNode.Checked = true;
                                    Application.DoEvents();
                                }
                                e.Node.Expand();
                            }
                            else
                            {
                                foreach (TreeNode CurrentTreeNode in e.Node.Nodes)
                                {
                                    CurrentTreeNode.Checked = false;
                                    Application.DoEvents();
                                }
                                e.Node.Collapse();
                                // When a class node is unchecked, the root is cleared as well,
                                // because not every class is selected any more.
                                e.Node.Parent.Checked = false;
                            }

                            i = 0;

                            foreach (TreeNode CurrentTreeNode in e.Node.Parent.Nodes)
                            {
                                if (CurrentTreeNode.Checked)
                                {
                                    i++;
                                }
                                Application.DoEvents();
                            }
                            // The node being changed has not yet updated its own Checked state, so
                            // reaching all but one means every sibling is already checked. For
                            // example, with 5 classes, 4 checked plus this one now being checked
                            // gives i = 4 = 5 - 1, and the root becomes checked.
                            if (i == e.Node.Parent.Nodes.Count - 1)
                            {
                                e.Node.Parent.Checked = true;
                            }
                            else
                            {
                                e.Node.Parent.Checked = false;
                            }

                            // If this node is being unchecked, the root is cleared no matter what
                            // the count was.
                            if (e.Node.Checked)
                            {
                                e.Node.Parent.Checked = false;
                            }
                            return;
                        }

                        // well, here we code our parent node locking feature.
                        // it's basically this codee means that if one child
                        // node in a Branch is selected, then the parent node
                        // will be locked.
                        if (e.Node.Checked)
                        {
                            // Unchecking one device clears both its class node and the root,
                            // because neither is fully selected any more.
                            e.Node.Parent.Checked = false;
                            e.Node.Parent.Parent.Checked = false;
                            return;
                        }

                        i = 0;

                        foreach (TreeNode CurrentTreeNode in e.Node.Parent.Nodes)
                        {
                            if (CurrentTreeNode.Checked)
                            {
                                i++;
                            }
                            Application.DoEvents();
                        }
                        // The same all-but-one rule applies here. The class becomes checked once
                        // its last unchecked device is being checked.
                        if (i == e.Node.Parent.Nodes.Count - 1)
                        {
                            e.Node.Parent.Checked = true;
                        }
                        else
                        {
                            e.Node.Parent.Checked = false;
                        }

                        i = 0;

                        foreach (TreeNode CurrentTreeNode in e.Node.Parent.Parent.Nodes)
                        {
                            if (CurrentTreeNode.Checked)
                            {
                                i++;
                            }
                            Application.DoEvents();
                        }
                        // This count compares against the full total, not total minus one, because
                        // the class node was already updated at 792 or 796.
                        if (i == e.Node.Parent.Parent.Nodes.Count)
                        {
                            e.Node.Parent.Parent.Checked = true;
                        }
                        else
                        {
                            e.Node.Parent.Parent.Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            } 
            finally 
            {
                // we turn on our the checking event once again.
                drTreeViewDRAvailableDevicesTree.BeforeCheck += drTreeViewDRDeviceTree_BeforeCheck;
            }
        }

        /// <summary>
        /// This event is generated after any node in the devices tree view is selected.
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Event arguments associated with the calling event.</param>
        private void drTreeViewDRDeviceTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The flag is raised only while the details for the selected node are built. The
                // finally block always resets it, even when an error occurs.
                isDetailsViewBuildingForSelectedDeviceNode = true;
                AdjustTreeViewDeviceDeletionControlStates();

                var WorkingDeviceInfoObject = e.Node.Tag as DeviceInstanceObject;
                if (WorkingDeviceInfoObject != null)
                {
                    if (WorkingDeviceInfoObject.IsDeviceNode)
                    {
                        toolStripStatusLabelDeviceNameInfo.Text = WorkingDeviceInfoObject.DeviceNameAndFriendlyName;
                        toolStripStatusLabelDeviceClassInfo.Text = WorkingDeviceInfoObject.DeviceClassName;
                        toolStripStatusLabelDeviceInstanceInfo.Text = WorkingDeviceInfoObject.DeviceInstanceId;
                        toolStripStatusLabelDeviceStatusInfo.Text = WorkingDeviceInfoObject.DeviceStatusMessage;

                        // A non-zero node status or problem number shows the status in red. Only
                        // when both are zero is it shown in dark green.
                        if (WorkingDeviceInfoObject.DeviceNodeStatus != 0)
                        {
                            toolStripStatusLabelDeviceStatusInfo.Font = GraphicsObjects.FontGenericBoldFont;
                            toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.Red;
                        }
                        else if (WorkingDeviceInfoObject.DeviceProblemNumber != 0)
                        {
                            toolStripStatusLabelDeviceStatusInfo.Font = GraphicsObjects.FontGenericBoldFont;
                            toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.Red;
                        }
                        else
                        {
                            toolStripStatusLabelDeviceStatusInfo.Font = GraphicsObjects.FontGenericBoldFont;
                            toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.DarkGreen;
                        }
                    }
                    else
                    {
                        // Nodes that are not device nodes show "-" in every status field, copied
                        // down through the chain of labels.
                        toolStripStatusLabelDeviceNameInfo.Text = "-";
                        toolStripStatusLabelDeviceClassInfo.Text = toolStripStatusLabelDeviceNameInfo.Text;
                        toolStripStatusLabelDeviceInstanceInfo.Text = toolStripStatusLabelDeviceClassInfo.Text;
                        toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.DarkGreen;
                        toolStripStatusLabelDeviceStatusInfo.Text = toolStripStatusLabelDeviceInstanceInfo.Text;
                    }

                    drPropertyGridClassSystemDevicesPropertyTree.SelectedObject = WorkingDeviceInfoObject;
                }
            }
            catch (Exception ex)
            {
                // Focus goes back to the tree before the error dialog, so the tree has focus again
                // once the dialog closes.
                drTreeViewDRAvailableDevicesTree.Focus();
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
            finally
            {
                isDetailsViewBuildingForSelectedDeviceNode = false;
            }
        }
        #endregion

        #region Event Handling Code for the Devices List
        /// <summary>
        /// This event is raised each time a ListView header needs to be redrawn.
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Event arguments associated with the calling event.</param>
        private void drListViewDRAvailableDevices_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers use the system drawing. Only subitems are drawn by hand.
            e.DrawDefault = true;
        }

        /// <summary>
        /// This event is raised each time a ListView SubItem needs to be redrawn.
        /// </summary>
        /// <param name="sender">Object invoking this method.</param>
        /// <param name="e">Events arguments for this event.</param>
        private void drListViewDRAvailableDevices_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            DeviceInstanceObject _TempDeviceInstObject = e.Item.Tag as DeviceInstanceObject;
            SolidBrush b = new SolidBrush(e.Item.ListView.ForeColor);
            var DefaultStringFormat = new StringFormat();

            Graphics DrawingGraphics = e.Graphics;
            Font DrawingFont = e.Item.ListView.Font;
            Image TempImage = imageListDRDeviceClassImages.Images[e.Item.ImageKey];
            Image TempImage2 = null;

            DefaultStringFormat.Trimming = StringTrimming.EllipsisCharacter;
            DefaultStringFormat.FormatFlags = StringFormatFlags.NoWrap;

            try
            {
                #region Adjust ListViewItem appearance for entirely unconfigured devices.
                // Any problem flag, a non-zero node status or a problem number marks the row. The
                // branches below choose gray for missing devices, dark gray for disabled ones and
                // red with bold text for everything else.
                if (
                    _TempDeviceInstObject.DeviceProblemStatus == DeviceInstanceStatusFlags.DN_HAS_PROBLEM ||
                    _TempDeviceInstObject.DeviceNodeStatus != 0 ||
                    _TempDeviceInstObject.DeviceProblemNumber != 0
                   )
                {
                    if (_TempDeviceInstObject.DeviceProblemNumber ==
                        DeviceInstanceProblems.CM_PROB_DEVICE_NOT_THERE ||
                        _TempDeviceInstObject.DeviceProblemNumber == DeviceInstanceProblems.CM_PROB_NOT_VERIFIED ||
                        _TempDeviceInstObject.DeviceNodeStatus ==
                        ConfigurationManagerStatusCodes.CR_DEVICE_NOT_THERE ||
                        _TempDeviceInstObject.DeviceNodeStatus == ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE)
                    {
                        b.Color = Color.Gray;
                        // The overlay is placed on the class icon as a 10 by 10 badge.
                        TempImage = CreateOverlayBitmap(TempImage, SystemIcons.Exclamation);
                    }
                    else if (_TempDeviceInstObject.DeviceProblemNumber == DeviceInstanceProblems.CM_PROB_DISABLED)
                    {
                        b.Color = Color.DarkGray;
                        TempImage = CreateOverlayBitmap(TempImage, SystemIcons.Exclamation);
                    }
                    else
                    {
                        b.Color = Color.Red;
                        DrawingFont = GraphicsObjects.FontGenericBoldFont;
                        TempImage = CreateOverlayBitmap(TempImage, SystemIcons.Error);
                    }
                }
                #endregion

                #region Check for Selected Item Status and Adjust Subitem Colors.
                // Selected or focused rows get the highlight background with white text, which
                // replaces any problem colour chosen above.
                if (e.Item.Selected || e.Item.Focused)
                {
                    // Draw the background for a selected item.
                    DrawingGraphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                    DrawingGraphics.DrawRectangle(Pens.Gainsboro,
                                          new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width,
                                                        e.Bounds.Height - 1));
                    b.Color = Color.White;
                }
                else
                {
                    e.DrawBackground();
                }
                #endregion

                #region Adjust Checkbox State for Hardware Device.
                if (e.Item.Checked)
                {
                    // The check state image is drawn only in the first column, followed by the
                    // class icon 3 pixels to its right.
                    if (e.ColumnIndex == 0)
                    {
                        TempImage2 = imageListDRTreeViewStateImages.Images[1];
                        DrawingGraphics.DrawImageUnscaled(TempImage2, e.Bounds.Location);
                        DrawingGraphics.DrawImageUnscaled(TempImage, e.Bounds.Location.X + 3 + TempImage2.Width,
                                                  e.Bounds.Location.Y);
                    }
                }
                else
                {
                    if (e.ColumnIndex == 0)
                    {
                        TempImage2 = imageListDRTreeViewStateImages.Images[0];
                        DrawingGraphics.DrawImageUnscaled(TempImage2, e.Bounds.Location);
                        DrawingGraphics.DrawImageUnscaled(TempImage, e.Bounds.Location.X + 3 + TempImage2.Width,
                                                  e.Bounds.Location.Y);
                    }
                }
                #endregion

                #region Draw the correct item text into view.

                RectangleF DrawnStringRectangle;
                
                if (e.ColumnIndex == 0)
                {
                    // The text starts after both images plus 4 pixels. For example, 16 pixel
                    // images give an offset of 16 + 16 + 4 = 36, and the width shrinks by the same
                    // amount. TempImage2 is always set for column 0 by the branches above.
                    DrawnStringRectangle = new RectangleF(e.Bounds.X + TempImage2.Width + TempImage.Width + 4, e.Bounds.Y,
                                                     e.Bounds.Width - TempImage2.Width - TempImage.Width - 4,
                                                     e.Bounds.Height);
                    DrawingGraphics.DrawString(e.SubItem.Text, DrawingFont, b, DrawnStringRectangle, DefaultStringFormat);
                }
                else
                {
                    DrawingGraphics.DrawString(e.SubItem.Text, DrawingFont, b, e.Bounds, DefaultStringFormat);
                }
                #endregion

                e.DrawFocusRectangle(e.Bounds);
            }
            finally
            {
                // we release the drawing resources (the Graphics belongs to the list view).
                if (b != null)
                {
                    b.Dispose();
                }

                if (DefaultStringFormat != null)
                {
                    DefaultStringFormat.Dispose();
                }

                if (TempImage != null)
                {
                    TempImage.Dispose();
                }

                if (TempImage2 != null)
                {
                    TempImage2.Dispose();
                }
            }
        }

        private static Image CreateOverlayBitmap(Image baseImage, Icon overlaySource)
        {
            using (Bitmap overlay = overlaySource.ToBitmap())
            using (var overlayIcon = GraphicsOperations.CreateOverlayIcon(baseImage as Bitmap, overlay, 10, 10))
            {
                Image result = overlayIcon.ToBitmap();
                if (baseImage != null)
                {
                    baseImage.Dispose();
                }
                return result;
            }
        }

        private void drRichTextBoxExDRMessages_TextChanged(object sender, EventArgs e)
        {
            // Scrolling to the end follows new log lines only while auto-scroll is checked.
            if (autoscrollMessagesWindowToolStripMenuItem.Checked)
            {
                ControlOperations.ScrollRTFToEnd(drRichTextBoxExDRMessages);
            }
        }
        #endregion
    }
}
