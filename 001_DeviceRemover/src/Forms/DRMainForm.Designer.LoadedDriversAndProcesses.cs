using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using DeviceRemover.Forms;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{
    sealed partial class DRMainForm
    {
        /// <summary>
        /// A part of InitializeComponent class  starting with this class constructor element.
        /// </summary>
        void InitializeLoadedDriversAndProcesses()
        {
            this.saveInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.saveInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.saveInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.saveInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Name = "saveInMemLoadDrvdrToolStripMenuItemClass";
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.saveInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Text = "Save Driver Information for";
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.saveInMemLoadDrvdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass22
            // 
            this.drToolStripSeparatorClass22.Name = "drToolStripSeparatorClass22";
            this.drToolStripSeparatorClass22.Size = new System.Drawing.Size(309, 6);
            this.drToolStripSeparatorClass22.TagEx = null;
            // 
            // copyInMemLoadDrvdrToolStripMenuItemClass
            // 
            this.copyInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.Name = "copyInMemLoadDrvdrToolStripMenuItemClass";
            this.copyInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.copyInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.copyInMemLoadDrvdrToolStripMenuItemClass.Text = "Copy";
            // 
            // openSearchInMemLoadDrvdrToolStripMenuItemClass
            // 
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Name = "openSearchInMemLoadDrvdrToolStripMenuItemClass";
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass.Text = "Open Search with Driver Property";
            // 
            // openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass
            // 
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.Name = "openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass";
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.RightToLeftAutoMirrorImage = true;
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass.Text = "Open Online Search with Driver Property";
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(309, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // unloadInMemLoadDrvdrToolStripMenuItemClass
            // 
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Name = "unloadInMemLoadDrvdrToolStripMenuItemClass";
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Text = "Unload Driver";
            this.unloadInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.unloadInMemLoadDrvdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass32
            // 
            this.drToolStripSeparatorClass32.Name = "drToolStripSeparatorClass32";
            this.drToolStripSeparatorClass32.Size = new System.Drawing.Size(309, 6);
            this.drToolStripSeparatorClass32.TagEx = null;
            // 
            // backupModuleFileInMemLoadDrvdrToolStripMenuItemClass
            // 
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Name = "backupModuleFileInMemLoadDrvdrToolStripMenuItemClass";
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Text = "Backup Module file for Module";
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass20
            // 
            this.drToolStripSeparatorClass20.Name = "drToolStripSeparatorClass20";
            this.drToolStripSeparatorClass20.Size = new System.Drawing.Size(309, 6);
            this.drToolStripSeparatorClass20.TagEx = null;
            // 
            // drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion
            // 
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.Name = "drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion";
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.Size = new System.Drawing.Size(312, 22);
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.TagEx = null;
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.Text = "Mark Binary for Boot Time Deletion";
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion.Click += new System.EventHandler(this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion_Click);
            // 
            // drToolStripSeparatorClass41
            // 
            this.drToolStripSeparatorClass41.Name = "drToolStripSeparatorClass41";
            this.drToolStripSeparatorClass41.Size = new System.Drawing.Size(309, 6);
            this.drToolStripSeparatorClass41.TagEx = null;
            // 
            // openModuleLocationDriverdrToolStripMenuItemClass
            // 
            this.openModuleLocationDriverdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.openModuleLocationDriverdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openModuleLocationDriverdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.openModuleLocationDriverdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openModuleLocationDriverdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.openModuleLocationDriverdrToolStripMenuItemClass.Name = "openModuleLocationDriverdrToolStripMenuItemClass";
            this.openModuleLocationDriverdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.openModuleLocationDriverdrToolStripMenuItemClass.TagEx = null;
            this.openModuleLocationDriverdrToolStripMenuItemClass.Text = "Open Driver Binary Location for: Nothing selected";
            this.openModuleLocationDriverdrToolStripMenuItemClass.Click += new System.EventHandler(this.openModuleLocationDriverdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass21
            // 
            this.drToolStripSeparatorClass21.Name = "drToolStripSeparatorClass21";
            this.drToolStripSeparatorClass21.Size = new System.Drawing.Size(309, 6);
            this.drToolStripSeparatorClass21.TagEx = null;
            // 
            // modulePropertiesInMemLoadDrvdrToolStripMenuItemClass
            // 
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRObjectDetails;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Name = "modulePropertiesInMemLoadDrvdrToolStripMenuItemClass";
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Text = "Module Properties";
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass_Click);
            // 
            // filePropertiesInMemLoadDrvdrToolStripMenuItemClass
            // 
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRObjectDetails;
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Name = "filePropertiesInMemLoadDrvdrToolStripMenuItemClass";
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Text = "File Properties";
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.propertiesInMemLoadDrvdrToolStripMenuItemClass_Click);
            // 
            // imageListDRInMemoryLoadedDrivers
            // 
            this.imageListDRInMemoryLoadedDrivers.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDRInMemoryLoadedDrivers.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDRInMemoryLoadedDrivers.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // drGroupBoxClassDriverModuleProperties
            // 
            this.drGroupBoxClassDriverModuleProperties.Controls.Add(this.drTabControlClassDriverModuleProperties);
            this.drGroupBoxClassDriverModuleProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassDriverModuleProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassDriverModuleProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassDriverModuleProperties.Name = "drGroupBoxClassDriverModuleProperties";
            this.drGroupBoxClassDriverModuleProperties.Size = new System.Drawing.Size(428, 210);
            this.drGroupBoxClassDriverModuleProperties.TabIndex = 0;
            this.drGroupBoxClassDriverModuleProperties.TabStop = false;
            this.drGroupBoxClassDriverModuleProperties.TagEx = null;
            this.drGroupBoxClassDriverModuleProperties.Text = "Driver Module Properties:";
            // 
            // drTabControlClassDriverModuleProperties
            // 
            this.drTabControlClassDriverModuleProperties.Controls.Add(this.tabPageLoadedDriverModule);
            this.drTabControlClassDriverModuleProperties.Controls.Add(this.tabPageDriverModuleFileInfo);
            this.drTabControlClassDriverModuleProperties.Controls.Add(this.tabPageDriverModuleVersionInfo);
            this.drTabControlClassDriverModuleProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassDriverModuleProperties.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassDriverModuleProperties.Name = "drTabControlClassDriverModuleProperties";
            this.drTabControlClassDriverModuleProperties.SelectedIndex = 0;
            this.drTabControlClassDriverModuleProperties.Size = new System.Drawing.Size(422, 191);
            this.drTabControlClassDriverModuleProperties.TabIndex = 1;
            this.drTabControlClassDriverModuleProperties.TagEx = null;
            // 
            // tabPageLoadedDriverModule
            // 
            this.tabPageLoadedDriverModule.Controls.Add(this.drListViewItemPropertyGridClassLoadedDriverModule);
            this.tabPageLoadedDriverModule.Location = new System.Drawing.Point(4, 23);
            this.tabPageLoadedDriverModule.Name = "tabPageLoadedDriverModule";
            this.tabPageLoadedDriverModule.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLoadedDriverModule.Size = new System.Drawing.Size(414, 164);
            this.tabPageLoadedDriverModule.TabIndex = 2;
            this.tabPageLoadedDriverModule.TagEx = null;
            this.tabPageLoadedDriverModule.Text = "Loaded Driver Module";
            this.tabPageLoadedDriverModule.UseVisualStyleBackColor = true;
            // 
            // drListViewItemPropertyGridClassLoadedDriverModule
            // 
            this.drListViewItemPropertyGridClassLoadedDriverModule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewItemPropertyGridClassLoadedDriverModule.Location = new System.Drawing.Point(3, 3);
            this.drListViewItemPropertyGridClassLoadedDriverModule.Name = "drListViewItemPropertyGridClassLoadedDriverModule";
            this.drListViewItemPropertyGridClassLoadedDriverModule.RestoreLastSelectedProperty = true;
            this.drListViewItemPropertyGridClassLoadedDriverModule.SelectedListViewItem = null;
            this.drListViewItemPropertyGridClassLoadedDriverModule.Size = new System.Drawing.Size(408, 158);
            this.drListViewItemPropertyGridClassLoadedDriverModule.TabIndex = 1;
            this.drListViewItemPropertyGridClassLoadedDriverModule.TagEx = null;
            // 
            // tabPageDriverModuleFileInfo
            // 
            this.tabPageDriverModuleFileInfo.Controls.Add(this.drGroupBoxClassModuleFileDetails);
            this.tabPageDriverModuleFileInfo.Location = new System.Drawing.Point(4, 23);
            this.tabPageDriverModuleFileInfo.Name = "tabPageDriverModuleFileInfo";
            this.tabPageDriverModuleFileInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDriverModuleFileInfo.Size = new System.Drawing.Size(414, 164);
            this.tabPageDriverModuleFileInfo.TabIndex = 0;
            this.tabPageDriverModuleFileInfo.TagEx = null;
            this.tabPageDriverModuleFileInfo.Text = "Module File Info:";
            this.tabPageDriverModuleFileInfo.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassModuleFileDetails
            // 
            this.drGroupBoxClassModuleFileDetails.Controls.Add(this.drPropertyGridClassModuleFileProperty);
            this.drGroupBoxClassModuleFileDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassModuleFileDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassModuleFileDetails.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassModuleFileDetails.Name = "drGroupBoxClassModuleFileDetails";
            this.drGroupBoxClassModuleFileDetails.Size = new System.Drawing.Size(408, 158);
            this.drGroupBoxClassModuleFileDetails.TabIndex = 0;
            this.drGroupBoxClassModuleFileDetails.TabStop = false;
            this.drGroupBoxClassModuleFileDetails.TagEx = null;
            this.drGroupBoxClassModuleFileDetails.Text = "Loaded Driver Module File Info:";
            // 
            // drPropertyGridClassModuleFileProperty
            // 
            this.drPropertyGridClassModuleFileProperty.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassModuleFileProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassModuleFileProperty.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassModuleFileProperty.Name = "drPropertyGridClassModuleFileProperty";
            this.drPropertyGridClassModuleFileProperty.Size = new System.Drawing.Size(402, 139);
            this.drPropertyGridClassModuleFileProperty.TabIndex = 0;
            this.drPropertyGridClassModuleFileProperty.TagEx = null;
            // 
            // tabPageDriverModuleVersionInfo
            // 
            this.tabPageDriverModuleVersionInfo.Controls.Add(this.drGroupBoxClassModuleVersionDetails);
            this.tabPageDriverModuleVersionInfo.Location = new System.Drawing.Point(4, 23);
            this.tabPageDriverModuleVersionInfo.Name = "tabPageDriverModuleVersionInfo";
            this.tabPageDriverModuleVersionInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDriverModuleVersionInfo.Size = new System.Drawing.Size(414, 164);
            this.tabPageDriverModuleVersionInfo.TabIndex = 1;
            this.tabPageDriverModuleVersionInfo.TagEx = null;
            this.tabPageDriverModuleVersionInfo.Text = "Module Version Info:";
            this.tabPageDriverModuleVersionInfo.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassModuleVersionDetails
            // 
            this.drGroupBoxClassModuleVersionDetails.Controls.Add(this.drPropertyGridClassModuleVersionProperty);
            this.drGroupBoxClassModuleVersionDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassModuleVersionDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassModuleVersionDetails.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassModuleVersionDetails.Name = "drGroupBoxClassModuleVersionDetails";
            this.drGroupBoxClassModuleVersionDetails.Size = new System.Drawing.Size(408, 158);
            this.drGroupBoxClassModuleVersionDetails.TabIndex = 0;
            this.drGroupBoxClassModuleVersionDetails.TabStop = false;
            this.drGroupBoxClassModuleVersionDetails.TagEx = null;
            this.drGroupBoxClassModuleVersionDetails.Text = "Loaded Driver Module File Version Info:";
            // 
            // drPropertyGridClassModuleVersionProperty
            // 
            this.drPropertyGridClassModuleVersionProperty.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassModuleVersionProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassModuleVersionProperty.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassModuleVersionProperty.Name = "drPropertyGridClassModuleVersionProperty";
            this.drPropertyGridClassModuleVersionProperty.Size = new System.Drawing.Size(402, 139);
            this.drPropertyGridClassModuleVersionProperty.TabIndex = 0;
            this.drPropertyGridClassModuleVersionProperty.TagEx = null;
            // 
            // tabPageSystemRunningProcesses
            // 
            this.tabPageSystemRunningProcesses.Controls.Add(this.drSplitContainerClassProcessesHandlesAndProperties);
            this.tabPageSystemRunningProcesses.ImageIndex = 4;
            this.tabPageSystemRunningProcesses.Location = new System.Drawing.Point(4, 23);
            this.tabPageSystemRunningProcesses.Name = "tabPageSystemRunningProcesses";
            this.tabPageSystemRunningProcesses.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSystemRunningProcesses.Size = new System.Drawing.Size(879, 235);
            this.tabPageSystemRunningProcesses.TabIndex = 4;
            this.tabPageSystemRunningProcesses.TagEx = null;
            this.tabPageSystemRunningProcesses.Text = "System Processes and Handles";
            this.tabPageSystemRunningProcesses.UseVisualStyleBackColor = true;
            // 
            // drSplitContainerClassProcessesHandlesAndProperties
            // 
            this.drSplitContainerClassProcessesHandlesAndProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drSplitContainerClassProcessesHandlesAndProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassProcessesHandlesAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassProcessesHandlesAndProperties.Location = new System.Drawing.Point(3, 3);
            this.drSplitContainerClassProcessesHandlesAndProperties.Name = "drSplitContainerClassProcessesHandlesAndProperties";
            // 
            // drSplitContainerClassProcessesHandlesAndProperties.Panel1
            // 
            this.drSplitContainerClassProcessesHandlesAndProperties.Panel1.Controls.Add(this.drSplitContainerClassProcessLibrariesAndHandles);
            // 
            // drSplitContainerClassProcessesHandlesAndProperties.Panel2
            // 
            this.drSplitContainerClassProcessesHandlesAndProperties.Panel2.Controls.Add(this.drGroupBoxClassSelectedProcessProperty);
            this.drSplitContainerClassProcessesHandlesAndProperties.Size = new System.Drawing.Size(873, 229);
            this.drSplitContainerClassProcessesHandlesAndProperties.SplitterDistance = 581;
            this.drSplitContainerClassProcessesHandlesAndProperties.TabIndex = 0;
            this.drSplitContainerClassProcessesHandlesAndProperties.TagEx = null;
            // 
            // drSplitContainerClassProcessLibrariesAndHandles
            // 
            this.drSplitContainerClassProcessLibrariesAndHandles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drSplitContainerClassProcessLibrariesAndHandles.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.drSplitContainerClassProcessLibrariesAndHandles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassProcessLibrariesAndHandles.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassProcessLibrariesAndHandles.Name = "drSplitContainerClassProcessLibrariesAndHandles";
            this.drSplitContainerClassProcessLibrariesAndHandles.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // drSplitContainerClassProcessLibrariesAndHandles.Panel1
            // 
            this.drSplitContainerClassProcessLibrariesAndHandles.Panel1.Controls.Add(this.drGroupBoxClassRunningProcesses);
            // 
            // drSplitContainerClassProcessLibrariesAndHandles.Panel2
            // 
            this.drSplitContainerClassProcessLibrariesAndHandles.Panel2.Controls.Add(this.drGroupBoxClassProcessLibrariesAndHandles);
            this.drSplitContainerClassProcessLibrariesAndHandles.Size = new System.Drawing.Size(581, 229);
            this.drSplitContainerClassProcessLibrariesAndHandles.SplitterDistance = 119;
            this.drSplitContainerClassProcessLibrariesAndHandles.TabIndex = 0;
            this.drSplitContainerClassProcessLibrariesAndHandles.TagEx = null;
            // 
            // drGroupBoxClassRunningProcesses
            // 
            this.drGroupBoxClassRunningProcesses.Controls.Add(this.drListViewExClassSystemRunningProcesses);
            this.drGroupBoxClassRunningProcesses.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassRunningProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassRunningProcesses.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassRunningProcesses.Name = "drGroupBoxClassRunningProcesses";
            this.drGroupBoxClassRunningProcesses.Size = new System.Drawing.Size(579, 117);
            this.drGroupBoxClassRunningProcesses.TabIndex = 0;
            this.drGroupBoxClassRunningProcesses.TabStop = false;
            this.drGroupBoxClassRunningProcesses.TagEx = null;
            this.drGroupBoxClassRunningProcesses.Text = "Running Processes on System:";
            // 
            // drListViewExClassSystemRunningProcesses
            // 
            this.drListViewExClassSystemRunningProcesses.AllowColumnReorder = true;
            this.drListViewExClassSystemRunningProcesses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProcessName,
            this.columnHeaderProcessID,
            this.columnHeaderParentProcessId,
            this.columnHeaderProcessPath,
            this.columnHeaderProcessCommandLine,
            this.columnHeaderProcessUserContext,
            this.columnHeaderIsFileProtected,
            this.columnHeaderIsFileSigned});
            this.drListViewExClassSystemRunningProcesses.ContextMenuStrip = this.drContextMenuStripClassProcessesMenu;
            this.drListViewExClassSystemRunningProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassSystemRunningProcesses.DontEraseBackground = false;
            this.drListViewExClassSystemRunningProcesses.DropDownMenuShowAllowed = false;
            this.drListViewExClassSystemRunningProcesses.FullRowSelect = true;
            this.drListViewExClassSystemRunningProcesses.HideSelection = false;
            this.drListViewExClassSystemRunningProcesses.ListViewDescription = null;
            this.drListViewExClassSystemRunningProcesses.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassSystemRunningProcesses.MouseFromMenuClicked = false;
            this.drListViewExClassSystemRunningProcesses.MultiSelect = false;
            this.drListViewExClassSystemRunningProcesses.Name = "drListViewExClassSystemRunningProcesses";
            this.drListViewExClassSystemRunningProcesses.OverrideDoubleClick = false;
            this.drListViewExClassSystemRunningProcesses.ShowItemToolTips = true;
            this.drListViewExClassSystemRunningProcesses.Size = new System.Drawing.Size(573, 98);
            this.drListViewExClassSystemRunningProcesses.SmallImageList = this.imageListDRProcessImages;
            this.drListViewExClassSystemRunningProcesses.TabIndex = 0;
            this.drListViewExClassSystemRunningProcesses.TagEx = null;
            this.drListViewExClassSystemRunningProcesses.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassSystemRunningProcesses.View = System.Windows.Forms.View.Details;
            this.drListViewExClassSystemRunningProcesses.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassSystemRunningProcesses_SelectedIndexChanged);
            this.drListViewExClassSystemRunningProcesses.DoubleClick += new System.EventHandler(this.drListViewExClassSystemRunningProcesses_DoubleClick);
            this.drListViewExClassSystemRunningProcesses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drListViewExClassSystemRunningProcesses_KeyDown);
            // 
            // columnHeaderProcessName
            // 
            this.columnHeaderProcessName.Text = "Process Name";
            this.columnHeaderProcessName.Width = 150;
            // 
            // columnHeaderProcessID
            // 
            this.columnHeaderProcessID.Text = "Process Id";
            this.columnHeaderProcessID.Width = 100;
            // 
            // columnHeaderParentProcessId
            // 
            this.columnHeaderParentProcessId.Text = "Parent Process Id and Name";
            this.columnHeaderParentProcessId.Width = 135;
            // 
            // columnHeaderProcessPath
            // 
            this.columnHeaderProcessPath.Text = "Process Executable Path";
            this.columnHeaderProcessPath.Width = 150;
            // 
            // columnHeaderProcessCommandLine
            // 
            this.columnHeaderProcessCommandLine.Text = "Process Command Line";
            this.columnHeaderProcessCommandLine.Width = 82;
            // 
            // columnHeaderProcessUserContext
            // 
            this.columnHeaderProcessUserContext.Text = "Process User Context";
            this.columnHeaderProcessUserContext.Width = 171;
            // 
            // columnHeaderIsFileProtected
            // 
            this.columnHeaderIsFileProtected.Text = "Is file Protected";
            this.columnHeaderIsFileProtected.Width = 86;
            // 
            // columnHeaderIsFileSigned
            // 
            this.columnHeaderIsFileSigned.Text = "Is file Signed (X509)";
            this.columnHeaderIsFileSigned.Width = 109;
            // 
            // drContextMenuStripClassProcessesMenu
            // 
            this.drContextMenuStripClassProcessesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.processPropertydrToolStripMenuItemClass,
            this.drToolStripSeparatorClass38,
            this.printProcessInformationdrToolStripMenuItemClass,
            this.drToolStripMenuItemClassSearchInProcessesList,
            this.saveProcessesdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass27,
            this.killProcessdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass44,
            this.markFileForDeletionProcessdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass50,
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass48,
            this.copyProcessPropertydrToolStripMenuItemClass,
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass,
            this.drToolStripSeparatorClass24,
            this.processWindowdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass28,
            this.backupSelectedProcessBinarydrToolStripMenuItemClass,
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass31,
            this.launchDependsdrToolStripMenuItemClass,
            this.debugdrToolStripMenuItemClass,
            this.debugBreakdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass40,
            this.openProcessLocationProcessdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass25,
            this.processPropertiesdrToolStripMenuItemClass,
            this.processModulePropertiesdrToolStripMenuItemClass});
            this.drContextMenuStripClassProcessesMenu.Name = "drContextMenuStripClassProcessesMenu";
            this.drContextMenuStripClassProcessesMenu.Size = new System.Drawing.Size(382, 460);
            this.drContextMenuStripClassProcessesMenu.TagEx = null;
            this.drContextMenuStripClassProcessesMenu.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassProcessesMenu_Opening);
            // 
            // processPropertydrToolStripMenuItemClass
            // 
            this.processPropertydrToolStripMenuItemClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.processPropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.processPropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.processPropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.processPropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.processPropertydrToolStripMenuItemClass.Name = "processPropertydrToolStripMenuItemClass";
            this.processPropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.processPropertydrToolStripMenuItemClass.TagEx = null;
            this.processPropertydrToolStripMenuItemClass.Text = "-";
            this.processPropertydrToolStripMenuItemClass.Click += new System.EventHandler(this.processPropertydrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass38
            // 
            this.drToolStripSeparatorClass38.Name = "drToolStripSeparatorClass38";
            this.drToolStripSeparatorClass38.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass38.TagEx = null;
            // 
            // printProcessInformationdrToolStripMenuItemClass
            // 
            this.printProcessInformationdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            this.printProcessInformationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.printProcessInformationdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.printProcessInformationdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.printProcessInformationdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.printProcessInformationdrToolStripMenuItemClass.Name = "printProcessInformationdrToolStripMenuItemClass";
            this.printProcessInformationdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.printProcessInformationdrToolStripMenuItemClass.TagEx = null;
            this.printProcessInformationdrToolStripMenuItemClass.Text = "Print Process Information for: Nothing selected";
            this.printProcessInformationdrToolStripMenuItemClass.Click += new System.EventHandler(this.printProcessInformationdrToolStripMenuItemClass_Click);
            // 
            // drToolStripMenuItemClassSearchInProcessesList
            // 
            this.drToolStripMenuItemClassSearchInProcessesList.Image = global::DeviceRemover.Properties.Resources.DRSearch4File;
            this.drToolStripMenuItemClassSearchInProcessesList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSearchInProcessesList.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSearchInProcessesList.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSearchInProcessesList.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSearchInProcessesList.Name = "drToolStripMenuItemClassSearchInProcessesList";
            this.drToolStripMenuItemClassSearchInProcessesList.Size = new System.Drawing.Size(381, 22);
            this.drToolStripMenuItemClassSearchInProcessesList.TagEx = null;
            this.drToolStripMenuItemClassSearchInProcessesList.Text = "Search in Processes List ...";
            this.drToolStripMenuItemClassSearchInProcessesList.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchInProcessesList_Click);
            // 
            // saveProcessesdrToolStripMenuItemClass
            // 
            this.saveProcessesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.saveProcessesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.saveProcessesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.saveProcessesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.saveProcessesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.saveProcessesdrToolStripMenuItemClass.Name = "saveProcessesdrToolStripMenuItemClass";
            this.saveProcessesdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.saveProcessesdrToolStripMenuItemClass.TagEx = null;
            this.saveProcessesdrToolStripMenuItemClass.Text = "Save Information for Process: Nothing selected";
            this.saveProcessesdrToolStripMenuItemClass.Click += new System.EventHandler(this.saveProcessesdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass27
            // 
            this.drToolStripSeparatorClass27.Name = "drToolStripSeparatorClass27";
            this.drToolStripSeparatorClass27.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass27.TagEx = null;
            // 
            // killProcessdrToolStripMenuItemClass
            // 
            this.killProcessdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.killProcessdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.killProcessdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.killProcessdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.killProcessdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.killProcessdrToolStripMenuItemClass.Name = "killProcessdrToolStripMenuItemClass";
            this.killProcessdrToolStripMenuItemClass.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.killProcessdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.killProcessdrToolStripMenuItemClass.TagEx = null;
            this.killProcessdrToolStripMenuItemClass.Text = "Kill Process: Nothing selected";
            this.killProcessdrToolStripMenuItemClass.Click += new System.EventHandler(this.killProcessdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass44
            // 
            this.drToolStripSeparatorClass44.Name = "drToolStripSeparatorClass44";
            this.drToolStripSeparatorClass44.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass44.TagEx = null;
            // 
            // markFileForDeletionProcessdrToolStripMenuItemClass
            // 
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.markFileForDeletionProcessdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.markFileForDeletionProcessdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.markFileForDeletionProcessdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.markFileForDeletionProcessdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Name = "markFileForDeletionProcessdrToolStripMenuItemClass";
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.markFileForDeletionProcessdrToolStripMenuItemClass.TagEx = null;
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Text = "Mark Binary for Boot Time Deletion: Nothing selected";
            this.markFileForDeletionProcessdrToolStripMenuItemClass.Click += new System.EventHandler(this.markFileForDeletionProcessdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass50
            // 
            this.drToolStripSeparatorClass50.Name = "drToolStripSeparatorClass50";
            this.drToolStripSeparatorClass50.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass50.TagEx = null;
            // 
            // reloadSelectedProcessInformationdrToolStripMenuItemClass
            // 
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Name = "reloadSelectedProcessInformationdrToolStripMenuItemClass";
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.TagEx = null;
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Text = "Reload Information for: Nothing selected";
            this.reloadSelectedProcessInformationdrToolStripMenuItemClass.Click += new System.EventHandler(this.reloadSelectedProcessInformationdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass48
            // 
            this.drToolStripSeparatorClass48.Name = "drToolStripSeparatorClass48";
            this.drToolStripSeparatorClass48.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass48.TagEx = null;
            // 
            // copyProcessPropertydrToolStripMenuItemClass
            // 
            this.copyProcessPropertydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyProcessPropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyProcessPropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.copyProcessPropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyProcessPropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyProcessPropertydrToolStripMenuItemClass.Name = "copyProcessPropertydrToolStripMenuItemClass";
            this.copyProcessPropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.copyProcessPropertydrToolStripMenuItemClass.TagEx = null;
            this.copyProcessPropertydrToolStripMenuItemClass.Text = "Copy Process Property for: Nothing selected";
            // 
            // openOnlineSearchForProcessPropertydrToolStripMenuItemClass
            // 
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Name = "openOnlineSearchForProcessPropertydrToolStripMenuItemClass";
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.TagEx = null;
            this.openOnlineSearchForProcessPropertydrToolStripMenuItemClass.Text = "Open Online Search with Process Property for: Nothing selected";
            // 
            // drToolStripSeparatorClass24
            // 
            this.drToolStripSeparatorClass24.Name = "drToolStripSeparatorClass24";
            this.drToolStripSeparatorClass24.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass24.TagEx = null;
            // 
            // processWindowdrToolStripMenuItemClass
            // 
            this.processWindowdrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostWindowdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass39,
            this.bringToFronWindowdrToolStripMenuItemClass,
            this.restoreWindowdrToolStripMenuItemClass,
            this.minimizeWindowdrToolStripMenuItemClass,
            this.maximizeWindowdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass29,
            this.closeWindowdrToolStripMenuItemClass});
            this.processWindowdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.processWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.processWindowdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.processWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.processWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.processWindowdrToolStripMenuItemClass.Name = "processWindowdrToolStripMenuItemClass";
            this.processWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.processWindowdrToolStripMenuItemClass.TagEx = null;
            this.processWindowdrToolStripMenuItemClass.Text = "Process Window";
            // 
            // topmostWindowdrToolStripMenuItemClass
            // 
            this.topmostWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.topmostWindowdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.topmostWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.topmostWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.topmostWindowdrToolStripMenuItemClass.Name = "topmostWindowdrToolStripMenuItemClass";
            this.topmostWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(156, 22);
            this.topmostWindowdrToolStripMenuItemClass.Tag = "HWND_TOPMOST";
            this.topmostWindowdrToolStripMenuItemClass.TagEx = null;
            this.topmostWindowdrToolStripMenuItemClass.Text = "Topmost Window";
            this.topmostWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass39
            // 
            this.drToolStripSeparatorClass39.Name = "drToolStripSeparatorClass39";
            this.drToolStripSeparatorClass39.Size = new System.Drawing.Size(153, 6);
            this.drToolStripSeparatorClass39.TagEx = null;
            // 
            // bringToFronWindowdrToolStripMenuItemClass
            // 
            this.bringToFronWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.bringToFronWindowdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.bringToFronWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.bringToFronWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.bringToFronWindowdrToolStripMenuItemClass.Name = "bringToFronWindowdrToolStripMenuItemClass";
            this.bringToFronWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(156, 22);
            this.bringToFronWindowdrToolStripMenuItemClass.Tag = "FRONT";
            this.bringToFronWindowdrToolStripMenuItemClass.TagEx = null;
            this.bringToFronWindowdrToolStripMenuItemClass.Text = "Bring to Front";
            this.bringToFronWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            // 
            // restoreWindowdrToolStripMenuItemClass
            // 
            this.restoreWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.restoreWindowdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.restoreWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.restoreWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.restoreWindowdrToolStripMenuItemClass.Name = "restoreWindowdrToolStripMenuItemClass";
            this.restoreWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(156, 22);
            this.restoreWindowdrToolStripMenuItemClass.Tag = "RESTORE";
            this.restoreWindowdrToolStripMenuItemClass.TagEx = null;
            this.restoreWindowdrToolStripMenuItemClass.Text = "Restore";
            this.restoreWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            // 
            // minimizeWindowdrToolStripMenuItemClass
            // 
            this.minimizeWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.minimizeWindowdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.minimizeWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.minimizeWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.minimizeWindowdrToolStripMenuItemClass.Name = "minimizeWindowdrToolStripMenuItemClass";
            this.minimizeWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(156, 22);
            this.minimizeWindowdrToolStripMenuItemClass.Tag = "MINIMIZE";
            this.minimizeWindowdrToolStripMenuItemClass.TagEx = null;
            this.minimizeWindowdrToolStripMenuItemClass.Text = "Minimize";
            this.minimizeWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            // 
            // maximizeWindowdrToolStripMenuItemClass
            // 
            this.maximizeWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.maximizeWindowdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.maximizeWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.maximizeWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.maximizeWindowdrToolStripMenuItemClass.Name = "maximizeWindowdrToolStripMenuItemClass";
            this.maximizeWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(156, 22);
            this.maximizeWindowdrToolStripMenuItemClass.Tag = "MAXIMIZE";
            this.maximizeWindowdrToolStripMenuItemClass.TagEx = null;
            this.maximizeWindowdrToolStripMenuItemClass.Text = "Maximize";
            this.maximizeWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass29
            // 
            this.drToolStripSeparatorClass29.Name = "drToolStripSeparatorClass29";
            this.drToolStripSeparatorClass29.Size = new System.Drawing.Size(153, 6);
            this.drToolStripSeparatorClass29.TagEx = null;
            // 
            // closeWindowdrToolStripMenuItemClass
            // 
            this.closeWindowdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.closeWindowdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.closeWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.closeWindowdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.closeWindowdrToolStripMenuItemClass.Name = "closeWindowdrToolStripMenuItemClass";
            this.closeWindowdrToolStripMenuItemClass.Size = new System.Drawing.Size(156, 22);
            this.closeWindowdrToolStripMenuItemClass.Tag = "CLOSE";
            this.closeWindowdrToolStripMenuItemClass.TagEx = null;
            this.closeWindowdrToolStripMenuItemClass.Text = "Close";
            this.closeWindowdrToolStripMenuItemClass.Click += new System.EventHandler(this.WindowOperationsdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass28
            // 
            this.drToolStripSeparatorClass28.Name = "drToolStripSeparatorClass28";
            this.drToolStripSeparatorClass28.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass28.TagEx = null;
            // 
            // backupSelectedProcessBinarydrToolStripMenuItemClass
            // 
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Name = "backupSelectedProcessBinarydrToolStripMenuItemClass";
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.TagEx = null;
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Text = "Backup Binary file for Process: Nothing selected";
            this.backupSelectedProcessBinarydrToolStripMenuItemClass.Click += new System.EventHandler(this.backupSelectedProcessBinarydrToolStripMenuItemClass_Click);
            // 
            // backupAllSelectedProcessModulesdrToolStripMenuItemClass
            // 
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Name = "backupAllSelectedProcessModulesdrToolStripMenuItemClass";
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.TagEx = null;
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Text = "Backup all Process Modules for Process: Nothing selected";
            this.backupAllSelectedProcessModulesdrToolStripMenuItemClass.Click += new System.EventHandler(this.backupAllSelectedProcessModulesdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass31
            // 
            this.drToolStripSeparatorClass31.Name = "drToolStripSeparatorClass31";
            this.drToolStripSeparatorClass31.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass31.TagEx = null;
            // 
            // launchDependsdrToolStripMenuItemClass
            // 
            this.launchDependsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.launchDependsdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.launchDependsdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.launchDependsdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.launchDependsdrToolStripMenuItemClass.Name = "launchDependsdrToolStripMenuItemClass";
            this.launchDependsdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.launchDependsdrToolStripMenuItemClass.TagEx = null;
            this.launchDependsdrToolStripMenuItemClass.Text = "Launch Depends on: Nothing selected";
            this.launchDependsdrToolStripMenuItemClass.Click += new System.EventHandler(this.launchDependsdrToolStripMenuItemClass_Click);
            // 
            // debugdrToolStripMenuItemClass
            // 
            this.debugdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.debugdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.debugdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.debugdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.debugdrToolStripMenuItemClass.Name = "debugdrToolStripMenuItemClass";
            this.debugdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.debugdrToolStripMenuItemClass.TagEx = null;
            this.debugdrToolStripMenuItemClass.Text = "Debug: Nothing selected";
            this.debugdrToolStripMenuItemClass.Click += new System.EventHandler(this.debugdrToolStripMenuItemClass_Click);
            // 
            // debugBreakdrToolStripMenuItemClass
            // 
            this.debugBreakdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.debugBreakdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.debugBreakdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.debugBreakdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.debugBreakdrToolStripMenuItemClass.Name = "debugBreakdrToolStripMenuItemClass";
            this.debugBreakdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.debugBreakdrToolStripMenuItemClass.TagEx = null;
            this.debugBreakdrToolStripMenuItemClass.Text = "Debug Break: Nothing selected";
            this.debugBreakdrToolStripMenuItemClass.Click += new System.EventHandler(this.debugBreakdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass40
            // 
            this.drToolStripSeparatorClass40.Name = "drToolStripSeparatorClass40";
            this.drToolStripSeparatorClass40.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass40.TagEx = null;
            // 
            // openProcessLocationProcessdrToolStripMenuItemClass
            // 
            this.openProcessLocationProcessdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.openProcessLocationProcessdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openProcessLocationProcessdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.openProcessLocationProcessdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openProcessLocationProcessdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.openProcessLocationProcessdrToolStripMenuItemClass.Name = "openProcessLocationProcessdrToolStripMenuItemClass";
            this.openProcessLocationProcessdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.openProcessLocationProcessdrToolStripMenuItemClass.TagEx = null;
            this.openProcessLocationProcessdrToolStripMenuItemClass.Text = "Open Process Binary Location for: Nothing selected";
            this.openProcessLocationProcessdrToolStripMenuItemClass.Click += new System.EventHandler(this.openProcessLocationProcessdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass25
            // 
            this.drToolStripSeparatorClass25.Name = "drToolStripSeparatorClass25";
            this.drToolStripSeparatorClass25.Size = new System.Drawing.Size(378, 6);
            this.drToolStripSeparatorClass25.TagEx = null;
            // 
            // processPropertiesdrToolStripMenuItemClass
            // 
            this.processPropertiesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.processPropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.processPropertiesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.processPropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.processPropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.processPropertiesdrToolStripMenuItemClass.Name = "processPropertiesdrToolStripMenuItemClass";
            this.processPropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.processPropertiesdrToolStripMenuItemClass.TagEx = null;
            this.processPropertiesdrToolStripMenuItemClass.Text = "Process Properties for: Nothing selected";
            this.processPropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.processPropertiesdrToolStripMenuItemClass_Click);
            // 
            // processModulePropertiesdrToolStripMenuItemClass
            // 
            this.processModulePropertiesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.processModulePropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.processModulePropertiesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.processModulePropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.processModulePropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.processModulePropertiesdrToolStripMenuItemClass.Name = "processModulePropertiesdrToolStripMenuItemClass";
            this.processModulePropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(381, 22);
            this.processModulePropertiesdrToolStripMenuItemClass.TagEx = null;
            this.processModulePropertiesdrToolStripMenuItemClass.Text = "Process Module Properties for: Nothing selected";
            this.processModulePropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.processModulePropertiesdrToolStripMenuItemClass_Click);
            // 
            // imageListDRProcessImages
            // 
            this.imageListDRProcessImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDRProcessImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDRProcessImages.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // drGroupBoxClassProcessLibrariesAndHandles
            // 
            this.drGroupBoxClassProcessLibrariesAndHandles.Controls.Add(this.drTabControlClassLoadedModulesAndHandles);
            this.drGroupBoxClassProcessLibrariesAndHandles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassProcessLibrariesAndHandles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassProcessLibrariesAndHandles.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassProcessLibrariesAndHandles.Name = "drGroupBoxClassProcessLibrariesAndHandles";
            this.drGroupBoxClassProcessLibrariesAndHandles.Size = new System.Drawing.Size(579, 104);
            this.drGroupBoxClassProcessLibrariesAndHandles.TabIndex = 0;
            this.drGroupBoxClassProcessLibrariesAndHandles.TabStop = false;
            this.drGroupBoxClassProcessLibrariesAndHandles.TagEx = null;
            this.drGroupBoxClassProcessLibrariesAndHandles.Text = "Selected Process Modules and Handles:";
            // 
            // drTabControlClassLoadedModulesAndHandles
            // 
            this.drTabControlClassLoadedModulesAndHandles.Controls.Add(this.tabPageProcessLoadedModules);
            this.drTabControlClassLoadedModulesAndHandles.Controls.Add(this.tabPageProcessThreads);
            this.drTabControlClassLoadedModulesAndHandles.Controls.Add(this.tabPageProcessOpenHandles);
            this.drTabControlClassLoadedModulesAndHandles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassLoadedModulesAndHandles.HotTrack = true;
            this.drTabControlClassLoadedModulesAndHandles.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassLoadedModulesAndHandles.Name = "drTabControlClassLoadedModulesAndHandles";
            this.drTabControlClassLoadedModulesAndHandles.SelectedIndex = 0;
            this.drTabControlClassLoadedModulesAndHandles.Size = new System.Drawing.Size(573, 85);
            this.drTabControlClassLoadedModulesAndHandles.TabIndex = 0;
            this.drTabControlClassLoadedModulesAndHandles.TagEx = null;
            // 
            // tabPageProcessLoadedModules
            // 
            this.tabPageProcessLoadedModules.Controls.Add(this.drListViewExClassProcessLoadedModulesList);
            this.tabPageProcessLoadedModules.Location = new System.Drawing.Point(4, 23);
            this.tabPageProcessLoadedModules.Name = "tabPageProcessLoadedModules";
            this.tabPageProcessLoadedModules.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProcessLoadedModules.Size = new System.Drawing.Size(565, 58);
            this.tabPageProcessLoadedModules.TabIndex = 0;
            this.tabPageProcessLoadedModules.TagEx = null;
            this.tabPageProcessLoadedModules.Text = "Loaded Modules";
            this.tabPageProcessLoadedModules.UseVisualStyleBackColor = true;
        }
    }
}
