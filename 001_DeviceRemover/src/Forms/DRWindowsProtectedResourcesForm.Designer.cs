using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRWindowsProtectedResourcesForm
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRWindowsProtectedResourcesForm));
            this.drMenuStripClassMainMenuStrip = new DeviceRemover.Classes.DRMenuStripClass();
            this.fileDrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassSaveFilesList = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassBackupAllProtectedFiles = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassHide = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.viewDrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.gridlinesToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drTopmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass8 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drStatusStripClassFilesStatusAndInfo = new DeviceRemover.Classes.DRStatusStripClass();
            this.drToolStripStatusLabelClassSelectedPath = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassSelectedPathInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drButtonClassHide = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassBackupAllProtectedFiles = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassReloadDrivesAndFoldersList = new DeviceRemover.Classes.DRButtonClass();
            this.drSplitContainerClassFilesAndProperties = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drFolderBrowserClassFolderBrowser = new DeviceRemover.Classes.DRFolderBrowserClass();
            this.drListViewExClassProtectedFiles = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileExists = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderProtectionStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileFullPath = new System.Windows.Forms.ColumnHeader();
            this.drContextMenuStripClassFileToBackup = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.drToolStripMenuItemClassAddFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass4 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassRemoveFromList = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassRemoveAllFromList = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassOpenOnlineSearchFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassCopyFileProperty = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass5 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassFindFileObject = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassCopyFileTo = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass6 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassExecuteFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass7 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassShowFilePropertyDialog = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drButtonClassStartAnalyzing = new DeviceRemover.Classes.DRButtonClass();
            this.imageListWPRImages = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialogAddFileToList = new System.Windows.Forms.OpenFileDialog();
            this.drCheckBoxClassShowProtectedFilesOnly = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drStatusStripClassWRPCheckingStatus = new DeviceRemover.Classes.DRStatusStripClass();
            this.drToolStripStatusLabelClassCurrentFileProcessed = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelTotalFilesCount = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelTotalFilesCountInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drButtonClassSaveFilesList = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassClearList = new DeviceRemover.Classes.DRButtonClass();
            this.drMenuStripClassMainMenuStrip.SuspendLayout();
            this.drStatusStripClassFilesStatusAndInfo.SuspendLayout();
            this.drSplitContainerClassFilesAndProperties.Panel1.SuspendLayout();
            this.drSplitContainerClassFilesAndProperties.Panel2.SuspendLayout();
            this.drSplitContainerClassFilesAndProperties.SuspendLayout();
            this.drContextMenuStripClassFileToBackup.SuspendLayout();
            this.drStatusStripClassWRPCheckingStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // drMenuStripClassMainMenuStrip
            // 
            this.drMenuStripClassMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileDrToolStripMenuItemClass,
            this.viewDrToolStripMenuItemClass});
            this.drMenuStripClassMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenuStrip.Name = "drMenuStripClassMainMenuStrip";
            this.drMenuStripClassMainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenuStrip.Size = new System.Drawing.Size(665, 24);
            this.drMenuStripClassMainMenuStrip.TabIndex = 4;
            this.drMenuStripClassMainMenuStrip.TagEx = null;
            // 
            // fileDrToolStripMenuItemClass
            // 
            this.fileDrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassSaveFilesList,
            this.drToolStripMenuItemClassBackupAllProtectedFiles,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassHide});
            this.fileDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.fileDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.fileDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.fileDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.fileDrToolStripMenuItemClass.Name = "fileDrToolStripMenuItemClass";
            this.fileDrToolStripMenuItemClass.Size = new System.Drawing.Size(35, 20);
            this.fileDrToolStripMenuItemClass.TagEx = null;
            this.fileDrToolStripMenuItemClass.Text = "&File";
            // 
            // drToolStripMenuItemClassSaveFilesList
            // 
            this.drToolStripMenuItemClassSaveFilesList.Enabled = false;
            this.drToolStripMenuItemClassSaveFilesList.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drToolStripMenuItemClassSaveFilesList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSaveFilesList.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSaveFilesList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSaveFilesList.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSaveFilesList.Name = "drToolStripMenuItemClassSaveFilesList";
            this.drToolStripMenuItemClassSaveFilesList.Size = new System.Drawing.Size(246, 22);
            this.drToolStripMenuItemClassSaveFilesList.TagEx = null;
            this.drToolStripMenuItemClassSaveFilesList.Text = "Save files List ...";
            this.drToolStripMenuItemClassSaveFilesList.Click += new System.EventHandler(this.drToolStripMenuItemClassSaveFilesList_Click);
            // 
            // drToolStripMenuItemClassBackupAllProtectedFiles
            // 
            this.drToolStripMenuItemClassBackupAllProtectedFiles.Enabled = false;
            this.drToolStripMenuItemClassBackupAllProtectedFiles.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.drToolStripMenuItemClassBackupAllProtectedFiles.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassBackupAllProtectedFiles.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassBackupAllProtectedFiles.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassBackupAllProtectedFiles.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassBackupAllProtectedFiles.Name = "drToolStripMenuItemClassBackupAllProtectedFiles";
            this.drToolStripMenuItemClassBackupAllProtectedFiles.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.drToolStripMenuItemClassBackupAllProtectedFiles.Size = new System.Drawing.Size(246, 22);
            this.drToolStripMenuItemClassBackupAllProtectedFiles.TagEx = null;
            this.drToolStripMenuItemClassBackupAllProtectedFiles.Text = "Backup all protected files ...";
            this.drToolStripMenuItemClassBackupAllProtectedFiles.Click += new System.EventHandler(this.drToolStripMenuItemClassBackupAllProtectedFiles_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(243, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassHide
            // 
            this.drToolStripMenuItemClassHide.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassHide.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassHide.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassHide.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassHide.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassHide.Name = "drToolStripMenuItemClassHide";
            this.drToolStripMenuItemClassHide.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.drToolStripMenuItemClassHide.Size = new System.Drawing.Size(246, 22);
            this.drToolStripMenuItemClassHide.TagEx = null;
            this.drToolStripMenuItemClassHide.Text = "&Hide Form";
            this.drToolStripMenuItemClassHide.Click += new System.EventHandler(this.drToolStripMenuItemClassHide_Click);
            // 
            // viewDrToolStripMenuItemClass
            // 
            this.viewDrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridlinesToolStripMenuItem,
            this.drTopmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.drToolStripSeparatorClass2,
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList,
            this.drToolStripSeparatorClass8,
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents});
            this.viewDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.viewDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.viewDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.viewDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.viewDrToolStripMenuItemClass.Name = "viewDrToolStripMenuItemClass";
            this.viewDrToolStripMenuItemClass.Size = new System.Drawing.Size(41, 20);
            this.viewDrToolStripMenuItemClass.TagEx = null;
            this.viewDrToolStripMenuItemClass.Text = "&View";
            // 
            // gridlinesToolStripMenuItem
            // 
            this.gridlinesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRGridlines;
            this.gridlinesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.gridlinesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.gridlinesToolStripMenuItem.Name = "gridlinesToolStripMenuItem";
            this.gridlinesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.gridlinesToolStripMenuItem.Size = new System.Drawing.Size(301, 22);
            this.gridlinesToolStripMenuItem.TagEx = null;
            this.gridlinesToolStripMenuItem.Text = "Show &Gridlines";
            this.gridlinesToolStripMenuItem.Click += new System.EventHandler(this.gridlinesToolStripMenuItem_Click);
            // 
            // drTopmostToolStripMenuItem
            // 
            this.drTopmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.drTopmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drTopmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.drTopmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.drTopmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drTopmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.drTopmostToolStripMenuItem.Name = "drTopmostToolStripMenuItem";
            this.drTopmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.drTopmostToolStripMenuItem.Size = new System.Drawing.Size(301, 22);
            this.drTopmostToolStripMenuItem.TagEx = null;
            this.drTopmostToolStripMenuItem.Text = "&Topmost";
            this.drTopmostToolStripMenuItem.Click += new System.EventHandler(this.drTopmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = global::DeviceRemover.Properties.Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(301, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(298, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            // 
            // drToolStripMenuItemClassReloadDrivesAndFoldersList
            // 
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.Name = "drToolStripMenuItemClassReloadDrivesAndFoldersList";
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.Size = new System.Drawing.Size(301, 22);
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.TagEx = null;
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.Text = "Reload drives and folders List";
            this.drToolStripMenuItemClassReloadDrivesAndFoldersList.Click += new System.EventHandler(this.drToolStripMenuItemClassReloadDrivesAndFoldersList_Click);
            // 
            // drToolStripSeparatorClass8
            // 
            this.drToolStripSeparatorClass8.Name = "drToolStripSeparatorClass8";
            this.drToolStripSeparatorClass8.Size = new System.Drawing.Size(298, 6);
            this.drToolStripSeparatorClass8.TagEx = null;
            // 
            // drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents
            // 
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.Name = "drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents";
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.Size = new System.Drawing.Size(301, 22);
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.TagEx = null;
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.Text = "Auto-Update Devices on Device Events";
            this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents.Click += new System.EventHandler(this.drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents_Click);
            // 
            // drStatusStripClassFilesStatusAndInfo
            // 
            this.drStatusStripClassFilesStatusAndInfo.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.drStatusStripClassFilesStatusAndInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripStatusLabelClassSelectedPath,
            this.drToolStripStatusLabelClassSelectedPathInfo});
            this.drStatusStripClassFilesStatusAndInfo.Location = new System.Drawing.Point(0, 520);
            this.drStatusStripClassFilesStatusAndInfo.Name = "drStatusStripClassFilesStatusAndInfo";
            this.drStatusStripClassFilesStatusAndInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drStatusStripClassFilesStatusAndInfo.ShowItemToolTips = true;
            this.drStatusStripClassFilesStatusAndInfo.Size = new System.Drawing.Size(665, 22);
            this.drStatusStripClassFilesStatusAndInfo.TabIndex = 5;
            this.drStatusStripClassFilesStatusAndInfo.TagEx = null;
            // 
            // drToolStripStatusLabelClassSelectedPath
            // 
            this.drToolStripStatusLabelClassSelectedPath.AutoToolTip = true;
            this.drToolStripStatusLabelClassSelectedPath.Name = "drToolStripStatusLabelClassSelectedPath";
            this.drToolStripStatusLabelClassSelectedPath.Size = new System.Drawing.Size(77, 17);
            this.drToolStripStatusLabelClassSelectedPath.TagEx = null;
            this.drToolStripStatusLabelClassSelectedPath.Text = "Selected Path:";
            // 
            // drToolStripStatusLabelClassSelectedPathInfo
            // 
            this.drToolStripStatusLabelClassSelectedPathInfo.AutoToolTip = true;
            this.drToolStripStatusLabelClassSelectedPathInfo.ForeColor = System.Drawing.Color.Green;
            this.drToolStripStatusLabelClassSelectedPathInfo.Name = "drToolStripStatusLabelClassSelectedPathInfo";
            this.drToolStripStatusLabelClassSelectedPathInfo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.drToolStripStatusLabelClassSelectedPathInfo.Size = new System.Drawing.Size(11, 17);
            this.drToolStripStatusLabelClassSelectedPathInfo.TagEx = null;
            this.drToolStripStatusLabelClassSelectedPathInfo.Text = "-";
            // 
            // drButtonClassHide
            // 
            this.drButtonClassHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassHide.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassHide.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassHide.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassHide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassHide.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassHide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassHide.Location = new System.Drawing.Point(561, 462);
            this.drButtonClassHide.Name = "drButtonClassHide";
            this.drButtonClassHide.Size = new System.Drawing.Size(86, 23);
            this.drButtonClassHide.TabIndex = 6;
            this.drButtonClassHide.TagEx = null;
            this.drButtonClassHide.Text = "&Hide";
            this.drButtonClassHide.UseVisualStyleBackColor = true;
            this.drButtonClassHide.Click += new System.EventHandler(this.drButtonClassHide_Click);
            // 
            // drButtonClassBackupAllProtectedFiles
            // 
            this.drButtonClassBackupAllProtectedFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassBackupAllProtectedFiles.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassBackupAllProtectedFiles.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassBackupAllProtectedFiles.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassBackupAllProtectedFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassBackupAllProtectedFiles.Enabled = false;
            this.drButtonClassBackupAllProtectedFiles.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.drButtonClassBackupAllProtectedFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassBackupAllProtectedFiles.Location = new System.Drawing.Point(12, 462);
            this.drButtonClassBackupAllProtectedFiles.Name = "drButtonClassBackupAllProtectedFiles";
            this.drButtonClassBackupAllProtectedFiles.Size = new System.Drawing.Size(143, 23);
            this.drButtonClassBackupAllProtectedFiles.TabIndex = 7;
            this.drButtonClassBackupAllProtectedFiles.TagEx = null;
            this.drButtonClassBackupAllProtectedFiles.Text = "Backup files ...";
            this.drButtonClassBackupAllProtectedFiles.UseVisualStyleBackColor = true;
            this.drButtonClassBackupAllProtectedFiles.Click += new System.EventHandler(this.drButtonClassBackupAllProtectedFiles_Click);
            // 
            // drButtonClassReloadDrivesAndFoldersList
            // 
            this.drButtonClassReloadDrivesAndFoldersList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassReloadDrivesAndFoldersList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassReloadDrivesAndFoldersList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassReloadDrivesAndFoldersList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassReloadDrivesAndFoldersList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassReloadDrivesAndFoldersList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drButtonClassReloadDrivesAndFoldersList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassReloadDrivesAndFoldersList.Location = new System.Drawing.Point(161, 462);
            this.drButtonClassReloadDrivesAndFoldersList.Name = "drButtonClassReloadDrivesAndFoldersList";
            this.drButtonClassReloadDrivesAndFoldersList.Size = new System.Drawing.Size(117, 23);
            this.drButtonClassReloadDrivesAndFoldersList.TabIndex = 8;
            this.drButtonClassReloadDrivesAndFoldersList.TagEx = null;
            this.drButtonClassReloadDrivesAndFoldersList.Text = "&Reload Drives";
            this.drButtonClassReloadDrivesAndFoldersList.UseVisualStyleBackColor = true;
            this.drButtonClassReloadDrivesAndFoldersList.Click += new System.EventHandler(this.drButtonClassReloadDrivesAndFoldersList_Click);
            // 
            // drSplitContainerClassFilesAndProperties
            // 
            this.drSplitContainerClassFilesAndProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassFilesAndProperties.Location = new System.Drawing.Point(12, 27);
            this.drSplitContainerClassFilesAndProperties.Name = "drSplitContainerClassFilesAndProperties";
            // 
            // drSplitContainerClassFilesAndProperties.Panel1
            // 
            this.drSplitContainerClassFilesAndProperties.Panel1.Controls.Add(this.drFolderBrowserClassFolderBrowser);
            // 
            // drSplitContainerClassFilesAndProperties.Panel2
            // 
            this.drSplitContainerClassFilesAndProperties.Panel2.Controls.Add(this.drListViewExClassProtectedFiles);
            this.drSplitContainerClassFilesAndProperties.Size = new System.Drawing.Size(633, 400);
            this.drSplitContainerClassFilesAndProperties.SplitterDistance = 300;
            this.drSplitContainerClassFilesAndProperties.TabIndex = 11;
            this.drSplitContainerClassFilesAndProperties.TagEx = null;
            // 
            // drFolderBrowserClassFolderBrowser
            // 
            this.drFolderBrowserClassFolderBrowser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drFolderBrowserClassFolderBrowser.DeviceRemoverMainForm = null;
            this.drFolderBrowserClassFolderBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drFolderBrowserClassFolderBrowser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.drFolderBrowserClassFolderBrowser.InitialDirectory = null;
            this.drFolderBrowserClassFolderBrowser.Location = new System.Drawing.Point(0, 0);
            this.drFolderBrowserClassFolderBrowser.Name = "drFolderBrowserClassFolderBrowser";
            this.drFolderBrowserClassFolderBrowser.Size = new System.Drawing.Size(300, 400);
            this.drFolderBrowserClassFolderBrowser.TabIndex = 0;
            this.drFolderBrowserClassFolderBrowser.TagEx = null;
            this.drFolderBrowserClassFolderBrowser.BuildingDirectoryOrPathStarted += new DeviceRemover.Classes.DRFolderBrowserClass.BuildingDirectoryOrPathStartedDelegate(this.drFolderBrowserClassFolderBrowser_BuildingDirectoryOrPathStarted);
            this.drFolderBrowserClassFolderBrowser.DirectoryOrPathSelected += new DeviceRemover.Classes.DRFolderBrowserClass.DirectoryOrPathSelectedDelegate(this.drFolderBrowserClassFolderBrowser_DirectoryOrPathSelected);
            this.drFolderBrowserClassFolderBrowser.BuildingDirectoryOrPathFinished += new DeviceRemover.Classes.DRFolderBrowserClass.BuildingDirectoryOrPathFinishedDelegate(this.drFolderBrowserClassFolderBrowser_BuildingDirectoryOrPathFinished);
            // 
            // drListViewExClassProtectedFiles
            // 
            this.drListViewExClassProtectedFiles.AllowColumnReorder = true;
            this.drListViewExClassProtectedFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderFileExists,
            this.columnHeaderProtectionStatus,
            this.columnHeaderFileFullPath});
            this.drListViewExClassProtectedFiles.ContextMenuStrip = this.drContextMenuStripClassFileToBackup;
            this.drListViewExClassProtectedFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassProtectedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassProtectedFiles.DontEraseBackground = false;
            this.drListViewExClassProtectedFiles.DropDownMenuShowAllowed = false;
            this.drListViewExClassProtectedFiles.FullRowSelect = true;
            this.drListViewExClassProtectedFiles.HideSelection = false;
            this.drListViewExClassProtectedFiles.ListViewDescription = null;
            this.drListViewExClassProtectedFiles.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassProtectedFiles.MouseFromMenuClicked = false;
            this.drListViewExClassProtectedFiles.MultiSelect = false;
            this.drListViewExClassProtectedFiles.Name = "drListViewExClassProtectedFiles";
            this.drListViewExClassProtectedFiles.ShowItemToolTips = true;
            this.drListViewExClassProtectedFiles.Size = new System.Drawing.Size(329, 400);
            this.drListViewExClassProtectedFiles.TabIndex = 0;
            this.drListViewExClassProtectedFiles.TagEx = null;
            this.drListViewExClassProtectedFiles.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassProtectedFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "File Name";
            this.columnHeaderFileName.Width = 83;
            // 
            // columnHeaderFileExists
            // 
            this.columnHeaderFileExists.Text = "File Exists";
            this.columnHeaderFileExists.Width = 82;
            // 
            // columnHeaderProtectionStatus
            // 
            this.columnHeaderProtectionStatus.Text = "Protection Status";
            this.columnHeaderProtectionStatus.Width = 97;
            // 
            // columnHeaderFileFullPath
            // 
            this.columnHeaderFileFullPath.Text = "File Full Path";
            this.columnHeaderFileFullPath.Width = 72;
            // 
            // drContextMenuStripClassFileToBackup
            // 
            this.drContextMenuStripClassFileToBackup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassAddFile,
            this.drToolStripSeparatorClass4,
            this.drToolStripMenuItemClassRemoveFromList,
            this.drToolStripMenuItemClassRemoveAllFromList,
            this.drToolStripSeparatorClass3,
            this.drToolStripMenuItemClassOpenOnlineSearchFile,
            this.drToolStripMenuItemClassCopyFileProperty,
            this.drToolStripSeparatorClass5,
            this.drToolStripMenuItemClassFindFileObject,
            this.drToolStripMenuItemClassCopyFileTo,
            this.drToolStripSeparatorClass6,
            this.drToolStripMenuItemClassExecuteFile,
            this.drToolStripSeparatorClass7,
            this.drToolStripMenuItemClassShowFilePropertyDialog});
            this.drContextMenuStripClassFileToBackup.Name = "drContextMenuStripClassFileToBackup";
            this.drContextMenuStripClassFileToBackup.Size = new System.Drawing.Size(249, 232);
            this.drContextMenuStripClassFileToBackup.TagEx = null;
            this.drContextMenuStripClassFileToBackup.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassFileToBackup_Opening);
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
            this.drToolStripMenuItemClassAddFile.Text = "Add file ...";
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
            // drToolStripMenuItemClassRemoveAllFromList
            // 
            this.drToolStripMenuItemClassRemoveAllFromList.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassRemoveAllFromList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassRemoveAllFromList.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassRemoveAllFromList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassRemoveAllFromList.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassRemoveAllFromList.Name = "drToolStripMenuItemClassRemoveAllFromList";
            this.drToolStripMenuItemClassRemoveAllFromList.Size = new System.Drawing.Size(248, 22);
            this.drToolStripMenuItemClassRemoveAllFromList.TagEx = null;
            this.drToolStripMenuItemClassRemoveAllFromList.Text = "Remove all from List";
            this.drToolStripMenuItemClassRemoveAllFromList.Click += new System.EventHandler(this.drToolStripMenuItemClassRemoveAllFromList_Click);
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
            // drToolStripSeparatorClass5
            // 
            this.drToolStripSeparatorClass5.Name = "drToolStripSeparatorClass5";
            this.drToolStripSeparatorClass5.Size = new System.Drawing.Size(245, 6);
            this.drToolStripSeparatorClass5.TagEx = null;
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
            this.drToolStripMenuItemClassCopyFileTo.Text = "Copy file";
            this.drToolStripMenuItemClassCopyFileTo.Click += new System.EventHandler(this.drToolStripMenuItemClassCopyFileTo_Click);
            // 
            // drToolStripSeparatorClass6
            // 
            this.drToolStripSeparatorClass6.Name = "drToolStripSeparatorClass6";
            this.drToolStripSeparatorClass6.Size = new System.Drawing.Size(245, 6);
            this.drToolStripSeparatorClass6.TagEx = null;
            // 
            // drToolStripMenuItemClassExecuteFile
            // 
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
            // drToolStripSeparatorClass7
            // 
            this.drToolStripSeparatorClass7.Name = "drToolStripSeparatorClass7";
            this.drToolStripSeparatorClass7.Size = new System.Drawing.Size(245, 6);
            this.drToolStripSeparatorClass7.TagEx = null;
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
            // drButtonClassStartAnalyzing
            // 
            this.drButtonClassStartAnalyzing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassStartAnalyzing.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassStartAnalyzing.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassStartAnalyzing.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassStartAnalyzing.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassStartAnalyzing.Enabled = false;
            this.drButtonClassStartAnalyzing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassStartAnalyzing.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassStartAnalyzing.Location = new System.Drawing.Point(424, 462);
            this.drButtonClassStartAnalyzing.Name = "drButtonClassStartAnalyzing";
            this.drButtonClassStartAnalyzing.Size = new System.Drawing.Size(131, 23);
            this.drButtonClassStartAnalyzing.TabIndex = 15;
            this.drButtonClassStartAnalyzing.TagEx = null;
            this.drButtonClassStartAnalyzing.Text = "Start Analyzing";
            this.drButtonClassStartAnalyzing.UseVisualStyleBackColor = true;
            this.drButtonClassStartAnalyzing.Click += new System.EventHandler(this.drButtonClassStartAnalyzing_Click);
            // 
            // imageListWPRImages
            // 
            this.imageListWPRImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWPRImages.ImageStream")));
            this.imageListWPRImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListWPRImages.Images.SetKeyName(0, "DRStart.png");
            this.imageListWPRImages.Images.SetKeyName(1, "DRStop.png");
            // 
            // openFileDialogAddFileToList
            // 
            this.openFileDialogAddFileToList.AddExtension = false;
            this.openFileDialogAddFileToList.Filter = "All files|*";
            this.openFileDialogAddFileToList.FilterIndex = 0;
            this.openFileDialogAddFileToList.Multiselect = true;
            this.openFileDialogAddFileToList.ShowHelp = true;
            this.openFileDialogAddFileToList.SupportMultiDottedExtensions = true;
            // 
            // drCheckBoxClassShowProtectedFilesOnly
            // 
            this.drCheckBoxClassShowProtectedFilesOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drCheckBoxClassShowProtectedFilesOnly.AutoSize = true;
            this.drCheckBoxClassShowProtectedFilesOnly.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassShowProtectedFilesOnly.Location = new System.Drawing.Point(432, 439);
            this.drCheckBoxClassShowProtectedFilesOnly.Name = "drCheckBoxClassShowProtectedFilesOnly";
            this.drCheckBoxClassShowProtectedFilesOnly.Size = new System.Drawing.Size(213, 17);
            this.drCheckBoxClassShowProtectedFilesOnly.TabIndex = 16;
            this.drCheckBoxClassShowProtectedFilesOnly.TagEx = null;
            this.drCheckBoxClassShowProtectedFilesOnly.Text = "Include only Protected files into Analyze";
            this.drCheckBoxClassShowProtectedFilesOnly.UseVisualStyleBackColor = true;
            // 
            // drStatusStripClassWRPCheckingStatus
            // 
            this.drStatusStripClassWRPCheckingStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripStatusLabelClassCurrentFileProcessed,
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo,
            this.toolStripStatusLabelTotalFilesCount,
            this.toolStripStatusLabelTotalFilesCountInfo});
            this.drStatusStripClassWRPCheckingStatus.Location = new System.Drawing.Point(0, 498);
            this.drStatusStripClassWRPCheckingStatus.Name = "drStatusStripClassWRPCheckingStatus";
            this.drStatusStripClassWRPCheckingStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drStatusStripClassWRPCheckingStatus.ShowItemToolTips = true;
            this.drStatusStripClassWRPCheckingStatus.Size = new System.Drawing.Size(665, 22);
            this.drStatusStripClassWRPCheckingStatus.SizingGrip = false;
            this.drStatusStripClassWRPCheckingStatus.TabIndex = 17;
            this.drStatusStripClassWRPCheckingStatus.TagEx = null;
            // 
            // drToolStripStatusLabelClassCurrentFileProcessed
            // 
            this.drToolStripStatusLabelClassCurrentFileProcessed.AutoToolTip = true;
            this.drToolStripStatusLabelClassCurrentFileProcessed.Name = "drToolStripStatusLabelClassCurrentFileProcessed";
            this.drToolStripStatusLabelClassCurrentFileProcessed.Size = new System.Drawing.Size(117, 17);
            this.drToolStripStatusLabelClassCurrentFileProcessed.TagEx = null;
            this.drToolStripStatusLabelClassCurrentFileProcessed.Text = "Current file processed:";
            // 
            // drToolStripStatusLabelClassCurrentFileProcessedInfo
            // 
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.AutoToolTip = true;
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.Name = "drToolStripStatusLabelClassCurrentFileProcessedInfo";
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.Size = new System.Drawing.Size(431, 17);
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.Spring = true;
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.TagEx = null;
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.Text = "None";
            this.drToolStripStatusLabelClassCurrentFileProcessedInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelTotalFilesCount
            // 
            this.toolStripStatusLabelTotalFilesCount.Name = "toolStripStatusLabelTotalFilesCount";
            this.toolStripStatusLabelTotalFilesCount.Size = new System.Drawing.Size(89, 17);
            this.toolStripStatusLabelTotalFilesCount.TagEx = null;
            this.toolStripStatusLabelTotalFilesCount.Text = "Total files Count:";
            // 
            // toolStripStatusLabelTotalFilesCountInfo
            // 
            this.toolStripStatusLabelTotalFilesCountInfo.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelTotalFilesCountInfo.Name = "toolStripStatusLabelTotalFilesCountInfo";
            this.toolStripStatusLabelTotalFilesCountInfo.Size = new System.Drawing.Size(13, 17);
            this.toolStripStatusLabelTotalFilesCountInfo.TagEx = null;
            this.toolStripStatusLabelTotalFilesCountInfo.Text = "0";
            // 
            // drButtonClassSaveFilesList
            // 
            this.drButtonClassSaveFilesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassSaveFilesList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSaveFilesList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSaveFilesList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSaveFilesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassSaveFilesList.Enabled = false;
            this.drButtonClassSaveFilesList.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drButtonClassSaveFilesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassSaveFilesList.Location = new System.Drawing.Point(12, 433);
            this.drButtonClassSaveFilesList.Name = "drButtonClassSaveFilesList";
            this.drButtonClassSaveFilesList.Size = new System.Drawing.Size(143, 23);
            this.drButtonClassSaveFilesList.TabIndex = 18;
            this.drButtonClassSaveFilesList.TagEx = null;
            this.drButtonClassSaveFilesList.Text = "Save files List ...";
            this.drButtonClassSaveFilesList.UseVisualStyleBackColor = true;
            this.drButtonClassSaveFilesList.Click += new System.EventHandler(this.drButtonClassSaveFilesList_Click);
            // 
            // drButtonClassClearList
            // 
            this.drButtonClassClearList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassClearList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassClearList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassClearList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassClearList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassClearList.Enabled = false;
            this.drButtonClassClearList.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassClearList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassClearList.Location = new System.Drawing.Point(161, 433);
            this.drButtonClassClearList.Name = "drButtonClassClearList";
            this.drButtonClassClearList.Size = new System.Drawing.Size(117, 23);
            this.drButtonClassClearList.TabIndex = 19;
            this.drButtonClassClearList.TagEx = null;
            this.drButtonClassClearList.Text = "&Clear List";
            this.drButtonClassClearList.UseVisualStyleBackColor = true;
            this.drButtonClassClearList.Click += new System.EventHandler(this.drButtonClassClearList_Click);
            // 
            // DRWindowsProtectedResourcesForm
            // 
            this.AcceptButton = this.drButtonClassStartAnalyzing;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassHide;
            this.ClientSize = new System.Drawing.Size(665, 542);
            this.Controls.Add(this.drButtonClassClearList);
            this.Controls.Add(this.drStatusStripClassWRPCheckingStatus);
            this.Controls.Add(this.drButtonClassSaveFilesList);
            this.Controls.Add(this.drCheckBoxClassShowProtectedFilesOnly);
            this.Controls.Add(this.drButtonClassStartAnalyzing);
            this.Controls.Add(this.drButtonClassReloadDrivesAndFoldersList);
            this.Controls.Add(this.drSplitContainerClassFilesAndProperties);
            this.Controls.Add(this.drButtonClassBackupAllProtectedFiles);
            this.Controls.Add(this.drButtonClassHide);
            this.Controls.Add(this.drStatusStripClassFilesStatusAndInfo);
            this.Controls.Add(this.drMenuStripClassMainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(673, 524);
            this.Name = "DRWindowsProtectedResourcesForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "";
            this.VisibleChanged += new System.EventHandler(this.DRWindowsProtectedResourcesForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRWindowsProtectedResourcesForm_FormClosing);
            this.drMenuStripClassMainMenuStrip.ResumeLayout(false);
            this.drMenuStripClassMainMenuStrip.PerformLayout();
            this.drStatusStripClassFilesStatusAndInfo.ResumeLayout(false);
            this.drStatusStripClassFilesStatusAndInfo.PerformLayout();
            this.drSplitContainerClassFilesAndProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassFilesAndProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassFilesAndProperties.ResumeLayout(false);
            this.drContextMenuStripClassFileToBackup.ResumeLayout(false);
            this.drStatusStripClassWRPCheckingStatus.ResumeLayout(false);
            this.drStatusStripClassWRPCheckingStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenuStrip;
        private DeviceRemover.Classes.DRToolStripMenuItemClass fileDrToolStripMenuItemClass;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassHide;
        private DeviceRemover.Classes.DRToolStripMenuItemClass viewDrToolStripMenuItemClass;
        private DeviceRemover.Classes.DRToolStripMenuItemClass gridlinesToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drTopmostToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DeviceRemover.Classes.DRStatusStripClass drStatusStripClassFilesStatusAndInfo;
        private DeviceRemover.Classes.DRButtonClass drButtonClassHide;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassBackupAllProtectedFiles;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DeviceRemover.Classes.DRButtonClass drButtonClassBackupAllProtectedFiles;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassReloadDrivesAndFoldersList;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DeviceRemover.Classes.DRButtonClass drButtonClassReloadDrivesAndFoldersList;
        private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassFilesAndProperties;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassProtectedFiles;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderProtectionStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderFileFullPath;
        private DeviceRemover.Classes.DRButtonClass drButtonClassStartAnalyzing;
        private System.Windows.Forms.ImageList imageListWPRImages;
        private DeviceRemover.Classes.DRContextMenuStripClass drContextMenuStripClassFileToBackup;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassAddFile;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass4;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassRemoveFromList;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass3;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassOpenOnlineSearchFile;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassCopyFileProperty;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass5;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassCopyFileTo;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass6;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassExecuteFile;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass7;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassShowFilePropertyDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialogAddFileToList;
        private DeviceRemover.Classes.DRFolderBrowserClass drFolderBrowserClassFolderBrowser;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassSelectedPath;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassSelectedPathInfo;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass8;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassEnableAutoupdateOnDeviceEvents;
        private System.Windows.Forms.ColumnHeader columnHeaderFileExists;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassShowProtectedFilesOnly;
        private DeviceRemover.Classes.DRStatusStripClass drStatusStripClassWRPCheckingStatus;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassCurrentFileProcessed;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassCurrentFileProcessedInfo;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSaveFilesList;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassSaveFilesList;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelTotalFilesCount;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelTotalFilesCountInfo;
        private DeviceRemover.Classes.DRButtonClass drButtonClassClearList;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassRemoveAllFromList;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFindFileObject;
    }
}
