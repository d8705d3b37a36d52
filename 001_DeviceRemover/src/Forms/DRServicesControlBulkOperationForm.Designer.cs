using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceRemover.Forms
{
    sealed partial class DRServicesControlBulkOperationForm
    {
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRServicesControlBulkOperationForm));
            drButtonClassCancel = new DeviceRemover.Classes.DRButtonClass();
            labelWarning = new DeviceRemover.Classes.DRLabelClass();
            pictureBoxWarningImage = new DeviceRemover.Classes.DRPictureBoxClass();
            drGroupBoxClassOperationStatus = new DeviceRemover.Classes.DRGroupBoxClass();
            drListViewExClassDriversAndOrServices = new DeviceRemover.Classes.DRListViewExClass();
            checkBoxAfterOperationDo = new DeviceRemover.Classes.DRCheckBoxClass();
            labelAfterOperationDoInfo = new DeviceRemover.Classes.DRLabelClass();
            comboBoxAfterServiceDriverOperationsDo = new DeviceRemover.Classes.DRComboBoxClass();
            buttonSaveProgressLog = new DeviceRemover.Classes.DRButtonClass();
            buttonProgressAllServicesOrDrivers = new DeviceRemover.Classes.DRButtonClass();
            labelWarningInfo = new DeviceRemover.Classes.DRLabelClass();
            drToolTipClassPendingServiceOrDriverProgressTT = new DeviceRemover.Classes.DRToolTipClass();
            drCheckBoxClassCreateSystemRestorePoint = new DeviceRemover.Classes.DRCheckBoxClass();
            drStatusStripClassProgressMessage = new DeviceRemover.Classes.DRStatusStripClass();
            drToolStripStatusLabelClassCurrentprocess = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            drToolStripStatusLabelClassCurrentProcessMessage = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxWarningImage)).BeginInit();
            drGroupBoxClassOperationStatus.SuspendLayout();
            drStatusStripClassProgressMessage.SuspendLayout();
            SuspendLayout();
            // 
            // drButtonClassCancel
            // 
            drButtonClassCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            drButtonClassCancel.ButtonExecutesPrivilegedOperation = false;
            drButtonClassCancel.ButtonPrivilegedCommandType = Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drButtonClassCancel.ButtonrivilegedCommandTypeStrings = null;
            drButtonClassCancel.Cursor = Cursors.Hand;
            drButtonClassCancel.DialogResult = DialogResult.Cancel;
            drButtonClassCancel.Image = Properties.Resources.DRExit;
            drButtonClassCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            drButtonClassCancel.Location = new Point(618, 338);
            drButtonClassCancel.Name = "drButtonClassCancel";
            drButtonClassCancel.Size = new Size(90, 23);
            drButtonClassCancel.TabIndex = 0;
            drButtonClassCancel.Text = "&Cancel";
            drButtonClassCancel.TagEx = null;
            drButtonClassCancel.UseVisualStyleBackColor = true;
            drButtonClassCancel.Click += drButtonClassCancel_Click;
            // 
            // labelWarning
            // 
            labelWarning.AutoSize = true;
            labelWarning.Font = new Font("Arial", 14.25F, (FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((byte)0));
            labelWarning.ForeColor = Color.Red;
            labelWarning.Location = new Point(52, 19);
            labelWarning.Name = "labelWarning";
            labelWarning.Size = new Size(98, 22);
            labelWarning.TabIndex = 5;
            labelWarning.Text = "WARNING";
            labelWarning.TagEx = null;
            // 
            // pictureBoxWarningImage
            // 
            pictureBoxWarningImage.Image = Properties.Resources.DRWarning;
            pictureBoxWarningImage.Location = new Point(14, 14);
            pictureBoxWarningImage.Name = "pictureBoxWarningImage";
            pictureBoxWarningImage.Size = new Size(32, 32);
            pictureBoxWarningImage.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxWarningImage.TabIndex = 4;
            pictureBoxWarningImage.TabStop = false;
            pictureBoxWarningImage.TagEx = null;
            // 
            // drGroupBoxClassOperationStatus
            // 
            drGroupBoxClassOperationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            drGroupBoxClassOperationStatus.Controls.Add(drListViewExClassDriversAndOrServices);
            drGroupBoxClassOperationStatus.Location = new Point(14, 52);
            drGroupBoxClassOperationStatus.Name = "drGroupBoxClassOperationStatus";
            drGroupBoxClassOperationStatus.Size = new Size(697, 227);
            drGroupBoxClassOperationStatus.TabIndex = 6;
            drGroupBoxClassOperationStatus.TabStop = false;
            drGroupBoxClassOperationStatus.Text = "Services/Drivers Progressing Status:";
            drGroupBoxClassOperationStatus.TagEx = null;
            // 
            // drListViewExClassDriversAndOrServices
            // 
            drListViewExClassDriversAndOrServices.Cursor = Cursors.Hand;
            drListViewExClassDriversAndOrServices.Dock = DockStyle.Fill;
            drListViewExClassDriversAndOrServices.DontEraseBackground = false;
            drListViewExClassDriversAndOrServices.DropDownMenuShowAllowed = false;
            drListViewExClassDriversAndOrServices.ForeColor = Color.FromArgb(0, 0, 192);
            drListViewExClassDriversAndOrServices.FullRowSelect = true;
            drListViewExClassDriversAndOrServices.HideSelection = false;
            drListViewExClassDriversAndOrServices.ListViewDescription = null;
            drListViewExClassDriversAndOrServices.Location = new Point(3, 16);
            drListViewExClassDriversAndOrServices.MouseFromMenuClicked = false;
            drListViewExClassDriversAndOrServices.MultiSelect = false;
            drListViewExClassDriversAndOrServices.Name = "drListViewExClassDriversAndOrServices";
            drListViewExClassDriversAndOrServices.OwnerDraw = true;
            drListViewExClassDriversAndOrServices.ShowItemToolTips = true;
            drListViewExClassDriversAndOrServices.Size = new Size(691, 208);
            drListViewExClassDriversAndOrServices.TabIndex = 0;
            drListViewExClassDriversAndOrServices.TagEx = null;
            drListViewExClassDriversAndOrServices.UseCompatibleStateImageBehavior = false;
            drListViewExClassDriversAndOrServices.View = View.Details;
            drListViewExClassDriversAndOrServices.DrawColumnHeader += drListViewExClassDriversAndOrServices_DrawColumnHeader;
            drListViewExClassDriversAndOrServices.DrawSubItem += drListViewExClassDriversAndOrServices_DrawSubItem;
            // 
            // checkBoxAfterOperationDo
            // 
            checkBoxAfterOperationDo.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            checkBoxAfterOperationDo.Cursor = Cursors.Hand;
            checkBoxAfterOperationDo.Location = new Point(393, 286);
            checkBoxAfterOperationDo.Name = "checkBoxAfterOperationDo";
            checkBoxAfterOperationDo.Size = new Size(188, 17);
            checkBoxAfterOperationDo.TabIndex = 12;
            checkBoxAfterOperationDo.Text = "-";
            checkBoxAfterOperationDo.TagEx = null;
            checkBoxAfterOperationDo.UseVisualStyleBackColor = true;
            checkBoxAfterOperationDo.CheckedChanged += checkBoxAfterOperationDo_CheckedChanged;
            // 
            // labelAfterOperationDoInfo
            // 
            labelAfterOperationDoInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            labelAfterOperationDoInfo.Font = new Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            labelAfterOperationDoInfo.ForeColor = Color.Red;
            labelAfterOperationDoInfo.Location = new Point(186, 309);
            labelAfterOperationDoInfo.Name = "labelAfterOperationDoInfo";
            labelAfterOperationDoInfo.Size = new Size(402, 52);
            labelAfterOperationDoInfo.TabIndex = 14;
            labelAfterOperationDoInfo.Text = "-";
            labelAfterOperationDoInfo.TagEx = null;
            // 
            // comboBoxAfterServiceDriverOperationsDo
            // 
            comboBoxAfterServiceDriverOperationsDo.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            comboBoxAfterServiceDriverOperationsDo.Cursor = Cursors.Hand;
            comboBoxAfterServiceDriverOperationsDo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAfterServiceDriverOperationsDo.Enabled = false;
            comboBoxAfterServiceDriverOperationsDo.FormattingEnabled = true;
            comboBoxAfterServiceDriverOperationsDo.Items.AddRange(new object[] { "Nothing", "Reboot", "Reboot (Restart Apps)", "Shutdown", "Poweroff", "Hibernate", "Standby", "Logoff", "Lock Workstation" });
            comboBoxAfterServiceDriverOperationsDo.Location = new Point(587, 286);
            comboBoxAfterServiceDriverOperationsDo.Name = "comboBoxAfterServiceDriverOperationsDo";
            comboBoxAfterServiceDriverOperationsDo.Size = new Size(121, 21);
            comboBoxAfterServiceDriverOperationsDo.TabIndex = 13;
            comboBoxAfterServiceDriverOperationsDo.TagEx = null;
            // 
            // buttonSaveProgressLog
            // 
            buttonSaveProgressLog.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            buttonSaveProgressLog.ButtonExecutesPrivilegedOperation = false;
            buttonSaveProgressLog.ButtonPrivilegedCommandType = Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            buttonSaveProgressLog.ButtonrivilegedCommandTypeStrings = null;
            buttonSaveProgressLog.Cursor = Cursors.Hand;
            buttonSaveProgressLog.Image = Properties.Resources.DRSave;
            buttonSaveProgressLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonSaveProgressLog.Location = new Point(12, 338);
            buttonSaveProgressLog.Name = "buttonSaveProgressLog";
            buttonSaveProgressLog.Size = new Size(166, 23);
            buttonSaveProgressLog.TabIndex = 11;
            buttonSaveProgressLog.Text = "Save Progress Log ...";
            buttonSaveProgressLog.TagEx = null;
            buttonSaveProgressLog.UseVisualStyleBackColor = true;
            buttonSaveProgressLog.Click += buttonSaveProgressLog_Click;
            // 
            // buttonProgressAllServicesOrDrivers
            // 
            buttonProgressAllServicesOrDrivers.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            buttonProgressAllServicesOrDrivers.ButtonExecutesPrivilegedOperation = false;
            buttonProgressAllServicesOrDrivers.ButtonPrivilegedCommandType = Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            buttonProgressAllServicesOrDrivers.ButtonrivilegedCommandTypeStrings = null;
            buttonProgressAllServicesOrDrivers.Cursor = Cursors.Hand;
            buttonProgressAllServicesOrDrivers.Font = new Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            buttonProgressAllServicesOrDrivers.ForeColor = Color.Red;
            buttonProgressAllServicesOrDrivers.Image = Properties.Resources.DRServices;
            buttonProgressAllServicesOrDrivers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonProgressAllServicesOrDrivers.Location = new Point(12, 309);
            buttonProgressAllServicesOrDrivers.Name = "buttonProgressAllServicesOrDrivers";
            buttonProgressAllServicesOrDrivers.Size = new Size(167, 23);
            buttonProgressAllServicesOrDrivers.TabIndex = 10;
            buttonProgressAllServicesOrDrivers.Text = "&Start Progress";
            buttonProgressAllServicesOrDrivers.TagEx = null;
            buttonProgressAllServicesOrDrivers.UseVisualStyleBackColor = true;
            buttonProgressAllServicesOrDrivers.Click += buttonProgressAllServicesOrDrivers_Click;
            // 
            // labelWarningInfo
            // 
            labelWarningInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            labelWarningInfo.Font = new Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            labelWarningInfo.Location = new Point(240, 8);
            labelWarningInfo.Name = "labelWarningInfo";
            labelWarningInfo.Size = new Size(471, 50);
            labelWarningInfo.TabIndex = 15;
            labelWarningInfo.Text = "-";
            labelWarningInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelWarningInfo.TagEx = null;
            // 
            // drToolTipClassPendingServiceOrDriverProgressTT
            // 
            drToolTipClassPendingServiceOrDriverProgressTT.ShowAlways = true;
            drToolTipClassPendingServiceOrDriverProgressTT.TagEx = null;
            drToolTipClassPendingServiceOrDriverProgressTT.ToolTipIcon = ToolTipIcon.Info;
            drToolTipClassPendingServiceOrDriverProgressTT.ToolTipTitle = "Service/Driver to Progress";
            // 
            // drCheckBoxClassCreateSystemRestorePoint
            // 
            drCheckBoxClassCreateSystemRestorePoint.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            drCheckBoxClassCreateSystemRestorePoint.AutoSize = true;
            drCheckBoxClassCreateSystemRestorePoint.Cursor = Cursors.Hand;
            drCheckBoxClassCreateSystemRestorePoint.Location = new Point(14, 286);
            drCheckBoxClassCreateSystemRestorePoint.Name = "drCheckBoxClassCreateSystemRestorePoint";
            drCheckBoxClassCreateSystemRestorePoint.Size = new Size(249, 17);
            drCheckBoxClassCreateSystemRestorePoint.TabIndex = 16;
            drCheckBoxClassCreateSystemRestorePoint.Text = "Create System Restore Point before Processing";
            drCheckBoxClassCreateSystemRestorePoint.TagEx = null;
            drCheckBoxClassCreateSystemRestorePoint.UseVisualStyleBackColor = true;
            // 
            // drStatusStripClassProgressMessage
            // 
            drStatusStripClassProgressMessage.Items.AddRange(new ToolStripItem[] { drToolStripStatusLabelClassCurrentprocess, drToolStripStatusLabelClassCurrentProcessMessage });
            drStatusStripClassProgressMessage.Location = new Point(0, 371);
            drStatusStripClassProgressMessage.Name = "drStatusStripClassProgressMessage";
            drStatusStripClassProgressMessage.RenderMode = ToolStripRenderMode.Professional;
            drStatusStripClassProgressMessage.Size = new Size(723, 22);
            drStatusStripClassProgressMessage.TabIndex = 17;
            drStatusStripClassProgressMessage.TagEx = null;
            // 
            // drToolStripStatusLabelClassCurrentprocess
            // 
            drToolStripStatusLabelClassCurrentprocess.Name = "drToolStripStatusLabelClassCurrentprocess";
            drToolStripStatusLabelClassCurrentprocess.Size = new Size(99, 17);
            drToolStripStatusLabelClassCurrentprocess.TagEx = null;
            drToolStripStatusLabelClassCurrentprocess.Text = "Current Operation:";
            // 
            // drToolStripStatusLabelClassCurrentProcessMessage
            // 
            drToolStripStatusLabelClassCurrentProcessMessage.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            drToolStripStatusLabelClassCurrentProcessMessage.Name = "drToolStripStatusLabelClassCurrentProcessMessage";
            drToolStripStatusLabelClassCurrentProcessMessage.Size = new Size(37, 17);
            drToolStripStatusLabelClassCurrentProcessMessage.TagEx = null;
            drToolStripStatusLabelClassCurrentProcessMessage.Text = "None";
            // 
            // DRServicesControlBulkOperationForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = drButtonClassCancel;
            ClientSize = new Size(723, 393);
            Controls.Add(drStatusStripClassProgressMessage);
            Controls.Add(drCheckBoxClassCreateSystemRestorePoint);
            Controls.Add(labelWarningInfo);
            Controls.Add(checkBoxAfterOperationDo);
            Controls.Add(labelAfterOperationDoInfo);
            Controls.Add(comboBoxAfterServiceDriverOperationsDo);
            Controls.Add(buttonSaveProgressLog);
            Controls.Add(buttonProgressAllServicesOrDrivers);
            Controls.Add(drGroupBoxClassOperationStatus);
            Controls.Add(labelWarning);
            Controls.Add(pictureBoxWarningImage);
            Controls.Add(drButtonClassCancel);
            HelpButton = true;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "DRServicesControlBulkOperationForm";
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.CenterParent;
            Text = "";
            TopMost = true;
            Load += DRServicesControlBulkOperationForm_Load;
            FormClosing += DRServicesControlBulkOperationForm_FormClosing;
            KeyDown += DRServicesControlBulkOperationForm_KeyDown;
            ((System.ComponentModel.ISupportInitialize)(pictureBoxWarningImage)).EndInit();
            drGroupBoxClassOperationStatus.ResumeLayout(false);
            drStatusStripClassProgressMessage.ResumeLayout(false);
            drStatusStripClassProgressMessage.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private Classes.DRButtonClass drButtonClassCancel;
        private Classes.DRLabelClass labelWarning;
        private Classes.DRPictureBoxClass pictureBoxWarningImage;
        private Classes.DRGroupBoxClass drGroupBoxClassOperationStatus;
        private Classes.DRListViewExClass drListViewExClassDriversAndOrServices;
        private Classes.DRCheckBoxClass checkBoxAfterOperationDo;
        private Classes.DRLabelClass labelAfterOperationDoInfo;
        private Classes.DRComboBoxClass comboBoxAfterServiceDriverOperationsDo;
        private Classes.DRButtonClass buttonSaveProgressLog;
        private Classes.DRButtonClass buttonProgressAllServicesOrDrivers;
        private Classes.DRLabelClass labelWarningInfo;
        private Classes.DRToolTipClass drToolTipClassPendingServiceOrDriverProgressTT;
        private Classes.DRCheckBoxClass drCheckBoxClassCreateSystemRestorePoint;
        private Classes.DRStatusStripClass drStatusStripClassProgressMessage;
        private Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassCurrentprocess;
        private Classes.DRToolStripStatusLabelClass drToolStripStatusLabelClassCurrentProcessMessage;
    }
}
