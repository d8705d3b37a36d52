namespace DeviceRemover.Forms
{
    internal sealed partial class DRDevicePowerStatesForm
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
            this.drMenuStripClassMainMenu = new DeviceRemover.Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassRefresh = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassHide = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drListViewExClassDevicePowerStates = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderDevice = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPowerState = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDeviceClass = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDeviceInstanceId = new System.Windows.Forms.ColumnHeader();
            this.drStatusStripClassStatus = new DeviceRemover.Classes.DRStatusStripClass();
            this.drToolStripStatusLabelClassDevicesCount = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.drStatusStripClassStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(684, 24);
            this.drMenuStripClassMainMenu.TabIndex = 1;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassRefresh,
            this.drToolStripMenuItemClassHide});
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassRefresh
            // 
            this.drToolStripMenuItemClassRefresh.Name = "drToolStripMenuItemClassRefresh";
            this.drToolStripMenuItemClassRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.drToolStripMenuItemClassRefresh.Size = new System.Drawing.Size(160, 22);
            this.drToolStripMenuItemClassRefresh.Text = "&Refresh";
            this.drToolStripMenuItemClassRefresh.Click += new System.EventHandler(this.drToolStripMenuItemClassRefresh_Click);
            // 
            // drToolStripMenuItemClassHide
            // 
            this.drToolStripMenuItemClassHide.Name = "drToolStripMenuItemClassHide";
            this.drToolStripMenuItemClassHide.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.drToolStripMenuItemClassHide.Size = new System.Drawing.Size(160, 22);
            this.drToolStripMenuItemClassHide.Text = "&Hide";
            this.drToolStripMenuItemClassHide.Click += new System.EventHandler(this.drToolStripMenuItemClassHide_Click);
            // 
            // drListViewExClassDevicePowerStates
            // 
            this.drListViewExClassDevicePowerStates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDevice,
            this.columnHeaderPowerState,
            this.columnHeaderDeviceClass,
            this.columnHeaderDeviceInstanceId});
            this.drListViewExClassDevicePowerStates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassDevicePowerStates.FullRowSelect = true;
            this.drListViewExClassDevicePowerStates.HideSelection = false;
            this.drListViewExClassDevicePowerStates.Location = new System.Drawing.Point(0, 24);
            this.drListViewExClassDevicePowerStates.Name = "drListViewExClassDevicePowerStates";
            this.drListViewExClassDevicePowerStates.ShowItemToolTips = true;
            this.drListViewExClassDevicePowerStates.Size = new System.Drawing.Size(684, 316);
            this.drListViewExClassDevicePowerStates.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.drListViewExClassDevicePowerStates.TabIndex = 0;
            this.drListViewExClassDevicePowerStates.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassDevicePowerStates.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderDevice
            // 
            this.columnHeaderDevice.Text = "Device";
            this.columnHeaderDevice.Width = 220;
            // 
            // columnHeaderPowerState
            // 
            this.columnHeaderPowerState.Text = "Power State";
            this.columnHeaderPowerState.Width = 110;
            // 
            // columnHeaderDeviceClass
            // 
            this.columnHeaderDeviceClass.Text = "Device Class";
            this.columnHeaderDeviceClass.Width = 110;
            // 
            // columnHeaderDeviceInstanceId
            // 
            this.columnHeaderDeviceInstanceId.Text = "Device Instance ID";
            this.columnHeaderDeviceInstanceId.Width = 220;
            // 
            // drStatusStripClassStatus
            // 
            this.drStatusStripClassStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripStatusLabelClassDevicesCount});
            this.drStatusStripClassStatus.Location = new System.Drawing.Point(0, 340);
            this.drStatusStripClassStatus.Name = "drStatusStripClassStatus";
            this.drStatusStripClassStatus.Size = new System.Drawing.Size(684, 22);
            this.drStatusStripClassStatus.TabIndex = 2;
            // 
            // drToolStripStatusLabelClassDevicesCount
            // 
            this.drToolStripStatusLabelClassDevicesCount.Name = "drToolStripStatusLabelClassDevicesCount";
            this.drToolStripStatusLabelClassDevicesCount.Size = new System.Drawing.Size(60, 17);
            this.drToolStripStatusLabelClassDevicesCount.Text = "Devices: 0";
            // 
            // DRDevicePowerStatesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 362);
            this.Controls.Add(this.drListViewExClassDevicePowerStates);
            this.Controls.Add(this.drStatusStripClassStatus);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.MainMenuStrip = this.drMenuStripClassMainMenu;
            this.Name = "DRDevicePowerStatesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRDevicePowerStatesForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.DRDevicePowerStatesForm_VisibleChanged);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.drStatusStripClassStatus.ResumeLayout(false);
            this.drStatusStripClassStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenu;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassRefresh;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassHide;
        private DeviceRemover.Classes.DRListViewExClass drListViewExClassDevicePowerStates;
        private System.Windows.Forms.ColumnHeader columnHeaderDevice;
        private System.Windows.Forms.ColumnHeader columnHeaderPowerState;
        private System.Windows.Forms.ColumnHeader columnHeaderDeviceClass;
        private System.Windows.Forms.ColumnHeader columnHeaderDeviceInstanceId;
        private DeviceRemover.Classes.DRStatusStripClass drStatusStripClassStatus;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassDevicesCount;
    }
}
