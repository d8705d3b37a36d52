/*
 * Rebuilds the drivers-and-services list view from the service controller database of the machine
 * named by WindowsEnvironment.MachineName, and fills an icon image list for the modules loaded by
 * a process. BuildServicesAndDriversList saves the current selection and the checked items,
 * disposes and clears the old rows, and adds one row per service and then one per device driver.
 * It then applies the saved checks and selection again, matching rows by their text. Each row's
 * Tag holds its ServiceController, which is why the old tags are disposed before the rows are
 * dropped. Both methods call Application.DoEvents inside their loops and force a full garbage
 * collection when they finish, even after an exception.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Management;
using System.Collections.Generic;

using DeviceRemover;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using DeviceRemover.Forms;

#endregion

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Runs on the UI thread. Any failure during the build is caught, reported through the
        /// standard error dialog and not rethrown, so callers never see an exception from it. Pass
        /// true for buildWithProgressForm to show the working form. With false, progress is
        /// reported only through the message log, the console dots and the startup splash form when
        /// it is visible.
        /// </summary>
        public void BuildServicesAndDriversList(Boolean buildWithProgressForm)
        {
            // Declared outside the try so the catch and finally blocks can close the working form
            // whichever step failed.
            DRDRWorkingForm drDRWorkingForm = null;
            // Both values are rewritten for every row; they are declared at method scope so the
            // service and driver loops can share them.
            String serviceOrDriverBinaryPath = String.Empty;
            Boolean fileSystemObjectExists = false;

            try   
            {
                #region Begin ...

                if (buildWithProgressForm)
                {
                    // Shown modeless with this form as owner, so the loops below keep running
                    // while it is up and can update its message and image for each row.
                    drDRWorkingForm = new DRDRWorkingForm(this);
                    drDRWorkingForm.Show(this);
                }

                WriteMessageLog("Building Services and Drivers List ...");

                #endregion

                #region Get ListViewItem Selection Status

                // Only a single selection is remembered; when no row or several rows are selected,
                // nothing is reselected later. The item itself is removed by Items.Clear below,
                // but its Text stays readable and is what the later search uses.
                ListViewItem lviCurrentSelection = null;
                if (this.drListViewExClassDriversAndServices.Items.Count != 0 &&
                    this.drListViewExClassDriversAndServices.SelectedItems.Count == 1)
                {
                    lviCurrentSelection = this.drListViewExClassDriversAndServices.SelectedItems[0];
                }

                // This method does not rebuild the in-memory drivers list. Its selection is
                // captured here and applied again at the end by searching that same list for the
                // same text.
                ListViewItem lviCurrentSelection2 = null;
                if (this.drListViewExClassInMemoryLoadedDrivers.Items.Count != 0 &&
                    this.drListViewExClassInMemoryLoadedDrivers.SelectedItems.Count == 1)
                {
                    lviCurrentSelection2 = this.drListViewExClassInMemoryLoadedDrivers.SelectedItems[0];
                }

                #endregion

                #region Creating CheckedListViewItem Selection Status

                // Checked rows are keyed by their Text, which is the service name. Dictionary.Add
                // throws if two checked rows share the same text. That exception reaches the outer
                // catch, and the build stops before the list is cleared.
                Dictionary<String, ListViewItem> dictWithCheckedItems = new Dictionary<String, ListViewItem>();
                foreach (ListViewItem lviCurrent in this.drListViewExClassDriversAndServices.Items)
                {
                    if (lviCurrent.Checked)
                    {
                        dictWithCheckedItems.Add(lviCurrent.Text, lviCurrent);
                    }

                    // DoEvents lets pending window messages run between items so the UI keeps
                    // painting. It also means other event handlers can run in the middle of this
                    // method.
                    Application.DoEvents();
                }

                #endregion

                // Drawing is suspended for the whole rebuild; the matching EndUpdate is in the
                // finally block so the list repaints even if the build fails.
                this.drListViewExClassDriversAndServices.BeginUpdate();

                #region ListView Cleaning

                // Every row's Tag holds a ServiceController set in the loops below. The old Tag
                // objects are therefore handed to DisposeListViewTagObjects before Items.Clear
                // drops the rows that reference them.
                DRStaticMethods.ListViewOperations.DisposeListViewTagObjects(this.drListViewExClassDriversAndServices);
                this.drListViewExClassDriversAndServices.Items.Clear();

                // The WRP sub-item is only added on Vista or later. On older systems the column is
                // removed so the column positions match the sub-items each row actually has. The
                // Contains test makes a second rebuild skip the removal.
                if ((!DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper) &&
                    (this.drListViewExClassDriversAndServices.Columns.Contains(this.columnHeaderServiceBinaryWRPProtection)))
                {
                    this.drListViewExClassDriversAndServices.Columns.Remove(this.columnHeaderServiceBinaryWRPProtection);
                }
                #endregion

                #region List System Services and Properties

                ListViewItem lviServiceItem;
                ListViewItem.ListViewSubItem subitemServiceImagePath;
                ListViewItem.ListViewSubItem subitemFixedPath;
                String servicePricipalName;
                Int32 serviceProcessID;
                FileVersionInfo fvi;
                FileInfo fi;
                // Passed by ref to FixServiceOrDriverBinaryPath for every row of both loops and
                // never reset between rows.
                Exception serviceBinaryPathException = null;

            #region Regular Services

                // The same array variable holds the regular services here and is reused for the
                // device drivers further down.
                ServiceController[] systemServicesArray = null;

                // GetServices returns the non-driver services, and drivers come from GetDevices in
                // the next region, so regular service rows are added before driver rows.
                systemServicesArray = ServiceController.GetServices(DRStaticData.WindowsEnvironment.MachineName);

                if (null != systemServicesArray)
                {
                    WriteMessageLog("Total System Services found: " + systemServicesArray.Length.ToString());
                    // Console progress is one dot per service, ended by "... finished!".
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Progress: ");

                    foreach (ServiceController serviceController in systemServicesArray)
                    {
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");

                        // Sub-items map to columns by position, so values are added in a fixed
                        // order. A new value must go in at the same place in both loops and in the
                        // column set.
                        lviServiceItem = this.drListViewExClassDriversAndServices.Items.Add(serviceController.ServiceName);

                        // Every row gets the same Name, so Name cannot tell rows apart; the
                        // lookups later in this method go by Text instead.
                        lviServiceItem.Name = "ServiceName";
                        lviServiceItem.SubItems.Add(serviceController.DisplayName).Name = "ServiceDisplayName";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceDescriptionByServiceController(serviceController, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceDescription";
                        lviServiceItem.SubItems.Add(serviceController.ServiceType.ToString()).Name = "ServiceType";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceOperationalStartType(serviceController, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceOperationalStartType";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceType(serviceController, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceTypeExtended";
                        lviServiceItem.SubItems.Add(serviceController.Status.ToString()).Name = "ServiceStatus";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceErrorControl(serviceController, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceErrorControl";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServicePricipalNameFromServiceName(DRStaticData.WindowsEnvironment.MachineName, serviceController.ServiceName)).Name = "ServicePrincipalName";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetDependendServices(serviceController)).Name = "ServiceDependendServices";
                        // The raw ImagePath value is shown as read. The next call turns it into
                        // the file path used by the existence test, the WRP check, the signature
                        // check and the file-info columns.
                        subitemServiceImagePath = lviServiceItem.SubItems.Add(DRStaticMethods.DeviceOperations.GetServiceOrDriverImagePath(serviceController, "ImagePath", DRStaticData.WindowsEnvironment.MachineName));
                        subitemServiceImagePath.Name = "ServiceImagePath";

                        serviceOrDriverBinaryPath = DRStaticMethods.FileSystemOperations.FixServiceOrDriverBinaryPath(subitemServiceImagePath.Text, ref serviceBinaryPathException);
                        // This one result decides, for both info blocks below, whether real file
                        // data or the not-available text is written.
                        fileSystemObjectExists = DRStaticMethods.FileSystemOperations.FileSystemObjectExists(serviceOrDriverBinaryPath);

                        // The protection and signature checks read this fixed-path sub-item's
                        // Text, not the raw ImagePath.
                        subitemFixedPath = lviServiceItem.SubItems.Add(serviceOrDriverBinaryPath);
                        subitemFixedPath.Name = "ServiceFixedBinaryPath";

                        if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        {
                            // Added only under the same Vista test that keeps the column in place,
                            // so rows and columns stay aligned on both kinds of system.
                            lviServiceItem.SubItems.Add(DeviceRemover.Globals.DRWin32API.WindowsResourceProtectionAPI.SfcIsFileProtected(IntPtr.Zero, subitemFixedPath.Text).ToString()).Name = "ServiceBinaryWRPProtection";
                        }

                        lviServiceItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileDigitallySigned(subitemFixedPath.Text).ToString()).Name = "ServiceBinaryIsFileSigned";

                        servicePricipalName = String.Empty;
                        serviceProcessID = 0;
                        // The process name and id come back through out parameters, and the id is
                        // stored in its sub-item as text.
                        DRStaticMethods.ServiceOperations.GetServiceProcessNameAndID(serviceController, out servicePricipalName, out serviceProcessID);

                        lviServiceItem.SubItems.Add(servicePricipalName).Name = "ServiceProcessName";
                        lviServiceItem.SubItems.Add(serviceProcessID.ToString()).Name = "ServiceProcessId";

                        // The same image index is used below for the progress image of regular
                        // services; driver rows use a different index.
                        lviServiceItem.ImageIndex = 5;
                        lviServiceItem.Tag = serviceController;
                        // The tooltip is built here, before the FileVersionInfo and FileInfo
                        // sub-items are added, so it reflects only the sub-items added up to this
                        // point.
                        lviServiceItem.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(lviServiceItem, 80);
                        DRStaticMethods.ServiceOperations.SetServiceDriverLVIStatusColor(ref lviServiceItem, serviceController);

                        #region File Version Info

                        // One sub-item is added for each public property of FileVersionInfo, read
                        // by reflection. When the file is missing, or reading its version info
                        // throws, the same property list is passed with the not-available text in
                        // place of values.
                        try
                        {
                            if (fileSystemObjectExists)
                            {
                                // GetVersionInfo is only attempted after the existence test
                                // passed; a throw from it or from the property copy lands in the
                                // catch below.
                                fvi = FileVersionInfo.GetVersionInfo(serviceOrDriverBinaryPath);
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fvi, fvi.GetType().GetProperties(), lviServiceItem, false, String.Empty);
                            }
                            else
                            {
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), lviServiceItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                            }
                        }
                        catch
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), lviServiceItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        }
                        #endregion

                        #region File Info

                        // FileInfo's properties become sub-items in the same way, after the
                        // version columns, so the order of these two blocks fixes the order of
                        // their columns.
                        try
                        {
                            if (fileSystemObjectExists)
                            {
                                fi = new FileInfo(serviceOrDriverBinaryPath);
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fi, fi.GetType().GetProperties(), lviServiceItem, false, String.Empty);
                            }
                            else
                            {
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), lviServiceItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                            }
                        }
                        catch
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), lviServiceItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        }
                        #endregion

                        #region Progress Status

                        // The working form is only touched when it was created; with
                        // buildWithProgressForm false the variable stays null.
                        if (buildWithProgressForm && null != drDRWorkingForm)
                        {
                            drDRWorkingForm.ProgressBarMessage = "Analyzing System Service: " + lviServiceItem.Text;
                            drDRWorkingForm.ProgressImage = this.imageListServiceStatusImages.Images[5];
                        }

                        // Updates to the splash form are wrapped in an empty catch, so a failure
                        // there never aborts the build.
                        if (DRStartupSplashForm != null && DRStartupSplashForm.Visible)
                        {
                            try
                            {
                                DRStartupSplashForm.ExtraProgressMessage = "Analyzing System Service: " + lviServiceItem.Text;
                                DRStartupSplashForm.ExtraProgressImage = this.imageListServiceStatusImages.Images[5];
                            }
                            catch
                            {
                            }
                        }
                        #endregion

                        // Messages are pumped once per row, which lets the working form and the
                        // splash form repaint with the values just set.
                        Application.DoEvents();
                    }
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                }
            #endregion

            #region Devices

                // The driver loop repeats the service loop's steps on driver services. Only the
                // image index, the progress text and the log wording differ, so a change to one
                // loop generally needs the same change in the other.
                systemServicesArray = ServiceController.GetDevices(DRStaticData.WindowsEnvironment.MachineName);

                if (null != systemServicesArray)
                {
                    WriteMessageLog("Total Device Drivers found: " + systemServicesArray.Length.ToString());
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Progress: ");

                    foreach (ServiceController serviceController in systemServicesArray)
                    {
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");

                        lviServiceItem = this.drListViewExClassDriversAndServices.Items.Add(serviceController.ServiceName);
                        lviServiceItem.Name = "ServiceName";
                        lviServiceItem.SubItems.Add(serviceController.DisplayName).Name = "ServiceDisplayName";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceDescriptionByServiceController(serviceController, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceDescription";
                        lviServiceItem.SubItems.Add(serviceController.ServiceType.ToString()).Name = "ServiceType";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceOperationalStartType(serviceController, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceOperationalStartType";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceType(serviceController, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceTypeExtended";
                        lviServiceItem.SubItems.Add(serviceController.Status.ToString()).Name = "ServiceStatus";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceErrorControl(serviceController, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceErrorControl";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetServicePricipalNameFromServiceName(DRStaticData.WindowsEnvironment.MachineName, serviceController.ServiceName)).Name = "ServicePrincipalName";
                        lviServiceItem.SubItems.Add(DRStaticMethods.ServiceOperations.GetDependendServices(serviceController)).Name = "ServiceDependendServices";
                        subitemServiceImagePath = lviServiceItem.SubItems.Add(DRStaticMethods.DeviceOperations.GetServiceOrDriverImagePath(serviceController, "ImagePath", DRStaticData.WindowsEnvironment.MachineName));
                        subitemServiceImagePath.Name = "ServiceImagePath";

                        // A driver's ImagePath goes through the same fixing step as a service's
                        // before the existence test.
                        serviceOrDriverBinaryPath = DRStaticMethods.FileSystemOperations.FixServiceOrDriverBinaryPath(subitemServiceImagePath.Text, ref serviceBinaryPathException);
                        fileSystemObjectExists = DRStaticMethods.FileSystemOperations.FileSystemObjectExists(serviceOrDriverBinaryPath);

                        subitemFixedPath = lviServiceItem.SubItems.Add(serviceOrDriverBinaryPath);
                        subitemFixedPath.Name = "ServiceFixedBinaryPath";

                        if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        {
                            lviServiceItem.SubItems.Add(DeviceRemover.Globals.DRWin32API.WindowsResourceProtectionAPI.SfcIsFileProtected(IntPtr.Zero, subitemFixedPath.Text).ToString()).Name = "ServiceBinaryWRPProtection";
                        }

                        lviServiceItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileDigitallySigned(subitemFixedPath.Text).ToString()).Name = "ServiceBinaryIsFileSigned";

                        servicePricipalName = String.Empty;
                        serviceProcessID = 0;
                        DRStaticMethods.ServiceOperations.GetServiceProcessNameAndID(serviceController, out servicePricipalName, out serviceProcessID);

                        lviServiceItem.SubItems.Add(servicePricipalName).Name = "ServiceProcessName";
                        lviServiceItem.SubItems.Add(serviceProcessID.ToString()).Name = "ServiceProcessId";

                        // Drivers use this image index both for the row and for the progress image
                        // below.
                        lviServiceItem.ImageIndex = 6;
                        lviServiceItem.Tag = serviceController;
                        // As in the service loop, the tooltip covers only the sub-items added so
                        // far.
                        lviServiceItem.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(lviServiceItem, 80);
                        DRStaticMethods.ServiceOperations.SetServiceDriverLVIStatusColor(ref lviServiceItem, serviceController);

                        #region File Version Info

                        try
                        {
                            if (fileSystemObjectExists)
                            {
                                fvi = FileVersionInfo.GetVersionInfo(serviceOrDriverBinaryPath);
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fvi, fvi.GetType().GetProperties(), lviServiceItem, false, String.Empty);
                            }
                            else
                            {
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), lviServiceItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                            }
                        }
                        catch
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), lviServiceItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        }
                        #endregion

                        #region File Info

                        // The FileInfo columns follow the version columns here too, with the
                        // not-available text when the file is missing or reading it throws.
                        try
                        {
                            if (fileSystemObjectExists)
                            {
                                fi = new FileInfo(serviceOrDriverBinaryPath);
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fi, fi.GetType().GetProperties(), lviServiceItem, false, String.Empty);
                            }
                            else
                            {
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), lviServiceItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                            }
                        }
                        catch
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), lviServiceItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        }
                        #endregion

                        #region Progress Status

                        if (buildWithProgressForm && null != drDRWorkingForm)
                        {
                            drDRWorkingForm.ProgressBarMessage = "Analyzing Device Driver: " + lviServiceItem.Text;
                            drDRWorkingForm.ProgressImage = this.imageListServiceStatusImages.Images[6];
                        }

                        if (DRStartupSplashForm != null && DRStartupSplashForm.Visible)
                        {
                            try
                            {
                                // Any failure to update the splash form is swallowed, as in the
                                // service loop.
                                DRStartupSplashForm.ExtraProgressMessage = "Analyzing Device Driver: " + lviServiceItem.Text;
                                DRStartupSplashForm.ExtraProgressImage = this.imageListServiceStatusImages.Images[6];
                            }
                            catch
                            {
                            }
                        }
                        #endregion

                        Application.DoEvents();
                    }
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                }
            #endregion

                #region Restoration Selected/Checked Status

                // The first row is selected before any saved selection is applied; when nothing
                // was selected before, the first row stays selected.
                if (this.drListViewExClassDriversAndServices.Items.Count != 0)
                {
                    this.drListViewExClassDriversAndServices.Items[0].Selected = true;
                }

                // Saved checks are applied again by text, so a checked service that no longer
                // exists after the rebuild is dropped without notice.
                foreach (KeyValuePair<String, ListViewItem> kvpCurrent in dictWithCheckedItems)
                {
                    // The item whose whole name equals the key is looked up, so a name that only
                    // begins with the key is not taken.
                    ListViewItem lviCurrent = DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassDriversAndServices, kvpCurrent.Key);
                    if (null != lviCurrent)
                    {
                        lviCurrent.Checked = true;
                    }
                    Application.DoEvents();
                }

                ListViewItem lviSelectedItem;
                // lviCurrentSelection belonged to the cleared rows, so only its Text is used to
                // find the matching new row, which is then selected and scrolled into view.
                if (null != lviCurrentSelection)
                {
                    // The whole text is searched for, from the first item.
                    lviSelectedItem = DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassDriversAndServices, lviCurrentSelection.Text);
                    if (null != lviSelectedItem)
                    {
                        lviSelectedItem.Selected = true;
                        lviSelectedItem.EnsureVisible();
                    }
                }

                // The in-memory drivers list is searched with its own saved text; this method did
                // not clear that list.
                if (null != lviCurrentSelection2)
                {
                    lviSelectedItem = DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassInMemoryLoadedDrivers, lviCurrentSelection2.Text);
                    if (null != lviSelectedItem)
                    {
                        lviSelectedItem.Selected = true;
                        lviSelectedItem.EnsureVisible();
                    }
                }

                #endregion

                WriteMessageLog("Building Services and Drivers List ... success.");

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception Handling

                // The working form is closed before the error dialog is shown. The variable is set
                // to null so the finally block does not close it a second time.
                if (buildWithProgressForm && null != drDRWorkingForm)
                {
                    drDRWorkingForm.Close(true);
                    drDRWorkingForm.Dispose();
                    drDRWorkingForm = null;
                }

                // The full exception text goes into the dialog message, and the exception object
                // is passed as well; nothing is rethrown.
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, "Building Services and Drivers List ... failed. Reason: " + ex.ToString(), this);
                #endregion
            }
            finally
            {
                #region End ...

                if (buildWithProgressForm && null != drDRWorkingForm)
                {
                    drDRWorkingForm.Close(true);
                    drDRWorkingForm.Dispose();
                    drDRWorkingForm = null;
                }

                // Runs on success and on failure, pairing with the BeginUpdate above so the list
                // is redrawn.
                this.drListViewExClassDriversAndServices.EndUpdate();

                // A forced full collection runs after every build, successful or not, so each
                // rebuild pays the cost of a full GC.
                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);

                #endregion
            }
        }

        /// <summary>
        /// Adds an icon for each module file of the given process to the small image list of the
        /// loaded-modules list view, keyed by the fixed file path. Process ids 4 and 8 are handled
        /// separately: their paths come from the loaded device drivers list instead of the
        /// process's module list. Exceptions are not caught here and reach the caller after the
        /// forced collection in finally. A null processObject fails at the first Id read.
        /// </summary>
        private void BuildProcessModuleImagesList(Process processObject)
        {
            try
            {
                Exception e = null;
                if (processObject.Id == 4 || processObject.Id == 8)
                {
                    // Only the path in each pair's Value is used; the UIntPtr key is not read.
                    foreach (KeyValuePair<UIntPtr, String> kvpCurrent in DeviceRemover.Globals.DRStaticMethods.DeviceOperations.GetAllLoadedDeviceDrivers(true, ref e))
                    {
                        // The fixed path is both the image key and the file the icon is read from,
                        // so two drivers whose paths fix to the same string share one image.
                        String fixedPath = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FixFilePathFromIlegalStrings(kvpCurrent.Value);
                        if (!this.imageListDRProcessModules.Images.ContainsKey(fixedPath))
                        {
                            // SystemIcons.Application is passed as the fallback, and a null result
                            // is checked as well. A driver without a readable icon therefore gets
                            // the generic application icon either way.
                            Icon ico = GraphicsOperations.GetExeApplicationIcon(fixedPath, SystemIcons.Application);
                            if (null == ico)
                            {
                                this.drListViewExClassProcessLoadedModulesList.SmallImageList.Images.Add(fixedPath, SystemIcons.Application);
                            }
                            else
                            {
                                this.drListViewExClassProcessLoadedModulesList.SmallImageList.Images.Add(fixedPath, ico);
                            }
                        }
                        Application.DoEvents();
                    }
                }
                else
                {
                    // Starts empty and is filled by GetAllProcessModules through ref.
                    List<DeviceRemoverProcessModule> moduleListFind = new List<DeviceRemoverProcessModule>();
                    Exception exc = null;

                    // When GetAllProcessModules returns false, no icons are added and the error
                    // left in exc is not raised; the method simply ends.
                    if (DRStaticMethods.ProcessOperations.GetAllProcessModules(processObject.Id, ref moduleListFind, ref exc))
                    {
                        foreach (DeviceRemoverProcessModule drpmCurrent in moduleListFind)
                        {
                            String fixedPath = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FixFilePathFromIlegalStrings(drpmCurrent.FileName);
                            if (!this.imageListDRProcessModules.Images.ContainsKey(fixedPath))
                            {
                                Icon ico = GraphicsOperations.GetExeApplicationIcon(fixedPath, SystemIcons.Application);
                                // For process modules the fallback on a null icon is the Windows
                                // logo icon, unlike the driver branch above, which uses the
                                // application icon.
                                if (null == ico)
                                {
                                    ico = SystemIcons.WinLogo;
                                    this.drListViewExClassProcessLoadedModulesList.SmallImageList.Images.Add(fixedPath, ico);
                                }
                                else
                                {
                                    this.drListViewExClassProcessLoadedModulesList.SmallImageList.Images.Add(fixedPath, ico);
                                }
                            }
                            Application.DoEvents();
                        }
                    }
                }
            }
            finally
            {
                // Runs whether or not the icon loading threw, forcing a full collection after the
                // Icon objects created in the loops.
                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }
    }
}
