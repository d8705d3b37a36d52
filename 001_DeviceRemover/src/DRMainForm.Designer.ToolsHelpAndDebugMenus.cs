/*
 * Sets up the look, captions, icons, shortcut keys and event wiring for DRMainForm's power, tools,
 * Help and Debug menu entries, and for the form's image lists, status strip, print components, a
 * 500 ms timer and the first buttons of the main tool strip. The single method only assigns
 * properties to component fields and attaches handlers, so every field it touches must already
 * hold an instance, or the first access throws NullReferenceException. Submenus are built by
 * calling AddRange on a parent item's DropDownItems, and the order of each array is the order
 * shown on screen. Image lists and the preview dialog icon are read from the form's own resource
 * file through a ComponentResourceManager, while menu and button icons come from the project's
 * Resources class. The actual work of each entry lives in the Click and other handlers hooked up
 * here; this method only connects them.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Classes;
using DeviceRemover.Properties;
namespace DeviceRemover
{
    internal partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Configures, rather than creates, the components it touches: nothing here calls new for a
        /// menu item, label or list, so construction has to happen first. Every subscription uses
        /// +=, so running this method a second time would attach each handler again and a single
        /// click would then run its handler twice; it is meant to run once while the form is being
        /// built. Within one component the order of assignments mostly does not matter, the
        /// exception being the image lists, where ImageStream must be loaded before SetKeyName
        /// names its slots.
        /// </summary>
        private void InitializeToolsHelpAndDebugMenus()
        {
            // The manager is bound to typeof(DRMainForm), so it reads the resource file that
            // belongs to this form. It is used only for the four ImageStream loads and the print
            // preview icon further down; GetObject looks each value up by its exact string key, so
            // renaming a component without renaming its resource entry breaks that lookup.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DRMainForm));
            // Hibernate gets an alignment but no Image, so of the six power items configured at
            // the start of this method it is the only one drawn without an icon.
            hibernateToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            // Each menu item configured in this method sets this property to true; the separators,
            // status labels, tool strip buttons and strips never set it here.
            hibernateToolStripMenuItem.MenuItemAvailableForUser = true;
            // Name mirrors the field identifier; keyed lookups such as a ToolStripItemCollection
            // indexed by string or Find match on this Name, so the two should be renamed together.
            hibernateToolStripMenuItem.Name = "hibernateToolStripMenuItem";
            // Width 183 is shared by all six power items, which keeps their rows the same length;
            // 22 is the row height used by every ordinary menu item in this method.
            hibernateToolStripMenuItem.Size = new Size(183, 22);
            // Tag is typed as object and receives a string, so any code reading it must compare or
            // parse the string; a direct (int) cast would throw InvalidCastException, while
            // int.Parse("65") yields 65.
            hibernateToolStripMenuItem.Tag = "65";
            hibernateToolStripMenuItem.TagEx = null;
            hibernateToolStripMenuItem.Text = "Hibernate";
            // Hibernate and Standby each get a dedicated handler, unlike the four restart and
            // shutdown items below, which all share one.
            hibernateToolStripMenuItem.Click += new EventHandler(hibernateToolStripMenuItem_Click);
            // DRWarning marks the five items from Standby to Shutdown; Hibernate is left without
            // it.
            standbyToolStripMenuItem.Image = (Image)Resources.DRWarning;
            standbyToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            standbyToolStripMenuItem.MenuItemAvailableForUser = true;
            standbyToolStripMenuItem.Name = "standbyToolStripMenuItem";
            standbyToolStripMenuItem.Size = new Size(183, 22);
            standbyToolStripMenuItem.Tag = "64";
            standbyToolStripMenuItem.TagEx = null;
            standbyToolStripMenuItem.Text = "Standby";
            standbyToolStripMenuItem.Click += new EventHandler(standbyToolStripMenuItem_Click);
            rebootRestartAppsToolStripMenuItem.Image = (Image)Resources.DRWarning;
            rebootRestartAppsToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            rebootRestartAppsToolStripMenuItem.MenuItemAvailableForUser = true;
            rebootRestartAppsToolStripMenuItem.Name = "rebootRestartAppsToolStripMenuItem";
            rebootRestartAppsToolStripMenuItem.Size = new Size(183, 22);
            // The four items wired to shutdownToolStripMenuItem_Click each carry a different Tag
            // string here ("40", "2", "8" and "1"), along with different Name and Text values;
            // whichever of these the shared handler reads, they must stay unique across the four,
            // or two menu entries would become indistinguishable to it.
            rebootRestartAppsToolStripMenuItem.Tag = "40";
            rebootRestartAppsToolStripMenuItem.TagEx = null;
            rebootRestartAppsToolStripMenuItem.Text = "Reboot (Restart Apps)";
            // This item reuses the Shutdown item's handler rather than having its own, so the
            // handler receives this item as sender and has to work out from it which action was
            // chosen.
            rebootRestartAppsToolStripMenuItem.Click += new EventHandler(shutdownToolStripMenuItem_Click);
            rebootToolStripMenuItem.Image = (Image)Resources.DRWarning;
            rebootToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            rebootToolStripMenuItem.MenuItemAvailableForUser = true;
            rebootToolStripMenuItem.Name = "rebootToolStripMenuItem";
            rebootToolStripMenuItem.Size = new Size(183, 22);
            rebootToolStripMenuItem.Tag = "2";
            rebootToolStripMenuItem.TagEx = null;
            rebootToolStripMenuItem.Text = "Reboot";
            // Same handler as the restart-apps item; only Name, Tag and Text set it apart.
            rebootToolStripMenuItem.Click += new EventHandler(shutdownToolStripMenuItem_Click);
            poweroffToolStripMenuItem.Image = (Image)Resources.DRWarning;
            poweroffToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            poweroffToolStripMenuItem.MenuItemAvailableForUser = true;
            poweroffToolStripMenuItem.Name = "poweroffToolStripMenuItem";
            poweroffToolStripMenuItem.Size = new Size(183, 22);
            poweroffToolStripMenuItem.Tag = "8";
            poweroffToolStripMenuItem.TagEx = null;
            poweroffToolStripMenuItem.Text = "Poweroff";
            // Third of the four items sharing the shutdown handler, again differing only in Name,
            // Tag and Text.
            poweroffToolStripMenuItem.Click += new EventHandler(shutdownToolStripMenuItem_Click);
            shutdownToolStripMenuItem.Image = (Image)Resources.DRWarning;
            shutdownToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            shutdownToolStripMenuItem.MenuItemAvailableForUser = true;
            shutdownToolStripMenuItem.Name = "shutdownToolStripMenuItem";
            shutdownToolStripMenuItem.Size = new Size(183, 22);
            shutdownToolStripMenuItem.Tag = "1";
            shutdownToolStripMenuItem.TagEx = null;
            shutdownToolStripMenuItem.Text = "Shutdown";
            // Although the shared handler carries this item's name, it is wired exactly like the
            // other three; renaming or reordering these four does not change which handler runs
            // for each.
            shutdownToolStripMenuItem.Click += new EventHandler(shutdownToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            toolStripMenuItem16.Name = "toolStripMenuItem16";
            // Separators are 6 pixels tall and 3 pixels narrower than the items of the dropdown
            // they sit in: 314 − 3 = 311 here, matching the 314-wide entries such as the hive and
            // tools items below.
            toolStripMenuItem16.Size = new Size(311, 6);
            toolStripMenuItem16.TagEx = null;
            // 
            // hardwareRegistryHivesToolStripMenuItem
            // 
            hardwareRegistryHivesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { hKLMHARDWAREToolStripMenuItem, hKLMSYSTEMCurrentControlSetControlToolStripMenuItem, hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem, hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem, hKLMSYSTEMMountedDevicesToolStripMenuItem });
            // The AddRange just above fills this entry with five registry key items, in display
            // order. No Click handler is attached to the parent, so selecting it only opens that
            // submenu.
            hardwareRegistryHivesToolStripMenuItem.MenuItemAvailableForUser = true;
            hardwareRegistryHivesToolStripMenuItem.Name = "hardwareRegistryHivesToolStripMenuItem";
            // 314 is the width shared by the entries of the dropdown this item belongs to, from
            // the hive submenu down to Open Notepad.
            hardwareRegistryHivesToolStripMenuItem.Size = new Size(314, 22);
            hardwareRegistryHivesToolStripMenuItem.TagEx = null;
            hardwareRegistryHivesToolStripMenuItem.Text = "Open Hardware Registry Hives";
            // 
            // hKLMHARDWAREToolStripMenuItem
            // 
            hKLMHARDWAREToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMHARDWAREToolStripMenuItem.Name = "hKLMHARDWAREToolStripMenuItem";
            // Items inside the hive submenu use their own width, 282, independent of the 314 used
            // by their parent's dropdown.
            hKLMHARDWAREToolStripMenuItem.Size = new Size(282, 22);
            // Only this hive item sets Tag, and to an empty string; the other four leave Tag at
            // its default null, so any check on Tag across these five must treat both "" and null
            // the same way.
            hKLMHARDWAREToolStripMenuItem.Tag = "";
            hKLMHARDWAREToolStripMenuItem.TagEx = null;
            // Each "\\" in the C# literal produces a single backslash, so the menu displays
            // HKLM\HARDWARE.
            hKLMHARDWAREToolStripMenuItem.Text = "HKLM\\HARDWARE";
            // All five hive items share OpenRegistryHiveKeyToolStripMenuItem_Click. Among the
            // properties set here, Text is the only one that spells out the full key path, so the
            // handler has to rely on the sender to know which key was chosen.
            hKLMHARDWAREToolStripMenuItem.Click += new EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // hKLMSYSTEMCurrentControlSetControlToolStripMenuItem
            // 
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.Name = "hKLMSYSTEMCurrentControlSetControlToolStripMenuItem";
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.Size = new Size(282, 22);
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.TagEx = null;
            // The literal yields HKLM\SYSTEM\CurrentControlSet\Control on screen, three backslash
            // separators after escaping.
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.Text = "HKLM\\SYSTEM\\CurrentControlSet\\Control";
            hKLMSYSTEMCurrentControlSetControlToolStripMenuItem.Click += new EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem
            // 
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.Name = "hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem";
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.Size = new Size(282, 22);
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.TagEx = null;
            // Same pattern as the Control key: the escaped literal shows as
            // HKLM\SYSTEM\CurrentControlSet\Enum.
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.Text = "HKLM\\SYSTEM\\CurrentControlSet\\Enum";
            hKLMSYSTEMCurrentControlSetEnumToolStripMenuItem.Click += new EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem
            // 
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.Name = "hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem";
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.Size = new Size(282, 22);
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.TagEx = null;
            // Displays as HKLM\SYSTEM\CurrentControlSet\Services and routes to the same shared
            // hive handler.
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.Text = "HKLM\\SYSTEM\\CurrentControlSet\\Services";
            hKLMSYSTEMCurrentControlSetServicesToolStripMenuItem.Click += new EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // hKLMSYSTEMMountedDevicesToolStripMenuItem
            // 
            hKLMSYSTEMMountedDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            hKLMSYSTEMMountedDevicesToolStripMenuItem.Name = "hKLMSYSTEMMountedDevicesToolStripMenuItem";
            hKLMSYSTEMMountedDevicesToolStripMenuItem.Size = new Size(282, 22);
            hKLMSYSTEMMountedDevicesToolStripMenuItem.TagEx = null;
            // Last of the five hive entries; displays as HKLM\SYSTEM\MountedDevices.
            hKLMSYSTEMMountedDevicesToolStripMenuItem.Text = "HKLM\\SYSTEM\\MountedDevices";
            hKLMSYSTEMMountedDevicesToolStripMenuItem.Click += new EventHandler(OpenRegistryHiveKeyToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassOpenSystemFolders
            // 
            drToolStripMenuItemClassOpenSystemFolders.DropDownItems.AddRange(new ToolStripItem[] { drToolStripMenuItemClassOpenWindowsDriversFolder, drToolStripMenuItemClassOpenWindowsINFFilesFolder });
            // The AddRange above gives this entry two folder items. The parent uses the
            // DROpenSelectedFolder icon, while both children use DROpenFolder, and it has no Click
            // handler of its own.
            drToolStripMenuItemClassOpenSystemFolders.Image = (Image)Resources.DROpenSelectedFolder;
            drToolStripMenuItemClassOpenSystemFolders.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassOpenSystemFolders.Name = "drToolStripMenuItemClassOpenSystemFolders";
            drToolStripMenuItemClassOpenSystemFolders.Size = new Size(314, 22);
            drToolStripMenuItemClassOpenSystemFolders.TagEx = null;
            drToolStripMenuItemClassOpenSystemFolders.Text = "Open System Folders";
            // 
            // drToolStripMenuItemClassOpenWindowsDriversFolder
            // 
            drToolStripMenuItemClassOpenWindowsDriversFolder.Image = (Image)Resources.DROpenFolder;
            drToolStripMenuItemClassOpenWindowsDriversFolder.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassOpenWindowsDriversFolder.Name = "drToolStripMenuItemClassOpenWindowsDriversFolder";
            // Both folder items use width 226, which sizes their small submenu independently of
            // the 314-wide parent dropdown.
            drToolStripMenuItemClassOpenWindowsDriversFolder.Size = new Size(226, 22);
            drToolStripMenuItemClassOpenWindowsDriversFolder.TagEx = null;
            drToolStripMenuItemClassOpenWindowsDriversFolder.Text = "Open Windows Drivers Folder";
            // Each folder entry has its own handler, so the two items do not need any Tag to be
            // told apart.
            drToolStripMenuItemClassOpenWindowsDriversFolder.Click += new EventHandler(drToolStripMenuItemClassOpenWindowsDriversFolder_Click);
            // 
            // drToolStripMenuItemClassOpenWindowsINFFilesFolder
            // 
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Image = (Image)Resources.DROpenFolder;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Name = "drToolStripMenuItemClassOpenWindowsINFFilesFolder";
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Size = new Size(226, 22);
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.TagEx = null;
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Text = "Open Windows INF-Files Folder";
            // Second and last child of the system folders submenu.
            drToolStripMenuItemClassOpenWindowsINFFilesFolder.Click += new EventHandler(drToolStripMenuItemClassOpenWindowsINFFilesFolder_Click);
            // 
            // drToolStripMenuItemClassShowMountedDevices
            // 
            drToolStripMenuItemClassShowMountedDevices.Image = (Image)Resources.DRObjectDetails;
            // Uses the DRObjectDetails icon and a dedicated Click handler; sits directly in the
            // 314-wide dropdown rather than in a submenu.
            drToolStripMenuItemClassShowMountedDevices.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassShowMountedDevices.Name = "drToolStripMenuItemClassShowMountedDevices";
            drToolStripMenuItemClassShowMountedDevices.Size = new Size(314, 22);
            drToolStripMenuItemClassShowMountedDevices.TagEx = null;
            drToolStripMenuItemClassShowMountedDevices.Text = "Show mounted Devices ...";
            drToolStripMenuItemClassShowMountedDevices.Click += new EventHandler(drToolStripMenuItemClassShowMountedDevices_Click);
            // 
            // showFilteredDevicesdrToolStripMenuItemClass
            // 
            showFilteredDevicesdrToolStripMenuItemClass.Image = (Image)Resources.DRFilter;
            // Shares the DRFilter icon with the Try find Bad/Broken Filters entry inside Extended
            // Tools, but each has its own handler.
            showFilteredDevicesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            showFilteredDevicesdrToolStripMenuItemClass.Name = "showFilteredDevicesdrToolStripMenuItemClass";
            showFilteredDevicesdrToolStripMenuItemClass.Size = new Size(314, 22);
            showFilteredDevicesdrToolStripMenuItemClass.TagEx = null;
            showFilteredDevicesdrToolStripMenuItemClass.Text = "Show filtered Devices ...";
            showFilteredDevicesdrToolStripMenuItemClass.Click += new EventHandler(showFilteredDevicesdrToolStripMenuItemClass_Click);
            // 
            // showDevicePowerStatesdrToolStripMenuItemClass
            // 
            showDevicePowerStatesdrToolStripMenuItemClass.Image = (Image)Resources.DRPowerEvent;
            // DRPowerEvent is used only by this entry among the items configured here.
            showDevicePowerStatesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            showDevicePowerStatesdrToolStripMenuItemClass.Name = "showDevicePowerStatesdrToolStripMenuItemClass";
            showDevicePowerStatesdrToolStripMenuItemClass.Size = new Size(314, 22);
            showDevicePowerStatesdrToolStripMenuItemClass.TagEx = null;
            showDevicePowerStatesdrToolStripMenuItemClass.Text = "Show Device Power States ...";
            showDevicePowerStatesdrToolStripMenuItemClass.Click += new EventHandler(showDevicePowerStatesdrToolStripMenuItemClass_Click);
            // 
            // drToolStripMenuItemClassPnPAndServicesManagerKeys
            // 
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Image = (Image)Resources.DRRegistryIcon;
            // Pixels of exactly Color.Magenta in DRRegistryIcon are drawn transparent. This is the
            // only menu item in this method with an ImageTransparentColor; the two tool strip
            // buttons at the end set the same colour.
            drToolStripMenuItemClassPnPAndServicesManagerKeys.ImageTransparentColor = Color.Magenta;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Name = "drToolStripMenuItemClassPnPAndServicesManagerKeys";
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Size = new Size(314, 22);
            drToolStripMenuItemClassPnPAndServicesManagerKeys.TagEx = null;
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Text = "Show PnP / Services Manager Registry Keys ...";
            drToolStripMenuItemClassPnPAndServicesManagerKeys.Click += new EventHandler(drToolStripMenuItemClassPnPAndServicesManagerKeys_Click);
            // 
            // showWMIWQLIterfacedrToolStripMenuItemClass
            // 
            showWMIWQLIterfacedrToolStripMenuItemClass.Image = (Image)Resources.DRScript;
            // Opens through its own handler; DRScript is not used by any other item in this
            // method.
            showWMIWQLIterfacedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            showWMIWQLIterfacedrToolStripMenuItemClass.Name = "showWMIWQLIterfacedrToolStripMenuItemClass";
            showWMIWQLIterfacedrToolStripMenuItemClass.Size = new Size(314, 22);
            showWMIWQLIterfacedrToolStripMenuItemClass.TagEx = null;
            showWMIWQLIterfacedrToolStripMenuItemClass.Text = "Show WMI / WQL Query Interface ...";
            showWMIWQLIterfacedrToolStripMenuItemClass.Click += new EventHandler(showWMIWQLIterfacedrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass34
            // 
            drToolStripSeparatorClass34.Name = "drToolStripSeparatorClass34";
            // Another 311-wide separator, 3 pixels narrower than the 314-wide items around it.
            drToolStripSeparatorClass34.Size = new Size(311, 6);
            drToolStripSeparatorClass34.TagEx = null;
            // 
            // ExtendedToolsdrToolStripMenuItemClass
            // 
            ExtendedToolsdrToolStripMenuItemClass.DropDownItems.AddRange(new ToolStripItem[] { deleteINFCHACHE1FileToolStripMenuItem, translateErrorCodeToolStripMenuItem, markFileForDeleteOnRebootdrToolStripMenuItemClass, drToolStripMenuItemClassTryFindBadBrokenFilters, drToolStripMenuItemClassShowWindowsProtectedResources, drToolStripMenuItemClassCheckSingleFileProtectionState, drToolStripMenuItemClassArchiveFilePacker, drToolStripSeparatorClass51, verifyDriverCatalogFiledrToolStripMenuItemClass, showFileDigitalCertificatedrToolStripMenuItemClass, drToolStripMenuItemClassINIINFFileExplorer, drToolStripSeparatorClass52, runAsDifferentUserdrToolStripMenuItemClass });
            // The AddRange above gives Extended Tools thirteen entries: eleven items split by two
            // separators into groups of seven, three and one. The parent only opens that submenu.
            ExtendedToolsdrToolStripMenuItemClass.Image = (Image)Resources.DRDriversAndServices;
            ExtendedToolsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            ExtendedToolsdrToolStripMenuItemClass.Name = "ExtendedToolsdrToolStripMenuItemClass";
            ExtendedToolsdrToolStripMenuItemClass.Size = new Size(314, 22);
            ExtendedToolsdrToolStripMenuItemClass.TagEx = null;
            ExtendedToolsdrToolStripMenuItemClass.Text = "Extended Tools";
            // 
            // deleteINFCHACHE1FileToolStripMenuItem
            // 
            deleteINFCHACHE1FileToolStripMenuItem.Image = (Image)Resources.DRIniFile;
            deleteINFCHACHE1FileToolStripMenuItem.MenuItemAvailableForUser = true;
            deleteINFCHACHE1FileToolStripMenuItem.Name = "deleteINFCHACHE1FileToolStripMenuItem";
            // Width 269 is shared by the eleven Extended Tools items; their separators use 266.
            deleteINFCHACHE1FileToolStripMenuItem.Size = new Size(269, 22);
            deleteINFCHACHE1FileToolStripMenuItem.TagEx = null;
            // The escaped \" sequences put literal double quotes around the file name, and the two
            // spaces before File are shown as written.
            deleteINFCHACHE1FileToolStripMenuItem.Text = "Delete \"INFCHACHE.1\"  File";
            // Only this item sets TextAlign, placing its caption at the left middle of the row.
            deleteINFCHACHE1FileToolStripMenuItem.TextAlign = ContentAlignment.MiddleLeft;
            deleteINFCHACHE1FileToolStripMenuItem.Click += new EventHandler(deleteINFCHACHE1FileToolStripMenuItem_Click);
            // 
            // translateErrorCodeToolStripMenuItem
            // 
            translateErrorCodeToolStripMenuItem.Image = (Image)Resources.DRCriticalError;
            // Image and text alignment are both explicit here, with the DRCriticalError icon on
            // the left of the row.
            translateErrorCodeToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            translateErrorCodeToolStripMenuItem.MenuItemAvailableForUser = true;
            translateErrorCodeToolStripMenuItem.Name = "translateErrorCodeToolStripMenuItem";
            translateErrorCodeToolStripMenuItem.Size = new Size(269, 22);
            translateErrorCodeToolStripMenuItem.TagEx = null;
            translateErrorCodeToolStripMenuItem.Text = "Translate Windows Error Codes ...";
            // Two handlers are attached. CheckOnClick is not set here, so with its default of
            // false a click does not toggle Checked; CheckedChanged then runs only when code
            // assigns Checked, while Click runs every time the item is activated.
            translateErrorCodeToolStripMenuItem.CheckedChanged += new EventHandler(translateErrorCodeToolStripMenuItem_CheckedChanged);
            translateErrorCodeToolStripMenuItem.Click += new EventHandler(translateErrorCodeToolStripMenuItem_Click);
            // 
            // markFileForDeleteOnRebootdrToolStripMenuItemClass
            // 
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Image = (Image)Resources.DRExit;
            // Uses the DRExit icon; its handler is distinct from the delete-INF-cache item above
            // it.
            markFileForDeleteOnRebootdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Name = "markFileForDeleteOnRebootdrToolStripMenuItemClass";
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Size = new Size(269, 22);
            markFileForDeleteOnRebootdrToolStripMenuItemClass.TagEx = null;
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Text = "Mark File for Deletion on System Boot ...";
            markFileForDeleteOnRebootdrToolStripMenuItemClass.Click += new EventHandler(markFileForDeleteOnRebootdrToolStripMenuItemClass_Click);
            // 
            // drToolStripMenuItemClassTryFindBadBrokenFilters
            // 
            drToolStripMenuItemClassTryFindBadBrokenFilters.Image = (Image)Resources.DRFilter;
            // Same DRFilter icon as the Show filtered Devices entry, with a separate handler.
            drToolStripMenuItemClassTryFindBadBrokenFilters.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassTryFindBadBrokenFilters.Name = "drToolStripMenuItemClassTryFindBadBrokenFilters";
            drToolStripMenuItemClassTryFindBadBrokenFilters.Size = new Size(269, 22);
            drToolStripMenuItemClassTryFindBadBrokenFilters.TagEx = null;
            drToolStripMenuItemClassTryFindBadBrokenFilters.Text = "Try find Bad/Broken Filters...";
            drToolStripMenuItemClassTryFindBadBrokenFilters.Click += new EventHandler(drToolStripMenuItemClassTryFindBadBrokenFilters_Click);
            // 
            // drToolStripMenuItemClassShowWindowsProtectedResources
            // 
            drToolStripMenuItemClassShowWindowsProtectedResources.Image = (Image)Resources.DRKeys;
            // DRKeys is also used by the Device Remover License item in the Help menu.
            drToolStripMenuItemClassShowWindowsProtectedResources.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassShowWindowsProtectedResources.Name = "drToolStripMenuItemClassShowWindowsProtectedResources";
            drToolStripMenuItemClassShowWindowsProtectedResources.Size = new Size(269, 22);
            drToolStripMenuItemClassShowWindowsProtectedResources.TagEx = null;
            drToolStripMenuItemClassShowWindowsProtectedResources.Text = "Show Windows Protected Resources ...";
            drToolStripMenuItemClassShowWindowsProtectedResources.Click += new EventHandler(drToolStripMenuItemClassShowWindowsProtectedResources_Click);
            // 
            // drToolStripMenuItemClassCheckSingleFileProtectionState
            // 
            drToolStripMenuItemClassCheckSingleFileProtectionState.Image = (Image)Resources.DRSecurity;
            // DRSecurity icon, own handler; last of the protection-related pair.
            drToolStripMenuItemClassCheckSingleFileProtectionState.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassCheckSingleFileProtectionState.Name = "drToolStripMenuItemClassCheckSingleFileProtectionState";
            drToolStripMenuItemClassCheckSingleFileProtectionState.Size = new Size(269, 22);
            drToolStripMenuItemClassCheckSingleFileProtectionState.TagEx = null;
            drToolStripMenuItemClassCheckSingleFileProtectionState.Text = "Check Single File Protection State ...";
            drToolStripMenuItemClassCheckSingleFileProtectionState.Click += new EventHandler(drToolStripMenuItemClassCheckSingleFileProtectionState_Click);
            // 
            // drToolStripMenuItemClassArchiveFilePacker
            // 
            drToolStripMenuItemClassArchiveFilePacker.Image = (Image)Resources.DRArchive;
            // Closes the first group of seven Extended Tools items; the separator configured next
            // follows it.
            drToolStripMenuItemClassArchiveFilePacker.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassArchiveFilePacker.Name = "drToolStripMenuItemClassArchiveFilePacker";
            drToolStripMenuItemClassArchiveFilePacker.Size = new Size(269, 22);
            drToolStripMenuItemClassArchiveFilePacker.TagEx = null;
            drToolStripMenuItemClassArchiveFilePacker.Text = "Archive File Packer ...";
            drToolStripMenuItemClassArchiveFilePacker.Click += new EventHandler(drToolStripMenuItemClassArchiveFilePacker_Click);
            // 
            // drToolStripSeparatorClass51
            // 
            drToolStripSeparatorClass51.Name = "drToolStripSeparatorClass51";
            // 266 = 269 − 3, the same three-pixel difference between separators and items used in
            // every dropdown here.
            drToolStripSeparatorClass51.Size = new Size(266, 6);
            drToolStripSeparatorClass51.TagEx = null;
            // 
            // verifyDriverCatalogFiledrToolStripMenuItemClass
            // 
            verifyDriverCatalogFiledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // This item and the digital certificate item below set no Image, so their rows show
            // text only, still aligned with the icon column of the others.
            verifyDriverCatalogFiledrToolStripMenuItemClass.Name = "verifyDriverCatalogFiledrToolStripMenuItemClass";
            verifyDriverCatalogFiledrToolStripMenuItemClass.Size = new Size(269, 22);
            verifyDriverCatalogFiledrToolStripMenuItemClass.TagEx = null;
            verifyDriverCatalogFiledrToolStripMenuItemClass.Text = "Verify Catalog File ...";
            verifyDriverCatalogFiledrToolStripMenuItemClass.Click += new EventHandler(verifyDriverCatalogFiledrToolStripMenuItemClass_Click);
            // 
            // showFileDigitalCertificatedrToolStripMenuItemClass
            // 
            showFileDigitalCertificatedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // Second image-less item in the middle group of Extended Tools.
            showFileDigitalCertificatedrToolStripMenuItemClass.Name = "showFileDigitalCertificatedrToolStripMenuItemClass";
            showFileDigitalCertificatedrToolStripMenuItemClass.Size = new Size(269, 22);
            showFileDigitalCertificatedrToolStripMenuItemClass.TagEx = null;
            showFileDigitalCertificatedrToolStripMenuItemClass.Text = "Show Digital Certificate from File ...";
            showFileDigitalCertificatedrToolStripMenuItemClass.Click += new EventHandler(showFileDigitalCertificatedrToolStripMenuItemClass_Click);
            // 
            // drToolStripMenuItemClassINIINFFileExplorer
            // 
            drToolStripMenuItemClassINIINFFileExplorer.Image = (Image)Resources.DRIniFile;
            // Reuses DRIniFile, the same icon as the delete-INF-cache item at the top of this
            // submenu.
            drToolStripMenuItemClassINIINFFileExplorer.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassINIINFFileExplorer.Name = "drToolStripMenuItemClassINIINFFileExplorer";
            drToolStripMenuItemClassINIINFFileExplorer.Size = new Size(269, 22);
            drToolStripMenuItemClassINIINFFileExplorer.TagEx = null;
            drToolStripMenuItemClassINIINFFileExplorer.Text = "INF/INI File Explorer ...";
            drToolStripMenuItemClassINIINFFileExplorer.Click += new EventHandler(drToolStripMenuItemClassINIINFFileExplorer_Click);
            // 
            // drToolStripSeparatorClass52
            // 
            drToolStripSeparatorClass52.Name = "drToolStripSeparatorClass52";
            // Separates the final Start Executable entry from the middle group.
            drToolStripSeparatorClass52.Size = new Size(266, 6);
            drToolStripSeparatorClass52.TagEx = null;
            // 
            // runAsDifferentUserdrToolStripMenuItemClass
            // 
            runAsDifferentUserdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // Last entry of Extended Tools, alone in its group after the separator above.
            runAsDifferentUserdrToolStripMenuItemClass.Name = "runAsDifferentUserdrToolStripMenuItemClass";
            runAsDifferentUserdrToolStripMenuItemClass.Size = new Size(269, 22);
            runAsDifferentUserdrToolStripMenuItemClass.TagEx = null;
            runAsDifferentUserdrToolStripMenuItemClass.Text = "Start Executable with different User ...";
            runAsDifferentUserdrToolStripMenuItemClass.Click += new EventHandler(runAsDifferentUserdrToolStripMenuItemClass_Click);
            // 
            // toolStripMenuItem26
            // 
            toolStripMenuItem26.Name = "toolStripMenuItem26";
            // Separator in the 314-wide dropdown, again 3 pixels narrower.
            toolStripMenuItem26.Size = new Size(311, 6);
            toolStripMenuItem26.TagEx = null;
            // 
            // backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass
            // 
            backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass.Image = (Image)Resources.DRBackupData;
            // DRBackupData is shared with the memory-loaded drivers backup item that follows.
            backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass.MenuItemAvailableForUser = true;
            backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass.Name = "backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass";
            backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass.Size = new Size(314, 22);
            backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass.TagEx = null;
            backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass.Text = "Backup all current Display Mode Device Drivers ...";
            // Hidden items take no space in the menu, but the Click handler below is still
            // attached, so setting Visible to true is all it takes to make this entry usable.
            backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass.Visible = false;
            backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass.Click += new EventHandler(backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass_Click);
            // 
            // backupAllDriversToolStripMenuItem
            // 
            backupAllDriversToolStripMenuItem.Image = (Image)Resources.DRBackupData;
            // Visible backup item; it keeps the default Visible value, unlike the display-mode
            // backup entry above it.
            backupAllDriversToolStripMenuItem.MenuItemAvailableForUser = true;
            backupAllDriversToolStripMenuItem.Name = "backupAllDriversToolStripMenuItem";
            backupAllDriversToolStripMenuItem.Size = new Size(314, 22);
            backupAllDriversToolStripMenuItem.TagEx = null;
            backupAllDriversToolStripMenuItem.Text = "Backup all running Memory Loaded Drivers ...";
            backupAllDriversToolStripMenuItem.Click += new EventHandler(backupAllDriversToolStripMenuItem_Click);
            // 
            // windowsBackupApplicationToolStripMenuItem
            // 
            windowsBackupApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            // Like most of the tool launcher entries from here down, this item has no icon and its
            // own handler.
            windowsBackupApplicationToolStripMenuItem.Name = "windowsBackupApplicationToolStripMenuItem";
            windowsBackupApplicationToolStripMenuItem.Size = new Size(314, 22);
            windowsBackupApplicationToolStripMenuItem.TagEx = null;
            windowsBackupApplicationToolStripMenuItem.Text = "Windows Backup Application ...";
            windowsBackupApplicationToolStripMenuItem.Click += new EventHandler(windowsBackupApplicationToolStripMenuItem_Click);
            // 
            // createSystemRestorePointdrToolStripMenuItemClass
            // 
            createSystemRestorePointdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // Its handler name starts with a capital C, unlike most handlers here; a rename must
            // keep this reference and the method name in step.
            createSystemRestorePointdrToolStripMenuItemClass.Name = "createSystemRestorePointdrToolStripMenuItemClass";
            createSystemRestorePointdrToolStripMenuItemClass.Size = new Size(314, 22);
            createSystemRestorePointdrToolStripMenuItemClass.TagEx = null;
            createSystemRestorePointdrToolStripMenuItemClass.Text = "Create System Restore Point ...";
            createSystemRestorePointdrToolStripMenuItemClass.Click += new EventHandler(CreateSystemRestorePointdrToolStripMenuItemClass_Click);
            // 
            // systemRestorePointToolStripMenuItem
            // 
            systemRestorePointToolStripMenuItem.MenuItemAvailableForUser = true;
            // A separate entry from Create System Restore Point with its own handler, so the two
            // are not routed through one method.
            systemRestorePointToolStripMenuItem.Name = "systemRestorePointToolStripMenuItem";
            systemRestorePointToolStripMenuItem.Size = new Size(314, 22);
            systemRestorePointToolStripMenuItem.TagEx = null;
            systemRestorePointToolStripMenuItem.Text = "System Restore Point ...";
            systemRestorePointToolStripMenuItem.Click += new EventHandler(systemRestorePointToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass6
            // 
            drToolStripSeparatorClass6.Name = "drToolStripSeparatorClass6";
            // Separator in the 314-wide dropdown.
            drToolStripSeparatorClass6.Size = new Size(311, 6);
            drToolStripSeparatorClass6.TagEx = null;
            // 
            // windowsControlPanelApplicationsToolStripMenuItem
            // 
            windowsControlPanelApplicationsToolStripMenuItem.MenuItemAvailableForUser = true;
            windowsControlPanelApplicationsToolStripMenuItem.Name = "windowsControlPanelApplicationsToolStripMenuItem";
            windowsControlPanelApplicationsToolStripMenuItem.Size = new Size(314, 22);
            windowsControlPanelApplicationsToolStripMenuItem.TagEx = null;
            windowsControlPanelApplicationsToolStripMenuItem.Text = "Windows Control Panel Applications";
            // 
            // drToolStripSeparatorClass10
            // 
            drToolStripSeparatorClass10.Name = "drToolStripSeparatorClass10";
            // Separator in the 314-wide dropdown before the F10 to F12 shortcut group.
            drToolStripSeparatorClass10.Size = new Size(311, 6);
            drToolStripSeparatorClass10.TagEx = null;
            // 
            // windowsRunDialogdrToolStripMenuItemClass
            // 
            windowsRunDialogdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // F10, F11 and F12 are assigned to three consecutive items; the shortcut text is drawn
            // at the right of each row, and pressing the key raises the item's Click while the
            // item is enabled, even if the menu is closed. Each key should stay assigned to one
            // item only.
            windowsRunDialogdrToolStripMenuItemClass.Name = "windowsRunDialogdrToolStripMenuItemClass";
            windowsRunDialogdrToolStripMenuItemClass.ShortcutKeys = Keys.F10;
            windowsRunDialogdrToolStripMenuItemClass.Size = new Size(314, 22);
            windowsRunDialogdrToolStripMenuItemClass.TagEx = null;
            windowsRunDialogdrToolStripMenuItemClass.Text = "Windows Run Dialog ...";
            windowsRunDialogdrToolStripMenuItemClass.Click += new EventHandler(windowsRunDialogdrToolStripMenuItemClass_Click);
            // 
            // windowsCommandPromptdrToolStripMenuItemClass
            // 
            windowsCommandPromptdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            windowsCommandPromptdrToolStripMenuItemClass.Name = "windowsCommandPromptdrToolStripMenuItemClass";
            // F11 belongs to this item.
            windowsCommandPromptdrToolStripMenuItemClass.ShortcutKeys = Keys.F11;
            windowsCommandPromptdrToolStripMenuItemClass.Size = new Size(314, 22);
            windowsCommandPromptdrToolStripMenuItemClass.TagEx = null;
            windowsCommandPromptdrToolStripMenuItemClass.Text = "Windows Command Prompt ...";
            windowsCommandPromptdrToolStripMenuItemClass.Click += new EventHandler(windowsCommandPromptdrToolStripMenuItemClass_Click);
            // 
            // windowsTaskManagerToolStripMenuItem
            // 
            windowsTaskManagerToolStripMenuItem.MenuItemAvailableForUser = true;
            windowsTaskManagerToolStripMenuItem.Name = "windowsTaskManagerToolStripMenuItem";
            // F12 completes the run of function-key shortcuts in this dropdown.
            windowsTaskManagerToolStripMenuItem.ShortcutKeys = Keys.F12;
            windowsTaskManagerToolStripMenuItem.Size = new Size(314, 22);
            windowsTaskManagerToolStripMenuItem.TagEx = null;
            windowsTaskManagerToolStripMenuItem.Text = "Windows Task Manager ...";
            windowsTaskManagerToolStripMenuItem.Click += new EventHandler(windowsTaskManagerToolStripMenuItem_Click);
            // 
            // driverVerifierToolStripMenuItem
            // 
            driverVerifierToolStripMenuItem.MenuItemAvailableForUser = true;
            // From here to Open Notepad each launcher item has its own handler and, apart from Add
            // new Device, no icon.
            driverVerifierToolStripMenuItem.Name = "driverVerifierToolStripMenuItem";
            driverVerifierToolStripMenuItem.Size = new Size(314, 22);
            driverVerifierToolStripMenuItem.TagEx = null;
            driverVerifierToolStripMenuItem.Text = "Driver Verifier ...";
            driverVerifierToolStripMenuItem.Click += new EventHandler(driverVerifierToolStripMenuItem_Click);
            // 
            // signatureVerifierToolStripMenuItem
            // 
            signatureVerifierToolStripMenuItem.MenuItemAvailableForUser = true;
            signatureVerifierToolStripMenuItem.Name = "signatureVerifierToolStripMenuItem";
            // Dedicated handler, no icon or shortcut.
            signatureVerifierToolStripMenuItem.Size = new Size(314, 22);
            signatureVerifierToolStripMenuItem.TagEx = null;
            signatureVerifierToolStripMenuItem.Text = "Signature Verifier ...";
            signatureVerifierToolStripMenuItem.Click += new EventHandler(signatureVerifierToolStripMenuItem_Click);
            // 
            // softwareAppletToolStripMenuItem
            // 
            softwareAppletToolStripMenuItem.MenuItemAvailableForUser = true;
            softwareAppletToolStripMenuItem.Name = "softwareAppletToolStripMenuItem";
            softwareAppletToolStripMenuItem.Size = new Size(314, 22);
            softwareAppletToolStripMenuItem.TagEx = null;
            softwareAppletToolStripMenuItem.Text = "Software Applet ...";
            softwareAppletToolStripMenuItem.Click += new EventHandler(softwareAppletToolStripMenuItem_Click);
            // 
            // windowsDeviceManagerToolStripMenuItem
            // 
            windowsDeviceManagerToolStripMenuItem.MenuItemAvailableForUser = true;
            windowsDeviceManagerToolStripMenuItem.Name = "windowsDeviceManagerToolStripMenuItem";
            // Dedicated handler; the caption's trailing "..." is plain text and has no effect on
            // behaviour.
            windowsDeviceManagerToolStripMenuItem.Size = new Size(314, 22);
            windowsDeviceManagerToolStripMenuItem.TagEx = null;
            windowsDeviceManagerToolStripMenuItem.Text = "Windows Device Manager ...";
            windowsDeviceManagerToolStripMenuItem.Click += new EventHandler(windowsDeviceManagerToolStripMenuItem_Click);
            // 
            // openRegistryEditorToolStripMenuItem
            // 
            openRegistryEditorToolStripMenuItem.MenuItemAvailableForUser = true;
            openRegistryEditorToolStripMenuItem.Name = "openRegistryEditorToolStripMenuItem";
            openRegistryEditorToolStripMenuItem.Size = new Size(314, 22);
            openRegistryEditorToolStripMenuItem.TagEx = null;
            openRegistryEditorToolStripMenuItem.Text = "Windows Registry Editor ...";
            openRegistryEditorToolStripMenuItem.Click += new EventHandler(openRegistryEditorToolStripMenuItem_Click);
            // 
            // addNewDeviceToolStripMenuItem
            // 
            addNewDeviceToolStripMenuItem.Image = (Image)Resources.DRMainIcon;
            // DRMainIcon is used only by this item in this method.
            addNewDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
            addNewDeviceToolStripMenuItem.Name = "addNewDeviceToolStripMenuItem";
            addNewDeviceToolStripMenuItem.Size = new Size(314, 22);
            addNewDeviceToolStripMenuItem.TagEx = null;
            addNewDeviceToolStripMenuItem.Text = "Add new Device ...";
            addNewDeviceToolStripMenuItem.Click += new EventHandler(addNewDeviceToolStripMenuItem_Click);
            // 
            // hardwareAssistantdrToolStripMenuItemClass
            // 
            hardwareAssistantdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            hardwareAssistantdrToolStripMenuItemClass.Name = "hardwareAssistantdrToolStripMenuItemClass";
            hardwareAssistantdrToolStripMenuItemClass.Size = new Size(314, 22);
            hardwareAssistantdrToolStripMenuItemClass.TagEx = null;
            hardwareAssistantdrToolStripMenuItemClass.Text = "Hardware Assistant ...";
            hardwareAssistantdrToolStripMenuItemClass.Click += new EventHandler(hardwareAssistantdrToolStripMenuItemClass_Click);
            // 
            // computerManagementConsoleToolStripMenuItem
            // 
            computerManagementConsoleToolStripMenuItem.MenuItemAvailableForUser = true;
            // Dedicated handler; no icon.
            computerManagementConsoleToolStripMenuItem.Name = "computerManagementConsoleToolStripMenuItem";
            computerManagementConsoleToolStripMenuItem.Size = new Size(314, 22);
            computerManagementConsoleToolStripMenuItem.TagEx = null;
            computerManagementConsoleToolStripMenuItem.Text = "Computer Management Console ...";
            computerManagementConsoleToolStripMenuItem.Click += new EventHandler(computerManagementConsoleToolStripMenuItem_Click);
            // 
            // servicesManagementConsoledrToolStripMenuItemClass
            // 
            servicesManagementConsoledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            servicesManagementConsoledrToolStripMenuItemClass.Name = "servicesManagementConsoledrToolStripMenuItemClass";
            servicesManagementConsoledrToolStripMenuItemClass.Size = new Size(314, 22);
            servicesManagementConsoledrToolStripMenuItemClass.TagEx = null;
            servicesManagementConsoledrToolStripMenuItemClass.Text = "Services Management Console ...";
            servicesManagementConsoledrToolStripMenuItemClass.Click += new EventHandler(servicesManagementConsoledrToolStripMenuItemClass_Click);
            // 
            // systemConfigurationToolStripMenuItem
            // 
            systemConfigurationToolStripMenuItem.MenuItemAvailableForUser = true;
            systemConfigurationToolStripMenuItem.Name = "systemConfigurationToolStripMenuItem";
            systemConfigurationToolStripMenuItem.Size = new Size(314, 22);
            systemConfigurationToolStripMenuItem.TagEx = null;
            systemConfigurationToolStripMenuItem.Text = "System Configuration ...";
            systemConfigurationToolStripMenuItem.Click += new EventHandler(systemConfigurationToolStripMenuItem_Click);
            // 
            // systemInformationToolStripMenuItem
            // 
            systemInformationToolStripMenuItem.MenuItemAvailableForUser = true;
            systemInformationToolStripMenuItem.Name = "systemInformationToolStripMenuItem";
            systemInformationToolStripMenuItem.Size = new Size(314, 22);
            systemInformationToolStripMenuItem.TagEx = null;
            systemInformationToolStripMenuItem.Text = "System Information ...";
            systemInformationToolStripMenuItem.Click += new EventHandler(systemInformationToolStripMenuItem_Click);
            // 
            // microsoftManagementConsoledrToolStripMenuItemClass
            // 
            microsoftManagementConsoledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // Its caption, unlike the other launcher items, has no trailing "...".
            microsoftManagementConsoledrToolStripMenuItemClass.Name = "microsoftManagementConsoledrToolStripMenuItemClass";
            microsoftManagementConsoledrToolStripMenuItemClass.Size = new Size(314, 22);
            microsoftManagementConsoledrToolStripMenuItemClass.TagEx = null;
            microsoftManagementConsoledrToolStripMenuItemClass.Text = "Microsoft Management Console";
            microsoftManagementConsoledrToolStripMenuItemClass.Click += new EventHandler(microsoftManagementConsoledrToolStripMenuItemClass_Click);
            // 
            // openNotepadToolStripMenuItem
            // 
            openNotepadToolStripMenuItem.MenuItemAvailableForUser = true;
            // Last launcher item in the 314-wide dropdown.
            openNotepadToolStripMenuItem.Name = "openNotepadToolStripMenuItem";
            openNotepadToolStripMenuItem.Size = new Size(314, 22);
            openNotepadToolStripMenuItem.TagEx = null;
            openNotepadToolStripMenuItem.Text = "Open Notepad ...";
            openNotepadToolStripMenuItem.Click += new EventHandler(openNotepadToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPlugIns
            // 
            drToolStripMenuItemClassPlugIns.AutoToolTip = true;
            // Plug-Ins is hidden from the start yet sets AutoToolTip and an icon, so those only
            // take effect once Visible is set to true. No Click handler is attached to it in this
            // method.
            drToolStripMenuItemClassPlugIns.Image = (Image)Resources.DRLibrary;
            drToolStripMenuItemClassPlugIns.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassPlugIns.Name = "drToolStripMenuItemClassPlugIns";
            // 165 is the width shared by Plug-Ins, User defined Tools and Options, which therefore
            // belong to a narrower dropdown than the 314-wide tools items.
            drToolStripMenuItemClassPlugIns.Size = new Size(165, 22);
            drToolStripMenuItemClassPlugIns.TagEx = null;
            drToolStripMenuItemClassPlugIns.Text = "Plug-Ins";
            drToolStripMenuItemClassPlugIns.Visible = false;
            // 
            // userDefinedToolsdrToolStripMenuItemClass
            // 
            userDefinedToolsdrToolStripMenuItemClass.DropDownItems.AddRange(new ToolStripItem[] { preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass });
            // The AddRange above gives this hidden entry a single child, which is hidden as well;
            // making only the parent visible would therefore open an empty-looking submenu.
            userDefinedToolsdrToolStripMenuItemClass.Image = (Image)Resources.DRTools;
            userDefinedToolsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            userDefinedToolsdrToolStripMenuItemClass.Name = "userDefinedToolsdrToolStripMenuItemClass";
            userDefinedToolsdrToolStripMenuItemClass.Size = new Size(165, 22);
            userDefinedToolsdrToolStripMenuItemClass.TagEx = null;
            userDefinedToolsdrToolStripMenuItemClass.Text = "User defined Tools";
            userDefinedToolsdrToolStripMenuItemClass.Visible = false;
            // 
            // preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass
            // 
            preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.Name = "preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass";
            // The child uses its own width, 273, and has no Click handler attached here.
            preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.Size = new Size(273, 22);
            preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.TagEx = null;
            preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.Text = "Preferred Registry Hive Keys Interface ...";
            preferredRegistryHiveKeysInterfacedrToolStripMenuItemClass.Visible = false;
            // 
            // toolStripMenuItem28
            // 
            toolStripMenuItem28.Name = "toolStripMenuItem28";
            // 162 = 165 − 3, the separator width for the 165-wide dropdown.
            toolStripMenuItem28.Size = new Size(162, 6);
            toolStripMenuItem28.TagEx = null;
            // 
            // optionsToolStripMenuItem
            // 
            optionsToolStripMenuItem.Image = (Image)Resources.DRProperty;
            // Options is the only visible entry of the 165-wide group set up here, opening through
            // optionsToolStripMenuItem_Click.
            optionsToolStripMenuItem.MenuItemAvailableForUser = true;
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Size = new Size(165, 22);
            optionsToolStripMenuItem.TagEx = null;
            optionsToolStripMenuItem.Text = "Options ...";
            optionsToolStripMenuItem.Click += new EventHandler(optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { drToolStripMenuItemClassDRHelp, aboutMicrosoftWindowsToolStripMenuItem, toolStripMenuItem27, checkForUpdatesToolStripMenuItem, deviceRemoverHomepagedrToolStripMenuItemClass, drToolStripSeparatorClass9, deviceRemoverLicensedrToolStripMenuItemClass, aboutToolStripMenuItem });
            // The AddRange above fills Help with eight entries: six items and two separators. The
            // font is set explicitly to Arial 8.25 pt regular; the About entry inside it overrides
            // this with bold.
            helpToolStripMenuItem.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            helpToolStripMenuItem.MenuItemAvailableForUser = true;
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 40×20 is a menu-bar sized item. The ampersand in "&Help" makes H the mnemonic, so
            // Alt+H opens this menu, and the ampersand itself is not drawn.
            helpToolStripMenuItem.Size = new Size(40, 20);
            helpToolStripMenuItem.TagEx = null;
            helpToolStripMenuItem.Text = "&Help";
            // 
            // drToolStripMenuItemClassDRHelp
            // 
            drToolStripMenuItemClassDRHelp.Enabled = false;
            // Starts disabled, so it is greyed out and its F1 shortcut is not acted on while it
            // stays disabled; the menu item processes a shortcut only when Enabled is true.
            drToolStripMenuItemClassDRHelp.Image = (Image)Resources.DRHelpDoc;
            drToolStripMenuItemClassDRHelp.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassDRHelp.Name = "drToolStripMenuItemClassDRHelp";
            drToolStripMenuItemClassDRHelp.ShortcutKeys = Keys.F1;
            drToolStripMenuItemClassDRHelp.Size = new Size(240, 22);
            drToolStripMenuItemClassDRHelp.TagEx = null;
            drToolStripMenuItemClassDRHelp.Text = "Device Remover Help ...";
            // 
            // aboutMicrosoftWindowsToolStripMenuItem
            // 
            aboutMicrosoftWindowsToolStripMenuItem.Image = (Image)Resources.DRInfo;
            // DRInfo icon; first enabled entry of the Help dropdown.
            aboutMicrosoftWindowsToolStripMenuItem.MenuItemAvailableForUser = true;
            aboutMicrosoftWindowsToolStripMenuItem.Name = "aboutMicrosoftWindowsToolStripMenuItem";
            aboutMicrosoftWindowsToolStripMenuItem.Size = new Size(240, 22);
            aboutMicrosoftWindowsToolStripMenuItem.TagEx = null;
            aboutMicrosoftWindowsToolStripMenuItem.Text = "About Microsoft Windows ...";
            aboutMicrosoftWindowsToolStripMenuItem.Click += new EventHandler(aboutMicrosoftWindowsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem27
            // 
            toolStripMenuItem27.Name = "toolStripMenuItem27";
            // 237 = 240 − 3, the separator width for the 240-wide Help dropdown.
            toolStripMenuItem27.Size = new Size(237, 6);
            toolStripMenuItem27.TagEx = null;
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            checkForUpdatesToolStripMenuItem.Image = (Image)Resources.DRSetup;
            checkForUpdatesToolStripMenuItem.MenuItemAvailableForUser = true;
            checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            // Keys values are flags, so OR-ing U, Shift and Control gives the single shortcut
            // Ctrl+Shift+U.
            checkForUpdatesToolStripMenuItem.ShortcutKeys = Keys.U | Keys.Shift | Keys.Control;
            checkForUpdatesToolStripMenuItem.Size = new Size(240, 22);
            checkForUpdatesToolStripMenuItem.TagEx = null;
            checkForUpdatesToolStripMenuItem.Text = "Check for Updates ...";
            checkForUpdatesToolStripMenuItem.Click += new EventHandler(checkForUpdatesToolStripMenuItem_Click);
            // 
            // deviceRemoverHomepagedrToolStripMenuItemClass
            // 
            deviceRemoverHomepagedrToolStripMenuItemClass.Image = (Image)Resources.DROnline;
            // DROnline icon with its own handler, placed right after the update check entry.
            deviceRemoverHomepagedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            deviceRemoverHomepagedrToolStripMenuItemClass.Name = "deviceRemoverHomepagedrToolStripMenuItemClass";
            deviceRemoverHomepagedrToolStripMenuItemClass.Size = new Size(240, 22);
            deviceRemoverHomepagedrToolStripMenuItemClass.TagEx = null;
            deviceRemoverHomepagedrToolStripMenuItemClass.Text = "Device Remover Homepage ...";
            deviceRemoverHomepagedrToolStripMenuItemClass.Click += new EventHandler(deviceRemoverHomepagedrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass9
            // 
            drToolStripSeparatorClass9.Name = "drToolStripSeparatorClass9";
            // Second Help separator, also 237 wide, setting the license and About entries apart.
            drToolStripSeparatorClass9.Size = new Size(237, 6);
            drToolStripSeparatorClass9.TagEx = null;
            // 
            // deviceRemoverLicensedrToolStripMenuItemClass
            // 
            deviceRemoverLicensedrToolStripMenuItemClass.Image = (Image)Resources.DRKeys;
            // Shares DRKeys with the Show Windows Protected Resources item in Extended Tools.
            deviceRemoverLicensedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            deviceRemoverLicensedrToolStripMenuItemClass.Name = "deviceRemoverLicensedrToolStripMenuItemClass";
            deviceRemoverLicensedrToolStripMenuItemClass.Size = new Size(240, 22);
            deviceRemoverLicensedrToolStripMenuItemClass.TagEx = null;
            deviceRemoverLicensedrToolStripMenuItemClass.Text = "Device Remover License ...";
            deviceRemoverLicensedrToolStripMenuItemClass.Click += new EventHandler(deviceRemoverLicensedrToolStripMenuItemClass_Click);
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            // The bold font is set on this item alone, so it stands out as the last Help entry;
            // "&A" makes A its mnemonic while the Help dropdown is open.
            aboutToolStripMenuItem.Image = (Image)Resources.DRHelp;
            aboutToolStripMenuItem.MenuItemAvailableForUser = true;
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(240, 22);
            aboutToolStripMenuItem.TagEx = null;
            aboutToolStripMenuItem.Text = "&About Device Remover...";
            aboutToolStripMenuItem.Click += new EventHandler(aboutToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            debugToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { crashApplicationToolStripMenuItem, crashDriverIncludingOSToolStripMenuItem, toolStripMenuItem22, drToolStripMenuItemClassUserInterfaceDetails, drToolStripSeparatorClass14, showApplicationPerformanceDataToolStripMenuItem });
            // The AddRange above gives Debug six entries: four items and two separators. Visible
            // is false below, so the whole menu, and with it every entry inside, cannot be reached
            // from the menu bar until code sets it to true; "&Debug" would then make Alt+D its
            // mnemonic.
            debugToolStripMenuItem.MenuItemAvailableForUser = true;
            debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            debugToolStripMenuItem.Size = new Size(50, 20);
            debugToolStripMenuItem.TagEx = null;
            debugToolStripMenuItem.Text = "&Debug";
            debugToolStripMenuItem.Visible = false;
            // 
            // crashApplicationToolStripMenuItem
            // 
            crashApplicationToolStripMenuItem.Image = (Image)Resources.DRShield;
            // DRShield is used by three of the four Debug items: both crash entries and the User
            // Interface Details entry.
            crashApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            crashApplicationToolStripMenuItem.Name = "crashApplicationToolStripMenuItem";
            crashApplicationToolStripMenuItem.Size = new Size(250, 22);
            crashApplicationToolStripMenuItem.TagEx = null;
            crashApplicationToolStripMenuItem.Text = "Crash Application ...";
            crashApplicationToolStripMenuItem.Click += new EventHandler(crashApplicationToolStripMenuItem_Click);
            // 
            // crashDriverIncludingOSToolStripMenuItem
            // 
            crashDriverIncludingOSToolStripMenuItem.Image = (Image)Resources.DRShield;
            // Own handler, separate from the application crash entry above it.
            crashDriverIncludingOSToolStripMenuItem.MenuItemAvailableForUser = true;
            crashDriverIncludingOSToolStripMenuItem.Name = "crashDriverIncludingOSToolStripMenuItem";
            crashDriverIncludingOSToolStripMenuItem.Size = new Size(250, 22);
            crashDriverIncludingOSToolStripMenuItem.TagEx = null;
            crashDriverIncludingOSToolStripMenuItem.Text = "Crash Windows (BSOD) ...";
            crashDriverIncludingOSToolStripMenuItem.Click += new EventHandler(crashDriverIncludingOSToolStripMenuItem_Click);
            // 
            // toolStripMenuItem22
            // 
            toolStripMenuItem22.Name = "toolStripMenuItem22";
            // 247 = 250 − 3, the separator width for the 250-wide Debug dropdown.
            toolStripMenuItem22.Size = new Size(247, 6);
            toolStripMenuItem22.TagEx = null;
            // 
            // drToolStripMenuItemClassUserInterfaceDetails
            // 
            drToolStripMenuItemClassUserInterfaceDetails.Image = (Image)Resources.DRShield;
            // Third DRShield item, sitting between the two Debug separators.
            drToolStripMenuItemClassUserInterfaceDetails.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassUserInterfaceDetails.Name = "drToolStripMenuItemClassUserInterfaceDetails";
            drToolStripMenuItemClassUserInterfaceDetails.Size = new Size(250, 22);
            drToolStripMenuItemClassUserInterfaceDetails.TagEx = null;
            drToolStripMenuItemClassUserInterfaceDetails.Text = "User Interface Details/Modification ...";
            drToolStripMenuItemClassUserInterfaceDetails.Click += new EventHandler(drToolStripMenuItemClassUserInterfaceDetails_Click);
            // 
            // drToolStripSeparatorClass14
            // 
            drToolStripSeparatorClass14.Name = "drToolStripSeparatorClass14";
            drToolStripSeparatorClass14.Size = new Size(247, 6);
            drToolStripSeparatorClass14.TagEx = null;
            // 
            // showApplicationPerformanceDataToolStripMenuItem
            // 
            showApplicationPerformanceDataToolStripMenuItem.Image = (Image)Resources.DRPerformanceData;
            // The only Debug item with the DRPerformanceData icon; its caption has no trailing
            // "...".
            showApplicationPerformanceDataToolStripMenuItem.MenuItemAvailableForUser = true;
            showApplicationPerformanceDataToolStripMenuItem.Name = "showApplicationPerformanceDataToolStripMenuItem";
            showApplicationPerformanceDataToolStripMenuItem.Size = new Size(250, 22);
            showApplicationPerformanceDataToolStripMenuItem.TagEx = null;
            showApplicationPerformanceDataToolStripMenuItem.Text = "Show Application Performance Data";
            showApplicationPerformanceDataToolStripMenuItem.Click += new EventHandler(showApplicationPerformanceDataToolStripMenuItem_Click);
            // 
            // imageListDRDeviceClassImages
            // 
            imageListDRDeviceClassImages.ImageStream = (ImageListStreamer)resources.GetObject("imageListDRDeviceClassImages.ImageStream");
            // The ImageStream loaded from resources just above has to come before SetKeyName,
            // which only names slots that already exist and throws IndexOutOfRangeException for an
            // index past the end; naming indices 0 and 1 requires the stream to hold at least two
            // images.
            imageListDRDeviceClassImages.TransparentColor = Color.Transparent;
            // The key names include the .ico extension, so lookups by key must include it too;
            // ImageList key matching ignores case.
            imageListDRDeviceClassImages.Images.SetKeyName(0, "DRComputer.ico");
            imageListDRDeviceClassImages.Images.SetKeyName(1, "DRWarning.ico");
            // 
            // imageListDRDevicesTreeImages
            // 
            imageListDRDevicesTreeImages.ImageStream = (ImageListStreamer)resources.GetObject("imageListDRDevicesTreeImages.ImageStream");
            // Five keys are assigned below, indices 0 to 4, so this stream must contain at least
            // five images; code that picks an image by index relies on this order.
            imageListDRDevicesTreeImages.TransparentColor = Color.Transparent;
            imageListDRDevicesTreeImages.Images.SetKeyName(0, "DRRefreshList.ico");
            imageListDRDevicesTreeImages.Images.SetKeyName(1, "DRDeviceTree.ico");
            imageListDRDevicesTreeImages.Images.SetKeyName(2, "DRServicesAndDrivers.ico");
            imageListDRDevicesTreeImages.Images.SetKeyName(3, "DRDriversAndServices.ico");
            imageListDRDevicesTreeImages.Images.SetKeyName(4, "DRProcessesAndHandles.ico");

            // 
            // statusStripDRMainStatusStrip
            // 
            statusStripDRMainStatusStrip.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            // The six labels form three caption/value pairs in the order name, class and status,
            // and this order is their left-to-right position on the strip.
            statusStripDRMainStatusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabelDeviceName, toolStripStatusLabelDeviceNameInfo, toolStripStatusLabelDeviceClass, toolStripStatusLabelDeviceClassInfo, toolStripStatusLabelDeviceStatus, toolStripStatusLabelDeviceStatusInfo });
            // At y 599 with height 22 the strip's bottom edge is at 599 + 22 = 621; its width of
            // 911 matches the main tool strip further down.
            statusStripDRMainStatusStrip.Location = new Point(0, 599);
            statusStripDRMainStatusStrip.Name = "statusStripDRMainStatusStrip";
            // Item tooltips, including the automatic ones from AutoToolTip on the labels, are
            // shown only because this is true.
            statusStripDRMainStatusStrip.ShowItemToolTips = true;
            statusStripDRMainStatusStrip.Size = new Size(911, 22);
            // No sizing grip is drawn at the right end of the strip.
            statusStripDRMainStatusStrip.SizingGrip = false;
            statusStripDRMainStatusStrip.TabIndex = 4;
            statusStripDRMainStatusStrip.TagEx = null;
            // 
            // toolStripStatusLabelDeviceName
            // 
            toolStripStatusLabelDeviceName.AutoToolTip = true;
            // Caption labels are bold, overriding the strip's regular font.
            toolStripStatusLabelDeviceName.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            toolStripStatusLabelDeviceName.Name = "toolStripStatusLabelDeviceName";
            toolStripStatusLabelDeviceName.Size = new Size(80, 17);
            toolStripStatusLabelDeviceName.TagEx = null;
            toolStripStatusLabelDeviceName.Text = "Device Name:";
            // 
            // toolStripStatusLabelDeviceNameInfo
            // 
            toolStripStatusLabelDeviceNameInfo.AutoToolTip = true;
            // The value labels for name and class are bold and green and start as a single dash,
            // which is why their width is only 11.
            toolStripStatusLabelDeviceNameInfo.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            toolStripStatusLabelDeviceNameInfo.ForeColor = Color.Green;
            toolStripStatusLabelDeviceNameInfo.ImageAlign = ContentAlignment.MiddleLeft;
            toolStripStatusLabelDeviceNameInfo.Name = "toolStripStatusLabelDeviceNameInfo";
            toolStripStatusLabelDeviceNameInfo.Size = new Size(11, 17);
            toolStripStatusLabelDeviceNameInfo.TagEx = null;
            toolStripStatusLabelDeviceNameInfo.Text = "-";
            // 
            // toolStripStatusLabelDeviceClass
            // 
            toolStripStatusLabelDeviceClass.AutoToolTip = true;
            // Caption for the device class pair, bold like the other captions and with AutoToolTip
            // on.
            toolStripStatusLabelDeviceClass.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            toolStripStatusLabelDeviceClass.Name = "toolStripStatusLabelDeviceClass";
            toolStripStatusLabelDeviceClass.Size = new Size(80, 17);
            toolStripStatusLabelDeviceClass.TagEx = null;
            toolStripStatusLabelDeviceClass.Text = "Device Class:";
            // 
            // toolStripStatusLabelDeviceClassInfo
            // 
            toolStripStatusLabelDeviceClassInfo.AutoToolTip = true;
            toolStripStatusLabelDeviceClassInfo.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            // Green like the device name value; it starts as "-".
            toolStripStatusLabelDeviceClassInfo.ForeColor = Color.Green;
            toolStripStatusLabelDeviceClassInfo.Name = "toolStripStatusLabelDeviceClassInfo";
            toolStripStatusLabelDeviceClassInfo.Size = new Size(11, 17);
            toolStripStatusLabelDeviceClassInfo.TagEx = null;
            toolStripStatusLabelDeviceClassInfo.Text = "-";
            // 
            // toolStripStatusLabelDeviceStatus
            // 
            toolStripStatusLabelDeviceStatus.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            // This caption sets no AutoToolTip, unlike the name and class captions, and is
            // slightly wider at 84.
            toolStripStatusLabelDeviceStatus.Name = "toolStripStatusLabelDeviceStatus";
            toolStripStatusLabelDeviceStatus.Size = new Size(84, 17);
            toolStripStatusLabelDeviceStatus.TagEx = null;
            toolStripStatusLabelDeviceStatus.Text = "Device Status:";
            // 
            // toolStripStatusLabelDeviceStatusInfo
            // 
            toolStripStatusLabelDeviceStatusInfo.Name = "toolStripStatusLabelDeviceStatusInfo";
            // This value label sets no Font, ForeColor or AutoToolTip, so it takes the strip's
            // regular Arial and the default text colour, unlike the other two value labels.
            toolStripStatusLabelDeviceStatusInfo.Size = new Size(11, 17);
            toolStripStatusLabelDeviceStatusInfo.TagEx = null;
            toolStripStatusLabelDeviceStatusInfo.Text = "-";
            // 
            // saveFileDialogDRExportDL
            // 
            saveFileDialogDRExportDL.FilterIndex = 0;
            // ShowHelp adds a Help button to the dialog, and SupportMultiDottedExtensions lets an
            // extension such as ".tar.gz" be handled as one whole extension rather than just its
            // last part.
            saveFileDialogDRExportDL.ShowHelp = true;
            saveFileDialogDRExportDL.SupportMultiDottedExtensions = true;


            // timerGeneric500Timer
            // 
            timerGeneric500Timer.Enabled = true;
            // Enabled is set to true during initialization, so the timer needs no separate start
            // call. At an Interval of 500 ms, Tick fires about twice per second.
            timerGeneric500Timer.Interval = 500;
            timerGeneric500Timer.Tick += new EventHandler(timerGeneric500Timer_Tick);
            // 
            // imageListDRTreeViewStateImages
            // 
            imageListDRTreeViewStateImages.ImageStream = (ImageListStreamer)resources.GetObject("imageListDRTreeViewStateImages.ImageStream");
            // Magenta is used here, rather than Color.Transparent as in the icon lists, because
            // these images are bitmaps; index 0 is named as the unchecked box and index 1 as the
            // checked one, so code choosing a state by index must follow that mapping.
            imageListDRTreeViewStateImages.TransparentColor = Color.Magenta;
            imageListDRTreeViewStateImages.Images.SetKeyName(0, "DRCheckBoxUnChecked.bmp");
            imageListDRTreeViewStateImages.Images.SetKeyName(1, "DRCheckBoxChecked.bmp");
            // 
            // imageListServiceStatusImages
            // 
            imageListServiceStatusImages.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListServiceStatusImages.ImageStream")));
            // Seven keys are assigned below, indices 0 to 6, so this stream must hold at least
            // seven images.
            imageListServiceStatusImages.TransparentColor = System.Drawing.Color.Transparent;
            imageListServiceStatusImages.Images.SetKeyName(0, "services.ico");
            imageListServiceStatusImages.Images.SetKeyName(1, "servicerunning.ico");
            imageListServiceStatusImages.Images.SetKeyName(2, "servicestopped.ico");
            imageListServiceStatusImages.Images.SetKeyName(3, "servicepaused.ico");
            imageListServiceStatusImages.Images.SetKeyName(4, "serviceunknown.ico");
            imageListServiceStatusImages.Images.SetKeyName(5, "serviceicon.ico");
            imageListServiceStatusImages.Images.SetKeyName(6, "drivericon.ico");
            // 
            // printDialogDeviceRemover
            // 
            printDialogDeviceRemover.AllowCurrentPage = true;
            // These three flags enable the Current Page, Selection and Pages choices in the print
            // dialog; after ShowDialog, the user's choice is read back through the dialog's
            // PrinterSettings.PrintRange.
            printDialogDeviceRemover.AllowSelection = true;
            printDialogDeviceRemover.AllowSomePages = true;
            printDialogDeviceRemover.ShowHelp = true;
            printDialogDeviceRemover.UseEXDialog = true;
            // 
            // printDocumentDeviceRemover
            // 
            printDocumentDeviceRemover.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocumentDeviceRemover_PrintPage);
            // 
            // printPreviewDialogDeviceRemover
            // 
            printPreviewDialogDeviceRemover.AutoScrollMargin = new System.Drawing.Size(0, 0);
            // The PrintPage handler attached just above runs once per page; it has to set
            // e.HasMorePages to true to request another page, otherwise printing ends after the
            // current one. The preview dialog gets an initial client area of 400×300 with no
            // auto-scroll margin or minimum.
            printPreviewDialogDeviceRemover.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            printPreviewDialogDeviceRemover.ClientSize = new System.Drawing.Size(400, 300);
            printPreviewDialogDeviceRemover.Enabled = true;
            // The icon is loaded from resources even though ShowIcon is false, so it is not drawn
            // in the preview window's caption.
            printPreviewDialogDeviceRemover.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialogDeviceRemover.Icon")));
            printPreviewDialogDeviceRemover.Name = "printPreviewDialogDeviceRemover";
            printPreviewDialogDeviceRemover.ShowIcon = false;
            // The preview dialog stays hidden until it is shown explicitly.
            printPreviewDialogDeviceRemover.Visible = false;
            //
            // drToolStripClassDRMainToolStrip
            // 
            drToolStripClassDRMainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            // The AddRange above orders eleven entries, buttons alternating with separators, from
            // Device Events to the display mode dropdown. Because GripStyle is Hidden, the strip
            // cannot be dragged by a grip.
            drToolStripClassDRMainToolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonDeviceEvents, toolStripSeparator6, toolStripButtonPrintDevices, toolStripSeparator5, toolStripButtonSearchForDevice, drToolStripSeparatorClass3, drToolStripButtonClassSearchServiceOrDevice, toolStripSeparator4, toolStripButtonReloadDevicesList, toolStripSeparator3, toolStripDropDownButtonDisplayMode });
            // At y 24 with height 25 the strip covers rows 24 to 48, directly below whatever
            // occupies the first 24 pixels of the form.
            drToolStripClassDRMainToolStrip.Location = new Point(0, 24);
            drToolStripClassDRMainToolStrip.Name = "drToolStripClassDRMainToolStrip";
            drToolStripClassDRMainToolStrip.RenderMode = ToolStripRenderMode.Professional;
            drToolStripClassDRMainToolStrip.Size = new Size(911, 25);
            // Stretch makes the strip fill the full width of its row when it is hosted in a
            // ToolStripPanel.
            drToolStripClassDRMainToolStrip.Stretch = true;
            drToolStripClassDRMainToolStrip.TabIndex = 18;
            drToolStripClassDRMainToolStrip.TagEx = null;
            // 
            // toolStripButtonDeviceEvents
            // 
            toolStripButtonDeviceEvents.Image = (Image)Resources.DRDeviceEventsLog;
            // As with the registry menu item, pure Magenta pixels in this button's image are drawn
            // transparent.
            toolStripButtonDeviceEvents.ImageTransparentColor = Color.Magenta;
            toolStripButtonDeviceEvents.Name = "toolStripButtonDeviceEvents";
            toolStripButtonDeviceEvents.Size = new Size(99, 22);
            toolStripButtonDeviceEvents.TagEx = null;
            toolStripButtonDeviceEvents.Text = "Device Events";
            toolStripButtonDeviceEvents.Click += new EventHandler(toolStripButtonDeviceEvents_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            // Tool strip separators here are vertical, 6 wide and as tall as the 25-pixel strip.
            toolStripSeparator6.Size = new Size(6, 25);
            toolStripSeparator6.TagEx = null;
            // 
            // toolStripButtonPrintDevices
            // 
            toolStripButtonPrintDevices.Image = (Image)Resources.DRPrint;
            toolStripButtonPrintDevices.ImageTransparentColor = Color.Magenta;
            toolStripButtonPrintDevices.Name = "toolStripButtonPrintDevices";
            // The button widths, 99 and 116, fit their image and caption text.
            toolStripButtonPrintDevices.Size = new Size(116, 22);
            toolStripButtonPrintDevices.TagEx = null;
            toolStripButtonPrintDevices.Text = "Print Device Tree";
            // Print Device Tree has its own Click handler, separate from the print components
            // configured above.
            toolStripButtonPrintDevices.Click += new EventHandler(toolStripButtonPrintDevices_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            // The last separator configured in this method; it is the fourth entry of the main
            // tool strip.
            toolStripSeparator5.Size = new Size(6, 25);
            toolStripSeparator5.TagEx = null;

        }
    }
}
