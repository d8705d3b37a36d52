/*
 * Builds a resizable, topmost dialog centred on its parent: a horizontal splitter puts a device
 * list beside a tab control holding a property grid on top, and a read-only rich-text backup log
 * below. The constructor keeps the main form, builds the controls, then sets the window title and
 * icon. Any exception in that last step is written to debug output and to the main form's log, and
 * is shown in an exception dialog. The Start Backup button is created disabled, and the Close
 * button closes the form.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security;
using System.Security.Principal;
using System.Security.AccessControl;
using DeviceRemover.Globals;
using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    internal class DRBackupCurrentViewDriversForm : DRBaseForm
    {
        private IContainer components = null;

        #region Custom Controls
        private DRButtonClass drButtonClassExit;
        private DRSplitContainerClass drSplitContainerClassDevicesAndBackupLogInformation;
        private DRSplitContainerClass drSplitContainerClassDevicesAndDeviceDriversInformation;
        private DRButtonClass drButtonClassStartStopBackup;
        private DRGroupBoxClass drGroupBoxClassBackupProgressLogInformation;
        private DRRichTextBoxExClass drRichTextBoxExClassBackupProgressLog;
        private DRGroupBoxClass drGroupBoxClassCurrentViewAvailableDevices;
        private DRGroupBoxClass drGroupBoxClassDeviceDriverFilesAndInformation;
        private DRListViewExClass drListViewExClassCurrentViewDevices;
        private DRTabControlClass drTabControlClassDeviceDriverFilesAndInformation;
        private DRTabPageClass drTabPageDeviceDriverFiles;
        private DRTabPageClass drTabPageDeviceDetails;
        private DRDevicePropertyGridClass drDevicePropertyGridClass1;
        #endregion

        /// <summary>
        /// Main form that receives log messages and owns the exception dialog; it must be assigned
        /// before InitializeStartupData runs, since that method's catch block uses it.
        /// </summary>
        private DRMainForm drMainForm;
        private bool formCanClose;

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
            this.drButtonClassExit = new DeviceRemover.Classes.DRButtonClass();
            this.drSplitContainerClassDevicesAndBackupLogInformation = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drSplitContainerClassDevicesAndDeviceDriversInformation = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassCurrentViewAvailableDevices = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListViewExClassCurrentViewDevices = new DeviceRemover.Classes.DRListViewExClass();
            this.drGroupBoxClassDeviceDriverFilesAndInformation = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drTabControlClassDeviceDriverFilesAndInformation = new DeviceRemover.Classes.DRTabControlClass();
            this.drTabPageDeviceDetails = new DeviceRemover.Classes.DRTabPageClass();
            this.drTabPageDeviceDriverFiles = new DeviceRemover.Classes.DRTabPageClass();
            this.drGroupBoxClassBackupProgressLogInformation = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRichTextBoxExClassBackupProgressLog = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drButtonClassStartStopBackup = new DeviceRemover.Classes.DRButtonClass();
            this.drDevicePropertyGridClass1 = new DeviceRemover.Classes.DRDevicePropertyGridClass();
            this.drSplitContainerClassDevicesAndBackupLogInformation.Panel1.SuspendLayout();
            this.drSplitContainerClassDevicesAndBackupLogInformation.Panel2.SuspendLayout();
            this.drSplitContainerClassDevicesAndBackupLogInformation.SuspendLayout();
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Panel1.SuspendLayout();
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Panel2.SuspendLayout();
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.SuspendLayout();
            this.drGroupBoxClassCurrentViewAvailableDevices.SuspendLayout();
            this.drGroupBoxClassDeviceDriverFilesAndInformation.SuspendLayout();
            this.drTabControlClassDeviceDriverFilesAndInformation.SuspendLayout();
            this.drTabPageDeviceDetails.SuspendLayout();
            this.drGroupBoxClassBackupProgressLogInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // drButtonClassExit
            // 
            this.drButtonClassExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassExit.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassExit.Location = new System.Drawing.Point(651, 407);
            this.drButtonClassExit.Name = "drButtonClassExit";
            this.drButtonClassExit.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassExit.TabIndex = 0;
            this.drButtonClassExit.TagEx = null;
            this.drButtonClassExit.Text = "&Close";
            this.drButtonClassExit.UseVisualStyleBackColor = true;
            this.drButtonClassExit.Click += new System.EventHandler(this.drButtonClassExit_Click);
            // 
            // drSplitContainerClassDevicesAndBackupLogInformation
            // 
            this.drSplitContainerClassDevicesAndBackupLogInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassDevicesAndBackupLogInformation.Location = new System.Drawing.Point(12, 12);
            this.drSplitContainerClassDevicesAndBackupLogInformation.Name = "drSplitContainerClassDevicesAndBackupLogInformation";
            this.drSplitContainerClassDevicesAndBackupLogInformation.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.drSplitContainerClassDevicesAndBackupLogInformation.Panel1.Controls.Add(this.drSplitContainerClassDevicesAndDeviceDriversInformation);
            this.drSplitContainerClassDevicesAndBackupLogInformation.Panel2.Controls.Add(this.drGroupBoxClassBackupProgressLogInformation);
            this.drSplitContainerClassDevicesAndBackupLogInformation.Size = new System.Drawing.Size(714, 389);
            this.drSplitContainerClassDevicesAndBackupLogInformation.SplitterDistance = 273;
            this.drSplitContainerClassDevicesAndBackupLogInformation.TabIndex = 1;
            this.drSplitContainerClassDevicesAndBackupLogInformation.TagEx = null;
            // 
            // drSplitContainerClassDevicesAndDeviceDriversInformation
            // 
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Name = "drSplitContainerClassDevicesAndDeviceDriversInformation";
            // 
            // drSplitContainerClassDevicesAndDeviceDriversInformation.Panel1
            // 
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Panel1.Controls.Add(this.drGroupBoxClassCurrentViewAvailableDevices);
            // 
            // drSplitContainerClassDevicesAndDeviceDriversInformation.Panel2
            // 
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Panel2.Controls.Add(this.drGroupBoxClassDeviceDriverFilesAndInformation);
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Size = new System.Drawing.Size(714, 273);
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.SplitterDistance = 370;
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.TabIndex = 0;
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.TagEx = null;
            // 
            // drGroupBoxClassCurrentViewAvailableDevices
            // 
            this.drGroupBoxClassCurrentViewAvailableDevices.Controls.Add(this.drListViewExClassCurrentViewDevices);
            this.drGroupBoxClassCurrentViewAvailableDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassCurrentViewAvailableDevices.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassCurrentViewAvailableDevices.Name = "drGroupBoxClassCurrentViewAvailableDevices";
            this.drGroupBoxClassCurrentViewAvailableDevices.Size = new System.Drawing.Size(370, 273);
            this.drGroupBoxClassCurrentViewAvailableDevices.TabIndex = 0;
            this.drGroupBoxClassCurrentViewAvailableDevices.TabStop = false;
            this.drGroupBoxClassCurrentViewAvailableDevices.TagEx = null;
            this.drGroupBoxClassCurrentViewAvailableDevices.Text = "Current View available Devices:";
            // 
            // drListViewExClassCurrentViewDevices
            // 
            this.drListViewExClassCurrentViewDevices.AllowColumnReorder = true;
            this.drListViewExClassCurrentViewDevices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassCurrentViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassCurrentViewDevices.DontEraseBackground = false;
            this.drListViewExClassCurrentViewDevices.DropDownMenuShowAllowed = false;
            this.drListViewExClassCurrentViewDevices.FullRowSelect = true;
            this.drListViewExClassCurrentViewDevices.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassCurrentViewDevices.MouseFromMenuClicked = false;
            this.drListViewExClassCurrentViewDevices.Name = "drListViewExClassCurrentViewDevices";
            this.drListViewExClassCurrentViewDevices.NoItemsMessage = null;
            this.drListViewExClassCurrentViewDevices.Size = new System.Drawing.Size(364, 254);
            this.drListViewExClassCurrentViewDevices.TabIndex = 0;
            this.drListViewExClassCurrentViewDevices.TagEx = null;
            this.drListViewExClassCurrentViewDevices.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassCurrentViewDevices.View = System.Windows.Forms.View.Details;
            // 
            // drGroupBoxClassDeviceDriverFilesAndInformation
            // 
            this.drGroupBoxClassDeviceDriverFilesAndInformation.Controls.Add(this.drTabControlClassDeviceDriverFilesAndInformation);
            this.drGroupBoxClassDeviceDriverFilesAndInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassDeviceDriverFilesAndInformation.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassDeviceDriverFilesAndInformation.Name = "drGroupBoxClassDeviceDriverFilesAndInformation";
            this.drGroupBoxClassDeviceDriverFilesAndInformation.Size = new System.Drawing.Size(340, 273);
            this.drGroupBoxClassDeviceDriverFilesAndInformation.TabIndex = 1;
            this.drGroupBoxClassDeviceDriverFilesAndInformation.TabStop = false;
            this.drGroupBoxClassDeviceDriverFilesAndInformation.TagEx = null;
            this.drGroupBoxClassDeviceDriverFilesAndInformation.Text = "Selected Device and Driver Details:";
            // 
            // drTabControlClassDeviceDriverFilesAndInformation
            // 
            this.drTabControlClassDeviceDriverFilesAndInformation.Controls.Add(this.drTabPageDeviceDetails);
            this.drTabControlClassDeviceDriverFilesAndInformation.Controls.Add(this.drTabPageDeviceDriverFiles);
            this.drTabControlClassDeviceDriverFilesAndInformation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassDeviceDriverFilesAndInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassDeviceDriverFilesAndInformation.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassDeviceDriverFilesAndInformation.Name = "drTabControlClassDeviceDriverFilesAndInformation";
            this.drTabControlClassDeviceDriverFilesAndInformation.SelectedIndex = 0;
            this.drTabControlClassDeviceDriverFilesAndInformation.ShowToolTips = true;
            this.drTabControlClassDeviceDriverFilesAndInformation.Size = new System.Drawing.Size(334, 254);
            this.drTabControlClassDeviceDriverFilesAndInformation.TabIndex = 0;
            this.drTabControlClassDeviceDriverFilesAndInformation.TagEx = null;
            // 
            // drTabPageDeviceDetails
            // 
            this.drTabPageDeviceDetails.Controls.Add(this.drDevicePropertyGridClass1);
            this.drTabPageDeviceDetails.Location = new System.Drawing.Point(4, 22);
            this.drTabPageDeviceDetails.Name = "drTabPageDeviceDetails";
            this.drTabPageDeviceDetails.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageDeviceDetails.Size = new System.Drawing.Size(326, 228);
            this.drTabPageDeviceDetails.TabIndex = 1;
            this.drTabPageDeviceDetails.TagEx = null;
            this.drTabPageDeviceDetails.Text = "Device Details:";
            this.drTabPageDeviceDetails.UseVisualStyleBackColor = true;
            // 
            // drTabPageDeviceDriverFiles
            // 
            this.drTabPageDeviceDriverFiles.Location = new System.Drawing.Point(4, 22);
            this.drTabPageDeviceDriverFiles.Name = "drTabPageDeviceDriverFiles";
            this.drTabPageDeviceDriverFiles.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageDeviceDriverFiles.Size = new System.Drawing.Size(326, 228);
            this.drTabPageDeviceDriverFiles.TabIndex = 0;
            this.drTabPageDeviceDriverFiles.TagEx = null;
            this.drTabPageDeviceDriverFiles.Text = "Device Driver Files:";
            this.drTabPageDeviceDriverFiles.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassBackupProgressLogInformation
            // 
            this.drGroupBoxClassBackupProgressLogInformation.Controls.Add(this.drRichTextBoxExClassBackupProgressLog);
            this.drGroupBoxClassBackupProgressLogInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassBackupProgressLogInformation.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassBackupProgressLogInformation.Name = "drGroupBoxClassBackupProgressLogInformation";
            this.drGroupBoxClassBackupProgressLogInformation.Size = new System.Drawing.Size(714, 112);
            this.drGroupBoxClassBackupProgressLogInformation.TabIndex = 0;
            this.drGroupBoxClassBackupProgressLogInformation.TabStop = false;
            this.drGroupBoxClassBackupProgressLogInformation.TagEx = null;
            this.drGroupBoxClassBackupProgressLogInformation.Text = "Backup Progress Log:";
            // 
            // drRichTextBoxExClassBackupProgressLog
            // 
            this.drRichTextBoxExClassBackupProgressLog.BackColor = System.Drawing.SystemColors.Window;
            this.drRichTextBoxExClassBackupProgressLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassBackupProgressLog.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassBackupProgressLog.HideSelection = false;
            this.drRichTextBoxExClassBackupProgressLog.Location = new System.Drawing.Point(3, 16);
            this.drRichTextBoxExClassBackupProgressLog.Name = "drRichTextBoxExClassBackupProgressLog";
            this.drRichTextBoxExClassBackupProgressLog.ReadOnly = true;
            this.drRichTextBoxExClassBackupProgressLog.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassBackupProgressLog.ShowSelectionMargin = true;
            this.drRichTextBoxExClassBackupProgressLog.Size = new System.Drawing.Size(708, 93);
            this.drRichTextBoxExClassBackupProgressLog.TabIndex = 0;
            this.drRichTextBoxExClassBackupProgressLog.TagEx = null;
            this.drRichTextBoxExClassBackupProgressLog.Text = "";
            // 
            // drButtonClassStartStopBackup
            // 
            this.drButtonClassStartStopBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassStartStopBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassStartStopBackup.Enabled = false;
            this.drButtonClassStartStopBackup.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
            this.drButtonClassStartStopBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassStartStopBackup.Location = new System.Drawing.Point(534, 407);
            this.drButtonClassStartStopBackup.Name = "drButtonClassStartStopBackup";
            this.drButtonClassStartStopBackup.Size = new System.Drawing.Size(111, 23);
            this.drButtonClassStartStopBackup.TabIndex = 2;
            this.drButtonClassStartStopBackup.TagEx = null;
            this.drButtonClassStartStopBackup.Text = "&Start Backup";
            this.drButtonClassStartStopBackup.UseVisualStyleBackColor = true;
            // 
            // drDevicePropertyGridClass1
            // 
            this.drDevicePropertyGridClass1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drDevicePropertyGridClass1.Location = new System.Drawing.Point(3, 3);
            this.drDevicePropertyGridClass1.Name = "drDevicePropertyGridClass1";
            this.drDevicePropertyGridClass1.Size = new System.Drawing.Size(320, 222);
            this.drDevicePropertyGridClass1.TabIndex = 0;
            this.drDevicePropertyGridClass1.TagEx = null;
            // 
            // DRBackupCurrentViewDriversForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 442);
            this.Controls.Add(this.drButtonClassStartStopBackup);
            this.Controls.Add(this.drSplitContainerClassDevicesAndBackupLogInformation);
            this.Controls.Add(this.drButtonClassExit);
            this.MinimizeBox = false;
            this.Name = "DRBackupCurrentViewDriversForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "-";
            this.TopMost = true;
            this.drSplitContainerClassDevicesAndBackupLogInformation.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndBackupLogInformation.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndBackupLogInformation.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndDeviceDriversInformation.ResumeLayout(false);
            this.drGroupBoxClassCurrentViewAvailableDevices.ResumeLayout(false);
            this.drGroupBoxClassDeviceDriverFilesAndInformation.ResumeLayout(false);
            this.drTabControlClassDeviceDriverFilesAndInformation.ResumeLayout(false);
            this.drTabPageDeviceDetails.ResumeLayout(false);
            this.drGroupBoxClassBackupProgressLogInformation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public DRBackupCurrentViewDriversForm(DRMainForm drmainForm)
        {
            this.drMainForm = drmainForm;
            this.InitializeComponent();
            this.InitializeStartupData();
        }

        private void InitializeStartupData()
        {
            try
            {
                this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Backup all current Display Mode Device Drivers ...";
                // The window takes the icon of the backup image; a failure to convert it
                // reaches the catch below.
                this.Icon = DRStaticMethods.GraphicsOperations.GetIconFromImage(Properties.Resources.DRBackupData);
            }
            catch (Exception exc)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exc.ToString() + "\n");
                drMainForm.WriteMessageLog("Error: " + exc.ToString());

                // StackTrace(true) records the current call stack with file and line information
                // where symbols allow; it is taken inside the catch block, not from the exception
                // itself.
                DRExceptionForm exceptionForm = new DRExceptionForm(drMainForm, exc, new StackTrace(true));
                exceptionForm.ShowDialog();
            }
        }

        private void drButtonClassExit_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

    }
}
