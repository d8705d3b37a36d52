namespace DeviceRemover.Forms
{
    sealed partial class DRSplashForm 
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRSplashForm));
            this.drLabelClassRunningOnProductInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassRunningOnInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassRunningOn = new DeviceRemover.Classes.DRLabelClass();
            this.drProgressBarExLoadingProgress = new DeviceRemover.Classes.DRProgressBarEx();
            this.drButtonClassHideForm = new DeviceRemover.Classes.DRButtonClass();
            this.labelRuntimeVersion = new DeviceRemover.Classes.DRLabelClass();
            this.textBoxLoadingInformation = new DeviceRemover.Classes.DRTextBoxClass();
            this.buttonCancel = new DeviceRemover.Classes.DRButtonClass();
            this.labelVersionInfo = new DeviceRemover.Classes.DRLabelClass();
            this.labelLoadingApplication = new DeviceRemover.Classes.DRLabelClass();
            this.labelVersion = new DeviceRemover.Classes.DRLabelClass();
            this.notifyIconDRInitializationTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.drContextMenuStripClassTrayMenu = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.hideShowSplashScreenToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripMenuItemDelimiter = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.cancelApplicationStartupToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolTipClassSplashToolTip = new DeviceRemover.Classes.DRToolTipClass();
            this.uacShielddrPictureBoxClass = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drPictureBoxClassExtraMessageImage = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drLabelClassProcessIdInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassAuthenticationType = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassUserName = new DeviceRemover.Classes.DRLabelClass();
            this.drContextMenuStripClassTrayMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uacShielddrPictureBoxClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassExtraMessageImage)).BeginInit();
            this.SuspendLayout();
            // 
            // drLabelClassRunningOnProductInfo
            // 
            this.drLabelClassRunningOnProductInfo.BackColor = System.Drawing.Color.Transparent;
            this.drLabelClassRunningOnProductInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassRunningOnProductInfo.ForeColor = System.Drawing.Color.White;
            this.drLabelClassRunningOnProductInfo.Location = new System.Drawing.Point(9, 35);
            this.drLabelClassRunningOnProductInfo.Name = "drLabelClassRunningOnProductInfo";
            this.drLabelClassRunningOnProductInfo.Size = new System.Drawing.Size(200, 31);
            this.drLabelClassRunningOnProductInfo.TabIndex = 14;
            this.drLabelClassRunningOnProductInfo.TagEx = null;
            this.drLabelClassRunningOnProductInfo.Text = "-";
            // 
            // drLabelClassRunningOnInfo
            // 
            this.drLabelClassRunningOnInfo.BackColor = System.Drawing.Color.Transparent;
            this.drLabelClassRunningOnInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassRunningOnInfo.ForeColor = System.Drawing.Color.White;
            this.drLabelClassRunningOnInfo.Location = new System.Drawing.Point(9, 21);
            this.drLabelClassRunningOnInfo.Name = "drLabelClassRunningOnInfo";
            this.drLabelClassRunningOnInfo.Size = new System.Drawing.Size(200, 14);
            this.drLabelClassRunningOnInfo.TabIndex = 13;
            this.drLabelClassRunningOnInfo.TagEx = null;
            this.drLabelClassRunningOnInfo.Text = "-";
            // 
            // drLabelClassRunningOn
            // 
            this.drLabelClassRunningOn.AutoSize = true;
            this.drLabelClassRunningOn.BackColor = System.Drawing.Color.Transparent;
            this.drLabelClassRunningOn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassRunningOn.ForeColor = System.Drawing.Color.Black;
            this.drLabelClassRunningOn.Location = new System.Drawing.Point(9, 7);
            this.drLabelClassRunningOn.Name = "drLabelClassRunningOn";
            this.drLabelClassRunningOn.Size = new System.Drawing.Size(72, 14);
            this.drLabelClassRunningOn.TabIndex = 11;
            this.drLabelClassRunningOn.TagEx = null;
            this.drLabelClassRunningOn.Text = "Running on:";
            // 
            // drProgressBarExLoadingProgress
            // 
            this.drProgressBarExLoadingProgress.BackColor = System.Drawing.Color.Green;
            this.drProgressBarExLoadingProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drProgressBarExLoadingProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.drProgressBarExLoadingProgress.GradientColorBegin = System.Drawing.Color.Red;
            this.drProgressBarExLoadingProgress.GradientColorEnd = System.Drawing.Color.Lime;
            this.drProgressBarExLoadingProgress.Location = new System.Drawing.Point(0, 248);
            this.drProgressBarExLoadingProgress.Maximum = 100;
            this.drProgressBarExLoadingProgress.Minimum = 0;
            this.drProgressBarExLoadingProgress.Name = "drProgressBarExLoadingProgress";
            this.drProgressBarExLoadingProgress.ProgresBarColor = System.Drawing.Color.Lime;
            this.drProgressBarExLoadingProgress.ProgressBarMessage = null;
            this.drProgressBarExLoadingProgress.ProgressDrawMode = DeviceRemover.Classes.DRProgressBarEx.ProgressBarDrawMode.GradientDrawMode;
            this.drProgressBarExLoadingProgress.Size = new System.Drawing.Size(371, 10);
            this.drProgressBarExLoadingProgress.TabIndex = 10;
            this.drProgressBarExLoadingProgress.TagEx = null;
            this.drProgressBarExLoadingProgress.Value = 0D;
            // 
            // drButtonClassHideForm
            // 
            this.drButtonClassHideForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.drButtonClassHideForm.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassHideForm.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassHideForm.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassHideForm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassHideForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.drButtonClassHideForm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassHideForm.ForeColor = System.Drawing.Color.White;
            this.drButtonClassHideForm.Location = new System.Drawing.Point(272, 152);
            this.drButtonClassHideForm.Name = "drButtonClassHideForm";
            this.drButtonClassHideForm.Size = new System.Drawing.Size(86, 23);
            this.drButtonClassHideForm.TabIndex = 8;
            this.drButtonClassHideForm.TagEx = null;
            this.drButtonClassHideForm.Text = "&Hide Splash";
            this.drButtonClassHideForm.UseVisualStyleBackColor = false;
            this.drButtonClassHideForm.Click += new System.EventHandler(this.drButtonClassHideForm_Click);
            // 
            // labelRuntimeVersion
            // 
            this.labelRuntimeVersion.AutoSize = true;
            this.labelRuntimeVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelRuntimeVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRuntimeVersion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRuntimeVersion.ForeColor = System.Drawing.Color.White;
            this.labelRuntimeVersion.Location = new System.Drawing.Point(12, 228);
            this.labelRuntimeVersion.Name = "labelRuntimeVersion";
            this.labelRuntimeVersion.Size = new System.Drawing.Size(13, 16);
            this.labelRuntimeVersion.TabIndex = 6;
            this.labelRuntimeVersion.TagEx = null;
            this.labelRuntimeVersion.Text = "-";
            // 
            // textBoxLoadingInformation
            // 
            this.textBoxLoadingInformation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.textBoxLoadingInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxLoadingInformation.EmptyTextMessage = null;
            this.textBoxLoadingInformation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLoadingInformation.ForeColor = System.Drawing.Color.White;
            this.textBoxLoadingInformation.Location = new System.Drawing.Point(12, 154);
            this.textBoxLoadingInformation.Name = "textBoxLoadingInformation";
            this.textBoxLoadingInformation.ReadOnly = true;
            this.textBoxLoadingInformation.Size = new System.Drawing.Size(255, 20);
            this.textBoxLoadingInformation.TabIndex = 5;
            this.textBoxLoadingInformation.TagEx = null;
            this.textBoxLoadingInformation.Enter += new System.EventHandler(this.textBoxLoadingInformation_Enter);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.buttonCancel.ButtonExecutesPrivilegedOperation = false;
            this.buttonCancel.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonCancel.ButtonrivilegedCommandTypeStrings = null;
            this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.Color.Red;
            this.buttonCancel.Location = new System.Drawing.Point(272, 115);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.TagEx = null;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelVersionInfo
            // 
            this.labelVersionInfo.AutoSize = true;
            this.labelVersionInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelVersionInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersionInfo.ForeColor = System.Drawing.Color.White;
            this.labelVersionInfo.Location = new System.Drawing.Point(215, 16);
            this.labelVersionInfo.Name = "labelVersionInfo";
            this.labelVersionInfo.Size = new System.Drawing.Size(11, 14);
            this.labelVersionInfo.TabIndex = 1;
            this.labelVersionInfo.TagEx = null;
            this.labelVersionInfo.Text = "-";
            // 
            // labelLoadingApplication
            // 
            this.labelLoadingApplication.AutoEllipsis = true;
            this.labelLoadingApplication.BackColor = System.Drawing.Color.Transparent;
            this.labelLoadingApplication.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLoadingApplication.ForeColor = System.Drawing.Color.White;
            this.labelLoadingApplication.Location = new System.Drawing.Point(61, 131);
            this.labelLoadingApplication.Name = "labelLoadingApplication";
            this.labelLoadingApplication.Size = new System.Drawing.Size(285, 14);
            this.labelLoadingApplication.TabIndex = 3;
            this.labelLoadingApplication.TagEx = null;
            this.labelLoadingApplication.Text = "Loading Application:";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.ForeColor = System.Drawing.Color.Black;
            this.labelVersion.Location = new System.Drawing.Point(214, 2);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(53, 14);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.TagEx = null;
            this.labelVersion.Text = "Version:";
            // 
            // notifyIconDRInitializationTrayIcon
            // 
            this.notifyIconDRInitializationTrayIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIconDRInitializationTrayIcon.ContextMenuStrip = this.drContextMenuStripClassTrayMenu;
            this.notifyIconDRInitializationTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconDRInitializationTrayIcon.Icon")));
            this.notifyIconDRInitializationTrayIcon.Visible = true;
            this.notifyIconDRInitializationTrayIcon.DoubleClick += new System.EventHandler(this.notifyIconDRInitializationTrayIcon_DoubleClick);
            // 
            // drContextMenuStripClassTrayMenu
            // 
            this.drContextMenuStripClassTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideShowSplashScreenToolStripMenuItem,
            this.toolStripMenuItemDelimiter,
            this.cancelApplicationStartupToolStripMenuItem});
            this.drContextMenuStripClassTrayMenu.Name = "drContextMenuStripClassTrayMenu";
            this.drContextMenuStripClassTrayMenu.Size = new System.Drawing.Size(201, 54);
            this.drContextMenuStripClassTrayMenu.TagEx = null;
            // 
            // hideShowSplashScreenToolStripMenuItem
            // 
            this.hideShowSplashScreenToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.hideShowSplashScreenToolStripMenuItem.MenuItemAvailableForUser = true;
            this.hideShowSplashScreenToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.hideShowSplashScreenToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.hideShowSplashScreenToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.hideShowSplashScreenToolStripMenuItem.Name = "hideShowSplashScreenToolStripMenuItem";
            this.hideShowSplashScreenToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.hideShowSplashScreenToolStripMenuItem.TagEx = null;
            this.hideShowSplashScreenToolStripMenuItem.Text = "Hide Splash Screen";
            this.hideShowSplashScreenToolStripMenuItem.Click += new System.EventHandler(this.hideShowSplashScreenToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDelimiter
            // 
            this.toolStripMenuItemDelimiter.Name = "toolStripMenuItemDelimiter";
            this.toolStripMenuItemDelimiter.Size = new System.Drawing.Size(197, 6);
            this.toolStripMenuItemDelimiter.TagEx = null;
            this.toolStripMenuItemDelimiter.Visible = false;
            // 
            // cancelApplicationStartupToolStripMenuItem
            // 
            this.cancelApplicationStartupToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.cancelApplicationStartupToolStripMenuItem.MenuItemAvailableForUser = true;
            this.cancelApplicationStartupToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.cancelApplicationStartupToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.cancelApplicationStartupToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.cancelApplicationStartupToolStripMenuItem.Name = "cancelApplicationStartupToolStripMenuItem";
            this.cancelApplicationStartupToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.cancelApplicationStartupToolStripMenuItem.TagEx = null;
            this.cancelApplicationStartupToolStripMenuItem.Text = "Cancel Application Startup";
            this.cancelApplicationStartupToolStripMenuItem.Visible = false;
            this.cancelApplicationStartupToolStripMenuItem.Click += new System.EventHandler(this.cancelApplicationStartupToolStripMenuItem_Click);
            // 
            // drToolTipClassSplashToolTip
            // 
            this.drToolTipClassSplashToolTip.IsBalloon = true;
            this.drToolTipClassSplashToolTip.ShowAlways = true;
            this.drToolTipClassSplashToolTip.TagEx = null;
            this.drToolTipClassSplashToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // uacShielddrPictureBoxClass
            // 
            this.uacShielddrPictureBoxClass.BackColor = System.Drawing.Color.Transparent;
            this.uacShielddrPictureBoxClass.Location = new System.Drawing.Point(341, 3);
            this.uacShielddrPictureBoxClass.Name = "uacShielddrPictureBoxClass";
            this.uacShielddrPictureBoxClass.Size = new System.Drawing.Size(25, 25);
            this.uacShielddrPictureBoxClass.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.uacShielddrPictureBoxClass.TabIndex = 15;
            this.uacShielddrPictureBoxClass.TabStop = false;
            this.uacShielddrPictureBoxClass.TagEx = null;
            // 
            // drPictureBoxClassExtraMessageImage
            // 
            this.drPictureBoxClassExtraMessageImage.BackColor = System.Drawing.Color.Transparent;
            this.drPictureBoxClassExtraMessageImage.Location = new System.Drawing.Point(36, 126);
            this.drPictureBoxClassExtraMessageImage.Name = "drPictureBoxClassExtraMessageImage";
            this.drPictureBoxClassExtraMessageImage.Size = new System.Drawing.Size(24, 24);
            this.drPictureBoxClassExtraMessageImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.drPictureBoxClassExtraMessageImage.TabIndex = 16;
            this.drPictureBoxClassExtraMessageImage.TabStop = false;
            this.drPictureBoxClassExtraMessageImage.TagEx = null;
            // 
            // drLabelClassProcessIdInfo
            // 
            this.drLabelClassProcessIdInfo.BackColor = System.Drawing.Color.Green;
            this.drLabelClassProcessIdInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drLabelClassProcessIdInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.drLabelClassProcessIdInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drLabelClassProcessIdInfo.Location = new System.Drawing.Point(213, 33);
            this.drLabelClassProcessIdInfo.Name = "drLabelClassProcessIdInfo";
            this.drLabelClassProcessIdInfo.Size = new System.Drawing.Size(155, 19);
            this.drLabelClassProcessIdInfo.TabIndex = 17;
            this.drLabelClassProcessIdInfo.TagEx = null;
            this.drLabelClassProcessIdInfo.Text = "Process Id: 0";
            this.drLabelClassProcessIdInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // drLabelClassAuthenticationType
            // 
            this.drLabelClassAuthenticationType.BackColor = System.Drawing.Color.Green;
            this.drLabelClassAuthenticationType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drLabelClassAuthenticationType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.drLabelClassAuthenticationType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drLabelClassAuthenticationType.Location = new System.Drawing.Point(213, 69);
            this.drLabelClassAuthenticationType.Name = "drLabelClassAuthenticationType";
            this.drLabelClassAuthenticationType.Size = new System.Drawing.Size(155, 19);
            this.drLabelClassAuthenticationType.TabIndex = 18;
            this.drLabelClassAuthenticationType.TagEx = null;
            this.drLabelClassAuthenticationType.Text = "Autehtication Type: None";
            this.drLabelClassAuthenticationType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // drLabelClassUserName
            // 
            this.drLabelClassUserName.BackColor = System.Drawing.Color.Green;
            this.drLabelClassUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drLabelClassUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.drLabelClassUserName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drLabelClassUserName.Location = new System.Drawing.Point(213, 51);
            this.drLabelClassUserName.Name = "drLabelClassUserName";
            this.drLabelClassUserName.Size = new System.Drawing.Size(155, 19);
            this.drLabelClassUserName.TabIndex = 19;
            this.drLabelClassUserName.TagEx = null;
            this.drLabelClassUserName.Text = "User: None";
            this.drLabelClassUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DRSplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(371, 258);
            this.Controls.Add(this.drLabelClassUserName);
            this.Controls.Add(this.drLabelClassAuthenticationType);
            this.Controls.Add(this.drLabelClassProcessIdInfo);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.uacShielddrPictureBoxClass);
            this.Controls.Add(this.drPictureBoxClassExtraMessageImage);
            this.Controls.Add(this.drLabelClassRunningOnProductInfo);
            this.Controls.Add(this.drLabelClassRunningOnInfo);
            this.Controls.Add(this.drLabelClassRunningOn);
            this.Controls.Add(this.drProgressBarExLoadingProgress);
            this.Controls.Add(this.drButtonClassHideForm);
            this.Controls.Add(this.labelRuntimeVersion);
            this.Controls.Add(this.textBoxLoadingInformation);
            this.Controls.Add(this.labelLoadingApplication);
            this.Controls.Add(this.labelVersionInfo);
            this.Controls.Add(this.labelVersion);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRSplashForm";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DRSplashForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRSplashForm_FormClosing);
            this.Resize += new System.EventHandler(this.DRSplashForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRSplashForm_KeyDown);
            this.drContextMenuStripClassTrayMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uacShielddrPictureBoxClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassExtraMessageImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Classes.DRLabelClass labelVersion;
        private Classes.DRLabelClass labelVersionInfo;
        private Classes.DRLabelClass labelLoadingApplication;
        private Classes.DRTextBoxClass textBoxLoadingInformation;
        private Classes.DRLabelClass labelRuntimeVersion;
        private Classes.DRButtonClass buttonCancel;
        private Classes.DRToolTipClass drToolTipClassSplashToolTip;
        private Classes.DRButtonClass drButtonClassHideForm;
        private Classes.DRContextMenuStripClass drContextMenuStripClassTrayMenu;
        private Classes.DRToolStripMenuItemClass hideShowSplashScreenToolStripMenuItem;
        private Classes.DRToolStripSeparatorClass toolStripMenuItemDelimiter;
        private Classes.DRToolStripMenuItemClass cancelApplicationStartupToolStripMenuItem;
        private Classes.DRProgressBarEx drProgressBarExLoadingProgress;
        private Classes.DRLabelClass drLabelClassRunningOn;
        private Classes.DRLabelClass drLabelClassRunningOnInfo;
        private Classes.DRLabelClass drLabelClassRunningOnProductInfo;
        private Classes.DRPictureBoxClass uacShielddrPictureBoxClass;
        private Classes.DRPictureBoxClass drPictureBoxClassExtraMessageImage;
        private Classes.DRLabelClass drLabelClassProcessIdInfo;
        private Classes.DRLabelClass drLabelClassAuthenticationType;
        private Classes.DRLabelClass drLabelClassUserName;
    }
}
