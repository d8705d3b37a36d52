/*
 * Handles the main form's menu, tray and context-menu actions for processes, loaded modules, open
 * handles, services and drivers, and plain files. These actions include showing a file's
 * certificate, ending a process that hosts services, closing a handle inside another process,
 * opening a file's folder in Explorer, marking files for deletion at boot, and reloading the
 * process views. Handlers reach the row they act on in one of two ways: through SelectedItems[0],
 * or through the Tag of a context menu that was filled when the menu opened. Ending a process and
 * closing a handle follow the same order of steps: a privileged-execution prompt, then a warning
 * box with No as its default and detail tabs, then the Win32 call, a log entry and a rebuild of
 * the list. Most handlers catch their own exceptions and show them in either the standard error
 * dialog or a warning box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Diagnostics;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using System.ComponentModel;
using System.Drawing;
using System.ServiceProcess;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing.Drawing2D;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// DRMainForm - Main Form for displaying the Devices, and accessing them.
    /// </summary>
    internal sealed partial class DRMainForm : DRBaseForm
    {
        private void showFileDigitalCertificatedrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            // Filled through the ref argument of the certificate helper below, and read only when
            // that helper returns false.
            Exception unableToDisplayCertificate = null;

            try
            {
                // The generic open dialog is shared by other actions, so its title and filter are
                // set again each time before it is shown.
                this.openFileDialogGenericOpenFileDialog.Title  = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Please select the file for displaying the Digital Certificate ...";
                this.openFileDialogGenericOpenFileDialog.Filter = "All files|*";
                this.openFileDialogGenericOpenFileDialog.FilterIndex = 0;

                // Any dialog result other than Cancel goes on to the certificate display, using
                // the file name the dialog selected.
                if (this.openFileDialogGenericOpenFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel)
                {

                    // A true return means the certificate dialog was shown, despite the variable's
                    // name. A false return means it was not shown, and the reason comes back in
                    // unableToDisplayCertificate.
                    bool unableToDisplayResult  =   
                        DRStaticMethods.FileSystemOperations.ShowBinaryImageCertificateDialogFromFile(
                            this.openFileDialogGenericOpenFileDialog.FileName,
                            this.Handle, 
                            ref unableToDisplayCertificate
                            );

                    if (!unableToDisplayResult)
                    {
                        string genericErrorDetail   =   string.Empty;
                        
                        // A CryptographicException gets an extra hint that the file may carry no
                        // X509 certificate. For example, picking a plain text file yields "The
                        // file does possibly not contain a X509 Digital Certificate. Detail: "
                        // followed by the exception text. Any other exception type shows only its
                        // own message.
                        if (unableToDisplayCertificate is System.Security.Cryptography.CryptographicException)
                        {
                            genericErrorDetail              =   "The file does possibly not contain a X509 Digital Certificate. Detail: " + unableToDisplayCertificate.Message;
                        }else{
                            genericErrorDetail              =   unableToDisplayCertificate.Message;
                        }

                        DRMessageBoxClass.Show("Could not display the Certificate for the file named:\n\n\"" + this.openFileDialogGenericOpenFileDialog.FileName + "\"\n\nReason: " + genericErrorDetail, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    }
                
                }
                
            }
            catch (Exception exc)
            {

                // Exceptions thrown outside the helper, such as by the dialog itself, end up here
                // rather than in the warning box above.
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc,this);

            }
            
        }

        private void terminateServiceOrDriverProcessdrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {

            try
            {
                // Needs a selected row in the drivers and services list. With nothing selected,
                // the indexer throws ArgumentOutOfRangeException, which the outer catch shows in
                // the standard error dialog.
                ListViewItem                                lviServiceDriver            =       this.drListViewExClassDriversAndServices.SelectedItems[0];
                
                // The user must confirm a privileged action covering files, environment, processes
                // and driver or service operations. If they cancel, the method returns before
                // anything is read or changed.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses | DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation,new string[] { "SystemServiceProcessTermination"}) == DialogResult.Cancel)
                {
                    return;
                }

                // The menu item's Tag is expected to hold an object array: the Process at index 0
                // and the ServiceController at index 1. If Tag is not an object[], objParameter is
                // null and the indexing throws into the outer catch.
                object[]                                    objParameter            =       terminateServiceOrDriverProcessdrToolStripMenuItemClass.Tag as object[];
                Process                                     selectedProcess         =       objParameter[0] as Process;
                ServiceController                           selectedServiceDriver   =       objParameter[1] as ServiceController;


                // A missing Process stops the action with an exception, which reaches the standard
                // error dialog, so no termination is attempted.
                if (selectedProcess == null)
                {
                    throw new Exception("Could not find the selected Process in the List");
                }

                // The prompt embeds a property dump of the Process so the user can check which
                // process they are about to end.
                string                                      messageToDisplay        =
                    "[WARNING!!!]\n\nYou are about to terminate a Process hosting one or more System Services. This could lead to a instable System or even to a complete System Crash. Are you really sure that you want" + 
                    " to terminate this Process:\n\n" + DeviceRemover.Globals.DRStaticMethods.RuntimeOperations.GetObjectProperties(selectedProcess, false) +
                    "\n\nAre you really sure about that?";
                
                // For a Yes/No box, Button2 is No, so pressing Enter by reflex declines the
                // termination.
                DRMessageBoxFormEx                          msgBoxEx            =       new DRMessageBoxFormEx();
                msgBoxEx.Height                 =       400;
                msgBoxEx.Width                  =       550;
                msgBoxEx.MessageBoxDefaultButton=       System.Windows.Forms.MessageBoxDefaultButton.Button2;

                // The details tab is optional. Any failure, for example an ImageIndex of -1 that
                // makes the image lookup throw, is swallowed so that the warning itself still
                // appears.
                try
                {
                    ListView lvi                =       DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(lviServiceDriver);
                
                    msgBoxEx.AddTabPage(lvi, this.drListViewExClassDriversAndServices.SmallImageList.Images[lviServiceDriver.ImageIndex] as Bitmap,"Selected Serivce/Driver Details",null);
                }
                catch  {  }
                                                    
                Exception           objectException     =       null;
                // The main form's interface is locked only while the services hosted by this
                // process id are looked up. Failures of that lookup come back through
                // objectException.
                LockMainFormUserInterface(true);
                Dictionary<string,string>   dictServices    =       DRStaticMethods.ServiceOperations.GetServiceNamesHostedByProcess(selectedProcess.Id,ref objectException);
                LockMainFormUserInterface(false);

                // The services tab and the service property grid are added only when the lookup
                // reported no error. Otherwise the warning appears with just the details tab.
                if (objectException == null)
                {
                    DRListViewExClass   drLViewServicesInProcess       =       new DRListViewExClass();
                    drLViewServicesInProcess.Cursor                    =       System.Windows.Forms.Cursors.Hand;
                    drLViewServicesInProcess.FullRowSelect             =       true;
                    drLViewServicesInProcess.HideSelection             =       false;
                    drLViewServicesInProcess.MultiSelect               =       false;
                    drLViewServicesInProcess.View                      =       System.Windows.Forms.View.Details;
                    drLViewServicesInProcess.ShowItemToolTips          =       true;

                    drLViewServicesInProcess.Columns.Add("Service Name");
                    drLViewServicesInProcess.Columns.Add("Service Display Name");
                    drLViewServicesInProcess.Columns[0].Width          =       200;

                    // Each dictionary entry becomes one row: the key goes in the Service Name
                    // column and the value in the Display Name column. DoEvents lets the interface
                    // repaint while a process that hosts many services is listed.
                    foreach (System.Collections.Generic.KeyValuePair<string, string> dictEnum in dictServices)
                    {

                        drLViewServicesInProcess.Items.Add(dictEnum.Key).SubItems.Add(dictEnum.Value);
                        Application.DoEvents();
                    }

                    msgBoxEx.AddTabPage(drLViewServicesInProcess, System.Drawing.SystemIcons.Exclamation.ToBitmap(), "Services running in Process",null);

                    // The property grid shows whatever ServiceController the drivers-and-services
                    // context menu holds in its Tag. If that Tag holds some other type, a null is
                    // passed.
                    msgBoxEx.AddTabPageWithPropertyGrid(this.drContextMenuStripClassDriversAndServices.Tag as ServiceController, System.Drawing.SystemIcons.Information.ToBitmap(), "Selected Service/Driver Details",null);
                
                }

                // Only an explicit Yes ends the process. No, or closing the box, leaves everything
                // untouched.
                if(msgBoxEx.ShowMessageBox(messageToDisplay, this.Text, MessageBoxButtons.YesNo, System.Drawing.SystemIcons.Error.ToBitmap(), DRWin32API.BeepType.Error, this) ==  DialogResult.Yes )
                {
                    // TerminateProcess is given exit code 1067, and the process handle is opened by
                    // the process id (Process.Handle is the runtime's own handle under Mono); a false return is read back through a fresh
                    // Win32Exception, which picks up the last Win32 error set by that call.
                    IntPtr terminateHandle = DRWin32API.Kernel32API.OpenProcess(DRWin32API.ProcessAccessFlags.Terminate, false, (UInt32)selectedProcess.Id);
                    if (!DRWin32API.Kernel32API.TerminateProcess(terminateHandle, 1067))
                    {
                        DRMessageBoxClass.Show("Could not terminate the Process [" + selectedProcess.ProcessName + "(" + selectedProcess.Id + ")].\nReason: " + new System.ComponentModel.Win32Exception().Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    else
                    {

                        // On success the ended process's properties are written to the message
                        // log, and the running-processes list is rebuilt so the ended process
                        // drops out of it.
                        WriteMessageLog("Terminating Process:\n-----------------\n" + DRStaticMethods.RuntimeOperations.GetObjectProperties(selectedProcess,false));

                        BuildSystemRunningProcessesList(true);
                    }
                    // The handle from OpenProcess is closed whether or not termination succeeded.
                    DRWin32API.Kernel32API.CloseHandle(terminateHandle);

                }

            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
            
        }

        /// <summary>
        /// The menu is built fresh on each right-click, so its captions and Tags always match the
        /// row that is selected at that moment.
        /// </summary>
        private void drListViewExClassProcessServices_MouseClick(object sender, MouseEventArgs e)
        {
            
            try
            {
                
                // Acts only when exactly one row is selected and the right button was used. Other
                // clicks do nothing.
                if (drListViewExClassProcessServicesList.SelectedItems.Count == 1)
                {
                    
                    if ((e.Button == MouseButtons.Right))
                    {
                        
                        ListViewItem        lviService                   =       this.drListViewExClassProcessServicesList.SelectedItems[0];
                        DRContextMenuStripClass     drTSMMenu                    =       new  DRContextMenuStripClass();


                        DRToolStripMenuItemClass    drTspMiCopyServiceName       =       new DRToolStripMenuItemClass();
                        drTspMiCopyServiceName.Text         =       "Copy Service Name: " + lviService.Text;
                        // The click handler reads the text to copy from Tag, so the copied value
                        // is the row's text captured when the menu was built.
                        drTspMiCopyServiceName.Tag          =       lviService.Text;
                        drTspMiCopyServiceName.Image        =       copyToolStripMenuItem.Image;

                        drTspMiCopyServiceName.Click        +=      new  EventHandler(
                            delegate(object o2, EventArgs ea2)
                            {
                                try
                                {

                                    // Clipboard failures, for example when another program holds
                                    // the clipboard, are shown as a warning instead of going to
                                    // the outer catch.
                                    DRStaticMethods.ControlOperations.SetClipboardText(drTspMiCopyServiceName.Tag as string, System.Windows.Forms.TextDataFormat.Text);

                                }
                                catch (Exception exdrTspMiCopyServiceName)
                                {

                                    DRMessageBoxClass.Show("Could not Copy Data to Clipboard. Reason: " + exdrTspMiCopyServiceName.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                }

                            }
                        );

                        DRToolStripMenuItemClass    drTspMiCopyServiceFriendlyName              =       new DRToolStripMenuItemClass();
                        // SubItems[1] holds the display name column. A row without that subitem
                        // throws here, and the outer catch shows the standard error dialog before
                        // any menu appears.
                        drTspMiCopyServiceFriendlyName.Text         =       "Copy Service Friendly Name" + lviService.SubItems[1].Text;
                        drTspMiCopyServiceFriendlyName.Tag          =       lviService.SubItems[1].Text;
                        drTspMiCopyServiceFriendlyName.Image        =       copyToolStripMenuItem.Image;


                        drTspMiCopyServiceFriendlyName.Click += new EventHandler(
                            delegate(object o2, EventArgs ea2)
                            {
                                try
                                {
                                    DRStaticMethods.ControlOperations.SetClipboardText(drTspMiCopyServiceFriendlyName.Tag as string, System.Windows.Forms.TextDataFormat.Text);

                                }
                                catch (Exception ex)
                                {
                                    DRMessageBoxClass.Show("Could not Copy Data to Clipboard. Reason: " + ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                }

                            }
                        );

                        DRToolStripMenuItemClass    drTspMiSearchFriendlyName                   =       new DRToolStripMenuItemClass();
                        drTspMiSearchFriendlyName.Text              =       "Search for Service: " + lviService.Text;
                        drTspMiSearchFriendlyName.Tag               =       lviService.Text;
                        drTspMiSearchFriendlyName.Image             =       searchForDeviceToolStripMenuItem.Image;
                        drTspMiSearchFriendlyName.Click += new EventHandler(delegate(object o2, EventArgs ea2)
                        {
                            try
                            {
                                // The search uses lviService captured by the closure, so it
                                // searches for the row that was clicked, even if the selection
                                // changes before the item is chosen.
                                DRSearchForServiceOrDriver.AddSearchTabAndStartSearch(lviService.Text, false);
                            }
                            catch (Exception ex)
                            {
                                DRMessageBoxClass.Show("Could not start Service Search. Reason: " + ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            }

                        }
                        );

                        drTSMMenu.Items.Add(drTspMiCopyServiceName);
                        drTSMMenu.Items.Add(drTspMiCopyServiceFriendlyName);
                        drTSMMenu.Items.Add(new DRToolStripSeparatorClass());
                        drTSMMenu.Items.Add(drTspMiSearchFriendlyName);

                        // The new menu is also attached as the list's ContextMenuStrip and
                        // replaces any menu built on an earlier click.
                        this.drListViewExClassProcessServicesList.ContextMenuStrip = drTSMMenu;

                        // The selection is checked once more just before showing, so the menu
                        // never opens for an empty selection.
                        if (this.drListViewExClassProcessServicesList.SelectedItems.Count != 0)
                        {
                            drTSMMenu.Show(Control.MousePosition);
                        }

                    }

                }

            }
            catch (Exception exMouseClick)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exMouseClick,this);
            }
            
        }
        
        /// <summary>
        /// Only the Return key runs a command. Every other key passes through to the text box
        /// unchanged.
        /// </summary>
        private void drToolStripTextBoxApplicationCommand_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {

                string commandLine = this.drToolStripTextBoxApplicationCommand.Text;
                // The text is read before the box is cleared, and the tray menu is hidden before
                // the command runs, so that any window or dialog the command opens is not covered
                // by the menu.
                this.drToolStripTextBoxApplicationCommand.Clear();

                this.contextMenuStripDTTrayContextMenu.Hide();

                ExecuteCommand(commandLine);
                // Marking the key as handled keeps the Return from being processed further by the
                // text box.
                e.Handled = true;
            }
        }

        private void tray_checkForApplicationUpdatesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.CheckForNewDeviceRemoverVersion();

        }

        private void tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Checked     =       !this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Checked;
        }

        private void openProcessLocationProcessdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {

            try
            {
                // The processes context menu's Tag holds the right-clicked row. The keyed
                // ModuleName subitem holds the executable path.
                ListViewItem    lviProcess  =       drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
            
                // If the row has no subitem keyed ModuleName, the string indexer returns null, and
                // reading Text throws into the catch below.
                string  fileLocation        =       lviProcess.SubItems["ModuleName"].Text;

                WriteMessageLog("Opening folder for Executable: " + fileLocation);
                // Explorer opens with the file selected. The helper's name says it throws on
                // failure, which the catch shows in the standard error dialog.
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(fileLocation);

            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
            
        }

        private void openModuleLocationProcessModuledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {

            try
            {
                // Subitem 1 of a loaded-module row holds the module's file path. An empty
                // selection throws, and that error is shown as a plain warning.
                ListViewItem    lviProcess  =       this.drListViewExClassProcessLoadedModulesList.SelectedItems[0];
                string  fileLocation        =       lviProcess.SubItems[1].Text;

                WriteMessageLog("Opening folder for Module/Executable: " + fileLocation);
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(fileLocation);


            }
            catch (Exception exc)
            {
                DRMessageBoxClass.Show("Error: " + exc.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            
        }

        private void openModuleLocationDriverdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            
            try
            {
                // The in-memory drivers menu keeps the driver's file path as a string in its Tag.
                // A Tag of another type passes null to the helper, which then fails into the
                // catch.
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(this.drContextMenuStripClassInMemoryLoadedDrivers.Tag as string);
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }

        }
        
        private void openServiceOrDriverLocationdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {

            try
            {
                
                // The service row is found by the text stored in the backup item's Tag, matching
                // from index 0 as a whole name. A null result is turned into an
                // error message.
                ListViewItem    lviServicesDrivers              =       DRStaticMethods.ListViewOperations.FindListViewItemByText(this.drListViewExClassDriversAndServices, backupBinaryFileForServicedrToolStripMenuItemClass.Tag as string);

                if (lviServicesDrivers == null)
                {
                    throw new Exception("Could not find the selected Services/Drivers Entry in the View.");
                }

                // The path comes from the keyed ServiceFixedBinaryPath subitem of the matched row.
                // Errors here are shown as a plain warning rather than the standard error dialog.
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(lviServicesDrivers.SubItems["ServiceFixedBinaryPath"].Text);

            }
            catch (Exception exc)
            {
                DRMessageBoxClass.Show("Error: " + exc.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

        }

        private void drContextMenuStripClassProcessHandles_Opening(object sender, CancelEventArgs e)
        {

            try
            {

                // Convert.ToBoolean turns the selection count into the enabled state: 0 gives
                // false and disables the menu, while 1 or more gives true.
                this.drContextMenuStripClassProcessHandles.Enabled                  =       Convert.ToBoolean(this.drListViewExClassProcessOpenHandlesList.SelectedItems.Count);
                // Both drop-downs are cleared on every opening so that entries built for an
                // earlier handle do not pile up.
                this.copyHandlePropertydrToolStripMenuItemClass.DropDownItems.Clear();
                this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.DropDownItems.Clear();


                if (this.drContextMenuStripClassProcessHandles.Enabled)
                {

                    // The first selected handle row is stored in Tag. The close-handle action
                    // reads it from there, so the two stay in step only while the menu is open.
                    this.drContextMenuStripClassProcessHandles.Tag                  =       this.drListViewExClassProcessOpenHandlesList.SelectedItems[0];
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.copyHandlePropertydrToolStripMenuItemClass, this.drListViewExClassProcessOpenHandlesList.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard, null);
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass, this.drListViewExClassProcessOpenHandlesList.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);

                }
                else
                {
                    // With no selection, Tag is cleared so that a later close action cannot act on
                    // a stale row.
                    this.drContextMenuStripClassProcessHandles.Tag                  =       null;
                }

            }            
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
            
        }

        private void closeProcessHandledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {

            // Declared outside the try so the finally block can close the progress form on both
            // the success path and the error path.
            DRDRWorkingForm drWorkingForm = null;
            
            try
            {

                // Closing a foreign handle requires confirming a privileged action. Cancelling
                // returns before the handle row is read.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses,new string[] { "ProcessHandleModification"}) == DialogResult.Cancel)
                {
                    return;
                }

                Exception   ex1         =       null;
                ListViewItem    lviHandle   =       this.drContextMenuStripClassProcessHandles.Tag as ListViewItem;

                // Subitem 2 holds the handle value in hexadecimal. For example, "1A4" parses as
                // 420. Text that is not hex throws into the catch below.
                uint handleValue            =       Convert.ToUInt32(lviHandle.SubItems[2].Text, 16);
                // Each handle row's Tag carries the Process that owns the handle, and that
                // process's Id is passed to the close call.
                Process     process         =       lviHandle.Tag as Process;
                
                string  handlePropertyList  =       DRStaticMethods.ListViewOperations.GetListViewItemProperties(lviHandle,0);
                string  processProperties   =       DRStaticMethods.RuntimeOperations.GetObjectProperties(process, false);

                DRMessageBoxFormEx  msgBoxEx        =       new DRMessageBoxFormEx();

                msgBoxEx.Height                     =       400;
                // Button2 is No in the Yes/No box, so the default answer leaves the handle open.
                msgBoxEx.MessageBoxDefaultButton    =       System.Windows.Forms.MessageBoxDefaultButton.Button2;

                try
                {
                    ListView lvi                    =       DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(lviHandle);
                    msgBoxEx.AddTabPage(lvi, System.Drawing.SystemIcons.Information.ToBitmap(),"Selected Handle Details",null);
                }
                catch  {  }
                

                if (msgBoxEx.ShowMessageBox("[WARNING!!!]\n\nYou are about to close a running Processes Handle Object. This could lead to a Process Crash or even a complete System Crash! Do you really want to close this selected Handle:\n\n" +
                        handlePropertyList + "\n\nfor the Process:\n\n" + 
                        processProperties, 
                        this.Text, 
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Drawing.SystemIcons.Error.ToBitmap(),
                        DRWin32API.BeepType.Error, null) == System.Windows.Forms.DialogResult.Yes)
                {
                    
                    // The log records both the process and the handle properties before the close
                    // is attempted, so a crash that follows still leaves a trace.
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Closing Handle on Process: ");
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("Process Information:\n-----------------\n" + processProperties + "\nHandle Information:\n-----------------\n" + handlePropertyList);

                    // The process id and the handle value identify the handle together. Failure is
                    // reported through ex1 and shown as a warning, and the list is not rebuilt.
                    DRWin32API.Kernel32API.CloseHandleEx((uint)process.Id, new IntPtr((long)handleValue),ref ex1);

                    if (ex1 != null)
                    {
                        DRMessageBoxClass.Show("Could not close the selected Handle. Reason:\n\n" + ex1.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    }
                    else
                    {
                        // A progress form stays up while the handles list is rebuilt. The finally
                        // block below closes it.
                        drWorkingForm                   =       new DRDRWorkingForm(this);
                        drWorkingForm.Show(this);
                        drWorkingForm.ProgressBarMessage    =       "Rebuilding Modules/Handles List ... ";
                        
                        try
                        {
                            // The progress image is looked up by the process id as an image key.
                            // Any exception while setting it falls back to the stock Windows logo.
                            drWorkingForm.ProgressImage     =   this.imageListDRProcessImages.Images[process.Id.ToString()];
                        }
                        catch
                        {
                            drWorkingForm.ProgressImage     =   System.Drawing.SystemIcons.WinLogo.ToBitmap();
                        }


                        // The reload finishes by switching to the open-handles tab so that the
                        // user sees the refreshed list.
                        ReloadProcessInformationForProcessInListView(null, null, this.tabPageProcessOpenHandles);
                    }

                }

            }
            catch (Exception exc)
            {
                // Errors from this action go to the debug output in full, to the message log and
                // to a warning box, instead of the standard error dialog.
                DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("\r\n" + exc.ToString() + "\r\n");

                WriteMessageLog("Error: " + exc.Message);
                DRMessageBoxClass.Show("Error closing Process Handle. Reason:\n\n" + exc.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                // The progress form exists only if the close succeeded. Closing it here covers a
                // reload that threw as well.
                if (drWorkingForm != null)
                {
                    drWorkingForm.Close(true);
                }
            }

        }

        private void selectedHandlePropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            
            try
            {
                // Needs a selected handle row. An empty selection throws, and that error is shown
                // as a plain warning.
                ListViewItem    lviHandle   =       this.drListViewExClassProcessOpenHandlesList.SelectedItems[0];

                string  handlePropertyList  =       DRStaticMethods.ListViewOperations.GetListViewItemProperties(lviHandle,0);

                DRMessageBoxFormEx  msgBoxEx        =       new DRMessageBoxFormEx();

                msgBoxEx.Height                     =       450;

                
                try
                {
                    ListView lvi                    =       DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(lviHandle);
                    msgBoxEx.AddTabPage(lvi, System.Drawing.SystemIcons.Information.ToBitmap(),"Selected Handle Details",null);
                }
                catch {  }

                // The box is shown without a modal wait, so the user can keep working in the main
                // form while it is open.
                msgBoxEx.ShowMessageBoxNonModal("Handle Information for:\n\n" + handlePropertyList, "Handle Information for \"" + lviHandle.Text + "\"... - " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, System.Windows.Forms.MessageBoxButtons.OK, System.Drawing.SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, this);



            }
            catch (Exception exc)
            {
                DRMessageBoxClass.Show("Error: " + exc.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

        }

        private void reloadSelectedProcessInformationdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the row stored in the processes menu's Tag and its keyed ProcessId subitem.
                // For example, "4321" parses to 4321.
                ListViewItem    lviProcess  =       this.drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
                int processID               =       Convert.ToInt32(lviProcess.SubItems["ProcessId"].Text);

                // GetProcessById throws if that id is not running any more, so a process that
                // exited since the list was built produces the error box below. The Process is
                // disposed after the reload.
                using (Process process     =        Process.GetProcessById(processID))
                {

                    ReloadProcessInformationForProcessInListView(process, lviProcess, null);
                }

            }
            catch (Exception exc)
            {
                DRMessageBoxClass.Show("Could not reload selected Process Information. Reason:\n\n" + exc.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        private void ReloadProcessInformationForProcessInListView(Process selectedProcess, ListViewItem lviProcess, TabPage tabToSelectAfterReload)
        {
            
            try
            {
                
                // The reload works by running the running-processes selection handler again with
                // null arguments, which rebuilds the detail lists for the current selection.
                this.drListViewExClassSystemRunningProcesses_SelectedIndexChanged(null, null);

                // When a tab is given, it is selected through its parent TabControl. If the parent
                // is not a TabControl, the cast failure is swallowed and the current tab stays.
                if (tabToSelectAfterReload != null)
                {
                    
                    try
                    {

                        ((TabControl)tabToSelectAfterReload.Parent).SelectedTab = tabToSelectAfterReload;

                    }
                    catch
                    {
                    }
                }
                
            }
            catch (Exception exc)
            {
                // The process list's update batch is ended before the error is shown.
                this.drListViewExClassSystemRunningProcesses.EndUpdate();
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }

        }

        private void reloadModulesListdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Reloads the process details and then shows the loaded-modules tab.
            ReloadProcessInformationForProcessInListView(null, null, this.tabPageProcessLoadedModules);
        }

        private void reloadHandlesListdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Reloads the process details and then shows the open-handles tab.
            ReloadProcessInformationForProcessInListView(null, null, this.tabPageProcessOpenHandles);
        }

        private void loadedModulePropertiesdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            
            try
            {
                ListViewItem    lviProcess      =       this.drListViewExClassProcessLoadedModulesList.SelectedItems[0];
                // Subitem 1 of a module row is the file path. It feeds the PE check, the version
                // info and the FileInfo tab.
                string  fileLocation            =       lviProcess.SubItems[1].Text;


                string  filePropertyList        =       DRStaticMethods.ListViewOperations.GetListViewItemProperties(lviProcess,0);


                
                DRMessageBoxFormEx  msgBoxEx    =       new DRMessageBoxFormEx();
                msgBoxEx.MessageBoxDefaultButton        =       System.Windows.Forms.MessageBoxDefaultButton.Button2;
                msgBoxEx.Height                 =       450;
                msgBoxEx.Width                  =       480;
                
                try
                {
                    ListView lvi                =       DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(lviProcess);
                    // The module's own icon, found by the row's ImageKey, is used for each tab and
                    // for the box itself.
                    msgBoxEx.AddTabPage(lvi, lviProcess.ListView.SmallImageList.Images[lviProcess.ImageKey] as Bitmap,"Selected Module Details",null);
                }
                catch {  }
                
                // The version and file tabs share one try block, so a failure in the version
                // lookup also skips the file-details tab.
                try
                {

                    // Version details are added only when the file loads as a valid PE image.
                    // Other files get just the file-details tab.
                    if (DRStaticMethods.BinaryImageOperations.IsFileValidPEByImageLoad(fileLocation))
                    {
                        msgBoxEx.AddTabPageWithPropertyGrid(System.Diagnostics.FileVersionInfo.GetVersionInfo(fileLocation), lviProcess.ListView.SmallImageList.Images[lviProcess.ImageKey] as Bitmap, "Selected Module Version Details", null);
                    }

                    msgBoxEx.AddTabPageWithPropertyGrid(new FileInfo(fileLocation), lviProcess.ListView.SmallImageList.Images[lviProcess.ImageKey] as Bitmap, "Selected Module file Details", null);

                }
                catch { }

                msgBoxEx.ShowMessageBoxNonModal("Process Module Details for:\n\n" + filePropertyList, "Process Module Details for \"" + lviProcess.Text + "\" ... - " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, System.Windows.Forms.MessageBoxButtons.OK, lviProcess.ImageList.Images[lviProcess.ImageKey] as Bitmap, DRWin32API.BeepType.OK, this);

            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
            
        }

        private void markFileForDeletionModuledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                
                // Uses the selected module row's path in subitem 1. The helper receives this form
                // as owner and shows the file's details as part of marking it for deletion at
                // boot.
                ListViewItem    lviProcess                  =       this.drListViewExClassProcessLoadedModulesList.SelectedItems[0];
                string  fileLocation                        =       lviProcess.SubItems[1].Text;

                DRStaticMethods.FileSystemOperations.MarkFileDeleteOnSystemBootWithFileDetails(this, fileLocation);

            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
        }

        private void markFileForDeletionProcessdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {

            try
            {
                // Takes the executable path from the keyed ModuleName subitem of the row stored in
                // the processes menu's Tag.
                ListViewItem    lviProcess                  =       this.drContextMenuStripClassProcessesMenu.Tag as ListViewItem;
                string  fileLocation                        =       lviProcess.SubItems["ModuleName"].Text;

                DRStaticMethods.FileSystemOperations.MarkFileDeleteOnSystemBootWithFileDetails(this, fileLocation);
            }
            catch (Exception exc)
            {
                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);
            }
        }
        
        private void exportDeviceRegistryDatadrToolStripMenuItemClass_Click(object sender, System.EventArgs e)
        {
            
            try
            {

                // Exports the registry data of whichever device GetSelectedDevice returns. Any
                // failure, including having no device selected, reaches the standard error dialog.
                DRDataStructures.DeviceInstanceObject selectedDevice    =   this.GetSelectedDevice();
                DRStaticMethods.RegistryOperations.ExportDeviceObjectRegistryData(this, selectedDevice, null);

            }
            catch (Exception exc)
            {

                DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, this);

            }

        }

        private void drToolStripMenuItemClassPnPAndServicesManagerKeys_Click(object sender, EventArgs e)
        {
            // The keys form is created once and then reused. Its three selection events are hooked
            // up only at creation, so they are never subscribed twice.
            if (this.DRPnPServicesManagerHardwareKeys == null)
            {
                this.DRPnPServicesManagerHardwareKeys                            =       new DRPnPServicesManagerHardwareKeysForm(this);

                this.DRPnPServicesManagerHardwareKeys.HardwareRegistryKeySelected +=   new DRPnPServicesManagerHardwareKeysForm.HardwareRegistryKeySelectedDelegate(this.DRPnPManagerHardwareKeys_HardwareRegistryKeySelected);
                this.DRPnPServicesManagerHardwareKeys.ServiceRegistryKeySelected +=   new DRPnPServicesManagerHardwareKeysForm.ServiceRegistryKeySelectedDelegate(this.DRPnPServicesManagerHardwareKeys_ServiceRegistryKeySelected);
                this.DRPnPServicesManagerHardwareKeys.DeviceClassRegistryKeySelected +=   new DRPnPServicesManagerHardwareKeysForm.DeviceClassRegistryKeySelectedDelegate(this.DRPnPServicesManagerHardwareKeys_DeviceClassRegistryKeySelected);
                
            }

            // When the window is visible, one click cycles it: a minimized window is restored, a
            // window without focus is brought to the front, and a window that has focus is hidden
            // with the menu check cleared.
            if (this.DRPnPServicesManagerHardwareKeys.Visible)
            {

                if (this.DRPnPServicesManagerHardwareKeys.WindowState == FormWindowState.Minimized)
                {
                    DRWin32API.User32API.ShowWindow(this.DRPnPServicesManagerHardwareKeys.Handle, DRWin32API.ShowWindowConstants.Restore);
                }
                else
                {
                    if (!DRStaticMethods.ControlOperations.HasWindowFocus(this.DRPnPServicesManagerHardwareKeys.Handle))
                    {
                        this.DRPnPServicesManagerHardwareKeys.BringToFront();
                    }
                    else
                    {
                        this.drToolStripMenuItemClassPnPAndServicesManagerKeys.Checked      =       false;
                        this.DRPnPServicesManagerHardwareKeys.Hide();
                    }
                }
            }
            else
            {
                // Showing a hidden window requires confirming a privileged action covering
                // registry, hardware, environment and service operations. Cancelling leaves both
                // the window and the menu check unchanged.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, null) == DialogResult.Cancel)
                {
                    return;
                }

                // The menu's check mark follows the window's visibility: it is set here when the
                // window is shown and cleared above when it is hidden.
                this.drToolStripMenuItemClassPnPAndServicesManagerKeys.Checked      =       true;
                this.DRPnPServicesManagerHardwareKeys.Show();
            }
        }

    }
}
