using System;
using System.Windows.Forms;
using System.Drawing;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;
using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    partial class DRObjectPropertyEditorForm : DRBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private DRButtonClass drButtonClassCancel;
        private DRGroupBoxClass drGroupBoxClassObjectProperty;
        private DRPropertyGridClass drPropertyGridClassObjectProperties;
        private DRPictureBoxClass drPictureBoxClassObjectBitmap;
        private DRLabelClass drLabelClassObjectDescription;
        private DRLabelClass drLabelClassObjectName;
        private DRTextBoxClass drTextBoxClassSelectedPropertyValue;
        private DRButtonClass drButtonClassCopyValue;
        private DRSplitContainerClass drSplitContainerClassSelectedObjectPropertiesAndValue;
        private DRGroupBoxClass drGroupBoxClassSelectedPropertyValue;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRObjectPropertyEditorForm));
            this.drButtonClassCancel = new DeviceRemover.Classes.DRButtonClass();
            this.drGroupBoxClassObjectProperty = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drPropertyGridClassObjectProperties = new DeviceRemover.Classes.DRPropertyGridClass();
            this.drPictureBoxClassObjectBitmap = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drLabelClassObjectDescription = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassObjectName = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassSelectedPropertyValue = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassCopyValue = new DeviceRemover.Classes.DRButtonClass();
            this.drSplitContainerClassSelectedObjectPropertiesAndValue = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassSelectedPropertyValue = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drGroupBoxClassObjectProperty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassObjectBitmap)).BeginInit();
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Panel1.SuspendLayout();
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Panel2.SuspendLayout();
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.SuspendLayout();
            this.drGroupBoxClassSelectedPropertyValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // drButtonClassCancel
            // 
            this.drButtonClassCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassCancel.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCancel.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCancel.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassCancel.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCancel.Location = new System.Drawing.Point(345, 49);
            this.drButtonClassCancel.Name = "drButtonClassCancel";
            this.drButtonClassCancel.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassCancel.TabIndex = 1;
            this.drButtonClassCancel.TagEx = null;
            this.drButtonClassCancel.Text = "&Close";
            this.drButtonClassCancel.UseVisualStyleBackColor = true;
            this.drButtonClassCancel.Click += new System.EventHandler(this.drButtonClassCancel_Click);
            // 
            // drGroupBoxClassObjectProperty
            // 
            this.drGroupBoxClassObjectProperty.Controls.Add(this.drPropertyGridClassObjectProperties);
            this.drGroupBoxClassObjectProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassObjectProperty.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassObjectProperty.Name = "drGroupBoxClassObjectProperty";
            this.drGroupBoxClassObjectProperty.Size = new System.Drawing.Size(426, 258);
            this.drGroupBoxClassObjectProperty.TabIndex = 2;
            this.drGroupBoxClassObjectProperty.TabStop = false;
            this.drGroupBoxClassObjectProperty.TagEx = null;
            this.drGroupBoxClassObjectProperty.Text = "Properties:";
            // 
            // drPropertyGridClassObjectProperties
            // 
            this.drPropertyGridClassObjectProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassObjectProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassObjectProperties.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassObjectProperties.Name = "drPropertyGridClassObjectProperties";
            this.drPropertyGridClassObjectProperties.Size = new System.Drawing.Size(420, 239);
            this.drPropertyGridClassObjectProperties.TabIndex = 0;
            this.drPropertyGridClassObjectProperties.TagEx = null;
            this.drPropertyGridClassObjectProperties.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.drPropertyGridClassObjectProperties_SelectedGridItemChanged);
            this.drPropertyGridClassObjectProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.drPropertyGridClassObjectProperties_PropertyValueChanged);
            // 
            // drPictureBoxClassObjectBitmap
            // 
            this.drPictureBoxClassObjectBitmap.BackColor = System.Drawing.Color.Transparent;
            this.drPictureBoxClassObjectBitmap.Location = new System.Drawing.Point(15, 12);
            this.drPictureBoxClassObjectBitmap.Name = "drPictureBoxClassObjectBitmap";
            this.drPictureBoxClassObjectBitmap.Size = new System.Drawing.Size(50, 50);
            this.drPictureBoxClassObjectBitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.drPictureBoxClassObjectBitmap.TabIndex = 3;
            this.drPictureBoxClassObjectBitmap.TabStop = false;
            this.drPictureBoxClassObjectBitmap.TagEx = null;
            // 
            // drLabelClassObjectDescription
            // 
            this.drLabelClassObjectDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.drLabelClassObjectDescription.AutoEllipsis = true;
            this.drLabelClassObjectDescription.Location = new System.Drawing.Point(224, 12);
            this.drLabelClassObjectDescription.Name = "drLabelClassObjectDescription";
            this.drLabelClassObjectDescription.Size = new System.Drawing.Size(214, 50);
            this.drLabelClassObjectDescription.TabIndex = 4;
            this.drLabelClassObjectDescription.TagEx = null;
            this.drLabelClassObjectDescription.Text = "-";
            // 
            // drLabelClassObjectName
            // 
            this.drLabelClassObjectName.AutoEllipsis = true;
            this.drLabelClassObjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassObjectName.Location = new System.Drawing.Point(71, 12);
            this.drLabelClassObjectName.Name = "drLabelClassObjectName";
            this.drLabelClassObjectName.Size = new System.Drawing.Size(147, 50);
            this.drLabelClassObjectName.TabIndex = 5;
            this.drLabelClassObjectName.TagEx = null;
            this.drLabelClassObjectName.Text = "-";
            // 
            // drTextBoxClassSelectedPropertyValue
            // 
            this.drTextBoxClassSelectedPropertyValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassSelectedPropertyValue.EmptyTextMessage = null;
            this.drTextBoxClassSelectedPropertyValue.HideSelection = false;
            this.drTextBoxClassSelectedPropertyValue.Location = new System.Drawing.Point(6, 16);
            this.drTextBoxClassSelectedPropertyValue.Multiline = true;
            this.drTextBoxClassSelectedPropertyValue.Name = "drTextBoxClassSelectedPropertyValue";
            this.drTextBoxClassSelectedPropertyValue.ReadOnly = true;
            this.drTextBoxClassSelectedPropertyValue.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.drTextBoxClassSelectedPropertyValue.Size = new System.Drawing.Size(324, 56);
            this.drTextBoxClassSelectedPropertyValue.TabIndex = 7;
            this.drTextBoxClassSelectedPropertyValue.TagEx = null;
            // 
            // drButtonClassCopyValue
            // 
            this.drButtonClassCopyValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassCopyValue.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopyValue.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopyValue.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopyValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCopyValue.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopyValue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopyValue.Location = new System.Drawing.Point(345, 20);
            this.drButtonClassCopyValue.Name = "drButtonClassCopyValue";
            this.drButtonClassCopyValue.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassCopyValue.TabIndex = 8;
            this.drButtonClassCopyValue.TagEx = null;
            this.drButtonClassCopyValue.Text = "&Copy";
            this.drButtonClassCopyValue.UseVisualStyleBackColor = true;
            this.drButtonClassCopyValue.Click += new System.EventHandler(this.drButtonClassCopyValue_Click);
            // 
            // drSplitContainerClassSelectedObjectPropertiesAndValue
            // 
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Location = new System.Drawing.Point(15, 68);
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Name = "drSplitContainerClassSelectedObjectPropertiesAndValue";
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // drSplitContainerClassSelectedObjectPropertiesAndValue.Panel1
            // 
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Panel1.Controls.Add(this.drGroupBoxClassObjectProperty);
            // 
            // drSplitContainerClassSelectedObjectPropertiesAndValue.Panel2
            // 
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Panel2.Controls.Add(this.drGroupBoxClassSelectedPropertyValue);
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Size = new System.Drawing.Size(426, 340);
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.SplitterDistance = 258;
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.TabIndex = 9;
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.TagEx = null;
            // 
            // drGroupBoxClassSelectedPropertyValue
            // 
            this.drGroupBoxClassSelectedPropertyValue.Controls.Add(this.drTextBoxClassSelectedPropertyValue);
            this.drGroupBoxClassSelectedPropertyValue.Controls.Add(this.drButtonClassCopyValue);
            this.drGroupBoxClassSelectedPropertyValue.Controls.Add(this.drButtonClassCancel);
            this.drGroupBoxClassSelectedPropertyValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSelectedPropertyValue.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSelectedPropertyValue.Name = "drGroupBoxClassSelectedPropertyValue";
            this.drGroupBoxClassSelectedPropertyValue.Size = new System.Drawing.Size(426, 78);
            this.drGroupBoxClassSelectedPropertyValue.TabIndex = 0;
            this.drGroupBoxClassSelectedPropertyValue.TabStop = false;
            this.drGroupBoxClassSelectedPropertyValue.TagEx = null;
            this.drGroupBoxClassSelectedPropertyValue.Text = "Selected Property Value:";
            // 
            // DRObjectPropertyEditorForm
            // 
            this.AcceptButton = this.drButtonClassCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassCancel;
            this.ClientSize = new System.Drawing.Size(453, 420);
            this.Controls.Add(this.drSplitContainerClassSelectedObjectPropertiesAndValue);
            this.Controls.Add(this.drLabelClassObjectName);
            this.Controls.Add(this.drLabelClassObjectDescription);
            this.Controls.Add(this.drPictureBoxClassObjectBitmap);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "DRObjectPropertyEditorForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "";
            this.TopMost = true;
            this.drGroupBoxClassObjectProperty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassObjectBitmap)).EndInit();
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Panel1.ResumeLayout(false);
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.Panel2.ResumeLayout(false);
            this.drSplitContainerClassSelectedObjectPropertiesAndValue.ResumeLayout(false);
            this.drGroupBoxClassSelectedPropertyValue.ResumeLayout(false);
            this.drGroupBoxClassSelectedPropertyValue.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
