using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Principal;
using DeviceRemover.Classes;
using DeviceRemover.Properties;
using DRDataStructures = DeviceRemover.Globals.DRDataStructures;


namespace DeviceRemover.Forms
{
   internal sealed partial class DRApplicationOptionsForm : DRBaseForm
   {
      
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null) components.Dispose();
         }
         base.Dispose(disposing);
      }


      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRApplicationOptionsForm));
         drButtonClassCancel = new DRButtonClass();
         drButtonClassSave = new DRButtonClass();
         drButtonClassImport = new DRButtonClass();
         drButtonClassExport = new DRButtonClass();
         drGroupBoxClassApplicationOptionsSettings = new DRGroupBoxClass();
         drPropertyGridClassApplicationOptionsSettings = new DRPropertyGridClass();
         openFileDialogImport = new System.Windows.Forms.OpenFileDialog();
         saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();

         fileDrToolStripMenuItemClass = new DRToolStripMenuItemClass();
         saveDrToolStripMenuItemClass = new DRToolStripMenuItemClass();
         drToolStripSeparatorClass1 = new DRToolStripSeparatorClass();
         importDrToolStripMenuItemClass = new DRToolStripMenuItemClass();
         exportDrToolStripMenuItemClass = new DRToolStripMenuItemClass();
         drToolStripSeparatorClass2 = new DRToolStripSeparatorClass();
         closeDrToolStripMenuItemClass = new DRToolStripMenuItemClass();

         toolsDrToolStripMenuItemClass = new DRToolStripMenuItemClass();
         editConfigdrToolStripMenuItemClass = new DRToolStripMenuItemClass();

         editConfigFiledrButtonClass = new DRButtonClass();
         drTabControlClassApplicationOptions = new DRTabControlClass();
         tabPageApplicationOptions = new DRTabPageClass();
         tabPageApplicationUpdateOptions = new DRTabPageClass();
         drGroupBoxClassAvailableUpdateServers = new DRGroupBoxClass();
         drButtonClassMakeSelectedDefault = new DRButtonClass();
         drButtonClassAddServer = new DRButtonClass();
         drButtonClassRemoveSelectedServer = new DRButtonClass();
         drListViewExClassAvailableServersList = new DRListViewExClass();
         columnHeaderServerUsageStatus = new ColumnHeader();
         columnHeaderServerAddress = new ColumnHeader();
         columnHeaderServerPort = new ColumnHeader();
         imageListOptionsTabImages = new ImageList(components);
        drMenuStripClassMainMenu = new DRMenuStripClass();

         drGroupBoxClassApplicationOptionsSettings.SuspendLayout();
         drTabControlClassApplicationOptions.SuspendLayout();
         tabPageApplicationOptions.SuspendLayout();
         tabPageApplicationUpdateOptions.SuspendLayout();
         drGroupBoxClassAvailableUpdateServers.SuspendLayout();
         drMenuStripClassMainMenu.SuspendLayout();
         SuspendLayout();

         // drButtonClassCancel
         //
         drButtonClassCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
         drButtonClassCancel.ButtonExecutesPrivilegedOperation = false;
         drButtonClassCancel.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         drButtonClassCancel.ButtonrivilegedCommandTypeStrings = null;
         drButtonClassCancel.Cursor = Cursors.Hand;
         drButtonClassCancel.DialogResult = DialogResult.Cancel;
         drButtonClassCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         drButtonClassCancel.Image = global::DeviceRemover.Properties.Resources.DRExit;
         drButtonClassCancel.ImageAlign = ContentAlignment.MiddleLeft;
         drButtonClassCancel.Location = new Point(464, 442);
         drButtonClassCancel.Name = "drButtonClassCancel";
         drButtonClassCancel.Size = new Size(85, 23);
         drButtonClassCancel.TabIndex = 0;
         drButtonClassCancel.TagEx = null;
         drButtonClassCancel.Text = "&Close";
         drButtonClassCancel.UseVisualStyleBackColor = true;
         drButtonClassCancel.Click += new EventHandler(drButtonClassCancel_Click);
         //
         // drButtonClassSave
         //
         drButtonClassSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
         drButtonClassSave.ButtonExecutesPrivilegedOperation = false;
         drButtonClassSave.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         drButtonClassSave.ButtonrivilegedCommandTypeStrings = null;
         drButtonClassSave.Cursor = Cursors.Hand;
         drButtonClassSave.Enabled = false;
         drButtonClassSave.Image = global::DeviceRemover.Properties.Resources.DRSave;
         drButtonClassSave.ImageAlign = ContentAlignment.MiddleLeft;
         drButtonClassSave.Location = new Point(364, 442);
         drButtonClassSave.Name = "drButtonClassSave";
         drButtonClassSave.Size = new Size(85, 23);
         drButtonClassSave.TabIndex = 1;
         drButtonClassSave.TagEx = null;
         drButtonClassSave.Text = "&Save";
         drButtonClassSave.UseVisualStyleBackColor = true;
         drButtonClassSave.Click += new EventHandler(drButtonClassSave_Click);
         //
         // drButtonClassImport
         //
         drButtonClassImport.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
         drButtonClassImport.ButtonExecutesPrivilegedOperation = false;
         drButtonClassImport.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         drButtonClassImport.ButtonrivilegedCommandTypeStrings = null;
         drButtonClassImport.Cursor = Cursors.Hand;
         drButtonClassImport.Image = global::DeviceRemover.Properties.Resources.DRImport;
         drButtonClassImport.ImageAlign = ContentAlignment.MiddleLeft;
         drButtonClassImport.Location = new Point(12, 442);
         drButtonClassImport.Name = "drButtonClassImport";
         drButtonClassImport.Size = new Size(90, 23);
         drButtonClassImport.TabIndex = 2;
         drButtonClassImport.TagEx = null;
         drButtonClassImport.Text = "&Import ...";
         drButtonClassImport.UseVisualStyleBackColor = true;
         drButtonClassImport.Click += new EventHandler(drButtonClassImport_Click);
         //
         // drButtonClassExport
         //
         drButtonClassExport.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
         drButtonClassExport.ButtonExecutesPrivilegedOperation = false;
         drButtonClassExport.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         drButtonClassExport.ButtonrivilegedCommandTypeStrings = null;
         drButtonClassExport.Cursor = Cursors.Hand;
         drButtonClassExport.Image = global::DeviceRemover.Properties.Resources.DRExport;
         drButtonClassExport.ImageAlign = ContentAlignment.MiddleLeft;
         drButtonClassExport.Location = new Point(108, 442);
         drButtonClassExport.Name = "drButtonClassExport";
         drButtonClassExport.Size = new Size(90, 23);
         drButtonClassExport.TabIndex = 3;
         drButtonClassExport.TagEx = null;
         drButtonClassExport.Text = "&Export ...";
         drButtonClassExport.UseVisualStyleBackColor = true;
         drButtonClassExport.Click += new EventHandler(drButtonClassExport_Click);
         //
         // drGroupBoxClassApplicationOptionsSettings
         //
         drGroupBoxClassApplicationOptionsSettings.BackColor = SystemColors.Control;
         drGroupBoxClassApplicationOptionsSettings.Controls.Add(drPropertyGridClassApplicationOptionsSettings);
         drGroupBoxClassApplicationOptionsSettings.Dock = DockStyle.Fill;
         drGroupBoxClassApplicationOptionsSettings.Location = new Point(3, 3);
         drGroupBoxClassApplicationOptionsSettings.Name = "drGroupBoxClassApplicationOptionsSettings";
         drGroupBoxClassApplicationOptionsSettings.Size = new Size(523, 376);
         drGroupBoxClassApplicationOptionsSettings.TabIndex = 4;
         drGroupBoxClassApplicationOptionsSettings.TabStop = false;
         drGroupBoxClassApplicationOptionsSettings.TagEx = null;
         drGroupBoxClassApplicationOptionsSettings.Text = "Application Options Settings:";
         //
         // drPropertyGridClassApplicationOptionsSettings
         //
         drPropertyGridClassApplicationOptionsSettings.Dock = DockStyle.Fill;
         drPropertyGridClassApplicationOptionsSettings.Location = new Point(3, 16);
         drPropertyGridClassApplicationOptionsSettings.Name = "drPropertyGridClassApplicationOptionsSettings";
         drPropertyGridClassApplicationOptionsSettings.Size = new Size(517, 357);
         drPropertyGridClassApplicationOptionsSettings.TabIndex = 0;
         drPropertyGridClassApplicationOptionsSettings.TagEx = null;
         drPropertyGridClassApplicationOptionsSettings.PropertyValueChanged += new PropertyValueChangedEventHandler(drPropertyGridClassApplicationOptionsSettings_PropertyValueChanged);
         //
         // openFileDialogImport
         //
         openFileDialogImport.Filter = "XML files (*.xml)|*.xml|All files|*";
         openFileDialogImport.FilterIndex = 0;
         openFileDialogImport.ShowHelp = true;
         openFileDialogImport.SupportMultiDottedExtensions = true;
         //
         // saveFileDialogExport
         //
         saveFileDialogExport.Filter = "XML files (*.xml)|*.xml|All files|*";
         saveFileDialogExport.FilterIndex = 0;
         saveFileDialogExport.ShowHelp = true;

         //
         // fileDrToolStripMenuItemClass
         //
         fileDrToolStripMenuItemClass.DropDownItems.AddRange(new ToolStripItem[] { saveDrToolStripMenuItemClass, drToolStripSeparatorClass1, importDrToolStripMenuItemClass, exportDrToolStripMenuItemClass, drToolStripSeparatorClass2, closeDrToolStripMenuItemClass });
         fileDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
         fileDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
         fileDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         fileDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
         fileDrToolStripMenuItemClass.Name = "fileDrToolStripMenuItemClass";
         fileDrToolStripMenuItemClass.Size = new Size(35, 20);
         fileDrToolStripMenuItemClass.TagEx = null;
         fileDrToolStripMenuItemClass.Text = "&File";
         //
         // saveDrToolStripMenuItemClass
         //
         saveDrToolStripMenuItemClass.Enabled = false;
         saveDrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSave;
         saveDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
         saveDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
         saveDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         saveDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
         saveDrToolStripMenuItemClass.Name = "saveDrToolStripMenuItemClass";
         saveDrToolStripMenuItemClass.ShortcutKeys = ((Keys)((Keys.Control | Keys.S)));
         saveDrToolStripMenuItemClass.Size = new Size(159, 22);
         saveDrToolStripMenuItemClass.TagEx = null;
         saveDrToolStripMenuItemClass.Text = "&Save";
         saveDrToolStripMenuItemClass.Click += new EventHandler(saveDrToolStripMenuItemClass_Click);
         //
         // drToolStripSeparatorClass1
         //
         drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
         drToolStripSeparatorClass1.Size = new Size(156, 6);
         drToolStripSeparatorClass1.TagEx = null;
         //
         // importDrToolStripMenuItemClass
         //
         importDrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRImport;
         importDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
         importDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
         importDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         importDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
         importDrToolStripMenuItemClass.Name = "importDrToolStripMenuItemClass";
         importDrToolStripMenuItemClass.ShortcutKeys = ((Keys)((Keys.Control | Keys.I)));
         importDrToolStripMenuItemClass.Size = new Size(159, 22);
         importDrToolStripMenuItemClass.TagEx = null;
         importDrToolStripMenuItemClass.Text = "Import ...";
         importDrToolStripMenuItemClass.Click += new EventHandler(importDrToolStripMenuItemClass_Click);
         //
         // exportDrToolStripMenuItemClass
         //
         exportDrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExport;
         exportDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
         exportDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
         exportDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         exportDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
         exportDrToolStripMenuItemClass.Name = "exportDrToolStripMenuItemClass";
         exportDrToolStripMenuItemClass.ShortcutKeys = ((Keys)((Keys.Control | Keys.E)));
         exportDrToolStripMenuItemClass.Size = new Size(159, 22);
         exportDrToolStripMenuItemClass.TagEx = null;
         exportDrToolStripMenuItemClass.Text = "Export ...";
         exportDrToolStripMenuItemClass.Click += new EventHandler(exportDrToolStripMenuItemClass_Click);
         //
         // drToolStripSeparatorClass2
         //
         drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
         drToolStripSeparatorClass2.Size = new Size(156, 6);
         drToolStripSeparatorClass2.TagEx = null;
         //
         // closeDrToolStripMenuItemClass
         //
         closeDrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
         closeDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
         closeDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
         closeDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         closeDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
         closeDrToolStripMenuItemClass.Name = "closeDrToolStripMenuItemClass";
         closeDrToolStripMenuItemClass.ShortcutKeys = ((Keys)((Keys.Control | Keys.W)));
         closeDrToolStripMenuItemClass.Size = new Size(159, 22);
         closeDrToolStripMenuItemClass.TagEx = null;
         closeDrToolStripMenuItemClass.Text = "&Hide";
         closeDrToolStripMenuItemClass.Click += new EventHandler(closeDrToolStripMenuItemClass_Click);
         //
         // toolsDrToolStripMenuItemClass
         //
         toolsDrToolStripMenuItemClass.DropDownItems.AddRange(new ToolStripItem[] { editConfigdrToolStripMenuItemClass });
         toolsDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
         toolsDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
         toolsDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         toolsDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
         toolsDrToolStripMenuItemClass.Name = "toolsDrToolStripMenuItemClass";
         toolsDrToolStripMenuItemClass.Size = new Size(44, 20);
         toolsDrToolStripMenuItemClass.TagEx = null;
         toolsDrToolStripMenuItemClass.Text = "&Tools";
         //
         // editConfigdrToolStripMenuItemClass
         //
         editConfigdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DREditXMLFile;
         editConfigdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
         editConfigdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
         editConfigdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         editConfigdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
         editConfigdrToolStripMenuItemClass.Name = "editConfigdrToolStripMenuItemClass";
         editConfigdrToolStripMenuItemClass.Size = new Size(141, 22);
         editConfigdrToolStripMenuItemClass.TagEx = null;
         editConfigdrToolStripMenuItemClass.Text = "Edit Config ...";
         editConfigdrToolStripMenuItemClass.Click += new EventHandler(editConfigdrToolStripMenuItemClass_Click);
         //
         // editConfigFiledrButtonClass
         //
         editConfigFiledrButtonClass.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
         editConfigFiledrButtonClass.ButtonExecutesPrivilegedOperation = false;
         editConfigFiledrButtonClass.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         editConfigFiledrButtonClass.ButtonrivilegedCommandTypeStrings = null;
         editConfigFiledrButtonClass.Cursor = Cursors.Hand;
         editConfigFiledrButtonClass.Image = global::DeviceRemover.Properties.Resources.DREditXMLFile;
         editConfigFiledrButtonClass.ImageAlign = ContentAlignment.MiddleLeft;
         editConfigFiledrButtonClass.Location = new Point(204, 442);
         editConfigFiledrButtonClass.Name = "editConfigFiledrButtonClass";
         editConfigFiledrButtonClass.Size = new Size(121, 23);
         editConfigFiledrButtonClass.TabIndex = 6;
         editConfigFiledrButtonClass.TagEx = null;
         editConfigFiledrButtonClass.Text = "&Edit Config   ...";
         editConfigFiledrButtonClass.UseVisualStyleBackColor = true;
         editConfigFiledrButtonClass.Click += new EventHandler(editConfigFiledrButtonClass_Click);
         //
         // drTabControlClassApplicationOptions
         //
         drTabControlClassApplicationOptions.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                     | AnchorStyles.Left)
                     | AnchorStyles.Right)));
         drTabControlClassApplicationOptions.Controls.Add(tabPageApplicationOptions);
         drTabControlClassApplicationOptions.Controls.Add(tabPageApplicationUpdateOptions);
         drTabControlClassApplicationOptions.Cursor = Cursors.Hand;
         drTabControlClassApplicationOptions.HotTrack = true;
         drTabControlClassApplicationOptions.ImageList = imageListOptionsTabImages;
         drTabControlClassApplicationOptions.Location = new Point(12, 27);
         drTabControlClassApplicationOptions.Name = "drTabControlClassApplicationOptions";
         drTabControlClassApplicationOptions.SelectedIndex = 0;
         drTabControlClassApplicationOptions.Size = new Size(537, 409);
         drTabControlClassApplicationOptions.TabIndex = 7;
         drTabControlClassApplicationOptions.TagEx = null;
         //
         // tabPageApplicationOptions
         //
         tabPageApplicationOptions.BackColor = Color.Transparent;
         tabPageApplicationOptions.Controls.Add(drGroupBoxClassApplicationOptionsSettings);
         tabPageApplicationOptions.ImageIndex = 0;
         tabPageApplicationOptions.Location = new Point(4, 23);
         tabPageApplicationOptions.Name = "tabPageApplicationOptions";
         tabPageApplicationOptions.Padding = new Padding(3);
         tabPageApplicationOptions.Size = new Size(529, 382);
         tabPageApplicationOptions.TabIndex = 1;
         tabPageApplicationOptions.TagEx = null;
         tabPageApplicationOptions.Text = "Application Options";
         tabPageApplicationOptions.UseVisualStyleBackColor = true;
         //
         // tabPageApplicationUpdateOptions
         //
         tabPageApplicationUpdateOptions.BackColor = SystemColors.Control;
         tabPageApplicationUpdateOptions.Controls.Add(drGroupBoxClassAvailableUpdateServers);
         tabPageApplicationUpdateOptions.ImageIndex = 1;
         tabPageApplicationUpdateOptions.Location = new Point(4, 23);
         tabPageApplicationUpdateOptions.Name = "tabPageApplicationUpdateOptions";
         tabPageApplicationUpdateOptions.Size = new Size(529, 382);
         tabPageApplicationUpdateOptions.TabIndex = 2;
         tabPageApplicationUpdateOptions.TagEx = null;
         tabPageApplicationUpdateOptions.Text = "Application Update Options";
         //
         // drGroupBoxClassAvailableUpdateServers
         //
         drGroupBoxClassAvailableUpdateServers.Controls.Add(drButtonClassMakeSelectedDefault);
         drGroupBoxClassAvailableUpdateServers.Controls.Add(drButtonClassAddServer);
         drGroupBoxClassAvailableUpdateServers.Controls.Add(drButtonClassRemoveSelectedServer);
         drGroupBoxClassAvailableUpdateServers.Controls.Add(drListViewExClassAvailableServersList);
         drGroupBoxClassAvailableUpdateServers.Location = new Point(3, 3);
         drGroupBoxClassAvailableUpdateServers.Name = "drGroupBoxClassAvailableUpdateServers";
         drGroupBoxClassAvailableUpdateServers.Size = new Size(523, 240);
         drGroupBoxClassAvailableUpdateServers.TabIndex = 1;
         drGroupBoxClassAvailableUpdateServers.TabStop = false;
         drGroupBoxClassAvailableUpdateServers.TagEx = null;
         drGroupBoxClassAvailableUpdateServers.Text = "Available Update Servers:";
         //
         // drButtonClassMakeSelectedDefault
         //
         drButtonClassMakeSelectedDefault.ButtonExecutesPrivilegedOperation = false;
         drButtonClassMakeSelectedDefault.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         drButtonClassMakeSelectedDefault.ButtonrivilegedCommandTypeStrings = null;
         drButtonClassMakeSelectedDefault.Enabled = false;
         drButtonClassMakeSelectedDefault.Location = new Point(338, 179);
         drButtonClassMakeSelectedDefault.Name = "drButtonClassMakeSelectedDefault";
         drButtonClassMakeSelectedDefault.Size = new Size(173, 23);
         drButtonClassMakeSelectedDefault.TabIndex = 4;
         drButtonClassMakeSelectedDefault.TagEx = null;
         drButtonClassMakeSelectedDefault.Text = "Make selected Default";
         drButtonClassMakeSelectedDefault.UseVisualStyleBackColor = true;
         //
         // drButtonClassAddServer
         //
         drButtonClassAddServer.ButtonExecutesPrivilegedOperation = false;
         drButtonClassAddServer.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         drButtonClassAddServer.ButtonrivilegedCommandTypeStrings = null;
         drButtonClassAddServer.Enabled = false;
         drButtonClassAddServer.Image = global::DeviceRemover.Properties.Resources.DRStart;
         drButtonClassAddServer.ImageAlign = ContentAlignment.MiddleLeft;
         drButtonClassAddServer.Location = new Point(6, 208);
         drButtonClassAddServer.Name = "drButtonClassAddServer";
         drButtonClassAddServer.Size = new Size(173, 23);
         drButtonClassAddServer.TabIndex = 3;
         drButtonClassAddServer.TagEx = null;
         drButtonClassAddServer.Text = "Add new Update Server ...";
         drButtonClassAddServer.UseVisualStyleBackColor = true;
         //
         // drButtonClassRemoveSelectedServer
         //
         drButtonClassRemoveSelectedServer.ButtonExecutesPrivilegedOperation = false;
         drButtonClassRemoveSelectedServer.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
         drButtonClassRemoveSelectedServer.ButtonrivilegedCommandTypeStrings = null;
         drButtonClassRemoveSelectedServer.Enabled = false;
         drButtonClassRemoveSelectedServer.Image = global::DeviceRemover.Properties.Resources.DRStop;
         drButtonClassRemoveSelectedServer.ImageAlign = ContentAlignment.MiddleLeft;
         drButtonClassRemoveSelectedServer.Location = new Point(6, 179);
         drButtonClassRemoveSelectedServer.Name = "drButtonClassRemoveSelectedServer";
         drButtonClassRemoveSelectedServer.Size = new Size(173, 23);
         drButtonClassRemoveSelectedServer.TabIndex = 2;
         drButtonClassRemoveSelectedServer.TagEx = null;
         drButtonClassRemoveSelectedServer.Text = "Remove selected Server";
         drButtonClassRemoveSelectedServer.UseVisualStyleBackColor = true;
         //
         // drListViewExClassAvailableServersList
         //
         drListViewExClassAvailableServersList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                     | AnchorStyles.Left)
                     | AnchorStyles.Right)));
         drListViewExClassAvailableServersList.Columns.AddRange(new ColumnHeader[] { columnHeaderServerUsageStatus, columnHeaderServerAddress, columnHeaderServerPort });
         drListViewExClassAvailableServersList.DontEraseBackground = false;
         drListViewExClassAvailableServersList.DropDownMenuShowAllowed = false;
         drListViewExClassAvailableServersList.FullRowSelect = true;
         drListViewExClassAvailableServersList.HideSelection = false;
         drListViewExClassAvailableServersList.Location = new Point(6, 19);
         drListViewExClassAvailableServersList.MouseFromMenuClicked = false;
         drListViewExClassAvailableServersList.MultiSelect = false;
         drListViewExClassAvailableServersList.Name = "drListViewExClassAvailableServersList";
         drListViewExClassAvailableServersList.ShowItemToolTips = true;
         drListViewExClassAvailableServersList.Size = new Size(505, 154);
         drListViewExClassAvailableServersList.TabIndex = 0;
         drListViewExClassAvailableServersList.TagEx = null;
         drListViewExClassAvailableServersList.UseCompatibleStateImageBehavior = false;
         drListViewExClassAvailableServersList.View = View.Details;
         //
         // columnHeaderServerUsageStatus
         //
         columnHeaderServerUsageStatus.Text = "Usage Status";
         columnHeaderServerUsageStatus.Width = 82;
         //
         // columnHeaderServerAddress
         //
         columnHeaderServerAddress.Text = "Server Address";
         columnHeaderServerAddress.Width = 195;
         //
         // columnHeaderServerPort
         //
         columnHeaderServerPort.Text = "Server Port";
         columnHeaderServerPort.Width = 224;
         //
         // imageListOptionsTabImages
         //
         imageListOptionsTabImages.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListOptionsTabImages.ImageStream")));
         imageListOptionsTabImages.TransparentColor = Color.Transparent;
         imageListOptionsTabImages.Images.SetKeyName(0, "DRDeviceProperties.ico");
         imageListOptionsTabImages.Images.SetKeyName(1, "DRSetup.ico");
         //
         // drMenuStripClassMainMenu
         //
         drMenuStripClassMainMenu.Items.AddRange(new ToolStripItem[] { fileDrToolStripMenuItemClass, toolsDrToolStripMenuItemClass });
         drMenuStripClassMainMenu.Location = new Point(0, 0);
         drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
         drMenuStripClassMainMenu.RenderMode = ToolStripRenderMode.Professional;
         drMenuStripClassMainMenu.Size = new Size(561, 24);
         drMenuStripClassMainMenu.TabIndex = 8;
         drMenuStripClassMainMenu.TagEx = null;

         //
         // DRApplicationOptionsForm
         //
         AcceptButton = drButtonClassCancel;
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = drButtonClassCancel;
         ClientSize = new Size(561, 477);
         Controls.Add(drMenuStripClassMainMenu);
         Controls.Add(drTabControlClassApplicationOptions);
         Controls.Add(editConfigFiledrButtonClass);
         Controls.Add(drButtonClassExport);
         Controls.Add(drButtonClassImport);
         Controls.Add(drButtonClassSave);
         Controls.Add(drButtonClassCancel);
         Icon = ((Icon)(resources.GetObject("$this.Icon")));
         Name = "DRApplicationOptionsForm";
         SizeGripStyle = SizeGripStyle.Show;
         Text = "-";
         VisibleChanged += new EventHandler(DRApplicationOptionsForm_VisibleChanged);
         FormClosing += new FormClosingEventHandler(DRApplicationOptionsForm_FormClosing);
         drGroupBoxClassApplicationOptionsSettings.ResumeLayout(false);
         drTabControlClassApplicationOptions.ResumeLayout(false);
         tabPageApplicationOptions.ResumeLayout(false);
         tabPageApplicationUpdateOptions.ResumeLayout(false);
         drGroupBoxClassAvailableUpdateServers.ResumeLayout(false);
         drMenuStripClassMainMenu.ResumeLayout(false);
         drMenuStripClassMainMenu.PerformLayout();
         ResumeLayout(false);
         PerformLayout();

      }

      #region Member Variables
      private System.ComponentModel.IContainer components;
      private DRButtonClass drButtonClassCancel;
      private DRButtonClass drButtonClassSave;
      private DRButtonClass drButtonClassImport;
      private DRButtonClass drButtonClassExport;
      private DRGroupBoxClass drGroupBoxClassApplicationOptionsSettings;
      private DRPropertyGridClass drPropertyGridClassApplicationOptionsSettings;
      private OpenFileDialog openFileDialogImport;
      private SaveFileDialog saveFileDialogExport;

      private DRToolStripMenuItemClass fileDrToolStripMenuItemClass;
      private DRToolStripMenuItemClass saveDrToolStripMenuItemClass;
      private DRToolStripSeparatorClass drToolStripSeparatorClass1;
      private DRToolStripMenuItemClass importDrToolStripMenuItemClass;
      private DRToolStripMenuItemClass exportDrToolStripMenuItemClass;
      private DRToolStripSeparatorClass drToolStripSeparatorClass2;
      private DRToolStripMenuItemClass closeDrToolStripMenuItemClass;

      private DRButtonClass editConfigFiledrButtonClass;

      private DRToolStripMenuItemClass toolsDrToolStripMenuItemClass;
      private DRToolStripMenuItemClass editConfigdrToolStripMenuItemClass;

      private DRTabControlClass drTabControlClassApplicationOptions;
      private DRTabPageClass tabPageApplicationOptions;
      private DRTabPageClass tabPageApplicationUpdateOptions;
      private DRGroupBoxClass drGroupBoxClassAvailableUpdateServers;
      private DRListViewExClass drListViewExClassAvailableServersList;
      private ColumnHeader columnHeaderServerAddress;
      private ColumnHeader columnHeaderServerPort;
      private DRButtonClass drButtonClassRemoveSelectedServer;
      private DRButtonClass drButtonClassAddServer;
      private DRButtonClass drButtonClassMakeSelectedDefault;
      private ColumnHeader columnHeaderServerUsageStatus;
      private ImageList imageListOptionsTabImages;
      private DRMenuStripClass drMenuStripClassMainMenu;
      #endregion
   }
}
