/*
 * Shows a confirmation window listing devices to be removed, then removes them one by one while
 * reporting each device's progress in the list and the status bar. The constructor fills the list
 * from the supplied dictionary unless PreloadDataOnly is set. The Remove button confirms, may
 * create a restore point and then starts a background thread. That thread runs PrepareRemovalUI,
 * BulkRemoveDevices, BuildDevicesList and FinishBulkRemoval through name-based invoke helpers,
 * shows a summary and may then run the chosen power or session action. The Boolean fields are the
 * state shared by the thread, the button handler and FormClosing, which refuses to close while
 * FormCanBeClosed is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using DeviceRemover.Properties;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;
using DRStaticMethods = DeviceRemover.Globals.DRStaticMethods;
using DRStaticData = DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRDevicesBulkRemovalForm : DRBaseForm
    {
        #region Private Fields

        //=============

        private Boolean FormCanBeClosed;
        /// <summary>
        /// Once any device reports TriStateResult.True this is set and never cleared, so the
        /// summary asks for a restart if at least one removal needed it.
        /// </summary>
        private Boolean IsOperatingSystemRebootNeeded;
        /// <summary>
        /// Set by a click on the Remove button while it is labelled Abort. BulkRemoveDevices reads
        /// it before each device, and it is read again afterwards to choose the summary text and to
        /// skip the after-removal action.
        /// </summary>
        private Boolean AbortDeviceRemoval;
        /// <summary>
        /// Set when any device fails; it takes priority over the abort and success messages in the
        /// summary.
        /// </summary>
        private Boolean ErrorsEncountered;

        /// <summary>
        /// Owning main window. This form changes its MinimizeBox, device views and update menu
        /// item, and device removal is invoked on its thread.
        /// </summary>
        private DRMainForm drMainForm;
        /// <summary>
        /// Only the values are used; each one becomes a list row whose Tag carries it to the
        /// removal loop.
        /// </summary>
        private Dictionary<String, DeviceInstanceObject> devicesToRemove;
        /// <summary>
        /// Kept in a field but only started, never joined.
        /// </summary>
        private Thread threadDeviceBulkRemoverRemoverThread;
        /// <summary>
        /// Menu state for automatic list updates on device changes. It is saved and switched off
        /// before removal starts, and BuildDevicesList puts it back.
        /// </summary>
        private Boolean UpdateListOnDeviceChangesState;

        #endregion


        #region Constructors/Destructors

        //================================


        public DRDevicesBulkRemovalForm(DRMainForm drmainForm, Dictionary<String, DeviceInstanceObject> DevicesToRemove,
            Boolean PreloadDataOnly)
        {
            //Do not remove ever...
            FormCanBeClosed = true;
            // Starts cleared so that no device is skipped; only the Abort branch of the Remove
            // handler sets it.
            AbortDeviceRemoval = false;

            drMainForm = drmainForm;
            TopMost = drMainForm.TopMost;

            // Stores the caller's dictionary reference, not a copy; the list is built from its
            // contents only once, in InitializeStartupData.
            devicesToRemove = DevicesToRemove;

            InitializeComponent();

            // With PreloadDataOnly the form only gets its controls: the list stays empty, the
            // title and icon keep their designer values, and the main form's MinimizeBox is left
            // as it is.
            if (!PreloadDataOnly)
            {
                InitializeStartupData();
            }
        }


        private void InitializeStartupData()
        {
            try
            {
                // Stays disabled for the lifetime of this window; FormClosing turns it back on.
                drMainForm.MinimizeBox = false;
                Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - " + "Bulk Removing Devices ...";
                // The icon built here is disposed in FormClosing.
                Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(Resources.DRRemoveAllSelectedSmall);

                // Layout is suspended while the rows are added and resumed at the end of the try
                // block.
                SuspendLayout();

                ListViewItem lvi;

                foreach (KeyValuePair<String, DeviceInstanceObject> kvp in devicesToRemove)
                {
                    // The first column holds the removal status. SetListViewItemInfo later
                    // replaces its text, and that text also decides the colors used by the
                    // DrawSubItem handler.
                    lvi = drListViewExClassDevicesToRemove.Items.Add("Removal Pending...");
                    // The device object rides on the row, so BulkRemoveDevices can recover it
                    // without the dictionary.
                    lvi.Tag = kvp.Value;
                    lvi.SubItems.Add(kvp.Value.DeviceName).ForeColor = Color.Black;
                    lvi.SubItems.Add(kvp.Value.DeviceNameAndFriendlyName).ForeColor = Color.Black;
                    lvi.SubItems.Add(kvp.Value.DeviceInstanceId).ForeColor = Color.Black;

                    lvi.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(lvi, 100);

                    // The tooltip is attached to the whole list view, not to a row, so each pass
                    // replaces the previous text and the last row's text remains after the loop.
                    drToolTipClassPendingDeviceRemovalTT.SetToolTip(drListViewExClassDevicesToRemove, lvi.ToolTipText);

                    // Pumps pending messages after each row so the window keeps responding while a
                    // long list is filled.
                    Application.DoEvents();
                }


                // Index 0 is the "Nothing" entry from the designer list.
                comboBoxAfterRemovalDo.SelectedIndex = 0;

                Boolean IsSystemRestoreEnabled = DRStaticMethods.WindowsInformation.IsSystemRestoreEnabledAndAvailable();

                // A disabled check box left unchecked means the restore-point step in the Remove
                // handler is skipped.
                if (!IsSystemRestoreEnabled)
                {
                    //Disable System Restore Checkbox...

                    drCheckBoxClassCreateSystemRestorePoint.Enabled = IsSystemRestoreEnabled;
                    drCheckBoxClassCreateSystemRestorePoint.Text += " (Possibly Disabled)";
                }

                ResumeLayout();
            }
            catch (Exception ex)
            {
                // Any failure while filling is reported in a dialog owned by the main form.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        #endregion


        #region Form Control Methods

        //======================

        delegate Boolean RemoveDeviceThreadSafeDelegate(DeviceInstanceObject dioDevice,
        Boolean lockMainWindowWhileRemoval, ref Exception removalError, out TriStateResult isOSRebootNeeded);


        private void PlayAsyncWarningSound()
        {
            // Called on its own thread from the Load handler, so the form's load is not held up by
            // the sound call.
            User32API.MessageBeep(BeepType.Error);
        }


        /// <summary>
        /// Asks the main form's device list, the device tree and this form to repaint, naming the
        /// method "Update" as a string to the invoke helper.
        /// </summary>
        private void UpdateListAndTreeView()
        {
            //Update Devices ListView if needed...
            DRStaticMethods.ControlOperations.InvokeMethodThreadSafeNoParams(drMainForm.drListViewDRAvailableDevicesList, "Update");
            DRStaticMethods.ControlOperations.InvokeMethodThreadSafeNoParams(drMainForm.drTreeViewDRAvailableDevicesTree, "Update");

            DRStaticMethods.ControlOperations.InvokeMethodThreadSafeNoParams(this, "Update");
        }

        #endregion


        #region Form Event Handlers

        //==========================

        #region User Defined

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so it has no effect while a removal is running.
            Close();
        }


        private void buttonRemoveAllDevices_Click(object sender, EventArgs e)
        {
            // The same button both starts and aborts removal. PrepareRemovalUI relabels it
            // "Abort", and the comparison ignores case so that label matches here.
            try
            {
                //Check for Abort mode...
                if (String.Compare(buttonRemoveAllDevices.Text, "ABORT", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    //Abort device Removal...
                    AbortDeviceRemoval = true;
                    // Disabled at once so repeated clicks do nothing. The loop stops before its
                    // next device, not in the middle of one.
                    buttonRemoveAllDevices.Enabled = false;
                    buttonRemoveAllDevices.Text = "Aborting...";

                    return;
                }

                // Cancelling the privileged-operation prompt leaves everything untouched, since no
                // flags or menu state have been changed yet.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                        (PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment), null) == DialogResult.Cancel)
                {
                    return;
                }

                //Ask for affirmation...
                if (DRMessageBoxClass.Show("Are you really sure in removing all these Devices from your System?", this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    //check system restore checkbox for creation...
                    if (drCheckBoxClassCreateSystemRestorePoint.Checked)
                    {
                        // Reached only after a Yes answer to a dialog that defaults to No
                        // (Button2). The restore point is created on the UI thread before the
                        // removal thread exists. The call throws on failure, which lands in the
                        // catch below, so removal does not start.
                        String strNewRestorePointName = "Device Remover Multiple Devices Removal";
                        drToolStripStatusLabelClassCurrentProcessMessage.Text = "Please be patient, generating System Restore Point \"" + strNewRestorePointName + "\" ...";
                        drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = Color.DarkGreen;
                        // Only requests a repaint of the status label; the restore-point call that
                        // follows runs on this same thread.
                        drToolStripStatusLabelClassCurrentProcessMessage.Invalidate();
                        DRStaticMethods.OperatingSystemOperations.CreateSystemRestorePointSafe_ThrowsException(
                                strNewRestorePointName,
                                RestorePointEventType.BEGIN_SYSTEM_CHANGE,
                                RestorePointEventType.END_NESTED_SYSTEM_CHANGE,
                                RestorePointRestorePtType.DEVICE_DRIVER_INSTALL,
                                false);
                    }

                    // Automatic refreshing on device changes is turned off for the run. The
                    // previous state is kept so BuildDevicesList can restore it.
                    UpdateListOnDeviceChangesState = drMainForm.updateDevicesListOnDeviceChangesToolStripMenuItem.Checked;
                    drMainForm.updateDevicesListOnDeviceChangesToolStripMenuItem.Checked = false;

                    // Returns right after the worker thread starts; the rest of the run happens in
                    // DeviceBatchRemovalThread.
                    StartDevicesBatchRemoval();
                }
            }
            catch (Exception exc)
            {
                // Errors from the prompts or the restore point are logged to the main window and
                // shown in a message box; no device has been touched at this point.
                drMainForm.WriteMessageLog(exc.Message);
                DRMessageBoxClass.Show("Could not perform  multiple device commands. Reason: " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        private void PrepareRemovalUI()
        {
            // Cancel is blocked for the run. The remove button stays enabled under its new label,
            // so a second click reaches the abort branch of its handler.
            buttonCancel.Enabled = false;
            buttonRemoveAllDevices.Enabled = true;
            buttonRemoveAllDevices.Text = "Abort";
        }


        private void BulkRemoveDevices()
        {
            // Shared by every pass and passed by reference, so RemoveDeviceThreadSafe overwrites
            // it with whatever the removal call left in its slot.
            Exception removalError = null;
            DeviceInstanceObject dioDevice;
            TriStateResult isOSRebootNeeded;

            // Walks the rows in list order; each row's Tag is the DeviceInstanceObject stored by
            // InitializeStartupData.
            foreach (ListViewItem lvi in drListViewExClassDevicesToRemove.Items)
            {
                // Abort is honoured only here, between devices.
                if (AbortDeviceRemoval) { break; }

                // UI updates go through the invoke helper by method name, so the strings
                // "SetStatusLabelInfo" and "SetListViewItemInfo" must match those private methods.
                DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "SetStatusLabelInfo", new Object[] 
                    {"Removal in Progress...", Color.DarkGreen});

                DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "SetListViewItemInfo", new Object[] 
                    { lvi, "Removal in Progress...", Color.Black, Color.Yellow});

                dioDevice = lvi.Tag as DeviceInstanceObject;
                isOSRebootNeeded = TriStateResult.Unknown;

                // Passes false, so the main window is not locked during each removal.
                if (RemoveDeviceThreadSafe(dioDevice, false, ref removalError, out isOSRebootNeeded))
                {
                    DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "SetStatusLabelInfo", new Object[] 
                        {"Removed successfully!", Color.DarkGreen});

                    // DrawSubItem matches on these texts: the success text must stay identical,
                    // and the failure text must keep the "Removing failed!" prefix.
                    DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "SetListViewItemInfo", new Object[] 
                        {lvi, "Removed successfully!", Color.DarkGreen, SystemColors.Window});
                }
                else
                {
                    DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "SetStatusLabelInfo", new Object[] 
                        {"Removing failed! Reason: " + removalError.Message, Color.DarkGreen});

                    DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "SetListViewItemInfo", new Object[] 
                        {lvi, "Removing failed! Reason: " + removalError.Message, Color.Red, SystemColors.Window});

                    ErrorsEncountered = true;
                }

                // Only a True answer counts; Unknown or False from later devices never clears the
                // flag.
                if (isOSRebootNeeded == TriStateResult.True && !IsOperatingSystemRebootNeeded)
                {
                    IsOperatingSystemRebootNeeded = true;
                }

                // Pumps pending window messages after each device, giving a click on Abort a
                // chance to be handled before the next pass.
                Application.DoEvents();
            }
        }

        private Boolean RemoveDeviceThreadSafe(DeviceInstanceObject dioDevice, Boolean lockMainWindowWhileRemoval, 
            ref Exception removalError, out TriStateResult isOSRebootNeeded)
        {
            // Binds the static RemoveDevice method, whose signature matches
            // RemoveDeviceThreadSafeDelegate, including its ref and out parameters.
            RemoveDeviceThreadSafeDelegate rdtsd = DRStaticMethods.DeviceOperations.RemoveDevice;
            isOSRebootNeeded = TriStateResult.Unknown;

            // The ref and out values travel in this array: slot 2 holds the error and slot 3 the
            // reboot result.
            Object[] invokeArgs = new object[] {dioDevice, lockMainWindowWhileRemoval, removalError, isOSRebootNeeded};
            // Control.Invoke runs the removal on the main form's thread and blocks until it
            // returns; the Boolean result is unboxed from the returned object.
            Boolean result = (Boolean) drMainForm.Invoke(rdtsd, invokeArgs);

            // After the call, the by-ref values are read back from the array, which the invocation
            // updates in place for ref and out parameters.
            removalError = invokeArgs[2] as Exception;
            // If slot 3 does not hold a TriStateResult, the out value stays Unknown.
            if (invokeArgs[3] is TriStateResult)
            {
                isOSRebootNeeded = (TriStateResult)invokeArgs[3];
            }

            return result;
        }


        #region Helper Methods

        //===================

        private void SetListViewItemInfo(ListViewItem lviItem, String text, Color foreColor, Color backColor)
        {
            lviItem.Text = text;
            lviItem.ForeColor = foreColor;
            lviItem.BackColor = backColor;
            // Forces an immediate repaint so the new status shows before the next, possibly long,
            // removal call.
            lviItem.ListView.Update();
            // Scrolls the list so the row being processed stays on screen.
            lviItem.EnsureVisible();
        }


        private void SetStatusLabelInfo(String textToSet, Color colorToSet)
        {
            drToolStripStatusLabelClassCurrentProcessMessage.Text = textToSet;
            drToolStripStatusLabelClassCurrentProcessMessage.ForeColor = colorToSet;
        }


        private void FinishBulkRemoval()
        {
            // Cancel becomes the way to close the finished window; its DialogResult is still
            // Cancel from the designer.
            buttonCancel.Text = "Close";

            // The label reflects only whether an abort was requested, not whether errors occurred.
            if (AbortDeviceRemoval)
            {
                buttonRemoveAllDevices.Text = "Aborted!";
            }
            else
            {
                buttonRemoveAllDevices.Text = "Finished!";
            }

            // Disabling does not change Checked, which DeviceBatchRemovalThread reads after this
            // method to decide the after-removal action.
            comboBoxAfterRemovalDo.Enabled = false;
            checkBoxAfterRemovalDo.Enabled = false;

            buttonCancel.Enabled = true;
            // Disabled for good, so the Abort branch of the click handler can no longer be
            // reached.
            buttonRemoveAllDevices.Enabled = false;
        }


        private void BuildDevicesList()
        {
            // Rebuilds the main form's device views so removed devices no longer show.
            drMainForm.BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
            drMainForm.AdjustDeviceViewDeletionControlStates();
            // Restores the value saved by the Remove handler just before the run.
            drMainForm.updateDevicesListOnDeviceChangesToolStripMenuItem.Checked = UpdateListOnDeviceChangesState;
        }


        private void ExceptionHandler(Exception err)
        {
            // Allows closing again so a failed run does not leave the window stuck open.
            FormCanBeClosed = true;

            buttonCancel.Enabled = true;
            buttonRemoveAllDevices.Enabled = false;

            // Logging goes to WriteErrorMessage through the invoke helper by name; the full
            // exception text is recorded, not just its message.
            DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "WriteErrorMessage", new object[] 
                {err.ToString()});
        }

        private void WriteErrorMessage(String ErrorMessage)
        {
            // The prefix lets bulk-removal errors be told apart in the main message log.
            drMainForm.WriteMessageLog("Devices Bulk Removal Error: " + ErrorMessage);
        }

        #endregion


        #region Thread Methods

        //================

        private void StartDevicesBatchRemoval()
        {
            try
            {
                // DeviceBatchRemovalThread takes an object, so the parameterized thread start is
                // used and Start passes null as that argument.
                threadDeviceBulkRemoverRemoverThread = new Thread(DeviceBatchRemovalThread);
                // Background, so a running removal cannot keep the process alive after the
                // foreground threads end.
                threadDeviceBulkRemoverRemoverThread.IsBackground = true;
                threadDeviceBulkRemoverRemoverThread.Name = "threadDeviceBulkRemoverRemoverThread";

                threadDeviceBulkRemoverRemoverThread.Start(null);
            }
            catch (Exception exc)
            {
                // Only failures in creating or starting the thread land here; errors inside the
                // run are handled by the thread method itself.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }


        private void DeviceBatchRemovalThread(object parameters)
        {
            // Set first, before any UI change, so the form refuses to close for the whole run. It
            // is set back to true before FinishBulkRemoval, or in ExceptionHandler.
            FormCanBeClosed = false;

            // Switches the buttons into Abort mode through the invoke helper.
            DRStaticMethods.ControlOperations.InvokeMethodThreadSafeNoParams(this, "PrepareRemovalUI");

            try
            {
                // Stays "None." unless at least one device asked for a restart.
                String OSRebootNeeded = "None.";

                // Every device is processed inside this single call; the lines below run only
                // after the loop ends or is aborted.
                DRStaticMethods.ControlOperations.InvokeMethodThreadSafeNoParams(this, "BulkRemoveDevices");

                //Update device list..
                DRStaticMethods.ControlOperations.InvokeMethodThreadSafeNoParams(this, "BuildDevicesList");

                //Check system restart needed status...
                if (IsOperatingSystemRebootNeeded)
                {
                    OSRebootNeeded = "Your Operating System must be restarted to finish the Operations!";
                }

                //Show message depending the state of devices performed...
                if (ErrorsEncountered)
                {
                    // When choosing the summary, errors win over abort and abort wins over
                    // success; each variant appends the reboot note.
                    DRMessageBoxClass.Show(this, "Some Errors have been encountered while removing the Devices from\nyour System. Please check the Messages Log on the main Window!" +
                        "\n\nAdditional Information:\n\n" + OSRebootNeeded,
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else if (AbortDeviceRemoval)
                {
                    DRMessageBoxClass.Show(this, "The Devices Removal Procedure has been aborted!" + "\n\nAdditional Information:\n\n" + OSRebootNeeded,
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    DRMessageBoxClass.Show(this, "All Devices have been removed successfully from your System.\nPlease check the Messages Log on the main Window!" +
                        "\n\nAdditional Information:\n\n" + OSRebootNeeded,
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }

                //Set the main form to the be the owner...
                User32API.SetWindowOwner(this.Handle, drMainForm.Handle);

                // Closing is allowed again before FinishBulkRemoval enables the Close button.
                FormCanBeClosed = true;

                DRStaticMethods.ControlOperations.InvokeMethodThreadSafeNoParams(this, "FinishBulkRemoval");

                //Check if we need to do something after the devices has been removed...
                if (AbortDeviceRemoval)
                {
                    // An aborted run never performs the after-removal action, whatever the check
                    // box says.
                    return;
                }

                //Only processed code if checkbox is checked...
                if (checkBoxAfterRemovalDo.Checked)
                {
                    // The combo text is matched in upper case, so each case label must equal a
                    // designer item in upper case; text that matches no label does nothing.
                    switch (comboBoxAfterRemovalDo.Text.ToUpperInvariant())
                    {
                        case "NOTHING": break;
                        case "REBOOT (RESTART APPS)":
                            {
                                // RestartApps reboots and, per ExitWindowsEx, restarts
                                // applications registered for restart; Force closes applications
                                // without waiting for them, as the label on the form warns.
                                User32API.ExitWindowsEx(
                                    ExitWindows.RestartApps | ExitWindows.Force, ShutdownReason.FlagUserDefined);
                                break;
                            }
                        case "REBOOT":
                            {
                                User32API.ExitWindowsEx(
                                    ExitWindows.Reboot | ExitWindows.Force, ShutdownReason.FlagUserDefined);
                                break;
                            }
                        case "POWEROFF":
                            {
                                User32API.ExitWindowsEx(
                                    ExitWindows.PowerOff | ExitWindows.Force, ShutdownReason.FlagUserDefined);
                                break;
                            }
                        case "SHUTDOWN":
                            {
                                User32API.ExitWindowsEx(
                                    ExitWindows.ShutDown | ExitWindows.Force, ShutdownReason.FlagUserDefined);
                                break;
                            }
                        case "HIBERNATE":
                            {
                                // force is true, so the machine suspends without asking
                                // applications; wake events stay enabled because disableWakeEvent
                                // is false.
                                Application.SetSuspendState(PowerState.Hibernate, true, false);
                                break;
                            }
                        case "STANDBY":
                            {
                                Application.SetSuspendState(PowerState.Suspend, true, false);
                                break;
                            }
                        case "LOGOFF":
                            {
                                // No action flag is passed besides Force. In ExitWindowsEx the
                                // log-off action is the zero value, so this logs the user off
                                // forcibly.
                                User32API.ExitWindowsEx(ExitWindows.Force, ShutdownReason.FlagUserDefined);
                                break;
                            }
                        case "LOCK WORKSTATION":
                            {
                                // Locks the session without closing anything; it is the only
                                // action here that is not forced.
                                User32API.LockWorkStation();
                                break;
                            }
                    }
                }
            }
            catch (Exception exc)
            {
                // The error goes to the debugger output and then to ExceptionHandler on the form,
                // which re-enables closing and logs the error to the main window.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exc.ToString() + "\r\n");
                DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this, "ExceptionHandler", new object[] {exc});
            }
        }

        #endregion


        #region ListView Event Handlers

        //===================

        private void drListViewExClassDevicesToRemove_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Column headers keep the standard look; only the status column's cells get custom
            // drawing.
            e.DrawDefault = true;
        }


        private void drListViewExClassDevicesToRemove_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // One highlight brush per paint call, disposed when drawing ends.
            using (SolidBrush sldBrush = new SolidBrush(SystemColors.Highlight))
            {
                //BASIC COLUMN:
                if (e.ColumnIndex == 0)
                {

                    // Colors here follow the status text alone, not the ForeColor and BackColor
                    // set by SetListViewItemInfo. The exact success text is dark green, text
                    // containing the failure marker is red, and anything else, such as pending or
                    // in progress, is dark blue.
                    if (e.Item.Text == "Removed successfully!")
                    {

                        // In every branch, a selected or focused row gets a highlight fill with
                        // white text.
                        if (e.Item.Selected || e.Item.Focused)
                        {
                            e.Graphics.FillRectangle(sldBrush, e.Bounds);
                            e.Graphics.DrawString(e.Item.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont,
                                Brushes.White, e.Item.Position);
                        }
                        else
                        {
                            e.Graphics.DrawString(e.Item.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont,
                                Brushes.DarkGreen, e.Item.Position);
                        }
                    }
                    else if (e.Item.Text.Contains("Removing failed!"))
                    {

                        if (e.Item.Selected || e.Item.Focused)
                        {
                            e.Graphics.FillRectangle(sldBrush, e.Bounds);
                            e.Graphics.DrawString(e.Item.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont,
                                Brushes.White, e.Item.Position);
                        }
                        else
                        {
                            e.Graphics.DrawString(e.Item.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont,
                                Brushes.Red, e.Item.Position);
                        }
                    }
                    else
                    {
                        if (e.Item.Selected || e.Item.Focused)
                        {
                            e.Graphics.FillRectangle(sldBrush, e.Bounds);
                            e.Graphics.DrawString(e.Item.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont,
                                Brushes.White, e.Item.Position);
                        }
                        else
                        {
                            e.Graphics.DrawString(e.Item.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont,
                                Brushes.DarkBlue, e.Item.Position);
                        }
                    }

                    // The focus rectangle is drawn for the status cell in every state.
                    e.DrawFocusRectangle(e.Bounds);
                }
                else
                {
                    // The device class, friendly name and instance ID columns are drawn by the
                    // control.
                    e.DrawDefault = true;
                }
            }
        }

        #endregion

        #region Form Methods

        private void DRBulkRemovalDevicesForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The beep runs on a separate foreground thread, named for debugging, that ends as
                // soon as the call returns.
                Thread threadAsyncBeepThread =
                    new Thread(PlayAsyncWarningSound) { Name = "threadAsyncBeepThread" };

                threadAsyncBeepThread.Start();
            }
            catch (Exception exc)
            {
                // Failures only reach the debug output; the form still loads.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exc.ToString() + "\r\n");
            }
        }


        private void DRBulkRemovalDevicesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Check if Form can be closed...
            if (FormCanBeClosed == false)
            {
                // Blocks every closing path, whether Cancel, Escape or the title bar, while the
                // worker thread runs.
                e.Cancel = true;

                return;
            }

            // Undoes the change made in InitializeStartupData.
            drMainForm.MinimizeBox = true;
            // Disposes the icon the form is using, which InitializeStartupData created from a
            // bitmap.
            Icon.Dispose();
        }


        #region Button Control Event Handlers

        //================

        private void buttonSaveRemovalLog_Click(object sender, EventArgs e)
        {
            // Saves the list view's rows, including each status text, using the window title and a
            // fixed description.
            DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassDevicesToRemove, Text, "Details: Removed or Removal Log on System");
        }


        private void checkBoxAfterRemovalDo_CheckedChanged(object sender, EventArgs e)
        {
            // The action combo can be used only while the check box is ticked; it starts disabled
            // in the designer.
            comboBoxAfterRemovalDo.Enabled = checkBoxAfterRemovalDo.Checked;
        }


        #endregion

        #region Form Event Handlers

        //=================

        private void DRBulkRemovalDevicesForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form through the same FormClosing check as the Cancel button.
                Close();
            }
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
