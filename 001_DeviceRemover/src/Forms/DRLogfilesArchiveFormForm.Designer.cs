namespace DeviceRemover.Forms
{
    partial class DRLogfilesArchiveFormForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRLogfilesArchiveFormForm));
            this.buttonClose = new DeviceRemover.Classes.DRButtonClass();
            this.menuStripDRMainMenuStrip = new DeviceRemover.Classes.DRMenuStripClass();
            this.fileToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.hideToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.viewToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.gridlinesToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassWordWrap = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripSeparator1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassReloadLogFilesList = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.statusStripDRDeviceEventsMainStatusStrip = new DeviceRemover.Classes.DRStatusStripClass();
            this.toolStripStatusLabelFileName = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileNameInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileCreated = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileCreatedInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileLastWrite = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFileLastWriteInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelDateAndTime = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.timerGeneric500Timer = new System.Windows.Forms.Timer(this.components);
            this.splitContainerFilesAndContent = new DeviceRemover.Classes.DRSplitContainerClass();
            this.splitContainerFilesAndProperties = new DeviceRemover.Classes.DRSplitContainerClass();
            this.groupBoxAvailableLogFiles = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListViewExClassAvailableLogfiles = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileCreated = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileLastAccess = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileSize = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripLogFilesMenu = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.deleteFileToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.openInExternalApplicationToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.openWithApplicationToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.imageListLogfiles = new System.Windows.Forms.ImageList(this.components);
            this.buttonDeleteSelected = new DeviceRemover.Classes.DRButtonClass();
            this.buttonOpenSlelectedWithNotepad = new DeviceRemover.Classes.DRButtonClass();
            this.groupBoxFileProperty = new DeviceRemover.Classes.DRGroupBoxClass();
            this.propertyGridFileProperties = new DeviceRemover.Classes.DRPropertyGridClass();
            this.groupBoxLogFileContent = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRichTextBoxExClassLogFileContent = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.fileSystemWatcherLogFileCreationWatcher = new System.IO.FileSystemWatcher();
            this.buttonOpenLogfilesFolder = new DeviceRemover.Classes.DRButtonClass();
            this.buttonDeleteAllFilesInLogfilesDirectory = new DeviceRemover.Classes.DRButtonClass();
            this.drCheckBoxClassMoveFileToRecycleBin = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drTabControlClassLogfiles = new DeviceRemover.Classes.DRTabControlClass();
            this.tabPageApplicationLogfiles = new DeviceRemover.Classes.DRTabPageClass();
            this.tabPageApplicationDebugLog = new DeviceRemover.Classes.DRTabPageClass();
            this.drCheckBoxClassScrollToEndOnRefresh = new DeviceRemover.Classes.DRCheckBoxClass();
            this.refreshViewdrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.drRichTextBoxExClassApplicationDebugLog = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drButtonClassReloadLogFilesList = new DeviceRemover.Classes.DRButtonClass();
            this.menuStripDRMainMenuStrip.SuspendLayout();
            this.statusStripDRDeviceEventsMainStatusStrip.SuspendLayout();
            this.splitContainerFilesAndContent.Panel1.SuspendLayout();
            this.splitContainerFilesAndContent.Panel2.SuspendLayout();
            this.splitContainerFilesAndContent.SuspendLayout();
            this.splitContainerFilesAndProperties.Panel1.SuspendLayout();
            this.splitContainerFilesAndProperties.Panel2.SuspendLayout();
            this.splitContainerFilesAndProperties.SuspendLayout();
            this.groupBoxAvailableLogFiles.SuspendLayout();
            this.contextMenuStripLogFilesMenu.SuspendLayout();
            this.groupBoxFileProperty.SuspendLayout();
            this.groupBoxLogFileContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherLogFileCreationWatcher)).BeginInit();
            this.drTabControlClassLogfiles.SuspendLayout();
            this.tabPageApplicationLogfiles.SuspendLayout();
            this.tabPageApplicationDebugLog.SuspendLayout();
            this.SuspendLayout();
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
            this.buttonClose.Location = new System.Drawing.Point(708, 418);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.TagEx = null;
            this.buttonClose.Text = "&Hide";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // menuStripDRMainMenuStrip
            // 
            this.menuStripDRMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.menuStripDRMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStripDRMainMenuStrip.Name = "menuStripDRMainMenuStrip";
            this.menuStripDRMainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStripDRMainMenuStrip.Size = new System.Drawing.Size(795, 24);
            this.menuStripDRMainMenuStrip.TabIndex = 4;
            this.menuStripDRMainMenuStrip.TagEx = null;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideToolStripMenuItem});
            this.fileToolStripMenuItem.MenuItemAvailableForUser = true;
            this.fileToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.fileToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.fileToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.TagEx = null;
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.hideToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.hideToolStripMenuItem.MenuItemAvailableForUser = true;
            this.hideToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.hideToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.hideToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.hideToolStripMenuItem.TagEx = null;
            this.hideToolStripMenuItem.Text = "&Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.gridlinesToolStripMenuItem,
            this.drToolStripSeparatorClass2,
            this.drToolStripMenuItemClassWordWrap,
            this.toolStripSeparator1,
            this.drToolStripMenuItemClassReloadLogFilesList});
            this.viewToolStripMenuItem.MenuItemAvailableForUser = true;
            this.viewToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.viewToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.viewToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.TagEx = null;
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // topmostToolStripMenuItem
            // 
            this.topmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = global::DeviceRemover.Properties.Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(163, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            // 
            // gridlinesToolStripMenuItem
            // 
            this.gridlinesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRGridlines;
            this.gridlinesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gridlinesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.gridlinesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.gridlinesToolStripMenuItem.Name = "gridlinesToolStripMenuItem";
            this.gridlinesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.gridlinesToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.gridlinesToolStripMenuItem.TagEx = null;
            this.gridlinesToolStripMenuItem.Text = "Gridlines";
            this.gridlinesToolStripMenuItem.Click += new System.EventHandler(this.gridlinesToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(160, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            this.drToolStripSeparatorClass2.Visible = false;
            // 
            // drToolStripMenuItemClassWordWrap
            // 
            this.drToolStripMenuItemClassWordWrap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassWordWrap.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassWordWrap.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassWordWrap.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassWordWrap.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassWordWrap.Name = "drToolStripMenuItemClassWordWrap";
            this.drToolStripMenuItemClassWordWrap.Size = new System.Drawing.Size(163, 22);
            this.drToolStripMenuItemClassWordWrap.TagEx = null;
            this.drToolStripMenuItemClassWordWrap.Text = "Wordwrap";
            this.drToolStripMenuItemClassWordWrap.Visible = false;
            this.drToolStripMenuItemClassWordWrap.Click += new System.EventHandler(this.drToolStripMenuItemClassWordWrap_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(160, 6);
            this.toolStripSeparator1.TagEx = null;
            // 
            // drToolStripMenuItemClassReloadLogFilesList
            // 
            this.drToolStripMenuItemClassReloadLogFilesList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drToolStripMenuItemClassReloadLogFilesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassReloadLogFilesList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassReloadLogFilesList.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassReloadLogFilesList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassReloadLogFilesList.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassReloadLogFilesList.Name = "drToolStripMenuItemClassReloadLogFilesList";
            this.drToolStripMenuItemClassReloadLogFilesList.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.drToolStripMenuItemClassReloadLogFilesList.Size = new System.Drawing.Size(163, 22);
            this.drToolStripMenuItemClassReloadLogFilesList.TagEx = null;
            this.drToolStripMenuItemClassReloadLogFilesList.Text = "&Reload";
            this.drToolStripMenuItemClassReloadLogFilesList.Click += new System.EventHandler(this.drToolStripMenuItemClassReloadLogFilesList_Click);
            // 
            // statusStripDRDeviceEventsMainStatusStrip
            // 
            this.statusStripDRDeviceEventsMainStatusStrip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStripDRDeviceEventsMainStatusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStripDRDeviceEventsMainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelFileName,
            this.toolStripStatusLabelFileNameInfo,
            this.toolStripStatusLabelFileCreated,
            this.toolStripStatusLabelFileCreatedInfo,
            this.toolStripStatusLabelFileLastWrite,
            this.toolStripStatusLabelFileLastWriteInfo,
            this.toolStripStatusLabelDateAndTime});
            this.statusStripDRDeviceEventsMainStatusStrip.Location = new System.Drawing.Point(0, 457);
            this.statusStripDRDeviceEventsMainStatusStrip.Name = "statusStripDRDeviceEventsMainStatusStrip";
            this.statusStripDRDeviceEventsMainStatusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStripDRDeviceEventsMainStatusStrip.ShowItemToolTips = true;
            this.statusStripDRDeviceEventsMainStatusStrip.Size = new System.Drawing.Size(795, 22);
            this.statusStripDRDeviceEventsMainStatusStrip.TabIndex = 6;
            this.statusStripDRDeviceEventsMainStatusStrip.TagEx = null;
            // 
            // toolStripStatusLabelFileName
            // 
            this.toolStripStatusLabelFileName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelFileName.Name = "toolStripStatusLabelFileName";
            this.toolStripStatusLabelFileName.Size = new System.Drawing.Size(63, 17);
            this.toolStripStatusLabelFileName.TagEx = null;
            this.toolStripStatusLabelFileName.Text = "File Name:";
            this.toolStripStatusLabelFileName.ToolTipText = "File Name:";
            // 
            // toolStripStatusLabelFileNameInfo
            // 
            this.toolStripStatusLabelFileNameInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelFileNameInfo.Name = "toolStripStatusLabelFileNameInfo";
            this.toolStripStatusLabelFileNameInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelFileNameInfo.TagEx = null;
            this.toolStripStatusLabelFileNameInfo.Text = "-";
            this.toolStripStatusLabelFileNameInfo.ToolTipText = "-";
            // 
            // toolStripStatusLabelFileCreated
            // 
            this.toolStripStatusLabelFileCreated.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelFileCreated.Name = "toolStripStatusLabelFileCreated";
            this.toolStripStatusLabelFileCreated.Size = new System.Drawing.Size(76, 17);
            this.toolStripStatusLabelFileCreated.TagEx = null;
            this.toolStripStatusLabelFileCreated.Text = "File Created:";
            this.toolStripStatusLabelFileCreated.ToolTipText = "File Created:";
            // 
            // toolStripStatusLabelFileCreatedInfo
            // 
            this.toolStripStatusLabelFileCreatedInfo.Name = "toolStripStatusLabelFileCreatedInfo";
            this.toolStripStatusLabelFileCreatedInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelFileCreatedInfo.TagEx = null;
            this.toolStripStatusLabelFileCreatedInfo.Text = "-";
            this.toolStripStatusLabelFileCreatedInfo.ToolTipText = "-";
            // 
            // toolStripStatusLabelFileLastWrite
            // 
            this.toolStripStatusLabelFileLastWrite.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelFileLastWrite.Name = "toolStripStatusLabelFileLastWrite";
            this.toolStripStatusLabelFileLastWrite.Size = new System.Drawing.Size(84, 17);
            this.toolStripStatusLabelFileLastWrite.TagEx = null;
            this.toolStripStatusLabelFileLastWrite.Text = "File last Write:";
            this.toolStripStatusLabelFileLastWrite.ToolTipText = "File last Write:";
            // 
            // toolStripStatusLabelFileLastWriteInfo
            // 
            this.toolStripStatusLabelFileLastWriteInfo.Name = "toolStripStatusLabelFileLastWriteInfo";
            this.toolStripStatusLabelFileLastWriteInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelFileLastWriteInfo.TagEx = null;
            this.toolStripStatusLabelFileLastWriteInfo.Text = "-";
            this.toolStripStatusLabelFileLastWriteInfo.ToolTipText = "-";
            // 
            // toolStripStatusLabelDateAndTime
            // 
            this.toolStripStatusLabelDateAndTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelDateAndTime.Name = "toolStripStatusLabelDateAndTime";
            this.toolStripStatusLabelDateAndTime.Size = new System.Drawing.Size(524, 17);
            this.toolStripStatusLabelDateAndTime.Spring = true;
            this.toolStripStatusLabelDateAndTime.TagEx = null;
            this.toolStripStatusLabelDateAndTime.Text = "-";
            this.toolStripStatusLabelDateAndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabelDateAndTime.ToolTipText = "-";
            // 
            // timerGeneric500Timer
            // 
            this.timerGeneric500Timer.Enabled = true;
            this.timerGeneric500Timer.Interval = 500;
            this.timerGeneric500Timer.Tick += new System.EventHandler(this.timerGeneric500Timer_Tick);
            // 
            // splitContainerFilesAndContent
            // 
            this.splitContainerFilesAndContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerFilesAndContent.Location = new System.Drawing.Point(3, 3);
            this.splitContainerFilesAndContent.Name = "splitContainerFilesAndContent";
            this.splitContainerFilesAndContent.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerFilesAndContent.Panel1
            // 
            this.splitContainerFilesAndContent.Panel1.Controls.Add(this.splitContainerFilesAndProperties);
            // 
            // splitContainerFilesAndContent.Panel2
            // 
            this.splitContainerFilesAndContent.Panel2.Controls.Add(this.groupBoxLogFileContent);
            this.splitContainerFilesAndContent.Size = new System.Drawing.Size(757, 352);
            this.splitContainerFilesAndContent.SplitterDistance = 198;
            this.splitContainerFilesAndContent.TabIndex = 7;
            this.splitContainerFilesAndContent.TagEx = null;
            // 
            // splitContainerFilesAndProperties
            // 
            this.splitContainerFilesAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerFilesAndProperties.Location = new System.Drawing.Point(0, 0);
            this.splitContainerFilesAndProperties.Name = "splitContainerFilesAndProperties";
            // 
            // splitContainerFilesAndProperties.Panel1
            // 
            this.splitContainerFilesAndProperties.Panel1.Controls.Add(this.groupBoxAvailableLogFiles);
            this.splitContainerFilesAndProperties.Panel1.Controls.Add(this.buttonDeleteSelected);
            this.splitContainerFilesAndProperties.Panel1.Controls.Add(this.buttonOpenSlelectedWithNotepad);
            // 
            // splitContainerFilesAndProperties.Panel2
            // 
            this.splitContainerFilesAndProperties.Panel2.Controls.Add(this.groupBoxFileProperty);
            this.splitContainerFilesAndProperties.Size = new System.Drawing.Size(757, 198);
            this.splitContainerFilesAndProperties.SplitterDistance = 394;
            this.splitContainerFilesAndProperties.TabIndex = 2;
            this.splitContainerFilesAndProperties.TagEx = null;
            // 
            // groupBoxAvailableLogFiles
            // 
            this.groupBoxAvailableLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAvailableLogFiles.Controls.Add(this.drListViewExClassAvailableLogfiles);
            this.groupBoxAvailableLogFiles.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAvailableLogFiles.Name = "groupBoxAvailableLogFiles";
            this.groupBoxAvailableLogFiles.Size = new System.Drawing.Size(394, 158);
            this.groupBoxAvailableLogFiles.TabIndex = 2;
            this.groupBoxAvailableLogFiles.TabStop = false;
            this.groupBoxAvailableLogFiles.TagEx = null;
            this.groupBoxAvailableLogFiles.Text = "Available Log Files:";
            // 
            // drListViewExClassAvailableLogfiles
            // 
            this.drListViewExClassAvailableLogfiles.AllowColumnReorder = true;
            this.drListViewExClassAvailableLogfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderFileCreated,
            this.columnHeaderFileLastAccess,
            this.columnHeaderFileSize});
            this.drListViewExClassAvailableLogfiles.ContextMenuStrip = this.contextMenuStripLogFilesMenu;
            this.drListViewExClassAvailableLogfiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassAvailableLogfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassAvailableLogfiles.DontEraseBackground = false;
            this.drListViewExClassAvailableLogfiles.DropDownMenuShowAllowed = false;
            this.drListViewExClassAvailableLogfiles.FullRowSelect = true;
            this.drListViewExClassAvailableLogfiles.HideSelection = false;
            this.drListViewExClassAvailableLogfiles.ListViewDescription = null;
            this.drListViewExClassAvailableLogfiles.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassAvailableLogfiles.MouseFromMenuClicked = false;
            this.drListViewExClassAvailableLogfiles.MultiSelect = false;
            this.drListViewExClassAvailableLogfiles.Name = "drListViewExClassAvailableLogfiles";
            this.drListViewExClassAvailableLogfiles.OverrideDoubleClick = false;
            this.drListViewExClassAvailableLogfiles.ShowItemToolTips = true;
            this.drListViewExClassAvailableLogfiles.Size = new System.Drawing.Size(388, 139);
            this.drListViewExClassAvailableLogfiles.SmallImageList = this.imageListLogfiles;
            this.drListViewExClassAvailableLogfiles.TabIndex = 0;
            this.drListViewExClassAvailableLogfiles.TagEx = null;
            this.drListViewExClassAvailableLogfiles.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassAvailableLogfiles.View = System.Windows.Forms.View.Details;
            this.drListViewExClassAvailableLogfiles.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassAvailableLogfiles_SelectedIndexChanged);
            this.drListViewExClassAvailableLogfiles.DoubleClick += new System.EventHandler(this.drListViewExClassAvailableLogfiles_DoubleClick);
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "File Name";
            this.columnHeaderFileName.Width = 97;
            // 
            // columnHeaderFileCreated
            // 
            this.columnHeaderFileCreated.Text = "File Created";
            this.columnHeaderFileCreated.Width = 95;
            // 
            // columnHeaderFileLastAccess
            // 
            this.columnHeaderFileLastAccess.Text = "File Last Write";
            this.columnHeaderFileLastAccess.Width = 105;
            // 
            // columnHeaderFileSize
            // 
            this.columnHeaderFileSize.Text = "File Size";
            this.columnHeaderFileSize.Width = 87;
            // 
            // contextMenuStripLogFilesMenu
            // 
            this.contextMenuStripLogFilesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteFileToolStripMenuItem,
            this.drToolStripSeparatorClass1,
            this.openInExternalApplicationToolStripMenuItem,
            this.openWithApplicationToolStripMenuItem});
            this.contextMenuStripLogFilesMenu.Name = "contextMenuStripLogFilesMenu";
            this.contextMenuStripLogFilesMenu.Size = new System.Drawing.Size(194, 76);
            this.contextMenuStripLogFilesMenu.TagEx = null;
            this.contextMenuStripLogFilesMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripLogFilesMenu_Opening);
            // 
            // deleteFileToolStripMenuItem
            // 
            this.deleteFileToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.deleteFileToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deleteFileToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.deleteFileToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deleteFileToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.deleteFileToolStripMenuItem.Name = "deleteFileToolStripMenuItem";
            this.deleteFileToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteFileToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.deleteFileToolStripMenuItem.TagEx = null;
            this.deleteFileToolStripMenuItem.Text = "Delete File";
            this.deleteFileToolStripMenuItem.Click += new System.EventHandler(this.deleteFileToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(190, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // openInExternalApplicationToolStripMenuItem
            // 
            this.openInExternalApplicationToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.openInExternalApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openInExternalApplicationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openInExternalApplicationToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openInExternalApplicationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openInExternalApplicationToolStripMenuItem.Name = "openInExternalApplicationToolStripMenuItem";
            this.openInExternalApplicationToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.openInExternalApplicationToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.openInExternalApplicationToolStripMenuItem.TagEx = null;
            this.openInExternalApplicationToolStripMenuItem.Text = "Open in Notepad";
            this.openInExternalApplicationToolStripMenuItem.Click += new System.EventHandler(this.openInExternalApplicationToolStripMenuItem_Click);
            // 
            // openWithApplicationToolStripMenuItem
            // 
            this.openWithApplicationToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.openWithApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openWithApplicationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openWithApplicationToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openWithApplicationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openWithApplicationToolStripMenuItem.Name = "openWithApplicationToolStripMenuItem";
            this.openWithApplicationToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.openWithApplicationToolStripMenuItem.TagEx = null;
            this.openWithApplicationToolStripMenuItem.Text = "Open with Application ...";
            this.openWithApplicationToolStripMenuItem.Click += new System.EventHandler(this.openWithApplicationToolStripMenuItem_Click);
            // 
            // imageListLogfiles
            // 
            this.imageListLogfiles.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLogfiles.ImageStream")));
            this.imageListLogfiles.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLogfiles.Images.SetKeyName(0, "DRArchive.ico");
            this.imageListLogfiles.Images.SetKeyName(1, "DRGridlines.ico");
            // 
            // buttonDeleteSelected
            // 
            this.buttonDeleteSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteSelected.ButtonExecutesPrivilegedOperation = false;
            this.buttonDeleteSelected.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonDeleteSelected.ButtonrivilegedCommandTypeStrings = null;
            this.buttonDeleteSelected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDeleteSelected.Enabled = false;
            this.buttonDeleteSelected.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.buttonDeleteSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteSelected.Location = new System.Drawing.Point(3, 172);
            this.buttonDeleteSelected.Name = "buttonDeleteSelected";
            this.buttonDeleteSelected.Size = new System.Drawing.Size(136, 23);
            this.buttonDeleteSelected.TabIndex = 1;
            this.buttonDeleteSelected.TagEx = null;
            this.buttonDeleteSelected.Text = "Delete selected";
            this.buttonDeleteSelected.UseVisualStyleBackColor = true;
            this.buttonDeleteSelected.Click += new System.EventHandler(this.buttonDeleteSelected_Click);
            // 
            // buttonOpenSlelectedWithNotepad
            // 
            this.buttonOpenSlelectedWithNotepad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenSlelectedWithNotepad.ButtonExecutesPrivilegedOperation = false;
            this.buttonOpenSlelectedWithNotepad.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonOpenSlelectedWithNotepad.ButtonrivilegedCommandTypeStrings = null;
            this.buttonOpenSlelectedWithNotepad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOpenSlelectedWithNotepad.Enabled = false;
            this.buttonOpenSlelectedWithNotepad.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.buttonOpenSlelectedWithNotepad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOpenSlelectedWithNotepad.Location = new System.Drawing.Point(203, 172);
            this.buttonOpenSlelectedWithNotepad.Name = "buttonOpenSlelectedWithNotepad";
            this.buttonOpenSlelectedWithNotepad.Size = new System.Drawing.Size(188, 23);
            this.buttonOpenSlelectedWithNotepad.TabIndex = 2;
            this.buttonOpenSlelectedWithNotepad.TagEx = null;
            this.buttonOpenSlelectedWithNotepad.Text = "Open selected with Notepad";
            this.buttonOpenSlelectedWithNotepad.UseVisualStyleBackColor = true;
            this.buttonOpenSlelectedWithNotepad.Click += new System.EventHandler(this.buttonOpenSlelectedWithNotepad_Click);
            // 
            // groupBoxFileProperty
            // 
            this.groupBoxFileProperty.Controls.Add(this.propertyGridFileProperties);
            this.groupBoxFileProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFileProperty.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFileProperty.Name = "groupBoxFileProperty";
            this.groupBoxFileProperty.Size = new System.Drawing.Size(359, 198);
            this.groupBoxFileProperty.TabIndex = 0;
            this.groupBoxFileProperty.TabStop = false;
            this.groupBoxFileProperty.TagEx = null;
            this.groupBoxFileProperty.Text = "Log file Information:";
            // 
            // propertyGridFileProperties
            // 
            this.propertyGridFileProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.propertyGridFileProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridFileProperties.Location = new System.Drawing.Point(3, 16);
            this.propertyGridFileProperties.Name = "propertyGridFileProperties";
            this.propertyGridFileProperties.Size = new System.Drawing.Size(353, 179);
            this.propertyGridFileProperties.TabIndex = 0;
            this.propertyGridFileProperties.TagEx = null;
            // 
            // groupBoxLogFileContent
            // 
            this.groupBoxLogFileContent.Controls.Add(this.drRichTextBoxExClassLogFileContent);
            this.groupBoxLogFileContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLogFileContent.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLogFileContent.Name = "groupBoxLogFileContent";
            this.groupBoxLogFileContent.Size = new System.Drawing.Size(757, 150);
            this.groupBoxLogFileContent.TabIndex = 1;
            this.groupBoxLogFileContent.TabStop = false;
            this.groupBoxLogFileContent.TagEx = null;
            this.groupBoxLogFileContent.Text = "Selected Log file Content:";
            // 
            // drRichTextBoxExClassLogFileContent
            // 
            this.drRichTextBoxExClassLogFileContent.AcceptsTab = true;
            this.drRichTextBoxExClassLogFileContent.AutoWordSelection = true;
            this.drRichTextBoxExClassLogFileContent.BackColor = System.Drawing.Color.White;
            this.drRichTextBoxExClassLogFileContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassLogFileContent.HideClearTextMenuItem = true;
            this.drRichTextBoxExClassLogFileContent.HideSelection = false;
            this.drRichTextBoxExClassLogFileContent.LoadedFileName = null;
            this.drRichTextBoxExClassLogFileContent.Location = new System.Drawing.Point(3, 16);
            this.drRichTextBoxExClassLogFileContent.Name = "drRichTextBoxExClassLogFileContent";
            this.drRichTextBoxExClassLogFileContent.ReadOnly = true;
            this.drRichTextBoxExClassLogFileContent.ShowSelectionMargin = true;
            this.drRichTextBoxExClassLogFileContent.Size = new System.Drawing.Size(751, 131);
            this.drRichTextBoxExClassLogFileContent.TabIndex = 0;
            this.drRichTextBoxExClassLogFileContent.TagEx = null;
            this.drRichTextBoxExClassLogFileContent.Text = "";
            // 
            // fileSystemWatcherLogFileCreationWatcher
            // 
            this.fileSystemWatcherLogFileCreationWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcherLogFileCreationWatcher.Filter = "*.drl*";
            this.fileSystemWatcherLogFileCreationWatcher.SynchronizingObject = this;
            this.fileSystemWatcherLogFileCreationWatcher.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcherLogFileCreationWatcher_Deleted);
            this.fileSystemWatcherLogFileCreationWatcher.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcherLogFileCreationWatcher_Created);
            // 
            // buttonOpenLogfilesFolder
            // 
            this.buttonOpenLogfilesFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOpenLogfilesFolder.ButtonExecutesPrivilegedOperation = false;
            this.buttonOpenLogfilesFolder.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonOpenLogfilesFolder.ButtonrivilegedCommandTypeStrings = null;
            this.buttonOpenLogfilesFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOpenLogfilesFolder.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.buttonOpenLogfilesFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOpenLogfilesFolder.Location = new System.Drawing.Point(15, 420);
            this.buttonOpenLogfilesFolder.Name = "buttonOpenLogfilesFolder";
            this.buttonOpenLogfilesFolder.Size = new System.Drawing.Size(162, 23);
            this.buttonOpenLogfilesFolder.TabIndex = 3;
            this.buttonOpenLogfilesFolder.TagEx = null;
            this.buttonOpenLogfilesFolder.Text = "Open Log files Folder";
            this.buttonOpenLogfilesFolder.UseVisualStyleBackColor = true;
            this.buttonOpenLogfilesFolder.Click += new System.EventHandler(this.buttonOpenLogfilesFolder_Click);
            // 
            // buttonDeleteAllFilesInLogfilesDirectory
            // 
            this.buttonDeleteAllFilesInLogfilesDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteAllFilesInLogfilesDirectory.ButtonExecutesPrivilegedOperation = false;
            this.buttonDeleteAllFilesInLogfilesDirectory.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonDeleteAllFilesInLogfilesDirectory.ButtonrivilegedCommandTypeStrings = null;
            this.buttonDeleteAllFilesInLogfilesDirectory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDeleteAllFilesInLogfilesDirectory.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.buttonDeleteAllFilesInLogfilesDirectory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteAllFilesInLogfilesDirectory.Location = new System.Drawing.Point(201, 420);
            this.buttonDeleteAllFilesInLogfilesDirectory.Name = "buttonDeleteAllFilesInLogfilesDirectory";
            this.buttonDeleteAllFilesInLogfilesDirectory.Size = new System.Drawing.Size(188, 23);
            this.buttonDeleteAllFilesInLogfilesDirectory.TabIndex = 4;
            this.buttonDeleteAllFilesInLogfilesDirectory.TagEx = null;
            this.buttonDeleteAllFilesInLogfilesDirectory.Text = "Delete all Log files";
            this.buttonDeleteAllFilesInLogfilesDirectory.UseVisualStyleBackColor = true;
            this.buttonDeleteAllFilesInLogfilesDirectory.Click += new System.EventHandler(this.buttonDeleteAllFilesInLogfilesDirectory_Click);
            // 
            // drCheckBoxClassMoveFileToRecycleBin
            // 
            this.drCheckBoxClassMoveFileToRecycleBin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drCheckBoxClassMoveFileToRecycleBin.AutoSize = true;
            this.drCheckBoxClassMoveFileToRecycleBin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassMoveFileToRecycleBin.Location = new System.Drawing.Point(399, 423);
            this.drCheckBoxClassMoveFileToRecycleBin.Name = "drCheckBoxClassMoveFileToRecycleBin";
            this.drCheckBoxClassMoveFileToRecycleBin.Size = new System.Drawing.Size(147, 18);
            this.drCheckBoxClassMoveFileToRecycleBin.TabIndex = 8;
            this.drCheckBoxClassMoveFileToRecycleBin.TagEx = null;
            this.drCheckBoxClassMoveFileToRecycleBin.Text = "Move files to Recycle Bin";
            this.drCheckBoxClassMoveFileToRecycleBin.UseVisualStyleBackColor = true;
            // 
            // drTabControlClassLogfiles
            // 
            this.drTabControlClassLogfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTabControlClassLogfiles.Controls.Add(this.tabPageApplicationLogfiles);
            this.drTabControlClassLogfiles.Controls.Add(this.tabPageApplicationDebugLog);
            this.drTabControlClassLogfiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassLogfiles.HotTrack = true;
            this.drTabControlClassLogfiles.Location = new System.Drawing.Point(12, 27);
            this.drTabControlClassLogfiles.Name = "drTabControlClassLogfiles";
            this.drTabControlClassLogfiles.SelectedIndex = 0;
            this.drTabControlClassLogfiles.ShowToolTips = true;
            this.drTabControlClassLogfiles.Size = new System.Drawing.Size(771, 385);
            this.drTabControlClassLogfiles.TabIndex = 9;
            this.drTabControlClassLogfiles.TagEx = null;
            this.drTabControlClassLogfiles.Selected += new System.Windows.Forms.TabControlEventHandler(this.drTabControlClassLogfiles_Selected);
            // 
            // tabPageApplicationLogfiles
            // 
            this.tabPageApplicationLogfiles.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageApplicationLogfiles.Controls.Add(this.splitContainerFilesAndContent);
            this.tabPageApplicationLogfiles.Location = new System.Drawing.Point(4, 23);
            this.tabPageApplicationLogfiles.Name = "tabPageApplicationLogfiles";
            this.tabPageApplicationLogfiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageApplicationLogfiles.Size = new System.Drawing.Size(763, 358);
            this.tabPageApplicationLogfiles.TabIndex = 0;
            this.tabPageApplicationLogfiles.TagEx = null;
            this.tabPageApplicationLogfiles.Text = "Application Logfiles:";
            // 
            // tabPageApplicationDebugLog
            // 
            this.tabPageApplicationDebugLog.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageApplicationDebugLog.Controls.Add(this.drCheckBoxClassScrollToEndOnRefresh);
            this.tabPageApplicationDebugLog.Controls.Add(this.refreshViewdrButtonClass);
            this.tabPageApplicationDebugLog.Controls.Add(this.drRichTextBoxExClassApplicationDebugLog);
            this.tabPageApplicationDebugLog.Location = new System.Drawing.Point(4, 23);
            this.tabPageApplicationDebugLog.Name = "tabPageApplicationDebugLog";
            this.tabPageApplicationDebugLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageApplicationDebugLog.Size = new System.Drawing.Size(763, 358);
            this.tabPageApplicationDebugLog.TabIndex = 1;
            this.tabPageApplicationDebugLog.TagEx = null;
            this.tabPageApplicationDebugLog.Text = "Application Debug Log:";
            // 
            // drCheckBoxClassScrollToEndOnRefresh
            // 
            this.drCheckBoxClassScrollToEndOnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drCheckBoxClassScrollToEndOnRefresh.BackColor = System.Drawing.SystemColors.Control;
            this.drCheckBoxClassScrollToEndOnRefresh.Location = new System.Drawing.Point(449, 332);
            this.drCheckBoxClassScrollToEndOnRefresh.Name = "drCheckBoxClassScrollToEndOnRefresh";
            this.drCheckBoxClassScrollToEndOnRefresh.Size = new System.Drawing.Size(166, 18);
            this.drCheckBoxClassScrollToEndOnRefresh.TabIndex = 19;
            this.drCheckBoxClassScrollToEndOnRefresh.TagEx = null;
            this.drCheckBoxClassScrollToEndOnRefresh.Text = "Scroll to End on Refresh";
            this.drCheckBoxClassScrollToEndOnRefresh.UseVisualStyleBackColor = false;
            // 
            // refreshViewdrButtonClass
            // 
            this.refreshViewdrButtonClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshViewdrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.refreshViewdrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.refreshViewdrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.refreshViewdrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshViewdrButtonClass.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.refreshViewdrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.refreshViewdrButtonClass.Location = new System.Drawing.Point(621, 329);
            this.refreshViewdrButtonClass.Name = "refreshViewdrButtonClass";
            this.refreshViewdrButtonClass.Size = new System.Drawing.Size(136, 23);
            this.refreshViewdrButtonClass.TabIndex = 18;
            this.refreshViewdrButtonClass.TagEx = null;
            this.refreshViewdrButtonClass.Text = "&Refresh View";
            this.refreshViewdrButtonClass.UseVisualStyleBackColor = true;
            this.refreshViewdrButtonClass.Click += new System.EventHandler(this.refreshViewdrButtonClass_Click);
            // 
            // drRichTextBoxExClassApplicationDebugLog
            // 
            this.drRichTextBoxExClassApplicationDebugLog.AcceptsTab = true;
            this.drRichTextBoxExClassApplicationDebugLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drRichTextBoxExClassApplicationDebugLog.AutoWordSelection = true;
            this.drRichTextBoxExClassApplicationDebugLog.HideClearTextMenuItem = true;
            this.drRichTextBoxExClassApplicationDebugLog.HideSelection = false;
            this.drRichTextBoxExClassApplicationDebugLog.LoadedFileName = null;
            this.drRichTextBoxExClassApplicationDebugLog.Location = new System.Drawing.Point(6, 6);
            this.drRichTextBoxExClassApplicationDebugLog.Name = "drRichTextBoxExClassApplicationDebugLog";
            this.drRichTextBoxExClassApplicationDebugLog.ReadOnly = true;
            this.drRichTextBoxExClassApplicationDebugLog.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassApplicationDebugLog.ShowSelectionMargin = true;
            this.drRichTextBoxExClassApplicationDebugLog.Size = new System.Drawing.Size(751, 317);
            this.drRichTextBoxExClassApplicationDebugLog.TabIndex = 17;
            this.drRichTextBoxExClassApplicationDebugLog.TagEx = null;
            this.drRichTextBoxExClassApplicationDebugLog.Text = "";
            this.drRichTextBoxExClassApplicationDebugLog.WordWrap = false;
            // 
            // drButtonClassReloadLogFilesList
            // 
            this.drButtonClassReloadLogFilesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassReloadLogFilesList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassReloadLogFilesList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassReloadLogFilesList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassReloadLogFilesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassReloadLogFilesList.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassReloadLogFilesList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drButtonClassReloadLogFilesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassReloadLogFilesList.Location = new System.Drawing.Point(608, 418);
            this.drButtonClassReloadLogFilesList.Name = "drButtonClassReloadLogFilesList";
            this.drButtonClassReloadLogFilesList.Size = new System.Drawing.Size(94, 25);
            this.drButtonClassReloadLogFilesList.TabIndex = 10;
            this.drButtonClassReloadLogFilesList.TagEx = null;
            this.drButtonClassReloadLogFilesList.Text = "&Reload";
            this.drButtonClassReloadLogFilesList.UseVisualStyleBackColor = true;
            this.drButtonClassReloadLogFilesList.Click += new System.EventHandler(this.drButtonClassReloadLogFilesList_Click);
            // 
            // DRLogfilesArchiveFormForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(795, 479);
            this.Controls.Add(this.drButtonClassReloadLogFilesList);
            this.Controls.Add(this.drTabControlClassLogfiles);
            this.Controls.Add(this.drCheckBoxClassMoveFileToRecycleBin);
            this.Controls.Add(this.buttonDeleteAllFilesInLogfilesDirectory);
            this.Controls.Add(this.statusStripDRDeviceEventsMainStatusStrip);
            this.Controls.Add(this.buttonOpenLogfilesFolder);
            this.Controls.Add(this.menuStripDRMainMenuStrip);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DRLogfilesArchiveFormForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.VisibleChanged += new System.EventHandler(this.DRLogfilesArchiveFormForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRLogfilesArchiveFormForm_FormClosing);
            this.menuStripDRMainMenuStrip.ResumeLayout(false);
            this.menuStripDRMainMenuStrip.PerformLayout();
            this.statusStripDRDeviceEventsMainStatusStrip.ResumeLayout(false);
            this.statusStripDRDeviceEventsMainStatusStrip.PerformLayout();
            this.splitContainerFilesAndContent.Panel1.ResumeLayout(false);
            this.splitContainerFilesAndContent.Panel2.ResumeLayout(false);
            this.splitContainerFilesAndContent.ResumeLayout(false);
            this.splitContainerFilesAndProperties.Panel1.ResumeLayout(false);
            this.splitContainerFilesAndProperties.Panel2.ResumeLayout(false);
            this.splitContainerFilesAndProperties.ResumeLayout(false);
            this.groupBoxAvailableLogFiles.ResumeLayout(false);
            this.contextMenuStripLogFilesMenu.ResumeLayout(false);
            this.groupBoxFileProperty.ResumeLayout(false);
            this.groupBoxLogFileContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherLogFileCreationWatcher)).EndInit();
            this.drTabControlClassLogfiles.ResumeLayout(false);
            this.tabPageApplicationLogfiles.ResumeLayout(false);
            this.tabPageApplicationDebugLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DeviceRemover.Classes.DRButtonClass buttonClose;
        private DeviceRemover.Classes.DRMenuStripClass menuStripDRMainMenuStrip;
        private DeviceRemover.Classes.DRToolStripMenuItemClass fileToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripMenuItemClass hideToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripMenuItemClass viewToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripMenuItemClass topmostToolStripMenuItem;
        private DeviceRemover.Classes.DRStatusStripClass statusStripDRDeviceEventsMainStatusStrip;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelDateAndTime;
        private System.Windows.Forms.Timer timerGeneric500Timer;
        private DeviceRemover.Classes.DRSplitContainerClass splitContainerFilesAndContent;
        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassLogFileContent;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxLogFileContent;
        private DeviceRemover.Classes.DRToolStripMenuItemClass gridlinesToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListLogfiles;
        private DeviceRemover.Classes.DRSplitContainerClass splitContainerFilesAndProperties;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxAvailableLogFiles;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassAvailableLogfiles;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxFileProperty;
        private DeviceRemover.Classes.DRPropertyGridClass propertyGridFileProperties;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderFileCreated;
        private System.Windows.Forms.ColumnHeader columnHeaderFileLastAccess;
        private DeviceRemover.Classes.DRContextMenuStripClass contextMenuStripLogFilesMenu;
        private DeviceRemover.Classes.DRToolStripMenuItemClass deleteFileToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripMenuItemClass openInExternalApplicationToolStripMenuItem;
        private System.IO.FileSystemWatcher fileSystemWatcherLogFileCreationWatcher;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelFileName;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelFileNameInfo;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelFileCreated;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelFileCreatedInfo;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelFileLastWrite;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelFileLastWriteInfo;
        private DeviceRemover.Classes.DRButtonClass buttonOpenSlelectedWithNotepad;
        private DeviceRemover.Classes.DRButtonClass buttonDeleteSelected;
        private DeviceRemover.Classes.DRButtonClass buttonOpenLogfilesFolder;
        private DeviceRemover.Classes.DRButtonClass buttonDeleteAllFilesInLogfilesDirectory;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassMoveFileToRecycleBin;
        private System.Windows.Forms.ColumnHeader columnHeaderFileSize;
        private DeviceRemover.Classes.DRTabControlClass drTabControlClassLogfiles;
        private DeviceRemover.Classes.DRTabPageClass tabPageApplicationLogfiles;
        private DeviceRemover.Classes.DRTabPageClass tabPageApplicationDebugLog;
        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassApplicationDebugLog;
        private DeviceRemover.Classes.DRButtonClass refreshViewdrButtonClass;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassScrollToEndOnRefresh;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassWordWrap;
        private DeviceRemover.Classes.DRToolStripSeparatorClass toolStripSeparator1;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DeviceRemover.Classes.DRToolStripMenuItemClass openWithApplicationToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DeviceRemover.Classes.DRButtonClass drButtonClassReloadLogFilesList;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassReloadLogFilesList;
    }
}
