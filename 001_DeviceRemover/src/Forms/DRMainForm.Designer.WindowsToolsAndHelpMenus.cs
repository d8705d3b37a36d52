namespace DeviceRemover.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    internal partial class DRMainForm

    {
        #region Windows Form Designer generated code

        private void InitializeWindowsToolsAndHelpMenus()
        {
            // 
            // drToolStripMenuItemClassINIINFFileExplorer
            // 
            drToolStripMenuItemClassINIINFFileExplorer.Image = global::DeviceRemover.Properties.Resources.DRIniFile;
            drToolStripMenuItemClassINIINFFileExplorer.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassINIINFFileExplorer.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassINIINFFileExplorer.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassINIINFFileExplorer.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassINIINFFileExplorer.Name = "drToolStripMenuItemClassINIINFFileExplorer";
            drToolStripMenuItemClassINIINFFileExplorer.Size = new System.Drawing.Size(292, 22);
            drToolStripMenuItemClassINIINFFileExplorer.TagEx = null;
            drToolStripMenuItemClassINIINFFileExplorer.Text = "INF/INI file Explorer ...";
            drToolStripMenuItemClassINIINFFileExplorer.Click += new System.EventHandler(drToolStripMenuItemClassINIINFFileExplorer_Click);
            // 
            // drToolStripSeparatorClass52
            // 
            drToolStripSeparatorClass52.Name = "drToolStripSeparatorClass52";
            drToolStripSeparatorClass52.Size = new System.Drawing.Size(289, 6);
            drToolStripSeparatorClass52.TagEx = null;
            // 
            // runAsDifferentUserdrToolStripMenuItemClass
            // 
            runAsDifferentUserdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            runAsDifferentUserdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            runAsDifferentUserdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses;
            runAsDifferentUserdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = new string[] { "OperatingSystemProcessExecution" };
            runAsDifferentUserdrToolStripMenuItemClass.Name = "runAsDifferentUserdrToolStripMenuItemClass";
            runAsDifferentUserdrToolStripMenuItemClass.Size = new System.Drawing.Size(292, 22);
            runAsDifferentUserdrToolStripMenuItemClass.TagEx = null;
            runAsDifferentUserdrToolStripMenuItemClass.Text = "Start Executable with different User ...";
            runAsDifferentUserdrToolStripMenuItemClass.Click += new System.EventHandler(runAsDifferentUserdrToolStripMenuItemClass_Click);
            // 
            // advancedWindowsToolsdrToolStripMenuItemClass
            // 
            advancedWindowsToolsdrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { driverVerifierToolStripMenuItem, signatureVerifierToolStripMenuItem, softwareAppletToolStripMenuItem, windowsDeviceManagerToolStripMenuItem, openRegistryEditorToolStripMenuItem, hardwareAssistantdrToolStripMenuItemClass, computerManagementConsoleToolStripMenuItem, microsoftManagementConsoledrToolStripMenuItemClass, servicesManagementConsoledrToolStripMenuItemClass, systemConfigurationToolStripMenuItem, systemInformationToolStripMenuItem, addNewDeviceToolStripMenuItem, safelyRemoveHardwaredrToolStripMenuItemClass, systemRestorePointToolStripMenuItem, microsoftDiagnosticsTooldrToolStripMenuItemClass, windowsBackupApplicationToolStripMenuItem, openNotepadToolStripMenuItem });
            advancedWindowsToolsdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRUpdateDevice;
            advancedWindowsToolsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            advancedWindowsToolsdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            advancedWindowsToolsdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            advancedWindowsToolsdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            advancedWindowsToolsdrToolStripMenuItemClass.Name = "advancedWindowsToolsdrToolStripMenuItemClass";
            advancedWindowsToolsdrToolStripMenuItemClass.Size = new System.Drawing.Size(304, 22);
            advancedWindowsToolsdrToolStripMenuItemClass.TagEx = null;
            advancedWindowsToolsdrToolStripMenuItemClass.Text = "Advanced Windows Tools";
            // 
            // driverVerifierToolStripMenuItem
            // 
            driverVerifierToolStripMenuItem.MenuItemAvailableForUser = true;
            driverVerifierToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            driverVerifierToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment;
            driverVerifierToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            driverVerifierToolStripMenuItem.Name = "driverVerifierToolStripMenuItem";
            driverVerifierToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            driverVerifierToolStripMenuItem.TagEx = null;
            driverVerifierToolStripMenuItem.Text = "Driver Verifier ...";
            driverVerifierToolStripMenuItem.Click += new System.EventHandler(driverVerifierToolStripMenuItem_Click);
            // 
            // signatureVerifierToolStripMenuItem
            // 
            signatureVerifierToolStripMenuItem.MenuItemAvailableForUser = true;
            signatureVerifierToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            signatureVerifierToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            signatureVerifierToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            signatureVerifierToolStripMenuItem.Name = "signatureVerifierToolStripMenuItem";
            signatureVerifierToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            signatureVerifierToolStripMenuItem.TagEx = null;
            signatureVerifierToolStripMenuItem.Text = "Signature Verifier ...";
            signatureVerifierToolStripMenuItem.Click += new System.EventHandler(signatureVerifierToolStripMenuItem_Click);
            // 
            // softwareAppletToolStripMenuItem
            // 
            softwareAppletToolStripMenuItem.MenuItemAvailableForUser = true;
            softwareAppletToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            softwareAppletToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            softwareAppletToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            softwareAppletToolStripMenuItem.Name = "softwareAppletToolStripMenuItem";
            softwareAppletToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            softwareAppletToolStripMenuItem.TagEx = null;
            softwareAppletToolStripMenuItem.Text = "Software Applet ...";
            softwareAppletToolStripMenuItem.Click += new System.EventHandler(softwareAppletToolStripMenuItem_Click);
            // 
            // windowsDeviceManagerToolStripMenuItem
            // 
            windowsDeviceManagerToolStripMenuItem.MenuItemAvailableForUser = true;
            windowsDeviceManagerToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            windowsDeviceManagerToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment;
            windowsDeviceManagerToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            windowsDeviceManagerToolStripMenuItem.Name = "windowsDeviceManagerToolStripMenuItem";
            windowsDeviceManagerToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            windowsDeviceManagerToolStripMenuItem.TagEx = null;
            windowsDeviceManagerToolStripMenuItem.Text = "Windows Device Manager ...";
            windowsDeviceManagerToolStripMenuItem.Click += new System.EventHandler(windowsDeviceManagerToolStripMenuItem_Click);
            // 
            // openRegistryEditorToolStripMenuItem
            // 
            openRegistryEditorToolStripMenuItem.MenuItemAvailableForUser = true;
            openRegistryEditorToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            openRegistryEditorToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.RegistryDataModification;
            openRegistryEditorToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            openRegistryEditorToolStripMenuItem.Name = "openRegistryEditorToolStripMenuItem";
            openRegistryEditorToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            openRegistryEditorToolStripMenuItem.TagEx = null;
            openRegistryEditorToolStripMenuItem.Text = "Windows Registry Editor ...";
            openRegistryEditorToolStripMenuItem.Click += new System.EventHandler(openRegistryEditorToolStripMenuItem_Click);
            // 
            // hardwareAssistantdrToolStripMenuItemClass
            // 
            hardwareAssistantdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            hardwareAssistantdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            hardwareAssistantdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment;
            hardwareAssistantdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            hardwareAssistantdrToolStripMenuItemClass.Name = "hardwareAssistantdrToolStripMenuItemClass";
            hardwareAssistantdrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            hardwareAssistantdrToolStripMenuItemClass.TagEx = null;
            hardwareAssistantdrToolStripMenuItemClass.Text = "Hardware Assistant ...";
            hardwareAssistantdrToolStripMenuItemClass.Click += new System.EventHandler(hardwareAssistantdrToolStripMenuItemClass_Click);
            // 
            // computerManagementConsoleToolStripMenuItem
            // 
            computerManagementConsoleToolStripMenuItem.MenuItemAvailableForUser = true;
            computerManagementConsoleToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            computerManagementConsoleToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess;
            computerManagementConsoleToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            computerManagementConsoleToolStripMenuItem.Name = "computerManagementConsoleToolStripMenuItem";
            computerManagementConsoleToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            computerManagementConsoleToolStripMenuItem.TagEx = null;
            computerManagementConsoleToolStripMenuItem.Text = "Computer Management Console ...";
            computerManagementConsoleToolStripMenuItem.Click += new System.EventHandler(computerManagementConsoleToolStripMenuItem_Click);
            // 
            // microsoftManagementConsoledrToolStripMenuItemClass
            // 
            microsoftManagementConsoledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            microsoftManagementConsoledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            microsoftManagementConsoledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess;
            microsoftManagementConsoledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            microsoftManagementConsoledrToolStripMenuItemClass.Name = "microsoftManagementConsoledrToolStripMenuItemClass";
            microsoftManagementConsoledrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            microsoftManagementConsoledrToolStripMenuItemClass.TagEx = null;
            microsoftManagementConsoledrToolStripMenuItemClass.Text = "Microsoft Management Console";
            microsoftManagementConsoledrToolStripMenuItemClass.Click += new System.EventHandler(microsoftManagementConsoledrToolStripMenuItemClass_Click);
            // 
            // servicesManagementConsoledrToolStripMenuItemClass
            // 
            servicesManagementConsoledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            servicesManagementConsoledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            servicesManagementConsoledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess;
            servicesManagementConsoledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            servicesManagementConsoledrToolStripMenuItemClass.Name = "servicesManagementConsoledrToolStripMenuItemClass";
            servicesManagementConsoledrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            servicesManagementConsoledrToolStripMenuItemClass.TagEx = null;
            servicesManagementConsoledrToolStripMenuItemClass.Text = "Services Management Console ...";
            servicesManagementConsoledrToolStripMenuItemClass.Click += new System.EventHandler(servicesManagementConsoledrToolStripMenuItemClass_Click);
            // 
            // systemConfigurationToolStripMenuItem
            // 
            systemConfigurationToolStripMenuItem.MenuItemAvailableForUser = true;
            systemConfigurationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            systemConfigurationToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment;
            systemConfigurationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            systemConfigurationToolStripMenuItem.Name = "systemConfigurationToolStripMenuItem";
            systemConfigurationToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            systemConfigurationToolStripMenuItem.TagEx = null;
            systemConfigurationToolStripMenuItem.Text = "System Configuration ...";
            systemConfigurationToolStripMenuItem.Click += new System.EventHandler(systemConfigurationToolStripMenuItem_Click);
            // 
            // systemInformationToolStripMenuItem
            // 
            systemInformationToolStripMenuItem.MenuItemAvailableForUser = true;
            systemInformationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            systemInformationToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment;
            systemInformationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            systemInformationToolStripMenuItem.Name = "systemInformationToolStripMenuItem";
            systemInformationToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            systemInformationToolStripMenuItem.TagEx = null;
            systemInformationToolStripMenuItem.Text = "System Information ...";
            systemInformationToolStripMenuItem.Click += new System.EventHandler(systemInformationToolStripMenuItem_Click);
            // 
            // addNewDeviceToolStripMenuItem
            // 
            addNewDeviceToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            addNewDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
            addNewDeviceToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            addNewDeviceToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment;
            addNewDeviceToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            addNewDeviceToolStripMenuItem.Name = "addNewDeviceToolStripMenuItem";
            addNewDeviceToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            addNewDeviceToolStripMenuItem.TagEx = null;
            addNewDeviceToolStripMenuItem.Text = "Add new Device ...";
            addNewDeviceToolStripMenuItem.Click += new System.EventHandler(addNewDeviceToolStripMenuItem_Click);
            // 
            // safelyRemoveHardwaredrToolStripMenuItemClass
            // 
            safelyRemoveHardwaredrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRemoveAllSelectedSmall;
            safelyRemoveHardwaredrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            safelyRemoveHardwaredrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            safelyRemoveHardwaredrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment;
            safelyRemoveHardwaredrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            safelyRemoveHardwaredrToolStripMenuItemClass.Name = "safelyRemoveHardwaredrToolStripMenuItemClass";
            safelyRemoveHardwaredrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            safelyRemoveHardwaredrToolStripMenuItemClass.TagEx = null;
            safelyRemoveHardwaredrToolStripMenuItemClass.Text = "Safely Remove Hardware ...";
            safelyRemoveHardwaredrToolStripMenuItemClass.Click += new System.EventHandler(safelyRemoveHardwaredrToolStripMenuItemClass_Click);
            // 
            // systemRestorePointToolStripMenuItem
            // 
            systemRestorePointToolStripMenuItem.MenuItemAvailableForUser = true;
            systemRestorePointToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            systemRestorePointToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment;
            systemRestorePointToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            systemRestorePointToolStripMenuItem.Name = "systemRestorePointToolStripMenuItem";
            systemRestorePointToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            systemRestorePointToolStripMenuItem.TagEx = null;
            systemRestorePointToolStripMenuItem.Text = "System Restore Point ...";
            systemRestorePointToolStripMenuItem.Click += new System.EventHandler(systemRestorePointToolStripMenuItem_Click);
            // 
            // microsoftDiagnosticsTooldrToolStripMenuItemClass
            // 
            microsoftDiagnosticsTooldrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            microsoftDiagnosticsTooldrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            microsoftDiagnosticsTooldrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment;
            microsoftDiagnosticsTooldrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            microsoftDiagnosticsTooldrToolStripMenuItemClass.Name = "microsoftDiagnosticsTooldrToolStripMenuItemClass";
            microsoftDiagnosticsTooldrToolStripMenuItemClass.Size = new System.Drawing.Size(238, 22);
            microsoftDiagnosticsTooldrToolStripMenuItemClass.TagEx = null;
            microsoftDiagnosticsTooldrToolStripMenuItemClass.Text = "Microsoft Diagnostics Tool ...";
            microsoftDiagnosticsTooldrToolStripMenuItemClass.Click += new System.EventHandler(microsoftDiagnosticsTooldrToolStripMenuItemClass_Click);
            // 
            // windowsBackupApplicationToolStripMenuItem
            // 
            windowsBackupApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            windowsBackupApplicationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            windowsBackupApplicationToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment;
            windowsBackupApplicationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            windowsBackupApplicationToolStripMenuItem.Name = "windowsBackupApplicationToolStripMenuItem";
            windowsBackupApplicationToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            windowsBackupApplicationToolStripMenuItem.TagEx = null;
            windowsBackupApplicationToolStripMenuItem.Text = "Windows Backup Application ...";
            windowsBackupApplicationToolStripMenuItem.Click += new System.EventHandler(windowsBackupApplicationToolStripMenuItem_Click);
            // 
            // openNotepadToolStripMenuItem
            // 
            openNotepadToolStripMenuItem.MenuItemAvailableForUser = true;
            openNotepadToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            openNotepadToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            openNotepadToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            openNotepadToolStripMenuItem.Name = "openNotepadToolStripMenuItem";
            openNotepadToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            openNotepadToolStripMenuItem.TagEx = null;
            openNotepadToolStripMenuItem.Text = "Open Notepad ...";
            openNotepadToolStripMenuItem.Click += new System.EventHandler(openNotepadToolStripMenuItem_Click);
            // 
            // windowsControlPanelApplicationsToolStripMenuItem
            // 
            windowsControlPanelApplicationsToolStripMenuItem.MenuItemAvailableForUser = true;
            windowsControlPanelApplicationsToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            windowsControlPanelApplicationsToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            windowsControlPanelApplicationsToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            windowsControlPanelApplicationsToolStripMenuItem.Name = "windowsControlPanelApplicationsToolStripMenuItem";
            windowsControlPanelApplicationsToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            windowsControlPanelApplicationsToolStripMenuItem.TagEx = null;
            windowsControlPanelApplicationsToolStripMenuItem.Text = "Control Panel Applications";
            // 
            // drToolStripSeparatorClass34
            // 
            drToolStripSeparatorClass34.Name = "drToolStripSeparatorClass34";
            drToolStripSeparatorClass34.Size = new System.Drawing.Size(301, 6);
            drToolStripSeparatorClass34.TagEx = null;
            // 
            // windowsShutdownToolStripMenuItem
            // 
            windowsShutdownToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { lockWorkstationToolStripMenuItem, logOffToolStripMenuItem, hibernateToolStripMenuItem, standbyToolStripMenuItem, rebootRestartAppsToolStripMenuItem, rebootToolStripMenuItem, poweroffToolStripMenuItem, hybridShutdownToolStripMenuItem, shutdownToolStripMenuItem });
            windowsShutdownToolStripMenuItem.MenuItemAvailableForUser = true;
            windowsShutdownToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            windowsShutdownToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            windowsShutdownToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            windowsShutdownToolStripMenuItem.Name = "windowsShutdownToolStripMenuItem";
            windowsShutdownToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            windowsShutdownToolStripMenuItem.TagEx = null;
            windowsShutdownToolStripMenuItem.Text = "Windows Shutdown";
            // 
            // lockWorkstationToolStripMenuItem
            // 
            lockWorkstationToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            lockWorkstationToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lockWorkstationToolStripMenuItem.MenuItemAvailableForUser = true;
            lockWorkstationToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            lockWorkstationToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            lockWorkstationToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            lockWorkstationToolStripMenuItem.Name = "lockWorkstationToolStripMenuItem";
            lockWorkstationToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            lockWorkstationToolStripMenuItem.Tag = "67";
            lockWorkstationToolStripMenuItem.TagEx = null;
            lockWorkstationToolStripMenuItem.Text = "Lock Workstation";
            lockWorkstationToolStripMenuItem.Click += new System.EventHandler(lockWorkstationToolStripMenuItem_Click);
            // 
            // logOffToolStripMenuItem
            // 
            logOffToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            logOffToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            logOffToolStripMenuItem.MenuItemAvailableForUser = true;
            logOffToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            logOffToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            logOffToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            logOffToolStripMenuItem.Name = "logOffToolStripMenuItem";
            logOffToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            logOffToolStripMenuItem.Tag = "0";
            logOffToolStripMenuItem.TagEx = null;
            logOffToolStripMenuItem.Text = "Logoff";
            logOffToolStripMenuItem.Click += new System.EventHandler(SystemPowerModeChangerToolStripMenuItem_Click);
            // 
            // hibernateToolStripMenuItem
            // 
            hibernateToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            hibernateToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            hibernateToolStripMenuItem.MenuItemAvailableForUser = true;
            hibernateToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            hibernateToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            hibernateToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            hibernateToolStripMenuItem.Name = "hibernateToolStripMenuItem";
            hibernateToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            hibernateToolStripMenuItem.Tag = "65";
            hibernateToolStripMenuItem.TagEx = null;
            hibernateToolStripMenuItem.Text = "Hibernate";
            hibernateToolStripMenuItem.Click += new System.EventHandler(hibernateToolStripMenuItem_Click);
            // 
            // standbyToolStripMenuItem
            // 
            standbyToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            standbyToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            standbyToolStripMenuItem.MenuItemAvailableForUser = true;
            standbyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            standbyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            standbyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            standbyToolStripMenuItem.Name = "standbyToolStripMenuItem";
            standbyToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            standbyToolStripMenuItem.Tag = "64";
            standbyToolStripMenuItem.TagEx = null;
            standbyToolStripMenuItem.Text = "Standby";
            standbyToolStripMenuItem.Click += new System.EventHandler(standbyToolStripMenuItem_Click);
            // 
            // rebootRestartAppsToolStripMenuItem
            // 
            rebootRestartAppsToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            rebootRestartAppsToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            rebootRestartAppsToolStripMenuItem.MenuItemAvailableForUser = true;
            rebootRestartAppsToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            rebootRestartAppsToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            rebootRestartAppsToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            rebootRestartAppsToolStripMenuItem.Name = "rebootRestartAppsToolStripMenuItem";
            rebootRestartAppsToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            rebootRestartAppsToolStripMenuItem.Tag = "64";
            rebootRestartAppsToolStripMenuItem.TagEx = null;
            rebootRestartAppsToolStripMenuItem.Text = "Reboot (Restart Apps)";
            rebootRestartAppsToolStripMenuItem.Click += new System.EventHandler(SystemPowerModeChangerToolStripMenuItem_Click);
            // 
            // rebootToolStripMenuItem
            // 
            rebootToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            rebootToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            rebootToolStripMenuItem.MenuItemAvailableForUser = true;
            rebootToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            rebootToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            rebootToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            rebootToolStripMenuItem.Name = "rebootToolStripMenuItem";
            rebootToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            rebootToolStripMenuItem.Tag = "2";
            rebootToolStripMenuItem.TagEx = null;
            rebootToolStripMenuItem.Text = "Reboot";
            rebootToolStripMenuItem.Click += new System.EventHandler(SystemPowerModeChangerToolStripMenuItem_Click);
            // 
            // poweroffToolStripMenuItem
            // 
            poweroffToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            poweroffToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            poweroffToolStripMenuItem.MenuItemAvailableForUser = true;
            poweroffToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            poweroffToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            poweroffToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            poweroffToolStripMenuItem.Name = "poweroffToolStripMenuItem";
            poweroffToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            poweroffToolStripMenuItem.Tag = "8";
            poweroffToolStripMenuItem.TagEx = null;
            poweroffToolStripMenuItem.Text = "Poweroff";
            poweroffToolStripMenuItem.Click += new System.EventHandler(SystemPowerModeChangerToolStripMenuItem_Click);
            // 
            // hybridShutdownToolStripMenuItem
            // 
            hybridShutdownToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            hybridShutdownToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            hybridShutdownToolStripMenuItem.MenuItemAvailableForUser = true;
            hybridShutdownToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            hybridShutdownToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            hybridShutdownToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            hybridShutdownToolStripMenuItem.Name = "hybridShutdownToolStripMenuItem";
            hybridShutdownToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            hybridShutdownToolStripMenuItem.Tag = "4194305";
            hybridShutdownToolStripMenuItem.TagEx = null;
            hybridShutdownToolStripMenuItem.Text = "Hybrid Shutdown";
            hybridShutdownToolStripMenuItem.Click += new System.EventHandler(SystemPowerModeChangerToolStripMenuItem_Click);
            // 
            // shutdownToolStripMenuItem
            // 
            shutdownToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            shutdownToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            shutdownToolStripMenuItem.MenuItemAvailableForUser = true;
            shutdownToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            shutdownToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            shutdownToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            shutdownToolStripMenuItem.Name = "shutdownToolStripMenuItem";
            shutdownToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            shutdownToolStripMenuItem.Tag = "1";
            shutdownToolStripMenuItem.TagEx = null;
            shutdownToolStripMenuItem.Text = "Shutdown";
            shutdownToolStripMenuItem.Click += new System.EventHandler(SystemPowerModeChangerToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass65
            // 
            drToolStripSeparatorClass65.Name = "drToolStripSeparatorClass65";
            drToolStripSeparatorClass65.Size = new System.Drawing.Size(301, 6);
            drToolStripSeparatorClass65.TagEx = null;
            // 
            // createSystemRestorePointdrToolStripMenuItemClass
            // 
            createSystemRestorePointdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            createSystemRestorePointdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            createSystemRestorePointdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            createSystemRestorePointdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            createSystemRestorePointdrToolStripMenuItemClass.Name = "createSystemRestorePointdrToolStripMenuItemClass";
            createSystemRestorePointdrToolStripMenuItemClass.Size = new System.Drawing.Size(304, 22);
            createSystemRestorePointdrToolStripMenuItemClass.TagEx = null;
            createSystemRestorePointdrToolStripMenuItemClass.Text = "Create System Restore Point ...";
            createSystemRestorePointdrToolStripMenuItemClass.Click += new System.EventHandler(CreateSystemRestorePointdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass64
            // 
            drToolStripSeparatorClass64.Name = "drToolStripSeparatorClass64";
            drToolStripSeparatorClass64.Size = new System.Drawing.Size(301, 6);
            drToolStripSeparatorClass64.TagEx = null;
            // 
            // drToolStripMenuItemClassOpenSystemFolders
            // 
            drToolStripMenuItemClassOpenSystemFolders.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { drToolStripMenuItemClassOpenWindowsDriversFolder, drToolStripMenuItemClassOpenWindowsINFFilesFolder });
            drToolStripMenuItemClassOpenSystemFolders.Image = global::DeviceRemover.Properties.Resources.DROpenSelectedFolder;
            drToolStripMenuItemClassOpenSystemFolders.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassOpenSystemFolders.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassOpenSystemFolders.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassOpenSystemFolders.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassOpenSystemFolders.Name = "drToolStripMenuItemClassOpenSystemFolders";
            drToolStripMenuItemClassOpenSystemFolders.Size = new System.Drawing.Size(304, 22);
            drToolStripMenuItemClassOpenSystemFolders.TagEx = null;
            drToolStripMenuItemClassOpenSystemFolders.Text = "Open System Folders";
            // 
            // drToolStripMenuItemClassOpenWindowsDriversFolder
            // 
            drToolStripMenuItemClassOpenWindowsDriversFolder.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            drToolStripMenuItemClassOpenWindowsDriversFolder.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassOpenWindowsDriversFolder.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassOpenWindowsDriversFolder.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassOpenWindowsDriversFolder.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassOpenWindowsDriversFolder.Name = "drToolStripMenuItemClassOpenWindowsDriversFolder";
            drToolStripMenuItemClassOpenWindowsDriversFolder.Size = new System.Drawing.Size(226, 22);
            drToolStripMenuItemClassOpenWindowsDriversFolder.TagEx = null;
            drToolStripMenuItemClassOpenWindowsDriversFolder.Text = "Open Windows Drivers Folder";
            drToolStripMenuItemClassOpenWindowsDriversFolder.Click += new System.EventHandler(drToolStripMenuItemClassOpenWindowsDriversFolder_Click);
            // 
            // drToolStripMenuItemClassOpenWindowsINFFilesFolder
            // 
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Name = "drToolStripMenuItemClassOpenWindowsINFFilesFolder";
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Size = new System.Drawing.Size(226, 22);
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.TagEx = null;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Text = "Open Windows INF-Files Folder";
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Click += new System.EventHandler(drToolStripMenuItemClassOpenWindowsINFFilesFolder_Click);
            // 
            // hardwareRegistryHivesToolStripMenuItem
            // 
            hardwareRegistryHivesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hKLMHARDWAREToolStripMenuItem, hKLMSYSTEMCurrentControlSetControlToolStripMenuItem, hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem, hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem, hKLMSYSTEMMountedDevicesToolStripMenuItem });
            hardwareRegistryHivesToolStripMenuItem.MenuItemAvailableForUser = true;
            hardwareRegistryHivesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            hardwareRegistryHivesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            hardwareRegistryHivesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            hardwareRegistryHivesToolStripMenuItem.Name = "hardwareRegistryHivesToolStripMenuItem";
            hardwareRegistryHivesToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            hardwareRegistryHivesToolStripMenuItem.TagEx = null;
            hardwareRegistryHivesToolStripMenuItem.Text = "Open Hardware Registry Hives";
            // 
            // hKLMHARDWAREToolStripMenuItem
            // 
            hKLMHARDWAREToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMHARDWAREToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            hKLMHARDWAREToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            hKLMHARDWAREToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            hKLMHARDWAREToolStripMenuItem.Name = "hKLMHARDWAREToolStripMenuItem";
            hKLMHARDWAREToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            hKLMHARDWAREToolStripMenuItem.Tag = "";
            hKLMHARDWAREToolStripMenuItem.TagEx = null;
            hKLMHARDWAREToolStripMenuItem.Text = "HKLM\\HARDWARE";
            hKLMHARDWAREToolStripMenuItem.Click += new System.EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // hKLMSYSTEMCurrentControlSetControlToolStripMenuItem
            // 
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.Name = "hKLMSYSTEMCurrentControlSetControlToolStripMenuItem";
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.TagEx = null;
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.Text = "HKLM\\SYSTEM\\CurrentControlSet\\Control";
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.Click += new System.EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem
            // 
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.Name = "hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem";
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.TagEx = null;
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.Text = "HKLM\\SYSTEM\\CurrentControlSet\\Enum";
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.Click += new System.EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem
            // 
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.Name = "hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem";
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.TagEx = null;
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.Text = "HKLM\\SYSTEM\\CurrentControlSet\\Services";
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.Click += new System.EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // hKLMSYSTEMMountedDevicesToolStripMenuItem
            // 
            hKLMSYSTEMMountedDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMSYSTEMMountedDevicesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            hKLMSYSTEMMountedDevicesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            hKLMSYSTEMMountedDevicesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            hKLMSYSTEMMountedDevicesToolStripMenuItem.Name = "hKLMSYSTEMMountedDevicesToolStripMenuItem";
            hKLMSYSTEMMountedDevicesToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            hKLMSYSTEMMountedDevicesToolStripMenuItem.TagEx = null;
            hKLMSYSTEMMountedDevicesToolStripMenuItem.Text = "HKLM\\SYSTEM\\MountedDevices";
            hKLMSYSTEMMountedDevicesToolStripMenuItem.Click += new System.EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass10
            // 
            drToolStripSeparatorClass10.Name = "drToolStripSeparatorClass10";
            drToolStripSeparatorClass10.Size = new System.Drawing.Size(301, 6);
            drToolStripSeparatorClass10.TagEx = null;
            // 
            // windowsRunDialogdrToolStripMenuItemClass
            // 
            windowsRunDialogdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            windowsRunDialogdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            windowsRunDialogdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemProcesses;
            windowsRunDialogdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            windowsRunDialogdrToolStripMenuItemClass.Name = "windowsRunDialogdrToolStripMenuItemClass";
            windowsRunDialogdrToolStripMenuItemClass.ShortcutKeys = System.Windows.Forms.Keys.F10;
            windowsRunDialogdrToolStripMenuItemClass.Size = new System.Drawing.Size(304, 22);
            windowsRunDialogdrToolStripMenuItemClass.TagEx = null;
            windowsRunDialogdrToolStripMenuItemClass.Text = "Windows Run Dialog ...";
            windowsRunDialogdrToolStripMenuItemClass.Click += new System.EventHandler(windowsRunDialogdrToolStripMenuItemClass_Click);
            // 
            // windowsCommandPromptdrToolStripMenuItemClass
            // 
            windowsCommandPromptdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            windowsCommandPromptdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            windowsCommandPromptdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess;
            windowsCommandPromptdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            windowsCommandPromptdrToolStripMenuItemClass.Name = "windowsCommandPromptdrToolStripMenuItemClass";
            windowsCommandPromptdrToolStripMenuItemClass.ShortcutKeys = System.Windows.Forms.Keys.F11;
            windowsCommandPromptdrToolStripMenuItemClass.Size = new System.Drawing.Size(304, 22);
            windowsCommandPromptdrToolStripMenuItemClass.TagEx = null;
            windowsCommandPromptdrToolStripMenuItemClass.Text = "Windows Command Prompt ...";
            windowsCommandPromptdrToolStripMenuItemClass.Click += new System.EventHandler(windowsCommandPromptdrToolStripMenuItemClass_Click);
            // 
            // windowsTaskManagerToolStripMenuItem
            // 
            windowsTaskManagerToolStripMenuItem.MenuItemAvailableForUser = true;
            windowsTaskManagerToolStripMenuItem.MenuItemExecutesPrivilegedOperation = true;
            windowsTaskManagerToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.FullSystemQueryAndModificationAccess;
            windowsTaskManagerToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            windowsTaskManagerToolStripMenuItem.Name = "windowsTaskManagerToolStripMenuItem";
            windowsTaskManagerToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            windowsTaskManagerToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            windowsTaskManagerToolStripMenuItem.TagEx = null;
            windowsTaskManagerToolStripMenuItem.Text = "Windows Task Manager ...";
            windowsTaskManagerToolStripMenuItem.Click += new System.EventHandler(windowsTaskManagerToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassApplicationExtraTools
            // 
            drToolStripMenuItemClassApplicationExtraTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { drToolStripMenuItemClassEditApplicationExtraTools, drToolStripMenuItemClassReloadApplicationExtraTools, drToolStripSeparatorClassExtraToolsDelimiter });
            drToolStripMenuItemClassApplicationExtraTools.Image = global::DeviceRemover.Properties.Resources.DRDriversAndServices;
            drToolStripMenuItemClassApplicationExtraTools.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassApplicationExtraTools.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassApplicationExtraTools.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassApplicationExtraTools.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassApplicationExtraTools.Name = "drToolStripMenuItemClassApplicationExtraTools";
            drToolStripMenuItemClassApplicationExtraTools.Size = new System.Drawing.Size(152, 22);
            drToolStripMenuItemClassApplicationExtraTools.TagEx = null;
            drToolStripMenuItemClassApplicationExtraTools.Text = "Extra Tools";
            // 
            // drToolStripMenuItemClassEditApplicationExtraTools
            // 
            drToolStripMenuItemClassEditApplicationExtraTools.Image = global::DeviceRemover.Properties.Resources.DRListView;
            drToolStripMenuItemClassEditApplicationExtraTools.ImageTransparentColor = Color.Magenta;
            drToolStripMenuItemClassEditApplicationExtraTools.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassEditApplicationExtraTools.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassEditApplicationExtraTools.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification;
            drToolStripMenuItemClassEditApplicationExtraTools.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassEditApplicationExtraTools.Name = "drToolStripMenuItemClassEditApplicationExtraTools";
            drToolStripMenuItemClassEditApplicationExtraTools.ShortcutKeys = System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control;
            drToolStripMenuItemClassEditApplicationExtraTools.Size = new System.Drawing.Size(194, 22);
            drToolStripMenuItemClassEditApplicationExtraTools.TagEx = null;
            drToolStripMenuItemClassEditApplicationExtraTools.Text = "Edit Extra Tools ...";
            drToolStripMenuItemClassEditApplicationExtraTools.Click += new System.EventHandler(drToolStripMenuItemClassEditApplicationExtraTools_Click);
            // 
            // drToolStripMenuItemClassReloadApplicationExtraTools
            // 
            drToolStripMenuItemClassReloadApplicationExtraTools.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            drToolStripMenuItemClassReloadApplicationExtraTools.ImageTransparentColor = Color.Magenta;
            drToolStripMenuItemClassReloadApplicationExtraTools.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassReloadApplicationExtraTools.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassReloadApplicationExtraTools.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification;
            drToolStripMenuItemClassReloadApplicationExtraTools.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassReloadApplicationExtraTools.Name = "drToolStripMenuItemClassReloadApplicationExtraTools";
            drToolStripMenuItemClassReloadApplicationExtraTools.Size = new System.Drawing.Size(194, 22);
            drToolStripMenuItemClassReloadApplicationExtraTools.TagEx = null;
            drToolStripMenuItemClassReloadApplicationExtraTools.Text = "Reload Extra Tools";
            drToolStripMenuItemClassReloadApplicationExtraTools.Click += new System.EventHandler(drToolStripMenuItemClassReloadApplicationExtraTools_Click);
            // 
            // drToolStripSeparatorClassExtraToolsDelimiter
            // 
            drToolStripSeparatorClassExtraToolsDelimiter.Name = "drToolStripSeparatorClassExtraToolsDelimiter";
            drToolStripSeparatorClassExtraToolsDelimiter.Size = new System.Drawing.Size(191, 6);
            drToolStripSeparatorClassExtraToolsDelimiter.TagEx = null;
            drToolStripSeparatorClassExtraToolsDelimiter.Visible = false;
            // 
            // userDefinedToolsdrToolStripMenuItemClass
            // 
            userDefinedToolsdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRTools;
            userDefinedToolsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            userDefinedToolsdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            userDefinedToolsdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            userDefinedToolsdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            userDefinedToolsdrToolStripMenuItemClass.Name = "userDefinedToolsdrToolStripMenuItemClass";
            userDefinedToolsdrToolStripMenuItemClass.Size = new System.Drawing.Size(152, 22);
            userDefinedToolsdrToolStripMenuItemClass.TagEx = null;
            userDefinedToolsdrToolStripMenuItemClass.Text = "User Tools";
            userDefinedToolsdrToolStripMenuItemClass.Visible = false;
            // 
            // toolStripMenuItem28
            // 
            toolStripMenuItem28.Name = "toolStripMenuItem28";
            toolStripMenuItem28.Size = new System.Drawing.Size(149, 6);
            toolStripMenuItem28.TagEx = null;
            // 
            // optionsToolStripMenuItem
            // 
            optionsToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            optionsToolStripMenuItem.MenuItemAvailableForUser = true;
            optionsToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            optionsToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            optionsToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            optionsToolStripMenuItem.TagEx = null;
            optionsToolStripMenuItem.Text = "Options ...";
            optionsToolStripMenuItem.Click += new System.EventHandler(optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { drToolStripMenuItemClassDRHelp, aboutMicrosoftWindowsToolStripMenuItem, toolStripMenuItem27, checkForUpdatesToolStripMenuItem, drToolStripMenuItemClassDonate, deviceRemoverHomepagedrToolStripMenuItemClass, drToolStripSeparatorClass9, deviceRemoverLicensedrToolStripMenuItemClass, aboutToolStripMenuItem });
            helpToolStripMenuItem.Font = new Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            helpToolStripMenuItem.MenuItemAvailableForUser = true;
            helpToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            helpToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            helpToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            helpToolStripMenuItem.TagEx = null;
            helpToolStripMenuItem.Text = "&Help";
            // 
            // drToolStripMenuItemClassDRHelp
            // 
            drToolStripMenuItemClassDRHelp.Image = global::DeviceRemover.Properties.Resources.DRBookAngleHS;
            drToolStripMenuItemClassDRHelp.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDRHelp.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDRHelp.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDRHelp.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDRHelp.Name = "drToolStripMenuItemClassDRHelp";
            drToolStripMenuItemClassDRHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            drToolStripMenuItemClassDRHelp.Size = new System.Drawing.Size(240, 22);
            drToolStripMenuItemClassDRHelp.TagEx = null;
            drToolStripMenuItemClassDRHelp.Text = "Device Remover Help ...";
            drToolStripMenuItemClassDRHelp.Click += new System.EventHandler(drToolStripMenuItemClassDRHelp_Click);
            // 
            // aboutMicrosoftWindowsToolStripMenuItem
            // 
            aboutMicrosoftWindowsToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRInfo;
            aboutMicrosoftWindowsToolStripMenuItem.MenuItemAvailableForUser = true;
            aboutMicrosoftWindowsToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            aboutMicrosoftWindowsToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            aboutMicrosoftWindowsToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            aboutMicrosoftWindowsToolStripMenuItem.Name = "aboutMicrosoftWindowsToolStripMenuItem";
            aboutMicrosoftWindowsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            aboutMicrosoftWindowsToolStripMenuItem.TagEx = null;
            aboutMicrosoftWindowsToolStripMenuItem.Text = "About Microsoft Windows ...";
            aboutMicrosoftWindowsToolStripMenuItem.Click += new System.EventHandler(aboutMicrosoftWindowsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem27
            // 
            toolStripMenuItem27.Name = "toolStripMenuItem27";
            toolStripMenuItem27.Size = new System.Drawing.Size(237, 6);
            toolStripMenuItem27.TagEx = null;
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            checkForUpdatesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSetup;
            checkForUpdatesToolStripMenuItem.MenuItemAvailableForUser = true;
            checkForUpdatesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            checkForUpdatesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            checkForUpdatesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            checkForUpdatesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)));
            checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            checkForUpdatesToolStripMenuItem.TagEx = null;
            checkForUpdatesToolStripMenuItem.Text = "Check for Updates ...";
            checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(checkForUpdatesToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassDonate
            // 
            drToolStripMenuItemClassDonate.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            drToolStripMenuItemClassDonate.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDonate.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassDonate.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassDonate.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassDonate.Name = "drToolStripMenuItemClassDonate";
            drToolStripMenuItemClassDonate.Size = new System.Drawing.Size(240, 22);
            drToolStripMenuItemClassDonate.TagEx = null;
            drToolStripMenuItemClassDonate.Text = "Donate to Device Remover ...";
            drToolStripMenuItemClassDonate.Click += new System.EventHandler(drToolStripMenuItemClassDonate_Click);
            // 
            // deviceRemoverHomepagedrToolStripMenuItemClass
            // 
            deviceRemoverHomepagedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROnline;
            deviceRemoverHomepagedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            deviceRemoverHomepagedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            deviceRemoverHomepagedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            deviceRemoverHomepagedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            deviceRemoverHomepagedrToolStripMenuItemClass.Name = "deviceRemoverHomepagedrToolStripMenuItemClass";
            deviceRemoverHomepagedrToolStripMenuItemClass.Size = new System.Drawing.Size(240, 22);
            deviceRemoverHomepagedrToolStripMenuItemClass.TagEx = null;
            deviceRemoverHomepagedrToolStripMenuItemClass.Text = "Device Remover Homepage ...";
            deviceRemoverHomepagedrToolStripMenuItemClass.Click += new System.EventHandler(deviceRemoverHomepagedrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass9
            // 
            drToolStripSeparatorClass9.Name = "drToolStripSeparatorClass9";
            drToolStripSeparatorClass9.Size = new System.Drawing.Size(237, 6);
            drToolStripSeparatorClass9.TagEx = null;
            // 
            // deviceRemoverLicensedrToolStripMenuItemClass
            // 
            deviceRemoverLicensedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRKeys;
            deviceRemoverLicensedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            deviceRemoverLicensedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            deviceRemoverLicensedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            deviceRemoverLicensedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            deviceRemoverLicensedrToolStripMenuItemClass.Name = "deviceRemoverLicensedrToolStripMenuItemClass";
            deviceRemoverLicensedrToolStripMenuItemClass.Size = new System.Drawing.Size(240, 22);
            deviceRemoverLicensedrToolStripMenuItemClass.TagEx = null;
            deviceRemoverLicensedrToolStripMenuItemClass.Text = "Device Remover License ...";
            deviceRemoverLicensedrToolStripMenuItemClass.Click += new System.EventHandler(deviceRemoverLicensedrToolStripMenuItemClass_Click);
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Font = new Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            aboutToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRHelp;
            aboutToolStripMenuItem.MenuItemAvailableForUser = true;
            aboutToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            aboutToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
        }

        #endregion

    }
}
