/*
 * Shows Windows setup and device-installer log files and lets the user watch, back up, delete and
 * open them. BuildSetupAPILogfilesTree fills a tree under a machine-name root node from the
 * helper's file list, plus DPINST.LOG when it exists. Selecting a node loads that file's text and
 * details into the right pane and status strip. A FileSystemWatcher on the log folder, switched by
 * a menu toggle, reports Setup*.log events to a second tab. The registry handlers work on the
 * LogLevel value under a Setup key in HKLM. Closing by the user only hides the form, so one
 * instance and its state are reused.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Text;
using DeviceRemover.Classes;
using DeviceRemover.Properties;
using DRStaticData = DeviceRemover.Globals.DRStaticData;
using DRDataStructures = DeviceRemover.Globals.DRDataStructures;
using DeviceRemoverOperations = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations;
using ControlOperations = DeviceRemover.Globals.DRStaticMethods.ControlOperations;
using GraphicsOperations = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations;
using DeviceOperations = DeviceRemover.Globals.DRStaticMethods.DeviceOperations;
using FileSystemOperations = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations;
using RuntimeOperations = DeviceRemover.Globals.DRStaticMethods.RuntimeOperations;
using ShellProcessOperations = DeviceRemover.Globals.DRStaticMethods.ShellProcessOperations;
using SecurityOperations = DeviceRemover.Globals.DRStaticMethods.SecurityOperations;
using RegistryOperations = DeviceRemover.Globals.DRStaticMethods.RegistryOperations;
using DebuggingOperations = DeviceRemover.Globals.DRStaticMethods.DebuggingOperations;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Tool window owned by the main form; it keeps the last file list, the log folder and the
    /// registry key path between uses, because user closes only hide it.
    /// </summary>
    internal sealed class DRSetupAPILogsForm : DRBaseForm
    {
        /// <summary>
        /// Main form that owns this window; it supplies the message log, error dialogs, the TopMost
        /// state, a shared menu image and the menu item whose check mark mirrors this form's
        /// visibility.
        /// </summary>
        private DRMainForm drMainForm;

        /// <summary>
        /// Full paths from the last BuildSetupAPILogfilesTree run; the backup-all handler reads it,
        /// so it is null until a build succeeds.
        /// </summary>
        private List<string> SetupAPILogFiles;
        /// <summary>
        /// Folder the watcher observes and the open-folder button opens, chosen in
        /// InitializeStartupData by Windows version.
        /// </summary>
        private string SetupAPIFolder;
        /// <summary>
        /// Subkey path relative to HKLM, shared by the import, export and regedit handlers and by
        /// the key check.
        /// </summary>
        private string SetupAPIRegistryKey;

        /// <summary>
        /// Designer container; it owns the context menu and the image list, so Dispose releases
        /// them through it.
        /// </summary>
        private IContainer components;
        private DRStatusStripClass drStatusStripClassSetupAPILogsExtraInfo;
        private DRMenuStripClass drMenuStripClassMainMenu;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DRToolStripMenuItemClass topmostToolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DRSplitContainerClass drSplitContainerClassLogfilesAndContent;
        private DRGroupBoxClass drGroupBoxClassSetupAPILogFilesTree;
        private DRGroupBoxClass drGroupBoxClassSelectedLogfileContent;
        /// <summary>
        /// Tree with one root node tagged with the machine name (a string) and one child per log
        /// file tagged with its FileInfo; handlers use the tag type to tell the two apart.
        /// </summary>
        private DRTreeViewExClass drTreeViewExClassAvailableLogFilesOnSystem;
        /// <summary>
        /// Read-only viewer for the selected file; its Text length decides whether Find is enabled.
        /// </summary>
        private DRRichTextBoxExClass drRichTextBoxExClassSelectedLogFileContent;
        /// <summary>
        /// Shared by the tree as ImageList and StateImageList; keys are the machine name and each
        /// file's full path, matching the node keys.
        /// </summary>
        private ImageList imageListSetupAPILogFiles;
        private DRButtonClass drButtonClassReloadSetupAPILogfiles;
        private DRButtonClass drButtonClassHide;
        private DRToolStripSeparatorClass toolStripSeparator1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassReloadLogfiles;
        private DRToolStripMenuItemClass editDrToolStripMenuItemClass;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFind;
        private DRToolStripMenuItemClass drToolStripMenuItemClassWordWrap;
        private DRToolStripStatusLabelClass toolStripStatusLabelFileName;
        private DRToolStripStatusLabelClass toolStripStatusLabelFileNameInfo;
        private DRToolStripStatusLabelClass toolStripStatusLabelFileSize;
        private DRToolStripStatusLabelClass toolStripStatusLabelFileSizeInfo;
        private DRToolStripStatusLabelClass toolStripStatusLabelFileCreated;
        private DRToolStripStatusLabelClass toolStripStatusLabelFileCreatedInfo;
        private DRToolStripStatusLabelClass toolStripStatusLabelFileLastModified;
        private DRToolStripStatusLabelClass toolStripStatusLabelFileLastModifiedInfo;
        private DRButtonClass buttonOpenLogfilesFolder;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenLogFilesFolder;
        private DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassBackupSetupAPILogFiles;
        private DRButtonClass drButtonClassBackupSetupAPILogFiles;
        private DRStatusStripClass drStatusStripClassLastModifiedSetupAPIFile;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFSWLastAffectedFile;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassLastFSWAffectedFileInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFSWFileAction;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFSWFileActionInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFSWFileSize;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFSWFileSizeInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFSWEventDate;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFSWEventDateInfo;
        /// <summary>
        /// Watcher raising Changed, Created, Deleted, Renamed and Error into the handlers below;
        /// its path, buffer and filters are finished in InitializeStartupData.
        /// </summary>
        private FileSystemWatcher FSWSetupAPIFilesEventWatcher;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFSSetupAPIMonitoring;
        private DRToolStripMenuItemClass drToolStripMenuItemClassStartStopFSSetupAPIMonitoring;
        private DRTabControlClass drTabControlClassSetupAPILogs;
        private DRTabPageClass tabPageSetupAPILogFiles;
        private DRTabPageClass tabPageSetupAPILogFileMonitoring;
        /// <summary>
        /// Log of watcher events on the monitoring tab, appended to by WriteToLogWindow.
        /// </summary>
        private DRRichTextBoxExClass drRichTextBoxExClassFSWSetupAPILogEvents;
        private DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DRToolStripSeparatorClass drToolStripSeparatorClass4;
        private DRToolStripMenuItemClass drToolStripMenuItemClassExportSetupAPIRegistrySettings;
        private DRToolStripMenuItemClass drToolStripMenuItemClassImportSetupAPIRegistrySettings;
        private DRToolStripMenuItemClass drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit;
        private DRContextMenuStripClass drContextMenuStripClassSetupAPILogFiles;
        private DRToolStripMenuItemClass deleteSelectedFileToolStripMenuItem;
        private DRToolStripSeparatorClass drToolStripSeparatorClass3;
        private DRToolStripMenuItemClass openWithNotepadToolStripMenuItem;
        private DRToolStripMenuItemClass openWithApplicationToolStripMenuItem;
        private DRToolStripSeparatorClass drToolStripSeparatorClass5;
        private DRToolStripMenuItemClass openFileLocationAndSelectFiletoolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassHideToolTips;
        private DRToolStripSeparatorClass drToolStripSeparatorClass6;
        private DRToolStripMenuItemClass backupSelectedFiledrToolStripMenuItemClass;

        /// <summary>
        /// InitializeComponent must run before InitializeStartupData, because the latter sets
        /// images, watcher settings and menu state on controls the former creates.
        /// </summary>
        public DRSetupAPILogsForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();
            InitializeStartupData();
        }

        /// <summary>
        /// Any exception during setup is shown in the standard error dialog and the form is still
        /// returned half-configured; the log tree is not built here.
        /// </summary>
        private void InitializeStartupData()
        {
            try
            {
                this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Windows Setup and Device Installer Services Logs ...";

                // On Vista and later the logs are looked for in the INF directory, otherwise in
                // the Windows directory; the watcher and the open-folder button both use this
                // choice.
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    SetupAPIFolder = DRStaticData.WindowsEnvironment.WindowsInfDirectory;
                }
                else
                {
                    SetupAPIFolder = DRStaticData.WindowsEnvironment.WindowsDirectory;
                }

                // Opened under Registry.LocalMachine by the handlers; the trailing backslash is
                // part of the path they pass on.
                SetupAPIRegistryKey = @"Software\Microsoft\Windows\CurrentVersion\Setup\";

                // One registry icon is shared by import, export and edit-in-regedit, replacing the
                // image the designer gave the regedit item.
                drToolStripMenuItemClassExportSetupAPIRegistrySettings.Image = DRStaticData.GraphicsObjects.RegistryObjectIcon.ToBitmap();
                drToolStripMenuItemClassImportSetupAPIRegistrySettings.Image = drToolStripMenuItemClassExportSetupAPIRegistrySettings.Image;

                // Borrows the main form's notepad icon, so the main form's controls must already
                // exist when this form is built.
                openWithNotepadToolStripMenuItem.Image = drMainForm.openNotepadToolStripMenuItem.Image;

                drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.Image = drToolStripMenuItemClassImportSetupAPIRegistrySettings.Image;

                // The designer switched raising on; it is switched off here so monitoring starts
                // only when the menu toggle turns it on, which keeps the unchecked toggle in step
                // with the watcher.
                FSWSetupAPIFilesEventWatcher.EnableRaisingEvents = false;
                FSWSetupAPIFilesEventWatcher.Path = SetupAPIFolder;
                // 81920 bytes is 80 × 1024, a larger internal buffer so bursts of events are less
                // likely to overflow into the Error handler.
                FSWSetupAPIFilesEventWatcher.InternalBufferSize = 81920;
                // Widens the designer's Size-only filter so renames, writes, access and creation
                // of matching files are also reported.
                FSWSetupAPIFilesEventWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.CreationTime;

                // Runs the pin handler once at startup, exactly as if the user had picked the menu
                // item.
                drToolStripMenuItemClassPinFormToParent.PerformClick();

                drMainForm.WriteMessageLog("Windows Setup and Device Installer Services Log Monitoring Environment succesfully initialized ...");
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Delegates the TopMost toggle and the menu item's checked state to the shared helper.
        /// </summary>
        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ControlOperations.ToggleFormTopmost(this, topmostToolStripMenuItem);
        }

        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
        }

        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only owner closing, shutdown, an application exit call and task-manager closing really
        /// close the form; every other close, including Close() from the Hide button and menu, is
        /// cancelled and the form is hidden so its state survives.
        /// </summary>
        private void DRSetupAPILogsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.FormOwnerClosing
            && e.CloseReason != CloseReason.WindowsShutDown
            && e.CloseReason != CloseReason.ApplicationExitCall
            && e.CloseReason != CloseReason.TaskManagerClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Keeps the main form's menu check equal to this form's visibility and copies the main
        /// form's TopMost each time the form is shown or hidden.
        /// </summary>
        private void DRSetupAPILogsForm_VisibleChanged(object sender, EventArgs e)
        {
            drMainForm.drToolStripMenuItemClassSetupAPILogs.Checked = this.Visible;
            this.TopMost = drMainForm.TopMost;
        }

        /// <summary>
        /// Rebuilds the tree from scratch: empty viewer, dispose and clear icons, clear nodes,
        /// fetch the file list, add DPINST.LOG, then add a root and its children. On success the
        /// folder, Find and backup controls are enabled; on the no-files error a message is shown
        /// instead. EndUpdate runs in finally on every path, including the early return.
        /// </summary>
        public void BuildSetupAPILogfilesTree()
        {
            Exception ex = null;

            // Locks the form instance so two callers on different threads cannot rebuild the tree
            // at the same time.
            lock (this)
            {
                try
                {
                    drTreeViewExClassAvailableLogFilesOnSystem.BeginUpdate();
                    drRichTextBoxExClassSelectedLogFileContent.ClearEx();

                    // Icons are disposed before the collection is emptied, because each rebuild
                    // adds a fresh icon per file.
                    GraphicsOperations.DisposeImageListImages(imageListSetupAPILogFiles);

                    imageListSetupAPILogFiles.Images.Clear();
                    drTreeViewExClassAvailableLogFilesOnSystem.Nodes.Clear();

                    // The helper returns null on failure and puts the cause into ex, which is
                    // rethrown further down if DPINST.LOG also gives no list.
                    SetupAPILogFiles = DeviceOperations.GetAllOnSystemAvailableSetupAPILogFiles(ref ex);

                    // DPINST.LOG sits in the Windows directory, not the log folder, so it is
                    // checked separately and appended, creating the list when the helper returned
                    // null.
                    string DPINST_LOG_FilePath = DRStaticData.WindowsEnvironment.WindowsDirectory + Path.DirectorySeparatorChar + "DPINST.LOG";

                    if (FileSystemOperations.FileSystemObjectExists(DPINST_LOG_FilePath))
                    {
                        if (SetupAPILogFiles == null)
                        {
                            SetupAPILogFiles = new List<string>();
                            SetupAPILogFiles.Add(DPINST_LOG_FilePath);
                        }
                        else
                        {
                            SetupAPILogFiles.Add(DPINST_LOG_FilePath);
                        }
                    }

                    if (SetupAPILogFiles != null)
                    {
                        // The machine icon is added first and so has index 0, the tree's default
                        // ImageIndex; the root node is added without an image key and therefore
                        // shows this icon.
                        imageListSetupAPILogFiles.Images.Add(DRStaticData.WindowsEnvironment.MachineName, GraphicsOperations.GetIconFromBitmap(Resources.DRSystem));
                        TreeNode tn = drTreeViewExClassAvailableLogFilesOnSystem.Nodes.Add(DRStaticData.WindowsEnvironment.MachineName, DRStaticData.WindowsEnvironment.MachineName);

                        // A string tag marks the root; AfterSelect shows a prompt for it and
                        // GetSelectedFileInfoObject returns null for it.
                        tn.Tag = DRStaticData.WindowsEnvironment.MachineName;

                        foreach (string fileName in SetupAPILogFiles)
                        {
                            // Each icon is keyed by the full path, falling back to the text-file
                            // icon from resources when no associated icon is found.
                            imageListSetupAPILogFiles.Images.Add(fileName, GraphicsOperations.GetFileObjectAssociatedIcon(fileName, GraphicsOperations.GetIconFromBitmap(Resources.DRText)));
                            // Key, image key and selected image key are all the full path, so each
                            // node finds the icon added just above; only the file name is shown as
                            // text.
                            TreeNode tncurr = tn.Nodes.Add(fileName, Path.GetFileName(fileName), fileName, fileName);

                            tncurr.Tag = new FileInfo(fileName);

                            try
                            {
                                // Tooltip text built from the FileInfo's properties; a failure
                                // leaves that node without a tooltip but does not stop the build.
                                tncurr.ToolTipText = RuntimeOperations.GetObjectProperties(new FileInfo(fileName), false, null);
                            }
                            catch { }

                            // Lets the UI process messages between files so the window stays
                            // responsive while icons are fetched.
                            Application.DoEvents();
                        }

                        // After the clear there is no selection, so choosing the root raises
                        // AfterSelect, which puts the select-a-logfile prompt in the viewer.
                        drTreeViewExClassAvailableLogFilesOnSystem.SelectedNode = drTreeViewExClassAvailableLogFilesOnSystem.Nodes[0];

                        // Enabled states are chained from this one value, so the open-folder, Find
                        // and both backup controls all become true together.
                        buttonOpenLogfilesFolder.Enabled = true;
                        drToolStripMenuItemClassOpenLogFilesFolder.Enabled = buttonOpenLogfilesFolder.Enabled;
                        drToolStripMenuItemClassFind.Enabled = drToolStripMenuItemClassOpenLogFilesFolder.Enabled;

                        drButtonClassBackupSetupAPILogFiles.Enabled = drToolStripMenuItemClassFind.Enabled;
                        drToolStripMenuItemClassBackupSetupAPILogFiles.Enabled = drButtonClassBackupSetupAPILogFiles.Enabled;

                        drTreeViewExClassAvailableLogFilesOnSystem.ExpandAll();
                    }
                    else
                    {
                        // Reached only when the helper gave no list and DPINST.LOG is absent; the
                        // helper's exception is passed to the catch below.
                        throw ex;
                    }
                }
                catch (Exception ex1)
                {
                    drRichTextBoxExClassSelectedLogFileContent.ClearEx();

                    // Native error 18 is ERROR_NO_MORE_FILES in the Win32 error list, handled here
                    // as "no log files yet" rather than as a failure.
                    if (ex1 is System.ComponentModel.Win32Exception && (ex1 as Win32Exception).NativeErrorCode == 18)
                    {
                        string message = "Currently there are no Windows Setup and Device Installer Services Logfiles on your System. Please check again later.";
                        drRichTextBoxExClassSelectedLogFileContent.Text = message;

                        // Find and both backup controls are turned off; the chained assignments
                        // below set several status labels to "-" from one another.
                        drToolStripMenuItemClassFind.Enabled = false;

                        drButtonClassBackupSetupAPILogFiles.Enabled = drToolStripMenuItemClassFind.Enabled;
                        drToolStripMenuItemClassBackupSetupAPILogFiles.Enabled = drButtonClassBackupSetupAPILogFiles.Enabled;

                        drToolStripStatusLabelClassLastFSWAffectedFileInfo.Text = "-";
                        drToolStripStatusLabelClassFSWFileActionInfo.Text = drToolStripStatusLabelClassLastFSWAffectedFileInfo.Text;
                        toolStripStatusLabelFileCreatedInfo.Text = drToolStripStatusLabelClassFSWFileActionInfo.Text;
                        drToolStripStatusLabelClassFSWEventDateInfo.Text = toolStripStatusLabelFileCreatedInfo.Text;

                        DRMessageBoxClass.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Returns before the generic error dialog; the finally block still calls
                        // EndUpdate.
                        return;
                    }

                    DeviceRemoverOperations.ShowStandardErrorDialog(ex1, drMainForm);

                }
                finally
                {
                    drTreeViewExClassAvailableLogFilesOnSystem.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Loads the selected node's content: a null tag clears the viewer, a string tag (the root)
        /// shows a prompt, and a FileInfo tag reads the file with its detected encoding. The tree
        /// is disabled while this runs and re-enabled in finally, even after an early return.
        /// </summary>
        private void drTreeViewExClassAvailableLogFilesOnSystem_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                drTreeViewExClassAvailableLogFilesOnSystem.Enabled = false;

                Exception ex = null;

                Encoding encoding = null;
                string fileContent = string.Empty;

                object objTag = e.Node.Tag;

                FileInfo fiLogFile = null;

                if (objTag == null)
                {
                    drRichTextBoxExClassSelectedLogFileContent.ClearEx();
                }
                else if (objTag is string)
                {
                    drRichTextBoxExClassSelectedLogFileContent.Text = "Please select a logfile from the tree list on the left pane ...";
                }
                else
                {
                    fiLogFile = objTag as FileInfo;
                    // Detects the file's encoding, with Encoding.Default as fallback, before
                    // reading.
                    encoding = FileSystemOperations.GetFileEncodingType(fiLogFile.FullName, Encoding.Default);

                    try
                    {
                        // The read is tried a second time if the first attempt fails; only if both
                        // fail is the helper's exception thrown.
                        if (!DRFileSystemOperationsClass.ReadTextFileNonInvasive(fiLogFile.FullName, encoding, out fileContent, ref ex))
                        {
                            if (!DRFileSystemOperationsClass.ReadTextFileNonInvasive(fiLogFile.FullName, encoding, out fileContent, ref ex))
                            {
                                throw ex;
                            }
                        }

                        drRichTextBoxExClassSelectedLogFileContent.Text = fileContent;
                        // Records the source path on the viewer alongside the text just loaded.
                        drRichTextBoxExClassSelectedLogFileContent.LoadedFileName = fiLogFile.FullName;
                    }
                    catch (Exception ex2)
                    {
                        DRMessageBoxClass.Show("Could not load the Logfile \"" + fiLogFile.Name + "\" from \"" + fiLogFile.DirectoryName + "\". Reason:" + "\n\n" + ex2.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a read failure the message box is shown and the method returns, so
                        // Find and the status labels keep their previous values.
                        return;
                    }
                }

                // Convert.ToBoolean on an int is true for any nonzero value: a 0-length text
                // disables Find, a 1200-character log enables it.
                drToolStripMenuItemClassFind.Enabled = Convert.ToBoolean(drRichTextBoxExClassSelectedLogFileContent.Text.Length);

                // For the root node fiLogFile is still null, so the call below throws inside
                // SetLogFileExtraUIInfo and its catch resets all four labels to "-".
                SetLogFileExtraUIInfo(fiLogFile);
            }
            catch (Exception ex1)
            {
                drRichTextBoxExClassSelectedLogFileContent.ClearEx();

                DeviceRemoverOperations.ShowStandardErrorDialog(ex1, drMainForm);
            }
            finally
            {
                drTreeViewExClassAvailableLogFilesOnSystem.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the four file-detail labels; any exception, such as a null argument or a file that
        /// no longer exists when Length is read, sets all four to "-" instead.
        /// </summary>
        private void SetLogFileExtraUIInfo(FileInfo selectedLogFile)
        {
            try
            {
                toolStripStatusLabelFileNameInfo.Text = selectedLogFile.Name;
                // Raw byte count with no unit scaling, e.g. a length of 52340 shows as "52340
                // Bytes".
                toolStripStatusLabelFileSizeInfo.Text = selectedLogFile.Length.ToString() + " Bytes";
                toolStripStatusLabelFileCreatedInfo.Text = selectedLogFile.CreationTime.ToString();
                toolStripStatusLabelFileLastModifiedInfo.Text = selectedLogFile.LastWriteTime.ToString();
            }
            catch
            {
                toolStripStatusLabelFileNameInfo.Text = "-";
                toolStripStatusLabelFileSizeInfo.Text = "-";
                toolStripStatusLabelFileCreatedInfo.Text = "-";
                toolStripStatusLabelFileLastModifiedInfo.Text = "-";
            }
        }

        /// <summary>
        /// Close is cancelled by the FormClosing handler, so this only hides the form.
        /// </summary>
        private void drButtonClassHide_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void drButtonClassReloadSetupAPILogfiles_Click(object sender, EventArgs e)
        {
            BuildSetupAPILogfilesTree();
        }

        private void drToolStripMenuItemClassReloadLogfiles_Click(object sender, EventArgs e)
        {
            BuildSetupAPILogfilesTree();
        }

        private void drToolStripMenuItemClassFind_Click(object sender, EventArgs e)
        {
            drRichTextBoxExClassSelectedLogFileContent.ShowFindTextForm(this);
        }

        /// <summary>
        /// Toggles the check mark and applies the same wrap setting to both the file viewer and the
        /// event log.
        /// </summary>
        private void drToolStripMenuItemClassWordWrap_Click(object sender, EventArgs e)
        {
            drToolStripMenuItemClassWordWrap.Checked = !drToolStripMenuItemClassWordWrap.Checked;
            drRichTextBoxExClassSelectedLogFileContent.WordWrap = drToolStripMenuItemClassWordWrap.Checked;
            drRichTextBoxExClassFSWSetupAPILogEvents.WordWrap = drRichTextBoxExClassSelectedLogFileContent.WordWrap;
        }

        private void buttonOpenLogfilesFolder_Click(object sender, EventArgs e)
        {
            try
            {
                ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(SetupAPIFolder);
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Menu item and button share one code path by clicking the button.
        /// </summary>
        private void drToolStripMenuItemClassOpenLogFilesFolder_Click(object sender, EventArgs e)
        {
            buttonOpenLogfilesFolder.PerformClick();
        }

        private void drToolStripMenuItemClassBackupSetupAPILogFiles_Click(object sender, EventArgs e)
        {
            drButtonClassBackupSetupAPILogFiles.PerformClick();
        }

        /// <summary>
        /// Passes the whole list from the last tree build to the file-operations form in backup
        /// mode; if no build has succeeded, the list is null, the call throws and the standard
        /// error dialog is shown.
        /// </summary>
        private void drButtonClassBackupSetupAPILogFiles_Click(object sender, EventArgs e)
        {
            try
            {
                DRFileOperationsForm fileOpForm = new DRFileOperationsForm(drMainForm, SetupAPILogFiles.ToArray(), Globals.DRWin32API.FileOperationType.FO_BACKUP, DRFileOperationsForm.FileBackupSource.OrdinaryFiles, "Windows Setup and Device Installer Services Logfiles Backup");
                fileOpForm.ShowFileOperationDialog(this);
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }
        
        /// <summary>
        /// Runs up to three optional checks in this order, each ending the method with false on
        /// failure: privilege confirmation (Cancel), presence of the LogLevel value name under the
        /// HKLM key, and a critical warning whose default button is No. Returns true only when
        /// every requested check passes.
        /// </summary>
        private bool CheckForSetupAPIRegistryKeyAccessibility(bool withPrivCheck, bool withKeyAvailability, bool withUserWarning)
        {
            if (withPrivCheck && (SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null) == DialogResult.Cancel))
            {
                return false;
            }

            if (withKeyAvailability && !(RegistryOperations.IsRegistryKeyNameAvailable(Registry.LocalMachine, SetupAPIRegistryKey, "LogLevel", false)))
            {
                DRMessageBoxClass.Show("The Registry key name named \"LogLevel\" in :" + "\n\n\"" + Registry.LocalMachine.ToString() + Path.DirectorySeparatorChar + SetupAPIRegistryKey + "\"\n\ndoes not exist in the Registry hives.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (withUserWarning && (DRMessageBoxClass.Show("[CRITICAL WARNING!!!]" + "\n\n" + "You are about to modify important System Registry data. This could affect your systems performance or even break it. Do you want to continue?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shared by the Changed, Created and Deleted handlers: updates the four last-event labels
        /// and appends one line to the event log. Any exception is swallowed so one bad event does
        /// not stop monitoring.
        /// </summary>
        private void FileSystemEventArgsNotifierRoutine(string name, string fullPath, WatcherChangeTypes changeType, long fileSize)
        {
            try
            {
                string evDate = DateTime.Now.ToString();

                drToolStripStatusLabelClassLastFSWAffectedFileInfo.Text = name;
                drToolStripStatusLabelClassFSWFileActionInfo.Text = changeType.ToString();
                // Printed as a plain byte count from GetFileSize, taken at the moment the event is
                // handled rather than when the change happened.
                drToolStripStatusLabelClassFSWFileSizeInfo.Text = fileSize.ToString();
                drToolStripStatusLabelClassFSWEventDateInfo.Text = evDate;

                WriteToLogWindow("File Name: \"" + name + "\", Change Type: \"" + changeType.ToString() + "\", File Size: \"" + fileSize.ToString() + "\" Bytes, Full Path: \"" + fullPath + "\"");
            }
            catch { }
        }

        private void FSWSetupAPIFilesEventWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            FileSystemEventArgsNotifierRoutine(e.Name, e.FullPath, e.ChangeType, FileSystemOperations.GetFileSize(e.FullPath));
        }

        private void FSWSetupAPIFilesEventWatcher_Created(object sender, FileSystemEventArgs e)
        {
            FileSystemEventArgsNotifierRoutine(e.Name, e.FullPath, e.ChangeType, FileSystemOperations.GetFileSize(e.FullPath));
        }

        private void FSWSetupAPIFilesEventWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            FileSystemEventArgsNotifierRoutine(e.Name, e.FullPath, e.ChangeType, FileSystemOperations.GetFileSize(e.FullPath));
        }

        /// <summary>
        /// Handled on its own because RenamedEventArgs also carries the old name and path, which
        /// are added to the log line; the file size goes only to the label.
        /// </summary>
        private void FSWSetupAPIFilesEventWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                string evDate = DateTime.Now.ToString();
                long fileSize = FileSystemOperations.GetFileSize(e.FullPath);

                drToolStripStatusLabelClassLastFSWAffectedFileInfo.Text = e.Name;
                drToolStripStatusLabelClassFSWFileActionInfo.Text = e.ChangeType.ToString();
                drToolStripStatusLabelClassFSWFileSizeInfo.Text = fileSize.ToString();
                drToolStripStatusLabelClassFSWEventDateInfo.Text = evDate;

                WriteToLogWindow("File Name: \"" + e.Name + "\", Change Type: \"" + e.ChangeType.ToString() + "\", Full Path: \"" + e.FullPath + "\", Old Name: \"" + e.OldName + "\", Old Full Path: \"" + e.OldFullPath + "\"");
            }
            catch { }
        }

        /// <summary>
        /// Watcher failures such as a buffer overflow are written both to the event log and to the
        /// debug output; monitoring state is left as it is.
        /// </summary>
        private void FSWSetupAPIFilesEventWatcher_Error(object sender, ErrorEventArgs e)
        {
            Exception ex = e.GetException();

            WriteToLogWindow("Error: " + ex.Message);
            DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
        }

        private void drToolStripMenuItemClassStartStopFSSetupAPIMonitoring_Click(object sender, EventArgs e)
        {
            try
            {
                // Chained assignment: the watcher's flag is flipped first and then copied to the
                // check mark, so if enabling throws, the check mark keeps its old value.
                drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.Checked = FSWSetupAPIFilesEventWatcher.EnableRaisingEvents = !FSWSetupAPIFilesEventWatcher.EnableRaisingEvents;
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Same as WriteToLogWindow but without the trailing CRLF, so the next entry continues on
        /// the same line.
        /// </summary>
        private void WriteToLogWindowNoWrap(string text)
        {
            try
            {
                drRichTextBoxExClassFSWSetupAPILogEvents.AppendText(DateTime.Now.ToString() + "::" + text);
            }
            catch (Exception ex)
            {
                DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
            }
        }

        /// <summary>
        /// Each entry becomes "&lt;local time&gt;::&lt;text&gt;" plus CRLF; an append failure goes
        /// to the debug output instead.
        /// </summary>
        private void WriteToLogWindow(string text)
        {
            try
            {
                drRichTextBoxExClassFSWSetupAPILogEvents.AppendText(DateTime.Now.ToString() + "::" + text + "\r\n");
            }
            catch (Exception ex)
            {
                DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
            }
        }

        /// <summary>
        /// Import needs the privilege prompt and the user warning but not the key check. The helper
        /// asks for the .reg file: success shows the file name, a user abort shows the abort
        /// message, and any other failure rethrows the helper's exception into the catch, where
        /// regFileName may still be empty.
        /// </summary>
        private void drToolStripMenuItemClassImportSetupAPIRegistrySettings_Click(object sender, EventArgs e)
        {
            Exception ex = null;
            string regFileName = string.Empty;
            bool userAborted = false;

            try
            {
                if (!(CheckForSetupAPIRegistryKeyAccessibility(true, false, true)))
                {
                    return;
                }

                if ((RegistryOperations.ImportRegistryFileIntoRegistryWithFilePathPrompt(this, out regFileName, out userAborted, ref ex)))
                {
                    DRMessageBoxClass.Show("The Registry file named:" + "\n\n\"" + regFileName + "\"\n\nhas been imported successfully into your System.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (userAborted)
                {
                    DRMessageBoxClass.Show("Could not import the Registry file. Reason:\n\n" + DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    throw ex;
                }
            }
            catch (Exception ex1)
            {
                DRMessageBoxClass.Show("Could not import the Registry file named:" + "\n\n\"" + regFileName + "\"\n\n" + "into your System. Reason:" + "\n\n" + ex1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Export needs only the key check, which ensures the subkey and LogLevel value exist
        /// before the key is opened read-only. The helper prompts for a target file and writes
        /// LogLevel as a DWORD, with "SetupLogLevel" passed along. The using block closes the key
        /// on every path.
        /// </summary>
        private void drToolStripMenuItemClassExportSetupAPIRegistrySettings_Click(object sender, EventArgs e)
        {
            Exception ex = null;
            string fileName = string.Empty;

            try
            {
                if (!(CheckForSetupAPIRegistryKeyAccessibility(false, true, false)))
                {
                    return;
                }

                using (RegistryKey rkey = Registry.LocalMachine.OpenSubKey(SetupAPIRegistryKey, false))
                {
                    if ((RegistryOperations.ExportRegistryHiveKeyValueToFileWithFilePathPrompt(this, rkey, "LogLevel", RegistryValueKind.DWord, "SetupLogLevel", out fileName, ref ex)))
                    {
                        DRMessageBoxClass.Show("The Setup \"LogLevel\" Registry Key value has been exported successfully to the file:" + "\n\n\"" + fileName + "\"\n\non your System.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            catch (Exception ex1)
            {
                DRMessageBoxClass.Show("Could not export the Setup \"LogLevel\" Registry Key value. Reason:" + "\n\n" + ex1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Opens the HKLM Setup key in the Registry Editor after the privilege prompt and the
        /// warning; cancelling either one returns silently.
        /// </summary>
        private void drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(CheckForSetupAPIRegistryKeyAccessibility(true, false, true)))
                {
                    return;
                }

                RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(SetupAPIRegistryKey);
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Deletes the selected file only when its node is tagged with a FileInfo, so the root is
        /// skipped. A privilege prompt and a Yes/No confirmation defaulting to No come first. A
        /// failed DeleteFile throws a parameterless Win32Exception, which carries the last Win32
        /// error, and a successful delete rebuilds the tree.
        /// </summary>
        private void DeleteSelectedSetupAPILogFile()
        {
            try
            {
                TreeNode tn = drTreeViewExClassAvailableLogFilesOnSystem.SelectedNode;

                if (tn != null && tn.Tag is FileInfo)
                {
                    if (SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.FileSystemObjectAccessRequest, new string[] { "SetupAPILogfilesDeletion" }) == DialogResult.Cancel)
                    {
                        return;
                    }

                    FileInfo fi = (FileInfo)tn.Tag;

                    if (DRMessageBoxClass.Show("Do you really want to delete the file named \"" + fi.Name + "\" located in \"" + fi.DirectoryName + "\" from your System?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        if (!Globals.DRWin32API.Kernel32API.DeleteFile(fi.FullName))
                        {
                            throw new Win32Exception();
                        }

                        BuildSetupAPILogfilesTree();
                    }
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// The Delete key on the tree uses the same path as the context menu item.
        /// </summary>
        private void drTreeViewExClassAvailableLogFilesOnSystem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedSetupAPILogFile();
            }
        }

        private void deleteSelectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedSetupAPILogFile();
        }

        /// <summary>
        /// The whole context menu is enabled only when a file node is selected, so none of its
        /// items act on the root.
        /// </summary>
        private void drContextMenuStripClassSetupAPILogFiles_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                FileInfo fiSelectedFile = GetSelectedFileInfoObject();

                if (fiSelectedFile != null)
                {
                    drContextMenuStripClassSetupAPILogFiles.Enabled = true;
                }
                else
                {
                    drContextMenuStripClassSetupAPILogFiles.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Returns the selected node's FileInfo, or null for the root, for no selection (the null
        /// access throws and the catch returns null) or for any other error.
        /// </summary>
        private FileInfo GetSelectedFileInfoObject()
        {
            try
            {
                TreeNode tn = drTreeViewExClassAvailableLogFilesOnSystem.SelectedNode;

                if (tn.Tag is FileInfo)
                {
                    return (tn.Tag as FileInfo);
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        private void openWithNotepadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FileInfo fiSelectedFile = GetSelectedFileInfoObject();

                if (fiSelectedFile != null)
                {
                    ShellProcessOperations.OpenFileWithNotepad_NonElevatedIfPossible_ThrowsException(fiSelectedFile.FullName);
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void openWithApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FileInfo fiSelectedFile = GetSelectedFileInfoObject();

                if (fiSelectedFile != null)
                {
                    // The path is quoted when it contains spaces before it is handed on as a
                    // command argument.
                    ShellProcessOperations.OpenFileWithAppplication_NonElevatedIfPossible(FileSystemOperations.QuoteSpacedPathIfNeeded(fiSelectedFile.FullName), this);
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void openFileLocationAndSelectFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FileInfo fiSelectedFile = GetSelectedFileInfoObject();

                if (fiSelectedFile != null)
                {
                    ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(fiSelectedFile.FullName);
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// The menu check means "hide", so tooltips are shown only while it is unchecked: checking
        /// it sets ShowNodeToolTips to false.
        /// </summary>
        private void drToolStripMenuItemClassHideToolTips_Click(object sender, EventArgs e)
        {
            drToolStripMenuItemClassHideToolTips.Checked = !drToolStripMenuItemClassHideToolTips.Checked;
            drTreeViewExClassAvailableLogFilesOnSystem.ShowNodeToolTips = !drToolStripMenuItemClassHideToolTips.Checked;
        }

        private void backupSelectedFiledrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                FileInfo fiSelectedFile = GetSelectedFileInfoObject();

                if (fiSelectedFile != null)
                {
                    // Copies the single selected file by way of the helper, passing "backed-up" as
                    // its extra argument.
                    FileSystemOperations.BackupFileToFolder(this, fiSelectedFile.FullName, "backed-up");
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Disposing the designer container releases the context menu and image list created with
        /// it, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The watcher's SynchronizingObject is this form, so its
        /// events run on the UI thread and the handlers may update labels directly; its
        /// "Setup*.log" filter limits which files are reported. Find starts disabled until a file
        /// with text is loaded, and the Hide button is the CancelButton, so Esc takes the hiding
        /// path in FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DRSetupAPILogsForm));
            this.drStatusStripClassSetupAPILogsExtraInfo = new DRStatusStripClass();
            this.toolStripStatusLabelFileName = new DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileNameInfo = new DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileSize = new DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileSizeInfo = new DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileCreated = new DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileCreatedInfo = new DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileLastModified = new DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileLastModifiedInfo = new DRToolStripStatusLabelClass();
            this.drMenuStripClassMainMenu = new DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassBackupSetupAPILogFiles = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassOpenLogFilesFolder = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass4 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassClose = new DRToolStripMenuItemClass();
            this.editDrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassFind = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass2 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DRToolStripMenuItemClass();
            this.topmostToolStripMenuItem = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassHideToolTips = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassWordWrap = new DRToolStripMenuItemClass();
            this.toolStripSeparator1 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassReloadLogfiles = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassFSSetupAPIMonitoring = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring = new DRToolStripMenuItemClass();
            this.drSplitContainerClassLogfilesAndContent = new DRSplitContainerClass();
            this.drGroupBoxClassSetupAPILogFilesTree = new DRGroupBoxClass();
            this.drTreeViewExClassAvailableLogFilesOnSystem = new DRTreeViewExClass();
            this.drContextMenuStripClassSetupAPILogFiles = new DRContextMenuStripClass(this.components);
            this.deleteSelectedFileToolStripMenuItem = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass6 = new DRToolStripSeparatorClass();
            this.backupSelectedFiledrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass5 = new DRToolStripSeparatorClass();
            this.openFileLocationAndSelectFiletoolStripMenuItem = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass3 = new DRToolStripSeparatorClass();
            this.openWithNotepadToolStripMenuItem = new DRToolStripMenuItemClass();
            this.openWithApplicationToolStripMenuItem = new DRToolStripMenuItemClass();
            this.imageListSetupAPILogFiles = new ImageList(this.components);
            this.drGroupBoxClassSelectedLogfileContent = new DRGroupBoxClass();
            this.drRichTextBoxExClassSelectedLogFileContent = new DRRichTextBoxExClass();
            this.drButtonClassReloadSetupAPILogfiles = new DRButtonClass();
            this.drButtonClassHide = new DRButtonClass();
            this.buttonOpenLogfilesFolder = new DRButtonClass();
            this.drButtonClassBackupSetupAPILogFiles = new DRButtonClass();
            this.drStatusStripClassLastModifiedSetupAPIFile = new DRStatusStripClass();
            this.drToolStripStatusLabelClassFSWLastAffectedFile = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassLastFSWAffectedFileInfo = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFSWFileAction = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFSWFileActionInfo = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFSWFileSize = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFSWFileSizeInfo = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFSWEventDate = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFSWEventDateInfo = new DRToolStripStatusLabelClass();
            this.FSWSetupAPIFilesEventWatcher = new FileSystemWatcher();
            this.drTabControlClassSetupAPILogs = new DRTabControlClass();
            this.tabPageSetupAPILogFiles = new DRTabPageClass();
            this.tabPageSetupAPILogFileMonitoring = new DRTabPageClass();
            this.drRichTextBoxExClassFSWSetupAPILogEvents = new DRRichTextBoxExClass();
            this.drStatusStripClassSetupAPILogsExtraInfo.SuspendLayout();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.drSplitContainerClassLogfilesAndContent.Panel1.SuspendLayout();
            this.drSplitContainerClassLogfilesAndContent.Panel2.SuspendLayout();
            this.drSplitContainerClassLogfilesAndContent.SuspendLayout();
            this.drGroupBoxClassSetupAPILogFilesTree.SuspendLayout();
            this.drContextMenuStripClassSetupAPILogFiles.SuspendLayout();
            this.drGroupBoxClassSelectedLogfileContent.SuspendLayout();
            this.drStatusStripClassLastModifiedSetupAPIFile.SuspendLayout();
            ((ISupportInitialize)(this.FSWSetupAPIFilesEventWatcher)).BeginInit();
            this.drTabControlClassSetupAPILogs.SuspendLayout();
            this.tabPageSetupAPILogFiles.SuspendLayout();
            this.tabPageSetupAPILogFileMonitoring.SuspendLayout();
            this.SuspendLayout();
            // 
            // drStatusStripClassSetupAPILogsExtraInfo
            // 
            this.drStatusStripClassSetupAPILogsExtraInfo.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabelFileName,
            this.toolStripStatusLabelFileNameInfo,
            this.toolStripStatusLabelFileSize,
            this.toolStripStatusLabelFileSizeInfo,
            this.toolStripStatusLabelFileCreated,
            this.toolStripStatusLabelFileCreatedInfo,
            this.toolStripStatusLabelFileLastModified,
            this.toolStripStatusLabelFileLastModifiedInfo});
            this.drStatusStripClassSetupAPILogsExtraInfo.Location = new Point(0, 399);
            this.drStatusStripClassSetupAPILogsExtraInfo.Name = "drStatusStripClassSetupAPILogsExtraInfo";
            this.drStatusStripClassSetupAPILogsExtraInfo.RenderMode = ToolStripRenderMode.Professional;
            this.drStatusStripClassSetupAPILogsExtraInfo.ShowItemToolTips = true;
            this.drStatusStripClassSetupAPILogsExtraInfo.Size = new Size(639, 22);
            this.drStatusStripClassSetupAPILogsExtraInfo.TabIndex = 0;
            this.drStatusStripClassSetupAPILogsExtraInfo.TagEx = null;
            // 
            // toolStripStatusLabelFileName
            // 
            this.toolStripStatusLabelFileName.Name = "toolStripStatusLabelFileName";
            this.toolStripStatusLabelFileName.Size = new Size(57, 17);
            this.toolStripStatusLabelFileName.TagEx = null;
            this.toolStripStatusLabelFileName.Text = "File Name:";
            // 
            // toolStripStatusLabelFileNameInfo
            // 
            this.toolStripStatusLabelFileNameInfo.ForeColor = Color.Green;
            this.toolStripStatusLabelFileNameInfo.Name = "toolStripStatusLabelFileNameInfo";
            this.toolStripStatusLabelFileNameInfo.Size = new Size(11, 17);
            this.toolStripStatusLabelFileNameInfo.TagEx = null;
            this.toolStripStatusLabelFileNameInfo.Text = "-";
            // 
            // toolStripStatusLabelFileSize
            // 
            this.toolStripStatusLabelFileSize.Name = "toolStripStatusLabelFileSize";
            this.toolStripStatusLabelFileSize.Size = new Size(49, 17);
            this.toolStripStatusLabelFileSize.TagEx = null;
            this.toolStripStatusLabelFileSize.Text = "File Size:";
            // 
            // toolStripStatusLabelFileSizeInfo
            // 
            this.toolStripStatusLabelFileSizeInfo.ForeColor = Color.Navy;
            this.toolStripStatusLabelFileSizeInfo.Name = "toolStripStatusLabelFileSizeInfo";
            this.toolStripStatusLabelFileSizeInfo.Size = new Size(11, 17);
            this.toolStripStatusLabelFileSizeInfo.TagEx = null;
            this.toolStripStatusLabelFileSizeInfo.Text = "-";
            // 
            // toolStripStatusLabelFileCreated
            // 
            this.toolStripStatusLabelFileCreated.Name = "toolStripStatusLabelFileCreated";
            this.toolStripStatusLabelFileCreated.Size = new Size(69, 17);
            this.toolStripStatusLabelFileCreated.TagEx = null;
            this.toolStripStatusLabelFileCreated.Text = "File Created:";
            // 
            // toolStripStatusLabelFileCreatedInfo
            // 
            this.toolStripStatusLabelFileCreatedInfo.ForeColor = Color.FromArgb(64, 64, 64);
            this.toolStripStatusLabelFileCreatedInfo.Name = "toolStripStatusLabelFileCreatedInfo";
            this.toolStripStatusLabelFileCreatedInfo.Size = new Size(11, 17);
            this.toolStripStatusLabelFileCreatedInfo.TagEx = null;
            this.toolStripStatusLabelFileCreatedInfo.Text = "-";
            // 
            // toolStripStatusLabelFileLastModified
            // 
            this.toolStripStatusLabelFileLastModified.Name = "toolStripStatusLabelFileLastModified";
            this.toolStripStatusLabelFileLastModified.Size = new Size(74, 17);
            this.toolStripStatusLabelFileLastModified.TagEx = null;
            this.toolStripStatusLabelFileLastModified.Text = "Last Modified:";
            // 
            // toolStripStatusLabelFileLastModifiedInfo
            // 
            this.toolStripStatusLabelFileLastModifiedInfo.ForeColor = Color.FromArgb(64, 64, 64);
            this.toolStripStatusLabelFileLastModifiedInfo.Name = "toolStripStatusLabelFileLastModifiedInfo";
            this.toolStripStatusLabelFileLastModifiedInfo.Size = new Size(11, 17);
            this.toolStripStatusLabelFileLastModifiedInfo.TagEx = null;
            this.toolStripStatusLabelFileLastModifiedInfo.Text = "-";
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.editDrToolStripMenuItemClass,
            this.drToolStripMenuItemClassView,
            this.drToolStripMenuItemClassFSSetupAPIMonitoring});
            this.drMenuStripClassMainMenu.Location = new Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new Size(639, 24);
            this.drMenuStripClassMainMenu.TabIndex = 11;
            this.drMenuStripClassMainMenu.TagEx = null;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.drToolStripMenuItemClassBackupSetupAPILogFiles,
            this.drToolStripMenuItemClassOpenLogFilesFolder,
            this.drToolStripSeparatorClass4,
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings,
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassClose});
            this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new Size(35, 20);
            this.drToolStripMenuItemClassFile.TagEx = null;
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassBackupSetupAPILogFiles
            // 
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.Image = Resources.DRBackupData;
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.ImageAlign = ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.Name = "drToolStripMenuItemClassBackupSetupAPILogFiles";
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.ShortcutKeys = Keys.Control | Keys.B;
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.Size = new Size(237, 22);
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.TagEx = null;
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.Text = "&Backup Setup Log files ...";
            this.drToolStripMenuItemClassBackupSetupAPILogFiles.Click += new EventHandler(this.drToolStripMenuItemClassBackupSetupAPILogFiles_Click);
            // 
            // drToolStripMenuItemClassOpenLogFilesFolder
            // 
            this.drToolStripMenuItemClassOpenLogFilesFolder.Image = Resources.DROpenFolder;
            this.drToolStripMenuItemClassOpenLogFilesFolder.ImageAlign = ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassOpenLogFilesFolder.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenLogFilesFolder.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassOpenLogFilesFolder.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassOpenLogFilesFolder.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassOpenLogFilesFolder.Name = "drToolStripMenuItemClassOpenLogFilesFolder";
            this.drToolStripMenuItemClassOpenLogFilesFolder.ShortcutKeys = Keys.Control | Keys.O;
            this.drToolStripMenuItemClassOpenLogFilesFolder.Size = new Size(237, 22);
            this.drToolStripMenuItemClassOpenLogFilesFolder.TagEx = null;
            this.drToolStripMenuItemClassOpenLogFilesFolder.Text = "&Open Log files Folder";
            this.drToolStripMenuItemClassOpenLogFilesFolder.Click += new EventHandler(this.drToolStripMenuItemClassOpenLogFilesFolder_Click);
            // 
            // drToolStripSeparatorClass4
            // 
            this.drToolStripSeparatorClass4.Name = "drToolStripSeparatorClass4";
            this.drToolStripSeparatorClass4.Size = new Size(234, 6);
            this.drToolStripSeparatorClass4.TagEx = null;
            // 
            // drToolStripMenuItemClassImportSetupAPIRegistrySettings
            // 
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.Name = "drToolStripMenuItemClassImportSetupAPIRegistrySettings";
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.Size = new Size(237, 22);
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.TagEx = null;
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.Text = "Import Setup Registry Settings ...";
            this.drToolStripMenuItemClassImportSetupAPIRegistrySettings.Click += new EventHandler(this.drToolStripMenuItemClassImportSetupAPIRegistrySettings_Click);
            // 
            // drToolStripMenuItemClassExportSetupAPIRegistrySettings
            // 
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.Name = "drToolStripMenuItemClassExportSetupAPIRegistrySettings";
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.Size = new Size(237, 22);
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.TagEx = null;
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.Text = "Export Setup Registry Settings ...";
            this.drToolStripMenuItemClassExportSetupAPIRegistrySettings.Click += new EventHandler(this.drToolStripMenuItemClassExportSetupAPIRegistrySettings_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new Size(234, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassClose
            // 
            this.drToolStripMenuItemClassClose.Image = Resources.DRExit;
            this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
            this.drToolStripMenuItemClassClose.ShortcutKeys = Keys.Control | Keys.W;
            this.drToolStripMenuItemClassClose.Size = new Size(237, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Hide";
            this.drToolStripMenuItemClassClose.Click += new EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // editDrToolStripMenuItemClass
            // 
            this.editDrToolStripMenuItemClass.DropDownItems.AddRange(new ToolStripItem[] {
            this.drToolStripMenuItemClassFind,
            this.drToolStripSeparatorClass2,
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit});
            this.editDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.editDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.editDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.editDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.editDrToolStripMenuItemClass.Name = "editDrToolStripMenuItemClass";
            this.editDrToolStripMenuItemClass.Size = new Size(37, 20);
            this.editDrToolStripMenuItemClass.TagEx = null;
            this.editDrToolStripMenuItemClass.Text = "&Edit";
            // 
            // drToolStripMenuItemClassFind
            // 
            this.drToolStripMenuItemClassFind.Enabled = false;
            this.drToolStripMenuItemClassFind.Image = Resources.DRSearch;
            this.drToolStripMenuItemClassFind.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFind.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFind.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFind.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFind.Name = "drToolStripMenuItemClassFind";
            this.drToolStripMenuItemClassFind.ShortcutKeys = Keys.F3;
            this.drToolStripMenuItemClassFind.Size = new Size(325, 22);
            this.drToolStripMenuItemClassFind.TagEx = null;
            this.drToolStripMenuItemClassFind.Text = "&Find ...";
            this.drToolStripMenuItemClassFind.Click += new EventHandler(this.drToolStripMenuItemClassFind_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new Size(322, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            // 
            // drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit
            // 
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.Image = Resources.DRWindow;
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.ImageAlign = ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.Name = "drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit";
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.ShortcutKeys = Keys.Control | Keys.F;
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.Size = new Size(325, 22);
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.TagEx = null;
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.Text = "&Edit Logging Registry Key Flags in Regedit...";
            this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit.Click += new EventHandler(this.drToolStripMenuItemClassEditLoggingRegistryFlagsWithRegedit_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.drToolStripMenuItemClassHideToolTips,
            this.drToolStripMenuItemClassWordWrap,
            this.toolStripSeparator1,
            this.drToolStripMenuItemClassReloadLogfiles});
            this.drToolStripMenuItemClassView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassView.Name = "drToolStripMenuItemClassView";
            this.drToolStripMenuItemClassView.Size = new Size(41, 20);
            this.drToolStripMenuItemClassView.TagEx = null;
            this.drToolStripMenuItemClassView.Text = "&View";
            // 
            // topmostToolStripMenuItem
            // 
            this.topmostToolStripMenuItem.Image = Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.T;
            this.topmostToolStripMenuItem.Size = new Size(165, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new EventHandler(this.topmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new Size(165, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            // 
            // drToolStripMenuItemClassHideToolTips
            // 
            this.drToolStripMenuItemClassHideToolTips.Image = Resources.DRNoToolTip;
            this.drToolStripMenuItemClassHideToolTips.ImageAlign = ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassHideToolTips.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassHideToolTips.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassHideToolTips.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassHideToolTips.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassHideToolTips.Name = "drToolStripMenuItemClassHideToolTips";
            this.drToolStripMenuItemClassHideToolTips.Size = new Size(165, 22);
            this.drToolStripMenuItemClassHideToolTips.TagEx = null;
            this.drToolStripMenuItemClassHideToolTips.Text = "&Hide Tool Tips";
            this.drToolStripMenuItemClassHideToolTips.Click += new EventHandler(this.drToolStripMenuItemClassHideToolTips_Click);
            // 
            // drToolStripMenuItemClassWordWrap
            // 
            this.drToolStripMenuItemClassWordWrap.ImageAlign = ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassWordWrap.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassWordWrap.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassWordWrap.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassWordWrap.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassWordWrap.Name = "drToolStripMenuItemClassWordWrap";
            this.drToolStripMenuItemClassWordWrap.Size = new Size(165, 22);
            this.drToolStripMenuItemClassWordWrap.TagEx = null;
            this.drToolStripMenuItemClassWordWrap.Text = "Wordwrap";
            this.drToolStripMenuItemClassWordWrap.Click += new EventHandler(this.drToolStripMenuItemClassWordWrap_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(162, 6);
            this.toolStripSeparator1.TagEx = null;
            // 
            // drToolStripMenuItemClassReloadLogfiles
            // 
            this.drToolStripMenuItemClassReloadLogfiles.Image = Resources.DRRefreshSmall;
            this.drToolStripMenuItemClassReloadLogfiles.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassReloadLogfiles.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassReloadLogfiles.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassReloadLogfiles.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassReloadLogfiles.Name = "drToolStripMenuItemClassReloadLogfiles";
            this.drToolStripMenuItemClassReloadLogfiles.ShortcutKeys = Keys.F5;
            this.drToolStripMenuItemClassReloadLogfiles.Size = new Size(165, 22);
            this.drToolStripMenuItemClassReloadLogfiles.TagEx = null;
            this.drToolStripMenuItemClassReloadLogfiles.Text = "&Reload Logfiles";
            this.drToolStripMenuItemClassReloadLogfiles.Click += new EventHandler(this.drToolStripMenuItemClassReloadLogfiles_Click);
            // 
            // drToolStripMenuItemClassFSSetupAPIMonitoring
            // 
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.DropDownItems.AddRange(new ToolStripItem[] {
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring});
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.Name = "drToolStripMenuItemClassFSSetupAPIMonitoring";
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.Size = new Size(69, 20);
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.TagEx = null;
            this.drToolStripMenuItemClassFSSetupAPIMonitoring.Text = "&Monitoring";
            // 
            // drToolStripMenuItemClassStartStopFSSetupAPIMonitoring
            // 
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.Image = Resources.DRSearch4File;
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.Name = "drToolStripMenuItemClassStartStopFSSetupAPIMonitoring";
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.ShortcutKeys = Keys.Control | Keys.M;
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.Size = new Size(257, 22);
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.TagEx = null;
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.Text = "&Monitor Setup Log file Activity";
            this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring.Click += new EventHandler(this.drToolStripMenuItemClassStartStopFSSetupAPIMonitoring_Click);
            // 
            // drSplitContainerClassLogfilesAndContent
            // 
            this.drSplitContainerClassLogfilesAndContent.Cursor = Cursors.Default;
            this.drSplitContainerClassLogfilesAndContent.Dock = DockStyle.Fill;
            this.drSplitContainerClassLogfilesAndContent.Location = new Point(3, 3);
            this.drSplitContainerClassLogfilesAndContent.Name = "drSplitContainerClassLogfilesAndContent";
            this.drSplitContainerClassLogfilesAndContent.Panel1.Controls.Add(this.drGroupBoxClassSetupAPILogFilesTree);
            this.drSplitContainerClassLogfilesAndContent.Panel2.Controls.Add(this.drGroupBoxClassSelectedLogfileContent);
            this.drSplitContainerClassLogfilesAndContent.Size = new Size(619, 276);
            this.drSplitContainerClassLogfilesAndContent.SplitterDistance = 204;
            this.drSplitContainerClassLogfilesAndContent.TabIndex = 12;
            this.drSplitContainerClassLogfilesAndContent.TagEx = null;
            // 
            // drGroupBoxClassSetupAPILogFilesTree
            // 
            this.drGroupBoxClassSetupAPILogFilesTree.Controls.Add(this.drTreeViewExClassAvailableLogFilesOnSystem);
            this.drGroupBoxClassSetupAPILogFilesTree.Dock = DockStyle.Fill;
            this.drGroupBoxClassSetupAPILogFilesTree.Location = new Point(0, 0);
            this.drGroupBoxClassSetupAPILogFilesTree.Name = "drGroupBoxClassSetupAPILogFilesTree";
            this.drGroupBoxClassSetupAPILogFilesTree.Size = new Size(204, 276);
            this.drGroupBoxClassSetupAPILogFilesTree.TabIndex = 1;
            this.drGroupBoxClassSetupAPILogFilesTree.TabStop = false;
            this.drGroupBoxClassSetupAPILogFilesTree.TagEx = null;
            this.drGroupBoxClassSetupAPILogFilesTree.Text = "Available Setup Logfiles:";
            // 
            // drTreeViewExClassAvailableLogFilesOnSystem
            // 
            this.drTreeViewExClassAvailableLogFilesOnSystem.BackColor = SystemColors.Window;
            this.drTreeViewExClassAvailableLogFilesOnSystem.ContextMenuStrip = this.drContextMenuStripClassSetupAPILogFiles;
            this.drTreeViewExClassAvailableLogFilesOnSystem.Cursor = Cursors.Hand;
            this.drTreeViewExClassAvailableLogFilesOnSystem.Dock = DockStyle.Fill;
            this.drTreeViewExClassAvailableLogFilesOnSystem.FullRowSelect = true;
            this.drTreeViewExClassAvailableLogFilesOnSystem.HideSelection = false;
            this.drTreeViewExClassAvailableLogFilesOnSystem.ImageIndex = 0;
            this.drTreeViewExClassAvailableLogFilesOnSystem.ImageList = this.imageListSetupAPILogFiles;
            this.drTreeViewExClassAvailableLogFilesOnSystem.Location = new Point(3, 16);
            this.drTreeViewExClassAvailableLogFilesOnSystem.Name = "drTreeViewExClassAvailableLogFilesOnSystem";
            this.drTreeViewExClassAvailableLogFilesOnSystem.SelectedImageIndex = 0;
            this.drTreeViewExClassAvailableLogFilesOnSystem.ShowNodeToolTips = true;
            this.drTreeViewExClassAvailableLogFilesOnSystem.Size = new Size(198, 257);
            this.drTreeViewExClassAvailableLogFilesOnSystem.StateImageList = this.imageListSetupAPILogFiles;
            this.drTreeViewExClassAvailableLogFilesOnSystem.TabIndex = 0;
            this.drTreeViewExClassAvailableLogFilesOnSystem.TagEx = null;
            this.drTreeViewExClassAvailableLogFilesOnSystem.TreeViewDescription = null;
            this.drTreeViewExClassAvailableLogFilesOnSystem.AfterSelect += new TreeViewEventHandler(this.drTreeViewExClassAvailableLogFilesOnSystem_AfterSelect);
            this.drTreeViewExClassAvailableLogFilesOnSystem.KeyDown += new KeyEventHandler(this.drTreeViewExClassAvailableLogFilesOnSystem_KeyDown);
            // 
            // drContextMenuStripClassSetupAPILogFiles
            // 
            this.drContextMenuStripClassSetupAPILogFiles.Items.AddRange(new ToolStripItem[] {
            this.deleteSelectedFileToolStripMenuItem,
            this.drToolStripSeparatorClass6,
            this.backupSelectedFiledrToolStripMenuItemClass,
            this.drToolStripSeparatorClass5,
            this.openFileLocationAndSelectFiletoolStripMenuItem,
            this.drToolStripSeparatorClass3,
            this.openWithNotepadToolStripMenuItem,
            this.openWithApplicationToolStripMenuItem});
            this.drContextMenuStripClassSetupAPILogFiles.Name = "drContextMenuStripClassSetupAPILogFiles";
            this.drContextMenuStripClassSetupAPILogFiles.Size = new Size(230, 132);
            this.drContextMenuStripClassSetupAPILogFiles.TagEx = null;
            this.drContextMenuStripClassSetupAPILogFiles.Opening += new CancelEventHandler(this.drContextMenuStripClassSetupAPILogFiles_Opening);
            // 
            // deleteSelectedFileToolStripMenuItem
            // 
            this.deleteSelectedFileToolStripMenuItem.Image = Resources.DRExit;
            this.deleteSelectedFileToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deleteSelectedFileToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.deleteSelectedFileToolStripMenuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deleteSelectedFileToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.deleteSelectedFileToolStripMenuItem.Name = "deleteSelectedFileToolStripMenuItem";
            this.deleteSelectedFileToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.deleteSelectedFileToolStripMenuItem.Size = new Size(229, 22);
            this.deleteSelectedFileToolStripMenuItem.TagEx = null;
            this.deleteSelectedFileToolStripMenuItem.Text = "Delete selected file ...";
            this.deleteSelectedFileToolStripMenuItem.Click += new EventHandler(this.deleteSelectedFileToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass6
            // 
            this.drToolStripSeparatorClass6.Name = "drToolStripSeparatorClass6";
            this.drToolStripSeparatorClass6.Size = new Size(226, 6);
            this.drToolStripSeparatorClass6.TagEx = null;
            // 
            // backupSelectedFiledrToolStripMenuItemClass
            // 
            this.backupSelectedFiledrToolStripMenuItemClass.Image = Resources.DRBackupData;
            this.backupSelectedFiledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupSelectedFiledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.backupSelectedFiledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.backupSelectedFiledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.backupSelectedFiledrToolStripMenuItemClass.Name = "backupSelectedFiledrToolStripMenuItemClass";
            this.backupSelectedFiledrToolStripMenuItemClass.Size = new Size(229, 22);
            this.backupSelectedFiledrToolStripMenuItemClass.TagEx = null;
            this.backupSelectedFiledrToolStripMenuItemClass.Text = "Backup selected File ...";
            this.backupSelectedFiledrToolStripMenuItemClass.Click += new EventHandler(this.backupSelectedFiledrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass5
            // 
            this.drToolStripSeparatorClass5.Name = "drToolStripSeparatorClass5";
            this.drToolStripSeparatorClass5.Size = new Size(226, 6);
            this.drToolStripSeparatorClass5.TagEx = null;
            // 
            // openFileLocationAndSelectFiletoolStripMenuItem
            // 
            this.openFileLocationAndSelectFiletoolStripMenuItem.Image = Resources.DROpenSelectedFolder;
            this.openFileLocationAndSelectFiletoolStripMenuItem.MenuItemAvailableForUser = true;
            this.openFileLocationAndSelectFiletoolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openFileLocationAndSelectFiletoolStripMenuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openFileLocationAndSelectFiletoolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openFileLocationAndSelectFiletoolStripMenuItem.Name = "openFileLocationAndSelectFiletoolStripMenuItem";
            this.openFileLocationAndSelectFiletoolStripMenuItem.Size = new Size(229, 22);
            this.openFileLocationAndSelectFiletoolStripMenuItem.TagEx = null;
            this.openFileLocationAndSelectFiletoolStripMenuItem.Text = "Open file Location and select file";
            this.openFileLocationAndSelectFiletoolStripMenuItem.Click += new EventHandler(this.openFileLocationAndSelectFileToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass3
            // 
            this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
            this.drToolStripSeparatorClass3.Size = new Size(226, 6);
            this.drToolStripSeparatorClass3.TagEx = null;
            // 
            // openWithNotepadToolStripMenuItem
            // 
            this.openWithNotepadToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openWithNotepadToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openWithNotepadToolStripMenuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openWithNotepadToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openWithNotepadToolStripMenuItem.Name = "openWithNotepadToolStripMenuItem";
            this.openWithNotepadToolStripMenuItem.Size = new Size(229, 22);
            this.openWithNotepadToolStripMenuItem.TagEx = null;
            this.openWithNotepadToolStripMenuItem.Text = "Open with Notepad";
            this.openWithNotepadToolStripMenuItem.Click += new EventHandler(this.openWithNotepadToolStripMenuItem_Click);
            // 
            // openWithApplicationToolStripMenuItem
            // 
            this.openWithApplicationToolStripMenuItem.Image = Resources.DRWindow;
            this.openWithApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openWithApplicationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openWithApplicationToolStripMenuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openWithApplicationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openWithApplicationToolStripMenuItem.Name = "openWithApplicationToolStripMenuItem";
            this.openWithApplicationToolStripMenuItem.Size = new Size(229, 22);
            this.openWithApplicationToolStripMenuItem.TagEx = null;
            this.openWithApplicationToolStripMenuItem.Text = "Open with Application ...";
            this.openWithApplicationToolStripMenuItem.Click += new EventHandler(this.openWithApplicationToolStripMenuItem_Click);
            // 
            // imageListSetupAPILogFiles
            // 
            this.imageListSetupAPILogFiles.ColorDepth = ColorDepth.Depth8Bit;
            this.imageListSetupAPILogFiles.ImageSize = new Size(16, 16);
            this.imageListSetupAPILogFiles.TransparentColor = Color.Transparent;
            // 
            // drGroupBoxClassSelectedLogfileContent
            // 
            this.drGroupBoxClassSelectedLogfileContent.Controls.Add(this.drRichTextBoxExClassSelectedLogFileContent);
            this.drGroupBoxClassSelectedLogfileContent.Dock = DockStyle.Fill;
            this.drGroupBoxClassSelectedLogfileContent.Location = new Point(0, 0);
            this.drGroupBoxClassSelectedLogfileContent.Name = "drGroupBoxClassSelectedLogfileContent";
            this.drGroupBoxClassSelectedLogfileContent.Size = new Size(411, 276);
            this.drGroupBoxClassSelectedLogfileContent.TabIndex = 0;
            this.drGroupBoxClassSelectedLogfileContent.TabStop = false;
            this.drGroupBoxClassSelectedLogfileContent.TagEx = null;
            this.drGroupBoxClassSelectedLogfileContent.Text = "Selected Logfile Details and Content:";
            // 
            // drRichTextBoxExClassSelectedLogFileContent
            // 
            this.drRichTextBoxExClassSelectedLogFileContent.AutoWordSelection = true;
            this.drRichTextBoxExClassSelectedLogFileContent.BackColor = SystemColors.Control;
            this.drRichTextBoxExClassSelectedLogFileContent.Dock = DockStyle.Fill;
            this.drRichTextBoxExClassSelectedLogFileContent.HideClearTextMenuItem = true;
            this.drRichTextBoxExClassSelectedLogFileContent.HideSelection = false;
            this.drRichTextBoxExClassSelectedLogFileContent.LoadedFileName = null;
            this.drRichTextBoxExClassSelectedLogFileContent.Location = new Point(3, 16);
            this.drRichTextBoxExClassSelectedLogFileContent.Name = "drRichTextBoxExClassSelectedLogFileContent";
            this.drRichTextBoxExClassSelectedLogFileContent.ReadOnly = true;
            this.drRichTextBoxExClassSelectedLogFileContent.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassSelectedLogFileContent.ShowSelectionMargin = true;
            this.drRichTextBoxExClassSelectedLogFileContent.Size = new Size(405, 257);
            this.drRichTextBoxExClassSelectedLogFileContent.TabIndex = 0;
            this.drRichTextBoxExClassSelectedLogFileContent.TagEx = null;
            this.drRichTextBoxExClassSelectedLogFileContent.Text = "";
            this.drRichTextBoxExClassSelectedLogFileContent.WordWrap = false;
            // 
            // drButtonClassReloadSetupAPILogfiles
            // 
            this.drButtonClassReloadSetupAPILogfiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.drButtonClassReloadSetupAPILogfiles.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassReloadSetupAPILogfiles.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassReloadSetupAPILogfiles.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassReloadSetupAPILogfiles.Cursor = Cursors.Hand;
            this.drButtonClassReloadSetupAPILogfiles.Image = Resources.DRRefreshSmall;
            this.drButtonClassReloadSetupAPILogfiles.ImageAlign = ContentAlignment.MiddleLeft;
            this.drButtonClassReloadSetupAPILogfiles.Location = new Point(416, 344);
            this.drButtonClassReloadSetupAPILogfiles.Name = "drButtonClassReloadSetupAPILogfiles";
            this.drButtonClassReloadSetupAPILogfiles.Size = new Size(135, 22);
            this.drButtonClassReloadSetupAPILogfiles.TabIndex = 14;
            this.drButtonClassReloadSetupAPILogfiles.TagEx = null;
            this.drButtonClassReloadSetupAPILogfiles.Text = "&Reload Logfiles";
            this.drButtonClassReloadSetupAPILogfiles.UseVisualStyleBackColor = true;
            this.drButtonClassReloadSetupAPILogfiles.Click += new EventHandler(this.drButtonClassReloadSetupAPILogfiles_Click);
            // 
            // drButtonClassHide
            // 
            this.drButtonClassHide.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.drButtonClassHide.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassHide.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassHide.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassHide.Cursor = Cursors.Hand;
            this.drButtonClassHide.DialogResult = DialogResult.Cancel;
            this.drButtonClassHide.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassHide.Image = Resources.DRExit;
            this.drButtonClassHide.ImageAlign = ContentAlignment.MiddleLeft;
            this.drButtonClassHide.Location = new Point(557, 344);
            this.drButtonClassHide.Name = "drButtonClassHide";
            this.drButtonClassHide.Size = new Size(75, 22);
            this.drButtonClassHide.TabIndex = 13;
            this.drButtonClassHide.TagEx = null;
            this.drButtonClassHide.Text = "&Hide";
            this.drButtonClassHide.UseVisualStyleBackColor = true;
            this.drButtonClassHide.Click += new EventHandler(this.drButtonClassHide_Click);
            // 
            // buttonOpenLogfilesFolder
            // 
            this.buttonOpenLogfilesFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonOpenLogfilesFolder.ButtonExecutesPrivilegedOperation = false;
            this.buttonOpenLogfilesFolder.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonOpenLogfilesFolder.ButtonrivilegedCommandTypeStrings = null;
            this.buttonOpenLogfilesFolder.Cursor = Cursors.Hand;
            this.buttonOpenLogfilesFolder.Image = Resources.DROpenFolder;
            this.buttonOpenLogfilesFolder.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonOpenLogfilesFolder.Location = new Point(6, 344);
            this.buttonOpenLogfilesFolder.Name = "buttonOpenLogfilesFolder";
            this.buttonOpenLogfilesFolder.Size = new Size(184, 22);
            this.buttonOpenLogfilesFolder.TabIndex = 15;
            this.buttonOpenLogfilesFolder.TagEx = null;
            this.buttonOpenLogfilesFolder.Text = "Open Log files Folder";
            this.buttonOpenLogfilesFolder.UseVisualStyleBackColor = true;
            this.buttonOpenLogfilesFolder.Click += new EventHandler(this.buttonOpenLogfilesFolder_Click);
            // 
            // drButtonClassBackupSetupAPILogFiles
            // 
            this.drButtonClassBackupSetupAPILogFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.drButtonClassBackupSetupAPILogFiles.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassBackupSetupAPILogFiles.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassBackupSetupAPILogFiles.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassBackupSetupAPILogFiles.Cursor = Cursors.Hand;
            this.drButtonClassBackupSetupAPILogFiles.Image = Resources.DRBackupData;
            this.drButtonClassBackupSetupAPILogFiles.ImageAlign = ContentAlignment.MiddleLeft;
            this.drButtonClassBackupSetupAPILogFiles.Location = new Point(196, 344);
            this.drButtonClassBackupSetupAPILogFiles.Name = "drButtonClassBackupSetupAPILogFiles";
            this.drButtonClassBackupSetupAPILogFiles.Size = new Size(184, 22);
            this.drButtonClassBackupSetupAPILogFiles.TabIndex = 16;
            this.drButtonClassBackupSetupAPILogFiles.TagEx = null;
            this.drButtonClassBackupSetupAPILogFiles.Text = "Backup Setup Log files ...";
            this.drButtonClassBackupSetupAPILogFiles.UseVisualStyleBackColor = true;
            this.drButtonClassBackupSetupAPILogFiles.Click += new EventHandler(this.drButtonClassBackupSetupAPILogFiles_Click);
            // 
            // drStatusStripClassLastModifiedSetupAPIFile
            // 
            this.drStatusStripClassLastModifiedSetupAPIFile.Items.AddRange(new ToolStripItem[] {
            this.drToolStripStatusLabelClassFSWLastAffectedFile,
            this.drToolStripStatusLabelClassLastFSWAffectedFileInfo,
            this.drToolStripStatusLabelClassFSWFileAction,
            this.drToolStripStatusLabelClassFSWFileActionInfo,
            this.drToolStripStatusLabelClassFSWFileSize,
            this.drToolStripStatusLabelClassFSWFileSizeInfo,
            this.drToolStripStatusLabelClassFSWEventDate,
            this.drToolStripStatusLabelClassFSWEventDateInfo});
            this.drStatusStripClassLastModifiedSetupAPIFile.Location = new Point(0, 377);
            this.drStatusStripClassLastModifiedSetupAPIFile.Name = "drStatusStripClassLastModifiedSetupAPIFile";
            this.drStatusStripClassLastModifiedSetupAPIFile.ShowItemToolTips = true;
            this.drStatusStripClassLastModifiedSetupAPIFile.Size = new Size(639, 22);
            this.drStatusStripClassLastModifiedSetupAPIFile.SizingGrip = false;
            this.drStatusStripClassLastModifiedSetupAPIFile.TabIndex = 17;
            this.drStatusStripClassLastModifiedSetupAPIFile.TagEx = null;
            // 
            // drToolStripStatusLabelClassFSWLastAffectedFile
            // 
            this.drToolStripStatusLabelClassFSWLastAffectedFile.Name = "drToolStripStatusLabelClassFSWLastAffectedFile";
            this.drToolStripStatusLabelClassFSWLastAffectedFile.Size = new Size(94, 17);
            this.drToolStripStatusLabelClassFSWLastAffectedFile.TagEx = null;
            this.drToolStripStatusLabelClassFSWLastAffectedFile.Text = "Last affected File:";
            // 
            // drToolStripStatusLabelClassLastFSWAffectedFileInfo
            // 
            this.drToolStripStatusLabelClassLastFSWAffectedFileInfo.ForeColor = Color.Green;
            this.drToolStripStatusLabelClassLastFSWAffectedFileInfo.Name = "drToolStripStatusLabelClassLastFSWAffectedFileInfo";
            this.drToolStripStatusLabelClassLastFSWAffectedFileInfo.Size = new Size(11, 17);
            this.drToolStripStatusLabelClassLastFSWAffectedFileInfo.TagEx = null;
            this.drToolStripStatusLabelClassLastFSWAffectedFileInfo.Text = "-";
            // 
            // drToolStripStatusLabelClassFSWFileAction
            // 
            this.drToolStripStatusLabelClassFSWFileAction.Name = "drToolStripStatusLabelClassFSWFileAction";
            this.drToolStripStatusLabelClassFSWFileAction.Size = new Size(60, 17);
            this.drToolStripStatusLabelClassFSWFileAction.TagEx = null;
            this.drToolStripStatusLabelClassFSWFileAction.Text = "File Action:";
            // 
            // drToolStripStatusLabelClassFSWFileActionInfo
            // 
            this.drToolStripStatusLabelClassFSWFileActionInfo.ForeColor = Color.Navy;
            this.drToolStripStatusLabelClassFSWFileActionInfo.Name = "drToolStripStatusLabelClassFSWFileActionInfo";
            this.drToolStripStatusLabelClassFSWFileActionInfo.Size = new Size(11, 17);
            this.drToolStripStatusLabelClassFSWFileActionInfo.TagEx = null;
            this.drToolStripStatusLabelClassFSWFileActionInfo.Text = "-";
            // 
            // drToolStripStatusLabelClassFSWFileSize
            // 
            this.drToolStripStatusLabelClassFSWFileSize.Name = "drToolStripStatusLabelClassFSWFileSize";
            this.drToolStripStatusLabelClassFSWFileSize.Size = new Size(49, 17);
            this.drToolStripStatusLabelClassFSWFileSize.TagEx = null;
            this.drToolStripStatusLabelClassFSWFileSize.Text = "File Size:";
            // 
            // drToolStripStatusLabelClassFSWFileSizeInfo
            // 
            this.drToolStripStatusLabelClassFSWFileSizeInfo.ForeColor = Color.FromArgb(64, 64, 64);
            this.drToolStripStatusLabelClassFSWFileSizeInfo.Name = "drToolStripStatusLabelClassFSWFileSizeInfo";
            this.drToolStripStatusLabelClassFSWFileSizeInfo.Size = new Size(11, 17);
            this.drToolStripStatusLabelClassFSWFileSizeInfo.TagEx = null;
            this.drToolStripStatusLabelClassFSWFileSizeInfo.Text = "-";
            // 
            // drToolStripStatusLabelClassFSWEventDate
            // 
            this.drToolStripStatusLabelClassFSWEventDate.Name = "drToolStripStatusLabelClassFSWEventDate";
            this.drToolStripStatusLabelClassFSWEventDate.Size = new Size(65, 17);
            this.drToolStripStatusLabelClassFSWEventDate.TagEx = null;
            this.drToolStripStatusLabelClassFSWEventDate.Text = "Event Date:";
            // 
            // drToolStripStatusLabelClassFSWEventDateInfo
            // 
            this.drToolStripStatusLabelClassFSWEventDateInfo.ForeColor = Color.FromArgb(64, 64, 64);
            this.drToolStripStatusLabelClassFSWEventDateInfo.Name = "drToolStripStatusLabelClassFSWEventDateInfo";
            this.drToolStripStatusLabelClassFSWEventDateInfo.Size = new Size(11, 17);
            this.drToolStripStatusLabelClassFSWEventDateInfo.TagEx = null;
            this.drToolStripStatusLabelClassFSWEventDateInfo.Text = "-";
            // 
            // FSWSetupAPIFilesEventWatcher
            // 
            this.FSWSetupAPIFilesEventWatcher.EnableRaisingEvents = true;
            this.FSWSetupAPIFilesEventWatcher.Filter = "Setup*.log";
            this.FSWSetupAPIFilesEventWatcher.NotifyFilter = NotifyFilters.Size;
            this.FSWSetupAPIFilesEventWatcher.SynchronizingObject = this;
            this.FSWSetupAPIFilesEventWatcher.Renamed += new RenamedEventHandler(this.FSWSetupAPIFilesEventWatcher_Renamed);
            this.FSWSetupAPIFilesEventWatcher.Deleted += new FileSystemEventHandler(this.FSWSetupAPIFilesEventWatcher_Deleted);
            this.FSWSetupAPIFilesEventWatcher.Created += new FileSystemEventHandler(this.FSWSetupAPIFilesEventWatcher_Created);
            this.FSWSetupAPIFilesEventWatcher.Error += new ErrorEventHandler(this.FSWSetupAPIFilesEventWatcher_Error);
            this.FSWSetupAPIFilesEventWatcher.Changed += new FileSystemEventHandler(this.FSWSetupAPIFilesEventWatcher_Changed);
            // 
            // drTabControlClassSetupAPILogs
            // 
            this.drTabControlClassSetupAPILogs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.drTabControlClassSetupAPILogs.Controls.Add(this.tabPageSetupAPILogFiles);
            this.drTabControlClassSetupAPILogs.Controls.Add(this.tabPageSetupAPILogFileMonitoring);
            this.drTabControlClassSetupAPILogs.Cursor = Cursors.Hand;
            this.drTabControlClassSetupAPILogs.Location = new Point(6, 27);
            this.drTabControlClassSetupAPILogs.Name = "drTabControlClassSetupAPILogs";
            this.drTabControlClassSetupAPILogs.SelectedIndex = 0;
            this.drTabControlClassSetupAPILogs.Size = new Size(633, 308);
            this.drTabControlClassSetupAPILogs.TabIndex = 18;
            this.drTabControlClassSetupAPILogs.TagEx = null;
            // 
            // tabPageSetupAPILogFiles
            // 
            this.tabPageSetupAPILogFiles.Controls.Add(this.drSplitContainerClassLogfilesAndContent);
            this.tabPageSetupAPILogFiles.Location = new Point(4, 22);
            this.tabPageSetupAPILogFiles.Name = "tabPageSetupAPILogFiles";
            this.tabPageSetupAPILogFiles.Padding = new Padding(3);
            this.tabPageSetupAPILogFiles.Size = new Size(625, 282);
            this.tabPageSetupAPILogFiles.TabIndex = 0;
            this.tabPageSetupAPILogFiles.TagEx = null;
            this.tabPageSetupAPILogFiles.Text = "Log Files:";
            this.tabPageSetupAPILogFiles.UseVisualStyleBackColor = true;
            // 
            // tabPageSetupAPILogFileMonitoring
            // 
            this.tabPageSetupAPILogFileMonitoring.Controls.Add(this.drRichTextBoxExClassFSWSetupAPILogEvents);
            this.tabPageSetupAPILogFileMonitoring.Location = new Point(4, 22);
            this.tabPageSetupAPILogFileMonitoring.Name = "tabPageSetupAPILogFileMonitoring";
            this.tabPageSetupAPILogFileMonitoring.Padding = new Padding(3);
            this.tabPageSetupAPILogFileMonitoring.Size = new Size(625, 282);
            this.tabPageSetupAPILogFileMonitoring.TabIndex = 1;
            this.tabPageSetupAPILogFileMonitoring.TagEx = null;
            this.tabPageSetupAPILogFileMonitoring.Text = "Log file Event Monitoring";
            this.tabPageSetupAPILogFileMonitoring.UseVisualStyleBackColor = true;
            // 
            // drRichTextBoxExClassFSWSetupAPILogEvents
            // 
            this.drRichTextBoxExClassFSWSetupAPILogEvents.AutoWordSelection = true;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.BackColor = SystemColors.Control;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.Dock = DockStyle.Fill;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.HideSelection = false;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.LoadedFileName = null;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.Location = new Point(3, 3);
            this.drRichTextBoxExClassFSWSetupAPILogEvents.Name = "drRichTextBoxExClassFSWSetupAPILogEvents";
            this.drRichTextBoxExClassFSWSetupAPILogEvents.ReadOnly = true;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.ShowSelectionMargin = true;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.Size = new Size(619, 276);
            this.drRichTextBoxExClassFSWSetupAPILogEvents.TabIndex = 0;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.TagEx = null;
            this.drRichTextBoxExClassFSWSetupAPILogEvents.Text = "";
            this.drRichTextBoxExClassFSWSetupAPILogEvents.WordWrap = false;
            // 
            // DRSetupAPILogsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassHide;
            this.ClientSize = new Size(639, 421);
            this.Controls.Add(this.drTabControlClassSetupAPILogs);
            this.Controls.Add(this.drStatusStripClassLastModifiedSetupAPIFile);
            this.Controls.Add(this.drButtonClassBackupSetupAPILogFiles);
            this.Controls.Add(this.buttonOpenLogfilesFolder);
            this.Controls.Add(this.drButtonClassReloadSetupAPILogfiles);
            this.Controls.Add(this.drButtonClassHide);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.Controls.Add(this.drStatusStripClassSetupAPILogsExtraInfo);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DRSetupAPILogsForm";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.VisibleChanged += new EventHandler(this.DRSetupAPILogsForm_VisibleChanged);
            this.FormClosing += new FormClosingEventHandler(this.DRSetupAPILogsForm_FormClosing);
            this.drStatusStripClassSetupAPILogsExtraInfo.ResumeLayout(false);
            this.drStatusStripClassSetupAPILogsExtraInfo.PerformLayout();
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.drSplitContainerClassLogfilesAndContent.Panel1.ResumeLayout(false);
            this.drSplitContainerClassLogfilesAndContent.Panel2.ResumeLayout(false);
            this.drSplitContainerClassLogfilesAndContent.ResumeLayout(false);
            this.drGroupBoxClassSetupAPILogFilesTree.ResumeLayout(false);
            this.drContextMenuStripClassSetupAPILogFiles.ResumeLayout(false);
            this.drGroupBoxClassSelectedLogfileContent.ResumeLayout(false);
            this.drStatusStripClassLastModifiedSetupAPIFile.ResumeLayout(false);
            this.drStatusStripClassLastModifiedSetupAPIFile.PerformLayout();
            ((ISupportInitialize)(this.FSWSetupAPIFilesEventWatcher)).EndInit();
            this.drTabControlClassSetupAPILogs.ResumeLayout(false);
            this.tabPageSetupAPILogFiles.ResumeLayout(false);
            this.tabPageSetupAPILogFileMonitoring.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
