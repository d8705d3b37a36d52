#region NameSpaces
// =============================================================================
// =============================================================================
// ====================  USING   ===============================================
// =============================================================================
// =============================================================================
using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Resources;
using System.ServiceProcess;
// =============================================================================
// -----------------------------------------------------------------------------
using System.Windows.Forms;
// -----------------------------------------------------------------------------
// -----------------------------------------------------------------------------
using System.Security.Principal;
// -----------------------------------------------------------------------------
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Properties;
// =============================================================================
// =============================================================================
#endregion
#region NameSpaces
namespace DeviceRemover.Forms
{
    #region DRMainForm class
    // =========================================================================
    // =========================================================================
    //
    // CLASS: DRMainForm
    // DERIVED FROM: DRBaseForm
    //
    // =========================================================================
    // =========================================================================
    internal sealed partial class DRMainForm : DRBaseForm
    {
        #region Instance Variable Declarations
        #region DRMainForm - User-defined instance variables


        #endregion
        #endregion
        #region InitializeComponent methods
        #region InitializeMainMenu() method - main menu strip and tray objects

        #region menu and tray objects
        // .....................................................................
        // .....................................................................
        // .....................................................................
        #region Initialize ...ms menu items
        private void InitializeMainMenu()
        {
            // ...................................................................
            //
            // ...................................................................
            drToolStripSeparatorClass60 = new DRToolStripSeparatorClass();
            // ...................................................................
            //
            // ...................................................................
            saveMessagesToolStripMenuItem
                = new DRToolStripMenuItemClass();
            toolStripMenuItem7 = new DRToolStripSeparatorClass();

            toolStripMenuItemClearMessages
                = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass59 = new DRToolStripSeparatorClass();
            toolStripMenuItemCopySelected
                = new DRToolStripMenuItemClass();
            toolStripMenuItemCopyAll = new DRToolStripMenuItemClass();
            selectAllToolStripMenuItem = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass68 = new DRToolStripSeparatorClass();
            drToolStripMenuItemClassNoWordWrap
                = new DRToolStripMenuItemClass();
            toolStripSeparator1 = new DRToolStripSeparatorClass();
            drToolStripMenuItemClassSearchOnlineForSelectedText
                = new DRToolStripMenuItemClass();
            //
            // ...................................................................
        #endregion
        #region notifyIconDRTrayIcon object
            // notifyIconDRTrayIcon
            notifyIconDRTrayIcon
                = new NotifyIcon(this.components);
            contextMenuStripDTTrayContextMenu
                = new DRContextMenuStripClass(this.components);
            //
            // ...................................................................
            tray_DevicesRootMenuItemdrToolStripMenuItemClass
                = new DRToolStripMenuItemClass();

            drToolStripSeparatorClass19 = new DRToolStripSeparatorClass();

            tray_EnterApplicationCommanddrToolStripMenuItemClass
                = new DRToolStripMenuItemClass();
            drToolStripTextBoxApplicationCommand = new DRToolStripTextBoxClass();
            drToolStripSeparatorClass36 = new DRToolStripSeparatorClass();

            tray_drToolStripMenuItemClassShowDRShell
                = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass67 = new DRToolStripSeparatorClass();

            tray_windowsRunDialogdrToolStripMenuItemClass
                = new DRToolStripMenuItemClass();
            tray_windowsCommandPromptdrToolStripMenuItemClass
                = new DRToolStripMenuItemClass();
            tray_windowsTaskManagerdrToolStripMenuItemClass
                = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass13 = new DRToolStripSeparatorClass();

            tray_toolStripMenuItemDRCMShowDeviceRemover
                = new DRToolStripMenuItemClass();
            tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass
                = new DRToolStripMenuItemClass();

            tray_checkForApplicationUpdatesdrToolStripMenuItemClass
                = new DRToolStripMenuItemClass();
            tray_triggerHardwareDetectionDRCMToolStripMenuItem
                = new DRToolStripMenuItemClass();

            drToolStripMenuItemClassSafelyRemoveHardwareFromTray
                = new DRToolStripMenuItemClass();
            toolStripSeparator2 = new DRToolStripSeparatorClass();

            tray_toolStripMenuItemDRCMClose = new DRToolStripMenuItemClass();

            // ...................................................................
            // 
            // openFileDialogGenericOpenFileDialog
            // 
            openFileDialogGenericOpenFileDialog = new OpenFileDialog();
            menuStripDRMainMenuStrip.SuspendLayout();
            statusStripDRMainStatusStrip.SuspendLayout();
            drToolStripClassDRMainToolStrip.SuspendLayout();
            statusStripDRDeviceInstanceIDStatusStrip.SuspendLayout();
            splitContainerDRDevicesAndOutput.Panel1.SuspendLayout();
            splitContainerDRDevicesAndOutput.Panel2.SuspendLayout();
            splitContainerDRDevicesAndOutput.SuspendLayout();
            groupBoxDRDevicesList.SuspendLayout();
            drTabControlDRDevicesListAndTree.SuspendLayout();
            tabPageDevicesTree.SuspendLayout();
            drSplitContainerClassDeviceTreeAndDeviceProperties.Panel1
                .SuspendLayout();
            drSplitContainerClassDeviceTreeAndDeviceProperties.Panel2
                .SuspendLayout();
            drSplitContainerClassDeviceTreeAndDeviceProperties.SuspendLayout();
            drGroupBoxClassSystemDevicesTree.SuspendLayout();
            contextMenuStripDRDevicesMenu.SuspendLayout();
            drGroupBoxClassSystemDeviceTreesProperty.SuspendLayout();
            tabPageDevicesList.SuspendLayout();
            drSplitContainerClassDevicesListAndProperties.Panel1
                .SuspendLayout();
            drSplitContainerClassDevicesListAndProperties.Panel2
                .SuspendLayout();
            drSplitContainerClassDevicesListAndProperties.SuspendLayout();
            drGroupBoxClassSystemDevicesList.SuspendLayout();
            drGroupBoxClassSystemDevicesListProperties.SuspendLayout();
            tabPageDriversAndServices.SuspendLayout();
            drSplitContainerClassServicesAndDriversListAndProperties.Panel1
                .SuspendLayout();
            drSplitContainerClassServicesAndDriversListAndProperties.Panel2
                .SuspendLayout();
            drSplitContainerClassServicesAndDriversListAndProperties
                .SuspendLayout();
            drGroupBoxClassSystemDriversAndServices.SuspendLayout();
            drContextMenuStripClassDriversAndServices.SuspendLayout();
            drGroupBoxClassServerAndDriverProperties.SuspendLayout();
            drTabControlClassSelectedServiceDriverProperties.SuspendLayout();
            tabPageServiceDriverInformation.SuspendLayout();
            tabPageServiceDriverProperties.SuspendLayout();
            tabPageServiceDriverDescription.SuspendLayout();
            tabPageServiceDriverVersionInformation.SuspendLayout();
            tabPageMemoryLoadedDrivers.SuspendLayout();
            drGroupBoxClassLoadedDriversOnSystem.SuspendLayout();
            drSplitContainerClassModulesAndProperty.Panel1.SuspendLayout();
            drSplitContainerClassModulesAndProperty.Panel2.SuspendLayout();
            drSplitContainerClassModulesAndProperty.SuspendLayout();
            drGroupBoxClassLoadedDrivers.SuspendLayout();
            drContextMenuStripClassInMemoryLoadedDrivers.SuspendLayout();
            drGroupBoxClassDriverModuleProperties.SuspendLayout();
            drTabControlClassDriverModuleProperties.SuspendLayout();
            tabPageLoadedDriverModule.SuspendLayout();
            tabPageDriverModuleFileInfo.SuspendLayout();
            drGroupBoxClassModuleFileDetails.SuspendLayout();
            tabPageDriverModuleVersionInfo.SuspendLayout();
            drGroupBoxClassModuleVersionDetails.SuspendLayout();
            tabPageSystemRunningProcesses.SuspendLayout();
            drSplitContainerClassProcessesHandlesAndProperties.Panel1
                .SuspendLayout();
            drSplitContainerClassProcessesHandlesAndProperties.Panel2
                .SuspendLayout();
            drSplitContainerClassProcessesHandlesAndProperties.SuspendLayout();
            drSplitContainerClassProcessLibrariesAndHandles.Panel1
                .SuspendLayout();
            drSplitContainerClassProcessLibrariesAndHandles.Panel2
                .SuspendLayout();
            drSplitContainerClassProcessLibrariesAndHandles.SuspendLayout();
            drGroupBoxClassRunningProcesses.SuspendLayout();
            drContextMenuStripClassProcessesMenu.SuspendLayout();
            drGroupBoxClassProcessLibrariesAndHandles.SuspendLayout();
            drTabControlClassLoadedModulesAndHandles.SuspendLayout();
            tabPageProcessLoadedModules.SuspendLayout();
            drContextMenuStripClassProcessModules.SuspendLayout();
            tabPageProcessThreads.SuspendLayout();
            drContextMenuStripClassProcessThreads.SuspendLayout();
            tabPageProcessOpenHandles.SuspendLayout();
            drContextMenuStripClassProcessHandles.SuspendLayout();
            drGroupBoxClassSelectedProcessProperty.SuspendLayout();
            drTabControlClassProcessProperties.SuspendLayout();
            tabPageSelectedProcess.SuspendLayout();
            drTabPageProcessProperties.SuspendLayout();
            drTabPageProcessServices.SuspendLayout();
            drTabControlClassLowerPane.SuspendLayout();
            tabPageDRMessages.SuspendLayout();
            groupBoxDROutput.SuspendLayout();
            contextMenuStripDRMessages.SuspendLayout();
            contextMenuStripDTTrayContextMenu.SuspendLayout();
            this.SuspendLayout();

            //
            //
            // ...................................................................
            #region CreateDRMainFormMenuStrip with submenus and menu items

            #region menuStripDRMainMenuStrip object
            // ...................................................................
            // 
            // menuStripDRMainMenuStrip
            // 
            menuStripDRMainMenuStrip.Font
                = new Font("Arial", 8.25F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            menuStripDRMainMenuStrip.Items.AddRange(new ToolStripItem[] {
            fileToolStripMenuItem,
            editToolStripMenuItem,
            devicesToolStripMenuItem,
            viewToolStripMenuItem,
            toolsToolStripMenuItem,
            helpToolStripMenuItem,
            debugToolStripMenuItem});
            menuStripDRMainMenuStrip.Location = new Point(0, 0);
            menuStripDRMainMenuStrip.Name = "menuStripDRMainMenuStrip";
            menuStripDRMainMenuStrip.RenderMode = ToolStripRenderMode.Professional;
            menuStripDRMainMenuStrip.Size = new Size(911, 24);
            menuStripDRMainMenuStrip.TabIndex = 0;
            menuStripDRMainMenuStrip.TagEx = null;
            //
            // ...................................................................
            #endregion

            #region fileToolStripMenuItem menu + items
            // ...................................................................
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] 
                {
                    startNewDeviceRemoverToolStripMenuItem,
                    drToolStripMenuItemClassStartNewDRWithStartupHelper,

                    toolStripMenuItem12,

                    printDevices,
                    exportDevicesListToolStripMenuItem,
                    drToolStripSeparatorClass57,

                    deviceRemoverRestartToolStripMenuItemClass,

                    toolStripMenuItem6,
                    exitToolStripMenuItem});
            fileToolStripMenuItem.Font = new Font("Arial", 8.25F, FontStyle.Regular,
                                                  GraphicsUnit.Point, ((byte)(0)));
            fileToolStripMenuItem.MenuItemAvailableForUser = true;
            fileToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            fileToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;
            fileToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(35, 20);
            fileToolStripMenuItem.TagEx = null;
            fileToolStripMenuItem.Text = "&File";
            // 
            // startNewDeviceRemoverToolStripMenuItem
            // 
            startNewDeviceRemoverToolStripMenuItem.Image =
                ((Image)(Resources.DRMainIcon));
            startNewDeviceRemoverToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            startNewDeviceRemoverToolStripMenuItem.MenuItemAvailableForUser = true;
            startNewDeviceRemoverToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            startNewDeviceRemoverToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            startNewDeviceRemoverToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            startNewDeviceRemoverToolStripMenuItem.Name =
                "startNewDeviceRemoverToolStripMenuItem";
            startNewDeviceRemoverToolStripMenuItem.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.N)));
            startNewDeviceRemoverToolStripMenuItem.Size = new Size(368, 22);
            startNewDeviceRemoverToolStripMenuItem.TagEx = null;
            startNewDeviceRemoverToolStripMenuItem.Text =
                "Start New Device Remover ";
            startNewDeviceRemoverToolStripMenuItem.Click +=
                new EventHandler(startNewDeviceRemoverToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassStartNewDRWithStartupHelper
            // 
            drToolStripMenuItemClassStartNewDRWithStartupHelper.Image =
                ((Image)(Resources.DRMainIcon));
            drToolStripMenuItemClassStartNewDRWithStartupHelper.
                MenuItemAvailableForUser = true;
            drToolStripMenuItemClassStartNewDRWithStartupHelper.
                MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassStartNewDRWithStartupHelper.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            drToolStripMenuItemClassStartNewDRWithStartupHelper.
                MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassStartNewDRWithStartupHelper.Name =
                "drToolStripMenuItemClassStartNewDRWithStartupHelper";
            drToolStripMenuItemClassStartNewDRWithStartupHelper.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Alt) | Keys.N)));
            drToolStripMenuItemClassStartNewDRWithStartupHelper.Size =
                new Size(368, 22);
            drToolStripMenuItemClassStartNewDRWithStartupHelper.TagEx = null;
            drToolStripMenuItemClassStartNewDRWithStartupHelper.Text =
                "Start New Device Remover with Startup Helper ...";
            drToolStripMenuItemClassStartNewDRWithStartupHelper.Click +=
                new EventHandler(drToolStripMenuItemClassStartNewDRWithStartupHelper_Click);
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.Name = "toolStripMenuItem12";
            toolStripMenuItem12.Size = new Size(365, 6);
            toolStripMenuItem12.TagEx = null;
            // 
            // printDevices
            // 
            printDevices.Image = ((Image)(Resources.DRPrint));
            printDevices.ImageAlign = ContentAlignment.MiddleLeft;
            printDevices.MenuItemAvailableForUser = true;
            printDevices.MenuItemExecutesPrivilegedOperation = false;
            printDevices.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            printDevices.MenuItemPrivilegedCommandTypeStrings = null;
            printDevices.Name = "printDevices";
            printDevices.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.P)));
            printDevices.Size = new Size(368, 22);
            printDevices.TagEx = null;
            printDevices.Text = "Print Device Tree";
            printDevices.Click += new EventHandler(printDevices_Click);
            // 
            // exportDevicesListToolStripMenuItem
            // 
            exportDevicesListToolStripMenuItem.Image = ((Image)(Resources.DRSave));
            exportDevicesListToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            exportDevicesListToolStripMenuItem.MenuItemAvailableForUser = true;
            exportDevicesListToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            exportDevicesListToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            exportDevicesListToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            exportDevicesListToolStripMenuItem.Name =
                "exportDevicesListToolStripMenuItem";
            exportDevicesListToolStripMenuItem.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.S)));
            exportDevicesListToolStripMenuItem.Size = new Size(368, 22);
            exportDevicesListToolStripMenuItem.TagEx = null;
            exportDevicesListToolStripMenuItem.Text = "Export Devices Tree ...";
            exportDevicesListToolStripMenuItem.Click +=
                new EventHandler(exportDevicesListToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass57
            // 
            drToolStripSeparatorClass57.Name =
                "drToolStripSeparatorClass57";
            drToolStripSeparatorClass57.Size = new Size(365, 6);
            drToolStripSeparatorClass57.TagEx = null;
            // 
            // deviceRemoverRestartToolStripMenuItemClass
            // 
            deviceRemoverRestartToolStripMenuItemClass.Font =
                new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                         ((byte)(0)));
            deviceRemoverRestartToolStripMenuItemClass.Image =
                ((Image)(Resources.DRRestartObject));
            deviceRemoverRestartToolStripMenuItemClass.ImageAlign =
                ContentAlignment.MiddleLeft;
            deviceRemoverRestartToolStripMenuItemClass.
                MenuItemAvailableForUser = true;
            deviceRemoverRestartToolStripMenuItemClass.
                MenuItemExecutesPrivilegedOperation = false;
            deviceRemoverRestartToolStripMenuItemClass.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            deviceRemoverRestartToolStripMenuItemClass.
                MenuItemPrivilegedCommandTypeStrings = null;
            deviceRemoverRestartToolStripMenuItemClass.Name =
                "deviceRemoverRestartToolStripMenuItemClass";
            deviceRemoverRestartToolStripMenuItemClass.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.R)));
            deviceRemoverRestartToolStripMenuItemClass.Size =
                new Size(368, 22);
            deviceRemoverRestartToolStripMenuItemClass.TagEx = null;
            deviceRemoverRestartToolStripMenuItemClass.Text =
                "&Restart Device Remover ...";
            deviceRemoverRestartToolStripMenuItemClass.Click +=
                new EventHandler(deviceRemoverRestartToolStripMenuItemClass_Click);
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(365, 6);
            toolStripMenuItem6.TagEx = null;
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Font = new Font("Arial", 8.25F, FontStyle.Regular,
                                                                               GraphicsUnit.Point, ((byte)(0)));
            exitToolStripMenuItem.Image = ((Image)(Resources.DRExit));
            exitToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            exitToolStripMenuItem.MenuItemAvailableForUser = true;
            exitToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            exitToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            exitToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.W)));
            exitToolStripMenuItem.Size = new Size(368, 22);
            exitToolStripMenuItem.TagEx = null;
            exitToolStripMenuItem.Text = "&Exit";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
            //
            //
            // ...................................................................
            #endregion

            #region editToolStripMenuItem menu + items
            // ...................................................................
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                {
                    checkAllDevicesToolStripMenuItem,
                    unCheckAllDevicesToolStripMenuItem,
                    toolStripMenuItem19,

                    searchForDeviceToolStripMenuItem,
                    drToolStripMenuItemClassFindServiceOrDriver
                });
            editToolStripMenuItem.MenuItemAvailableForUser = true;
            editToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            editToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            editToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new Size(36, 20);
            editToolStripMenuItem.TagEx = null;
            editToolStripMenuItem.Text = "&Edit";
            // 
            // checkAllDevicesToolStripMenuItem
            // 
            checkAllDevicesToolStripMenuItem.Image =
                ((Image)(Resources.DRCheckAll));
            checkAllDevicesToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            checkAllDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            checkAllDevicesToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            checkAllDevicesToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            checkAllDevicesToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            checkAllDevicesToolStripMenuItem.Name =
                "checkAllDevicesToolStripMenuItem";
            checkAllDevicesToolStripMenuItem.Size = new Size(273, 22);
            checkAllDevicesToolStripMenuItem.TagEx = null;
            checkAllDevicesToolStripMenuItem.Text = "Check All Devices";
            checkAllDevicesToolStripMenuItem.Click +=
                new EventHandler(checkAllDevicesToolStripMenuItem_Click);
            // 
            // unCheckAllDevicesToolStripMenuItem
            // 
            unCheckAllDevicesToolStripMenuItem.Image =
                ((Image)(Resources.DRUnCheckAll));
            unCheckAllDevicesToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            unCheckAllDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            unCheckAllDevicesToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            unCheckAllDevicesToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            unCheckAllDevicesToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            unCheckAllDevicesToolStripMenuItem.Name =
                "unCheckAllDevicesToolStripMenuItem";
            unCheckAllDevicesToolStripMenuItem.Size = new Size(273, 22);
            unCheckAllDevicesToolStripMenuItem.TagEx = null;
            unCheckAllDevicesToolStripMenuItem.Text = "UnCheck All Devices";
            unCheckAllDevicesToolStripMenuItem.Click +=
                new EventHandler(unCheckAllDevicesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            toolStripMenuItem19.Name = "toolStripMenuItem19";
            toolStripMenuItem19.Size = new Size(270, 6);
            toolStripMenuItem19.TagEx = null;
            // 
            // searchForDeviceToolStripMenuItem
            // 
            searchForDeviceToolStripMenuItem.Image =
                ((Image)(Resources.DRSearch));
            searchForDeviceToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            searchForDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
            searchForDeviceToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            searchForDeviceToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            searchForDeviceToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            searchForDeviceToolStripMenuItem.Name =
                "searchForDeviceToolStripMenuItem";
            searchForDeviceToolStripMenuItem.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.F)));
            searchForDeviceToolStripMenuItem.Size = new Size(273, 22);
            searchForDeviceToolStripMenuItem.TagEx = null;
            searchForDeviceToolStripMenuItem.Text = "Search for Device ...";
            searchForDeviceToolStripMenuItem.Click +=
                new EventHandler(searchForDeviceToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassFindServiceOrDriver
            // 
            drToolStripMenuItemClassFindServiceOrDriver.Image =
                ((Image)(Resources.DRSearch));
            drToolStripMenuItemClassFindServiceOrDriver.
                MenuItemAvailableForUser = true;
            drToolStripMenuItemClassFindServiceOrDriver.
                MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassFindServiceOrDriver.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            drToolStripMenuItemClassFindServiceOrDriver.
                MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassFindServiceOrDriver.Name =
                "drToolStripMenuItemClassFindServiceOrDriver";
            drToolStripMenuItemClassFindServiceOrDriver.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.F)));
            drToolStripMenuItemClassFindServiceOrDriver.Size =
                new Size(273, 22);
            drToolStripMenuItemClassFindServiceOrDriver.TagEx = null;
            drToolStripMenuItemClassFindServiceOrDriver.Text =
                "Search for Service/Driver ...";
            drToolStripMenuItemClassFindServiceOrDriver.Click +=
                new EventHandler(drToolStripMenuItemClassFindServiceOrDriver_Click);
            //
            //
            // ...................................................................
            #endregion

            #region devicesToolStripMenuItem menu + items
            // ...................................................................
            // 
            // devicesToolStripMenuItem
            // 
            devicesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                {
                    removeSelectedToolStripMenuItem,
                    toolStripMenuItem10,

                    removeAllCheckedToolStripMenuItem,
                    toolStripMenuItem14,

                    triggerHardwareDetectionToolStripMenuItem
                });
            devicesToolStripMenuItem.MenuItemAvailableForUser = true;
            devicesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            devicesToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            devicesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            devicesToolStripMenuItem.Name = "devicesToolStripMenuItem";
            devicesToolStripMenuItem.Size = new Size(58, 20);
            devicesToolStripMenuItem.TagEx = null;
            devicesToolStripMenuItem.Text = "&Devices";
            // 
            // removeSelectedToolStripMenuItem
            // 
            removeSelectedToolStripMenuItem.Enabled = false;
            removeSelectedToolStripMenuItem.Image =
                ((Image)(Resources.DRRemoveSelectedSmall));
            removeSelectedToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            removeSelectedToolStripMenuItem.MenuItemAvailableForUser = true;
            removeSelectedToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            removeSelectedToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            removeSelectedToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            removeSelectedToolStripMenuItem.Name =
                "removeSelectedToolStripMenuItem";
            removeSelectedToolStripMenuItem.ShortcutKeys = ((Keys)(Keys.Delete));
            removeSelectedToolStripMenuItem.Size = new Size(272, 22);
            removeSelectedToolStripMenuItem.TagEx = null;
            removeSelectedToolStripMenuItem.Text = "Remove selected";
            removeSelectedToolStripMenuItem.Click +=
                new EventHandler(removeSelectedToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(269, 6);
            toolStripMenuItem10.TagEx = null;
            // 
            // removeAllCheckedToolStripMenuItem
            // 
            removeAllCheckedToolStripMenuItem.Enabled = false;
            removeAllCheckedToolStripMenuItem.Image =
                ((Image)(Resources.DRRemoveAllSelectedSmall));
            removeAllCheckedToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            removeAllCheckedToolStripMenuItem.MenuItemAvailableForUser = true;
            removeAllCheckedToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            removeAllCheckedToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            removeAllCheckedToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            removeAllCheckedToolStripMenuItem.Name =
                "removeAllCheckedToolStripMenuItem";
            removeAllCheckedToolStripMenuItem.ShortcutKeys =
                ((Keys)(((((Keys.RButton | Keys.MButton)
                            | Keys.Back) | Keys.Space) | Keys.Control)));
            removeAllCheckedToolStripMenuItem.Size = new Size(272, 22);
            removeAllCheckedToolStripMenuItem.TagEx = null;
            removeAllCheckedToolStripMenuItem.Text = "Remove all checked";
            removeAllCheckedToolStripMenuItem.Click +=
                new EventHandler(removeAllCheckedToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem14
            // 
            toolStripMenuItem14.Name = "toolStripMenuItem14";
            toolStripMenuItem14.Size = new Size(269, 6);
            toolStripMenuItem14.TagEx = null;
            // 
            // triggerHardwareDetectionToolStripMenuItem
            // 
            triggerHardwareDetectionToolStripMenuItem.Image =
                ((Image)(Resources.DRMainIcon));
            triggerHardwareDetectionToolStripMenuItem.ImageTransparentColor =
                Color.Fuchsia;
            triggerHardwareDetectionToolStripMenuItem.MenuItemAvailableForUser = true;
            triggerHardwareDetectionToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            triggerHardwareDetectionToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            triggerHardwareDetectionToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            triggerHardwareDetectionToolStripMenuItem.Name =
                "triggerHardwareDetectionToolStripMenuItem";
            triggerHardwareDetectionToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.H)));
            triggerHardwareDetectionToolStripMenuItem.Size =
                new Size(272, 22);
            triggerHardwareDetectionToolStripMenuItem.TagEx = null;
            triggerHardwareDetectionToolStripMenuItem.Text =
                "Trigger Hardware Detection";
            triggerHardwareDetectionToolStripMenuItem.Click +=
                new EventHandler(triggerHardwareDetectionToolStripMenuItem_Click);
            //
            //
            // ...................................................................
            #endregion

            #region viewToolStripMenuItem menu + items
            // ...................................................................
            //
            // viewToolStripMenuItem
            //
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            treeViewModeToolStripMenuItem,
            listViewModeToolStripMenuItem,
            drToolStripMenuItemClassServiceDriverListViewMode,
            drToolStripMenuItemClassInMemoryLoadedDriversMode,
            drToolStripMenuItemClassSystemProcessesAndHandles,
            toolStripMenuItem13,
            topmostToolStripMenuItem,
            gridlinesToolStripMenuItem,
            drToolStripMenuItemClassDontShowToolTips,
            drToolStripSeparatorClass73,
            sendDeviceRemoverToTrayToolStripMenuItem,
            toolStripMenuItem1,
            drToolStripMenuItemClassSetupAPILogs,
            deviceEventsLogToolStripMenuItem,
            deviceRemoverLogfilesArchiveToolStripMenuItem,
            showSystemPowerEventsInLogWindowToolStripMenuItem,
            toolStripMenuItem2,
            reloadDevicesListToolStripMenuItem,
            toolStripMenuItem3,
            deviceRemoverDevicesDisplayModeToolStripMenuItem,
            toolStripMenuItem4,
            autoscrollMessagesWindowToolStripMenuItem,
            drToolStripMenuItemClassWordWrap,
            updateDevicesListOnDeviceChangesToolStripMenuItem});
            viewToolStripMenuItem.Font = new Font("Arial", 8.25F, FontStyle.Regular,
                                                  GraphicsUnit.Point, ((byte)(0)));
            viewToolStripMenuItem.MenuItemAvailableForUser = true;
            viewToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            viewToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            viewToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new Size(45, 20);
            viewToolStripMenuItem.TagEx = null;
            viewToolStripMenuItem.Text = "&View";
            // 
            // treeViewModeToolStripMenuItem
            // 
            treeViewModeToolStripMenuItem.Checked = true;
            treeViewModeToolStripMenuItem.CheckState = CheckState.Checked;
            treeViewModeToolStripMenuItem.Image =
                ((Image)(Resources.DRDeviceTree));
            treeViewModeToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            treeViewModeToolStripMenuItem.MenuItemAvailableForUser = true;
            treeViewModeToolStripMenuItem.MenuItemExecutesPrivilegedOperation =
                false;
            treeViewModeToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            treeViewModeToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings =
                null;
            treeViewModeToolStripMenuItem.Name = "treeViewModeToolStripMenuItem";
            treeViewModeToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.T)));
            treeViewModeToolStripMenuItem.Size = new Size(369, 22);
            treeViewModeToolStripMenuItem.TagEx = null;
            treeViewModeToolStripMenuItem.Text = "Devices Tree View Mode";
            treeViewModeToolStripMenuItem.Click +=
                new EventHandler(treeViewModeToolStripMenuItem_Click);
            // 
            // listViewModeToolStripMenuItem
            // 
            listViewModeToolStripMenuItem.Image =
                ((Image)(Resources.DRRefreshList));
            listViewModeToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            listViewModeToolStripMenuItem.MenuItemAvailableForUser = true;
            listViewModeToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            listViewModeToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            listViewModeToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            listViewModeToolStripMenuItem.Name = "listViewModeToolStripMenuItem";
            listViewModeToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.L)));
            listViewModeToolStripMenuItem.Size = new Size(369, 22);
            listViewModeToolStripMenuItem.TagEx = null;
            listViewModeToolStripMenuItem.Text = "Devices List View Mode";
            listViewModeToolStripMenuItem.Click +=
                new EventHandler(listViewModeToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassServiceDriverListViewMode
            // 
            drToolStripMenuItemClassServiceDriverListViewMode.Image =
                ((Image)(Resources.DRServicesAndDrivers));
            drToolStripMenuItemClassServiceDriverListViewMode.
                MenuItemAvailableForUser = true;
            drToolStripMenuItemClassServiceDriverListViewMode.
                MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassServiceDriverListViewMode.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            drToolStripMenuItemClassServiceDriverListViewMode.
                MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassServiceDriverListViewMode.Name =
                "drToolStripMenuItemClassServiceDriverListViewMode";
            drToolStripMenuItemClassServiceDriverListViewMode.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.S)));
            drToolStripMenuItemClassServiceDriverListViewMode.Size =
                new Size(369, 22);
            drToolStripMenuItemClassServiceDriverListViewMode.TagEx = null;
            drToolStripMenuItemClassServiceDriverListViewMode.Text =
                "Service/Driver List View Mode";
            drToolStripMenuItemClassServiceDriverListViewMode.Click +=
                new EventHandler(drToolStripMenuItemClassServiceDriverListViewMode_Click);
            // 
            // drToolStripMenuItemClassInMemoryLoadedDriversMode
            // 
            drToolStripMenuItemClassInMemoryLoadedDriversMode.Image =
                ((Image)(Resources.DRServices));
            drToolStripMenuItemClassInMemoryLoadedDriversMode.
                MenuItemAvailableForUser = true;
            drToolStripMenuItemClassInMemoryLoadedDriversMode.
                MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassInMemoryLoadedDriversMode.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            drToolStripMenuItemClassInMemoryLoadedDriversMode.
                MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassInMemoryLoadedDriversMode.Name =
                "drToolStripMenuItemClassInMemoryLoadedDriversMode";
            drToolStripMenuItemClassInMemoryLoadedDriversMode.
                ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.M)));
            drToolStripMenuItemClassInMemoryLoadedDriversMode.Size =
                new Size(369, 22);
            drToolStripMenuItemClassInMemoryLoadedDriversMode.TagEx = null;
            drToolStripMenuItemClassInMemoryLoadedDriversMode.Text =
                "Memory Loaded Drivers Mode";
            drToolStripMenuItemClassInMemoryLoadedDriversMode.Click +=
                new EventHandler(drToolStripMenuItemClassInMemoryLoadedDriversMode_Click);
            // 
            // drToolStripMenuItemClassSystemProcessesAndHandles
            // 
            drToolStripMenuItemClassSystemProcessesAndHandles.Image =
                ((Image)(Resources.DRProcessesAndHandles));
            drToolStripMenuItemClassSystemProcessesAndHandles.
                MenuItemAvailableForUser = true;
            drToolStripMenuItemClassSystemProcessesAndHandles.
                MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassSystemProcessesAndHandles.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            drToolStripMenuItemClassSystemProcessesAndHandles.
                MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassSystemProcessesAndHandles.Name =
                "drToolStripMenuItemClassSystemProcessesAndHandles";
            drToolStripMenuItemClassSystemProcessesAndHandles.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.P)));
            drToolStripMenuItemClassSystemProcessesAndHandles.Size =
                new Size(369, 22);
            drToolStripMenuItemClassSystemProcessesAndHandles.TagEx = null;
            drToolStripMenuItemClassSystemProcessesAndHandles.Text =
                "System Processes and Handles";
            drToolStripMenuItemClassSystemProcessesAndHandles.Click +=
                new EventHandler(drToolStripMenuItemClassSystemProcessesAndHandles_Click);
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            toolStripMenuItem13.Size = new Size(366, 6);
            toolStripMenuItem13.TagEx = null;
            // 
            // topmostToolStripMenuItem
            // 
            topmostToolStripMenuItem.Font = new Font("Arial", 8.25F, FontStyle.Regular,
                                                                                      GraphicsUnit.Point, ((byte)(0)));
            topmostToolStripMenuItem.Image = ((Image)(Resources.DRTopmost));
            topmostToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            topmostToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            topmostToolStripMenuItem.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.T)));
            topmostToolStripMenuItem.Size = new Size(369, 22);
            topmostToolStripMenuItem.TagEx = null;
            topmostToolStripMenuItem.Text = "&Topmost";
            topmostToolStripMenuItem.Click +=
                new EventHandler(topmostToolStripMenuItem_Click);
            // 
            // gridlinesToolStripMenuItem
            // 
            gridlinesToolStripMenuItem.Image = ((Image)(Resources.DRGridlines));
            gridlinesToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            gridlinesToolStripMenuItem.MenuItemAvailableForUser = true;
            gridlinesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            gridlinesToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            gridlinesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            gridlinesToolStripMenuItem.Name = "gridlinesToolStripMenuItem";
            gridlinesToolStripMenuItem.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.G)));
            gridlinesToolStripMenuItem.Size = new Size(369, 22);
            gridlinesToolStripMenuItem.TagEx = null;
            gridlinesToolStripMenuItem.Text = "Gridlines";
            gridlinesToolStripMenuItem.Click +=
                new EventHandler(gridlinesToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassDontShowToolTips
            // 
            drToolStripMenuItemClassDontShowToolTips.Image =
                ((Image)(Resources.DRNoToolTip));
            drToolStripMenuItemClassDontShowToolTips.MenuItemAvailableForUser =
                true;
            drToolStripMenuItemClassDontShowToolTips.
                MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDontShowToolTips.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            drToolStripMenuItemClassDontShowToolTips.
                MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDontShowToolTips.Name =
                "drToolStripMenuItemClassDontShowToolTips";
            drToolStripMenuItemClassDontShowToolTips.Size = new Size(369, 22);
            drToolStripMenuItemClassDontShowToolTips.TagEx = null;
            drToolStripMenuItemClassDontShowToolTips.Text =
                "Dont Show Tool Tips for Objects";
            drToolStripMenuItemClassDontShowToolTips.Click +=
                new EventHandler(drToolStripMenuItemClassDontShowToolTips_Click);
            // 
            // drToolStripSeparatorClass73
            // 
            drToolStripSeparatorClass73.Name = "drToolStripSeparatorClass73";
            drToolStripSeparatorClass73.Size = new Size(366, 6);
            drToolStripSeparatorClass73.TagEx = null;
            // 
            // sendDeviceRemoverToTrayToolStripMenuItem
            // 
            sendDeviceRemoverToTrayToolStripMenuItem.Image =
                ((Image)(Resources.DRSendBackwardHS));
            sendDeviceRemoverToTrayToolStripMenuItem.ImageTransparentColor =
                Color.Magenta;
            sendDeviceRemoverToTrayToolStripMenuItem.MenuItemAvailableForUser =
                true;
            sendDeviceRemoverToTrayToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            sendDeviceRemoverToTrayToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            sendDeviceRemoverToTrayToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            sendDeviceRemoverToTrayToolStripMenuItem.Name =
                "sendDeviceRemoverToTrayToolStripMenuItem";
            sendDeviceRemoverToTrayToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.N)));
            sendDeviceRemoverToTrayToolStripMenuItem.Size = new Size(369, 22);
            sendDeviceRemoverToTrayToolStripMenuItem.TagEx = null;
            sendDeviceRemoverToTrayToolStripMenuItem.Text =
                "Send Device Remover to Tray";
            sendDeviceRemoverToTrayToolStripMenuItem.Click +=
                new EventHandler(sendDeviceRemoverToTrayToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(366, 6);
            toolStripMenuItem1.TagEx = null;
            // 
            // drToolStripMenuItemClassSetupAPILogs
            // 
            drToolStripMenuItemClassSetupAPILogs.Image =
                ((Image)(Resources.DRUpdateDevice));
            drToolStripMenuItemClassSetupAPILogs.ImageAlign =
                ContentAlignment.MiddleLeft;
            drToolStripMenuItemClassSetupAPILogs.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassSetupAPILogs.
                MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassSetupAPILogs.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            drToolStripMenuItemClassSetupAPILogs.
                MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassSetupAPILogs.Name =
                "drToolStripMenuItemClassSetupAPILogs";
            drToolStripMenuItemClassSetupAPILogs.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.H)));
            drToolStripMenuItemClassSetupAPILogs.Size = new Size(369, 22);
            drToolStripMenuItemClassSetupAPILogs.TagEx = null;
            drToolStripMenuItemClassSetupAPILogs.Text =
                "Windows Setup and Device Installer Services Logs ...";
            drToolStripMenuItemClassSetupAPILogs.Click +=
                new EventHandler(drToolStripMenuItemClassSetupAPILogs_Click);
            // 
            // deviceEventsLogToolStripMenuItem
            //
            deviceEventsLogToolStripMenuItem.Image =
                ((Image)(Resources.DRDeviceEventsLog));
            deviceEventsLogToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            deviceEventsLogToolStripMenuItem.MenuItemAvailableForUser = true;
            deviceEventsLogToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            deviceEventsLogToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            deviceEventsLogToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            deviceEventsLogToolStripMenuItem.Name =
                "deviceEventsLogToolStripMenuItem";
            deviceEventsLogToolStripMenuItem.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.L)));
            deviceEventsLogToolStripMenuItem.Size = new Size(369, 22);
            deviceEventsLogToolStripMenuItem.TagEx = null;
            deviceEventsLogToolStripMenuItem.Text =
                "Device Events Log Window ...";
            deviceEventsLogToolStripMenuItem.Click +=
                new EventHandler(deviceEventsLogToolStripMenuItem_Click);
            // 
            // deviceRemoverLogfilesArchiveToolStripMenuItem
            // 
            deviceRemoverLogfilesArchiveToolStripMenuItem.Image =
                ((Image)(Resources.DRArchive));
            deviceRemoverLogfilesArchiveToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            deviceRemoverLogfilesArchiveToolStripMenuItem.
                MenuItemAvailableForUser = true;
            deviceRemoverLogfilesArchiveToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            deviceRemoverLogfilesArchiveToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            deviceRemoverLogfilesArchiveToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            deviceRemoverLogfilesArchiveToolStripMenuItem.Name =
                "deviceRemoverLogfilesArchiveToolStripMenuItem";
            deviceRemoverLogfilesArchiveToolStripMenuItem.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.A)));
            deviceRemoverLogfilesArchiveToolStripMenuItem.
                Size = new Size(369, 22);
            deviceRemoverLogfilesArchiveToolStripMenuItem.TagEx = null;
            deviceRemoverLogfilesArchiveToolStripMenuItem.Text =
                "Device Remover Logfiles Archive ...";
            deviceRemoverLogfilesArchiveToolStripMenuItem.Click +=
                new EventHandler(deviceRemoverLogfilesArchiveToolStripMenuItem_Click);
            // 
            // showSystemPowerEventsInLogWindowToolStripMenuItem
            // 
            showSystemPowerEventsInLogWindowToolStripMenuItem.Image =
                ((Image)(Resources.DRPowerEvent));
            showSystemPowerEventsInLogWindowToolStripMenuItem.
                MenuItemAvailableForUser = true;
            showSystemPowerEventsInLogWindowToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            showSystemPowerEventsInLogWindowToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            showSystemPowerEventsInLogWindowToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            showSystemPowerEventsInLogWindowToolStripMenuItem.Name =
                "showSystemPowerEventsInLogWindowToolStripMenuItem";
            showSystemPowerEventsInLogWindowToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.E)));
            showSystemPowerEventsInLogWindowToolStripMenuItem.Size =
                new Size(369, 22);
            showSystemPowerEventsInLogWindowToolStripMenuItem.TagEx = null;
            showSystemPowerEventsInLogWindowToolStripMenuItem.Text =
                "Show System Power Events in Log-Window";
            showSystemPowerEventsInLogWindowToolStripMenuItem.Click +=
                new EventHandler(showSystemPowerEventsInLogWindowToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(366, 6);
            toolStripMenuItem2.TagEx = null;
            // 
            // reloadDevicesListToolStripMenuItem
            // 
            reloadDevicesListToolStripMenuItem.Image =
                ((Image)(Resources.DRRefreshSmall));
            reloadDevicesListToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            reloadDevicesListToolStripMenuItem.MenuItemAvailableForUser = true;
            reloadDevicesListToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            reloadDevicesListToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            reloadDevicesListToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            reloadDevicesListToolStripMenuItem.Name =
                "reloadDevicesListToolStripMenuItem";
            reloadDevicesListToolStripMenuItem.ShortcutKeys = ((Keys)(Keys.F5));
            reloadDevicesListToolStripMenuItem.Size = new Size(369, 22);
            reloadDevicesListToolStripMenuItem.TagEx = null;
            reloadDevicesListToolStripMenuItem.Text = "Reload Devices Tree";
            reloadDevicesListToolStripMenuItem.Click +=
                new EventHandler(reloadDevicesListToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(366, 6);
            toolStripMenuItem3.TagEx = null;
            // 
            // deviceRemoverDevicesDisplayModeToolStripMenuItem
            // 
            deviceRemoverDevicesDisplayModeToolStripMenuItem.DropDownItems.
            AddRange(new ToolStripItem[] {
                showAllDevicesAndDeviceClassesToolStripMenuItem,
                showAllDevicesToolStripMenuItem,
                showOnlyPresentDevicesToolStripMenuItem,
                showOnlyHiddenDettachedDevicesToolStripMenuItem});
            deviceRemoverDevicesDisplayModeToolStripMenuItem.Image =
                ((Image)(Resources.DRWindow));
            deviceRemoverDevicesDisplayModeToolStripMenuItem.ImageAlign =
                ContentAlignment.MiddleLeft;
            deviceRemoverDevicesDisplayModeToolStripMenuItem.
                MenuItemAvailableForUser = true;
            deviceRemoverDevicesDisplayModeToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            deviceRemoverDevicesDisplayModeToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            deviceRemoverDevicesDisplayModeToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            deviceRemoverDevicesDisplayModeToolStripMenuItem.Name =
                "deviceRemoverDevicesDisplayModeToolStripMenuItem";
            deviceRemoverDevicesDisplayModeToolStripMenuItem.Size =
                new Size(369, 22);
            deviceRemoverDevicesDisplayModeToolStripMenuItem.TagEx = null;
            deviceRemoverDevicesDisplayModeToolStripMenuItem.Text =
                "Device Remover Devices Display Mode";
            // 
            // showAllDevicesAndDeviceClassesToolStripMenuItem
            // 
            showAllDevicesAndDeviceClassesToolStripMenuItem.
                MenuItemAvailableForUser = true;
            showAllDevicesAndDeviceClassesToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            showAllDevicesAndDeviceClassesToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            showAllDevicesAndDeviceClassesToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            showAllDevicesAndDeviceClassesToolStripMenuItem.Name =
                "showAllDevicesAndDeviceClassesToolStripMenuItem";
            showAllDevicesAndDeviceClassesToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.E)));
            showAllDevicesAndDeviceClassesToolStripMenuItem.Size =
                new Size(430, 22);
            showAllDevicesAndDeviceClassesToolStripMenuItem.TagEx = null;
            showAllDevicesAndDeviceClassesToolStripMenuItem.Text =
                "Show all on System detected Devices + Classes (TreeView)";
            showAllDevicesAndDeviceClassesToolStripMenuItem.Click +=
                new EventHandler(showAllDevicesAndDeviceClassesToolStripMenuItem_Click);
            // 
            // showAllDevicesToolStripMenuItem
            // 
            showAllDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            showAllDevicesToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            showAllDevicesToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            showAllDevicesToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            showAllDevicesToolStripMenuItem.Name = "showAllDevicesToolStripMenuItem";
            showAllDevicesToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.A)));
            showAllDevicesToolStripMenuItem.Size = new Size(430, 22);
            showAllDevicesToolStripMenuItem.TagEx = null;
            showAllDevicesToolStripMenuItem.Text =
                "Show all on System detected Devices";
            showAllDevicesToolStripMenuItem.Click +=
                new EventHandler(showAllDevicesToolStripMenuItem_Click);
            // 
            // showOnlyPresentDevicesToolStripMenuItem
            // 
            showOnlyPresentDevicesToolStripMenuItem.Checked = true;
            showOnlyPresentDevicesToolStripMenuItem.CheckState = CheckState.Checked;
            showOnlyPresentDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            showOnlyPresentDevicesToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            showOnlyPresentDevicesToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            showOnlyPresentDevicesToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            showOnlyPresentDevicesToolStripMenuItem.Name =
                "showOnlyPresentDevicesToolStripMenuItem";
            showOnlyPresentDevicesToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.P)));
            showOnlyPresentDevicesToolStripMenuItem.Size = new Size(430, 22);
            showOnlyPresentDevicesToolStripMenuItem.TagEx = null;
            showOnlyPresentDevicesToolStripMenuItem.Text =
                "Show only physically present Devices";
            showOnlyPresentDevicesToolStripMenuItem.Click +=
                new EventHandler(showOnlyPresentDevicesToolStripMenuItem_Click_1);
            // 
            // showOnlyHiddenDettachedDevicesToolStripMenuItem
            // 
            showOnlyHiddenDettachedDevicesToolStripMenuItem.
                MenuItemAvailableForUser = true;
            showOnlyHiddenDettachedDevicesToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            showOnlyHiddenDettachedDevicesToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            showOnlyHiddenDettachedDevicesToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            showOnlyHiddenDettachedDevicesToolStripMenuItem.Name =
                "showOnlyHiddenDettachedDevicesToolStripMenuItem";
            showOnlyHiddenDettachedDevicesToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.D)));
            showOnlyHiddenDettachedDevicesToolStripMenuItem.Size =
                new Size(430, 22);
            showOnlyHiddenDettachedDevicesToolStripMenuItem.TagEx = null;
            showOnlyHiddenDettachedDevicesToolStripMenuItem.Text =
                "Show only hidden/detached Devices";
            showOnlyHiddenDettachedDevicesToolStripMenuItem.Click +=
                new EventHandler(showOnlyHiddenDetachedDevicesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(366, 6);
            toolStripMenuItem4.TagEx = null;
            // 
            // autoscrollMessagesWindowToolStripMenuItem
            // 
            autoscrollMessagesWindowToolStripMenuItem.Checked = true;
            autoscrollMessagesWindowToolStripMenuItem.
                CheckState = CheckState.Checked;
            autoscrollMessagesWindowToolStripMenuItem.
                MenuItemAvailableForUser = true;
            autoscrollMessagesWindowToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            autoscrollMessagesWindowToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            autoscrollMessagesWindowToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            autoscrollMessagesWindowToolStripMenuItem.Name =
                "autoscrollMessagesWindowToolStripMenuItem";
            autoscrollMessagesWindowToolStripMenuItem.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.A)));
            autoscrollMessagesWindowToolStripMenuItem.Size = new Size(369, 22);
            autoscrollMessagesWindowToolStripMenuItem.TagEx = null;
            autoscrollMessagesWindowToolStripMenuItem.Text =
                "Autoscroll Application Messages Window";
            autoscrollMessagesWindowToolStripMenuItem.Click +=
                new EventHandler(autoscrollMessagesWindowToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassWordWrap
            // 
            drToolStripMenuItemClassWordWrap.ImageAlign =
                ContentAlignment.MiddleLeft;
            drToolStripMenuItemClassWordWrap.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassWordWrap.
                MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassWordWrap.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            drToolStripMenuItemClassWordWrap.MenuItemPrivilegedCommandTypeStrings =
                null;
            drToolStripMenuItemClassWordWrap.Name =
                "drToolStripMenuItemClassWordWrap";
            drToolStripMenuItemClassWordWrap.ShortcutKeys =
                ((Keys)(((Keys.Control | Keys.Shift) | Keys.W)));
            drToolStripMenuItemClassWordWrap.Size = new Size(369, 22);
            drToolStripMenuItemClassWordWrap.TagEx = null;
            drToolStripMenuItemClassWordWrap.Text =
                "Wordwrap Application Messages";
            drToolStripMenuItemClassWordWrap.Visible = false;
            drToolStripMenuItemClassWordWrap.Click +=
                new EventHandler(drToolStripMenuItemClassWordWrap_Click);
            // 
            // updateDevicesListOnDeviceChangesToolStripMenuItem
            // 
            updateDevicesListOnDeviceChangesToolStripMenuItem.
                MenuItemAvailableForUser = true;
            updateDevicesListOnDeviceChangesToolStripMenuItem.
                MenuItemExecutesPrivilegedOperation = false;
            updateDevicesListOnDeviceChangesToolStripMenuItem.
                MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            updateDevicesListOnDeviceChangesToolStripMenuItem.
                MenuItemPrivilegedCommandTypeStrings = null;
            updateDevicesListOnDeviceChangesToolStripMenuItem.Name =
                "updateDevicesListOnDeviceChangesToolStripMenuItem";
            updateDevicesListOnDeviceChangesToolStripMenuItem.ShortcutKeys =
                ((Keys)((Keys.Control | Keys.U)));
            updateDevicesListOnDeviceChangesToolStripMenuItem.Size =
                new Size(369, 22);
            updateDevicesListOnDeviceChangesToolStripMenuItem.TagEx = null;
            updateDevicesListOnDeviceChangesToolStripMenuItem.Text =
                "Update Devices List on Device Changes";
            updateDevicesListOnDeviceChangesToolStripMenuItem.Click +=
                new EventHandler(updateDevicesListOnDeviceChangesToolStripMenuItem_Click);
            //
            //
            // ...................................................................
            #endregion

            #region toolsToolStripMenuItem menu + items
            // ...................................................................
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                {
                    applicationToolStripMenuItem,
                    systemToolStripMenuItem,
                    drToolStripMenuItemClassApplicationExtraTools,
                    userDefinedToolsdrToolStripMenuItemClass,
                    toolStripMenuItem28,
                    optionsToolStripMenuItem});
            toolsToolStripMenuItem.MenuItemAvailableForUser = true;
            toolsToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            toolsToolStripMenuItem.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;

            toolsToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new Size(44, 20);
            toolsToolStripMenuItem.TagEx = null;
            toolsToolStripMenuItem.Text = "&Tools";
            //
            //
            // ...................................................................
            #endregion
            //
            //
            // ...................................................................
            #endregion
        }
        #endregion

        #endregion
        #endregion
        #endregion
    }
    // =========================================================================
    // =========================================================================
    // END CLASS   =============================================================
    // =========================================================================
    // =========================================================================
    #endregion
}
#endregion
#region NameSpaces
// =============================================================================
// =============================================================================
// End of DRMainForm.Designer.MainMenu.cs file
// =============================================================================
// =============================================================================
#endregion
