using System;

namespace DeviceRemover.Forms
{
    partial class DRDetectBadBrokenFiltersForm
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.drMenuStripClassMainMenuStrip = new DeviceRemover.Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassExit = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.gridlinesToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drTopmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassRefreshView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.closedrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.refreshViewdrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.drSplitContainerClassDeviceClassesAndFilters = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassAvailableDevicesClassesOnSystem = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drTreeViewExClassAvailableSystemDeviceClasses = new DeviceRemover.Classes.DRTreeViewExClass();
            this.drSplitContainerClassFiltersAndProperties = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drSplitContainerClassFilters = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassAssignedLowerFilters = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drButtonClassTryUnloadSelectedLowerFilter = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassTryFindSelectedLowerFilter = new DeviceRemover.Classes.DRButtonClass();
            this.drListViewExClassLowerFilters = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderDCLFLowerFilterName = (new System.Windows.Forms.ColumnHeader());
            this.columnHeaderDCLFInstalledServiceOrDriverName = (new System.Windows.Forms.ColumnHeader());
            this.columnHeaderDCLFServiceOrDriverStatus = (new System.Windows.Forms.ColumnHeader());
            this.columnHeaderDCLFServiceOrDriverImagePath = (new System.Windows.Forms.ColumnHeader());
            this.contextMenuStripCopyFilterInfo = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.copyToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripMenuItem1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.copyAllToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassTryUnloadFilter = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassFindSelectedFilter = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.imageListFilterStatusImages = new System.Windows.Forms.ImageList(this.components);
            this.drGroupBoxClassAssignedUpperFilters = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drButtonClassTryUnloadSelectedUpperFilter = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassTryFindSelectedUpperFilter = new DeviceRemover.Classes.DRButtonClass();
            this.drListViewExClassUpperFilters = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderDCUFUpperFilterName = (new System.Windows.Forms.ColumnHeader());
            this.columnHeaderDCUFInstalledServiceOrDriver = (new System.Windows.Forms.ColumnHeader());
            this.columnHeaderDCUFServiceOrDriverStatus = (new System.Windows.Forms.ColumnHeader());
            this.columnHeaderDCUFServiceOrDriverImagePath = (new System.Windows.Forms.ColumnHeader());
            this.drGroupBoxClassFilterServiceDriverProperty = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRegistryKeyExplorerClassServiceOrDriver = new DeviceRemover.Classes.DRRegistryKeyExplorerClass();
            this.drButtonClassOpenSelectedKey = new DeviceRemover.Classes.DRButtonClass();
            this.drMenuStripClassMainMenuStrip.SuspendLayout();
            this.drSplitContainerClassDeviceClassesAndFilters.Panel1.SuspendLayout();
            this.drSplitContainerClassDeviceClassesAndFilters.Panel2.SuspendLayout();
            this.drSplitContainerClassDeviceClassesAndFilters.SuspendLayout();
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.SuspendLayout();
            this.drSplitContainerClassFiltersAndProperties.Panel1.SuspendLayout();
            this.drSplitContainerClassFiltersAndProperties.Panel2.SuspendLayout();
            this.drSplitContainerClassFiltersAndProperties.SuspendLayout();
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.SuspendLayout();
            this.drSplitContainerClassFilters.Panel1.SuspendLayout();
            this.drSplitContainerClassFilters.Panel2.SuspendLayout();
            this.drSplitContainerClassFilters.SuspendLayout();
            this.drGroupBoxClassAssignedLowerFilters.SuspendLayout();
            this.contextMenuStripCopyFilterInfo.SuspendLayout();
            this.drGroupBoxClassAssignedUpperFilters.SuspendLayout();
            this.drGroupBoxClassFilterServiceDriverProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // drMenuStripClassMainMenuStrip
            // 
            this.drMenuStripClassMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassExit,
            this.drToolStripMenuItemClassView});
            this.drMenuStripClassMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenuStrip.Name = "drMenuStripClassMainMenuStrip";
            this.drMenuStripClassMainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenuStrip.Size = new System.Drawing.Size(873, 24);
            this.drMenuStripClassMainMenuStrip.TabIndex = 4;
            this.drMenuStripClassMainMenuStrip.TagEx = null;
            // 
            // drToolStripMenuItemClassExit
            // 
            this.drToolStripMenuItemClassExit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassClose});
            this.drToolStripMenuItemClassExit.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassExit.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassExit.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassExit.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassExit.Name = "drToolStripMenuItemClassExit";
            this.drToolStripMenuItemClassExit.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassExit.TagEx = null;
            this.drToolStripMenuItemClassExit.Text = "&File";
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
            this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(142, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Close";
            this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridlinesToolStripMenuItem,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassPinFormToParent,
            this.drTopmostToolStripMenuItem,
            this.drToolStripMenuItemClassRefreshView});
            this.drToolStripMenuItemClassView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassView.Name = "drToolStripMenuItemClassView";
            this.drToolStripMenuItemClassView.Size = new System.Drawing.Size(41, 20);
            this.drToolStripMenuItemClassView.TagEx = null;
            this.drToolStripMenuItemClassView.Text = "&View";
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
            this.gridlinesToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.gridlinesToolStripMenuItem.TagEx = null;
            this.gridlinesToolStripMenuItem.Text = "Show &Gridlines";
            this.gridlinesToolStripMenuItem.Click += new System.EventHandler(this.gridlinesToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(179, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = global::DeviceRemover.Properties.Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(182, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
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
            this.drTopmostToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.drTopmostToolStripMenuItem.TagEx = null;
            this.drTopmostToolStripMenuItem.Text = "&Topmost";
            this.drTopmostToolStripMenuItem.Click += new System.EventHandler(this.drTopmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassRefreshView
            // 
            this.drToolStripMenuItemClassRefreshView.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drToolStripMenuItemClassRefreshView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassRefreshView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassRefreshView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassRefreshView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassRefreshView.Name = "drToolStripMenuItemClassRefreshView";
            this.drToolStripMenuItemClassRefreshView.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.drToolStripMenuItemClassRefreshView.Size = new System.Drawing.Size(182, 22);
            this.drToolStripMenuItemClassRefreshView.TagEx = null;
            this.drToolStripMenuItemClassRefreshView.Text = "&Refresh View";
            this.drToolStripMenuItemClassRefreshView.Click += new System.EventHandler(this.drToolStripMenuItemClassRefreshView_Click);
            // 
            // closedrButtonClass
            // 
            this.closedrButtonClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closedrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.closedrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.closedrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.closedrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closedrButtonClass.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closedrButtonClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.closedrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closedrButtonClass.Location = new System.Drawing.Point(786, 562);
            this.closedrButtonClass.Name = "closedrButtonClass";
            this.closedrButtonClass.Size = new System.Drawing.Size(75, 23);
            this.closedrButtonClass.TabIndex = 5;
            this.closedrButtonClass.TagEx = null;
            this.closedrButtonClass.Text = "&Close";
            this.closedrButtonClass.UseVisualStyleBackColor = true;
            this.closedrButtonClass.Click += new System.EventHandler(this.closedrButtonClass_Click);
            // 
            // refreshViewdrButtonClass
            // 
            this.refreshViewdrButtonClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.refreshViewdrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.refreshViewdrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.refreshViewdrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.refreshViewdrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshViewdrButtonClass.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.refreshViewdrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.refreshViewdrButtonClass.Location = new System.Drawing.Point(12, 562);
            this.refreshViewdrButtonClass.Name = "refreshViewdrButtonClass";
            this.refreshViewdrButtonClass.Size = new System.Drawing.Size(98, 23);
            this.refreshViewdrButtonClass.TabIndex = 6;
            this.refreshViewdrButtonClass.TagEx = null;
            this.refreshViewdrButtonClass.Text = "&Refresh";
            this.refreshViewdrButtonClass.UseVisualStyleBackColor = true;
            this.refreshViewdrButtonClass.Click += new System.EventHandler(this.refreshViewdrButtonClass_Click);
            // 
            // drSplitContainerClassDeviceClassesAndFilters
            // 
            this.drSplitContainerClassDeviceClassesAndFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassDeviceClassesAndFilters.Location = new System.Drawing.Point(12, 27);
            this.drSplitContainerClassDeviceClassesAndFilters.Name = "drSplitContainerClassDeviceClassesAndFilters";
            // 
            // drSplitContainerClassDeviceClassesAndFilters.Panel1
            // 
            this.drSplitContainerClassDeviceClassesAndFilters.Panel1.Controls.Add(this.drGroupBoxClassAvailableDevicesClassesOnSystem);
            // 
            // drSplitContainerClassDeviceClassesAndFilters.Panel2
            // 
            this.drSplitContainerClassDeviceClassesAndFilters.Panel2.Controls.Add(this.drSplitContainerClassFiltersAndProperties);
            this.drSplitContainerClassDeviceClassesAndFilters.Size = new System.Drawing.Size(849, 529);
            this.drSplitContainerClassDeviceClassesAndFilters.SplitterDistance = 264;
            this.drSplitContainerClassDeviceClassesAndFilters.TabIndex = 7;
            this.drSplitContainerClassDeviceClassesAndFilters.TagEx = null;
            // 
            // drGroupBoxClassAvailableDevicesClassesOnSystem
            // 
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.Controls.Add(this.drTreeViewExClassAvailableSystemDeviceClasses);
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.Name = "drGroupBoxClassAvailableDevicesClassesOnSystem";
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.Size = new System.Drawing.Size(264, 529);
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.TabIndex = 1;
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.TabStop = false;
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.TagEx = null;
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.Text = "Available Device Classes on System:";
            // 
            // drTreeViewExClassAvailableSystemDeviceClasses
            // 
            this.drTreeViewExClassAvailableSystemDeviceClasses.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTreeViewExClassAvailableSystemDeviceClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTreeViewExClassAvailableSystemDeviceClasses.FullRowSelect = true;
            this.drTreeViewExClassAvailableSystemDeviceClasses.HideSelection = false;
            this.drTreeViewExClassAvailableSystemDeviceClasses.Location = new System.Drawing.Point(3, 16);
            this.drTreeViewExClassAvailableSystemDeviceClasses.Name = "drTreeViewExClassAvailableSystemDeviceClasses";
            this.drTreeViewExClassAvailableSystemDeviceClasses.ShowNodeToolTips = true;
            this.drTreeViewExClassAvailableSystemDeviceClasses.Size = new System.Drawing.Size(258, 510);
            this.drTreeViewExClassAvailableSystemDeviceClasses.TabIndex = 0;
            this.drTreeViewExClassAvailableSystemDeviceClasses.TagEx = null;
            this.drTreeViewExClassAvailableSystemDeviceClasses.TreeViewDescription = null;
            this.drTreeViewExClassAvailableSystemDeviceClasses.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.drTreeViewExClassAvailableSystemDeviceClasses_AfterSelect);
            // 
            // drSplitContainerClassFiltersAndProperties
            // 
            this.drSplitContainerClassFiltersAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassFiltersAndProperties.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassFiltersAndProperties.Name = "drSplitContainerClassFiltersAndProperties";
            this.drSplitContainerClassFiltersAndProperties.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // drSplitContainerClassFiltersAndProperties.Panel1
            // 
            this.drSplitContainerClassFiltersAndProperties.Panel1.Controls.Add(this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass);
            // 
            // drSplitContainerClassFiltersAndProperties.Panel2
            // 
            this.drSplitContainerClassFiltersAndProperties.Panel2.Controls.Add(this.drGroupBoxClassFilterServiceDriverProperty);
            this.drSplitContainerClassFiltersAndProperties.Size = new System.Drawing.Size(581, 529);
            this.drSplitContainerClassFiltersAndProperties.SplitterDistance = 229;
            this.drSplitContainerClassFiltersAndProperties.TabIndex = 0;
            this.drSplitContainerClassFiltersAndProperties.TagEx = null;
            // 
            // drGroupBoxClassRegistredFiltersForSelectedDeviceClass
            // 
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.Controls.Add(this.drSplitContainerClassFilters);
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.Name = "drGroupBoxClassRegistredFiltersForSelectedDeviceClass";
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.Size = new System.Drawing.Size(581, 229);
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.TabIndex = 0;
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.TabStop = false;
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.TagEx = null;
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.Text = "Registred Filters for selected Device Class:";
            // 
            // drSplitContainerClassFilters
            // 
            this.drSplitContainerClassFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassFilters.Location = new System.Drawing.Point(3, 16);
            this.drSplitContainerClassFilters.Name = "drSplitContainerClassFilters";
            // 
            // drSplitContainerClassFilters.Panel1
            // 
            this.drSplitContainerClassFilters.Panel1.Controls.Add(this.drGroupBoxClassAssignedLowerFilters);
            // 
            // drSplitContainerClassFilters.Panel2
            // 
            this.drSplitContainerClassFilters.Panel2.Controls.Add(this.drGroupBoxClassAssignedUpperFilters);
            this.drSplitContainerClassFilters.Size = new System.Drawing.Size(575, 210);
            this.drSplitContainerClassFilters.SplitterDistance = 284;
            this.drSplitContainerClassFilters.TabIndex = 0;
            this.drSplitContainerClassFilters.TagEx = null;
            // 
            // drGroupBoxClassAssignedLowerFilters
            // 
            this.drGroupBoxClassAssignedLowerFilters.Controls.Add(this.drButtonClassTryUnloadSelectedLowerFilter);
            this.drGroupBoxClassAssignedLowerFilters.Controls.Add(this.drButtonClassTryFindSelectedLowerFilter);
            this.drGroupBoxClassAssignedLowerFilters.Controls.Add(this.drListViewExClassLowerFilters);
            this.drGroupBoxClassAssignedLowerFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassAssignedLowerFilters.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassAssignedLowerFilters.Name = "drGroupBoxClassAssignedLowerFilters";
            this.drGroupBoxClassAssignedLowerFilters.Size = new System.Drawing.Size(284, 210);
            this.drGroupBoxClassAssignedLowerFilters.TabIndex = 1;
            this.drGroupBoxClassAssignedLowerFilters.TabStop = false;
            this.drGroupBoxClassAssignedLowerFilters.TagEx = null;
            this.drGroupBoxClassAssignedLowerFilters.Text = "Assigned Lower Filters:";
            // 
            // drButtonClassTryUnloadSelectedLowerFilter
            // 
            this.drButtonClassTryUnloadSelectedLowerFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassTryUnloadSelectedLowerFilter.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassTryUnloadSelectedLowerFilter.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassTryUnloadSelectedLowerFilter.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassTryUnloadSelectedLowerFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassTryUnloadSelectedLowerFilter.Enabled = false;
            this.drButtonClassTryUnloadSelectedLowerFilter.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassTryUnloadSelectedLowerFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassTryUnloadSelectedLowerFilter.Location = new System.Drawing.Point(6, 181);
            this.drButtonClassTryUnloadSelectedLowerFilter.Name = "drButtonClassTryUnloadSelectedLowerFilter";
            this.drButtonClassTryUnloadSelectedLowerFilter.Size = new System.Drawing.Size(124, 23);
            this.drButtonClassTryUnloadSelectedLowerFilter.TabIndex = 3;
            this.drButtonClassTryUnloadSelectedLowerFilter.TagEx = null;
            this.drButtonClassTryUnloadSelectedLowerFilter.Text = "Try unload ...";
            this.drButtonClassTryUnloadSelectedLowerFilter.UseVisualStyleBackColor = true;
            this.drButtonClassTryUnloadSelectedLowerFilter.Visible = false;
            this.drButtonClassTryUnloadSelectedLowerFilter.Click += new System.EventHandler(this.drButtonClassTryUnloadSelectedLowerFilter_Click);
            // 
            // drButtonClassTryFindSelectedLowerFilter
            // 
            this.drButtonClassTryFindSelectedLowerFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassTryFindSelectedLowerFilter.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassTryFindSelectedLowerFilter.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassTryFindSelectedLowerFilter.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassTryFindSelectedLowerFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassTryFindSelectedLowerFilter.Enabled = false;
            this.drButtonClassTryFindSelectedLowerFilter.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drButtonClassTryFindSelectedLowerFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassTryFindSelectedLowerFilter.Location = new System.Drawing.Point(136, 181);
            this.drButtonClassTryFindSelectedLowerFilter.Name = "drButtonClassTryFindSelectedLowerFilter";
            this.drButtonClassTryFindSelectedLowerFilter.Size = new System.Drawing.Size(142, 23);
            this.drButtonClassTryFindSelectedLowerFilter.TabIndex = 2;
            this.drButtonClassTryFindSelectedLowerFilter.TagEx = null;
            this.drButtonClassTryFindSelectedLowerFilter.Text = "Find selected Filter";
            this.drButtonClassTryFindSelectedLowerFilter.UseVisualStyleBackColor = true;
            this.drButtonClassTryFindSelectedLowerFilter.Click += new System.EventHandler(this.drButtonClassTryFindSelectedFilter_Click);
            // 
            // drListViewExClassLowerFilters
            // 
            this.drListViewExClassLowerFilters.AllowColumnReorder = true;
            this.drListViewExClassLowerFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drListViewExClassLowerFilters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDCLFLowerFilterName,
            this.columnHeaderDCLFInstalledServiceOrDriverName,
            this.columnHeaderDCLFServiceOrDriverStatus,
            this.columnHeaderDCLFServiceOrDriverImagePath});
            this.drListViewExClassLowerFilters.ContextMenuStrip = this.contextMenuStripCopyFilterInfo;
            this.drListViewExClassLowerFilters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassLowerFilters.DontEraseBackground = false;
            this.drListViewExClassLowerFilters.DropDownMenuShowAllowed = false;
            this.drListViewExClassLowerFilters.FullRowSelect = true;
            this.drListViewExClassLowerFilters.HideSelection = false;
            this.drListViewExClassLowerFilters.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassLowerFilters.MouseFromMenuClicked = false;
            this.drListViewExClassLowerFilters.MultiSelect = false;
            this.drListViewExClassLowerFilters.Name = "drListViewExClassLowerFilters";
            this.drListViewExClassLowerFilters.ShowItemToolTips = true;
            this.drListViewExClassLowerFilters.Size = new System.Drawing.Size(278, 150);
            this.drListViewExClassLowerFilters.SmallImageList = this.imageListFilterStatusImages;
            this.drListViewExClassLowerFilters.TabIndex = 2;
            this.drListViewExClassLowerFilters.TagEx = null;
            this.drListViewExClassLowerFilters.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassLowerFilters.View = System.Windows.Forms.View.Details;
            this.drListViewExClassLowerFilters.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassLowerFilters_SelectedIndexChanged);
            this.drListViewExClassLowerFilters.DoubleClick += new System.EventHandler(this.drListViewExClassFilters_DoubleClick);
            // 
            // columnHeaderDCLFLowerFilterName
            // 
            this.columnHeaderDCLFLowerFilterName.Text = "Device Class Lower Filter Name";
            this.columnHeaderDCLFLowerFilterName.Width = (180);
            // 
            // columnHeaderDCLFInstalledServiceOrDriverName
            // 
            this.columnHeaderDCLFInstalledServiceOrDriverName.Text = "Installed Service or Driver Name";
            this.columnHeaderDCLFInstalledServiceOrDriverName.Width = (164);
            // 
            // columnHeaderDCLFServiceOrDriverStatus
            // 
            this.columnHeaderDCLFServiceOrDriverStatus.Text = "Service or Driver Status";
            this.columnHeaderDCLFServiceOrDriverStatus.Width = (139);
            // 
            // columnHeaderDCLFServiceOrDriverImagePath
            // 
            this.columnHeaderDCLFServiceOrDriverImagePath.Text = "Service or Driver Image Path";
            this.columnHeaderDCLFServiceOrDriverImagePath.Width = (148);
            // 
            // contextMenuStripCopyFilterInfo
            // 
            this.contextMenuStripCopyFilterInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.toolStripMenuItem1,
            this.copyAllToolStripMenuItem,
            this.drToolStripSeparatorClass2,
            this.drToolStripMenuItemClassTryUnloadFilter,
            this.drToolStripSeparatorClass3,
            this.drToolStripMenuItemClassFindSelectedFilter});
            this.contextMenuStripCopyFilterInfo.Name = "contextMenuStripCopyDeviceInfo";
            this.contextMenuStripCopyFilterInfo.Size = new System.Drawing.Size(165, 110);
            this.contextMenuStripCopyFilterInfo.TagEx = null;
            this.contextMenuStripCopyFilterInfo.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCopyFilterInfo_Opening);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.copyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.copyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.copyToolStripMenuItem.TagEx = null;
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(161, 6);
            this.toolStripMenuItem1.TagEx = null;
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyAllToolStripMenuItem.MenuItemAvailableForUser = true;
            this.copyAllToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.copyAllToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyAllToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.copyAllToolStripMenuItem.TagEx = null;
            this.copyAllToolStripMenuItem.Text = "Copy All";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.copyAllToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(161, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            this.drToolStripSeparatorClass2.Visible = false;
            // 
            // drToolStripMenuItemClassTryUnloadFilter
            // 
            this.drToolStripMenuItemClassTryUnloadFilter.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassTryUnloadFilter.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassTryUnloadFilter.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassTryUnloadFilter.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassTryUnloadFilter.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassTryUnloadFilter.Name = "drToolStripMenuItemClassTryUnloadFilter";
            this.drToolStripMenuItemClassTryUnloadFilter.Size = new System.Drawing.Size(164, 22);
            this.drToolStripMenuItemClassTryUnloadFilter.TagEx = null;
            this.drToolStripMenuItemClassTryUnloadFilter.Text = "Try unload Filter";
            this.drToolStripMenuItemClassTryUnloadFilter.Visible = false;
            this.drToolStripMenuItemClassTryUnloadFilter.Click += new System.EventHandler(this.drToolStripMenuItemClassTryUnloadFilter_Click);
            // 
            // drToolStripSeparatorClass3
            // 
            this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
            this.drToolStripSeparatorClass3.Size = new System.Drawing.Size(161, 6);
            this.drToolStripSeparatorClass3.TagEx = null;
            // 
            // drToolStripMenuItemClassFindSelectedFilter
            // 
            this.drToolStripMenuItemClassFindSelectedFilter.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drToolStripMenuItemClassFindSelectedFilter.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFindSelectedFilter.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFindSelectedFilter.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFindSelectedFilter.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFindSelectedFilter.Name = "drToolStripMenuItemClassFindSelectedFilter";
            this.drToolStripMenuItemClassFindSelectedFilter.Size = new System.Drawing.Size(164, 22);
            this.drToolStripMenuItemClassFindSelectedFilter.TagEx = null;
            this.drToolStripMenuItemClassFindSelectedFilter.Text = "Find selected Filter";
            this.drToolStripMenuItemClassFindSelectedFilter.Click += new System.EventHandler(this.drToolStripMenuItemClassFindSelectedFilter_Click);
            // 
            // imageListFilterStatusImages
            // 
            this.imageListFilterStatusImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListFilterStatusImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListFilterStatusImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // drGroupBoxClassAssignedUpperFilters
            // 
            this.drGroupBoxClassAssignedUpperFilters.Controls.Add(this.drButtonClassTryUnloadSelectedUpperFilter);
            this.drGroupBoxClassAssignedUpperFilters.Controls.Add(this.drButtonClassTryFindSelectedUpperFilter);
            this.drGroupBoxClassAssignedUpperFilters.Controls.Add(this.drListViewExClassUpperFilters);
            this.drGroupBoxClassAssignedUpperFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassAssignedUpperFilters.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassAssignedUpperFilters.Name = "drGroupBoxClassAssignedUpperFilters";
            this.drGroupBoxClassAssignedUpperFilters.Size = new System.Drawing.Size(287, 210);
            this.drGroupBoxClassAssignedUpperFilters.TabIndex = 3;
            this.drGroupBoxClassAssignedUpperFilters.TabStop = false;
            this.drGroupBoxClassAssignedUpperFilters.TagEx = null;
            this.drGroupBoxClassAssignedUpperFilters.Text = "Assigned Upper Filters:";
            // 
            // drButtonClassTryUnloadSelectedUpperFilter
            // 
            this.drButtonClassTryUnloadSelectedUpperFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassTryUnloadSelectedUpperFilter.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassTryUnloadSelectedUpperFilter.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassTryUnloadSelectedUpperFilter.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassTryUnloadSelectedUpperFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassTryUnloadSelectedUpperFilter.Enabled = false;
            this.drButtonClassTryUnloadSelectedUpperFilter.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassTryUnloadSelectedUpperFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassTryUnloadSelectedUpperFilter.Location = new System.Drawing.Point(6, 181);
            this.drButtonClassTryUnloadSelectedUpperFilter.Name = "drButtonClassTryUnloadSelectedUpperFilter";
            this.drButtonClassTryUnloadSelectedUpperFilter.Size = new System.Drawing.Size(124, 23);
            this.drButtonClassTryUnloadSelectedUpperFilter.TabIndex = 4;
            this.drButtonClassTryUnloadSelectedUpperFilter.TagEx = null;
            this.drButtonClassTryUnloadSelectedUpperFilter.Text = "Try unload ...";
            this.drButtonClassTryUnloadSelectedUpperFilter.UseVisualStyleBackColor = true;
            this.drButtonClassTryUnloadSelectedUpperFilter.Visible = false;
            this.drButtonClassTryUnloadSelectedUpperFilter.Click += new System.EventHandler(this.drButtonClassTryUnloadSelectedUpperFilter_Click);
            // 
            // drButtonClassTryFindSelectedUpperFilter
            // 
            this.drButtonClassTryFindSelectedUpperFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassTryFindSelectedUpperFilter.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassTryFindSelectedUpperFilter.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassTryFindSelectedUpperFilter.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassTryFindSelectedUpperFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassTryFindSelectedUpperFilter.Enabled = false;
            this.drButtonClassTryFindSelectedUpperFilter.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drButtonClassTryFindSelectedUpperFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassTryFindSelectedUpperFilter.Location = new System.Drawing.Point(136, 181);
            this.drButtonClassTryFindSelectedUpperFilter.Name = "drButtonClassTryFindSelectedUpperFilter";
            this.drButtonClassTryFindSelectedUpperFilter.Size = new System.Drawing.Size(145, 23);
            this.drButtonClassTryFindSelectedUpperFilter.TabIndex = 1;
            this.drButtonClassTryFindSelectedUpperFilter.TagEx = null;
            this.drButtonClassTryFindSelectedUpperFilter.Text = "Find selected Filter";
            this.drButtonClassTryFindSelectedUpperFilter.UseVisualStyleBackColor = true;
            this.drButtonClassTryFindSelectedUpperFilter.Click += new System.EventHandler(this.drButtonClassTryFindSelectedFilter_Click);
            // 
            // drListViewExClassUpperFilters
            // 
            this.drListViewExClassUpperFilters.AllowColumnReorder = true;
            this.drListViewExClassUpperFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drListViewExClassUpperFilters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDCUFUpperFilterName,
            this.columnHeaderDCUFInstalledServiceOrDriver,
            this.columnHeaderDCUFServiceOrDriverStatus,
            this.columnHeaderDCUFServiceOrDriverImagePath});
            this.drListViewExClassUpperFilters.ContextMenuStrip = this.contextMenuStripCopyFilterInfo;
            this.drListViewExClassUpperFilters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassUpperFilters.DontEraseBackground = false;
            this.drListViewExClassUpperFilters.DropDownMenuShowAllowed = false;
            this.drListViewExClassUpperFilters.FullRowSelect = true;
            this.drListViewExClassUpperFilters.HideSelection = false;
            this.drListViewExClassUpperFilters.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassUpperFilters.MouseFromMenuClicked = false;
            this.drListViewExClassUpperFilters.MultiSelect = false;
            this.drListViewExClassUpperFilters.Name = "drListViewExClassUpperFilters";
            this.drListViewExClassUpperFilters.ShowItemToolTips = true;
            this.drListViewExClassUpperFilters.Size = new System.Drawing.Size(281, 150);
            this.drListViewExClassUpperFilters.SmallImageList = this.imageListFilterStatusImages;
            this.drListViewExClassUpperFilters.TabIndex = 0;
            this.drListViewExClassUpperFilters.TagEx = null;
            this.drListViewExClassUpperFilters.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassUpperFilters.View = System.Windows.Forms.View.Details;
            this.drListViewExClassUpperFilters.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassUpperFilters_SelectedIndexChanged);
            this.drListViewExClassUpperFilters.DoubleClick += new System.EventHandler(this.drListViewExClassFilters_DoubleClick);
            // 
            // columnHeaderDCUFUpperFilterName
            // 
            this.columnHeaderDCUFUpperFilterName.Text = "Device Class Upper Filter Name";
            this.columnHeaderDCUFUpperFilterName.Width = (180);
            // 
            // columnHeaderDCUFInstalledServiceOrDriver
            // 
            this.columnHeaderDCUFInstalledServiceOrDriver.Text = "Installed Service or Driver Name";
            this.columnHeaderDCUFInstalledServiceOrDriver.Width = (82);
            // 
            // columnHeaderDCUFServiceOrDriverStatus
            // 
            this.columnHeaderDCUFServiceOrDriverStatus.Text = "Service or Driver Status";
            this.columnHeaderDCUFServiceOrDriverStatus.Width = (139);
            // 
            // columnHeaderDCUFServiceOrDriverImagePath
            // 
            this.columnHeaderDCUFServiceOrDriverImagePath.Text = "Service or Driver Image Path";
            this.columnHeaderDCUFServiceOrDriverImagePath.Width = (148);
            // 
            // drGroupBoxClassFilterServiceDriverProperty
            // 
            this.drGroupBoxClassFilterServiceDriverProperty.Controls.Add(this.drRegistryKeyExplorerClassServiceOrDriver);
            this.drGroupBoxClassFilterServiceDriverProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassFilterServiceDriverProperty.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassFilterServiceDriverProperty.Name = "drGroupBoxClassFilterServiceDriverProperty";
            this.drGroupBoxClassFilterServiceDriverProperty.Size = new System.Drawing.Size(581, 296);
            this.drGroupBoxClassFilterServiceDriverProperty.TabIndex = 1;
            this.drGroupBoxClassFilterServiceDriverProperty.TabStop = false;
            this.drGroupBoxClassFilterServiceDriverProperty.TagEx = null;
            this.drGroupBoxClassFilterServiceDriverProperty.Text = "Filter Service/Driver Properties:";
            // 
            // drRegistryKeyExplorerClassServiceOrDriver
            // 
            this.drRegistryKeyExplorerClassServiceOrDriver.ControlToSetFocusAfterSelection = this.drTreeViewExClassAvailableSystemDeviceClasses;
            this.drRegistryKeyExplorerClassServiceOrDriver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRegistryKeyExplorerClassServiceOrDriver.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRegistryKeyExplorerClassServiceOrDriver.Gridlines = false;
            this.drRegistryKeyExplorerClassServiceOrDriver.Location = new System.Drawing.Point(3, 16);
            this.drRegistryKeyExplorerClassServiceOrDriver.Name = "drRegistryKeyExplorerClassServiceOrDriver";
            this.drRegistryKeyExplorerClassServiceOrDriver.RegistryKeyRoot = null;
            this.drRegistryKeyExplorerClassServiceOrDriver.Size = new System.Drawing.Size(575, 277);
            this.drRegistryKeyExplorerClassServiceOrDriver.TabIndex = 0;
            this.drRegistryKeyExplorerClassServiceOrDriver.TagEx = null;
            // 
            // drButtonClassOpenSelectedKey
            // 
            this.drButtonClassOpenSelectedKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassOpenSelectedKey.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassOpenSelectedKey.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassOpenSelectedKey.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassOpenSelectedKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassOpenSelectedKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassOpenSelectedKey.Location = new System.Drawing.Point(116, 562);
            this.drButtonClassOpenSelectedKey.Name = "drButtonClassOpenSelectedKey";
            this.drButtonClassOpenSelectedKey.Size = new System.Drawing.Size(157, 23);
            this.drButtonClassOpenSelectedKey.TabIndex = 8;
            this.drButtonClassOpenSelectedKey.TagEx = null;
            this.drButtonClassOpenSelectedKey.Text = "&Open selected Key";
            this.drButtonClassOpenSelectedKey.UseVisualStyleBackColor = true;
            this.drButtonClassOpenSelectedKey.Click += new System.EventHandler(this.drButtonClassOpenSelectedKey_Click);
            // 
            // DRDetectBadBrokenFiltersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closedrButtonClass;
            this.ClientSize = new System.Drawing.Size(873, 597);
            this.Controls.Add(this.drButtonClassOpenSelectedKey);
            this.Controls.Add(this.drSplitContainerClassDeviceClassesAndFilters);
            this.Controls.Add(this.refreshViewdrButtonClass);
            this.Controls.Add(this.closedrButtonClass);
            this.Controls.Add(this.drMenuStripClassMainMenuStrip);
            this.Name = "DRDetectBadBrokenFiltersForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "-";
            this.VisibleChanged += new System.EventHandler(this.DRDetectBadBrokenFiltersForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRDetectBadBrokenFiltersForm_FormClosing);
            this.drMenuStripClassMainMenuStrip.ResumeLayout(false);
            this.drMenuStripClassMainMenuStrip.PerformLayout();
            this.drSplitContainerClassDeviceClassesAndFilters.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDeviceClassesAndFilters.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDeviceClassesAndFilters.ResumeLayout(false);
            this.drGroupBoxClassAvailableDevicesClassesOnSystem.ResumeLayout(false);
            this.drSplitContainerClassFiltersAndProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassFiltersAndProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassFiltersAndProperties.ResumeLayout(false);
            this.drGroupBoxClassRegistredFiltersForSelectedDeviceClass.ResumeLayout(false);
            this.drSplitContainerClassFilters.Panel1.ResumeLayout(false);
            this.drSplitContainerClassFilters.Panel2.ResumeLayout(false);
            this.drSplitContainerClassFilters.ResumeLayout(false);
            this.drGroupBoxClassAssignedLowerFilters.ResumeLayout(false);
            this.contextMenuStripCopyFilterInfo.ResumeLayout(false);
            this.drGroupBoxClassAssignedUpperFilters.ResumeLayout(false);
            this.drGroupBoxClassFilterServiceDriverProperty.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenuStrip;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassExit;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drTopmostToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DeviceRemover.Classes.DRButtonClass closedrButtonClass;
        private DeviceRemover.Classes.DRButtonClass refreshViewdrButtonClass;
        private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassDeviceClassesAndFilters;
        private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassFiltersAndProperties;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassAvailableDevicesClassesOnSystem;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassRegistredFiltersForSelectedDeviceClass;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassFilterServiceDriverProperty;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DeviceRemover.Classes.DRToolStripMenuItemClass gridlinesToolStripMenuItem;
        private DeviceRemover.Classes.DRTreeViewExClass drTreeViewExClassAvailableSystemDeviceClasses;
        private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassFilters;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassUpperFilters;
        private System.Windows.Forms.ColumnHeader columnHeaderDCUFUpperFilterName;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassLowerFilters;
        private System.Windows.Forms.ColumnHeader columnHeaderDCLFLowerFilterName;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassRefreshView;
        private DeviceRemover.Classes.DRRegistryKeyExplorerClass drRegistryKeyExplorerClassServiceOrDriver;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassAssignedLowerFilters;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassAssignedUpperFilters;
        private System.Windows.Forms.ColumnHeader columnHeaderDCUFInstalledServiceOrDriver;
        private System.Windows.Forms.ColumnHeader columnHeaderDCUFServiceOrDriverStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderDCLFInstalledServiceOrDriverName;
        private System.Windows.Forms.ColumnHeader columnHeaderDCLFServiceOrDriverStatus;
        private DeviceRemover.Classes.DRButtonClass drButtonClassOpenSelectedKey;
        private System.Windows.Forms.ColumnHeader columnHeaderDCLFServiceOrDriverImagePath;
        private System.Windows.Forms.ColumnHeader columnHeaderDCUFServiceOrDriverImagePath;
        private DeviceRemover.Classes.DRButtonClass drButtonClassTryFindSelectedLowerFilter;
        private DeviceRemover.Classes.DRButtonClass drButtonClassTryFindSelectedUpperFilter;
        private DeviceRemover.Classes.DRButtonClass drButtonClassTryUnloadSelectedLowerFilter;
        private DeviceRemover.Classes.DRButtonClass drButtonClassTryUnloadSelectedUpperFilter;
        private System.Windows.Forms.ImageList imageListFilterStatusImages;
        private DeviceRemover.Classes.DRContextMenuStripClass contextMenuStripCopyFilterInfo;
        private DeviceRemover.Classes.DRToolStripMenuItemClass copyToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripSeparatorClass toolStripMenuItem1;
        private DeviceRemover.Classes.DRToolStripMenuItemClass copyAllToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass3;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFindSelectedFilter;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassTryUnloadFilter;
    }
}
