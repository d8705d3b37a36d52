/*
 * Lists files with whether they exist and whether Windows protects them, and lets the user back
 * them up, copy, run, inspect, save or remove them. Paths reach the list in three ways: a scan of
 * the top-level files of the folder picked in the folder browser, the fixed list built on Windows
 * XP or 2000, or files added by hand. Each of these goes through AddFileToList, which fills the
 * list view and SystemProtectedFilesList together. Scans run on the UI thread and pump messages
 * with Application.DoEvents, so the Start button can be pressed again during a scan to stop it.
 * User requests to close hide the form, and while a scan runs they are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRWindowsProtectedResourcesForm : DRBaseForm
    {
        #region Class Variables

        /// <summary>
        /// Owner form; it supplies the device notification event, the parent for pinning and error
        /// dialogs, and the menu item whose check mark follows this form's visibility.
        /// </summary>
        DRMainForm drMainForm;
        /// <summary>
        /// Snapshot of SystemProtectedFilesList taken just before a backup and handed to the file
        /// operations form, so later list edits do not change the files being backed up.
        /// </summary>
        string[] FilesToBackup;
        /// <summary>
        /// Full paths in the same order as the list view rows; every add, remove and clear updates
        /// both, and the backup copies this list rather than reading the rows.
        /// </summary>
        List<string> SystemProtectedFilesList;
        /// <summary>
        /// Set only during startup on Windows XP or 2000; it routes Start Analyzing to the fixed
        /// list instead of a folder scan.
        /// </summary>
        bool IsW2KOrXP;
        /// <summary>
        /// Polled by every file loop (folder scan, fixed list, manual add) between files; pressing
        /// Start again while a scan runs sets it, and the loop stops at its next file.
        /// </summary>
        bool AbortFileAnalyze;
        /// <summary>
        /// False only while Start Analyzing is running; FormClosing reads it to ignore user close
        /// requests during a scan.
        /// </summary>
        bool FormCanClose;
        /// <summary>
        /// When true the list view never gets a SmallImageList, so every piece of code that touches
        /// icons checks this flag first.
        /// </summary>
        bool DoNotShowFileIcons;

        #endregion

        /// <summary>
        /// Takes the icon setting from the caller; the flag must be set before
        /// InitalizeStartupData, which decides from it whether to attach an image list.
        /// </summary>
        public DRWindowsProtectedResourcesForm(DRMainForm drmainForm, bool doNotShowFileIcons)
        {
            DoNotShowFileIcons = doNotShowFileIcons;
            drMainForm = drmainForm;
            InitializeComponent();
            InitalizeStartupData();
        }

        /// <summary>
        /// Leaves DoNotShowFileIcons at its default of false, so this form loads file icons.
        /// </summary>
        public DRWindowsProtectedResourcesForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();
            InitalizeStartupData();
        }

        /// <summary>
        /// Runs once per instance after InitializeComponent, because it changes controls the
        /// designer creates.
        /// </summary>
        private void InitalizeStartupData()
        {
            FormCanClose = true;
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Windows Protected Resources on [" +
                        DRStaticData.WindowsEnvironment.MachineName + "]...";
            // Image 0 is the start picture and image 1 the stop picture; the Start handler swaps
            // between these two indexes to show whether a scan is running.
            drButtonClassStartAnalyzing.Image = imageListWPRImages.Images[0];
            SystemProtectedFilesList = new List<string>();
            openFileDialogAddFileToList.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Add files ...";
            // Raises the pin item's Click handler, which calls PinFormToParent with the main form,
            // so the window starts pinned to its owner.
            drToolStripMenuItemClassPinFormToParent.PerformClick();

            // The subscription lasts for the life of this form; the handler acts only when the
            // auto-update menu item is checked.
            drMainForm.WindowsDeviceNotificationArrived +=
            new DRMainForm.WindowsDeviceNotificationArrivedDelegate(drMainForm_WindowsDeviceNotificationArrived);

            //We do not load file icons from this form for security purposes... may be useless for security but we will do it ...
            if (DoNotShowFileIcons == false)
            {
                // An empty image list is attached here so AddFileToList can add icons keyed by
                // full path.
                ImageList il = new ImageList();
                drListViewExClassProtectedFiles.SmallImageList = il;
            }

            // On any other Windows version the folder browser stays enabled and Start Analyzing
            // stays disabled until an existing directory is selected.
            if ((DRStaticData.WindowsEnvironment.IsWindowsXP == false) && (DRStaticData.WindowsEnvironment.IsWindowsW2K == false))
            {
                return;
            }
            else
            {
                // On XP or 2000 the folder controls and the protected-only filter are disabled and
                // Start is enabled at once, since the fixed list needs no folder.
                IsW2KOrXP = true;
                drButtonClassReloadDrivesAndFoldersList.Enabled = false;
                drFolderBrowserClassFolderBrowser.Enabled = false;
                drToolStripMenuItemClassReloadDrivesAndFoldersList.Enabled = false;
                drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.Enabled = false;
                drCheckBoxClassShowProtectedFilesOnly.Enabled = false;
                drButtonClassStartAnalyzing.Enabled = true;

                if (DRStaticData.WindowsEnvironment.IsWindowsW2K == true)
                {
                    // This status text is also shown as a message box by the VisibleChanged
                    // handler each time the form is shown with an empty list.
                    drToolStripStatusLabelClassSelectedPathInfo.Text = "You are running in Windows 2000 which has a fixed List of protected " +
                                                                       "files. Please click on \"Start Analyzing ...\"";
                    return;
                }
                else
                {
                    drToolStripStatusLabelClassSelectedPathInfo.Text = "You are running in Windows XP which has a fixed List of protected " +
                                                                       "files. Please click on \"Start Analyzing ...\"";
                    return;
                }
            }
        }

        /// <summary>
        /// Called from the main form for each device change message; only volume arrival or removal
        /// messages reload the drives and folders tree, and only while auto-update is checked.
        /// </summary>
        void drMainForm_WindowsDeviceNotificationArrived(DRWin32API.WM_DEVICECHANGE_MESSAGES wM_DEVICECHANGE_MESSAGES, Message m)
        {
            if (drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.Checked == true)
            {
                //Just a Volume change message ...
                if (DRStaticMethods.DeviceOperations.IsWindowMessageVolumeArrivalOrRemove(wM_DEVICECHANGE_MESSAGES, m) == true)
                {
                    drFolderBrowserClassFolderBrowser.RefreshDrivesAndFoldersList();
                }
            }            
        }

        /// <summary>
        /// Rebuilds the list from the fixed protected-files list; it clears both the list view and
        /// SystemProtectedFilesList first, so a second run replaces rather than appends.
        /// </summary>
        public void BuildSystemProtectedFilesListForXPW2K()
        {
            try
            {
                Exception Error = null;

                // Data is cleared before BeginUpdate, and the finally block always ends the update
                // and resets AbortFileAnalyze, also after an error or an abort.
                SystemProtectedFilesList.Clear();
                drListViewExClassProtectedFiles.BeginUpdate();
                drListViewExClassProtectedFiles.Items.Clear();

                //We do not load file icons from this form for security purposes... may be useless for security but we will do it anyway ...
                ImageList il;
                // A fresh image list drops the icons of the previous run, so icon keys stay unique
                // to the new run.
                if (DoNotShowFileIcons == false)
                {
                    il = new ImageList();
                    drListViewExClassProtectedFiles.SmallImageList = il;
                }

                // The helper returns null on failure and reports the cause through the Error
                // argument, which feeds the exception message.
                List<string> SystemProtectedFilesListLatest = DRStaticMethods.SecurityOperations.GetWindowsProtectedFilesListForXPW2K(ref Error);
                if (SystemProtectedFilesListLatest == null)
                {
                    throw new Exception("Could not load Windows Protected files List. Reason: " + Error.Message);
                }

                drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = "Collecting files Information ...";

                // Iterating over an array copy keeps the loop independent of the returned list.
                string [] SystemProtectedFilesListLatestArray = SystemProtectedFilesListLatest.ToArray();

                foreach (string SystemProtectedFile in SystemProtectedFilesListLatestArray)
                {
                    // A press on Stop is only seen here, between files, because
                    // Application.DoEvents below is what lets that click be handled.
                    if (AbortFileAnalyze == true)
                        break;

                    drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = SystemProtectedFile;
                    AddFileToList(SystemProtectedFile);
                    Application.DoEvents();
                }
                drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = "None";
            }
            catch(Exception Error)
            {
                // Close goes through FormClosing, which turns it into a hide, or into no action
                // while FormCanClose is false during Start Analyzing.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
                this.Close();
                return;
            }
            finally
            {
                drListViewExClassProtectedFiles.EndUpdate();
                AbortFileAnalyze = false;
            }
        }

        /// <summary>
        /// Convert.ToBoolean of the row count is true for any nonzero count, so with 0 rows the
        /// save, backup and clear commands are all disabled and with 3 rows they are all enabled.
        /// </summary>
        private void SetFilesCountInfo()
        {
            toolStripStatusLabelTotalFilesCountInfo.Text = drListViewExClassProtectedFiles.Items.Count.ToString();
            drButtonClassSaveFilesList.Enabled = Convert.ToBoolean(drListViewExClassProtectedFiles.Items.Count);
            drToolStripMenuItemClassSaveFilesList.Enabled = drButtonClassSaveFilesList.Enabled;
            drToolStripMenuItemClassBackupAllProtectedFiles.Enabled = drToolStripMenuItemClassSaveFilesList.Enabled;
            drButtonClassBackupAllProtectedFiles.Enabled = drToolStripMenuItemClassBackupAllProtectedFiles.Enabled;
            drButtonClassClearList.Enabled = drButtonClassBackupAllProtectedFiles.Enabled;
        }

        /// <summary>
        /// Sets the same abort flag that the Stop press sets, so a running file loop ends at its
        /// next file.
        /// </summary>
        void drdrwf_CancelButtonPressed()
        {
            AbortFileAnalyze = true;
        }

        /// <summary>
        /// Closing by the owner, Windows shutdown, Application.Exit or Task Manager proceeds
        /// normally; any other reason, such as the user or a Close call, is cancelled.
        /// </summary>
        private void DRWindowsProtectedResourcesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason != CloseReason.FormOwnerClosing) &&
                (e.CloseReason != CloseReason.WindowsShutDown) &&
                (e.CloseReason != CloseReason.ApplicationExitCall) &&
                (e.CloseReason != CloseReason.TaskManagerClosing))
            {
                // During a scan the request is dropped and the form stays on screen.
                if (FormCanClose == false)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // Otherwise the form is hidden, so its list and settings survive until it is
                    // shown again.
                    e.Cancel = true;
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Keeps the main form's menu check mark in step with this window and copies the main
        /// form's TopMost setting each time visibility changes.
        /// </summary>
        private void DRWindowsProtectedResourcesForm_VisibleChanged(object sender, EventArgs e)
        {
            drMainForm.drToolStripMenuItemClassShowWindowsProtectedResources.Checked = this.Visible;
            this.TopMost = drMainForm.TopMost;
            // On XP or 2000 the status text holds the instruction to press Start Analyzing, and it
            // is shown only while the list is still empty.
            if((IsW2KOrXP == true) && (Visible == true) && (drListViewExClassProtectedFiles.Items.Count == 0))
            {
                DRMessageBoxClass.Show(drToolStripStatusLabelClassSelectedPathInfo.Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void drToolStripMenuItemClassHide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void drTopmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.ToggleFormTopmost(this, drTopmostToolStripMenuItem);
        }

        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
        }

        private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new state is the opposite of the item's check mark, and it is written back so
            // the mark and the grid lines stay equal.
            drListViewExClassProtectedFiles.GridLines = !(gridlinesToolStripMenuItem.Checked);
            gridlinesToolStripMenuItem.Checked = drListViewExClassProtectedFiles.GridLines;
        }

        private void drButtonClassHide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void drButtonClassBackupAllProtectedFiles_Click(object sender, EventArgs e)
        {
            BackupProtectedFilesInList();
        }

        /// <summary>
        /// Enables or disables the two reload commands together; true locks them.
        /// </summary>
        private void LockRefreshInterface(bool Lock)
        {
            drButtonClassReloadDrivesAndFoldersList.Enabled = !Lock;
            drToolStripMenuItemClassReloadDrivesAndFoldersList.Enabled = !Lock;
        }

        /// <summary>
        /// Enables or disables the backup menu item and button together; true locks them.
        /// </summary>
        private void LockBackupInterface(bool Lock)
        {
            drToolStripMenuItemClassBackupAllProtectedFiles.Enabled = !Lock;
            drButtonClassBackupAllProtectedFiles.Enabled = !Lock;
        }

        /// <summary>
        /// Locks everything a scan could conflict with except the Start button, which stays enabled
        /// so it can act as Stop during the scan.
        /// </summary>
        private void LockFullInterface(bool Lock)
        {
            LockRefreshInterface(Lock);
            LockBackupInterface(Lock);

            drFolderBrowserClassFolderBrowser.Enabled = !Lock; 
            drCheckBoxClassShowProtectedFilesOnly.Enabled = !Lock;         
            drButtonClassHide.Enabled = !Lock; 
            drToolStripMenuItemClassHide.Enabled = !Lock;    
            drButtonClassSaveFilesList.Enabled = !Lock; 
            drToolStripMenuItemClassSaveFilesList.Enabled = !Lock;    
            drListViewExClassProtectedFiles.Enabled = !Lock;          
        }

        /// <summary>
        /// The whole form is disabled while the backup dialog runs and enabled again in finally,
        /// even if the dialog throws.
        /// </summary>
        private void BackupProtectedFilesInList()
        {
            try
            {
                this.Enabled = false;

                // Both the rows and the path list are checked; they are kept in step, so either
                // count being zero means there is nothing to back up.
                if ((drListViewExClassProtectedFiles.Items.Count == 0) || (SystemProtectedFilesList.Count == 0))
                {
                    DRMessageBoxClass.Show("There are no files available to be Backed-Up! " +
                                            "Please select a folder to scan for System Protected " + 
                                            "files or manually add files to the System Protected files List.",
                                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // The form is pinned to the main form before the backup dialog opens, and it
                    // stays pinned afterwards.
                    if(drToolStripMenuItemClassPinFormToParent.Checked == false)
                    {
                        drToolStripMenuItemClassPinFormToParent.PerformClick();
                    }
                    // Every path in the list is backed up, protected or not; which ones are
                    // present depends on the protected-only filter at the time they were added.
                    FilesToBackup = new string[SystemProtectedFilesList.Count];
                    SystemProtectedFilesList.CopyTo(FilesToBackup);

                    // The owner form, paths, backup operation type, source kind and dialog title
                    // are passed in; the dialog does the copying itself.
                    DRFileOperationsForm drOpForm =
                    new DRFileOperationsForm(drMainForm, FilesToBackup,
                                             DRWin32API.FileOperationType.FO_BACKUP,                                              
                                             DRFileOperationsForm.FileBackupSource.OrdinaryFiles,
                                             "Files Backup for System protected files");

                    drOpForm.OperationExtraMessage = "Protected Operating System files on \"" + 
                                                     DRStaticData.WindowsEnvironment.MachineName +
                                                     "\" running on Operating System [" + Environment.OSVersion.ToString() + "].";
                    drOpForm.ShowFileOperationDialog(this);
                }
            }
            catch (Exception Error)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Passes sender and event data on to the shared copy or search handler without changes.
        /// </summary>
        private void mnuCopySearchSubMenuItem_Click(object sender, EventArgs e)
        {
             DRStaticMethods.ListViewOperations.CopySearchSubMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Rebuilds the menu text, enabled state and tags for the selected row each time the menu
        /// opens, so the click handlers read the row's path from the menu's Tag.
        /// </summary>
        private void drContextMenuStripClassFileToBackup_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Remove all and Find depend only on the list having rows, so they stay usable
                // with no selection.
                drToolStripMenuItemClassRemoveAllFromList.Enabled = Convert.ToBoolean(drListViewExClassProtectedFiles.Items.Count);
                drToolStripMenuItemClassFindFileObject.Enabled = drToolStripMenuItemClassRemoveAllFromList.Enabled;
                if (drListViewExClassProtectedFiles.SelectedItems.Count > 0)
                {
                    // MultiSelect is off, so the first selected item is the only one.
                    ListViewItem mnuLVI = drListViewExClassProtectedFiles.SelectedItems[0];
                    string FileFullName = mnuLVI.Tag as String;
                    drContextMenuStripClassFileToBackup.Enabled = true;
                    // Copy, Execute and Show Property Dialog read this Tag as the target path;
                    // with no selection it is null.
                    drContextMenuStripClassFileToBackup.Tag = FileFullName;

                    drToolStripMenuItemClassExecuteFile.Text = "Execute \"" + mnuLVI.Text + "\" ...";
                    drToolStripMenuItemClassExecuteFile.Enabled = true;

                    drToolStripMenuItemClassCopyFileTo.Text = "Copy file \"" + mnuLVI.Text + "\" to ...";
                    drToolStripMenuItemClassCopyFileTo.Enabled = true;

                    drToolStripMenuItemClassShowFilePropertyDialog.Text = "Show Property Dialog for \"" + mnuLVI.Text + "\" ...";
                    //File Icons will be loaded depending on the Startup Command Line parser
                    if (DoNotShowFileIcons == false)
                    {
                        // The image is looked up by full path, the same key AddFileToList used for
                        // the row's icon.
                        drToolStripMenuItemClassShowFilePropertyDialog.Image = drListViewExClassProtectedFiles.SmallImageList.Images[FileFullName];
                    }
                    drToolStripMenuItemClassExecuteFile.Image = Resources.DRShield;
                    drToolStripMenuItemClassShowFilePropertyDialog.Enabled = true;

                    drToolStripMenuItemClassRemoveFromList.Text = "Remove \"" + mnuLVI.Text + "\" from List";
                    // Remove needs the row itself, not just its path, so the ListViewItem is
                    // stored on that menu item.
                    drToolStripMenuItemClassRemoveFromList.Tag = mnuLVI;
                    drToolStripMenuItemClassRemoveFromList.Enabled = true;

                    // Old sub-items are cleared before the shared builder adds new ones, so
                    // entries from an earlier row do not pile up.
                    drToolStripMenuItemClassOpenOnlineSearchFile.DropDownItems.Clear();
                    drToolStripMenuItemClassOpenOnlineSearchFile.Enabled = true;
                    drToolStripMenuItemClassCopyFileProperty.DropDownItems.Clear();
                    drToolStripMenuItemClassCopyFileProperty.Enabled = true;

                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(drToolStripMenuItemClassOpenOnlineSearchFile, mnuLVI, 
                                                                                        DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);

                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(drToolStripMenuItemClassCopyFileProperty, mnuLVI, 
                                                                                        DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard, null);
                }
                else
                {
                    // With no selection every row-specific command is disabled and its tag
                    // cleared, so a click cannot act on a stale path.
                    drToolStripMenuItemClassOpenOnlineSearchFile.DropDownItems.Clear();
                    drToolStripMenuItemClassCopyFileProperty.DropDownItems.Clear();
                    drToolStripMenuItemClassOpenOnlineSearchFile.Enabled = false;
                    drToolStripMenuItemClassCopyFileProperty.Enabled = false;

                    drContextMenuStripClassFileToBackup.Tag = null;
                    drToolStripMenuItemClassExecuteFile.Text = "Execute \"N/A\" ...";
                    drToolStripMenuItemClassExecuteFile.Enabled = false;

                    drToolStripMenuItemClassCopyFileTo.Text = "Copy file: Nothing Selected";
                    drToolStripMenuItemClassCopyFileTo.Enabled = false;

                    drToolStripMenuItemClassShowFilePropertyDialog.Text = "Show Property Dialog for: Nothing Selected";
                    drToolStripMenuItemClassShowFilePropertyDialog.Image = null;
                    drToolStripMenuItemClassShowFilePropertyDialog.Enabled = false;

                    drToolStripMenuItemClassRemoveFromList.Text = "Remove \"N/A\" from List";
                    drToolStripMenuItemClassRemoveFromList.Tag = null;
                    drToolStripMenuItemClassRemoveFromList.Enabled = false;
                }
            }
            catch (Exception Error)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
        }

        /// <summary>
        /// Reloads the folder browser's drives and folders, as the F5 menu item does.
        /// </summary>
        private void drButtonClassReloadDrivesAndFoldersList_Click(object sender, EventArgs e)
        {
            drFolderBrowserClassFolderBrowser.RefreshDrivesAndFoldersList();
        }

        private void drToolStripMenuItemClassReloadDrivesAndFoldersList_Click(object sender, EventArgs e)
        {
            drFolderBrowserClassFolderBrowser.RefreshDrivesAndFoldersList();
        }

        /// <summary>
        /// The file dialog allows several files; the chosen files are always listed, because the
        /// protected-only filter is switched off before adding.
        /// </summary>
        private void drToolStripMenuItemClassAddFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialogAddFileToList.ShowDialog() != DialogResult.Cancel)
                {
                    drCheckBoxClassShowProtectedFilesOnly.Checked = false;
                    drListViewExClassProtectedFiles.BeginUpdate();
                    AddFilesToList(openFileDialogAddFileToList.FileNames);
                    drCheckBoxClassShowProtectedFilesOnly.Checked = drCheckBoxClassShowProtectedFilesOnly.Checked;
                }
            }
            catch (Exception Error)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
            finally
            {
                drListViewExClassProtectedFiles.EndUpdate();
            }
            // Runs after the update ends, also after an error, so the count and the command states
            // match the rows.
            SetFilesCountInfo();
        }

        /// <summary>
        /// Asks before removing, with No as the default button, then removes the row and its path
        /// so both collections stay in step.
        /// </summary>
        private void drToolStripMenuItemClassRemoveFromList_Click(object sender, EventArgs e)
        {
            try
            {
                if (drToolStripMenuItemClassRemoveFromList.Tag != null)
                {
                    ListViewItem mnuLVI = drToolStripMenuItemClassRemoveFromList.Tag as ListViewItem;
                    if (DRMessageBoxClass.Show("Do you really want to remove the selected file named \"" + 
                                               mnuLVI.Text + "\" from the List?",
                                               this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == 
                                               DialogResult.Yes)
                    {
                        drListViewExClassProtectedFiles.Items.Remove(mnuLVI);
                        SystemProtectedFilesList.Remove(mnuLVI.Tag as String);
                        if (drListViewExClassProtectedFiles.Items.Count != 0)
                        {
                            // After removal the first row is selected, so the next context menu
                            // has a target.
                            drListViewExClassProtectedFiles.Items[0].Selected = true;
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
            SetFilesCountInfo();
        }

        private void drToolStripMenuItemClassCopyFileTo_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu Tag holds the selected row's full path; the helper asks for a
                // destination and copies the file there.
                DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, drContextMenuStripClassFileToBackup.Tag as String, "copied");
            }
            catch (Exception Error)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
        }

        private void drToolStripMenuItemClassExecuteFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the selected file with an empty argument string; any failure comes back as
                // an exception and is shown in the standard error dialog.
                DRStaticMethods.ProcessOperations.ExecuteFileWithPrivDlgCheck_Elevated_ThrowsException(drContextMenuStripClassFileToBackup.Tag as String, String.Empty);
            }
            catch (Exception Error)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
        }

        private void drToolStripMenuItemClassShowFilePropertyDialog_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, drContextMenuStripClassFileToBackup.Tag as String);
            }
            catch (Exception Error)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
        }
        
        /// <summary>
        /// Builds one row for a path: file name, exists Yes or No, Protected or Unprotected, then
        /// the full path, which matches the four designer columns in order.
        /// </summary>
        private void AddFileToList(string FileFullName)
        {
            bool IsFileProtected = false;
            string FileName = String.Empty;    
        
            // The protection check runs even for missing files, so a missing file can still show
            // as Protected.
            IsFileProtected = DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(FileFullName);
            FileName = Path.GetFileName(FileFullName);

            //Like this each file HAS TO BE DIFFERENT so we do not load a different icon each time ...then DUPLICATE KEY EXCEPTION ...
            //File Icons will be loaded depending on the Startup Command Line parser
            if (!DoNotShowFileIcons)
            {
                try
                {
                    // Icons are keyed by full path, so a path already in the image list reuses its
                    // icon.
                    if (!(drListViewExClassProtectedFiles.SmallImageList.Images.ContainsKey(FileFullName)))
                    {
                        Icon iconForFile = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(FileFullName, SystemIcons.Application);

                        Bitmap bmpForFile = iconForFile.ToBitmap();
                        iconForFile.Dispose();
                        drListViewExClassProtectedFiles.SmallImageList.Images.Add(FileFullName, bmpForFile);
                    }
                }
                catch
                {
                    // If reading the icon fails, the generic application icon is stored under the
                    // same key so the row still has an image.
                    drListViewExClassProtectedFiles.SmallImageList.Images.Add(FileFullName, SystemIcons.Application);
                }
            }

            // The second argument is the image key, which links the row to the icon added above
            // under its full path.
            ListViewItem drListViewItem = new ListViewItem(FileName, FileFullName);

            drListViewItem.Name = "FileFullName";
            // The Tag keeps the full path; the context menu and Remove read it from here rather
            // than from the sub-items.
            drListViewItem.Tag = FileFullName;

            if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(FileFullName))
            {
                drListViewItem.SubItems.Add("Yes").Name = "FileExistsStatus";
                if (IsFileProtected == true)
                {
                    drListViewItem.SubItems.Add("Protected").Name = "FileProtectionStatus";
                }
                else
                {
                    drListViewItem.SubItems.Add("Unprotected").Name = "FileProtectionStatus";
                }
                drListViewItem.SubItems.Add(FileFullName).Name = "FileFullPath";
                // Existing files are checked; missing ones are drawn gray and left unchecked.
                drListViewItem.Checked = true;
            }
            else
            {
                drListViewItem.ForeColor = Color.Gray;
                drListViewItem.SubItems.Add("No").Name = "FileExistsStatus";
                if (IsFileProtected == true)
                {
                    drListViewItem.SubItems.Add("Protected").Name = "FileProtectionStatus";
                }
                else
                {
                    drListViewItem.SubItems.Add("Unprotected").Name = "FileProtectionStatus";
                }
                drListViewItem.SubItems.Add(FileFullName).Name = "FileFullPath";
                drListViewItem.Checked = false;
            }

            //Show Protected Files Only - (via selected setting)!
            if ((drCheckBoxClassShowProtectedFilesOnly.Checked == true) &&
                (IsFileProtected != false))
            {
                drListViewItem.EnsureVisible();
                drListViewExClassProtectedFiles.Items.Add(drListViewItem);
                SystemProtectedFilesList.Add(FileFullName);
            }
            else if (drCheckBoxClassShowProtectedFilesOnly.Checked == false)
            {

                drListViewItem.EnsureVisible();
                drListViewExClassProtectedFiles.Items.Add(drListViewItem);
                SystemProtectedFilesList.Add(FileFullName);
            }
            // Pumps messages after each file so the status text updates and a Stop press can be
            // handled.
            Application.DoEvents();
        }
        
        /// <summary>
        /// Adds each path unless the abort flag is set; a path that matches an existing item text
        /// gets a warning box and is skipped.
        /// </summary>
        private void AddFilesToList(string [] SelectedFiles)
        {
            foreach(string FileFullName in SelectedFiles)
            {
                if (AbortFileAnalyze == true)
                    break;
                else if (drListViewExClassProtectedFiles.FindItemWithText(FileFullName) != null)
                {
                    DRMessageBoxClass.Show("The selected file:\n\n\"" + FileFullName + "\"\n\n is already contained " +
                                            "in the List and will not be added!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = FileFullName;
                    AddFileToList(FileFullName);
                }
                Application.DoEvents();
            }
            // Status text is reset when the loop ends, also after an abort.
            drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = "None";
        }

        /// <summary>
        /// The selected path is stored in the status label, and Start Analyzing later takes the
        /// folder to scan from that same label text.
        /// </summary>
        private void drFolderBrowserClassFolderBrowser_DirectoryOrPathSelected(TreeNode e, string FullPath)
        {
            try
            {
                drToolStripStatusLabelClassSelectedPathInfo.Text = FullPath;
                // Start is enabled only for an existing directory, so a drive with no media or a
                // vanished path cannot be scanned.
                if (Directory.Exists(FullPath))
                {
                    drButtonClassStartAnalyzing.Enabled = true;
                }
                else
                {
                    drButtonClassStartAnalyzing.Enabled = false;
                }
            }
            catch (Exception Error)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }  
        }

        /// <summary>
        /// Flips the check mark that the device notification handler reads.
        /// </summary>
        private void drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents_Click(object sender, EventArgs e)
        {
            drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.Checked = !(drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.Checked);
        }

        private void drToolStripMenuItemClassBackupAllProtectedFiles_Click(object sender, EventArgs e)
        {
            BackupProtectedFilesInList();
        }

        /// <summary>
        /// The button's Tag marks a running scan; a press while it is set only sets the abort flag
        /// and restores the start state, and the scan loop still running below it stops at its next
        /// file.
        /// </summary>
        private void drButtonClassStartAnalyzing_Click(object sender, EventArgs e)
        {
            if (drButtonClassStartAnalyzing.Tag != null)
            {
                //Stop analyzing ...
                drButtonClassStartAnalyzing.Image = imageListWPRImages.Images[0];
                drButtonClassStartAnalyzing.Text = "Start Analyzing ...";
                AbortFileAnalyze = true;
                FormCanClose = true;
                drButtonClassStartAnalyzing.Tag = null;
                return;
            }

            // Switch to the stop state before the scan starts so a second press reaches the branch
            // above.
            drButtonClassStartAnalyzing.Image = imageListWPRImages.Images[1];
            drButtonClassStartAnalyzing.Text = "Stop Analyzing ...";
            AbortFileAnalyze = false;
            FormCanClose = false;
            drButtonClassStartAnalyzing.Tag = true;

            // Both scans run on the UI thread and return only when finished or aborted.
            if (IsW2KOrXP == true)
            {
                BuildSystemProtectedFilesListForXPW2K();
            }
            else
            {
                ScanSelectedFolderForProtectedFiles(drToolStripStatusLabelClassSelectedPathInfo.Text);
            }
            // Resets the same state as the Stop branch; if Stop was pressed it simply repeats
            // those values.
            drButtonClassStartAnalyzing.Image = imageListWPRImages.Images[0];
            drButtonClassStartAnalyzing.Text = "Start Analyzing ...";
            AbortFileAnalyze = false;
            FormCanClose = true;
            drButtonClassStartAnalyzing.Tag = null;
             
            // A window minimized during a long scan is restored when the scan ends.
            if(this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            SetFilesCountInfo();
        }

        /// <summary>
        /// Replaces the list with the top-level files of the folder; Directory.GetFiles does not go
        /// into subdirectories.
        /// </summary>
        private void ScanSelectedFolderForProtectedFiles(string SelectedFolder)
        {
            try
            {
                // The interface is locked for the whole scan, except the Start button, which stays
                // usable to stop the scan.
                LockFullInterface(true);
                drListViewExClassProtectedFiles.BeginUpdate();
                drListViewExClassProtectedFiles.Items.Clear();
                SystemProtectedFilesList.Clear();
                // The clear is ended as its own update before the long update for the new rows
                // starts.
                drListViewExClassProtectedFiles.EndUpdate();
 
                //This really uses a lot of CPU.Just a way of managing refresh ...
                drListViewExClassProtectedFiles.BeginUpdate();

                drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = "Collecting files Information ...";
                // A folder that no longer exists or cannot be read throws here; the catch shows
                // the error and leaves the list empty.
                string[] Files = Directory.GetFiles(SelectedFolder);

                foreach (string FileFullName in Files)
                {
                    if (AbortFileAnalyze == true)
                        break;

                    drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = FileFullName;

                    AddFileToList(FileFullName);
                    Application.DoEvents();
                }
                drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = "None";
            }
            catch(Exception Error)
            {
                // The catch unlocks the interface at once; finally unlocks it again after the
                // update has ended.
                LockFullInterface(false);
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
            finally
            {
                drListViewExClassProtectedFiles.EndUpdate();
                // The list is enabled after its update ends: Mono repaints a control at once when it is enabled, and
                // it paints a list in an update with the layout of its old rows (Index was outside the bounds of the
                // array).
                LockFullInterface(false);
            }  
        }

        /// <summary>
        /// The wait cursor is on while the folder browser builds a directory or path, and the next
        /// handler turns it off when that ends.
        /// </summary>
        private void drFolderBrowserClassFolderBrowser_BuildingDirectoryOrPathStarted(string PathOrDirectory)
        {
            this.UseWaitCursor = true;
        }

        private void drFolderBrowserClassFolderBrowser_BuildingDirectoryOrPathFinished(string PathOrDirectory)
        {
            this.UseWaitCursor = false;
        }

        private void drButtonClassSaveFilesList_Click(object sender, EventArgs e)
        {
            SaveFilesList();
        }

        private void SaveFilesList()
        {
            // Writes the list view content with this form's title and a label naming the content.
            DRStaticMethods.ListViewOperations.SaveListViewContent(drListViewExClassProtectedFiles, this.Text, "Windows Protected files");
        }

        private void drToolStripMenuItemClassSaveFilesList_Click(object sender, EventArgs e)
        {
            SaveFilesList();
        }

        private void drToolStripMenuItemClassRemoveAllFromList_Click(object sender, EventArgs e)
        {
            ClearFilesList();
        }

        /// <summary>
        /// Asks first, with No as the default, then clears the rows and the path list together;
        /// SetFilesCountInfo then disables the save, backup and clear commands.
        /// </summary>
        private void ClearFilesList()
        {
            try
            {
                if (DRMessageBoxClass.Show("Do you really want to remove all files from the List?",
                                           this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                                           DialogResult.Yes)
                {
                    drListViewExClassProtectedFiles.BeginUpdate();
                    drListViewExClassProtectedFiles.Items.Clear();
                    SystemProtectedFilesList.Clear();
                }
            }
            catch (Exception Error)
            {
                drListViewExClassProtectedFiles.EndUpdate();
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Error, drMainForm);
            }
            finally
            {
                drListViewExClassProtectedFiles.EndUpdate();
            }
            SetFilesCountInfo();
        }

        private void drButtonClassClearList_Click(object sender, EventArgs e)
        {
            ClearFilesList();
        }

        private void drToolStripMenuItemClassFindFileObject_Click(object sender, EventArgs e)
        {
            // Opens the shared search over this list view, labelled as mixed file objects.
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(drListViewExClassProtectedFiles, this, "Mixed File Objects");
        }   
    }
}
