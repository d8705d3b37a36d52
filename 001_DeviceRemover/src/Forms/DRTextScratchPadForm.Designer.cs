namespace DeviceRemover.Forms
{
    internal sealed partial class DRTextScratchPadForm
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
            this.drToolStripMenuItemClassOpen = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassSaveAs = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassHide = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drRichTextBoxExClassScratchPad = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.openFileDialogScratchPad = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogScratchPad = new System.Windows.Forms.SaveFileDialog();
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
            this.drToolStripMenuItemClassOpen,
            this.drToolStripMenuItemClassSaveAs,
            this.drToolStripMenuItemClassHide});
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassOpen
            // 
            this.drToolStripMenuItemClassOpen.Name = "drToolStripMenuItemClassOpen";
            this.drToolStripMenuItemClassOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.drToolStripMenuItemClassOpen.Size = new System.Drawing.Size(180, 22);
            this.drToolStripMenuItemClassOpen.Text = "&Open ...";
            this.drToolStripMenuItemClassOpen.Click += new System.EventHandler(this.drToolStripMenuItemClassOpen_Click);
            // 
            // drToolStripMenuItemClassSaveAs
            // 
            this.drToolStripMenuItemClassSaveAs.Name = "drToolStripMenuItemClassSaveAs";
            this.drToolStripMenuItemClassSaveAs.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.drToolStripMenuItemClassSaveAs.Size = new System.Drawing.Size(180, 22);
            this.drToolStripMenuItemClassSaveAs.Text = "&Save As ...";
            this.drToolStripMenuItemClassSaveAs.Click += new System.EventHandler(this.drToolStripMenuItemClassSaveAs_Click);
            // 
            // drToolStripMenuItemClassHide
            // 
            this.drToolStripMenuItemClassHide.Name = "drToolStripMenuItemClassHide";
            this.drToolStripMenuItemClassHide.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.drToolStripMenuItemClassHide.Size = new System.Drawing.Size(180, 22);
            this.drToolStripMenuItemClassHide.Text = "&Hide";
            this.drToolStripMenuItemClassHide.Click += new System.EventHandler(this.drToolStripMenuItemClassHide_Click);
            // 
            // drRichTextBoxExClassScratchPad
            // 
            this.drRichTextBoxExClassScratchPad.AcceptsTab = true;
            this.drRichTextBoxExClassScratchPad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassScratchPad.Font = new System.Drawing.Font("Courier New", 9F);
            this.drRichTextBoxExClassScratchPad.Location = new System.Drawing.Point(0, 24);
            this.drRichTextBoxExClassScratchPad.Name = "drRichTextBoxExClassScratchPad";
            this.drRichTextBoxExClassScratchPad.Size = new System.Drawing.Size(584, 338);
            this.drRichTextBoxExClassScratchPad.TabIndex = 0;
            this.drRichTextBoxExClassScratchPad.Text = "";
            // 
            // openFileDialogScratchPad
            // 
            this.openFileDialogScratchPad.Filter = "Text files (*.txt)|*.txt|All files|*";
            // 
            // saveFileDialogScratchPad
            // 
            this.saveFileDialogScratchPad.DefaultExt = "txt";
            this.saveFileDialogScratchPad.Filter = "Text files (*.txt)|*.txt|All files|*";
            // 
            // DRTextScratchPadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.drRichTextBoxExClassScratchPad);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.MainMenuStrip = this.drMenuStripClassMainMenu;
            this.Name = "DRTextScratchPadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRTextScratchPadForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.DRTextScratchPadForm_VisibleChanged);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenu;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassOpen;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassSaveAs;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassHide;
        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassScratchPad;
        private System.Windows.Forms.OpenFileDialog openFileDialogScratchPad;
        private System.Windows.Forms.SaveFileDialog saveFileDialogScratchPad;
    }
}
