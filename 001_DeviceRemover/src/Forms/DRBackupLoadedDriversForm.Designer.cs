namespace DeviceRemover.Forms
{
    partial class DRBackupLoadedDriversForm
    {
        private System.ComponentModel.IContainer components;
        private DeviceRemover.Classes.DRButtonClass buttonStartBackup;
        private DeviceRemover.Classes.DRPictureBoxClass pictureBoxBackupIcon;
        private DeviceRemover.Classes.DRLabelClass labelSysDriverBackup;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxFoundDrivers;
        private DeviceRemover.Classes.DRLabelClass labelSysBackupInfo;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassFoundDeviceDrivers;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxBackupLocation;
        private DeviceRemover.Classes.DRButtonClass buttonBackupLocation;
        private DeviceRemover.Classes.DRTextBoxClass textBoxBackupLocation;
        private System.Windows.Forms.ColumnHeader columnHeaderDriver;
        private System.Windows.Forms.ColumnHeader columnHeaderLocation;
        private DeviceRemover.Classes.DRButtonClass buttonClose;
        private DeviceRemover.Classes.DRStatusStripClass statusStripNackupDrivers;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelBackingUp;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelBackingUpInfo;
        private DeviceRemover.Classes.DRLabelClass labelBackupProgress;
        private System.Windows.Forms.ImageList imageListBackupImages;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelBytesCopied;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelBytesCopiedInfo;
        private DeviceRemover.Classes.DRSplitContainerClass splitContainerDriversAndInfFiles;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxFoundInfFilesonSystem;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassFoundInfFilesOnSystem;
        private System.Windows.Forms.ColumnHeader columnHeaderInfFile;
        private System.Windows.Forms.ColumnHeader columnHeaderInfFileLocation;
        private DeviceRemover.Classes.DRProgressBarClass drProgressBarClassBackupProgress;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxBackupInformation;
        private DeviceRemover.Classes.DRLabelClass labelApproxBackupSize;
        private DeviceRemover.Classes.DRLabelClass labelTotalFilesFound;
        private DeviceRemover.Classes.DRLabelClass labelTotalFilesFounfInfo;
        private DeviceRemover.Classes.DRLabelClass labelApproxBackupSizeInfo;
        private DeviceRemover.Classes.DRRadioButtonClass radioButtonSkipExistingFile;
        private DeviceRemover.Classes.DRCheckBoxClass checkBoxSetCompressionFlag;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxBackupOptions;
        private DeviceRemover.Classes.DRRadioButtonClass radioButtonOverwriteExistingFile;
        private System.Windows.Forms.ImageList imageListDriverImages;
        private System.Windows.Forms.ImageList imageListInfImages;
        private DeviceRemover.Classes.DRToolTipClass drToolTipClassBackupFiles;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxDrivesSpaceInfo;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassDrivesSpaceInfo;
        private System.Windows.Forms.ColumnHeader columnHeaderDrive;
        private System.Windows.Forms.ColumnHeader columnHeaderSpace;
        private System.Windows.Forms.ColumnHeader columnHeaderCanBeUsed;
        private System.Windows.Forms.ColumnHeader columnHeaderDriveType;
        private System.Windows.Forms.ColumnHeader columnHeaderDriveFormat;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRBackupLoadedDriversForm));
            this.buttonStartBackup = new DeviceRemover.Classes.DRButtonClass();
            this.pictureBoxBackupIcon = new DeviceRemover.Classes.DRPictureBoxClass();
            this.labelSysDriverBackup = new DeviceRemover.Classes.DRLabelClass();
            this.groupBoxFoundDrivers = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListViewExClassFoundDeviceDrivers = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderDriver = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLocation = new System.Windows.Forms.ColumnHeader();
            this.imageListDriverImages = new System.Windows.Forms.ImageList(this.components);
            this.imageListBackupImages = new System.Windows.Forms.ImageList(this.components);
            this.labelSysBackupInfo = new DeviceRemover.Classes.DRLabelClass();
            this.groupBoxBackupLocation = new DeviceRemover.Classes.DRGroupBoxClass();
            this.buttonBackupLocation = new DeviceRemover.Classes.DRButtonClass();
            this.textBoxBackupLocation = new DeviceRemover.Classes.DRTextBoxClass();
            this.buttonClose = new DeviceRemover.Classes.DRButtonClass();
            this.statusStripNackupDrivers = new DeviceRemover.Classes.DRStatusStripClass();
            this.toolStripStatusLabelBackingUp = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelBackingUpInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelBytesCopied = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelBytesCopiedInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.labelBackupProgress = new DeviceRemover.Classes.DRLabelClass();
            this.splitContainerDriversAndInfFiles = new DeviceRemover.Classes.DRSplitContainerClass();
            this.groupBoxFoundInfFilesonSystem = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListViewExClassFoundInfFilesOnSystem = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderInfFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderInfFileLocation = new System.Windows.Forms.ColumnHeader();
            this.imageListInfImages = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxBackupInformation = new DeviceRemover.Classes.DRGroupBoxClass();
            this.labelTotalFilesFounfInfo = new DeviceRemover.Classes.DRLabelClass();
            this.labelApproxBackupSizeInfo = new DeviceRemover.Classes.DRLabelClass();
            this.labelApproxBackupSize = new DeviceRemover.Classes.DRLabelClass();
            this.labelTotalFilesFound = new DeviceRemover.Classes.DRLabelClass();
            this.radioButtonSkipExistingFile = new DeviceRemover.Classes.DRRadioButtonClass();
            this.checkBoxSetCompressionFlag = new DeviceRemover.Classes.DRCheckBoxClass();
            this.groupBoxBackupOptions = new DeviceRemover.Classes.DRGroupBoxClass();
            this.radioButtonOverwriteExistingFile = new DeviceRemover.Classes.DRRadioButtonClass();
            this.groupBoxDrivesSpaceInfo = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListViewExClassDrivesSpaceInfo = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderDrive = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSpace = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCanBeUsed = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDriveType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDriveFormat = new System.Windows.Forms.ColumnHeader();
            this.drProgressBarClassBackupProgress = new DeviceRemover.Classes.DRProgressBarClass();
            this.drToolTipClassBackupFiles = new DeviceRemover.Classes.DRToolTipClass();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackupIcon)).BeginInit();
            this.groupBoxFoundDrivers.SuspendLayout();
            this.groupBoxBackupLocation.SuspendLayout();
            this.statusStripNackupDrivers.SuspendLayout();
            this.splitContainerDriversAndInfFiles.Panel1.SuspendLayout();
            this.splitContainerDriversAndInfFiles.Panel2.SuspendLayout();
            this.splitContainerDriversAndInfFiles.SuspendLayout();
            this.groupBoxFoundInfFilesonSystem.SuspendLayout();
            this.groupBoxBackupInformation.SuspendLayout();
            this.groupBoxBackupOptions.SuspendLayout();
            this.groupBoxDrivesSpaceInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStartBackup
            // 
            this.buttonStartBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStartBackup.ButtonExecutesPrivilegedOperation = false;
            this.buttonStartBackup.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonStartBackup.ButtonrivilegedCommandTypeStrings = null;
            this.buttonStartBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonStartBackup.Enabled = false;
            this.buttonStartBackup.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStartBackup.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
            this.buttonStartBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStartBackup.Location = new System.Drawing.Point(503, 406);
            this.buttonStartBackup.Name = "buttonStartBackup";
            this.buttonStartBackup.Size = new System.Drawing.Size(126, 23);
            this.buttonStartBackup.TabIndex = 1;
            this.buttonStartBackup.TagEx = null;
            this.buttonStartBackup.Text = "&Start Backup";
            this.buttonStartBackup.UseVisualStyleBackColor = true;
            this.buttonStartBackup.Click += new System.EventHandler(this.buttonStartBackup_Click);
            // 
            // pictureBoxBackupIcon
            // 
            this.pictureBoxBackupIcon.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.pictureBoxBackupIcon.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxBackupIcon.Name = "pictureBoxBackupIcon";
            this.pictureBoxBackupIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxBackupIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxBackupIcon.TabIndex = 2;
            this.pictureBoxBackupIcon.TabStop = false;
            this.pictureBoxBackupIcon.TagEx = null;
            // 
            // labelSysDriverBackup
            // 
            this.labelSysDriverBackup.AutoSize = true;
            this.labelSysDriverBackup.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSysDriverBackup.Location = new System.Drawing.Point(34, 9);
            this.labelSysDriverBackup.Name = "labelSysDriverBackup";
            this.labelSysDriverBackup.Size = new System.Drawing.Size(303, 22);
            this.labelSysDriverBackup.TabIndex = 3;
            this.labelSysDriverBackup.TagEx = null;
            this.labelSysDriverBackup.Text = "Loaded System Drivers Backup";
            // 
            // groupBoxFoundDrivers
            // 
            this.groupBoxFoundDrivers.Controls.Add(this.drListViewExClassFoundDeviceDrivers);
            this.groupBoxFoundDrivers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFoundDrivers.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFoundDrivers.Name = "groupBoxFoundDrivers";
            this.groupBoxFoundDrivers.Size = new System.Drawing.Size(247, 231);
            this.groupBoxFoundDrivers.TabIndex = 4;
            this.groupBoxFoundDrivers.TabStop = false;
            this.groupBoxFoundDrivers.TagEx = null;
            this.groupBoxFoundDrivers.Text = "Found Drivers on System:";
            // 
            // drListViewExClassFoundDeviceDrivers
            // 
            this.drListViewExClassFoundDeviceDrivers.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.drListViewExClassFoundDeviceDrivers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDriver,
            this.columnHeaderLocation});
            this.drListViewExClassFoundDeviceDrivers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassFoundDeviceDrivers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassFoundDeviceDrivers.DontEraseBackground = false;
            this.drListViewExClassFoundDeviceDrivers.DropDownMenuShowAllowed = false;
            this.drListViewExClassFoundDeviceDrivers.FullRowSelect = true;
            this.drListViewExClassFoundDeviceDrivers.HideSelection = false;
            this.drListViewExClassFoundDeviceDrivers.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassFoundDeviceDrivers.MouseFromMenuClicked = false;
            this.drListViewExClassFoundDeviceDrivers.MultiSelect = false;
            this.drListViewExClassFoundDeviceDrivers.Name = "drListViewExClassFoundDeviceDrivers";
            this.drListViewExClassFoundDeviceDrivers.ShowItemToolTips = true;
            this.drListViewExClassFoundDeviceDrivers.Size = new System.Drawing.Size(241, 212);
            this.drListViewExClassFoundDeviceDrivers.SmallImageList = this.imageListDriverImages;
            this.drListViewExClassFoundDeviceDrivers.TabIndex = 0;
            this.drListViewExClassFoundDeviceDrivers.TagEx = null;
            this.drListViewExClassFoundDeviceDrivers.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassFoundDeviceDrivers.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderDriver
            // 
            this.columnHeaderDriver.Text = "Driver File";
            this.columnHeaderDriver.Width = 150;
            // 
            // columnHeaderLocation
            // 
            this.columnHeaderLocation.Text = "Location";
            this.columnHeaderLocation.Width = 87;
            // 
            // imageListDriverImages
            // 
            this.imageListDriverImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDriverImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDriverImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListBackupImages
            // 
            this.imageListBackupImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListBackupImages.ImageSize = new System.Drawing.Size(14, 14);
            this.imageListBackupImages.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // labelSysBackupInfo
            // 
            this.labelSysBackupInfo.Location = new System.Drawing.Point(35, 34);
            this.labelSysBackupInfo.Name = "labelSysBackupInfo";
            this.labelSysBackupInfo.Size = new System.Drawing.Size(298, 83);
            this.labelSysBackupInfo.TabIndex = 5;
            this.labelSysBackupInfo.TagEx = null;
            this.labelSysBackupInfo.Text = resources.GetString("labelSysBackupInfo.Text");
            // 
            // groupBoxBackupLocation
            // 
            this.groupBoxBackupLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBackupLocation.Controls.Add(this.buttonBackupLocation);
            this.groupBoxBackupLocation.Controls.Add(this.textBoxBackupLocation);
            this.groupBoxBackupLocation.Location = new System.Drawing.Point(12, 360);
            this.groupBoxBackupLocation.Name = "groupBoxBackupLocation";
            this.groupBoxBackupLocation.Size = new System.Drawing.Size(749, 40);
            this.groupBoxBackupLocation.TabIndex = 6;
            this.groupBoxBackupLocation.TabStop = false;
            this.groupBoxBackupLocation.TagEx = null;
            this.groupBoxBackupLocation.Text = "Backup Location:";
            // 
            // buttonBackupLocation
            // 
            this.buttonBackupLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBackupLocation.ButtonExecutesPrivilegedOperation = false;
            this.buttonBackupLocation.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonBackupLocation.ButtonrivilegedCommandTypeStrings = null;
            this.buttonBackupLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonBackupLocation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBackupLocation.Location = new System.Drawing.Point(592, 14);
            this.buttonBackupLocation.Name = "buttonBackupLocation";
            this.buttonBackupLocation.Size = new System.Drawing.Size(151, 23);
            this.buttonBackupLocation.TabIndex = 0;
            this.buttonBackupLocation.TagEx = null;
            this.buttonBackupLocation.Text = "Set Backup Location ...";
            this.buttonBackupLocation.UseVisualStyleBackColor = true;
            this.buttonBackupLocation.Click += new System.EventHandler(this.buttonBackupLocation_Click);
            // 
            // textBoxBackupLocation
            // 
            this.textBoxBackupLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBackupLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.textBoxBackupLocation.EmptyTextMessage = null;
            this.textBoxBackupLocation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBackupLocation.Location = new System.Drawing.Point(6, 14);
            this.textBoxBackupLocation.Name = "textBoxBackupLocation";
            this.textBoxBackupLocation.ReadOnly = true;
            this.textBoxBackupLocation.Size = new System.Drawing.Size(580, 20);
            this.textBoxBackupLocation.TabIndex = 1;
            this.textBoxBackupLocation.TagEx = null;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.ButtonExecutesPrivilegedOperation = false;
            this.buttonClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonClose.ButtonrivilegedCommandTypeStrings = null;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(635, 406);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(126, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.TagEx = null;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // statusStripNackupDrivers
            // 
            this.statusStripNackupDrivers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelBackingUp,
            this.toolStripStatusLabelBackingUpInfo,
            this.toolStripStatusLabelBytesCopied,
            this.toolStripStatusLabelBytesCopiedInfo});
            this.statusStripNackupDrivers.Location = new System.Drawing.Point(0, 436);
            this.statusStripNackupDrivers.Name = "statusStripNackupDrivers";
            this.statusStripNackupDrivers.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStripNackupDrivers.ShowItemToolTips = true;
            this.statusStripNackupDrivers.Size = new System.Drawing.Size(773, 22);
            this.statusStripNackupDrivers.TabIndex = 8;
            this.statusStripNackupDrivers.TagEx = null;
            // 
            // toolStripStatusLabelBackingUp
            // 
            this.toolStripStatusLabelBackingUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelBackingUp.Name = "toolStripStatusLabelBackingUp";
            this.toolStripStatusLabelBackingUp.Size = new System.Drawing.Size(72, 17);
            this.toolStripStatusLabelBackingUp.TagEx = null;
            this.toolStripStatusLabelBackingUp.Text = "Backing Up:";
            // 
            // toolStripStatusLabelBackingUpInfo
            // 
            this.toolStripStatusLabelBackingUpInfo.Name = "toolStripStatusLabelBackingUpInfo";
            this.toolStripStatusLabelBackingUpInfo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripStatusLabelBackingUpInfo.Size = new System.Drawing.Size(559, 17);
            this.toolStripStatusLabelBackingUpInfo.Spring = true;
            this.toolStripStatusLabelBackingUpInfo.TagEx = null;
            this.toolStripStatusLabelBackingUpInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelBytesCopied
            // 
            this.toolStripStatusLabelBytesCopied.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelBytesCopied.Name = "toolStripStatusLabelBytesCopied";
            this.toolStripStatusLabelBytesCopied.Size = new System.Drawing.Size(116, 17);
            this.toolStripStatusLabelBytesCopied.TagEx = null;
            this.toolStripStatusLabelBytesCopied.Text = "Mega Bytes copied:";
            // 
            // toolStripStatusLabelBytesCopiedInfo
            // 
            this.toolStripStatusLabelBytesCopiedInfo.Name = "toolStripStatusLabelBytesCopiedInfo";
            this.toolStripStatusLabelBytesCopiedInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelBytesCopiedInfo.TagEx = null;
            this.toolStripStatusLabelBytesCopiedInfo.Text = "-";
            // 
            // labelBackupProgress
            // 
            this.labelBackupProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelBackupProgress.AutoSize = true;
            this.labelBackupProgress.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackupProgress.Location = new System.Drawing.Point(9, 410);
            this.labelBackupProgress.Name = "labelBackupProgress";
            this.labelBackupProgress.Size = new System.Drawing.Size(62, 14);
            this.labelBackupProgress.TabIndex = 9;
            this.labelBackupProgress.TagEx = null;
            this.labelBackupProgress.Text = "Progress:";
            // 
            // splitContainerDriversAndInfFiles
            // 
            this.splitContainerDriversAndInfFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerDriversAndInfFiles.Location = new System.Drawing.Point(12, 123);
            this.splitContainerDriversAndInfFiles.Name = "splitContainerDriversAndInfFiles";
            // 
            // splitContainerDriversAndInfFiles.Panel1
            // 
            this.splitContainerDriversAndInfFiles.Panel1.Controls.Add(this.groupBoxFoundDrivers);
            // 
            // splitContainerDriversAndInfFiles.Panel2
            // 
            this.splitContainerDriversAndInfFiles.Panel2.Controls.Add(this.groupBoxFoundInfFilesonSystem);
            this.splitContainerDriversAndInfFiles.Size = new System.Drawing.Size(508, 231);
            this.splitContainerDriversAndInfFiles.SplitterDistance = 247;
            this.splitContainerDriversAndInfFiles.TabIndex = 11;
            this.splitContainerDriversAndInfFiles.TagEx = null;
            // 
            // groupBoxFoundInfFilesonSystem
            // 
            this.groupBoxFoundInfFilesonSystem.Controls.Add(this.drListViewExClassFoundInfFilesOnSystem);
            this.groupBoxFoundInfFilesonSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFoundInfFilesonSystem.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFoundInfFilesonSystem.Name = "groupBoxFoundInfFilesonSystem";
            this.groupBoxFoundInfFilesonSystem.Size = new System.Drawing.Size(257, 231);
            this.groupBoxFoundInfFilesonSystem.TabIndex = 5;
            this.groupBoxFoundInfFilesonSystem.TabStop = false;
            this.groupBoxFoundInfFilesonSystem.TagEx = null;
            this.groupBoxFoundInfFilesonSystem.Text = "Found Inf-Files on System:";
            // 
            // drListViewExClassFoundInfFilesOnSystem
            // 
            this.drListViewExClassFoundInfFilesOnSystem.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.drListViewExClassFoundInfFilesOnSystem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderInfFile,
            this.columnHeaderInfFileLocation});
            this.drListViewExClassFoundInfFilesOnSystem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassFoundInfFilesOnSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassFoundInfFilesOnSystem.DontEraseBackground = false;
            this.drListViewExClassFoundInfFilesOnSystem.DropDownMenuShowAllowed = false;
            this.drListViewExClassFoundInfFilesOnSystem.FullRowSelect = true;
            this.drListViewExClassFoundInfFilesOnSystem.HideSelection = false;
            this.drListViewExClassFoundInfFilesOnSystem.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassFoundInfFilesOnSystem.MouseFromMenuClicked = false;
            this.drListViewExClassFoundInfFilesOnSystem.MultiSelect = false;
            this.drListViewExClassFoundInfFilesOnSystem.Name = "drListViewExClassFoundInfFilesOnSystem";
            this.drListViewExClassFoundInfFilesOnSystem.ShowItemToolTips = true;
            this.drListViewExClassFoundInfFilesOnSystem.Size = new System.Drawing.Size(251, 212);
            this.drListViewExClassFoundInfFilesOnSystem.SmallImageList = this.imageListInfImages;
            this.drListViewExClassFoundInfFilesOnSystem.TabIndex = 0;
            this.drListViewExClassFoundInfFilesOnSystem.TagEx = null;
            this.drListViewExClassFoundInfFilesOnSystem.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassFoundInfFilesOnSystem.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderInfFile
            // 
            this.columnHeaderInfFile.Text = "Inf Directory File";
            this.columnHeaderInfFile.Width = 150;
            // 
            // columnHeaderInfFileLocation
            // 
            this.columnHeaderInfFileLocation.Text = "Location";
            this.columnHeaderInfFileLocation.Width = 97;
            // 
            // imageListInfImages
            // 
            this.imageListInfImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListInfImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListInfImages.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // groupBoxBackupInformation
            // 
            this.groupBoxBackupInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBackupInformation.Controls.Add(this.labelTotalFilesFounfInfo);
            this.groupBoxBackupInformation.Controls.Add(this.labelApproxBackupSizeInfo);
            this.groupBoxBackupInformation.Controls.Add(this.labelApproxBackupSize);
            this.groupBoxBackupInformation.Controls.Add(this.labelTotalFilesFound);
            this.groupBoxBackupInformation.Location = new System.Drawing.Point(531, 9);
            this.groupBoxBackupInformation.Name = "groupBoxBackupInformation";
            this.groupBoxBackupInformation.Size = new System.Drawing.Size(230, 108);
            this.groupBoxBackupInformation.TabIndex = 13;
            this.groupBoxBackupInformation.TabStop = false;
            this.groupBoxBackupInformation.TagEx = null;
            this.groupBoxBackupInformation.Text = "Backup Information Details:";
            // 
            // labelTotalFilesFounfInfo
            // 
            this.labelTotalFilesFounfInfo.AutoSize = true;
            this.labelTotalFilesFounfInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalFilesFounfInfo.ForeColor = System.Drawing.Color.Navy;
            this.labelTotalFilesFounfInfo.Location = new System.Drawing.Point(122, 20);
            this.labelTotalFilesFounfInfo.Name = "labelTotalFilesFounfInfo";
            this.labelTotalFilesFounfInfo.Size = new System.Drawing.Size(11, 14);
            this.labelTotalFilesFounfInfo.TabIndex = 3;
            this.labelTotalFilesFounfInfo.TagEx = null;
            this.labelTotalFilesFounfInfo.Text = "-";
            // 
            // labelApproxBackupSizeInfo
            // 
            this.labelApproxBackupSizeInfo.AutoSize = true;
            this.labelApproxBackupSizeInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelApproxBackupSizeInfo.ForeColor = System.Drawing.Color.Navy;
            this.labelApproxBackupSizeInfo.Location = new System.Drawing.Point(139, 64);
            this.labelApproxBackupSizeInfo.Name = "labelApproxBackupSizeInfo";
            this.labelApproxBackupSizeInfo.Size = new System.Drawing.Size(11, 14);
            this.labelApproxBackupSizeInfo.TabIndex = 2;
            this.labelApproxBackupSizeInfo.TagEx = null;
            this.labelApproxBackupSizeInfo.Text = "-";
            // 
            // labelApproxBackupSize
            // 
            this.labelApproxBackupSize.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.labelApproxBackupSize.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelApproxBackupSize.Location = new System.Drawing.Point(11, 39);
            this.labelApproxBackupSize.Name = "labelApproxBackupSize";
            this.labelApproxBackupSize.Size = new System.Drawing.Size(139, 48);
            this.labelApproxBackupSize.TabIndex = 1;
            this.labelApproxBackupSize.TagEx = null;
            this.labelApproxBackupSize.Text = "Approximative Files/Backup Size (MB):";
            this.labelApproxBackupSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTotalFilesFound
            // 
            this.labelTotalFilesFound.Image = global::DeviceRemover.Properties.Resources.DRGridlines;
            this.labelTotalFilesFound.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTotalFilesFound.Location = new System.Drawing.Point(11, 16);
            this.labelTotalFilesFound.Name = "labelTotalFilesFound";
            this.labelTotalFilesFound.Size = new System.Drawing.Size(136, 23);
            this.labelTotalFilesFound.TabIndex = 0;
            this.labelTotalFilesFound.TagEx = null;
            this.labelTotalFilesFound.Text = "Total files found:";
            this.labelTotalFilesFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButtonSkipExistingFile
            // 
            this.radioButtonSkipExistingFile.AutoSize = true;
            this.radioButtonSkipExistingFile.Checked = true;
            this.radioButtonSkipExistingFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonSkipExistingFile.Location = new System.Drawing.Point(16, 42);
            this.radioButtonSkipExistingFile.Name = "radioButtonSkipExistingFile";
            this.radioButtonSkipExistingFile.Size = new System.Drawing.Size(102, 18);
            this.radioButtonSkipExistingFile.TabIndex = 4;
            this.radioButtonSkipExistingFile.TabStop = true;
            this.radioButtonSkipExistingFile.TagEx = null;
            this.radioButtonSkipExistingFile.Text = "Skip existing file";
            this.radioButtonSkipExistingFile.UseVisualStyleBackColor = true;
            this.radioButtonSkipExistingFile.CheckedChanged += new System.EventHandler(this.radioButtonSkipExistingFile_CheckedChanged);
            // 
            // checkBoxSetCompressionFlag
            // 
            this.checkBoxSetCompressionFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxSetCompressionFlag.Location = new System.Drawing.Point(16, 64);
            this.checkBoxSetCompressionFlag.Name = "checkBoxSetCompressionFlag";
            this.checkBoxSetCompressionFlag.Size = new System.Drawing.Size(133, 40);
            this.checkBoxSetCompressionFlag.TabIndex = 4;
            this.checkBoxSetCompressionFlag.TagEx = null;
            this.checkBoxSetCompressionFlag.Text = "Set Compression Flag on Backed Up File";
            this.checkBoxSetCompressionFlag.UseVisualStyleBackColor = true;
            this.checkBoxSetCompressionFlag.CheckedChanged += new System.EventHandler(this.checkBoxSetCompressionFlag_CheckedChanged);
            // 
            // groupBoxBackupOptions
            // 
            this.groupBoxBackupOptions.Controls.Add(this.radioButtonOverwriteExistingFile);
            this.groupBoxBackupOptions.Controls.Add(this.radioButtonSkipExistingFile);
            this.groupBoxBackupOptions.Controls.Add(this.checkBoxSetCompressionFlag);
            this.groupBoxBackupOptions.Location = new System.Drawing.Point(365, 9);
            this.groupBoxBackupOptions.Name = "groupBoxBackupOptions";
            this.groupBoxBackupOptions.Size = new System.Drawing.Size(155, 108);
            this.groupBoxBackupOptions.TabIndex = 14;
            this.groupBoxBackupOptions.TabStop = false;
            this.groupBoxBackupOptions.TagEx = null;
            this.groupBoxBackupOptions.Text = "Backup Options:";
            // 
            // radioButtonOverwriteExistingFile
            // 
            this.radioButtonOverwriteExistingFile.AutoSize = true;
            this.radioButtonOverwriteExistingFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonOverwriteExistingFile.Location = new System.Drawing.Point(16, 18);
            this.radioButtonOverwriteExistingFile.Name = "radioButtonOverwriteExistingFile";
            this.radioButtonOverwriteExistingFile.Size = new System.Drawing.Size(133, 18);
            this.radioButtonOverwriteExistingFile.TabIndex = 5;
            this.radioButtonOverwriteExistingFile.TagEx = null;
            this.radioButtonOverwriteExistingFile.Text = "Overwrite existing File";
            this.radioButtonOverwriteExistingFile.UseVisualStyleBackColor = true;
            this.radioButtonOverwriteExistingFile.CheckedChanged += new System.EventHandler(this.radioButtonOverwriteExistingFile_CheckedChanged);
            // 
            // groupBoxDrivesSpaceInfo
            // 
            this.groupBoxDrivesSpaceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDrivesSpaceInfo.Controls.Add(this.drListViewExClassDrivesSpaceInfo);
            this.groupBoxDrivesSpaceInfo.Location = new System.Drawing.Point(526, 123);
            this.groupBoxDrivesSpaceInfo.Name = "groupBoxDrivesSpaceInfo";
            this.groupBoxDrivesSpaceInfo.Size = new System.Drawing.Size(235, 231);
            this.groupBoxDrivesSpaceInfo.TabIndex = 15;
            this.groupBoxDrivesSpaceInfo.TabStop = false;
            this.groupBoxDrivesSpaceInfo.TagEx = null;
            this.groupBoxDrivesSpaceInfo.Text = "Drives Space Info:";
            // 
            // drListViewExClassDrivesSpaceInfo
            // 
            this.drListViewExClassDrivesSpaceInfo.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.drListViewExClassDrivesSpaceInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDrive,
            this.columnHeaderSpace,
            this.columnHeaderCanBeUsed,
            this.columnHeaderDriveType,
            this.columnHeaderDriveFormat});
            this.drListViewExClassDrivesSpaceInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassDrivesSpaceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassDrivesSpaceInfo.DontEraseBackground = false;
            this.drListViewExClassDrivesSpaceInfo.DropDownMenuShowAllowed = false;
            this.drListViewExClassDrivesSpaceInfo.FullRowSelect = true;
            this.drListViewExClassDrivesSpaceInfo.HideSelection = false;
            this.drListViewExClassDrivesSpaceInfo.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassDrivesSpaceInfo.MouseFromMenuClicked = false;
            this.drListViewExClassDrivesSpaceInfo.MultiSelect = false;
            this.drListViewExClassDrivesSpaceInfo.Name = "drListViewExClassDrivesSpaceInfo";
            this.drListViewExClassDrivesSpaceInfo.ShowItemToolTips = true;
            this.drListViewExClassDrivesSpaceInfo.Size = new System.Drawing.Size(229, 212);
            this.drListViewExClassDrivesSpaceInfo.TabIndex = 1;
            this.drListViewExClassDrivesSpaceInfo.TagEx = null;
            this.drListViewExClassDrivesSpaceInfo.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassDrivesSpaceInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderDrive
            // 
            this.columnHeaderDrive.Text = "Drive";
            this.columnHeaderDrive.Width = 67;
            // 
            // columnHeaderSpace
            // 
            this.columnHeaderSpace.Text = "Free Space (MB)";
            this.columnHeaderSpace.Width = 75;
            // 
            // columnHeaderCanBeUsed
            // 
            this.columnHeaderCanBeUsed.Text = "Can be used";
            this.columnHeaderCanBeUsed.Width = 83;
            // 
            // columnHeaderDriveType
            // 
            this.columnHeaderDriveType.Text = "Drive Type";
            this.columnHeaderDriveType.Width = 82;
            // 
            // columnHeaderDriveFormat
            // 
            this.columnHeaderDriveFormat.Text = "Drive Format";
            this.columnHeaderDriveFormat.Width = 73;
            // 
            // drProgressBarClassBackupProgress
            // 
            this.drProgressBarClassBackupProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drProgressBarClassBackupProgress.ForeColor = System.Drawing.Color.DarkGreen;
            this.drProgressBarClassBackupProgress.Location = new System.Drawing.Point(77, 410);
            this.drProgressBarClassBackupProgress.Name = "drProgressBarClassBackupProgress";
            this.drProgressBarClassBackupProgress.Size = new System.Drawing.Size(420, 18);
            this.drProgressBarClassBackupProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.drProgressBarClassBackupProgress.TabIndex = 12;
            this.drProgressBarClassBackupProgress.TagEx = null;
            // 
            // drToolTipClassBackupFiles
            // 
            this.drToolTipClassBackupFiles.ShowAlways = true;
            this.drToolTipClassBackupFiles.TagEx = null;
            this.drToolTipClassBackupFiles.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.drToolTipClassBackupFiles.ToolTipTitle = "Backup file Info";
            // 
            // DRBackupLoadedDriversForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(773, 458);
            this.Controls.Add(this.groupBoxDrivesSpaceInfo);
            this.Controls.Add(this.groupBoxBackupOptions);
            this.Controls.Add(this.groupBoxBackupInformation);
            this.Controls.Add(this.drProgressBarClassBackupProgress);
            this.Controls.Add(this.splitContainerDriversAndInfFiles);
            this.Controls.Add(this.labelBackupProgress);
            this.Controls.Add(this.statusStripNackupDrivers);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxBackupLocation);
            this.Controls.Add(this.labelSysBackupInfo);
            this.Controls.Add(this.labelSysDriverBackup);
            this.Controls.Add(this.pictureBoxBackupIcon);
            this.Controls.Add(this.buttonStartBackup);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "DRBackupLoadedDriversForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "-";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRBackupDriversForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackupIcon)).EndInit();
            this.groupBoxFoundDrivers.ResumeLayout(false);
            this.groupBoxBackupLocation.ResumeLayout(false);
            this.groupBoxBackupLocation.PerformLayout();
            this.statusStripNackupDrivers.ResumeLayout(false);
            this.statusStripNackupDrivers.PerformLayout();
            this.splitContainerDriversAndInfFiles.Panel1.ResumeLayout(false);
            this.splitContainerDriversAndInfFiles.Panel2.ResumeLayout(false);
            this.splitContainerDriversAndInfFiles.ResumeLayout(false);
            this.groupBoxFoundInfFilesonSystem.ResumeLayout(false);
            this.groupBoxBackupInformation.ResumeLayout(false);
            this.groupBoxBackupInformation.PerformLayout();
            this.groupBoxBackupOptions.ResumeLayout(false);
            this.groupBoxBackupOptions.PerformLayout();
            this.groupBoxDrivesSpaceInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
