namespace DeviceRemover.Forms
{
    internal sealed partial class DRDeviceIDsDatabasesExplorerForm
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
            this.drToolStripMenuItemClassHide = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drTreeViewExClassDatabases = new DeviceRemover.Classes.DRTreeViewExClass();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(584, 24);
            this.drMenuStripClassMainMenu.TabIndex = 1;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassHide});
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassHide
            // 
            this.drToolStripMenuItemClassHide.Name = "drToolStripMenuItemClassHide";
            this.drToolStripMenuItemClassHide.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.drToolStripMenuItemClassHide.Size = new System.Drawing.Size(160, 22);
            this.drToolStripMenuItemClassHide.Text = "&Hide";
            this.drToolStripMenuItemClassHide.Click += new System.EventHandler(this.drToolStripMenuItemClassHide_Click);
            // 
            // drTreeViewExClassDatabases
            // 
            this.drTreeViewExClassDatabases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTreeViewExClassDatabases.HideSelection = false;
            this.drTreeViewExClassDatabases.Location = new System.Drawing.Point(0, 24);
            this.drTreeViewExClassDatabases.Name = "drTreeViewExClassDatabases";
            this.drTreeViewExClassDatabases.Size = new System.Drawing.Size(584, 438);
            this.drTreeViewExClassDatabases.TabIndex = 0;
            // 
            // DRDeviceIDsDatabasesExplorerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 462);
            this.Controls.Add(this.drTreeViewExClassDatabases);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.MainMenuStrip = this.drMenuStripClassMainMenu;
            this.Name = "DRDeviceIDsDatabasesExplorerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRDeviceIDsDatabasesExplorerForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.DRDeviceIDsDatabasesExplorerForm_VisibleChanged);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenu;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassHide;
        private DeviceRemover.Classes.DRTreeViewExClass drTreeViewExClassDatabases;
    }
}
