namespace DeviceRemover.Forms
{
    internal sealed partial class DRDRWorkingForm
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
            this.drPictureBoxClassProgressImage = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drLabelClassProgressMessage = new DeviceRemover.Classes.DRLabelClass();
            this.drProgressBarClassWorking = new DeviceRemover.Classes.DRProgressBarClass();
            this.drLabelClassProgressExtraMessage = new DeviceRemover.Classes.DRLabelClass();
            this.drButtonClassCancel = new DeviceRemover.Classes.DRButtonClass();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassProgressImage)).BeginInit();
            this.SuspendLayout();
            // 
            // drPictureBoxClassProgressImage
            // 
            this.drPictureBoxClassProgressImage.Location = new System.Drawing.Point(12, 12);
            this.drPictureBoxClassProgressImage.Name = "drPictureBoxClassProgressImage";
            this.drPictureBoxClassProgressImage.Size = new System.Drawing.Size(32, 32);
            this.drPictureBoxClassProgressImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.drPictureBoxClassProgressImage.TabIndex = 0;
            this.drPictureBoxClassProgressImage.TabStop = false;
            // 
            // drLabelClassProgressMessage
            // 
            this.drLabelClassProgressMessage.AutoEllipsis = true;
            this.drLabelClassProgressMessage.Location = new System.Drawing.Point(52, 12);
            this.drLabelClassProgressMessage.Name = "drLabelClassProgressMessage";
            this.drLabelClassProgressMessage.Size = new System.Drawing.Size(360, 32);
            this.drLabelClassProgressMessage.TabIndex = 1;
            this.drLabelClassProgressMessage.Text = "Working, please wait ...";
            this.drLabelClassProgressMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // drProgressBarClassWorking
            // 
            this.drProgressBarClassWorking.Location = new System.Drawing.Point(12, 52);
            this.drProgressBarClassWorking.MarqueeAnimationSpeed = 30;
            this.drProgressBarClassWorking.Name = "drProgressBarClassWorking";
            this.drProgressBarClassWorking.Size = new System.Drawing.Size(400, 16);
            this.drProgressBarClassWorking.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.drProgressBarClassWorking.TabIndex = 2;
            // 
            // drLabelClassProgressExtraMessage
            // 
            this.drLabelClassProgressExtraMessage.AutoEllipsis = true;
            this.drLabelClassProgressExtraMessage.Location = new System.Drawing.Point(12, 74);
            this.drLabelClassProgressExtraMessage.Name = "drLabelClassProgressExtraMessage";
            this.drLabelClassProgressExtraMessage.Size = new System.Drawing.Size(300, 23);
            this.drLabelClassProgressExtraMessage.TabIndex = 3;
            this.drLabelClassProgressExtraMessage.Text = "";
            this.drLabelClassProgressExtraMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drLabelClassProgressExtraMessage.Visible = false;
            // 
            // drButtonClassCancel
            // 
            this.drButtonClassCancel.Location = new System.Drawing.Point(322, 74);
            this.drButtonClassCancel.Name = "drButtonClassCancel";
            this.drButtonClassCancel.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassCancel.TabIndex = 4;
            this.drButtonClassCancel.Text = "&Cancel";
            this.drButtonClassCancel.UseVisualStyleBackColor = true;
            this.drButtonClassCancel.Visible = false;
            this.drButtonClassCancel.Click += new System.EventHandler(this.drButtonClassCancel_Click);
            // 
            // DRDRWorkingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 107);
            this.ControlBox = false;
            this.Controls.Add(this.drButtonClassCancel);
            this.Controls.Add(this.drLabelClassProgressExtraMessage);
            this.Controls.Add(this.drProgressBarClassWorking);
            this.Controls.Add(this.drLabelClassProgressMessage);
            this.Controls.Add(this.drPictureBoxClassProgressImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRDRWorkingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.DRDRWorkingForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRDRWorkingForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DRDRWorkingForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassProgressImage)).EndInit();
            this.ResumeLayout(false);
        }

        private DeviceRemover.Classes.DRPictureBoxClass drPictureBoxClassProgressImage;
        private DeviceRemover.Classes.DRLabelClass drLabelClassProgressMessage;
        private DeviceRemover.Classes.DRProgressBarClass drProgressBarClassWorking;
        private DeviceRemover.Classes.DRLabelClass drLabelClassProgressExtraMessage;
        private DeviceRemover.Classes.DRButtonClass drButtonClassCancel;
    }
}
