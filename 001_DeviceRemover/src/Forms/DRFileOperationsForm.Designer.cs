namespace DeviceRemover.Forms
{
    partial class DRFileOperationsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRFileOperationsForm));
            this.drButtonClassExit = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassStartCancel = new DeviceRemover.Classes.DRButtonClass();
            this.drToolStripStatusLabelClassTotalFilesInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelTotalFilesSize = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelTotalFilesSizeInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassTotalFilesProgressed = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassTotalFilesProgressedCount = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassTotalFilesSizeProgressed = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drGroupBoxClassFileOperationsToPerform = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drTabControlClassFileOperationFiles = new DeviceRemover.Classes.DRTabControlClass();
            this.tabPageFileOperationFiles = new DeviceRemover.Classes.DRTabPageClass();
            this.drSplitContainerClassSelectedFileProperties = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drListViewExClassFilesListToOperateOn = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileOperationStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileFullPath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileProtectionStatus = new System.Windows.Forms.ColumnHeader();
            this.drContextMenuStripClassFileToOperateOn = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.drToolStripMenuItemClassAddFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass4 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassRemoveFromList = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassRemoveAllFiles = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassOpenOnlineSearchFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassCopyFileProperty = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassFindFileObject = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassCopyFileTo = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassExecuteFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass5 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassOpenFileLocation = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassObjectDetails = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassShowFilePropertyDialog = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drTabControlClassSelectedFileProperties = new DeviceRemover.Classes.DRTabControlClass();
            this.tabPageFileVersionInformation = new DeviceRemover.Classes.DRTabPageClass();
            this.drPropertyGridClassFileVersionInformation = new DeviceRemover.Classes.DRPropertyGridClass();
            this.tabPageFileInformation = new DeviceRemover.Classes.DRTabPageClass();
            this.drPropertyGridClassFileInformation = new DeviceRemover.Classes.DRPropertyGridClass();
            this.imageListFileOperationTabImages = new System.Windows.Forms.ImageList(this.components);
            this.drGroupBoxClassExtraOnFileOptions = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drCheckBoxClassCreateDriverInstallerPackage = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drGroupBoxClassSFXOptions = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drButtonClassGetDPInstHelp = new DeviceRemover.Classes.DRButtonClass();
            this.drTextBoxClassDriverPackageInstallerCommandLine = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassDriverPackageInstallerCommandLine = new DeviceRemover.Classes.DRLabelClass();
            this.drCheckBoxClassMakeAutorunDPInstPackage = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drCheckBoxClassMakePackageUACAware = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drButtonClassPackageDetails = new DeviceRemover.Classes.DRButtonClass();
            this.drLabelClassPackageDetails = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassExePackageLocation = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassSetPackageLocation = new DeviceRemover.Classes.DRButtonClass();
            this.drLabelClassExePackageLocation = new DeviceRemover.Classes.DRLabelClass();
            this.drCheckBoxClassCreateSelfExtractingExePackage = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drCheckBoxClassCompressDestinationFileGZIP = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drCheckBoxClassCompressDestinationFileNTFS = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drButtonClassSaveFilesList = new DeviceRemover.Classes.DRButtonClass();
            this.drLabelClassDestinationFolder = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassDestinationFolder = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassSelectFolder = new DeviceRemover.Classes.DRButtonClass();
            this.drPictureBoxClassOperationPicture = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drLabelClassOperationTypeMessge = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassOperationExtraMessage = new DeviceRemover.Classes.DRLabelClass();
            this.drGroupBoxClassOnFileOperationOptions = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRadioButtonClassSkipTheFileObject = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drRadioButtonClassRenameTheFileObject = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drRadioButtonClassOverwriteTheFileObject = new DeviceRemover.Classes.DRRadioButtonClass();
            this.openFileDialogAddFileToList = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogSFXPackage = new System.Windows.Forms.SaveFileDialog();
            this.drStatusStripClassFileOperations = new DeviceRemover.Classes.DRStatusStripClass();
            this.drToolStripStatusLabelClassTotalFiles = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabel1 = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drGroupBoxClassFileOperationsToPerform.SuspendLayout();
            this.drTabControlClassFileOperationFiles.SuspendLayout();
            this.tabPageFileOperationFiles.SuspendLayout();
            this.drSplitContainerClassSelectedFileProperties.Panel1.SuspendLayout();
            this.drSplitContainerClassSelectedFileProperties.Panel2.SuspendLayout();
            this.drSplitContainerClassSelectedFileProperties.SuspendLayout();
            this.drContextMenuStripClassFileToOperateOn.SuspendLayout();
            this.drTabControlClassSelectedFileProperties.SuspendLayout();
            this.tabPageFileVersionInformation.SuspendLayout();
            this.tabPageFileInformation.SuspendLayout();
            this.drGroupBoxClassExtraOnFileOptions.SuspendLayout();
            this.drGroupBoxClassSFXOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassOperationPicture)).BeginInit();
            this.drGroupBoxClassOnFileOperationOptions.SuspendLayout();
            this.drStatusStripClassFileOperations.SuspendLayout();
            this.SuspendLayout();
            // 
            // drButtonClassExit
            // 
            this.drButtonClassExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassExit.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassExit.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassExit.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassExit.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassExit.Location = new System.Drawing.Point(862, 537);
            this.drButtonClassExit.Name = "drButtonClassExit";
            this.drButtonClassExit.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassExit.TabIndex = 0;
            this.drButtonClassExit.TagEx = null;
            this.drButtonClassExit.Text = "&Exit";
            this.drButtonClassExit.UseVisualStyleBackColor = true;
            this.drButtonClassExit.Click += new System.EventHandler(this.drButtonClassExit_Click);
            // 
            // drButtonClassStartCancel
            // 
            this.drButtonClassStartCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassStartCancel.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassStartCancel.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassStartCancel.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassStartCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassStartCancel.Enabled = false;
            this.drButtonClassStartCancel.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
            this.drButtonClassStartCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassStartCancel.Location = new System.Drawing.Point(781, 537);
            this.drButtonClassStartCancel.Name = "drButtonClassStartCancel";
            this.drButtonClassStartCancel.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassStartCancel.TabIndex = 1;
            this.drButtonClassStartCancel.TagEx = null;
            this.drButtonClassStartCancel.Text = "&Start";
            this.drButtonClassStartCancel.UseVisualStyleBackColor = true;
            this.drButtonClassStartCancel.Click += new System.EventHandler(this.drButtonClassStartCancel_Click);
            // 
            // drToolStripStatusLabelClassTotalFilesInfo
            // 
            this.drToolStripStatusLabelClassTotalFilesInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.drToolStripStatusLabelClassTotalFilesInfo.ForeColor = System.Drawing.Color.Green;
            this.drToolStripStatusLabelClassTotalFilesInfo.Name = "drToolStripStatusLabelClassTotalFilesInfo";
            this.drToolStripStatusLabelClassTotalFilesInfo.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelClassTotalFilesInfo.TagEx = null;
            this.drToolStripStatusLabelClassTotalFilesInfo.Text = "-";
            // 
            // drToolStripStatusLabelTotalFilesSize
            // 
            this.drToolStripStatusLabelTotalFilesSize.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.drToolStripStatusLabelTotalFilesSize.Name = "drToolStripStatusLabelTotalFilesSize";
            this.drToolStripStatusLabelTotalFilesSize.Size = new System.Drawing.Size(84, 17);
            this.drToolStripStatusLabelTotalFilesSize.TagEx = null;
            this.drToolStripStatusLabelTotalFilesSize.Text = "Total files Size:";
            // 
            // drToolStripStatusLabelTotalFilesSizeInfo
            // 
            this.drToolStripStatusLabelTotalFilesSizeInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.drToolStripStatusLabelTotalFilesSizeInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.drToolStripStatusLabelTotalFilesSizeInfo.Name = "drToolStripStatusLabelTotalFilesSizeInfo";
            this.drToolStripStatusLabelTotalFilesSizeInfo.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelTotalFilesSizeInfo.TagEx = null;
            this.drToolStripStatusLabelTotalFilesSizeInfo.Text = "-";
            // 
            // drToolStripStatusLabelClassTotalFilesProgressed
            // 
            this.drToolStripStatusLabelClassTotalFilesProgressed.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.drToolStripStatusLabelClassTotalFilesProgressed.Name = "drToolStripStatusLabelClassTotalFilesProgressed";
            this.drToolStripStatusLabelClassTotalFilesProgressed.Size = new System.Drawing.Size(122, 17);
            this.drToolStripStatusLabelClassTotalFilesProgressed.TagEx = null;
            this.drToolStripStatusLabelClassTotalFilesProgressed.Text = "Total files Progressed:";
            // 
            // drToolStripStatusLabelClassTotalFilesProgressedCount
            // 
            this.drToolStripStatusLabelClassTotalFilesProgressedCount.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.drToolStripStatusLabelClassTotalFilesProgressedCount.ForeColor = System.Drawing.Color.Green;
            this.drToolStripStatusLabelClassTotalFilesProgressedCount.Name = "drToolStripStatusLabelClassTotalFilesProgressedCount";
            this.drToolStripStatusLabelClassTotalFilesProgressedCount.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelClassTotalFilesProgressedCount.TagEx = null;
            this.drToolStripStatusLabelClassTotalFilesProgressedCount.Text = "-";
            // 
            // drToolStripStatusLabelClassTotalFilesSizeProgressed
            // 
            this.drToolStripStatusLabelClassTotalFilesSizeProgressed.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.drToolStripStatusLabelClassTotalFilesSizeProgressed.Name = "drToolStripStatusLabelClassTotalFilesSizeProgressed";
            this.drToolStripStatusLabelClassTotalFilesSizeProgressed.Size = new System.Drawing.Size(145, 17);
            this.drToolStripStatusLabelClassTotalFilesSizeProgressed.TagEx = null;
            this.drToolStripStatusLabelClassTotalFilesSizeProgressed.Text = "Total files Size Progressed:";
            // 
            // drToolStripStatusLabelClassTotalFilesSizeProgressedInfo
            // 
            this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.Name = "drToolStripStatusLabelClassTotalFilesSizeProgressedInfo";
            this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.TagEx = null;
            this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo.Text = "-";
            // 
            // drGroupBoxClassFileOperationsToPerform
            // 
            this.drGroupBoxClassFileOperationsToPerform.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drGroupBoxClassFileOperationsToPerform.Controls.Add(this.drTabControlClassFileOperationFiles);
            this.drGroupBoxClassFileOperationsToPerform.Location = new System.Drawing.Point(12, 74);
            this.drGroupBoxClassFileOperationsToPerform.Name = "drGroupBoxClassFileOperationsToPerform";
            this.drGroupBoxClassFileOperationsToPerform.Size = new System.Drawing.Size(925, 300);
            this.drGroupBoxClassFileOperationsToPerform.TabIndex = 3;
            this.drGroupBoxClassFileOperationsToPerform.TabStop = false;
            this.drGroupBoxClassFileOperationsToPerform.TagEx = null;
            this.drGroupBoxClassFileOperationsToPerform.Text = "File Operations to Perform:";
            // 
            // drTabControlClassFileOperationFiles
            // 
            this.drTabControlClassFileOperationFiles.Controls.Add(this.tabPageFileOperationFiles);
            this.drTabControlClassFileOperationFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassFileOperationFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassFileOperationFiles.HotTrack = true;
            this.drTabControlClassFileOperationFiles.ImageList = this.imageListFileOperationTabImages;
            this.drTabControlClassFileOperationFiles.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassFileOperationFiles.Name = "drTabControlClassFileOperationFiles";
            this.drTabControlClassFileOperationFiles.SelectedIndex = 0;
            this.drTabControlClassFileOperationFiles.ShowToolTips = true;
            this.drTabControlClassFileOperationFiles.Size = new System.Drawing.Size(919, 281);
            this.drTabControlClassFileOperationFiles.TabIndex = 2;
            this.drTabControlClassFileOperationFiles.TagEx = null;
            // 
            // tabPageFileOperationFiles
            // 
            this.tabPageFileOperationFiles.BackColor = System.Drawing.Color.Transparent;
            this.tabPageFileOperationFiles.Controls.Add(this.drSplitContainerClassSelectedFileProperties);
            this.tabPageFileOperationFiles.Location = new System.Drawing.Point(4, 23);
            this.tabPageFileOperationFiles.Name = "tabPageFileOperationFiles";
            this.tabPageFileOperationFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFileOperationFiles.Size = new System.Drawing.Size(911, 254);
            this.tabPageFileOperationFiles.TabIndex = 0;
            this.tabPageFileOperationFiles.TagEx = null;
            this.tabPageFileOperationFiles.Text = "Available file List:";
            this.tabPageFileOperationFiles.UseVisualStyleBackColor = true;
            // 
            // drSplitContainerClassSelectedFileProperties
            // 
            this.drSplitContainerClassSelectedFileProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassSelectedFileProperties.Location = new System.Drawing.Point(3, 3);
            this.drSplitContainerClassSelectedFileProperties.Name = "drSplitContainerClassSelectedFileProperties";
            // 
            // drSplitContainerClassSelectedFileProperties.Panel1
            // 
            this.drSplitContainerClassSelectedFileProperties.Panel1.Controls.Add(this.drListViewExClassFilesListToOperateOn);
            // 
            // drSplitContainerClassSelectedFileProperties.Panel2
            // 
            this.drSplitContainerClassSelectedFileProperties.Panel2.Controls.Add(this.drTabControlClassSelectedFileProperties);
            this.drSplitContainerClassSelectedFileProperties.Size = new System.Drawing.Size(905, 248);
            this.drSplitContainerClassSelectedFileProperties.SplitterDistance = 515;
            this.drSplitContainerClassSelectedFileProperties.TabIndex = 1;
            this.drSplitContainerClassSelectedFileProperties.TagEx = null;
            // 
            // drListViewExClassFilesListToOperateOn
            // 
            this.drListViewExClassFilesListToOperateOn.AllowColumnReorder = true;
            this.drListViewExClassFilesListToOperateOn.CheckBoxes = true;
            this.drListViewExClassFilesListToOperateOn.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderFileOperationStatus,
            this.columnHeaderFileFullPath,
            this.columnHeaderFileProtectionStatus});
            this.drListViewExClassFilesListToOperateOn.ContextMenuStrip = this.drContextMenuStripClassFileToOperateOn;
            this.drListViewExClassFilesListToOperateOn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassFilesListToOperateOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassFilesListToOperateOn.DontEraseBackground = false;
            this.drListViewExClassFilesListToOperateOn.DropDownMenuShowAllowed = false;
            this.drListViewExClassFilesListToOperateOn.ForeColor = System.Drawing.Color.Navy;
            this.drListViewExClassFilesListToOperateOn.FullRowSelect = true;
            this.drListViewExClassFilesListToOperateOn.HideSelection = false;
            this.drListViewExClassFilesListToOperateOn.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassFilesListToOperateOn.MouseFromMenuClicked = false;
            this.drListViewExClassFilesListToOperateOn.MultiSelect = false;
            this.drListViewExClassFilesListToOperateOn.Name = "drListViewExClassFilesListToOperateOn";
            this.drListViewExClassFilesListToOperateOn.ShowItemToolTips = true;
            this.drListViewExClassFilesListToOperateOn.Size = new System.Drawing.Size(515, 248);
            this.drListViewExClassFilesListToOperateOn.TabIndex = 0;
            this.drListViewExClassFilesListToOperateOn.TagEx = null;
            this.drListViewExClassFilesListToOperateOn.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassFilesListToOperateOn.View = System.Windows.Forms.View.Details;
            this.drListViewExClassFilesListToOperateOn.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassFilesListToOperateOn_SelectedIndexChanged);
            this.drListViewExClassFilesListToOperateOn.DoubleClick += new System.EventHandler(this.drListViewExClassFilesListToOperateOn_DoubleClick);
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "File Name";
            this.columnHeaderFileName.Width = 118;
            // 
            // columnHeaderFileOperationStatus
            // 
            this.columnHeaderFileOperationStatus.Text = "File Operation Status";
            this.columnHeaderFileOperationStatus.Width = 120;
            // 
            // columnHeaderFileFullPath
            // 
            this.columnHeaderFileFullPath.Text = "File Full Path";
            this.columnHeaderFileFullPath.Width = 82;
            // 
            // columnHeaderFileProtectionStatus
            // 
            this.columnHeaderFileProtectionStatus.Text = "File Protection Status";
            this.columnHeaderFileProtectionStatus.Width = 191;
            // 
            // drContextMenuStripClassFileToOperateOn
            // 
            this.drContextMenuStripClassFileToOperateOn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassAddFile,
            this.drToolStripSeparatorClass4,
            this.drToolStripMenuItemClassRemoveFromList,
            this.drToolStripMenuItemClassRemoveAllFiles,
            this.drToolStripSeparatorClass3,
            this.drToolStripMenuItemClassOpenOnlineSearchFile,
            this.drToolStripMenuItemClassCopyFileProperty,
            this.drToolStripSeparatorClass2,
            this.drToolStripMenuItemClassFindFileObject,
            this.drToolStripMenuItemClassCopyFileTo,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassExecuteFile,
            this.drToolStripSeparatorClass5,
            this.drToolStripMenuItemClassOpenFileLocation,
            this.drToolStripMenuItemClassObjectDetails,
            this.drToolStripMenuItemClassShowFilePropertyDialog});
            this.drContextMenuStripClassFileToOperateOn.Name = "drContextMenuStripClassFileToBackup";
            this.drContextMenuStripClassFileToOperateOn.Size = new System.Drawing.Size(249, 276);
            this.drContextMenuStripClassFileToOperateOn.TagEx = null;
            this.drContextMenuStripClassFileToOperateOn.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassFileToBackup_Opening);
            // 
            // drToolStripMenuItemClassAddFile
            // 
            this.drToolStripMenuItemClassAddFile.Image = global::DeviceRemover.Properties.Resources.DRAddFile;
            this.drToolStripMenuItemClassAddFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassAddFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassAddFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassAddFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassAddFile.Name = "drToolStripMenuItemClassAddFile";
            this.drToolStripMenuItemClassAddFile.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassAddFile.TagEx = null;
            this.drToolStripMenuItemClassAddFile.Text = "Add File(s) ...";
            this.drToolStripMenuItemClassAddFile.Click += new System.EventHandler(this.drToolStripMenuItemClassAddFile_Click);
            // 
            // drToolStripSeparatorClass4
            // 
            this.drToolStripSeparatorClass4.Name = "drToolStripSeparatorClass4";
            this.drToolStripSeparatorClass4.Size = new System.Drawing.Size(245, 6);
            this.drToolStripSeparatorClass4.TagEx = null;
            // 
            // drToolStripMenuItemClassRemoveFromList
            // 
            this.drToolStripMenuItemClassRemoveFromList.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassRemoveFromList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassRemoveFromList.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassRemoveFromList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassRemoveFromList.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassRemoveFromList.Name = "drToolStripMenuItemClassRemoveFromList";
            this.drToolStripMenuItemClassRemoveFromList.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassRemoveFromList.TagEx = null;
            this.drToolStripMenuItemClassRemoveFromList.Text = "Remove from List";
            this.drToolStripMenuItemClassRemoveFromList.Click += new System.EventHandler(this.drToolStripMenuItemClassRemoveFromList_Click);
            // 
            // drToolStripMenuItemClassRemoveAllFiles
            // 
            this.drToolStripMenuItemClassRemoveAllFiles.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassRemoveAllFiles.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassRemoveAllFiles.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassRemoveAllFiles.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassRemoveAllFiles.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassRemoveAllFiles.Name = "drToolStripMenuItemClassRemoveAllFiles";
            this.drToolStripMenuItemClassRemoveAllFiles.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassRemoveAllFiles.TagEx = null;
            this.drToolStripMenuItemClassRemoveAllFiles.Text = "Remove all files ...";
            this.drToolStripMenuItemClassRemoveAllFiles.Click += new System.EventHandler(this.drToolStripMenuItemClassRemoveAllFiles_Click);
            // 
            // drToolStripSeparatorClass3
            // 
            this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
            this.drToolStripSeparatorClass3.Size = new System.Drawing.Size(245, 6);
            this.drToolStripSeparatorClass3.TagEx = null;
            // 
            // drToolStripMenuItemClassOpenOnlineSearchFile
            // 
            this.drToolStripMenuItemClassOpenOnlineSearchFile.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            this.drToolStripMenuItemClassOpenOnlineSearchFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenOnlineSearchFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassOpenOnlineSearchFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassOpenOnlineSearchFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassOpenOnlineSearchFile.Name = "drToolStripMenuItemClassOpenOnlineSearchFile";
            this.drToolStripMenuItemClassOpenOnlineSearchFile.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassOpenOnlineSearchFile.TagEx = null;
            this.drToolStripMenuItemClassOpenOnlineSearchFile.Text = "Open Search Online for file Property";
            // 
            // drToolStripMenuItemClassCopyFileProperty
            // 
            this.drToolStripMenuItemClassCopyFileProperty.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drToolStripMenuItemClassCopyFileProperty.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassCopyFileProperty.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassCopyFileProperty.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassCopyFileProperty.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassCopyFileProperty.Name = "drToolStripMenuItemClassCopyFileProperty";
            this.drToolStripMenuItemClassCopyFileProperty.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassCopyFileProperty.TagEx = null;
            this.drToolStripMenuItemClassCopyFileProperty.Text = "Copy";
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(245, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            // 
            // drToolStripMenuItemClassFindFileObject
            // 
            this.drToolStripMenuItemClassFindFileObject.Image = global::DeviceRemover.Properties.Resources.DRSearch4File;
            this.drToolStripMenuItemClassFindFileObject.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFindFileObject.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFindFileObject.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFindFileObject.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFindFileObject.Name = "drToolStripMenuItemClassFindFileObject";
            this.drToolStripMenuItemClassFindFileObject.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassFindFileObject.TagEx = null;
            this.drToolStripMenuItemClassFindFileObject.Text = "Find File ...";
            this.drToolStripMenuItemClassFindFileObject.Click += new System.EventHandler(this.drToolStripMenuItemClassFindFileObject_Click);
            // 
            // drToolStripMenuItemClassCopyFileTo
            // 
            this.drToolStripMenuItemClassCopyFileTo.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drToolStripMenuItemClassCopyFileTo.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassCopyFileTo.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassCopyFileTo.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassCopyFileTo.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassCopyFileTo.Name = "drToolStripMenuItemClassCopyFileTo";
            this.drToolStripMenuItemClassCopyFileTo.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassCopyFileTo.TagEx = null;
            this.drToolStripMenuItemClassCopyFileTo.Text = "Copy File";
            this.drToolStripMenuItemClassCopyFileTo.Click += new System.EventHandler(this.drToolStripMenuItemClassCopyFileTo_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(245, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassExecuteFile
            // 
            this.drToolStripMenuItemClassExecuteFile.Image = global::DeviceRemover.Properties.Resources.DRShield;
            this.drToolStripMenuItemClassExecuteFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassExecuteFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassExecuteFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassExecuteFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassExecuteFile.Name = "drToolStripMenuItemClassExecuteFile";
            this.drToolStripMenuItemClassExecuteFile.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassExecuteFile.TagEx = null;
            this.drToolStripMenuItemClassExecuteFile.Text = "Execute";
            this.drToolStripMenuItemClassExecuteFile.Click += new System.EventHandler(this.drToolStripMenuItemClassExecuteFile_Click);
            // 
            // drToolStripSeparatorClass5
            // 
            this.drToolStripSeparatorClass5.Name = "drToolStripSeparatorClass5";
            this.drToolStripSeparatorClass5.Size = new System.Drawing.Size(245, 6);
            this.drToolStripSeparatorClass5.TagEx = null;
            // 
            // drToolStripMenuItemClassOpenFileLocation
            // 
            this.drToolStripMenuItemClassOpenFileLocation.Image = global::DeviceRemover.Properties.Resources.DROpenSelectedFolder;
            this.drToolStripMenuItemClassOpenFileLocation.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenFileLocation.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassOpenFileLocation.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassOpenFileLocation.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassOpenFileLocation.Name = "drToolStripMenuItemClassOpenFileLocation";
            this.drToolStripMenuItemClassOpenFileLocation.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassOpenFileLocation.TagEx = null;
            this.drToolStripMenuItemClassOpenFileLocation.Text = "Open file Location";
            this.drToolStripMenuItemClassOpenFileLocation.Click += new System.EventHandler(this.drToolStripMenuItemClassOpenFileLocation_Click);
            // 
            // drToolStripMenuItemClassObjectDetails
            // 
            this.drToolStripMenuItemClassObjectDetails.Image = global::DeviceRemover.Properties.Resources.DRInfo2;
            this.drToolStripMenuItemClassObjectDetails.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassObjectDetails.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassObjectDetails.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassObjectDetails.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassObjectDetails.Name = "drToolStripMenuItemClassObjectDetails";
            this.drToolStripMenuItemClassObjectDetails.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassObjectDetails.TagEx = null;
            this.drToolStripMenuItemClassObjectDetails.Text = "Object Details";
            this.drToolStripMenuItemClassObjectDetails.Click += new System.EventHandler(this.drToolStripMenuItemClassObjectDetails_Click);
            // 
            // drToolStripMenuItemClassShowFilePropertyDialog
            // 
            this.drToolStripMenuItemClassShowFilePropertyDialog.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassShowFilePropertyDialog.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassShowFilePropertyDialog.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassShowFilePropertyDialog.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassShowFilePropertyDialog.Name = "drToolStripMenuItemClassShowFilePropertyDialog";
            this.drToolStripMenuItemClassShowFilePropertyDialog.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassShowFilePropertyDialog.TagEx = null;
            this.drToolStripMenuItemClassShowFilePropertyDialog.Text = "Show";
            this.drToolStripMenuItemClassShowFilePropertyDialog.Click += new System.EventHandler(this.drToolStripMenuItemClassShowFilePropertyDialog_Click);
            // 
            // drTabControlClassSelectedFileProperties
            // 
            this.drTabControlClassSelectedFileProperties.Controls.Add(this.tabPageFileVersionInformation);
            this.drTabControlClassSelectedFileProperties.Controls.Add(this.tabPageFileInformation);
            this.drTabControlClassSelectedFileProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassSelectedFileProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassSelectedFileProperties.HotTrack = true;
            this.drTabControlClassSelectedFileProperties.Location = new System.Drawing.Point(0, 0);
            this.drTabControlClassSelectedFileProperties.Name = "drTabControlClassSelectedFileProperties";
            this.drTabControlClassSelectedFileProperties.SelectedIndex = 0;
            this.drTabControlClassSelectedFileProperties.ShowToolTips = true;
            this.drTabControlClassSelectedFileProperties.Size = new System.Drawing.Size(386, 248);
            this.drTabControlClassSelectedFileProperties.TabIndex = 0;
            this.drTabControlClassSelectedFileProperties.TagEx = null;
            // 
            // tabPageFileVersionInformation
            // 
            this.tabPageFileVersionInformation.Controls.Add(this.drPropertyGridClassFileVersionInformation);
            this.tabPageFileVersionInformation.Location = new System.Drawing.Point(4, 22);
            this.tabPageFileVersionInformation.Name = "tabPageFileVersionInformation";
            this.tabPageFileVersionInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFileVersionInformation.Size = new System.Drawing.Size(378, 222);
            this.tabPageFileVersionInformation.TabIndex = 0;
            this.tabPageFileVersionInformation.TagEx = null;
            this.tabPageFileVersionInformation.Text = "File Version Information";
            this.tabPageFileVersionInformation.UseVisualStyleBackColor = true;
            // 
            // drPropertyGridClassFileVersionInformation
            // 
            this.drPropertyGridClassFileVersionInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassFileVersionInformation.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassFileVersionInformation.Name = "drPropertyGridClassFileVersionInformation";
            this.drPropertyGridClassFileVersionInformation.Size = new System.Drawing.Size(372, 216);
            this.drPropertyGridClassFileVersionInformation.TabIndex = 0;
            this.drPropertyGridClassFileVersionInformation.TagEx = null;
            // 
            // tabPageFileInformation
            // 
            this.tabPageFileInformation.Controls.Add(this.drPropertyGridClassFileInformation);
            this.tabPageFileInformation.Location = new System.Drawing.Point(4, 22);
            this.tabPageFileInformation.Name = "tabPageFileInformation";
            this.tabPageFileInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFileInformation.Size = new System.Drawing.Size(378, 222);
            this.tabPageFileInformation.TabIndex = 1;
            this.tabPageFileInformation.TagEx = null;
            this.tabPageFileInformation.Text = "File Information";
            this.tabPageFileInformation.UseVisualStyleBackColor = true;
            // 
            // drPropertyGridClassFileInformation
            // 
            this.drPropertyGridClassFileInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassFileInformation.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassFileInformation.Name = "drPropertyGridClassFileInformation";
            this.drPropertyGridClassFileInformation.Size = new System.Drawing.Size(372, 216);
            this.drPropertyGridClassFileInformation.TabIndex = 0;
            this.drPropertyGridClassFileInformation.TagEx = null;
            // 
            // imageListFileOperationTabImages
            // 
            this.imageListFileOperationTabImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListFileOperationTabImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListFileOperationTabImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // drGroupBoxClassExtraOnFileOptions
            // 
            this.drGroupBoxClassExtraOnFileOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drGroupBoxClassExtraOnFileOptions.Controls.Add(this.drCheckBoxClassCreateDriverInstallerPackage);
            this.drGroupBoxClassExtraOnFileOptions.Controls.Add(this.drGroupBoxClassSFXOptions);
            this.drGroupBoxClassExtraOnFileOptions.Controls.Add(this.drCheckBoxClassCreateSelfExtractingExePackage);
            this.drGroupBoxClassExtraOnFileOptions.Controls.Add(this.drCheckBoxClassCompressDestinationFileGZIP);
            this.drGroupBoxClassExtraOnFileOptions.Controls.Add(this.drCheckBoxClassCheckFileOperationWithMD5Checksum);
            this.drGroupBoxClassExtraOnFileOptions.Controls.Add(this.drCheckBoxClassCompressDestinationFileNTFS);
            this.drGroupBoxClassExtraOnFileOptions.Location = new System.Drawing.Point(182, 380);
            this.drGroupBoxClassExtraOnFileOptions.Name = "drGroupBoxClassExtraOnFileOptions";
            this.drGroupBoxClassExtraOnFileOptions.Size = new System.Drawing.Size(755, 151);
            this.drGroupBoxClassExtraOnFileOptions.TabIndex = 16;
            this.drGroupBoxClassExtraOnFileOptions.TabStop = false;
            this.drGroupBoxClassExtraOnFileOptions.TagEx = null;
            this.drGroupBoxClassExtraOnFileOptions.Text = "Extra file Options:";
            // 
            // drCheckBoxClassCreateDriverInstallerPackage
            // 
            this.drCheckBoxClassCreateDriverInstallerPackage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drCheckBoxClassCreateDriverInstallerPackage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassCreateDriverInstallerPackage.Enabled = false;
            this.drCheckBoxClassCreateDriverInstallerPackage.Location = new System.Drawing.Point(6, 115);
            this.drCheckBoxClassCreateDriverInstallerPackage.Name = "drCheckBoxClassCreateDriverInstallerPackage";
            this.drCheckBoxClassCreateDriverInstallerPackage.Size = new System.Drawing.Size(200, 19);
            this.drCheckBoxClassCreateDriverInstallerPackage.TabIndex = 9;
            this.drCheckBoxClassCreateDriverInstallerPackage.TagEx = null;
            this.drCheckBoxClassCreateDriverInstallerPackage.Text = "Create Driver Installer Package";
            this.drCheckBoxClassCreateDriverInstallerPackage.UseVisualStyleBackColor = true;
            this.drCheckBoxClassCreateDriverInstallerPackage.CheckedChanged += new System.EventHandler(this.drCheckBoxClassCreateDriverInstallerPackage_CheckedChanged);
            // 
            // drGroupBoxClassSFXOptions
            // 
            this.drGroupBoxClassSFXOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drButtonClassGetDPInstHelp);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drTextBoxClassDriverPackageInstallerCommandLine);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drLabelClassDriverPackageInstallerCommandLine);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drCheckBoxClassMakeAutorunDPInstPackage);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drCheckBoxClassMakePackageUACAware);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drButtonClassPackageDetails);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drLabelClassPackageDetails);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drTextBoxClassExePackageLocation);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drButtonClassSetPackageLocation);
            this.drGroupBoxClassSFXOptions.Controls.Add(this.drLabelClassExePackageLocation);
            this.drGroupBoxClassSFXOptions.Enabled = false;
            this.drGroupBoxClassSFXOptions.Location = new System.Drawing.Point(230, 0);
            this.drGroupBoxClassSFXOptions.Name = "drGroupBoxClassSFXOptions";
            this.drGroupBoxClassSFXOptions.Size = new System.Drawing.Size(525, 151);
            this.drGroupBoxClassSFXOptions.TabIndex = 8;
            this.drGroupBoxClassSFXOptions.TabStop = false;
            this.drGroupBoxClassSFXOptions.TagEx = null;
            this.drGroupBoxClassSFXOptions.Text = "Self-Extracting Executable Options:";
            // 
            // drButtonClassGetDPInstHelp
            // 
            this.drButtonClassGetDPInstHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassGetDPInstHelp.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassGetDPInstHelp.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassGetDPInstHelp.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassGetDPInstHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassGetDPInstHelp.Enabled = false;
            this.drButtonClassGetDPInstHelp.Location = new System.Drawing.Point(443, 121);
            this.drButtonClassGetDPInstHelp.Name = "drButtonClassGetDPInstHelp";
            this.drButtonClassGetDPInstHelp.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassGetDPInstHelp.TabIndex = 9;
            this.drButtonClassGetDPInstHelp.TagEx = null;
            this.drButtonClassGetDPInstHelp.Text = "Get Help";
            this.drButtonClassGetDPInstHelp.UseVisualStyleBackColor = true;
            this.drButtonClassGetDPInstHelp.Click += new System.EventHandler(this.drButtonClassGetDPInstHelp_Click);
            // 
            // drTextBoxClassDriverPackageInstallerCommandLine
            // 
            this.drTextBoxClassDriverPackageInstallerCommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassDriverPackageInstallerCommandLine.EmptyTextMessage = null;
            this.drTextBoxClassDriverPackageInstallerCommandLine.Enabled = false;
            this.drTextBoxClassDriverPackageInstallerCommandLine.Location = new System.Drawing.Point(205, 124);
            this.drTextBoxClassDriverPackageInstallerCommandLine.Name = "drTextBoxClassDriverPackageInstallerCommandLine";
            this.drTextBoxClassDriverPackageInstallerCommandLine.Size = new System.Drawing.Size(233, 20);
            this.drTextBoxClassDriverPackageInstallerCommandLine.TabIndex = 8;
            this.drTextBoxClassDriverPackageInstallerCommandLine.TagEx = null;
            this.drTextBoxClassDriverPackageInstallerCommandLine.TextChanged += new System.EventHandler(this.drTextBoxClassDriverPackageInstallerCommandLine_TextChanged);
            // 
            // drLabelClassDriverPackageInstallerCommandLine
            // 
            this.drLabelClassDriverPackageInstallerCommandLine.AutoSize = true;
            this.drLabelClassDriverPackageInstallerCommandLine.Enabled = false;
            this.drLabelClassDriverPackageInstallerCommandLine.Location = new System.Drawing.Point(6, 127);
            this.drLabelClassDriverPackageInstallerCommandLine.Name = "drLabelClassDriverPackageInstallerCommandLine";
            this.drLabelClassDriverPackageInstallerCommandLine.Size = new System.Drawing.Size(193, 13);
            this.drLabelClassDriverPackageInstallerCommandLine.TabIndex = 7;
            this.drLabelClassDriverPackageInstallerCommandLine.TagEx = null;
            this.drLabelClassDriverPackageInstallerCommandLine.Text = "Driver Package Installer Command Line";
            // 
            // drCheckBoxClassMakeAutorunDPInstPackage
            // 
            this.drCheckBoxClassMakeAutorunDPInstPackage.AutoSize = true;
            this.drCheckBoxClassMakeAutorunDPInstPackage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassMakeAutorunDPInstPackage.Location = new System.Drawing.Point(9, 101);
            this.drCheckBoxClassMakeAutorunDPInstPackage.Name = "drCheckBoxClassMakeAutorunDPInstPackage";
            this.drCheckBoxClassMakeAutorunDPInstPackage.Size = new System.Drawing.Size(277, 17);
            this.drCheckBoxClassMakeAutorunDPInstPackage.TabIndex = 6;
            this.drCheckBoxClassMakeAutorunDPInstPackage.TagEx = null;
            this.drCheckBoxClassMakeAutorunDPInstPackage.Text = "Start Driver Installer Package Installer after Extraction";
            this.drCheckBoxClassMakeAutorunDPInstPackage.UseVisualStyleBackColor = true;
            this.drCheckBoxClassMakeAutorunDPInstPackage.CheckedChanged += new System.EventHandler(this.drCheckBoxClassMakeAutorunDPInstPackage_CheckedChanged);
            // 
            // drCheckBoxClassMakePackageUACAware
            // 
            this.drCheckBoxClassMakePackageUACAware.AutoSize = true;
            this.drCheckBoxClassMakePackageUACAware.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassMakePackageUACAware.Location = new System.Drawing.Point(181, 76);
            this.drCheckBoxClassMakePackageUACAware.Name = "drCheckBoxClassMakePackageUACAware";
            this.drCheckBoxClassMakePackageUACAware.Size = new System.Drawing.Size(241, 17);
            this.drCheckBoxClassMakePackageUACAware.TabIndex = 5;
            this.drCheckBoxClassMakePackageUACAware.TagEx = null;
            this.drCheckBoxClassMakePackageUACAware.Text = "Make Package UAC aware (Vista and Upper)";
            this.drCheckBoxClassMakePackageUACAware.UseVisualStyleBackColor = true;
            this.drCheckBoxClassMakePackageUACAware.CheckedChanged += new System.EventHandler(this.drCheckBoxClassMakePackageUACAware_CheckedChanged);
            // 
            // drButtonClassPackageDetails
            // 
            this.drButtonClassPackageDetails.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassPackageDetails.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassPackageDetails.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassPackageDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassPackageDetails.Location = new System.Drawing.Point(100, 72);
            this.drButtonClassPackageDetails.Name = "drButtonClassPackageDetails";
            this.drButtonClassPackageDetails.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassPackageDetails.TabIndex = 4;
            this.drButtonClassPackageDetails.TagEx = null;
            this.drButtonClassPackageDetails.Text = "Edit ...";
            this.drButtonClassPackageDetails.UseVisualStyleBackColor = true;
            this.drButtonClassPackageDetails.Click += new System.EventHandler(this.drButtonClassPackageDetails_Click);
            // 
            // drLabelClassPackageDetails
            // 
            this.drLabelClassPackageDetails.AutoSize = true;
            this.drLabelClassPackageDetails.Location = new System.Drawing.Point(6, 77);
            this.drLabelClassPackageDetails.Name = "drLabelClassPackageDetails";
            this.drLabelClassPackageDetails.Size = new System.Drawing.Size(88, 13);
            this.drLabelClassPackageDetails.TabIndex = 3;
            this.drLabelClassPackageDetails.TagEx = null;
            this.drLabelClassPackageDetails.Text = "Package Details:";
            // 
            // drTextBoxClassExePackageLocation
            // 
            this.drTextBoxClassExePackageLocation.EmptyTextMessage = null;
            this.drTextBoxClassExePackageLocation.Location = new System.Drawing.Point(9, 43);
            this.drTextBoxClassExePackageLocation.Name = "drTextBoxClassExePackageLocation";
            this.drTextBoxClassExePackageLocation.ReadOnly = true;
            this.drTextBoxClassExePackageLocation.Size = new System.Drawing.Size(429, 20);
            this.drTextBoxClassExePackageLocation.TabIndex = 2;
            this.drTextBoxClassExePackageLocation.TagEx = null;
            this.drTextBoxClassExePackageLocation.TextChanged += new System.EventHandler(this.drTextBoxClassExePackageLocation_TextChanged);
            // 
            // drButtonClassSetPackageLocation
            // 
            this.drButtonClassSetPackageLocation.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSetPackageLocation.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSetPackageLocation.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSetPackageLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassSetPackageLocation.Location = new System.Drawing.Point(363, 13);
            this.drButtonClassSetPackageLocation.Name = "drButtonClassSetPackageLocation";
            this.drButtonClassSetPackageLocation.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassSetPackageLocation.TabIndex = 1;
            this.drButtonClassSetPackageLocation.TagEx = null;
            this.drButtonClassSetPackageLocation.Text = "Browse ...";
            this.drButtonClassSetPackageLocation.UseVisualStyleBackColor = true;
            this.drButtonClassSetPackageLocation.Click += new System.EventHandler(this.drButtonClassSetPackageLocation_Click);
            // 
            // drLabelClassExePackageLocation
            // 
            this.drLabelClassExePackageLocation.AutoSize = true;
            this.drLabelClassExePackageLocation.Location = new System.Drawing.Point(6, 21);
            this.drLabelClassExePackageLocation.Name = "drLabelClassExePackageLocation";
            this.drLabelClassExePackageLocation.Size = new System.Drawing.Size(139, 13);
            this.drLabelClassExePackageLocation.TabIndex = 0;
            this.drLabelClassExePackageLocation.TagEx = null;
            this.drLabelClassExePackageLocation.Text = "Package Creation Location:";
            // 
            // drCheckBoxClassCreateSelfExtractingExePackage
            // 
            this.drCheckBoxClassCreateSelfExtractingExePackage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drCheckBoxClassCreateSelfExtractingExePackage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassCreateSelfExtractingExePackage.Location = new System.Drawing.Point(6, 90);
            this.drCheckBoxClassCreateSelfExtractingExePackage.Name = "drCheckBoxClassCreateSelfExtractingExePackage";
            this.drCheckBoxClassCreateSelfExtractingExePackage.Size = new System.Drawing.Size(200, 19);
            this.drCheckBoxClassCreateSelfExtractingExePackage.TabIndex = 7;
            this.drCheckBoxClassCreateSelfExtractingExePackage.TagEx = null;
            this.drCheckBoxClassCreateSelfExtractingExePackage.Text = "Create Self-Extracting Exe Package";
            this.drCheckBoxClassCreateSelfExtractingExePackage.UseVisualStyleBackColor = true;
            this.drCheckBoxClassCreateSelfExtractingExePackage.CheckedChanged += new System.EventHandler(this.drCheckBoxClassCreateSelfExtractingExePackage_CheckedChanged);
            // 
            // drCheckBoxClassCompressDestinationFileGZIP
            // 
            this.drCheckBoxClassCompressDestinationFileGZIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drCheckBoxClassCompressDestinationFileGZIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassCompressDestinationFileGZIP.Location = new System.Drawing.Point(6, 65);
            this.drCheckBoxClassCompressDestinationFileGZIP.Name = "drCheckBoxClassCompressDestinationFileGZIP";
            this.drCheckBoxClassCompressDestinationFileGZIP.Size = new System.Drawing.Size(200, 19);
            this.drCheckBoxClassCompressDestinationFileGZIP.TabIndex = 6;
            this.drCheckBoxClassCompressDestinationFileGZIP.TagEx = null;
            this.drCheckBoxClassCompressDestinationFileGZIP.Text = "GZip Compress Destination File(s)";
            this.drCheckBoxClassCompressDestinationFileGZIP.UseVisualStyleBackColor = true;
            this.drCheckBoxClassCompressDestinationFileGZIP.CheckedChanged += new System.EventHandler(this.drCheckBoxClassCompressDestinationFileGZIP_CheckedChanged);
            // 
            // drCheckBoxClassCheckFileOperationWithMD5Checksum
            // 
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.AutoSize = true;
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Location = new System.Drawing.Point(6, 20);
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Name = "drCheckBoxClassCheckFileOperationWithMD5Checksum";
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Size = new System.Drawing.Size(218, 17);
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.TabIndex = 5;
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.TagEx = null;
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.Text = "Validate Source and Destination by MD5";
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.UseVisualStyleBackColor = true;
            this.drCheckBoxClassCheckFileOperationWithMD5Checksum.CheckedChanged += new System.EventHandler(this.drCheckBoxClassCheckFileOperationWithMD5Checksum_CheckedChanged);
            // 
            // drCheckBoxClassCompressDestinationFileNTFS
            // 
            this.drCheckBoxClassCompressDestinationFileNTFS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drCheckBoxClassCompressDestinationFileNTFS.AutoSize = true;
            this.drCheckBoxClassCompressDestinationFileNTFS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassCompressDestinationFileNTFS.Location = new System.Drawing.Point(6, 42);
            this.drCheckBoxClassCompressDestinationFileNTFS.Name = "drCheckBoxClassCompressDestinationFileNTFS";
            this.drCheckBoxClassCompressDestinationFileNTFS.Size = new System.Drawing.Size(181, 17);
            this.drCheckBoxClassCompressDestinationFileNTFS.TabIndex = 4;
            this.drCheckBoxClassCompressDestinationFileNTFS.TagEx = null;
            this.drCheckBoxClassCompressDestinationFileNTFS.Text = "Compress Destination file (NTFS)";
            this.drCheckBoxClassCompressDestinationFileNTFS.UseVisualStyleBackColor = true;
            // 
            // drButtonClassSaveFilesList
            // 
            this.drButtonClassSaveFilesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassSaveFilesList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSaveFilesList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSaveFilesList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSaveFilesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassSaveFilesList.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drButtonClassSaveFilesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassSaveFilesList.Location = new System.Drawing.Point(12, 537);
            this.drButtonClassSaveFilesList.Name = "drButtonClassSaveFilesList";
            this.drButtonClassSaveFilesList.Size = new System.Drawing.Size(115, 23);
            this.drButtonClassSaveFilesList.TabIndex = 6;
            this.drButtonClassSaveFilesList.TagEx = null;
            this.drButtonClassSaveFilesList.Text = "Save List ...";
            this.drButtonClassSaveFilesList.UseVisualStyleBackColor = true;
            this.drButtonClassSaveFilesList.Click += new System.EventHandler(this.drButtonClassSaveFilesList_Click);
            // 
            // drLabelClassDestinationFolder
            // 
            this.drLabelClassDestinationFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drLabelClassDestinationFolder.AutoSize = true;
            this.drLabelClassDestinationFolder.Location = new System.Drawing.Point(133, 542);
            this.drLabelClassDestinationFolder.Name = "drLabelClassDestinationFolder";
            this.drLabelClassDestinationFolder.Size = new System.Drawing.Size(95, 13);
            this.drLabelClassDestinationFolder.TabIndex = 9;
            this.drLabelClassDestinationFolder.TagEx = null;
            this.drLabelClassDestinationFolder.Text = "Destination Folder:";
            // 
            // drTextBoxClassDestinationFolder
            // 
            this.drTextBoxClassDestinationFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassDestinationFolder.EmptyTextMessage = null;
            this.drTextBoxClassDestinationFolder.Location = new System.Drawing.Point(233, 539);
            this.drTextBoxClassDestinationFolder.Name = "drTextBoxClassDestinationFolder";
            this.drTextBoxClassDestinationFolder.ReadOnly = true;
            this.drTextBoxClassDestinationFolder.Size = new System.Drawing.Size(441, 20);
            this.drTextBoxClassDestinationFolder.TabIndex = 10;
            this.drTextBoxClassDestinationFolder.TagEx = null;
            this.drTextBoxClassDestinationFolder.TextChanged += new System.EventHandler(this.drTextBoxClassDestinationFolder_TextChanged);
            // 
            // drButtonClassSelectFolder
            // 
            this.drButtonClassSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassSelectFolder.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSelectFolder.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSelectFolder.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSelectFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassSelectFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassSelectFolder.Location = new System.Drawing.Point(680, 537);
            this.drButtonClassSelectFolder.Name = "drButtonClassSelectFolder";
            this.drButtonClassSelectFolder.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassSelectFolder.TabIndex = 11;
            this.drButtonClassSelectFolder.TagEx = null;
            this.drButtonClassSelectFolder.Text = "Select ...";
            this.drButtonClassSelectFolder.UseVisualStyleBackColor = true;
            this.drButtonClassSelectFolder.Click += new System.EventHandler(this.drButtonClassSelectFolder_Click);
            // 
            // drPictureBoxClassOperationPicture
            // 
            this.drPictureBoxClassOperationPicture.Location = new System.Drawing.Point(15, 12);
            this.drPictureBoxClassOperationPicture.Name = "drPictureBoxClassOperationPicture";
            this.drPictureBoxClassOperationPicture.Size = new System.Drawing.Size(45, 45);
            this.drPictureBoxClassOperationPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.drPictureBoxClassOperationPicture.TabIndex = 12;
            this.drPictureBoxClassOperationPicture.TabStop = false;
            this.drPictureBoxClassOperationPicture.TagEx = null;
            // 
            // drLabelClassOperationTypeMessge
            // 
            this.drLabelClassOperationTypeMessge.AutoEllipsis = true;
            this.drLabelClassOperationTypeMessge.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassOperationTypeMessge.Location = new System.Drawing.Point(66, 12);
            this.drLabelClassOperationTypeMessge.Name = "drLabelClassOperationTypeMessge";
            this.drLabelClassOperationTypeMessge.Size = new System.Drawing.Size(324, 59);
            this.drLabelClassOperationTypeMessge.TabIndex = 13;
            this.drLabelClassOperationTypeMessge.TagEx = null;
            this.drLabelClassOperationTypeMessge.Text = "-";
            // 
            // drLabelClassOperationExtraMessage
            // 
            this.drLabelClassOperationExtraMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drLabelClassOperationExtraMessage.AutoEllipsis = true;
            this.drLabelClassOperationExtraMessage.Font = new System.Drawing.Font("Arial", 8.25F);
            this.drLabelClassOperationExtraMessage.ForeColor = System.Drawing.Color.Green;
            this.drLabelClassOperationExtraMessage.Location = new System.Drawing.Point(396, 14);
            this.drLabelClassOperationExtraMessage.Name = "drLabelClassOperationExtraMessage";
            this.drLabelClassOperationExtraMessage.Size = new System.Drawing.Size(538, 59);
            this.drLabelClassOperationExtraMessage.TabIndex = 14;
            this.drLabelClassOperationExtraMessage.TagEx = null;
            this.drLabelClassOperationExtraMessage.Text = "-";
            // 
            // drGroupBoxClassOnFileOperationOptions
            // 
            this.drGroupBoxClassOnFileOperationOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drGroupBoxClassOnFileOperationOptions.Controls.Add(this.drRadioButtonClassSkipTheFileObject);
            this.drGroupBoxClassOnFileOperationOptions.Controls.Add(this.drRadioButtonClassRenameTheFileObject);
            this.drGroupBoxClassOnFileOperationOptions.Controls.Add(this.drRadioButtonClassOverwriteTheFileObject);
            this.drGroupBoxClassOnFileOperationOptions.Location = new System.Drawing.Point(15, 380);
            this.drGroupBoxClassOnFileOperationOptions.Name = "drGroupBoxClassOnFileOperationOptions";
            this.drGroupBoxClassOnFileOperationOptions.Size = new System.Drawing.Size(161, 151);
            this.drGroupBoxClassOnFileOperationOptions.TabIndex = 15;
            this.drGroupBoxClassOnFileOperationOptions.TabStop = false;
            this.drGroupBoxClassOnFileOperationOptions.TagEx = null;
            this.drGroupBoxClassOnFileOperationOptions.Text = "On file already Exits do:";
            // 
            // drRadioButtonClassSkipTheFileObject
            // 
            this.drRadioButtonClassSkipTheFileObject.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.drRadioButtonClassSkipTheFileObject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassSkipTheFileObject.Location = new System.Drawing.Point(7, 65);
            this.drRadioButtonClassSkipTheFileObject.Name = "drRadioButtonClassSkipTheFileObject";
            this.drRadioButtonClassSkipTheFileObject.Size = new System.Drawing.Size(121, 52);
            this.drRadioButtonClassSkipTheFileObject.TabIndex = 2;
            this.drRadioButtonClassSkipTheFileObject.TabStop = true;
            this.drRadioButtonClassSkipTheFileObject.TagEx = null;
            this.drRadioButtonClassSkipTheFileObject.Text = "Skip the existing file (Includes all \"Extra file Options\")";
            this.drRadioButtonClassSkipTheFileObject.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.drRadioButtonClassSkipTheFileObject.UseVisualStyleBackColor = true;
            this.drRadioButtonClassSkipTheFileObject.CheckedChanged += new System.EventHandler(this.drRadioButtonClassSkipTheFileObject_CheckedChanged);
            // 
            // drRadioButtonClassRenameTheFileObject
            // 
            this.drRadioButtonClassRenameTheFileObject.AutoSize = true;
            this.drRadioButtonClassRenameTheFileObject.Checked = true;
            this.drRadioButtonClassRenameTheFileObject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassRenameTheFileObject.Location = new System.Drawing.Point(7, 19);
            this.drRadioButtonClassRenameTheFileObject.Name = "drRadioButtonClassRenameTheFileObject";
            this.drRadioButtonClassRenameTheFileObject.Size = new System.Drawing.Size(119, 17);
            this.drRadioButtonClassRenameTheFileObject.TabIndex = 1;
            this.drRadioButtonClassRenameTheFileObject.TabStop = true;
            this.drRadioButtonClassRenameTheFileObject.TagEx = null;
            this.drRadioButtonClassRenameTheFileObject.Text = "Rename the old File";
            this.drRadioButtonClassRenameTheFileObject.UseVisualStyleBackColor = true;
            this.drRadioButtonClassRenameTheFileObject.CheckedChanged += new System.EventHandler(this.drRadioButtonClassRenameTheFileObject_CheckedChanged);
            // 
            // drRadioButtonClassOverwriteTheFileObject
            // 
            this.drRadioButtonClassOverwriteTheFileObject.AutoSize = true;
            this.drRadioButtonClassOverwriteTheFileObject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassOverwriteTheFileObject.Location = new System.Drawing.Point(7, 42);
            this.drRadioButtonClassOverwriteTheFileObject.Name = "drRadioButtonClassOverwriteTheFileObject";
            this.drRadioButtonClassOverwriteTheFileObject.Size = new System.Drawing.Size(142, 17);
            this.drRadioButtonClassOverwriteTheFileObject.TabIndex = 0;
            this.drRadioButtonClassOverwriteTheFileObject.TabStop = true;
            this.drRadioButtonClassOverwriteTheFileObject.TagEx = null;
            this.drRadioButtonClassOverwriteTheFileObject.Text = "Overwrite the existing file";
            this.drRadioButtonClassOverwriteTheFileObject.UseVisualStyleBackColor = true;
            this.drRadioButtonClassOverwriteTheFileObject.CheckedChanged += new System.EventHandler(this.drRadioButtonClassOverwriteTheFileObject_CheckedChanged);
            // 
            // openFileDialogAddFileToList
            // 
            this.openFileDialogAddFileToList.AddExtension = false;
            this.openFileDialogAddFileToList.FilterIndex = 0;
            this.openFileDialogAddFileToList.Multiselect = true;
            this.openFileDialogAddFileToList.ShowHelp = true;
            this.openFileDialogAddFileToList.SupportMultiDottedExtensions = true;
            // 
            // saveFileDialogSFXPackage
            // 
            this.saveFileDialogSFXPackage.DefaultExt = "exe";
            this.saveFileDialogSFXPackage.Filter = "Executable files (*.exe)|*.exe";
            this.saveFileDialogSFXPackage.FilterIndex = 0;
            this.saveFileDialogSFXPackage.ShowHelp = true;
            // 
            // drStatusStripClassFileOperations
            // 
            this.drStatusStripClassFileOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripStatusLabelClassTotalFiles,
            this.drToolStripStatusLabelClassTotalFilesInfo,
            this.drToolStripStatusLabelTotalFilesSize,
            this.drToolStripStatusLabelTotalFilesSizeInfo,
            this.drToolStripStatusLabelClassTotalFilesProgressed,
            this.drToolStripStatusLabelClassTotalFilesProgressedCount,
            this.drToolStripStatusLabelClassTotalFilesSizeProgressed,
            this.drToolStripStatusLabelClassTotalFilesSizeProgressedInfo});
            this.drStatusStripClassFileOperations.Location = new System.Drawing.Point(0, 573);
            this.drStatusStripClassFileOperations.Name = "drStatusStripClassFileOperations";
            this.drStatusStripClassFileOperations.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drStatusStripClassFileOperations.Size = new System.Drawing.Size(949, 22);
            this.drStatusStripClassFileOperations.TabIndex = 17;
            this.drStatusStripClassFileOperations.TagEx = null;
            // 
            // drToolStripStatusLabelClassTotalFiles
            // 
            this.drToolStripStatusLabelClassTotalFiles.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.drToolStripStatusLabelClassTotalFiles.Name = "drToolStripStatusLabelClassTotalFiles";
            this.drToolStripStatusLabelClassTotalFiles.Size = new System.Drawing.Size(63, 17);
            this.drToolStripStatusLabelClassTotalFiles.TagEx = null;
            this.drToolStripStatusLabelClassTotalFiles.Text = "Total Files:";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // DRFileOperationsForm
            // 
            this.AcceptButton = this.drButtonClassStartCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassExit;
            this.ClientSize = new System.Drawing.Size(949, 595);
            this.Controls.Add(this.drStatusStripClassFileOperations);
            this.Controls.Add(this.drGroupBoxClassOnFileOperationOptions);
            this.Controls.Add(this.drGroupBoxClassExtraOnFileOptions);
            this.Controls.Add(this.drLabelClassOperationTypeMessge);
            this.Controls.Add(this.drLabelClassOperationExtraMessage);
            this.Controls.Add(this.drPictureBoxClassOperationPicture);
            this.Controls.Add(this.drButtonClassSelectFolder);
            this.Controls.Add(this.drTextBoxClassDestinationFolder);
            this.Controls.Add(this.drLabelClassDestinationFolder);
            this.Controls.Add(this.drButtonClassSaveFilesList);
            this.Controls.Add(this.drGroupBoxClassFileOperationsToPerform);
            this.Controls.Add(this.drButtonClassStartCancel);
            this.Controls.Add(this.drButtonClassExit);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "DRFileOperationsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "-";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DRFileOperationsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRFileOperationsForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRFileOperationsForm_KeyDown);
            this.drGroupBoxClassFileOperationsToPerform.ResumeLayout(false);
            this.drTabControlClassFileOperationFiles.ResumeLayout(false);
            this.tabPageFileOperationFiles.ResumeLayout(false);
            this.drSplitContainerClassSelectedFileProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassSelectedFileProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassSelectedFileProperties.ResumeLayout(false);
            this.drContextMenuStripClassFileToOperateOn.ResumeLayout(false);
            this.drTabControlClassSelectedFileProperties.ResumeLayout(false);
            this.tabPageFileVersionInformation.ResumeLayout(false);
            this.tabPageFileInformation.ResumeLayout(false);
            this.drGroupBoxClassExtraOnFileOptions.ResumeLayout(false);
            this.drGroupBoxClassExtraOnFileOptions.PerformLayout();
            this.drGroupBoxClassSFXOptions.ResumeLayout(false);
            this.drGroupBoxClassSFXOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassOperationPicture)).EndInit();
            this.drGroupBoxClassOnFileOperationOptions.ResumeLayout(false);
            this.drGroupBoxClassOnFileOperationOptions.PerformLayout();
            this.drStatusStripClassFileOperations.ResumeLayout(false);
            this.drStatusStripClassFileOperations.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DeviceRemover.Classes.DRButtonClass drButtonClassExit;
        private DeviceRemover.Classes.DRButtonClass drButtonClassStartCancel;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassFileOperationsToPerform;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassFilesListToOperateOn;
        private System.Windows.Forms.ColumnHeader columnHeaderFileOperationStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderFileFullPath;
        private System.Windows.Forms.ColumnHeader columnHeaderFileProtectionStatus;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassCompressDestinationFileNTFS;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSaveFilesList;
        private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassSelectedFileProperties;
        private DeviceRemover.Classes.DRTabControlClass drTabControlClassSelectedFileProperties;
        private DeviceRemover.Classes.DRTabPageClass tabPageFileVersionInformation;
        private DeviceRemover.Classes.DRPropertyGridClass drPropertyGridClassFileVersionInformation;
        private DeviceRemover.Classes.DRTabPageClass tabPageFileInformation;
        private DeviceRemover.Classes.DRPropertyGridClass drPropertyGridClassFileInformation;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassTotalFilesInfo;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelTotalFilesSize;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelTotalFilesSizeInfo;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassTotalFilesProgressed;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassTotalFilesProgressedCount;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassTotalFilesSizeProgressed;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassTotalFilesSizeProgressedInfo;
        private DeviceRemover.Classes.DRLabelClass drLabelClassDestinationFolder;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassDestinationFolder;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSelectFolder;
        private DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassOperationPicture;
        private DeviceRemover.Classes.DRLabelClass drLabelClassOperationTypeMessge;
        private DeviceRemover.Classes.DRLabelClass drLabelClassOperationExtraMessage;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassOnFileOperationOptions;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassRenameTheFileObject;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassOverwriteTheFileObject;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassExtraOnFileOptions;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassCheckFileOperationWithMD5Checksum;
        private DeviceRemover.Classes.DRContextMenuStripClass drContextMenuStripClassFileToOperateOn;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassCopyFileTo;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassShowFilePropertyDialog;
        private DeviceRemover.Classes.DRTabControlClass drTabControlClassFileOperationFiles;
        private DeviceRemover.Classes.DRTabPageClass tabPageFileOperationFiles;
        private System.Windows.Forms.ImageList imageListFileOperationTabImages;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassOpenOnlineSearchFile;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassCopyFileProperty;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass3;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassRemoveFromList;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassAddFile;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass4;
        private System.Windows.Forms.OpenFileDialog openFileDialogAddFileToList;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassExecuteFile;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass5;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassCompressDestinationFileGZIP;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassCreateSelfExtractingExePackage;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassSFXOptions;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassExePackageLocation;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSetPackageLocation;
        private DeviceRemover.Classes.DRLabelClass drLabelClassExePackageLocation;
        private System.Windows.Forms.SaveFileDialog saveFileDialogSFXPackage;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassSkipTheFileObject;
        private DeviceRemover.Classes.DRButtonClass drButtonClassPackageDetails;
        private DeviceRemover.Classes.DRLabelClass drLabelClassPackageDetails;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassRemoveAllFiles;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassObjectDetails;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassOpenFileLocation;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassMakePackageUACAware;
        private DeviceRemover.Classes.DRStatusStripClass drStatusStripClassFileOperations;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabel1;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassTotalFiles;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassCreateDriverInstallerPackage;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassMakeAutorunDPInstPackage;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassDriverPackageInstallerCommandLine;
        private DeviceRemover.Classes.DRLabelClass drLabelClassDriverPackageInstallerCommandLine;
        private DeviceRemover.Classes.DRButtonClass drButtonClassGetDPInstHelp;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFindFileObject;
    }
}
