/*
 * Shows the application's archived log files. BuildLogfilesList scans the log stream's folder for
 * files whose extension begins with .drl and fills the list view with each file's name, dates and
 * size, keeping its FileInfo in the item's Tag; selecting an item loads that file's text, status
 * bar fields and property grid. A FileSystemWatcher on the same folder rebuilds the list whenever
 * a matching file is created or deleted, so single and bulk deletions flow back into the list. A
 * second tab shows the debug log, reloaded when the form becomes visible or on request. A user
 * close only hides the form, and handlers that run re-entrantly through Application.DoEvents share
 * the abort flag and the build generation counter.
 */
namespace DeviceRemover.Forms
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using DeviceRemover.Classes;

    using DeviceRemover.Globals;

    using DeviceRemover.Properties;

    internal sealed partial class DRLogfilesArchiveFormForm : DRBaseForm
    {
        // Variables local to this form
        private DRMainForm drMainForm;
        /// <summary>
        /// Set by the Cancel Deletion click or by a close that really ends the form; the bulk
        /// deletion loop checks it before each file and stops. It is cleared only when a new bulk
        /// deletion is confirmed.
        /// </summary>
        private bool AbortFileDeletion;
        /// <summary>
        /// Incremented at the start of each BuildLogfilesList call. The scan loop pumps messages,
        /// so a watcher event or a reload click can start a nested build on the same thread. After
        /// each file the outer build compares the value it captured with this field and stops
        /// adding once they differ. Example: the outer build captures 3, a nested build raises it
        /// to 4 and refills the list, so the outer loop breaks instead of appending its remaining
        /// files.
        /// </summary>
        private int LogfilesListBuildGeneration;

        // Constructor
        public DRLogfilesArchiveFormForm(DRMainForm drmainForm)
        {
            // Store the main form for future reference
            this.drMainForm = drmainForm;

            // Draws the form's visual components (required by the Windows Form Designer)
            this.InitializeComponent();

            // Add any user defined Constructor code after this method
            this.InitializeStartupData();
        }

        // Handle what needs to be displayed on startup
        private void InitializeStartupData()
        {
            // A failure in any startup step, from the directory scan to the watcher setup, goes to
            // the standard error dialog owned by the main form, and the steps after the failing
            // one are skipped.
            try
            {
                // Set window Title
                Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Archived Device Remover Logfiles ...";

                // Build the Logfiles list
                this.BuildLogfilesList();

                // The watcher only gets a folder when an application log stream exists. It is the
                // same folder BuildLogfilesList scans, so watcher events and the list concern the
                // same files. The filter and SynchronizingObject set in InitializeComponent make
                // Created and Deleted run on the UI thread.
                if (DRStaticData.DeviceRemoverEnvironment.LogFileApplication != null)
                    this.fileSystemWatcherLogFileCreationWatcher.Path = DRStaticData.DeviceRemoverEnvironment.LogFileApplication.StreamFileFolder;

                // Raising events is switched on again here, after Path has been assigned and after
                // the first list build, so only changes from this point on trigger rebuilds.
                this.fileSystemWatcherLogFileCreationWatcher.EnableRaisingEvents = true;

                // Always perform initial Pin to parent
                this.drToolStripMenuItemClassPinFormToParent.PerformClick();

                // If debug log does not exist : hide the tab page.
                if (DRStaticData.DeviceRemoverEnvironment.LogFileDebug == null)
                    this.drTabControlClassLogfiles.TabPages.Remove(this.tabPageApplicationDebugLog);

            }
            catch (Exception ex)
            {
                // Show Messagebox
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        #region Logfiles Archive View

        // Reload the application debug log, note: this is not Thread safe!
        private void ReloadApplicationDebugLog()
        {
            // The text box is cleared before reading, so after any read failure it stays empty
            // instead of showing the previous content, and the cause is shown in the error dialog.
            try
            {
                // Clean up the RichTextBox
                drRichTextBoxExClassApplicationDebugLog.Clear();

                // The reader reports failure by returning false and handing the cause back in
                // exLogFileReadException; on false that exception is rethrown so the catch below
                // shows it. Encoding.Default reads the bytes with the platform's default encoding.
                Exception exLogFileReadException = null;
                var fileContentString = string.Empty;

                // Read the debug log file using the "non invasive" approach
                if (DRFileSystemOperationsClass.ReadTextFileNonInvasive(DRStaticData.DeviceRemoverEnvironment.LogFileDebug.StreamFilePath, Encoding.Default, out fileContentString, ref exLogFileReadException) == false)
                    throw exLogFileReadException;

                // The whole file replaces the box's text in one assignment.
                drRichTextBoxExClassApplicationDebugLog.Text = fileContentString;

                // Scrolling comes after the text is set, because the end position only exists once
                // the content is in place.
                if (this.drCheckBoxClassScrollToEndOnRefresh.Checked == true)
                    DRStaticMethods.ControlOperations.ScrollRTFToEnd(drRichTextBoxExClassApplicationDebugLog);
            }
            catch (Exception ex)
            {
                // Show Messagebox
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        // Build the Logfiles list, synchronized on this form instance
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void BuildLogfilesList()
        {
            // The Synchronized attribute locks on this form instance for the whole call. That lock
            // is reentrant for the UI thread, so the Application.DoEvents call below can still
            // start a nested build on the same thread; the generation check is what handles that
            // case. A NullReferenceException is dropped silently, and any other exception reaches
            // the error dialog.
            try
            {
                // Exit when we are closing down
                if (DRStaticData.DeviceRemoverEnvironment.ApplicationIsShuttingDown == true)
                    return;

                // Identifies this rebuild, so a nested rebuild can be detected
                var buildGeneration = ++this.LogfilesListBuildGeneration;

                // Clear the file list box
                if (drListViewExClassAvailableLogfiles != null)
                {
                    // Suspend the drawing
                    drListViewExClassAvailableLogfiles.BeginUpdate();

                    // Destroy all the list contents
                    drListViewExClassAvailableLogfiles.Items.Clear();
                }

                // Build Logfiles list from the specific folder path
                if (DRStaticData.DeviceRemoverEnvironment.LogFileApplication != null)
                {
                    // Directory.GetFiles returns a snapshot of every file in the folder, and the
                    // filtering happens inside the loop; a file removed after the snapshot fails
                    // the existence check and is skipped. Example: for app.drl, app.drl2 and
                    // notes.txt, Path.GetExtension gives .drl, .drl2 and .txt, and only the first
                    // two pass the case-insensitive prefix test.
                    foreach (var filename in Directory.GetFiles(DRStaticData.DeviceRemoverEnvironment.LogFileApplication.StreamFileFolder))
                    {
                        // Each file has its own try, so one bad entry shows a dialog and the scan
                        // goes on with the next file.
                        try
                        {
                            // Halt if parent form was destroyed
                            if (this.drMainForm == null)
                                return;

                            // Check for file extensions
                            if (!Path.GetExtension(filename).StartsWith(".drl", StringComparison.InvariantCultureIgnoreCase) || !DRStaticMethods.FileSystemOperations.FileSystemObjectExists(filename))
                                continue;

                            // Generate a new FileInfo object
                            var fileInfo = new FileInfo(filename);

                            // Add FileInfo object to file list listbox
                            if (drListViewExClassAvailableLogfiles != null)
                            {
                                // Image index 0 is the first image in imageListLogfiles, keyed
                                // DRArchive.ico in InitializeComponent.
                                var listviewItem = drListViewExClassAvailableLogfiles.Items.Add(fileInfo.Name, 00);
                                // The sub-items follow the column order: created, last write, then
                                // size in bytes from FileInfo.Length. The times use the current
                                // culture's default format.
                                listviewItem.SubItems.Add(fileInfo.CreationTime.ToString());
                                listviewItem.SubItems.Add(fileInfo.LastWriteTime.ToString());
                                listviewItem.SubItems.Add(fileInfo.Length.ToString());
                                // Setting Name lets the item be looked up by its file name as a
                                // key in the Items collection.
                                listviewItem.Name = fileInfo.Name;
                                // GetSelectedFileInfoObject reads this Tag back, so the selection
                                // handlers depend on it holding a FileInfo.
                                listviewItem.Tag = fileInfo; // Tag contains the complete FileInfo object
                            }
                        }
                        catch (Exception ex)
                        {
                            // Show Messagebox
                            DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
                        }

                        // Pumping messages keeps the window responsive during a long scan. It also
                        // lets queued watcher events, button clicks and F5 run right now, which is
                        // why the generation check follows.
                        Application.DoEvents();

                        // A nested rebuild already filled the whole list, so stop adding here
                        if (buildGeneration != this.LogfilesListBuildGeneration)
                            break;
                    }
                }

                // Selecting the first item raises SelectedIndexChanged, which loads that file's
                // content and enables the delete and open buttons. In an empty folder nothing is
                // selected, and the content box keeps whatever it showed before.
                if ((drListViewExClassAvailableLogfiles != null) && (drListViewExClassAvailableLogfiles.Items.Count > 0))
                    drListViewExClassAvailableLogfiles.Items[0].Selected = true;

                // Resume the drawing
                if (drListViewExClassAvailableLogfiles != null)
                    drListViewExClassAvailableLogfiles.EndUpdate();
            }
            catch(Exception ex)
            {
                // Resume the drawing
                if (drListViewExClassAvailableLogfiles != null)
                    drListViewExClassAvailableLogfiles.EndUpdate();

                // Ignore NULL References (these happen due to GUI destruction)
                if (ex is NullReferenceException)
                    return;

                // Else Show Messagebox
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }
        #endregion

        #region Form Behavior

        /// <summary>
        /// Close goes through FormClosing, which turns a user close into a hide, so this button
        /// only hides the form.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Close the window
            this.Close();
        }

        /// <summary>
        /// Only closes caused by the owner, a Windows shutdown, Application.Exit or Task Manager
        /// let the form really close. Any other reason, such as the Hide button, Alt+F4 or the
        /// title bar close box, is cancelled and the form is hidden, so its list, watcher and
        /// settings survive until it is shown again.
        /// </summary>
        private void DRLogfilesArchiveFormForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If user pressed close / alt-f4
            if ((e.CloseReason != CloseReason.FormOwnerClosing)
                && (e.CloseReason != CloseReason.WindowsShutDown)
                && (e.CloseReason != CloseReason.ApplicationExitCall)
                && (e.CloseReason != CloseReason.TaskManagerClosing)
                )
            {
                // Cancel the close
                e.Cancel = true;

                // Hide instead
                Hide();

                // Stop here
                return;
            }

            // When the form really closes, a bulk deletion still looping through DoEvents sees
            // this flag at its next file and stops.
            AbortFileDeletion = true;
        }

        /// <summary>
        /// Works like the Hide button: FormClosing turns this Close into a hide.
        /// </summary>
        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Just hide
            this.Close();
        }

        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggle topmost preferences
            DRStaticMethods.ControlOperations.ToggleFormTopmost(this, this.topmostToolStripMenuItem);
        }

        /// <summary>
        /// Runs on both show and hide. It mirrors visibility into the main form's menu check and
        /// copies the main form's TopMost, so each time the form is shown it follows the main
        /// window's topmost state rather than keeping its own toggle.
        /// </summary>
        private void DRLogfilesArchiveFormForm_VisibleChanged(object sender, EventArgs e)
        {
            // Check window invisibility
            this.drMainForm.deviceRemoverLogfilesArchiveToolStripMenuItem.Checked = this.Visible;

            // inherits TopMost from parent
            this.TopMost = this.drMainForm.TopMost;
            this.topmostToolStripMenuItem.Checked = this.TopMost;

            // Toggle topmost preferences
            if (this.topmostToolStripMenuItem.Checked == true)
                this.TopMost = true;

            // The debug log is read again only when the form becomes visible and a debug log
            // stream exists. Hiding the form never triggers a read, and when no stream exists the
            // tab was already removed at startup.
            if ((this.Visible == true) && (DRStaticData.DeviceRemoverEnvironment.LogFileDebug != null))
                this.ReloadApplicationDebugLog();
        }
        #endregion

        // User interface timer manager generic tick handler
        private void timerGeneric500Timer_Tick(object sender, EventArgs e)
        {
            // Each 500 ms tick refreshes the clock in the status bar. A failure goes only to debug
            // output, since a dialog here would reappear on every tick.
            try
            {
                // Show the current date and time
                this.toolStripStatusLabelDateAndTime.Text = DateTime.Now.ToString();
            }
            catch (Exception ex)
            {
                // Reported debug exception
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
            }
        }

        /// <summary>
        /// The menu check mark is the single source for the list view's grid lines: it is flipped
        /// first and then copied, which keeps the two in step.
        /// </summary>
        private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Alternate gridlines of the listview
            this.gridlinesToolStripMenuItem.Checked = !(this.gridlinesToolStripMenuItem.Checked);
            this.drListViewExClassAvailableLogfiles.GridLines = this.gridlinesToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Builds the detail view for the selected log file: the property grid, the status bar
        /// fields and the file's text. Nothing changes when the selection becomes empty, so the
        /// last file's view and the enabled buttons stay as they were.
        /// </summary>
        private void drListViewExClassAvailableLogfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reset the content view appearance
                this.drRichTextBoxExClassLogFileContent.ForeColor = Color.Black;
                // The colour and font are reset on each selection because the error path below
                // switches the box to red bold text.
                this.drRichTextBoxExClassLogFileContent.Font = DRStaticData.GraphicsObjects.FontGenericRegularFont;

                // Check for non-zero selection
                if (this.drListViewExClassAvailableLogfiles.SelectedItems.Count != 0)
                {
                    // Retreive FileInfo object
                    var fileInfo = this.GetSelectedFileInfoObject(); // Tag contains attached FileInfo object

                    // Show file info on the property grid
                    this.propertyGridFileProperties.SelectedObject = fileInfo;

                    // Enable controls
                    this.buttonDeleteSelected.Enabled = true;
                    this.buttonOpenSlelectedWithNotepad.Enabled = true;

                    // Show file information on controls
                    this.toolStripStatusLabelFileNameInfo.Text = fileInfo.Name;
                    this.toolStripStatusLabelFileCreatedInfo.Text = fileInfo.CreationTime.ToString();
                    // The creation time is shown with date and time, while the last write shows
                    // only the short date.
                    this.toolStripStatusLabelFileLastWriteInfo.Text = fileInfo.LastWriteTime.ToShortDateString();

                    // Read Logfile...
                    try
                    {
                        // Clean up RichTextBox
                        this.drRichTextBoxExClassLogFileContent.Clear();

                        // Read logfile contents if log file exists
                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(fileInfo.FullName) == true)
                        {
                            // Create a local reference to store the Exception
                            Exception exLogFileReadException = null;
                            // The file is checked again here because it may have been deleted
                            // since the list was built; the FileInfo in the Tag is a snapshot from
                            // that build.
                            var fileContentString = string.Empty;

                            // Read the log file using the "non invasive" approach
                            if (DRFileSystemOperationsClass.ReadTextFileNonInvasive(fileInfo.FullName, Encoding.Default, out fileContentString, ref exLogFileReadException))
                                this.drRichTextBoxExClassLogFileContent.Text = fileContentString;
                            else
                                this.drRichTextBoxExClassLogFileContent.Text = "Coould not read the logfile named \"" + fileInfo.FullName + "\". Reason: " + exLogFileReadException.Message;
                        }
                        else
                        {
                            // File Content
                            this.drRichTextBoxExClassLogFileContent.Text = "The file named \"" + fileInfo.FullName + "\" does not exist on your system.";
                        }
                    }
                    catch (Exception ex)
                    {
                        // An unexpected failure is shown in red bold text in the content box and
                        // also raised as a dialog owned by the main form.
                        this.drRichTextBoxExClassLogFileContent.ForeColor = Color.Red;
                        this.drRichTextBoxExClassLogFileContent.Font = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        this.drRichTextBoxExClassLogFileContent.Text = ex.Message;

                        // Show valid message
                        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Show Messagebox
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// The whole context menu is enabled or disabled rather than single items, so with no
        /// selection none of its items can be used.
        /// </summary>
        private void contextMenuStripLogFilesMenu_Opening(object sender, CancelEventArgs e)
        {
            // Check for selection
            if (this.drListViewExClassAvailableLogfiles.SelectedItems.Count > 0)
            {
                this.contextMenuStripLogFilesMenu.Enabled = true;
            }
            else
            {
                this.contextMenuStripLogFilesMenu.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the selected file in Notepad and writes a message log line before and after, so a
        /// failure shows which file was being opened. The button and a double-click on the list
        /// also reach this handler. Errors go to debug output, a warning box and the main form's
        /// log.
        /// </summary>
        private void openInExternalApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check for selected items
            if (this.drListViewExClassAvailableLogfiles.SelectedItems.Count != 0)
            {
                // Retreive FileInfo object
                var fileInfo = this.GetSelectedFileInfoObject(); // Tag contains attached FileInfo object

                try
                {
                    this.drMainForm.WriteMessageLog("Executing notepad.exe with Logfile \"" + fileInfo.FullName + "\" ...");
                    DRStaticMethods.ShellProcessOperations.OpenFileWithNotepad_NonElevatedIfPossible_ThrowsException(fileInfo.FullName);
                    this.drMainForm.WriteMessageLog("Executing notepad.exe with Logfile \"" + fileInfo.FullName + "\" ...success.");
                }
                catch (Exception exDiskError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exDiskError.ToString() + "\r\n");

                    // Show messagebox
                    DRMessageBoxClass.Show("Could not open/start/execute: " + "\n\n" + "\"" + fileInfo.Name + "\"" + "\n\n from your Logfiles Directory. Reason:" + "\n\n" + exDiskError.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.drMainForm.WriteMessageLog("Error: " + exDiskError.ToString());
                }
            }
        }

        /// <summary>
        /// Deletion needs two confirmations: first the privileged execution prompt, then a Yes/No
        /// box whose default button is No, so pressing Enter keeps the file.
        /// </summary>
        private void deleteFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check for selected items
            if (this.drListViewExClassAvailableLogfiles.SelectedItems.Count != 0)
            {
                // Prompt for PrivilegedOperation
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification, "DeviceRemoverLogFilesDeletion") == DialogResult.Cancel)
                    return;

                // Retreive FileInfo object
                var fileInfo = this.GetSelectedFileInfoObject(); // Tag contains attached FileInfo object

                // Prompt for file deletion
                if (DRMessageBoxClass.Show("Do you really want to delete: " + "\n\n" + "\"" + fileInfo.Name + "\"" + "\n\n from your Logfiles Directory?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    try
                    {
                        this.drMainForm.WriteMessageLog("Deleting Logfile \"" + fileInfo.FullName + "\" ... ");
                        DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(fileInfo.FullName);
                        this.drMainForm.WriteMessageLog("Deleting Logfile \"" + fileInfo.FullName + "\" ... success.");

                        // The list is rebuilt right after a successful delete. The watcher's
                        // Deleted event causes another rebuild when it is processed, which again
                        // clears and refills the list.
                        this.BuildLogfilesList();
                    }
                    catch (Exception exDiskError)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exDiskError.ToString() + "\r\n");

                        // Show messagebox
                        DRMessageBoxClass.Show("Could not delete: " + "\n\n" + "\"" + fileInfo.Name + "\"" + "\n\n from your Logfiles Directory. Reason:" + "\n\n" + exDiskError.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.drMainForm.WriteMessageLog("Error: " + exDiskError.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread through SynchronizingObject for files in the watched folder that
        /// match the *.drl* filter. Each creation rebuilds the whole list.
        /// </summary>
        private void fileSystemWatcherLogFileCreationWatcher_Created(object sender, FileSystemEventArgs e)
        {
            if ((e.ChangeType & WatcherChangeTypes.Created) == WatcherChangeTypes.Created)
            {
                // Rebuild list
                this.BuildLogfilesList();
            }
        }

        /// <summary>
        /// Deletions, including those made by this form's own delete actions, rebuild the list in
        /// the same way.
        /// </summary>
        private void fileSystemWatcherLogFileCreationWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            if ((e.ChangeType & WatcherChangeTypes.Deleted) == WatcherChangeTypes.Deleted)
            {
                // Rebuild list
                this.BuildLogfilesList();
            }
        }

        /// <summary>
        /// Copies the whole content box text as plain text, not just the selection.
        /// </summary>
        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy all to clipboard
            DRStaticMethods.ControlOperations.SetClipboardText(this.drRichTextBoxExClassLogFileContent.Text, TextDataFormat.Text);
        }

        /// <summary>
        /// A failure to select is written to debug output, shown in a warning box and added to the
        /// main form's log.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Select all text
            try
            {
                this.drRichTextBoxExClassLogFileContent.SelectAll();
            }
            catch (Exception exClipboardException)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exClipboardException.ToString() + "\r\n");

                // Show MessageBox
                DRMessageBoxClass.Show("Could not finish Clipboard Operation. Reason: " + "\n\n" + exClipboardException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.drMainForm.WriteMessageLog("Error: " + exClipboardException.ToString());
            }
        }

        /// <summary>
        /// Copies only the highlighted text of the content box, as plain text.
        /// </summary>
        private void copySelectedTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy only the selected text to clipboard
            DRStaticMethods.ControlOperations.SetClipboardText(this.drRichTextBoxExClassLogFileContent.SelectedText, TextDataFormat.Text);
        }

        /// <summary>
        /// Runs the menu item's Click handler, so the button and the menu share one code path and
        /// the same checks. While a bulk deletion has the menu item disabled, PerformClick does
        /// nothing.
        /// </summary>
        private void buttonOpenSlelectedWithNotepad_Click(object sender, EventArgs e)
        {
            // Execute the associated toolstrip menu item
            this.openInExternalApplicationToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Shares the menu item's path, so the privileged prompt and the Yes/No confirmation apply
        /// here as well.
        /// </summary>
        private void buttonDeleteSelected_Click(object sender, EventArgs e)
        {
            // Execute the associated toolstrip menu item
            this.deleteFileToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Opens the ApplicationLogFilesFolder from the configuration rather than the log stream's
        /// folder that the list scans.
        /// </summary>
        private void buttonOpenLogfilesFolder_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(DRStaticData.DeviceRemoverConfiguration.ApplicationLogFilesFolder);
            }
            catch (Exception exApplication)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exApplication.ToString() + "\r\n");

                DRMessageBoxClass.Show("Could not open your Logfiles Directory. Reason:" + "\n\n" + exApplication.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.drMainForm.WriteMessageLog("Error: " + exApplication.ToString());
            }
        }

        /// <summary>
        /// One button both starts and cancels the bulk deletion, and its caption holds the state.
        /// While the loop runs, the caption reads Cancel Deletion, and a second click, handled
        /// during the loop's DoEvents, only sets the abort flag.
        /// </summary>
        private void buttonDeleteAllFilesInLogfilesDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                // Create a local reference to store the Exception
                Exception exFileOperationError = null;

                // Check for Abort...
                if (this.buttonDeleteAllFilesInLogfilesDirectory.Text == @"Cancel Deletion")
                {
                    // The running loop picks this flag up before its next file.
                    this.AbortFileDeletion = true;
                    return;
                }

                // Prompt for PrivilegedOperation
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification, "DeviceRemoverLogFilesDeletion") == DialogResult.Cancel)
                    return;

                // Prompt for file deletion
                if (DRMessageBoxClass.Show("Do you really want to delete ALL your Device Remover Log Files" + "\n" + "from your Logfiles Directory?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Clear flag
                    this.AbortFileDeletion = false;

                    // Set variable to "Cancel Deletion"
                    this.buttonDeleteAllFilesInLogfilesDirectory.Text = @"Cancel Deletion";

                    // Disable Critical GUI components
                    this.deleteFileToolStripMenuItem.Enabled = false;
                    // The single-file actions are disabled while the bulk loop runs. Their buttons
                    // route through the menu items, which are disabled too.
                    this.buttonDeleteSelected.Enabled = false;
                    this.buttonOpenSlelectedWithNotepad.Enabled = false;
                    this.openInExternalApplicationToolStripMenuItem.Enabled = false;
                    // The selection handler is detached because, during the loop's DoEvents,
                    // watcher events rebuild the list and each rebuild selects the first item.
                    // Without this, that file's content would be read again during the deletion.
                    this.drListViewExClassAvailableLogfiles.SelectedIndexChanged -= this.drListViewExClassAvailableLogfiles_SelectedIndexChanged;

                    // Enumerate and delete all files in the folder
                    var arrayOfFilesInLogfileDirectory = Directory.GetFiles(DRStaticData.DeviceRemoverEnvironment.LogFileApplication.StreamFileFolder);

                    // Start preventing the system from terminating this program
                    using (var applicationShutdownLock = new DRDataStructures.ApplicationShutdownLock(DRDataStructures.ApplicationShutdownLockReason.OperationStillRunning, "Log files deletion still in progress"))
                    {
                        // Loop and delete all files
                        foreach (var filenameToDelete in arrayOfFilesInLogfileDirectory)
                        {
                            // Each file has its own try, so a failure is logged and the loop goes
                            // on; the abort flag is checked first. Every file in the folder is a
                            // candidate, not only .drl files, since GetFiles was called without a
                            // pattern. The active application log is skipped by comparing trimmed,
                            // case-sensitive path strings.
                            try
                            {
                                // Exit if abort is requested
                                if (this.AbortFileDeletion == true)
                                    break;

                                // Check if it's not the same file as the current application log file
                                if (DRStaticData.DeviceRemoverEnvironment.LogFileApplication.StreamFilePath.Trim() != filenameToDelete.Trim())
                                {
                                    // Check if files have to be "Moved To Recyclebin" or "Deleted"
                                    if (this.drCheckBoxClassMoveFileToRecycleBin.Checked == true)
                                    {
                                        this.drMainForm.WriteMessageLog("Moving Logfile to Recycle Bin: \"" + filenameToDelete + "\"...");
                                        // MoveFileToRecycleBin reports failure by its return value
                                        // and the out exception instead of throwing, so that
                                        // failure is only written to the log.
                                        if (DRStaticMethods.FileSystemOperations.MoveFileToRecycleBin(filenameToDelete, ref exFileOperationError) == true)
                                        {
                                            this.drMainForm.WriteMessageLog("Moving Logfile to Recycle Bin: " + filenameToDelete + " ... success.");
                                        }
                                        else
                                        {
                                            this.drMainForm.WriteMessageLog("Moving Logfile to Recycle Bin: " + filenameToDelete + " ... failed. Reason: " + exFileOperationError.Message);
                                        }
                                    }
                                    else // else use regular file deletion approach with "Delete files" approach
                                    {
                                        this.drMainForm.WriteMessageLog("Deleting Logfile: \"" + filenameToDelete + "\"...");
                                        // Plain deletion throws on failure instead, so it has its
                                        // own try that logs the reason and lets the loop continue.
                                        try
                                        {
                                            DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(filenameToDelete);
                                            this.drMainForm.WriteMessageLog("Deleting Logfile: " + filenameToDelete + " ... success.");
                                        }
                                        catch (Exception exDeletion)
                                        {
                                            this.drMainForm.WriteMessageLog("Deleting Logfile: " + filenameToDelete + " ... failed. Reason: " + exDeletion.Message + ". File: " + filenameToDelete);
                                        }
                                    }

                                    // Keep the user interface responsive
                                    Application.DoEvents();
                                }
                            }
                            catch (Exception ex)
                            {
                                if (this.AbortFileDeletion == true)
                                    return;

                                // Report debug information
                                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");

                                // Report information
                                if (this.drMainForm != null)
                                    this.drMainForm.WriteMessageLog("Error: " + ex.ToString());

                                // Keep the user interface responsive
                                Application.DoEvents();
                            }
                        }
                    }

                    // Revert variable to "Delete All Files"
                    this.buttonDeleteAllFilesInLogfilesDirectory.Text = @"Delete all Log Files";

                    // Revert GUI components to last state
                    this.deleteFileToolStripMenuItem.Enabled = true;
                    // The shutdown lock was released when the using block ended, whether the loop
                    // finished or broke on abort.
                    this.buttonDeleteSelected.Enabled = true;
                    this.buttonOpenSlelectedWithNotepad.Enabled = true;
                    this.openInExternalApplicationToolStripMenuItem.Enabled = true;

                    // Restore the selectedindexchange event
                    this.drListViewExClassAvailableLogfiles.SelectedIndexChanged += this.drListViewExClassAvailableLogfiles_SelectedIndexChanged;
                }
            }
            catch (Exception exLogfilesFolderException)
            {
                // Failures outside the per-file try, such as enumerating the folder or reading the
                // log stream's path, end here with a warning box and a log entry.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exLogfilesFolderException.ToString() + "\r\n");

                // Show MessageBox
                DRMessageBoxClass.Show("Could not Access/Delete your Logfiles Directory. Reason:" + "\n\n" + exLogfilesFolderException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.drMainForm.WriteMessageLog("Error: " + exLogfilesFolderException.ToString());
            }
        }

        private void drListViewExClassAvailableLogfiles_DoubleClick(object sender, EventArgs e)
        {
            // Execute the associated toolstrip menu item
            this.openInExternalApplicationToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Startup also calls this once through PerformClick, so the form is pinned to the main
        /// form from the start.
        /// </summary>
        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            // Pin Form to Parent
            DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, this.drToolStripMenuItemClassPinFormToParent);
        }

        /// <summary>
        /// Reads the whole debug log again on demand; the scroll checkbox decides whether the view
        /// jumps to the end afterwards.
        /// </summary>
        private void refreshViewdrButtonClass_Click(object sender, EventArgs e)
        {
            // Reload the application debug log, note: this is not Thread safe!
            this.ReloadApplicationDebugLog();
        }

        /// <summary>
        /// The Wordwrap item and its separator are shown only while the debug log tab is selected.
        /// The check mark is read from the box, so it matches the current WordWrap, which starts
        /// off as set in InitializeComponent.
        /// </summary>
        private void drTabControlClassLogfiles_Selected(object sender, TabControlEventArgs e)
        {
            // Check to see which tab was chosen - and act accordingly!
            this.drToolStripMenuItemClassWordWrap.Visible = (e.TabPage == this.tabPageApplicationDebugLog);
            this.toolStripSeparator1.Visible = this.drToolStripMenuItemClassWordWrap.Visible;
            this.drToolStripMenuItemClassWordWrap.Checked = this.drRichTextBoxExClassApplicationDebugLog.WordWrap;
        }

        /// <summary>
        /// Flips the check mark first and copies it to the debug log box, the only box this toggle
        /// affects.
        /// </summary>
        private void drToolStripMenuItemClassWordWrap_Click(object sender, EventArgs e)
        {
            // Toggle WordWrap
            this.drToolStripMenuItemClassWordWrap.Checked = !this.drToolStripMenuItemClassWordWrap.Checked;
            this.drRichTextBoxExClassApplicationDebugLog.WordWrap = this.drToolStripMenuItemClassWordWrap.Checked;
        }

        /// <summary>
        /// With no selection, GetSelectedFileInfoObject returns null and nothing opens. A path
        /// containing spaces is quoted before it is handed over, with this form as the owner.
        /// </summary>
        private void openWithApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Retreive FileInfo object
                var fileInfo = this.GetSelectedFileInfoObject(); // Tag contains attached FileInfo object

                // Opem file with the newly selected application
                if (fileInfo != null)
                {
                    DRStaticMethods.ShellProcessOperations.OpenFileWithAppplication_NonElevatedIfPossible(DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(fileInfo.FullName), this);
                }
            }
            catch (Exception ex)
            {
                // Show Messagebox
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Retrieves the selected listview's FileInfo object
        /// </summary>
        /// <returns>The selected listview's FileInfo object</returns>
        private FileInfo GetSelectedFileInfoObject()
        {
            try
            {
                // SelectedItems[0] throws when nothing is selected, and the as cast gives null for
                // a Tag that isn't a FileInfo; in both cases the caller gets null.
                return (this.drListViewExClassAvailableLogfiles.SelectedItems[0].Tag as FileInfo);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The Reload button and the F5 menu item both run a full rebuild. Neither reloads the
        /// content box directly; the content is refreshed when the rebuild selects the first item.
        /// </summary>
        private void drButtonClassReloadLogFilesList_Click(object sender, EventArgs e)
        {
            this.BuildLogfilesList();
        }

        private void drToolStripMenuItemClassReloadLogFilesList_Click(object sender, EventArgs e)
        {
            this.BuildLogfilesList();
        }
    }
}
