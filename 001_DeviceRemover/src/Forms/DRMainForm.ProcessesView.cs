/*
 * Drives the running-processes tab of the main form. Selecting a process loads its properties and
 * its modules, services, handles and threads lists. A background loop adds newly started processes
 * to the list about once a second. Menu-opening handlers relabel and enable items for the current
 * selection before the kill and launch commands act on it. The selected ListViewItem is passed
 * between these handlers through drContextMenuStripClassProcessesMenu.Tag, so the module menu and
 * the commands depend on a process having been selected or the processes menu opened first.
 */
namespace DeviceRemover.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using DeviceRemover;
    using DeviceRemover.Classes;
    using DeviceRemover.Globals;
    using static DeviceRemover.Globals.DRDataStructures;
    using static DeviceRemover.Globals.DRWin32API;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Reflection;

    internal sealed partial class DRMainForm : DRBaseForm
    {
        // -------------------------------
        // PROCESSES LIST VIEW EVENTS
        // -------------------------------
        private void drListViewExClassSystemRunningProcesses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs whenever the process list selection changes. With exactly one item selected, it
            // resolves the live Process from the "ProcessId" sub-item, shows a progress window
            // while it fills the property grid and the detail lists, and may then pop up the
            // processes menu. With zero or several items selected, or after any error, it resets
            // the captions, the grid and the detail lists instead.
            DRDRWorkingForm OperationsBar = null; //# Prevent possible NULL exception at closure.
            Process DRProcess = null; //# Prevent possible NULL exception at closure.
            // The cursor position is taken on entry so the menu opens where the click happened,
            // even if the mouse moves while the details load.
            Point CursorPoint = Cursor.Position;
            Boolean SpawnContextMenu = false;
            String ProcImageIndexKey = String.Empty;

            // The menu is only opened when the right button is held down as this event fires, so
            // selections made with the keyboard or the left button never open it.
            if (Control.MouseButtons == MouseButtons.Right)
            {
                SpawnContextMenu = true;
            }

            try
            {
                // Selecting several items goes to the else branch and is treated the same as
                // selecting nothing.
                if (drListViewExClassSystemRunningProcesses.SelectedItems.Count == 1)
                {
                    ListViewItem ProcessItem = drListViewExClassSystemRunningProcesses.SelectedItems[0];
                    
                    drListViewItemPropertyGridClassSelectedProcess.SelectedListViewItem = ProcessItem;

                    // Convert.ToInt32 throws on text that is not a number; that exception reaches
                    // the outer catch, which resets the view.
                    Int32 ProcessId = Convert.ToInt32(ProcessItem.SubItems["ProcessId"].Text);

                    // Ids 0, 4 and 8 are mapped to the shared application image key. Every other
                    // process looks up its image by the text of its ModuleName sub-item.
                    switch (ProcessId)
                    {
                        case 0: //# SYSTEM IDLE PROCESS ID
                        case 4: //# SYSTEM PROCESS ID
                        case 8:
                            {
                                ProcImageIndexKey = DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString;
                                break;
                            }
                        default:
                            ProcImageIndexKey = ProcessItem.SubItems["ModuleName"].Text;
                            break;
                    }
                    
                    // If the process exited between being listed and being selected,
                    // GetProcessById throws. The user is then warned and the whole view is
                    // rebuilt, and the method returns before the progress window exists, so there
                    // is nothing to close.
                    try
                    {
                        DRProcess = Process.GetProcessById(ProcessId);   
                    }
                    catch (Exception exc)
                    {                       
                        DRMessageBoxClass.Show(this, "The Process \"" + ProcessItem.Text + "\"[" + ProcessId.ToString() + "]\" seems to be terminated/unresponsive and will be removed from the Processes List. Reason: " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.BuildCurrentViewInformation(); //# Rebuild current view and terminate this event
                        return;
                    }
                    
                    // From here on, the progress window is closed with Close(true) on every exit
                    // path, including the outer catch.
                    OperationsBar = new DRDRWorkingForm(this);
                    OperationsBar.ProgressBarMessage = "Loading Process Information, please wait ...";
                    OperationsBar.Show();

                    // SubItems[1] is read here as the process id text, the same column the
                    // processes menu handler parses as an id.
                    drGroupBoxClassProcessLibrariesAndHandles.Text = "Selected Process Modules and Handles: " + ProcessItem.Text + " [" + ProcessItem.SubItems[1].Text + "]";
                    drGroupBoxClassSelectedProcessProperty.Text = "Selected Process Properties: " + ProcessItem.Text + " [" + ProcessItem.SubItems[1].Text + "]";
                    // Storing the item lets the processes menu commands and the modules menu find
                    // this process without reading the selection again.
                    drContextMenuStripClassProcessesMenu.Tag = ProcessItem;

                    OperationsBar.ProgressExtraMessage = "Analyzing Process: " + ProcessItem.Text;
                    OperationsBar.ProgressExtraMessageColor = Color.DarkGreen;
                    OperationsBar.ProgressExtraMessageFont = DRStaticData.GraphicsObjects.FontGenericBoldFont;

                    // If reading the image throws, the Windows logo is shown in the progress
                    // window instead.
                    try
                    {
                        OperationsBar.ProgressImage = this.imageListDRProcessImages.Images[ProcImageIndexKey];
                    }
                    catch
                    {
                        OperationsBar.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                    }

                    // For ids 0, 4 and 8 the grid shows system-wide performance information
                    // instead of a Process object; if that query fails, the grid is left empty.
                    switch (ProcessId)
                    {
                        case 0: //# SYSTEM IDLE PROCESS ID
                        case 4: //# SYSTEM PROCESS ID
                        case 8:
                            {
                                Exception DevRemException = null;
                                SystemPerformanceInformation SysPerfInformation;

                                // The helper reports success through its return value and hands
                                // any error back through the ref exception, which this branch does
                                // not display.
                                if (DRStaticMethods.OperatingSystemInformation.GetSystemPerformanceInformation(out SysPerfInformation, ref DevRemException))
                                {
                                    this.drPropertyGridClassSelectedProcessProperties.SelectedObject = SysPerfInformation; 
                                }
                                else
                                {
                                    this.drPropertyGridClassSelectedProcessProperties.SelectedObject = null;
                                }

                                break;
                            }
                        default:
                            this.drPropertyGridClassSelectedProcessProperties.SelectedObject = DRProcess; // In a PropertyGrid, the Select Object can be Null!
                            break;
                    }

                    // A live process is passed together with false; the reset paths below pass
                    // null together with true.
                    BuildProcessLoadedModulesServicesHandlesThreadsList(DRProcess, false);

                    drListViewExClassSystemRunningProcesses.Focus();

                    if (OperationsBar != null)
                        OperationsBar.Close(true);

                    // The menu opens only after the detail panes are filled, so its Opening
                    // handler sees the same single selection and the stored Tag.
                    if (SpawnContextMenu)
                    {
                        drContextMenuStripClassProcessesMenu.Show(CursorPoint);
                    }
                }
                else
                {
                    // OperationsBar is still null on this path, so only the captions, the property
                    // grid, the detail lists and the selected item reference are reset.
                    if (OperationsBar != null)
                        OperationsBar.Close(true);

                    drGroupBoxClassProcessLibrariesAndHandles.Text = "Selected Process Modules and Handles:";
                    drGroupBoxClassSelectedProcessProperty.Text = "Selected Process Properties:";
                    this.drPropertyGridClassSelectedProcessProperties.SelectedObject = null;
                    BuildProcessLoadedModulesServicesHandlesThreadsList(null, true);
                    // Deselect the currently selected Process
                    drListViewItemPropertyGridClassSelectedProcess.SelectedListViewItem = null;
                    drListViewExClassSystemRunningProcesses.Focus();
                }
            }
            catch (Exception exc)
            {
                // Errors in the selection path go to the debug output rather than to a dialog, and
                // the panes are reset the same way as when nothing is selected.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError(exc.ToString());
                if (OperationsBar != null)
                    OperationsBar.Close(true);

                drGroupBoxClassProcessLibrariesAndHandles.Text = "Selected Process Modules and Handles:";
                drGroupBoxClassSelectedProcessProperty.Text = "Selected Process Properties:";
                this.drPropertyGridClassSelectedProcessProperties.SelectedObject = null;
                BuildProcessLoadedModulesServicesHandlesThreadsList(null, true);
                drListViewExClassSystemRunningProcesses.Focus();
            }
        }

        /// <summary>
        /// Body of the background refresher thread; the parameters argument is not read. Each pass
        /// skips all work while real-time output is disabled or refreshing is paused. Otherwise it
        /// takes a process snapshot under the shared lock, caches one icon per module file name and
        /// constructs a ListViewProcessObject for every live id not yet in
        /// RunningListViewProcessObjects. It then sleeps and repeats until the application starts
        /// shutting down.
        /// </summary>
        private void ProcessesViewRefreshThreadProc(Object parameters)
        {
            // One exception slot is reused for every pass; the snapshot helper fills it when it
            // fails, and it is then rethrown into the catch below.
            Exception DevRemException = null;
            
            do
            {
                if (!DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.DisableRealTimeOutput && this.EnableProcessesThreadRefreshing) // did someone turned off realtime output? [secure]
                {
                    // Any other code that locks this same object waits until the whole pass,
                    // including icon loading and list additions, has finished.
                    lock (DRStaticData.DeviceRemoverProcess.ProcessSynchronizationObjects.ProcessesListRefresherThreadSyncObject)
                    {
                        // Each pass starts with an empty dictionary, keyed by process id, that
                        // receives the snapshot entries.
                        Dictionary<UInt32, PROCESSENTRY32> AllRunningProcesses = new Dictionary<UInt32, PROCESSENTRY32>();

                        try
                        {                      
                            // When the snapshot fails, its error is rethrown so the catch below
                            // logs it and ends this pass; the outer loop itself keeps running.
                            if (!DRStaticMethods.ProcessOperations.GetAllRunningProcesses(ref AllRunningProcesses, SnapshotFlags.Process, ref DevRemException))
                            {
                                throw DevRemException;
                            }
                            else
                            {
                                foreach (KeyValuePair<UInt32, PROCESSENTRY32> pE32 in AllRunningProcesses)
                                {
                                    // A rebuild that began meanwhile lists every process itself.
                                    if (!this.EnableProcessesThreadRefreshing) break;
                                    // Id 0 is skipped, as are ids whose process has already exited
                                    // since the snapshot was taken.
                                    if (pE32.Key != 0 && DRStaticMethods.ProcessOperations.IsProcessAlive((Int32)pE32.Key)) // do not enumerate system idle process id and remote dead processes from the PE32 Enumeration
                                    {
                                        try
                                        {                                                                                                       
                                            // Icons are cached in the image list under the module
                                            // file name, so an executable's icon is extracted only
                                            // once, however many of its processes are running.
                                            String ProcessModuleFileName = DRStaticMethods.ProcessOperations.GetProcessModuleFileNameFromProcessId((Int32)pE32.Key);

                                            if (!this.imageListDRProcessImages.Images.ContainsKey(ProcessModuleFileName))
                                            {
                                                // Extract the icon of the process application and free its associated resources - After that, we save memory and do not wreck the GC.
                                                Icon ProcIcon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(ProcessModuleFileName, SystemIcons.Application);
                                               
                                                Bitmap ProcIconBmp = ProcIcon.ToBitmap();                                            
                                                ProcIcon.Dispose();

                                                this.imageListDRProcessImages.Images.Add(ProcessModuleFileName, ProcIconBmp);
                                            }

                                            // Ensures the shared application image key exists,
                                            // which the selection handler uses for ids 0, 4 and 8.
                                            if (!this.imageListDRProcessImages.Images.ContainsKey(DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString))
                                            {
                                                this.imageListDRProcessImages.Images.Add(DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString, SystemIcons.Application);
                                            }
                                        }
                                        catch
                                        {
                                            // If the file name or icon cannot be read, only the
                                            // shared image is ensured, and the process is still
                                            // added to the list below.
                                            if (!this.imageListDRProcessImages.Images.ContainsKey(DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString))
                                            {
                                                this.imageListDRProcessImages.Images.Add(DRStaticData.DeviceRemoverProcess.ProcessApplicationImageIndexString, SystemIcons.Application);
                                            }
                                        }

                                        // Only ids not already in RunningListViewProcessObjects
                                        // get a new entry, so rows already shown are not
                                        // duplicated; this loop only ever adds entries and never
                                        // removes those of exited processes.
                                        if (!this.RunningListViewProcessObjects.ContainsKey((Int32)pE32.Key))
                                        {
                                            // The new object is not kept in a local variable; the
                                            // form, the dictionary (by reference), the list view
                                            // and the id are all handed to its constructor.
                                            new ListViewProcessObject(this, ref this.RunningListViewProcessObjects, drListViewExClassSystemRunningProcesses, (Int32)pE32.Key, true);
                                        }                                        
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            // An error ends only the current pass; the next pass runs after the
                            // sleep.
                            DRStaticMethods.DebuggingOperations.OutputDebugStringError(exc.ToString());
                        }                       
                    } // sync object
                }

                // The sleep is skipped once shutdown begins, so the loop condition ends the thread
                // at once instead of a second later.
                if (!DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown)
                {
                    Thread.Sleep(1000); // refresh every second
                }
                // No DoEvents here: this thread has no window messages of its own, and under Mono it would take the
                // user interface thread's X events.
            }
            while(!DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown);
        }
        // -------------------------------
        // END PROCESSES LIST VIEW EVENTS
        // -------------------------------

        //////////////////////////////////////////////
        //////////   PROCESSES RELATED MENU      /////
        /////////////////////////////////////////////

        private void drContextMenuStripClassProcessesMenu_Opening(object sender, CancelEventArgs e)
        {
            // Runs each time the processes menu opens. With one process selected, it reads that
            // process live and, if a debugger is attached, warns and lets the user cancel the
            // opening. It then puts the process name and id into every caption, rebuilds the copy
            // and search submenus and enables items by process kind. Without a single selection it
            // disables all items and shows "Nothing Selected" captions, and any error disables all
            // items, closes the menu and shows the standard error dialog.
            try
            {
                // Reset the Tag Property if the ContextMenuStrip closed without closing ops.
                drContextMenuStripClassProcessesMenu.Tag = null;

                // NOT SUPPORTED ON Windows 2000
                if (DRStaticData.WindowsEnvironment.IsWindowsW2K) //# Make sure OS meets minic requirements
                {
                    // The debug item is the only one whose enabled state depends on the Windows
                    // version check.
                    debugdrToolStripMenuItemClass.Enabled = false;
                }
                else
                {
                    debugdrToolStripMenuItemClass.Enabled = true;
                }

                // The two submenus are refilled on every opening, so the entries left over from
                // the previous selection are cleared first.
                copyProcessPropertydrToolStripMenuItemClass.DropDownItems.Clear();
                openOnlineSearchForProcessPropertydrToolStripMenuItemClass.DropDownItems.Clear();
                
                if (drListViewExClassSystemRunningProcesses.SelectedItems.Count == 1)
                {
                    ListViewItem SelectedProcessItem = drListViewExClassSystemRunningProcesses.SelectedItems[0];
                    drContextMenuStripClassProcessesMenu.Tag = SelectedProcessItem;
                    
                    // The id is parsed from SubItems[1]; if that process has exited,
                    // GetProcessById throws and the outer catch closes the menu. The using block
                    // disposes the Process when the handler leaves, including on the early return
                    // after a cancel.
                    using (Process InformationProcess = Process.GetProcessById(Convert.ToInt32(SelectedProcessItem.SubItems[1].Text)))
                    {
                        // DEBUGGING CHECK ---->>>
                        try
                        {
                            // Reading Handle or MainModule can throw for processes that cannot be
                            // opened; those failures skip the warning and the menu still opens. If
                            // a debugger is attached, the user sees the Process in a property grid
                            // tab, with No as the default button, and answering No cancels the
                            // opening.
                            if (DRStaticMethods.DebuggingOperations.IsRemoteDebuggerPresent(InformationProcess.Handle))
                            {                               
                                DRMessageBoxFormEx MsgBoxFormEx = new DRMessageBoxFormEx();
                                MsgBoxFormEx.Height = 300;                               
                                
                                MsgBoxFormEx.AddTabPageWithPropertyGrid(InformationProcess, (SelectedProcessItem.ListView.SmallImageList.Images[InformationProcess.MainModule.FileName] as Bitmap), "Selected Process Information", new DeviceRemoverPrivilegedObject(true, true, PrivilegedCommandType.DeviceRemoverProcessModification | PrivilegedCommandType.OperatingSystemProcesses, typeof(Process), new String[] { "ProcessEnvironmentModification" }));
                                MsgBoxFormEx.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
                                DialogResult MsgBoxResult = MsgBoxFormEx.ShowMessageBox("[WARNING!!!]\n\nThe selected Process is possibly being debugged by another Process and processing it may will lead to Data loss on the selected Process. Avoid any Modification of the Process, especially do not terminate it. Please look at the \"Selected Process Information\" Tab Page for more Details! Do you want to proceed on that Process?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), BeepType.Exclamation, this);
                                if(MsgBoxResult == DialogResult.No)
                                {
                                    e.Cancel = true;
                                    return;  
                                }
                            }
                        }
                        catch
                        {
                            // Just continue, it was just a object acquision and exception checking..
                        }
                        // <<<-------------------

                        String ProcessIdString = SelectedProcessItem.SubItems["ProcessId"].Text;
                        // For example, an item with text "app.exe" and id "1234" gives "app.exe
                        // [1234]", which is appended to each caption below.
                        String SelectedProcessString = SelectedProcessItem.Text + " [" + ProcessIdString + "]";

                        this.processPropertydrToolStripMenuItemClass.Text = SelectedProcessString;
                        this.processPropertydrToolStripMenuItemClass.Image = SelectedProcessItem.ListView.SmallImageList.Images[SelectedProcessItem.ImageKey];

                        this.killProcessdrToolStripMenuItemClass.Text = "Kill Process: " + SelectedProcessString;
                        this.launchDependsdrToolStripMenuItemClass.Text = "Launch Depends on: " + SelectedProcessString;
                        this.debugdrToolStripMenuItemClass.Text = "Debug: " + SelectedProcessString;
                        this.debugBreakdrToolStripMenuItemClass.Text = "Debug Break: " + SelectedProcessString;
                        this.processPropertiesdrToolStripMenuItemClass.Text = "Process Properties for: " + SelectedProcessString;
                        this.saveProcessesdrToolStripMenuItemClass.Text = "Save Information for Process: " + SelectedProcessString;
                        this.printProcessInformationdrToolStripMenuItemClass.Text = "Print Process Information for: " + SelectedProcessString;
                        this.processModulePropertiesdrToolStripMenuItemClass.Text = "Process Module Properties for: " + SelectedProcessString;
                        this.openProcessLocationProcessdrToolStripMenuItemClass.Text = "Open Process Binary Location for: " + SelectedProcessString;
                        this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Text = "Reload Information for: " + SelectedProcessString;
                        this.copyProcessPropertydrToolStripMenuItemClass.Text = "Copy Process Property for: " + SelectedProcessString;
                        this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Text = "Open Online Search with Process Property for: " + SelectedProcessString;
                        this.markFileForDeletionProcessdrToolStripMenuItemClass.Text = "Mark Binary for Boot Time Deletion: " + SelectedProcessString;
                        this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Text = "Backup all Process Modules for Process: " + SelectedProcessString;
                        this.backupSelectedProcessBinarydrToolStripMenuItemClass.Text = "Backup Binary file for Process: " + SelectedProcessString;

                        // Both submenus are built from the selected item's columns, one for
                        // copying values to the clipboard and one for starting an online search.
                        DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(copyProcessPropertydrToolStripMenuItemClass, SelectedProcessItem, ObjectMenuOperationKind.CopyItemToClipboard);
                        DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(openOnlineSearchForProcessPropertydrToolStripMenuItemClass, SelectedProcessItem, ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine);

                        // SystemProcess Check
                        if (ProcessIdString == "4" || ProcessIdString == "8")
                        {
                            // The ids are compared as text. For "4" and "8", everything is
                            // disabled and then only the information, save, print, backup, copy,
                            // search, location and launch items are turned back on. Kill, debug,
                            // window and deletion items stay off, and id 0 takes the normal branch
                            // below.
                            DRStaticMethods.ControlOperations.EnableAllContextMenuStripClassItems(this.drContextMenuStripClassProcessesMenu, false);
                            this.drToolStripMenuItemClassSearchInProcessesList.Enabled = true;
                            this.processPropertiesdrToolStripMenuItemClass.Enabled = true;
                            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Enabled = true;
                            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Enabled = true;
                            this.processPropertydrToolStripMenuItemClass.Enabled = true;
                            this.processPropertiesdrToolStripMenuItemClass.Enabled = true;
                            this.printProcessInformationdrToolStripMenuItemClass.Enabled = true;
                            this.saveProcessesdrToolStripMenuItemClass.Enabled = true;
                            this.copyProcessPropertydrToolStripMenuItemClass.Enabled = true;
                            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Enabled = true;
                            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Enabled = true;
                            this.launchDependsdrToolStripMenuItemClass.Enabled = true;
                            this.openProcessLocationProcessdrToolStripMenuItemClass.Enabled = true;
                            this.processModulePropertiesdrToolStripMenuItemClass.Enabled = true;
                        }
                        else
                        {
                            DRStaticMethods.ControlOperations.EnableAllContextMenuStripClassItems(this.drContextMenuStripClassProcessesMenu, true);

                            // A main window handle of zero maps to false, so the window submenu is
                            // enabled only for a process that has a main window.
                            this.processWindowdrToolStripMenuItemClass.Enabled = Convert.ToBoolean(InformationProcess.MainWindowHandle.ToInt32());

                            // toplevel window check
                            if (this.processWindowdrToolStripMenuItemClass.Enabled)
                            {
                                // The extended window style is read only when a main window
                                // exists, and it decides the check mark on the topmost item.
                                IntPtr WindowStyle = User32API.GetWindowLongPtr(InformationProcess.MainWindowHandle, GWL_WINDOW_STYLES.GWL_EXSTYLE);
                                this.topmostWindowdrToolStripMenuItemClass.Checked = Convert.ToBoolean(WindowStyle.ToInt32() & 0x8); // WS_EX_TOPMOST
                            }

                            // The window item's Tag holds the boxed process id when a window
                            // exists and IntPtr.Zero otherwise, so its handlers receive either an
                            // Int32 or an IntPtr.
                            if (this.processWindowdrToolStripMenuItemClass.Enabled)
                            {
                                this.processWindowdrToolStripMenuItemClass.Tag = InformationProcess.Id;
                            }
                            else
                            {
                                // Set the reference to NULL
                                this.processWindowdrToolStripMenuItemClass.Tag = IntPtr.Zero;
                            }
                        }

                    }
                }
                else
                {
                    // With no item or several items selected, every item is disabled and the
                    // stored Tag stays cleared.
                    DRStaticMethods.ControlOperations.EnableAllContextMenuStripClassItems(drContextMenuStripClassProcessesMenu, false);

                    drContextMenuStripClassProcessesMenu.Tag = null;

                    this.processPropertydrToolStripMenuItemClass.Image = null;
                    this.processPropertydrToolStripMenuItemClass.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                    this.killProcessdrToolStripMenuItemClass.Text = "Kill Process: Nothing Selected";
                    this.launchDependsdrToolStripMenuItemClass.Text = "Launch Depends on: Nothing selected";
                    this.debugdrToolStripMenuItemClass.Text = "Debug: Nothing selected";
                    this.debugBreakdrToolStripMenuItemClass.Text = "Debug Break: Nothing selected";
                    this.processPropertiesdrToolStripMenuItemClass.Text = "Process Properties for: Nothing Selected";
                    this.saveProcessesdrToolStripMenuItemClass.Text = "Save Information for Process: Nothing Selected";
                    this.printProcessInformationdrToolStripMenuItemClass.Text = "Print Process Information for: Nothing Selected";
                    this.processModulePropertiesdrToolStripMenuItemClass.Text = "Process Module Properties for: Nothing Selected";
                    this.openProcessLocationProcessdrToolStripMenuItemClass.Text = "Open Process Binary Location for: Nothing Selected";
                    this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Text = "Reload Information for: Nothing Selected";
                    this.copyProcessPropertydrToolStripMenuItemClass.Text = "Copy Process Property for: Nothing Selected";
                    this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Text = "Open Online Search with Process Property for: Nothing Selected";
                    this.markFileForDeletionProcessdrToolStripMenuItemClass.Text = "Mark Binary for Boot Time Deletion: Nothing Selected";
                    this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Text = "Backup all Process Modules for Process: Nothing selected";
                    this.backupSelectedProcessBinarydrToolStripMenuItemClass.Text = "Backup Binary file for Process: Nothing Selected";
                }
            }
            catch(Exception exc)
            {
                // On error the menu is closed from inside its own Opening handler before the error
                // dialog is shown.
                DRStaticMethods.ControlOperations.EnableAllContextMenuStripClassItems(this.drContextMenuStripClassProcessesMenu, false);
                this.drContextMenuStripClassProcessesMenu.Close(ToolStripDropDownCloseReason.CloseCalled);
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
        }

        /// <summary>
        /// Prepares the loaded-modules menu. With exactly one module row selected, it reads the
        /// process name from the item stored in the processes menu Tag, stores the module row in
        /// this menu's Tag, relabels the items and rebuilds the copy and search submenus.
        /// </summary>
        private void drContextMenuStripClassProcessModules_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Convert.ToBoolean of the selection count is false only for zero, so the whole
                // menu is disabled when no module row is selected.
                drContextMenuStripClassProcessModules.Enabled = Convert.ToBoolean(drListViewExClassProcessLoadedModulesList.SelectedItems.Count);

                copyModulePropertydrToolStripMenuItemClass.DropDownItems.Clear();
                openOnlineSearchWithModulePropertydrToolStripMenuItemClass.DropDownItems.Clear();
                
                if (drListViewExClassProcessLoadedModulesList.SelectedItems.Count == 1)
                {                    
                    // The linked process comes from the processes menu Tag; if that is null or not
                    // a ListViewItem, the next lines throw and the catch hides this menu and shows
                    // the error.
                    ListViewItem LinkedProcessListItem = drContextMenuStripClassProcessesMenu.Tag as ListViewItem;

                    Convert.ToInt32(LinkedProcessListItem.SubItems["ProcessId"].Text);
                    String ProcessName = LinkedProcessListItem.SubItems["ProcessName"].Text;

                    ListViewItem ProcessModuleItem = drListViewExClassProcessLoadedModulesList.SelectedItems[0];

                    drContextMenuStripClassProcessModules.Tag = ProcessModuleItem;

                    String ModuleName = drListViewExClassProcessLoadedModulesList.SelectedItems[0].Text;

                    this.moduleModulePropertiesdrToolStripMenuItemClass.Text = "Module file Properties for: " + ModuleName;
                    this.launchDependsModuledrToolStripMenuItemClass.Text = "Launch Depends on: " + ModuleName;
                    this.openModuleLocationProcessModuledrToolStripMenuItemClass.Text = "Open Module Binary Location for: " + ModuleName;
                    this.loadedModulePropertiesdrToolStripMenuItemClass.Text = "Loaded Module Properties for: " + ModuleName;
                    this.copyModulePropertydrToolStripMenuItemClass.Text = "Copy Module Property for: " + ModuleName;
                    this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Text = "Open Online Search with Module Property for: " + ModuleName;
                    this.markFileForDeletionModuledrToolStripMenuItemClass.Text = "Mark Binary for Boot Time Deletion: " + ModuleName;
                    this.backupModuleBinaryFiledrToolStripMenuItemClass.Text = "Backup Binary Module file: " + ModuleName;
                    // Only the save-list caption uses the process name; the other captions use the
                    // first-column text of the module row.
                    this.drToolStripMenuItemClassSaveModulesList.Text = "Save Modules List for: " + ProcessName;

                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(copyModulePropertydrToolStripMenuItemClass, ProcessModuleItem, ObjectMenuOperationKind.CopyItemToClipboard);
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(openOnlineSearchWithModulePropertydrToolStripMenuItemClass, ProcessModuleItem, ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine);
                }
                else
                {
                    drContextMenuStripClassProcessModules.Tag = null;
                    this.moduleModulePropertiesdrToolStripMenuItemClass.Text = "Module file Properties for: Nothing selected";
                    this.launchDependsModuledrToolStripMenuItemClass.Text = "Launch Depends on: Nothing selected";
                    this.openModuleLocationProcessModuledrToolStripMenuItemClass.Text = "Open Module Binary Location for: Nothing selected";
                    this.loadedModulePropertiesdrToolStripMenuItemClass.Text = "Loaded Module Properties for: Nothing Selected";
                    this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Text = "Open Online Search with Module Property for: Nothing selected";
                    this.copyModulePropertydrToolStripMenuItemClass.Text = "Copy Module Property for: Nothing Selected";
                    this.markFileForDeletionModuledrToolStripMenuItemClass.Text = "Mark Binary for Boot Time Deletion: Nothing Selected";
                    this.backupModuleBinaryFiledrToolStripMenuItemClass.Text = "Backup Binary Module File: Nothing Selected";
                    this.drToolStripMenuItemClassSaveModulesList.Text = "Save Modules List for: Nothing Selected";
                }
            }
            catch (Exception exc)
            {
                // On failure the menu is hidden first, so the error dialog is not covered by it.
                drContextMenuStripClassProcessModules.Hide();
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
        }

        /// <summary>
        /// The kill command delegates to the shared method, which finds the process through the
        /// processes menu Tag.
        /// </summary>
        private void killProcessdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            KillSelectedProcessFromProcessesList();
        }

        /// <summary>
        /// Kills the process stored in the processes menu Tag after a series of gates, checked in
        /// this order. First comes the privileged execution prompt, then a refusal for exited
        /// processes and for ids 0, 4 and 8, then a confirmation for critical system processes and
        /// another for ending this program itself. Last is a detailed dialog with tabs, and only
        /// after Yes is the process opened and terminated. Failures in the gates or in termination
        /// show a "Could not Kill" message, while a missing Tag reaches the outer catch.
        /// </summary>
        private void KillSelectedProcessFromProcessesList()
        {
            try
            {
                ListViewItem ProcessItem = drContextMenuStripClassProcessesMenu.Tag as ListViewItem;

                Int32 ProcessId = Convert.ToInt32(ProcessItem.SubItems["ProcessId"].Text);
                String ProcessName = ProcessItem.SubItems["ProcessName"].Text;
                String ProcessModuleName = ProcessItem.SubItems["ModuleName"].Text;

                // Cancelling the privileged execution prompt ends the command before any check on
                // the process is made.
                try
                {
                    // [secure]
                    if(DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.OperatingSystemFilesModification | PrivilegedCommandType.OperatingSystemProcesses) == DialogResult.Cancel) {
                    		return;
                    }

                    // A process that has already exited gets the same refusal message as ids 0, 4
                    // and 8.
                    if (!DRStaticMethods.ProcessOperations.IsProcessAlive(ProcessId) || ProcessId == 0 || ProcessId == 4 || ProcessId == 8)
                    {
                        DRMessageBoxClass.Show("Terminating Operating System Processes is not allowed!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Only a True result asks for confirmation; any other result goes on without
                    // asking.
                    if (DRStaticMethods.ProcessOperations.IsProcessCriticalSystemProcess(ProcessId) == TriStateResult.True)
                    {
                        if (DRMessageBoxClass.Show("The process \"" + ProcessName + " [" + ProcessId.ToString() + "]\" you selected seems to be a critical System Process or has been flagged as critical and hence terminating it could crash your System or lead to instability. Do you really want to continue?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // SELF-TERMINATION CHECKING
                    if(DRStaticData.DeviceRemoverProcess.ProcessId == ProcessId) {
                    		// The comparison is against this program's own process id; Cancel
                    		// stops the command, while OK goes on to the final dialog.
                    		if(DRMessageBoxClass.Show("[WARNING!!!]\n\nYou are about to terminate yourself, means the current running Device Remover Instance. Are you sure about that?", "WARNING: " + this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) {
                    				return;
                    		}
                    }
                    
                    // Show a confirmation message box
                    DRMessageBoxFormEx MsgBoxFormEx = new DRMessageBoxFormEx();
                    // The second button, No, is the default, so pressing Enter on the dialog does
                    // not kill the process.
                    MsgBoxFormEx.Height = 400;
                    MsgBoxFormEx.Width = 480;
                    MsgBoxFormEx.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                    // Create a ListView in Details mode for that entry
                    try
                    {
                        // Each tab is added in its own try, so a failure on one tab leaves the
                        // other tabs and the final question in place.
                        ListView ParentFullProcessPropertyList = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(ProcessItem);
                        MsgBoxFormEx.AddTabPage(ParentFullProcessPropertyList, (ProcessItem.ListView.SmallImageList.Images[ProcessItem.ImageKey] as Bitmap), "Selected Process Details");
                    }
                    catch
                    {
                        // Silence..., does not need to be a worry..
                    }

                    try
                    {
                        // This Process object stays alive while the dialog shows it in a grid; it
                        // is registered for disposal when the dialog closes rather than being
                        // wrapped in a using block.
                        Process KillInformationProcess = Process.GetProcessById(ProcessId);                        
                        MsgBoxFormEx.ObjectsToDisposeOnClose.Add(KillInformationProcess);
                        MsgBoxFormEx.AddTabPageWithPropertyGrid(KillInformationProcess, (ProcessItem.ListView.SmallImageList.Images[ProcessItem.ImageKey] as Bitmap), "Selected Process Live Details", new DeviceRemoverPrivilegedObject(true, true, PrivilegedCommandType.DeviceRemoverProcessModification | PrivilegedCommandType.OperatingSystemProcesses, typeof(Process), new String[] { "ProcessEnvironmentModification" }));
                    }
                    catch
                    {

                    }

                    try
                    {
                        // The version tab is added only for files that load as a valid PE image,
                        // while the file details tab is added for any path; an exception drops any
                        // tab not yet added.
                        Icon FileIcon = DRStaticMethods.GraphicsOperations.GetFileObjectAssociatedIcon(ProcessModuleName, SystemIcons.Application);

                        if(DRStaticMethods.BinaryImageOperations.IsFileValidPEByImageLoad(ProcessModuleName))
                        {
                            MsgBoxFormEx.AddTabPageWithPropertyGrid(FileVersionInfo.GetVersionInfo(ProcessModuleName), FileIcon.ToBitmap(), "Selected Process file Version Details");
                        }

                        MsgBoxFormEx.AddTabPageWithPropertyGrid(new FileInfo(ProcessModuleName), FileIcon.ToBitmap(), "Selected Process file Details");
                    }
                    catch
                    {

                    }

                    if (MsgBoxFormEx.ShowMessageBox("Do you really want to kill the Process:\n\n\"" + ProcessItem.Text + "\" [" + ProcessItem.SubItems[1].Text + "]\n\non your System?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), BeepType.Exclamation, this) == DialogResult.Yes)
                    {
                        // If the process has exited since the dialog opened, this throws and the
                        // user gets the "Could not Kill" message.
                        Process InformationProcess = Process.GetProcessById(ProcessId);
                        // Process.Handle is the runtime's own handle under Mono, so the handle for TerminateProcess is opened by id.
                        IntPtr TerminateHandle = Kernel32API.OpenProcess(ProcessAccessFlags.Terminate, false, (UInt32)ProcessId);

                        try
                        {
                            // The log entry is written before the terminate call, so it is
                            // recorded even when termination fails.
                            WriteMessageLog("Terminating Process:\n-----------------\n" + DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText((ProcessItem.ListView as DRListViewExClass), ProcessItem));

                            // A false return becomes a Win32Exception, which takes its message
                            // from the last Win32 error, and that message is shown by the catch
                            // below.
                            Boolean TermProcReturn = Kernel32API.TerminateProcess(TerminateHandle, 1067u);

                            if (!TermProcReturn)
                            {
                                throw new Win32Exception();
                            }
                        }
                        finally
                        {
                            // The Process object and the opened handle are released whether
                            // termination succeeded or threw.
                            if (InformationProcess != null)
                            {
                                InformationProcess.Dispose();
                            }
                            Kernel32API.CloseHandle(TerminateHandle);
                        }
                    }
                }
                catch (Exception exc)
                {
                    DRMessageBoxClass.Show("Could not Kill the Process \"" + ProcessItem.Text + "\" [" + ProcessItem.SubItems[1].Text + "]. Reason:\n\n" + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
        }
        
        /// <summary>
        /// Opens the dependency tool on the module file of the process stored in the processes menu
        /// Tag; a null Tag or a failed launch shows the error text as a warning.
        /// </summary>
        private void launchDependsdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ShellProcessOperations.LaunchDependencyWalkerOnFile_NonElevatedIfPossible((drContextMenuStripClassProcessesMenu.Tag as ListViewItem).SubItems["ModuleName"].Text);
            }
            catch (Exception exc)
            {
                DRMessageBoxClass.Show("Error: " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
