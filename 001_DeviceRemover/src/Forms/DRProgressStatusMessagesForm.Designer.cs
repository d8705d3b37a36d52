namespace DeviceRemover.Forms
{
    internal sealed partial class DRProgressStatusMessagesForm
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
            this.drLabelClassOperationType = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassOperationTypeValue = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassOperationDescription = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassOperationDescriptionValue = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassOperationStatus = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassOperationStatusValue = new DeviceRemover.Classes.DRLabelClass();
            this.drRichTextBoxExClassMessages = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drButtonClassClose = new DeviceRemover.Classes.DRButtonClass();
            this.SuspendLayout();
            // 
            // drLabelClassOperationType
            // 
            this.drLabelClassOperationType.Location = new System.Drawing.Point(12, 12);
            this.drLabelClassOperationType.Name = "drLabelClassOperationType";
            this.drLabelClassOperationType.Size = new System.Drawing.Size(80, 18);
            this.drLabelClassOperationType.TabIndex = 0;
            this.drLabelClassOperationType.Text = "Operation:";
            // 
            // drLabelClassOperationTypeValue
            // 
            this.drLabelClassOperationTypeValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drLabelClassOperationTypeValue.AutoEllipsis = true;
            this.drLabelClassOperationTypeValue.Location = new System.Drawing.Point(98, 12);
            this.drLabelClassOperationTypeValue.Name = "drLabelClassOperationTypeValue";
            this.drLabelClassOperationTypeValue.Size = new System.Drawing.Size(474, 18);
            this.drLabelClassOperationTypeValue.TabIndex = 1;
            this.drLabelClassOperationTypeValue.Text = "";
            // 
            // drLabelClassOperationDescription
            // 
            this.drLabelClassOperationDescription.Location = new System.Drawing.Point(12, 34);
            this.drLabelClassOperationDescription.Name = "drLabelClassOperationDescription";
            this.drLabelClassOperationDescription.Size = new System.Drawing.Size(80, 18);
            this.drLabelClassOperationDescription.TabIndex = 2;
            this.drLabelClassOperationDescription.Text = "Description:";
            // 
            // drLabelClassOperationDescriptionValue
            // 
            this.drLabelClassOperationDescriptionValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drLabelClassOperationDescriptionValue.AutoEllipsis = true;
            this.drLabelClassOperationDescriptionValue.Location = new System.Drawing.Point(98, 34);
            this.drLabelClassOperationDescriptionValue.Name = "drLabelClassOperationDescriptionValue";
            this.drLabelClassOperationDescriptionValue.Size = new System.Drawing.Size(474, 18);
            this.drLabelClassOperationDescriptionValue.TabIndex = 3;
            this.drLabelClassOperationDescriptionValue.Text = "";
            // 
            // drLabelClassOperationStatus
            // 
            this.drLabelClassOperationStatus.Location = new System.Drawing.Point(12, 56);
            this.drLabelClassOperationStatus.Name = "drLabelClassOperationStatus";
            this.drLabelClassOperationStatus.Size = new System.Drawing.Size(80, 18);
            this.drLabelClassOperationStatus.TabIndex = 4;
            this.drLabelClassOperationStatus.Text = "Status:";
            // 
            // drLabelClassOperationStatusValue
            // 
            this.drLabelClassOperationStatusValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drLabelClassOperationStatusValue.Location = new System.Drawing.Point(98, 56);
            this.drLabelClassOperationStatusValue.Name = "drLabelClassOperationStatusValue";
            this.drLabelClassOperationStatusValue.Size = new System.Drawing.Size(474, 18);
            this.drLabelClassOperationStatusValue.TabIndex = 5;
            this.drLabelClassOperationStatusValue.Text = "";
            // 
            // drRichTextBoxExClassMessages
            // 
            this.drRichTextBoxExClassMessages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drRichTextBoxExClassMessages.BackColor = System.Drawing.SystemColors.Window;
            this.drRichTextBoxExClassMessages.Location = new System.Drawing.Point(12, 80);
            this.drRichTextBoxExClassMessages.Name = "drRichTextBoxExClassMessages";
            this.drRichTextBoxExClassMessages.ReadOnly = true;
            this.drRichTextBoxExClassMessages.Size = new System.Drawing.Size(560, 240);
            this.drRichTextBoxExClassMessages.TabIndex = 6;
            this.drRichTextBoxExClassMessages.Text = "";
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassClose.Location = new System.Drawing.Point(482, 330);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassClose.TabIndex = 7;
            this.drButtonClassClose.Text = "C&lose";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new System.EventHandler(this.drButtonClassClose_Click);
            // 
            // DRProgressStatusMessagesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 363);
            this.Controls.Add(this.drButtonClassClose);
            this.Controls.Add(this.drRichTextBoxExClassMessages);
            this.Controls.Add(this.drLabelClassOperationStatusValue);
            this.Controls.Add(this.drLabelClassOperationStatus);
            this.Controls.Add(this.drLabelClassOperationDescriptionValue);
            this.Controls.Add(this.drLabelClassOperationDescription);
            this.Controls.Add(this.drLabelClassOperationTypeValue);
            this.Controls.Add(this.drLabelClassOperationType);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "DRProgressStatusMessagesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRProgressStatusMessagesForm_FormClosing);
            this.ResumeLayout(false);
        }

        private DeviceRemover.Classes.DRLabelClass drLabelClassOperationType;
        private DeviceRemover.Classes.DRLabelClass drLabelClassOperationTypeValue;
        private DeviceRemover.Classes.DRLabelClass drLabelClassOperationDescription;
        private DeviceRemover.Classes.DRLabelClass drLabelClassOperationDescriptionValue;
        private DeviceRemover.Classes.DRLabelClass drLabelClassOperationStatus;
        private DeviceRemover.Classes.DRLabelClass drLabelClassOperationStatusValue;
        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassMessages;
        private DeviceRemover.Classes.DRButtonClass drButtonClassClose;
    }
}
