/*
 * Runs a modal file-operation dialog. It lists the given files with the properties of their
 * FileInfo and FileVersionInfo, lets the user edit that list, pick a destination folder and
 * options, and then backs up every checked entry, optionally wrapping the results into a
 * self-extracting package. The constructor stores its arguments, builds the controls and fills the
 * list through InitializeStartupData. Callers then set the public properties, may call AddTabPage,
 * and finally call ShowFileOperationDialog. The Start button runs BeginFileOperation, then
 * CommitFileOperations on the UI thread, and ends with EndFileOperation either directly or from
 * SelfExecutableExtractorCreator_SEFCreationFinished. Of the operation types, only FO_BACKUP
 * performs work; AllowFormClose, AbortFileOperation, TotalFilesSize and sfxFilePackage are shared
 * across the handlers.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Diagnostics;
using System.ComponentModel;

using Microsoft.Win32;
using DeviceRemover.Globals;

using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRFileOperationsForm : DRBaseForm
    {
        #region Public Enumerations

        /// <summary>
        /// File Backup Options specifies what action should be taken if a File already Exists on the System.
        /// </summary>
        [FlagsAttribute()]
        public enum FileBackupOptions : uint
        {
            /// <summary>
            /// Rename the already Backuped file by moving it and backup the File under its original name.
            /// </summary>
            RenameTheOldFileIfExist = 0x00000000,
            /// <summary>
            /// Overwrite an existing Backup file.
            /// </summary>
            OverwriteTheOldFileIfExits = 0x00000002,
            /// <summary>
            /// Compress the Backup file on an NTFS formatted drive.
            /// </summary>
            CompressDestinationBackupFileOnNTFS = 0x00000004,
            /// <summary>
            /// Check MD5 Integrity check for Backed up file (Destination) vs. the Source file.
            /// </summary>
            ValidateSourceAndDestinationFileByMD5 = 0x00000008,
            /// <summary>
            /// Compress the Destination (Backup) file with GZIP.
            /// </summary>
            CompressDestinationBackupFileWithGZIP = 0x00000016,
        }

        /// <summary>
        /// Indicates if the File Operations should affect ordinary Files or Driver and Driver files.
        /// </summary>
        [Flags]
        public enum FileBackupSource : uint
        {
            /// <summary>
            /// Ordinary files.
            /// </summary>
            OrdinaryFiles = 0x00000000,
            /// <summary>
            /// Driver and Driver Files.
            /// </summary>
            DriversAndDriverFiles = 0x00000002,
        }

        #endregion
        #region Private Enumerations
        /// <summary>
        /// Bitmask Enumeration for any special actions to be taken for special File Types.
        /// </summary>
        [Flags]
        public enum SpecialFileTypes : uint
        {
            /// <summary>
            /// No Special file type.
            /// </summary>
            NoSpecialFile = 0x00000000,
            /// <summary>
            /// Registry file Type.
            /// </summary>
            RegistryFileType = 0x00000002,
        }
        #endregion

        #region Private Data Members
        /// <summary>
        /// Full path of the driver installer tool, built in InitializeStartupData from the
        /// application tools folder. It is added to or removed from the list by the driver
        /// installer check box, run with "/help" by the help button, and named in the package's
        /// run-after-unpacking command.
        /// </summary>
        private string DPInstFile;
        /// <summary>
        /// File paths handed in by the caller. They are read only while InitializeStartupData fills
        /// the list; files added later go straight into the list view and never into this array.
        /// </summary>
        private string[] FilesToOperateOn;
        /// <summary>
        /// Destination paths, including any ".gz" suffix, of every checked entry the backup loop
        /// reaches, whether it succeeded or failed. Entries skipped because the destination already
        /// exists are not recorded. The list is cleared at the start of each run and fed into the
        /// self-extracting package.
        /// </summary>
        private List<string> ProcessedFiles;
        /// <summary>
        /// Assigned only in the constructor and read only in DRFileOperationsForm_Load, where a
        /// missing folder makes the form open the folder picker at once.
        /// </summary>
        private string FilesOperationDestinationFolder;
        private string OperationPurposeString;
        private string operationExtraMessage;
        /// <summary>
        /// Owner passed to progress windows and to the standard error dialog.
        /// </summary>
        private DRMainForm drMainForm;
        /// <summary>
        /// Chooses the branch taken in DRFileOperationsForm_Load and in CommitFileOperations; only
        /// FO_BACKUP carries real work in CommitFileOperations.
        /// </summary>
        private DRWin32API.FileOperationType FileOperationType;
        /// <summary>
        /// When this is DriversAndDriverFiles, the driver installer package controls may stay
        /// visible and ShowFileOperationDialog scans the added tab pages for the registry keys
        /// control.
        /// </summary>
        private FileBackupSource FilesOriginSource;
        /// <summary>
        /// Only read and written through CompressDestinationFile; the backup loop reads the
        /// compression check boxes instead.
        /// </summary>
        private bool compressDestinationFile;
        /// <summary>
        /// Only read and written through OverwriteDestinationFileIfAlreadyExists; the backup loop
        /// reads the radio buttons instead.
        /// </summary>
        private bool overwriteDestinationFileIfAlreadyExists;
        /// <summary>
        /// Running byte total of the listed files, kept as a double. It grows when an entry with a
        /// readable FileInfo is added, shrinks on single removals, is reset to zero by "Remove all
        /// files", and is formatted by CalculateFileSizeAndCount.
        /// </summary>
        private double TotalFilesSize;
        /// <summary>
        /// Bytes reported by the copy routine during the current run, reset at the start of each
        /// run and formatted by SetProgressedDataAmountInfo.
        /// </summary>
        private double TotalFilesSizeProgressed;
        /// <summary>
        /// Number of checked entries processed in the current run, failures included, shown in the
        /// status strip.
        /// </summary>
        private long TotalFilesProgressed;
        /// <summary>
        /// Passed by reference into the copy routine, which reports the bytes copied for one file
        /// through it; reset before each entry.
        /// </summary>
        private long BytesProcessed;        
        /// <summary>
        /// Image set by the caller; ShowFileOperationDialog falls back to the form icon when it is
        /// null.
        /// </summary>
        private Bitmap operationImage;
        /// <summary>
        /// Set by EndFileOperation and tested before each entry of the backup loop. Because the
        /// loop pumps messages with Application.DoEvents, a Cancel click can set it while a run is
        /// still in progress.
        /// </summary>
        private bool AbortFileOperation;
        /// <summary>
        /// While false, DRFileOperationsForm_FormClosing cancels every close request. It is cleared
        /// during backups and list edits and restored in their finally blocks.
        /// </summary>
        private bool AllowFormClose;
        /// <summary>
        /// Destination folder chosen through the folder picker, set only after the folder is
        /// confirmed to exist; the backup loop builds every destination path from it.
        /// </summary>
        private string DestinationFolderDirectoryPath;
        private DRDeviceObjectRegistryKeysClass drdorkInformation;
        /// <summary>
        /// Builds the self-extracting executable from sfxFilePackage and reports the outcome
        /// through its SEFCreationFinished event.
        /// </summary>
        private DRCompressionClass.DRSelfExtractingExecutable sfxPackageCreator;
        /// <summary>
        /// Description of the package to build. Check boxes, radio buttons, text boxes and the
        /// property editor all write into it, and UpdateSFXPackageInformation fills its empty
        /// fields.
        /// </summary>
        private DRCompressionClass.DRSelfExtractingExecutable.SelfExecutableFilePackage sfxFilePackage;
        /// <summary>
        /// Progress window shown while the package is created;
        /// SelfExecutableExtractorCreator_SEFCreationFinished closes it.
        /// </summary>
        private DRDRWorkingForm drdrWorkingForm;
        /// <summary>
        /// Target path of the self-extracting executable. It comes either from the default name
        /// built when the destination changes or from the package location text box.
        /// </summary>
        private string sFXPackageLocation;
        /// <summary>
        /// Set by the Cancel button of the add-files progress window and tested before each file;
        /// the add methods reset it in their finally blocks.
        /// </summary>
        private bool AbortFileLoading;
        /// <summary>
        /// Set when the user answers Yes to the duplicate-file warning, so later duplicates in the
        /// same add call are skipped silently; reset when the call ends.
        /// </summary>
        private bool IgnoreDuplicateFilesMessage;
        #endregion

        #region Constructor
        /// <summary>
        /// The file list, operation type, origin and purpose text are kept in fields before any
        /// control exists, because InitializeStartupData reads them all.
        /// </summary>
        public DRFileOperationsForm(DRMainForm drmainForm, string[] filesToOperateOn, DRWin32API.FileOperationType fileOperationType, FileBackupSource fileBackupOrigin, string operationPurposeString)
        {
            this.drMainForm = drmainForm;
            this.FilesOriginSource = fileBackupOrigin;
            this.FilesOperationDestinationFolder = string.Empty;
            this.FilesToOperateOn = filesToOperateOn;
            this.FileOperationType = fileOperationType;
            this.OperationPurposeString = operationPurposeString;

            // The designer controls must exist before InitializeStartupData, which writes to the
            // list view, labels and check boxes.
            InitializeComponent();
            this.InitializeStartupData();
        }

        /// <summary>
        /// Fills the list in two passes over the input paths: first an icon per path, keyed by the
        /// full path, then one row per path with status, path, protection state and the reflected
        /// properties. The second pass looks up the icons the first one stored. After that it
        /// creates the package objects and hides the driver installer controls where they do not
        /// apply. Any unexpected exception shows the error dialog and closes the form, and the
        /// finally block always closes the progress window.
        /// </summary>
        private void InitializeStartupData()
        {
            DRDRWorkingForm drdrwfPreparing = null;
            try
            {
                // Closing must be allowed before the catch block below calls Close, or FormClosing
                // would cancel it.
                this.AllowFormClose = true;
                this.ProcessedFiles = new List<string>();

                this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - File Operation: \"" + this.OperationPurposeString + "\" ...";
                this.openFileDialogAddFileToList.Title = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Add files ...";
                this.drLabelClassOperationTypeMessge.Text = this.OperationPurposeString;
                // Column 1 is the operation status column; its header takes the purpose text, for
                // example "Backup Status" for purpose "Backup".
                this.drListViewExClassFilesListToOperateOn.Columns[1].Text = this.OperationPurposeString + " Status";

                // Without input the form shows an error, disables every control except Exit and
                // returns. The rest of the setup, including creating the package objects, is then
                // skipped.
                if (this.FilesToOperateOn == null)
                {
                    DRMessageBoxClass.Show("No files have been given to Operate on. Details:\n\n" + new Exception("No files have been given to operate on.").Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - File Operations Error ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    DRStaticMethods.ControlOperations.EnableAllControlsOnForm(this, false);
                    this.drButtonClassExit.Enabled = true;
                    return;
                }

                // One extra column is appended for each public property of FileInfo and then of
                // FileVersionInfo, after the four designer columns. Each row later adds its
                // subitems in the same order, so the values line up under these headers.
                DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(FileInfo).GetProperties(), this.drListViewExClassFilesListToOperateOn);
                DRStaticMethods.ListViewOperations.AddLVColumnsToListFromObjectProperties(typeof(FileVersionInfo).GetProperties(), this.drListViewExClassFilesListToOperateOn);

                // One image list is shared by the file list and the property tab control. Because
                // its keys are full file paths, a tab page can show the selected file's icon just
                // by setting ImageKey to that path.
                ImageList FileIconsList = new ImageList();
                this.drListViewExClassFilesListToOperateOn.SmallImageList = FileIconsList;
                this.drTabControlClassSelectedFileProperties.ImageList = FileIconsList;

                // Progress window shown while icons and properties are gathered; the finally block
                // closes it.
                drdrwfPreparing = new DRDRWorkingForm(this.drMainForm);
                drdrwfPreparing.Show();
                drdrwfPreparing.ProgressBarMessage = "Preparing file Icons ...";

                // Load the file Icons first
                foreach (string FileToOperateOn in this.FilesToOperateOn)
                {
                    drdrwfPreparing.ProgressBarMessage = "Preparing file Icons: " + Path.GetFileName(FileToOperateOn);

                    try
                    {
                        // The key test keeps a path given twice from adding a second icon. The
                        // second pass still adds one row per occurrence, so duplicates in the
                        // input give duplicate rows.
                        if (!this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.ContainsKey(FileToOperateOn))
                        {
                            // The icon is copied into a Bitmap and the Icon handle is disposed
                            // right away; only the Bitmap stays in the image list.
                            Icon RelativeIcon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(FileToOperateOn, SystemIcons.Application);
                            Bitmap IconImage = RelativeIcon.ToBitmap();
                            RelativeIcon.Dispose();
                            this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.Add(FileToOperateOn, IconImage);
                        }
                    }
                    catch
                    {
                        // When the icon cannot be read, the generic application icon is stored
                        // under the same key so that later lookups by path still find an image.
                        this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.Add(FileToOperateOn, SystemIcons.Application);
                    }

                    try
                    {
                        // Lookup by key; if it fails, the Windows logo is shown instead.
                        drdrwfPreparing.ProgressImage = this.drListViewExClassFilesListToOperateOn.SmallImageList.Images[FileToOperateOn];
                    }
                    catch
                    {
                        drdrwfPreparing.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                    }
                    // Pumps messages so the progress window repaints during long lists.
                    Application.DoEvents();
                }

                drdrwfPreparing.ProgressBarMessage = "Preparing file Properties ...";

                // Add the files with their Properties to the List
                foreach (string FileToOperateOn in this.FilesToOperateOn)
                {
                    string FileName = Path.GetFileName(FileToOperateOn);
                    drdrwfPreparing.ProgressBarMessage = "Preparing file Properties: " + FileName;

                    try
                    {
                        drdrwfPreparing.ProgressImage = this.drListViewExClassFilesListToOperateOn.SmallImageList.Images[FileToOperateOn];
                    }
                    catch
                    {
                        drdrwfPreparing.ProgressImage = SystemIcons.WinLogo.ToBitmap();
                    }

                    // Items.Add(text, imageKey) uses the full path as the image key, which ties
                    // the row to the icon stored in the first pass.
                    ListViewItem AddedLVItem = this.drListViewExClassFilesListToOperateOn.Items.Add(FileName, FileToOperateOn);

                    // Do not localize the Names of the LVSubitems
                    AddedLVItem.Name = "FileName";
                    // Later handlers read the full path back through "Tag as string".
                    AddedLVItem.Tag = FileToOperateOn;

                    // Existing files become checked rows with a pending status. Missing files
                    // become gray, unchecked rows whose status quotes the system message for
                    // file-not-found; the backup loop skips unchecked rows.
                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(FileToOperateOn))
                    {
                        AddedLVItem.SubItems.Add(this.OperationPurposeString + " pending ...").Name = "PendingOperation";
                        AddedLVItem.SubItems.Add(FileToOperateOn).Name = "FileFullPath";
                        // The subitem names are fixed keys: FindListViewFileItem and the remove
                        // handler look rows up by "FileFullPath".
                        AddedLVItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(FileToOperateOn).ToString()).Name = "FileProtectionStatus";
                        AddedLVItem.Checked = true;
                    }
                    else
                    {
                        AddedLVItem.ForeColor = Color.Gray;
                        AddedLVItem.SubItems.Add("Error: " + this.OperationPurposeString + " impossible. Reason: " + new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message).Name = "PendingOperation";
                        AddedLVItem.SubItems.Add(FileToOperateOn).Name = "FileFullPath";
                        AddedLVItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(FileToOperateOn).ToString()).Name = "FileProtectionStatus";
                        AddedLVItem.Checked = false;
                    }

                    // Add FileInfo
                    try
                    {
                        // FileInfo.Length throws for a file that does not exist, so missing files
                        // jump to the catch block and add nothing to TotalFilesSize.
                        FileInfo fiFile = new FileInfo(FileToOperateOn);
                        this.TotalFilesSize += fiFile.Length;
                        DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fiFile, fiFile.GetType().GetProperties(), AddedLVItem, false, string.Empty);
                    }
                    catch
                    {
                        // On failure the same property columns are filled with the N/A text, so
                        // later columns keep their positions.
                        DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), AddedLVItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                    }
                    // Add FileVersion
                    try
                    {
                        // GetVersionInfo throws for a missing file; the catch block below fills
                        // the version columns with N/A in the same way.
                        FileVersionInfo fviFileVersion = FileVersionInfo.GetVersionInfo(FileToOperateOn);
                        DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fviFileVersion, fviFileVersion.GetType().GetProperties(), AddedLVItem, false, string.Empty);
                    }
                    catch
                    {
                        DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), AddedLVItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                    }
                    Application.DoEvents();
                }

                // Writes the row count and the formatted total size to the status strip.
                this.CalculateFileSizeAndCount();

                if (this.drListViewExClassFilesListToOperateOn.Items.Count != 0)
                {
                    // Selecting the first row raises SelectedIndexChanged, which fills both
                    // property grids for it.
                    this.drListViewExClassFilesListToOperateOn.Items[0].Selected = true;
                }

                // Prepare the Self-Extracting Executable package
                this.sfxPackageCreator = new DRCompressionClass.DRSelfExtractingExecutable();
                this.sfxFilePackage = new DRCompressionClass.DRSelfExtractingExecutable.SelfExecutableFilePackage();
                // Completion of the package build is handled by
                // SelfExecutableExtractorCreator_SEFCreationFinished, which also ends the running
                // state of the form.
                this.sfxPackageCreator.SEFCreationFinished += new DRCompressionClass.DRSelfExtractingExecutable.SEFCreationFinishedDelegate(this.SelfExecutableExtractorCreator_SEFCreationFinished);

                // Rename matches the radio button the designer checks by default; the radio
                // handlers keep the mode in step afterwards.
                this.sfxFilePackage.PackageCreationMode = DRDataStructures.FileCreationMode.Rename;
                this.sfxFilePackage.PackageInstallerCaption = "Extracting \"" + this.OperationPurposeString + " [" + Environment.OSVersion.ToString() + "]\" Backup files ...";
                this.sfxFilePackage.PackageFinishMessage = "The Extraction of the Backup files for the \"" + this.OperationPurposeString + " [" + Environment.OSVersion.ToString() + "]\" Backup has been finished successfully!";
                // The install message shows the operating system string, the product and version
                // string and the platform length string of the machine doing the backup.
                this.sfxFilePackage.PackageInstallMessage = "You are about to extract the Backup files for the \"" + this.OperationPurposeString + " [" + Environment.OSVersion.ToString() + "]\" files Backup. The Source Operating System of the Backup was \"" + Environment.OSVersion.ToString() + " " + DRStaticMethods.WindowsInformation.GetProductAndVersionString() + " " + DRStaticMethods.WindowsInformation.GetPlatformLengthString() + "\".";

                // Evaluated against the current destination text;
                // drTextBoxClassDestinationFolder_TextChanged evaluates it again whenever the
                // destination changes.
                this.SetNTFSCompressionOption();
                // The package option is offered only when iexpress.exe can be found through the
                // environment.
                this.SetSelExtractingExeCreationOption();

                this.DPInstFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "dpinst.exe");

                // The driver installer controls remain only when the tool file exists and the
                // files come from drivers. Otherwise the chain of assignments below passes the
                // single false value on to all five controls.
                if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(this.DPInstFile) || this.FilesOriginSource != FileBackupSource.DriversAndDriverFiles)
                {
                    this.drCheckBoxClassCreateDriverInstallerPackage.Visible = false;
                    this.drCheckBoxClassMakeAutorunDPInstPackage.Visible = this.drCheckBoxClassCreateDriverInstallerPackage.Visible;
                    this.drLabelClassDriverPackageInstallerCommandLine.Visible = this.drCheckBoxClassMakeAutorunDPInstPackage.Visible;
                    this.drTextBoxClassDriverPackageInstallerCommandLine.Visible = this.drLabelClassDriverPackageInstallerCommandLine.Visible;
                    this.drButtonClassGetDPInstHelp.Visible = this.drTextBoxClassDriverPackageInstallerCommandLine.Visible;
                }
            }
            catch (Exception ex)
            {
                // Any setup failure is reported and the dialog closes; AllowFormClose was set to
                // true earlier, so the close goes through.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
                this.Close();
                return;
            }
            finally
            {
                // Runs on every exit, including the early return for a null file list.
                if (drdrwfPreparing != null)
                    drdrwfPreparing.Close(true);
            }
        }
        #endregion

        #region Public Data Properties
        /// <summary>
        /// Indicates whether an already existing destination file should be overwritten.
        /// </summary>
        public bool OverwriteDestinationFileIfAlreadyExists
        {
            get { return this.overwriteDestinationFileIfAlreadyExists; }
            set { this.overwriteDestinationFileIfAlreadyExists = value; }
        }

        /// <summary>
        /// If this property is set to true, the button for selecting the target folder will be shown.
        /// </summary>
        public bool ShowSelectFolderButton
        {
            get { return this.drButtonClassSelectFolder.Visible; }
            set
            {
                // The button, the text box and their label are shown or hidden together, so the
                // destination controls never appear half visible.
                this.drButtonClassSelectFolder.Visible = value;
                this.drTextBoxClassDestinationFolder.Visible = value;
                this.drLabelClassDestinationFolder.Visible = value;
            }
        }

        /// <summary>
        /// Bitmap to show for the selected file operation on the window.
        /// </summary>
        public Bitmap OperationImage
        {
            get { return this.operationImage; }
            set { this.operationImage = value; }
        }

        /// <summary>
        /// An extra Message that should be shown to the User (uses GreenColor and Arial Font);
        /// </summary>
        public string OperationExtraMessage
        {
            get { return this.operationExtraMessage; }
            set { this.operationExtraMessage = value; }
        }

        /// <summary>
        /// Indicates whether the destination file should be compressed.
        /// </summary>
        public bool CompressDestinationFile
        {
            get { return this.compressDestinationFile; }
            set { this.compressDestinationFile = value; }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Shows the File Operation dialog.
        /// </summary>
        /// <param name="owner">Owner window to use on show.</param>
        public void ShowFileOperationDialog(IWin32Window owner)
        {
            // Show the caller's image, or the form icon when none was given. The chosen image is
            // reused for the first tab page and for the package progress window.
            if (this.operationImage == null)
                this.drPictureBoxClassOperationPicture.Image = this.Icon.ToBitmap();
            else
                this.drPictureBoxClassOperationPicture.Image = this.operationImage;

            if (string.IsNullOrEmpty(this.operationExtraMessage))
                this.drLabelClassOperationExtraMessage.Text = string.Empty;
            else
                this.drLabelClassOperationExtraMessage.Text = this.operationExtraMessage;

            // A GUID without hyphens gives a unique image key. Because Add appends, Count - 1 is
            // the index of the image just added.
            string TabPageIconKey = Guid.NewGuid().ToString().Replace("-", String.Empty);
            this.imageListFileOperationTabImages.Images.Add(TabPageIconKey, this.drPictureBoxClassOperationPicture.Image);
            // Tab page 0 is the designer's file list page; pages added through AddTabPage come
            // after it.
            this.drTabControlClassFileOperationFiles.TabPages[0].ImageIndex = this.imageListFileOperationTabImages.Images.Count - 1;

            // For driver sources, the code walks the controls of every tab page and keeps the
            // control named "DEVICE_OBJECT_REGISTRY_KEYS" in drdorkInformation. Any exception
            // during the scan is swallowed and the dialog is still shown.
            if (this.FilesOriginSource == FileBackupSource.DriversAndDriverFiles)
            {
                try
                {
                    TabPage tbpPageToCheck;
                    foreach (object tbpPage in this.drTabControlClassFileOperationFiles.TabPages)
                    {
                        tbpPageToCheck = (TabPage)tbpPage;
                        foreach(Control ctrlControl in tbpPageToCheck.Controls)
                        {
                            if(ctrlControl.Name == "DEVICE_OBJECT_REGISTRY_KEYS")
                            {
                                this.drdorkInformation = (DRDeviceObjectRegistryKeysClass)ctrlControl;
                                string softwareKeyRoot = Convert.ToString(this.drdorkInformation.DeviceObjectSoftwareKeyExplorer.RegistryKeyRoot);
                                string hardwareKeyRoot = Convert.ToString(this.drdorkInformation.DeviceObjectHardwareKeyExplorer.RegistryKeyRoot);
                            }
                            Application.DoEvents();
                        }
                        Application.DoEvents();
                    }
                }
                catch
                {
                }
            }
            // Modal show. The properties and any AddTabPage calls must come before this call,
            // because the image and message are applied above it.
            this.ShowDialog(owner);
        }

        /// <summary>
        /// Adds a TabPage with a pairred Control to the TabContol.
        /// </summary>
        /// <param name="ControlObject">Object type to add.</param>
        /// <param name="TabPageIcon">TabPage Icon to be used.</param>
        /// <param name="TabPageText">TabPage Text to be used.</param>
        /// <returns>Returns the added TabPage instance or null if the function fails.</returns>
        public DRTabPageClass AddTabPage(object ControlObject, Bitmap TabPageIcon, string TabPageText)
        {
            try
            {
                // A non-Control argument makes this cast throw, and the method then returns null
                // instead of a page.
                Control CustomAddedControl = (Control)ControlObject;
                string TabPageIconKey = Guid.NewGuid().ToString().Replace("-", String.Empty);
                this.imageListFileOperationTabImages.Images.Add(TabPageIconKey, TabPageIcon);

                DRTabPageClass NewTabPage = new DRTabPageClass();
                NewTabPage.Text = TabPageText;
                // The page takes the index of the icon just appended to the tab image list.
                NewTabPage.ImageIndex = this.imageListFileOperationTabImages.Images.Count - 1;

                // The control is docked to fill so it resizes with the tab page.
                CustomAddedControl.Dock = DockStyle.Fill;
                NewTabPage.Controls.Add(CustomAddedControl);

                this.drTabControlClassFileOperationFiles.TabPages.Add(NewTabPage);
                return NewTabPage;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Handles the end of the package build. It first restores the idle state through
        /// EndFileOperation, because the backup run deliberately left the form busy while the
        /// package was built. It then closes the progress window and reports success or the error
        /// message, offering in both cases to open Explorer with the destination folder selected.
        /// Any exception raised while reporting goes to the standard error dialog.
        /// </summary>
        private void SelfExecutableExtractorCreator_SEFCreationFinished(DRCompressionClass.DRSelfExtractingExecutable.SelfExecutableFilePackage filePackageInformation, Exception Error)
        {
            try
            {
                this.EndFileOperation();
                if (this.drdrWorkingForm != null)
                    this.drdrWorkingForm.Close(true);

                // The file backup itself is finished whether or not the package worked, so both
                // outcomes begin with this text.
                string SuccessMessage = "The Backup Operation has been finished. Please check the Backup Status of the selected Files! ";
                if (Error == null)
                {
                    
                    // Button2 makes No the default answer.
                    if (DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, SuccessMessage + "A Self-Extracting Executable containing all Backup files has been created under:\n\n\"" + this.sFXPackageLocation + "\"\n\n on your System.\n\nWould you like to open the Backup Location?", this.Text, DRWin32API.MessageBoxExFlags.YesNo | DRWin32API.MessageBoxExFlags.Information | DRWin32API.MessageBoxExFlags.Button2) == DialogResult.Yes)
                    {
                        DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(this.drTextBoxClassDestinationFolder.Text);
                    }
                }
                else
                {
                    string ErrorMessage = "The Self-Extracting Executable containing all Backup files could not be created on your System. Reason: " + Error.Message;
                    if (DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, SuccessMessage + ErrorMessage + "\n\nWould you like to open the Backup Location?", this.Text, DRWin32API.MessageBoxExFlags.YesNo | DRWin32API.MessageBoxExFlags.Error | DRWin32API.MessageBoxExFlags.Question | DRWin32API.MessageBoxExFlags.Button2) == DialogResult.Yes)
                    {
                        DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(this.drTextBoxClassDestinationFolder.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void SetSelExtractingExeCreationOption()
        {
            // The package is built with iexpress.exe, so the option is enabled only when that
            // program can be found.
            this.drCheckBoxClassCreateSelfExtractingExePackage.Enabled = DRStaticMethods.FileSystemOperations.IsFilePathInEnvironmentAvailable("iexpress.exe");
        }

        /// <summary>
        /// Enables NTFS compression only when the destination folder lies on an NTFS volume.
        /// Otherwise the option is both disabled and unchecked, so it cannot stay on while greyed
        /// out. If the check itself throws, the option is left enabled for the user to decide.
        /// </summary>
        private void SetNTFSCompressionOption()
        {
            try
            {
                string TrimmedFilesDestinationFolder = this.drTextBoxClassDestinationFolder.Text.Trim();
                bool IsNTFSVolume = DRStaticMethods.FileSystemOperations.IsFileSystemObjectNTFS(TrimmedFilesDestinationFolder);

                if (IsNTFSVolume)
                {
                    this.drCheckBoxClassCompressDestinationFileNTFS.Enabled = true;
                }
                else
                {
                    this.drCheckBoxClassCompressDestinationFileNTFS.Enabled = false;
                    this.drCheckBoxClassCompressDestinationFileNTFS.Checked = false;
                }
            }
            catch
            { 
                this.drCheckBoxClassCompressDestinationFileNTFS.Enabled = true;
            }
        }

        private void drButtonClassSaveFilesList_Click(object sender, EventArgs e)
        {
            // Saves the current list view contents through the shared helper, with a dialog title
            // and a description of the list.
            DRStaticMethods.ListViewOperations.SaveListViewContent(this.drListViewExClassFilesListToOperateOn, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving files Operation List", "List with files to operate on");
        }

        /// <summary>
        /// Shows the selected row in the two property grids. Clearing the selection also raises
        /// this event; SelectedItems[0] then throws and the catch block empties both grids. A
        /// missing file makes GetVersionInfo throw, and a registry row's Tag is not a string, so
        /// both of those also clear everything.
        /// </summary>
        private void drListViewExClassFilesListToOperateOn_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string FilePath = this.drListViewExClassFilesListToOperateOn.SelectedItems[0].Tag as string;                
                this.drPropertyGridClassFileInformation.SelectedObject = new FileInfo(FilePath);
                // Both tabs share the list's image list, so a path key shows the selected file's
                // icon.
                this.tabPageFileInformation.ImageKey = FilePath;
                this.tabPageFileVersionInformation.ImageKey = FilePath;
                this.drPropertyGridClassFileVersionInformation.SelectedObject = FileVersionInfo.GetVersionInfo(FilePath);
            }
            catch
            {
                this.tabPageFileInformation.ImageKey = null;
                this.tabPageFileVersionInformation.ImageKey = null;
                this.drPropertyGridClassFileInformation.SelectedObject = null;
                this.drPropertyGridClassFileVersionInformation.SelectedObject = null;
            }
        }

        private void drButtonClassExit_Click(object sender, EventArgs e)
        {
            // Close still passes through DRFileOperationsForm_FormClosing, which blocks it while a
            // run or list edit is in progress.
            this.Close();
        }

        /// <summary>
        /// Recomputes everything that depends on the destination folder. It builds a default
        /// package name when no package location has been set, enables Start only for an existing
        /// directory, re-evaluates NTFS compression, and copies the folder and target path into the
        /// package. Any exception disables Start.
        /// </summary>
        private void drTextBoxClassDestinationFolder_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.drTextBoxClassExePackageLocation.Text))
                {
                    // The name is built from the purpose text and the operating system string,
                    // with forbidden file-system characters replaced by '_'. The closing "]
                    // Backup.exe" is appended after cleaning. For example, "D:\Backup", purpose
                    // "Drivers" and the system string "Microsoft Windows NT 10.0.19045.0" give
                    // "D:\Backup\Drivers [Microsoft Windows NT 10.0.19045.0] Backup.exe".
                    this.sFXPackageLocation = this.drTextBoxClassDestinationFolder.Text + Path.DirectorySeparatorChar + DRStaticMethods.FileSystemOperations.CleanStringFromForbiddenFSCharacters(this.OperationPurposeString + " [" + Environment.OSVersion.ToString(), '_') + "] Backup" + ".exe";
                }

                // Disable the event we do not want to trigger, while we change the text.
                this.drTextBoxClassExePackageLocation.TextChanged -= this.drTextBoxClassDestinationFolder_TextChanged;
                this.drTextBoxClassExePackageLocation.Text = this.sFXPackageLocation;
                this.drTextBoxClassExePackageLocation.TextChanged += this.drTextBoxClassDestinationFolder_TextChanged;
  
                // Start stays disabled until the destination text names an existing directory.
                this.drButtonClassStartCancel.Enabled = Directory.Exists(this.drTextBoxClassDestinationFolder.Text);
                this.SetNTFSCompressionOption();

                // The package is built from the files in the destination folder and written to
                // sFXPackageLocation.
                this.sfxFilePackage.SourcesFilesFolderPath = this.drTextBoxClassDestinationFolder.Text;
                this.sfxFilePackage.PackageTargetExeFilePath = this.sFXPackageLocation;
                this.UpdateSFXPackageInformation();
            }
            catch
            {
                this.drButtonClassStartCancel.Enabled = false;
            }
        }

        /// <summary>
        /// Fills only the package fields that are still null. Values typed in the package property
        /// editor therefore survive, and fields filled once, such as the internal name derived from
        /// the first package path, stay as they are when the path changes later.
        /// </summary>
        private void UpdateSFXPackageInformation()
        {
            // Dialog Event has happened, update the package information 
            if (this.sfxFilePackage.PackageTargetExeFilePath == null)
                this.sfxFilePackage.PackageTargetExeFilePath = this.drTextBoxClassExePackageLocation.Text;

            // The internal name is the file name of the package path, and the original file name
            // below copies it.
            if (this.sfxFilePackage.PackageExeInternalName == null)
                this.sfxFilePackage.PackageExeInternalName = Path.GetFileName(this.sFXPackageLocation);

            if (this.sfxFilePackage.PackageExeOriginalFileName == null)
                this.sfxFilePackage.PackageExeOriginalFileName = this.sfxFilePackage.PackageExeInternalName;

            if (this.sfxFilePackage.PackageExeFileVersion == null)
                this.sfxFilePackage.PackageExeFileVersion = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;

            // The description records when it was first filled and the operating system details of
            // the machine doing the backup.
            if (this.sfxFilePackage.PackageExeFileDescription == null)
                this.sfxFilePackage.PackageExeFileDescription = this.OperationPurposeString + " \"[" + Environment.OSVersion.ToString() + "]\" Backup files Package (Created \"" + DateTime.Now.ToString() + "\" on Windows \"" + Environment.OSVersion.ToString() + " " + DRStaticMethods.WindowsInformation.GetProductAndVersionString() + " " + DRStaticMethods.WindowsInformation.GetPlatformLengthString() + "\").";

            if (this.sfxFilePackage.PackageExeCompanyName == null)
                this.sfxFilePackage.PackageExeCompanyName = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;

            if (this.sfxFilePackage.PackageExeProductName == null)
                this.sfxFilePackage.PackageExeProductName = DRStaticData.DeviceRemoverInformation.AssemblyTitle + " Backup files Package";

            if (this.sfxFilePackage.PackageExeProductVersion == null)
                this.sfxFilePackage.PackageExeProductVersion = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;

            if (this.sfxFilePackage.PackageExeLegalCopyright == null)
                this.sfxFilePackage.PackageExeLegalCopyright = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " " + DRStaticData.DeviceRemoverInformation.AssemblyCopyright;
        }

        /// <summary>
        /// Lets the user choose the destination folder. A folder reported as not writable is
        /// refused with a warning. A folder that exists is written to the text box, whose
        /// TextChanged handler recomputes the package path and the Start state, and is then copied
        /// into DestinationFolderDirectoryPath. Any exception is swallowed and the previous
        /// destination stays in place.
        /// </summary>
        private void drButtonClassSelectFolder_Click(object sender, EventArgs e)
        {
            try
            {
                DRBrowseForFolderClass BrowseForFolder = new DRBrowseForFolderClass();
                BrowseForFolder.DialogCaption = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Select the Destination folder for " + this.OperationPurposeString + ":";
                BrowseForFolder.ShowDialog(this.Handle);

                // Only a definite False stops the selection; True and any other result carry on to
                // the existence check.
                DRDataStructures.TriStateResult IsFolderWritable = DRStaticMethods.FileSystemOperations.IsFolderWritable(BrowseForFolder.SelectedFolderPath);
                switch (IsFolderWritable)
                {
                    case DRDataStructures.TriStateResult.False:
                        DRMessageBoxClass.Show("Please select a differnt Backup location, because this one is write protected!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                }

                if (Directory.Exists(BrowseForFolder.SelectedFolderPath))
                {
                    this.drTextBoxClassDestinationFolder.Text = BrowseForFolder.SelectedFolderPath;
                    // Taken from the text box after the assignment, so the backup loop uses
                    // exactly the path the user sees.
                    this.DestinationFolderDirectoryPath = this.drTextBoxClassDestinationFolder.Text;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Backup, move and copy need a destination, so the folder picker opens at once if the
        /// stored folder does not exist. The click handler ignores its sender and event arguments,
        /// which is why null can be passed.
        /// </summary>
        private void DRFileOperationsForm_Load(object sender, EventArgs e)
        {
            switch (this.FileOperationType)
            {
                case DRWin32API.FileOperationType.FO_BACKUP:
                    if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(this.FilesOperationDestinationFolder))
                        this.drButtonClassSelectFolder_Click(null, null);
                    break;

                case DRWin32API.FileOperationType.FO_MOVE:
                    if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(this.FilesOperationDestinationFolder))
                        this.drButtonClassSelectFolder_Click(null, null);
                    break;

                case DRWin32API.FileOperationType.FO_COPY:
                    if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(this.FilesOperationDestinationFolder))
                        this.drButtonClassSelectFolder_Click(null, null);
                    break;

                case DRWin32API.FileOperationType.FO_DELETE:
                    // File Operation is different and this dialog box should not be used!
                    break;

                case DRWin32API.FileOperationType.FO_RENAME:
                    // File Operation is different and this dialog box should not be used!
                    break;
            }
        }

        private void drButtonClassStartCancel_Click(object sender, EventArgs e)
        {
            // The button Tag doubles as the run state: null means idle, so a click starts a run;
            // BeginFileOperation sets it to true, so a click then means Cancel.
            bool StartButtonPressed = (this.drButtonClassStartCancel.Tag == null);

            if (StartButtonPressed)
            {
                // Nothing to back up; the run is refused.
                if (this.drListViewExClassFilesListToOperateOn.Items.Count == 0)
                {
                    DRMessageBoxClass.Show("There are no files to process in the List. Please close the Dialog and redo a \"" + this.OperationPurposeString + "\" or add files to the List.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The path check applies only when the package option is both checked and enabled.
                if (this.drCheckBoxClassCreateSelfExtractingExePackage.Checked && this.drCheckBoxClassCreateSelfExtractingExePackage.Enabled && string.IsNullOrEmpty(this.drTextBoxClassExePackageLocation.Text))
                {
                    DRMessageBoxClass.Show("You must specify a Self-Extracting Executable file before you can start the Backup or remove the Option from the \"Extra file Options\".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Collects the quoted text of each chosen option, one per line, for the
                // confirmation prompt.
                string ActionsToBeTaken = string.Empty;

                if (this.drRadioButtonClassRenameTheFileObject.Checked)
                    ActionsToBeTaken += "\"" + this.drRadioButtonClassRenameTheFileObject.Text + "\"\r\n";

                if (this.drRadioButtonClassOverwriteTheFileObject.Checked)
                    ActionsToBeTaken += "\"" + this.drRadioButtonClassOverwriteTheFileObject.Text + "\"\r\n";

                if (this.drRadioButtonClassSkipTheFileObject.Checked)
                    ActionsToBeTaken += "\"" + this.drRadioButtonClassSkipTheFileObject.Text + "\"\r\n";

                if (this.drCheckBoxClassCompressDestinationFileNTFS.Checked)
                    ActionsToBeTaken += "\"" + this.drCheckBoxClassCompressDestinationFileNTFS.Text + "\"\r\n";

                if (this.drCheckBoxClassCompressDestinationFileGZIP.Checked)
                    ActionsToBeTaken += "\"" + this.drCheckBoxClassCompressDestinationFileGZIP.Text + "\"\r\n";

                if (this.drCheckBoxClassCreateSelfExtractingExePackage.Checked)
                    ActionsToBeTaken += "\"" + this.drCheckBoxClassCreateSelfExtractingExePackage.Text + "\"\r\n";

                if (this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Checked)
                    ActionsToBeTaken += "\"" + this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Text + "\"\r\n";

                if (this.drCheckBoxClassMakePackageUACAware.Checked)
                    ActionsToBeTaken += "\"" + this.drCheckBoxClassMakePackageUACAware.Text + "\"\r\n";

                // Check for long file name support here
                uint MaxPath = (uint)DRWin32API.FilePathLengths.MAX_PATH;
                // Paths longer than MAX_PATH characters are refused before any file is touched.
                if (this.sFXPackageLocation.Length > MaxPath)
                {
                    DRMessageBoxClass.Show("The given file Name for the Self-Extracting Executable is too long. The maximum Length of the allowed Filename is " + MaxPath.ToString() + " on your System. Please use a shorter one!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Button2 makes No the default, so pressing Enter does not start a run by
                // accident.
                if (DRMessageBoxClass.Show("Do you want to start the Backup Operation with the following Options:\n\n" + ActionsToBeTaken, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                // CommitFileOperations runs on the UI thread. Its Application.DoEvents calls let a
                // second click re-enter this handler, which takes the Cancel branch because Tag is
                // now true.
                this.BeginFileOperation();
                this.CommitFileOperations(null);                
                return;
            }

            // If we get here the User pressed the Cancel Button and wants to abort the operation
            if (DRMessageBoxClass.Show("Do you really want to abort the Device Driver Backup Operation?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // EndFileOperation sets AbortFileOperation, so the backup loop returns at its next
                // entry without building a package or showing the final message.
                this.EndFileOperation();
                DRMessageBoxClass.Show("The Driver Backup Operation has been aborted!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns the form to idle. It sets the abort flag, re-enables the controls disabled by
        /// BeginFileOperation, allows closing, turns the button back into Start with a null Tag,
        /// and restores the context menu.
        /// </summary>
        private void EndFileOperation()
        {
            this.AbortFileOperation = true;

            this.drButtonClassExit.Enabled = true;
            this.drButtonClassSaveFilesList.Enabled = this.drButtonClassExit.Enabled;
            // Each control copies the enabled state of the one before it, so the whole chain
            // follows the single value set on the Exit button.
            this.drButtonClassSelectFolder.Enabled = this.drButtonClassSaveFilesList.Enabled;

            this.drGroupBoxClassOnFileOperationOptions.Enabled = this.drButtonClassSelectFolder.Enabled;
            this.drGroupBoxClassExtraOnFileOptions.Enabled = this.drGroupBoxClassOnFileOperationOptions.Enabled;
            this.drTabControlClassSelectedFileProperties.Enabled = this.drGroupBoxClassExtraOnFileOptions.Enabled;
            this.AllowFormClose = true;

            this.drButtonClassStartCancel.Text = "&Start";
            this.drButtonClassStartCancel.Image = global::DeviceRemover.Properties.Resources.DRStart;
            this.drButtonClassStartCancel.Tag = null;
            this.drListViewExClassFilesListToOperateOn.ContextMenuStrip = this.drContextMenuStripClassFileToOperateOn;
        }

        /// <summary>
        /// Puts the form into the running state, the mirror of EndFileOperation. It clears the
        /// abort flag, disables the option and navigation controls, blocks closing, turns the
        /// button into Cancel, and removes the context menu so the list cannot be edited while the
        /// loop walks it.
        /// </summary>
        private void BeginFileOperation()
        {
            this.AbortFileOperation = false;
            this.drButtonClassStartCancel.Text = "&Cancel";

            this.drButtonClassExit.Enabled = false;
            this.drButtonClassSaveFilesList.Enabled = this.drButtonClassExit.Enabled;
            this.drButtonClassSelectFolder.Enabled = this.drButtonClassSaveFilesList.Enabled;

            this.drGroupBoxClassOnFileOperationOptions.Enabled = this.drButtonClassSelectFolder.Enabled;
            this.drGroupBoxClassExtraOnFileOptions.Enabled = this.drGroupBoxClassOnFileOperationOptions.Enabled;
            this.drTabControlClassSelectedFileProperties.Enabled = this.drGroupBoxClassExtraOnFileOptions.Enabled;
            this.AllowFormClose = false;

            this.drButtonClassStartCancel.Image = global::DeviceRemover.Properties.Resources.DRStop;
            // A non-null Tag marks the run as active for drButtonClassStartCancel_Click.
            this.drButtonClassStartCancel.Tag = true;
            this.drListViewExClassFilesListToOperateOn.ContextMenuStrip = null;
        }

        private void DRFileOperationsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close request, whether from Exit, Escape or the title bar, while a run
            // or a list edit is in progress.
            if(!this.AllowFormClose)
                e.Cancel = true;            
        }

        #region File Operation Functions

        /// <summary>
        /// For FO_BACKUP, the method resets the counters and every row's status, then processes
        /// each checked row in order. The steps are: skip check, ".gz" naming, keeping the old
        /// file, plain copy or GZip write, NTFS compression, MD5 check, and final status. Once
        /// Error is set, the later steps are left out for that row. At the end it either builds the
        /// package from ProcessedFiles or ends the run and offers to open the destination folder.
        /// </summary>
        private void CommitFileOperations(object parameters)
        {
            Exception Error;

            switch (this.FileOperationType)
            {
                case DRWin32API.FileOperationType.FO_BACKUP:
                    {
                        // Counters and labels are reset so that repeated runs in the same dialog
                        // start from zero.
                        this.BytesProcessed = 0L;
                        Error = null;
                        this.TotalFilesProgressed = 0L;
                        this.TotalFilesSizeProgressed = 0.0;
                        this.ProcessedFiles.Clear();
                        this.drToolStripStatusLabelClassTotalFilesProgressedCount.Text = "-";
                        this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.Text = "-";

                        // BeginUpdate and EndUpdate batch the status reset into a single repaint.
                        this.drListViewExClassFilesListToOperateOn.BeginUpdate();
                        foreach (ListViewItem lviFileItem in this.drListViewExClassFilesListToOperateOn.Items)
                        {
                            // Clears the red, green or gray colours left by an earlier run.
                            lviFileItem.ForeColor = SystemColors.WindowText;
                            lviFileItem.SubItems[1].Text = this.OperationPurposeString + " pending ...";
                            Application.DoEvents();
                        }
                        this.drListViewExClassFilesListToOperateOn.EndUpdate();

                        // The folder goes through the helper with the directory separator and then
                        // gets exactly one separator appended, so file names can be joined by
                        // plain concatenation.
                        string NormalDestinationFolder = DRStaticMethods.BinaryDataOperations.RemoveLeadingCharacterFromStringIfExists(this.DestinationFolderDirectoryPath, Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

                        foreach (ListViewItem lviFileItem in this.drListViewExClassFilesListToOperateOn.Items)
                        {
                            // Returning here leaves the form to EndFileOperation, which has
                            // already run inside the Cancel branch.
                            if (this.AbortFileOperation)
                                return;

                            Error = null;
                            this.BytesProcessed = 0L;

                            // Unchecked rows, such as missing files, are not counted, recorded or
                            // shown as processed.
                            if (lviFileItem.Checked)
                            {
                                lviFileItem.EnsureVisible();
                                // The row being processed is shown in yellow; Invalidate and
                                // DoEvents repaint it at once rather than after the loop.
                                lviFileItem.BackColor = Color.Yellow;
                                lviFileItem.ListView.Invalidate(lviFileItem.Bounds);
                                Application.DoEvents();

                                string FilePathFullName = lviFileItem.Tag as string;
                                string FileName = Path.GetFileName(FilePathFullName);
                                string FileNameWithoutExtension = Path.GetFileNameWithoutExtension(FilePathFullName);
                                string FileExtension = Path.GetExtension(FilePathFullName);
                                // Only the file name is kept, so sources in different folders with
                                // the same name map to the same destination path.
                                string DestinationFullFilePath = NormalDestinationFolder + FileName;
                                string BackupCopyFilePath = string.Empty;

                                ListViewItem.ListViewSubItem lvsiFileOperationStatus = lviFileItem.SubItems[1];
                                lvsiFileOperationStatus.Text = "Backing Up the selected file ...";

                                // With Skip selected, an existing destination ends the row at
                                // once. Skipped rows are not counted in TotalFilesProgressed and
                                // are not added to ProcessedFiles.
                                if (this.drRadioButtonClassSkipTheFileObject.Checked)
                                {
                                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(DestinationFullFilePath + (this.drCheckBoxClassCompressDestinationFileGZIP.Checked ? ".gz" : string.Empty)))
                                    {
                                        // The reason text is the system message for error code
                                        // 183.
                                        lvsiFileOperationStatus.Text = "Backing Up the selected file skipped. Reason: " + new Win32Exception(183).Message;
                                        lviFileItem.BackColor = SystemColors.Window;
                                        Application.DoEvents();
                                        continue;
                                    }

                                    // NOTE: Since an existing file was present in the Backup folder, all later actions must be aborted
                                    // to not overwrite existing Backup files and store wrong stuff into the SFX package we are going to create from it
                                }

                                // The ".gz" suffix is appended after the Skip check, which adds it
                                // itself, so Skip, the Rename check and the compressed write all
                                // use the suffixed name. For
                                // example, "D:\Backup\x.sys" becomes "D:\Backup\x.sys.gz".
                                if (this.drCheckBoxClassCompressDestinationFileGZIP.Checked)
                                    DestinationFullFilePath += ".gz"; // The backup file will be compressed with GZIP, append .gz to the file!

                                // Check if the destination file already exist ...
                                if (this.drRadioButtonClassRenameTheFileObject.Checked && DRStaticMethods.FileSystemOperations.FileSystemObjectExists(DestinationFullFilePath))
                                {
                                    // With Rename selected and an existing destination, the old
                                    // file is copied to a name with a time stamp before the new
                                    // backup is written over the original name.
                                    lvsiFileOperationStatus.Text = "Renaming the old file by moving to new Location ...";
                                    // The old file is kept as "<Destination file path>_(Replaced_on_<hh_mm_ss_dd_MM_yy>)".
                                    string newFileOldDestinationFileMoved = DestinationFullFilePath + "_(Replaced_on_" + DateTime.Now.ToString("hh_mm_ss_dd_MM_yy") + ")";

                                    try
                                    {
                                        // File.Copy without an overwrite flag throws if the
                                        // time-stamped name already exists; the catch block then
                                        // marks the row red and keeps the error.
                                        File.Copy(DestinationFullFilePath, newFileOldDestinationFileMoved);
                                        try
                                        {
                                            this.TotalFilesSizeProgressed += new FileInfo(FilePathFullName).Length;
                                        }
                                        catch { }
                                        lvsiFileOperationStatus.Text = "Renaming the old file by moving to new Location ... success.";
                                    }
                                    catch (Exception error)
                                    {
                                        lvsiFileOperationStatus.Text = "Renaming the old file by moving to new Location ... failed. Reason: " + error.Message;
                                        lviFileItem.ForeColor = Color.Red;
                                        // The stored error makes the plain-copy branch, the NTFS
                                        // step and the MD5 step below leave this row alone.
                                        Error = error;
                                    }
                                }

                                // Back up the file with the selected options ...
                                if (this.drCheckBoxClassCompressDestinationFileGZIP.Checked)
                                {
                                    lvsiFileOperationStatus.Text = "Compressing the selected file ...";
                                    // Returns false and fills Error by reference on failure; the
                                    // else branch below relies on Error being set. The
                                    // size-progress label is not updated in this branch.
                                    if (DRCompressionClass.DRFileCompression.CompressFile(FilePathFullName, DestinationFullFilePath, true, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, System.IO.Compression.CompressionMode.Compress, true, ref Error))
                                    {
                                        lvsiFileOperationStatus.Text = "Compressing the selected file ... success.";
                                        // Overwrites the text set just above, so only this final
                                        // text stays visible.
                                        lvsiFileOperationStatus.Text = "Backing Up the selected file ... success.";
                                    }
                                    else
                                    {
                                        lvsiFileOperationStatus.Text = "Compressing the selected file ... failed.";
                                        lvsiFileOperationStatus.Text = "Backing Up the selected file ... failed. Reason: " + Error.Message;
                                        lviFileItem.ForeColor = Color.Red;
                                    }
                                }
                                else
                                {
                                    if (Error == null)
                                    {
                                        // FileMode.Create creates the destination or truncates an
                                        // existing one, so both Overwrite and Rename end with the
                                        // new content under the original name. The bytes copied
                                        // come back through BytesProcessed.
                                        if (DRFileSystemOperationsClass.CopyFile(FilePathFullName, DestinationFullFilePath, FileMode.Create, ref this.BytesProcessed, ref Error))
                                        {
                                            lvsiFileOperationStatus.Text = "Backing Up the selected file ... success.";
                                            this.TotalFilesSizeProgressed += this.BytesProcessed;
                                            this.SetProgressedDataAmountInfo();
                                            // Clears any error so the later steps and the final
                                            // status treat the row as successful.
                                            Error = null;
                                        }
                                        else
                                        {
                                            lvsiFileOperationStatus.Text = "Backing Up the selected file ... failed. Reason: " + Error.Message;
                                            lviFileItem.ForeColor = Color.Red;
                                        }
                                    }
                                }

                                // NTFS compression is applied to the destination only after a
                                // successful write.
                                if (Error == null && this.drCheckBoxClassCompressDestinationFileNTFS.Checked)
                                {
                                    lvsiFileOperationStatus.Text = "Compressing the selected file ...";
                                    if (DRFileSystemOperationsClass.CompressFile(DestinationFullFilePath, ref Error))
                                    {
                                        lvsiFileOperationStatus.Text = "Compressing the selected file ... success.";
                                    }
                                    else
                                    {
                                        lvsiFileOperationStatus.Text = "Compressing the selected file ... failed. Reason: " + Error.Message;
                                        lviFileItem.ForeColor = Color.Red;
                                    }
                                }

                                // The two check box handlers keep MD5 and GZip from being on
                                // together, since a compressed destination never matches the
                                // source.
                                if (Error == null && this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Checked)
                                {
                                    lvsiFileOperationStatus.Text = "Comparing the selected file with Destination file...";

                                    // The two generated hashes are compared as values; any
                                    // difference marks the row red and sets an error, so it never
                                    // gets the green success status.
                                    if (DRStaticMethods.SecurityOperations.GenerateCheckSumHashForFile(FilePathFullName, DRDataStructures.ChecksumKindToGenerate.MD5_CSP) != DRStaticMethods.SecurityOperations.GenerateCheckSumHashForFile(DestinationFullFilePath, DRDataStructures.ChecksumKindToGenerate.MD5_CSP))
                                    {
                                        lvsiFileOperationStatus.Text = "Comparing the selected file with Destination file... failed. Reason: MD5 Checksums did not match.";
                                        lviFileItem.ForeColor = Color.Red;
                                        Error = new Exception("MD5 Checksums did not match.");
                                    }
                                    else
                                    {
                                        lvsiFileOperationStatus.Text = "Comparing the selected file with Destination file... success.";
                                    }
                                }

                                if (Error == null)
                                {
                                    lvsiFileOperationStatus.Text = "The Backup has been made successfully ...";
                                    // Dark green marks rows where every chosen step succeeded;
                                    // failed rows stay red.
                                    lviFileItem.ForeColor = Color.DarkGreen;
                                }

                                lviFileItem.BackColor = SystemColors.Window;
                                // Counts every checked row that was not skipped, failures
                                // included.
                                this.TotalFilesProgressed++;
                                this.drToolStripStatusLabelClassTotalFilesProgressedCount.Text = this.TotalFilesProgressed.ToString();

                                // Add to the already processed file list for later use
                                this.ProcessedFiles.Add(DestinationFullFilePath);
                            }
                            Application.DoEvents();
                        }

                        // A package is built only when at least one row reached the end of the
                        // loop. Otherwise the run ends with a message saying that no package was
                        // created.
                        if (this.drCheckBoxClassCreateSelfExtractingExePackage.Checked)
                        {
                            if (this.ProcessedFiles.Count != 0)
                            {
                                // Files from an earlier run are cleared first, so a repeated run
                                // does not list them twice.
                                this.sfxFilePackage.PackageFiles.Clear();
                                foreach (string ProcessedFile in this.ProcessedFiles)
                                {
                                    this.sfxFilePackage.AddFileToPackage(ProcessedFile);
                                    Application.DoEvents();
                                }

                                // DontLockUserInterface and the Cancel button let the user abort
                                // the build through drdrWorkingForm_CancelButtonPressed.
                                this.drdrWorkingForm = new DRDRWorkingForm(this.drMainForm);
                                this.drdrWorkingForm.DontLockUserInterface = true;
                                this.drdrWorkingForm.ProgressBarMessage = "Creating SFX-Package, please wait ...";
                                this.drdrWorkingForm.ProgressExtraMessage = "Creating SFX-Package, please wait ...";
                                this.drdrWorkingForm.ProgressExtraMessageColor = Color.Green;
                                this.drdrWorkingForm.ProgressExtraMessageFont = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                                this.drdrWorkingForm.ProgressImage = this.drPictureBoxClassOperationPicture.Image;
                                this.drdrWorkingForm.ShowCancelButton = true;
                                this.drdrWorkingForm.CancelButtonPressed += this.drdrWorkingForm_CancelButtonPressed;
                                this.drdrWorkingForm.Show(this);

                                // EndFileOperation is not called here; the form stays in the
                                // running state, with closing blocked, until SEFCreationFinished
                                // calls it.
                                this.sfxPackageCreator.CreateSelfExecutableFilePackage(this.sfxFilePackage);
                            }
                            else
                            {
                                // Without a package the run ends here, before the message is
                                // shown.
                                this.EndFileOperation();
                                if (DRMessageBoxClass.Show("The Backup Operation has been finished but no files have been processed and no SFX-Package has been created for several Reasons. See the file(s) Operation Status Column for more Information. Please check the Backup Status of the selected Files!\n\nWould you like to open the Backup Location?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(this.drTextBoxClassDestinationFolder.Text);
                            }
                        }
                        else
                        {
                            this.EndFileOperation();
                            if (DRMessageBoxClass.Show("The Backup Operation has been finished. Please check the Backup Status of the selected files!\n\nWould you like to open the Backup Location?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(this.drTextBoxClassDestinationFolder.Text);
                        }

                        break;
                    }
                // Move, copy, delete and rename have no work in this method.
                case DRWin32API.FileOperationType.FO_MOVE:
                    break;
                case DRWin32API.FileOperationType.FO_COPY:
                    break;
                case DRWin32API.FileOperationType.FO_DELETE:
                    break;
                case DRWin32API.FileOperationType.FO_RENAME:
                    break;
            }
        }

        /// <summary>
        /// Asks for confirmation before aborting the package build. On Yes it unsubscribes first,
        /// so another press does not ask again, and then asks the package creator to abort.
        /// </summary>
        private void drdrWorkingForm_CancelButtonPressed()
        {
            if (DRMessageBoxClass.Show("Do you really want to abort the SFX Package creation?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.drdrWorkingForm.CancelButtonPressed -= this.drdrWorkingForm_CancelButtonPressed;
                this.sfxPackageCreator.RequestAbort();
            }
        }

        /// <summary>
        /// Formats TotalFilesSizeProgressed with the same ranges as CalculateFileSizeAndCount: up
        /// to 1024 as bytes, below 1048576 as kilobytes, otherwise as megabytes, always with two
        /// decimals. For example, 1536 gives "1.50 Kilo-Bytes" and 5242880 gives "5.00 Mega-Bytes";
        /// group separators follow the current culture.
        /// </summary>
        private void SetProgressedDataAmountInfo()
        {
            if (this.TotalFilesSizeProgressed <= 1024.0)
            {
                this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.Text = this.TotalFilesSizeProgressed.ToString("N2") + " Bytes";
            }
            else
            {
                if (this.TotalFilesSizeProgressed > 1024.0 && this.TotalFilesSizeProgressed < 1048576.0)
                {
                    this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.Text = (this.TotalFilesSizeProgressed / 1024.0).ToString("N2") + " Kilo-Bytes";
                }
                else
                {
                    this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.Text = (this.TotalFilesSizeProgressed / 1048576.0).ToString("N2") + " Mega-Bytes";
                }
            }
        }

        #endregion

        #region File List Manipulation Functions

        /// <summary>
        /// Rebuilds the context menu each time it opens. "Remove all" and "Find" need a non-empty
        /// list. With a selection, the menu Tag stores the selected path, which the Execute, Open
        /// Location, Copy To and Properties handlers read. The Remove item's Tag stores the row
        /// itself, and the search and copy submenus are rebuilt from that row. Without a selection
        /// every item is disabled and the Tags are cleared.
        /// </summary>
        private void drContextMenuStripClassFileToBackup_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            try
            {
                this.drToolStripMenuItemClassRemoveAllFiles.Enabled = (this.drListViewExClassFilesListToOperateOn.Items.Count != 0);
                this.drToolStripMenuItemClassFindFileObject.Enabled = this.drToolStripMenuItemClassRemoveAllFiles.Enabled;

                if (this.drListViewExClassFilesListToOperateOn.SelectedItems.Count > 0)
                {
                    ListViewItem lviItemForActions = this.drListViewExClassFilesListToOperateOn.SelectedItems[0];
                    string FilePath = lviItemForActions.Tag as string;

                    this.drContextMenuStripClassFileToOperateOn.Enabled = true;
                    // The path stays in the Tag until the next opening, so the click handlers act
                    // on the row that was selected when the menu opened.
                    this.drContextMenuStripClassFileToOperateOn.Tag = FilePath;

                    this.drToolStripMenuItemClassExecuteFile.Text = "Execute \"" + lviItemForActions.Text + "\" ...";
                    this.drToolStripMenuItemClassExecuteFile.Enabled = true;

                    this.drToolStripMenuItemClassOpenFileLocation.Text = "Open file Location for \"" + lviItemForActions.Text + "\" ...";
                    this.drToolStripMenuItemClassOpenFileLocation.Enabled = true;

                    this.drToolStripMenuItemClassCopyFileTo.Text = "Copy file \"" + lviItemForActions.Text + "\" to ...";
                    this.drToolStripMenuItemClassCopyFileTo.Enabled = true;

                    this.drToolStripMenuItemClassShowFilePropertyDialog.Text = "Show Property Dialog for \"" + lviItemForActions.Text + "\" ...";
                    // The icon is fetched by the full path, the same key used when the row was
                    // added.
                    this.drToolStripMenuItemClassShowFilePropertyDialog.Image = this.drListViewExClassFilesListToOperateOn.SmallImageList.Images[FilePath];
                    this.drToolStripMenuItemClassShowFilePropertyDialog.Enabled = true;

                    this.drToolStripMenuItemClassObjectDetails.Text = "Show Object Details for \"" + lviItemForActions.Text + "\" ...";
                    this.drToolStripMenuItemClassObjectDetails.Enabled = true;

                    this.drToolStripMenuItemClassRemoveFromList.Text = "Remove \"" + lviItemForActions.Text + "\" from List";
                    this.drToolStripMenuItemClassRemoveFromList.Tag = lviItemForActions;
                    this.drToolStripMenuItemClassRemoveFromList.Enabled = true;

                    // Submenus are cleared before they are rebuilt, so entries from the previous
                    // row do not pile up.
                    this.drToolStripMenuItemClassOpenOnlineSearchFile.DropDownItems.Clear();
                    this.drToolStripMenuItemClassOpenOnlineSearchFile.Enabled = true;

                    this.drToolStripMenuItemClassCopyFileProperty.DropDownItems.Clear();
                    this.drToolStripMenuItemClassCopyFileProperty.Enabled = true;

                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.drToolStripMenuItemClassOpenOnlineSearchFile, lviItemForActions, DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);                    
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.drToolStripMenuItemClassCopyFileProperty, lviItemForActions, DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard, null);
                }
                else
                {
                    this.drToolStripMenuItemClassOpenOnlineSearchFile.DropDownItems.Clear();
                    this.drToolStripMenuItemClassCopyFileProperty.DropDownItems.Clear();
                    this.drToolStripMenuItemClassOpenOnlineSearchFile.Enabled = false;
                    this.drToolStripMenuItemClassCopyFileProperty.Enabled = false;

                    this.drContextMenuStripClassFileToOperateOn.Tag = null;
                    this.drToolStripMenuItemClassExecuteFile.Text = "Execute \"N/A\" ...";
                    this.drToolStripMenuItemClassExecuteFile.Enabled = false;

                    this.drToolStripMenuItemClassOpenFileLocation.Text = "Open file Location for: Nothing Selected";
                    this.drToolStripMenuItemClassOpenFileLocation.Enabled = false;

                    this.drToolStripMenuItemClassCopyFileTo.Text = "Copy file: Nothing Selected";
                    this.drToolStripMenuItemClassCopyFileTo.Enabled = false;

                    this.drToolStripMenuItemClassShowFilePropertyDialog.Text = "Show Property Dialog for: Nothing Selected";
                    this.drToolStripMenuItemClassShowFilePropertyDialog.Image = null;
                    this.drToolStripMenuItemClassShowFilePropertyDialog.Enabled = false;

                    this.drToolStripMenuItemClassObjectDetails.Text = "Show Object Details for: Nothing Selected";
                    this.drToolStripMenuItemClassObjectDetails.Enabled = false;

                    this.drToolStripMenuItemClassRemoveFromList.Text = "Remove \"N/A\" from List";
                    this.drToolStripMenuItemClassRemoveFromList.Tag = null;
                    this.drToolStripMenuItemClassRemoveFromList.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void drToolStripMenuItemClassCopyFileTo_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the file stored in the menu Tag to a folder the helper asks for, using
                // "copied" as the verb in its text.
                DRStaticMethods.FileSystemOperations.BackupFileToFolder(this,this.drContextMenuStripClassFileToOperateOn.Tag as string, "copied");
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void drToolStripMenuItemClassShowFilePropertyDialog_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this , this.drContextMenuStripClassFileToOperateOn.Tag as string);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void DRFileOperationsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form, still subject to the AllowFormClose check in FormClosing.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Scans the rows in order and returns the first whose "FileFullPath" subitem equals the
        /// given text exactly. Registry rows hold N/A there and never match a real path. It returns
        /// null when nothing matches or the scan throws.
        /// </summary>
        private ListViewItem FindListViewFileItem(string fileName)
        {
            try
            {
                foreach (ListViewItem lviFileItem in this.drListViewExClassFilesListToOperateOn.Items)
                {
                    if (lviFileItem.SubItems["FileFullPath"].Text == fileName)
                        return lviFileItem;

                    Application.DoEvents();
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Removes each path's row and icon, subtracts the file's current size from the total if
        /// the file still exists, and refreshes the status strip after each path. The form is
        /// disabled and closing is blocked meanwhile, and both are restored in finally even after
        /// an error.
        /// </summary>
        private void RemoveFilesFromList(string[] filesToRemove)
        {
            try
            {
                this.AllowFormClose = false;
                this.Enabled = false;

                foreach (string FileToRemove in filesToRemove)
                {
                    this.drListViewExClassFilesListToOperateOn.Items.Remove(this.FindListViewFileItem(FileToRemove));
                    // The icon key is the full path, the same key the add methods use for
                    // duplicate detection, so a removed path can be added again.
                    this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.RemoveByKey(FileToRemove);

                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(FileToRemove))
                    {
                        FileInfo fiFile = new FileInfo(FileToRemove);
                        this.TotalFilesSize -= fiFile.Length;
                    }

                    this.CalculateFileSizeAndCount();
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
            finally
            {
                this.AllowFormClose = true;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Removes the row stored in the Remove item's Tag by the menu's Opening handler. It asks
        /// for confirmation, looks the row up by its "FileFullPath" text, and afterwards selects
        /// the first remaining row so that the property grids show something.
        /// </summary>
        private void drToolStripMenuItemClassRemoveFromList_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.drToolStripMenuItemClassRemoveFromList.Tag != null)
                {
                    ListViewItem lviFileItemToRemove = this.drToolStripMenuItemClassRemoveFromList.Tag as ListViewItem;

                    if (DRMessageBoxClass.Show("Do you really want to remove the selected file named \"" + lviFileItemToRemove.Text + "\" from the List?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        string TheFileToRemove = lviFileItemToRemove.SubItems["FileFullPath"].Text;
                        this.RemoveFilesFromList(new string[] {TheFileToRemove});

                        if (this.drListViewExClassFilesListToOperateOn.Items.Count != 0)
                        {
                            this.drListViewExClassFilesListToOperateOn.Items[0].Selected = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void drToolStripMenuItemClassAddFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog allows several files to be chosen, and all chosen paths are passed on
                // in one call.
                if (this.openFileDialogAddFileToList.ShowDialog() != DialogResult.Cancel)
                {
                    this.AddFilesToList(this.openFileDialogAddFileToList.FileNames);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Adds files like AddFilesToList, but without a progress window. A missing file is grayed
        /// only when grayedOnMiss is set. With the RegistryFileType flag, a missing file becomes an
        /// unchecked "Registry Key file Creation" row instead of an error row. Duplicates are found
        /// by the image list key, which is the full path. Flags and form state are reset in
        /// finally.
        /// </summary>
        private void AddFilesToListSilent(string[] SelectedFiles, bool itemChecked, bool grayedOnMiss, SpecialFileTypes specialFileTypes)
        {
            try
            {
                this.AllowFormClose = false;
                this.Enabled = false;              

                foreach (string SelectedFile in SelectedFiles)
                {
                    if (this.AbortFileLoading)
                        return;
                    
                    // A path whose icon key already exists counts as listed and is not added
                    // again.
                    if (this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.ContainsKey(SelectedFile))
                    {
                        // Entry exists already, display a messagebox and disregard this entry!
                        if (!this.IgnoreDuplicateFilesMessage && DRMessageBoxClass.Show("The selected File:\n\n\"" + SelectedFile + "\"\n\nis already contained in the List and will not be added! Would you like to ignore future duplicate file Messages? If you press \"Yes\" the duplicate files will be skipped silently.", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // A Yes answer silences further duplicate warnings until this call
                            // ends.
                            this.IgnoreDuplicateFilesMessage = true;
                        }
                    }
                    else
                    {
                        try
                        {
                            // Already excluded by the outer test, so the icon is always fetched
                            // for a new path.
                            if (!this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.ContainsKey(SelectedFile))
                            {
                                Icon RelativeIcon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(SelectedFile, SystemIcons.Application);
                                Bitmap IconImage = RelativeIcon.ToBitmap();
                                RelativeIcon.Dispose();
                                this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.Add(SelectedFile, IconImage);
                            }
                        }
                        catch
                        {
                            this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.Add(SelectedFile, SystemIcons.Application);
                        }

                        ListViewItem AddedLVItem = this.drListViewExClassFilesListToOperateOn.Items.Add(Path.GetFileName(SelectedFile), SelectedFile);

                        // Do not localize the Names of the LVSubitems
                        AddedLVItem.Name = "FileName";
                        AddedLVItem.Tag = SelectedFile;

                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(SelectedFile))
                        {
                            AddedLVItem.SubItems.Add(this.OperationPurposeString + " pending ...").Name = "PendingOperation";
                            AddedLVItem.SubItems.Add(SelectedFile).Name = "FileFullPath";
                            AddedLVItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(SelectedFile).ToString()).Name = "FileProtectionStatus";
                            AddedLVItem.Checked = true;
                        }
                        else
                        {
                            if (grayedOnMiss)
                                AddedLVItem.ForeColor = Color.Gray;

                            // Registry rows get a registry icon, N/A in the path and protection
                            // columns, and stay unchecked, so the backup loop leaves them alone.
                            // Any failure to store the registry icon is ignored.
                            if (DRStaticMethods.BinaryDataOperations.IsFlagSet(specialFileTypes, SpecialFileTypes.RegistryFileType))
                            {
                                // Special Registry File
                                try
                                {
                                    // Add a registry Icon for the file
                                    this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.Add(SelectedFile, DRStaticData.GraphicsObjects.RegistryObjectIcon.ToBitmap());
                                }
                                catch { }

                                AddedLVItem.SubItems.Add("Registry Key file Creation").Name = "PendingOperation";
                                AddedLVItem.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING).Name = "FileFullPath";
                                AddedLVItem.SubItems.Add(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING).Name = "FileProtectionStatus";
                                AddedLVItem.Checked = false;
                                // The Tag becomes the flag value rather than a path, so handlers
                                // reading "Tag as string" get null for these rows.
                                AddedLVItem.Tag = specialFileTypes;
                            }
                            else
                            {
                                AddedLVItem.SubItems.Add("Error: " + this.OperationPurposeString + " impossible. Reason: " + new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message).Name = "PendingOperation";
                                AddedLVItem.SubItems.Add(SelectedFile).Name = "FileFullPath";
                                AddedLVItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(SelectedFile).ToString()).Name = "FileProtectionStatus";
                                AddedLVItem.Checked = false;
                            }
                        }

                        try
                        {
                            FileInfo fiFile = new FileInfo(SelectedFile);
                            this.TotalFilesSize += fiFile.Length;
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fiFile, fiFile.GetType().GetProperties(), AddedLVItem, false, string.Empty);
                        }
                        catch
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), AddedLVItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        }
	                    // Add FileVersion
	                    try
	                    {
		                    FileVersionInfo fviFileVersion = FileVersionInfo.GetVersionInfo(SelectedFile);
		                    DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fviFileVersion, fviFileVersion.GetType().GetProperties(), AddedLVItem, false, string.Empty);
	                    }
	                    catch
	                    {
		                    DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), AddedLVItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
	                    }	                    

                        // Scrolls the newly added row into view.
                        AddedLVItem.EnsureVisible();
                    }
                    Application.DoEvents();
                    // Runs after each file, so the count and size in the status strip grow as
                    // files are added.
                    this.CalculateFileSizeAndCount();                
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
            finally
            {
                this.AllowFormClose = true;
                // Abort and duplicate flags last for one call only, so the next add starts fresh.
                this.AbortFileLoading = false;
                this.IgnoreDuplicateFilesMessage = false;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Adds user-chosen files behind a progress window whose Cancel button sets
        /// AbortFileLoading. Each path goes through the same steps as in InitializeStartupData:
        /// duplicate test by icon key, icon, row with status, path and protection state, and
        /// reflected properties. A return from inside the loop still runs finally, which resets the
        /// flags, re-enables the form and closes the window.
        /// </summary>
        private void AddFilesToList(string[]SelectedFiles)
        {                
            DRDRWorkingForm drdrwfBackup = null;
            try
            {
                this.AllowFormClose = false;
                this.Enabled = false;

                drdrwfBackup = new DRDRWorkingForm(this);
                drdrwfBackup.ProgressBarMessage = "Adding Files, please wait ...";                
                drdrwfBackup.ShowCancelButton = true;
                drdrwfBackup.DontLockUserInterface = true;
                // The anonymous handler only raises the flag; the loop notices it before the next
                // file.
                drdrwfBackup.CancelButtonPressed += new DRDRWorkingForm.CancelPressed(delegate() { this.AbortFileLoading = true; });
                drdrwfBackup.Show(this);

                foreach (string SelectedFile in SelectedFiles)
                {
                    if (this.AbortFileLoading)
                        return;

                    if (this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.ContainsKey(SelectedFile))
                    {                        
                        // Entry exists already, display a messagebox and disregard this entry!
                        if (!this.IgnoreDuplicateFilesMessage && DRMessageBoxClass.Show("The selected File:\n\n\"" + SelectedFile + "\"\n\nis already contained in the List and will not be added! Would you like to ignore future duplicate file Messages? If you press \"Yes\" the duplicate files will be skipped silently.", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            this.IgnoreDuplicateFilesMessage = true;
                        }
                    }
                    else
                    {
                        try
                        {
                            if (!this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.ContainsKey(SelectedFile))
                            {
                                Icon RelativeIcon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(SelectedFile, SystemIcons.Application);
                                Bitmap IconImage = RelativeIcon.ToBitmap();
                                RelativeIcon.Dispose();
                                this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.Add(SelectedFile, IconImage);
                            }
                        }
                        catch (Exception)
                        {
                            this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.Add(SelectedFile, SystemIcons.Application);
                        }

                        ListViewItem AddedLVItem = this.drListViewExClassFilesListToOperateOn.Items.Add(Path.GetFileName(SelectedFile), SelectedFile);

                        // Do not localize the names of the LVSubitems
                        AddedLVItem.Name = "FileName";
                        AddedLVItem.Tag = SelectedFile;

                        // The window shows the file currently being added in both its message and
                        // its extra message.
                        drdrwfBackup.ProgressBarMessage = "Adding File: " + Path.GetFileName(SelectedFile);
                        drdrwfBackup.ProgressExtraMessage = drdrwfBackup.ProgressBarMessage;

                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(SelectedFile))
                        {
                            AddedLVItem.SubItems.Add(this.OperationPurposeString + " pending ...").Name = "PendingOperation";
                            AddedLVItem.SubItems.Add(SelectedFile).Name = "FileFullPath";
                            AddedLVItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(SelectedFile).ToString()).Name = "FileProtectionStatus";
                            AddedLVItem.Checked = true;
                        }
                        else
                        {
                            AddedLVItem.ForeColor = Color.Gray;
                            AddedLVItem.SubItems.Add("Error: " + this.OperationPurposeString + " impossible. Reason: " + new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message).Name = "PendingOperation";
                            AddedLVItem.SubItems.Add(SelectedFile).Name = "FileFullPath";
                            AddedLVItem.SubItems.Add(DRStaticMethods.SecurityOperations.IsFileProtectedByWindows(SelectedFile).ToString()).Name = "FileProtectionStatus";
                            AddedLVItem.Checked = false;
                        }
                        // Add FileInfo
                        try
                        {
                            FileInfo fiFile = new FileInfo(SelectedFile);
                            this.TotalFilesSize += fiFile.Length;
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fiFile, fiFile.GetType().GetProperties(), AddedLVItem, false, string.Empty);
                        }
                        catch
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileInfo).GetProperties(), AddedLVItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        }
                        // Add FileVersion
                        try
                        {
                            FileVersionInfo fviFileVersion = FileVersionInfo.GetVersionInfo(SelectedFile);
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(fviFileVersion, fviFileVersion.GetType().GetProperties(), AddedLVItem, false, string.Empty);
                        }
                        catch
                        {
                            DRStaticMethods.ListViewOperations.AddObjectPropertiesToLVSubItems(null, typeof(FileVersionInfo).GetProperties(), AddedLVItem, true, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        }	                    

                        AddedLVItem.EnsureVisible();
                    }
                    Application.DoEvents();
                    this.CalculateFileSizeAndCount();                    
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
            finally
            {
                this.AllowFormClose = true;
                this.AbortFileLoading = false;
                this.IgnoreDuplicateFilesMessage = false;
                this.Enabled = true;

                if (drdrwfBackup != null)
                    drdrwfBackup.Close(true);
            }            
        }

        /// <summary>
        /// Shows the row count and formats TotalFilesSize: up to 1024 as bytes, below 1048576 as
        /// kilobytes, otherwise as megabytes, with two decimals. For example, 2048 gives "2.00
        /// Kilo-Bytes".
        /// </summary>
        private void CalculateFileSizeAndCount()
        {
            this.drToolStripStatusLabelClassTotalFilesInfo.Text = this.drListViewExClassFilesListToOperateOn.Items.Count.ToString();

            if (this.TotalFilesSize <= 1024.0)
            {
                this.drToolStripStatusLabelTotalFilesSizeInfo.Text = this.TotalFilesSize.ToString("N2") + " Bytes";
            }
            else
            {
                if (this.TotalFilesSize > 1024.0 && this.TotalFilesSize < 1048576.0)
                {
                    this.drToolStripStatusLabelTotalFilesSizeInfo.Text = (this.TotalFilesSize / 1024.0).ToString("N2") + " Kilo-Bytes";
                }
                else
                {
                    this.drToolStripStatusLabelTotalFilesSizeInfo.Text = (this.TotalFilesSize / 1048576.0).ToString("N2") + " Mega-Bytes";
                }
            }
        }

        private void drToolStripMenuItemClassExecuteFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the file stored in the menu Tag through the elevated helper, with no
                // arguments; failures go to the standard error dialog.
                DRStaticMethods.ProcessOperations.ExecuteFileWithPrivDlgCheck_Elevated_ThrowsException(this.drContextMenuStripClassFileToOperateOn.Tag as string, string.Empty);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Turning on GZip turns MD5 off. That change fires the MD5 handler, which sees GZip
        /// checked and shows its warning, so the user is told why MD5 was cleared.
        /// </summary>
        private void drCheckBoxClassCompressDestinationFileGZIP_CheckedChanged(object sender, EventArgs e)
        {
            if (this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Checked && this.drCheckBoxClassCompressDestinationFileGZIP.Checked)
                this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Checked = false;
        }

        /// <summary>
        /// While GZip is checked, any change to the MD5 box forces it back off and shows the
        /// warning. The handler is unhooked around its own assignment so the change does not call
        /// it again.
        /// </summary>
        private void drCheckBoxClassCheckFileOperationWithMD5Checksum_CheckedChanged(object sender, EventArgs e)
        {
            if (this.drCheckBoxClassCompressDestinationFileGZIP.Checked)
            {
                this.drCheckBoxClassCheckFileOperationWithMD5Checksum.CheckedChanged -= this.drCheckBoxClassCheckFileOperationWithMD5Checksum_CheckedChanged;
                this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Checked = false;
                this.drCheckBoxClassCheckFileOperationWithMD5Checksum.CheckedChanged += this.drCheckBoxClassCheckFileOperationWithMD5Checksum_CheckedChanged;

                DRMessageBoxClass.Show("You can not use the MD5 destination file checksum comparation when the destination file should be GZip compressed, since the source and destination file will always differ in their size and content data. The MD5 checksum generation will be skipped.\n\nYou can use the \"Device Remover File Packer\" to uncompress the compressed files and then compare the uncompressed file against the original via MD5 checksum comparation. The \"Device Remover File Packer\" can be found on the main window menu bar under \"Tools\"->\"Application\"->\"Device Remover File Packer\". Use its decompression feature and then its MD5 or SHA1 checksum generation on the original and uncompressed file to compare them and ensure their integrity.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);                    
            }
        }
        #endregion

        #region Self-Extracting Executable File Package Functions

        private void drCheckBoxClassCreateSelfExtractingExePackage_CheckedChanged(object sender, EventArgs e)
        {
            // The package options group and the driver installer box are enabled only while the
            // package option is checked.
            this.drGroupBoxClassSFXOptions.Enabled = this.drCheckBoxClassCreateSelfExtractingExePackage.Checked;
            this.drCheckBoxClassCreateDriverInstallerPackage.Enabled = this.drGroupBoxClassSFXOptions.Enabled;            
        }

        private void drButtonClassSetPackageLocation_Click(object sender, EventArgs e)
        {
            // Opens the save dialog at the current package location, so the user can edit the
            // existing name.
            if (this.drTextBoxClassExePackageLocation.Text != null)
                this.saveFileDialogSFXPackage.FileName = this.drTextBoxClassExePackageLocation.Text;

            if (this.saveFileDialogSFXPackage.ShowDialog(this) != DialogResult.Cancel)
            {
                // Setting the text raises drTextBoxClassExePackageLocation_TextChanged, which
                // stores the path and updates the package information.
                this.drTextBoxClassExePackageLocation.Text = this.saveFileDialogSFXPackage.FileName;
            }
        }        

        private void drTextBoxClassExePackageLocation_TextChanged(object sender, EventArgs e)
        {
            // Any change of the location text becomes the new package path before the empty
            // package fields are filled.
            this.sFXPackageLocation = this.drTextBoxClassExePackageLocation.Text;
            this.UpdateSFXPackageInformation();
        }

        private void drButtonClassPackageDetails_Click(object sender, EventArgs e)
        {
            // The editor works directly on sfxFilePackage, so changes take effect without copying.
            DRObjectPropertyEditorForm oeSFXPackageEditor = new DRObjectPropertyEditorForm(this, "SFX Package Details", "Self-Extracting Executable file Details. You can change the Information to fit your needs.", global::DeviceRemover.Properties.Resources.DRArchive);
            oeSFXPackageEditor.StartPosition = FormStartPosition.CenterParent;
            oeSFXPackageEditor.SelectedObject = this.sfxFilePackage;
            oeSFXPackageEditor.ShowPropertyDialogModal(this);
            // The editor can change the UAC flag, so the check box is brought in line afterwards;
            // its handler writes the same value back.
            this.drCheckBoxClassMakePackageUACAware.Checked = this.sfxFilePackage.MakePackageUACAware;
        }
        #endregion

        /// <summary>
        /// After confirmation, empties the list: it unchecks the driver installer box first,
        /// disposes and clears the icons, clears the rows and resets the total size. Status strip
        /// and repainting are restored in finally.
        /// </summary>
        private void drToolStripMenuItemClassRemoveAllFiles_Click(object sender, EventArgs e)
        {
            if (DRMessageBoxClass.Show("Do you really want to remove all files from the List?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                try
                {
                    this.AllowFormClose = false;
                    this.Enabled = false;

                    this.drListViewExClassFilesListToOperateOn.BeginUpdate();

                    // Unchecking fires that box's handler, which clears the autorun option and
                    // removes the driver installer row.
                    this.drCheckBoxClassCreateDriverInstallerPackage.Checked = false;

                    // The bitmaps are disposed before the list is cleared. The property tabs share
                    // this image list, so their icons go too.
                    DRStaticMethods.GraphicsOperations.DisposeImageListImages(this.drListViewExClassFilesListToOperateOn.SmallImageList);
                    this.drListViewExClassFilesListToOperateOn.SmallImageList.Images.Clear();

                    this.drListViewExClassFilesListToOperateOn.Items.Clear();
                    this.TotalFilesSize = 0.0;
                }
                finally
                {
                    this.AllowFormClose = true;
                    this.Enabled = true;                    
                    this.CalculateFileSizeAndCount();
                    this.drListViewExClassFilesListToOperateOn.EndUpdate();
                }
            }
        }

        private void drListViewExClassFilesListToOperateOn_DoubleClick(object sender, EventArgs e)
        {
            // A double-click does the same as the "Object Details" menu item.
            this.drToolStripMenuItemClassObjectDetails.PerformClick();
        }

        private void drToolStripMenuItemClassObjectDetails_Click(object sender, EventArgs e)
        {
            // Shows the details of the double-clicked or selected row in the list's message box.
            DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(this.drListViewExClassFilesListToOperateOn, this);
        }

        private void drToolStripMenuItemClassOpenFileLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens Explorer with the file from the menu Tag selected.
                DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(this.drContextMenuStripClassFileToOperateOn.Tag as string);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void drCheckBoxClassMakePackageUACAware_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the package's UAC flag equal to the check box.
            this.sfxFilePackage.MakePackageUACAware = this.drCheckBoxClassMakePackageUACAware.Checked;
        }

        private void drRadioButtonClassRenameTheFileObject_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the package creation mode to Rename, the same choice as the backup loop's
            // existing-file option.
            this.sfxFilePackage.PackageCreationMode = DRDataStructures.FileCreationMode.Rename;
        }

        private void drRadioButtonClassOverwriteTheFileObject_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the package creation mode to Overwrite.
            this.sfxFilePackage.PackageCreationMode = DRDataStructures.FileCreationMode.Overwrite;            
        }

        private void drRadioButtonClassSkipTheFileObject_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the package creation mode to Skip.
            this.sfxFilePackage.PackageCreationMode = DRDataStructures.FileCreationMode.Skip;
        }

        /// <summary>
        /// Checking adds the driver installer tool to the list as a normal entry, grayed if it is
        /// missing. Unchecking first clears the autorun box, whose handler removes the run command,
        /// and then removes the tool's row.
        /// </summary>
        private void drCheckBoxClassCreateDriverInstallerPackage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.drCheckBoxClassCreateDriverInstallerPackage.Checked)
                {
                    this.AddFilesToListSilent(new string[] { this.DPInstFile }, true, true, SpecialFileTypes.NoSpecialFile);
                }
                else
                {
                    this.drCheckBoxClassMakeAutorunDPInstPackage.Checked = false;
                    this.RemoveFilesFromList(new string[] { this.DPInstFile });
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Turning autorun on also turns on the driver installer box, which adds the tool to the
        /// list. The run command is the tool's file name plus the trimmed command line: " /q "
        /// gives "dpinst.exe /q", and an empty command line gives "dpinst.exe" with a trailing
        /// space. Turning it off clears the command. The command line controls are enabled only
        /// while autorun is on.
        /// </summary>
        private void drCheckBoxClassMakeAutorunDPInstPackage_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.drCheckBoxClassCreateDriverInstallerPackage.Checked && this.drCheckBoxClassMakeAutorunDPInstPackage.Checked)
            {
                this.drCheckBoxClassCreateDriverInstallerPackage.Checked = true;
            }

            if (this.drCheckBoxClassMakeAutorunDPInstPackage.Checked)
            {
                this.sfxFilePackage.ExecutableNameToRunAfterPKGUnpacking = Path.GetFileName(this.DPInstFile) + " " + this.drTextBoxClassDriverPackageInstallerCommandLine.Text.Trim();
            }
            else
            {
                this.sfxFilePackage.ExecutableNameToRunAfterPKGUnpacking = null;
            }

            this.drLabelClassDriverPackageInstallerCommandLine.Enabled = this.drCheckBoxClassMakeAutorunDPInstPackage.Checked;
            this.drTextBoxClassDriverPackageInstallerCommandLine.Enabled = this.drLabelClassDriverPackageInstallerCommandLine.Enabled;
            this.drButtonClassGetDPInstHelp.Enabled = this.drTextBoxClassDriverPackageInstallerCommandLine.Enabled;
        }

        private void drTextBoxClassDriverPackageInstallerCommandLine_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.DPInstFile))
            {
                // Rebuilds the run command from the tool name and the trimmed text on every edit,
                // in the same format as the autorun handler.
                this.sfxFilePackage.ExecutableNameToRunAfterPKGUnpacking = Path.GetFileName(this.DPInstFile) + " " + this.drTextBoxClassDriverPackageInstallerCommandLine.Text.Trim();
            }
        }

        private void drButtonClassGetDPInstHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the tool with "/help" through the elevated helper. When the application has
                // a console window, that console is restored and the user is told to look there
                // for the help output.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(Path.GetFileName(this.DPInstFile), this.DPInstFile, "/help", null);
                if (DRStaticData.DeviceRemoverProcess.ApplicationHasConsoleWindow)
                {
                    IntPtr ConsoleWindowHandle = DRWin32API.Kernel32API.GetConsoleWindow();
                    DRWin32API.User32API.ShowWindowAsync(ConsoleWindowHandle, DRWin32API.ShowWindowConstants.Restore);
                    DRMessageBoxClass.Show("Please check the Device Remover Application Debugging Console for the DPinst help.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void drToolStripMenuItemClassFindFileObject_Click(object sender, EventArgs e)
        {
            // Opens the generic search over the file list, labelled "Mixed File Objects".
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(this.drListViewExClassFilesListToOperateOn, this, "Mixed File Objects");
        }        
        #endregion
    }
}
