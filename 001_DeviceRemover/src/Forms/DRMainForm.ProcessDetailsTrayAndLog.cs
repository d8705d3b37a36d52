/*
 * Fills the process detail panes for a selected process, builds the tray icon's devices menu,
 * sends tray menu clicks back to the matching main-window menu items, and writes messages to the
 * message box, the log file and the console. BuildProcessLoadedModulesServicesHandlesThreadsList
 * first empties every list and hides the optional tabs, then adds each tab back only when data for
 * it is found. BuildDevicesTrayMenuItems walks the device tree and copies the device operation
 * menus under each device instance, storing the instance's DeviceInstanceObject in each copy's Tag
 * and wiring Click to tsmiTrayDeviceMenuItem_Click. That handler selects the device in the active
 * view and then performs the main or context menu item that has the same Name. The four
 * WriteMessageLog variants differ only in whether they add a timestamp prefix and a trailing line
 * break, and they share WriteMessageLogInternal for the text box.
 */
#region Namespace Declarations

using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.ServiceProcess;
using System.Security.Principal;
using System.Web.SessionState;
using Microsoft.Win32.SafeHandles;

#endregion

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : Classes.DRBaseForm
    {
        #region Methods & Functions

        /// <summary>
        /// Rebuilds the modules, threads, open handles and services lists for
        /// processSelectedProcess. When clearListsOnly is true or the process is null, the lists
        /// are only emptied and the services, handles and threads tabs stay hidden. Ids 4 and 8
        /// take the branch the code calls the kernel image list, which lists loaded device drivers
        /// and skips threads, handles and services. Every other Id gets threads, handles, user-mode
        /// modules and hosted services.
        /// </summary>
        public void BuildProcessLoadedModulesServicesHandlesThreadsList(Process processSelectedProcess, bool clearListsOnly)
        {
            try
            {
                Exception ex = null;

                // Filled through ref by GetProcessHandlesByProcessId. It stays empty for the
                // cleared-only path and for Ids 4 and 8.
                Dictionary<Globals.DRWin32API.SYSTEM_HANDLE, Globals.DRDataStructures.SystemHandleInformation> systemHandleInformationDictionary =
                                                                                                                                            new Dictionary<Globals.DRWin32API.SYSTEM_HANDLE, Globals.DRDataStructures.SystemHandleInformation>();
                // Redraw of these three lists is suspended until the matching EndUpdate calls in
                // finally, which run on success, on an exception and on the cleared-only path.
                drListViewExClassProcessOpenHandlesList.BeginUpdate();
                drListViewExClassProcessServicesList.BeginUpdate();
                drListViewExClassProcessRunningThreadsList.BeginUpdate();

                // All four lists are emptied before anything is added, so rows from the previously
                // selected process never mix with the new ones.
                drListViewExClassProcessLoadedModulesList.Items.Clear();
                drListViewExClassProcessOpenHandlesList.Items.Clear();
                drListViewExClassProcessServicesList.Items.Clear();
                drListViewExClassProcessRunningThreadsList.Items.Clear();

                // The panel stays disabled while the lists are filled. The loops call
                // Application.DoEvents, so without this the user could click into the panel
                // halfway through a build. It is enabled again both after success and in the
                // catch.
                drSplitContainerClassProcessesHandlesAndProperties.Enabled = false;

                // The optional tabs are removed here and added back further down only when their
                // data turns up. A process with no services, handles or threads therefore shows no
                // empty tab for them.
                if (drTabControlClassProcessProperties.TabPages.Contains(drTabPageProcessServices))
                { drTabControlClassProcessProperties.TabPages.Remove(drTabPageProcessServices); }

                if (drTabControlClassLoadedModulesAndHandles.TabPages.Contains(tabPageProcessOpenHandles))
                { drTabControlClassLoadedModulesAndHandles.TabPages.Remove(tabPageProcessOpenHandles); }

                if (drTabControlClassLoadedModulesAndHandles.TabPages.Contains(tabPageProcessThreads))
                { drTabControlClassLoadedModulesAndHandles.TabPages.Remove(tabPageProcessThreads); }

                if (!clearListsOnly)
                {
                    if (processSelectedProcess != null)
                    {
                        //Build Images List Information:
                        BuildProcessModuleImagesList(processSelectedProcess);

                        // Thread and handle collection is skipped for Ids 4 and 8. The same two
                        // Ids choose the driver listing below.
                        if ((processSelectedProcess.Id != 4) && (processSelectedProcess.Id != 8))
                        {
                            //Thread Information:
                            List<Globals.DRDataStructures.DRProcessThread> threadList = new List<Globals.DRDataStructures.DRProcessThread>();
                            Exception exThread = null;

                            // Thread rows are added only when the managed lookup returns true.
                            // exThread receives the failure but is not read again, so a failed
                            // lookup just leaves the threads tab hidden.
                            if (Globals.DRStaticMethods.ProcessOperations.GetAllProcessThreadsManaged(processSelectedProcess.Id, ref threadList, ref exThread))
                            {
                                // The threads tab comes back only when at least one thread was
                                // returned. A successful call with an empty list keeps it hidden.
                                if ((threadList.Count > 0) && (!drTabControlClassLoadedModulesAndHandles.TabPages.Contains(tabPageProcessThreads)))
                                { drTabControlClassLoadedModulesAndHandles.TabPages.Add(tabPageProcessThreads); }

                                foreach (Globals.DRDataStructures.DRProcessThread pt in threadList)
                                {
                                    // The first column is the thread's start time. Tag keeps the
                                    // whole DRProcessThread object so later code can reach every
                                    // field without parsing the text.
                                    ListViewItem lvi = drListViewExClassProcessRunningThreadsList.Items.Add(pt.StartTime.ToString());

                                    lvi.Tag = pt;

                                    // The owning module is found from the thread's start address.
                                    // Only the file name part is shown. A null or empty result is
                                    // passed through unchanged and becomes an empty column.
                                    string threadModuleName = Globals.DRStaticMethods.ProcessOperations.GetModuleFileNameByThreadAddressRange(processSelectedProcess.Id,
                                                                                                                                              pt.Id,
                                                                                                                                              pt.StartAddress);

                                    if (!String.IsNullOrEmpty(threadModuleName))
                                    { threadModuleName = Path.GetFileName(threadModuleName); }

                                    // Each sub-item gets a Name so the columns can be looked up by
                                    // name instead of by position.
                                    lvi.SubItems.Add(threadModuleName).Name = "ThreadModule";
                                    // Addresses are written as upper-case hex with a "0x" prefix.
                                    // For example, a start address of 4096 becomes "0x1000".
                                    lvi.SubItems.Add("0x" + pt.StartAddress.ToString("X")).Name = "StartAddress";
                                    lvi.SubItems.Add(pt.Id.ToString()).Name = "Id";
                                    lvi.SubItems.Add(pt.ThreadState.ToString()).Name = "ThreadState";
                                    lvi.SubItems.Add(pt.WaitReason.ToString()).Name = "WaitReason";
                                    lvi.SubItems.Add(pt.BasePriority.ToString()).Name = "BasePriority";
                                    lvi.SubItems.Add(pt.CurrentPriority.ToString()).Name = "CurrentPriority";
                                    lvi.SubItems.Add(pt.PriorityBoostEnabled.ToString()).Name = "PriorityBoostEnabled";
                                    lvi.SubItems.Add(pt.PriorityLevel.ToString()).Name = "PriorityLevel";
                                    lvi.SubItems.Add(pt.PrivilegedProcessorTime.ToString()).Name = "PrivilegedProcessorTime";
                                    lvi.SubItems.Add(pt.TotalProcessorTime.ToString()).Name = "TotalProcessorTime";
                                    lvi.SubItems.Add(pt.UserProcessorTime.ToString()).Name = "UserProcessorTime";

                                    // The tooltip is built from the item's own column values, so
                                    // it has to be set after every sub-item has been added.
                                    lvi.ToolTipText = Globals.DRStaticMethods.ListViewOperations.GetListViewItemProperties(lvi, 200);

                                    // Pumps pending window messages after each row so the form
                                    // keeps repainting while a long thread list is built.
                                    Application.DoEvents();
                                }
                            }

                            //Open Handles Information:
                            bool handlesFound;

                            // Fills systemHandleInformationDictionary keyed by SYSTEM_HANDLE. Any
                            // failure is stored in the shared ex variable, which is not read
                            // afterwards.
                            handlesFound = Globals.DRStaticMethods.ProcessOperations.GetProcessHandlesByProcessId(processSelectedProcess.Id,
                                                                                                                  ref systemHandleInformationDictionary,
                                                                                                                  ref ex);

                            // Rows are added only inside this block. They need a successful
                            // lookup, the tab being absent, and at least one handle; if any of
                            // these fails, the handles list stays empty.
                            if ((handlesFound) && (!drTabControlClassLoadedModulesAndHandles.TabPages.Contains(tabPageProcessOpenHandles)) && (systemHandleInformationDictionary.Count > 0))
                            {
                                drTabControlClassLoadedModulesAndHandles.TabPages.Add(tabPageProcessOpenHandles);

                                foreach (KeyValuePair<Globals.DRWin32API.SYSTEM_HANDLE, Globals.DRDataStructures.SystemHandleInformation> kvp in systemHandleInformationDictionary)
                                {
                                    // The first column is the handle type and the second the
                                    // handle name. Both come from the SystemHandleInformation
                                    // value.
                                    ListViewItem lvi = drListViewExClassProcessOpenHandlesList.Items.Add(kvp.Value.HandleType);

                                    // Unlike the thread rows, Tag holds the owning Process rather
                                    // than the handle entry.
                                    lvi.Tag = processSelectedProcess;

                                    lvi.SubItems.Add(kvp.Value.HandleName);
                                    lvi.SubItems.Add("0x" + kvp.Key.Handle.ToString("X"));
                                    // GrantedAccess is converted to UInt32 before hex formatting,
                                    // so the access mask shows as a plain unsigned number.
                                    lvi.SubItems.Add("0x" + Convert.ToUInt32(kvp.Key.GrantedAccess).ToString("X"));
                                    lvi.SubItems.Add("0x" + kvp.Key.Object.ToString("X"));
                                    lvi.ToolTipText = Globals.DRStaticMethods.ListViewOperations.GetListViewItemProperties(lvi, 200);

                                    Application.DoEvents();
                                }
                            }
                        }

                        // Same Id test as above, now choosing between the driver listing and the
                        // regular module and service listing.
                        if ((processSelectedProcess.Id == 4) || (processSelectedProcess.Id == 8))
                        {
                            //Kernel Image List:
                            Dictionary<UIntPtr, string> loadedDeviceDriverDictionary =
                                                                Globals.DRStaticMethods.DeviceOperations.GetAllLoadedDeviceDrivers(true, ref ex);

                            foreach (KeyValuePair<UIntPtr, string> kernelModule in loadedDeviceDriverDictionary)
                            {
                                // Each driver row has its own try with an empty catch. A driver
                                // whose path or file data cannot be read is skipped without a row,
                                // and the rest of the list still fills.
                                try
                                {
                                    // The path is run through FixFilePathFromIlegalStrings before
                                    // the existence check, the FileInfo call and the version
                                    // lookup, so every one of them sees the same cleaned path.
                                    string fileNameFixed = Globals.DRStaticMethods.FileSystemOperations.FixFilePathFromIlegalStrings(kernelModule.Value);
                                    string fileNameAndExtensionOnly = Path.GetFileName(fileNameFixed);
                                    bool fileExists = Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(fileNameFixed);

                                    // The cleaned full path is passed as the image key. A row
                                    // shows an icon only if the list's image list has an entry
                                    // under that exact key.
                                    ListViewItem lvi = drListViewExClassProcessLoadedModulesList.Items.Add(fileNameAndExtensionOnly, fileNameFixed);

                                    lvi.SubItems.Add(fileNameFixed);

                                    // The address is formatted through up to three fallbacks:
                                    // ToUInt64 as hex, then Convert.ToUInt32 as hex, then the raw
                                    // ToString output. Each is tried only when the previous one
                                    // throws.
                                    try { lvi.SubItems.Add("0x" + kernelModule.Key.ToUInt64().ToString("X")); }
                                    catch
                                    { try { lvi.SubItems.Add("0x" + Convert.ToUInt32(kernelModule.Key).ToString("X")); } catch { lvi.SubItems.Add("0x" + kernelModule.Key.ToString()); } }

                                    // A fixed placeholder keeps the column count the same as the
                                    // user-mode module rows.
                                    lvi.SubItems.Add("0x0"); //Entry Point (not available for kernel image process)

                                    // The size column shows the file length in hex, for example
                                    // 65536 bytes as "0x10000". It shows the N/A string when the
                                    // file is missing or reading its length throws.
                                    try
                                    {
                                        if (fileExists) { lvi.SubItems.Add("0x" + (new FileInfo(fileNameFixed)).Length.ToString("X")); }
                                        else { lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING); }
                                    }
                                    catch { lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING); }

                                    // For an existing file, the columns are product version,
                                    // company, protected by Windows, and digitally signed, in the
                                    // same order as the regular module rows.
                                    if (fileExists)
                                    {
                                        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fileNameFixed);

                                        try { lvi.SubItems.Add(versionInfo.ProductVersion); }
                                        catch { lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING); }

                                        try { lvi.SubItems.Add(versionInfo.CompanyName); }
                                        catch { lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING); }

                                        lvi.SubItems.Add(Globals.DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(fileNameFixed).ToString());
                                        lvi.SubItems.Add(Globals.DRStaticMethods.SecurityOperations.IsFileDigitallySigned(fileNameFixed).ToString());
                                    }
                                    else
                                    {
                                        lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                        lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                        lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                    }

                                    lvi.ToolTipText = Globals.DRStaticMethods.ListViewOperations.GetListViewItemProperties(lvi, 200);
                                }
                                catch { }

                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            //Regular Process with Services and such:

                            //Standard Process Modules:
                            List<Globals.DRDataStructures.DeviceRemoverProcessModule> processModuleList =
                                                                                            new List<Globals.DRDataStructures.DeviceRemoverProcessModule>();
                            Exception processEx = null;

                            // Module rows are added only when GetAllProcessModules returns true.
                            // processEx receives any failure but is not used.
                            if (Globals.DRStaticMethods.ProcessOperations.GetAllProcessModules(processSelectedProcess.Id, ref processModuleList, ref processEx))
                            {
                                foreach (Globals.DRDataStructures.DeviceRemoverProcessModule drpm in processModuleList)
                                {
                                    string fileNameFixed = Globals.DRStaticMethods.FileSystemOperations.FixFilePathFromIlegalStrings(drpm.FileName);
                                    // Module name is the row text. The cleaned path is the image
                                    // key, as in the driver branch.
                                    ListViewItem lvi = drListViewExClassProcessLoadedModulesList.Items.Add(drpm.ModuleName, fileNameFixed);

                                    lvi.SubItems.Add(fileNameFixed);
                                    lvi.SubItems.Add("0x" + drpm.BaseAddress.ToString("X"));
                                    lvi.SubItems.Add("0x" + drpm.EntryPointAddress.ToString("X"));
                                    lvi.SubItems.Add("0x" + drpm.ModuleMemorySize.ToString("X"));

                                    // FileVersionInfo can be null. Both version columns then show
                                    // the N/A string so the protection and signature columns keep
                                    // their positions.
                                    if (drpm.FileVersionInfo != null)
                                    {
                                        lvi.SubItems.Add(drpm.FileVersionInfo.ProductVersion);
                                        lvi.SubItems.Add(drpm.FileVersionInfo.CompanyName);
                                    }
                                    else
                                    {
                                        lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                        lvi.SubItems.Add(Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                                    }

                                    // The protection and signature checks are given drpm.FileName
                                    // as returned, not the cleaned path shown in the row.
                                    lvi.SubItems.Add(Globals.DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(drpm.FileName).ToString());
                                    lvi.SubItems.Add(Globals.DRStaticMethods.SecurityOperations.IsFileDigitallySigned(drpm.FileName).ToString());

                                    lvi.ToolTipText = Globals.DRStaticMethods.ListViewOperations.GetListViewItemProperties(lvi, 200);

                                    Application.DoEvents();
                                }
                            }

                            //Services Information
                            Dictionary<string, string> serviceDictionary = Globals.DRStaticMethods.ServiceOperations.GetServiceNamesHostedByProcess(processSelectedProcess.Id, ref ex);

                            if (serviceDictionary != null)
                            {
                                // The services tab is shown only when at least one service was
                                // returned. An empty dictionary still runs the loop, which then
                                // adds nothing.
                                if ((serviceDictionary.Count != 0) && (!drTabControlClassProcessProperties.TabPages.Contains(drTabPageProcessServices)))
                                { drTabControlClassProcessProperties.TabPages.Add(drTabPageProcessServices); }

                                foreach (KeyValuePair<string, string> serviceNameDisplayNamePair in serviceDictionary)
                                {
                                    drListViewExClassProcessServicesList.Items.Add(serviceNameDisplayNamePair.Key).SubItems.Add(serviceNameDisplayNamePair.Value);

                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }

                // Re-enables the panel after a normal build or after the cleared-only path.
                drSplitContainerClassProcessesHandlesAndProperties.Enabled = true;
            }
            catch (Exception ex)
            {
                // On any exception the panel is re-enabled and all four lists are emptied, so no
                // half-built data is left showing. The error goes to debug output instead of a
                // dialog.
                drSplitContainerClassProcessesHandlesAndProperties.Enabled = true;

                drListViewExClassProcessLoadedModulesList.Items.Clear();
                drListViewExClassProcessOpenHandlesList.Items.Clear();
                drListViewExClassProcessServicesList.Items.Clear();
                drListViewExClassProcessRunningThreadsList.Items.Clear();

                Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError(ex.ToString());
            }
            finally
            {
                // Balances the BeginUpdate calls made at the start. It runs on every path out of
                // the try.
                drListViewExClassProcessOpenHandlesList.EndUpdate();
                drListViewExClassProcessServicesList.EndUpdate();
                drListViewExClassProcessRunningThreadsList.EndUpdate();

                // A forced full collection runs after every rebuild, including the cleared-only
                // one.
                Globals.DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(Globals.DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }

        /// <summary>
        /// Rebuilds the tray Devices submenu from the device tree. Each child of the root node
        /// becomes a class item, and each of that child's children becomes an instance item. An
        /// instance submenu holds a bold header, a separator, copies of the device operations menu
        /// entries, and copies of four context menu entries.
        /// </summary>
        public void BuildDevicesTrayMenuItems()
        {
            // Guard against a second build while one is running. The DoEvents calls in the loops
            // can dispatch events that would otherwise start a nested rebuild.
            if (TrayIconsBuildInProgress) //do not rebuild is the menu is already building
            { return; }

            try
            {
                // While the device list is still being built, the tray root is disabled and the
                // existing items are left as they are. The early return still runs finally, which
                // clears the flag and collects garbage.
                if (DevicesListBuildingInProgress)
                {
                    tray_DevicesRootMenuItemdrToolStripMenuItemClass.Enabled = (!DevicesListBuildingInProgress);

                    return;
                }

                tray_DevicesRootMenuItemdrToolStripMenuItemClass.Enabled = true;
                // Old items are removed before the flag is set. From here until finally, any
                // re-entrant call returns at the guard.
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownItems.Clear();
                TrayIconsBuildInProgress = true;

                // The tree must have a root node, and each child's Tag must be a
                // DeviceInstanceObject. Otherwise the index or the property reads throw, and the
                // catch shows the error dialog with the menu only partly rebuilt.
                foreach (TreeNode tn in drTreeViewDRAvailableDevicesTree.Nodes[0].Nodes)
                {
                    Globals.DRDataStructures.DeviceInstanceObject tnDeviceInstanceObject = tn.Tag as Globals.DRDataStructures.DeviceInstanceObject;

                    Classes.DRToolStripMenuItemClass tsmiDevice = new Classes.DRToolStripMenuItemClass();

                    tsmiDevice.Tag = tn.Tag;
                    tsmiDevice.Text = tnDeviceInstanceObject.DeviceClassFriendlyName;
                    tsmiDevice.Image = tnDeviceInstanceObject.DeviceClassIcon;

                    foreach (TreeNode devClassTreeNode in tn.Nodes)
                    {
                        Globals.DRDataStructures.DeviceInstanceObject tnClassDeviceInstanceObject = devClassTreeNode.Tag as Globals.DRDataStructures.DeviceInstanceObject;

                        //Device Instance Level
                        Classes.DRToolStripMenuItemClass tsmiDeviceInstance = new Classes.DRToolStripMenuItemClass();

                        tsmiDeviceInstance.Tag = devClassTreeNode.Tag;
                        tsmiDeviceInstance.Image = tnClassDeviceInstanceObject.DeviceClassIcon;
                        tsmiDeviceInstance.Text = tnClassDeviceInstanceObject.DeviceNameAndFriendlyName;

                        //Device Instance Details Header:
                        Classes.DRToolStripMenuItemClass tsmiDeviceInstanceOperationsTitle = new Classes.DRToolStripMenuItemClass();

                        tsmiDeviceInstanceOperationsTitle.Text = tnClassDeviceInstanceObject.DeviceNameAndFriendlyName;
                        tsmiDeviceInstanceOperationsTitle.Font = Globals.DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        tsmiDeviceInstanceOperationsTitle.Image = tnClassDeviceInstanceObject.DeviceClassIcon;
                        // The header takes the Name of the selected-device menu item. When
                        // clicked, the handler looks for a main or context menu item with that
                        // Name and performs it.
                        tsmiDeviceInstanceOperationsTitle.Name = selectedDeviceNamedrToolStripMenuItemClass.Name;
                        tsmiDeviceInstanceOperationsTitle.Tag = tnClassDeviceInstanceObject;
                        // The header carries the instance object in Tag, so its click goes through
                        // the same handler as the operation copies.
                        tsmiDeviceInstanceOperationsTitle.Click += new EventHandler(tsmiTrayDeviceMenuItem_Click);

                        Classes.DRToolStripSeparatorClass tssDeviceInstanceHeaderSeparator = new Classes.DRToolStripSeparatorClass();

                        tsmiDeviceInstance.DropDownItems.Add(tsmiDeviceInstanceOperationsTitle);
                        tsmiDeviceInstance.DropDownItems.Add(tssDeviceInstanceHeaderSeparator);

                        //Set the Device Menu Options based on their Availability (also set for context menu object creation):
                        foreach (object o in deviceOperationsAndCommandsdrToolStripMenuItemClass.DropDownItems)
                        {
                            // An exact type comparison is used, so only items whose runtime type
                            // is exactly DRToolStripMenuItemClass or DRToolStripSeparatorClass are
                            // copied. Anything else is skipped.
                            Type objType = o.GetType();

                            if (objType == typeof(Classes.DRToolStripMenuItemClass))
                            {
                                Classes.DRToolStripMenuItemClass drToolStripMenuItemClassObject = o as Classes.DRToolStripMenuItemClass;
                                Classes.DRToolStripMenuItemClass trayDeviceOperationsSubMenuItem = new Classes.DRToolStripMenuItemClass();

                                // Name must be copied because tsmiTrayDeviceMenuItem_Click finds
                                // the original item to perform by matching this Name.
                                trayDeviceOperationsSubMenuItem.Text = drToolStripMenuItemClassObject.Text;
                                trayDeviceOperationsSubMenuItem.Name = drToolStripMenuItemClassObject.Name;
                                trayDeviceOperationsSubMenuItem.Image = drToolStripMenuItemClassObject.Image;
                                trayDeviceOperationsSubMenuItem.Enabled = drToolStripMenuItemClassObject.Enabled;
                                // The copy is hidden when the original is not available for the
                                // user. Enabled is then forced to true a few lines below whatever
                                // the original's state.
                                trayDeviceOperationsSubMenuItem.Visible = drToolStripMenuItemClassObject.MenuItemAvailableForUser;
                                // Tag holds this instance's object. The click handler reads it to
                                // find and select the device before performing the operation.
                                trayDeviceOperationsSubMenuItem.Tag = tnClassDeviceInstanceObject;
                                trayDeviceOperationsSubMenuItem.Enabled = true; //ERROR 4: leave this as true or null ref exception on click
                                trayDeviceOperationsSubMenuItem.Click += new EventHandler(tsmiTrayDeviceMenuItem_Click);

                                // The remove-all-checked item is left out of every tray instance
                                // submenu, although it stays in the menus it is copied from.
                                if (drToolStripMenuItemClassObject != removeAllCheckedToolStripMenuItemContext) //for some reason this is invalid on the tray menu and not on context menu
                                { tsmiDeviceInstance.DropDownItems.Add(trayDeviceOperationsSubMenuItem); }
                            }

                            if (objType == typeof(Classes.DRToolStripSeparatorClass))
                            {
                                Classes.DRToolStripSeparatorClass drToolStripSeparatorClassObject = o as Classes.DRToolStripSeparatorClass;

                                // Separators are cloned so the tray menu gets its own instances
                                // instead of moving the originals out of their menu.
                                Classes.DRToolStripSeparatorClass newSeparator = drToolStripSeparatorClassObject.Clone(true);
                                newSeparator.Enabled = true; //ERROR 4: leave this as true or null ref exception on click

                                tsmiDeviceInstance.DropDownItems.Add(newSeparator);
                            }

                            Application.DoEvents();
                        }

                        //Set the Device Menu Context Options based on their Availability (also set for tray creation):
                        foreach (object o in contextMenuStripDRDevicesMenu.Items)
                        {
                            Type objType = o.GetType();

                            //No need for "ToolStripSeparatorClass" since a Device Instance does not have anything in them other than ToolStripMenuItems:
                            if ((objType == typeof(Classes.DRToolStripMenuItemClass)))
                            {
                                Classes.DRToolStripMenuItemClass currentOperationMenuItem = o as Classes.DRToolStripMenuItemClass;

                                // Items are compared by reference against specific menu fields.
                                // Renaming or recreating those fields changes which entries appear
                                // in the tray.
                                if ((currentOperationMenuItem == deviceDetailsToolStripMenuItem) ||
                                    (currentOperationMenuItem == deviceRegistryDataDetailsdrToolStripMenuItemClass) ||
                                    (o == devicePropertiesToolStripMenuItem) ||
                                    (o == deviceAdvancedPropertiesdrToolStripMenuItemClass))
                                {
                                    Classes.DRToolStripMenuItemClass drToolStripMenuItemClassObject = o as Classes.DRToolStripMenuItemClass;
                                    Classes.DRToolStripMenuItemClass trayDeviceOperationsSubMenuItem = new Classes.DRToolStripMenuItemClass();

                                    trayDeviceOperationsSubMenuItem.Text = drToolStripMenuItemClassObject.Text;
                                    trayDeviceOperationsSubMenuItem.Name = drToolStripMenuItemClassObject.Name;
                                    trayDeviceOperationsSubMenuItem.Image = drToolStripMenuItemClassObject.Image;
                                    trayDeviceOperationsSubMenuItem.Enabled = drToolStripMenuItemClassObject.Enabled;
                                    trayDeviceOperationsSubMenuItem.Visible = drToolStripMenuItemClassObject.MenuItemAvailableForUser;
                                    trayDeviceOperationsSubMenuItem.Tag = tnClassDeviceInstanceObject;
                                    trayDeviceOperationsSubMenuItem.Enabled = true; //ERROR 4: leave this as true or null ref exception on click
                                    trayDeviceOperationsSubMenuItem.Click += new EventHandler(tsmiTrayDeviceMenuItem_Click);

                                    if (drToolStripMenuItemClassObject != removeAllCheckedToolStripMenuItemContext) //for some reason this is invalid on the tray menu and not on context menu
                                    { tsmiDeviceInstance.DropDownItems.Add(trayDeviceOperationsSubMenuItem); }
                                }
                            }

                            Application.DoEvents();
                        }

                        // Each instance submenu is attached to its class item only after all its
                        // entries have been added.
                        tsmiDevice.DropDownItems.Add(tsmiDeviceInstance);

                        Application.DoEvents();
                    }

                    // The class item is attached to the tray root after all its instances are
                    // built.
                    tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownItems.Add(tsmiDevice);

                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            { Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
            finally
            {
                // Always cleared, including after an early return or an exception, so a later call
                // can rebuild the menu.
                TrayIconsBuildInProgress = false;
                Globals.DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(Globals.DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }

        /// <summary>
        /// Handles clicks on tray device items. It reads the DeviceInstanceObject from Tag and
        /// selects that device in the tree or list view. It then performs the first main-window
        /// item whose Name matches, checking the device operations menu before the context menu. If
        /// nothing matches, it shows a "could not be found" dialog.
        /// </summary>
        private void tsmiTrayDeviceMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender is Classes.DRToolStripMenuItemClass)
                {
                    TreeNode tnFoundTreeNode = null;
                    ListViewItem lviFoundListViewItem = null;
                    string noItemFoundString = String.Empty;

                    Classes.DRToolStripMenuItemClass tsmiClickedTrayMenu = sender as Classes.DRToolStripMenuItemClass;
                    Globals.DRDataStructures.DeviceInstanceObject dioDeviceInstance = tsmiClickedTrayMenu.Tag as Globals.DRDataStructures.DeviceInstanceObject;

                    // Items without a DeviceInstanceObject in Tag stop here. The message names the
                    // parent item's text, because no device object is available to describe.
                    if (dioDeviceInstance == null)
                    {
                        Classes.DRMessageBoxClass.Show("The Device Object:\n\n" + tsmiClickedTrayMenu.OwnerItem.Text + "\n\ncould not be found.",
                                                       this.Text,
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Exclamation);

                        return;
                    }

                    // This three-line description of the device is reused in every "could not be
                    // found" message below.
                    noItemFoundString = "Device Name: " + dioDeviceInstance.DeviceNameAndFriendlyName +
                                        "\nDevice Class Friendly Name: " + dioDeviceInstance.DeviceClassFriendlyName +
                                        "\nDevice Instance Id: " + dioDeviceInstance.DeviceInstanceId;

                    //Select the Instance Item in the Tree:
                    if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                    {
                        // The search starts at the tree's root node and matches on
                        // DeviceInstanceId.
                        tnFoundTreeNode = Globals.DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(drTreeViewDRAvailableDevicesTree.Nodes[0],
                                                                                                                    dioDeviceInstance.DeviceInstanceId);

                        if (tnFoundTreeNode == null)
                        {
                            Classes.DRMessageBoxClass.Show("The Device Object:\n\n" + noItemFoundString + "\n\ncould not be found.",
                                                           this.Text,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Exclamation);

                            return;
                        }

                        // The device is selected in the view before the matching menu item is
                        // performed below, which is called with a null argument.
                        drTreeViewDRAvailableDevicesTree.SelectedNode = tnFoundTreeNode;
                    }
                    else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                    {
                        // Used when the list tab is active. The matching row is found by
                        // DeviceInstanceId.
                        lviFoundListViewItem = Globals.DRStaticMethods.ListViewOperations.FindListViewItemByDeviceInstanceId(drListViewDRAvailableDevicesList,
                                                                                                                             dioDeviceInstance.DeviceInstanceId);

                        if (lviFoundListViewItem == null)
                        {
                            Classes.DRMessageBoxClass.Show("The Device Object:\n\n" + noItemFoundString + "\n\ncould not be found.",
                                                           this.Text,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Exclamation);

                            return;
                        }

                        // Selects the row and scrolls it into view so the user can see which
                        // device the operation applies to.
                        lviFoundListViewItem.Selected = true;
                        lviFoundListViewItem.EnsureVisible();
                    }
                    else
                    {
                        // When neither device tab is active, the tree tab is brought forward and
                        // the device is selected there.
                        drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;

                        tnFoundTreeNode = Globals.DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(drTreeViewDRAvailableDevicesTree.Nodes[0],
                                                                                                                    dioDeviceInstance.DeviceInstanceId);

                        if (tnFoundTreeNode == null)
                        {
                            Classes.DRMessageBoxClass.Show("The Device Object:\n\n" + noItemFoundString + "\n\ncould not be found.",
                                                           this.Text,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Exclamation);

                            return;
                        }

                        drTreeViewDRAvailableDevicesTree.SelectedNode = tnFoundTreeNode;
                    }

                    //Perform the button click if it is the main device operations using its name to find the button:
                    foreach (object o in deviceOperationsAndCommandsdrToolStripMenuItemClass.DropDownItems)
                    {
                        // Here the test is "is", so subclasses also match, unlike the exact type
                        // checks used when the menu was built.
                        if (o is Classes.DRToolStripMenuItemClass)
                        {
                            Classes.DRToolStripMenuItemClass devMenu = o as Classes.DRToolStripMenuItemClass;

                            // The first item with an equal Name is performed and the handler
                            // returns, so the device operations menu wins over a context menu item
                            // with the same Name.
                            if (devMenu.Name == tsmiClickedTrayMenu.Name)
                            {
                                devMenu.PerformOnClick(null);

                                return;
                            }
                        }
                    }

                    //Perform the button click if it is the context menu or some other device operations using its name to find the button:
                    foreach (object o in contextMenuStripDRDevicesMenu.Items)
                    {
                        // Exact type check, as in the build loop, so only plain
                        // DRToolStripMenuItemClass items are searched here.
                        Type objType = o.GetType();

                        if (objType == typeof(Classes.DRToolStripMenuItemClass))
                        {
                            Classes.DRToolStripMenuItemClass devPopMenu = o as Classes.DRToolStripMenuItemClass;

                            if (devPopMenu.Name == tsmiClickedTrayMenu.Name)
                            {
                                // Runs the matched context menu item after the device selection
                                // made above, then stops searching.
                                devPopMenu.PerformOnClick(null);

                                return;
                            }
                        }

                        Application.DoEvents();
                    }

                    //Cannot find, then alert the user:
                    using (DRMessageBoxFormEx drm = new DRMessageBoxFormEx())
                    {
                        // Reached only when no item in either menu has the clicked item's Name.
                        // The dialog plays an exclamation beep and is disposed by the using block.
                        drm.ShowMessageBox("The Device Object:\n\n" + noItemFoundString + "\n\ncould not be found.",
                                           this.Text,
                                           MessageBoxButtons.OK,
                                           SystemIcons.Exclamation.ToBitmap(),
                                           Globals.DRWin32API.BeepType.Exclamation,
                                           this);
                    }
                }
            }
            catch (Exception ex)
            { Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Reloading delegates to BuildCurrentViewInformation, which rebuilds whichever view is
        /// current.
        /// </summary>
        private void reloadDevicesListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuildCurrentViewInformation();
        }

        /// <summary>
        /// Writes the message as given, with no timestamp and no line break, to each available
        /// output. The console gets it through ConsoleWrite, which does not end the line.
        /// </summary>
        public void WriteMessageLogNoDateNoWrapFull(string messageString)
        {
            try
            {
                // The text box is written only while it exists and is not disposed. The log file
                // is written only while its stream is open. Either can be skipped on its own, and
                // the console is still written.
                if ((drRichTextBoxExDRMessages != null) && (!drRichTextBoxExDRMessages.IsDisposed))
                { WriteMessageLogInternal(messageString); }

                if ((Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication != null) && (!Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication.IsFileStreamClosed))
                { Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication.Write(messageString); }

                Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(messageString);
            }
            catch (Exception ex)
            { Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Adds "\r\n" for the text box and the log file. The console gets the original message
        /// through ConsoleWriteLine, which adds its own line end.
        /// </summary>
        public void WriteMessageLogNoDate(string messageString)
        {
            try
            {
                string newMessageString = messageString + "\r\n";

                if ((drRichTextBoxExDRMessages != null) && (!drRichTextBoxExDRMessages.IsDisposed))
                { WriteMessageLogInternal(newMessageString); }

                if ((Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication != null) && (!Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication.IsFileStreamClosed))
                { Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication.Write(newMessageString); }

                Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(messageString);
            }
            catch (Exception ex)
            { Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Calls the text box's public instance AppendText method by name, with the message as its
        /// only argument, through InvokeControlMethodThreadSafe. All four write methods go through
        /// this helper.
        /// </summary>
        private void WriteMessageLogInternal(string messageString)
        {
            Globals.DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafe(drRichTextBoxExDRMessages, "AppendText",
                                                                                    new object[] { messageString },
                                                                                    (BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod));
        }

        /// <summary>
        /// Adds a timestamp prefix but no line break, so the next message continues on the same
        /// line in the text box and the log file. The console gets the message without the
        /// timestamp.
        /// </summary>
        public void WriteMessageLogNoWrap(string messageString)
        {
            try
            {
                // The prefix is DateTime.Now.ToString() in the current culture's format, followed
                // by "::" and the message.
                string newMessageString = DateTime.Now.ToString() + "::" + messageString;

                if ((drRichTextBoxExDRMessages != null) && (!drRichTextBoxExDRMessages.IsDisposed))
                { WriteMessageLogInternal(newMessageString); }

                if ((Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication != null) && (!Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication.IsFileStreamClosed))
                { Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication.Write(newMessageString); }

                Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLineNoWrap(messageString);
            }
            catch (Exception ex)
            { Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        /// <summary>
        /// Adds the timestamp prefix and a trailing "\r\n" for the text box and the log file. The
        /// console gets the bare message through ConsoleWriteLine.
        /// </summary>
        public void WriteMessageLog(string messageString)
        {
            try
            {
                // The timestamp is read once, so the text box and the log file get the same text.
                string newMessageString = DateTime.Now.ToString() + "::" + messageString + "\r\n";

                if ((drRichTextBoxExDRMessages != null) && (!drRichTextBoxExDRMessages.IsDisposed))
                { WriteMessageLogInternal(newMessageString); }

                if ((Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication != null) && (!Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication.IsFileStreamClosed))
                { Globals.DRStaticData.DeviceRemoverEnvironment.LogFileApplication.Write(newMessageString); }

                Globals.DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(messageString);
            }
            catch (Exception ex)
            { Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this); }
        }

        #endregion
    }
}
