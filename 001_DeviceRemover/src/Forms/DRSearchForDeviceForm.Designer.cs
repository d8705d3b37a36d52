namespace DeviceRemover.Forms
{
    internal sealed partial class DRSearchForDeviceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRSearchForDeviceForm));
            this.buttonFind = new DeviceRemover.Classes.DRButtonClass();
            this.buttonHide = new DeviceRemover.Classes.DRButtonClass();
            this.pictureBoxSearchIcon = new DeviceRemover.Classes.DRPictureBoxClass();
            this.labelSearchInfo = new DeviceRemover.Classes.DRLabelClass();
            this.textBoxSearchString = new DeviceRemover.Classes.DRTextBoxClass();
            this.labelUsageInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drCheckBoxClassIncludeOnlyProblemDevices = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drLabelClassSearchProgress = new DeviceRemover.Classes.DRLabelClass();
            this.drProgressBarExSearchProgress = new DeviceRemover.Classes.DRProgressBarEx();
            this.drTabControlClassDeviceSearches = new DeviceRemover.Classes.DRTabControlClass();
            this.imageListDRSearchImages = new System.Windows.Forms.ImageList(this.components);
            this.drContextMenuStripClassTabContextMenu = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.drToolStripMenuItemClassNewSearch = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassCloseSearchTab = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drButtonClassNewSearchTab = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassCloseSearchTab = new DeviceRemover.Classes.DRButtonClass();
            this.drCheckBoxClassNoToolTips = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drButtonClassSaveSearchResults = new DeviceRemover.Classes.DRButtonClass();
            this.drCheckBoxClassUseRegularExpressions = new DeviceRemover.Classes.DRCheckBoxClass();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchIcon)).BeginInit();
            this.drContextMenuStripClassTabContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonFind
            // 
            this.buttonFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFind.ButtonExecutesPrivilegedOperation = false;
            this.buttonFind.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonFind.ButtonrivilegedCommandTypeStrings = null;
            this.buttonFind.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonFind.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFind.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.buttonFind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonFind.Location = new System.Drawing.Point(594, 46);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(96, 25);
            this.buttonFind.TabIndex = 1;
            this.buttonFind.TagEx = null;
            this.buttonFind.Text = "&Find";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // buttonHide
            // 
            this.buttonHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHide.ButtonExecutesPrivilegedOperation = false;
            this.buttonHide.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonHide.ButtonrivilegedCommandTypeStrings = null;
            this.buttonHide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonHide.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHide.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.buttonHide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonHide.Location = new System.Drawing.Point(594, 399);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Size = new System.Drawing.Size(96, 25);
            this.buttonHide.TabIndex = 2;
            this.buttonHide.TagEx = null;
            this.buttonHide.Text = "&Hide";
            this.buttonHide.UseVisualStyleBackColor = true;
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // pictureBoxSearchIcon
            // 
            this.pictureBoxSearchIcon.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.pictureBoxSearchIcon.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxSearchIcon.Name = "pictureBoxSearchIcon";
            this.pictureBoxSearchIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxSearchIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxSearchIcon.TabIndex = 2;
            this.pictureBoxSearchIcon.TabStop = false;
            this.pictureBoxSearchIcon.TagEx = null;
            // 
            // labelSearchInfo
            // 
            this.labelSearchInfo.Location = new System.Drawing.Point(46, 14);
            this.labelSearchInfo.Name = "labelSearchInfo";
            this.labelSearchInfo.Size = new System.Drawing.Size(468, 31);
            this.labelSearchInfo.TabIndex = 4;
            this.labelSearchInfo.TagEx = null;
            this.labelSearchInfo.Text = "Please enter your search text here (Device Name, Instance Id, Class Name, etc,..). The search is case-insensetive and the use of regular expressions is allowed:";
            // 
            // textBoxSearchString
            // 
            this.textBoxSearchString.AcceptsTab = true;
            this.textBoxSearchString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearchString.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxSearchString.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxSearchString.EmptyTextMessage = null;
            this.textBoxSearchString.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSearchString.ForeColor = System.Drawing.Color.Navy;
            this.textBoxSearchString.Location = new System.Drawing.Point(12, 48);
            this.textBoxSearchString.Name = "textBoxSearchString";
            this.textBoxSearchString.Size = new System.Drawing.Size(576, 20);
            this.textBoxSearchString.TabIndex = 0;
            this.textBoxSearchString.TagEx = null;
            this.textBoxSearchString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearchString_KeyDown);
            // 
            // labelUsageInfo
            // 
            this.labelUsageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelUsageInfo.AutoSize = true;
            this.labelUsageInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUsageInfo.Location = new System.Drawing.Point(12, 382);
            this.labelUsageInfo.Name = "labelUsageInfo";
            this.labelUsageInfo.Size = new System.Drawing.Size(458, 14);
            this.labelUsageInfo.TabIndex = 5;
            this.labelUsageInfo.TagEx = null;
            this.labelUsageInfo.Text = "Double-Click or press Enter for selected Device to jump to Device in Main Window.";
            // 
            // drCheckBoxClassIncludeOnlyProblemDevices
            // 
            this.drCheckBoxClassIncludeOnlyProblemDevices.AutoSize = true;
            this.drCheckBoxClassIncludeOnlyProblemDevices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassIncludeOnlyProblemDevices.Location = new System.Drawing.Point(466, 79);
            this.drCheckBoxClassIncludeOnlyProblemDevices.Name = "drCheckBoxClassIncludeOnlyProblemDevices";
            this.drCheckBoxClassIncludeOnlyProblemDevices.Size = new System.Drawing.Size(224, 18);
            this.drCheckBoxClassIncludeOnlyProblemDevices.TabIndex = 6;
            this.drCheckBoxClassIncludeOnlyProblemDevices.TagEx = null;
            this.drCheckBoxClassIncludeOnlyProblemDevices.Text = "Include only Problem Devices into Search";
            this.drCheckBoxClassIncludeOnlyProblemDevices.UseVisualStyleBackColor = true;
            // 
            // drLabelClassSearchProgress
            // 
            this.drLabelClassSearchProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drLabelClassSearchProgress.AutoSize = true;
            this.drLabelClassSearchProgress.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassSearchProgress.Location = new System.Drawing.Point(12, 410);
            this.drLabelClassSearchProgress.Name = "drLabelClassSearchProgress";
            this.drLabelClassSearchProgress.Size = new System.Drawing.Size(103, 14);
            this.drLabelClassSearchProgress.TabIndex = 7;
            this.drLabelClassSearchProgress.TagEx = null;
            this.drLabelClassSearchProgress.Text = "Search Progress:";
            this.drLabelClassSearchProgress.Visible = false;
            // 
            // drProgressBarExSearchProgress
            // 
            this.drProgressBarExSearchProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.drProgressBarExSearchProgress.BackColor = System.Drawing.Color.Gray;
            this.drProgressBarExSearchProgress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.drProgressBarExSearchProgress.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drProgressBarExSearchProgress.GradientColorBegin = System.Drawing.Color.Empty;
            this.drProgressBarExSearchProgress.GradientColorEnd = System.Drawing.Color.Empty;
            this.drProgressBarExSearchProgress.Location = new System.Drawing.Point(121, 405);
            this.drProgressBarExSearchProgress.Maximum = 100D;
            this.drProgressBarExSearchProgress.Minimum = 0D;
            this.drProgressBarExSearchProgress.Name = "drProgressBarExSearchProgress";
            this.drProgressBarExSearchProgress.ProgresBarColor = System.Drawing.Color.DarkBlue;
            this.drProgressBarExSearchProgress.ProgressBarMessage = "Search Pending ...";
            this.drProgressBarExSearchProgress.ProgressDrawMode = DeviceRemover.Classes.DRProgressBarEx.ProgressBarDrawMode.LinearDrawMode;
            this.drProgressBarExSearchProgress.Size = new System.Drawing.Size(319, 19);
            this.drProgressBarExSearchProgress.TabIndex = 8;
            this.drProgressBarExSearchProgress.TagEx = null;
            this.drProgressBarExSearchProgress.Value = 100D;
            this.drProgressBarExSearchProgress.Visible = false;
            // 
            // drTabControlClassDeviceSearches
            // 
            this.drTabControlClassDeviceSearches.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.drTabControlClassDeviceSearches.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassDeviceSearches.HotTrack = true;
            this.drTabControlClassDeviceSearches.ImageList = this.imageListDRSearchImages;
            this.drTabControlClassDeviceSearches.Location = new System.Drawing.Point(12, 103);
            this.drTabControlClassDeviceSearches.Name = "drTabControlClassDeviceSearches";
            this.drTabControlClassDeviceSearches.SelectedIndex = 0;
            this.drTabControlClassDeviceSearches.ShowToolTips = true;
            this.drTabControlClassDeviceSearches.Size = new System.Drawing.Size(678, 276);
            this.drTabControlClassDeviceSearches.TabIndex = 9;
            this.drTabControlClassDeviceSearches.TagEx = null;
            this.drTabControlClassDeviceSearches.Selected += new System.Windows.Forms.TabControlEventHandler(this.drTabControlClassDeviceSearches_Selected);
            this.drTabControlClassDeviceSearches.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drTabControlClassDeviceSearches_MouseDown);
            // 
            // imageListDRSearchImages
            // 
            this.imageListDRSearchImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDRSearchImages.ImageStream")));
            this.imageListDRSearchImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListDRSearchImages.Images.SetKeyName(0, "DRFind.ico");
            // 
            // drContextMenuStripClassTabContextMenu
            // 
            this.drContextMenuStripClassTabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassNewSearch,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassCloseSearchTab});
            this.drContextMenuStripClassTabContextMenu.Name = "drContextMenuStripClassTabContextMenu";
            this.drContextMenuStripClassTabContextMenu.Size = new System.Drawing.Size(158, 54);
            this.drContextMenuStripClassTabContextMenu.TagEx = null;
            this.drContextMenuStripClassTabContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassTabContextMenu_Opening);
            // 
            // drToolStripMenuItemClassNewSearch
            // 
            this.drToolStripMenuItemClassNewSearch.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.drToolStripMenuItemClassNewSearch.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassNewSearch.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassNewSearch.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassNewSearch.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassNewSearch.Name = "drToolStripMenuItemClassNewSearch";
            this.drToolStripMenuItemClassNewSearch.Size = new System.Drawing.Size(157, 22);
            this.drToolStripMenuItemClassNewSearch.TagEx = null;
            this.drToolStripMenuItemClassNewSearch.Text = "New Search Tab";
            this.drToolStripMenuItemClassNewSearch.Click += new System.EventHandler(this.drToolStripMenuItemClassNewSearch_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(154, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassCloseSearchTab
            // 
            this.drToolStripMenuItemClassCloseSearchTab.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassCloseSearchTab.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassCloseSearchTab.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassCloseSearchTab.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassCloseSearchTab.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassCloseSearchTab.Name = "drToolStripMenuItemClassCloseSearchTab";
            this.drToolStripMenuItemClassCloseSearchTab.Size = new System.Drawing.Size(157, 22);
            this.drToolStripMenuItemClassCloseSearchTab.TagEx = null;
            this.drToolStripMenuItemClassCloseSearchTab.Text = "Close Search Tab";
            this.drToolStripMenuItemClassCloseSearchTab.Click += new System.EventHandler(this.drToolStripMenuItemClassCloseSearchTab_Click);
            // 
            // drButtonClassNewSearchTab
            // 
            this.drButtonClassNewSearchTab.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassNewSearchTab.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassNewSearchTab.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassNewSearchTab.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassNewSearchTab.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.drButtonClassNewSearchTab.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassNewSearchTab.Location = new System.Drawing.Point(12, 74);
            this.drButtonClassNewSearchTab.Name = "drButtonClassNewSearchTab";
            this.drButtonClassNewSearchTab.Size = new System.Drawing.Size(142, 23);
            this.drButtonClassNewSearchTab.TabIndex = 0;
            this.drButtonClassNewSearchTab.TagEx = null;
            this.drButtonClassNewSearchTab.Text = "New Search Tab";
            this.drButtonClassNewSearchTab.UseVisualStyleBackColor = true;
            this.drButtonClassNewSearchTab.Click += new System.EventHandler(this.drButtonClassNewSearchTab_Click);
            // 
            // drButtonClassCloseSearchTab
            // 
            this.drButtonClassCloseSearchTab.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCloseSearchTab.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCloseSearchTab.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCloseSearchTab.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCloseSearchTab.Enabled = false;
            this.drButtonClassCloseSearchTab.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassCloseSearchTab.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCloseSearchTab.Location = new System.Drawing.Point(160, 74);
            this.drButtonClassCloseSearchTab.Name = "drButtonClassCloseSearchTab";
            this.drButtonClassCloseSearchTab.Size = new System.Drawing.Size(171, 23);
            this.drButtonClassCloseSearchTab.TabIndex = 10;
            this.drButtonClassCloseSearchTab.TagEx = null;
            this.drButtonClassCloseSearchTab.Text = "Close active Search Tab";
            this.drButtonClassCloseSearchTab.UseVisualStyleBackColor = true;
            this.drButtonClassCloseSearchTab.Click += new System.EventHandler(this.drButtonClassCloseSearchTab_Click);
            // 
            // drCheckBoxClassNoToolTips
            // 
            this.drCheckBoxClassNoToolTips.AutoSize = true;
            this.drCheckBoxClassNoToolTips.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassNoToolTips.Location = new System.Drawing.Point(337, 79);
            this.drCheckBoxClassNoToolTips.Name = "drCheckBoxClassNoToolTips";
            this.drCheckBoxClassNoToolTips.Size = new System.Drawing.Size(125, 18);
            this.drCheckBoxClassNoToolTips.TabIndex = 11;
            this.drCheckBoxClassNoToolTips.TagEx = null;
            this.drCheckBoxClassNoToolTips.Text = "Dont Show Tool Tips";
            this.drCheckBoxClassNoToolTips.UseVisualStyleBackColor = true;
            // 
            // drButtonClassSaveSearchResults
            // 
            this.drButtonClassSaveSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassSaveSearchResults.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSaveSearchResults.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSaveSearchResults.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSaveSearchResults.Enabled = false;
            this.drButtonClassSaveSearchResults.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drButtonClassSaveSearchResults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassSaveSearchResults.Location = new System.Drawing.Point(446, 401);
            this.drButtonClassSaveSearchResults.Name = "drButtonClassSaveSearchResults";
            this.drButtonClassSaveSearchResults.Size = new System.Drawing.Size(142, 23);
            this.drButtonClassSaveSearchResults.TabIndex = 12;
            this.drButtonClassSaveSearchResults.TagEx = null;
            this.drButtonClassSaveSearchResults.Text = "Save Results ...";
            this.drButtonClassSaveSearchResults.UseVisualStyleBackColor = true;
            this.drButtonClassSaveSearchResults.Visible = false;
            this.drButtonClassSaveSearchResults.Click += new System.EventHandler(this.drButtonClassSaveSearchResults_Click);
            // 
            // drCheckBoxClassUseRegularExpressions
            // 
            this.drCheckBoxClassUseRegularExpressions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drCheckBoxClassUseRegularExpressions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassUseRegularExpressions.Location = new System.Drawing.Point(534, 7);
            this.drCheckBoxClassUseRegularExpressions.Name = "drCheckBoxClassUseRegularExpressions";
            this.drCheckBoxClassUseRegularExpressions.Size = new System.Drawing.Size(156, 35);
            this.drCheckBoxClassUseRegularExpressions.TabIndex = 30;
            this.drCheckBoxClassUseRegularExpressions.TagEx = null;
            this.drCheckBoxClassUseRegularExpressions.Text = "Use regular expressions search pattern";
            this.drCheckBoxClassUseRegularExpressions.UseVisualStyleBackColor = true;
            // 
            // DRSearchForDeviceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonHide;
            this.ClientSize = new System.Drawing.Size(702, 442);
            this.Controls.Add(this.drCheckBoxClassUseRegularExpressions);
            this.Controls.Add(this.drButtonClassSaveSearchResults);
            this.Controls.Add(this.drCheckBoxClassNoToolTips);
            this.Controls.Add(this.drButtonClassCloseSearchTab);
            this.Controls.Add(this.drCheckBoxClassIncludeOnlyProblemDevices);
            this.Controls.Add(this.drButtonClassNewSearchTab);
            this.Controls.Add(this.drTabControlClassDeviceSearches);
            this.Controls.Add(this.drProgressBarExSearchProgress);
            this.Controls.Add(this.drLabelClassSearchProgress);
            this.Controls.Add(this.labelUsageInfo);
            this.Controls.Add(this.textBoxSearchString);
            this.Controls.Add(this.labelSearchInfo);
            this.Controls.Add(this.pictureBoxSearchIcon);
            this.Controls.Add(this.buttonHide);
            this.Controls.Add(this.buttonFind);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DRSearchForDeviceForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.DRSearchForDeviceForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRSearchForDeviceForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRSearchForDeviceForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchIcon)).EndInit();
            this.drContextMenuStripClassTabContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DeviceRemover.Classes.DRButtonClass buttonFind;
        private DeviceRemover.Classes.DRButtonClass buttonHide;
        private DeviceRemover.Classes.DRPictureBoxClass pictureBoxSearchIcon;
        private DeviceRemover.Classes.DRLabelClass labelSearchInfo;
        private DeviceRemover.Classes.DRTextBoxClass textBoxSearchString;
        private DeviceRemover.Classes.DRLabelClass labelUsageInfo;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassIncludeOnlyProblemDevices;
        private DeviceRemover.Classes.DRLabelClass drLabelClassSearchProgress;
        private DeviceRemover.Classes.DRProgressBarEx drProgressBarExSearchProgress;
        private DeviceRemover.Classes.DRTabControlClass drTabControlClassDeviceSearches;
        private DeviceRemover.Classes.DRButtonClass drButtonClassNewSearchTab;
        private DeviceRemover.Classes.DRButtonClass drButtonClassCloseSearchTab;
        private System.Windows.Forms.ImageList imageListDRSearchImages;
        public DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassNoToolTips;
        private DeviceRemover.Classes.DRContextMenuStripClass drContextMenuStripClassTabContextMenu;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassNewSearch;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassCloseSearchTab;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSaveSearchResults;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassUseRegularExpressions;
    }
}
