using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// The class instantiates a form to display an INI / INF file's Layout and Properties.
    /// </summary>
    internal sealed partial class DRIniInfFileExplorerForm : DRBaseForm
    {
        #region Object Tags

        #region Control Identifiers and Accessors

        #region Access Accessor

        /// <summary>
        /// The field is used to access the main form from within the form in which it has been declared.
        /// </summary>
        private DRMainForm drMainForm;
        
        #endregion Access Accessor

        #endregion Control Identifiers and Accessors

        #endregion Object Tags

        #region  Controls Object Variable Declarations

        private System.ComponentModel.IContainer components;
        private DRStatusStripClass drStatusStripClassSelectedINIINFFileInformation;
        private DRButtonClass drButtonClassClose;
        private DRMenuStripClass drMenuStripClassMainMenu;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenINIINFFile;
        private DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassCloseWindow;
        private DRINIINFFileExplorerClass driniinfFileExplorerClassSelectedInfIniFile;
        private DRLabelClass drLabelClassOpenedINIINFFilePath;
        private DRTabControlClass drTabControlClassSelectedInfIniFileProperties;
        private DRTabPageClass tabPageINIINFFileLayout;
        private DRTabPageClass tabPageINIINFFileInformation;
        private DRPropertyGridClass drPropertyGridClassSelectedInfIniFileInformation;
        private DRButtonClass drButtonClassOpenINIINFFile;
        private DRTextBoxClass drTextBoxClassSelectedINIINFFilePath;
        private OpenFileDialog openFileDialogINIINFFile;
        private ImageList imageListINIINFFileImages;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFileName;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFileNameInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFileSize;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFileSizeInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassNumberOfSections;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassNumberOfSectionsInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassSelectedSection;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassSelectedSectionInfo;
        private DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DRToolStripMenuItemClass topmostToolStripMenuItem;
        
        #endregion  Controls Object Variable Declarations

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Disposes of all Unsafe Unmanaged Objects required by the Windows Forms Application and DLLs.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (disposing && (components != null))
            {
                // Dispose the Unsafe Low-Level Resources that Require Disposal.
                components.Dispose();
            }

            // Necessary to call the base Windows Form Disposal Method.
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRIniInfFileExplorerForm));
            this.drStatusStripClassSelectedINIINFFileInformation = new DeviceRemover.Classes.DRStatusStripClass();
            this.drToolStripStatusLabelClassFileName = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFileNameInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFileSize = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassFileSizeInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassNumberOfSections = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassNumberOfSectionsInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassSelectedSection = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassSelectedSectionInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.drButtonClassClose = new DeviceRemover.Classes.DRButtonClass();
            this.drMenuStripClassMainMenu = new DeviceRemover.Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassOpenINIINFFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassCloseWindow = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.driniinfFileExplorerClassSelectedInfIniFile = new DeviceRemover.Classes.DRINIINFFileExplorerClass();
            this.drLabelClassOpenedINIINFFilePath = new DeviceRemover.Classes.DRLabelClass();
            this.drTabControlClassSelectedInfIniFileProperties = new DeviceRemover.Classes.DRTabControlClass();
            this.tabPageINIINFFileLayout = new DeviceRemover.Classes.DRTabPageClass();
            this.tabPageINIINFFileInformation = new DeviceRemover.Classes.DRTabPageClass();
            this.drPropertyGridClassSelectedInfIniFileInformation = new DeviceRemover.Classes.DRPropertyGridClass();
            this.imageListINIINFFileImages = new System.Windows.Forms.ImageList(this.components);
            this.drButtonClassOpenINIINFFile = new DeviceRemover.Classes.DRButtonClass();
            this.drTextBoxClassSelectedINIINFFilePath = new DeviceRemover.Classes.DRTextBoxClass();
            this.openFileDialogINIINFFile = new System.Windows.Forms.OpenFileDialog();
            this.drStatusStripClassSelectedINIINFFileInformation.SuspendLayout();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.drTabControlClassSelectedInfIniFileProperties.SuspendLayout();
            this.tabPageINIINFFileLayout.SuspendLayout();
            this.tabPageINIINFFileInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // drStatusStripClassSelectedINIINFFileInformation
            // 
            this.drStatusStripClassSelectedINIINFFileInformation.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.drStatusStripClassSelectedINIINFFileInformation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripStatusLabelClassFileName,
            this.drToolStripStatusLabelClassFileNameInfo,
            this.drToolStripStatusLabelClassFileSize,
            this.drToolStripStatusLabelClassFileSizeInfo,
            this.drToolStripStatusLabelClassNumberOfSections,
            this.drToolStripStatusLabelClassNumberOfSectionsInfo,
            this.drToolStripStatusLabelClassSelectedSection,
            this.drToolStripStatusLabelClassSelectedSectionInfo});
            this.drStatusStripClassSelectedINIINFFileInformation.Location = new System.Drawing.Point(0, 460);
            this.drStatusStripClassSelectedINIINFFileInformation.Name = "drStatusStripClassSelectedINIINFFileInformation";
            this.drStatusStripClassSelectedINIINFFileInformation.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drStatusStripClassSelectedINIINFFileInformation.ShowItemToolTips = true;
            this.drStatusStripClassSelectedINIINFFileInformation.Size = new System.Drawing.Size(637, 22);
            this.drStatusStripClassSelectedINIINFFileInformation.TabIndex = 0;
            this.drStatusStripClassSelectedINIINFFileInformation.TagEx = null;
            // 
            // drToolStripStatusLabelClassFileName
            // 
            this.drToolStripStatusLabelClassFileName.Name = "drToolStripStatusLabelClassFileName";
            this.drToolStripStatusLabelClassFileName.Size = new System.Drawing.Size(57, 17);
            this.drToolStripStatusLabelClassFileName.TagEx = null;
            this.drToolStripStatusLabelClassFileName.Text = "File Name:";
            // 
            // drToolStripStatusLabelClassFileNameInfo
            // 
            this.drToolStripStatusLabelClassFileNameInfo.ForeColor = System.Drawing.Color.Green;
            this.drToolStripStatusLabelClassFileNameInfo.Name = "drToolStripStatusLabelClassFileNameInfo";
            this.drToolStripStatusLabelClassFileNameInfo.Size = new System.Drawing.Size(11, 17);
            this.drToolStripStatusLabelClassFileNameInfo.TagEx = null;
            this.drToolStripStatusLabelClassFileNameInfo.Text = "-";
            // 
            // drToolStripStatusLabelClassFileSize
            // 
            this.drToolStripStatusLabelClassFileSize.Name = "drToolStripStatusLabelClassFileSize";
            this.drToolStripStatusLabelClassFileSize.Size = new System.Drawing.Size(49, 17);
            this.drToolStripStatusLabelClassFileSize.TagEx = null;
            this.drToolStripStatusLabelClassFileSize.Text = "File Size:";
            // 
            // drToolStripStatusLabelClassFileSizeInfo
            // 
            this.drToolStripStatusLabelClassFileSizeInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.drToolStripStatusLabelClassFileSizeInfo.Name = "drToolStripStatusLabelClassFileSizeInfo";
            this.drToolStripStatusLabelClassFileSizeInfo.Size = new System.Drawing.Size(11, 17);
            this.drToolStripStatusLabelClassFileSizeInfo.TagEx = null;
            this.drToolStripStatusLabelClassFileSizeInfo.Text = "-";
            // 
            // drToolStripStatusLabelClassNumberOfSections
            // 
            this.drToolStripStatusLabelClassNumberOfSections.Name = "drToolStripStatusLabelClassNumberOfSections";
            this.drToolStripStatusLabelClassNumberOfSections.Size = new System.Drawing.Size(104, 17);
            this.drToolStripStatusLabelClassNumberOfSections.TagEx = null;
            this.drToolStripStatusLabelClassNumberOfSections.Text = "Number of Sections:";
            // 
            // drToolStripStatusLabelClassNumberOfSectionsInfo
            // 
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.Name = "drToolStripStatusLabelClassNumberOfSectionsInfo";
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.Size = new System.Drawing.Size(11, 17);
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.TagEx = null;
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.Text = "-";
            // 
            // drToolStripStatusLabelClassSelectedSection
            // 
            this.drToolStripStatusLabelClassSelectedSection.Name = "drToolStripStatusLabelClassSelectedSection";
            this.drToolStripStatusLabelClassSelectedSection.Size = new System.Drawing.Size(90, 17);
            this.drToolStripStatusLabelClassSelectedSection.TagEx = null;
            this.drToolStripStatusLabelClassSelectedSection.Text = "Selected Section:";
            // 
            // drToolStripStatusLabelClassSelectedSectionInfo
            // 
            this.drToolStripStatusLabelClassSelectedSectionInfo.ForeColor = System.Drawing.Color.Green;
            this.drToolStripStatusLabelClassSelectedSectionInfo.Name = "drToolStripStatusLabelClassSelectedSectionInfo";
            this.drToolStripStatusLabelClassSelectedSectionInfo.Size = new System.Drawing.Size(11, 17);
            this.drToolStripStatusLabelClassSelectedSectionInfo.TagEx = null;
            this.drToolStripStatusLabelClassSelectedSectionInfo.Text = "-";
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassClose.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassClose.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassClose.Location = new System.Drawing.Point(550, 426);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassClose.TabIndex = 1;
            this.drButtonClassClose.TagEx = null;
            this.drButtonClassClose.Text = "&Hide";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new System.EventHandler(this.drButtonClassClose_Click);
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.drToolStripMenuItemClassView});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(637, 24);
            this.drMenuStripClassMainMenu.TabIndex = 2;
            this.drMenuStripClassMainMenu.TagEx = null;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassOpenINIINFFile,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassCloseWindow});
            this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.TagEx = null;
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassOpenINIINFFile
            // 
            this.drToolStripMenuItemClassOpenINIINFFile.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.drToolStripMenuItemClassOpenINIINFFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenINIINFFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassOpenINIINFFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassOpenINIINFFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassOpenINIINFFile.Name = "drToolStripMenuItemClassOpenINIINFFile";
            this.drToolStripMenuItemClassOpenINIINFFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.drToolStripMenuItemClassOpenINIINFFile.Size = new System.Drawing.Size(217, 22);
            this.drToolStripMenuItemClassOpenINIINFFile.TagEx = null;
            this.drToolStripMenuItemClassOpenINIINFFile.Text = "Open INI / INF file ...";
            this.drToolStripMenuItemClassOpenINIINFFile.Click += new System.EventHandler(this.drToolStripMenuItemClassOpenINIINFFile_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(214, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassCloseWindow
            // 
            this.drToolStripMenuItemClassCloseWindow.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassCloseWindow.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassCloseWindow.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassCloseWindow.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassCloseWindow.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassCloseWindow.Name = "drToolStripMenuItemClassCloseWindow";
            this.drToolStripMenuItemClassCloseWindow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.drToolStripMenuItemClassCloseWindow.Size = new System.Drawing.Size(217, 22);
            this.drToolStripMenuItemClassCloseWindow.TagEx = null;
            this.drToolStripMenuItemClassCloseWindow.Text = "&Hide";
            this.drToolStripMenuItemClassCloseWindow.Click += new System.EventHandler(this.drToolStripMenuItemClassCloseWindow_Click);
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
            this.topmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = global::DeviceRemover.Properties.Resources.DRPinToParent;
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
            // driniinfFileExplorerClassSelectedInfIniFile
            // 
            this.driniinfFileExplorerClassSelectedInfIniFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.driniinfFileExplorerClassSelectedInfIniFile.INFINIFilePath = null;
            this.driniinfFileExplorerClassSelectedInfIniFile.Location = new System.Drawing.Point(3, 3);
            this.driniinfFileExplorerClassSelectedInfIniFile.Name = "driniinfFileExplorerClassSelectedInfIniFile";
            this.driniinfFileExplorerClassSelectedInfIniFile.Size = new System.Drawing.Size(599, 360);
            this.driniinfFileExplorerClassSelectedInfIniFile.TabIndex = 3;
            this.driniinfFileExplorerClassSelectedInfIniFile.TagEx = null;
            this.driniinfFileExplorerClassSelectedInfIniFile.InfIniFileSectionSelected += new DeviceRemover.Classes.DRINIINFFileExplorerClass.InfIniFileSectionSelectedDelegate(this.driniinfFileExplorerClassSelectedInfIniFile_InfIniFileSectionSelected);
            // 
            // drLabelClassOpenedINIINFFilePath
            // 
            this.drLabelClassOpenedINIINFFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drLabelClassOpenedINIINFFilePath.AutoSize = true;
            this.drLabelClassOpenedINIINFFilePath.Location = new System.Drawing.Point(12, 431);
            this.drLabelClassOpenedINIINFFilePath.Name = "drLabelClassOpenedINIINFFilePath";
            this.drLabelClassOpenedINIINFFilePath.Size = new System.Drawing.Size(137, 13);
            this.drLabelClassOpenedINIINFFilePath.TabIndex = 5;
            this.drLabelClassOpenedINIINFFilePath.TagEx = null;
            this.drLabelClassOpenedINIINFFilePath.Text = "Opened INI / INF File Path:";
            // 
            // drTabControlClassSelectedInfIniFileProperties
            // 
            this.drTabControlClassSelectedInfIniFileProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTabControlClassSelectedInfIniFileProperties.Controls.Add(this.tabPageINIINFFileLayout);
            this.drTabControlClassSelectedInfIniFileProperties.Controls.Add(this.tabPageINIINFFileInformation);
            this.drTabControlClassSelectedInfIniFileProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassSelectedInfIniFileProperties.HotTrack = true;
            this.drTabControlClassSelectedInfIniFileProperties.ImageList = this.imageListINIINFFileImages;
            this.drTabControlClassSelectedInfIniFileProperties.Location = new System.Drawing.Point(12, 27);
            this.drTabControlClassSelectedInfIniFileProperties.Name = "drTabControlClassSelectedInfIniFileProperties";
            this.drTabControlClassSelectedInfIniFileProperties.SelectedIndex = 0;
            this.drTabControlClassSelectedInfIniFileProperties.ShowToolTips = true;
            this.drTabControlClassSelectedInfIniFileProperties.Size = new System.Drawing.Size(613, 393);
            this.drTabControlClassSelectedInfIniFileProperties.TabIndex = 6;
            this.drTabControlClassSelectedInfIniFileProperties.TagEx = null;
            // 
            // tabPageINIINFFileLayout
            // 
            this.tabPageINIINFFileLayout.Controls.Add(this.driniinfFileExplorerClassSelectedInfIniFile);
            this.tabPageINIINFFileLayout.ImageIndex = 0;
            this.tabPageINIINFFileLayout.Location = new System.Drawing.Point(4, 23);
            this.tabPageINIINFFileLayout.Name = "tabPageINIINFFileLayout";
            this.tabPageINIINFFileLayout.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageINIINFFileLayout.Size = new System.Drawing.Size(605, 366);
            this.tabPageINIINFFileLayout.TabIndex = 0;
            this.tabPageINIINFFileLayout.TagEx = null;
            this.tabPageINIINFFileLayout.Text = "INI / INF file Layout";
            this.tabPageINIINFFileLayout.UseVisualStyleBackColor = true;
            // 
            // tabPageINIINFFileInformation
            // 
            this.tabPageINIINFFileInformation.Controls.Add(this.drPropertyGridClassSelectedInfIniFileInformation);
            this.tabPageINIINFFileInformation.ImageIndex = 0;
            this.tabPageINIINFFileInformation.Location = new System.Drawing.Point(4, 23);
            this.tabPageINIINFFileInformation.Name = "tabPageINIINFFileInformation";
            this.tabPageINIINFFileInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageINIINFFileInformation.Size = new System.Drawing.Size(605, 366);
            this.tabPageINIINFFileInformation.TabIndex = 1;
            this.tabPageINIINFFileInformation.TagEx = null;
            this.tabPageINIINFFileInformation.Text = "INI / INF file Information";
            this.tabPageINIINFFileInformation.UseVisualStyleBackColor = true;
            // 
            // drPropertyGridClassSelectedInfIniFileInformation
            // 
            this.drPropertyGridClassSelectedInfIniFileInformation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassSelectedInfIniFileInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassSelectedInfIniFileInformation.Enabled = false;
            this.drPropertyGridClassSelectedInfIniFileInformation.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassSelectedInfIniFileInformation.Name = "drPropertyGridClassSelectedInfIniFileInformation";
            this.drPropertyGridClassSelectedInfIniFileInformation.Size = new System.Drawing.Size(599, 360);
            this.drPropertyGridClassSelectedInfIniFileInformation.TabIndex = 0;
            this.drPropertyGridClassSelectedInfIniFileInformation.TagEx = null;
            // 
            // imageListINIINFFileImages
            // 
            this.imageListINIINFFileImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListINIINFFileImages.ImageStream")));
            this.imageListINIINFFileImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListINIINFFileImages.Images.SetKeyName(0, "DRIniFile.ico");
            // 
            // drButtonClassOpenINIINFFile
            // 
            this.drButtonClassOpenINIINFFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassOpenINIINFFile.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassOpenINIINFFile.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassOpenINIINFFile.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassOpenINIINFFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassOpenINIINFFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassOpenINIINFFile.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.drButtonClassOpenINIINFFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassOpenINIINFFile.Location = new System.Drawing.Point(463, 426);
            this.drButtonClassOpenINIINFFile.Name = "drButtonClassOpenINIINFFile";
            this.drButtonClassOpenINIINFFile.Size = new System.Drawing.Size(81, 23);
            this.drButtonClassOpenINIINFFile.TabIndex = 7;
            this.drButtonClassOpenINIINFFile.TagEx = null;
            this.drButtonClassOpenINIINFFile.Text = "Open ...";
            this.drButtonClassOpenINIINFFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.drButtonClassOpenINIINFFile.UseVisualStyleBackColor = true;
            this.drButtonClassOpenINIINFFile.Click += new System.EventHandler(this.drButtonClassOpenINIINFFile_Click);
            // 
            // drTextBoxClassSelectedINIINFFilePath
            // 
            this.drTextBoxClassSelectedINIINFFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassSelectedINIINFFilePath.EmptyTextMessage = null;
            this.drTextBoxClassSelectedINIINFFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassSelectedINIINFFilePath.Location = new System.Drawing.Point(156, 428);
            this.drTextBoxClassSelectedINIINFFilePath.Name = "drTextBoxClassSelectedINIINFFilePath";
            this.drTextBoxClassSelectedINIINFFilePath.ReadOnly = true;
            this.drTextBoxClassSelectedINIINFFilePath.Size = new System.Drawing.Size(301, 20);
            this.drTextBoxClassSelectedINIINFFilePath.TabIndex = 8;
            this.drTextBoxClassSelectedINIINFFilePath.TagEx = null;
            // 
            // openFileDialogINIINFFile
            // 
            this.openFileDialogINIINFFile.Filter = "Inf files (*.inf)|*.inf|InI files (*.ini)|*.ini|All files|*";
            this.openFileDialogINIINFFile.FilterIndex = 0;
            this.openFileDialogINIINFFile.SupportMultiDottedExtensions = true;
            // 
            // DRINIINFFileExplorerForm
            // 
            this.AcceptButton = this.drButtonClassOpenINIINFFile;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassClose;
            this.ClientSize = new System.Drawing.Size(637, 482);
            this.Controls.Add(this.drTextBoxClassSelectedINIINFFilePath);
            this.Controls.Add(this.drButtonClassOpenINIINFFile);
            this.Controls.Add(this.drTabControlClassSelectedInfIniFileProperties);
            this.Controls.Add(this.drLabelClassOpenedINIINFFilePath);
            this.Controls.Add(this.drButtonClassClose);
            this.Controls.Add(this.drStatusStripClassSelectedINIINFFileInformation);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.drMenuStripClassMainMenu;
            this.Name = "DRIniInfFileExplorerForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "-";
            this.VisibleChanged += new System.EventHandler(this.DRINIINFFileExplorerForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRINIINFFileExplorerForm_FormClosing);
            this.drStatusStripClassSelectedINIINFFileInformation.ResumeLayout(false);
            this.drStatusStripClassSelectedINIINFFileInformation.PerformLayout();
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.drTabControlClassSelectedInfIniFileProperties.ResumeLayout(false);
            this.tabPageINIINFFileLayout.ResumeLayout(false);
            this.tabPageINIINFFileInformation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Forms Designer Generated Code
    }
}
