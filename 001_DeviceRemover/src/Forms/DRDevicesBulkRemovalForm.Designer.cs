using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    sealed partial class DRDevicesBulkRemovalForm : DRBaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            buttonCancel = new DRButtonClass();
            buttonRemoveAllDevices = new DRButtonClass();
            pictureBoxWarningImage = new DRPictureBoxClass();
            labelWarning = new DRLabelClass();
            groupBoxDevicesToRemoveList = new DRGroupBoxClass();
            drListViewExClassDevicesToRemove = new DRListViewExClass();
            columnHeaderRemovalStatus = new System.Windows.Forms.ColumnHeader();
            columnHeaderDeviceClassName = new System.Windows.Forms.ColumnHeader();
            columnHeaderDeviceFirendlyName = new System.Windows.Forms.ColumnHeader();
            columnHeaderDeviceInstanceID = new System.Windows.Forms.ColumnHeader();
            labelWarningInfo = new DRLabelClass();
            buttonSaveRemovalLog = new DRButtonClass();
            comboBoxAfterRemovalDo = new DRComboBoxClass();
            labelAfterRemovalDoInfo = new DRLabelClass();
            checkBoxAfterRemovalDo = new DRCheckBoxClass();
            drToolTipClassPendingDeviceRemovalTT = new DRToolTipClass();
            drCheckBoxClassCreateSystemRestorePoint = new DRCheckBoxClass();
            drStatusStripClassProgressMessage = new DRStatusStripClass();
            drToolStripStatusLabelClassCurrentprocess = new DRToolStripStatusLabelClass();
            drToolStripStatusLabelClassCurrentProcessMessage = new DRToolStripStatusLabelClass();
            ((ISupportInitialize)(pictureBoxWarningImage)).BeginInit();
            groupBoxDevicesToRemoveList.SuspendLayout();
            drStatusStripClassProgressMessage.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            buttonCancel.ButtonExecutesPrivilegedOperation = false;
            buttonCancel.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            buttonCancel.ButtonrivilegedCommandTypeStrings = null;
            buttonCancel.Cursor = Cursors.Hand;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new System.Drawing.Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonCancel.Image = Properties.Resources.DRExit;
            buttonCancel.ImageAlign = ContentAlignment.MiddleLeft;
            buttonCancel.Location = new System.Drawing.Point(544, 395);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(90, 23);
            buttonCancel.TabIndex = 0;
            buttonCancel.TagEx = null;
            buttonCancel.Text = "&Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // 
            // buttonRemoveAllDevices
            // 
            buttonRemoveAllDevices.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            buttonRemoveAllDevices.ButtonExecutesPrivilegedOperation = false;
            buttonRemoveAllDevices.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            buttonRemoveAllDevices.ButtonrivilegedCommandTypeStrings = null;
            buttonRemoveAllDevices.Cursor = Cursors.Hand;
            buttonRemoveAllDevices.Font = new System.Drawing.Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonRemoveAllDevices.ForeColor = System.Drawing.Color.Red;
            buttonRemoveAllDevices.Image = Properties.Resources.DRRemoveSelectedSmall;
            buttonRemoveAllDevices.ImageAlign = ContentAlignment.MiddleLeft;
            buttonRemoveAllDevices.Location = new System.Drawing.Point(11, 365);
            buttonRemoveAllDevices.Name = "buttonRemoveAllDevices";
            buttonRemoveAllDevices.Size = new System.Drawing.Size(167, 23);
            buttonRemoveAllDevices.TabIndex = 0;
            buttonRemoveAllDevices.TagEx = null;
            buttonRemoveAllDevices.Text = "&Remove all Devices";
            buttonRemoveAllDevices.UseVisualStyleBackColor = true;
            buttonRemoveAllDevices.Click += new EventHandler(buttonRemoveAllDevices_Click);
            // 
            // pictureBoxWarningImage
            // 
            pictureBoxWarningImage.Image = Properties.Resources.DRWarning;
            pictureBoxWarningImage.Location = new System.Drawing.Point(12, 7);
            pictureBoxWarningImage.Name = "pictureBoxWarningImage";
            pictureBoxWarningImage.Size = new System.Drawing.Size(32, 32);
            pictureBoxWarningImage.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxWarningImage.TabIndex = 2;
            pictureBoxWarningImage.TabStop = false;
            pictureBoxWarningImage.TagEx = null;
            // 
            // labelWarning
            // 
            labelWarning.AutoSize = true;
            labelWarning.Font = new System.Drawing.Font("Arial", 14.25f, ((FontStyle)((FontStyle.Bold | FontStyle.Underline))), GraphicsUnit.Point, ((byte)(0)));
            labelWarning.ForeColor = System.Drawing.Color.Red;
            labelWarning.Location = new System.Drawing.Point(50, 12);
            labelWarning.Name = "labelWarning";
            labelWarning.Size = new System.Drawing.Size(98, 22);
            labelWarning.TabIndex = 3;
            labelWarning.TagEx = null;
            labelWarning.Text = "WARNING";
            // 
            // groupBoxDevicesToRemoveList
            // 
            groupBoxDevicesToRemoveList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            groupBoxDevicesToRemoveList.Controls.Add(drListViewExClassDevicesToRemove);
            groupBoxDevicesToRemoveList.Location = new System.Drawing.Point(12, 60);
            groupBoxDevicesToRemoveList.Name = "groupBoxDevicesToRemoveList";
            groupBoxDevicesToRemoveList.Size = new System.Drawing.Size(625, 270);
            groupBoxDevicesToRemoveList.TabIndex = 4;
            groupBoxDevicesToRemoveList.TabStop = false;
            groupBoxDevicesToRemoveList.TagEx = null;
            groupBoxDevicesToRemoveList.Text = "Devices to remove:";
            // 
            // drListViewExClassDevicesToRemove
            // 
            drListViewExClassDevicesToRemove.Columns.AddRange(new ColumnHeader[] {
            columnHeaderRemovalStatus,
            columnHeaderDeviceClassName,
            columnHeaderDeviceFirendlyName,
            columnHeaderDeviceInstanceID});
            drListViewExClassDevicesToRemove.Cursor = Cursors.Hand;
            drListViewExClassDevicesToRemove.Dock = DockStyle.Fill;
            drListViewExClassDevicesToRemove.DontEraseBackground = false;
            drListViewExClassDevicesToRemove.DropDownMenuShowAllowed = false;
            drListViewExClassDevicesToRemove.Font = new System.Drawing.Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            drListViewExClassDevicesToRemove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            drListViewExClassDevicesToRemove.FullRowSelect = true;
            drListViewExClassDevicesToRemove.HideSelection = false;
            drListViewExClassDevicesToRemove.ListViewDescription = null;
            drListViewExClassDevicesToRemove.Location = new System.Drawing.Point(3, 16);
            drListViewExClassDevicesToRemove.MouseFromMenuClicked = false;
            drListViewExClassDevicesToRemove.MultiSelect = false;
            drListViewExClassDevicesToRemove.Name = "drListViewExClassDevicesToRemove";
            drListViewExClassDevicesToRemove.ShowItemToolTips = true;
            drListViewExClassDevicesToRemove.Size = new System.Drawing.Size(619, 251);
            drListViewExClassDevicesToRemove.TabIndex = 0;
            drListViewExClassDevicesToRemove.TagEx = null;
            drListViewExClassDevicesToRemove.UseCompatibleStateImageBehavior = false;
            drListViewExClassDevicesToRemove.View = View.Details;
            drListViewExClassDevicesToRemove.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(drListViewExClassDevicesToRemove_DrawColumnHeader);
            drListViewExClassDevicesToRemove.DrawSubItem += new DrawListViewSubItemEventHandler(drListViewExClassDevicesToRemove_DrawSubItem);
            // 
            // columnHeaderRemovalStatus
            // 
            columnHeaderRemovalStatus.Text = "Removal Status";
            columnHeaderRemovalStatus.Width = 153;
            // 
            // columnHeaderDeviceClassName
            // 
            columnHeaderDeviceClassName.Text = "Device Class Name";
            columnHeaderDeviceClassName.Width = 115;
            // 
            // columnHeaderDeviceFirendlyName
            // 
            columnHeaderDeviceFirendlyName.Text = "Device Friendly Name";
            columnHeaderDeviceFirendlyName.Width = 123;
            // 
            // columnHeaderDeviceInstanceID
            // 
            columnHeaderDeviceInstanceID.Text = "Device Instance ID";
            columnHeaderDeviceInstanceID.Width = 224;
            // 
            // labelWarningInfo
            // 
            labelWarningInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            labelWarningInfo.Font = new System.Drawing.Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelWarningInfo.Location = new System.Drawing.Point(185, 7);
            labelWarningInfo.Name = "labelWarningInfo";
            labelWarningInfo.Size = new System.Drawing.Size(452, 50);
            labelWarningInfo.TabIndex = 5;
            labelWarningInfo.TagEx = null;
            labelWarningInfo.Text = "You are about to remove a couple of Devices from your System! Are you really sure about that?";
            labelWarningInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonSaveRemovalLog
            // 
            buttonSaveRemovalLog.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            buttonSaveRemovalLog.ButtonExecutesPrivilegedOperation = false;
            buttonSaveRemovalLog.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            buttonSaveRemovalLog.ButtonrivilegedCommandTypeStrings = null;
            buttonSaveRemovalLog.Cursor = Cursors.Hand;
            buttonSaveRemovalLog.Image = Properties.Resources.DRSave;
            buttonSaveRemovalLog.ImageAlign = ContentAlignment.MiddleLeft;
            buttonSaveRemovalLog.Location = new System.Drawing.Point(11, 395);
            buttonSaveRemovalLog.Name = "buttonSaveRemovalLog";
            buttonSaveRemovalLog.Size = new System.Drawing.Size(166, 23);
            buttonSaveRemovalLog.TabIndex = 1;
            buttonSaveRemovalLog.TagEx = null;
            buttonSaveRemovalLog.Text = "Save Removal Log ...";
            buttonSaveRemovalLog.UseVisualStyleBackColor = true;
            buttonSaveRemovalLog.Click += new EventHandler(buttonSaveRemovalLog_Click);
            // 
            // comboBoxAfterRemovalDo
            // 
            comboBoxAfterRemovalDo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            comboBoxAfterRemovalDo.Cursor = Cursors.Hand;
            comboBoxAfterRemovalDo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAfterRemovalDo.Enabled = false;
            comboBoxAfterRemovalDo.FormattingEnabled = true;
            comboBoxAfterRemovalDo.Items.AddRange(new object[] {
            "Nothing",
            "Reboot",
            "Reboot (Restart Apps)",
            "Shutdown",
            "Poweroff",
            "Hibernate",
            "Standby",
            "Logoff",
            "Lock Workstation"});
            comboBoxAfterRemovalDo.Location = new System.Drawing.Point(492, 332);
            comboBoxAfterRemovalDo.Name = "comboBoxAfterRemovalDo";
            comboBoxAfterRemovalDo.Size = new System.Drawing.Size(142, 22);
            comboBoxAfterRemovalDo.TabIndex = 4;
            comboBoxAfterRemovalDo.TagEx = null;
            // 
            // labelAfterRemovalDoInfo
            // 
            labelAfterRemovalDoInfo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            labelAfterRemovalDoInfo.Font = new System.Drawing.Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelAfterRemovalDoInfo.ForeColor = System.Drawing.Color.Red;
            labelAfterRemovalDoInfo.Location = new System.Drawing.Point(184, 365);
            labelAfterRemovalDoInfo.Name = "labelAfterRemovalDoInfo";
            labelAfterRemovalDoInfo.Size = new System.Drawing.Size(275, 53);
            labelAfterRemovalDoInfo.TabIndex = 9;
            labelAfterRemovalDoInfo.TagEx = null;
            labelAfterRemovalDoInfo.Text = "Warning: The \"After Removal do\" Options will be executed with \"Force\"-Flag!";
            // 
            // checkBoxAfterRemovalDo
            // 
            checkBoxAfterRemovalDo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            checkBoxAfterRemovalDo.AutoSize = true;
            checkBoxAfterRemovalDo.Cursor = Cursors.Hand;
            checkBoxAfterRemovalDo.Location = new System.Drawing.Point(373, 336);
            checkBoxAfterRemovalDo.Name = "checkBoxAfterRemovalDo";
            checkBoxAfterRemovalDo.Size = new System.Drawing.Size(113, 18);
            checkBoxAfterRemovalDo.TabIndex = 3;
            checkBoxAfterRemovalDo.TagEx = null;
            checkBoxAfterRemovalDo.Text = "After Removal do:";
            checkBoxAfterRemovalDo.UseVisualStyleBackColor = true;
            checkBoxAfterRemovalDo.CheckedChanged += new EventHandler(checkBoxAfterRemovalDo_CheckedChanged);
            // 
            // drToolTipClassPendingDeviceRemovalTT
            // 
            drToolTipClassPendingDeviceRemovalTT.ShowAlways = true;
            drToolTipClassPendingDeviceRemovalTT.TagEx = null;
            drToolTipClassPendingDeviceRemovalTT.ToolTipIcon = ToolTipIcon.Info;
            drToolTipClassPendingDeviceRemovalTT.ToolTipTitle = "Device to Remove";
            // 
            // drCheckBoxClassCreateSystemRestorePoint
            // 
            drCheckBoxClassCreateSystemRestorePoint.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            drCheckBoxClassCreateSystemRestorePoint.AutoSize = true;
            drCheckBoxClassCreateSystemRestorePoint.Cursor = Cursors.Hand;
            drCheckBoxClassCreateSystemRestorePoint.Location = new System.Drawing.Point(12, 336);
            drCheckBoxClassCreateSystemRestorePoint.Name = "drCheckBoxClassCreateSystemRestorePoint";
            drCheckBoxClassCreateSystemRestorePoint.Size = new System.Drawing.Size(256, 18);
            drCheckBoxClassCreateSystemRestorePoint.TabIndex = 1;
            drCheckBoxClassCreateSystemRestorePoint.TagEx = null;
            drCheckBoxClassCreateSystemRestorePoint.Text = "Create System Restore Point before Processing";
            drCheckBoxClassCreateSystemRestorePoint.UseVisualStyleBackColor = true;
            // 
            // drStatusStripClassProgressMessage
            // 
            drStatusStripClassProgressMessage.Items.AddRange(new ToolStripItem[] {
            drToolStripStatusLabelClassCurrentprocess,
            drToolStripStatusLabelClassCurrentProcessMessage});
            drStatusStripClassProgressMessage.Location = new System.Drawing.Point(0, 430);
            drStatusStripClassProgressMessage.Name = "drStatusStripClassProgressMessage";
            drStatusStripClassProgressMessage.RenderMode = ToolStripRenderMode.Professional;
            drStatusStripClassProgressMessage.Size = new System.Drawing.Size(649, 22);
            drStatusStripClassProgressMessage.TabIndex = 10;
            drStatusStripClassProgressMessage.TagEx = null;
            // 
            // drToolStripStatusLabelClassCurrentprocess
            // 
            drToolStripStatusLabelClassCurrentprocess.Name = "drToolStripStatusLabelClassCurrentprocess";
            drToolStripStatusLabelClassCurrentprocess.Size = new System.Drawing.Size(99, 17);
            drToolStripStatusLabelClassCurrentprocess.TagEx = null;
            drToolStripStatusLabelClassCurrentprocess.Text = "Current Operation:";
            // 
            // drToolStripStatusLabelClassCurrentProcessMessage
            // 
            drToolStripStatusLabelClassCurrentProcessMessage.Font = new System.Drawing.Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            drToolStripStatusLabelClassCurrentProcessMessage.Name = "drToolStripStatusLabelClassCurrentProcessMessage";
            drToolStripStatusLabelClassCurrentProcessMessage.Size = new System.Drawing.Size(504, 17);
            drToolStripStatusLabelClassCurrentProcessMessage.Spring = true;
            drToolStripStatusLabelClassCurrentProcessMessage.TagEx = null;
            drToolStripStatusLabelClassCurrentProcessMessage.Text = "None";
            drToolStripStatusLabelClassCurrentProcessMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DRDevicesBulkRemovalForm
            // 
            AcceptButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(649, 452);
            Controls.Add(drStatusStripClassProgressMessage);
            Controls.Add(drCheckBoxClassCreateSystemRestorePoint);
            Controls.Add(checkBoxAfterRemovalDo);
            Controls.Add(labelAfterRemovalDoInfo);
            Controls.Add(comboBoxAfterRemovalDo);
            Controls.Add(buttonSaveRemovalLog);
            Controls.Add(labelWarningInfo);
            Controls.Add(groupBoxDevicesToRemoveList);
            Controls.Add(labelWarning);
            Controls.Add(pictureBoxWarningImage);
            Controls.Add(buttonRemoveAllDevices);
            Controls.Add(buttonCancel);
            Font = new System.Drawing.Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            MinimizeBox = false;
            Name = "DRDevicesBulkRemovalForm";
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.CenterParent;
            Text = "-";
            TopMost = true;
            Load += new EventHandler(DRBulkRemovalDevicesForm_Load);
            FormClosing += new FormClosingEventHandler(DRBulkRemovalDevicesForm_FormClosing);
            KeyDown += new KeyEventHandler(DRBulkRemovalDevicesForm_KeyDown);
            ((ISupportInitialize)(pictureBoxWarningImage)).EndInit();
            groupBoxDevicesToRemoveList.ResumeLayout(false);
            drStatusStripClassProgressMessage.ResumeLayout(false);
            drStatusStripClassProgressMessage.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private DRButtonClass buttonCancel;
        private DRButtonClass buttonRemoveAllDevices;
        private DRPictureBoxClass pictureBoxWarningImage;
        private DRLabelClass labelWarning;
        private DRGroupBoxClass groupBoxDevicesToRemoveList;
        private DRListViewExClass drListViewExClassDevicesToRemove;
        private ColumnHeader columnHeaderRemovalStatus;
        private DRLabelClass labelWarningInfo;
        private ColumnHeader columnHeaderDeviceClassName;
        private ColumnHeader columnHeaderDeviceFirendlyName;
        private ColumnHeader columnHeaderDeviceInstanceID;
        private DRButtonClass buttonSaveRemovalLog;
        private DRComboBoxClass comboBoxAfterRemovalDo;
        private DRLabelClass labelAfterRemovalDoInfo;
        private DRCheckBoxClass checkBoxAfterRemovalDo;
        private DRToolTipClass drToolTipClassPendingDeviceRemovalTT;
        private DRCheckBoxClass drCheckBoxClassCreateSystemRestorePoint;
        private DRStatusStripClass drStatusStripClassProgressMessage;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassCurrentprocess;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassCurrentProcessMessage;
    }
}
