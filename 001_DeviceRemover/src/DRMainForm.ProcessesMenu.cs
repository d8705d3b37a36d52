/*
 * Runs the running-processes and loaded-modules context menus of the main form and the actions
 * behind them: killing a process, launching a dependency viewer, breaking into a process for
 * debugging, and showing process or module property dialogs. Each menu's Opening handler relabels
 * its items with the selected row, rebuilds the copy and online-search submenus, and stores the
 * selected ListViewItem in the menu's Tag. The process action handlers read that Tag, not the live
 * selection, so the menu must have opened, or the Delete key must have set the Tag, before they
 * run. The module menu also reads the process menu's Tag to get the owning process name. Kill and
 * debug first pass a privileged-operation dialog and a confirmation box with detail tabs; failures
 * go either to a plain message box or to the exception form.
 */
#region Using directives

using System;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

using DeviceRemover.Globals;

using System.IO;
using System.Management;
using Microsoft.Win32;

using System.Reflection;
using System.Web;

using DeviceRemover.Forms;
using DeviceRemover.Classes;


#endregion

namespace DeviceRemover
{
    internal partial class DRMainForm
    :
    DeviceRemover.Classes.DRBaseForm
    {

        /// <summary>
        /// Prepares the process menu each time it opens. With exactly one row selected it checks
        /// whether a debugger is attached, stores the row in the menu's Tag, relabels every item
        /// with "Name [Id]" and sets which items are enabled. With zero or several rows selected it
        /// disables all items and shows "Nothing Selected" labels.
        /// </summary>
        private void drContextMenuStripClassProcessesMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // The Tag is cleared first, so a failure or a cancelled opening below never leaves
                // an earlier row for the click handlers to act on.
                drContextMenuStripClassProcessesMenu.Tag = null;

                // The Debug item is turned off on Windows 2000 here; the debug click handler also
                // refuses that platform on its own.
                bool IsW2K = DRStaticMethods.WindowsInformation.IsWindowsW2K();

                if (IsW2K)
                {
                    debugdrToolStripMenuItemClass.Enabled = false;
                }
                else
                {
                    debugdrToolStripMenuItemClass.Enabled = true;
                }

                // The copy and search submenus are rebuilt on every opening, so clearing them
                // keeps entries from an earlier selection out of the new list.
                copyProcessPropertydrToolStripMenuItemClass.DropDownItems.Clear();
                openOnlineSearchForProcessPropertydrToolStripMenuItemClass.DropDownItems.Clear();

                // Only a single selection counts. Selecting two rows falls to the else branch,
                // which disables the whole menu.
                if (drListViewExClassSystemRunningProcesses.SelectedItems.Count == 1)
                {
                    ListViewItem SelectedProcessListViewItem = drListViewExClassSystemRunningProcesses.SelectedItems[0];

                    // The process ID is read from the second column. If the process has already
                    // exited, GetProcessById throws, and the outer catch closes the menu and shows
                    // the exception form.
                    Process SelectedProcess = Process.GetProcessById(Convert.ToInt32(SelectedProcessListViewItem.SubItems[1].Text));

                    // Errors in this check, such as access denied when reading the Handle of a
                    // protected process, are swallowed, so the menu still opens without the
                    // warning.
                    try
                    {
                        if (DRStaticMethods.DebuggingOperations.IsRemoteDebuggerPresent(SelectedProcess.Handle))
                        {
                            DRMessageBoxFormEx ProcessDebuggingHandleMessageBox = new DRMessageBoxFormEx();

                            DRPropertyGridClass SelectedProcessPropertyGrid;

                            ProcessDebuggingHandleMessageBox.Height = 300;
                            SelectedProcessPropertyGrid = new DRPropertyGridClass();
                            SelectedProcessPropertyGrid.SelectedObject = SelectedProcess;

                            // The tab icon is looked up in the list's small image list by the
                            // process ID as a string, so the list's images must be keyed by ID.
                            ProcessDebuggingHandleMessageBox.AddTabPage(SelectedProcessPropertyGrid, (Bitmap)SelectedProcessListViewItem.ListView.SmallImageList.Images[SelectedProcess.Id.ToString()], "Selected Process Information");

                            // The second button (No) is the default, so pressing Enter on the
                            // warning cancels rather than proceeds.
                            ProcessDebuggingHandleMessageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                            DialogResult SelectionResult;

                            SelectionResult = ProcessDebuggingHandleMessageBox.ShowMessageBox("W A R N I N G !!!" + "\n\nThe selected Process is possibly being debugged by another Process and processing it may will lead to Data loss on the selected Process. Avoid any Modification of the Process, especially do not terminate it. Please look at the \"Selected Process Information\" Tab Page for more Details! Do you want to proceed on that Process?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this);


                            if (SelectionResult == DialogResult.No)
                            {
                                // Cancelling stops the menu from opening. The Tag stays null
                                // because it is assigned only after this check.
                                e.Cancel = true;

                                return;
                            }
                        }
                    }
                    catch (System.Exception) { }


                    // From here on, every process action handler works on this row through the
                    // menu's Tag.
                    drContextMenuStripClassProcessesMenu.Tag = SelectedProcessListViewItem;

                    // Here the ID is read by column key, while the lookup above uses column index
                    // 1. Both must point to the same column.
                    string SelectedProcessID = SelectedProcessListViewItem.SubItems["ProcessId"].Text;
                    string SelectedProcessNameAndId = SelectedProcessListViewItem.Text + " [" + SelectedProcessID + "]";

                    killProcessdrToolStripMenuItemClass.Text = "Kill Process: " + SelectedProcessNameAndId;
                    launchDependsdrToolStripMenuItemClass.Text = "Launch Depends on: " + SelectedProcessNameAndId;
                    debugdrToolStripMenuItemClass.Text = "Debug: " + SelectedProcessNameAndId;
                    processPropertiesdrToolStripMenuItemClass.Text = "Process Properties for: " + SelectedProcessNameAndId;
                    saveProcessesdrToolStripMenuItemClass.Text = "Save Information for Process: " + SelectedProcessNameAndId;
                    printProcessInformationdrToolStripMenuItemClass.Text = "Print Process Information for: " + SelectedProcessNameAndId;
                    processModulePropertiesdrToolStripMenuItemClass.Text = "Process Module Properties for: " + SelectedProcessNameAndId;
                    openProcessLocationProcessdrToolStripMenuItemClass.Text = "Open Process Binary Location for: " + SelectedProcessNameAndId;
                    reloadSelectedProcessInformationdrToolStripMenuItemClass.Text = "Reload Information for: " + SelectedProcessNameAndId;
                    copyProcessPropertydrToolStripMenuItemClass.Text = "Copy Process Property for: " + SelectedProcessNameAndId;
                    openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Text = "Open Online Search with Process Property for: " + SelectedProcessNameAndId;
                    markFileForDeletionProcessdrToolStripMenuItemClass.Text = "Mark File for Deletion on System Boot for Process: " + SelectedProcessNameAndId;
                    backupAllSelectedProcessModulesdrToolStripMenuItemClass.Text = "Backup all Process Modules for Process: " + SelectedProcessNameAndId;
                    backupSelectedProcessBinarydrToolStripMenuItemClass.Text = "Backup Binary File for Process: " + SelectedProcessNameAndId;


                    // Both submenus are filled from the same selected row. One copies a column
                    // value to the clipboard and the other opens an online search for it.
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(copyProcessPropertydrToolStripMenuItemClass, SelectedProcessListViewItem, DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard, null);
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(openOnlineSearchForProcessPropertydrToolStripMenuItemClass, SelectedProcessListViewItem, DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);

                    // For process IDs 4 and 8 only three items stay usable: properties, module
                    // backup and reload. The string comparison needs the exact text, so "4"
                    // matches but " 4" does not.
                    if ((SelectedProcessID == "4") || (SelectedProcessID == "8"))
                    {
                        DRStaticMethods.ControlOperations.EnableAllContextMenuStripClassItems(drContextMenuStripClassProcessesMenu, false);

                        processPropertiesdrToolStripMenuItemClass.Enabled = true;
                        backupAllSelectedProcessModulesdrToolStripMenuItemClass.Enabled = true;
                        reloadSelectedProcessInformationdrToolStripMenuItemClass.Enabled = true;
                    }
                    else
                    {
                        // For any other process everything is enabled first, and the window items
                        // are then adjusted to the process.
                        DRStaticMethods.ControlOperations.EnableAllContextMenuStripClassItems(drContextMenuStripClassProcessesMenu, true);

                        // The window submenu is enabled only when the process has a main window. A
                        // handle of 0 converts to false, and any nonzero handle, for example
                        // 0x000A0B2C, converts to true.
                        processWindowdrToolStripMenuItemClass.Enabled = Convert.ToBoolean(SelectedProcess.MainWindowHandle.ToInt32());

                        if (processWindowdrToolStripMenuItemClass.Enabled)
                        {
                            // HandleRef keeps this form alive for the length of the native call.
                            // The value is read at index -20 of the main window.
                            IntPtr ProcessWindowLongPtr = DRWin32API.User32API.GetWindowLongPtr(new HandleRef(this, SelectedProcess.MainWindowHandle), -20);
                            // The topmost check mark follows whether bit value 8 is set in that
                            // value. For example 0x108 & 8 = 8, so the item is checked, and 0x100
                            // & 8 = 0, so it is unchecked.
                            topmostWindowdrToolStripMenuItemClass.Checked = Convert.ToBoolean(ProcessWindowLongPtr.ToInt32() & 8);
                        }


                        // The window submenu's Tag holds either the Process or IntPtr.Zero, so
                        // code reading it must check which type it got.
                        if (processWindowdrToolStripMenuItemClass.Enabled)
                        {
                            processWindowdrToolStripMenuItemClass.Tag = SelectedProcess;
                        }
                        else
                        {
                            processWindowdrToolStripMenuItemClass.Tag = IntPtr.Zero;
                        }
                    }

                }
                else
                {
                    // Covers both no selection and multiple selection, because only a count of
                    // exactly one takes the branch above.
                    DRStaticMethods.ControlOperations.EnableAllContextMenuStripClassItems(drContextMenuStripClassProcessesMenu, false);

                    drContextMenuStripClassProcessesMenu.Tag = null;

                    killProcessdrToolStripMenuItemClass.Text = "Kill Process: Nothing Selected";
                    launchDependsdrToolStripMenuItemClass.Text = "Launch Depends on: Nothing selected";
                    debugdrToolStripMenuItemClass.Text = "Debug: Nothing selected";
                    processPropertiesdrToolStripMenuItemClass.Text = "Process Properties for: Nothing Selected";
                    saveProcessesdrToolStripMenuItemClass.Text = "Save Information for Process: Nothing Selected";
                    printProcessInformationdrToolStripMenuItemClass.Text = "Print Process Information for: Nothing Selected";
                    processModulePropertiesdrToolStripMenuItemClass.Text = "Process Module Properties for: Nothing Selected";
                    openProcessLocationProcessdrToolStripMenuItemClass.Text = "Open Process Binary Location for: Nothing Selected";
                    reloadSelectedProcessInformationdrToolStripMenuItemClass.Text = "Reload Information for: Nothing Selected";
                    copyProcessPropertydrToolStripMenuItemClass.Text = "Copy Process Property for: Nothing Selected";
                    openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Text = "Open Online Search with Process Property for: Nothing Selected";
                    markFileForDeletionProcessdrToolStripMenuItemClass.Text = "Mark File for Deletion on System Boot for Process: Nothing Selected";
                    backupAllSelectedProcessModulesdrToolStripMenuItemClass.Text = "Backup all Process Modules for Process: Nothing selected";
                    backupSelectedProcessBinarydrToolStripMenuItemClass.Text = "Backup Binary File for Process: Nothing Selected";
                }

            }
            catch (System.Exception exc)
            {
                // The menu is closed before the error is reported, so a half-prepared menu is
                // never left on screen.
                drContextMenuStripClassProcessesMenu.Close(ToolStripDropDownCloseReason.CloseCalled);

                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm ExceptionMessageBox = new DRExceptionForm(this, exc, new StackTrace(true));
                ExceptionMessageBox.ShowDialog();
            }
        }

