namespace DeviceRemover.Forms
{
    internal sealed partial class DRCommandShellForm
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
            this.drRichTextBoxExClassConsole = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drTextBoxClassCommandToExecute = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassExecute = new DeviceRemover.Classes.DRButtonClass();
            this.SuspendLayout();
            // 
            // drRichTextBoxExClassConsole
            // 
            this.drRichTextBoxExClassConsole.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drRichTextBoxExClassConsole.BackColor = System.Drawing.Color.Black;
            this.drRichTextBoxExClassConsole.Font = new System.Drawing.Font("Courier New", 9F);
            this.drRichTextBoxExClassConsole.ForeColor = System.Drawing.Color.Silver;
            this.drRichTextBoxExClassConsole.Location = new System.Drawing.Point(12, 12);
            this.drRichTextBoxExClassConsole.Name = "drRichTextBoxExClassConsole";
            this.drRichTextBoxExClassConsole.ReadOnly = true;
            this.drRichTextBoxExClassConsole.Size = new System.Drawing.Size(600, 340);
            this.drRichTextBoxExClassConsole.TabIndex = 2;
            this.drRichTextBoxExClassConsole.Text = "";
            // 
            // drTextBoxClassCommandToExecute
            // 
            this.drTextBoxClassCommandToExecute.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassCommandToExecute.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.drTextBoxClassCommandToExecute.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.drTextBoxClassCommandToExecute.Font = new System.Drawing.Font("Courier New", 9F);
            this.drTextBoxClassCommandToExecute.Location = new System.Drawing.Point(12, 362);
            this.drTextBoxClassCommandToExecute.Name = "drTextBoxClassCommandToExecute";
            this.drTextBoxClassCommandToExecute.Size = new System.Drawing.Size(504, 21);
            this.drTextBoxClassCommandToExecute.TabIndex = 0;
            // 
            // drButtonClassExecute
            // 
            this.drButtonClassExecute.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassExecute.Location = new System.Drawing.Point(522, 361);
            this.drButtonClassExecute.Name = "drButtonClassExecute";
            this.drButtonClassExecute.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassExecute.TabIndex = 1;
            this.drButtonClassExecute.Text = "&Execute";
            this.drButtonClassExecute.UseVisualStyleBackColor = true;
            this.drButtonClassExecute.Click += new System.EventHandler(this.drButtonClassExecute_Click);
            // 
            // DRCommandShellForm
            // 
            this.AcceptButton = this.drButtonClassExecute;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 395);
            this.Controls.Add(this.drButtonClassExecute);
            this.Controls.Add(this.drTextBoxClassCommandToExecute);
            this.Controls.Add(this.drRichTextBoxExClassConsole);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "DRCommandShellForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRCommandShellForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.DRCommandShellForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassConsole;
        internal DeviceRemover.Classes.DRTextBoxClass drTextBoxClassCommandToExecute;
        private DeviceRemover.Classes.DRButtonClass drButtonClassExecute;
    }
}
