namespace DeviceRemover.Forms
{
    internal sealed partial class DRExceptionForm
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
            this.drPictureBoxClassErrorIcon = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drLabelClassErrorMessage = new DeviceRemover.Classes.DRLabelClass();
            this.drRichTextBoxExClassErrorReport = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drButtonClassCopy = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassSave = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassClose = new DeviceRemover.Classes.DRButtonClass();
            this.saveFileDialogErrorReport = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassErrorIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // drPictureBoxClassErrorIcon
            // 
            this.drPictureBoxClassErrorIcon.Location = new System.Drawing.Point(12, 12);
            this.drPictureBoxClassErrorIcon.Name = "drPictureBoxClassErrorIcon";
            this.drPictureBoxClassErrorIcon.Size = new System.Drawing.Size(32, 32);
            this.drPictureBoxClassErrorIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.drPictureBoxClassErrorIcon.TabIndex = 0;
            this.drPictureBoxClassErrorIcon.TabStop = false;
            // 
            // drLabelClassErrorMessage
            // 
            this.drLabelClassErrorMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drLabelClassErrorMessage.Location = new System.Drawing.Point(52, 12);
            this.drLabelClassErrorMessage.Name = "drLabelClassErrorMessage";
            this.drLabelClassErrorMessage.Size = new System.Drawing.Size(520, 60);
            this.drLabelClassErrorMessage.TabIndex = 1;
            this.drLabelClassErrorMessage.Text = "";
            // 
            // drRichTextBoxExClassErrorReport
            // 
            this.drRichTextBoxExClassErrorReport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drRichTextBoxExClassErrorReport.BackColor = System.Drawing.SystemColors.Window;
            this.drRichTextBoxExClassErrorReport.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.drRichTextBoxExClassErrorReport.Location = new System.Drawing.Point(12, 80);
            this.drRichTextBoxExClassErrorReport.Name = "drRichTextBoxExClassErrorReport";
            this.drRichTextBoxExClassErrorReport.ReadOnly = true;
            this.drRichTextBoxExClassErrorReport.Size = new System.Drawing.Size(560, 300);
            this.drRichTextBoxExClassErrorReport.TabIndex = 2;
            this.drRichTextBoxExClassErrorReport.Text = "";
            this.drRichTextBoxExClassErrorReport.WordWrap = false;
            // 
            // drButtonClassCopy
            // 
            this.drButtonClassCopy.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drButtonClassCopy.Location = new System.Drawing.Point(12, 390);
            this.drButtonClassCopy.Name = "drButtonClassCopy";
            this.drButtonClassCopy.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassCopy.TabIndex = 3;
            this.drButtonClassCopy.Text = "&Copy";
            this.drButtonClassCopy.UseVisualStyleBackColor = true;
            this.drButtonClassCopy.Click += new System.EventHandler(this.drButtonClassCopy_Click);
            // 
            // drButtonClassSave
            // 
            this.drButtonClassSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drButtonClassSave.Location = new System.Drawing.Point(108, 390);
            this.drButtonClassSave.Name = "drButtonClassSave";
            this.drButtonClassSave.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassSave.TabIndex = 4;
            this.drButtonClassSave.Text = "&Save ...";
            this.drButtonClassSave.UseVisualStyleBackColor = true;
            this.drButtonClassSave.Click += new System.EventHandler(this.drButtonClassSave_Click);
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassClose.Location = new System.Drawing.Point(482, 390);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassClose.TabIndex = 5;
            this.drButtonClassClose.Text = "C&lose";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new System.EventHandler(this.drButtonClassClose_Click);
            // 
            // saveFileDialogErrorReport
            // 
            this.saveFileDialogErrorReport.DefaultExt = "txt";
            this.saveFileDialogErrorReport.FileName = "ErrorReport.txt";
            this.saveFileDialogErrorReport.Filter = "Text files (*.txt)|*.txt|All files|*";
            // 
            // DRExceptionForm
            // 
            this.AcceptButton = this.drButtonClassClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassClose;
            this.ClientSize = new System.Drawing.Size(584, 425);
            this.Controls.Add(this.drButtonClassClose);
            this.Controls.Add(this.drButtonClassSave);
            this.Controls.Add(this.drButtonClassCopy);
            this.Controls.Add(this.drRichTextBoxExClassErrorReport);
            this.Controls.Add(this.drLabelClassErrorMessage);
            this.Controls.Add(this.drPictureBoxClassErrorIcon);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "DRExceptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassErrorIcon)).EndInit();
            this.ResumeLayout(false);
        }

        private DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassErrorIcon;
        private DeviceRemover.Classes.DRLabelClass drLabelClassErrorMessage;
        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassErrorReport;
        private DeviceRemover.Classes.DRButtonClass drButtonClassCopy;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSave;
        private DeviceRemover.Classes.DRButtonClass drButtonClassClose;
        private System.Windows.Forms.SaveFileDialog saveFileDialogErrorReport;
    }
}
