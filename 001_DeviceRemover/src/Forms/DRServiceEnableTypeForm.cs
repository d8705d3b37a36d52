/*
 * Shows a fixed dialog where the user picks a start mode for a driver or service, which the caller
 * reads back through SelectedEnablingMode. The caller sets ServiceName, which extends the prompt,
 * and AllowCancel, which enables or disables the Cancel button. Apply stores the combo box text
 * and marks the form closable before closing, while Cancel stores an empty string. FormClosing
 * uses the Cancel button's enabled state to decide whether any close is allowed or only one that
 * Apply has marked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using DeviceRemover.Properties;
using DRStaticData = DeviceRemover.Globals.DRStaticData;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Service (Driver) Enable type selection form
    /// </summary>
    internal sealed class DRServiceEnableTypeForm : DRBaseForm
    {
        #region DRServiceEnableTypeForm_Local_Variables
        // Locals.
        private readonly DRMainForm drMainForm;
        private string serviceName;
        private string selectedEnablingMode;
        /// <summary>
        /// Set only by Apply; FormClosing reads it when Cancel is disabled to let that close
        /// through.
        /// </summary>
        private bool FormCanBeClosed;
        private bool allowCancel;

        // Designer controls.
        private IContainer components = null;
        private DRButtonClass drButtonClassCancel;
        private DRButtonClass drButtonClassApply;
        private DRPictureBoxClass drPictureBoxClassEnableTypeIcon;
        private DRLabelClass drLabelClassServiceEnablingMessage;
        private DRGroupBoxClass drGroupBoxClass1;
        private DRComboBoxClass drComboBoxClassDriverServiceEnablingMode;
        #endregion End_of_DRServiceEnableTypeForm_Local_Variables

        #region DRServiceEnableTypeForm_Constructors
        /// <summary>
        /// The base constructor has already run, registering the form globally and hooking its Load
        /// and HandleCreated handlers; InitializeStartupData must follow InitializeComponent
        /// because it fills the combo box created there.
        /// </summary>
        public DRServiceEnableTypeForm(DRMainForm drmainForm)
        {
            // This is the parent form handle.
            drMainForm = drmainForm;

            InitializeComponent();
            InitializeStartupData();
        }
        #endregion End_of_DRServiceEnableTypeForm_Constructors

        #region DRServiceEnableTypeForm_Properties
        /// <summary>
        /// Property to allow or not cancellation.
        /// </summary>
        public bool AllowCancel
        {
            get { return allowCancel; }
            // Toggling the button also switches the FormClosing rule: enabled lets every close
            // through, disabled blocks all but a close from Apply.
            set
            {
                allowCancel = value;
                drButtonClassCancel.Enabled = allowCancel;
            }
        }

        /// <summary>
        /// Property for Selected Service Enabling Type
        /// </summary>
        public string SelectedEnablingMode
        {
            get { return selectedEnablingMode; }
            set { selectedEnablingMode = value; }
        }

        /// <summary>
        /// Property for Servce Name.
        /// </summary>
        public string ServiceName
        {
            get { return serviceName; }
            set
            {
                // Appends to the label instead of replacing its text, so assigning "Beep" and then
                // "Null" leaves both names after the prompt.
                serviceName = value;
                drLabelClassServiceEnablingMessage.Text += serviceName;
            }
        }
        #endregion End_of_DRServiceEnableTypeForm_Properties

        #region DRServiceEnableTypeForm_Initialization
        /// <summary>
        /// Initialize Form Startup data ...
        /// </summary>
        private void InitializeStartupData()
        {
            // Any failure here is swallowed, which can leave the title or the list only partly
            // filled.
            try
            {
                Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Driver/Service Enabling Kind ...";

                // Fill enabling modes choice list ...
                drComboBoxClassDriverServiceEnablingMode.Items.Add("SERVICE_AUTO_START");

                // This item is known to be supported in Vista ...
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    // Added second, so on Vista or later the list has five entries; on earlier
                    // systems it has four.
                    drComboBoxClassDriverServiceEnablingMode.Items.Add("SERVICE_AUTO_START_DELAYED");
                }

                drComboBoxClassDriverServiceEnablingMode.Items.Add("SERVICE_BOOT_START");
                drComboBoxClassDriverServiceEnablingMode.Items.Add("SERVICE_DEMAND_START");
                drComboBoxClassDriverServiceEnablingMode.Items.Add("SERVICE_SYSTEM_START");

                // Index 0 is SERVICE_AUTO_START on every system, so pressing Apply without a
                // change returns that mode.
                drComboBoxClassDriverServiceEnablingMode.SelectedIndex = 0;
            }
            catch { }     
        }
        #endregion End_of_DRServiceEnableTypeForm_Initialization

        #region DRServiceEnableTypeForm_Events
        private void drButtonClassApply_Click(object sender, EventArgs e)
        {
           // Selected service enabling mode.
           selectedEnablingMode = drComboBoxClassDriverServiceEnablingMode.Text;
           // Must be set before Close, because Close raises FormClosing, which reads this flag.
           FormCanBeClosed = true;
           Close();
        }

        private void drButtonClassCancel_Click(object sender, EventArgs e)
        {
           // An empty string tells the caller that no mode was chosen.
           selectedEnablingMode = string.Empty;
           Close();
        }

        private void DRServiceEnableTypeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If we are on cancel then do not bother with the this and let the form be closed.
            if (drButtonClassCancel.Enabled)
            {
                return;
            }
            // Reached only with Cancel disabled, so a title-bar close or Alt+F4 is refused until
            // Apply has set FormCanBeClosed.
            e.Cancel = !FormCanBeClosed;
        }
        #endregion End_of_DRServiceEnableTypeForm_Events

        #region DRServiceEnableTypeForm_Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer initialization of the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DRServiceEnableTypeForm));
            drButtonClassCancel = new DRButtonClass();
            drButtonClassApply = new DRButtonClass();
            drPictureBoxClassEnableTypeIcon = new DRPictureBoxClass();
            drLabelClassServiceEnablingMessage = new DRLabelClass();
            drGroupBoxClass1 = new DRGroupBoxClass();
            drComboBoxClassDriverServiceEnablingMode = new DRComboBoxClass();
            ((ISupportInitialize)drPictureBoxClassEnableTypeIcon).BeginInit();
            drGroupBoxClass1.SuspendLayout();
            SuspendLayout();
            // 
            // drButtonClassCancel
            // 
            drButtonClassCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            drButtonClassCancel.ButtonExecutesPrivilegedOperation = false;
            drButtonClassCancel.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            drButtonClassCancel.ButtonrivilegedCommandTypeStrings = null;
            drButtonClassCancel.Cursor = Cursors.Hand;
            drButtonClassCancel.DialogResult = DialogResult.Cancel;
            drButtonClassCancel.Image = Resources.DRExit;
            drButtonClassCancel.ImageAlign = ContentAlignment.MiddleLeft;
            drButtonClassCancel.Location = new Point(269, 59);
            drButtonClassCancel.Name = "drButtonClassCancel";
            drButtonClassCancel.Size = new Size(75, 23);
            drButtonClassCancel.TabIndex = 2;
            drButtonClassCancel.TagEx = null;
            drButtonClassCancel.Text = "&Cancel";
            drButtonClassCancel.UseVisualStyleBackColor = true;
            drButtonClassCancel.Click += drButtonClassCancel_Click;
            // 
            // drButtonClassApply
            // 
            drButtonClassApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            drButtonClassApply.ButtonExecutesPrivilegedOperation = false;
            drButtonClassApply.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            drButtonClassApply.ButtonrivilegedCommandTypeStrings = null;
            drButtonClassApply.Cursor = Cursors.Hand;
            drButtonClassApply.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            drButtonClassApply.Image = Resources.DRStart;
            drButtonClassApply.ImageAlign = ContentAlignment.MiddleLeft;
            drButtonClassApply.Location = new Point(269, 24);
            drButtonClassApply.Name = "drButtonClassApply";
            drButtonClassApply.Size = new Size(75, 23);
            drButtonClassApply.TabIndex = 1;
            drButtonClassApply.TagEx = null;
            drButtonClassApply.Text = "&Apply";
            drButtonClassApply.UseVisualStyleBackColor = true;
            drButtonClassApply.Click += drButtonClassApply_Click;
            // 
            // drPictureBoxClassEnableTypeIcon
            // 
            drPictureBoxClassEnableTypeIcon.Image = Resources.DRServices;
            drPictureBoxClassEnableTypeIcon.Location = new Point(12, 12);
            drPictureBoxClassEnableTypeIcon.Name = "drPictureBoxClassEnableTypeIcon";
            drPictureBoxClassEnableTypeIcon.Size = new Size(16, 16);
            drPictureBoxClassEnableTypeIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            drPictureBoxClassEnableTypeIcon.TabIndex = 2;
            drPictureBoxClassEnableTypeIcon.TabStop = false;
            drPictureBoxClassEnableTypeIcon.TagEx = null;
            // 
            // drLabelClassServiceEnablingMessage
            // 
            drLabelClassServiceEnablingMessage.AutoEllipsis = true;
            drLabelClassServiceEnablingMessage.Location = new Point(34, 12);
            drLabelClassServiceEnablingMessage.Name = "drLabelClassServiceEnablingMessage";
            drLabelClassServiceEnablingMessage.Size = new Size(229, 35);
            drLabelClassServiceEnablingMessage.TabIndex = 3;
            drLabelClassServiceEnablingMessage.TagEx = null;
            drLabelClassServiceEnablingMessage.Text = "Please sellect the Enabling Mode for the Driver/Service named: ";
            // 
            // drGroupBoxClass1
            // 
            drGroupBoxClass1.Controls.Add(drComboBoxClassDriverServiceEnablingMode);
            drGroupBoxClass1.Location = new Point(37, 47);
            drGroupBoxClass1.Name = "drGroupBoxClass1";
            drGroupBoxClass1.Size = new Size(226, 41);
            drGroupBoxClass1.TabIndex = 4;
            drGroupBoxClass1.TabStop = false;
            drGroupBoxClass1.TagEx = null;
            drGroupBoxClass1.Text = "Driver/Service Enabling Mode";
            // 
            // drComboBoxClassDriverServiceEnablingMode
            // 
            drComboBoxClassDriverServiceEnablingMode.Cursor = Cursors.Hand;
            drComboBoxClassDriverServiceEnablingMode.DropDownStyle = ComboBoxStyle.DropDownList;
            drComboBoxClassDriverServiceEnablingMode.FormattingEnabled = true;
            drComboBoxClassDriverServiceEnablingMode.Location = new Point(6, 14);
            drComboBoxClassDriverServiceEnablingMode.Name = "drComboBoxClassDriverServiceEnablingMode";
            drComboBoxClassDriverServiceEnablingMode.Size = new Size(214, 21);
            drComboBoxClassDriverServiceEnablingMode.TabIndex = 0;
            drComboBoxClassDriverServiceEnablingMode.TagEx = null;
            // 
            // DRServiceEnableTypeForm
            // 
            AcceptButton = drButtonClassApply;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = drButtonClassCancel;
            ClientSize = new Size(356, 100);
            Controls.Add(drGroupBoxClass1);
            Controls.Add(drLabelClassServiceEnablingMessage);
            Controls.Add(drPictureBoxClassEnableTypeIcon);
            Controls.Add(drButtonClassApply);
            Controls.Add(drButtonClassCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DRServiceEnableTypeForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "";
            TopMost = true;
            FormClosing += DRServiceEnableTypeForm_FormClosing;
            ((ISupportInitialize)drPictureBoxClassEnableTypeIcon).EndInit();
            drGroupBoxClass1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion End_of_DRServiceEnableTypeForm_Designer
    }
}
