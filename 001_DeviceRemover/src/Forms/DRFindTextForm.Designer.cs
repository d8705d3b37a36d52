namespace DeviceRemover.Forms
{
    internal partial class DRFindTextForm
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
            this.drLabelClassFindWhat = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassTextToFind = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassFindNext = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassCancel = new DeviceRemover.Classes.DRButtonClass();
            this.drCheckBoxClassMatchWholeWordOnly = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drCheckBoxClassMatchCase = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drGroupBoxClassDirection = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRadioButtonClassDown = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drRadioButtonClassUp = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drGroupBoxClassDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // drLabelClassFindWhat
            // 
            this.drLabelClassFindWhat.AutoSize = true;
            this.drLabelClassFindWhat.Location = new System.Drawing.Point(10, 16);
            this.drLabelClassFindWhat.Name = "drLabelClassFindWhat";
            this.drLabelClassFindWhat.Size = new System.Drawing.Size(56, 13);
            this.drLabelClassFindWhat.TabIndex = 0;
            this.drLabelClassFindWhat.TagEx = null;
            this.drLabelClassFindWhat.Text = "Fi&nd what:";
            // 
            // drTextBoxClassTextToFind
            // 
            this.drTextBoxClassTextToFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassTextToFind.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.drTextBoxClassTextToFind.EmptyTextMessage = null;
            this.drTextBoxClassTextToFind.Location = new System.Drawing.Point(72, 12);
            this.drTextBoxClassTextToFind.Name = "drTextBoxClassTextToFind";
            this.drTextBoxClassTextToFind.Size = new System.Drawing.Size(196, 20);
            this.drTextBoxClassTextToFind.TabIndex = 1;
            this.drTextBoxClassTextToFind.TagEx = null;
            this.drTextBoxClassTextToFind.TextChanged += new System.EventHandler(this.drTextBoxClassTextToFind_TextChanged);
            this.drTextBoxClassTextToFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drTextBoxClassTextToFind_KeyPress);
            // 
            // drButtonClassFindNext
            // 
            this.drButtonClassFindNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassFindNext.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassFindNext.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassFindNext.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassFindNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassFindNext.Location = new System.Drawing.Point(276, 11);
            this.drButtonClassFindNext.Name = "drButtonClassFindNext";
            this.drButtonClassFindNext.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassFindNext.TabIndex = 2;
            this.drButtonClassFindNext.TagEx = null;
            this.drButtonClassFindNext.Text = "&Find Next";
            this.drButtonClassFindNext.UseVisualStyleBackColor = true;
            this.drButtonClassFindNext.Click += new System.EventHandler(this.drButtonClassFindNext_Click);
            // 
            // drButtonClassCancel
            // 
            this.drButtonClassCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassCancel.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCancel.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCancel.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassCancel.Location = new System.Drawing.Point(276, 40);
            this.drButtonClassCancel.Name = "drButtonClassCancel";
            this.drButtonClassCancel.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassCancel.TabIndex = 3;
            this.drButtonClassCancel.TagEx = null;
            this.drButtonClassCancel.Text = "Ca&ncel";
            this.drButtonClassCancel.UseVisualStyleBackColor = true;
            this.drButtonClassCancel.Click += new System.EventHandler(this.drButtonClassCancel_Click);
            // 
            // drCheckBoxClassMatchWholeWordOnly
            // 
            this.drCheckBoxClassMatchWholeWordOnly.AutoSize = true;
            this.drCheckBoxClassMatchWholeWordOnly.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassMatchWholeWordOnly.Location = new System.Drawing.Point(18, 40);
            this.drCheckBoxClassMatchWholeWordOnly.Name = "drCheckBoxClassMatchWholeWordOnly";
            this.drCheckBoxClassMatchWholeWordOnly.Size = new System.Drawing.Size(135, 17);
            this.drCheckBoxClassMatchWholeWordOnly.TabIndex = 4;
            this.drCheckBoxClassMatchWholeWordOnly.TagEx = null;
            this.drCheckBoxClassMatchWholeWordOnly.Text = "Match &whole word only";
            this.drCheckBoxClassMatchWholeWordOnly.UseVisualStyleBackColor = true;
            this.drCheckBoxClassMatchWholeWordOnly.CheckedChanged += new System.EventHandler(this.drCheckBoxClassMatchWholeWordOnly_CheckedChanged);
            // 
            // drCheckBoxClassMatchCase
            // 
            this.drCheckBoxClassMatchCase.AutoSize = true;
            this.drCheckBoxClassMatchCase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassMatchCase.Location = new System.Drawing.Point(18, 64);
            this.drCheckBoxClassMatchCase.Name = "drCheckBoxClassMatchCase";
            this.drCheckBoxClassMatchCase.Size = new System.Drawing.Size(82, 17);
            this.drCheckBoxClassMatchCase.TabIndex = 5;
            this.drCheckBoxClassMatchCase.TagEx = null;
            this.drCheckBoxClassMatchCase.Text = "Match &case";
            this.drCheckBoxClassMatchCase.UseVisualStyleBackColor = true;
            this.drCheckBoxClassMatchCase.CheckedChanged += new System.EventHandler(this.drCheckBoxClassMatchCase_CheckedChanged);
            // 
            // drGroupBoxClassDirection
            // 
            this.drGroupBoxClassDirection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drGroupBoxClassDirection.Controls.Add(this.drRadioButtonClassDown);
            this.drGroupBoxClassDirection.Controls.Add(this.drRadioButtonClassUp);
            this.drGroupBoxClassDirection.Location = new System.Drawing.Point(159, 40);
            this.drGroupBoxClassDirection.Name = "drGroupBoxClassDirection";
            this.drGroupBoxClassDirection.Size = new System.Drawing.Size(109, 41);
            this.drGroupBoxClassDirection.TabIndex = 6;
            this.drGroupBoxClassDirection.TabStop = false;
            this.drGroupBoxClassDirection.TagEx = null;
            this.drGroupBoxClassDirection.Text = "Direction";
            // 
            // drRadioButtonClassDown
            // 
            this.drRadioButtonClassDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drRadioButtonClassDown.AutoSize = true;
            this.drRadioButtonClassDown.Checked = true;
            this.drRadioButtonClassDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassDown.Location = new System.Drawing.Point(50, 18);
            this.drRadioButtonClassDown.Name = "drRadioButtonClassDown";
            this.drRadioButtonClassDown.Size = new System.Drawing.Size(53, 17);
            this.drRadioButtonClassDown.TabIndex = 1;
            this.drRadioButtonClassDown.TabStop = true;
            this.drRadioButtonClassDown.TagEx = null;
            this.drRadioButtonClassDown.Text = "&Down";
            this.drRadioButtonClassDown.UseVisualStyleBackColor = true;
            // 
            // drRadioButtonClassUp
            // 
            this.drRadioButtonClassUp.AutoSize = true;
            this.drRadioButtonClassUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassUp.Location = new System.Drawing.Point(6, 18);
            this.drRadioButtonClassUp.Name = "drRadioButtonClassUp";
            this.drRadioButtonClassUp.Size = new System.Drawing.Size(39, 17);
            this.drRadioButtonClassUp.TabIndex = 0;
            this.drRadioButtonClassUp.TabStop = true;
            this.drRadioButtonClassUp.TagEx = null;
            this.drRadioButtonClassUp.Text = "&Up";
            this.drRadioButtonClassUp.UseVisualStyleBackColor = true;
            // 
            // DRFindTextForm
            // 
            this.AcceptButton = this.drButtonClassFindNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassCancel;
            this.ClientSize = new System.Drawing.Size(361, 91);
            this.Controls.Add(this.drGroupBoxClassDirection);
            this.Controls.Add(this.drCheckBoxClassMatchCase);
            this.Controls.Add(this.drCheckBoxClassMatchWholeWordOnly);
            this.Controls.Add(this.drButtonClassCancel);
            this.Controls.Add(this.drButtonClassFindNext);
            this.Controls.Add(this.drTextBoxClassTextToFind);
            this.Controls.Add(this.drLabelClassFindWhat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRFindTextForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Find";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRFindTextForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRFindTextForm_KeyDown);
            this.drGroupBoxClassDirection.ResumeLayout(false);
            this.drGroupBoxClassDirection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Classes.DRLabelClass drLabelClassFindWhat;
        private Classes.DRTextBoxClass drTextBoxClassTextToFind;
        private Classes.DRButtonClass drButtonClassFindNext;
        private Classes.DRButtonClass drButtonClassCancel;
        private Classes.DRCheckBoxClass drCheckBoxClassMatchWholeWordOnly;
        private Classes.DRCheckBoxClass drCheckBoxClassMatchCase;
        private Classes.DRGroupBoxClass drGroupBoxClassDirection;
        private Classes.DRRadioButtonClass drRadioButtonClassDown;
        private Classes.DRRadioButtonClass drRadioButtonClassUp;

    }
}
