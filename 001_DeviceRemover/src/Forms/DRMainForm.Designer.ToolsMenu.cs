#region Using Directives

using System;

using System.ComponentModel.Design;

using System.Drawing;

using System.Windows.Forms;

#endregion

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DeviceRemover.Classes.DRBaseForm
    {
        private void InitializeToolsMenu()
        {
            applicationToolStripMenuItem.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.drToolStripMenuItemClassScratchPad, this.drToolStripSeparatorClass5, 
                        this.drToolStripMenuItemClassDeviceRemoverApplicationTools, 
                        this.drToolStripMenuItemClassDeviceRemoverApplicationFolders, 
                        this.toolStripMenuItem21, this.drToolStripMenuItemClassDeviceRemoverControlPanelItem, 
                        this.generateNativeImageToolStripMenuItem, this.drToolStripSeparatorClass66, 
                        this.drToolStripMenuItemClassDeviceRemoverCommandShell, 
                        this.drToolStripSeparatorClass55, this.forceApplicationTerminationToolStripMenuItem
                    });

            applicationToolStripMenuItem.Image = (global::DeviceRemover.Properties.Resources.DRMainIcon);
            applicationToolStripMenuItem.MenuItemAvailableForUser = true;
            applicationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            applicationToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            applicationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            applicationToolStripMenuItem.Name = "applicationToolStripMenuItem";
            applicationToolStripMenuItem.Size = (new System.Drawing.Size(152, 22));
            applicationToolStripMenuItem.TagEx = null;
            applicationToolStripMenuItem.Text = "Application";


            drToolStripMenuItemClassScratchPad.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassScratchPad.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassScratchPad.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassScratchPad.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassScratchPad.Name = "drToolStripMenuItemClassScratchPad";
            drToolStripMenuItemClassScratchPad.Size = (new System.Drawing.Size(260, 22));
            drToolStripMenuItemClassScratchPad.TagEx = null;
            drToolStripMenuItemClassScratchPad.Text = "Quick Text Scratch Pad ...";
            drToolStripMenuItemClassScratchPad.Click +=
                new System.EventHandler(drToolStripMenuItemClassScratchPad_Click);

            drToolStripSeparatorClass5.Name = "drToolStripSeparatorClass5";
            drToolStripSeparatorClass5.Size = (new System.Drawing.Size(257, 6));
            drToolStripSeparatorClass5.TagEx = null;


            drToolStripMenuItemClassDeviceRemoverApplicationTools.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        restartsServiceControllingApplicationToolStripMenuItem, verinfodbgToolStripMenuItem, 
                        this.verinfoVersionInformationApplicationdrToolStripMenuItemClass, 
                        this.deviceRemoverCleanupToolStripMenuItem, 
                        this.drToolStripMenuItemClassDeviceRemoverStartupHelper, 
                        this.deviceRemoverFilePackerdrToolStripMenuItemClass, 
                        this.drToolStripSeparatorClass12, this.deleteAllApplicationToolsdrToolStripMenuItemClass
                    });

            drToolStripMenuItemClassDeviceRemoverApplicationTools.Image =
                (global::DeviceRemover.Properties.Resources.DRDriversAndServices);
            drToolStripMenuItemClassDeviceRemoverApplicationTools.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDeviceRemoverApplicationTools.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDeviceRemoverApplicationTools.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDeviceRemoverApplicationTools.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDeviceRemoverApplicationTools.Name =
                "drToolStripMenuItemClassDeviceRemoverApplicationTools";
            drToolStripMenuItemClassDeviceRemoverApplicationTools.Size = (new System.Drawing.Size(260, 22));
            drToolStripMenuItemClassDeviceRemoverApplicationTools.TagEx = null;
            drToolStripMenuItemClassDeviceRemoverApplicationTools.Text = "Device Remover Application Tools";


            restartsServiceControllingApplicationToolStripMenuItem.Image =
                (global::DeviceRemover.Properties.Resources.DRServiceStart);
            restartsServiceControllingApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            restartsServiceControllingApplicationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            restartsServiceControllingApplicationToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            restartsServiceControllingApplicationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            restartsServiceControllingApplicationToolStripMenuItem.Name =
                "restartsServiceControllingApplicationToolStripMenuItem";
            restartsServiceControllingApplicationToolStripMenuItem.Size = (new System.Drawing.Size(328, 22));
            restartsServiceControllingApplicationToolStripMenuItem.TagEx = null;
            restartsServiceControllingApplicationToolStripMenuItem.Text = "restarts - Service Controlling Application ...";
            restartsServiceControllingApplicationToolStripMenuItem.Click +=
                new System.EventHandler(restartsServiceControllingApplicationToolStripMenuItem_Click);


            verinfodbgToolStripMenuItem.Image = (global::DeviceRemover.Properties.Resources.DRWindow);
            verinfodbgToolStripMenuItem.MenuItemAvailableForUser = true;
            verinfodbgToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            verinfodbgToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            verinfodbgToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            verinfodbgToolStripMenuItem.Name = "verinfodbgToolStripMenuItem";
            verinfodbgToolStripMenuItem.Size = (new System.Drawing.Size(328, 22));
            verinfodbgToolStripMenuItem.TagEx = null;
            verinfodbgToolStripMenuItem.Text = "verinfodbg - Debug Output Monitor ...";
            verinfodbgToolStripMenuItem.Click += new System.EventHandler(verinfodbgToolStripMenuItem_Click);


            verinfoVersionInformationApplicationdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRProperty);
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.Name =
                "verinfoVersionInformationApplicationdrToolStripMenuItemClass";
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.Size = (new System.Drawing.Size(328, 22));
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.TagEx = null;
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.Text =
                "verinfo - Version Information Application ...";
            verinfoVersionInformationApplicationdrToolStripMenuItemClass.Click +=
                new System.EventHandler(verinfoVersionInformationApplicationdrToolStripMenuItemClass_Click);


            deviceRemoverCleanupToolStripMenuItem.Image =
                (global::DeviceRemover.Properties.Resources.DRTools);
            deviceRemoverCleanupToolStripMenuItem.MenuItemAvailableForUser = true;
            deviceRemoverCleanupToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            deviceRemoverCleanupToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            deviceRemoverCleanupToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            deviceRemoverCleanupToolStripMenuItem.Name =
                "deviceRemoverCleanupToolStripMenuItem";
            deviceRemoverCleanupToolStripMenuItem.Size = (new System.Drawing.Size(328, 22));
            deviceRemoverCleanupToolStripMenuItem.TagEx = null;
            deviceRemoverCleanupToolStripMenuItem.Text = "Device Remover Cleanup - DR Cleanup Application ...";
            deviceRemoverCleanupToolStripMenuItem.Click +=
                new System.EventHandler(deviceRemoverCleanupToolStripMenuItem_Click);


            drToolStripMenuItemClassDeviceRemoverStartupHelper.Image = (global::DeviceRemover.Properties.Resources.DRMainIcon);
            drToolStripMenuItemClassDeviceRemoverStartupHelper.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDeviceRemoverStartupHelper.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDeviceRemoverStartupHelper.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDeviceRemoverStartupHelper.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDeviceRemoverStartupHelper.Name =
                "drToolStripMenuItemClassDeviceRemoverStartupHelper";
            drToolStripMenuItemClassDeviceRemoverStartupHelper.Size = (new System.Drawing.Size(328, 22));
            drToolStripMenuItemClassDeviceRemoverStartupHelper.TagEx = null;
            drToolStripMenuItemClassDeviceRemoverStartupHelper.Text = "Device Remover Startup Helper ...";
            drToolStripMenuItemClassDeviceRemoverStartupHelper.Click +=
                new System.EventHandler(drToolStripMenuItemClassDeviceRemoverStartupHelper_Click);


            deviceRemoverFilePackerdrToolStripMenuItemClass.Image = (global::DeviceRemover.Properties.Resources.DRPackedFile);
            deviceRemoverFilePackerdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            deviceRemoverFilePackerdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            deviceRemoverFilePackerdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            deviceRemoverFilePackerdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            deviceRemoverFilePackerdrToolStripMenuItemClass.Name =
                "deviceRemoverFilePackerdrToolStripMenuItemClass";
            deviceRemoverFilePackerdrToolStripMenuItemClass.Size = (new System.Drawing.Size(328, 22));
            deviceRemoverFilePackerdrToolStripMenuItemClass.TagEx = null;
            deviceRemoverFilePackerdrToolStripMenuItemClass.Text = "Device Remover File Packer ...";
            deviceRemoverFilePackerdrToolStripMenuItemClass.Click +=
                new System.EventHandler(deviceRemoverFilePackerdrToolStripMenuItemClass_Click);


            drToolStripSeparatorClass12.Name = "drToolStripSeparatorClass12";
            drToolStripSeparatorClass12.Size = (new System.Drawing.Size(325, 6));
            drToolStripSeparatorClass12.TagEx = null;


            deleteAllApplicationToolsdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRExit);
            deleteAllApplicationToolsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            deleteAllApplicationToolsdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            deleteAllApplicationToolsdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            deleteAllApplicationToolsdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            deleteAllApplicationToolsdrToolStripMenuItemClass.Name =
                "deleteAllApplicationToolsdrToolStripMenuItemClass";
            deleteAllApplicationToolsdrToolStripMenuItemClass.Size = (new System.Drawing.Size(328, 22));
            deleteAllApplicationToolsdrToolStripMenuItemClass.TagEx = null;
            deleteAllApplicationToolsdrToolStripMenuItemClass.Text = "Delete all Application Tools ...";
            deleteAllApplicationToolsdrToolStripMenuItemClass.Click +=
                new System.EventHandler(deleteAllApplicationToolsdrToolStripMenuItemClass_Click);


            drToolStripMenuItemClassDeviceRemoverApplicationFolders.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        openDRLogfilesFolderdrToolStripMenuItemClass, openDRConfigFileFolderdrToolStripMenuItemClass, 
                        openDRDatabasesFolderToolStripMenuItemClass, openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass, 
                        openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass, 
                        openDeviceRemoverToolsFolderdrToolStripMenuItemClass, 
                        this.drToolStripMenuItemClassOpenStartupExecFolder, 
                        this.drToolStripMenuItemClassOpenShutdownExecFolder, 
                        this.openDRExeFolderToolStripMenuItemClass, this.drToolStripSeparatorClass7, 
                        this.drToolStripMenuItemClassShowApplicationFileProperties
                    });

            drToolStripMenuItemClassDeviceRemoverApplicationFolders.Image =
                (global::DeviceRemover.Properties.Resources.DROpenFolder);
            drToolStripMenuItemClassDeviceRemoverApplicationFolders.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDeviceRemoverApplicationFolders.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDeviceRemoverApplicationFolders.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDeviceRemoverApplicationFolders.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDeviceRemoverApplicationFolders.Name =
                "drToolStripMenuItemClassDeviceRemoverApplicationFolders";
            drToolStripMenuItemClassDeviceRemoverApplicationFolders.Size = (new System.Drawing.Size(260, 22));
            drToolStripMenuItemClassDeviceRemoverApplicationFolders.TagEx = null;
            drToolStripMenuItemClassDeviceRemoverApplicationFolders.Text =
                "Device Remover Application Folders";


            openDRLogfilesFolderdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            openDRLogfilesFolderdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            openDRLogfilesFolderdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            openDRLogfilesFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            openDRLogfilesFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            openDRLogfilesFolderdrToolStripMenuItemClass.Name = "openDRLogfilesFolderdrToolStripMenuItemClass";
            openDRLogfilesFolderdrToolStripMenuItemClass.Size = (new System.Drawing.Size(299, 22));
            openDRLogfilesFolderdrToolStripMenuItemClass.TagEx = null;
            openDRLogfilesFolderdrToolStripMenuItemClass.Text = "Open Device Remover Logfiles Folder";
            openDRLogfilesFolderdrToolStripMenuItemClass.Click +=
                new System.EventHandler(openDRLogfilesFolderdrToolStripMenuItemClass_Click);


            openDRConfigFileFolderdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            openDRConfigFileFolderdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            openDRConfigFileFolderdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            openDRConfigFileFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            openDRConfigFileFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            openDRConfigFileFolderdrToolStripMenuItemClass.Name = "openDRConfigFileFolderdrToolStripMenuItemClass";
            openDRConfigFileFolderdrToolStripMenuItemClass.Size = (new System.Drawing.Size(299, 22));
            openDRConfigFileFolderdrToolStripMenuItemClass.TagEx = null;
            openDRConfigFileFolderdrToolStripMenuItemClass.Text =
                "Open Device Remover Configuration file Folder";
            openDRConfigFileFolderdrToolStripMenuItemClass.Click +=
                new System.EventHandler(openDRConfigFileFolderdrToolStripMenuItemClass_Click);


            openDRDatabasesFolderToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            openDRDatabasesFolderToolStripMenuItemClass.MenuItemAvailableForUser = true;
            openDRDatabasesFolderToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            openDRDatabasesFolderToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            openDRDatabasesFolderToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            openDRDatabasesFolderToolStripMenuItemClass.Name = "openDRDatabasesFolderToolStripMenuItemClass";
            openDRDatabasesFolderToolStripMenuItemClass.Size = (new System.Drawing.Size(299, 22));
            openDRDatabasesFolderToolStripMenuItemClass.TagEx = null;
            openDRDatabasesFolderToolStripMenuItemClass.Text = "Open Device Remover Databases Folder";
            openDRDatabasesFolderToolStripMenuItemClass.Click +=
                new System.EventHandler(openDRDatabasesFolderToolStripMenuItemClass_Click);


            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.Name =
                "openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass";
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.Size = (new System.Drawing.Size(299, 22));
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.TagEx = null;
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.Text = "Open Device Remover PlugIns Folder";
            openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass.Click +=
                new System.EventHandler(openDeviceRemoverPlugInsFolderdrToolStripMenuItemClass_Click);


            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.Name =
                "openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass";
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.Size = (new System.Drawing.Size(299, 22));
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.TagEx = null;
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.Text =
                "Open Device Remover Libraries Folder";
            openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass.Click +=
                new System.EventHandler(openDeviceRemoverLibrariesFolderdrToolStripMenuItemClass_Click);


            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.Name =
                "openDeviceRemoverToolsFolderdrToolStripMenuItemClass";
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.Size = (new System.Drawing.Size(299, 22));
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.TagEx = null;
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.Text =
                "Open Device Remover Tools Folder";
            openDeviceRemoverToolsFolderdrToolStripMenuItemClass.Click +=
                new System.EventHandler(openDeviceRemoverToolsFolderdrToolStripMenuItemClass_Click);


            drToolStripMenuItemClassOpenStartupExecFolder.Image = (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            drToolStripMenuItemClassOpenStartupExecFolder.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassOpenStartupExecFolder.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassOpenStartupExecFolder.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassOpenStartupExecFolder.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassOpenStartupExecFolder.Name = "drToolStripMenuItemClassOpenStartupExecFolder";
            drToolStripMenuItemClassOpenStartupExecFolder.Size = (new System.Drawing.Size(299, 22));
            drToolStripMenuItemClassOpenStartupExecFolder.TagEx = null;
            drToolStripMenuItemClassOpenStartupExecFolder.Text = "Open Device Remover StartupExec Folder";
            drToolStripMenuItemClassOpenStartupExecFolder.Click +=
                new System.EventHandler(drToolStripMenuItemClassOpenStartupExecFolder_Click);


            drToolStripMenuItemClassOpenShutdownExecFolder.Image = (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            drToolStripMenuItemClassOpenShutdownExecFolder.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassOpenShutdownExecFolder.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassOpenShutdownExecFolder.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassOpenShutdownExecFolder.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassOpenShutdownExecFolder.Name = "drToolStripMenuItemClassOpenShutdownExecFolder";
            drToolStripMenuItemClassOpenShutdownExecFolder.Size = (new System.Drawing.Size(299, 22));
            drToolStripMenuItemClassOpenShutdownExecFolder.TagEx = null;
            drToolStripMenuItemClassOpenShutdownExecFolder.Text = "Open Device Remover ShutdownExec Folder";
            drToolStripMenuItemClassOpenShutdownExecFolder.Click +=
                new System.EventHandler(drToolStripMenuItemClassOpenShutdownExecFolder_Click);


            openDRExeFolderToolStripMenuItemClass.Image = (global::DeviceRemover.Properties.Resources.DROpenSelectedFolder);
            openDRExeFolderToolStripMenuItemClass.MenuItemAvailableForUser = true;
            openDRExeFolderToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            openDRExeFolderToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            openDRExeFolderToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            openDRExeFolderToolStripMenuItemClass.Name = "openDRExeFolderToolStripMenuItemClass";
            openDRExeFolderToolStripMenuItemClass.Size = (new System.Drawing.Size(299, 22));
            openDRExeFolderToolStripMenuItemClass.TagEx = null;
            openDRExeFolderToolStripMenuItemClass.Text = "Open Device Remover Exe Folder";
            openDRExeFolderToolStripMenuItemClass.Click +=
                new System.EventHandler(openDRExeFolderToolStripMenuItemClass_Click);


            drToolStripSeparatorClass7.Name = "drToolStripSeparatorClass7";
            drToolStripSeparatorClass7.Size = (new System.Drawing.Size(296, 6));
            drToolStripSeparatorClass7.TagEx = null;


            drToolStripMenuItemClassShowApplicationFileProperties.Image = (global::DeviceRemover.Properties.Resources.DRMainIcon);
            drToolStripMenuItemClassShowApplicationFileProperties.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassShowApplicationFileProperties.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassShowApplicationFileProperties.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassShowApplicationFileProperties.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassShowApplicationFileProperties.Name =
                "drToolStripMenuItemClassShowApplicationFileProperties";
            drToolStripMenuItemClassShowApplicationFileProperties.Size = (new System.Drawing.Size(299, 22));
            drToolStripMenuItemClassShowApplicationFileProperties.TagEx = null;
            drToolStripMenuItemClassShowApplicationFileProperties.Text =
                "Show Device Remover Exe file Properties ...";
            drToolStripMenuItemClassShowApplicationFileProperties.Click +=
                new System.EventHandler(drToolStripMenuItemClassShowApplicationFileProperties_Click);


            toolStripMenuItem21.Name = "toolStripMenuItem21";
            toolStripMenuItem21.Size = (new System.Drawing.Size(257, 6));
            toolStripMenuItem21.TagEx = null;


            drToolStripMenuItemClassDeviceRemoverControlPanelItem.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.drToolStripMenuItemClassInstallDRCPLItem, 
                        this.drToolStripMenuItemClassDeleteDRCPLItem
                    });

            drToolStripMenuItemClassDeviceRemoverControlPanelItem.ImageAlign =
                System.Drawing.ContentAlignment.MiddleLeft;
            drToolStripMenuItemClassDeviceRemoverControlPanelItem.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDeviceRemoverControlPanelItem.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDeviceRemoverControlPanelItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDeviceRemoverControlPanelItem.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDeviceRemoverControlPanelItem.Name =
                "drToolStripMenuItemClassDeviceRemoverControlPanelItem";
            drToolStripMenuItemClassDeviceRemoverControlPanelItem.Size = (new System.Drawing.Size(260, 22));
            drToolStripMenuItemClassDeviceRemoverControlPanelItem.TagEx = null;
            drToolStripMenuItemClassDeviceRemoverControlPanelItem.Text =
                "Device Remover Control Panel Item";


            drToolStripMenuItemClassInstallDRCPLItem.Image = (global::DeviceRemover.Properties.Resources.DRStart);
            drToolStripMenuItemClassInstallDRCPLItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            drToolStripMenuItemClassInstallDRCPLItem.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassInstallDRCPLItem.MenuItemExecutesPrivilegedOperation = true;
            drToolStripMenuItemClassInstallDRCPLItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassInstallDRCPLItem.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassInstallDRCPLItem.Name = "drToolStripMenuItemClassInstallDRCPLItem";
            drToolStripMenuItemClassInstallDRCPLItem.Size = (new System.Drawing.Size(232, 22));
            drToolStripMenuItemClassInstallDRCPLItem.TagEx = null;
            drToolStripMenuItemClassInstallDRCPLItem.Text = "Install/Repair Control Panel Item...";
            drToolStripMenuItemClassInstallDRCPLItem.Click +=
                new System.EventHandler(drToolStripMenuItemClassInstallDRCPLItem_Click);


            drToolStripMenuItemClassDeleteDRCPLItem.Image = (global::DeviceRemover.Properties.Resources.DRStop);
            drToolStripMenuItemClassDeleteDRCPLItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            drToolStripMenuItemClassDeleteDRCPLItem.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDeleteDRCPLItem.MenuItemExecutesPrivilegedOperation = true;
            drToolStripMenuItemClassDeleteDRCPLItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDeleteDRCPLItem.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDeleteDRCPLItem.Name = "drToolStripMenuItemClassDeleteDRCPLItem";
            drToolStripMenuItemClassDeleteDRCPLItem.Size = (new System.Drawing.Size(232, 22));
            drToolStripMenuItemClassDeleteDRCPLItem.TagEx = null;
            drToolStripMenuItemClassDeleteDRCPLItem.Text = "Delete Control Panel Item ...";
            drToolStripMenuItemClassDeleteDRCPLItem.Click +=
                new System.EventHandler(drToolStripMenuItemClassDeleteDRCPLItem_Click);


            generateNativeImageToolStripMenuItem.Image = (global::DeviceRemover.Properties.Resources.DRGenerate);
            generateNativeImageToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            generateNativeImageToolStripMenuItem.MenuItemAvailableForUser = true;
            generateNativeImageToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            generateNativeImageToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            generateNativeImageToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            generateNativeImageToolStripMenuItem.Name = "generateNativeImageToolStripMenuItem";
            generateNativeImageToolStripMenuItem.Size = (new System.Drawing.Size(260, 22));
            generateNativeImageToolStripMenuItem.TagEx = null;
            generateNativeImageToolStripMenuItem.Text = "Generate Native Image ...";
            generateNativeImageToolStripMenuItem.Click +=
                new System.EventHandler(generateNativeImageToolStripMenuItem_Click);


            drToolStripSeparatorClass66.Name = "drToolStripSeparatorClass66";
            drToolStripSeparatorClass66.Size = (new System.Drawing.Size(257, 6));
            drToolStripSeparatorClass66.TagEx = null;


            drToolStripMenuItemClassDeviceRemoverCommandShell.Image = (global::DeviceRemover.Properties.Resources.DRConsole);
            drToolStripMenuItemClassDeviceRemoverCommandShell.ImageAlign =
                System.Drawing.ContentAlignment.MiddleLeft;
            drToolStripMenuItemClassDeviceRemoverCommandShell.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDeviceRemoverCommandShell.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDeviceRemoverCommandShell.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDeviceRemoverCommandShell.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDeviceRemoverCommandShell.Name =
                "drToolStripMenuItemClassDeviceRemoverCommandShell";
            drToolStripMenuItemClassDeviceRemoverCommandShell.ShortcutKeys =
                ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.F9)));
            drToolStripMenuItemClassDeviceRemoverCommandShell.Size = (new System.Drawing.Size(260, 22));
            drToolStripMenuItemClassDeviceRemoverCommandShell.TagEx = null;
            drToolStripMenuItemClassDeviceRemoverCommandShell.Text = "Device Remover Command Shell ...";
            drToolStripMenuItemClassDeviceRemoverCommandShell.Click +=
                new System.EventHandler(drToolStripMenuItemClassDeviceRemoverCommandShell_Click);


            drToolStripSeparatorClass55.Name = "drToolStripSeparatorClass55";
            drToolStripSeparatorClass55.Size = (new System.Drawing.Size(257, 6));
            drToolStripSeparatorClass55.TagEx = null;


            forceApplicationTerminationToolStripMenuItem.Image = (global::DeviceRemover.Properties.Resources.DRCriticalError);
            forceApplicationTerminationToolStripMenuItem.MenuItemAvailableForUser = true;
            forceApplicationTerminationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            forceApplicationTerminationToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            forceApplicationTerminationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            forceApplicationTerminationToolStripMenuItem.Name = "forceApplicationTerminationToolStripMenuItem";
            forceApplicationTerminationToolStripMenuItem.Size = (new System.Drawing.Size(260, 22));
            forceApplicationTerminationToolStripMenuItem.TagEx = null;
            forceApplicationTerminationToolStripMenuItem.Text = "Force Application Termination ...";
            forceApplicationTerminationToolStripMenuItem.Click +=
                new System.EventHandler(forceApplicationTerminationToolStripMenuItem_Click);


            systemToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                               {
                                                                   drToolStripMenuItemClassShowMountedDevices, 
                                                                   this.showFilteredDevicesdrToolStripMenuItemClass, 
                                                                   this.showDevicePowerStatesdrToolStripMenuItemClass, 
                                                                   this.drToolStripMenuItemClassPnPAndServicesManagerKeys, 
                                                                   this.showWMIWQLIterfacedrToolStripMenuItemClass, 
                                                                   this.toolStripMenuItem26, 
                                                                   this.advancedDeviceRemoverToolsdrToolStripMenuItemClass, 
                                                                   this.advancedWindowsToolsdrToolStripMenuItemClass, 
                                                                   this.windowsControlPanelApplicationsToolStripMenuItem, 
                                                                   this.drToolStripSeparatorClass34, 
                                                                   this.windowsShutdownToolStripMenuItem, 
                                                                   this.drToolStripSeparatorClass65, 
                                                                   this.createSystemRestorePointdrToolStripMenuItemClass, 
                                                                   this.drToolStripSeparatorClass64, 
                                                                   this.drToolStripMenuItemClassOpenSystemFolders, 
                                                                   this.hardwareRegistryHivesToolStripMenuItem, 
                                                                   this.drToolStripSeparatorClass10, 
                                                                   this.windowsRunDialogdrToolStripMenuItemClass, 
                                                                   this.windowsCommandPromptdrToolStripMenuItemClass, 
                                                                   this.windowsTaskManagerToolStripMenuItem
                                                               });

            systemToolStripMenuItem.Image = (global::DeviceRemover.Properties.Resources.DRSystem);
            systemToolStripMenuItem.MenuItemAvailableForUser = true;
            systemToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            systemToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            systemToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            systemToolStripMenuItem.Name = "systemToolStripMenuItem";
            systemToolStripMenuItem.Size = (new System.Drawing.Size(152, 22));
            systemToolStripMenuItem.TagEx = null;
            systemToolStripMenuItem.Text = "&System";


            drToolStripMenuItemClassShowMountedDevices.Image =
                (global::DeviceRemover.Properties.Resources.DRObjectDetails);
            drToolStripMenuItemClassShowMountedDevices.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassShowMountedDevices.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassShowMountedDevices.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassShowMountedDevices.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassShowMountedDevices.Name = "drToolStripMenuItemClassShowMountedDevices";
            drToolStripMenuItemClassShowMountedDevices.Size = (new System.Drawing.Size(304, 22));
            drToolStripMenuItemClassShowMountedDevices.TagEx = null;
            drToolStripMenuItemClassShowMountedDevices.Text = "Show mounted Devices ...";
            drToolStripMenuItemClassShowMountedDevices.Click +=
                new System.EventHandler(drToolStripMenuItemClassShowMountedDevices_Click);


            showFilteredDevicesdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRFilter);
            showFilteredDevicesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            showFilteredDevicesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            showFilteredDevicesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            showFilteredDevicesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            showFilteredDevicesdrToolStripMenuItemClass.Name = "showFilteredDevicesdrToolStripMenuItemClass";
            showFilteredDevicesdrToolStripMenuItemClass.Size = (new System.Drawing.Size(304, 22));
            showFilteredDevicesdrToolStripMenuItemClass.TagEx = null;
            showFilteredDevicesdrToolStripMenuItemClass.Text = "Show filtered Devices ...";
            showFilteredDevicesdrToolStripMenuItemClass.Click +=
                new System.EventHandler(showFilteredDevicesdrToolStripMenuItemClass_Click);


            showDevicePowerStatesdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRPowerEvent);
            showDevicePowerStatesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            showDevicePowerStatesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            showDevicePowerStatesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            showDevicePowerStatesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            showDevicePowerStatesdrToolStripMenuItemClass.Name = "showDevicePowerStatesdrToolStripMenuItemClass";
            showDevicePowerStatesdrToolStripMenuItemClass.Size = (new System.Drawing.Size(304, 22));
            showDevicePowerStatesdrToolStripMenuItemClass.TagEx = null;
            showDevicePowerStatesdrToolStripMenuItemClass.Text = "Show Device Power States ...";
            showDevicePowerStatesdrToolStripMenuItemClass.Click +=
                new System.EventHandler(showDevicePowerStatesdrToolStripMenuItemClass_Click);


            drToolStripMenuItemClassPnPAndServicesManagerKeys.Image =
                (global::DeviceRemover.Properties.Resources.DRRegistryIcon);
            drToolStripMenuItemClassPnPAndServicesManagerKeys.ImageTransparentColor =
                System.Drawing.Color.Magenta;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Name =
                "drToolStripMenuItemClassPnPAndServicesManagerKeys";
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Size = (new System.Drawing.Size(304, 22));
            drToolStripMenuItemClassPnPAndServicesManagerKeys.TagEx = null;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Text =
                "Show PnP / Services Manager Registry Keys ...";
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Click +=
                new System.EventHandler(drToolStripMenuItemClassPnPAndServicesManagerKeys_Click);


            showWMIWQLIterfacedrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRScript);
            showWMIWQLIterfacedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            showWMIWQLIterfacedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            showWMIWQLIterfacedrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            showWMIWQLIterfacedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            showWMIWQLIterfacedrToolStripMenuItemClass.Name = "showWMIWQLIterfacedrToolStripMenuItemClass";
            showWMIWQLIterfacedrToolStripMenuItemClass.Size = (new System.Drawing.Size(304, 22));
            showWMIWQLIterfacedrToolStripMenuItemClass.TagEx = null;
            showWMIWQLIterfacedrToolStripMenuItemClass.Text = "Show WMI / WQL Query Interface ...";
            showWMIWQLIterfacedrToolStripMenuItemClass.Click +=
                new System.EventHandler(showWMIWQLIterfacedrToolStripMenuItemClass_Click);


            toolStripMenuItem26.Name = "toolStripMenuItem26";
            toolStripMenuItem26.Size = (new System.Drawing.Size(301, 6));
            toolStripMenuItem26.TagEx = null;


            advancedDeviceRemoverToolsdrToolStripMenuItemClass.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.remoteSystemDevicesInformationdrToolStripMenuItemClass, 
                        this.drToolStripMenuItemClassTryFindBadBrokenFilters, 
                        this.drToolStripMenuItemClassDeviceIDsDatabasesExplorer, 
                        this.drToolStripMenuItemClassVolumeDirtyFlagOrReMounting, 
                        this.drToolStripMenuItemClassArchiveFilePacker, 
                        this.backupAllDriversToolStripMenuItem, 
                        this.exportSystemRegistryHivesdrToolStripMenuItemClass, 
                        this.drToolStripMenuItemClassShowWindowsProtectedResources, 
                        this.copyLockedFileSystemObjectdrToolStripMenuItemClass, 
                        this.translateErrorCodeToolStripMenuItem, 
                        this.drToolStripMenuItemClassCheckSingleFileProtectionState, 
                        this.deleteINFCHACHE1FileToolStripMenuItem, 
                        this.markFileForDeleteOnRebootdrToolStripMenuItemClass, 
                        this.drToolStripSeparatorClass51, 
                        this.verifyDriverCatalogFiledrToolStripMenuItemClass, 
                        this.showFileDigitalCertificatedrToolStripMenuItemClass, 
                        this.drToolStripMenuItemClassINIINFFileExplorer, 
                        this.drToolStripSeparatorClass52, 
                        this.runAsDifferentUserdrToolStripMenuItemClass
                    });

            advancedDeviceRemoverToolsdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRDriversAndServices);
            advancedDeviceRemoverToolsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            advancedDeviceRemoverToolsdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            advancedDeviceRemoverToolsdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            advancedDeviceRemoverToolsdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            advancedDeviceRemoverToolsdrToolStripMenuItemClass.Name =
                "advancedDeviceRemoverToolsdrToolStripMenuItemClass";
            advancedDeviceRemoverToolsdrToolStripMenuItemClass.Size = (new System.Drawing.Size(304, 22));
            advancedDeviceRemoverToolsdrToolStripMenuItemClass.TagEx = null;
            advancedDeviceRemoverToolsdrToolStripMenuItemClass.Text = "Advanced Device Remover Tools";


            remoteSystemDevicesInformationdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRConnectMachine);
            remoteSystemDevicesInformationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            remoteSystemDevicesInformationdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            remoteSystemDevicesInformationdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            remoteSystemDevicesInformationdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            remoteSystemDevicesInformationdrToolStripMenuItemClass.Name =
                "remoteSystemDevicesInformationdrToolStripMenuItemClass";
            remoteSystemDevicesInformationdrToolStripMenuItemClass.Size = (new System.Drawing.Size(292, 22));
            remoteSystemDevicesInformationdrToolStripMenuItemClass.TagEx = null;
            remoteSystemDevicesInformationdrToolStripMenuItemClass.Text =
                "Remote System Devices Information ...";
            remoteSystemDevicesInformationdrToolStripMenuItemClass.Click +=
                new System.EventHandler(remoteSystemDevicesInformationdrToolStripMenuItemClass_Click);


            drToolStripMenuItemClassTryFindBadBrokenFilters.Image = (global::DeviceRemover.Properties.Resources.DRFilter);
            drToolStripMenuItemClassTryFindBadBrokenFilters.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassTryFindBadBrokenFilters.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassTryFindBadBrokenFilters.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassTryFindBadBrokenFilters.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassTryFindBadBrokenFilters.Name =
                "drToolStripMenuItemClassTryFindBadBrokenFilters";
            drToolStripMenuItemClassTryFindBadBrokenFilters.Size = (new System.Drawing.Size(292, 22));
            drToolStripMenuItemClassTryFindBadBrokenFilters.TagEx = null;
            drToolStripMenuItemClassTryFindBadBrokenFilters.Text = "Try find Bad/Broken Filters...";
            drToolStripMenuItemClassTryFindBadBrokenFilters.Click +=
                new System.EventHandler(drToolStripMenuItemClassTryFindBadBrokenFilters_Click);


            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.Image =
                (global::DeviceRemover.Properties.Resources.DRDatabase);
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.Name =
                "drToolStripMenuItemClassDeviceIDsDatabasesExplorer";
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.Size = (new System.Drawing.Size(292, 22));
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.TagEx = null;
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.Text =
                "Devices and Vendors IDs Databases ...";
            drToolStripMenuItemClassDeviceIDsDatabasesExplorer.Click +=
                new System.EventHandler(drToolStripMenuItemClassDeviceIDsDatabasesExplorer_Click);


            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Name =
                "drToolStripMenuItemClassVolumeDirtyFlagOrReMounting";
            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Size = (new System.Drawing.Size(292, 22));
            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.TagEx = null;
            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Text = "Drive or Volume Dirty Flag/ReMounting ...";
            drToolStripMenuItemClassVolumeDirtyFlagOrReMounting.Click +=
                new System.EventHandler(drToolStripMenuItemClassSetVolumeDirtyFlag_Click);


            drToolStripMenuItemClassArchiveFilePacker.Image = (global::DeviceRemover.Properties.Resources.DRArchive);
            drToolStripMenuItemClassArchiveFilePacker.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassArchiveFilePacker.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassArchiveFilePacker.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassArchiveFilePacker.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassArchiveFilePacker.Name = "drToolStripMenuItemClassArchiveFilePacker";
            drToolStripMenuItemClassArchiveFilePacker.Size = (new System.Drawing.Size(292, 22));
            drToolStripMenuItemClassArchiveFilePacker.TagEx = null;
            drToolStripMenuItemClassArchiveFilePacker.Text = "Archive File Packer ...";
            drToolStripMenuItemClassArchiveFilePacker.Click +=
                new System.EventHandler(drToolStripMenuItemClassArchiveFilePacker_Click);


            backupAllDriversToolStripMenuItem.Image =
                (global::DeviceRemover.Properties.Resources.DRBackupData);
            backupAllDriversToolStripMenuItem.MenuItemAvailableForUser = true;
            backupAllDriversToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            backupAllDriversToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            backupAllDriversToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            backupAllDriversToolStripMenuItem.Name = "backupAllDriversToolStripMenuItem";
            backupAllDriversToolStripMenuItem.Size = (new System.Drawing.Size(292, 22));
            backupAllDriversToolStripMenuItem.TagEx = null;
            backupAllDriversToolStripMenuItem.Text = "Backup all running Memory Loaded Drivers ...";
            backupAllDriversToolStripMenuItem.Click +=
                new System.EventHandler(backupAllDriversToolStripMenuItem_Click);


            exportSystemRegistryHivesdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRRegistryIcon);
            exportSystemRegistryHivesdrToolStripMenuItemClass.ImageTransparentColor =
                System.Drawing.Color.Magenta;
            exportSystemRegistryHivesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            exportSystemRegistryHivesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            exportSystemRegistryHivesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            exportSystemRegistryHivesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            exportSystemRegistryHivesdrToolStripMenuItemClass.Name =
                "exportSystemRegistryHivesdrToolStripMenuItemClass";
            exportSystemRegistryHivesdrToolStripMenuItemClass.Size = (new System.Drawing.Size(292, 22));
            exportSystemRegistryHivesdrToolStripMenuItemClass.TagEx = null;
            exportSystemRegistryHivesdrToolStripMenuItemClass.Text =
                "Export System Registry Hives ...";
            exportSystemRegistryHivesdrToolStripMenuItemClass.Click +=
                new System.EventHandler(exportSystemRegistryHivesdrToolStripMenuItemClass_Click);


            drToolStripMenuItemClassShowWindowsProtectedResources.Image = (global::DeviceRemover.Properties.Resources.DRKeys);
            drToolStripMenuItemClassShowWindowsProtectedResources.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassShowWindowsProtectedResources.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassShowWindowsProtectedResources.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassShowWindowsProtectedResources.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassShowWindowsProtectedResources.Name =
                "drToolStripMenuItemClassShowWindowsProtectedResources";
            drToolStripMenuItemClassShowWindowsProtectedResources.Size = (new System.Drawing.Size(292, 22));
            drToolStripMenuItemClassShowWindowsProtectedResources.TagEx = null;
            drToolStripMenuItemClassShowWindowsProtectedResources.Text =
                "Show Windows Protected Resources ...";
            drToolStripMenuItemClassShowWindowsProtectedResources.Click +=
                new System.EventHandler(drToolStripMenuItemClassShowWindowsProtectedResources_Click);


            copyLockedFileSystemObjectdrToolStripMenuItemClass.Image =
                (global::DeviceRemover.Properties.Resources.DRCopy);
            copyLockedFileSystemObjectdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            copyLockedFileSystemObjectdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            copyLockedFileSystemObjectdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            copyLockedFileSystemObjectdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            copyLockedFileSystemObjectdrToolStripMenuItemClass.Name =
                "copyLockedFileSystemObjectdrToolStripMenuItemClass";
            copyLockedFileSystemObjectdrToolStripMenuItemClass.Size = (new System.Drawing.Size(292, 22));
            copyLockedFileSystemObjectdrToolStripMenuItemClass.TagEx = null;
            copyLockedFileSystemObjectdrToolStripMenuItemClass.Text =
                "Copy locked File System Object ...";
            copyLockedFileSystemObjectdrToolStripMenuItemClass.Click +=
                new System.EventHandler(copyLockedFileSystemObjectdrToolStripMenuItemClass_Click);


            translateErrorCodeToolStripMenuItem.Image =
                (global::DeviceRemover.Properties.Resources.DRCriticalError);
            translateErrorCodeToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            translateErrorCodeToolStripMenuItem.MenuItemAvailableForUser = true;
            translateErrorCodeToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            translateErrorCodeToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            translateErrorCodeToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            translateErrorCodeToolStripMenuItem.Name = "translateErrorCodeToolStripMenuItem";
            translateErrorCodeToolStripMenuItem.Size = (new System.Drawing.Size(292, 22));
            translateErrorCodeToolStripMenuItem.TagEx = null;
            translateErrorCodeToolStripMenuItem.Text = "Translate Windows Error Codes ...";
            translateErrorCodeToolStripMenuItem.Click +=
                new System.EventHandler(translateErrorCodeToolStripMenuItem_Click);


            drToolStripMenuItemClassCheckSingleFileProtectionState.Image = (global::DeviceRemover.Properties.Resources.DRSecurity);
            drToolStripMenuItemClassCheckSingleFileProtectionState.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassCheckSingleFileProtectionState.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassCheckSingleFileProtectionState.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassCheckSingleFileProtectionState.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassCheckSingleFileProtectionState.Name =
                "drToolStripMenuItemClassCheckSingleFileProtectionState";
            drToolStripMenuItemClassCheckSingleFileProtectionState.Size = (new System.Drawing.Size(292, 22));
            drToolStripMenuItemClassCheckSingleFileProtectionState.TagEx = null;
            drToolStripMenuItemClassCheckSingleFileProtectionState.Text =
                "Check Single file Protection State ...";
            drToolStripMenuItemClassCheckSingleFileProtectionState.Click +=
                new System.EventHandler(drToolStripMenuItemClassCheckSingleFileProtectionState_Click);


            deleteINFCHACHE1FileToolStripMenuItem.Image = (global::DeviceRemover.Properties.Resources.DRIniFile);
            deleteINFCHACHE1FileToolStripMenuItem.MenuItemAvailableForUser = true;
            deleteINFCHACHE1FileToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            deleteINFCHACHE1FileToolStripMenuItem.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            deleteINFCHACHE1FileToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            deleteINFCHACHE1FileToolStripMenuItem.Name = "deleteINFCHACHE1FileToolStripMenuItem";
            deleteINFCHACHE1FileToolStripMenuItem.Size = (new System.Drawing.Size(292, 22));
            deleteINFCHACHE1FileToolStripMenuItem.TagEx = null;
            deleteINFCHACHE1FileToolStripMenuItem.Text = "Delete \"INFCHACHE.1\"  File";
            deleteINFCHACHE1FileToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            deleteINFCHACHE1FileToolStripMenuItem.Click +=
                new System.EventHandler(deleteINFCHACHE1FileToolStripMenuItem_Click);


            markFileForDeleteOnRebootdrToolStripMenuItemClass.Image = (global::DeviceRemover.Properties.Resources.DRExit);
            markFileForDeleteOnRebootdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            markFileForDeleteOnRebootdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            markFileForDeleteOnRebootdrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            markFileForDeleteOnRebootdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Name =
                "markFileForDeleteOnRebootdrToolStripMenuItemClass";
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Size = (new System.Drawing.Size(292, 22));
            markFileForDeleteOnRebootdrToolStripMenuItemClass.TagEx = null;
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Text =
                "Mark file for Deletion on System Boot ...";
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Click +=
                new System.EventHandler(markFileForDeleteOnRebootdrToolStripMenuItemClass_Click);


            drToolStripSeparatorClass51.Name = "drToolStripSeparatorClass51";
            drToolStripSeparatorClass51.Size = (new System.Drawing.Size(289, 6));
            drToolStripSeparatorClass51.TagEx = null;


            verifyDriverCatalogFiledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            verifyDriverCatalogFiledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            verifyDriverCatalogFiledrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            verifyDriverCatalogFiledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            verifyDriverCatalogFiledrToolStripMenuItemClass.Name =
                "verifyDriverCatalogFiledrToolStripMenuItemClass";
            verifyDriverCatalogFiledrToolStripMenuItemClass.Size = (new System.Drawing.Size(292, 22));
            verifyDriverCatalogFiledrToolStripMenuItemClass.TagEx = null;
            verifyDriverCatalogFiledrToolStripMenuItemClass.Text = "Verify Catalog file ...";
            verifyDriverCatalogFiledrToolStripMenuItemClass.Click +=
                new System.EventHandler(verifyDriverCatalogFiledrToolStripMenuItemClass_Click);


            showFileDigitalCertificatedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            showFileDigitalCertificatedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            showFileDigitalCertificatedrToolStripMenuItemClass.MenuItemPrivilegedCommandType =
                DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            showFileDigitalCertificatedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            showFileDigitalCertificatedrToolStripMenuItemClass.Name =
                "showFileDigitalCertificatedrToolStripMenuItemClass";
            showFileDigitalCertificatedrToolStripMenuItemClass.Size = (new System.Drawing.Size(292, 22));
            showFileDigitalCertificatedrToolStripMenuItemClass.TagEx = null;
            showFileDigitalCertificatedrToolStripMenuItemClass.Text = "Show Digital Certificate from file ...";
            showFileDigitalCertificatedrToolStripMenuItemClass.Click +=
                new System.EventHandler(showFileDigitalCertificatedrToolStripMenuItemClass_Click);
        }
    }
}
