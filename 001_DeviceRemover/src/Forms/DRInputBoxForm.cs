/*
 * Shows an input dialog with a read-only multiline prompt, one input text box and Ok and Cancel
 * buttons, where Ok is the form's AcceptButton and Cancel its CancelButton. Each constructor
 * builds the controls, then applies defaults: the assembly name and version as the title, a Cancel
 * result, and button captions from User32API. The three-argument constructor then sets the prompt,
 * title and default response through properties that copy each value into its control. Ok is
 * enabled only while the input box holds text, and typing keeps the userInput field in step, so
 * callers read UserInput and DialogResult afterwards.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

#endregion

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Object that wraps the DRInputBox.
    /// </summary>
    internal sealed class DRInputBoxForm : DRBaseForm
    {
        #region Public Interfaces

        /// <summary>
        /// Public constructor.
        /// </summary>
        public DRInputBoxForm()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because it writes to the button controls that only
            // exist once InitializeComponent has created them.
            this.InitializeStartupData();
        }

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="promptText"></param>
        /// <param name="titleText"></param>
        /// <param name="defaultResposeText"></param>
        public DRInputBoxForm(string promptText, string titleText, string defaultResposeText)
        {
            this.InitializeComponent();
            this.InitializeStartupData();
            this.UserMessage = promptText;
            // Runs after InitializeStartupData, so the caller's title replaces the assembly-name
            // title.
            this.DialogTitle = titleText;
            // Setting the box text raises TextChanged when the value differs, so a default such as
            // "abc" (length 3) enables Ok at once. An empty default leaves Ok disabled, as the
            // designer set it. A null default leaves UserInput null while the box shows nothing.
            this.UserInput = defaultResposeText;
        }

        /// <summary>
        /// Initialization method.
        /// </summary>
        private void InitializeStartupData()
        {
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;

            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // Captions are looked up by a MessageBoxStringConstants id, with a literal caption
            // also passed. In WinForms the "&" marks the access key letter.
            this.drButtonClassOk.Text = User32API.MessageBoxGetString(MessageBoxStringConstants.OK, "&Ok");
            this.drButtonClassCancel.Text = User32API.MessageBoxGetString(MessageBoxStringConstants.Cancel, "&Cancel");
        }

        /// <summary>
        /// Access to the Ok DRButton on the DRInputBox.
        /// </summary>
        public DRButtonClass OkButtonControl
        {
            // Returns the control itself, so callers can change its caption or state directly.
            get { return this.drButtonClassOk; }
        }

        /// <summary>
        /// Access to the Cancel DRButton on the DRInputBox.
        /// </summary>
        public DRButtonClass CancelButtonControl
        {
            get { return this.drButtonClassCancel; }
        }

        /// <summary>
        /// Access to the User Message DRTextBox on the DRInputBox.
        /// </summary>
        public DRTextBoxClass UserMessageTextBoxControl
        {
            get { return this.drTextBoxClassUserMessage; }
        }

        /// <summary>
        /// Accces to the User Input DRTextBox on the DRInputBox
        /// </summary>
        public DRTextBoxClass UserInputTextBoxControl
        {
            get { return this.drTextBoxClassUserInput; }
        }

        /// <summary>
        /// Gets and Sets the userInput field. It also updates the Text property of the DRTextBox containing the user input.
        /// </summary>
        public string UserInput
        {
            set
            {
                this.userInput = value;
                // Assigning Text fires drTextBoxClassUserInput_TextChanged, which recomputes Ok's
                // enabled state and rewrites the field with the same text.
                this.drTextBoxClassUserInput.Text = this.userInput;
            }
            get { return this.userInput; }
        }

        /// <summary>
        /// Gets and Sets the userMessage field. It also updates the Text property of the DRTextBox containing the user message.
        /// </summary>
        public string UserMessage
        {
            set
            {
                this.userMessage = value;
                this.drTextBoxClassUserMessage.Text = this.userMessage;
            }
            get { return this.userMessage; }

        }

        /// <summary>
        /// Gets and Sets the dialog title. It also updates the Text Property of the dialog title.
        /// </summary>
        public string DialogTitle
        {
            set
            {
                this.dialogTitle = value;
                this.Text = this.dialogTitle;
            }
            get { return this.dialogTitle; }
        }

        #endregion

        #region Private Event Interfaces

        /// <summary>
        /// Controls the enabling and disabling of the Ok button. This is based on if the user input text box contains anything.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drTextBoxClassUserInput_TextChanged(object sender, EventArgs e)
        {
            // Convert.ToBoolean on the length is true for any nonzero count. "" gives 0, which
            // disables Ok, and a single space gives 1, which enables it, so whitespace-only input
            // counts as text.
            this.drButtonClassOk.Enabled = Convert.ToBoolean(this.drTextBoxClassUserInput.Text.Length);
            // Keeps the backing field matched to what the user types, so the UserInput getter
            // needs no read from the control.
            this.userInput = this.drTextBoxClassUserInput.Text;
        }

        /// <summary>
        /// Controls the user pressing enter on the user input DRTextBox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drTextBoxClassUserInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // This path does not check whether Ok is enabled, so pressing Return closes the
                // form with OK even when the box is empty.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        #endregion

        #region Private CLR Interfaces

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check is what stops this
            // from throwing.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRInputBoxForm));
            this.drButtonClassCancel = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassOk = new DeviceRemover.Classes.DRButtonClass();
            this.drTextBoxClassUserInput = new DeviceRemover.Classes.DRTextBoxClass();
            this.drTextBoxClassUserMessage = new DeviceRemover.Classes.DRTextBoxClass();
            this.SuspendLayout();
            // 
            // drButtonClassCancel
            // 
            this.drButtonClassCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassCancel.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCancel.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCancel.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassCancel.Location = new System.Drawing.Point(265, 41);
            this.drButtonClassCancel.Name = "drButtonClassCancel";
            this.drButtonClassCancel.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassCancel.TabIndex = 2;
            this.drButtonClassCancel.TagEx = null;
            this.drButtonClassCancel.UseVisualStyleBackColor = true;
            // 
            // drButtonClassOk
            // 
            this.drButtonClassOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassOk.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassOk.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassOk.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.drButtonClassOk.Enabled = false;
            this.drButtonClassOk.Location = new System.Drawing.Point(265, 12);
            this.drButtonClassOk.Name = "drButtonClassOk";
            this.drButtonClassOk.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassOk.TabIndex = 1;
            this.drButtonClassOk.TagEx = null;
            this.drButtonClassOk.UseVisualStyleBackColor = true;
            // 
            // drTextBoxClassUserInput
            // 
            this.drTextBoxClassUserInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassUserInput.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.drTextBoxClassUserInput.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
            this.drTextBoxClassUserInput.EmptyTextMessage = null;
            this.drTextBoxClassUserInput.HideSelection = false;
            this.drTextBoxClassUserInput.Location = new System.Drawing.Point(12, 86);
            this.drTextBoxClassUserInput.Name = "drTextBoxClassUserInput";
            this.drTextBoxClassUserInput.Size = new System.Drawing.Size(328, 20);
            this.drTextBoxClassUserInput.TabIndex = 0;
            this.drTextBoxClassUserInput.TagEx = null;
            this.drTextBoxClassUserInput.TextChanged += new System.EventHandler(this.drTextBoxClassUserInput_TextChanged);
            this.drTextBoxClassUserInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drTextBoxClassUserInput_KeyDown);
            // 
            // drTextBoxClassUserMessage
            // 
            this.drTextBoxClassUserMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassUserMessage.BackColor = System.Drawing.SystemColors.Control;
            this.drTextBoxClassUserMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drTextBoxClassUserMessage.EmptyTextMessage = null;
            this.drTextBoxClassUserMessage.HideSelection = false;
            this.drTextBoxClassUserMessage.Location = new System.Drawing.Point(12, 12);
            this.drTextBoxClassUserMessage.Multiline = true;
            this.drTextBoxClassUserMessage.Name = "drTextBoxClassUserMessage";
            this.drTextBoxClassUserMessage.ReadOnly = true;
            this.drTextBoxClassUserMessage.Size = new System.Drawing.Size(247, 67);
            this.drTextBoxClassUserMessage.TabIndex = 3;
            this.drTextBoxClassUserMessage.TagEx = null;
            // 
            // DRInputBoxForm
            // 
            this.AcceptButton = this.drButtonClassOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassCancel;
            this.ClientSize = new System.Drawing.Size(352, 118);
            this.Controls.Add(this.drTextBoxClassUserMessage);
            this.Controls.Add(this.drTextBoxClassUserInput);
            this.Controls.Add(this.drButtonClassOk);
            this.Controls.Add(this.drButtonClassCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 145);
            this.Name = "DRInputBoxForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        #region Private Data Members

        /// <summary>
        /// Holds the user input string.
        /// </summary>
        private string userInput;

        /// <summary>
        /// Holds the user message string.
        /// </summary>
        private string userMessage;

        /// <summary>
        /// Holds the dialog title.
        /// </summary>
        private string dialogTitle;

        #endregion

        #region Aggregated Class Instances

        private System.ComponentModel.IContainer components;

        #endregion

        private DeviceRemover.Classes.DRButtonClass drButtonClassCancel;
        private DeviceRemover.Classes.DRButtonClass drButtonClassOk;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassUserInput;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassUserMessage;
    }
}
