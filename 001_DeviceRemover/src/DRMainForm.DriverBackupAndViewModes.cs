/*
 * Backs up a device's driver files, saves a device's browsable properties to a text file, and
 * launches the device problem wizard and the OS crash request from the main form. It also handles
 * the device-list filter menus, the selection handlers that fill the status bar and property
 * grids, and the owner-drawn service status column. Menu and toolbar handlers mostly get the
 * current device from GetSelectedDevice, which reads the active list or tree tab, and pass it to a
 * Request method. The privileged actions first show a DRPrivilegedOperationSurfaceForm and stop
 * when it returns Cancel. Most handlers catch exceptions, write them to the debug output and
 * usually the message log, then show a warning or exception form.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.ServiceProcess;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using DeviceRemover.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover
{
    /// <summary>
    /// Class describing all Form / Instance Data for the main DriverDataBase Form
    /// </summary>
    internal partial class DRMainForm : DRBaseForm
    {


        /// <summary>
        /// Method to request the Device Drivers Backup
        /// </summary>
        /// <param name="dioSelectedDevice"></param>
        internal void RequestDeviceDriverBackup(DeviceInstanceObject dioSelectedDevice)
        {
            // The outer try turns any failure while building or showing the backup dialogs into a
            // logged warning box instead of an unhandled exception.
            try
            {
                // ExceptionInfo is filled by reference by the driver file lookups below, and its
                // message is quoted in the fallback prompt when all of them fail.
                Exception ExceptionInfo = null;
                List<string> ListDriverFiles = new List<string>();
                // DRMessage is only shown when none of the three lookups succeeds, so its device
                // details tab only appears with the fallback question.
                DRMessageBoxFormEx DRMessage = new DRMessageBoxFormEx();
                DRMessage.Height = 500;
                DRReadOnlyPropertyGridClass drProperty = new DRReadOnlyPropertyGridClass();
                DRINIINFFileExplorerClass DRINIInfo = null;
                DRDeviceObjectRegistryKeysClass DRInstanceKeys = null;
                // The INF explorer and registry key views are only built when the device's INF
                // file exists on disk; otherwise both stay null and their tabs are skipped in the
                // backup window.
                if (File.Exists(dioSelectedDevice.DeviceDriverINFFile))
                {
                    DRINIInfo = new DRINIINFFileExplorerClass();
                    DRINIInfo.INFINIFilePath = dioSelectedDevice.DeviceDriverINFFile;
                    // Errors here are swallowed: a failing constructor leaves DRInstanceKeys null,
                    // but if only the SelectedDeviceObject assignment throws, the new instance is
                    // kept and its tab is still added.
                    try
                    {
                        DRInstanceKeys = new DRDeviceObjectRegistryKeysClass();
                        DRInstanceKeys.SelectedDeviceObject = dioSelectedDevice;
                    }
                    catch { }
                }
                // A property grid failure is ignored so that it cannot stop the backup itself.
                try
                {
                    drProperty = new DRReadOnlyPropertyGridClass();
                    drProperty.SelectedObject = dioSelectedDevice;
                    DRMessage.AddTabPage(drProperty, dioSelectedDevice.DeviceClassIcon, "Selected Device Details");
                }
                catch {}
                string MessageBuffer = string.Empty;
                // The text names the running OS version string because the backup is tied to that
                // system, and every backup window below receives it as its extra message.
                MessageBuffer = "You are about to make a Full Device Driver Backup for the selected Device named \"" + dioSelectedDevice.DeviceNameAndFriendlyName + "\" on your System. Remember that this is a Driver Backup only valid for \"" + System.Environment.OSVersion.ToString() + "\" Operating System Versions and will (possibly) not work on different Systems.";
                string[] FilesToBackup = null;
                // Three sources are tried in order: the class driver list, then the compatible
                // driver list, then a direct lookup of the driver files and/or INF. The first one
                // that reports success opens the backup window and returns.
                if (DRStaticMethods.DeviceOperations.GetDriverFilesForSelectedDeviceInstance(DevInfoSetHandle, dioSelectedDevice, DRIVER_TYPE.SPDIT_CLASSDRIVER, ref ListDriverFiles, ref ExceptionInfo))
                {
                    // When the INF exists it is placed before the driver files, e.g. three driver
                    // files give a four-entry array with the INF at index 0 and the driver files
                    // at 1 to 3.
                    if (File.Exists(dioSelectedDevice.DeviceDriverINFFile))
                    {
                        FilesToBackup = new string[ListDriverFiles.Count + 1];
                        FilesToBackup[0] = dioSelectedDevice.DeviceDriverINFFile;
                        ListDriverFiles.CopyTo(FilesToBackup, 1);
                    }
                    else
                    {
                        // Without an INF on disk, the array holds just the driver files in list
                        // order.
                        FilesToBackup = new string[ListDriverFiles.Count];
                        ListDriverFiles.CopyTo(FilesToBackup);
                    }
                    // The backup window gets this form as owner, the file list, the backup
                    // operation type and the driver source kind, with a title naming the device.
                    DRFileOperationsForm DRDriverBackupWin = new DRFileOperationsForm(this, FilesToBackup, FileOperationType.FO_BACKUP, DRFileOperationsForm.FileBackupSource.DriversAndDriverFiles, "Driver Backup for " + dioSelectedDevice.DeviceNameAndFriendlyName);
                    DRDriverBackupWin.OperationImage = dioSelectedDevice.DeviceClassIcon;
                    DRDriverBackupWin.OperationExtraMessage = MessageBuffer;
                    // The device details grid is reused from above as a tab of the backup window.
                    if (drProperty != null)
                    {
                        DRDriverBackupWin.AddTabPage(drProperty, dioSelectedDevice.DeviceClassIcon, "Device Details");
                    }
                    // The INF tab exists only when the INF file was found on disk.
                    if (DRINIInfo != null)
                    {
                        DRDriverBackupWin.AddTabPage(DRINIInfo, (Bitmap)deleteINFCHACHE1FileToolStripMenuItem.Image, "Driver INF-File Details:");
                    }
                    // The registry tab exists only when the INF file was found and the registry
                    // view object was created.
                    if (DRInstanceKeys != null)
                    {
                        DRDriverBackupWin.AddTabPage(DRInstanceKeys, (Bitmap)openRegistryEditorToolStripMenuItem.Image, "Device Registry Key Data");
                    }
                    // Return right after showing the dialog, so the later lookups and the fallback
                    // prompt are skipped.
                    DRDriverBackupWin.ShowFileOperationDialog(this);
                    return;
                }
                else if (DRStaticMethods.DeviceOperations.GetDriverFilesForSelectedDeviceInstance(DevInfoSetHandle, dioSelectedDevice, DRIVER_TYPE.SPDIT_COMPATDRIVER, ref ListDriverFiles, ref ExceptionInfo))
                {
                    // Same INF-first ordering as the class driver branch, applied to the
                    // compatible driver list.
                    if (File.Exists(dioSelectedDevice.DeviceDriverINFFile))
                    {
                        FilesToBackup = new string[ListDriverFiles.Count + 1];
                        FilesToBackup[0] = dioSelectedDevice.DeviceDriverINFFile;
                        ListDriverFiles.CopyTo(FilesToBackup, 1);
                    }
                    else
                    {
                        FilesToBackup = new string[ListDriverFiles.Count];
                        ListDriverFiles.CopyTo(FilesToBackup);
                    }
                    // The backup window is built with the same arguments and tabs as in the class
                    // driver branch.
                    DRFileOperationsForm DRDriverBackupWin = new DRFileOperationsForm(this, FilesToBackup, FileOperationType.FO_BACKUP, DRFileOperationsForm.FileBackupSource.DriversAndDriverFiles, "Driver Backup for " + dioSelectedDevice.DeviceNameAndFriendlyName);
                    DRDriverBackupWin.OperationImage = dioSelectedDevice.DeviceClassIcon;
                    DRDriverBackupWin.OperationExtraMessage = MessageBuffer;
                    if (drProperty != null)
                    {
                        DRDriverBackupWin.AddTabPage(drProperty, dioSelectedDevice.DeviceClassIcon, "Device Details");
                    }
                    if (DRINIInfo != null)
                    {
                        DRDriverBackupWin.AddTabPage(DRINIInfo, (Bitmap)deleteINFCHACHE1FileToolStripMenuItem.Image, "Driver INF-File Details:");
                    }
                    if (DRInstanceKeys != null)
                    {
                        DRDriverBackupWin.AddTabPage(DRInstanceKeys, (Bitmap)openRegistryEditorToolStripMenuItem.Image, "Device Registry Key Data");
                    }
                    DRDriverBackupWin.ShowFileOperationDialog(this);
                    return;
                }
                else if (DRStaticMethods.DeviceOperations.TryGetDeviceDriverFilesAndOrINFFile(dioSelectedDevice, ref ListDriverFiles, ref ExceptionInfo))
                {
                    // In this branch the list is copied as is; no INF is prepended.
                    FilesToBackup = new string[ListDriverFiles.Count];
                    ListDriverFiles.CopyTo(FilesToBackup);
                    // The backup window is built with the same arguments and tabs as in the other
                    // two branches.
                    DRFileOperationsForm DRDriverBackupWin = new DRFileOperationsForm(this, FilesToBackup, FileOperationType.FO_BACKUP, DRFileOperationsForm.FileBackupSource.DriversAndDriverFiles, "Driver Backup for " + dioSelectedDevice.DeviceNameAndFriendlyName);
                    DRDriverBackupWin.OperationImage = dioSelectedDevice.DeviceClassIcon;
                    DRDriverBackupWin.OperationExtraMessage = MessageBuffer;
                    if (drProperty != null)
                    {
                        DRDriverBackupWin.AddTabPage(drProperty, dioSelectedDevice.DeviceClassIcon, "Device Details");
                    }
                    if (DRINIInfo != null)
                    {
                        DRDriverBackupWin.AddTabPage(DRINIInfo, (Bitmap)deleteINFCHACHE1FileToolStripMenuItem.Image, "Driver INF-File Details:");
                    }
                    if (DRInstanceKeys != null)
                    {
                        DRDriverBackupWin.AddTabPage(DRInstanceKeys, (Bitmap)openRegistryEditorToolStripMenuItem.Image, "Device Registry Key Data");
                    }
                    DRDriverBackupWin.ShowFileOperationDialog(this);
                    return;
                }
                else
                {
                    // When all three lookups fail, the user is offered a backup of every driver
                    // loaded in memory. The error shown is the one left in ExceptionInfo by the
                    // last lookup.
                    if (DRMessage.ShowMessageBox("The selected Device either has no INF File/Driver or the File is not available. It is also possible that the Drivers will be supported by the Operating System and there is no need to Backup anything. See the Device Details Tab for more Information! The Backup-Engine reported the following Error:\n\n" + ExceptionInfo.Message + "\n\nYou \"may\" will have a good Chance Backing-Up the selected Devices Driver by doing a full Memory Loaded Drivers Backup. Do you want to do a full Memory Loaded Drivers Backup?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Warning.ToBitmap(), BeepType.Exclamation, this) == DialogResult.Yes)
                    {
                        // The all-drivers handler ignores its sender and event arguments, so
                        // passing null for both starts it, including its own privilege prompt.
                        this.backupAllDriversToolStripMenuItem_Click(null, null);
                    }
                }
            }
            catch (Exception e)
            {
                // Section logging exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                // The full exception text goes to the message log, while the box below shows only
                // the message.
                WriteMessageLog("Error: " + e.ToString());
                MessageBox.Show("Could not Backup Device Drivers. Reason:\n\n" + e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;

            }
        }

        /// <summary>
        /// Method to request a Driver Backup event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backupSelectedDevicesDriverstoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The device is resolved from whichever devices tab is active at click time.
            this.RequestDeviceDriverBackup(this.GetSelectedDevice());
        }

        /// <summary>
        /// Method to retrieve the selected Device 
        /// </summary>
        /// <returns>Returns the Selected Device or NULL</returns>
        internal DeviceInstanceObject GetSelectedDevice()
        {
            // Devices are stored in the Tag of list items and tree nodes. With no selection,
            // SelectedItems[0] or the null SelectedNode throws, and the catch returns null.
            try
            {
                DeviceInstanceObject dioSelectedDevice = null;
                // If neither the list nor the tree tab is active, the method returns null.
                if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesList)
                {
                    // A Tag that is not a DeviceInstanceObject throws InvalidCastException, which
                    // also ends in the catch and returns null.
                    dioSelectedDevice = (DeviceInstanceObject)(this.drListViewDRAvailableDevicesList.SelectedItems[0].Tag);
                }
                else if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesTree)
                {
                    dioSelectedDevice = (DeviceInstanceObject)(this.drTreeViewDRAvailableDevicesTree.SelectedNode.Tag);
                }
                return dioSelectedDevice;
            }
            catch (Exception e)
            {
                // Section logging exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                return null;
            }
        }

        /// <summary>
        /// Methods to get detailed information about a device instance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void savedetailedDeviceInformationtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DeviceInstanceObject dioSelectedDevice = null;
                // The title and filter are set before each show because saveFileDialogDRExportDL
                // is a shared dialog.
                saveFileDialogDRExportDL.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Device Details ...";
                saveFileDialogDRExportDL.Filter = "Text Files (.txt)|*.txt|All Files|*";
                // Any result other than Cancel counts as confirmation to write the file.
                if (saveFileDialogDRExportDL.ShowDialog() != DialogResult.Cancel)
                {
                    // The selected device is fetched only after the dialog closes.
                    dioSelectedDevice = GetSelectedDevice();
                    string strBufferDetails = string.Empty;
                    // The text holds one "Name: value" line per public property that is shown, in
                    // the order reflection returns them.
                    foreach (PropertyInfo pi in dioSelectedDevice.GetType().GetProperties())
                    {
                        try
                        {
                            // Only properties that declare BrowsableAttribute directly are
                            // written. For a property without one, indexing [0] throws and the
                            // empty catch below skips it. Browsable(false) properties are skipped
                            // too.
                            BrowsableAttribute attr = (BrowsableAttribute)pi.GetCustomAttributes(typeof(BrowsableAttribute), false)[0];
                            if (attr != null && attr.Browsable == true)
                            {
                                if (pi.PropertyType == typeof(string[]))
                                {
                                    // String arrays are joined into one value with ";" as the
                                    // separator.
                                    string[] strListStrArray = (string[])pi.GetValue(dioSelectedDevice, null);
                                    strBufferDetails += pi.Name + ": " + DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(strListStrArray, ";") + Environment.NewLine;
                                }
                                else
                                {
                                    // Other values are appended by string concatenation, so a null
                                    // value leaves nothing after the colon.
                                    strBufferDetails += pi.Name + ": " + pi.GetValue(dioSelectedDevice, null) + Environment.NewLine;
                                }

                            }
                        }
                        catch (Exception) // Ignore
                        {
                        }
                        // DoEvents is called once per property so the form keeps repainting during
                        // the reflection pass.
                        Application.DoEvents();
                    }

                    // Create the text file holding the device details
                    using (FileStream newFile = File.Open(saveFileDialogDRExportDL.FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                    {
                        // The text is encoded with Encoding.Default, so the bytes follow the
                        // platform's default encoding rather than a fixed one. FileMode.Create
                        // above overwrites any existing file of that name.
                        byte[] encodedString = Encoding.Default.GetBytes(strBufferDetails);
                        // Add some information to the file.
                        newFile.Write(encodedString, 0, encodedString.Length);
                        newFile.Flush();
                        newFile.Close();
                    }
                    // The confirmation box repeats the full saved text together with the target
                    // path.
                    DRMessageBoxForm drMB = new DRMessageBoxForm();
                    drMB.Height = 400;
                    drMB.ShowMessageBox("Following Information:\n\n" + strBufferDetails + "\n\nhas been saved successfully to:\n\n\"" + saveFileDialogDRExportDL.FileName + "\"", this.Text, MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), BeepType.OK, this);
                }
                return;
            }
            catch (Exception ex)
            {
                // Section logging exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                WriteMessageLog("Error: " + ex.ToString());
                // The exception form gets a stack trace of the current call site, taken in
                // addition to the exception's own.
                DRExceptionForm drEX = new DRExceptionForm(this, ex, new StackTrace(true));
                drEX.ShowDialog();
                return;
            }
        }

        /// <summary>
        /// Method to request the device problem wizard on a Device object
        /// </summary>
        /// <param name="dioSelectedDevice"></param>
        internal void RequestDeviceProblemWizardTool(DeviceInstanceObject dioSelectedDevice)
        {
            // DRMessage is declared outside the try, but only this method's body uses it.
            DRMessageBoxFormEx DRMessage = null;
            string strMessageBuffer = string.Empty;
            try
            {
                // Raise required Privilege
                DRPrivilegedOperationSurfaceForm drPrivSurface = new DRPrivilegedOperationSurfaceForm(this, PrivilegedCommandType.SystemHardwareEnvironment, null);
                // The user environment setting is passed to the privilege dialog, and only a
                // Cancel result stops the wizard.
                drPrivSurface.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
                if (drPrivSurface.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                // A null device returns silently, after the privilege step has already run.
                if (dioSelectedDevice != null)
                {
                    DRMessage = new DRMessageBoxFormEx();
                    DRMessage.Height = 400;
                    // Button2 is made the default, so pressing Enter answers No to the update
                    // prompt.
                    DRMessage.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
                    try
                    {
                        DRReadOnlyPropertyGridClass drProperty = new DRReadOnlyPropertyGridClass();
                        drProperty.SelectedObject = dioSelectedDevice;
                        DRMessage.AddTabPage(drProperty, dioSelectedDevice.DeviceClassIcon, "Selected Device Details");
                    }
                    catch { }
                    // The same device info string is used for the confirmation text and for the
                    // log entry.
                    strMessageBuffer = DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);
                    if (DRMessage.ShowMessageBox("Do you really want to start a Device Driver Update on the following Device:\n\n\"" + strMessageBuffer + "\"\n\non your System? Are you sure?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Warning.ToBitmap(), BeepType.Exclamation, this) == DialogResult.No)
                    {
                        return;
                    }
                    // The log gets a dated header line followed by the device details without a
                    // date.
                    WriteMessageLog("Displaying Device Problem Wizard for:");
                    WriteMessageLogNoDate(strMessageBuffer);
                    // The wizard gets this form's window handle, the machine name and the trimmed
                    // instance ID; the other two arguments are IntPtr.Zero.
                    DRStaticMethods.DeviceOperations.ShowDeviceProblenWizard_RunDLL(this.Handle, IntPtr.Zero, DRStaticData.WindowsEnvironment.MachineName, dioSelectedDevice.DeviceInstanceID.Trim(), IntPtr.Zero);
                }
                return;
            }
            catch (Exception e)
            {
                // Section logging exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                WriteMessageLog("Error: " + e.ToString());
                DRExceptionForm drEX = new DRExceptionForm(this, e, new StackTrace(true));
                drEX.ShowDialog();
                return;
            }
        }

        /// <summary>
        /// Start the Device Problem Wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceProblemWizardtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RequestDeviceProblemWizardTool(this.GetSelectedDevice());
        }

        /// <summary>
        /// Event handler to Redraw the column headers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drListViewExClassDriversAndServices_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Column headers are always drawn by the list view itself.
            e.DrawDefault = true;
        }

        /// <summary>
        /// Event handler to Redraw Sub-Items in the List-View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drListViewExClassDriversAndServices_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only column 3 is custom drawn; column 0 and all other columns use default drawing.
            Graphics g = e.Graphics;
            if (e.ColumnIndex == 0)
            {
                e.DrawDefault = true;
                return;
            }
            else if (e.ColumnIndex == 3)
            {
                // Every row's Tag must hold a ServiceController, because column 3 shows its
                // status.
                ServiceController sc = (ServiceController)e.Item.Tag;
                // Background and focus rectangle are drawn before the text so the status string
                // stays on top.
                e.DrawBackground();
                e.DrawFocusRectangle(e.Bounds);
                // Running is drawn dark green, Stopped red, and paused or pending states dark
                // gray. A status not listed here gets a background but no text.
                switch (sc.Status)
                {
                    case ServiceControllerStatus.ContinuePending:
                        g.DrawString(sc.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
                        break;

                    case ServiceControllerStatus.PausePending:
                        g.DrawString(sc.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
                        break;

                    case ServiceControllerStatus.Paused:
                        g.DrawString(sc.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
                        break;

                    case ServiceControllerStatus.Running:
                        g.DrawString(sc.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGreen, e.Bounds);
                        break;

                    case ServiceControllerStatus.StartPending:
                        g.DrawString(sc.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
                        break;

                    case ServiceControllerStatus.StopPending:
                        g.DrawString(sc.Status.ToString(), e.Item.ListView.Font, Brushes.DarkGray, e.Bounds);
                        break;

                    case ServiceControllerStatus.Stopped:
                        g.DrawString(sc.Status.ToString(), e.Item.ListView.Font, Brushes.Red, e.Bounds);
                        break;
                }
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Method to show tooltips on the List-View entries
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drListViewExClassDriversAndServices_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // The cursor position is converted to the list view's client coordinates and offset 25
            // pixels right and down, so the tooltip does not sit under the pointer.
            System.Drawing.Point loc = e.Item.ListView.PointToClient(Cursor.Position);
            // No tooltip is shown while the "don't show tooltips" menu item is checked.
            if (!drToolStripMenuItemClassDontShowToolTips.Checked)
            {
                toolTipDRDeviceTT.Show(e.Item.ToolTipText, e.Item.ListView, loc.X + 25, loc.Y + 25);
            }
        }

        /// <summary>
        /// Event handler to start the Driver Backup on all Drivers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backupAllDriversToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // drWorking is declared outside the try so the catch can close it if the backup form
            // fails.
            DRDRWorkingForm drWorking = null;
            try
            {
                // Raise required Privilege
                DRPrivilegedOperationSurfaceForm drPrivSurface = new DRPrivilegedOperationSurfaceForm(this, PrivilegedCommandType.OperatingSystemFilesModification, null);
                // This privilege type covers changes to operating system files; the user setting
                // decides how the dialog is shown.
                drPrivSurface.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
                if (drPrivSurface.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                // The working form is created here and handed to the backup form, which is then
                // shown modally with this form as owner.
                drWorking = new DRDRWorkingForm(this);
                DRBackupDriversForm drBackupForm = new DRBackupDriversForm(this, drWorking);
                drBackupForm.Owner = this;
                drBackupForm.ShowDialog();
            }
            catch (Exception ex)
            {
                // Check
                if (drWorking != null)
                {
                    // On failure the working form is closed with true so it does not stay open
                    // after the error.
                    drWorking.Close(true);
                }
                // Section logging exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                WriteMessageLog("Error: " + ex.ToString());
                DRExceptionForm drEX = new DRExceptionForm(this, ex, new StackTrace(true));
                drEX.ShowDialog();
            }

        }

        /// <summary>
        /// Event handler to hide tooltips when mouse leaves the List-View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drListViewExClassDriversAndServices_MouseLeave(object sender, EventArgs e)
        {
            // The tooltip is hidden only while it is active, so leaving the list with no tooltip
            // does nothing.
            if (toolTipDRDeviceTT.Active)
            {
                toolTipDRDeviceTT.Hide(this.drListViewExClassDriversAndServices);
            }
        }

        /// <summary>
        /// Event handler that routs leave-event to the system hardware list view tooltip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewDRAvailableDevices_MouseLeave(object sender, EventArgs e)
        {
            // Same rule for the hardware devices list.
            if (toolTipDRDeviceTT.Active)
            {
                toolTipDRDeviceTT.Hide(drListViewDRAvailableDevicesList);
            }
        }

        /// <summary>
        /// Method that notifies that toolbar button "Search" has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonSearchForDevice_Click(object sender, EventArgs e)
        {
            // PerformClick routes the toolbar button through the menu item's handler, so both
            // share one code path.
            searchForDeviceToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Method that notifies that toolbar button "Reload" has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonReloadDevicesList_Click(object sender, EventArgs e)
        {
            // Reload rebuilds whatever view is currently shown.
            BuildCurrentViewInformation();
        }

        /// <summary>
        /// Method that toggles the appearance of the type of devices filter in the device list and device classes tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showOnlyHiddendetachedDevicesToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // An item that already reports Checked returns at once, so clicking the active filter
            // neither changes the menus nor rebuilds the list.
            if (((ToolStripMenuItem)sender).Checked)
            {
                // remove filter, it's still checked
                return;
            }
            // Each filter is mirrored by two menu items; this one checks
            // showOnlyHiddendetachedDevicesToolStripMenuItem and
            // showOnlyHiddendettachedDevicesToolStripMenuItem and clears the other six.
            showOnlyHiddendetachedDevicesToolStripMenuItem.Checked = true;
            showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = false;
            showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = false;
            showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = false;
            showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = false;
            showAllDevicesToolStripMenuItem.Checked = false;
            showOnlyPresentDevicesToolStripMenuItem.Checked = false;
            showOnlyHiddendettachedDevicesToolStripMenuItem.Checked = true;
            // The list is rebuilt only after all eight check states are set.
            this.BuildSystemHardwareDevicesList(true);
            return;
        }

        /// <summary>
        /// Method that toggles the appearance of the type of devices filter in the device list and device classes tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showOnlyPhysicallyPresentDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                // remove filter, it's still checked
                return;
            }
            // The physically present filter checks this item and
            // showOnlyPresentDevicesToolStripMenuItem and clears the rest.
            showOnlyHiddendetachedDevicesToolStripMenuItem.Checked = false;
            showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = true;
            showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = false;
            showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = false;
            showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = false;
            showAllDevicesToolStripMenuItem.Checked = false;
            showOnlyPresentDevicesToolStripMenuItem.Checked = true;
            showOnlyHiddendettachedDevicesToolStripMenuItem.Checked = false;
            this.BuildSystemHardwareDevicesList(true);
            return;
        }

        /// <summary>
        /// Method that toggles the appearance of the type of devices filter in the device list and device classes tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showAllOnSystemDetectedDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                // remove filter, it's still checked
                return;
            }
            // The all-detected filter checks this item and showAllDevicesToolStripMenuItem and
            // clears the rest.
            showOnlyHiddendetachedDevicesToolStripMenuItem.Checked = false;
            showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = false;
            showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = true;
            showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = false;
            showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = false;
            showAllDevicesToolStripMenuItem.Checked = true;
            showOnlyPresentDevicesToolStripMenuItem.Checked = false;
            showOnlyHiddendettachedDevicesToolStripMenuItem.Checked = false;
            this.BuildSystemHardwareDevicesList(true);
            return;
        }

        /// <summary>
        /// Method that toggles the appearance of the type of devices filter in the device list and device classes tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                // remove filter, it's still checked
                return;
            }
            // The classes tree filter checks this item and
            // showAllDevicesAndDeviceClassesToolStripMenuItem and clears the rest.
            showOnlyHiddendetachedDevicesToolStripMenuItem.Checked = false;
            showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = false;
            showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = false;
            showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = true;
            showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = true;
            showAllDevicesToolStripMenuItem.Checked = false;
            showOnlyPresentDevicesToolStripMenuItem.Checked = false;
            showOnlyHiddendettachedDevicesToolStripMenuItem.Checked = false;
            // Unlike the other filters, this one also switches to the tree tab before rebuilding.
            tabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
            this.BuildSystemHardwareDevicesList(true);
            return;
        }

        /// <summary>
        /// Method that toggles the device events log
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonDeviceEvents_Click(object sender, EventArgs e)
        {
            // The toolbar button defers to the menu item so both share one toggle.
            deviceEventsLogToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Method that gets called when a device in the detected devices list is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewDRAvailableDevices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // AdjustListViewDeletionControlStates runs before the IsSelected test, so it also
                // runs when an item loses its selection.
                AdjustListViewDeletionControlStates();
                if (!e.IsSelected)
                {
                    return;
                }
                System.Windows.Forms.ListViewItem item = e.Item;
                // The device comes from SelectedItems[0], while the status bar texts come from
                // e.Item's sub items, looked up by their key names.
                DeviceInstanceObject dioSelectedDevice = (DeviceInstanceObject)this.drListViewDRAvailableDevicesList.SelectedItems[0].Tag;
                // A missing sub item key returns null, and the resulting exception lands in the
                // catch, which resets the labels.
                this.toolStripStatusLabelDeviceNameInfo.Text = item.SubItems["DEVICE_NAME"].Text;
                this.toolStripStatusLabelDeviceClassInfo.Text = item.SubItems["DEVICE_CLASS_NAME"].Text;
                this.toolStripStatusLabelDeviceInstanceInfo.Text = item.SubItems["DEVICE_INSTANCE_ID"].Text;
                // The status label turns bold red when the node status is not CR_SUCCESS or the
                // problem number is non-zero, and regular dark green otherwise. A new Font is
                // created on each selection.
                if (dioSelectedDevice.DeviceNodeStatus != CR_RESULT.CR_SUCCESS)
                {
                    this.toolStripStatusLabelDeviceStatusInfo.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    this.toolStripStatusLabelDeviceStatusInfo.ForeColor = System.Drawing.Color.Red;
                }
                else if (dioSelectedDevice.DeviceProblemNumber != 0)
                {
                    this.toolStripStatusLabelDeviceStatusInfo.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    this.toolStripStatusLabelDeviceStatusInfo.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.toolStripStatusLabelDeviceStatusInfo.Font = new System.Drawing.Font(this.Font, FontStyle.Regular);
                    this.toolStripStatusLabelDeviceStatusInfo.ForeColor = System.Drawing.Color.DarkGreen;
                }
                this.toolStripStatusLabelDeviceStatusInfo.Text = item.SubItems["DEVICE_STATUS"].Text;
                // The property grid and the PnP hardware keys form both follow the newly selected
                // device.
                this.drPropertyGridClassSystemDevicesListPropertiesList.SelectedObject = (DeviceInstanceObject)dioSelectedDevice;
                this.TrackSelectedDeviceInPnPHardwareKeysForm(dioSelectedDevice);
            }
            catch(Exception ex)
            {
                // Slientlog exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                // On error only the name, class and instance labels are reset to "-"; the status
                // label and property grid keep their previous values.
                this.toolStripStatusLabelDeviceNameInfo.Text = "-";
                this.toolStripStatusLabelDeviceClassInfo.Text = "-";
                this.toolStripStatusLabelDeviceInstanceInfo.Text = "-";
            }
        }

        /// <summary>
        /// Method that gets called when a Service or Driver is selected in the correspondent Drivers and Services List-View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drListViewExClassDriversAndServices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The event also fires on deselection; the count test skips the work when nothing is
            // selected.
            if (drListViewExClassDriversAndServices.SelectedItems.Count > 0)
            {
                try
                {
                    // First get this item's ServiceController object
                    ServiceController scController = (ServiceController)e.Item.Tag;
                    // This fixes an 'Object not set to reference' if e.g. the tree is changed with a selected item
                    ServiceController tmpScController = new ServiceController(scController.ServiceName, DRStaticData.WindowsEnvironment.MachineName);

                    // Configure the Service-/Driver-View
                    this.drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = tmpScController;
                    // Sub item 2 is used as the description, while the binary path column is found
                    // through columnHeaderServiceBinaryPath.Index.
                    this.drRichTextBoxExClassServiceDriverDescription.Text = e.Item.SubItems[2].Text;
                    // Set the Image inside the Tab Control to the proper Image
                    this.drTabControlClassSelectedServiceDriverProperties.TabPages[0].ImageIndex = e.Item.ImageIndex;
                    // Both property tabs get the selected row's image.
                    this.drTabControlClassSelectedServiceDriverProperties.TabPages[1].ImageIndex = e.Item.ImageIndex;
                    try
                    {
                        System.Exception ExceptionInfo = null;
                        string strFileVersionInfo = e.Item.SubItems[columnHeaderServiceBinaryPath.Index].Text;
                        // The raw binary path is normalised first. An empty result, or any error
                        // while reading version info, clears the file version grid instead of
                        // showing an error.
                        string FixedBinaryPath = DRStaticMethods.FileSystemOperations.FixServiceDriverBinaryPath(strFileVersionInfo, ref ExceptionInfo);
                        if (!string.IsNullOrEmpty(FixedBinaryPath))
                        {
                            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(FixedBinaryPath);
                            this.drPropertyGridClassServiceDriverFileVersionInformation.SelectedObject = fvi;
                        }
                        else
                        {
                            this.drPropertyGridClassServiceDriverFileVersionInformation.SelectedObject = null;
                        }
                    }
                    catch (Exception)
                    {
                        this.drPropertyGridClassServiceDriverFileVersionInformation.SelectedObject = null;
                    }
                }
                catch (Exception exc)
                {
                    // Other failures are logged and shown in the exception form with a stack
                    // trace.
                    this.WriteMessageLog(exc.ToString());
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError(exc.ToString());
                    DRExceptionForm drEX = new DRExceptionForm(this, exc, new StackTrace(true));
                    drEX.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Method that actually sends the Crash Request to the DeviceRemover Driver
        /// </summary>
        public void CrashOSLevelRequest()
        {
            // Request Privilege elevation
            DRPrivilegedOperationSurfaceForm drPrivForm = new DRPrivilegedOperationSurfaceForm(this, PrivilegedCommandType.OperatingSystemEnvironment, null);
            // Here the privilege dialog is shown with true instead of the user environment setting
            // used elsewhere.
            drPrivForm.ShowPrivilegedOperationDialog(true);
            if (drPrivForm.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            // This call runs only after the privilege step returned something other than Cancel.
            DRStaticMethods.DeviceRemoverOperations.CrashOSByDevRemDrvKeBugCheckExByIOCTL();
        }

        /// <summary>
        /// Menu item event that invokes a crash of the Driver Database program an reboots the system if the DeviceRemover Driver is loaded in Crash-Mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void crashDriverIncludingOSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item only delegates; the privilege check is inside CrashOSLevelRequest.
            this.CrashOSLevelRequest();
        }

        /// <summary>
        /// Notification handler for the Notification Icon's "Balloon-Tip Closed" event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIconDRTrayIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            // The tray icon is hidden after the balloon closes unless "send to tray" is checked,
            // so an icon shown only for the notification disappears again.
            if (!sendDeviceRemoverToTrayToolStripMenuItem.Checked)
            {
                notifyIconDRTrayIcon.Visible = false;
            }
        }

        /// <summary>
        /// Notification handler for the Notification Icon's "Balloon-Tip Clicked" event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIconDRTrayIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // Clicking the balloon applies the same rule as closing it.
            if (!sendDeviceRemoverToTrayToolStripMenuItem.Checked)
            {
                notifyIconDRTrayIcon.Visible = false;
            }
        }

        /// <summary>
        /// Init Printing of Device from the Main Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDevices_Click(object sender, EventArgs e)
        {
            // Printing covers the current view.
            PrintCurrentView();
        }

    }
}
