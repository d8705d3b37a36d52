using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses"),
    System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    sealed partial class DRObjectSecurityForm : DRBaseForm
    {
        private IContainer components;

        private DRButtonClass drButtonClassClose;
        private DRGroupBoxClass drGroupBoxClassSecurityInformation;
        private DRListViewExClass drListViewExClassSelectedObjectSecurity;
        private ColumnHeader columnHeaderSecurityIdentity;
        private ColumnHeader columnHeaderSecurityType;
        private ColumnHeader columnHeaderIdentitiyPermission;
        private string ObjectName, ObjectPath;
        private object ObjectSecurityInformation;
        private DRPictureBoxClass drPictureBoxClassSecurityImage;
        private DRLabelClass drLabelClassSecurityInformationType;
        private DRLabelClass drLabelClassSecurityObjectPath;
        private DRLabelClass drLabelClassObjectTypeInfo;
        private DRTextBoxClass drTextBoxClassSecurityObjectPath;
        private DRLabelClass drLabelClassSelfUserContext;
        private DRTextBoxClass drTextBoxClassSelfUserContext;
        private ColumnHeader columnHeaderIndentitySID;
        private DRMenuStripClass drMenuStripClassMainMenu;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(DRObjectSecurityForm));
            this.drTextBoxClassSecurityObjectPath = new DRTextBoxClass();
            this.drLabelClassObjectTypeInfo = new Classes.DRLabelClass();
            this.drLabelClassSecurityObjectPath = new Classes.DRLabelClass();
            this.drLabelClassSecurityInformationType = new Classes.DRLabelClass();
            this.drPictureBoxClassSecurityImage = new Classes.DRPictureBoxClass();
            this.drGroupBoxClassSecurityInformation = new Classes.DRGroupBoxClass();
            this.drListViewExClassSelectedObjectSecurity = new Classes.DRListViewExClass();
            this.columnHeaderSecurityIdentity = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIndentitySID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSecurityType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIdentitiyPermission = new System.Windows.Forms.ColumnHeader();
            this.drButtonClassClose = new Classes.DRButtonClass();
            this.drLabelClassSelfUserContext = new Classes.DRLabelClass();
            this.drTextBoxClassSelfUserContext = new DRTextBoxClass();
            this.drMenuStripClassMainMenu = new Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassClose = new Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new Classes.DRToolStripMenuItemClass();

            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassSecurityImage)).BeginInit();
            this.drGroupBoxClassSecurityInformation.SuspendLayout();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // drTextBoxClassSecurityObjectPath
            // 
            this.drTextBoxClassSecurityObjectPath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.drTextBoxClassSecurityObjectPath.EmptyTextMessage = null;
            this.drTextBoxClassSecurityObjectPath.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassSecurityObjectPath.Location = new System.Drawing.Point(201, 36);
            this.drTextBoxClassSecurityObjectPath.Name = "drTextBoxClassSecurityObjectPath";
            this.drTextBoxClassSecurityObjectPath.ReadOnly = true;
            this.drTextBoxClassSecurityObjectPath.Size = new System.Drawing.Size(215, 20);
            this.drTextBoxClassSecurityObjectPath.TabIndex = 6;
            this.drTextBoxClassSecurityObjectPath.TagEx = null;
            // 
            // drLabelClassObjectTypeInfo
            // 
            this.drLabelClassObjectTypeInfo.AutoSize = true;
            this.drLabelClassObjectTypeInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassObjectTypeInfo.ForeColor = System.Drawing.Color.Green;
            this.drLabelClassObjectTypeInfo.Location = new System.Drawing.Point(198, 11);
            this.drLabelClassObjectTypeInfo.Name = "drLabelClassObjectTypeInfo";
            this.drLabelClassObjectTypeInfo.Size = new System.Drawing.Size(11, 13);
            this.drLabelClassObjectTypeInfo.TabIndex = 5;
            this.drLabelClassObjectTypeInfo.TagEx = null;
            this.drLabelClassObjectTypeInfo.Text = "-";
            // 
            // drLabelClassSecurityObjectPath
            // 
            this.drLabelClassSecurityObjectPath.AutoSize = true;
            this.drLabelClassSecurityObjectPath.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassSecurityObjectPath.Location = new System.Drawing.Point(62, 40);
            this.drLabelClassSecurityObjectPath.Name = "drLabelClassSecurityObjectPath";
            this.drLabelClassSecurityObjectPath.Size = new System.Drawing.Size(128, 13);
            this.drLabelClassSecurityObjectPath.TabIndex = 4;
            this.drLabelClassSecurityObjectPath.TagEx = null;
            this.drLabelClassSecurityObjectPath.Text = "Security Object Path:";
            // 
            // drLabelClassSecurityInformationType
            // 
            this.drLabelClassSecurityInformationType.AutoSize = true;
            this.drLabelClassSecurityInformationType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassSecurityInformationType.Location = new System.Drawing.Point(62, 11);
            this.drLabelClassSecurityInformationType.Name = "drLabelClassSecurityInformationType";
            this.drLabelClassSecurityInformationType.Size = new System.Drawing.Size(130, 13);
            this.drLabelClassSecurityInformationType.TabIndex = 3;
            this.drLabelClassSecurityInformationType.TagEx = null;
            this.drLabelClassSecurityInformationType.Text = "Security Object Type:";
            // 
            // drPictureBoxClassSecurityImage
            // 
            this.drPictureBoxClassSecurityImage.Image = ((Image)(Resources.DRSecurity));
            this.drPictureBoxClassSecurityImage.Location = new System.Drawing.Point(15, 32);
            this.drPictureBoxClassSecurityImage.Name = "drPictureBoxClassSecurityImage";
            this.drPictureBoxClassSecurityImage.Size = new System.Drawing.Size(40, 43);
            this.drPictureBoxClassSecurityImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.drPictureBoxClassSecurityImage.TabIndex = 2;
            this.drPictureBoxClassSecurityImage.TabStop = false;
            this.drPictureBoxClassSecurityImage.TagEx = null;
            // 
            // drGroupBoxClassSecurityInformation
            // 
            this.drGroupBoxClassSecurityInformation.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.drGroupBoxClassSecurityInformation.Controls.Add(this.drListViewExClassSelectedObjectSecurity);
            this.drGroupBoxClassSecurityInformation.Location = new System.Drawing.Point(12, 81);
            this.drGroupBoxClassSecurityInformation.Name = "drGroupBoxClassSecurityInformation";
            this.drGroupBoxClassSecurityInformation.Size = new System.Drawing.Size(407, 286);
            this.drGroupBoxClassSecurityInformation.TabIndex = 1;
            this.drGroupBoxClassSecurityInformation.TabStop = false;
            this.drGroupBoxClassSecurityInformation.TagEx = null;
            this.drGroupBoxClassSecurityInformation.Text = "Object Security Information:";
            // 
            // drListViewExClassSelectedObjectSecurity
            // 
            this.drListViewExClassSelectedObjectSecurity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.columnHeaderSecurityIdentity,
                    this.columnHeaderIndentitySID,
                    this.columnHeaderSecurityType,
                    this.columnHeaderIdentitiyPermission});
            this.drListViewExClassSelectedObjectSecurity.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassSelectedObjectSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassSelectedObjectSecurity.DontEraseBackground = false;
            this.drListViewExClassSelectedObjectSecurity.DropDownMenuShowAllowed = false;
            this.drListViewExClassSelectedObjectSecurity.FullRowSelect = true;
            this.drListViewExClassSelectedObjectSecurity.HideSelection = false;
            this.drListViewExClassSelectedObjectSecurity.ListViewDescription = null;
            this.drListViewExClassSelectedObjectSecurity.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassSelectedObjectSecurity.MouseFromMenuClicked = false;
            this.drListViewExClassSelectedObjectSecurity.MultiSelect = false;
            this.drListViewExClassSelectedObjectSecurity.Name = "drListViewExClassSelectedObjectSecurity";
            this.drListViewExClassSelectedObjectSecurity.OwnerDraw = true;
            this.drListViewExClassSelectedObjectSecurity.ShowItemToolTips = true;
            this.drListViewExClassSelectedObjectSecurity.Size = new System.Drawing.Size(401, 267);
            this.drListViewExClassSelectedObjectSecurity.TabIndex = 0;
            this.drListViewExClassSelectedObjectSecurity.TagEx = null;
            this.drListViewExClassSelectedObjectSecurity.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassSelectedObjectSecurity.View = System.Windows.Forms.View.Details;
            this.drListViewExClassSelectedObjectSecurity.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.drListViewExClassSelectedObjectSecurity_DrawColumnHeader);
            this.drListViewExClassSelectedObjectSecurity.DrawSubItem += new DrawListViewSubItemEventHandler(this.drListViewExClassSelectedObjectSecurity_DrawSubItem);
            // 
            // columnHeaderSecurityIdentity
            // 
            this.columnHeaderSecurityIdentity.Text = "Security Identity";
            this.columnHeaderSecurityIdentity.Width = 149;
            // 
            // columnHeaderIndentitySID
            // 
            this.columnHeaderIndentitySID.Text = "Security Identitiy SID";
            this.columnHeaderIndentitySID.Width = 133;
            // 
            // columnHeaderSecurityType
            // 
            this.columnHeaderSecurityType.Text = "Access Control Type";
            this.columnHeaderSecurityType.Width = 136;
            // 
            // columnHeaderIdentitiyPermission
            // 
            this.columnHeaderIdentitiyPermission.Text = "Identitiy Permissions";
            this.columnHeaderIdentitiyPermission.Width = 109;
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | AnchorStyles.Right)));
            this.drButtonClassClose.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassClose.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassClose.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassClose.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassClose.Image = ((Image)(Resources.DRExit));
            this.drButtonClassClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassClose.Location = new System.Drawing.Point(344, 375);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(75, 25);
            this.drButtonClassClose.TabIndex = 0;
            this.drButtonClassClose.TagEx = null;
            this.drButtonClassClose.Text = "&Close";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new EventHandler(this.drButtonClassClose_Click);

            // 
            // drLabelClassSelfUserContext
            // 
            this.drLabelClassSelfUserContext.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left));
            this.drLabelClassSelfUserContext.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassSelfUserContext.Location = new System.Drawing.Point(12, 373);
            this.drLabelClassSelfUserContext.Name = "drLabelClassSelfUserContext";
            this.drLabelClassSelfUserContext.Size = new System.Drawing.Size(103, 33);
            this.drLabelClassSelfUserContext.TabIndex = 7;
            this.drLabelClassSelfUserContext.TagEx = null;
            this.drLabelClassSelfUserContext.Text = "Current User Context:";
            // 
            // drTextBoxClassSelfUserContext
            // 
            this.drTextBoxClassSelfUserContext.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.drTextBoxClassSelfUserContext.EmptyTextMessage = null;
            this.drTextBoxClassSelfUserContext.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassSelfUserContext.Location = new System.Drawing.Point(95, 379);
            this.drTextBoxClassSelfUserContext.Name = "drTextBoxClassSelfUserContext";
            this.drTextBoxClassSelfUserContext.ReadOnly = true;
            this.drTextBoxClassSelfUserContext.Size = new System.Drawing.Size(243, 20);
            this.drTextBoxClassSelfUserContext.TabIndex = 8;
            this.drTextBoxClassSelfUserContext.TagEx = null;

            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new ToolStripItem[] {
                this.drToolStripMenuItemClassFile,
                this.drToolStripMenuItemClassView});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(431, 24);
            this.drMenuStripClassMainMenu.TabIndex = 9;
            this.drMenuStripClassMainMenu.TagEx = null;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.drToolStripMenuItemClassClose});
            this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.TagEx = null;
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassClose
            // 
            this.drToolStripMenuItemClassClose.Image = ((Image)(Resources.DRExit));
            this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
            this.drToolStripMenuItemClassClose.ShortcutKeys = ((Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(142, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Close";
            this.drToolStripMenuItemClassClose.Click += new EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new ToolStripItem[] {
                this.drToolStripMenuItemClassPinFormToParent});
            this.drToolStripMenuItemClassView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassView.Name = "drToolStripMenuItemClassView";
            this.drToolStripMenuItemClassView.Size = new System.Drawing.Size(41, 20);
            this.drToolStripMenuItemClassView.TagEx = null;
            this.drToolStripMenuItemClassView.Text = "&View";
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = ((Image)(Resources.DRPinToParent));
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(163, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            
            // 
            // DRObjectSecurityForm
            // 
            this.AcceptButton = this.drButtonClassClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassClose;
            this.ClientSize = new System.Drawing.Size(431, 412);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.Controls.Add(this.drTextBoxClassSelfUserContext);
            this.Controls.Add(this.drLabelClassSelfUserContext);
            this.Controls.Add(this.drTextBoxClassSecurityObjectPath);
            this.Controls.Add(this.drLabelClassObjectTypeInfo);
            this.Controls.Add(this.drLabelClassSecurityObjectPath);
            this.Controls.Add(this.drLabelClassSecurityInformationType);
            this.Controls.Add(this.drPictureBoxClassSecurityImage);
            this.Controls.Add(this.drGroupBoxClassSecurityInformation);
            this.Controls.Add(this.drButtonClassClose);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(manager.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DRObjectSecurityForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "";
            this.TopMost = true;

            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassSecurityImage)).EndInit();
            this.drGroupBoxClassSecurityInformation.ResumeLayout(false);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
