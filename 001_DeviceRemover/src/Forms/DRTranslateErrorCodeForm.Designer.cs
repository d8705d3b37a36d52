namespace DeviceRemover.Forms
{
    internal sealed partial class DRTranslateErrorCodeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRTranslateErrorCodeForm));
            this.buttonTranslate = new DeviceRemover.Classes.DRButtonClass();
            this.buttonClose = new DeviceRemover.Classes.DRButtonClass();
            this.pictureBoxError = new DeviceRemover.Classes.DRPictureBoxClass();
            this.labelTranslateErrorCodeInfo = new DeviceRemover.Classes.DRLabelClass();
            this.groupBoxErrorCode = new DeviceRemover.Classes.DRGroupBoxClass();
            this.inputIsHexValuedrCheckBoxClass = new DeviceRemover.Classes.DRCheckBoxClass();
            this.textBoxErrorCode = new DeviceRemover.Classes.DRTextBoxClass();
            this.groupBoxTranslationMode = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drButtonClassSearchForFile = new DeviceRemover.Classes.DRButtonClass();
            this.drTextBoxClassFileName = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassFileName = new DeviceRemover.Classes.DRLabelClass();
            this.drRadioButtonClassTranslateFromExecutableOrLibrary = new DeviceRemover.Classes.DRRadioButtonClass();
            this.radioButtonNTSTATUSToWin32 = new DeviceRemover.Classes.DRRadioButtonClass();
            this.radioButtonWin32ToMessage = new DeviceRemover.Classes.DRRadioButtonClass();
            this.radioButtonHResultToWin32 = new DeviceRemover.Classes.DRRadioButtonClass();
            this.groupBoxTranslatedErrorCodeMessage = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRichTextBoxExClassTranslatedErrorMessage = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drButtonClassCopyAll = new DeviceRemover.Classes.DRButtonClass();
            this.drMenuStripClassMainMenu = new DeviceRemover.Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drButtonClassCopySelected = new DeviceRemover.Classes.DRButtonClass();
            this.openFileDialogSearchForFile = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxError)).BeginInit();
            this.groupBoxErrorCode.SuspendLayout();
            this.groupBoxTranslationMode.SuspendLayout();
            this.groupBoxTranslatedErrorCodeMessage.SuspendLayout();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonTranslate
            // 
            this.buttonTranslate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonTranslate.ButtonExecutesPrivilegedOperation = false;
            this.buttonTranslate.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonTranslate.ButtonrivilegedCommandTypeStrings = null;
            this.buttonTranslate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTranslate.Enabled = false;
            this.buttonTranslate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTranslate.Image = DeviceRemover.Properties.Resources.DRGridlines;
            this.buttonTranslate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTranslate.Location = new System.Drawing.Point(380, 53);
            this.buttonTranslate.Name = "buttonTranslate";
            this.buttonTranslate.Size = new System.Drawing.Size(111, 23);
            this.buttonTranslate.TabIndex = 1;
            this.buttonTranslate.TagEx = null;
            this.buttonTranslate.Text = "&Translate";
            this.buttonTranslate.UseVisualStyleBackColor = true;
            this.buttonTranslate.Click += new System.EventHandler(this.buttonTranslate_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose.ButtonExecutesPrivilegedOperation = false;
            this.buttonClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonClose.ButtonrivilegedCommandTypeStrings = null;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Image = DeviceRemover.Properties.Resources.DRExit;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(434, 424);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.TagEx = null;
            this.buttonClose.Text = "&Hide";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // pictureBoxError
            // 
            this.pictureBoxError.Image = DeviceRemover.Properties.Resources.DRCriticalError;
            this.pictureBoxError.Location = new System.Drawing.Point(12, 24);
            this.pictureBoxError.Name = "pictureBoxError";
            this.pictureBoxError.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxError.TabIndex = 2;
            this.pictureBoxError.TabStop = false;
            this.pictureBoxError.TagEx = null;
            // 
            // labelTranslateErrorCodeInfo
            // 
            this.labelTranslateErrorCodeInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelTranslateErrorCodeInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTranslateErrorCodeInfo.Location = new System.Drawing.Point(66, 28);
            this.labelTranslateErrorCodeInfo.Name = "labelTranslateErrorCodeInfo";
            this.labelTranslateErrorCodeInfo.Size = new System.Drawing.Size(443, 48);
            this.labelTranslateErrorCodeInfo.TabIndex = 3;
            this.labelTranslateErrorCodeInfo.TagEx = null;
            this.labelTranslateErrorCodeInfo.Text = "Please select your Translation Mode and enter your Error Number here to translate it into a human readable Error Message String:";
            // 
            // groupBoxErrorCode
            // 
            this.groupBoxErrorCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxErrorCode.Controls.Add(this.inputIsHexValuedrCheckBoxClass);
            this.groupBoxErrorCode.Controls.Add(this.textBoxErrorCode);
            this.groupBoxErrorCode.Controls.Add(this.buttonTranslate);
            this.groupBoxErrorCode.Location = new System.Drawing.Point(12, 221);
            this.groupBoxErrorCode.Name = "groupBoxErrorCode";
            this.groupBoxErrorCode.Size = new System.Drawing.Size(497, 84);
            this.groupBoxErrorCode.TabIndex = 4;
            this.groupBoxErrorCode.TabStop = false;
            this.groupBoxErrorCode.TagEx = null;
            this.groupBoxErrorCode.Text = "Error Code:";
            // 
            // inputIsHexValuedrCheckBoxClass
            // 
            this.inputIsHexValuedrCheckBoxClass.AutoSize = true;
            this.inputIsHexValuedrCheckBoxClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.inputIsHexValuedrCheckBoxClass.Location = new System.Drawing.Point(6, 25);
            this.inputIsHexValuedrCheckBoxClass.Name = "inputIsHexValuedrCheckBoxClass";
            this.inputIsHexValuedrCheckBoxClass.Size = new System.Drawing.Size(203, 18);
            this.inputIsHexValuedrCheckBoxClass.TabIndex = 2;
            this.inputIsHexValuedrCheckBoxClass.TagEx = null;
            this.inputIsHexValuedrCheckBoxClass.Text = "Input Number is a Hexadecimal Value";
            this.inputIsHexValuedrCheckBoxClass.UseVisualStyleBackColor = true;
            // 
            // textBoxErrorCode
            // 
            this.textBoxErrorCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxErrorCode.EmptyTextMessage = null;
            this.textBoxErrorCode.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxErrorCode.ForeColor = System.Drawing.Color.DarkGreen;
            this.textBoxErrorCode.Location = new System.Drawing.Point(6, 53);
            this.textBoxErrorCode.Name = "textBoxErrorCode";
            this.textBoxErrorCode.Size = new System.Drawing.Size(368, 20);
            this.textBoxErrorCode.TabIndex = 0;
            this.textBoxErrorCode.TagEx = null;
            this.textBoxErrorCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxErrorCode.TextChanged += new System.EventHandler(this.textBoxErrorCode_TextChanged);
            this.textBoxErrorCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxErrorCode_KeyPress);
            // 
            // groupBoxTranslationMode
            // 
            this.groupBoxTranslationMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxTranslationMode.Controls.Add(this.drButtonClassSearchForFile);
            this.groupBoxTranslationMode.Controls.Add(this.drTextBoxClassFileName);
            this.groupBoxTranslationMode.Controls.Add(this.drLabelClassFileName);
            this.groupBoxTranslationMode.Controls.Add(this.drRadioButtonClassTranslateFromExecutableOrLibrary);
            this.groupBoxTranslationMode.Controls.Add(this.radioButtonNTSTATUSToWin32);
            this.groupBoxTranslationMode.Controls.Add(this.radioButtonWin32ToMessage);
            this.groupBoxTranslationMode.Controls.Add(this.radioButtonHResultToWin32);
            this.groupBoxTranslationMode.Location = new System.Drawing.Point(12, 78);
            this.groupBoxTranslationMode.Name = "groupBoxTranslationMode";
            this.groupBoxTranslationMode.Size = new System.Drawing.Size(497, 137);
            this.groupBoxTranslationMode.TabIndex = 5;
            this.groupBoxTranslationMode.TabStop = false;
            this.groupBoxTranslationMode.TagEx = null;
            this.groupBoxTranslationMode.Text = "Translation Mode:";
            // 
            // drButtonClassSearchForFile
            // 
            this.drButtonClassSearchForFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassSearchForFile.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSearchForFile.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSearchForFile.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSearchForFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassSearchForFile.Enabled = false;
            this.drButtonClassSearchForFile.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassSearchForFile.Location = new System.Drawing.Point(449, 46);
            this.drButtonClassSearchForFile.Name = "drButtonClassSearchForFile";
            this.drButtonClassSearchForFile.Size = new System.Drawing.Size(39, 23);
            this.drButtonClassSearchForFile.TabIndex = 6;
            this.drButtonClassSearchForFile.TagEx = null;
            this.drButtonClassSearchForFile.Text = "...";
            this.drButtonClassSearchForFile.UseVisualStyleBackColor = true;
            this.drButtonClassSearchForFile.Click += new System.EventHandler(this.drButtonClassSearchForFile_Click);
            // 
            // drTextBoxClassFileName
            // 
            this.drTextBoxClassFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassFileName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.drTextBoxClassFileName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.drTextBoxClassFileName.EmptyTextMessage = null;
            this.drTextBoxClassFileName.Enabled = false;
            this.drTextBoxClassFileName.Location = new System.Drawing.Point(276, 48);
            this.drTextBoxClassFileName.Name = "drTextBoxClassFileName";
            this.drTextBoxClassFileName.Size = new System.Drawing.Size(167, 20);
            this.drTextBoxClassFileName.TabIndex = 5;
            this.drTextBoxClassFileName.TagEx = null;
            // 
            // drLabelClassFileName
            // 
            this.drLabelClassFileName.AutoSize = true;
            this.drLabelClassFileName.Enabled = false;
            this.drLabelClassFileName.Location = new System.Drawing.Point(218, 50);
            this.drLabelClassFileName.Name = "drLabelClassFileName";
            this.drLabelClassFileName.Size = new System.Drawing.Size(52, 14);
            this.drLabelClassFileName.TabIndex = 4;
            this.drLabelClassFileName.TagEx = null;
            this.drLabelClassFileName.Text = "Filename:";
            // 
            // drRadioButtonClassTranslateFromExecutableOrLibrary
            // 
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.Location = new System.Drawing.Point(200, 12);
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.Name = "drRadioButtonClassTranslateFromExecutableOrLibrary";
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.Size = new System.Drawing.Size(157, 35);
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.TabIndex = 3;
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.TabStop = true;
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.TagEx = null;
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.Text = "Translate from Executable or Library";
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.UseVisualStyleBackColor = true;
            this.drRadioButtonClassTranslateFromExecutableOrLibrary.CheckedChanged += new System.EventHandler(this.drRadioButtonClassTranslateFromExecutableOrLibrary_CheckedChanged);
            // 
            // radioButtonNTSTATUSToWin32
            // 
            this.radioButtonNTSTATUSToWin32.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonNTSTATUSToWin32.Location = new System.Drawing.Point(6, 86);
            this.radioButtonNTSTATUSToWin32.Name = "radioButtonNTSTATUSToWin32";
            this.radioButtonNTSTATUSToWin32.Size = new System.Drawing.Size(155, 45);
            this.radioButtonNTSTATUSToWin32.TabIndex = 2;
            this.radioButtonNTSTATUSToWin32.TabStop = true;
            this.radioButtonNTSTATUSToWin32.TagEx = null;
            this.radioButtonNTSTATUSToWin32.Text = "Translate from NTSTATUS Error to Win32 Error";
            this.radioButtonNTSTATUSToWin32.UseVisualStyleBackColor = true;
            // 
            // radioButtonWin32ToMessage
            // 
            this.radioButtonWin32ToMessage.AutoSize = true;
            this.radioButtonWin32ToMessage.Checked = true;
            this.radioButtonWin32ToMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonWin32ToMessage.Location = new System.Drawing.Point(6, 20);
            this.radioButtonWin32ToMessage.Name = "radioButtonWin32ToMessage";
            this.radioButtonWin32ToMessage.Size = new System.Drawing.Size(155, 18);
            this.radioButtonWin32ToMessage.TabIndex = 0;
            this.radioButtonWin32ToMessage.TabStop = true;
            this.radioButtonWin32ToMessage.TagEx = null;
            this.radioButtonWin32ToMessage.Text = "Translate from Win32 Error";
            this.radioButtonWin32ToMessage.UseVisualStyleBackColor = true;
            // 
            // radioButtonHResultToWin32
            // 
            this.radioButtonHResultToWin32.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonHResultToWin32.Location = new System.Drawing.Point(6, 48);
            this.radioButtonHResultToWin32.Name = "radioButtonHResultToWin32";
            this.radioButtonHResultToWin32.Size = new System.Drawing.Size(155, 36);
            this.radioButtonHResultToWin32.TabIndex = 1;
            this.radioButtonHResultToWin32.TabStop = true;
            this.radioButtonHResultToWin32.TagEx = null;
            this.radioButtonHResultToWin32.Text = "Translate from HRESULT to Win32 Error";
            this.radioButtonHResultToWin32.UseVisualStyleBackColor = true;
            // 
            // groupBoxTranslatedErrorCodeMessage
            // 
            this.groupBoxTranslatedErrorCodeMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxTranslatedErrorCodeMessage.Controls.Add(this.drRichTextBoxExClassTranslatedErrorMessage);
            this.groupBoxTranslatedErrorCodeMessage.Location = new System.Drawing.Point(12, 311);
            this.groupBoxTranslatedErrorCodeMessage.Name = "groupBoxTranslatedErrorCodeMessage";
            this.groupBoxTranslatedErrorCodeMessage.Size = new System.Drawing.Size(497, 103);
            this.groupBoxTranslatedErrorCodeMessage.TabIndex = 6;
            this.groupBoxTranslatedErrorCodeMessage.TabStop = false;
            this.groupBoxTranslatedErrorCodeMessage.TagEx = null;
            this.groupBoxTranslatedErrorCodeMessage.Text = "Translated Error Code Message:";
            // 
            // drRichTextBoxExClassTranslatedErrorMessage
            // 
            this.drRichTextBoxExClassTranslatedErrorMessage.BackColor = System.Drawing.Color.White;
            this.drRichTextBoxExClassTranslatedErrorMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassTranslatedErrorMessage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRichTextBoxExClassTranslatedErrorMessage.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.drRichTextBoxExClassTranslatedErrorMessage.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassTranslatedErrorMessage.LoadedFileName = null;
            this.drRichTextBoxExClassTranslatedErrorMessage.Location = new System.Drawing.Point(3, 16);
            this.drRichTextBoxExClassTranslatedErrorMessage.Name = "drRichTextBoxExClassTranslatedErrorMessage";
            this.drRichTextBoxExClassTranslatedErrorMessage.ReadOnly = true;
            this.drRichTextBoxExClassTranslatedErrorMessage.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassTranslatedErrorMessage.ShowSelectionMargin = true;
            this.drRichTextBoxExClassTranslatedErrorMessage.Size = new System.Drawing.Size(491, 84);
            this.drRichTextBoxExClassTranslatedErrorMessage.TabIndex = 0;
            this.drRichTextBoxExClassTranslatedErrorMessage.TagEx = null;
            this.drRichTextBoxExClassTranslatedErrorMessage.Text = "";
            this.drRichTextBoxExClassTranslatedErrorMessage.SelectionChanged += new System.EventHandler(this.drRichTextBoxExClassTranslatedErrorMessage_SelectionChanged);
            this.drRichTextBoxExClassTranslatedErrorMessage.TextChanged += new System.EventHandler(this.drRichTextBoxExClassTranslatedErrorMessage_TextChanged);
            // 
            // drButtonClassCopyAll
            // 
            this.drButtonClassCopyAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drButtonClassCopyAll.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopyAll.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopyAll.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopyAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCopyAll.Enabled = false;
            this.drButtonClassCopyAll.Image = DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopyAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopyAll.Location = new System.Drawing.Point(12, 424);
            this.drButtonClassCopyAll.Name = "drButtonClassCopyAll";
            this.drButtonClassCopyAll.Size = new System.Drawing.Size(99, 23);
            this.drButtonClassCopyAll.TabIndex = 2;
            this.drButtonClassCopyAll.TagEx = null;
            this.drButtonClassCopyAll.Text = "&Copy all";
            this.drButtonClassCopyAll.UseVisualStyleBackColor = true;
            this.drButtonClassCopyAll.Click += new System.EventHandler(this.drButtonClassCopyAll_Click);
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.drToolStripMenuItemClassView});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(521, 24);
            this.drMenuStripClassMainMenu.TabIndex = 10;
            this.drMenuStripClassMainMenu.TagEx = null;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassClose});
            this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.TagEx = null;
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassClose
            // 
            this.drToolStripMenuItemClassClose.Image = DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
            this.drToolStripMenuItemClassClose.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(152, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Hide";
            this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent});
            this.drToolStripMenuItemClassView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassView.Name = "drToolStripMenuItemClassView";
            this.drToolStripMenuItemClassView.Size = new System.Drawing.Size(41, 20);
            this.drToolStripMenuItemClassView.TagEx = null;
            this.drToolStripMenuItemClassView.Text = "&View";
            // 
            // topmostToolStripMenuItem
            // 
            this.topmostToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = DeviceRemover.Properties.Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(163, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            // 
            // drButtonClassCopySelected
            // 
            this.drButtonClassCopySelected.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drButtonClassCopySelected.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopySelected.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopySelected.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopySelected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCopySelected.Enabled = false;
            this.drButtonClassCopySelected.Image = DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopySelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopySelected.Location = new System.Drawing.Point(117, 424);
            this.drButtonClassCopySelected.Name = "drButtonClassCopySelected";
            this.drButtonClassCopySelected.Size = new System.Drawing.Size(117, 23);
            this.drButtonClassCopySelected.TabIndex = 11;
            this.drButtonClassCopySelected.TagEx = null;
            this.drButtonClassCopySelected.Text = "&Copy selected";
            this.drButtonClassCopySelected.UseVisualStyleBackColor = true;
            this.drButtonClassCopySelected.Click += new System.EventHandler(this.drButtonClassCopySelected_Click);
            // 
            // openFileDialogSearchForFile
            // 
            this.openFileDialogSearchForFile.AddExtension = false;
            this.openFileDialogSearchForFile.Filter = "All files|*";
            this.openFileDialogSearchForFile.FilterIndex = 0;
            this.openFileDialogSearchForFile.ReadOnlyChecked = true;
            this.openFileDialogSearchForFile.ShowHelp = true;
            this.openFileDialogSearchForFile.ShowReadOnly = true;
            this.openFileDialogSearchForFile.SupportMultiDottedExtensions = true;
            // 
            // DRTranslateErrorCodeForm
            // 
            this.AcceptButton = this.buttonTranslate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(521, 459);
            this.Controls.Add(this.drButtonClassCopySelected);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.Controls.Add(this.drButtonClassCopyAll);
            this.Controls.Add(this.groupBoxTranslatedErrorCodeMessage);
            this.Controls.Add(this.groupBoxTranslationMode);
            this.Controls.Add(this.groupBoxErrorCode);
            this.Controls.Add(this.labelTranslateErrorCodeInfo);
            this.Controls.Add(this.pictureBoxError);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DRTranslateErrorCodeForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.DRTranslateErrorCodeForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRTranslateErrorCodeForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxError)).EndInit();
            this.groupBoxErrorCode.ResumeLayout(false);
            this.groupBoxErrorCode.PerformLayout();
            this.groupBoxTranslationMode.ResumeLayout(false);
            this.groupBoxTranslationMode.PerformLayout();
            this.groupBoxTranslatedErrorCodeMessage.ResumeLayout(false);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DeviceRemover.Classes.DRButtonClass buttonTranslate;
        private DeviceRemover.Classes.DRButtonClass buttonClose;
        private DeviceRemover.Classes.DRPictureBoxClass pictureBoxError;
        private DeviceRemover.Classes.DRLabelClass labelTranslateErrorCodeInfo;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxErrorCode;
        private DeviceRemover.Classes.DRTextBoxClass textBoxErrorCode;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxTranslationMode;
        private DeviceRemover.Classes.DRGroupBoxClass groupBoxTranslatedErrorCodeMessage;
        private DeviceRemover.Classes.DRRichTextBoxExClass drRichTextBoxExClassTranslatedErrorMessage;
        private DeviceRemover.Classes.DRButtonClass drButtonClassCopyAll;
        private DeviceRemover.Classes.DRRadioButtonClass radioButtonWin32ToMessage;
        private DeviceRemover.Classes.DRRadioButtonClass radioButtonHResultToWin32;
        private DeviceRemover.Classes.DRRadioButtonClass radioButtonNTSTATUSToWin32;
        private DeviceRemover.Classes.DRCheckBoxClass inputIsHexValuedrCheckBoxClass;
        private DeviceRemover.Classes.DRMenuStripClass drMenuStripClassMainMenu;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DeviceRemover.Classes.DRToolStripMenuItemClass topmostToolStripMenuItem;
        private DeviceRemover.Classes.DRButtonClass drButtonClassCopySelected;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassTranslateFromExecutableOrLibrary;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassFileName;
        private DeviceRemover.Classes.DRLabelClass drLabelClassFileName;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSearchForFile;
        private System.Windows.Forms.OpenFileDialog openFileDialogSearchForFile;
    }
}
