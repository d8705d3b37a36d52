namespace DeviceRemover.Classes
{
    partial class DRDevicePropertyGridClass
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.drContextMenuStripClassPropertyGrid = new DRContextMenuStripClass(this.components);
            this.copyAllGriddrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.copySelectedGridToolStripMenuItem = new DRToolStripMenuItemClass();
            this.drSplitContainerClassObjectAndDescription = new DRSplitContainerClass();
            this.drPropertyGridClassSelectedDeviceObject = new DRPropertyGridClass();
            this.drRichTextBoxExClassPropertyDescription = new DRRichTextBoxExClass();
            this.drContextMenuStripClassPropertyDescription = new DRContextMenuStripClass(this.components);
            this.copyAllDetaildrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.copySelectedDetaildrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.toolStripButtonCopySelectedText = new DRToolStripButtonClass();
            this.toolStripSeparator3 = new DRToolStripSeparatorClass();
            this.toolStripSeparator1 = new DRToolStripSeparatorClass();
            this.toolStripButtonSyncDevicesList = new DRToolStripButtonClass();
            this.toolStripLabelDeviceIcon = new System.Windows.Forms.ToolStripLabel();
            this.drToolStripClassDeviceName = new DRToolStripClass();
            this.toolStripLabelDeviceName = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonCopyProperties = new DRToolStripButtonClass();
            this.drToolStripClassReadOnlyPropertyOptions = new DRToolStripClass();
            this.toolStripLabelDeviceClassIcon = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new DRToolStripSeparatorClass();
            this.drContextMenuStripClassPropertyGrid.SuspendLayout();
            this.drSplitContainerClassObjectAndDescription.Panel1.SuspendLayout();
            this.drSplitContainerClassObjectAndDescription.Panel2.SuspendLayout();
            this.drSplitContainerClassObjectAndDescription.SuspendLayout();
            this.drContextMenuStripClassPropertyDescription.SuspendLayout();
            this.drToolStripClassDeviceName.SuspendLayout();
            this.drToolStripClassReadOnlyPropertyOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // drContextMenuStripClassPropertyGrid
            // 
            this.drContextMenuStripClassPropertyGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyAllGriddrToolStripMenuItemClass,
            this.copySelectedGridToolStripMenuItem});
            this.drContextMenuStripClassPropertyGrid.Name = "drContextMenuStripClassPropertyGrid";
            this.drContextMenuStripClassPropertyGrid.Size = new System.Drawing.Size(149, 48);
            this.drContextMenuStripClassPropertyGrid.TagEx = null;
            // 
            // copyAllGriddrToolStripMenuItemClass
            // 
            this.copyAllGriddrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyAllGriddrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyAllGriddrToolStripMenuItemClass.Name = "copyAllGriddrToolStripMenuItemClass";
            this.copyAllGriddrToolStripMenuItemClass.Size = new System.Drawing.Size(148, 22);
            this.copyAllGriddrToolStripMenuItemClass.TagEx = null;
            this.copyAllGriddrToolStripMenuItemClass.Text = "Copy all";
            this.copyAllGriddrToolStripMenuItemClass.Click += new System.EventHandler(this.copyAllGriddrToolStripMenuItemClass_Click);
            // 
            // copySelectedGridToolStripMenuItem
            // 
            this.copySelectedGridToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copySelectedGridToolStripMenuItem.MenuItemAvailableForUser = true;
            this.copySelectedGridToolStripMenuItem.Name = "copySelectedGridToolStripMenuItem";
            this.copySelectedGridToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.copySelectedGridToolStripMenuItem.TagEx = null;
            this.copySelectedGridToolStripMenuItem.Text = "Copy selected";
            this.copySelectedGridToolStripMenuItem.Click += new System.EventHandler(this.copySelectedGridToolStripMenuItem_Click);
            // 
            // drSplitContainerClassObjectAndDescription
            // 
            this.drSplitContainerClassObjectAndDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassObjectAndDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drSplitContainerClassObjectAndDescription.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.drSplitContainerClassObjectAndDescription.Location = new System.Drawing.Point(0, 53);
            this.drSplitContainerClassObjectAndDescription.Name = "drSplitContainerClassObjectAndDescription";
            this.drSplitContainerClassObjectAndDescription.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // drSplitContainerClassObjectAndDescription.Panel1
            // 
            this.drSplitContainerClassObjectAndDescription.Panel1.Controls.Add(this.drPropertyGridClassSelectedDeviceObject);
            this.drSplitContainerClassObjectAndDescription.Panel1.Cursor = System.Windows.Forms.Cursors.HSplit;
            // 
            // drSplitContainerClassObjectAndDescription.Panel2
            // 
            this.drSplitContainerClassObjectAndDescription.Panel2.Controls.Add(this.drRichTextBoxExClassPropertyDescription);
            this.drSplitContainerClassObjectAndDescription.Size = new System.Drawing.Size(325, 226);
            this.drSplitContainerClassObjectAndDescription.SplitterDistance = 157;
            this.drSplitContainerClassObjectAndDescription.TabIndex = 3;
            this.drSplitContainerClassObjectAndDescription.TagEx = null;
            // 
            // drPropertyGridClassSelectedDeviceObject
            // 
            this.drPropertyGridClassSelectedDeviceObject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassSelectedDeviceObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassSelectedDeviceObject.HelpVisible = false;
            this.drPropertyGridClassSelectedDeviceObject.Location = new System.Drawing.Point(0, 0);
            this.drPropertyGridClassSelectedDeviceObject.Name = "drPropertyGridClassSelectedDeviceObject";
            this.drPropertyGridClassSelectedDeviceObject.Size = new System.Drawing.Size(323, 155);
            this.drPropertyGridClassSelectedDeviceObject.TabIndex = 0;
            this.drPropertyGridClassSelectedDeviceObject.TagEx = null;
            this.drPropertyGridClassSelectedDeviceObject.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.drPropertyGridClassSelectedDeviceObject_SelectedGridItemChanged);
            // 
            // drRichTextBoxExClassPropertyDescription
            // 
            this.drRichTextBoxExClassPropertyDescription.AutoWordSelection = true;
            this.drRichTextBoxExClassPropertyDescription.BackColor = System.Drawing.SystemColors.Control;
            this.drRichTextBoxExClassPropertyDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drRichTextBoxExClassPropertyDescription.ContextMenuStrip = this.drContextMenuStripClassPropertyDescription;
            this.drRichTextBoxExClassPropertyDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassPropertyDescription.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRichTextBoxExClassPropertyDescription.HideSelection = false;
            this.drRichTextBoxExClassPropertyDescription.Location = new System.Drawing.Point(0, 0);
            this.drRichTextBoxExClassPropertyDescription.Name = "drRichTextBoxExClassPropertyDescription";
            this.drRichTextBoxExClassPropertyDescription.ReadOnly = true;
            this.drRichTextBoxExClassPropertyDescription.Size = new System.Drawing.Size(323, 63);
            this.drRichTextBoxExClassPropertyDescription.TabIndex = 0;
            this.drRichTextBoxExClassPropertyDescription.TagEx = null;
            this.drRichTextBoxExClassPropertyDescription.Text = "";
            // 
            // drContextMenuStripClassPropertyDescription
            // 
            this.drContextMenuStripClassPropertyDescription.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyAllDetaildrToolStripMenuItemClass,
            this.copySelectedDetaildrToolStripMenuItemClass});
            this.drContextMenuStripClassPropertyDescription.Name = "drContextMenuStripClassPropertyDescription";
            this.drContextMenuStripClassPropertyDescription.Size = new System.Drawing.Size(149, 48);
            this.drContextMenuStripClassPropertyDescription.TagEx = null;
            this.drContextMenuStripClassPropertyDescription.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassPropertyDescription_Opening);
            // 
            // copyAllDetaildrToolStripMenuItemClass
            // 
            this.copyAllDetaildrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyAllDetaildrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyAllDetaildrToolStripMenuItemClass.Name = "copyAllDetaildrToolStripMenuItemClass";
            this.copyAllDetaildrToolStripMenuItemClass.Size = new System.Drawing.Size(148, 22);
            this.copyAllDetaildrToolStripMenuItemClass.TagEx = null;
            this.copyAllDetaildrToolStripMenuItemClass.Text = "Copy all";
            this.copyAllDetaildrToolStripMenuItemClass.Click += new System.EventHandler(this.copyAllDetaildrToolStripMenuItemClass_Click);
            // 
            // copySelectedDetaildrToolStripMenuItemClass
            // 
            this.copySelectedDetaildrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copySelectedDetaildrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copySelectedDetaildrToolStripMenuItemClass.Name = "copySelectedDetaildrToolStripMenuItemClass";
            this.copySelectedDetaildrToolStripMenuItemClass.Size = new System.Drawing.Size(148, 22);
            this.copySelectedDetaildrToolStripMenuItemClass.TagEx = null;
            this.copySelectedDetaildrToolStripMenuItemClass.Text = "Copy selected";
            this.copySelectedDetaildrToolStripMenuItemClass.Click += new System.EventHandler(this.copySelectedDetaildrToolStripMenuItemClass_Click);
            // 
            // toolStripButtonCopySelectedText
            // 
            this.toolStripButtonCopySelectedText.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.toolStripButtonCopySelectedText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopySelectedText.Name = "toolStripButtonCopySelectedText";
            this.toolStripButtonCopySelectedText.Size = new System.Drawing.Size(101, 22);
            this.toolStripButtonCopySelectedText.TagEx = null;
            this.toolStripButtonCopySelectedText.Text = "Copy selected";
            this.toolStripButtonCopySelectedText.Click += new System.EventHandler(this.toolStripButtonCopySelectedText_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.TagEx = null;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator1.TagEx = null;
            // 
            // toolStripButtonSyncDevicesList
            // 
            this.toolStripButtonSyncDevicesList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSyncDevicesList.Image = global::DeviceRemover.Properties.Resources.DRSynchronize;
            this.toolStripButtonSyncDevicesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSyncDevicesList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSyncDevicesList.Name = "toolStripButtonSyncDevicesList";
            this.toolStripButtonSyncDevicesList.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSyncDevicesList.TagEx = null;
            this.toolStripButtonSyncDevicesList.Text = "Synchronize with List/Tree";
            this.toolStripButtonSyncDevicesList.Click += new System.EventHandler(this.toolStripButtonSyncDevicesList_Click);
            // 
            // toolStripLabelDeviceIcon
            // 
            this.toolStripLabelDeviceIcon.Name = "toolStripLabelDeviceIcon";
            this.toolStripLabelDeviceIcon.Size = new System.Drawing.Size(0, 22);
            // 
            // drToolStripClassDeviceName
            // 
            this.drToolStripClassDeviceName.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.drToolStripClassDeviceName.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSyncDevicesList,
            this.toolStripSeparator3,
            this.toolStripLabelDeviceIcon,
            this.toolStripLabelDeviceName});
            this.drToolStripClassDeviceName.Location = new System.Drawing.Point(0, 25);
            this.drToolStripClassDeviceName.Name = "drToolStripClassDeviceName";
            this.drToolStripClassDeviceName.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.drToolStripClassDeviceName.Size = new System.Drawing.Size(325, 25);
            this.drToolStripClassDeviceName.TabIndex = 5;
            this.drToolStripClassDeviceName.TagEx = null;
            // 
            // toolStripLabelDeviceName
            // 
            this.toolStripLabelDeviceName.Name = "toolStripLabelDeviceName";
            this.toolStripLabelDeviceName.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripButtonCopyProperties
            // 
            this.toolStripButtonCopyProperties.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.toolStripButtonCopyProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopyProperties.Name = "toolStripButtonCopyProperties";
            this.toolStripButtonCopyProperties.Size = new System.Drawing.Size(70, 22);
            this.toolStripButtonCopyProperties.TagEx = null;
            this.toolStripButtonCopyProperties.Text = "Copy all";
            this.toolStripButtonCopyProperties.ToolTipText = "Copy to Clipboard";
            this.toolStripButtonCopyProperties.Click += new System.EventHandler(this.toolStripButtonCopyProperties_Click);
            // 
            // drToolStripClassReadOnlyPropertyOptions
            // 
            this.drToolStripClassReadOnlyPropertyOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.drToolStripClassReadOnlyPropertyOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelDeviceClassIcon,
            this.toolStripSeparator2,
            this.toolStripButtonCopyProperties,
            this.toolStripSeparator1,
            this.toolStripButtonCopySelectedText});
            this.drToolStripClassReadOnlyPropertyOptions.Location = new System.Drawing.Point(0, 0);
            this.drToolStripClassReadOnlyPropertyOptions.Name = "drToolStripClassReadOnlyPropertyOptions";
            this.drToolStripClassReadOnlyPropertyOptions.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.drToolStripClassReadOnlyPropertyOptions.Size = new System.Drawing.Size(325, 25);
            this.drToolStripClassReadOnlyPropertyOptions.TabIndex = 4;
            this.drToolStripClassReadOnlyPropertyOptions.TagEx = null;
            this.drToolStripClassReadOnlyPropertyOptions.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.drToolStripClassReadOnlyPropertyOptions_ItemClicked);
            // 
            // toolStripLabelDeviceClassIcon
            // 
            this.toolStripLabelDeviceClassIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripLabelDeviceClassIcon.Name = "toolStripLabelDeviceClassIcon";
            this.toolStripLabelDeviceClassIcon.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.TagEx = null;
            // 
            // DRDevicePropertyGridClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drSplitContainerClassObjectAndDescription);
            this.Controls.Add(this.drToolStripClassDeviceName);
            this.Controls.Add(this.drToolStripClassReadOnlyPropertyOptions);
            this.Name = "DRDevicePropertyGridClass";
            this.Size = new System.Drawing.Size(325, 279);
            this.drContextMenuStripClassPropertyGrid.ResumeLayout(false);
            this.drSplitContainerClassObjectAndDescription.Panel1.ResumeLayout(false);
            this.drSplitContainerClassObjectAndDescription.Panel2.ResumeLayout(false);
            this.drSplitContainerClassObjectAndDescription.ResumeLayout(false);
            this.drContextMenuStripClassPropertyDescription.ResumeLayout(false);
            this.drToolStripClassDeviceName.ResumeLayout(false);
            this.drToolStripClassDeviceName.PerformLayout();
            this.drToolStripClassReadOnlyPropertyOptions.ResumeLayout(false);
            this.drToolStripClassReadOnlyPropertyOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DRContextMenuStripClass drContextMenuStripClassPropertyGrid;
        private DRToolStripMenuItemClass copyAllGriddrToolStripMenuItemClass;
        private DRToolStripMenuItemClass copySelectedGridToolStripMenuItem;
        private DRSplitContainerClass drSplitContainerClassObjectAndDescription;
        private DRRichTextBoxExClass drRichTextBoxExClassPropertyDescription;
        private DRContextMenuStripClass drContextMenuStripClassPropertyDescription;
        private DRToolStripMenuItemClass copyAllDetaildrToolStripMenuItemClass;
        private DRToolStripMenuItemClass copySelectedDetaildrToolStripMenuItemClass;
        private DRToolStripButtonClass toolStripButtonCopySelectedText;
        private DRToolStripSeparatorClass toolStripSeparator3;
        private DRToolStripSeparatorClass toolStripSeparator1;
        private DRToolStripButtonClass toolStripButtonSyncDevicesList;
        private System.Windows.Forms.ToolStripLabel toolStripLabelDeviceIcon;
        private DRToolStripClass drToolStripClassDeviceName;
        private System.Windows.Forms.ToolStripLabel toolStripLabelDeviceName;
        private DRToolStripButtonClass toolStripButtonCopyProperties;
        private DRToolStripClass drToolStripClassReadOnlyPropertyOptions;
        private System.Windows.Forms.ToolStripLabel toolStripLabelDeviceClassIcon;
        private DRToolStripSeparatorClass toolStripSeparator2;
        private DRPropertyGridClass drPropertyGridClassSelectedDeviceObject;
    }
}
