using System;
using System.IO;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Forms
{
    sealed partial class DRDeviceDetailsForm : DRBaseForm
    {
        #region Designer initialized components
            private System.ComponentModel.IContainer components;
        #endregion

        #region Safe resource cleaning
            protected override void Dispose(bool disposing)
            {
                 if (disposing && ( components != null))
                {
                    components.Dispose();
                }

                base.Dispose(disposing);
            }
        #endregion

        #region Designer Initialized Objects
            private DRButtonClass buttonClose;
            private DRPictureBoxClass pictureBoxDRDeviceIcon;
            private DRTextBoxClass textBoxDeviceName;
            private DRButtonClass buttonCopyAll;
            private DRTabControlClass tabControlDeviceInformation;
            private DRTabPageClass tabPageDeviceDetailsInfo;
            private DRListViewExClass drListViewExClassDeviceDetails;
            private ColumnHeader columnHeaderDeviceProperty;
            private ColumnHeader columnHeaderDeviceValue;
            private DRTabPageClass tabPageDeviceStatusInfo;
            private DRRichTextBoxExClass drRichTextBoxExClassDeviceStatusText;
            private ImageList imageListDeviceInfo;
            private DRTabPageClass tabPageDeviceINFFile;
            private DRToolTipClass drToolTipClassDeviceProperties;
            private DRButtonClass drButtonClassPrint;
            private DRTabPageClass tabPageDeviceInstanceDetails;
            private DRPropertyGridClass drPropertyGridClassDeviceInstanceDetails;
            private DRTabPageClass tabPageDeviceRegistryKeys;
            private DRButtonClass drButtonClassReload;
            private DRTabPageClass tabPageDeviceDriverFiles;
            private DRListViewClass drListViewClassDeviceDriverFiles;
            private DRContextMenuStripClass drContextMenuStripClassDriverFiles;
            private DRToolStripMenuItemClass drToolStripMenuItemClassOpenOnlineSearchFile;
            private DRToolStripMenuItemClass drToolStripMenuItemClassCopyFileProperty;
            private DRToolStripSeparatorClass drToolStripSeparatorClass2;
            private DRToolStripMenuItemClass drToolStripMenuItemClassCopyFileTo;
            private DRToolStripSeparatorClass drToolStripSeparatorClass1;
            private DRToolStripMenuItemClass drToolStripMenuItemClassExecuteFile;
            private DRToolStripSeparatorClass drToolStripSeparatorClass5;
            private DRToolStripMenuItemClass drToolStripMenuItemClassShowFilePropertyDialog;
            private DRINIINFFileExplorerClass drinfFileExplorerClassDeviceINFFile;
            private DRMenuStripClass drMenuStripClassMainMenu;
            private DRToolStripMenuItemClass drToolStripMenuItemClassFile;
            private DRToolStripMenuItemClass drToolStripMenuItemClassClose;
            private DRToolStripMenuItemClass drToolStripMenuItemClassView;
            private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
            private DRToolStripSeparatorClass toolStripSeparator1;
            private DRToolStripMenuItemClass gridlinesToolStripMenuItem;
            private DRToolStripMenuItemClass drToolStripMenuItemClassBackupDrivers;
            private DRToolStripSeparatorClass drToolStripSeparatorClass3;
            private DRToolStripMenuItemClass drToolStripMenuItemClassObjectDetails;
            private DRToolStripMenuItemClass drToolStripMenuItemClassOpenFileLocation;
            private DRToolStripMenuItemClass drToolStripMenuItemClassMultilineTabs;
            private DRDeviceObjectRegistryKeysClass drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys;
            private DRToolStripMenuItemClass topmostToolStripMenuItem;
            private DRTabPageClass tabPageDeviceIdentifierStrings;
            private DRDeviceObjectIdentifierStringsExplorerClass drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings;
            private DRToolStripMenuItemClass drToolStripMenuItemClassFindFileObject;
        #endregion

        #region Local class variables
            private DeviceInstanceObject dioDeviceInstance = null;
            private DRMainForm drMainForm = null;
            private int selectedTabOnView = 0;
        #endregion

        #region Public Accessible properties
            public int SelectedTabOnView
            {
                get { return selectedTabOnView; }
                set
                {
                    selectedTabOnView = value;
                    try
                    {
                        if (tabControlDeviceInformation.TabPages.Count != 0)
                        {
                            tabControlDeviceInformation.SelectedTab = tabControlDeviceInformation.TabPages[selectedTabOnView];
                        }
                    }
                    catch { }
                }
            }
        #endregion
    
        #region Designer Code
            // Required method for Designer support - do not modify
            // the contents of this method with the code editor.
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRDeviceDetailsForm));
                this.buttonClose = new DeviceRemover.Classes.DRButtonClass();
                this.pictureBoxDRDeviceIcon = new DeviceRemover.Classes.DRPictureBoxClass();
                this.textBoxDeviceName = new DeviceRemover.Classes.DRTextBoxClass();
                this.buttonCopyAll = new DeviceRemover.Classes.DRButtonClass();
                this.tabControlDeviceInformation = new DeviceRemover.Classes.DRTabControlClass();
                this.tabPageDeviceDetailsInfo = new DeviceRemover.Classes.DRTabPageClass();
                this.drListViewExClassDeviceDetails = new DeviceRemover.Classes.DRListViewExClass();
                this.columnHeaderDeviceProperty = new System.Windows.Forms.ColumnHeader();
                this.columnHeaderDeviceValue = new System.Windows.Forms.ColumnHeader();
                this.tabPageDeviceStatusInfo = new DeviceRemover.Classes.DRTabPageClass();
                this.drRichTextBoxExClassDeviceStatusText = new DeviceRemover.Classes.DRRichTextBoxExClass();
                this.tabPageDeviceINFFile = new DeviceRemover.Classes.DRTabPageClass();
                this.drinfFileExplorerClassDeviceINFFile = new DeviceRemover.Classes.DRINIINFFileExplorerClass();
                this.tabPageDeviceRegistryKeys = new DeviceRemover.Classes.DRTabPageClass();
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys = new DeviceRemover.Classes.DRDeviceObjectRegistryKeysClass();
                this.tabPageDeviceDriverFiles = new DeviceRemover.Classes.DRTabPageClass();
                this.drListViewClassDeviceDriverFiles = new DeviceRemover.Classes.DRListViewClass();
                this.drContextMenuStripClassDriverFiles = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
                this.drToolStripMenuItemClassOpenOnlineSearchFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripMenuItemClassCopyFileProperty = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripSeparatorClass2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
                this.drToolStripMenuItemClassFindFileObject = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripMenuItemClassBackupDrivers = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripSeparatorClass3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
                this.drToolStripMenuItemClassCopyFileTo = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
                this.drToolStripMenuItemClassExecuteFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripSeparatorClass5 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
                this.drToolStripMenuItemClassOpenFileLocation = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripMenuItemClassObjectDetails = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripMenuItemClassShowFilePropertyDialog = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.tabPageDeviceIdentifierStrings = new DeviceRemover.Classes.DRTabPageClass();
                this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings = new DeviceRemover.Classes.DRDeviceObjectIdentifierStringsExplorerClass();
                this.tabPageDeviceInstanceDetails = new DeviceRemover.Classes.DRTabPageClass();
                this.drPropertyGridClassDeviceInstanceDetails = new DeviceRemover.Classes.DRPropertyGridClass();
                this.imageListDeviceInfo = new System.Windows.Forms.ImageList(this.components);
                this.drToolTipClassDeviceProperties = new DeviceRemover.Classes.DRToolTipClass();
                this.drButtonClassPrint = new DeviceRemover.Classes.DRButtonClass();
                this.drButtonClassReload = new DeviceRemover.Classes.DRButtonClass();
                this.drMenuStripClassMainMenu = new DeviceRemover.Classes.DRMenuStripClass();
                this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.toolStripSeparator1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
                this.gridlinesToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                this.drToolStripMenuItemClassMultilineTabs = new DeviceRemover.Classes.DRToolStripMenuItemClass();
                ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDRDeviceIcon)).BeginInit();
                this.tabControlDeviceInformation.SuspendLayout();
                this.tabPageDeviceDetailsInfo.SuspendLayout();
                this.tabPageDeviceStatusInfo.SuspendLayout();
                this.tabPageDeviceINFFile.SuspendLayout();
                this.tabPageDeviceRegistryKeys.SuspendLayout();
                this.tabPageDeviceDriverFiles.SuspendLayout();
                this.drContextMenuStripClassDriverFiles.SuspendLayout();
                this.tabPageDeviceIdentifierStrings.SuspendLayout();
                this.tabPageDeviceInstanceDetails.SuspendLayout();
                this.drMenuStripClassMainMenu.SuspendLayout();
                this.SuspendLayout();
                // 
                // buttonClose
                // 
                this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.buttonClose.ButtonExecutesPrivilegedOperation = false;
                this.buttonClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.buttonClose.ButtonrivilegedCommandTypeStrings = null;
                this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
                this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.buttonClose.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.buttonClose.Image = DeviceRemover.Properties.Resources.DRExit;
                this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.buttonClose.Location = new System.Drawing.Point(493, 423);
                this.buttonClose.Name = "buttonClose";
                this.buttonClose.Size = new System.Drawing.Size(80, 23);
                this.buttonClose.TabIndex = 0;
                this.buttonClose.TagEx = null;
                this.buttonClose.Text = "&Close";
                this.buttonClose.UseVisualStyleBackColor = true;
                this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
                // 
                // pictureBoxDRDeviceIcon
                // 
                this.pictureBoxDRDeviceIcon.Location = new System.Drawing.Point(11, 31);
                this.pictureBoxDRDeviceIcon.Name = "pictureBoxDRDeviceIcon";
                this.pictureBoxDRDeviceIcon.Size = new System.Drawing.Size(25, 25);
                this.pictureBoxDRDeviceIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBoxDRDeviceIcon.TabIndex = 1;
                this.pictureBoxDRDeviceIcon.TabStop = false;
                this.pictureBoxDRDeviceIcon.TagEx = null;
                // 
                // textBoxDeviceName
                // 
                this.textBoxDeviceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.textBoxDeviceName.BackColor = System.Drawing.SystemColors.Control;
                this.textBoxDeviceName.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.textBoxDeviceName.EmptyTextMessage = null;
                this.textBoxDeviceName.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.textBoxDeviceName.ForeColor = System.Drawing.Color.Black;
                this.textBoxDeviceName.Location = new System.Drawing.Point(43, 37);
                this.textBoxDeviceName.Name = "textBoxDeviceName";
                this.textBoxDeviceName.ReadOnly = true;
                this.textBoxDeviceName.Size = new System.Drawing.Size(526, 13);
                this.textBoxDeviceName.TabIndex = 3;
                this.textBoxDeviceName.TagEx = null;
                // 
                // buttonCopyAll
                // 
                this.buttonCopyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.buttonCopyAll.ButtonExecutesPrivilegedOperation = false;
                this.buttonCopyAll.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.buttonCopyAll.ButtonrivilegedCommandTypeStrings = null;
                this.buttonCopyAll.Cursor = System.Windows.Forms.Cursors.Hand;
                this.buttonCopyAll.Image = DeviceRemover.Properties.Resources.DRCopy;
                this.buttonCopyAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.buttonCopyAll.Location = new System.Drawing.Point(12, 423);
                this.buttonCopyAll.Name = "buttonCopyAll";
                this.buttonCopyAll.Size = new System.Drawing.Size(101, 23);
                this.buttonCopyAll.TabIndex = 1;
                this.buttonCopyAll.TagEx = null;
                this.buttonCopyAll.Text = "C&opy All";
                this.buttonCopyAll.UseVisualStyleBackColor = true;
                this.buttonCopyAll.Click += new System.EventHandler(this.buttonCopyAll_Click);
                // 
                // tabControlDeviceInformation
                // 
                this.tabControlDeviceInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                            | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.tabControlDeviceInformation.Controls.Add(this.tabPageDeviceDetailsInfo);
                this.tabControlDeviceInformation.Controls.Add(this.tabPageDeviceStatusInfo);
                this.tabControlDeviceInformation.Controls.Add(this.tabPageDeviceINFFile);
                this.tabControlDeviceInformation.Controls.Add(this.tabPageDeviceRegistryKeys);
                this.tabControlDeviceInformation.Controls.Add(this.tabPageDeviceDriverFiles);
                this.tabControlDeviceInformation.Controls.Add(this.tabPageDeviceIdentifierStrings);
                this.tabControlDeviceInformation.Controls.Add(this.tabPageDeviceInstanceDetails);
                this.tabControlDeviceInformation.Cursor = System.Windows.Forms.Cursors.Hand;
                this.tabControlDeviceInformation.ImageList = this.imageListDeviceInfo;
                this.tabControlDeviceInformation.Location = new System.Drawing.Point(12, 62);
                this.tabControlDeviceInformation.Name = "tabControlDeviceInformation";
                this.tabControlDeviceInformation.SelectedIndex = 0;
                this.tabControlDeviceInformation.ShowToolTips = true;
                this.tabControlDeviceInformation.Size = new System.Drawing.Size(561, 355);
                this.tabControlDeviceInformation.TabIndex = 5;
                this.tabControlDeviceInformation.TagEx = null;
                this.tabControlDeviceInformation.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlDeviceInformation_Selected);
                // 
                // tabPageDeviceDetailsInfo
                // 
                this.tabPageDeviceDetailsInfo.BackColor = System.Drawing.Color.Transparent;
                this.tabPageDeviceDetailsInfo.Controls.Add(this.drListViewExClassDeviceDetails);
                this.tabPageDeviceDetailsInfo.ImageIndex = 0;
                this.tabPageDeviceDetailsInfo.Location = new System.Drawing.Point(4, 23);
                this.tabPageDeviceDetailsInfo.Name = "tabPageDeviceDetailsInfo";
                this.tabPageDeviceDetailsInfo.Padding = new System.Windows.Forms.Padding(3);
                this.tabPageDeviceDetailsInfo.Size = new System.Drawing.Size(553, 328);
                this.tabPageDeviceDetailsInfo.TabIndex = 0;
                this.tabPageDeviceDetailsInfo.TagEx = null;
                this.tabPageDeviceDetailsInfo.Text = "Device Details Info";
                this.tabPageDeviceDetailsInfo.UseVisualStyleBackColor = true;
                // 
                // drListViewExClassDeviceDetails
                // 
                this.drListViewExClassDeviceDetails.Activation = System.Windows.Forms.ItemActivation.OneClick;
                this.drListViewExClassDeviceDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDeviceProperty,
            this.columnHeaderDeviceValue});
                this.drListViewExClassDeviceDetails.Cursor = System.Windows.Forms.Cursors.Hand;
                this.drListViewExClassDeviceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
                this.drListViewExClassDeviceDetails.DontEraseBackground = false;
                this.drListViewExClassDeviceDetails.DropDownMenuShowAllowed = true;
                this.drListViewExClassDeviceDetails.FullRowSelect = true;
                this.drListViewExClassDeviceDetails.HideSelection = false;
                this.drListViewExClassDeviceDetails.Location = new System.Drawing.Point(3, 3);
                this.drListViewExClassDeviceDetails.MouseFromMenuClicked = false;
                this.drListViewExClassDeviceDetails.MultiSelect = false;
                this.drListViewExClassDeviceDetails.Name = "drListViewExClassDeviceDetails";
                this.drListViewExClassDeviceDetails.ShowItemToolTips = true;
                this.drListViewExClassDeviceDetails.Size = new System.Drawing.Size(547, 322);
                this.drListViewExClassDeviceDetails.TabIndex = 0;
                this.drListViewExClassDeviceDetails.TagEx = null;
                this.drListViewExClassDeviceDetails.UseCompatibleStateImageBehavior = false;
                this.drListViewExClassDeviceDetails.View = System.Windows.Forms.View.Details;
                this.drListViewExClassDeviceDetails.DoubleClick += new System.EventHandler(this.drListViewExClassItem_DoubleClick);
                // 
                // columnHeaderDeviceProperty
                // 
                this.columnHeaderDeviceProperty.Text = "Device Property";
                this.columnHeaderDeviceProperty.Width = 117;
                // 
                // columnHeaderDeviceValue
                // 
                this.columnHeaderDeviceValue.Text = "Device Value";
                this.columnHeaderDeviceValue.Width = 426;
                // 
                // tabPageDeviceStatusInfo
                // 
                this.tabPageDeviceStatusInfo.BackColor = System.Drawing.Color.Transparent;
                this.tabPageDeviceStatusInfo.Controls.Add(this.drRichTextBoxExClassDeviceStatusText);
                this.tabPageDeviceStatusInfo.ImageIndex = 1;
                this.tabPageDeviceStatusInfo.Location = new System.Drawing.Point(4, 23);
                this.tabPageDeviceStatusInfo.Name = "tabPageDeviceStatusInfo";
                this.tabPageDeviceStatusInfo.Padding = new System.Windows.Forms.Padding(3);
                this.tabPageDeviceStatusInfo.Size = new System.Drawing.Size(553, 328);
                this.tabPageDeviceStatusInfo.TabIndex = 1;
                this.tabPageDeviceStatusInfo.TagEx = null;
                this.tabPageDeviceStatusInfo.Text = "Device Status Info";
                this.tabPageDeviceStatusInfo.UseVisualStyleBackColor = true;
                // 
                // drRichTextBoxExClassDeviceStatusText
                // 
                this.drRichTextBoxExClassDeviceStatusText.Dock = System.Windows.Forms.DockStyle.Fill;
                this.drRichTextBoxExClassDeviceStatusText.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.drRichTextBoxExClassDeviceStatusText.HideClearTextMenuItem = true;
                this.drRichTextBoxExClassDeviceStatusText.LoadedFileName = null;
                this.drRichTextBoxExClassDeviceStatusText.Location = new System.Drawing.Point(3, 3);
                this.drRichTextBoxExClassDeviceStatusText.Name = "drRichTextBoxExClassDeviceStatusText";
                this.drRichTextBoxExClassDeviceStatusText.ReadOnly = true;
                this.drRichTextBoxExClassDeviceStatusText.Size = new System.Drawing.Size(547, 322);
                this.drRichTextBoxExClassDeviceStatusText.TabIndex = 0;
                this.drRichTextBoxExClassDeviceStatusText.TagEx = null;
                this.drRichTextBoxExClassDeviceStatusText.Text = "";
                // 
                // tabPageDeviceINFFile
                // 
                this.tabPageDeviceINFFile.BackColor = System.Drawing.Color.Transparent;
                this.tabPageDeviceINFFile.Controls.Add(this.drinfFileExplorerClassDeviceINFFile);
                this.tabPageDeviceINFFile.ImageIndex = 2;
                this.tabPageDeviceINFFile.Location = new System.Drawing.Point(4, 23);
                this.tabPageDeviceINFFile.Name = "tabPageDeviceINFFile";
                this.tabPageDeviceINFFile.Size = new System.Drawing.Size(553, 328);
                this.tabPageDeviceINFFile.TabIndex = 2;
                this.tabPageDeviceINFFile.TagEx = null;
                this.tabPageDeviceINFFile.Text = "Device/Driver INF-File";
                this.tabPageDeviceINFFile.UseVisualStyleBackColor = true;
                // 
                // drinfFileExplorerClassDeviceINFFile
                // 
                this.drinfFileExplorerClassDeviceINFFile.Dock = System.Windows.Forms.DockStyle.Fill;
                this.drinfFileExplorerClassDeviceINFFile.INFINIFilePath = null;
                this.drinfFileExplorerClassDeviceINFFile.Location = new System.Drawing.Point(0, 0);
                this.drinfFileExplorerClassDeviceINFFile.Name = "drinfFileExplorerClassDeviceINFFile";
                this.drinfFileExplorerClassDeviceINFFile.Size = new System.Drawing.Size(553, 328);
                this.drinfFileExplorerClassDeviceINFFile.TabIndex = 0;
                this.drinfFileExplorerClassDeviceINFFile.TagEx = null;
                // 
                // tabPageDeviceRegistryKeys
                // 
                this.tabPageDeviceRegistryKeys.BackColor = System.Drawing.Color.Transparent;
                this.tabPageDeviceRegistryKeys.Controls.Add(this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys);
                this.tabPageDeviceRegistryKeys.ImageKey = "DRRegistryIcon.bmp";
                this.tabPageDeviceRegistryKeys.Location = new System.Drawing.Point(4, 23);
                this.tabPageDeviceRegistryKeys.Name = "tabPageDeviceRegistryKeys";
                this.tabPageDeviceRegistryKeys.Padding = new System.Windows.Forms.Padding(3);
                this.tabPageDeviceRegistryKeys.Size = new System.Drawing.Size(553, 328);
                this.tabPageDeviceRegistryKeys.TabIndex = 4;
                this.tabPageDeviceRegistryKeys.TagEx = null;
                this.tabPageDeviceRegistryKeys.Text = "Device Registry Keys";
                this.tabPageDeviceRegistryKeys.UseVisualStyleBackColor = true;
                // 
                // drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys
                // 
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.DeviceObjectHardwareKeyExplorer = null;
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.DeviceObjectSoftwareKeyExplorer = null;
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.Dock = System.Windows.Forms.DockStyle.Fill;
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.Location = new System.Drawing.Point(3, 3);
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.Name = "drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys";
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.SelectedDeviceObject = null;
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.Size = new System.Drawing.Size(547, 322);
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.TabIndex = 0;
                this.drDeviceObjectRegistryKeysClassDeviceHardwareAndSoftwareKeys.TagEx = null;
                // 
                // tabPageDeviceDriverFiles
                // 
                this.tabPageDeviceDriverFiles.BackColor = System.Drawing.Color.Transparent;
                this.tabPageDeviceDriverFiles.Controls.Add(this.drListViewClassDeviceDriverFiles);
                this.tabPageDeviceDriverFiles.ImageIndex = 5;
                this.tabPageDeviceDriverFiles.Location = new System.Drawing.Point(4, 23);
                this.tabPageDeviceDriverFiles.Name = "tabPageDeviceDriverFiles";
                this.tabPageDeviceDriverFiles.Padding = new System.Windows.Forms.Padding(3);
                this.tabPageDeviceDriverFiles.Size = new System.Drawing.Size(553, 328);
                this.tabPageDeviceDriverFiles.TabIndex = 5;
                this.tabPageDeviceDriverFiles.TagEx = null;
                this.tabPageDeviceDriverFiles.Text = "Device Driver Files";
                this.tabPageDeviceDriverFiles.UseVisualStyleBackColor = true;
                // 
                // drListViewClassDeviceDriverFiles
                // 
                this.drListViewClassDeviceDriverFiles.AllowColumnReorder = true;
                this.drListViewClassDeviceDriverFiles.ContextMenuStrip = this.drContextMenuStripClassDriverFiles;
                this.drListViewClassDeviceDriverFiles.Dock = System.Windows.Forms.DockStyle.Fill;
                this.drListViewClassDeviceDriverFiles.DontEraseBackground = false;
                this.drListViewClassDeviceDriverFiles.DropDownMenuShowAllowed = false;
                this.drListViewClassDeviceDriverFiles.FullRowSelect = true;
                this.drListViewClassDeviceDriverFiles.HideSelection = false;
                this.drListViewClassDeviceDriverFiles.Location = new System.Drawing.Point(3, 3);
                this.drListViewClassDeviceDriverFiles.MouseFromMenuClicked = false;
                this.drListViewClassDeviceDriverFiles.MultiSelect = false;
                this.drListViewClassDeviceDriverFiles.Name = "drListViewClassDeviceDriverFiles";
                this.drListViewClassDeviceDriverFiles.NoItemsMessage = null;
                this.drListViewClassDeviceDriverFiles.ShowItemToolTips = true;
                this.drListViewClassDeviceDriverFiles.Size = new System.Drawing.Size(547, 322);
                this.drListViewClassDeviceDriverFiles.TabIndex = 0;
                this.drListViewClassDeviceDriverFiles.TagEx = null;
                this.drListViewClassDeviceDriverFiles.UseCompatibleStateImageBehavior = false;
                this.drListViewClassDeviceDriverFiles.View = System.Windows.Forms.View.Details;
                this.drListViewClassDeviceDriverFiles.DoubleClick += new System.EventHandler(this.drListViewClassDeviceDriverFiles_DoubleClick);
                // 
                // drContextMenuStripClassDriverFiles
                // 
                this.drContextMenuStripClassDriverFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassOpenOnlineSearchFile,
            this.drToolStripMenuItemClassCopyFileProperty,
            this.drToolStripSeparatorClass2,
            this.drToolStripMenuItemClassFindFileObject,
            this.drToolStripMenuItemClassBackupDrivers,
            this.drToolStripSeparatorClass3,
            this.drToolStripMenuItemClassCopyFileTo,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassExecuteFile,
            this.drToolStripSeparatorClass5,
            this.drToolStripMenuItemClassOpenFileLocation,
            this.drToolStripMenuItemClassObjectDetails,
            this.drToolStripMenuItemClassShowFilePropertyDialog});
                this.drContextMenuStripClassDriverFiles.Name = "drContextMenuStripClassFileToBackup";
                this.drContextMenuStripClassDriverFiles.Size = new System.Drawing.Size(249, 226);
                this.drContextMenuStripClassDriverFiles.TagEx = null;
                this.drContextMenuStripClassDriverFiles.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassDriverFiles_Opening);
                // 
                // drToolStripMenuItemClassOpenOnlineSearchFile
                // 
                this.drToolStripMenuItemClassOpenOnlineSearchFile.Image = DeviceRemover.Properties.Resources.DRSearchOnline;
                this.drToolStripMenuItemClassOpenOnlineSearchFile.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassOpenOnlineSearchFile.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassOpenOnlineSearchFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassOpenOnlineSearchFile.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassOpenOnlineSearchFile.Name = "drToolStripMenuItemClassOpenOnlineSearchFile";
                this.drToolStripMenuItemClassOpenOnlineSearchFile.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassOpenOnlineSearchFile.TagEx = null;
                this.drToolStripMenuItemClassOpenOnlineSearchFile.Text = "Open Search Online for file Property";
                // 
                // drToolStripMenuItemClassCopyFileProperty
                // 
                this.drToolStripMenuItemClassCopyFileProperty.Image = DeviceRemover.Properties.Resources.DRCopy;
                this.drToolStripMenuItemClassCopyFileProperty.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassCopyFileProperty.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassCopyFileProperty.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassCopyFileProperty.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassCopyFileProperty.Name = "drToolStripMenuItemClassCopyFileProperty";
                this.drToolStripMenuItemClassCopyFileProperty.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassCopyFileProperty.TagEx = null;
                this.drToolStripMenuItemClassCopyFileProperty.Text = "Copy";
                // 
                // drToolStripSeparatorClass2
                // 
                this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
                this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(245, 6);
                this.drToolStripSeparatorClass2.TagEx = null;
                // 
                // drToolStripMenuItemClassFindFileObject
                // 
                this.drToolStripMenuItemClassFindFileObject.Image = DeviceRemover.Properties.Resources.DRSearch4File;
                this.drToolStripMenuItemClassFindFileObject.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassFindFileObject.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassFindFileObject.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassFindFileObject.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassFindFileObject.Name = "drToolStripMenuItemClassFindFileObject";
                this.drToolStripMenuItemClassFindFileObject.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassFindFileObject.TagEx = null;
                this.drToolStripMenuItemClassFindFileObject.Text = "Find File ...";
                this.drToolStripMenuItemClassFindFileObject.Click += new System.EventHandler(this.drToolStripMenuItemClassFindFileObject_Click);
                // 
                // drToolStripMenuItemClassBackupDrivers
                // 
                this.drToolStripMenuItemClassBackupDrivers.Image = DeviceRemover.Properties.Resources.DRBackupData;
                this.drToolStripMenuItemClassBackupDrivers.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassBackupDrivers.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassBackupDrivers.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassBackupDrivers.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassBackupDrivers.Name = "drToolStripMenuItemClassBackupDrivers";
                this.drToolStripMenuItemClassBackupDrivers.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassBackupDrivers.TagEx = null;
                this.drToolStripMenuItemClassBackupDrivers.Text = "Backup Drivers ...";
                this.drToolStripMenuItemClassBackupDrivers.Click += new System.EventHandler(this.drToolStripMenuItemClassBackupDrivers_Click);
                // 
                // drToolStripSeparatorClass3
                // 
                this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
                this.drToolStripSeparatorClass3.Size = new System.Drawing.Size(245, 6);
                this.drToolStripSeparatorClass3.TagEx = null;
                // 
                // drToolStripMenuItemClassCopyFileTo
                // 
                this.drToolStripMenuItemClassCopyFileTo.Image = DeviceRemover.Properties.Resources.DRSave;
                this.drToolStripMenuItemClassCopyFileTo.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassCopyFileTo.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassCopyFileTo.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassCopyFileTo.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassCopyFileTo.Name = "drToolStripMenuItemClassCopyFileTo";
                this.drToolStripMenuItemClassCopyFileTo.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassCopyFileTo.TagEx = null;
                this.drToolStripMenuItemClassCopyFileTo.Text = "Copy File";
                this.drToolStripMenuItemClassCopyFileTo.Click += new System.EventHandler(this.drToolStripMenuItemClassCopyFileTo_Click);
                // 
                // drToolStripSeparatorClass1
                // 
                this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
                this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(245, 6);
                this.drToolStripSeparatorClass1.TagEx = null;
                // 
                // drToolStripMenuItemClassExecuteFile
                // 
                this.drToolStripMenuItemClassExecuteFile.Image = DeviceRemover.Properties.Resources.DRShield;
                this.drToolStripMenuItemClassExecuteFile.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassExecuteFile.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassExecuteFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassExecuteFile.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassExecuteFile.Name = "drToolStripMenuItemClassExecuteFile";
                this.drToolStripMenuItemClassExecuteFile.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassExecuteFile.TagEx = null;
                this.drToolStripMenuItemClassExecuteFile.Text = "Execute";
                this.drToolStripMenuItemClassExecuteFile.Click += new System.EventHandler(this.drToolStripMenuItemClassExecuteFile_Click);
                // 
                // drToolStripSeparatorClass5
                // 
                this.drToolStripSeparatorClass5.Name = "drToolStripSeparatorClass5";
                this.drToolStripSeparatorClass5.Size = new System.Drawing.Size(245, 6);
                this.drToolStripSeparatorClass5.TagEx = null;
                // 
                // drToolStripMenuItemClassOpenFileLocation
                // 
                this.drToolStripMenuItemClassOpenFileLocation.Image = DeviceRemover.Properties.Resources.DROpenSelectedFolder;
                this.drToolStripMenuItemClassOpenFileLocation.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassOpenFileLocation.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassOpenFileLocation.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassOpenFileLocation.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassOpenFileLocation.Name = "drToolStripMenuItemClassOpenFileLocation";
                this.drToolStripMenuItemClassOpenFileLocation.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassOpenFileLocation.TagEx = null;
                this.drToolStripMenuItemClassOpenFileLocation.Text = "Open file Location";
                this.drToolStripMenuItemClassOpenFileLocation.Click += new System.EventHandler(this.drToolStripMenuItemClassOpenFileLocation_Click);
                // 
                // drToolStripMenuItemClassObjectDetails
                // 
                this.drToolStripMenuItemClassObjectDetails.Image = DeviceRemover.Properties.Resources.DRInfo2;
                this.drToolStripMenuItemClassObjectDetails.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassObjectDetails.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassObjectDetails.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassObjectDetails.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassObjectDetails.Name = "drToolStripMenuItemClassObjectDetails";
                this.drToolStripMenuItemClassObjectDetails.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassObjectDetails.TagEx = null;
                this.drToolStripMenuItemClassObjectDetails.Text = "Object Details";
                this.drToolStripMenuItemClassObjectDetails.Click += new System.EventHandler(this.drToolStripMenuItemClassObjectDetails_Click);
                // 
                // drToolStripMenuItemClassShowFilePropertyDialog
                // 
                this.drToolStripMenuItemClassShowFilePropertyDialog.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassShowFilePropertyDialog.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassShowFilePropertyDialog.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassShowFilePropertyDialog.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassShowFilePropertyDialog.Name = "drToolStripMenuItemClassShowFilePropertyDialog";
                this.drToolStripMenuItemClassShowFilePropertyDialog.Size = new System.Drawing.Size(248, 22);
                this.drToolStripMenuItemClassShowFilePropertyDialog.TagEx = null;
                this.drToolStripMenuItemClassShowFilePropertyDialog.Text = "Show";
                this.drToolStripMenuItemClassShowFilePropertyDialog.Click += new System.EventHandler(this.drToolStripMenuItemClassShowFilePropertyDialog_Click);
                // 
                // tabPageDeviceIdentifierStrings
                // 
                this.tabPageDeviceIdentifierStrings.Controls.Add(this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings);
                this.tabPageDeviceIdentifierStrings.ImageIndex = 6;
                this.tabPageDeviceIdentifierStrings.Location = new System.Drawing.Point(4, 23);
                this.tabPageDeviceIdentifierStrings.Name = "tabPageDeviceIdentifierStrings";
                this.tabPageDeviceIdentifierStrings.Padding = new System.Windows.Forms.Padding(3);
                this.tabPageDeviceIdentifierStrings.Size = new System.Drawing.Size(553, 328);
                this.tabPageDeviceIdentifierStrings.TabIndex = 6;
                this.tabPageDeviceIdentifierStrings.TagEx = null;
                this.tabPageDeviceIdentifierStrings.Text = "Device Identifier Strings";
                this.tabPageDeviceIdentifierStrings.UseVisualStyleBackColor = true;
                // 
                // drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings
                // 
                this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings.Dock = System.Windows.Forms.DockStyle.Fill;
                this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings.Location = new System.Drawing.Point(3, 3);
                this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings.Name = "drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings";
                this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings.SelectedDeviceInstanceObject = null;
                this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings.Size = new System.Drawing.Size(547, 322);
                this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings.TabIndex = 0;
                this.drDeviceObjectIdentifierStringsExplorerClassDIOIdentiferStrings.TagEx = null;
                // 
                // tabPageDeviceInstanceDetails
                // 
                this.tabPageDeviceInstanceDetails.BackColor = System.Drawing.Color.Transparent;
                this.tabPageDeviceInstanceDetails.Controls.Add(this.drPropertyGridClassDeviceInstanceDetails);
                this.tabPageDeviceInstanceDetails.ImageIndex = 0;
                this.tabPageDeviceInstanceDetails.Location = new System.Drawing.Point(4, 23);
                this.tabPageDeviceInstanceDetails.Name = "tabPageDeviceInstanceDetails";
                this.tabPageDeviceInstanceDetails.Padding = new System.Windows.Forms.Padding(3);
                this.tabPageDeviceInstanceDetails.Size = new System.Drawing.Size(553, 328);
                this.tabPageDeviceInstanceDetails.TabIndex = 3;
                this.tabPageDeviceInstanceDetails.TagEx = null;
                this.tabPageDeviceInstanceDetails.Text = "Device Instance Details";
                this.tabPageDeviceInstanceDetails.UseVisualStyleBackColor = true;
                // 
                // drPropertyGridClassDeviceInstanceDetails
                // 
                this.drPropertyGridClassDeviceInstanceDetails.CommandsDisabledLinkColor = System.Drawing.Color.DimGray;
                this.drPropertyGridClassDeviceInstanceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
                this.drPropertyGridClassDeviceInstanceDetails.Location = new System.Drawing.Point(3, 3);
                this.drPropertyGridClassDeviceInstanceDetails.Name = "drPropertyGridClassDeviceInstanceDetails";
                this.drPropertyGridClassDeviceInstanceDetails.Size = new System.Drawing.Size(547, 322);
                this.drPropertyGridClassDeviceInstanceDetails.TabIndex = 0;
                this.drPropertyGridClassDeviceInstanceDetails.TagEx = null;
                // 
                // imageListDeviceInfo
                // 
                this.imageListDeviceInfo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDeviceInfo.ImageStream")));
                this.imageListDeviceInfo.TransparentColor = System.Drawing.Color.Magenta;
                this.imageListDeviceInfo.Images.SetKeyName(0, "DRDeviceProperties.ico");
                this.imageListDeviceInfo.Images.SetKeyName(1, "DRDeviceEventsLog.ico");
                this.imageListDeviceInfo.Images.SetKeyName(2, "DRIniFile.ico");
                this.imageListDeviceInfo.Images.SetKeyName(3, "DRTopmost.ico");
                this.imageListDeviceInfo.Images.SetKeyName(4, "DRRegistryIcon.bmp");
                this.imageListDeviceInfo.Images.SetKeyName(5, "drivericon.ico");
                this.imageListDeviceInfo.Images.SetKeyName(6, "DRDeviceTree.ico");
                // 
                // drToolTipClassDeviceProperties
                // 
                this.drToolTipClassDeviceProperties.ShowAlways = true;
                this.drToolTipClassDeviceProperties.TagEx = null;
                this.drToolTipClassDeviceProperties.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                this.drToolTipClassDeviceProperties.ToolTipTitle = "Property Information";
                // 
                // drButtonClassPrint
                // 
                this.drButtonClassPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.drButtonClassPrint.ButtonExecutesPrivilegedOperation = false;
                this.drButtonClassPrint.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drButtonClassPrint.ButtonrivilegedCommandTypeStrings = null;
                this.drButtonClassPrint.Cursor = System.Windows.Forms.Cursors.Hand;
                this.drButtonClassPrint.Image = DeviceRemover.Properties.Resources.DRPrint;
                this.drButtonClassPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.drButtonClassPrint.Location = new System.Drawing.Point(119, 423);
                this.drButtonClassPrint.Name = "drButtonClassPrint";
                this.drButtonClassPrint.Size = new System.Drawing.Size(91, 23);
                this.drButtonClassPrint.TabIndex = 2;
                this.drButtonClassPrint.TagEx = null;
                this.drButtonClassPrint.Text = "Print ...";
                this.drButtonClassPrint.UseVisualStyleBackColor = true;
                this.drButtonClassPrint.Click += new System.EventHandler(this.drButtonClassPrint_Click);
                // 
                // drButtonClassReload
                // 
                this.drButtonClassReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.drButtonClassReload.ButtonExecutesPrivilegedOperation = false;
                this.drButtonClassReload.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drButtonClassReload.ButtonrivilegedCommandTypeStrings = null;
                this.drButtonClassReload.Cursor = System.Windows.Forms.Cursors.Hand;
                this.drButtonClassReload.Image = DeviceRemover.Properties.Resources.DRRefreshSmall;
                this.drButtonClassReload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.drButtonClassReload.Location = new System.Drawing.Point(412, 423);
                this.drButtonClassReload.Name = "drButtonClassReload";
                this.drButtonClassReload.Size = new System.Drawing.Size(75, 23);
                this.drButtonClassReload.TabIndex = 1;
                this.drButtonClassReload.TagEx = null;
                this.drButtonClassReload.Text = "&Reload";
                this.drButtonClassReload.UseVisualStyleBackColor = true;
                this.drButtonClassReload.Visible = false;
                this.drButtonClassReload.Click += new System.EventHandler(this.drButtonClassReload_Click);
                // 
                // drMenuStripClassMainMenu
                // 
                this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.drToolStripMenuItemClassView});
                this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
                this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
                this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
                this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(585, 24);
                this.drMenuStripClassMainMenu.TabIndex = 11;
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
                this.drToolStripMenuItemClassClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
                this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(142, 22);
                this.drToolStripMenuItemClassClose.TagEx = null;
                this.drToolStripMenuItemClassClose.Text = "&Close";
                this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
                // 
                // drToolStripMenuItemClassView
                // 
                this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.toolStripSeparator1,
            this.gridlinesToolStripMenuItem,
            this.drToolStripMenuItemClassMultilineTabs});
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
                this.topmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
                this.topmostToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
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
                this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(178, 22);
                this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
                this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
                this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
                // 
                // toolStripSeparator1
                // 
                this.toolStripSeparator1.Name = "toolStripSeparator1";
                this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
                this.toolStripSeparator1.TagEx = null;
                // 
                // gridlinesToolStripMenuItem
                // 
                this.gridlinesToolStripMenuItem.Image = DeviceRemover.Properties.Resources.DRGridlines;
                this.gridlinesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.gridlinesToolStripMenuItem.MenuItemAvailableForUser = true;
                this.gridlinesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
                this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
                this.gridlinesToolStripMenuItem.Name = "gridlinesToolStripMenuItem";
                this.gridlinesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
                this.gridlinesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
                this.gridlinesToolStripMenuItem.TagEx = null;
                this.gridlinesToolStripMenuItem.Text = "&Gridlines";
                this.gridlinesToolStripMenuItem.Click += new System.EventHandler(this.gridlinesToolStripMenuItem_Click);
                // 
                // drToolStripMenuItemClassMultilineTabs
                // 
                this.drToolStripMenuItemClassMultilineTabs.Image = DeviceRemover.Properties.Resources.DRTabControl;
                this.drToolStripMenuItemClassMultilineTabs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.drToolStripMenuItemClassMultilineTabs.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.drToolStripMenuItemClassMultilineTabs.MenuItemAvailableForUser = true;
                this.drToolStripMenuItemClassMultilineTabs.MenuItemExecutesPrivilegedOperation = false;
                this.drToolStripMenuItemClassMultilineTabs.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
                this.drToolStripMenuItemClassMultilineTabs.MenuItemPrivilegedCommandTypeStrings = null;
                this.drToolStripMenuItemClassMultilineTabs.Name = "drToolStripMenuItemClassMultilineTabs";
                this.drToolStripMenuItemClassMultilineTabs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M))));
                this.drToolStripMenuItemClassMultilineTabs.Size = new System.Drawing.Size(178, 22);
                this.drToolStripMenuItemClassMultilineTabs.TagEx = null;
                this.drToolStripMenuItemClassMultilineTabs.Text = "&Multiline Tabs";
                this.drToolStripMenuItemClassMultilineTabs.Click += new System.EventHandler(this.drToolStripMenuItemClassMultilineTabs_Click);
                // 
                // DRDeviceDetailsForm
                // 
                this.AcceptButton = this.buttonClose;
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.CancelButton = this.buttonClose;
                this.ClientSize = new System.Drawing.Size(585, 458);
                this.Controls.Add(this.drMenuStripClassMainMenu);
                this.Controls.Add(this.drButtonClassReload);
                this.Controls.Add(this.drButtonClassPrint);
                this.Controls.Add(this.tabControlDeviceInformation);
                this.Controls.Add(this.buttonCopyAll);
                this.Controls.Add(this.buttonClose);
                this.Controls.Add(this.pictureBoxDRDeviceIcon);
                this.Controls.Add(this.textBoxDeviceName);
                this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "DRDeviceDetailsForm";
                this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "-";
                this.Load += new System.EventHandler(this.DRDeviceDetailsForm_Load);
                ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDRDeviceIcon)).EndInit();
                this.tabControlDeviceInformation.ResumeLayout(false);
                this.tabPageDeviceDetailsInfo.ResumeLayout(false);
                this.tabPageDeviceStatusInfo.ResumeLayout(false);
                this.tabPageDeviceINFFile.ResumeLayout(false);
                this.tabPageDeviceRegistryKeys.ResumeLayout(false);
                this.tabPageDeviceDriverFiles.ResumeLayout(false);
                this.drContextMenuStripClassDriverFiles.ResumeLayout(false);
                this.tabPageDeviceIdentifierStrings.ResumeLayout(false);
                this.tabPageDeviceInstanceDetails.ResumeLayout(false);
                this.drMenuStripClassMainMenu.ResumeLayout(false);
                this.drMenuStripClassMainMenu.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();
            }

        #endregion
    }
}
