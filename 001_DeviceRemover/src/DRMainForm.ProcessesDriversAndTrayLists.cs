/*
 * Builds three views for the main form: the running-process list, the in-memory loaded-driver
 * list, and the tray menu of devices with their commands. The two list builders follow the same
 * pattern. They optionally show their own progress form and also update one the caller passes in.
 * They suspend list drawing, remember the selected row, rebuild the images and rows, then restore
 * a selection. The tray menu is built from the device tree and from copies of the form's device
 * menus. Those copies point back, by item Name, to the original commands, which the click handler
 * replays. Every failure is logged and shown in a modal DRExceptionForm, and each finally block
 * restores the flags and list updates it changed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.Remoting;
using System.Windows.Forms.VisualStyles;
using System.Management;
using System.ServiceProcess;
using System.Xml.Serialization;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

using DeviceRemover.Globals;
using DeviceRemover.Classes;
using DeviceRemover.Forms;

namespace DeviceRemover
{
    partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Rebuilds the running-process list in two passes over one process snapshot. The first
        /// pass loads an icon per process into imageListDRProcessImages, keyed by the PID as a
        /// string. The second pass creates a row for each process that is still alive, and those
        /// rows use the same PID keys for their images. drdrwfSPL is a caller-owned progress form
        /// that may be null. It is updated alongside the optional own form but is never closed
        /// here.
        /// </summary>
        internal void BuildSystemProcessesList(bool BuildWithProgressForm, DRDRWorkingForm drdrwfSPL)
        {
            // Only this locally created progress form is closed in finally; it stays null when
            // BuildWithProgressForm is false.
            DRDRWorkingForm drdrwf = null;
            try
            { 

                if (BuildWithProgressForm)
                {
                    drdrwf = new DRDRWorkingForm(this);
                    drdrwf.Show();
                }

                // Switched off for the whole rebuild and switched back on in finally, so it is
                // restored even when the build throws.
                EnableProcessesThreadRefreshing = false;

                WriteMessageLog("Building System Processes List ...");

                // All three process-related lists are put into BeginUpdate here and released
                // together in finally, so each BeginUpdate has exactly one matching EndUpdate.
                drListViewExClassSystemRunningProcesses.BeginUpdate();
                drListViewExClassProcessLoadedModulesList.BeginUpdate();
                drListViewExClassProcessOpenHandlesList.BeginUpdate();
                drPropertyGridClassSelectedProcessProperties.SelectedObject = null;

                ListViewItem LastSelectedItem = null;

                // The old row is remembered only when exactly one row is selected; with none or
                // several selected, no selection is restored later.
                if (drListViewExClassSystemRunningProcesses.Items.Count != 0 && drListViewExClassSystemRunningProcesses.SelectedItems.Count == 1)
                {
                    LastSelectedItem = drListViewExClassSystemRunningProcesses.SelectedItems[0];
                }

                // Rows are cleared here and new ListViewItem objects are created below, so the old
                // selection can only be matched again by its ProcessId text, not by reference.
                RunningListViewProcessObjects.Clear();
                drListViewExClassSystemRunningProcesses.Items.Clear();
                drListViewExClassProcessLoadedModulesList.Items.Clear();
                drListViewExClassProcessOpenHandlesList.Items.Clear();
                imageListDRProcessImages.Dispose();
                imageListDRProcessImages.Images.Clear();

                // The list view is pointed at the image list again before new PID-keyed images are
                // added.
                drListViewExClassSystemRunningProcesses.SmallImageList = imageListDRProcessImages;

                Dictionary<uint, DRWin32API.PROCESSENTRY32> allrunningprocesses = new Dictionary<uint, DRWin32API.PROCESSENTRY32>();
                Exception ex = null;
                // On failure the helper's out exception is rethrown, so the outer catch logs it
                // and shows the exception dialog.
                if (!DRStaticMethods.ProcessOperations.GetAllRunningProcesses(out allrunningprocesses, out ex))
                {
                    throw ex;
                }

                // First pass: it only collects icons and updates progress text, and adds no rows
                // yet.
                foreach (KeyValuePair<uint, DRWin32API.PROCESSENTRY32> ap in allrunningprocesses)
                {
                    try
                    {
                        // GetProcessById throws if the process has exited since the snapshot.
                        // Reading MainModule can throw for processes whose module is not readable.
                        // Both cases fall through to the catch below, which stores the generic
                        // application icon under the PID key.
                        using (Process p = Process.GetProcessById((int)ap.Key))
                        {
                            if (p != null)
                            {
                                // One image is kept per PID key, so a key that is already present
                                // is not added again.
                                if (!imageListDRProcessImages.Images.ContainsKey(ap.Key.ToString()))
                                {
                                    Icon ai = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(DRStaticMethods.FileSystemOperations.FixFilePathFromIlegalStrings(p.MainModule.FileName));
                                    Bitmap bi = ai.ToBitmap();
                                    ai.Dispose();

                                    // Avoid ImageList Exceptions!
                                    imageListDRProcessImages.Images.Add(ap.Key.ToString(), bi);
                                }
                            }
                            else
                            {
                                imageListDRProcessImages.Images.Add(ap.Key.ToString(), SystemIcons.Application);
                            }

                            // Both progress forms get the same message and image. If the image
                            // lookup throws, the Windows logo is shown instead.
                            if (drdrwf != null)
                            {
                                drdrwf.ProgressBarMessage = "Analyzing Process: " + ap.Value.szExeFile;

                                try
                                {
                                    drdrwf.ProgressImage = imageListDRProcessImages.Images[ap.Key.ToString()];
                                }
                                catch (Exception)
                                {
                                    drdrwf.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                                }
                            }
                            
                            if (drdrwfSPL != null)
                            {
                                drdrwfSPL.ProgressBarMessage = "Analyzing Process: " + ap.Value.szExeFile;

                                try
                                {
                                    drdrwfSPL.ProgressImage = imageListDRProcessImages.Images[ap.Key.ToString()];
                                }
                                catch (Exception)
                                {
                                    drdrwfSPL.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                                }
                            }                            
                        }
                    }
                    catch (Exception)
                    {
                        // A process that cannot be opened or read still gets an image under its
                        // PID key, so the row built in the second pass has an icon to reference.
                        imageListDRProcessImages.Images.Add(ap.Key.ToString(), SystemIcons.Application);
                    }

                    // Pumps the message loop between processes so the window and progress forms
                    // keep repainting during the long build.
                    Application.DoEvents();
                }

                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Progress: ");

                // Second pass over the same snapshot. It builds the rows and prints one dot per
                // process to the console as a progress trail.
                foreach (KeyValuePair<uint, DRWin32API.PROCESSENTRY32> ap in allrunningprocesses)
                {
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");

                    // PID 0 is always skipped. Each other PID is checked again because the process
                    // may have ended after the first pass, so only processes that are still
                    // running get a row.
                    if (ap.Key != 0 && DRStaticMethods.ProcessOperations.IsProcessAlive((int)ap.Key))
                    {
                        if (drdrwf != null)
                        {
                            drdrwf.ProgressBarMessage = "Building Process View: " + ap.Value.szExeFile;
                            
                            try
                            {
                                drdrwf.ProgressImage = imageListDRProcessImages.Images[ap.Key.ToString()];                                
                            }
                            catch (Exception)
                            {
                                drdrwf.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                            }
                        }
                        
                        if (drdrwfSPL != null)
                        {
                            drdrwfSPL.ProgressBarMessage = "Building Process View: " + ap.Value.szExeFile;
                            
                            try
                            {
                                drdrwfSPL.ProgressImage = imageListDRProcessImages.Images[ap.Key.ToString()];
                            }
                            catch (Exception)
                            {
                                drdrwfSPL.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                            }
                        }
                        
                        // The row is created through ListViewProcessObject. It is handed this
                        // form, the shared RunningListViewProcessObjects collection by reference,
                        // the process list view and the PID, with false as its last argument.
                        DRDataStructures.ListViewProcessObject LVAPO = new DRDataStructures.ListViewProcessObject(this, ref RunningListViewProcessObjects, drListViewExClassSystemRunningProcesses, (int)ap.Key, false);                        
                    }

                    Application.DoEvents();
                }

                DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");

                if (LastSelectedItem != null)
                {
                    ListViewItem lvi = null;
                    foreach (ListViewItem lvix in drListViewExClassSystemRunningProcesses.Items)
                    {
                        // Rows are matched on the text of the ProcessId sub-item. For example, if
                        // PID 4120 was selected and still runs, its new row is selected and
                        // scrolled into view. If that process has ended, no row is selected.
                        if (lvix.SubItems["ProcessId"].Text == LastSelectedItem.SubItems["ProcessId"].Text)
                        {
                            lvi = lvix;
                            break;
                        }

                        Application.DoEvents();
                    }

                    if (lvi != null)
                    {
                        lvi.Selected = true;
                        lvi.EnsureVisible();                        
                    }                    
                }

                // A default selection is made only when there was no earlier selection at all. A
                // remembered process that has since ended leaves the list unselected.
                if (drListViewExClassSystemRunningProcesses.Items.Count != 0 && drListViewExClassSystemRunningProcesses.SelectedItems.Count == 0 && LastSelectedItem == null)
                {
                    // The handler is detached while row 0 is selected and then called directly
                    // once. This way its work runs exactly once for the default selection, and not
                    // also through the SelectedIndexChanged event.
                    drListViewExClassSystemRunningProcesses.SelectedIndexChanged -= new EventHandler(drListViewExClassSystemRunningProcesses_SelectedIndexChanged);

                    drListViewExClassSystemRunningProcesses.Items[0].Selected = true;
                    drListViewExClassSystemRunningProcesses_SelectedIndexChanged(null, null);
                
                    drListViewExClassSystemRunningProcesses.SelectedIndexChanged += new EventHandler(drListViewExClassSystemRunningProcesses_SelectedIndexChanged);
                }

                WriteMessageLog("Building System Processes List ... success.");
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                WriteMessageLog("Building System Processes List ... failed. Reason: " + ex.ToString());

                DRExceptionForm def = new DRExceptionForm(this, ex, new StackTrace(true));
                def.ShowDialog();
            }
            finally
            {
                // Only the form created by this method is closed; drdrwfSPL stays open for its
                // caller.
                if (BuildWithProgressForm && drdrwf != null)
                {
                    drdrwf.Close(true);
                }

                drListViewExClassProcessLoadedModulesList.EndUpdate();
                drListViewExClassProcessOpenHandlesList.EndUpdate();
                drListViewExClassSystemRunningProcesses.EndUpdate();
                EnableProcessesThreadRefreshing = true;
            }
        }

        /// <summary>
        /// Rebuilds the loaded-driver list. The columns are recreated first and the sub-items are
        /// then added in exactly the same order, so each value lands under its header. The order is
        /// file name, full path, WRP status on Vista and later, load address, every FileInfo
        /// property, every FileVersionInfo property, Windows file protection, and X.509 signature.
        /// Icons are cached per file extension, so all drivers with the same extension share the
        /// first icon that loaded. drdrwfBIMDL is an optional caller-owned progress form.
        /// </summary>
        internal void BuildInMemoryLoadedDriversList(bool BuildWithProgressForm, DRDRWorkingForm drdrwfBIMDL)
        {
            DRDRWorkingForm drdrwf = null;

            try
            {
                if (BuildWithProgressForm)
                {
                    drdrwf = new DRDRWorkingForm(this);
                    drdrwf.Show();
                }

                ListViewItem LastSelectedInMemoryLoadedDriversItem = null;

                // When several rows are selected, only the first is remembered. It is matched
                // again later by its text, which is the driver file name.
                if (drListViewExClassInMemoryLoadedDrivers.Items.Count != 0 && drListViewExClassInMemoryLoadedDrivers.SelectedItems.Count != 0)
                {
                    LastSelectedInMemoryLoadedDriversItem = drListViewExClassInMemoryLoadedDrivers.SelectedItems[0];
                }

                drListViewExClassInMemoryLoadedDrivers.BeginUpdate();
                drListViewExClassInMemoryLoadedDrivers.Items.Clear();
                // The columns are cleared and rebuilt on every call, because the WRP column exists
                // only on some Windows versions and the property columns come from reflection.
                drListViewExClassInMemoryLoadedDrivers.Columns.Clear();

                ColumnHeader DriverFileDefaultColumn = new ColumnHeader();
                DriverFileDefaultColumn.Text = "Driver File";
                DriverFileDefaultColumn.Name = "DriverFile";
                DriverFileDefaultColumn.Width = 100;

                ColumnHeader DriverFullPathDefaultColumn = new ColumnHeader();
                DriverFullPathDefaultColumn.Name = "DriverFilePath";
                DriverFullPathDefaultColumn.Text = "Driver File Path";
                DriverFullPathDefaultColumn.Width = 100;

                ColumnHeader DriverFileLoadAddressColumn = new ColumnHeader();
                DriverFileLoadAddressColumn.Name = "DriverloadAddress";
                DriverFileLoadAddressColumn.Text = "Driver Load Address";
                DriverFileLoadAddressColumn.Width = 100;

                drListViewExClassInMemoryLoadedDrivers.Columns.Add(DriverFileDefaultColumn);
                drListViewExClassInMemoryLoadedDrivers.Columns.Add(DriverFullPathDefaultColumn);

                // The WRP column is added only on Vista or later. The same version check guards
                // the matching sub-item in the row loop, so the column and value counts stay
                // aligned on every version.
                if (DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper())
                {
                    ColumnHeader DriverFileDriverIsProtectedByWRP = new ColumnHeader();
                    DriverFileDriverIsProtectedByWRP.Name = "DriverFileWRPStatus";
                    DriverFileDriverIsProtectedByWRP.Text = "Driver is WRP protected";
                    DriverFileDriverIsProtectedByWRP.Width = 100;

                    drListViewExClassInMemoryLoadedDrivers.Columns.Add(DriverFileDriverIsProtectedByWRP);
                }

                // The load address column comes after the optional WRP column, matching the order
                // in which the row loop adds the address sub-item.
                drListViewExClassInMemoryLoadedDrivers.Columns.Add(DriverFileLoadAddressColumn);

                // The property arrays used for the column headers are the same ones reflected
                // again per row, so each property value lines up with its column.
                PropertyInfo[] fileInfoProperties = typeof(FileInfo).GetProperties();
                PropertyInfo[] fileVersionInfoProperties = typeof(FileVersionInfo).GetProperties();

                DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(fileInfoProperties, drListViewExClassInMemoryLoadedDrivers);
                DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(fileVersionInfoProperties, drListViewExClassInMemoryLoadedDrivers);
                
                // These two columns are added last because their sub-items are the last ones added
                // to each row.
                ColumnHeader DriverFileIsFileProtectedWindowsColumn = new ColumnHeader();
                DriverFileIsFileProtectedWindowsColumn.Text = "Is File Protected";
                DriverFileIsFileProtectedWindowsColumn.Name = "IsFileProteced";

                ColumnHeader DriverFileIsFileDigitallySignedColumn = new ColumnHeader();
                DriverFileIsFileDigitallySignedColumn.Text = "Is File Signed (X509)";
                DriverFileIsFileDigitallySignedColumn.Name = "IsFileX509Signed";

                drListViewExClassInMemoryLoadedDrivers.Columns.Add(DriverFileIsFileProtectedWindowsColumn);
                drListViewExClassInMemoryLoadedDrivers.Columns.Add(DriverFileIsFileDigitallySignedColumn);
                            

                WriteMessageLog("Building Memory Loaded Drivers List ...");

                Exception ex = null; 
                // Dictionary<DriverAddresKey, DriverFullPath>
                Dictionary<string, string> alldrivers = DRStaticMethods.DeviceOperations.GetAllLoadedDeviceDrivers(true, out ex);
                
                // An exception reported by the driver query is rethrown, so the list stays empty
                // and the outer catch shows it. A null dictionary without an exception just skips
                // the row-building block.
                if (ex != null)
                {
                    throw ex;
                }

                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Progress: ");

                if (alldrivers != null)
                {
                    // Images are cleared only when a driver dictionary was returned. The cache is
                    // then rebuilt from the current driver paths.
                    imageListDRInMemoryLoadedDrivers.Images.Clear();

                    foreach (KeyValuePair<string, string> aid in alldrivers)
                    {
                        // The image key is the file extension. For example, every ".sys" driver
                        // reuses the icon taken from the first ".sys" file whose icon loaded.
                        string adid = Path.GetExtension(aid.Value);

                        if (!imageListDRInMemoryLoadedDrivers.Images.ContainsKey(adid))
                        {
                            Icon I = DRStaticMethods.GraphicsOperations.GetIconFromBinaryFileImage(aid.Value, true);

                            // When no icon can be read for an extension, no key is added. Rows of
                            // that type then show no image, and the progress form falls back to
                            // the Windows logo.
                            if (I != null)
                            {
                                imageListDRInMemoryLoadedDrivers.Images.Add(adid, I.ToBitmap());
                            }
                        }

                        Application.DoEvents();
                    }

                    WriteMessageLog("Total Memory Loaded Device Drivers found: " + alldrivers.Count.ToString());

                    // Second pass: it creates one row per driver. The dictionary key is the load
                    // address and the value is the full file path.
                    foreach (KeyValuePair<string, string> aid in alldrivers)
                    {
                        string filetype = Path.GetExtension(aid.Value);
                        string filename = Path.GetFileName(aid.Value);

                        // The file's existence decides two things: missing files are drawn in
                        // gray, and their signature column shows "N/A" instead of a signature
                        // check.
                        bool fileFound = File.Exists(aid.Value);

                        DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");

                        // The item text is the file name and the image key is the extension. The
                        // full path is kept in Tag for code that needs the file itself.
                        ListViewItem driveritem = drListViewExClassInMemoryLoadedDrivers.Items.Add(filename, filetype);
                        driveritem.Tag = aid.Value;

                        if (!File.Exists(aid.Value))
                        {
                            driveritem.ForeColor = Color.Gray;
                        }

                        driveritem.SubItems.Add(aid.Value);

                        // This sub-item exists only on Vista or later, mirroring the conditional
                        // WRP column.
                        if (DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper())
                        {
                            driveritem.SubItems.Add(DRWin32API.WindowsResourceProtectionAPI.SfcIsFileProtected(IntPtr.Zero, aid.Value).ToString());
                        }

                        // The address key is parsed as a decimal number and shown in hexadecimal.
                        // For example, a key of "4294967296" is displayed as "0x100000000".
                        driveritem.SubItems.Add("0x" + Convert.ToUInt64(aid.Key).ToString("X"));

                        // If FileInfo cannot be created or read, the catch fills the same FileInfo
                        // property slots with "N/A". That keeps the number of sub-items, and so
                        // the column alignment, the same for every row.
                        try
                        {
                            FileInfo fi = new FileInfo(aid.Value);
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fi, fi.GetType().GetProperties(), driveritem, false, string.Empty);
                        }
                        catch (Exception)
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), driveritem, true, "N/A");
                        }
                        
                        // The FileVersionInfo slots are filled with "N/A" on failure for the same
                        // reason, so the later columns stay in place.
                        try
                        {
                            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(aid.Value);
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fvi, fvi.GetType().GetProperties(), driveritem, false, string.Empty);
                        }
                        catch (Exception)
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), driveritem, true, "N/A");
                        }

                        // Progress image lookups use the extension key. Any exception from the
                        // lookup shows the Windows logo instead.
                        if (BuildWithProgressForm && drdrwf != null)
                        {
                            drdrwf.ProgressBarMessage = "Analyzing Device Driver: " + filename;

                            try
                            {                                
                                drdrwf.ProgressImage = imageListDRInMemoryLoadedDrivers.Images[filetype];
                            }
                            catch (Exception)
                            {
                                drdrwf.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                            }
                        }

                        // The caller's progress form gets the same message and image but is not
                        // closed here.
                        if (drdrwfBIMDL != null)
                        {
                            drdrwfBIMDL.ProgressBarMessage = "Analyzing Device Driver: " + filename;

                            try
                            {
                                drdrwfBIMDL.ProgressImage = imageListDRInMemoryLoadedDrivers.Images[filetype];
                            }
                            catch (Exception)
                            {
                                drdrwfBIMDL.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                            }
                        }

                        // Added after both property blocks, in the slot of the "Is File Protected"
                        // column.
                        driveritem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(aid.Value).ToString());

                        // The signature is checked only for files that exist. The certificate
                        // returned through fileCert is not used further in this method.
                        if (fileFound)
                        {
                            X509Certificate fileCert = null;
                            driveritem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileDigitallySigned(aid.Value, out fileCert).ToString());
                        }
                        else
                        {
                            driveritem.SubItems.Add("N/A");
                        }

                        // The tooltip is built from the finished row's values, so it has to come
                        // after all sub-items are added.
                        driveritem.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(driveritem, 100);

                        Application.DoEvents();
                    }

                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                }

                // The first row is selected before the previous selection is restored. When the
                // previous item is found, the first row's selection is cleared so only that item
                // stays selected.
                if (drListViewExClassInMemoryLoadedDrivers.Items.Count != 0)
                {
                    drListViewExClassInMemoryLoadedDrivers.Items[0].Selected = true;
                }

                if (LastSelectedInMemoryLoadedDriversItem != null)
                {
                    // The earlier driver is looked up by its file name, searching from row 0
                    // without sub-items. When several rows share a name, the first one found wins.
                    ListViewItem lvi = drListViewExClassInMemoryLoadedDrivers.FindItemWithText(LastSelectedInMemoryLoadedDriversItem.Text, false, 0);

                    if (lvi != null)
                    {
                        // Row 0 was selected as the fallback. It is deselected only once the
                        // remembered row is found, so exactly one row ends up selected.
                        drListViewExClassInMemoryLoadedDrivers.Items[0].Selected = false;
                        lvi.Selected = true;
                        lvi.EnsureVisible();
                    }
                }

                WriteMessageLog("Building Memory Loaded Drivers List ... success.");
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                WriteMessageLog("Building Memory Loaded Drivers List ... failed. Reason: " + ex.ToString());

                DRExceptionForm def = new DRExceptionForm(this, ex, new StackTrace(true));
                def.ShowDialog();
            }
            finally
            {
                // EndUpdate runs even on failure, matching the BeginUpdate above. When the method
                // fails before that BeginUpdate, this is a call with no matching BeginUpdate.
                drListViewExClassInMemoryLoadedDrivers.EndUpdate();

                if (BuildWithProgressForm && drdrwf != null)
                {
                    drdrwf.Close(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tray "devices" submenu from the device tree. For each child of the tree's
        /// root node it makes one menu item per device class or status, and under it one item per
        /// device instance. Each instance item holds a bold header, a separator, copies of the
        /// device operations menu, and four copied context-menu entries. Every copy carries the
        /// instance's DeviceInstanceObject in Tag and routes its click to
        /// tsmiTrayDeviceMenuItem_Click.
        /// </summary>
        internal void BuildDevicesTrayMenuItems()
        {
            #region Find Device And Do Operations

            // A re-entry guard: Application.DoEvents inside the loops can let another rebuild
            // start. The second call returns immediately while the first is still running.
            if (TrayIconsBuildInProgress)
            {
                return;
            }

            try
            {
                // While the device list is still being built, the tray root is only disabled and
                // left as it was. Reading the tree at that point could meet a half-built tree.
                if (DevicesListBuildingInProgress)
                {
                    tray_DevicesRootMenuItemdrToolStripMenuItemClass.Enabled = !DevicesListBuildingInProgress;

                    return;
                }
                else
                {
                    tray_DevicesRootMenuItemdrToolStripMenuItemClass.Enabled = true;
                }

                // The old submenu is discarded completely, so each call starts from an empty menu
                // and no item appears twice.
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownItems.Clear();

                // Set only after the early returns, and cleared in finally even on error, so a
                // failed build cannot block later builds.
                TrayIconsBuildInProgress = true;

                // The code expects Nodes[0] to be the single root and every node below it to hold
                // a DeviceInstanceObject in Tag. Any other Tag makes the cast throw, and the whole
                // build ends in the exception dialog.
                foreach (TreeNode devicenode in this.drTreeViewDRAvailableDevicesTree.Nodes[0].Nodes)
                {
                    #region Device Status Node > Device Class Node

                    DRDataStructures.DeviceInstanceObject devicestatusnodedio = (DRDataStructures.DeviceInstanceObject)devicenode.Tag;

                    // The class-level item shows the class name and icon of the
                    // DeviceInstanceObject stored on the tree node.
                    DRToolStripMenuItemClass devicestatusnode = new DRToolStripMenuItemClass();
                    devicestatusnode.Tag = devicenode.Tag;
                    devicestatusnode.Text = devicestatusnodedio.DeviceClassName;
                    devicestatusnode.Image = devicestatusnodedio.DeviceClassIcon;

                    foreach (TreeNode deviceinstancenode in devicenode.Nodes)
                    {
                        #region Device Class Node > Device Instance Node

                        DRDataStructures.DeviceInstanceObject deviceinstancenodedio = (DRDataStructures.DeviceInstanceObject)deviceinstancenode.Tag;

                        // The instance item holds the device object in Tag. Its dropdown receives
                        // the header, the separator and the copied commands below.
                        DRToolStripMenuItemClass firstchildNode = new DRToolStripMenuItemClass();
                        firstchildNode.Tag = deviceinstancenode.Tag;
                        firstchildNode.Image = deviceinstancenodedio.DeviceClassIcon;
                        firstchildNode.Text = deviceinstancenodedio.DeviceNameAndFriendlyName;

                        // This bold header repeats the device name inside its own submenu. It has
                        // no Tag and no click handler, so clicking it does nothing.
                        DRToolStripMenuItemClass secondchildNode = new DRToolStripMenuItemClass();
                        secondchildNode.Text = deviceinstancenodedio.DeviceNameAndFriendlyName;
                        secondchildNode.Font = new Font(secondchildNode.Font, FontStyle.Bold);
                        secondchildNode.Image = deviceinstancenodedio.DeviceClassIcon;

                        DRToolStripSeparatorClass seperatorSecondChildNode = new DRToolStripSeparatorClass();

                        firstchildNode.DropDownItems.Add(secondchildNode);
                        firstchildNode.DropDownItems.Add(seperatorSecondChildNode);

                        #endregion

                        // Each command of the device operations menu is copied per device instead
                        // of shared, because a ToolStripItem can belong to only one menu at a time
                        // and each copy needs its own device in Tag.
                        foreach (object o in deviceOperationsAndCommandsdrToolStripMenuItemClass.DropDownItems)
                        {
                            #region Operations and Commands Node 

                            Type t = o.GetType();

                            if (t == typeof(DRToolStripMenuItemClass))
                            {
                                DRToolStripMenuItemClass sourcedritem = (DRToolStripMenuItemClass)o;
                                DRToolStripMenuItemClass destdritem = new DRToolStripMenuItemClass();
                                destdritem.Text = sourcedritem.Text;
                                destdritem.Name = sourcedritem.Name;
                                destdritem.Image = sourcedritem.Image;
                                destdritem.Enabled = sourcedritem.Enabled;
                                // Visibility comes from MenuItemAvailableForUser instead of the
                                // source item's Visible state. The Enabled value copied just above
                                // is replaced with true two lines below, so tray commands stay
                                // clickable whatever state the original menu is in.
                                destdritem.Visible = sourcedritem.MenuItemAvailableForUser;
                                // The copy keeps the source Name. The click handler uses that Name
                                // to find and run the original command.
                                destdritem.Tag = deviceinstancenodedio;

                                destdritem.Enabled = true;
                                destdritem.Click += new EventHandler(tsmiTrayDeviceMenuItem_Click);

                                // The "remove all checked" command is never copied into the
                                // per-device tray menu.
                                if (sourcedritem != removeAllCheckedToolStripMenuItemContext)
                                {
                                    firstchildNode.DropDownItems.Add(destdritem);
                                }
                            }

                            if (t == typeof(DRToolStripSeparatorClass))
                            {
                                DRToolStripSeparatorClass sourcedrsep = (DRToolStripSeparatorClass)o;
                                // Separators are cloned so the per-device menu keeps the same
                                // grouping as the operations menu.
                                DRToolStripSeparatorClass cloneddrsep = sourcedrsep.Clone(true);
                                cloneddrsep.Enabled = true;
                                firstchildNode.DropDownItems.Add(cloneddrsep);
                            }

                            #endregion

                            Application.DoEvents();
                        }

                        // Only the four context-menu entries compared below are copied from the
                        // device context menu. Every other entry is left out of the tray menu.
                        foreach (object o in contextMenuStripDRDevicesMenu.Items)
                        {
                            #region ContextMenuStrip > Device Context Menu Node

                            Type t = o.GetType();

                            if (t == typeof(DRToolStripMenuItemClass))
                            {
                                DRToolStripMenuItemClass contextitem = (DRToolStripMenuItemClass)o;

                                if (contextitem == deviceDetailsToolStripMenuItem ||
                                    contextitem == deviceRegistryDataDetailsdrToolStripMenuItemClass ||
                                    o == devicePropertiesToolStripMenuItem ||
                                    o == deviceAdvancedPropertiesdrToolStripMenuItemClass
                                    )
                                {
                                    DRToolStripMenuItemClass traycontextitem = (DRToolStripMenuItemClass)o;
                                    DRToolStripMenuItemClass destdritem = new DRToolStripMenuItemClass();
                                    destdritem.Text = traycontextitem.Text;
                                    destdritem.Name = traycontextitem.Name;
                                    destdritem.Image = traycontextitem.Image;
                                    destdritem.Enabled = traycontextitem.Enabled;
                                    destdritem.Visible = traycontextitem.MenuItemAvailableForUser;
                                    destdritem.Tag = deviceinstancenodedio;

                                    destdritem.Enabled = true;
                                    destdritem.Click += new EventHandler(tsmiTrayDeviceMenuItem_Click);

                                    if (traycontextitem != removeAllCheckedToolStripMenuItemContext)
                                    {
                                        firstchildNode.DropDownItems.Add(destdritem);
                                    }
                                }
                            }

                            #endregion

                            Application.DoEvents();
                        }

                        #region Add Device Instance Node Items to Device Class Node

                        // The instance item is attached only after all its children are added.
                        devicestatusnode.DropDownItems.Add(firstchildNode);

                        #endregion

                        Application.DoEvents();
                    }

                    #endregion

                    #region Add Device Status Node Items to Device Status Root Node

                    tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownItems.Add(devicestatusnode);

                    #endregion

                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

                WriteMessageLog("Error: " + ex.Message);
                DRExceptionForm def = new DRExceptionForm(this, ex, new StackTrace(true));
                def.ShowDialog();
            }
            finally
            {
                // Cleared on every exit path, including the early return taken while the device
                // list is still being built.
                TrayIconsBuildInProgress = false;
            }

            #endregion
        }

        #region Tray Icon And Tray Menu Controls

        /// <summary>
        /// Handles clicks on tray copies. It takes the device from the item's Tag and selects that
        /// device in whichever view is showing. It then finds the original command with the same
        /// Name and invokes it. The operations menu is searched before the context menu, so when
        /// both hold that Name, the operations menu command wins.
        /// </summary>
        private void tsmiTrayDeviceMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only items whose exact type is DRToolStripMenuItemClass are handled; any other
                // sender is ignored.
                if (sender.GetType() == typeof(DRToolStripMenuItemClass))
                {
                    TreeNode deviceNode = null;
                    ListViewItem deviceLVItem = null;

                    string objectProperties = string.Empty;

                    DRToolStripMenuItemClass dtsmit = (DRToolStripMenuItemClass)sender;

                    DRDataStructures.DeviceInstanceObject dio = (DRDataStructures.DeviceInstanceObject)dtsmit.Tag;

                    // Without a device object, the warning names the parent menu item, which is
                    // the device instance entry in the tray.
                    if (dio == null)
                    {
                        MessageBox.Show("The Device Object:\n\n" + dtsmit.OwnerItem.Text + "\n\ncould not be found.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The device's properties are turned into text once, and that text is reused
                    // in every "could not be found" warning below.
                    objectProperties = DRStaticMethods.RuntimeOperations.GetObjectProperties(dio, false, null);

                    // The device is selected in the view that is showing before the matching
                    // original command is invoked, so the command runs with this device selected.
                    if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesTree)
                    {
                        deviceNode = DRStaticMethods.TreeViewOperations.FindTreeNodeByInstanceId(drTreeViewDRAvailableDevicesTree.Nodes[0], dio.DeviceInstanceID);

                        if (deviceNode == null)
                        {
                            MessageBox.Show("The Device Object:\n\n" + objectProperties + "\n\ncould not be found.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        this.drTreeViewDRAvailableDevicesTree.SelectedNode = deviceNode;

                    }
                    else if (this.tabControlDRDevicesListAndTree.SelectedTab == this.tabPageDevicesList)
                    {
                        deviceLVItem = DRStaticMethods.ListViewOperations.FindListViewItemByDeviceInstanceId(this.drListViewDRAvailableDevicesList, dio.DeviceInstanceID);

                        if (deviceLVItem == null)
                        {
                            MessageBox.Show("The Device Object:\n\n" + objectProperties + "\n\ncould not be found.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        deviceLVItem.Selected = true;
                        deviceLVItem.EnsureVisible();
                    }
                    else
                    {
                        // When neither device tab is showing, the tree tab is brought forward and
                        // the device is selected there.
                        this.tabControlDRDevicesListAndTree.SelectedTab = this.tabPageDevicesTree;

                        deviceNode = DRStaticMethods.TreeViewOperations.FindTreeNodeByInstanceId(drTreeViewDRAvailableDevicesTree.Nodes[0], dio.DeviceInstanceID);

                        if (deviceNode == null)
                        {
                            MessageBox.Show("The Device Object:\n\n" + objectProperties + "\n\ncould not be found.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        this.drTreeViewDRAvailableDevicesTree.SelectedNode = deviceNode;
                    }

                    // The first command whose Name matches is run and the handler returns at once,
                    // so at most one command runs per click.
                    foreach (object o in deviceOperationsAndCommandsdrToolStripMenuItemClass.DropDownItems)
                    {
                        if (o.GetType() == typeof(DRToolStripMenuItemClass))
                        {
                            DRToolStripMenuItemClass opsitem = (DRToolStripMenuItemClass)o;

                            if (opsitem.Name == dtsmit.Name)
                            {
                                opsitem.PerformOnClick(null);
                                return;
                            }
                        }
                    }

                    // The context menu is searched only when no operations command matched the
                    // Name.
                    foreach (object o in contextMenuStripDRDevicesMenu.Items)
                    {
                        Type t = o.GetType();

                        if (t == typeof(DRToolStripMenuItemClass))
                        {
                            DRToolStripMenuItemClass contextitem = (DRToolStripMenuItemClass)o;

                            if (contextitem.Name == dtsmit.Name)
                            {
                                contextitem.PerformOnClick(null);
                                return;
                            }
                        }

                        Application.DoEvents();
                    }

                    // Reached only when the device was found and selected but no command with this
                    // Name exists in either menu.
                    MessageBox.Show("The Device Object:\n\n" + objectProperties + "\n\ncould not be found.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");

                WriteMessageLog("Error: " + ex.Message);
                DRExceptionForm def = new DRExceptionForm(this, ex, new StackTrace(true));
                def.ShowDialog();
            }
        }

        #endregion
    }
 }
