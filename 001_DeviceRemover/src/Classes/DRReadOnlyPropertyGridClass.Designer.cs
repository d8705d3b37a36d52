namespace DeviceRemover.Classes
{
    partial class DRReadOnlyPropertyGridClass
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
            this.drToolStripClassReadOnlyPropertyOptions = new DRToolStripClass();
            this.toolStripLabelSelectedObjectIcon = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new DRToolStripSeparatorClass();
            this.toolStripButtonCopyProperties = new DRToolStripButtonClass();
            this.toolStripSeparator1 = new DRToolStripSeparatorClass();
            this.toolStripButtonCopySelectedText = new DRToolStripButtonClass();
            this.drSplitContainerClassObjectAndDescription = new DRSplitContainerClass();
            this.drListViewExClassObjectProperties = new DRListViewExClass();
            this.columnHeaderOProperty = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOValue = new System.Windows.Forms.ColumnHeader();
            this.drRichTextBoxExClassPropertyDescription = new DRRichTextBoxExClass();
            this.drToolStripClassReadOnlyPropertyOptions.SuspendLayout();
            this.drSplitContainerClassObjectAndDescription.Panel1.SuspendLayout();
            this.drSplitContainerClassObjectAndDescription.Panel2.SuspendLayout();
            this.drSplitContainerClassObjectAndDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // drToolStripClassReadOnlyPropertyOptions
            // 
            this.drToolStripClassReadOnlyPropertyOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.drToolStripClassReadOnlyPropertyOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelSelectedObjectIcon,
            this.toolStripSeparator2,
            this.toolStripButtonCopyProperties,
            this.toolStripSeparator1,
            this.toolStripButtonCopySelectedText});
            this.drToolStripClassReadOnlyPropertyOptions.Location = new System.Drawing.Point(0, 0);
            this.drToolStripClassReadOnlyPropertyOptions.Name = "drToolStripClassReadOnlyPropertyOptions";
            this.drToolStripClassReadOnlyPropertyOptions.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drToolStripClassReadOnlyPropertyOptions.Size = new System.Drawing.Size(325, 25);
            this.drToolStripClassReadOnlyPropertyOptions.TabIndex = 1;
            this.drToolStripClassReadOnlyPropertyOptions.TagEx = null;
            // 
            // toolStripLabelSelectedObjectIcon
            // 
            this.toolStripLabelSelectedObjectIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripLabelSelectedObjectIcon.Name = "toolStripLabelSelectedObjectIcon";
            this.toolStripLabelSelectedObjectIcon.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.TagEx = null;
            // 
            // toolStripButtonCopyProperties
            // 
            this.toolStripButtonCopyProperties.Enabled = false;
            this.toolStripButtonCopyProperties.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.toolStripButtonCopyProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopyProperties.Name = "toolStripButtonCopyProperties";
            this.toolStripButtonCopyProperties.Size = new System.Drawing.Size(65, 22);
            this.toolStripButtonCopyProperties.TagEx = null;
            this.toolStripButtonCopyProperties.Text = "Copy all";
            this.toolStripButtonCopyProperties.ToolTipText = "Copy to Clipboard";
            this.toolStripButtonCopyProperties.Click += new System.EventHandler(this.toolStripButtonCopyProperties_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator1.TagEx = null;
            // 
            // toolStripButtonCopySelectedText
            // 
            this.toolStripButtonCopySelectedText.Enabled = false;
            this.toolStripButtonCopySelectedText.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.toolStripButtonCopySelectedText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopySelectedText.Name = "toolStripButtonCopySelectedText";
            this.toolStripButtonCopySelectedText.Size = new System.Drawing.Size(95, 22);
            this.toolStripButtonCopySelectedText.TagEx = null;
            this.toolStripButtonCopySelectedText.Text = "Copy selected";
            this.toolStripButtonCopySelectedText.Click += new System.EventHandler(this.toolStripButtonCopySelectedText_Click);
            // 
            // drSplitContainerClassObjectAndDescription
            // 
            this.drSplitContainerClassObjectAndDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassObjectAndDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drSplitContainerClassObjectAndDescription.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.drSplitContainerClassObjectAndDescription.Location = new System.Drawing.Point(0, 28);
            this.drSplitContainerClassObjectAndDescription.Name = "drSplitContainerClassObjectAndDescription";
            this.drSplitContainerClassObjectAndDescription.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // drSplitContainerClassObjectAndDescription.Panel1
            // 
            this.drSplitContainerClassObjectAndDescription.Panel1.Controls.Add(this.drListViewExClassObjectProperties);
            this.drSplitContainerClassObjectAndDescription.Panel1.Cursor = System.Windows.Forms.Cursors.HSplit;
            // 
            // drSplitContainerClassObjectAndDescription.Panel2
            // 
            this.drSplitContainerClassObjectAndDescription.Panel2.Controls.Add(this.drRichTextBoxExClassPropertyDescription);
            this.drSplitContainerClassObjectAndDescription.Size = new System.Drawing.Size(325, 251);
            this.drSplitContainerClassObjectAndDescription.SplitterDistance = 174;
            this.drSplitContainerClassObjectAndDescription.TabIndex = 0;
            this.drSplitContainerClassObjectAndDescription.TagEx = null;
            // 
            // drListViewExClassObjectProperties
            // 
            this.drListViewExClassObjectProperties.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.drListViewExClassObjectProperties.BackColor = System.Drawing.Color.White;
            this.drListViewExClassObjectProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderOProperty,
            this.columnHeaderOValue});
            this.drListViewExClassObjectProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassObjectProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassObjectProperties.DontEraseBackground = false;
            this.drListViewExClassObjectProperties.DropDownMenuShowAllowed = false;
            this.drListViewExClassObjectProperties.ForeColor = System.Drawing.Color.DarkGreen;
            this.drListViewExClassObjectProperties.FullRowSelect = true;
            this.drListViewExClassObjectProperties.GridLines = true;
            this.drListViewExClassObjectProperties.HideSelection = false;
            this.drListViewExClassObjectProperties.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassObjectProperties.MouseFromMenuClicked = false;
            this.drListViewExClassObjectProperties.MultiSelect = false;
            this.drListViewExClassObjectProperties.Name = "drListViewExClassObjectProperties";
            this.drListViewExClassObjectProperties.ShowItemToolTips = true;
            this.drListViewExClassObjectProperties.Size = new System.Drawing.Size(323, 172);
            this.drListViewExClassObjectProperties.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.drListViewExClassObjectProperties.TabIndex = 0;
            this.drListViewExClassObjectProperties.TagEx = null;
            this.drListViewExClassObjectProperties.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassObjectProperties.View = System.Windows.Forms.View.Details;
            this.drListViewExClassObjectProperties.DoubleClick += new System.EventHandler(this.drListViewExClassObjectProperties_DoubleClick);
            this.drListViewExClassObjectProperties.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.drListViewExClassObjectProperties_ItemSelectionChanged);
            // 
            // columnHeaderOProperty
            // 
            this.columnHeaderOProperty.Text = "Property Name";
            this.columnHeaderOProperty.Width = 159;
            // 
            // columnHeaderOValue
            // 
            this.columnHeaderOValue.Text = "Value";
            this.columnHeaderOValue.Width = 160;
            // 
            // drRichTextBoxExClassPropertyDescription
            // 
            this.drRichTextBoxExClassPropertyDescription.AutoWordSelection = true;
            this.drRichTextBoxExClassPropertyDescription.BackColor = System.Drawing.SystemColors.Control;
            this.drRichTextBoxExClassPropertyDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drRichTextBoxExClassPropertyDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassPropertyDescription.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRichTextBoxExClassPropertyDescription.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassPropertyDescription.HideSelection = false;
            this.drRichTextBoxExClassPropertyDescription.LoadedFileName = null;
            this.drRichTextBoxExClassPropertyDescription.Location = new System.Drawing.Point(0, 0);
            this.drRichTextBoxExClassPropertyDescription.Name = "drRichTextBoxExClassPropertyDescription";
            this.drRichTextBoxExClassPropertyDescription.ReadOnly = true;
            this.drRichTextBoxExClassPropertyDescription.Size = new System.Drawing.Size(323, 71);
            this.drRichTextBoxExClassPropertyDescription.TabIndex = 0;
            this.drRichTextBoxExClassPropertyDescription.TagEx = null;
            this.drRichTextBoxExClassPropertyDescription.Text = "";
            // 
            // DRReadOnlyPropertyGridClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drToolStripClassReadOnlyPropertyOptions);
            this.Controls.Add(this.drSplitContainerClassObjectAndDescription);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DRReadOnlyPropertyGridClass";
            this.Size = new System.Drawing.Size(325, 279);
            this.drToolStripClassReadOnlyPropertyOptions.ResumeLayout(false);
            this.drToolStripClassReadOnlyPropertyOptions.PerformLayout();
            this.drSplitContainerClassObjectAndDescription.Panel1.ResumeLayout(false);
            this.drSplitContainerClassObjectAndDescription.Panel2.ResumeLayout(false);
            this.drSplitContainerClassObjectAndDescription.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DRSplitContainerClass drSplitContainerClassObjectAndDescription;
        private DRListViewExClass drListViewExClassObjectProperties;
        private System.Windows.Forms.ColumnHeader columnHeaderOProperty;
        private System.Windows.Forms.ColumnHeader columnHeaderOValue;
        private DRToolStripClass drToolStripClassReadOnlyPropertyOptions;
        private DRRichTextBoxExClass drRichTextBoxExClassPropertyDescription;
        private DRToolStripButtonClass toolStripButtonCopyProperties;
        private DRToolStripSeparatorClass toolStripSeparator1;
        private DRToolStripButtonClass toolStripButtonCopySelectedText;
        private DRToolStripSeparatorClass toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabelSelectedObjectIcon;
    }
}
