namespace DeviceRemover.Forms
{
    internal sealed partial class DRApplicationExtraToolsEditorForm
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
            this.drListViewExClassExtraTools = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderMenuText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderExecutable = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderParameters = new System.Windows.Forms.ColumnHeader();
            this.drLabelClassMenuText = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassMenuText = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassExecutable = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassExecutable = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassBrowse = new DeviceRemover.Classes.DRButtonClass();
            this.drLabelClassParameters = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassParameters = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassDescription = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassDescription = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassComments = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassComments = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassAdd = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassUpdate = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassRemove = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassSave = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassClose = new DeviceRemover.Classes.DRButtonClass();
            this.openFileDialogExecutable = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // drListViewExClassExtraTools
            // 
            this.drListViewExClassExtraTools.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drListViewExClassExtraTools.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderMenuText,
            this.columnHeaderExecutable,
            this.columnHeaderParameters});
            this.drListViewExClassExtraTools.FullRowSelect = true;
            this.drListViewExClassExtraTools.HideSelection = false;
            this.drListViewExClassExtraTools.Location = new System.Drawing.Point(12, 12);
            this.drListViewExClassExtraTools.MultiSelect = false;
            this.drListViewExClassExtraTools.Name = "drListViewExClassExtraTools";
            this.drListViewExClassExtraTools.Size = new System.Drawing.Size(560, 180);
            this.drListViewExClassExtraTools.TabIndex = 0;
            this.drListViewExClassExtraTools.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassExtraTools.View = System.Windows.Forms.View.Details;
            this.drListViewExClassExtraTools.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassExtraTools_SelectedIndexChanged);
            // 
            // columnHeaderMenuText
            // 
            this.columnHeaderMenuText.Text = "Menu Text";
            this.columnHeaderMenuText.Width = 160;
            // 
            // columnHeaderExecutable
            // 
            this.columnHeaderExecutable.Text = "Executable";
            this.columnHeaderExecutable.Width = 260;
            // 
            // columnHeaderParameters
            // 
            this.columnHeaderParameters.Text = "Parameters";
            this.columnHeaderParameters.Width = 120;
            // 
            // drLabelClassMenuText
            // 
            this.drLabelClassMenuText.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drLabelClassMenuText.Location = new System.Drawing.Point(12, 205);
            this.drLabelClassMenuText.Name = "drLabelClassMenuText";
            this.drLabelClassMenuText.Size = new System.Drawing.Size(90, 18);
            this.drLabelClassMenuText.TabIndex = 1;
            this.drLabelClassMenuText.Text = "Menu Text:";
            // 
            // drTextBoxClassMenuText
            // 
            this.drTextBoxClassMenuText.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassMenuText.Location = new System.Drawing.Point(108, 202);
            this.drTextBoxClassMenuText.Name = "drTextBoxClassMenuText";
            this.drTextBoxClassMenuText.Size = new System.Drawing.Size(464, 20);
            this.drTextBoxClassMenuText.TabIndex = 2;
            // 
            // drLabelClassExecutable
            // 
            this.drLabelClassExecutable.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drLabelClassExecutable.Location = new System.Drawing.Point(12, 231);
            this.drLabelClassExecutable.Name = "drLabelClassExecutable";
            this.drLabelClassExecutable.Size = new System.Drawing.Size(90, 18);
            this.drLabelClassExecutable.TabIndex = 3;
            this.drLabelClassExecutable.Text = "Executable:";
            // 
            // drTextBoxClassExecutable
            // 
            this.drTextBoxClassExecutable.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassExecutable.Location = new System.Drawing.Point(108, 228);
            this.drTextBoxClassExecutable.Name = "drTextBoxClassExecutable";
            this.drTextBoxClassExecutable.Size = new System.Drawing.Size(368, 20);
            this.drTextBoxClassExecutable.TabIndex = 4;
            // 
            // drButtonClassBrowse
            // 
            this.drButtonClassBrowse.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassBrowse.Location = new System.Drawing.Point(482, 226);
            this.drButtonClassBrowse.Name = "drButtonClassBrowse";
            this.drButtonClassBrowse.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassBrowse.TabIndex = 5;
            this.drButtonClassBrowse.Text = "&Browse ...";
            this.drButtonClassBrowse.UseVisualStyleBackColor = true;
            this.drButtonClassBrowse.Click += new System.EventHandler(this.drButtonClassBrowse_Click);
            // 
            // drLabelClassParameters
            // 
            this.drLabelClassParameters.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drLabelClassParameters.Location = new System.Drawing.Point(12, 257);
            this.drLabelClassParameters.Name = "drLabelClassParameters";
            this.drLabelClassParameters.Size = new System.Drawing.Size(90, 18);
            this.drLabelClassParameters.TabIndex = 6;
            this.drLabelClassParameters.Text = "Parameters:";
            // 
            // drTextBoxClassParameters
            // 
            this.drTextBoxClassParameters.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassParameters.Location = new System.Drawing.Point(108, 254);
            this.drTextBoxClassParameters.Name = "drTextBoxClassParameters";
            this.drTextBoxClassParameters.Size = new System.Drawing.Size(464, 20);
            this.drTextBoxClassParameters.TabIndex = 7;
            // 
            // drLabelClassDescription
            // 
            this.drLabelClassDescription.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drLabelClassDescription.Location = new System.Drawing.Point(12, 283);
            this.drLabelClassDescription.Name = "drLabelClassDescription";
            this.drLabelClassDescription.Size = new System.Drawing.Size(90, 18);
            this.drLabelClassDescription.TabIndex = 8;
            this.drLabelClassDescription.Text = "Description:";
            // 
            // drTextBoxClassDescription
            // 
            this.drTextBoxClassDescription.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassDescription.Location = new System.Drawing.Point(108, 280);
            this.drTextBoxClassDescription.Name = "drTextBoxClassDescription";
            this.drTextBoxClassDescription.Size = new System.Drawing.Size(464, 20);
            this.drTextBoxClassDescription.TabIndex = 9;
            // 
            // drLabelClassComments
            // 
            this.drLabelClassComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drLabelClassComments.Location = new System.Drawing.Point(12, 309);
            this.drLabelClassComments.Name = "drLabelClassComments";
            this.drLabelClassComments.Size = new System.Drawing.Size(90, 18);
            this.drLabelClassComments.TabIndex = 10;
            this.drLabelClassComments.Text = "Comments:";
            // 
            // drTextBoxClassComments
            // 
            this.drTextBoxClassComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drTextBoxClassComments.Location = new System.Drawing.Point(108, 306);
            this.drTextBoxClassComments.Name = "drTextBoxClassComments";
            this.drTextBoxClassComments.Size = new System.Drawing.Size(464, 20);
            this.drTextBoxClassComments.TabIndex = 11;
            // 
            // drButtonClassAdd
            // 
            this.drButtonClassAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drButtonClassAdd.Location = new System.Drawing.Point(12, 338);
            this.drButtonClassAdd.Name = "drButtonClassAdd";
            this.drButtonClassAdd.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassAdd.TabIndex = 12;
            this.drButtonClassAdd.Text = "&Add";
            this.drButtonClassAdd.UseVisualStyleBackColor = true;
            this.drButtonClassAdd.Click += new System.EventHandler(this.drButtonClassAdd_Click);
            // 
            // drButtonClassUpdate
            // 
            this.drButtonClassUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drButtonClassUpdate.Enabled = false;
            this.drButtonClassUpdate.Location = new System.Drawing.Point(108, 338);
            this.drButtonClassUpdate.Name = "drButtonClassUpdate";
            this.drButtonClassUpdate.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassUpdate.TabIndex = 13;
            this.drButtonClassUpdate.Text = "&Update";
            this.drButtonClassUpdate.UseVisualStyleBackColor = true;
            this.drButtonClassUpdate.Click += new System.EventHandler(this.drButtonClassUpdate_Click);
            // 
            // drButtonClassRemove
            // 
            this.drButtonClassRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.drButtonClassRemove.Enabled = false;
            this.drButtonClassRemove.Location = new System.Drawing.Point(204, 338);
            this.drButtonClassRemove.Name = "drButtonClassRemove";
            this.drButtonClassRemove.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassRemove.TabIndex = 14;
            this.drButtonClassRemove.Text = "&Remove";
            this.drButtonClassRemove.UseVisualStyleBackColor = true;
            this.drButtonClassRemove.Click += new System.EventHandler(this.drButtonClassRemove_Click);
            // 
            // drButtonClassSave
            // 
            this.drButtonClassSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassSave.Location = new System.Drawing.Point(386, 338);
            this.drButtonClassSave.Name = "drButtonClassSave";
            this.drButtonClassSave.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassSave.TabIndex = 15;
            this.drButtonClassSave.Text = "&Save";
            this.drButtonClassSave.UseVisualStyleBackColor = true;
            this.drButtonClassSave.Click += new System.EventHandler(this.drButtonClassSave_Click);
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.drButtonClassClose.Location = new System.Drawing.Point(482, 338);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(90, 23);
            this.drButtonClassClose.TabIndex = 16;
            this.drButtonClassClose.Text = "C&lose";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new System.EventHandler(this.drButtonClassClose_Click);
            // 
            // openFileDialogExecutable
            // 
            this.openFileDialogExecutable.Filter = "Programs (*.exe;*.com;*.bat;*.cmd)|*.exe;*.com;*.bat;*.cmd|All files|*";
            // 
            // DRApplicationExtraToolsEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 373);
            this.Controls.Add(this.drButtonClassClose);
            this.Controls.Add(this.drButtonClassSave);
            this.Controls.Add(this.drButtonClassRemove);
            this.Controls.Add(this.drButtonClassUpdate);
            this.Controls.Add(this.drButtonClassAdd);
            this.Controls.Add(this.drTextBoxClassComments);
            this.Controls.Add(this.drLabelClassComments);
            this.Controls.Add(this.drTextBoxClassDescription);
            this.Controls.Add(this.drLabelClassDescription);
            this.Controls.Add(this.drTextBoxClassParameters);
            this.Controls.Add(this.drLabelClassParameters);
            this.Controls.Add(this.drButtonClassBrowse);
            this.Controls.Add(this.drTextBoxClassExecutable);
            this.Controls.Add(this.drLabelClassExecutable);
            this.Controls.Add(this.drTextBoxClassMenuText);
            this.Controls.Add(this.drLabelClassMenuText);
            this.Controls.Add(this.drListViewExClassExtraTools);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "DRApplicationExtraToolsEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRApplicationExtraToolsEditorForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.DRApplicationExtraToolsEditorForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DeviceRemover.Classes.DRListViewExClass drListViewExClassExtraTools;
        private System.Windows.Forms.ColumnHeader columnHeaderMenuText;
        private System.Windows.Forms.ColumnHeader columnHeaderExecutable;
        private System.Windows.Forms.ColumnHeader columnHeaderParameters;
        private DeviceRemover.Classes.DRLabelClass drLabelClassMenuText;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassMenuText;
        private DeviceRemover.Classes.DRLabelClass drLabelClassExecutable;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassExecutable;
        private DeviceRemover.Classes.DRButtonClass drButtonClassBrowse;
        private DeviceRemover.Classes.DRLabelClass drLabelClassParameters;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassParameters;
        private DeviceRemover.Classes.DRLabelClass drLabelClassDescription;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassDescription;
        private DeviceRemover.Classes.DRLabelClass drLabelClassComments;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassComments;
        private DeviceRemover.Classes.DRButtonClass drButtonClassAdd;
        private DeviceRemover.Classes.DRButtonClass drButtonClassUpdate;
        private DeviceRemover.Classes.DRButtonClass drButtonClassRemove;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSave;
        private DeviceRemover.Classes.DRButtonClass drButtonClassClose;
        private System.Windows.Forms.OpenFileDialog openFileDialogExecutable;
    }
}
