using DeviceRemover.Classes;

namespace DeviceRemover.Forms
    {
    sealed partial class DRPnPServicesManagerHardwareKeysForm : DRBaseForm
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

        private void InitializeComponent()
            {
            this.drGroupBoxClassPnPManagerRegistryKeys = new DRGroupBoxClass();
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys = new DRRegistryKeyExplorerClass();
            this.drButtonClassClose = new DRButtonClass();
            this.drButtonClassReloadPnpKeys = new DRButtonClass();
            this.drLabelClassCurrentSelectedHive = new DRLabelClass();
            this.drTextBoxClassCurrentSelectedHive = new DRTextBoxClass();
            this.drMenuStripClassMainMenu = new DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassClose = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DRToolStripMenuItemClass();
            this.topmostToolStripMenuItem = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassFindFileObject = new DRToolStripMenuItemClass();
            this.toolStripSeparator1 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassReload = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemEdit = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemSearchForData = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemAvailableControlSetKeys = new DRToolStripMenuItemClass();
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView = new DRCheckBoxClass();
            this.drStatusStripClassRegistryPNPKeyStatistics = new DRStatusStripClass();
            this.drToolStripStatusLabelRegisteredKeyChanges = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelRegisteredKeyChangesInfo = new DRToolStripStatusLabelClass();
            this.drTabControlClassPnPAndServiceKeys = new DRTabControlClass();
            this.tabPagePnPManagerHardwareKeys = new DRTabPageClass();
            this.tabPageSystemDriversAndServicesKeys = new DRTabPageClass();
            this.drGroupBoxClassWindowsServicesAndDriversKeys = new DRGroupBoxClass();
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys = new DRRegistryKeyExplorerClass();
            this.drTabPageClassWindowsDeviceClassesKey = new DRTabPageClass();
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey = new DRRegistryKeyExplorerClass();
            this.drGroupBoxClassPnPManagerRegistryKeys.SuspendLayout();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.drStatusStripClassRegistryPNPKeyStatistics.SuspendLayout();
            this.drTabControlClassPnPAndServiceKeys.SuspendLayout();
            this.tabPagePnPManagerHardwareKeys.SuspendLayout();
            this.tabPageSystemDriversAndServicesKeys.SuspendLayout();
            this.drGroupBoxClassWindowsServicesAndDriversKeys.SuspendLayout();
            this.drTabPageClassWindowsDeviceClassesKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // drGroupBoxClassPnPManagerRegistryKeys
            // 
            this.drGroupBoxClassPnPManagerRegistryKeys.Controls.Add(this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys);
            this.drGroupBoxClassPnPManagerRegistryKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassPnPManagerRegistryKeys.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassPnPManagerRegistryKeys.Name = "drGroupBoxClassPnPManagerRegistryKeys";
            this.drGroupBoxClassPnPManagerRegistryKeys.Size = new System.Drawing.Size(624, 395);
            this.drGroupBoxClassPnPManagerRegistryKeys.TabIndex = 0;
            this.drGroupBoxClassPnPManagerRegistryKeys.TabStop = false;
            this.drGroupBoxClassPnPManagerRegistryKeys.TagEx = null;
            this.drGroupBoxClassPnPManagerRegistryKeys.Text = "Plug&&Play Manager Hardware Registry Keys:";
            // 
            // drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys
            // 
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.ControlToSetFocusAfterSelection = null;
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.Gridlines = false;
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.Location = new System.Drawing.Point(3, 16);
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.Name = "drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys";
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.RegistryKeyRoot = null;
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.Size = new System.Drawing.Size(618, 376);
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.TabIndex = 0;
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.TagEx = null;
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.RegistryKeyError += new DRRegistryKeyExplorerClass.RegistryKeyErrorDelegate(this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_RegistryKeyError);
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.QuerySelectedRegistryKeyValueStarted += new DRRegistryKeyExplorerClass.QuerySelectedRegistryKeyValuesStartedDelegate(this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_QuerySelectedRegistryKeyValueStarted);
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.RegistryNodesViewGenerationFinished += new DRRegistryKeyExplorerClass.BuildingRegistryNodesFinishedDelegate(this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_RegistryNodesViewGenerationFinished);
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.QuerySelectedRegistryKeyValueFinished += new DRRegistryKeyExplorerClass.QuerySelectedRegistryKeyValuesFinishedDelegate(this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_QuerySelectedRegistryKeyValueFinished);
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.RegistryKeySelected += new DRRegistryKeyExplorerClass.RegistryKeySelectedDelegate(this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_RegistryKeySelected);
            this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys.RegistryNodesViewGenerationStarted += new DRRegistryKeyExplorerClass.BuildingRegistryNodesStartedDelegate(this.drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys_RegistryNodesViewGenerationStarted);
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassClose.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassClose.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassClose.Location = new System.Drawing.Point(575, 489);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(75, 25);
            this.drButtonClassClose.TabIndex = 1;
            this.drButtonClassClose.TagEx = null;
            this.drButtonClassClose.Text = "&Hide";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new System.EventHandler(this.drButtonClassClose_Click);
            // 
            // drButtonClassReloadPnpKeys
            // 
            this.drButtonClassReloadPnpKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassReloadPnpKeys.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassReloadPnpKeys.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassReloadPnpKeys.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassReloadPnpKeys.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassReloadPnpKeys.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drButtonClassReloadPnpKeys.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassReloadPnpKeys.Location = new System.Drawing.Point(494, 489);
            this.drButtonClassReloadPnpKeys.Name = "drButtonClassReloadPnpKeys";
            this.drButtonClassReloadPnpKeys.Size = new System.Drawing.Size(75, 25);
            this.drButtonClassReloadPnpKeys.TabIndex = 2;
            this.drButtonClassReloadPnpKeys.TagEx = null;
            this.drButtonClassReloadPnpKeys.Text = "&Reload";
            this.drButtonClassReloadPnpKeys.UseVisualStyleBackColor = true;
            this.drButtonClassReloadPnpKeys.Click += new System.EventHandler(this.drButtonClassReloadPnPKeys_Click);
            // 
            // drLabelClassCurrentSelectedHive
            // 
            this.drLabelClassCurrentSelectedHive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drLabelClassCurrentSelectedHive.AutoSize = true;
            this.drLabelClassCurrentSelectedHive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassCurrentSelectedHive.Location = new System.Drawing.Point(12, 495);
            this.drLabelClassCurrentSelectedHive.Name = "drLabelClassCurrentSelectedHive";
            this.drLabelClassCurrentSelectedHive.Size = new System.Drawing.Size(134, 13);
            this.drLabelClassCurrentSelectedHive.TabIndex = 3;
            this.drLabelClassCurrentSelectedHive.TagEx = null;
            this.drLabelClassCurrentSelectedHive.Text = "Current selected Hive:";
            // 
            // drTextBoxClassCurrentSelectedHive
            // 
            this.drTextBoxClassCurrentSelectedHive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassCurrentSelectedHive.EmptyTextMessage = null;
            this.drTextBoxClassCurrentSelectedHive.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassCurrentSelectedHive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.drTextBoxClassCurrentSelectedHive.Location = new System.Drawing.Point(152, 491);
            this.drTextBoxClassCurrentSelectedHive.Name = "drTextBoxClassCurrentSelectedHive";
            this.drTextBoxClassCurrentSelectedHive.ReadOnly = true;
            this.drTextBoxClassCurrentSelectedHive.Size = new System.Drawing.Size(336, 20);
            this.drTextBoxClassCurrentSelectedHive.TabIndex = 4;
            this.drTextBoxClassCurrentSelectedHive.TagEx = null;
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.drToolStripMenuItemClassView,
            this.drToolStripMenuItemEdit,
            this.drToolStripMenuItemAvailableControlSetKeys});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(662, 24);
            this.drMenuStripClassMainMenu.TabIndex = 5;
            this.drMenuStripClassMainMenu.TagEx = null;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassClose});
            this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.TagEx = null;
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassClose
            // 
            this.drToolStripMenuItemClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
            this.drToolStripMenuItemClassClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(137, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Hide";
            this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassFindFileObject,
            this.toolStripSeparator1,
            this.drToolStripMenuItemClassReload});
            this.drToolStripMenuItemClassView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassView.Name = "drToolStripMenuItemClassView";
            this.drToolStripMenuItemClassView.Size = new System.Drawing.Size(41, 20);
            this.drToolStripMenuItemClassView.TagEx = null;
            this.drToolStripMenuItemClassView.Text = "&View";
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
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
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
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(218, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(215, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassFindFileObject
            // 
            this.drToolStripMenuItemClassFindFileObject.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drToolStripMenuItemClassFindFileObject.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFindFileObject.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFindFileObject.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFindFileObject.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFindFileObject.Name = "drToolStripMenuItemClassFindFileObject";
            this.drToolStripMenuItemClassFindFileObject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.drToolStripMenuItemClassFindFileObject.Size = new System.Drawing.Size(218, 22);
            this.drToolStripMenuItemClassFindFileObject.TagEx = null;
            this.drToolStripMenuItemClassFindFileObject.Text = "Find Registry Node ...";
            this.drToolStripMenuItemClassFindFileObject.Click += new System.EventHandler(this.drToolStripMenuItemClassFindFileObject_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(215, 6);
            this.toolStripSeparator1.TagEx = null;
            // 
            // drToolStripMenuItemClassReload
            // 
            this.drToolStripMenuItemClassReload.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drToolStripMenuItemClassReload.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassReload.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassReload.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassReload.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassReload.Name = "drToolStripMenuItemClassReload";
            this.drToolStripMenuItemClassReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.drToolStripMenuItemClassReload.Size = new System.Drawing.Size(218, 22);
            this.drToolStripMenuItemClassReload.TagEx = null;
            this.drToolStripMenuItemClassReload.Text = "&Reload";
            this.drToolStripMenuItemClassReload.Click += new System.EventHandler(this.drToolStripMenuItemClassReload_Click);
            // 
            // drToolStripMenuItemEdit
            // 
            this.drToolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemSearchForData});
            this.drToolStripMenuItemEdit.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemEdit.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemEdit.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemEdit.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemEdit.Name = "drToolStripMenuItemEdit";
            this.drToolStripMenuItemEdit.Size = new System.Drawing.Size(37, 20);
            this.drToolStripMenuItemEdit.TagEx = null;
            this.drToolStripMenuItemEdit.Text = "&Edit";
            this.drToolStripMenuItemEdit.Visible = false;
            // 
            // drToolStripMenuItemSearchForData
            // 
            this.drToolStripMenuItemSearchForData.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drToolStripMenuItemSearchForData.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemSearchForData.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemSearchForData.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemSearchForData.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemSearchForData.Name = "drToolStripMenuItemSearchForData";
            this.drToolStripMenuItemSearchForData.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.drToolStripMenuItemSearchForData.Size = new System.Drawing.Size(213, 22);
            this.drToolStripMenuItemSearchForData.TagEx = null;
            this.drToolStripMenuItemSearchForData.Text = "Search Data/Value...";
            // 
            // drToolStripMenuItemAvailableControlSetKeys
            // 
            this.drToolStripMenuItemAvailableControlSetKeys.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemAvailableControlSetKeys.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemAvailableControlSetKeys.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemAvailableControlSetKeys.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemAvailableControlSetKeys.Name = "drToolStripMenuItemAvailableControlSetKeys";
            this.drToolStripMenuItemAvailableControlSetKeys.Size = new System.Drawing.Size(78, 20);
            this.drToolStripMenuItemAvailableControlSetKeys.TagEx = null;
            this.drToolStripMenuItemAvailableControlSetKeys.Text = "&Control Sets";
            // 
            // drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView
            // 
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.AutoSize = true;
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Location = new System.Drawing.Point(12, 461);
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Name = "drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView";
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Size = new System.Drawing.Size(379, 18);
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.TabIndex = 6;
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.TagEx = null;
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.Text = "Try synchronize selected Key with main Window Hardware View";
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.UseVisualStyleBackColor = true;
            this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView.CheckedChanged += new System.EventHandler(this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView_CheckedChanged);
            // 
            // drStatusStripClassRegistryPNPKeyStatistics
            // 
            this.drStatusStripClassRegistryPNPKeyStatistics.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripStatusLabelRegisteredKeyChanges,
            this.drToolStripStatusLabelRegisteredKeyChangesInfo});
            this.drStatusStripClassRegistryPNPKeyStatistics.Location = new System.Drawing.Point(0, 517);
            this.drStatusStripClassRegistryPNPKeyStatistics.Name = "drStatusStripClassRegistryPNPKeyStatistics";
            this.drStatusStripClassRegistryPNPKeyStatistics.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drStatusStripClassRegistryPNPKeyStatistics.ShowItemToolTips = true;
            this.drStatusStripClassRegistryPNPKeyStatistics.Size = new System.Drawing.Size(662, 22);
            this.drStatusStripClassRegistryPNPKeyStatistics.TabIndex = 7;
            this.drStatusStripClassRegistryPNPKeyStatistics.TagEx = null;
            // 
            // drToolStripStatusLabelRegisteredKeyChanges
            // 
            this.drToolStripStatusLabelRegisteredKeyChanges.AutoToolTip = true;
            this.drToolStripStatusLabelRegisteredKeyChanges.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripStatusLabelRegisteredKeyChanges.ForeColor = System.Drawing.Color.Green;
            this.drToolStripStatusLabelRegisteredKeyChanges.Name = "drToolStripStatusLabelRegisteredKeyChanges";
            this.drToolStripStatusLabelRegisteredKeyChanges.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelRegisteredKeyChanges.TagEx = null;
            this.drToolStripStatusLabelRegisteredKeyChanges.Text = "-";
            // 
            // drToolStripStatusLabelRegisteredKeyChangesInfo
            // 
            this.drToolStripStatusLabelRegisteredKeyChangesInfo.AutoToolTip = true;
            this.drToolStripStatusLabelRegisteredKeyChangesInfo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripStatusLabelRegisteredKeyChangesInfo.ForeColor = System.Drawing.Color.Navy;
            this.drToolStripStatusLabelRegisteredKeyChangesInfo.Name = "drToolStripStatusLabelRegisteredKeyChangesInfo";
            this.drToolStripStatusLabelRegisteredKeyChangesInfo.Size = new System.Drawing.Size(14, 17);
            this.drToolStripStatusLabelRegisteredKeyChangesInfo.TagEx = null;
            this.drToolStripStatusLabelRegisteredKeyChangesInfo.Text = "0";
            // 
            // drTabControlClassPnPAndServiceKeys
            // 
            this.drTabControlClassPnPAndServiceKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTabControlClassPnPAndServiceKeys.Controls.Add(this.tabPagePnPManagerHardwareKeys);
            this.drTabControlClassPnPAndServiceKeys.Controls.Add(this.tabPageSystemDriversAndServicesKeys);
            this.drTabControlClassPnPAndServiceKeys.Controls.Add(this.drTabPageClassWindowsDeviceClassesKey);
            this.drTabControlClassPnPAndServiceKeys.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassPnPAndServiceKeys.HotTrack = true;
            this.drTabControlClassPnPAndServiceKeys.Location = new System.Drawing.Point(12, 27);
            this.drTabControlClassPnPAndServiceKeys.Name = "drTabControlClassPnPAndServiceKeys";
            this.drTabControlClassPnPAndServiceKeys.SelectedIndex = 0;
            this.drTabControlClassPnPAndServiceKeys.ShowToolTips = true;
            this.drTabControlClassPnPAndServiceKeys.Size = new System.Drawing.Size(638, 428);
            this.drTabControlClassPnPAndServiceKeys.TabIndex = 8;
            this.drTabControlClassPnPAndServiceKeys.TagEx = null;
            this.drTabControlClassPnPAndServiceKeys.SelectedIndexChanged += new System.EventHandler(this.drTabControlClassPnPAndServiceKeys_SelectedIndexChanged);
            // 
            // tabPagePnPManagerHardwareKeys
            // 
            this.tabPagePnPManagerHardwareKeys.Controls.Add(this.drGroupBoxClassPnPManagerRegistryKeys);
            this.tabPagePnPManagerHardwareKeys.Location = new System.Drawing.Point(4, 23);
            this.tabPagePnPManagerHardwareKeys.Name = "tabPagePnPManagerHardwareKeys";
            this.tabPagePnPManagerHardwareKeys.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePnPManagerHardwareKeys.Size = new System.Drawing.Size(630, 401);
            this.tabPagePnPManagerHardwareKeys.TabIndex = 0;
            this.tabPagePnPManagerHardwareKeys.TagEx = null;
            this.tabPagePnPManagerHardwareKeys.Text = "Plug&&Play Manager Hardware Keys:";
            this.tabPagePnPManagerHardwareKeys.UseVisualStyleBackColor = true;
            // 
            // tabPageSystemDriversAndServicesKeys
            // 
            this.tabPageSystemDriversAndServicesKeys.Controls.Add(this.drGroupBoxClassWindowsServicesAndDriversKeys);
            this.tabPageSystemDriversAndServicesKeys.Location = new System.Drawing.Point(4, 23);
            this.tabPageSystemDriversAndServicesKeys.Name = "tabPageSystemDriversAndServicesKeys";
            this.tabPageSystemDriversAndServicesKeys.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSystemDriversAndServicesKeys.Size = new System.Drawing.Size(630, 401);
            this.tabPageSystemDriversAndServicesKeys.TabIndex = 1;
            this.tabPageSystemDriversAndServicesKeys.TagEx = null;
            this.tabPageSystemDriversAndServicesKeys.Text = "Windows Services/Drivers Keys:";
            this.tabPageSystemDriversAndServicesKeys.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassWindowsServicesAndDriversKeys
            // 
            this.drGroupBoxClassWindowsServicesAndDriversKeys.Controls.Add(this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys);
            this.drGroupBoxClassWindowsServicesAndDriversKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassWindowsServicesAndDriversKeys.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassWindowsServicesAndDriversKeys.Name = "drGroupBoxClassWindowsServicesAndDriversKeys";
            this.drGroupBoxClassWindowsServicesAndDriversKeys.Size = new System.Drawing.Size(624, 395);
            this.drGroupBoxClassWindowsServicesAndDriversKeys.TabIndex = 0;
            this.drGroupBoxClassWindowsServicesAndDriversKeys.TabStop = false;
            this.drGroupBoxClassWindowsServicesAndDriversKeys.TagEx = null;
            this.drGroupBoxClassWindowsServicesAndDriversKeys.Text = "Windows Services and Driver Keys:";
            // 
            // drRegistryKeyExplorerClassWindowsServicesAndDriversKeys
            // 
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.ControlToSetFocusAfterSelection = null;
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.Gridlines = false;
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.Location = new System.Drawing.Point(3, 16);
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.Name = "drRegistryKeyExplorerClassWindowsServicesAndDriversKeys";
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.RegistryKeyRoot = null;
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.Size = new System.Drawing.Size(618, 376);
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.TabIndex = 0;
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.TagEx = null;
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.RegistryKeyError += new DRRegistryKeyExplorerClass.RegistryKeyErrorDelegate(this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_RegistryKeyError);
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.QuerySelectedRegistryKeyValueStarted += new DRRegistryKeyExplorerClass.QuerySelectedRegistryKeyValuesStartedDelegate(this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_QuerySelectedRegistryKeyValueStarted);
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.RegistryNodesViewGenerationFinished += new DRRegistryKeyExplorerClass.BuildingRegistryNodesFinishedDelegate(this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_RegistryNodesViewGenerationFinished);
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.QuerySelectedRegistryKeyValueFinished += new DRRegistryKeyExplorerClass.QuerySelectedRegistryKeyValuesFinishedDelegate(this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_QuerySelectedRegistryKeyValueFinished);
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.RegistryKeySelected += new DRRegistryKeyExplorerClass.RegistryKeySelectedDelegate(this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_RegistryKeySelected);
            this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys.RegistryNodesViewGenerationStarted += new DRRegistryKeyExplorerClass.BuildingRegistryNodesStartedDelegate(this.drRegistryKeyExplorerClassWindowsServicesAndDriversKeys_RegistryNodesViewGenerationStarted);
            // 
            // drTabPageClassWindowsDeviceClassesKey
            // 
            this.drTabPageClassWindowsDeviceClassesKey.Controls.Add(this.drRegistryKeyExplorerClassWindowsDeviceClassesKey);
            this.drTabPageClassWindowsDeviceClassesKey.Location = new System.Drawing.Point(4, 23);
            this.drTabPageClassWindowsDeviceClassesKey.Name = "drTabPageClassWindowsDeviceClassesKey";
            this.drTabPageClassWindowsDeviceClassesKey.Size = new System.Drawing.Size(630, 401);
            this.drTabPageClassWindowsDeviceClassesKey.TabIndex = 2;
            this.drTabPageClassWindowsDeviceClassesKey.TagEx = null;
            this.drTabPageClassWindowsDeviceClassesKey.Text = "Windows Device Classes Keys:";
            this.drTabPageClassWindowsDeviceClassesKey.UseVisualStyleBackColor = true;
            // 
            // drRegistryKeyExplorerClassWindowsDeviceClassesKey
            // 
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.ControlToSetFocusAfterSelection = null;
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.Gridlines = false;
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.Location = new System.Drawing.Point(0, 0);
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.Name = "drRegistryKeyExplorerClassWindowsDeviceClassesKey";
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.RegistryKeyRoot = null;
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.Size = new System.Drawing.Size(630, 401);
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.TabIndex = 0;
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.TagEx = null;
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.RegistryKeyError += new DRRegistryKeyExplorerClass.RegistryKeyErrorDelegate(this.drRegistryKeyExplorerClassWindowsDeviceClassesKey_RegistryKeyError);
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.QuerySelectedRegistryKeyValueStarted += new DRRegistryKeyExplorerClass.QuerySelectedRegistryKeyValuesStartedDelegate(this.drRegistryKeyExplorerClassWindowsDeviceClassesKey_QuerySelectedRegistryKeyValueStarted);
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.RegistryNodesViewGenerationFinished += new DRRegistryKeyExplorerClass.BuildingRegistryNodesFinishedDelegate(this.drRegistryKeyExplorerClassWindowsDeviceClassesKey_RegistryNodesViewGenerationFinished);
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.QuerySelectedRegistryKeyValueFinished += new DRRegistryKeyExplorerClass.QuerySelectedRegistryKeyValuesFinishedDelegate(this.drRegistryKeyExplorerClassWindowsDeviceClassesKey_QuerySelectedRegistryKeyValueFinished);
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.RegistryKeySelected += new DRRegistryKeyExplorerClass.RegistryKeySelectedDelegate(this.drRegistryKeyExplorerClassWindowsSetupClassesKey_RegistryKeySelected);
            this.drRegistryKeyExplorerClassWindowsDeviceClassesKey.RegistryNodesViewGenerationStarted += new DRRegistryKeyExplorerClass.BuildingRegistryNodesStartedDelegate(this.drRegistryKeyExplorerClassWindowsDeviceClassesKey_RegistryNodesViewGenerationStarted);
            // 
            // DRPnPServicesManagerHardwareKeysForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassClose;
            this.ClientSize = new System.Drawing.Size(662, 539);
            this.Controls.Add(this.drTabControlClassPnPAndServiceKeys);
            this.Controls.Add(this.drStatusStripClassRegistryPNPKeyStatistics);
            this.Controls.Add(this.drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView);
            this.Controls.Add(this.drTextBoxClassCurrentSelectedHive);
            this.Controls.Add(this.drLabelClassCurrentSelectedHive);
            this.Controls.Add(this.drButtonClassReloadPnpKeys);
            this.Controls.Add(this.drButtonClassClose);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuStrip = this.drMenuStripClassMainMenu;
            this.Name = "DRPnPServicesManagerHardwareKeysForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "";
            this.VisibleChanged += new System.EventHandler(this.DRPnPManagerHardwareKeysForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRPnPManagerHardwareKeysForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRPnPServicesManagerHardwareKeysForm_KeyDown);
            this.drGroupBoxClassPnPManagerRegistryKeys.ResumeLayout(false);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.drStatusStripClassRegistryPNPKeyStatistics.ResumeLayout(false);
            this.drStatusStripClassRegistryPNPKeyStatistics.PerformLayout();
            this.drTabControlClassPnPAndServiceKeys.ResumeLayout(false);
            this.tabPagePnPManagerHardwareKeys.ResumeLayout(false);
            this.tabPageSystemDriversAndServicesKeys.ResumeLayout(false);
            this.drGroupBoxClassWindowsServicesAndDriversKeys.ResumeLayout(false);
            this.drTabPageClassWindowsDeviceClassesKey.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        private DRGroupBoxClass drGroupBoxClassPnPManagerRegistryKeys;
        private DeviceRemover.Classes.DRButtonClass drButtonClassClose;
        private DeviceRemover.Classes.DRButtonClass drButtonClassReloadPnpKeys;
        private DRRegistryKeyExplorerClass drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys;
        private DeviceRemover.Classes.DRLabelClass drLabelClassCurrentSelectedHive;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassCurrentSelectedHive;
        private DRMenuStripClass drMenuStripClassMainMenu;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DRToolStripMenuItemClass drToolStripMenuItemClassReload;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DRToolStripMenuItemClass topmostToolStripMenuItem;
        private DRCheckBoxClass drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView;
        private DRStatusStripClass drStatusStripClassRegistryPNPKeyStatistics;
        private DRToolStripStatusLabelClass drToolStripStatusLabelRegisteredKeyChanges;
        private DRToolStripStatusLabelClass drToolStripStatusLabelRegisteredKeyChangesInfo;
        private DRToolStripMenuItemClass drToolStripMenuItemEdit;
        private DRToolStripMenuItemClass drToolStripMenuItemSearchForData;
        private DRTabControlClass drTabControlClassPnPAndServiceKeys;
        private DRTabPageClass tabPagePnPManagerHardwareKeys;
        private DRTabPageClass tabPageSystemDriversAndServicesKeys;
        private DRToolStripMenuItemClass drToolStripMenuItemAvailableControlSetKeys;
        private DRGroupBoxClass drGroupBoxClassWindowsServicesAndDriversKeys;
        private DRRegistryKeyExplorerClass drRegistryKeyExplorerClassWindowsServicesAndDriversKeys;
        private DRToolStripSeparatorClass toolStripSeparator1;
        private DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFindFileObject;
        private DRTabPageClass drTabPageClassWindowsDeviceClassesKey;
        private DRRegistryKeyExplorerClass drRegistryKeyExplorerClassWindowsDeviceClassesKey;
    }
}
