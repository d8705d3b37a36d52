/*
 * Fills two list views on the main form: one with the running processes and one with the drivers
 * currently loaded in memory, each with icons, progress feedback and the earlier selection
 * restored where possible. Both builders follow the same pattern: optionally show a working form,
 * suspend list painting, clear the old rows, enumerate the system, and add one row per entry while
 * pumping the message loop. The process build first disposes the old process row objects and
 * removes them from the shared running-process snapshot, then recreates them. The driver build
 * rebuilds its columns on every call, and the row cells must be added in the same order as those
 * columns. Any failure ends in a standard error dialog, and the finally blocks always close the
 * working form, resume painting and force a full garbage collection.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Forms;
using DeviceRemover.Properties;
using System.Reflection;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        public void DisposeRunningListViewProcessObjects(ref Dictionary<int, DRDataStructures.ListViewProcessObject> lvProcessObjects)
        {
            try
            {
                // Holds the lock on the shared dictionary while it is enumerated, so code that
                // locks the same object cannot change it during disposal.
                lock (RunningListViewProcessObjects)
                {
                    // The dictionary is only read here, never changed, so the foreach stays valid;
                    // the caller clears it afterwards.
                    foreach (KeyValuePair<int, DRDataStructures.ListViewProcessObject> proc in RunningListViewProcessObjects)
                    {
                        try
                        {
                            // Drops the process from the global snapshot before its row object is
                            // disposed, so that snapshot does not keep IDs whose rows no longer
                            // exist.
                            DRStaticData.DeviceRemoverProcess.SystemRunningProcessesSnapshot.Remove((uint)proc.Value.ProcessId);
                            proc.Value.Dispose();
                        }
                        catch { }
                        // Pumps window messages between items so the UI keeps painting during a
                        // long disposal.
                        Application.DoEvents();
                    }
                }
            }
            catch { }
        }
        public void BuildSystemRunningProcessesList(bool buildWithProgressForm)
        {
            DRDRWorkingForm drWorking = null;
            string imageKey = string.Empty;
            Exception ex = null;
            // Filled by the snapshot call below; keyed by process ID, with the raw snapshot entry
            // as the value.
            Dictionary<uint, DRWin32API.PROCESSENTRY32> processesTmp = new Dictionary<uint, DRWin32API.PROCESSENTRY32>();
            try
            {
                if (buildWithProgressForm)
                {
                    drWorking = new DRDRWorkingForm(this);
                    drWorking.Show();
                }
                // Set back to true in the finally block, so the flag is restored on both success
                // and failure.
                EnableProcessesThreadRefreshing = false;
                WriteMessageLog("Building System Processes List ...");
                // Suspends painting of all three lists during the rebuild; each BeginUpdate has a
                // matching EndUpdate in the finally block.
                this.drListViewExClassSystemRunningProcesses.BeginUpdate();
                this.drListViewExClassProcessLoadedModulesList.BeginUpdate();
                this.drListViewExClassProcessOpenHandlesList.BeginUpdate();
                // Clears the property grid first so it does not keep showing a process object that
                // is about to be disposed.
                this.drPropertyGridClassSelectedProcessProperties.SelectedObject = null;
                ListViewItem oldSelectedItem = null;
                // Remembers the selection only when exactly one row is selected; it is matched
                // again by process ID after the list is rebuilt.
                if ((this.drListViewExClassSystemRunningProcesses.Items.Count != 0) && (this.drListViewExClassSystemRunningProcesses.SelectedItems.Count == 1))
                {
                    oldSelectedItem = this.drListViewExClassSystemRunningProcesses.SelectedItems[0];
                }
                // Disposal must come before Clear: once the dictionary is emptied, those objects
                // could no longer be reached to remove them from the snapshot.
                this.DisposeRunningListViewProcessObjects(ref this.RunningListViewProcessObjects);
                this.RunningListViewProcessObjects.Clear();
                // The modules and handles lists show details of the selected process, so they are
                // emptied together with the process list.
                this.drListViewExClassSystemRunningProcesses.Items.Clear();
                this.drListViewExClassProcessLoadedModulesList.Items.Clear();
                this.drListViewExClassProcessOpenHandlesList.Items.Clear();
                // The helper reports failure through its return value and the out-style exception;
                // throwing it sends control to the outer catch and its error dialog.
                if (!DRStaticMethods.ProcessOperations.GetAllRunningProcesses(ref processesTmp, DRWin32API.SnapshotFlags.Process, ref ex)) { throw ex; }
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Progress: ");

                foreach (KeyValuePair<uint, DRWin32API.PROCESSENTRY32> proc in processesTmp)
                {
                    try
                    {
                        // These three IDs skip the module path lookup and use the shared generic
                        // application image key.
                        if ((proc.Key == 0) || (proc.Key == 4) || (proc.Key == 8))
                        {
                            imageKey = DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString;
                        }
                        else
                        {
                            // For other processes, the image key is the executable path with
                            // illegal characters fixed, so processes started from the same file
                            // share one cached image.
                            imageKey = DRStaticMethods.FileSystemOperations.FixFilePathFromIlegalStrings(
                         DRStaticMethods.ProcessOperations.GetProcessModuleFileNameFromProcessId((int)proc.Key));
                        }
                        // Loads an icon only the first time a key is seen, so the image list grows
                        // by executable and not by process.
                        if (!this.imageListDRProcessImages.Images.ContainsKey(imageKey))
                        {
                            Icon icon = null;
                            if ((proc.Key == 0) || (proc.Key == 4) || (proc.Key == 8))
                            {
                                icon = SystemIcons.Application;
                            }
                            else
                            {

                                // Passing SystemIcons.Application as the fallback gives the image
                                // list an icon even when the file has none.
                                icon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(imageKey, SystemIcons.Application);
                            }
                            // Copies the icon into a bitmap that the image list keeps, so the icon
                            // itself can be disposed right away.
                            Bitmap appBitmap = icon.ToBitmap();
                            icon.Dispose();

                            this.imageListDRProcessImages.Images.Add(imageKey, appBitmap);
                        }

                        // Makes sure the shared fallback key exists even when no process with one
                        // of the special IDs was seen.
                        if (!this.imageListDRProcessImages.Images.ContainsKey(DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString))
                        {
                            this.imageListDRProcessImages.Images.Add(DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString, SystemIcons.Application);
                        }
                        if (drWorking != null)
                        {
                            drWorking.ProgressBarMessage = "Analyzing Process: " + proc.Value.szExeFile;
                            // If reading the image for the key throws, the progress form shows the
                            // Windows logo instead.
                            try { drWorking.ProgressImage = this.imageListDRProcessImages.Images[imageKey]; }
                            catch { drWorking.ProgressImage = SystemIcons.WinLogo.ToBitmap(); }
                        }
                        // During startup the splash form mirrors the same progress text and image;
                        // errors there are ignored so they cannot stop the build.
                        if ((this.DRStartupSplashForm != null) && (this.DRStartupSplashForm.Visible))
                        {
                            try
                            {
                                this.DRStartupSplashForm.ExtraProgressMessage = "Analyzing Process: " + proc.Value.szExeFile;
                                this.DRStartupSplashForm.ExtraProgressImage = this.imageListDRProcessImages.Images[imageKey];
                            }
                            catch { }
                        }
                    }
                    catch
                    {
                        if (!this.imageListDRProcessImages.Images.ContainsKey(DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString))
                        {
                            this.imageListDRProcessImages.Images.Add(DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString, SystemIcons.Application);
                        }
                    }
                    // Process 0 never gets a row, and other processes get one only if they are
                    // still alive, since they may have exited after the snapshot was taken.
                    if (proc.Key != 0 && DRStaticMethods.ProcessOperations.IsProcessAlive((int)proc.Key))
                    {
                        // The new object is not stored here; it receives the form, the shared
                        // dictionary by reference and the target list view.
                        new DRDataStructures.ListViewProcessObject(this, ref this.RunningListViewProcessObjects, this.drListViewExClassSystemRunningProcesses, (int)proc.Key, false);
                    }
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");
                    // Pumping messages for each process keeps the working form and splash form
                    // updating while the loop runs.
                    Application.DoEvents();
                }
                DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                if (oldSelectedItem != null)
                {
                    ListViewItem foundLVItem = null;
                    // The old item belonged to the cleared list, so it is matched by the text of
                    // its ProcessId cell, not by reference. Example: a previously selected row
                    // with ProcessId 1234 is found again if a live process 1234 was added.
                    foreach (ListViewItem lvItem in this.drListViewExClassSystemRunningProcesses.Items)
                    {
                        if (lvItem.SubItems["ProcessId"].Text == oldSelectedItem.SubItems["ProcessId"].Text)
                        {
                            foundLVItem = lvItem;
                            break;
                        }
                        Application.DoEvents();
                    }
                    if (foundLVItem != null)
                    {
                        // If the process has exited since the last build, nothing is selected here
                        // and the next block handles the empty selection.
                        foundLVItem.Selected = true;
                        foundLVItem.EnsureVisible();
                    }
                }

                // Runs only when there was no earlier selection and rows exist, so the first
                // process becomes the default selection.
                if ((this.drListViewExClassSystemRunningProcesses.Items.Count != 0) 
                    && (this.drListViewExClassSystemRunningProcesses.SelectedItems.Count == 0)
                    && (oldSelectedItem == null))
                {
                    // The handler is detached while selecting item 0 and then called directly
                    // once, so the detail views are loaded exactly once; reattaching afterwards
                    // restores normal behavior.
                    this.drListViewExClassSystemRunningProcesses.SelectedIndexChanged -=
                        new EventHandler(drListViewExClassSystemRunningProcesses_SelectedIndexChanged);
                    this.drListViewExClassSystemRunningProcesses.Items[0].Selected = true;
                    this.drListViewExClassSystemRunningProcesses_SelectedIndexChanged(null, null);
                    this.drListViewExClassSystemRunningProcesses.SelectedIndexChanged += 
                        new EventHandler(drListViewExClassSystemRunningProcesses_SelectedIndexChanged);
                }
                this.WriteMessageLog("Building System Processes List ... success.");
                this.WriteMessageLog("Total System Processes found: " + this.drListViewExClassSystemRunningProcesses.Items.Count.ToString());
            }
            catch (Exception e)
            {
                // The full exception text is part of the message, and the method returns normally
                // after the dialog.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(e, "Building System Processes List ... failed. Reason: " + e.ToString(), this);
            }
            finally
            {
                // Runs on both success and failure, so the working form never stays open.
                if (buildWithProgressForm && (drWorking != null))
                {
                    drWorking.Close(true);
                    drWorking = null;
                }
                this.drListViewExClassProcessLoadedModulesList.EndUpdate();
                this.drListViewExClassProcessOpenHandlesList.EndUpdate();
                this.drListViewExClassSystemRunningProcesses.EndUpdate();
                EnableProcessesThreadRefreshing = true;
                // A forced full collection after the rebuild releases the disposed row objects and
                // replaced images.
                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }

        public void BuildInMemoryLoadedDriversList(bool buildWithProgressForm)
        {
            DRDRWorkingForm drWorking = null;
            try
            {
                if (buildWithProgressForm)
                {
                    drWorking = new DRDRWorkingForm(this);
                    drWorking.Show(this);
                }
                // Unlike the process list, any non-empty selection is remembered here, and the
                // first selected row is kept.
                ListViewItem oldSelectedItem = null;
                if ((this.drListViewExClassInMemoryLoadedDrivers.Items.Count != 0) && (this.drListViewExClassInMemoryLoadedDrivers.SelectedItems.Count != 0))
                {
                    oldSelectedItem = this.drListViewExClassInMemoryLoadedDrivers.SelectedItems[0];
                }

                this.drListViewExClassInMemoryLoadedDrivers.BeginUpdate();
                this.drListViewExClassInMemoryLoadedDrivers.Items.Clear();
                // The columns are rebuilt on each call, so the column set always matches the
                // current Windows version check below.
                this.drListViewExClassInMemoryLoadedDrivers.Columns.Clear();
                foreach (ColumnHeader col in this.drListViewExClassInMemoryLoadedDrivers.Columns)
                {
                    col.Dispose();
                    Application.DoEvents();
                }

                // Column order: file name, full path, WRP status on Vista or later, load address,
                // FileInfo properties, FileVersionInfo properties, protected flag, signed flag.
                // The cells of each row are added in this same order.
                ColumnHeader listViewColumnDriverFile = new ColumnHeader() { Text = "Driver File", Name = "DriverFile", Width = 100 };
                ColumnHeader listViewColumnDriverFilePath = new ColumnHeader() { Name = "DriverFilePath", Text = "Driver file Path", Width = 100 };
                ColumnHeader listViewColumnLoadAddress = new ColumnHeader() { Name = "DriverloadAddress", Text = "Driver Load Address", Width = 100 };

                this.drListViewExClassInMemoryLoadedDrivers.Columns.Add(listViewColumnDriverFile);
                this.drListViewExClassInMemoryLoadedDrivers.Columns.Add(listViewColumnDriverFilePath);

                // The same version test guards the matching cell further down; if the two tests
                // differed, every cell after it would move into the wrong column.
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    ColumnHeader listViewColumnDriverFileWRPStatus =
                         new ColumnHeader()
                         {
                             Name = "DriverFileWRPStatus",
                             Text = "Driver is WRP protected",
                             Width = 100
                         };
                    this.drListViewExClassInMemoryLoadedDrivers.Columns.Add(listViewColumnDriverFileWRPStatus);
                }
                this.drListViewExClassInMemoryLoadedDrivers.Columns.Add(listViewColumnLoadAddress);
                // Columns are generated from these property arrays, and the rows later fill cells
                // from GetProperties of the same two types, which keeps headers and values lined
                // up.
                PropertyInfo[] fiInfo = typeof(FileInfo).GetProperties();
                PropertyInfo[] fvInfo = typeof(FileVersionInfo).GetProperties();
                DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(fiInfo, this.drListViewExClassInMemoryLoadedDrivers);
                DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(fvInfo, this.drListViewExClassInMemoryLoadedDrivers);

                ColumnHeader listViewColumnIsFileProteced = new ColumnHeader() { Text = "Is file Protected", Name = "IsFileProteced" };
                ColumnHeader listViewColumnIsFileX509Signed = new ColumnHeader() { Text = "Is file Signed (X509)", Name = "IsFileX509Signed" };

                this.drListViewExClassInMemoryLoadedDrivers.Columns.Add(listViewColumnIsFileProteced);
                this.drListViewExClassInMemoryLoadedDrivers.Columns.Add(listViewColumnIsFileX509Signed);

                WriteMessageLog("Building Memory Loaded Drivers List ...");
                {
                    Exception ex = null;
                    // Returns a map from each driver's load address to its file path; a failure
                    // arrives through ex and is rethrown to the outer handler.
                    Dictionary<UIntPtr, string> drivers = DRStaticMethods.DeviceOperations.GetAllLoadedDeviceDrivers(true, ref ex);
                    if (ex != null) { throw ex; }
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Progress: ");
                    // A null map skips all rows, and the list ends up with columns only.
                    if (drivers != null)
                    {
                        WriteMessageLog("Total Memory Loaded Device Drivers found: " + drivers.Count.ToString());
                        foreach (KeyValuePair<UIntPtr, string> driver in drivers)
                        {
                            // Icons are cached by file extension, so all drivers with the same
                            // extension share the icon of the first such file loaded.
                            string driverExtension = Path.GetExtension(driver.Value);
                            if (!imageListDRInMemoryLoadedDrivers.Images.ContainsKey(driverExtension))
                            {
                                // With SystemIcons.Application as the fallback, a driver without
                                // an icon still adds an image for its extension.
                                Icon icon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(driver.Value, SystemIcons.Application);
                                if ((icon != null) && (!imageListDRInMemoryLoadedDrivers.Images.ContainsKey(driverExtension)))
                                {
                                    imageListDRInMemoryLoadedDrivers.Images.Add(
                                        driverExtension,
                                        icon.ToBitmap());
                                }
                            }
                            string fileName = Path.GetFileName(driver.Value);
                            bool driverFileExists = DRStaticMethods.FileSystemOperations.FileSystemObjectExists(driver.Value);
                            DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");
                            // Adds the row with the file name as its text and the extension as its
                            // image key.
                            ListViewItem lvItem = this.drListViewExClassInMemoryLoadedDrivers.Items.Add(fileName, driverExtension);
                            // The Tag keeps the full path for code that works with the selected
                            // row.
                            lvItem.Tag = driver.Value;
                            if (!driverFileExists)
                            {
                                // A grey row marks a loaded driver whose path was not found on
                                // disk.
                                lvItem.ForeColor = Color.Gray;
                            }
                            lvItem.SubItems.Add(driver.Value);
                            if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                            {
                                lvItem.SubItems.Add(DRWin32API.WindowsResourceProtectionAPI.SfcIsFileProtected(IntPtr.Zero, driver.Value).ToString());
                            }
                            // The load address is shown as uppercase hex. Example: an address of
                            // 4096 becomes "0x1000".
                            lvItem.SubItems.Add("0x" + driver.Key.ToUInt64().ToString("X"));
                            try
                            {
                                if (driverFileExists)
                                {
                                    FileInfo info = new FileInfo(driver.Value);
                                    DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(info, info.GetType().GetProperties(), lvItem, false, string.Empty);
                                }
                                else
                                {
                                    // For a missing file, one not-available placeholder is written
                                    // per FileInfo property, so the later columns stay aligned.
                                    DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), lvItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                }
                            }
                            catch 
                            {
                                // If reading the file properties throws, the same placeholder
                                // cells are used instead of real values.
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(
                                 null,
                                 typeof(FileInfo).GetProperties(),
                                 lvItem,
                                 true,
                                 DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                            }
                            try
                            {
                                if (driverFileExists) 
                                {
                                    // Version data is read only for files that exist; otherwise,
                                    // or on an error, each version column gets the placeholder.
                                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(driver.Value);
                                    DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(info, info.GetType().GetProperties(), lvItem, false, string.Empty);
                                }
                                else
                                {
                                    DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), lvItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                }
                            }
                            catch
                            {
                                DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(
                                  null,
                                  typeof(FileVersionInfo).GetProperties(),
                                  lvItem,
                                  true,
                                  DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                            }
                            // Progress text and image are updated after the row's property cells
                            // have been filled.
                            if (buildWithProgressForm && (drWorking != null))
                            {
                                drWorking.ProgressBarMessage = "Analyzing Device Driver: " + fileName;
                                try { drWorking.ProgressImage = this.imageListDRInMemoryLoadedDrivers.Images[driverExtension]; }
                                catch { drWorking.ProgressImage = SystemIcons.WinLogo.ToBitmap(); }
                            }
                            if ((this.DRStartupSplashForm != null) && (this.DRStartupSplashForm.Visible))
                            {
                                try
                                {
                                    this.DRStartupSplashForm.ExtraProgressMessage = "Analyzing Device Driver: " + fileName;
                                    this.DRStartupSplashForm.ExtraProgressImage = this.imageListDRInMemoryLoadedDrivers.Images[driverExtension];
                                }
                                catch { }
                            }
                            // The protection flag is always computed, while the signature check
                            // runs only when the file exists; otherwise the last column gets the
                            // not-available text.
                            lvItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(driver.Value).ToString());
                            if (driverFileExists)
                            {
                                lvItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileDigitallySigned(driver.Value).ToString());
                            }
                            else
                            {
                                lvItem.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                            }
                            // The tooltip is built from the finished row, so it has to come after
                            // all cells have been added.
                            lvItem.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(lvItem, 100);
                            Application.DoEvents();
                        }
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                    }
                    // Selects the first row by default; if the earlier selection is found again by
                    // its file name text, that row is also selected and scrolled into view.
                    if (this.drListViewExClassInMemoryLoadedDrivers.Items.Count != 0)
                    {
                        this.drListViewExClassInMemoryLoadedDrivers.Items[0].Selected = true;
                    }

                    if (oldSelectedItem != null)
                    {
                        ListViewItem foundLVItem = DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassInMemoryLoadedDrivers, oldSelectedItem.Text);
                        if (foundLVItem != null)
                        {
                            foundLVItem.Selected = true;
                            foundLVItem.EnsureVisible();
                        }
                    }

                    this.WriteMessageLog("Building Memory Loaded Drivers List ... success.");
                }
            }
            catch (Exception e)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(e, "Building Memory Loaded Drivers List ... failed. Reason: " + e.ToString(), this);
            }
            finally
            {
                // Ends the update in every case, including when an exception is thrown before the
                // list is filled.
                this.drListViewExClassInMemoryLoadedDrivers.EndUpdate();
                if (buildWithProgressForm && (drWorking != null))
                {
                    drWorking.Close(true);
                    drWorking = null;
                }
                // A forced full collection follows each rebuild, as in the process list, to free
                // the replaced rows and the bitmaps created for them.
                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);

            }
        }
    }
}
