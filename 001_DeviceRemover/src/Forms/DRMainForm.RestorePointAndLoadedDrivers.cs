/*
 * Creates System Restore Points on a worker thread, applies one service command to every checked
 * service, drives the tray icon menus, and backs the context menu of the in-memory loaded drivers
 * list. For a restore point, the caller fills the drdrwfCreateSystemRestorePoint field and passes
 * an object array to the worker, which reads the name and wait handle from it and closes that
 * progress window. The worker reports success or failure through a message box built on the
 * window's thread, or through the wait handle. For the drivers list, the Opening handler stores
 * the selected driver's file path in the menu's Tag. Print, save and file properties read the path
 * from that Tag, and unload compares it with each driver's binary path, so the menu must open
 * before any of its items is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using DeviceRemover.Globals;
using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Starts restore point creation and returns without waiting for it. Completion is reported
        /// by the worker thread, through a message box or by setting eventToSignal.
        /// </summary>
        public void InitiateSystemRestorePointCreation(string systemRestorePointName, Form ownerForm, EventWaitHandle eventToSignal, bool showSuccessMessage)
        {
            try
            {
                // The order of this array is fixed: CreateSystemRestorePointThread reads the name
                // at index 0 and the wait handle at index 1.
                object[] parameter = { systemRestorePointName, eventToSignal, showSuccessMessage };
                string progressMessage = "Creating System Restore Point \"" + systemRestorePointName + "\", please wait ...";

                // With no owner form, no progress window is shown and the message only goes to the
                // log.
                if (ownerForm != null)
                {
                    // The worker thread closes this progress window through the same field, on
                    // both success and failure, so the window must be assigned before the thread
                    // starts.
                    drdrwfCreateSystemRestorePoint = new DRDRWorkingForm(this);
                    drdrwfCreateSystemRestorePoint.Show(ownerForm);
                    drdrwfCreateSystemRestorePoint.ProgressBarMessage = progressMessage;
                    drdrwfCreateSystemRestorePoint.ProgressExtraMessageColor = Color.DarkGreen;
                    drdrwfCreateSystemRestorePoint.ProgressExtraMessage = drdrwfCreateSystemRestorePoint.ProgressBarMessage;
                    WriteMessageLog(drdrwfCreateSystemRestorePoint.ProgressBarMessage);
                }
                else
                    WriteMessageLog(progressMessage);

                // A foreground thread, since IsBackground is not set, so the process stays alive
                // until the restore point call returns.
                Thread threadSystemRestorePointCreaterThread = new Thread(CreateSystemRestorePointThread);
                threadSystemRestorePointCreaterThread.Name = "threadSystemRestorePointCreaterThread";
                // STA for COM-based UI; the worker's message boxes are made on this window's thread (Mono's text
                // layout is not thread safe).
                threadSystemRestorePointCreaterThread.SetApartmentState(ApartmentState.STA);
                threadSystemRestorePointCreaterThread.Start(parameter);
            }
            catch (Exception ex)
            {
                // Only errors raised while setting up the window or the thread land here. Failures
                // of the restore point call itself are handled inside the worker.
                if (drdrwfCreateSystemRestorePoint != null)
                    drdrwfCreateSystemRestorePoint.Close(true);

                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                WriteMessageLog("Could not create System Restore Point. Reason: " + ex.ToString());
                DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();
                drMessageBoxForm.ShowMessageBox("Could not create System Restore Point. Reason:\n" + ex.Message, this.Text, MessageBoxButtons.OK,
                    SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this);
            }
        }

        /// <summary>
        /// Runs on the worker thread started by InitiateSystemRestorePointCreation. Its parameter
        /// must be the object array built there, and the cast throws for anything else.
        /// </summary>
        private void CreateSystemRestorePointThread(object parameter)
        {
            try
            {
                object[] parameterArray = (object[])parameter;
                // Defaults to APPLICATION_INSTALL. When IsWindows8Eight is true, MANUALLY_CREATION
                // is used instead, and that is the only branch.
                DRWin32API.RestorePointRestorePtType restorePointType = DRWin32API.RestorePointRestorePtType.APPLICATION_INSTALL;

                if (DRStaticData.WindowsEnvironment.IsWindows8Eight)
                    restorePointType = DRWin32API.RestorePointRestorePtType.MANUALLY_CREATION;

                // The call is given both the begin and the end event types, so one call opens and
                // closes the system change. Any failure comes back as an exception and goes to the
                // catch below.
                DRStaticMethods.OperatingSystemOperations.CreateSystemRestorePointSafe_ThrowsException(parameterArray[0].ToString(),
                    DRWin32API.RestorePointEventType.BEGIN_SYSTEM_CHANGE, DRWin32API.RestorePointEventType.END_SYSTEM_CHANGE, restorePointType, false);

                // The progress window is closed before the result is logged or shown, so it never
                // stays open over the result box.
                if (drdrwfCreateSystemRestorePoint != null)
                    drdrwfCreateSystemRestorePoint.Close(true);

                string message = "The System Restore Point named:\"\r\n" + parameterArray[0].ToString() + "\"\r\nhas been created successfully!";
                WriteMessageLog(message);
                // With no wait handle the caller expects this thread to tell the user; with a
                // handle it signals instead and shows no success box. The failure path below sets
                // the handle too, so a caller blocking on it is released when creation fails.
                if (parameterArray[1] == null)
                {
                    // The box is made on this window's thread: a form lays out its text when it is made, and text
                    // layout under Mono's libgdiplus is not thread safe (two threads at once corrupt its heap).
                    Invoke((MethodInvoker)delegate
                    {
                        DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();
                        drMessageBoxForm.ShowMessageBox(message, this.Text, MessageBoxButtons.OK, createSystemRestorePointdrToolStripMenuItemClass.Image as Bitmap, DRWin32API.BeepType.OK, this);
                    });
                }
                else
                {
                    // The caller owns this handle. This method only sets it, on success here and
                    // again on failure in the catch.
                    EventWaitHandle eventToSignal = (EventWaitHandle)parameterArray[1];
                    eventToSignal.Set();
                }
            }
            catch (Exception ex)
            {
                if (drdrwfCreateSystemRestorePoint != null)
                    drdrwfCreateSystemRestorePoint.Close(true);

                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                WriteMessageLog("Could not create System Restore Point. Reason: " + ex.ToString());
                // Made on this window's thread, as the success box above (Mono's text layout is not thread safe).
                Invoke((MethodInvoker)delegate
                {
                    DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();
                    drMessageBoxForm.ShowMessageBox("Could not create System Restore Point. Reason:\r\n" + ex.Message, this.Text, MessageBoxButtons.OK,
                        SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this);
                });
                // Invoke waits until the delegate has run on the window thread, so a caller
                // blocked on the handle is released only after the Invoke call returns.
                if (((object[])parameter)[1] != null)
                    ((EventWaitHandle)((object[])parameter)[1]).Set();
            }
        }

        /// <summary>
        /// Unchecks every checked row of the drivers and services list. BeginUpdate and EndUpdate
        /// hold back redrawing, and the finally ends the update even if an item throws.
        /// </summary>
        private void sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                drListViewExClassDriversAndServices.BeginUpdate();
                foreach (ListViewItem chkLVI in drListViewExClassDriversAndServices.CheckedItems)
                {
                    chkLVI.Checked = false;
                    // Pumps the message queue after each item so a long list does not freeze the
                    // window.
                    Application.DoEvents();
                }
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
            finally { drListViewExClassDriversAndServices.EndUpdate(); }
        }

        /// <summary>
        /// Shared click handler for the bulk service menu items. The menu item's Tag names the
        /// command, and the command is applied to every checked row.
        /// </summary>
        private void MultipleServicesOperation_Click(object sender, EventArgs e)
        {
            try
            {
                // A first confirmation covers every command. Cancel ends the handler before the
                // Tag is even read.
                DialogResult privResult = DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                    DRDataStructures.PrivilegedCommandType.RegistryDataModification |
                    DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment |
                    DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation);
                if (privResult == DialogResult.Cancel)
                    return;

                DRToolStripMenuItemClass tsMenuItem = sender as DRToolStripMenuItemClass;
                // The Tag is upper-cased, so a Tag of "stop" becomes "STOP" and maps to Stopped. A
                // sender that is not a DRToolStripMenuItemClass, or a Tag that is not a string,
                // throws and ends in the standard error dialog.
                string sCmdToRun = ((string)tsMenuItem.Tag).ToUpperInvariant();
                DRDataStructures.ServiceControllerStatusEx cmdToRun;

                switch (sCmdToRun)
                {
                    case "START":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Running;
                        break;
                    case "STOP":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Stopped;
                        break;
                    case "PAUSE":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Paused;
                        break;
                    case "CONTINUE":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Continue;
                        break;
                    case "RESTART":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Restart;
                        break;
                    case "ENABLE":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Enable;
                        break;
                    case "DISABLE":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Disable;
                        break;
                    case "DELETE":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Delete;
                        break;
                    case "INTERROGATE":
                        cmdToRun = DRDataStructures.ServiceControllerStatusEx.Interrogate;
                        break;
                    // An unrecognised Tag shows a warning and stops, so cmdToRun is always
                    // assigned past this switch.
                    default:
                        DRMessageBoxClass.Show("Unknown Service Command requested. Skipping Operation.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }

                // ENABLE, DISABLE and DELETE get a second confirmation carrying the extra
                // "CriticalMultipleServiceManipulation" flag. Cancelling either prompt aborts the
                // whole operation.
                if (sCmdToRun == "ENABLE" || sCmdToRun == "DISABLE" || sCmdToRun == "DELETE")
                {
                    DialogResult destrResult = DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                        DRDataStructures.PrivilegedCommandType.RegistryDataModification |
                        DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment |
                        DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, new string[] { "CriticalMultipleServiceManipulation" });
                    if (destrResult == DialogResult.Cancel)
                        return;
                }

                // INTERROGATE is the only command that also asks a plain Yes or No question. No
                // returns before any service is touched.
                if (sCmdToRun == "INTERROGATE")
                {
                    if(DRMessageBoxClass.Show("This Command notifies a Service/Driver that it should Report its current Status Information to the Service Control Manager and hence has no Impact on the files or Functionality of the Service or Driver. This Command is useful for checking whether the Service/Driver is responding or not. Do you want to continue?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1)
                        == DialogResult.No)
                        return;
                }

                // Copies the first-column text of each checked row, the service name, into an
                // array so the bulk form gets a fixed snapshot. With nothing checked the array is
                // empty and the form is still shown.
                string[] serviceNamesArray = new string[drListViewExClassDriversAndServices.CheckedItems.Count];
                for (int i = 0; i < drListViewExClassDriversAndServices.CheckedItems.Count; i += 1)
                {
                    serviceNamesArray[i] = drListViewExClassDriversAndServices.CheckedItems[i].Text;
                    Application.DoEvents();
                }

                // The form is kept in a field and shown modally, so the check below runs only
                // after the user closes it.
                DRMultipleServicesControlOperationUIForm = new DRServicesControlBulkOperationForm(this, serviceNamesArray, cmdToRun);
                DRMultipleServicesControlOperationUIForm.ShowDialog(this);

                // The list is rebuilt only when the bulk form reports that a service state
                // changed, so an interrogate-only run or a cancelled run keeps the current list.
                if (DRMultipleServicesControlOperationUIForm.ServiceStatesChangeOccurred)
                    RebuildDriversAndServicesList();
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// For any button other than the right one, calls NotifyIcon's non-public ShowContextMenu
        /// through reflection so a left or middle click opens the same menu. If that call throws,
        /// the double-click handler runs instead with a synthetic left click.
        /// </summary>
        private void notifyIconDRTrayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                try
                {
                    Exception exceptResult = null;
                    DRStaticMethods.RuntimeOperations.DynamicInvokeMethod(this.notifyIconDRTrayIcon, "ShowContextMenu", null,
                        BindingFlags.Instance | BindingFlags.NonPublic, ref exceptResult);
                }
                catch { this.notifyIconDRTrayIcon_MouseDoubleClick(null, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0)); }
            }
        }

        /// <summary>
        /// Rebuilds the devices submenu from scratch each time it opens, so it reflects the current
        /// devices.
        /// </summary>
        private void trayDevicesRootMenuItemdrToolStripMenuItemClass_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // While a tray build is already running, the existing items are left as they are,
                // so two builds never fill the menu at once.
                if (!TrayIconsBuildInProgress)
                {
                    tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownItems.Clear();
                    BuildDevicesTrayMenuItems();
                }
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Disables the devices entry while the devices list is being built, so the submenu is not
        /// opened over half-built data.
        /// </summary>
        private void contextMenuStripDTTrayContextMenu_Opening(object sender, CancelEventArgs e)
        {
            tray_DevicesRootMenuItemdrToolStripMenuItemClass.Enabled = !DevicesListBuildingInProgress;
        }

        private void drToolStripMenuItemClassInMemoryLoadedDriversMode_Click(object sender, EventArgs e)
        {
            drTabControlDRDevicesListAndTree.SelectedTab = tabPageMemoryLoadedDrivers;
        }

        /// <summary>
        /// Fills in the drivers context menu for the selected row, or disables the whole menu. The
        /// Tag set here is what the print, save, file properties and unload handlers read as the
        /// driver path.
        /// </summary>
        private void drContextMenuStripClassInMemoryLoadedDrivers_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Starts as the not-available text. If a row is selected but its file is gone,
                // itemText becomes the file name, and only the module property item shows that
                // name with "not available".
                string itemText = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                // The three submenus are cleared on every opening because
                // BuildLVICopyOrSearchDropDownMenu adds items to them, and without the clear they
                // would pile up.
                openSearchInMemLoadDrvdrToolStripMenuItemClass.DropDownItems.Clear();
                openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.DropDownItems.Clear();
                copyInMemLoadDrvdrToolStripMenuItemClass.DropDownItems.Clear();

                // A selection is required. A selected row whose Tag is null throws on ToString
                // below and ends in the standard error dialog.
                if (drListViewExClassInMemoryLoadedDrivers.SelectedItems.Count > 0 &&
                    drListViewExClassInMemoryLoadedDrivers.Items.Count > 0)
                {
                    this.drContextMenuStripClassInMemoryLoadedDrivers.Enabled = true;
                    // Each row's Tag holds the driver file's full path, which is copied into the
                    // menu's Tag for the click handlers.
                    var sFileName = drListViewExClassInMemoryLoadedDrivers.SelectedItems[0].Tag;
                    this.drContextMenuStripClassInMemoryLoadedDrivers.Tag = sFileName.ToString();

                    // For a Tag such as "C:\drivers\x.sys", itemText is "x.sys" and sFileExt is
                    // ".sys", and the extension is used as the image key further down.
                    itemText = Path.GetFileName(sFileName.ToString());
                    var sFileExt = Path.GetExtension(itemText);

                    // Only a file that still exists gets the named menu texts and submenus.
                    // Otherwise control falls through to the disabled state below.
                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(sFileName as string))
                    {
                        // A description is appended only when the file's version resource has one,
                        // for example "x.sys [Some Driver]". Otherwise the bare file name is
                        // shown.
                        FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo((sFileName as string));
                        this.modulePropertydrToolStripMenuItemClass.Text =
                            string.IsNullOrEmpty(fvInfo.FileDescription) ? itemText : itemText + " [" + fvInfo.FileDescription + "]";
                        this.printInMemLoadDrvdrToolStripMenuItemClass.Text = "Print \"" + itemText + "\"";
                        this.saveInMemLoadDrvdrToolStripMenuItemClass.Text = "Save \"" + itemText + "\"";
                        this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Text = "File Properties \"" + itemText + "\"";
                        // The icon is looked up in the image list by extension. A key the list
                        // does not hold gives null, which leaves the item without an image.
                        this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Image = this.imageListDRInMemoryLoadedDrivers.Images[sFileExt];
                        this.modulePropertydrToolStripMenuItemClass.Image = this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Image;
                        this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Text = "Module Properties \"" + itemText + "\"";
                        this.copyInMemLoadDrvdrToolStripMenuItemClass.Text = "Copy \"" + itemText + "\"";
                        this.unloadInMemLoadDrvdrToolStripMenuItemClass.Text = "Unload Driver \"" + itemText + "\"";
                        drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.Text = "Mark Binary for Boot Time Deletion \"" + itemText + "\"";
                        this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Text = "Open Service/Driver Search with Driver Property \"" + itemText + "\"";
                        openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Text = "Open Online Search with Driver Property \"" + itemText + "\"";
                        this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Text = "Backup Module file for Module \"" + itemText + "\"";
                        this.openModuleLocationDriverdrToolStripMenuItemClass.Text = "Open Driver Binary Location for: \"" + itemText + "\"";
                        // Builds the copy, online search and local search submenus from the
                        // selected row's columns.
                        DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.copyInMemLoadDrvdrToolStripMenuItemClass,
                            drListViewExClassInMemoryLoadedDrivers.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard);
                        DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass,
                            drListViewExClassInMemoryLoadedDrivers.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine);
                        DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.openSearchInMemLoadDrvdrToolStripMenuItemClass,
                            drListViewExClassInMemoryLoadedDrivers.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.OpenSearchInServicesAndDrivers);
                        // Returning here keeps the menu enabled and skips the reset below.
                        return;
                    }
                }

                // The Tag is cleared so the click handlers cannot act on the path of a previous
                // selection, and the whole menu is disabled.
                this.drContextMenuStripClassInMemoryLoadedDrivers.Tag = null;
                this.drContextMenuStripClassInMemoryLoadedDrivers.Enabled = false;
                this.modulePropertydrToolStripMenuItemClass.Text = "\"" + itemText + "\" not available";
                this.printInMemLoadDrvdrToolStripMenuItemClass.Text = "Print \"N/A\"";
                this.saveInMemLoadDrvdrToolStripMenuItemClass.Text = "Save \"N/A\"";
                this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Text = "File Properties \"N/A\"";
                this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Image = null;
                this.modulePropertydrToolStripMenuItemClass.Image = this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Image;
                this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Text = "Module Properties \"N/A\"";
                this.copyInMemLoadDrvdrToolStripMenuItemClass.Text = "Copy \"N/A\"";
                drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.Text = "Mark Binary for Boot Time Deletion \"N/A\"";
                this.unloadInMemLoadDrvdrToolStripMenuItemClass.Text = "Unload Driver \"N/A\"";
                this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Text = "Open Service/Driver Search with Driver Property \"N/A\"";
                openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Text = "Open Online Search with Driver Property \"N/A\"";
                this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Text = "Backup Module file for Module \"N/A\"";
                this.openModuleLocationDriverdrToolStripMenuItemClass.Text = "Open Driver Binary Location for: \"N/A\"";
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Prints the properties of the row that matches the menu Tag. The same text serves as both
        /// the print job title and the page heading.
        /// </summary>
        private void printInMemLoadDrvdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                string textForPrint = string.Empty;

                string driverPath = drContextMenuStripClassInMemoryLoadedDrivers.Tag as string;
                // FindItemWithText with a start index does a case-insensitive prefix search over
                // item text and subitems, and returns the first row that begins with the path.
                ListViewItem targetDriverItem = drListViewExClassInMemoryLoadedDrivers.FindItemWithText(driverPath, true, 0);

                textForPrint = DRStaticMethods.ListViewOperations.GetListViewItemProperties(targetDriverItem, 0);

                DRStaticMethods.PrintingOperations.PrintStringWithPhysicalPrinter("Driver Details for Driver named " + driverPath +
                    " on " + DRStaticData.WindowsEnvironment.MachineName, textForPrint,
                    "Driver Details for Driver named " + driverPath + " on " + DRStaticData.WindowsEnvironment.MachineName, true);
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Saves a text form of the matching row to a file and then confirms where it went.
        /// </summary>
        private void saveInMemLoadDrvdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                string savedFile = string.Empty;
                string driverPath = drContextMenuStripClassInMemoryLoadedDrivers.Tag as string;
                ListViewItem targetDriverItem = drListViewExClassInMemoryLoadedDrivers.FindItemWithText(driverPath, true, 0);

                // A path that no row matches raises a plain exception, which the catch shows in
                // the standard error dialog.
                if (targetDriverItem == null)
                    throw new Exception("DRIVER_ITEM_COULD_NOT_BE_FOUND");

                string textToBeSavedInFile = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(drListViewExClassInMemoryLoadedDrivers, targetDriverItem);
                DRStaticMethods.FileSystemOperations.SaveStringToFile(textToBeSavedInFile,
                    DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Driver Information ...", out savedFile);

                // The confirmation appears only when SaveStringToFile hands back a non-empty path.
                if(!String.IsNullOrEmpty(savedFile))
                {
                    DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();
                    drMessageBoxForm.Height = 400;
                    drMessageBoxForm.ShowMessageBox("The following Informaton:\n\n" + textToBeSavedInFile + "\n\nhas been saved successfully to:\n\n" +
                        "\"" + savedFile + "\"", "Saved Driver Information ...", MessageBoxButtons.OK,
                        SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, this);
                }
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Shows the file properties dialog for the path stored in the menu Tag by the Opening
        /// handler.
        /// </summary>
        private void propertiesInMemLoadDrvdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, drContextMenuStripClassInMemoryLoadedDrivers.Tag as string);
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Finds the service entry of the selected loaded driver, asks twice for confirmation, and
        /// unloads it with NtUnloadDriver. Both driver lists are refreshed after a successful
        /// unload.
        /// </summary>
        private void unloadInMemLoadDrvdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedItems[0] throws when nothing is selected, and the outer catch then shows
                // the standard error dialog.
                ListViewItem selectedDriverLVI = drListViewExClassInMemoryLoadedDrivers.SelectedItems[0];
                string driverPath = drContextMenuStripClassInMemoryLoadedDrivers.Tag as string;
                string messageToDisplay = string.Empty;
                string selectedDriverProperties = string.Empty;
                string driverUnloadSuccessfulMessage = string.Empty;
                ServiceController selectedDriverSC = null;
                // Gets every driver service on the machine. The array is searched for a binary
                // path that matches the menu Tag.
                ServiceController[] availableDriversArraySC = ServiceController.GetDevices(DRStaticData.WindowsEnvironment.MachineName);

                try
                {
                    foreach (ServiceController driverSC in availableDriversArraySC)
                    {
                        Exception exceptionResult = null;
                        string driverSCBinaryPath = DRStaticMethods.FileSystemOperations.FixServiceOrDriverBinaryPath(
                            DRStaticMethods.DeviceOperations.GetDeviceServiceValueByServiceController(driverSC, "ImagePath",
                            DRStaticData.WindowsEnvironment.MachineName), ref exceptionResult);

                        // Only a controller whose ImagePath, after FixServiceOrDriverBinaryPath,
                        // equals the menu Tag, ignoring case, is taken, so any difference in form
                        // between the two paths means no match and the warning below. A fresh
                        // controller is created because the whole array is disposed in the
                        // finally.
                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(driverSCBinaryPath) && string.Equals(driverSCBinaryPath, driverPath, StringComparison.OrdinalIgnoreCase))
                        {
                            selectedDriverSC = new ServiceController(driverSC.ServiceName, DRStaticData.WindowsEnvironment.MachineName);
                            break;
                        }

                        // Pumps messages between services so the window stays responsive during a
                        // long search.
                        Application.DoEvents();
                    }
                }
                finally { DRStaticMethods.ServiceOperations.DisposeServiceControllerCollection(availableDriversArraySC); }

                // With no matching service there is no registry key name to unload by, so the user
                // is warned and nothing else happens.
                if (selectedDriverSC == null)
                {
                    DRMessageBoxClass.Show("Could not get the selected System Driver with Path:\n\n\"" + driverPath + "\"\n\n on your System.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Properties of type SafeHandle and ServiceController[] are left out of the text
                // that describes the driver.
                List<Type> driverTypesToOmitInDetails = new List<Type>();
                driverTypesToOmitInDetails.Add(typeof(SafeHandle));
                driverTypesToOmitInDetails.Add(typeof(ServiceController[]));
                selectedDriverProperties = DRStaticMethods.RuntimeOperations.GetObjectProperties(selectedDriverSC, false, driverTypesToOmitInDetails);

                // The privilege prompt carries the extra "OperatingSystemDriverUnload" flag.
                // Cancel ends the handler before the warning box is built.
                DialogResult privResult = DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                    DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment |
                    DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses |
                    DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, new string[] { "OperatingSystemDriverUnload" });
                if (privResult == DialogResult.Cancel)
                    return;

                DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();
                drMessageBoxForm.Height += 50;
                // With Button2 as the default, pressing Enter on the Yes/No warning chooses No.
                drMessageBoxForm.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                // Each extra tab sits in its own empty catch, so a missing image list, image key
                // or file drops only that tab and the warning still appears.
                try
                {
                    ListView drListView = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(selectedDriverLVI);
                    drMessageBoxForm.AddTabPage(drListView, selectedDriverLVI.ListView.SmallImageList.Images[selectedDriverLVI.ImageKey] as Bitmap,
                        "Selected Driver Details");
                }
                catch { }

                try
                {
                    drMessageBoxForm.AddTabPageWithPropertyGrid(FileVersionInfo.GetVersionInfo(driverPath),
                        selectedDriverLVI.ListView.SmallImageList.Images[selectedDriverLVI.ImageKey] as Bitmap, "Selected Driver Version Details");
                }
                catch { }

                try
                {
                    drMessageBoxForm.AddTabPageWithPropertyGrid(new FileInfo(driverPath),
                        selectedDriverLVI.ListView.SmallImageList.Images[selectedDriverLVI.ImageKey] as Bitmap, "Selected Driver file Details");
                }
                catch { }

                // NtUnloadDriver takes the driver's service key in the native registry namespace.
                // For a service named "x", this is
                // \Registry\Machine\SYSTEM\CurrentControlSet\Services\x.
                DRWin32API.UNICODE_STRING uStrDrvRegistryItemNameToUnload = new DRWin32API.UNICODE_STRING(@"\Registry\Machine\SYSTEM\CurrentControlSet\Services\" + selectedDriverSC.ServiceName);

                // The using disposes the controller created during the search once the unload
                // attempt is over.
                using (selectedDriverSC)
                {
                    // Starts as No, so an exception while the box is showing never leads to an
                    // unload.
                    DialogResult drDiagUnloadDriverConfirmation = DialogResult.No;

                    try
                    {
                        drDiagUnloadDriverConfirmation = drMessageBoxForm.ShowMessageBox("[WARNING!!!]\n\nYou are about to unload a Operating System Driver. This could lead into a complete System Crash." +
                            " Driver Details:\n\n" + selectedDriverProperties + "\n\nDo you want to continue?", this.Text, MessageBoxButtons.YesNo,
                            SystemIcons.Error.ToBitmap(), DRWin32API.BeepType.Error, this);
                        if (drDiagUnloadDriverConfirmation == DialogResult.Yes)
                        {
                            WriteMessageLog("About to unload Kernel Driver:");
                            WriteMessageLogNoDate(selectedDriverProperties);
                            // Runs only after the user has chosen Yes, and the driver is logged
                            // before the call.
                            DRWin32API.NTSTATUS ntStatus = DRWin32API.NativeInterfaceAPI.NtUnloadDriver(ref uStrDrvRegistryItemNameToUnload);

                            if (ntStatus == DRWin32API.NTSTATUS.STATUS_SUCCESS)
                            {
                                driverUnloadSuccessfulMessage = "The Kernel Mode Driver:\n\n" + selectedDriverProperties +
                                    "\n\nhas been unloaded successfully from your System.";
                                WriteMessageLog(driverUnloadSuccessfulMessage);
                                DRMessageBoxClass.Show(driverUnloadSuccessfulMessage, this.Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                                // Both the loaded drivers list and the services list are rebuilt
                                // so the unloaded driver leaves both views.
                                BuildInMemoryLoadedDriversList(true);
                                BuildServicesAndDriversList(true);
                            }
                            else
                            {
                                driverUnloadSuccessfulMessage = "The Kernel Mode Driver:\n\n" + selectedDriverProperties + "\n\ncould not be unloaded from your System. Reason:\n\n";

                                uStrDrvRegistryItemNameToUnload.Dispose();
                                // The NTSTATUS is turned into an exception only to get its message
                                // text. When no exception comes back, "Unknown Error" is shown
                                // instead.
                                Exception ntStatusToWin32ExceptionResult = DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(ntStatus);
                                if (ntStatusToWin32ExceptionResult != null)
                                    driverUnloadSuccessfulMessage += ntStatusToWin32ExceptionResult.Message;
                                else
                                    driverUnloadSuccessfulMessage += "Unknown Error";

                                WriteMessageLog(driverUnloadSuccessfulMessage);
                                DRMessageBoxClass.Show(driverUnloadSuccessfulMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    finally { uStrDrvRegistryItemNameToUnload.Dispose(); }
                }
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Switches the main tab control to the running processes page.
        /// </summary>
        private void drToolStripMenuItemClassSystemProcessesAndHandles_Click(object sender, EventArgs e)
        {
            drTabControlDRDevicesListAndTree.SelectedTab = tabPageSystemRunningProcesses;
        }

        /// <summary>
        /// Opens a non-modal box with the selected module's properties, with extra tabs for its
        /// list columns, version resource and file information.
        /// </summary>
        private void modulePropertiesInMemLoadDrvdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem selectedModuleLVI = drListViewExClassInMemoryLoadedDrivers.SelectedItems[0];
                string selectedModuleProperties = DRStaticMethods.ListViewOperations.GetListViewItemProperties(selectedModuleLVI, 150);
                // The path comes from the row's own Tag, not from the menu Tag, so this item works
                // even if the Opening handler left the menu Tag null.
                string driverPath = selectedModuleLVI.Tag as string;

                DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();
                drMessageBoxForm.Height = 400;
                drMessageBoxForm.Width = 480;

                try
                {
                    ListView drListView = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(selectedModuleLVI);
                    drMessageBoxForm.AddTabPage(drListView, selectedModuleLVI.ListView.SmallImageList.Images[selectedModuleLVI.ImageKey] as Bitmap,
                        "Selected Driver Module Details");
                }
                catch { }

                try
                {
                    // The version and file tabs are added only for a file that exists, and each
                    // sits in its own empty catch so any error drops only that tab.
                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(driverPath))
                        drMessageBoxForm.AddTabPageWithPropertyGrid(FileVersionInfo.GetVersionInfo(driverPath),
                            selectedModuleLVI.ListView.SmallImageList.Images[selectedModuleLVI.ImageKey] as Bitmap,
                            "Selected Driver Module Version Details");
                }
                catch { }

                try
                {
                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(driverPath))
                        drMessageBoxForm.AddTabPageWithPropertyGrid(new FileInfo(driverPath),
                            selectedModuleLVI.ListView.SmallImageList.Images[selectedModuleLVI.ImageKey] as Bitmap,
                            "Selected Driver Module file Details");
                }
                catch { }

                // The non-modal box leaves the main window usable while it is open. The icon comes
                // from the item's ImageList for the current view, and if that list is null the
                // call throws into the standard error dialog.
                drMessageBoxForm.ShowMessageBoxNonModal("Driver Module Properties for: " + selectedModuleLVI.Text + "\n\n" + selectedModuleProperties, "Driver Module Properties for: " +
                    selectedModuleLVI.Text + " ... - " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                    MessageBoxButtons.OK, selectedModuleLVI.ImageList.Images[selectedModuleLVI.ImageKey] as Bitmap, DRWin32API.BeepType.OK, this);
            }
            catch (Exception ex) { DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }
    }
}
