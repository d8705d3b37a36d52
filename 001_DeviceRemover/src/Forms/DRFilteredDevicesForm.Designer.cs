namespace DeviceRemover.Forms
{
    partial class DRFilteredDevicesForm
    {
        private System.ComponentModel.IContainer components;
        private DeviceRemover.Classes.DRButtonClass closedrButtonClass;
        private DeviceRemover.Classes.DRButtonClass refreshViewdrButtonClass;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassFilteredDevices;
        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenuStrip;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassExit;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DeviceRemover.Classes.DRTreeViewExClass drTreeViewExClassFilteredDevices;
        private DeviceRemover.Classes.DRButtonClass expandAllNodesdrButtonClass;
        private DeviceRemover.Classes.DRButtonClass collapseAllNodesdrButtonClass;
        private DeviceRemover.Classes.DRSplitContainerClass filtersAndPropertiesdrSplitContainerClass;
        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassRegistryItemProperties;
        public DeviceRemover.Classes.DRButtonClass openSelectedDeviceRegistryKeydrButtonClass;
        private DeviceRemover.Classes.DRToolTipClass drToolTipClassDevicesToolTip;
        private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassDeviceDetailsAndFilters;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassDeviceDetails;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassFilterDetails;
        private DeviceRemover.Classes.DRSplitContainerClass drSplitContainerClassUpperAndLowerFilters;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassUpperFilters;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassLowerFilters;
        private DeviceRemover.Classes.DRListBoxClass drListBoxClassUpperFilters;
        private DeviceRemover.Classes.DRListBoxClass drListBoxClassLowerFilters;
        private DeviceRemover.Classes.DRButtonClass drButtonClassFindSelectedLowerFilter;
        private DeviceRemover.Classes.DRButtonClass drButtonClassFindSelectedUpperFilter;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drTopmostToolStripMenuItem;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DeviceRemover.Classes.DRButtonClass drButtonClassTryFindBadBrokenFilters;
        private DeviceRemover.Classes.DRTabControlClass drTabControlClassFilteredDevciesOperations;
        private System.Windows.Forms.ImageList imageListDRFilteredDevices;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassFltMCInterface;
        private DeviceRemover.Classes.DRTabPageClass drTabPageClassFilteredDevices;
        private DeviceRemover.Classes.DRTabPageClass drTabPageClassFltMCInterface;
        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassFltMCOutput;
        private DeviceRemover.Classes.DRButtonClass drButtonClassExecuteCommand;
        private DeviceRemover.Classes.DRLabelClass drLabelClassExecuteCommand;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassExecuteCommand;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassRefreshView;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRFilteredDevicesForm));
            this.closedrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.refreshViewdrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.drGroupBoxClassFilteredDevices = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drButtonClassFindSelectedUpperFilter = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassTryFindBadBrokenFilters = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassFindSelectedLowerFilter = new DeviceRemover.Classes.DRButtonClass();
            this.filtersAndPropertiesdrSplitContainerClass = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drTreeViewExClassFilteredDevices = new DeviceRemover.Classes.DRTreeViewExClass();
            this.drSplitContainerClassDeviceDetailsAndFilters = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassDeviceDetails = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRichTextBoxExClassRegistryItemProperties = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drGroupBoxClassFilterDetails = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drSplitContainerClassUpperAndLowerFilters = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassUpperFilters = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListBoxClassUpperFilters = new DeviceRemover.Classes.DRListBoxClass();
            this.drGroupBoxClassLowerFilters = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListBoxClassLowerFilters = new DeviceRemover.Classes.DRListBoxClass();
            this.openSelectedDeviceRegistryKeydrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.expandAllNodesdrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.collapseAllNodesdrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.drMenuStripClassMainMenuStrip = new DeviceRemover.Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassExit = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drTopmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolTipClassDevicesToolTip = new DeviceRemover.Classes.DRToolTipClass();
            this.drTabControlClassFilteredDevciesOperations = new DeviceRemover.Classes.DRTabControlClass();
            this.drTabPageClassFilteredDevices = new DeviceRemover.Classes.DRTabPageClass();
            this.drTabPageClassFltMCInterface = new DeviceRemover.Classes.DRTabPageClass();
            this.drGroupBoxClassFltMCInterface = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drTextBoxClassExecuteCommand = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassExecuteCommand = new DeviceRemover.Classes.DRButtonClass();
            this.drLabelClassExecuteCommand = new DeviceRemover.Classes.DRLabelClass();
            this.drRichTextBoxExClassFltMCOutput = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.imageListDRFilteredDevices = new System.Windows.Forms.ImageList(this.components);
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassRefreshView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drGroupBoxClassFilteredDevices.SuspendLayout();
            this.filtersAndPropertiesdrSplitContainerClass.Panel1.SuspendLayout();
            this.filtersAndPropertiesdrSplitContainerClass.Panel2.SuspendLayout();
            this.filtersAndPropertiesdrSplitContainerClass.SuspendLayout();
            this.drSplitContainerClassDeviceDetailsAndFilters.Panel1.SuspendLayout();
            this.drSplitContainerClassDeviceDetailsAndFilters.Panel2.SuspendLayout();
            this.drSplitContainerClassDeviceDetailsAndFilters.SuspendLayout();
            this.drGroupBoxClassDeviceDetails.SuspendLayout();
            this.drGroupBoxClassFilterDetails.SuspendLayout();
            this.drSplitContainerClassUpperAndLowerFilters.Panel1.SuspendLayout();
            this.drSplitContainerClassUpperAndLowerFilters.Panel2.SuspendLayout();
            this.drSplitContainerClassUpperAndLowerFilters.SuspendLayout();
            this.drGroupBoxClassUpperFilters.SuspendLayout();
            this.drGroupBoxClassLowerFilters.SuspendLayout();
            this.drMenuStripClassMainMenuStrip.SuspendLayout();
            this.drTabControlClassFilteredDevciesOperations.SuspendLayout();
            this.drTabPageClassFilteredDevices.SuspendLayout();
            this.drTabPageClassFltMCInterface.SuspendLayout();
            this.drGroupBoxClassFltMCInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // closedrButtonClass
            // 
            this.closedrButtonClass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.closedrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.closedrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.closedrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.closedrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closedrButtonClass.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closedrButtonClass.Image = DeviceRemover.Properties.Resources.DRExit;
            this.closedrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closedrButtonClass.Location = new System.Drawing.Point(741, 513);
            this.closedrButtonClass.Name = "closedrButtonClass";
            this.closedrButtonClass.Size = new System.Drawing.Size(75, 23);
            this.closedrButtonClass.TabIndex = 0;
            this.closedrButtonClass.TagEx = null;
            this.closedrButtonClass.Text = "&Hide";
            this.closedrButtonClass.UseVisualStyleBackColor = true;
            this.closedrButtonClass.Click += new System.EventHandler(this.closedrButtonClass_Click);
            // 
            // refreshViewdrButtonClass
            // 
            this.refreshViewdrButtonClass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.refreshViewdrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.refreshViewdrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.refreshViewdrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.refreshViewdrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refreshViewdrButtonClass.Image = DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.refreshViewdrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.refreshViewdrButtonClass.Location = new System.Drawing.Point(7, 379);
            this.refreshViewdrButtonClass.Name = "refreshViewdrButtonClass";
            this.refreshViewdrButtonClass.Size = new System.Drawing.Size(136, 23);
            this.refreshViewdrButtonClass.TabIndex = 1;
            this.refreshViewdrButtonClass.TagEx = null;
            this.refreshViewdrButtonClass.Text = "&Refresh View";
            this.refreshViewdrButtonClass.UseVisualStyleBackColor = true;
            this.refreshViewdrButtonClass.Click += new System.EventHandler(this.refreshViewdrButtonClass_Click);
            // 
            // drGroupBoxClassFilteredDevices
            // 
            this.drGroupBoxClassFilteredDevices.Controls.Add(this.drButtonClassFindSelectedUpperFilter);
            this.drGroupBoxClassFilteredDevices.Controls.Add(this.drButtonClassTryFindBadBrokenFilters);
            this.drGroupBoxClassFilteredDevices.Controls.Add(this.drButtonClassFindSelectedLowerFilter);
            this.drGroupBoxClassFilteredDevices.Controls.Add(this.filtersAndPropertiesdrSplitContainerClass);
            this.drGroupBoxClassFilteredDevices.Controls.Add(this.openSelectedDeviceRegistryKeydrButtonClass);
            this.drGroupBoxClassFilteredDevices.Controls.Add(this.refreshViewdrButtonClass);
            this.drGroupBoxClassFilteredDevices.Controls.Add(this.expandAllNodesdrButtonClass);
            this.drGroupBoxClassFilteredDevices.Controls.Add(this.collapseAllNodesdrButtonClass);
            this.drGroupBoxClassFilteredDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassFilteredDevices.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassFilteredDevices.Name = "drGroupBoxClassFilteredDevices";
            this.drGroupBoxClassFilteredDevices.Size = new System.Drawing.Size(814, 447);
            this.drGroupBoxClassFilteredDevices.TabIndex = 2;
            this.drGroupBoxClassFilteredDevices.TabStop = false;
            this.drGroupBoxClassFilteredDevices.TagEx = null;
            this.drGroupBoxClassFilteredDevices.Text = "Filtered Devices:";
            // 
            // drButtonClassFindSelectedUpperFilter
            // 
            this.drButtonClassFindSelectedUpperFilter.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassFindSelectedUpperFilter.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassFindSelectedUpperFilter.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassFindSelectedUpperFilter.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassFindSelectedUpperFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassFindSelectedUpperFilter.Enabled = false;
            this.drButtonClassFindSelectedUpperFilter.Image = ((System.Drawing.Image)(resources.GetObject("drButtonClassFindSelectedUpperFilter.Image")));
            this.drButtonClassFindSelectedUpperFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassFindSelectedUpperFilter.Location = new System.Drawing.Point(482, 379);
            this.drButtonClassFindSelectedUpperFilter.Name = "drButtonClassFindSelectedUpperFilter";
            this.drButtonClassFindSelectedUpperFilter.Size = new System.Drawing.Size(160, 23);
            this.drButtonClassFindSelectedUpperFilter.TabIndex = 8;
            this.drButtonClassFindSelectedUpperFilter.TagEx = null;
            this.drButtonClassFindSelectedUpperFilter.Text = "Find selected Upper Filter";
            this.drButtonClassFindSelectedUpperFilter.UseVisualStyleBackColor = true;
            this.drButtonClassFindSelectedUpperFilter.Click += new System.EventHandler(this.drButtonClassFindSelectedUpperFilter_Click);
            // 
            // drButtonClassTryFindBadBrokenFilters
            // 
            this.drButtonClassTryFindBadBrokenFilters.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drButtonClassTryFindBadBrokenFilters.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassTryFindBadBrokenFilters.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassTryFindBadBrokenFilters.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassTryFindBadBrokenFilters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassTryFindBadBrokenFilters.Image = DeviceRemover.Properties.Resources.DRFilter;
            this.drButtonClassTryFindBadBrokenFilters.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassTryFindBadBrokenFilters.Location = new System.Drawing.Point(291, 379);
            this.drButtonClassTryFindBadBrokenFilters.Name = "drButtonClassTryFindBadBrokenFilters";
            this.drButtonClassTryFindBadBrokenFilters.Size = new System.Drawing.Size(185, 23);
            this.drButtonClassTryFindBadBrokenFilters.TabIndex = 9;
            this.drButtonClassTryFindBadBrokenFilters.TagEx = null;
            this.drButtonClassTryFindBadBrokenFilters.Text = "Try find Bad/Broken Filters...";
            this.drButtonClassTryFindBadBrokenFilters.UseVisualStyleBackColor = true;
            this.drButtonClassTryFindBadBrokenFilters.Click += new System.EventHandler(this.drButtonClassTryFindBadBrokenFilters_Click);
            // 
            // drButtonClassFindSelectedLowerFilter
            // 
            this.drButtonClassFindSelectedLowerFilter.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassFindSelectedLowerFilter.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassFindSelectedLowerFilter.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassFindSelectedLowerFilter.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassFindSelectedLowerFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassFindSelectedLowerFilter.Enabled = false;
            this.drButtonClassFindSelectedLowerFilter.Image = ((System.Drawing.Image)(resources.GetObject("drButtonClassFindSelectedLowerFilter.Image")));
            this.drButtonClassFindSelectedLowerFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassFindSelectedLowerFilter.Location = new System.Drawing.Point(648, 379);
            this.drButtonClassFindSelectedLowerFilter.Name = "drButtonClassFindSelectedLowerFilter";
            this.drButtonClassFindSelectedLowerFilter.Size = new System.Drawing.Size(160, 23);
            this.drButtonClassFindSelectedLowerFilter.TabIndex = 7;
            this.drButtonClassFindSelectedLowerFilter.TagEx = null;
            this.drButtonClassFindSelectedLowerFilter.Text = "Find selected Lower Filter";
            this.drButtonClassFindSelectedLowerFilter.UseVisualStyleBackColor = true;
            this.drButtonClassFindSelectedLowerFilter.Click += new System.EventHandler(this.drButtonClassFindSelectedLowerFilter_Click);
            // 
            // filtersAndPropertiesdrSplitContainerClass
            // 
            this.filtersAndPropertiesdrSplitContainerClass.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.filtersAndPropertiesdrSplitContainerClass.Location = new System.Drawing.Point(3, 16);
            this.filtersAndPropertiesdrSplitContainerClass.Name = "filtersAndPropertiesdrSplitContainerClass";
            this.filtersAndPropertiesdrSplitContainerClass.Panel1.Controls.Add(this.drTreeViewExClassFilteredDevices);
            this.filtersAndPropertiesdrSplitContainerClass.Panel2.Controls.Add(this.drSplitContainerClassDeviceDetailsAndFilters);
            this.filtersAndPropertiesdrSplitContainerClass.Size = new System.Drawing.Size(805, 357);
            this.filtersAndPropertiesdrSplitContainerClass.SplitterDistance = 472;
            this.filtersAndPropertiesdrSplitContainerClass.TabIndex = 1;
            this.filtersAndPropertiesdrSplitContainerClass.TagEx = null;
            // 
            // drTreeViewExClassFilteredDevices
            // 
            this.drTreeViewExClassFilteredDevices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTreeViewExClassFilteredDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTreeViewExClassFilteredDevices.FullRowSelect = true;
            this.drTreeViewExClassFilteredDevices.HideSelection = false;
            this.drTreeViewExClassFilteredDevices.Location = new System.Drawing.Point(0, 0);
            this.drTreeViewExClassFilteredDevices.Name = "drTreeViewExClassFilteredDevices";
            this.drTreeViewExClassFilteredDevices.OverrideDoubleClick = false;
            this.drTreeViewExClassFilteredDevices.ShowNodeToolTips = true;
            this.drTreeViewExClassFilteredDevices.Size = new System.Drawing.Size(472, 357);
            this.drTreeViewExClassFilteredDevices.TabIndex = 0;
            this.drTreeViewExClassFilteredDevices.TagEx = null;
            this.drTreeViewExClassFilteredDevices.TreeViewDescription = null;
            this.drTreeViewExClassFilteredDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.drTreeViewExClassFilteredDevices_AfterSelect);
            // 
            // drSplitContainerClassDeviceDetailsAndFilters
            // 
            this.drSplitContainerClassDeviceDetailsAndFilters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drSplitContainerClassDeviceDetailsAndFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassDeviceDetailsAndFilters.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassDeviceDetailsAndFilters.Name = "drSplitContainerClassDeviceDetailsAndFilters";
            this.drSplitContainerClassDeviceDetailsAndFilters.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.drSplitContainerClassDeviceDetailsAndFilters.Panel1.Controls.Add(this.drGroupBoxClassDeviceDetails);
            this.drSplitContainerClassDeviceDetailsAndFilters.Panel2.Controls.Add(this.drGroupBoxClassFilterDetails);
            this.drSplitContainerClassDeviceDetailsAndFilters.Size = new System.Drawing.Size(329, 357);
            this.drSplitContainerClassDeviceDetailsAndFilters.SplitterDistance = 191;
            this.drSplitContainerClassDeviceDetailsAndFilters.TabIndex = 0;
            this.drSplitContainerClassDeviceDetailsAndFilters.TagEx = null;
            // 
            // drGroupBoxClassDeviceDetails
            // 
            this.drGroupBoxClassDeviceDetails.Controls.Add(this.drRichTextBoxExClassRegistryItemProperties);
            this.drGroupBoxClassDeviceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassDeviceDetails.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassDeviceDetails.Name = "drGroupBoxClassDeviceDetails";
            this.drGroupBoxClassDeviceDetails.Size = new System.Drawing.Size(327, 189);
            this.drGroupBoxClassDeviceDetails.TabIndex = 0;
            this.drGroupBoxClassDeviceDetails.TabStop = false;
            this.drGroupBoxClassDeviceDetails.TagEx = null;
            this.drGroupBoxClassDeviceDetails.Text = "Device Details:";
            // 
            // drRichTextBoxExClassRegistryItemProperties
            // 
            this.drRichTextBoxExClassRegistryItemProperties.AutoWordSelection = true;
            this.drRichTextBoxExClassRegistryItemProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassRegistryItemProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRichTextBoxExClassRegistryItemProperties.ForeColor = System.Drawing.Color.Green;
            this.drRichTextBoxExClassRegistryItemProperties.HideClearTextMenuItem = true;
            this.drRichTextBoxExClassRegistryItemProperties.HideSelection = false;
            this.drRichTextBoxExClassRegistryItemProperties.LoadedFileName = null;
            this.drRichTextBoxExClassRegistryItemProperties.Location = new System.Drawing.Point(3, 16);
            this.drRichTextBoxExClassRegistryItemProperties.Name = "drRichTextBoxExClassRegistryItemProperties";
            this.drRichTextBoxExClassRegistryItemProperties.ReadOnly = true;
            this.drRichTextBoxExClassRegistryItemProperties.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassRegistryItemProperties.Size = new System.Drawing.Size(321, 170);
            this.drRichTextBoxExClassRegistryItemProperties.TabIndex = 0;
            this.drRichTextBoxExClassRegistryItemProperties.TagEx = null;
            this.drRichTextBoxExClassRegistryItemProperties.Text = "";
            // 
            // drGroupBoxClassFilterDetails
            // 
            this.drGroupBoxClassFilterDetails.Controls.Add(this.drSplitContainerClassUpperAndLowerFilters);
            this.drGroupBoxClassFilterDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassFilterDetails.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassFilterDetails.Name = "drGroupBoxClassFilterDetails";
            this.drGroupBoxClassFilterDetails.Size = new System.Drawing.Size(327, 160);
            this.drGroupBoxClassFilterDetails.TabIndex = 0;
            this.drGroupBoxClassFilterDetails.TabStop = false;
            this.drGroupBoxClassFilterDetails.TagEx = null;
            this.drGroupBoxClassFilterDetails.Text = "Filter Details:";
            // 
            // drSplitContainerClassUpperAndLowerFilters
            // 
            this.drSplitContainerClassUpperAndLowerFilters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drSplitContainerClassUpperAndLowerFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassUpperAndLowerFilters.Location = new System.Drawing.Point(3, 16);
            this.drSplitContainerClassUpperAndLowerFilters.Name = "drSplitContainerClassUpperAndLowerFilters";
            this.drSplitContainerClassUpperAndLowerFilters.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.drSplitContainerClassUpperAndLowerFilters.Panel1.Controls.Add(this.drGroupBoxClassUpperFilters);
            this.drSplitContainerClassUpperAndLowerFilters.Panel2.Controls.Add(this.drGroupBoxClassLowerFilters);
            this.drSplitContainerClassUpperAndLowerFilters.Size = new System.Drawing.Size(321, 141);
            this.drSplitContainerClassUpperAndLowerFilters.SplitterDistance = 64;
            this.drSplitContainerClassUpperAndLowerFilters.TabIndex = 0;
            this.drSplitContainerClassUpperAndLowerFilters.TagEx = null;
            // 
            // drGroupBoxClassUpperFilters
            // 
            this.drGroupBoxClassUpperFilters.Controls.Add(this.drListBoxClassUpperFilters);
            this.drGroupBoxClassUpperFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassUpperFilters.Enabled = false;
            this.drGroupBoxClassUpperFilters.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassUpperFilters.Name = "drGroupBoxClassUpperFilters";
            this.drGroupBoxClassUpperFilters.Size = new System.Drawing.Size(319, 62);
            this.drGroupBoxClassUpperFilters.TabIndex = 0;
            this.drGroupBoxClassUpperFilters.TabStop = false;
            this.drGroupBoxClassUpperFilters.TagEx = null;
            this.drGroupBoxClassUpperFilters.Text = "Upper Filters:";
            // 
            // drListBoxClassUpperFilters
            // 
            this.drListBoxClassUpperFilters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListBoxClassUpperFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListBoxClassUpperFilters.FormattingEnabled = true;
            this.drListBoxClassUpperFilters.Location = new System.Drawing.Point(3, 16);
            this.drListBoxClassUpperFilters.Name = "drListBoxClassUpperFilters";
            this.drListBoxClassUpperFilters.Size = new System.Drawing.Size(313, 43);
            this.drListBoxClassUpperFilters.TabIndex = 0;
            this.drListBoxClassUpperFilters.TagEx = null;
            this.drListBoxClassUpperFilters.SelectedIndexChanged += new System.EventHandler(this.drListBoxClassUpperFilters_SelectedIndexChanged);
            // 
            // drGroupBoxClassLowerFilters
            // 
            this.drGroupBoxClassLowerFilters.Controls.Add(this.drListBoxClassLowerFilters);
            this.drGroupBoxClassLowerFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassLowerFilters.Enabled = false;
            this.drGroupBoxClassLowerFilters.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassLowerFilters.Name = "drGroupBoxClassLowerFilters";
            this.drGroupBoxClassLowerFilters.Size = new System.Drawing.Size(319, 71);
            this.drGroupBoxClassLowerFilters.TabIndex = 1;
            this.drGroupBoxClassLowerFilters.TabStop = false;
            this.drGroupBoxClassLowerFilters.TagEx = null;
            this.drGroupBoxClassLowerFilters.Text = "Lower Filters:";
            // 
            // drListBoxClassLowerFilters
            // 
            this.drListBoxClassLowerFilters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListBoxClassLowerFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListBoxClassLowerFilters.FormattingEnabled = true;
            this.drListBoxClassLowerFilters.Location = new System.Drawing.Point(3, 16);
            this.drListBoxClassLowerFilters.Name = "drListBoxClassLowerFilters";
            this.drListBoxClassLowerFilters.Size = new System.Drawing.Size(313, 43);
            this.drListBoxClassLowerFilters.TabIndex = 1;
            this.drListBoxClassLowerFilters.TagEx = null;
            this.drListBoxClassLowerFilters.SelectedIndexChanged += new System.EventHandler(this.drListBoxClassLowerFilters_SelectedIndexChanged);
            // 
            // openSelectedDeviceRegistryKeydrButtonClass
            // 
            this.openSelectedDeviceRegistryKeydrButtonClass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.openSelectedDeviceRegistryKeydrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.openSelectedDeviceRegistryKeydrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openSelectedDeviceRegistryKeydrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.openSelectedDeviceRegistryKeydrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.openSelectedDeviceRegistryKeydrButtonClass.Enabled = false;
            this.openSelectedDeviceRegistryKeydrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.openSelectedDeviceRegistryKeydrButtonClass.Location = new System.Drawing.Point(149, 379);
            this.openSelectedDeviceRegistryKeydrButtonClass.Name = "openSelectedDeviceRegistryKeydrButtonClass";
            this.openSelectedDeviceRegistryKeydrButtonClass.Size = new System.Drawing.Size(136, 23);
            this.openSelectedDeviceRegistryKeydrButtonClass.TabIndex = 6;
            this.openSelectedDeviceRegistryKeydrButtonClass.TagEx = null;
            this.openSelectedDeviceRegistryKeydrButtonClass.Text = "Open selected Key ...";
            this.openSelectedDeviceRegistryKeydrButtonClass.UseVisualStyleBackColor = true;
            this.openSelectedDeviceRegistryKeydrButtonClass.Click += new System.EventHandler(this.openSelecteddeviceRegistryKeydrButtonClass_Click);
            // 
            // expandAllNodesdrButtonClass
            // 
            this.expandAllNodesdrButtonClass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.expandAllNodesdrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.expandAllNodesdrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.expandAllNodesdrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.expandAllNodesdrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.expandAllNodesdrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.expandAllNodesdrButtonClass.Location = new System.Drawing.Point(7, 408);
            this.expandAllNodesdrButtonClass.Name = "expandAllNodesdrButtonClass";
            this.expandAllNodesdrButtonClass.Size = new System.Drawing.Size(136, 23);
            this.expandAllNodesdrButtonClass.TabIndex = 4;
            this.expandAllNodesdrButtonClass.TagEx = null;
            this.expandAllNodesdrButtonClass.Text = "&Expand all Nodes";
            this.expandAllNodesdrButtonClass.UseVisualStyleBackColor = true;
            this.expandAllNodesdrButtonClass.Click += new System.EventHandler(this.expandAllNodesdrButtonClass_Click);
            // 
            // collapseAllNodesdrButtonClass
            // 
            this.collapseAllNodesdrButtonClass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.collapseAllNodesdrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.collapseAllNodesdrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.collapseAllNodesdrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.collapseAllNodesdrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.collapseAllNodesdrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.collapseAllNodesdrButtonClass.Location = new System.Drawing.Point(149, 408);
            this.collapseAllNodesdrButtonClass.Name = "collapseAllNodesdrButtonClass";
            this.collapseAllNodesdrButtonClass.Size = new System.Drawing.Size(136, 23);
            this.collapseAllNodesdrButtonClass.TabIndex = 5;
            this.collapseAllNodesdrButtonClass.TagEx = null;
            this.collapseAllNodesdrButtonClass.Text = "&Collapse all Nodes";
            this.collapseAllNodesdrButtonClass.UseVisualStyleBackColor = true;
            this.collapseAllNodesdrButtonClass.Click += new System.EventHandler(this.collapseAllNodesdrButtonClass_Click);
            // 
            // drMenuStripClassMainMenuStrip
            // 
            this.drMenuStripClassMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassExit,
            this.drToolStripMenuItemClassView});
            this.drMenuStripClassMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenuStrip.Name = "drMenuStripClassMainMenuStrip";
            this.drMenuStripClassMainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenuStrip.Size = new System.Drawing.Size(828, 24);
            this.drMenuStripClassMainMenuStrip.TabIndex = 3;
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
            this.drToolStripMenuItemClassClose.Image = DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
            this.drToolStripMenuItemClassClose.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(152, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Hide";
            this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drTopmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.drToolStripSeparatorClass1,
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
            // drTopmostToolStripMenuItem
            // 
            this.drTopmostToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRTopmost;
            this.drTopmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drTopmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.drTopmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.drTopmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drTopmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.drTopmostToolStripMenuItem.Name = "drTopmostToolStripMenuItem";
            this.drTopmostToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            this.drTopmostToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.drTopmostToolStripMenuItem.TagEx = null;
            this.drTopmostToolStripMenuItem.Text = "&Topmost";
            this.drTopmostToolStripMenuItem.Click += new System.EventHandler(this.drTopmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = DeviceRemover.Properties.Resources.DRPinToParent;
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
            // drToolTipClassDevicesToolTip
            // 
            this.drToolTipClassDevicesToolTip.TagEx = null;
            // 
            // drTabControlClassFilteredDevciesOperations
            // 
            this.drTabControlClassFilteredDevciesOperations.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTabControlClassFilteredDevciesOperations.Controls.Add(this.drTabPageClassFilteredDevices);
            this.drTabControlClassFilteredDevciesOperations.Controls.Add(this.drTabPageClassFltMCInterface);
            this.drTabControlClassFilteredDevciesOperations.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassFilteredDevciesOperations.HotTrack = true;
            this.drTabControlClassFilteredDevciesOperations.ImageList = this.imageListDRFilteredDevices;
            this.drTabControlClassFilteredDevciesOperations.Location = new System.Drawing.Point(0, 27);
            this.drTabControlClassFilteredDevciesOperations.Name = "drTabControlClassFilteredDevciesOperations";
            this.drTabControlClassFilteredDevciesOperations.SelectedIndex = 0;
            this.drTabControlClassFilteredDevciesOperations.ShowToolTips = true;
            this.drTabControlClassFilteredDevciesOperations.Size = new System.Drawing.Size(828, 480);
            this.drTabControlClassFilteredDevciesOperations.TabIndex = 4;
            this.drTabControlClassFilteredDevciesOperations.TagEx = null;
            // 
            // drTabPageClassFilteredDevices
            // 
            this.drTabPageClassFilteredDevices.Controls.Add(this.drGroupBoxClassFilteredDevices);
            this.drTabPageClassFilteredDevices.ImageIndex = 0;
            this.drTabPageClassFilteredDevices.Location = new System.Drawing.Point(4, 23);
            this.drTabPageClassFilteredDevices.Name = "drTabPageClassFilteredDevices";
            this.drTabPageClassFilteredDevices.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageClassFilteredDevices.Size = new System.Drawing.Size(820, 453);
            this.drTabPageClassFilteredDevices.TabIndex = 0;
            this.drTabPageClassFilteredDevices.TagEx = null;
            this.drTabPageClassFilteredDevices.Text = "Filtered Devices";
            this.drTabPageClassFilteredDevices.UseVisualStyleBackColor = true;
            // 
            // drTabPageClassFltMCInterface
            // 
            this.drTabPageClassFltMCInterface.Controls.Add(this.drGroupBoxClassFltMCInterface);
            this.drTabPageClassFltMCInterface.ImageIndex = 1;
            this.drTabPageClassFltMCInterface.Location = new System.Drawing.Point(4, 23);
            this.drTabPageClassFltMCInterface.Name = "drTabPageClassFltMCInterface";
            this.drTabPageClassFltMCInterface.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageClassFltMCInterface.Size = new System.Drawing.Size(820, 453);
            this.drTabPageClassFltMCInterface.TabIndex = 1;
            this.drTabPageClassFltMCInterface.TagEx = null;
            this.drTabPageClassFltMCInterface.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassFltMCInterface
            // 
            this.drGroupBoxClassFltMCInterface.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drGroupBoxClassFltMCInterface.Controls.Add(this.drTextBoxClassExecuteCommand);
            this.drGroupBoxClassFltMCInterface.Controls.Add(this.drButtonClassExecuteCommand);
            this.drGroupBoxClassFltMCInterface.Controls.Add(this.drLabelClassExecuteCommand);
            this.drGroupBoxClassFltMCInterface.Controls.Add(this.drRichTextBoxExClassFltMCOutput);
            this.drGroupBoxClassFltMCInterface.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassFltMCInterface.Name = "drGroupBoxClassFltMCInterface";
            this.drGroupBoxClassFltMCInterface.Size = new System.Drawing.Size(814, 447);
            this.drGroupBoxClassFltMCInterface.TabIndex = 0;
            this.drGroupBoxClassFltMCInterface.TabStop = false;
            this.drGroupBoxClassFltMCInterface.TagEx = null;
            // 
            // drTextBoxClassExecuteCommand
            // 
            this.drTextBoxClassExecuteCommand.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassExecuteCommand.AutoCompleteCustomSource.AddRange(new string[] {
            "load",
            "unload",
            "filters",
            "instances",
            "volumes",
            "attach",
            "detach",
            "help",
            "clear",
            "cls",
            "?"});
            this.drTextBoxClassExecuteCommand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.drTextBoxClassExecuteCommand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.drTextBoxClassExecuteCommand.EmptyTextMessage = null;
            this.drTextBoxClassExecuteCommand.HideSelection = false;
            this.drTextBoxClassExecuteCommand.Location = new System.Drawing.Point(108, 419);
            this.drTextBoxClassExecuteCommand.Name = "drTextBoxClassExecuteCommand";
            this.drTextBoxClassExecuteCommand.Size = new System.Drawing.Size(595, 20);
            this.drTextBoxClassExecuteCommand.TabIndex = 0;
            this.drTextBoxClassExecuteCommand.TagEx = null;
            this.drTextBoxClassExecuteCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drTextBoxClassExecuteCommand_KeyDown);
            this.drTextBoxClassExecuteCommand.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drTextBoxClassExecuteCommand_KeyPress);
            // 
            // drButtonClassExecuteCommand
            // 
            this.drButtonClassExecuteCommand.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassExecuteCommand.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassExecuteCommand.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassExecuteCommand.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassExecuteCommand.Image = DeviceRemover.Properties.Resources.DRRunCommand;
            this.drButtonClassExecuteCommand.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassExecuteCommand.Location = new System.Drawing.Point(709, 418);
            this.drButtonClassExecuteCommand.Name = "drButtonClassExecuteCommand";
            this.drButtonClassExecuteCommand.Size = new System.Drawing.Size(99, 23);
            this.drButtonClassExecuteCommand.TabIndex = 2;
            this.drButtonClassExecuteCommand.TagEx = null;
            this.drButtonClassExecuteCommand.Text = "&Execute";
            this.drButtonClassExecuteCommand.UseVisualStyleBackColor = true;
            this.drButtonClassExecuteCommand.Click += new System.EventHandler(this.drButtonClassExecuteCommand_Click);
            // 
            // drLabelClassExecuteCommand
            // 
            this.drLabelClassExecuteCommand.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drLabelClassExecuteCommand.AutoSize = true;
            this.drLabelClassExecuteCommand.Location = new System.Drawing.Point(3, 421);
            this.drLabelClassExecuteCommand.Name = "drLabelClassExecuteCommand";
            this.drLabelClassExecuteCommand.Size = new System.Drawing.Size(99, 13);
            this.drLabelClassExecuteCommand.TabIndex = 1;
            this.drLabelClassExecuteCommand.TagEx = null;
            this.drLabelClassExecuteCommand.Text = "Execute Command:";
            // 
            // drRichTextBoxExClassFltMCOutput
            // 
            this.drRichTextBoxExClassFltMCOutput.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drRichTextBoxExClassFltMCOutput.AutoWordSelection = true;
            this.drRichTextBoxExClassFltMCOutput.BackColor = System.Drawing.Color.Black;
            this.drRichTextBoxExClassFltMCOutput.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRichTextBoxExClassFltMCOutput.ForeColor = System.Drawing.Color.Silver;
            this.drRichTextBoxExClassFltMCOutput.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassFltMCOutput.HideSelection = false;
            this.drRichTextBoxExClassFltMCOutput.LoadedFileName = null;
            this.drRichTextBoxExClassFltMCOutput.Location = new System.Drawing.Point(0, 19);
            this.drRichTextBoxExClassFltMCOutput.Name = "drRichTextBoxExClassFltMCOutput";
            this.drRichTextBoxExClassFltMCOutput.ReadOnly = true;
            this.drRichTextBoxExClassFltMCOutput.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassFltMCOutput.ShowSelectionMargin = true;
            this.drRichTextBoxExClassFltMCOutput.Size = new System.Drawing.Size(808, 391);
            this.drRichTextBoxExClassFltMCOutput.TabIndex = 0;
            this.drRichTextBoxExClassFltMCOutput.TagEx = null;
            this.drRichTextBoxExClassFltMCOutput.Text = "";
            // 
            // imageListDRFilteredDevices
            // 
            this.imageListDRFilteredDevices.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDRFilteredDevices.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDRFilteredDevices.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(160, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassRefreshView
            // 
            this.drToolStripMenuItemClassRefreshView.Image = DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drToolStripMenuItemClassRefreshView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassRefreshView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassRefreshView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassRefreshView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassRefreshView.Name = "drToolStripMenuItemClassRefreshView";
            this.drToolStripMenuItemClassRefreshView.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.drToolStripMenuItemClassRefreshView.Size = new System.Drawing.Size(163, 22);
            this.drToolStripMenuItemClassRefreshView.TagEx = null;
            this.drToolStripMenuItemClassRefreshView.Text = "&Refresh View";
            this.drToolStripMenuItemClassRefreshView.Click += new System.EventHandler(this.drToolStripMenuItemClassRefreshView_Click);
            // 
            // DRFilteredDevicesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 548);
            this.Controls.Add(this.drTabControlClassFilteredDevciesOperations);
            this.Controls.Add(this.closedrButtonClass);
            this.Controls.Add(this.drMenuStripClassMainMenuStrip);
            this.MainMenuStrip = this.drMenuStripClassMainMenuStrip;
            this.Name = "DRFilteredDevicesForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "-";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.DRFilteredDevicesForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRFilteredDevicesForm_FormClosing);
            this.drGroupBoxClassFilteredDevices.ResumeLayout(false);
            this.filtersAndPropertiesdrSplitContainerClass.Panel1.ResumeLayout(false);
            this.filtersAndPropertiesdrSplitContainerClass.Panel2.ResumeLayout(false);
            this.filtersAndPropertiesdrSplitContainerClass.ResumeLayout(false);
            this.drSplitContainerClassDeviceDetailsAndFilters.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDeviceDetailsAndFilters.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDeviceDetailsAndFilters.ResumeLayout(false);
            this.drGroupBoxClassDeviceDetails.ResumeLayout(false);
            this.drGroupBoxClassFilterDetails.ResumeLayout(false);
            this.drSplitContainerClassUpperAndLowerFilters.Panel1.ResumeLayout(false);
            this.drSplitContainerClassUpperAndLowerFilters.Panel2.ResumeLayout(false);
            this.drSplitContainerClassUpperAndLowerFilters.ResumeLayout(false);
            this.drGroupBoxClassUpperFilters.ResumeLayout(false);
            this.drGroupBoxClassLowerFilters.ResumeLayout(false);
            this.drMenuStripClassMainMenuStrip.ResumeLayout(false);
            this.drMenuStripClassMainMenuStrip.PerformLayout();
            this.drTabControlClassFilteredDevciesOperations.ResumeLayout(false);
            this.drTabPageClassFilteredDevices.ResumeLayout(false);
            this.drTabPageClassFltMCInterface.ResumeLayout(false);
            this.drGroupBoxClassFltMCInterface.ResumeLayout(false);
            this.drGroupBoxClassFltMCInterface.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
