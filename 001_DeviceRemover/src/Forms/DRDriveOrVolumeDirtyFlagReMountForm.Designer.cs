namespace DeviceRemover.Forms
{
    internal sealed partial class DRDriveOrVolumeDirtyFlagReMountForm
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
            this.drLabelClassDrive = new DeviceRemover.Classes.DRLabelClass();
            this.drComboBoxClassDrives = new DeviceRemover.Classes.DRComboBoxClass();
            this.drButtonClassQueryDirtyFlag = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassSetDirtyFlag = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassReMount = new DeviceRemover.Classes.DRButtonClass();
            this.drTextBoxClassResult = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassClose = new DeviceRemover.Classes.DRButtonClass();
            this.SuspendLayout();
            // 
            // drLabelClassDrive
            // 
            this.drLabelClassDrive.Location = new System.Drawing.Point(12, 15);
            this.drLabelClassDrive.Name = "drLabelClassDrive";
            this.drLabelClassDrive.Size = new System.Drawing.Size(100, 18);
            this.drLabelClassDrive.TabIndex = 0;
            this.drLabelClassDrive.Text = "Drive or Volume:";
            // 
            // drComboBoxClassDrives
            // 
            this.drComboBoxClassDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drComboBoxClassDrives.Location = new System.Drawing.Point(118, 12);
            this.drComboBoxClassDrives.Name = "drComboBoxClassDrives";
            this.drComboBoxClassDrives.Size = new System.Drawing.Size(100, 21);
            this.drComboBoxClassDrives.TabIndex = 1;
            // 
            // drButtonClassQueryDirtyFlag
            // 
            this.drButtonClassQueryDirtyFlag.Location = new System.Drawing.Point(12, 44);
            this.drButtonClassQueryDirtyFlag.Name = "drButtonClassQueryDirtyFlag";
            this.drButtonClassQueryDirtyFlag.Size = new System.Drawing.Size(140, 23);
            this.drButtonClassQueryDirtyFlag.TabIndex = 2;
            this.drButtonClassQueryDirtyFlag.Text = "&Query Dirty Flag";
            this.drButtonClassQueryDirtyFlag.UseVisualStyleBackColor = true;
            this.drButtonClassQueryDirtyFlag.Click += new System.EventHandler(this.drButtonClassQueryDirtyFlag_Click);
            // 
            // drButtonClassSetDirtyFlag
            // 
            this.drButtonClassSetDirtyFlag.Location = new System.Drawing.Point(158, 44);
            this.drButtonClassSetDirtyFlag.Name = "drButtonClassSetDirtyFlag";
            this.drButtonClassSetDirtyFlag.Size = new System.Drawing.Size(140, 23);
            this.drButtonClassSetDirtyFlag.TabIndex = 3;
            this.drButtonClassSetDirtyFlag.Text = "&Set Dirty Flag";
            this.drButtonClassSetDirtyFlag.UseVisualStyleBackColor = true;
            this.drButtonClassSetDirtyFlag.Click += new System.EventHandler(this.drButtonClassSetDirtyFlag_Click);
            // 
            // drButtonClassReMount
            // 
            this.drButtonClassReMount.Location = new System.Drawing.Point(304, 44);
            this.drButtonClassReMount.Name = "drButtonClassReMount";
            this.drButtonClassReMount.Size = new System.Drawing.Size(140, 23);
            this.drButtonClassReMount.TabIndex = 4;
            this.drButtonClassReMount.Text = "&Dismount/ReMount";
            this.drButtonClassReMount.UseVisualStyleBackColor = true;
            this.drButtonClassReMount.Click += new System.EventHandler(this.drButtonClassReMount_Click);
            // 
            // drTextBoxClassResult
            // 
            this.drTextBoxClassResult.Location = new System.Drawing.Point(12, 76);
            this.drTextBoxClassResult.Multiline = true;
            this.drTextBoxClassResult.Name = "drTextBoxClassResult";
            this.drTextBoxClassResult.ReadOnly = true;
            this.drTextBoxClassResult.Size = new System.Drawing.Size(432, 60);
            this.drTextBoxClassResult.TabIndex = 5;
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassClose.Location = new System.Drawing.Point(354, 145);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassClose.TabIndex = 6;
            this.drButtonClassClose.Text = "C&lose";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new System.EventHandler(this.drButtonClassClose_Click);
            // 
            // DRDriveOrVolumeDirtyFlagReMountForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassClose;
            this.ClientSize = new System.Drawing.Size(456, 180);
            this.Controls.Add(this.drButtonClassClose);
            this.Controls.Add(this.drTextBoxClassResult);
            this.Controls.Add(this.drButtonClassReMount);
            this.Controls.Add(this.drButtonClassSetDirtyFlag);
            this.Controls.Add(this.drButtonClassQueryDirtyFlag);
            this.Controls.Add(this.drComboBoxClassDrives);
            this.Controls.Add(this.drLabelClassDrive);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DRDriveOrVolumeDirtyFlagReMountForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRDriveOrVolumeDirtyFlagReMountForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.DRDriveOrVolumeDirtyFlagReMountForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DeviceRemover.Classes.DRLabelClass drLabelClassDrive;
        private DeviceRemover.Classes.DRComboBoxClass drComboBoxClassDrives;
        private DeviceRemover.Classes.DRButtonClass drButtonClassQueryDirtyFlag;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSetDirtyFlag;
        private DeviceRemover.Classes.DRButtonClass drButtonClassReMount;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassResult;
        private DeviceRemover.Classes.DRButtonClass drButtonClassClose;
    }
}
