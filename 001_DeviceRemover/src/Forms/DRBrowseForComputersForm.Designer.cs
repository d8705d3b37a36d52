namespace DeviceRemover.Forms
{
    internal sealed partial class DRBrowseForComputersForm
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
            this.drListBoxClassComputers = new DeviceRemover.Classes.DRListBoxClass();
            this.drLabelClassSearchStatus = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassComputerName = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassComputerName = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassOK = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassCancel = new DeviceRemover.Classes.DRButtonClass();
            this.SuspendLayout();
            // 
            // drListBoxClassComputers
            // 
            this.drListBoxClassComputers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drListBoxClassComputers.IntegralHeight = false;
            this.drListBoxClassComputers.Location = new System.Drawing.Point(12, 12);
            this.drListBoxClassComputers.Name = "drListBoxClassComputers";
            this.drListBoxClassComputers.Size = new System.Drawing.Size(360, 220);
            this.drListBoxClassComputers.TabIndex = 0;
            this.drListBoxClassComputers.SelectedIndexChanged += new System.EventHandler(this.drListBoxClassComputers_SelectedIndexChanged);
            this.drListBoxClassComputers.DoubleClick += new System.EventHandler(this.drListBoxClassComputers_DoubleClick);
            // 
            // drLabelClassSearchStatus
            // 
            this.drLabelClassSearchStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drLabelClassSearchStatus.AutoEllipsis = true;
            this.drLabelClassSearchStatus.Location = new System.Drawing.Point(12, 238);
            this.drLabelClassSearchStatus.Name = "drLabelClassSearchStatus";
            this.drLabelClassSearchStatus.Size = new System.Drawing.Size(360, 18);
            this.drLabelClassSearchStatus.TabIndex = 1;
            this.drLabelClassSearchStatus.Text = "";
            // 
            // drLabelClassComputerName
            // 
            this.drLabelClassComputerName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drLabelClassComputerName.Location = new System.Drawing.Point(12, 265);
            this.drLabelClassComputerName.Name = "drLabelClassComputerName";
            this.drLabelClassComputerName.Size = new System.Drawing.Size(70, 18);
            this.drLabelClassComputerName.TabIndex = 2;
            this.drLabelClassComputerName.Text = "Computer:";
            // 
            // drTextBoxClassComputerName
            // 
            this.drTextBoxClassComputerName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassComputerName.Location = new System.Drawing.Point(88, 262);
            this.drTextBoxClassComputerName.Name = "drTextBoxClassComputerName";
            this.drTextBoxClassComputerName.Size = new System.Drawing.Size(284, 20);
            this.drTextBoxClassComputerName.TabIndex = 3;
            this.drTextBoxClassComputerName.TextChanged += new System.EventHandler(this.drTextBoxClassComputerName_TextChanged);
            // 
            // drButtonClassOK
            // 
            this.drButtonClassOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.drButtonClassOK.Enabled = false;
            this.drButtonClassOK.Location = new System.Drawing.Point(186, 292);
            this.drButtonClassOK.Name = "drButtonClassOK";
            this.drButtonClassOK.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassOK.TabIndex = 4;
            this.drButtonClassOK.Text = "&OK";
            this.drButtonClassOK.UseVisualStyleBackColor = true;
            // 
            // drButtonClassCancel
            // 
            this.drButtonClassCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassCancel.Location = new System.Drawing.Point(282, 292);
            this.drButtonClassCancel.Name = "drButtonClassCancel";
            this.drButtonClassCancel.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassCancel.TabIndex = 5;
            this.drButtonClassCancel.Text = "&Cancel";
            this.drButtonClassCancel.UseVisualStyleBackColor = true;
            // 
            // DRBrowseForComputersForm
            // 
            this.AcceptButton = this.drButtonClassOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassCancel;
            this.ClientSize = new System.Drawing.Size(384, 327);
            this.Controls.Add(this.drButtonClassCancel);
            this.Controls.Add(this.drButtonClassOK);
            this.Controls.Add(this.drTextBoxClassComputerName);
            this.Controls.Add(this.drLabelClassComputerName);
            this.Controls.Add(this.drLabelClassSearchStatus);
            this.Controls.Add(this.drListBoxClassComputers);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "DRBrowseForComputersForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Shown += new System.EventHandler(this.DRBrowseForComputersForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DeviceRemover.Classes.DRListBoxClass drListBoxClassComputers;
        private DeviceRemover.Classes.DRLabelClass drLabelClassSearchStatus;
        private DeviceRemover.Classes.DRLabelClass drLabelClassComputerName;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassComputerName;
        private DeviceRemover.Classes.DRButtonClass drButtonClassOK;
        private DeviceRemover.Classes.DRButtonClass drButtonClassCancel;
    }
}
