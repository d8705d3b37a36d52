/*
 * Shows a chosen INI or INF file in an explorer control, with the file's FileInfo in a property
 * grid and its name, size, section count and selected section in a status strip. The constructor
 * stores the main form, builds the controls, then sets the caption, placeholder text and dialog
 * folder and runs the pin handler. The File menu item and the Open button both lead to
 * OpenINIINFFile, which hands the chosen path to the explorer control and fills the status strip.
 * Closing by the user only hides the form, and each visibility change is mirrored on the main
 * form's menu item.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using DeviceRemover;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    internal class DRINIINFFileExplorerForm : DRBaseForm
    {
        /// <summary>
        /// Main form that owns this window; it supplies the menu item kept in step with visibility,
        /// the TopMost value, the message log, the pin target and the owner for the exception
        /// dialog.
        /// </summary>
        private DRMainForm drMainForm;

        #region Initialize Components ...
        
        /// <summary>
        /// Disposing the components container also frees the image list created with it, before the
        /// base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Initialize DRINIINFFileExplorerForm Components ...
        private System.ComponentModel.IContainer components;
        private DRStatusStripClass drStatusStripClassSelectedINIINFFileInformation;
        private DRButtonClass drButtonClassClose;
        private DRMenuStripClass drMenuStripClassMainMenu;
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClass1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenINIINFFile;
        private DeviceRemover.Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;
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
        private DeviceRemover.Classes.DRToolStripMenuItemClass drToolStripMenuItemClass2;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFileName;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFileNameInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFileSize;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassFileSizeInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassNumberOfSections;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassNumberOfSectionsInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassSelectedSection;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassSelectedSectionInfo;
        private DRToolStripMenuItemClass topmostToolStripMenuItem;

        /// <summary>
        /// Designer layout and event wiring. AcceptButton is the Open button and CancelButton is
        /// the Hide button, so Enter opens the file dialog and Escape hides the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRINIINFFileExplorerForm));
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
            this.drToolStripMenuItemClass1 = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassOpenINIINFFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassCloseWindow = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClass2 = new DeviceRemover.Classes.DRToolStripMenuItemClass();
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
            this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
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
            this.drToolStripStatusLabelClassFileName.Size = new System.Drawing.Size(63, 17);
            this.drToolStripStatusLabelClassFileName.TagEx = null;
            this.drToolStripStatusLabelClassFileName.Text = "File Name:";
            //
            // drToolStripStatusLabelClassFileNameInfo
            //
            this.drToolStripStatusLabelClassFileNameInfo.ForeColor = System.Drawing.Color.Green;
            this.drToolStripStatusLabelClassFileNameInfo.Name = "drToolStripStatusLabelClassFileNameInfo";
            this.drToolStripStatusLabelClassFileNameInfo.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelClassFileNameInfo.TagEx = null;
            this.drToolStripStatusLabelClassFileNameInfo.Text = "-";
            //
            // drToolStripStatusLabelClassFileSize
            //
            this.drToolStripStatusLabelClassFileSize.Name = "drToolStripStatusLabelClassFileSize";
            this.drToolStripStatusLabelClassFileSize.Size = new System.Drawing.Size(51, 17);
            this.drToolStripStatusLabelClassFileSize.TagEx = null;
            this.drToolStripStatusLabelClassFileSize.Text = "File Size:";
            //
            // drToolStripStatusLabelClassFileSizeInfo
            //
            this.drToolStripStatusLabelClassFileSizeInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.drToolStripStatusLabelClassFileSizeInfo.Name = "drToolStripStatusLabelClassFileSizeInfo";
            this.drToolStripStatusLabelClassFileSizeInfo.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelClassFileSizeInfo.TagEx = null;
            this.drToolStripStatusLabelClassFileSizeInfo.Text = "-";
            //
            // drToolStripStatusLabelClassNumberOfSections
            //
            this.drToolStripStatusLabelClassNumberOfSections.Name = "drToolStripStatusLabelClassNumberOfSections";
            this.drToolStripStatusLabelClassNumberOfSections.Size = new System.Drawing.Size(115, 17);
            this.drToolStripStatusLabelClassNumberOfSections.TagEx = null;
            this.drToolStripStatusLabelClassNumberOfSections.Text = "Number of Sections:";
            //
            // drToolStripStatusLabelClassNumberOfSectionsInfo
            //
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.Name = "drToolStripStatusLabelClassNumberOfSectionsInfo";
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.TagEx = null;
            this.drToolStripStatusLabelClassNumberOfSectionsInfo.Text = "-";
            //
            // drToolStripStatusLabelClassSelectedSection
            //
            this.drToolStripStatusLabelClassSelectedSection.Name = "drToolStripStatusLabelClassSelectedSection";
            this.drToolStripStatusLabelClassSelectedSection.Size = new System.Drawing.Size(96, 17);
            this.drToolStripStatusLabelClassSelectedSection.TagEx = null;
            this.drToolStripStatusLabelClassSelectedSection.Text = "Selected Section:";
            //
            // drToolStripStatusLabelClassSelectedSectionInfo
            //
            this.drToolStripStatusLabelClassSelectedSectionInfo.ForeColor = System.Drawing.Color.Green;
            this.drToolStripStatusLabelClassSelectedSectionInfo.Name = "drToolStripStatusLabelClassSelectedSectionInfo";
            this.drToolStripStatusLabelClassSelectedSectionInfo.Size = new System.Drawing.Size(12, 17);
            this.drToolStripStatusLabelClassSelectedSectionInfo.TagEx = null;
            this.drToolStripStatusLabelClassSelectedSectionInfo.Text = "-";
            //
            // drButtonClassClose
            //
            this.drButtonClassClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassClose.Image = DeviceRemover.Properties.Resources.DRExit;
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
            this.drToolStripMenuItemClass1,
            this.drToolStripMenuItemClass2});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(637, 24);
            this.drMenuStripClassMainMenu.TabIndex = 2;
            this.drMenuStripClassMainMenu.TagEx = null;
            //
            // drToolStripMenuItemClass1
            //
            this.drToolStripMenuItemClass1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassOpenINIINFFile,
            this.drToolStripSeparatorClass1,
            this.drToolStripMenuItemClassCloseWindow});
            this.drToolStripMenuItemClass1.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClass1.Name = "drToolStripMenuItemClass1";
            this.drToolStripMenuItemClass1.Size = new System.Drawing.Size(37, 20);
            this.drToolStripMenuItemClass1.TagEx = null;
            this.drToolStripMenuItemClass1.Text = "&File";
            //
            // drToolStripMenuItemClassOpenINIINFFile
            //
            this.drToolStripMenuItemClassOpenINIINFFile.Image = DeviceRemover.Properties.Resources.DROpenFolder;
            this.drToolStripMenuItemClassOpenINIINFFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenINIINFFile.Name = "drToolStripMenuItemClassOpenINIINFFile";
            this.drToolStripMenuItemClassOpenINIINFFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.drToolStripMenuItemClassOpenINIINFFile.Size = new System.Drawing.Size(226, 22);
            this.drToolStripMenuItemClassOpenINIINFFile.TagEx = null;
            this.drToolStripMenuItemClassOpenINIINFFile.Text = "Open INI / INF File ...";
            this.drToolStripMenuItemClassOpenINIINFFile.Click += new System.EventHandler(this.drToolStripMenuItemClassOpenINIINFFile_Click);
            //
            // drToolStripSeparatorClass1
            //
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(223, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            //
            // drToolStripMenuItemClassCloseWindow
            //
            this.drToolStripMenuItemClassCloseWindow.Image = DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassCloseWindow.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassCloseWindow.Name = "drToolStripMenuItemClassCloseWindow";
            this.drToolStripMenuItemClassCloseWindow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.drToolStripMenuItemClassCloseWindow.Size = new System.Drawing.Size(226, 22);
            this.drToolStripMenuItemClassCloseWindow.TagEx = null;
            this.drToolStripMenuItemClassCloseWindow.Text = "&Hide";
            this.drToolStripMenuItemClassCloseWindow.Click += new System.EventHandler(this.drToolStripMenuItemClassCloseWindow_Click);
            //
            // drToolStripMenuItemClass2
            //
            this.drToolStripMenuItemClass2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent});
            this.drToolStripMenuItemClass2.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClass2.Name = "drToolStripMenuItemClass2";
            this.drToolStripMenuItemClass2.Size = new System.Drawing.Size(44, 20);
            this.drToolStripMenuItemClass2.TagEx = null;
            this.drToolStripMenuItemClass2.Text = "&View";
            //
            // drToolStripMenuItemClassPinFormToParent
            //
            this.drToolStripMenuItemClassPinFormToParent.Image = DeviceRemover.Properties.Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(173, 22);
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
            this.driniinfFileExplorerClassSelectedInfIniFile.InfIniFileNodesGenerationStarted += new DeviceRemover.Classes.DRINIINFFileExplorerClass.InfIniFileNodesGenerationStartedDelegate(this.driniinfFileExplorerClassSelectedInfIniFile_InfIniFileNodesGenerationStarted);
            this.driniinfFileExplorerClassSelectedInfIniFile.InfIniFileSectionSelected += new DeviceRemover.Classes.DRINIINFFileExplorerClass.InfIniFileSectionSelectedDelegate(this.driniinfFileExplorerClassSelectedInfIniFile_InfIniFileSectionSelected);
            this.driniinfFileExplorerClassSelectedInfIniFile.InfIniFileNodesGenerationFinished += new DeviceRemover.Classes.DRINIINFFileExplorerClass.InfIniFileNodesGenerationFinishedDelegate(this.driniinfFileExplorerClassSelectedInfIniFile_InfIniFileNodesGenerationFinished);
            this.driniinfFileExplorerClassSelectedInfIniFile.InfIniFileSectionLoaded += new DeviceRemover.Classes.DRINIINFFileExplorerClass.InfIniFileSectionLoadedDelegate(this.driniinfFileExplorerClassSelectedInfIniFile_InfIniFileSectionLoaded);
            //
            // drLabelClassOpenedINIINFFilePath
            //
            this.drLabelClassOpenedINIINFFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drLabelClassOpenedINIINFFilePath.AutoSize = true;
            this.drLabelClassOpenedINIINFFilePath.Location = new System.Drawing.Point(12, 431);
            this.drLabelClassOpenedINIINFFilePath.Name = "drLabelClassOpenedINIINFFilePath";
            this.drLabelClassOpenedINIINFFilePath.Size = new System.Drawing.Size(138, 13);
            this.drLabelClassOpenedINIINFFilePath.TabIndex = 5;
            this.drLabelClassOpenedINIINFFilePath.TagEx = null;
            this.drLabelClassOpenedINIINFFilePath.Text = "Opened INI / INF FIle Path:";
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
            this.tabPageINIINFFileLayout.Text = "INI / INF File Layout";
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
            this.tabPageINIINFFileInformation.Text = "INI / INF File Information";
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
            this.drButtonClassOpenINIINFFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassOpenINIINFFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassOpenINIINFFile.Image = DeviceRemover.Properties.Resources.DROpenFolder;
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
            this.openFileDialogINIINFFile.Filter = "Inf files (*.inf)|*.inf|InI files (*.ini)|*.ini|All files (*.*)|*.*";
            this.openFileDialogINIINFFile.FilterIndex = 0;
            this.openFileDialogINIINFFile.SupportMultiDottedExtensions = true;
            //
            // topmostToolStripMenuItem
            //
            this.topmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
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
            this.Name = "DRINIINFFileExplorerForm";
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
        #endregion
        #region Initialize DRINIINFFileExplorerForm ...

        public DRINIINFFileExplorerForm(DRMainForm drmainForm)
        {
            // Assigned before anything else because the startup pin click and the VisibleChanged
            // handler both read drMainForm.
            drMainForm = drmainForm;

            InitializeComponent();

            InitializeStartupData();
        }

        private void InitializeStartupData()
        {
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - INI / INF File Explorer ...";

            driniinfFileExplorerClassSelectedInfIniFile.RichTextBoxINFINIFileContent.Text =
                "Please select a INI / INF File to load ...";
            // The dialog title reuses the placeholder text just put in the explorer's content box.
            openFileDialogINIINFFile.Title = driniinfFileExplorerClassSelectedInfIniFile.RichTextBoxINFINIFileContent.Text;
            openFileDialogINIINFFile.InitialDirectory = DRStaticData.WindowsEnvironment.WindowsINFDirectory;

            // Simulating the click sends startup through the same PinFormToParent call and menu
            // item as a user click.
            drToolStripMenuItemClassPinFormToParent.PerformClick();
        }
        #endregion
        #region DRINIINFFileExplorerForm Events ...

        private void DRINIINFFileExplorerForm_VisibleChanged(object sender, EventArgs e)
        {
            // TopMost is copied from the main form on every show or hide, so a Topmost toggle made
            // here is replaced the next time visibility changes.
            drMainForm.drToolStripMenuItemClassINIINFFileExplorer.Checked = Visible;
            TopMost = drMainForm.TopMost;
        }

        private void DRINIINFFileExplorerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close goes ahead only when the owner closes, Windows shuts down,
            // Application.Exit is called or Task Manager ends it. Other closes, including the
            // Close calls from the Hide button and menu, are cancelled and the form is hidden, so
            // the instance stays alive and can be shown again.
            if (e.CloseReason != CloseReason.FormOwnerClosing &&
                e.CloseReason != CloseReason.WindowsShutDown &&
                e.CloseReason != CloseReason.ApplicationExitCall &&
                e.CloseReason != CloseReason.TaskManagerClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            // Close passes through FormClosing, which cancels it and hides the form.
            Close();
        }
        #endregion

        #region DRINIINFFileExplorerForm Menus ...

        private void drToolStripMenuItemClassOpenINIINFFile_Click(object sender, EventArgs e)
        {
            // The menu item forwards to the button, so both use one opening path.
            drButtonClassOpenINIINFFile.PerformClick();
        }
        #endregion

        #region "File" Menu Items Click Events ...

        private void drToolStripMenuItemClassCloseWindow_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #region "Select INI/INF File" Button Click Event ...

        private void drButtonClassOpenINIINFFile_Click(object sender, EventArgs e)
        {
            OpenINIINFFile();
        }

        private void OpenINIINFFile()
        {
            String SelectedINFINIFilePath;
            String SelectedINFINIFileName;
            FileInfo SelectedINFIniFile;

            try
            {
                // On Cancel nothing is changed; any other dialog result loads the chosen file.
                if (openFileDialogINIINFFile.ShowDialog() != DialogResult.Cancel)
                {
                    SelectedINFINIFilePath = openFileDialogINIINFFile.FileName;
                    SelectedINFINIFileName = Path.GetFileName(SelectedINFINIFilePath);

                    drTextBoxClassSelectedINIINFFilePath.Text = "Loading File, please wait ...";

                    // The FileInfo feeds both the property grid and the size text below; reading
                    // its Length throws FileNotFoundException if the file is gone, which the catch
                    // handles.
                    SelectedINFIniFile = new FileInfo(SelectedINFINIFilePath);

                    drPropertyGridClassSelectedInfIniFileInformation.SelectedObject = SelectedINFIniFile;

                    // The section count is read only after the explorer has been given the new
                    // path.
                    driniinfFileExplorerClassSelectedInfIniFile.INFINIFilePath = SelectedINFINIFilePath;
                    drTextBoxClassSelectedINIINFFilePath.Text = SelectedINFINIFilePath;

                    drToolStripStatusLabelClassNumberOfSectionsInfo.Text = driniinfFileExplorerClassSelectedInfIniFile.InfIniFileSectionsCount.ToString();

                    // Picks the unit from the byte length: 512 gives "512.00 Bytes", exactly 1024
                    // still stays in bytes, 2048 gives 2048 / 1024.0 = "2.00 Kilo-Bytes", and
                    // 3145728 gives 3145728 / 1048576.0 = "3.00 Mega-Bytes". N2 formatting follows
                    // the current culture.
                    if (SelectedINFIniFile.Length <= 1024)
                    {
                        drToolStripStatusLabelClassFileSizeInfo.Text = SelectedINFIniFile.Length.ToString("N2") + " Bytes";
                    }
                    else if (SelectedINFIniFile.Length > 1024 && SelectedINFIniFile.Length < 1048576)
                    {
                        drToolStripStatusLabelClassFileSizeInfo.Text = (SelectedINFIniFile.Length / 1024.0).ToString("N2") + " Kilo-Bytes";
                    }
                    else
                    {
                        drToolStripStatusLabelClassFileSizeInfo.Text = (SelectedINFIniFile.Length / 1048576.0).ToString("N2") + " Mega-Bytes";
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the grid is cleared and the message replaces the file content.
                // The full exception goes to debug output, the short message to the main form's
                // log, and then a modal exception form shows it with this stack trace.
                drPropertyGridClassSelectedInfIniFileInformation.SelectedObject = null;
                driniinfFileExplorerClassSelectedInfIniFile.RichTextBoxINFINIFileContent.Text = ex.Message;

                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n"+ex.ToString()+"\n");
                drMainForm.WriteMessageLog("Error: " + ex.Message);

                DRExceptionForm drExceptionForm =
                    new DRExceptionForm(drMainForm, ex, new StackTrace(true));
                drExceptionForm.ShowDialog();
            }
        }
        #endregion
        #region driniinfFileExplorerClassSelectedInfIniFile Events ...

        private void driniinfFileExplorerClassSelectedInfIniFile_InfIniFileSectionSelected(string SectionName)
        {
            // Shows the section name reported by the explorer control's selection event.
            drToolStripStatusLabelClassSelectedSectionInfo.Text = SectionName;
        }

        private void driniinfFileExplorerClassSelectedInfIniFile_InfIniFileNodesGenerationFinished()
        {
        }

        private void driniinfFileExplorerClassSelectedInfIniFile_InfIniFileNodesGenerationStarted()
        {
        }

        private void driniinfFileExplorerClassSelectedInfIniFile_InfIniFileSectionLoaded(string SectionName)
        {

        }
        #endregion

        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            // Pinning is delegated with this menu item, through which the helper can reflect the
            // pin state.
            DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
        }

        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles this form's TopMost through the shared helper; VisibleChanged later resets
            // it to the main form's value.
            DRStaticMethods.ControlOperations.ToggleFormTopmost(this, topmostToolStripMenuItem);
        }
    }
}