        /// <summary>
        /// Prepares the module menu. The whole strip is enabled only while some module row is
        /// selected, and with exactly one row it relabels the items with the module path, stores
        /// the row in its own Tag and rebuilds the copy and search submenus.
        /// </summary>
        private void drContextMenuStripClassProcessModules_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Count 0 converts to false and any other count to true, so two selected modules
                // still enable the strip but take the "Nothing selected" labels below.
                drContextMenuStripClassProcessModules.Enabled = Convert.ToBoolean(drListViewExClassProcessLoadedModulesList.SelectedItems.Count);

                copyModulePropertydrToolStripMenuItemClass.DropDownItems.Clear();
                openOnlineSearchWithModulePropertydrToolStripMenuItemClass.DropDownItems.Clear();

                if (drListViewExClassProcessLoadedModulesList.SelectedItems.Count == 1)
                {

                    // The owning process comes from the process menu's Tag, not from this list. If
                    // the process menu never opened with a single selection, the Tag is null, the
                    // SubItems access throws, and the catch hides this menu.
                    ListViewItem SelectedProcessListViewItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;

                    Convert.ToInt32(SelectedProcessListViewItem.SubItems["ProcessId"].Text);
                    string SelectedProcessName = SelectedProcessListViewItem.SubItems["ProcessName"].Text;

                    ListViewItem SelectedModuleListViewItem = drListViewExClassProcessLoadedModulesList.SelectedItems[0];
                    drContextMenuStripClassProcessModules.Tag = SelectedModuleListViewItem;


                    // The label uses the first column of the module row, while the Depends and
                    // properties click handlers read the path from column index 1.
                    string SelectedModulePath = drListViewExClassProcessLoadedModulesList.SelectedItems[0].Text;

                    moduleModulePropertiesdrToolStripMenuItemClass.Text = "Module File Properties for: " + SelectedModulePath;
                    launchDependsModuledrToolStripMenuItemClass.Text = "Launch Depends on: " + SelectedModulePath;
                    openModuleLocationProcessModuledrToolStripMenuItemClass.Text = "Open Module Binary Location for: " + SelectedModulePath;
                    loadedModulePropertiesdrToolStripMenuItemClass.Text = "Loaded Module Properties for: " + SelectedModulePath;
                    copyModulePropertydrToolStripMenuItemClass.Text = "Copy Module Property for: " + SelectedModulePath;
                    openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Text = "Open Online Search with Module Property for: " + SelectedModulePath;
                    markFileForDeletionModuledrToolStripMenuItemClass.Text = "Mark File for Deletion on System Boot for Module: " + SelectedModulePath;
                    backupModuleBinaryFiledrToolStripMenuItemClass.Text = "Backup Binary Module File: " + SelectedModulePath;

                    // The save item is labelled with the process name, because the list being
                    // saved belongs to the process, not to the single module.
                    drToolStripMenuItemClassSaveModulesList.Text = "Save Modules List for: " + SelectedProcessName;


                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(copyModulePropertydrToolStripMenuItemClass, SelectedModuleListViewItem, DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard, null);
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(openOnlineSearchWithModulePropertydrToolStripMenuItemClass, SelectedModuleListViewItem, DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);
                }
                else
                {
                    drContextMenuStripClassProcessModules.Tag = null;


                    moduleModulePropertiesdrToolStripMenuItemClass.Text = "Module File Properties for: Nothing selected";
                    launchDependsModuledrToolStripMenuItemClass.Text = "Launch Depends on: Nothing selected";
                    openModuleLocationProcessModuledrToolStripMenuItemClass.Text = "Open Module Binary Location for: Nothing selected";
                    loadedModulePropertiesdrToolStripMenuItemClass.Text = "Loaded Module Properties for: Nothing Selected";
                    openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Text = "Open Online Search with Module Property for: Nothing selected";
                    copyModulePropertydrToolStripMenuItemClass.Text = "Copy Module Property for: Nothing Selected";
                    markFileForDeletionModuledrToolStripMenuItemClass.Text = "Mark File for Deletion on System Boot for Module: Nothing Selected";
                    backupModuleBinaryFiledrToolStripMenuItemClass.Text = "Backup Binary Module File: Nothing Selected";

                    drToolStripMenuItemClassSaveModulesList.Text = "Save Modules List for: Nothing Selected";
                }
            }
            catch (System.Exception exc)
            {
                // Hide is used here, whereas the process menu's error path calls Close with
                // CloseCalled.
                drContextMenuStripClassProcessModules.Hide();

                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                WriteMessageLog("Error: " + exc.ToString());

                DRExceptionForm ExceptionMessageBox = new DRExceptionForm(this, exc, new StackTrace(true));
                ExceptionMessageBox.ShowDialog();
            }
        }

        private void killProcessdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            KillSelectedProcessFromProcessesList();
        }

        /// <summary>
        /// This is shared by the menu item and the Delete key. Both paths depend on the process
        /// menu's Tag, which the Delete key sets from the current selection before calling this.
        /// </summary>
        private void KillSelectedProcessFromProcessesList()
        {
            try
            {
                // The target row comes only from the Tag. A null Tag throws here, outside the
                // inner try, so it reaches the exception form instead of the "Could not Kill" box.
                ListViewItem SelectedProcessListViewItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;

                int SelectedProcessID = Convert.ToInt32(SelectedProcessListViewItem.SubItems["ProcessId"].Text);

                // The ModuleName column is taken as the process's binary path and used for the
                // file tabs below.
                string ModulePath = SelectedProcessListViewItem.SubItems["ModuleName"].Text;

                try
                {
                    // The privileged-operation dialog runs before any prompt, and cancelling it
                    // ends the kill without further messages.
                    DRPrivilegedOperationSurfaceForm PrivilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses, null);
                    PrivilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

                    if (PrivilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }


                    // Killing this program's own process needs an extra OK/Cancel confirmation,
                    // with Cancel as the default button.
                    if (DRStaticData.DeviceRemoverProcess.ProcessID == SelectedProcessID)
                    {
                        DialogResult AllowTermianteSelfResult = MessageBox.Show("[W A R N I N G ! ! !] \n\nYou are about to terminate yourself, means the current running Device Remover Instance. Are you sure about that?", "WARNING: " + this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                        if (AllowTermianteSelfResult == DialogResult.Cancel)
                        {
                            return;
                        }
                    }



                    DRMessageBoxFormEx KillPromptMessageBox = new DRMessageBoxFormEx();

                    KillPromptMessageBox.Height = 400;
                    KillPromptMessageBox.Width = 480;
                    KillPromptMessageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;


                    try
                    {
                        int integerTest = drListViewExClassProcessServicesList.Items.Count;
                    }
                    catch (Exception) { }

                    // Each detail tab is built in its own try, so a tab that cannot be made, for
                    // example because the process denies access or the file is gone, is simply
                    // left out and the prompt still appears.
                    try
                    {
                        ListView ProcessDetailsListView = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(SelectedProcessListViewItem);

                        KillPromptMessageBox.AddTabPage(ProcessDetailsListView, (Bitmap)SelectedProcessListViewItem.ListView.SmallImageList.Images[SelectedProcessListViewItem.ImageKey], "Selected Process Details");
                    }
                    catch (Exception) { }


                    try
                    {
                        DRPropertyGridClass ProcessPropertyGrid = new DRPropertyGridClass();
                        ProcessPropertyGrid.SelectedObject = Process.GetProcessById(SelectedProcessID);

                        KillPromptMessageBox.AddTabPage(ProcessPropertyGrid, (Bitmap)SelectedProcessListViewItem.ListView.SmallImageList.Images[SelectedProcessListViewItem.ImageKey], "Selected Process Details");
                    }
                    catch (Exception) { }


                    try
                    {
                        // The version tab is added only for files that pass the PE check. The
                        // plain file-information tab below is added either way.
                        if (DRStaticMethods.FileSystemOperations.IsFileValidPE(ModulePath))
                        {
                            DRPropertyGridClass FileVersionInfoPropertyGrid = new DRPropertyGridClass();
                            FileVersionInfoPropertyGrid.SelectedObject = FileVersionInfo.GetVersionInfo(ModulePath);

                            Icon ModuleImageIcon = DRStaticMethods.GraphicsOperations.GetIconFromBinaryFileImage(ModulePath, true);

                            if (ModuleImageIcon == null)
                            {
                                // When no icon can be read from the binary, the generic
                                // application icon is used, so ToBitmap never runs on null.
                                ModuleImageIcon = SystemIcons.Application;
                            }

                            KillPromptMessageBox.AddTabPage(FileVersionInfoPropertyGrid, ModuleImageIcon.ToBitmap(), "Selected Process File Version Details");
                        }


                        DRPropertyGridClass FileInformationPropertyGrid = new DRPropertyGridClass();
                        FileInformationPropertyGrid.SelectedObject = new FileInfo(ModulePath);

                        Icon ImageIcon = DRStaticMethods.GraphicsOperations.GetIconFromBinaryFileImage(ModulePath, true);

                        if (ImageIcon == null)
                        {
                            ImageIcon = SystemIcons.Application;
                        }

                        KillPromptMessageBox.AddTabPage(FileInformationPropertyGrid, ImageIcon.ToBitmap(), "Selected Process File Details");
                    }
                    catch (Exception) { }


                    // The default button was set to the second one (No), so Enter declines the
                    // kill.
                    DialogResult KillProcessResult = KillPromptMessageBox.ShowMessageBox("Do you really want to kill the Process:" + "\n\n\"" + SelectedProcessListViewItem.Text + "\" [" + SelectedProcessListViewItem.SubItems[1].Text + "]" + "\n\non your System?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, this);

                    if (KillProcessResult == DialogResult.Yes)
                    {
                        // The process is looked up again by ID just before termination. If it
                        // exited while the prompt was open, this throws and the inner catch
                        // reports the failure.
                        Process ProcessToTerminate = Process.GetProcessById(SelectedProcessID);

                        // The row's text is written to the message log before termination, so the
                        // record exists even if termination then fails.
                        WriteMessageLog("Terminating Process:\n-----------------\n" + DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText((DRListViewExClass)SelectedProcessListViewItem.ListView, SelectedProcessListViewItem));

                        // TerminateProcess is called with a fixed exit code. Closing the dialog
                        // with No skips this block, so nothing is logged or terminated.
                        bool TerminateProcessRetVal = DRWin32API.Kernel32API.TerminateProcess(ProcessToTerminate.Handle, 0x42b);

                        if (!(TerminateProcessRetVal))
                        {
                            // The parameterless Win32Exception takes its message from the last
                            // Win32 error code, and the catch below shows that message to the
                            // user.
                            throw new Win32Exception();
                        }
                    }
                }
                catch (System.Exception exc)
                {
                    // Every failure after the Tag was read lands here, including a privileged
                    // dialog error, a vanished process and a failed TerminateProcess, and each
                    // shows the process name and ID.
                    MessageBox.Show("Could not Kill the Process \"" + SelectedProcessListViewItem.Text + "\" [" + SelectedProcessListViewItem.SubItems[1].Text + "]" + ". Reason:" + "\n\n" + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            catch (System.Exception excp)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + excp.ToString() + "\n");
                WriteMessageLog("Error: " + excp.ToString());

                DRExceptionForm ExceptionMessageBox = new DRExceptionForm(this, excp, new StackTrace(true));
                ExceptionMessageBox.ShowDialog();
            }
        }

        private void launchDependsdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem SelectedListViewItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;

                // The ModuleName column of the stored row is passed as the file to analyse. Any
                // failure, including a null Tag, becomes a warning box.
                string ProcessWorkingPath = SelectedListViewItem.SubItems["ModuleName"].Text;

                DRStaticMethods.ShellProcessOperations.LaunchDependencyWalkerOnFile_Elevated(ProcessWorkingPath, null);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show("Error: " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Breaks into the selected process after a privileged-operation dialog and a confirmation
        /// prompt. It refuses Windows 2000, opens the process with full access, logs the row and
        /// calls DebugBreakProcess.
        /// </summary>
        private void debugdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // The handle starts at zero, so the finally block always has a value to pass to
            // CloseHandle, including when the method returns early or fails before OpenProcess.
            IntPtr DebugSessionHandle = IntPtr.Zero;

            try
            {
                ListViewItem SelectedListViewItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;

                int SelectedProcessID = Convert.ToInt32(SelectedListViewItem.SubItems["ProcessId"].Text);

                DRPrivilegedOperationSurfaceForm PrivilegedOperationSurfaceForm = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses, null);
                PrivilegedOperationSurfaceForm.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);

                if (PrivilegedOperationSurfaceForm.DialogResult == DialogResult.Cancel)
                {
                    return;
                }


                DRMessageBoxFormEx DebugPromptMessageBox = new DRMessageBoxFormEx();

                DebugPromptMessageBox.Height = 400;
                DebugPromptMessageBox.Width = 480;
                DebugPromptMessageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;



                // As in the kill prompt, each tab is optional and a failure only leaves that tab
                // out.
                try
                {
                    ListView ProcessDetailsListView = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(SelectedListViewItem);

                    DebugPromptMessageBox.AddTabPage(ProcessDetailsListView, (Bitmap)SelectedListViewItem.ListView.SmallImageList.Images[SelectedListViewItem.ImageKey], "Selected Process Details");
                }
                catch (Exception) { }


                try
                {
                    DRPropertyGridClass ProcessPropertyGrid = new DRPropertyGridClass();
                    ProcessPropertyGrid.SelectedObject = Process.GetProcessById(SelectedProcessID);

                    DebugPromptMessageBox.AddTabPage(ProcessPropertyGrid, (Bitmap)SelectedListViewItem.ListView.SmallImageList.Images[SelectedListViewItem.ImageKey], "Selected Process Details");
                }
                catch (Exception) { }





                // The prompt reads the module path from column index 2 and the ID from column
                // index 1 of the stored row, while the ID used for the property grid comes from
                // the ProcessId column.
                DialogResult DebugAttachOrNotResult = DebugPromptMessageBox.ShowMessageBox("Do you really want to debug the following Process:" + "\n\n" + "Name: " + SelectedListViewItem.Text + "\n" + "Module Path: " + SelectedListViewItem.SubItems[2].Text + "\n" + "Id: " + SelectedListViewItem.SubItems[1].Text + "\n\n" + "Are you really sure", this.Text, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Question, this);

                if (DebugAttachOrNotResult == DialogResult.Yes)
                {
                    bool IsW2K = DRStaticMethods.WindowsInformation.IsWindowsW2K();

                    if (IsW2K)
                    {
                        // Windows 2000 is rejected by throwing a Win32Exception with a fixed error
                        // code, so the catch shows that code's system message.
                        throw new Win32Exception(1764);
                    }

                    // Full access rights are requested for the process whose ID is in column index
                    // 1. A zero handle means the open failed, and the last Win32 error describes
                    // why.
                    DebugSessionHandle = DRWin32API.Kernel32API.OpenProcess(DRWin32API.ProcessAccessFlags.All, false, Convert.ToUInt32(SelectedListViewItem.SubItems[1].Text));

                    if (DebugSessionHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    string SelectedProcessString = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText((DRListViewExClass)SelectedListViewItem.ListView, SelectedListViewItem);

                    // The log entry goes through the main form instance held in static data, not
                    // through this.
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Starting Debugging Session on Process:\n-----------------\n" + SelectedProcessString);


                    // The break is requested only after the process was opened and the log entry
                    // written. A false return is turned into a Win32Exception carrying the last
                    // error.
                    bool DebugBreakProcessRetVal = DRWin32API.Kernel32API.DebugBreakProcess(DebugSessionHandle);

                    if (!(DebugBreakProcessRetVal))
                    {
                        throw new Win32Exception();
                    }
                }
            }
            catch (System.Exception exc)
            {
                MessageBox.Show("Error: " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs on every path, including the privileged-dialog cancel and the No answer,
                // and releases the handle opened above when there is one.
                DRWin32API.Kernel32API.CloseHandle(DebugSessionHandle);
            }
        }

        /// <summary>
        /// Opens a non-modal dialog about the stored process, with tabs for its modules, its
        /// handles when that tab page is shown, its row details, its Process object and its binary
        /// file. The body text combines a property dump of the Process with the row's column
        /// values.
        /// </summary>
        private void processPropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem SelectedProcessListViewItem = (ListViewItem)drContextMenuStripClassProcessesMenu.Tag;

                // A process that has already exited makes GetProcessById throw here, before any
                // dialog is built, and the catch shows only a warning.
                Process SelectedProcess = Process.GetProcessById(Convert.ToInt32(SelectedProcessListViewItem.SubItems["ProcessId"].Text));
                string ProcessModulePath = SelectedProcessListViewItem.SubItems["ModuleName"].Text;
                string ModuleProcessStringDump = DRStaticMethods.RuntimeOperations.GetObjectProperties(SelectedProcess, false, null);

                string SelectedProcessString = DRStaticMethods.ListViewOperations.GetListViewItemProperties(SelectedProcessListViewItem, 0);

                DRMessageBoxFormEx InformationMessageBox = new DRMessageBoxFormEx();

                InformationMessageBox.Height = 400;
                InformationMessageBox.Width = 480;

                try
                {
                    // The modules tab shows a clone of the main form's current module list, so it
                    // reflects whatever that list holds at this moment.
                    DRListViewExClass ProcessModulesListView = DRStaticMethods.ListViewOperations.CloneListViewEx(drListViewExClassProcessLoadedModulesList);

                    // Both context-menu properties are cleared and the standard strip is assigned,
                    // so the clone in the dialog gets the standard menu instead of whatever menu
                    // the clone carried.
                    ProcessModulesListView.ContextMenu = null;
                    ProcessModulesListView.ContextMenuStrip = null;

                    ProcessModulesListView.AssignStandardContextMenuStrip();

                    InformationMessageBox.AddTabPage(ProcessModulesListView, (Bitmap)SelectedProcessListViewItem.ListView.SmallImageList.Images[SelectedProcessListViewItem.ImageKey], "Selected Process Modules");
                }
                catch (Exception) { }

                // The handles tab is added only when the open-handles page is present in the main
                // tab control, so a hidden page means no handles tab here.
                if (drTabControlClassLoadedModulesAndHandles.TabPages.Contains(tabPageOpenHandles))
                {
                    try
                    {
                        DRListViewExClass ProcessOpenHandlesListView = DRStaticMethods.ListViewOperations.CloneListViewEx(drListViewExClassProcessOpenHandlesList);

                        ProcessOpenHandlesListView.ContextMenu = null;
                        ProcessOpenHandlesListView.ContextMenuStrip = null;

                        ProcessOpenHandlesListView.AssignStandardContextMenuStrip();

                        InformationMessageBox.AddTabPage(ProcessOpenHandlesListView, (Bitmap)SelectedProcessListViewItem.ListView.SmallImageList.Images[SelectedProcessListViewItem.ImageKey], "Selected Process Handles");
                    }
                    catch (Exception) { }
                }


                try
                {
                    ListView SelectedProcessDetailedView = DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(SelectedProcessListViewItem);

                    InformationMessageBox.AddTabPage(SelectedProcessDetailedView, (Bitmap)SelectedProcessListViewItem.ListView.SmallImageList.Images[SelectedProcessListViewItem.ImageKey], "Selected Process Details");
                }
                catch (Exception) { }


                try
                {
                    DRPropertyGridClass ProcessPropertyGrid = new DRPropertyGridClass();
                    ProcessPropertyGrid.SelectedObject = SelectedProcess;

                    InformationMessageBox.AddTabPage(ProcessPropertyGrid, (Bitmap)SelectedProcessListViewItem.ListView.SmallImageList.Images[SelectedProcessListViewItem.ImageKey], "Selected Process Details");
                }
                catch (Exception) { }


                try
                {
                    // The version tab needs a valid PE file. The file-information tab is attempted
                    // even when the path is not PE.
                    if (DRStaticMethods.FileSystemOperations.IsFileValidPE(ProcessModulePath))
                    {
                        DRPropertyGridClass FileVersionInfoPropertyGrid = new DRPropertyGridClass();
                        FileVersionInfoPropertyGrid.SelectedObject = FileVersionInfo.GetVersionInfo(ProcessModulePath);



                        Icon ModuleImageIcon = DRStaticMethods.GraphicsOperations.GetIconFromBinaryFileImage(ProcessModulePath, true);

                        if (ModuleImageIcon == null)
                        {
                            ModuleImageIcon = SystemIcons.Application;
                        }

                        InformationMessageBox.AddTabPage(FileVersionInfoPropertyGrid, ModuleImageIcon.ToBitmap(), "Selected Process File Version Details");
                    }





                    DRPropertyGridClass FileInformationPropertyGrid = new DRPropertyGridClass();
                    FileInformationPropertyGrid.SelectedObject = new FileInfo(ProcessModulePath);

                    Icon ImageIcon = DRStaticMethods.GraphicsOperations.GetIconFromBinaryFileImage(ProcessModulePath, true);

                    if (ImageIcon == null)
                    {
                        ImageIcon = SystemIcons.Application;
                    }

                    InformationMessageBox.AddTabPage(FileInformationPropertyGrid, ImageIcon.ToBitmap(), "Selected Process File Details");
                }
                catch (Exception) { }

                // Non-modal display leaves the main form usable while the dialog is open. The
                // caption combines the process name, its ID and the program's assembly name and
                // version.
                InformationMessageBox.ShowMessageBoxNonModal("Process Information for Process:" + "\n\n" + ModuleProcessStringDump + "\n" + SelectedProcessString, "Process Information for: " + SelectedProcess.ProcessName + " [" + SelectedProcess.Id.ToString() + "] ... - " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, (Bitmap)SelectedProcessListViewItem.ImageList.Images[SelectedProcessListViewItem.ImageKey], DRWin32API.BeepType.OK, this);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show("Error: " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void launchDependsModuledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the current module selection directly, not the menu Tag. With nothing
                // selected, indexing throws and the error becomes a warning box.
                ListViewItem selectedModuleListViewItem = drListViewExClassProcessLoadedModulesList.SelectedItems[0];

                // The dependency viewer receives the path from column index 1 of the module row.
                string LaunchWalkerWorkingPath = selectedModuleListViewItem.SubItems[1].Text;

                DRStaticMethods.ShellProcessOperations.LaunchDependencyWalkerOnFile_Elevated(LaunchWalkerWorkingPath, null);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show("Error: " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void moduleModulePropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the Depends handler, it reads column index 1 of the first selected module
                // and shows the shell file-properties dialog for that path.
                ListViewItem selectedModuleListViewItem = drListViewExClassProcessLoadedModulesList.SelectedItems[0];

                string ModuleWorkingPath = selectedModuleListViewItem.SubItems[1].Text;

                DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, ModuleWorkingPath);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show("Error: " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void drListViewExClassSystemRunningProcesses_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete kills only when at least one row is selected. The current selection is
            // stored in the process menu's Tag first, and the kill targets that row.
            if (e.KeyCode == Keys.Delete)
            {
                if (!(drListViewExClassSystemRunningProcesses.SelectedItems.Count == 0))
                {
                    // With several rows selected, only the first selected row is stored and
                    // targeted by the kill.
                    drContextMenuStripClassProcessesMenu.Tag = drListViewExClassSystemRunningProcesses.SelectedItems[0];
                    KillSelectedProcessFromProcessesList();
                }
            }
        }
    }

}
