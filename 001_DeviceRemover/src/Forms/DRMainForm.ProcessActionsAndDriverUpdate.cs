/*
 * Handlers for the main form's context menus: they act on a selected running process, its loaded
 * modules, a service or driver binary, or a device, and they also verify driver catalog files. The
 * process handlers find the process from the ListViewItem stored in
 * drContextMenuStripClassProcessesMenu.Tag, reading its id, name and path from subitems. Window
 * commands instead read a process id from processWindowdrToolStripMenuItemClass.Tag and a command
 * word from the clicked item's Tag. A driver update goes through a privileged-action prompt, a
 * confirmation dialog and an INF file picker, then runs UpdateDriverForPlugAndPlayDevices on a
 * separate STA thread that locks the main form's interface and unlocks it in a finally block. Most
 * handlers report failures in a message box or the standard error dialog rather than letting
 * exceptions escape.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Pipes;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic.CompilerServices;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;


namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Starts a debugger on the process in the menu Tag. It passes a privileged-action prompt,
        /// warns on a critical system process and on this program's own process, then asks for
        /// confirmation in a dialog with detail tabs, logs the session and calls
        /// LaunchSystemDebuggerOnProcess. Every failure, including one reported by the launcher,
        /// ends in the single catch message.
        /// </summary>
        private void debugdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Filled through the ref argument when LaunchSystemDebuggerOnProcess returns false,
            // then thrown so the outer catch shows its message.
            Exception e1 = null;
            ListViewItem li1 = null;
            Int32 processId = 0;
            String processName = String.Empty;

            try
            {
                li1 = this.drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
                // Non-numeric text in the ProcessId subitem makes Convert.ToInt32 throw, and the
                // catch reports that error before any prompt is shown.
                processId = Convert.ToInt32(li1.SubItems["ProcessId"].Text);
                processName = li1.SubItems["ProcessName"].Text;

                // Split on '|' of a string with no separator gives a one-element array. A Cancel
                // result returns before any dialog is built.
                if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses, ("ProcessDebugging").Split('|')) == DialogResult.Cancel) { return; }

                // Only TriStateResult.True raises the warning, so any other result goes on without
                // asking.
                if (DeviceRemover.Globals.DRStaticMethods.ProcessOperations.IsProcessCriticalSystemProcess(processId) == DRDataStructures.TriStateResult.True)
                {
                    // The default button is Button2 (No), so pressing Enter leaves the handler
                    // without debugging.
                    if (DRMessageBoxClass.Show("The process \"" + processName + " [" + processId.ToString() + "]\" you selected seems to be a critical System Process and hence debugging it could crash your System or lead to instability. Do you really want to continue?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No) { return; }
                }

                // Compares against this program's own process id, so a debugger is never attached
                // to the running instance without an explicit OK.
                if (DeviceRemover.Globals.DRStaticData.DeviceRemoverProcess.ProcessId == processId)
                {
                    if (DRMessageBoxClass.Show("[WARNING!!!]\n\nYou are about to debug yourself, means the current running Device Remover Instance. Are you sure about that?", "WARNING: " + Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) { return; }
                }

                // The dialog is created before confirmation so that the detail tabs below can be
                // added to the same window that asks the question.
                DRMessageBoxFormEx drmessageBoxFormEx1 = new DRMessageBoxFormEx();
                drmessageBoxFormEx1.Height = 400;
                drmessageBoxFormEx1.Width = 480;
                drmessageBoxFormEx1.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                // Each tab is added in its own empty catch, so a failure such as a missing image
                // list only leaves that tab out and does not stop the confirmation.
                try
                {
                    ListView lv1 = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(li1);
                    drmessageBoxFormEx1.AddTabPage(lv1, li1.ListView.SmallImageList.Images[li1.ImageKey] as Bitmap, "Selected Process Details");
                }
                catch { }

                try
                {
                    // GetProcessById throws if the process has exited. The live-details tab is
                    // then skipped. When it succeeds, the Process object is handed to
                    // ObjectsToDisposeOnClose instead of being disposed here, because the property
                    // grid tab keeps using it.
                    Process p1 = Process.GetProcessById(processId);
                    drmessageBoxFormEx1.ObjectsToDisposeOnClose.Add(p1);
                    drmessageBoxFormEx1.AddTabPageWithPropertyGrid(p1, li1.ListView.SmallImageList.Images[li1.ImageKey] as Bitmap, "Selected Process Live Details", new DeviceRemover.Globals.DRDataStructures.DeviceRemoverPrivilegedObject(true, true, DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses, typeof(System.Diagnostics.Process), ("ProcessEnvironmentModification").Split('|')));
                }
                catch { }

                // The dialog text uses positional subitems 1 and 3 while the checks above use
                // named subitems, so the column order must stay id at index 1 and path at index 3.
                if (drmessageBoxFormEx1.ShowMessageBox("Do you really want to debug the following Process:\n\nName: " + li1.Text + "\nModule Path: " + li1.SubItems[3].Text + "\nId: " + li1.SubItems[1].Text + "\n\nAre you really sure", Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Question, this) == DialogResult.Yes)
                {
                    // The text comes from the item's columns, keyed by its first column text, and
                    // is logged to the main form before the debugger is launched.
                    string processDescription = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(li1.ListView as DRListViewExClass, li1);

                    DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Starting Debugging Session on Process:\n-----------------\n" + processDescription);

                    // A false result means the launch failed and e1 holds the reason. Throwing it
                    // routes that reason into the same error message as every other failure.
                    if (DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.LaunchSystemDebuggerOnProcess(processId, ref e1) == false)
                    {
                        throw e1;
                    }
                }
            }
            catch (Exception exception1)
            {
                // Every error path above ends here, so the message always names the item text and
                // the parsed process id.
                DRMessageBoxClass.Show("Could not start debugging on Process \"" + li1.Text + " [" + processId.ToString() + "]" + "\". Error: " + exception1.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return;
        }

        /// <summary>
        /// Shows a non-modal information window for the process in the menu Tag. It fills the
        /// window with tabs that are each added independently: the cloned modules list; threads and
        /// handles lists when those pages are present; system performance details for ids 0, 4 and
        /// 8; the item's columns; a live Process grid; and file version and file details grids for
        /// the module path.
        /// </summary>
        private void processPropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem li1 = this.drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
                // This lookup sits outside any inner try, so a process that has already exited
                // sends the whole handler to the catch and no window is shown.
                Process p1 = Process.GetProcessById(Convert.ToInt32(li1.SubItems["ProcessId"].Text));
                String modulePath = li1.SubItems["ModuleName"].Text;
                // This text and the item's column text below make up the message body of the
                // information window.
                String processProperties = DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(p1, false);
                String processItemProperties = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.GetListViewItemProperties(li1, 0);

               DRMessageBoxFormEx drmessageBoxFormEx1 = new DRMessageBoxFormEx();
                drmessageBoxFormEx1.Height = 450;
                drmessageBoxFormEx1.Width = 480;

                try
                {
                    // Clones the main form's loaded-modules list as it currently is. The clone's
                    // menus are cleared and replaced by the standard menu strip, so it does not
                    // carry the main form's module menu.
                    DRListViewExClass lvx1 = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CloneListViewEx(this.drListViewExClassProcessLoadedModulesList, true);
                    lvx1.ContextMenu = null;
                    lvx1.ContextMenuStrip = null;
                    lvx1.AssignStandardContextMenuStrip();
                    drmessageBoxFormEx1.AddTabPage(lvx1, li1.ListView.SmallImageList.Images[li1.ImageKey] as Bitmap, "Selected Process Modules");
                }
                catch { }

                // The threads tab is added only when its page is currently in the tab control, so
                // a page that has been removed produces no tab here.
                if (this.drTabControlClassLoadedModulesAndHandles.TabPages.Contains(this.tabPageProcessThreads))
                {
                    try
                    {
                        DRListViewExClass lvx1 = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CloneListViewEx(this.drListViewExClassProcessRunningThreadsList, true);
                        lvx1.ContextMenu = null;
                        lvx1.ContextMenuStrip = null;
                        lvx1.AssignStandardContextMenuStrip();
                        drmessageBoxFormEx1.AddTabPage(lvx1, li1.ListView.SmallImageList.Images[li1.ImageKey] as Bitmap, "Selected Process Threads");
                    }
                    catch { }
                }

                // Same rule as the threads tab: the handles list is cloned only when its tab page
                // is present.
                if (this.drTabControlClassLoadedModulesAndHandles.TabPages.Contains(this.tabPageProcessOpenHandles))
                {
                    try
                    {
                        DRListViewExClass lvx1 = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CloneListViewEx(this.drListViewExClassProcessOpenHandlesList, true);
                        lvx1.ContextMenu = null;
                        lvx1.ContextMenuStrip = null;
                        lvx1.AssignStandardContextMenuStrip();
                        drmessageBoxFormEx1.AddTabPage(lvx1, li1.ListView.SmallImageList.Images[li1.ImageKey] as Bitmap, "Selected Process Handles");
                    }
                    catch { }
                }

                // Only process ids 0, 4 and 8 get this extra tab.
                if ((p1.Id == 0) || (p1.Id == 4) || (p1.Id == 8))
                {
                    try
                    {                    
                        // Built from whatever object the main form's process property grid
                        // currently shows, not from p1.
                        ListView lv1 = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectFromObjectProperties(this.drPropertyGridClassSelectedProcessProperties.SelectedObject);
                        drmessageBoxFormEx1.AddTabPage(lv1, li1.ListView.SmallImageList.Images[li1.ImageKey] as Bitmap, "System Performance Details");
                    }
                    catch { }
                }

                try
                {
                    // A detail view of the selected row's columns, the same view the debug handler
                    // shows.
                    ListView lv1 = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(li1);
                    drmessageBoxFormEx1.AddTabPage(lv1, li1.ListView.SmallImageList.Images[li1.ImageKey] as Bitmap, "Selected Process Details");
                }
                catch { }
 
                try
                {
                    // Same live Process grid as in the debug handler. Here p1 is put on the
                    // dispose list only after all tabs are added.
                    drmessageBoxFormEx1.AddTabPageWithPropertyGrid(p1, li1.ListView.SmallImageList.Images[li1.ImageKey] as Bitmap, "Selected Process Live Details", new DeviceRemover.Globals.DRDataStructures.DeviceRemoverPrivilegedObject(true, true, DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification | DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses, typeof(System.Diagnostics.Process), ("ProcessEnvironmentModification").Split('|')));
                }
                catch { }
 
                // Both file tabs share one try, so an exception while building the version tab
                // also skips the file details tab.
                try
                {
                    // The version tab needs the path to load as a PE image. The file details tab
                    // below only needs the path to exist.
                    if (DeviceRemover.Globals.DRStaticMethods.BinaryImageOperations.IsFileValidPEByImageLoad(modulePath))
                    {
                        Icon i1 = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(modulePath, SystemIcons.Application);

                        // Falls back to the generic application icon when the icon lookup gives
                        // null, so ToBitmap always has an icon to convert.
                        if (i1 == null)
                        {
                            i1 = SystemIcons.Application;
                        }

                        drmessageBoxFormEx1.AddTabPageWithPropertyGrid(FileVersionInfo.GetVersionInfo(modulePath), i1.ToBitmap(), "Selected Process file Version Details");
                    }

                    if (DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.FileSystemObjectExists(modulePath))
                    {
                        Icon i1 = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(modulePath, SystemIcons.Application);

                        if (i1 == null)
                        {
                            i1 = SystemIcons.Application;
                        }

                        drmessageBoxFormEx1.AddTabPageWithPropertyGrid(new FileInfo(modulePath), i1.ToBitmap(), "Selected Process file Details");
                    }
                }
                catch { }

                // The window is non-modal and the handler returns while it is still open, so p1
                // cannot sit in a using block. The dialog's close list takes over disposal.
                drmessageBoxFormEx1.ObjectsToDisposeOnClose.Add(p1);
                // The title combines the process name, its id and the program's name and version.
                // The icon comes from the item's image list by ImageKey.
                drmessageBoxFormEx1.ShowMessageBoxNonModal("Process Information for Process:\n\n" + processProperties + "\r\n" + processItemProperties, "Process Information for: " + p1.ProcessName + " [" + p1.Id.ToString() + "] ... - " + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, li1.ImageList.Images[li1.ImageKey] as Bitmap, DRWin32API.BeepType.OK, this);
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return;
        }

        private void launchDependsModuledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the first selected row of the loaded-modules list and treats subitem 1 as
                // the module path. With no selection, SelectedItems[0] throws and the error is
                // shown in a message box.
                DeviceRemover.Globals.DRStaticMethods.ShellProcessOperations.LaunchDependencyWalkerOnFile_NonElevatedIfPossible(this.drListViewExClassProcessLoadedModulesList.SelectedItems[0].SubItems[1].Text, null);
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return;
        }

        private void moduleModulePropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Same first-selected-row and subitem-1 path rule as the dependency walker
                // handler.
                DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, this.drListViewExClassProcessLoadedModulesList.SelectedItems[0].SubItems[1].Text);
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
 
            return;
        }

        /// <summary>
        /// Delete with at least one selected row kills the first selected process. With no
        /// selection the key is ignored.
        /// </summary>
        private void drListViewExClassSystemRunningProcesses_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (drListViewExClassSystemRunningProcesses.SelectedItems.Count > 0)
                {
                    // The kill routine takes the process from the menu's Tag, as the menu sets it.
                    drContextMenuStripClassProcessesMenu.Tag = drListViewExClassSystemRunningProcesses.SelectedItems[0];
                    this.KillSelectedProcessFromProcessesList();
                }
            }

            return;
        }

        /// <summary>
        /// Saves the text form of the Tag item to a file chosen inside SaveStringToFile. A
        /// confirmation is shown only when a path comes back through the out parameter.
        /// </summary>
        private void saveProcessesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem li1 = this.drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
                string processText = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(this.drListViewExClassSystemRunningProcesses, li1);
                string savedFilePath = string.Empty;
                DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.SaveStringToFile(processText, DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Process Information ...", out savedFilePath);

                // A null or empty path means nothing was saved, so nothing is reported.
                if (!string.IsNullOrEmpty(savedFilePath))
                {
                    DRMessageBoxFormEx drmessageBoxForm1 = new DRMessageBoxFormEx();
                    drmessageBoxForm1.Height = 400;
                    // Only the height is set, so the saved text and path are shown in a taller
                    // window of default width.
                    drmessageBoxForm1.ShowMessageBox("The following Informaton:\n\n" + processText + "\n\nhas been saved successfully to:\n\n\"" + savedFilePath + "\"", "Saved Process Information ...", MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, this);
                }
            }
            catch (Exception exception1)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception1, this);
            }

            return;
        }

        /// <summary>
        /// Prints the column text of the Tag item. The same string, with the item text and machine
        /// name, is used for both the job title and the header.
        /// </summary>
        private void printProcessInformationdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem li1 = this.drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
                string processProperties = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.GetListViewItemProperties(li1, 0);

                DeviceRemover.Globals.DRStaticMethods.PrintingOperations.PrintStringWithPhysicalPrinter("Process Details for Process named " + li1.Text + " on " + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName, processProperties, "Process Details for Process named " + li1.Text + " on " + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName, true);
            }
            catch (Exception exception1)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception1, this);
            }
 
            return;
        }

        /// <summary>
        /// Runs the window command named by the clicked item's Tag on the main window of the
        /// process whose id is in processWindowdrToolStripMenuItemClass.Tag. That Tag must hold a
        /// boxed int, because the (int) unboxing throws on any other type.
        /// </summary>
        private void WindowOperationsdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                DRToolStripMenuItemClass clickedMenuItem = sender as DRToolStripMenuItemClass;
                // ToUpperInvariant makes the Tag match the case labels whatever its casing, for
                // example "front" matches FRONT.
                String windowCommand = (clickedMenuItem.Tag as String).ToUpperInvariant();

                // The using block releases the Process handle once the command and the log line
                // are done.
                using (Process p1 = Process.GetProcessById((int)processWindowdrToolStripMenuItemClass.Tag))
                {
                    IntPtr h1 = p1.MainWindowHandle;

                    // A process without a main window has a zero handle. Throwing here stops every
                    // command and shows the standard error dialog.
                    if (h1 == IntPtr.Zero)
                    {
                        throw new Win32Exception(1400);
                    }

                    switch (windowCommand)
                    {
                        case "FRONT":
                            {
                                // A minimized window is restored first and then shown. Both calls
                                // are asynchronous and return without waiting for the target
                                // window.
                                if (DeviceRemover.Globals.DRWin32API.User32API.IsIconic(h1))
                                {
                                    DeviceRemover.Globals.DRWin32API.User32API.ShowWindowAsync(h1, DRWin32API.ShowWindowConstants.Restore);
                                }

                                DeviceRemover.Globals.DRWin32API.User32API.ShowWindowAsync(h1, DRWin32API.ShowWindowConstants.Show);

                                break;
                            }
                        case "RESTORE":
                            {
                                DeviceRemover.Globals.DRWin32API.User32API.ShowWindowAsync(h1, DRWin32API.ShowWindowConstants.Restore);

                                break;
                            }
                        case "MINIMIZE":
                            {
                                DeviceRemover.Globals.DRWin32API.User32API.ShowWindowAsync(h1, DRWin32API.ShowWindowConstants.Minimize);

                                break;
                            }
                        case "MAXIMIZE":
                            {
                                DeviceRemover.Globals.DRWin32API.User32API.ShowWindowAsync(h1, DRWin32API.ShowWindowConstants.Maximize);

                                break;
                            }
                        case "CLOSE":
                            {
                                // Cancel at the privileged prompt returns at once. The following
                                // Yes/No question defaults to No.
                                if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses) == DialogResult.Cancel) { return; }

                                if (DRMessageBoxClass.Show("Do you really want to close the Window for the Process:\n\nProcess Name: " + p1.ProcessName + "\nProcess Id: " + p1.Id.ToString() + "\nWindow Text: " + p1.MainWindowTitle + "\n\nAre you sure?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) { break; }

                                // SendMessage asks the window to close with WM_CLOSE and waits
                                // until the target window has handled the message. The owning
                                // process may still decline to close.
                                DeviceRemover.Globals.DRWin32API.User32API.SendMessage(h1, DRWin32API.SendMessageConstants.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);

                                break;
                            }
                        case "HWND_TOPMOST":
                            {
                                // The item's Checked state decides the direction: checked sends
                                // the window to not-topmost, unchecked makes it topmost. The flags
                                // keep the window's size and position.
                                if (topmostWindowdrToolStripMenuItemClass.Checked == true)
                                {
                                    DeviceRemover.Globals.DRWin32API.User32API.SetWindowPos(h1, DRWin32API.WndInsertAfterValue.HWND_NOTOPMOST, 0, 0, 0, 0, DRWin32API.WindowPositionFlags.SWP_SHOWWINDOW | DRWin32API.WindowPositionFlags.SWP_NOSIZE | DRWin32API.WindowPositionFlags.SWP_NOMOVE);
                                }
                                else
                                {
                                    DeviceRemover.Globals.DRWin32API.User32API.SetWindowPos(h1, DRWin32API.WndInsertAfterValue.HWND_TOPMOST, 0, 0, 0, 0, DRWin32API.WindowPositionFlags.SWP_SHOWWINDOW | DRWin32API.WindowPositionFlags.SWP_NOSIZE | DRWin32API.WindowPositionFlags.SWP_NOMOVE);
                                }

                                // Returns before the log line, so topmost changes are not logged.
                                return;
                            }
                        // An unknown command word does nothing to the window but still reaches the
                        // log line.
                        default: { break; }
                    }

                    // Concatenating clickedMenuItem uses the item's ToString, and the window text
                    // is read again after the command has run.
                    WriteMessageLog("Window Command \"" + clickedMenuItem + "\" on Window [" + h1.ToString() + "], Window Text:  \"" + DeviceRemover.Globals.DRWin32API.User32API.GetWindowText(h1) + "\" ...");
                }
            }
            catch (Exception exception1)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exception1, this);
            }

            return;
        }

        private void processModulePropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // The path comes from the ModuleName subitem of the Tag item. A null Tag causes a
                // NullReferenceException that is shown as an error.
                DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, (drContextMenuStripClassProcessesMenu.Tag as ListViewItem).SubItems["ModuleName"].Text);
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
 
            return;
        }

        private void backupSelectedProcessBinarydrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Backs up the file at the ModuleName path of the selected process, with the same
                // Tag lookup as the properties handler.
                DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, (drContextMenuStripClassProcessesMenu.Tag as ListViewItem).SubItems["ModuleName"].Text, "backed-up");
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
 
            return;
        }

        private void backupModuleFileInMemLoadDrvdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Here the Tag holds the driver file path directly. The as cast gives null when
                // the Tag is not a string.
                DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, this.drContextMenuStripClassInMemoryLoadedDrivers.Tag as String, "backed-up");
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return;
        }

        private void backupBinaryFileForServicedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // The service name is stored in this menu item's own Tag, not in the context
                // menu's.
                String serviceName = backupBinaryFileForServicedrToolStripMenuItemClass.Tag as String;
                // The entry is found by the whole text of its first column, ignoring case.
                ListViewItem li1 = DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, serviceName);

                // A name that no longer matches a row, for example after the view is rebuilt,
                // gives an explicit readable error rather than a null dereference.
                if (li1 == null)
                {
                    throw new Exception("Could not find the selected Services/Drivers Entry in the View.");
                }

                // The backup uses the ServiceFixedBinaryPath column of the matching row.
                DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, li1.SubItems["ServiceFixedBinaryPath"].Text, "backed-up");

            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
 
            return;
        }

        /// <summary>
        /// Public entry for an INF-based driver update, also used by the menu handler. The order
        /// is: privileged prompt, confirmation with a device grid, INF file picker, then a worker
        /// thread. The method returns as soon as the thread starts. A null device does nothing
        /// after the prompt.
        /// </summary>
        public void RequestDeviceDriverUpdateFromINFFile(DRDataStructures.DeviceInstanceObject dioSelectedDevice)
        {
            DRMessageBoxFormEx drmessageBoxFormEx1 = null;
            String deviceInfoString = String.Empty;
            // Index 0 holds the device and index 1 the INF path.
            // UpdateDriverForPlugAndPlayDevicesThread reads them in exactly this order.
            object[] threadArguments = null;

            try
            {
                if (DeviceRemover.Globals.DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment) == DialogResult.Cancel) { return; }

                if (dioSelectedDevice != null)
                {
                    drmessageBoxFormEx1 = new DRMessageBoxFormEx();
                    drmessageBoxFormEx1.Height = 400;
                    drmessageBoxFormEx1.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                    try
                    {
                        drmessageBoxFormEx1.AddTabPageWithPropertyGrid(dioSelectedDevice, dioSelectedDevice.DeviceClassIcon, "Selected Device Details");
                    }
                    catch { }

                    deviceInfoString = DeviceRemover.Globals.DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);

                    // Only No returns. The dialog offers Yes/No with No as the default, so the
                    // update goes on only after an explicit Yes.
                    if (drmessageBoxFormEx1.ShowMessageBox("Do you really want to start a INF file based Device Driver Update on the following Device:\n\n\"" + deviceInfoString + "\"\n\non your System? Are you really sure?", Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this) == DialogResult.No) { return; }

                    // The same open-file dialog is shared with the catalog verifier, so its title
                    // and filter are set again on every use.
                    this.openFileDialogGenericOpenFileDialog.Title = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the INF-File for the Driver to Update from ...";
                    this.openFileDialogGenericOpenFileDialog.Filter = "Inf files (*.inf)|*.inf|All files|*";
                    this.openFileDialogGenericOpenFileDialog.FilterIndex = 0;

                    // Any result other than Cancel carries on with the chosen file name.
                    if (this.openFileDialogGenericOpenFileDialog.ShowDialog(this) != DialogResult.Cancel)
                    {
                        threadArguments = new object[] { dioSelectedDevice, this.openFileDialogGenericOpenFileDialog.FileName };

                        ParameterizedThreadStart threadParameterizedThread1 = this.UpdateDriverForPlugAndPlayDevicesThread;
                        // A Thread is a foreground thread unless IsBackground is set, so it keeps
                        // the process alive until the update finishes.
                        Thread thread1 = new Thread(threadParameterizedThread1);
                        thread1.Name = "threadUpdateDriverThread";
                        // The apartment state must be set before Start. The thread runs in STA
                        // mode.
                        thread1.SetApartmentState(ApartmentState.STA);
                        thread1.Start(threadArguments);
                    }
                }
            }
            catch (Exception ex1)
            {
                // Unlocks the interface before the error dialog is shown, so a failure here never
                // leaves the form locked.
                LockMainFormUserInterface(false);

                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex1, this);
            }

            return;
        }

        private void updateDeviceDriverFromINFFiledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // GetSelectedDevice may return null, in which case the request ends silently after the
            // privileged prompt.
            this.RequestDeviceDriverUpdateFromINFFile(this.GetSelectedDevice());
            return;
        }

        /// <summary>
        /// Runs on the worker thread. The arguments are cast before the try, so the caller must
        /// pass the two-element array built in RequestDeviceDriverUpdateFromINFFile. The form's
        /// log, lock and rebuild methods are called from this thread.
        /// </summary>
        private void UpdateDriverForPlugAndPlayDevicesThread(object parameters)
        {
            object[] threadArguments = parameters as object[];
            DRDataStructures.DeviceInstanceObject dio = threadArguments[0] as DRDataStructures.DeviceInstanceObject;
            String infFilePath = threadArguments[1].ToString();
            String failureReason = string.Empty;
            String deviceInfoString = string.Empty;
            IntPtr rebootRequired = IntPtr.Zero;

            try
            {
                deviceInfoString = DeviceRemover.Globals.DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dio);

                WriteMessageLog("Starting Driver update from Inf-File \"" + infFilePath + "\" started for Device:");
                WriteMessageLogNoDate(deviceInfoString);
                WriteMessageLog("Please wait,...");

                // Locked after the start of the update is logged. The finally block unlocks it on
                // success, on failure and on exception.
                LockMainFormUserInterface(true);

                // The main window handle is passed as the parent for any setup UI. With no install
                // flags, a driver is only installed when it is a better match than the current
                // one. The reboot flag is returned in rebootRequired but is not read.
                if (DeviceRemover.Globals.DRWin32API.DeviceManagerAPI.UpdateDriverForPlugAndPlayDevices(Handle, dio.DeviceHardwareId, infFilePath, DRWin32API.UpdateDriverForPlugAndPlayDevicesFlags.INSTALLFLAG_ZERO_NO_FLAG_SET, ref rebootRequired))
                {
                    WriteMessageLog("Starting Driver update from Inf-File \"" + infFilePath + "\" started for Device:");
                    WriteMessageLogNoDate(deviceInfoString);
                    WriteMessageLog("was successful!");

                    DRMessageBoxClass.Show("Updating the Driver for Device named:\n\n" + deviceInfoString + "\n\nwith the Inf-File in:\n\n\"" + infFilePath + "\"\n\nwas successfully.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The view is rebuilt after either outcome so it shows the device's current
                    // driver state.
                    BuildCurrentViewInformation();
                }
                else
                {
                    // A Win32Exception built without arguments takes the thread's last Win32
                    // error. It is created right after the failed call, before the log or message
                    // box calls can overwrite that error.
                    failureReason = new Win32Exception().Message;

                    WriteMessageLog("Starting Driver update from Inf-File \"" + infFilePath + "\" started for Device:");
                    WriteMessageLogNoDate(deviceInfoString);
                    WriteMessageLog("failed. Reason: " + failureReason);

                    DRMessageBoxClass.Show("Updating the Driver for Device named:\n\n" + deviceInfoString + "\n\nwith the Inf-File in:\n\n\"" + infFilePath + "\"\n\nfailed. The Reason was: " + failureReason, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    BuildCurrentViewInformation();
                }
            }
            catch (Exception ex)
            {
                DRMessageBoxClass.Show("Error: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                LockMainFormUserInterface(false);
            }
        }

        private void markFileForDeleteOnRebootdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // The helper asks for the file path and the file details itself, so this handler
            // passes only the owner window.
            DeviceRemover.Globals.DRStaticMethods.FileSystemOperations.MarkFileDeleteOnSystemBootWithFileDetailsPromptForFilePath(this);
            return;
        }

        /// <summary>
        /// Verifies a user-chosen catalog file and shows the raw result, the last Win32 error text
        /// and a message translation.
        /// </summary>
        private void verifyDriverCatalogFiledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the title and filter are reset here, so FilterIndex keeps whatever value it
                // was last given by another handler.
                this.openFileDialogGenericOpenFileDialog.Title = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the Cat-File to verify ...";
                this.openFileDialogGenericOpenFileDialog.Filter = "Cat files (*.cat)|*.cat|All files|*";

                if (this.openFileDialogGenericOpenFileDialog.ShowDialog(this) != DialogResult.Cancel)
                {
                    DRWin32API.VerifyCatalogFileResult verificationResult = DeviceRemover.Globals.DRWin32API.SetupAPI.VerifyCatalogFile(this.openFileDialogGenericOpenFileDialog.FileName);
                    // This default text is kept unless the result, read as an NTSTATUS, can be
                    // turned into an exception. The helper returns null when it cannot.
                    String resultTranslation = new Win32Exception(13186).Message;
                    Exception ex1 = DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.GetExceptionFromNtStatusNULLOnFail((DeviceRemover.Globals.DRWin32API.NTSTATUS)verificationResult);

                    if (ex1 != null)
                    {
                        resultTranslation = ex1.Message;
                    }

                    // This second Win32Exception reads the last error as it stands after both
                    // calls above, so it reflects whichever of them last set it.
                    String verificationReport = "The Verification Process of the File:\n\n\"" + this.openFileDialogGenericOpenFileDialog.FileName + "\"\n\nreturned the following Informations:\n\nVerification Result: " + verificationResult.ToString() + "\n\nWin32 Last Error: " + new Win32Exception().Message + "\n\nVerification Result Message Translation: " + resultTranslation;

                    DRMessageBoxClass.Show(verificationReport, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex2)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex2, this);
            }

            return;
        }
    }
}
