/*
 * Configures one block of the main form's controls: a run of device menu items, the Devices List
 * tab and the Drivers and Services tab. It sets each component's captions, images, sizes, fonts
 * and cursors, and subscribes the form's handler methods to their events. Nesting runs from tab
 * page to split container to group box to list view or property grid, and the recorded sizes
 * shrink step by step through borders, padding and captions. The 42 device columns and 16 service
 * columns are added in a fixed order, which fixes each column's index. Nothing is created here, so
 * every referenced field must already hold an instance when this runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.Permissions;

using System.IO;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Net.Sockets;
using System.ServiceProcess;

using Microsoft.VisualBasic;
using System.Management;

using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Every statement reads a field through this and assigns to it, so each component must
        /// already be constructed before the call; the first field still null would throw
        /// NullReferenceException. The method only assigns values and adds handlers with +=, so a
        /// second call would subscribe every Click, draw, key and selection handler again, and each
        /// of those handlers would then run twice per event.
        /// </summary>
        private void InitializeDeviceListAndServices()
        {
            // This item, like the others in this method that set it, leaves
            // MenuItemPrivilegedCommandTypeStrings null. The statements from here to the Click
            // subscription are independent property assignments, so their order among themselves
            // does not matter.
            this.stopSelectedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.stopSelectedDevicedrToolStripMenuItemClass.Name = "stopSelectedDevicedrToolStripMenuItemClass";
            this.stopSelectedDevicedrToolStripMenuItemClass.Size = new System.Drawing.Size(297, 22);
            this.stopSelectedDevicedrToolStripMenuItemClass.TagEx = null;
            this.stopSelectedDevicedrToolStripMenuItemClass.Text = "Stop selected Device";
            // The handler is bound by method name. Renaming the method without updating this line,
            // or removing the method, stops this file from compiling, so the field, the handler
            // and this subscription have to be kept in step.
            this.stopSelectedDevicedrToolStripMenuItemClass.Click += new System.EventHandler(this.stopSelectedDevicedrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            // Separators in this run are recorded 294 wide and 6 high. The items around them are
            // 297 by 22, so the separators sit 3 pixels narrower than the items in the same
            // drop-down.
            this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(294, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            // 
            // enableDeviceToolStripMenuItem
            // 
            this.enableDeviceToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServices;
            // With ImageTransparentColor set to Magenta, pixels of exactly that colour in the
            // DRServices image are drawn transparent. An icon redrawn without a magenta background
            // would show whatever colour it really uses.
            this.enableDeviceToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            // Here and on every other menu item in this method that sets them, the four Menu
            // properties take the same values: available true, privileged operation false, type
            // GenericPrivilegedCommand and strings null. An item that needs other values must set
            // them on its own lines here, because no shared setting in this method covers them.
            this.enableDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
            this.enableDeviceToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.enableDeviceToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.enableDeviceToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.enableDeviceToolStripMenuItem.Name = "enableDeviceToolStripMenuItem";
            this.enableDeviceToolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.enableDeviceToolStripMenuItem.TagEx = null;
            this.enableDeviceToolStripMenuItem.Text = "Enable selected Device";
            // Clicking the item raises enableDeviceToolStripMenuItem_Click with this item as
            // sender. The paired disable item below has its own handler, so the two actions never
            // share one method through this wiring.
            this.enableDeviceToolStripMenuItem.Click += new System.EventHandler(this.enableDeviceToolStripMenuItem_Click);
            // 
            // disableDeviceToolStripMenuItem
            // 
            this.disableDeviceToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServiceDisabled;
            // Magenta is again the transparent key, this time for the DRServiceDisabled image. The
            // enable and disable items therefore draw their icons the same way and differ only in
            // image, caption and handler.
            this.disableDeviceToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.disableDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
            this.disableDeviceToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.disableDeviceToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.disableDeviceToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.disableDeviceToolStripMenuItem.Name = "disableDeviceToolStripMenuItem";
            this.disableDeviceToolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.disableDeviceToolStripMenuItem.TagEx = null;
            this.disableDeviceToolStripMenuItem.Text = "Disable selected Device";
            // Disabling gets its own handler, separate from enabling. The caption names a single
            // selected device, and the handler is bound here the same way as the enable item
            // above.
            this.disableDeviceToolStripMenuItem.Click += new System.EventHandler(this.disableDeviceToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // toolStripSeparator7 uses the same 294 by 6 size as drToolStripSeparatorClass2. It
            // divides the enable and disable pair from the driver update items that follow.
            this.toolStripSeparator7.Size = new System.Drawing.Size(294, 6);
            this.toolStripSeparator7.TagEx = null;
            // 
            // updateDeviceDriverToolStripMenuItem
            // 
            this.updateDeviceDriverToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRUpdateDevice;
            // ImageAlign MiddleLeft puts the DRUpdateDevice image at the left and vertically
            // centred in the item's image area. The INF variant below does not set it and keeps
            // the default alignment.
            this.updateDeviceDriverToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.updateDeviceDriverToolStripMenuItem.MenuItemAvailableForUser = true;
            this.updateDeviceDriverToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.updateDeviceDriverToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.updateDeviceDriverToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.updateDeviceDriverToolStripMenuItem.Name = "updateDeviceDriverToolStripMenuItem";
            this.updateDeviceDriverToolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.updateDeviceDriverToolStripMenuItem.TagEx = null;
            this.updateDeviceDriverToolStripMenuItem.Text = "Update Device Driver ...";
            // This item and the INF variant below open different handlers. A change to how drivers
            // are updated may have to be made in both, since nothing in this wiring links them.
            this.updateDeviceDriverToolStripMenuItem.Click += new System.EventHandler(this.updateDeviceDriverToolStripMenuItem_Click);
            // 
            // updateDeviceDriverFromINFFiledrToolStripMenuItemClass
            // 
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRIniFile;
            // This item sets no ImageTransparentColor, so the DRIniFile image is drawn with every
            // pixel as stored, unlike the magenta-keyed images above.
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Name = "updateDeviceDriverFromINFFiledrToolStripMenuItemClass";
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Size = new System.Drawing.Size(297, 22);
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.TagEx = null;
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Text = "Update Device Driver from INF file ...";
            this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass.Click += new System.EventHandler(this.updateDeviceDriverFromINFFiledrToolStripMenuItemClass_Click);
            // 
            // deviceProblemWizardtoolStripMenuItem
            // 
            this.deviceProblemWizardtoolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRHelp;
            // The Device Problem Wizard item follows the same pattern as its neighbours: the
            // DRHelp image, the shared Menu property values, 297 by 22, and its own Click handler.
            this.deviceProblemWizardtoolStripMenuItem.MenuItemAvailableForUser = true;
            this.deviceProblemWizardtoolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.deviceProblemWizardtoolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deviceProblemWizardtoolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.deviceProblemWizardtoolStripMenuItem.Name = "deviceProblemWizardtoolStripMenuItem";
            this.deviceProblemWizardtoolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.deviceProblemWizardtoolStripMenuItem.TagEx = null;
            this.deviceProblemWizardtoolStripMenuItem.Text = "Device Problem Wizard ...";
            this.deviceProblemWizardtoolStripMenuItem.Click += new System.EventHandler(this.deviceProblemWizardtoolStripMenuItem_Click);
            // 
            // backupSelectedDevicesDriverstoolStripMenuItem
            // 
            this.backupSelectedDevicesDriverstoolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            // The backup item takes the DRBackupData image and has its own Click handler. Its
            // caption speaks of devices in the plural, but this wiring says nothing about how many
            // devices the handler acts on.
            this.backupSelectedDevicesDriverstoolStripMenuItem.MenuItemAvailableForUser = true;
            this.backupSelectedDevicesDriverstoolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.backupSelectedDevicesDriverstoolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.backupSelectedDevicesDriverstoolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.backupSelectedDevicesDriverstoolStripMenuItem.Name = "backupSelectedDevicesDriverstoolStripMenuItem";
            this.backupSelectedDevicesDriverstoolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.backupSelectedDevicesDriverstoolStripMenuItem.TagEx = null;
            this.backupSelectedDevicesDriverstoolStripMenuItem.Text = "Backup selected Devices Drivers ...";
            this.backupSelectedDevicesDriverstoolStripMenuItem.Click += new System.EventHandler(this.backupSelectedDevicesDriverstoolStripMenuItem_Click);
            // 
            // savedetailedDeviceInformationtoolStripMenuItem
            // 
            this.savedetailedDeviceInformationtoolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSave;
            // The save item uses DRSave and the same 297-pixel width as the rest of this run, so
            // it lines up with the backup item above.
            this.savedetailedDeviceInformationtoolStripMenuItem.MenuItemAvailableForUser = true;
            this.savedetailedDeviceInformationtoolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.savedetailedDeviceInformationtoolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.savedetailedDeviceInformationtoolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.savedetailedDeviceInformationtoolStripMenuItem.Name = "savedetailedDeviceInformationtoolStripMenuItem";
            this.savedetailedDeviceInformationtoolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.savedetailedDeviceInformationtoolStripMenuItem.TagEx = null;
            this.savedetailedDeviceInformationtoolStripMenuItem.Text = "Save detailed Device Information ...";
            this.savedetailedDeviceInformationtoolStripMenuItem.Click += new System.EventHandler(this.savedetailedDeviceInformationtoolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            // Despite its name, toolStripMenuItem15 is recorded 294 by 6, the separator size in
            // this run, and is given no caption or handler here.
            this.toolStripMenuItem15.Size = new System.Drawing.Size(294, 6);
            this.toolStripMenuItem15.TagEx = null;
            // 
            // exportDeviceRegistryDatadrToolStripMenuItemClass
            // 
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // The export item sets no Image, so its image margin stays empty while the items
            // around it show icons.
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.Name = "exportDeviceRegistryDatadrToolStripMenuItemClass";
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.Size = new System.Drawing.Size(297, 22);
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.TagEx = null;
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.Text = "Export Device Registry Data ...";
            this.exportDeviceRegistryDatadrToolStripMenuItemClass.Click += new System.EventHandler(this.exportDeviceRegistryDatadrToolStripMenuItemClass_Click);
            // 
            // openDeviceRegistryKeyToolStripMenuItem
            // 
            this.openDeviceRegistryKeyToolStripMenuItem.MenuItemAvailableForUser = true;
            // The Open Device Registry Key item also has no image. Only its caption, size, the
            // shared Menu values and its Click handler are set.
            this.openDeviceRegistryKeyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openDeviceRegistryKeyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openDeviceRegistryKeyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openDeviceRegistryKeyToolStripMenuItem.Name = "openDeviceRegistryKeyToolStripMenuItem";
            this.openDeviceRegistryKeyToolStripMenuItem.Size = new System.Drawing.Size(297, 22);
            this.openDeviceRegistryKeyToolStripMenuItem.TagEx = null;
            this.openDeviceRegistryKeyToolStripMenuItem.Text = "Open Device Registry Key ...";
            this.openDeviceRegistryKeyToolStripMenuItem.Click += new System.EventHandler(this.openDeviceRegistryKeyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // toolStripMenuItem5 starts a second run of sizes: 263 by 6 for separators and 266 by
            // 22 for items. That is narrower than the 294 and 297 run above, so these entries are
            // sized as a separate group.
            this.toolStripMenuItem5.Size = new System.Drawing.Size(263, 6);
            this.toolStripMenuItem5.TagEx = null;
            // 
            // checkAllToolStripMenuItem
            // 
            this.checkAllToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCheckAll;
            // Check All uses the DRCheckAll image. Its handler is bound separately from UnCheck
            // All below, so the two bulk actions run different methods.
            this.checkAllToolStripMenuItem.MenuItemAvailableForUser = true;
            this.checkAllToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.checkAllToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.checkAllToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
            // All items in this run share the 266 by 22 size. A drop-down that autosizes lays its
            // items out again from their text and images at run time, so these recorded numbers
            // matter mainly for the designer layout.
            this.checkAllToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.checkAllToolStripMenuItem.TagEx = null;
            this.checkAllToolStripMenuItem.Text = "Check All";
            this.checkAllToolStripMenuItem.Click += new System.EventHandler(this.checkAllToolStripMenuItem_Click);
            // 
            // unCheckAllToolStripMenuItem
            // 
            this.unCheckAllToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRUnCheckAll;
            // UnCheck All aligns its DRUnCheckAll image MiddleLeft, which Check All above leaves
            // at the default alignment.
            this.unCheckAllToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.unCheckAllToolStripMenuItem.MenuItemAvailableForUser = true;
            this.unCheckAllToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.unCheckAllToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.unCheckAllToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.unCheckAllToolStripMenuItem.Name = "unCheckAllToolStripMenuItem";
            this.unCheckAllToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.unCheckAllToolStripMenuItem.TagEx = null;
            this.unCheckAllToolStripMenuItem.Text = "UnCheck All";
            this.unCheckAllToolStripMenuItem.Click += new System.EventHandler(this.unCheckAllToolStripMenuItem_Click);
            // 
            // expandAllNodesToolStripMenuItem
            // 
            this.expandAllNodesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRExpand;
            // Expand and collapse each set MiddleLeft alignment and a magenta transparent key for
            // their images. They are wired to two separate handlers.
            this.expandAllNodesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.expandAllNodesToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.expandAllNodesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.expandAllNodesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.expandAllNodesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.expandAllNodesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.expandAllNodesToolStripMenuItem.Name = "expandAllNodesToolStripMenuItem";
            this.expandAllNodesToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.expandAllNodesToolStripMenuItem.TagEx = null;
            this.expandAllNodesToolStripMenuItem.Text = "Expand All Nodes";
            this.expandAllNodesToolStripMenuItem.Click += new System.EventHandler(this.expandAllNodesToolStripMenuItem_Click);
            // 
            // collapseAllNodesToolStripMenuItem
            // 
            this.collapseAllNodesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCollapse;
            // Collapse mirrors the expand item line for line. It differs only in image, caption
            // and handler, so a change to one usually needs the same change in the other.
            this.collapseAllNodesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.collapseAllNodesToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.collapseAllNodesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.collapseAllNodesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.collapseAllNodesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.collapseAllNodesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.collapseAllNodesToolStripMenuItem.Name = "collapseAllNodesToolStripMenuItem";
            this.collapseAllNodesToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.collapseAllNodesToolStripMenuItem.TagEx = null;
            this.collapseAllNodesToolStripMenuItem.Text = "Collapse All Nodes";
            this.collapseAllNodesToolStripMenuItem.Click += new System.EventHandler(this.collapseAllNodesToolStripMenuItem_Click);
            // 
            // jumpToDeviceInTreeViewToolStripMenuItem
            // 
            this.jumpToDeviceInTreeViewToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTreeView;
            // The tree-view and list-view jump items both use the magenta key. Each item names the
            // other view as its target in its caption, and each has its own Click handler.
            this.jumpToDeviceInTreeViewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.jumpToDeviceInTreeViewToolStripMenuItem.MenuItemAvailableForUser = true;
            this.jumpToDeviceInTreeViewToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.jumpToDeviceInTreeViewToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.jumpToDeviceInTreeViewToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.jumpToDeviceInTreeViewToolStripMenuItem.Name = "jumpToDeviceInTreeViewToolStripMenuItem";
            this.jumpToDeviceInTreeViewToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.jumpToDeviceInTreeViewToolStripMenuItem.TagEx = null;
            this.jumpToDeviceInTreeViewToolStripMenuItem.Text = "Jump to Device in Tree View";
            this.jumpToDeviceInTreeViewToolStripMenuItem.Click += new System.EventHandler(this.jumpToDeviceInTreeViewToolStripMenuItem_Click);
            // 
            // jumpToDeviceInListViewToolStripMenuItem
            // 
            this.jumpToDeviceInListViewToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRListView;
            // The list-view jump item is the counterpart of the one above: the DRListView image,
            // the same 266 by 22 size and its own handler.
            this.jumpToDeviceInListViewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.jumpToDeviceInListViewToolStripMenuItem.MenuItemAvailableForUser = true;
            this.jumpToDeviceInListViewToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.jumpToDeviceInListViewToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.jumpToDeviceInListViewToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.jumpToDeviceInListViewToolStripMenuItem.Name = "jumpToDeviceInListViewToolStripMenuItem";
            this.jumpToDeviceInListViewToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.jumpToDeviceInListViewToolStripMenuItem.TagEx = null;
            this.jumpToDeviceInListViewToolStripMenuItem.Text = "Jump to Device in List View";
            this.jumpToDeviceInListViewToolStripMenuItem.Click += new System.EventHandler(this.jumpToDeviceInListViewToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassOpenSearchWithDeviceProperty
            // 
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            // The two search-with-property items below set an image, the shared Menu values, size
            // and caption, and subscribe no Click handler in this method.
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.Name = "drToolStripMenuItemClassOpenSearchWithDeviceProperty";
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.Size = new System.Drawing.Size(266, 22);
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.TagEx = null;
            this.drToolStripMenuItemClassOpenSearchWithDeviceProperty.Text = "Open Search with Device Property";
            // 
            // drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty
            // 
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            // The online-search item uses the DRSearchOnline image and is otherwise set up the
            // same way as the local search item above.
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Name = "drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty";
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Size = new System.Drawing.Size(266, 22);
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.TagEx = null;
            this.drToolStripMenuItemClassOpenOnlineSearchWithDeviceProperty.Text = "Open Search Online for Device Property";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            // toolStripMenuItem11 is another 263 by 6 entry and matches the other separators in
            // the 266-wide run.
            this.toolStripMenuItem11.Size = new System.Drawing.Size(263, 6);
            this.toolStripMenuItem11.TagEx = null;
            // 
            // reloadDevicesListToolStripMenuItemContext
            // 
            this.reloadDevicesListToolStripMenuItemContext.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            // The reload item aligns its DRRefreshSmall image MiddleLeft, like the other
            // left-aligned items in this run.
            this.reloadDevicesListToolStripMenuItemContext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.reloadDevicesListToolStripMenuItemContext.MenuItemAvailableForUser = true;
            this.reloadDevicesListToolStripMenuItemContext.MenuItemExecutesPrivilegedOperation = false;
            this.reloadDevicesListToolStripMenuItemContext.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.reloadDevicesListToolStripMenuItemContext.MenuItemPrivilegedCommandTypeStrings = null;
            this.reloadDevicesListToolStripMenuItemContext.Name = "reloadDevicesListToolStripMenuItemContext";
            // ShortcutKeys F5 shows the key beside the caption and lets pressing F5 raise the same
            // Click handler as clicking, so the handler can run without the menu being opened.
            this.reloadDevicesListToolStripMenuItemContext.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.reloadDevicesListToolStripMenuItemContext.Size = new System.Drawing.Size(266, 22);
            this.reloadDevicesListToolStripMenuItemContext.TagEx = null;
            this.reloadDevicesListToolStripMenuItemContext.Text = "Reload Devices Tree";
            this.reloadDevicesListToolStripMenuItemContext.Click += new System.EventHandler(this.reloadDevicesListToolStripMenuItemContext_Click);
            // 
            // triggerHardwareDetectionToolStripMenuItemDropDown
            // 
            this.triggerHardwareDetectionToolStripMenuItemDropDown.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.triggerHardwareDetectionToolStripMenuItemDropDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.triggerHardwareDetectionToolStripMenuItemDropDown.MenuItemAvailableForUser = true;
            this.triggerHardwareDetectionToolStripMenuItemDropDown.MenuItemExecutesPrivilegedOperation = false;
            this.triggerHardwareDetectionToolStripMenuItemDropDown.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.triggerHardwareDetectionToolStripMenuItemDropDown.MenuItemPrivilegedCommandTypeStrings = null;
            this.triggerHardwareDetectionToolStripMenuItemDropDown.Name = "triggerHardwareDetectionToolStripMenuItemDropDown";
            this.triggerHardwareDetectionToolStripMenuItemDropDown.Size = new System.Drawing.Size(266, 22);
            this.triggerHardwareDetectionToolStripMenuItemDropDown.TagEx = null;
            this.triggerHardwareDetectionToolStripMenuItemDropDown.Text = "Trigger Hardware Detection";
            // Triggering hardware detection has its own handler and does not go through the reload
            // handler above.
            this.triggerHardwareDetectionToolStripMenuItemDropDown.Click += new System.EventHandler(this.triggerHardwareDetectionToolStripMenuItemDropDown_Click);
            // 
            // drToolStripSeparatorClass63
            // 
            this.drToolStripSeparatorClass63.Name = "drToolStripSeparatorClass63";
            // drToolStripSeparatorClass63 has the 263 by 6 separator size and divides the
            // detection item from the search item.
            this.drToolStripSeparatorClass63.Size = new System.Drawing.Size(263, 6);
            this.drToolStripSeparatorClass63.TagEx = null;
            // 
            // drToolStripMenuItemClassSearchForHardware
            // 
            this.drToolStripMenuItemClassSearchForHardware.Image = global::DeviceRemover.Properties.Resources.DRSearch4File;
            // The search item uses the DRSearch4File image. Its caption ends in an ellipsis like
            // the other items that open further UI.
            this.drToolStripMenuItemClassSearchForHardware.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSearchForHardware.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSearchForHardware.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSearchForHardware.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSearchForHardware.Name = "drToolStripMenuItemClassSearchForHardware";
            this.drToolStripMenuItemClassSearchForHardware.Size = new System.Drawing.Size(266, 22);
            this.drToolStripMenuItemClassSearchForHardware.TagEx = null;
            this.drToolStripMenuItemClassSearchForHardware.Text = "Search for Device ...";
            this.drToolStripMenuItemClassSearchForHardware.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchForHardware_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            // toolStripMenuItem9 repeats the 263 by 6 separator size before the copy and print
            // entries.
            this.toolStripMenuItem9.Size = new System.Drawing.Size(263, 6);
            this.toolStripMenuItem9.TagEx = null;
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            // The copy item sets a DRCopy image with MiddleLeft alignment and the shared Menu
            // values.
            this.copyToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.copyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.copyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.copyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.copyToolStripMenuItem.TagEx = null;
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // drToolStripMenuItemClassPrintSelectedDeviceInformation
            // 
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            // The print item uses DRPrint and has its own Click handler for printing device
            // information.
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Name = "drToolStripMenuItemClassPrintSelectedDeviceInformation";
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Size = new System.Drawing.Size(266, 22);
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.TagEx = null;
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Text = "Print Device Information ...";
            this.drToolStripMenuItemClassPrintSelectedDeviceInformation.Click += new System.EventHandler(this.drToolStripMenuItemClassPrintSelectedDeviceInformation_Click);
            // 
            // drToolStripSeparatorClass11
            // 
            this.drToolStripSeparatorClass11.Name = "drToolStripSeparatorClass11";
            // drToolStripSeparatorClass11 is the last 263 by 6 separator before the device detail
            // and property entries.
            this.drToolStripSeparatorClass11.Size = new System.Drawing.Size(263, 6);
            this.drToolStripSeparatorClass11.TagEx = null;
            // 
            // deviceDetailsToolStripMenuItem
            // 
            this.deviceDetailsToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRObjectDetails;
            // Device Details aligns its DRObjectDetails image MiddleLeft and has its own handler,
            // apart from the registry and property items below.
            this.deviceDetailsToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceDetailsToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deviceDetailsToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.deviceDetailsToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deviceDetailsToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.deviceDetailsToolStripMenuItem.Name = "deviceDetailsToolStripMenuItem";
            this.deviceDetailsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.deviceDetailsToolStripMenuItem.TagEx = null;
            this.deviceDetailsToolStripMenuItem.Text = "Device Details ...";
            this.deviceDetailsToolStripMenuItem.Click += new System.EventHandler(this.deviceDetailsToolStripMenuItem_Click);
            // 
            // deviceRegistryDataDetailsdrToolStripMenuItemClass
            // 
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // The registry data details item has no image, like the export and open registry items
            // earlier.
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.Name = "deviceRegistryDataDetailsdrToolStripMenuItemClass";
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.Size = new System.Drawing.Size(266, 22);
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.TagEx = null;
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.Text = "Device Registry Data Details ...";
            this.deviceRegistryDataDetailsdrToolStripMenuItemClass.Click += new System.EventHandler(this.deviceRegistryDataDetailsdrToolStripMenuItemClass_Click);
            // 
            // deviceAdvancedPropertiesdrToolStripMenuItemClass
            // 
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Font = new System.Drawing.Font("Tahoma", 8.25F);
            // This item sets Tahoma 8.25 regular explicitly, while the next item uses Tahoma 8.25
            // bold. The two property entries therefore share face and size and differ only in
            // weight.
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Name = "deviceAdvancedPropertiesdrToolStripMenuItemClass";
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(266, 22);
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.TagEx = null;
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Text = "Device Advanced Properties ...";
            this.deviceAdvancedPropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.deviceAdvancedPropertiesdrToolStripMenuItemClass_Click);
            // 
            // devicePropertiesToolStripMenuItem
            // 
            this.devicePropertiesToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Device Properties is the only item in the 266-wide run given a bold font, so it
            // stands out among these entries. Both property items use the same DRProperty image.
            this.devicePropertiesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.devicePropertiesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.devicePropertiesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.devicePropertiesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.devicePropertiesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.devicePropertiesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.devicePropertiesToolStripMenuItem.Name = "devicePropertiesToolStripMenuItem";
            this.devicePropertiesToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.devicePropertiesToolStripMenuItem.TagEx = null;
            this.devicePropertiesToolStripMenuItem.Text = "Device Properties ...";
            this.devicePropertiesToolStripMenuItem.Click += new System.EventHandler(this.devicePropertiesToolStripMenuItem_Click);
            // 
            // drGroupBoxClassSystemDeviceTreesProperty
            // 
            this.drGroupBoxClassSystemDeviceTreesProperty.Controls.Add(this.drPropertyGridClassSystemDevicesPropertyTree);
            // Cursor is an ambient property, so a control that does not set it shows its parent's
            // cursor. Setting Default here keeps this group box from showing the split container's
            // VSplit cursor when it sits inside one. The Controls.Add just above makes the
            // property grid its child.
            this.drGroupBoxClassSystemDeviceTreesProperty.Cursor = System.Windows.Forms.Cursors.Default;
            this.drGroupBoxClassSystemDeviceTreesProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSystemDeviceTreesProperty.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSystemDeviceTreesProperty.Name = "drGroupBoxClassSystemDeviceTreesProperty";
            // The box is 323 by 227, the same size as the properties box on the Devices List tab.
            // That is the client area left in a split container's second panel once its border is
            // removed.
            this.drGroupBoxClassSystemDeviceTreesProperty.Size = new System.Drawing.Size(323, 227);
            this.drGroupBoxClassSystemDeviceTreesProperty.TabIndex = 1;
            this.drGroupBoxClassSystemDeviceTreesProperty.TabStop = false;
            this.drGroupBoxClassSystemDeviceTreesProperty.TagEx = null;
            this.drGroupBoxClassSystemDeviceTreesProperty.Text = "Selected Devices Properties:";
            // 
            // drPropertyGridClassSystemDevicesPropertyTree
            // 
            this.drPropertyGridClassSystemDevicesPropertyTree.Cursor = System.Windows.Forms.Cursors.Hand;
            // The grid sets its own Hand cursor, so the pointer changes from the box's Default
            // arrow to a hand over the grid.
            this.drPropertyGridClassSystemDevicesPropertyTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassSystemDevicesPropertyTree.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Location 3,16 and Size 317,208 place the grid inside the box's caption and borders:
            // 3 + 317 + 3 = 323 across and 16 + 208 + 3 = 227 down. Dock Fill keeps that inset
            // whenever the box resizes.
            this.drPropertyGridClassSystemDevicesPropertyTree.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassSystemDevicesPropertyTree.Name = "drPropertyGridClassSystemDevicesPropertyTree";
            this.drPropertyGridClassSystemDevicesPropertyTree.RestoreLastSelectedProperty = true;
            // SelectedObject starts null, so the grid stays empty until code assigns the object
            // for the current selection.
            this.drPropertyGridClassSystemDevicesPropertyTree.SelectedObject = null;
            this.drPropertyGridClassSystemDevicesPropertyTree.Size = new System.Drawing.Size(317, 208);
            this.drPropertyGridClassSystemDevicesPropertyTree.TabIndex = 0;
            this.drPropertyGridClassSystemDevicesPropertyTree.TagEx = null;
            // 
            // tabPageDevicesList
            // 
            this.tabPageDevicesList.Controls.Add(this.drSplitContainerClassDevicesListAndProperties);
            // ImageIndex 0 refers to the owning TabControl's ImageList, so the tab icon changes if
            // that list is reordered.
            this.tabPageDevicesList.ImageIndex = 0;
            this.tabPageDevicesList.Location = new System.Drawing.Point(4, 23);
            this.tabPageDevicesList.Name = "tabPageDevicesList";
            this.tabPageDevicesList.Padding = new System.Windows.Forms.Padding(3);
            // Padding 3 on an 879 by 235 page leaves 873 by 229 for docked content at 3,3. Those
            // are exactly the split container's Location and Size below.
            this.tabPageDevicesList.Size = new System.Drawing.Size(879, 235);
            this.tabPageDevicesList.TabIndex = 0;
            this.tabPageDevicesList.TagEx = null;
            this.tabPageDevicesList.Text = "Devices List";
            this.tabPageDevicesList.UseVisualStyleBackColor = true;
            // 
            // drSplitContainerClassDevicesListAndProperties
            // 
            this.drSplitContainerClassDevicesListAndProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // VSplit is the pointer over the splitter bar. The group boxes inside set their own
            // cursors so they do not inherit it.
            this.drSplitContainerClassDevicesListAndProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassDevicesListAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassDevicesListAndProperties.Location = new System.Drawing.Point(3, 3);
            this.drSplitContainerClassDevicesListAndProperties.Name = "drSplitContainerClassDevicesListAndProperties";
            // 
            // drSplitContainerClassDevicesListAndProperties.Panel1
            // 
            this.drSplitContainerClassDevicesListAndProperties.Panel1.Controls.Add(this.drGroupBoxClassSystemDevicesList);
            // 
            // drSplitContainerClassDevicesListAndProperties.Panel2
            // 
            this.drSplitContainerClassDevicesListAndProperties.Panel2.Controls.Add(this.drGroupBoxClassSystemDevicesListProperties);
            this.drSplitContainerClassDevicesListAndProperties.Size = new System.Drawing.Size(873, 229);
            // SplitterDistance 544 makes Panel1 544 wide. The default 4-pixel splitter leaves
            // Panel2 873 − 544 − 4 = 325. The FixedSingle border takes 1 pixel per side of each
            // panel, giving clients of 542 by 227 and 323 by 227, the two group box sizes here.
            this.drSplitContainerClassDevicesListAndProperties.SplitterDistance = 544;
            this.drSplitContainerClassDevicesListAndProperties.TabIndex = 2;
            this.drSplitContainerClassDevicesListAndProperties.TagEx = null;
            // 
            // drGroupBoxClassSystemDevicesList
            // 
            this.drGroupBoxClassSystemDevicesList.Controls.Add(this.drListViewDRAvailableDevicesList);
            // The list's box uses Hand, unlike the Default of the properties box, so the hand
            // shows over its caption and frame as well as over the list.
            this.drGroupBoxClassSystemDevicesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassSystemDevicesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSystemDevicesList.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSystemDevicesList.Name = "drGroupBoxClassSystemDevicesList";
            // 542 by 227 is Panel1's client area after its 1-pixel border, computed from the
            // splitter distance above.
            this.drGroupBoxClassSystemDevicesList.Size = new System.Drawing.Size(542, 227);
            this.drGroupBoxClassSystemDevicesList.TabIndex = 1;
            this.drGroupBoxClassSystemDevicesList.TabStop = false;
            this.drGroupBoxClassSystemDevicesList.TagEx = null;
            this.drGroupBoxClassSystemDevicesList.Text = "System Devices List:";
            // 
            // drListViewDRAvailableDevicesList
            // 
            this.drListViewDRAvailableDevicesList.AllowColumnReorder = true;
            // CheckBoxes gives each row a check box separate from selection, so checking rows and
            // selecting a row are two independent states that raise different events below.
            this.drListViewDRAvailableDevicesList.CheckBoxes = true;
            // AddRange fixes each column's index in Columns, from 0 for Device Name to 41 for the
            // driver product version, 42 in all. Sub-items are matched to columns by that index.
            // Because AllowColumnReorder is on, a user drag changes only a column's DisplayIndex,
            // so code must address columns by index, not by on-screen position.
            this.drListViewDRAvailableDevicesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDeviceName,
            this.columnHeaderDeviceFriendlyName,
            this.columnHeaderDeviceClass,
            this.columnHeaderDeviceClassFriendlyName,
            this.columnHeaderDeviceClassPnPEnumeratorName,
            this.columnHeaderDeviceClassGuid,
            this.columnHeaderDevicePDOName,
            this.columnHeaderDeviceInstanceId,
            this.columnHeaderDeviceHardwareID,
            this.columnHeaderDeviceHardwareIDs,
            this.columnHeaderDeviceCompatibleIDs,
            this.columnHeaderDeviceUpperFilters,
            this.columnHeaderDeviceLowerFilters,
            this.columnHeaderDeviceConfigurationFlags,
            this.columnHeaderDeviceCapabilities,
            this.columnHeaderDeviceCharacteristics,
            this.columnHeaderDeviceSoftwareRegistryKey,
            this.columnHeaderDeviceHardwareRegistryKey,
            this.columnHeaderDeviceAddress,
            this.columnHeaderDeviceHardwareLocation,
            this.columnHeaderDeviceManufacturer,
            this.columnHeaderDeviceINFFile,
            this.columnHeaderDeviceInfFileClassName,
            this.columnHeaderDeviceInfFileClassGuid,
            this.columnHeaderDeviceHardwareProfile,
            this.columnHeaderDeviceNodeStatus,
            this.columnHeaderDeviceProblemStatus,
            this.columnHeaderDeviceProblemNumber,
            this.columnHeaderDeviceStatus,
            this.columnHeaderDeviceSystemStatus,
            this.columnHeaderDeviceInstallState,
            this.columnHeaderDeviceRemovalPolicy,
            this.columnHeaderDeviceRemovalPolicyHwDefault,
            this.columnHeaderDeviceRemovalPolicyOverride,
            this.columnHeaderDeviceBusTypeGuid,
            this.columnHeaderDeviceVendorId,
            this.columnHeaderDeviceDeviceId,
            this.columnHeaderDeviceDeviceDriverDriverStorageInfFile,
            this.columnHeaderDeviceServiceName,
            this.columnHeaderDeviceDriverBinary,
            this.columnHeaderDeviceDriverBinaryFileVersion,
            this.columnHeaderDeviceDriverBinaryProductVersion});
            // Right-clicking the list opens contextMenuStripDRDevicesMenu. The assignment links
            // that menu to this list so its handlers can read the list's current selection.
            this.drListViewDRAvailableDevicesList.ContextMenuStrip = this.contextMenuStripDRDevicesMenu;
            this.drListViewDRAvailableDevicesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewDRAvailableDevicesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewDRAvailableDevicesList.DontEraseBackground = false;
            this.drListViewDRAvailableDevicesList.DropDownMenuShowAllowed = false;
            // The list gets its own Arial 8.25 font instead of inheriting one, which also sets the
            // font passed to the owner-draw handlers.
            this.drListViewDRAvailableDevicesList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Green is the list's default text colour for items and sub-items that set no colour
            // of their own. With OwnerDraw on, what finally appears depends on the DrawSubItem
            // handler.
            this.drListViewDRAvailableDevicesList.ForeColor = System.Drawing.Color.Green;
            this.drListViewDRAvailableDevicesList.FullRowSelect = true;
            // FullRowSelect highlights the whole row, not only the first cell. HideSelection false
            // keeps that highlight visible while focus is elsewhere, such as in the property grid
            // beside it.
            this.drListViewDRAvailableDevicesList.HideSelection = false;
            this.drListViewDRAvailableDevicesList.ListViewDescription = null;
            this.drListViewDRAvailableDevicesList.Location = new System.Drawing.Point(3, 16);
            this.drListViewDRAvailableDevicesList.MouseFromMenuClicked = false;
            // With MultiSelect off at most one row is selected. Moving the selection raises
            // ItemSelectionChanged twice, first for the old row with IsSelected false and then for
            // the new row with IsSelected true, so the handler must tell the two calls apart.
            this.drListViewDRAvailableDevicesList.MultiSelect = false;
            this.drListViewDRAvailableDevicesList.Name = "drListViewDRAvailableDevicesList";
            this.drListViewDRAvailableDevicesList.OverrideDoubleClick = true;
            // OwnerDraw true in Details view makes the list raise DrawColumnHeader and DrawSubItem
            // for painting. Any header or cell that a handler neither paints nor passes back with
            // DrawDefault is left blank.
            this.drListViewDRAvailableDevicesList.OwnerDraw = true;
            // ShowItemToolTips shows each row's ToolTipText on hover. Rows with empty ToolTipText
            // show no tip.
            this.drListViewDRAvailableDevicesList.ShowItemToolTips = true;
            // 536 by 208 is the group box's 542 by 227 less the caption and borders: 3 + 536 + 3 =
            // 542 and 16 + 208 + 3 = 227.
            this.drListViewDRAvailableDevicesList.Size = new System.Drawing.Size(536, 208);
            // Row icons come from imageListDRDeviceClassImages through each item's ImageIndex or
            // ImageKey. In Details view the SmallImageList is the one drawn.
            this.drListViewDRAvailableDevicesList.SmallImageList = this.imageListDRDeviceClassImages;
            this.drListViewDRAvailableDevicesList.TabIndex = 1;
            this.drListViewDRAvailableDevicesList.TagEx = null;
            // UseCompatibleStateImageBehavior false selects the current ListView state-image
            // handling, which applies to how the check boxes are drawn.
            this.drListViewDRAvailableDevicesList.UseCompatibleStateImageBehavior = false;
            // The columns above are shown only in Details view, and the owner-draw column header
            // events above fire only in that view.
            this.drListViewDRAvailableDevicesList.View = System.Windows.Forms.View.Details;
            this.drListViewDRAvailableDevicesList.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.drListViewDRAvailableDevices_DrawColumnHeader);
            // ItemChecked fires after a row's Checked state changes, including changes made from
            // code such as Check All. A handler that itself changes Checked will raise the event
            // again.
            this.drListViewDRAvailableDevicesList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.drListViewDRAvailableDevices_ItemChecked);
            this.drListViewDRAvailableDevicesList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.drListViewDRAvailableDevices_ItemSelectionChanged);
            // KeyDown lets the form react to keys while the list has focus. It runs before the
            // list's own key handling, so the handler can consume a key by setting e.Handled.
            this.drListViewDRAvailableDevicesList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drListViewDRAvailableDevices_KeyDown);
            this.drListViewDRAvailableDevicesList.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.drListViewDRAvailableDevices_DrawSubItem);
            // 
            // columnHeaderDeviceName
            // 
            this.columnHeaderDeviceName.Text = "Device Name";
            // Device Name opens at 156 pixels. With Device Friendly Name at 152 and Device Class
            // at 157, the first three columns already span 465 of the 536-pixel list, so most
            // columns start off-screen and need horizontal scrolling.
            this.columnHeaderDeviceName.Width = 156;
            // 
            // columnHeaderDeviceFriendlyName
            // 
            this.columnHeaderDeviceFriendlyName.Text = "Device Friendly Name";
            this.columnHeaderDeviceFriendlyName.Width = 152;
            // 
            // columnHeaderDeviceClass
            // 
            this.columnHeaderDeviceClass.Text = "Device Class";
            this.columnHeaderDeviceClass.Width = 157;
            // 
            // columnHeaderDeviceClassFriendlyName
            // 
            this.columnHeaderDeviceClassFriendlyName.Text = "Device Class Friendly Name";
            // Most of the remaining device columns open at 82 pixels. Only a few, such as PDO
            // name, instance id, removal policy override and the product version column, get wider
            // starting widths.
            this.columnHeaderDeviceClassFriendlyName.Width = 82;
            // 
            // columnHeaderDeviceClassPnPEnumeratorName
            // 
            this.columnHeaderDeviceClassPnPEnumeratorName.Text = "Device Plug&Play Enumerator Name";
            this.columnHeaderDeviceClassPnPEnumeratorName.Width = 82;
            // 
            // columnHeaderDeviceClassGuid
            // 
            this.columnHeaderDeviceClassGuid.Text = "Device Class Guid";
            this.columnHeaderDeviceClassGuid.Width = 82;
            // 
            // columnHeaderDevicePDOName
            // 
            this.columnHeaderDevicePDOName.Text = "Device PDO Name";
            this.columnHeaderDevicePDOName.Width = 114;
            // 
            // columnHeaderDeviceInstanceId
            // 
            this.columnHeaderDeviceInstanceId.Text = "Device Instance Id";
            // Device Instance Id is given 134 pixels, wider than the 82 default used by its
            // neighbours, because instance ids run longer than most values.
            this.columnHeaderDeviceInstanceId.Width = 134;
            // 
            // columnHeaderDeviceHardwareID
            // 
            this.columnHeaderDeviceHardwareID.Text = "Device Hardware ID";
            this.columnHeaderDeviceHardwareID.Width = 82;
            // 
            // columnHeaderDeviceHardwareIDs
            // 
            this.columnHeaderDeviceHardwareIDs.Text = "Device Hardware IDs";
            this.columnHeaderDeviceHardwareIDs.Width = 82;
            // 
            // columnHeaderDeviceCompatibleIDs
            // 
            this.columnHeaderDeviceCompatibleIDs.Text = "Device Compatible IDs";
            this.columnHeaderDeviceCompatibleIDs.Width = 82;
            // 
            // columnHeaderDeviceUpperFilters
            // 
            this.columnHeaderDeviceUpperFilters.Text = "Device Upper Filters";
            this.columnHeaderDeviceUpperFilters.Width = 82;
            // 
            // columnHeaderDeviceLowerFilters
            // 
            this.columnHeaderDeviceLowerFilters.Text = "Device Lower Filters";
            this.columnHeaderDeviceLowerFilters.Width = 82;
            // 
            // columnHeaderDeviceConfigurationFlags
            // 
            this.columnHeaderDeviceConfigurationFlags.Text = "Device Configuration Flags";
            this.columnHeaderDeviceConfigurationFlags.Width = 82;
            // 
            // columnHeaderDeviceCapabilities
            // 
            this.columnHeaderDeviceCapabilities.Text = "Device Capabilities";
            this.columnHeaderDeviceCapabilities.Width = 82;
            // 
            // columnHeaderDeviceCharacteristics
            // 
            this.columnHeaderDeviceCharacteristics.Text = "Device Characteristics";
            this.columnHeaderDeviceCharacteristics.Width = 82;
            // 
            // columnHeaderDeviceSoftwareRegistryKey
            // 
            this.columnHeaderDeviceSoftwareRegistryKey.Text = "Device Software Registry Key";
            this.columnHeaderDeviceSoftwareRegistryKey.Width = 82;
            // 
            // columnHeaderDeviceHardwareRegistryKey
            // 
            this.columnHeaderDeviceHardwareRegistryKey.Text = "Device Hardware Registry Key";
            this.columnHeaderDeviceHardwareRegistryKey.Width = 82;
            // 
            // columnHeaderDeviceAddress
            // 
            this.columnHeaderDeviceAddress.Text = "Device Address";
            this.columnHeaderDeviceAddress.Width = 82;
            // 
            // columnHeaderDeviceHardwareLocation
            // 
            this.columnHeaderDeviceHardwareLocation.Text = "Device Hardware Location";
            this.columnHeaderDeviceHardwareLocation.Width = 82;
            // 
            // columnHeaderDeviceManufacturer
            // 
            this.columnHeaderDeviceManufacturer.Text = "Device Manufacturer";
            // 
            // columnHeaderDeviceINFFile
            // 
            this.columnHeaderDeviceINFFile.Text = "Device INF File";
            // The Device Manufacturer header above sets only Text, so it opens at the ColumnHeader
            // default of 60 pixels, narrower than the 82 used by most of its neighbours.
            this.columnHeaderDeviceINFFile.Width = 82;
            // 
            // columnHeaderDeviceInfFileClassName
            // 
            this.columnHeaderDeviceInfFileClassName.Text = "Device Inf File Class Name";
            this.columnHeaderDeviceInfFileClassName.Width = 82;
            // 
            // columnHeaderDeviceInfFileClassGuid
            // 
            this.columnHeaderDeviceInfFileClassGuid.Text = "Device Inf File Class Guid";
            this.columnHeaderDeviceInfFileClassGuid.Width = 82;
            // 
            // columnHeaderDeviceHardwareProfile
            // 
            this.columnHeaderDeviceHardwareProfile.Text = "Device Current Hardware Profile";
            this.columnHeaderDeviceHardwareProfile.Width = 82;
            // 
            // columnHeaderDeviceNodeStatus
            // 
            this.columnHeaderDeviceNodeStatus.Text = "Device Node Status";
            this.columnHeaderDeviceNodeStatus.Width = 82;
            // 
            // columnHeaderDeviceProblemStatus
            // 
            this.columnHeaderDeviceProblemStatus.Text = "Device Problem Status";
            this.columnHeaderDeviceProblemStatus.Width = 82;
            // 
            // columnHeaderDeviceProblemNumber
            // 
            this.columnHeaderDeviceProblemNumber.Text = "Device Problem Number";
            this.columnHeaderDeviceProblemNumber.Width = 82;
            // 
            // columnHeaderDeviceStatus
            // 
            this.columnHeaderDeviceStatus.Text = "Device Status";
            this.columnHeaderDeviceStatus.Width = 79;
            // 
            // columnHeaderDeviceSystemStatus
            // 
            this.columnHeaderDeviceSystemStatus.Text = "Device System Status";
            this.columnHeaderDeviceSystemStatus.Width = 82;
            // 
            // columnHeaderDeviceInstallState
            // 
            this.columnHeaderDeviceInstallState.Text = "Device Install State";
            this.columnHeaderDeviceInstallState.Width = 82;
            // 
            // columnHeaderDeviceRemovalPolicy
            // 
            this.columnHeaderDeviceRemovalPolicy.Text = "Device Removal Policy";
            this.columnHeaderDeviceRemovalPolicy.Width = 82;
            // 
            // columnHeaderDeviceRemovalPolicyHwDefault
            // 
            this.columnHeaderDeviceRemovalPolicyHwDefault.Text = "Device Removal Policy Hw Default";
            this.columnHeaderDeviceRemovalPolicyHwDefault.Width = 82;
            // 
            // columnHeaderDeviceRemovalPolicyOverride
            // 
            this.columnHeaderDeviceRemovalPolicyOverride.Text = "Device Removal Policy Override";
            // The removal policy override column is 165 pixels wide, about twice the 82 used by
            // the other two removal policy columns.
            this.columnHeaderDeviceRemovalPolicyOverride.Width = 165;
            // 
            // columnHeaderDeviceBusTypeGuid
            // 
            this.columnHeaderDeviceBusTypeGuid.Text = "Device Bus Type Guid";
            this.columnHeaderDeviceBusTypeGuid.Width = 119;
            // 
            // columnHeaderDeviceVendorId
            // 
            this.columnHeaderDeviceVendorId.Text = "Device Vendor Id";
            this.columnHeaderDeviceVendorId.Width = 82;
            // 
            // columnHeaderDeviceDeviceId
            // 
            this.columnHeaderDeviceDeviceId.Text = "Device Device Id";
            this.columnHeaderDeviceDeviceId.Width = 92;
            // 
            // columnHeaderDeviceDeviceDriverDriverStorageInfFile
            // 
            this.columnHeaderDeviceDeviceDriverDriverStorageInfFile.Text = "Driver Driver Store Inf File";
            // The driver store INF column has the header "Driver Driver Store Inf File" and a
            // width of 139.
            this.columnHeaderDeviceDeviceDriverDriverStorageInfFile.Width = 139;
            // 
            // columnHeaderDeviceServiceName
            // 
            this.columnHeaderDeviceServiceName.Text = "Device Service Name";
            this.columnHeaderDeviceServiceName.Width = 115;
            // 
            // columnHeaderDeviceDriverBinary
            // 
            this.columnHeaderDeviceDriverBinary.Text = "Device Driver Binary";
            this.columnHeaderDeviceDriverBinary.Width = 82;
            // 
            // columnHeaderDeviceDriverBinaryFileVersion
            // 
            this.columnHeaderDeviceDriverBinaryFileVersion.Text = "Device Driver Binary File Version";
            this.columnHeaderDeviceDriverBinaryFileVersion.Width = 82;
            // 
            // columnHeaderDeviceDriverBinaryProductVersion
            // 
            this.columnHeaderDeviceDriverBinaryProductVersion.Text = "Device Driver Binary Product Version";
            // The last column, index 41, is 192 pixels wide, the widest in the list. Any code that
            // fills sub-items must supply 42 values in the column order above, or the later
            // columns stay empty.
            this.columnHeaderDeviceDriverBinaryProductVersion.Width = 192;
            // 
            // drGroupBoxClassSystemDevicesListProperties
            // 
            this.drGroupBoxClassSystemDevicesListProperties.Controls.Add(this.drPropertyGridClassSystemDevicesListPropertiesList);
            // The properties box on this tab also sets Default, so the arrow replaces the split
            // container's VSplit cursor over it. The Controls.Add above makes its property grid a
            // child.
            this.drGroupBoxClassSystemDevicesListProperties.Cursor = System.Windows.Forms.Cursors.Default;
            this.drGroupBoxClassSystemDevicesListProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSystemDevicesListProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSystemDevicesListProperties.Name = "drGroupBoxClassSystemDevicesListProperties";
            // 323 by 227 comes from Panel2: 873 − 544 − 4 = 325 wide, less the 1-pixel border on
            // each side, with 229 − 2 = 227 tall.
            this.drGroupBoxClassSystemDevicesListProperties.Size = new System.Drawing.Size(323, 227);
            this.drGroupBoxClassSystemDevicesListProperties.TabIndex = 0;
            this.drGroupBoxClassSystemDevicesListProperties.TabStop = false;
            this.drGroupBoxClassSystemDevicesListProperties.TagEx = null;
            this.drGroupBoxClassSystemDevicesListProperties.Text = "Selected Devices Properties:";
            // 
            // drPropertyGridClassSystemDevicesListPropertiesList
            // 
            this.drPropertyGridClassSystemDevicesListPropertiesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassSystemDevicesListPropertiesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassSystemDevicesListPropertiesList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The grid sits at 3,16 with 317 by 208 inside the 323 by 227 box, the same inset as
            // the other properties grid: 3 + 317 + 3 = 323 and 16 + 208 + 3 = 227.
            this.drPropertyGridClassSystemDevicesListPropertiesList.Location = new System.Drawing.Point(3, 16);
            this.drPropertyGridClassSystemDevicesListPropertiesList.Name = "drPropertyGridClassSystemDevicesListPropertiesList";
            this.drPropertyGridClassSystemDevicesListPropertiesList.RestoreLastSelectedProperty = true;
            // SelectedObject null leaves this grid blank until code assigns an object for the
            // selected device row.
            this.drPropertyGridClassSystemDevicesListPropertiesList.SelectedObject = null;
            this.drPropertyGridClassSystemDevicesListPropertiesList.Size = new System.Drawing.Size(317, 208);
            this.drPropertyGridClassSystemDevicesListPropertiesList.TabIndex = 0;
            this.drPropertyGridClassSystemDevicesListPropertiesList.TagEx = null;
            // 
            // tabPageDriversAndServices
            // 
            this.tabPageDriversAndServices.Controls.Add(this.drSplitContainerClassServicesAndDriversListAndProperties);
            // ImageIndex 2 picks the tab icon from the TabControl's ImageList. Tab order on screen
            // follows the TabPages collection, not TabIndex, so TabIndex 2 does not move the tab.
            this.tabPageDriversAndServices.ImageIndex = 2;
            this.tabPageDriversAndServices.Location = new System.Drawing.Point(4, 23);
            this.tabPageDriversAndServices.Name = "tabPageDriversAndServices";
            this.tabPageDriversAndServices.Padding = new System.Windows.Forms.Padding(3);
            // Same 879 by 235 page and Padding 3 as the Devices List tab, so the split container
            // below again gets 873 by 229 at 3,3.
            this.tabPageDriversAndServices.Size = new System.Drawing.Size(879, 235);
            this.tabPageDriversAndServices.TabIndex = 2;
            this.tabPageDriversAndServices.TagEx = null;
            this.tabPageDriversAndServices.Text = "Drivers and Services";
            this.tabPageDriversAndServices.UseVisualStyleBackColor = true;
            // 
            // drSplitContainerClassServicesAndDriversListAndProperties
            // 
            this.drSplitContainerClassServicesAndDriversListAndProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // VSplit over the splitter again. The group boxes below set their own cursors.
            this.drSplitContainerClassServicesAndDriversListAndProperties.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.drSplitContainerClassServicesAndDriversListAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassServicesAndDriversListAndProperties.Location = new System.Drawing.Point(3, 3);
            this.drSplitContainerClassServicesAndDriversListAndProperties.Name = "drSplitContainerClassServicesAndDriversListAndProperties";
            // 
            // drSplitContainerClassServicesAndDriversListAndProperties.Panel1
            // 
            this.drSplitContainerClassServicesAndDriversListAndProperties.Panel1.Controls.Add(this.drGroupBoxClassSystemDriversAndServices);
            // 
            // drSplitContainerClassServicesAndDriversListAndProperties.Panel2
            // 
            this.drSplitContainerClassServicesAndDriversListAndProperties.Panel2.Controls.Add(this.drGroupBoxClassServerAndDriverProperties);
            this.drSplitContainerClassServicesAndDriversListAndProperties.Size = new System.Drawing.Size(873, 229);
            // SplitterDistance 544 matches the Devices List tab, so both tabs split at the same
            // place and yield the same 542 and 323 client widths.
            this.drSplitContainerClassServicesAndDriversListAndProperties.SplitterDistance = 544;
            this.drSplitContainerClassServicesAndDriversListAndProperties.TabIndex = 1;
            this.drSplitContainerClassServicesAndDriversListAndProperties.TagEx = null;
            // 
            // drGroupBoxClassSystemDriversAndServices
            // 
            this.drGroupBoxClassSystemDriversAndServices.Controls.Add(this.drListViewExClassDriversAndServices);
            this.drGroupBoxClassSystemDriversAndServices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drGroupBoxClassSystemDriversAndServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSystemDriversAndServices.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSystemDriversAndServices.Name = "drGroupBoxClassSystemDriversAndServices";
            // 542 by 227 is Panel1's client area after the 1-pixel border, as on the Devices List
            // tab.
            this.drGroupBoxClassSystemDriversAndServices.Size = new System.Drawing.Size(542, 227);
            this.drGroupBoxClassSystemDriversAndServices.TabIndex = 0;
            this.drGroupBoxClassSystemDriversAndServices.TabStop = false;
            this.drGroupBoxClassSystemDriversAndServices.TagEx = null;
            this.drGroupBoxClassSystemDriversAndServices.Text = "System Drivers and Services:";
            // 
            // drListViewExClassDriversAndServices
            // 
            this.drListViewExClassDriversAndServices.AllowColumnReorder = true;
            this.drListViewExClassDriversAndServices.CheckBoxes = true;
            // The service columns get indices 0 for Service Name through 15 for Service Process
            // ID, 16 in all. AllowColumnReorder changes only DisplayIndex, so sub-items must be
            // filled in this index order.
            this.drListViewExClassDriversAndServices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderServiceName,
            this.columnHeaderServiceDisplayName,
            this.columnHeaderServiceDescription,
            this.columnHeaderServiceType,
            this.columnHeaderServiceOpStatus,
            this.columnHeaderServiceAPIType,
            this.columnHeaderServiceStatus,
            this.columnHeaderServiceErrorControl,
            this.columnHeaderServiceAccountName,
            this.columnHeaderServiceDepends,
            this.columnHeaderServiceBinaryPath,
            this.columnHeaderServiceBinaryPathFixed,
            this.columnHeaderServiceBinaryWRPProtection,
            this.columnHeaderServiceBinaryIsFileSigned,
            this.columnHeaderServiceProcess,
            this.columnHeaderServiceProcessID});
            // Right-clicking the service list opens drContextMenuStripClassDriversAndServices,
            // whose entries are configured further down.
            this.drListViewExClassDriversAndServices.ContextMenuStrip = this.drContextMenuStripClassDriversAndServices;
            this.drListViewExClassDriversAndServices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassDriversAndServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassDriversAndServices.DontEraseBackground = false;
            this.drListViewExClassDriversAndServices.DropDownMenuShowAllowed = false;
            // FullRowSelect and HideSelection false keep the whole selected row highlighted while
            // focus moves to the property grid or the context menu.
            this.drListViewExClassDriversAndServices.FullRowSelect = true;
            this.drListViewExClassDriversAndServices.HideSelection = false;
            this.drListViewExClassDriversAndServices.ListViewDescription = null;
            this.drListViewExClassDriversAndServices.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassDriversAndServices.MouseFromMenuClicked = false;
            // With MultiSelect off, moving the selection raises SelectedIndexChanged twice: first
            // with no item selected and then with the new one. The handler must allow an empty
            // SelectedItems collection.
            this.drListViewExClassDriversAndServices.MultiSelect = false;
            this.drListViewExClassDriversAndServices.Name = "drListViewExClassDriversAndServices";
            this.drListViewExClassDriversAndServices.OverrideDoubleClick = true;
            // ShowItemToolTips shows each service row's ToolTipText on hover.
            this.drListViewExClassDriversAndServices.ShowItemToolTips = true;
            this.drListViewExClassDriversAndServices.Size = new System.Drawing.Size(536, 208);
            // Service rows take icons from imageListServiceStatusImages, a different list from the
            // device class images, so the icon index of each row refers to that list.
            this.drListViewExClassDriversAndServices.SmallImageList = this.imageListServiceStatusImages;
            this.drListViewExClassDriversAndServices.TabIndex = 0;
            this.drListViewExClassDriversAndServices.TagEx = null;
            // UseCompatibleStateImageBehavior false matches the device list, so the check boxes in
            // both lists are drawn the same way.
            this.drListViewExClassDriversAndServices.UseCompatibleStateImageBehavior = false;
            // Details view is needed for the 16 columns and the owner-draw header events to take
            // effect.
            this.drListViewExClassDriversAndServices.View = System.Windows.Forms.View.Details;
            // ListView raises DrawColumnHeader and DrawSubItem only while OwnerDraw is true. This
            // method sets OwnerDraw on the device list but not here, so these handlers run only if
            // the control itself turns it on.
            this.drListViewExClassDriversAndServices.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.drListViewExClassDriversAndServices_DrawColumnHeader);
            this.drListViewExClassDriversAndServices.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassDriversAndServices_SelectedIndexChanged);
            // DoubleClick on a row raises its own handler. The device list subscribes no
            // DoubleClick in this method, so the two lists differ here.
            this.drListViewExClassDriversAndServices.DoubleClick += new System.EventHandler(this.drListViewExClassDriversAndServices_DoubleClick);
            // KeyDown runs before the list's default key processing. The handler can stop a key by
            // setting e.Handled.
            this.drListViewExClassDriversAndServices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drListViewExClassDriversAndServices_KeyDown);
            this.drListViewExClassDriversAndServices.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.drListViewExClassDriversAndServices_DrawSubItem);
            // 
            // columnHeaderServiceName
            // 
            this.columnHeaderServiceName.Text = "Service Name";
            // Service Name opens at 147 pixels. With Display Name at 132 and Description at 106,
            // the first three columns take 385 of the 536-pixel list.
            this.columnHeaderServiceName.Width = 147;
            // 
            // columnHeaderServiceDisplayName
            // 
            this.columnHeaderServiceDisplayName.Text = "Service Display Name";
            this.columnHeaderServiceDisplayName.Width = 132;
            // 
            // columnHeaderServiceDescription
            // 
            this.columnHeaderServiceDescription.Text = "Service Description";
            this.columnHeaderServiceDescription.Width = 106;
            // 
            // columnHeaderServiceType
            // 
            this.columnHeaderServiceType.Text = "Service Type";
            this.columnHeaderServiceType.Width = 115;
            // 
            // columnHeaderServiceOpStatus
            // 
            this.columnHeaderServiceOpStatus.Text = "Service Operational Status";
            this.columnHeaderServiceOpStatus.Width = 82;
            // 
            // columnHeaderServiceAPIType
            // 
            this.columnHeaderServiceAPIType.Text = "Service Type Number";
            // This column's header reads "Service Type Number", so its width and header are set
            // independently of the Service Type column before it.
            this.columnHeaderServiceAPIType.Width = 82;
            // 
            // columnHeaderServiceStatus
            // 
            this.columnHeaderServiceStatus.Text = "Service Status";
            this.columnHeaderServiceStatus.Width = 86;
            // 
            // columnHeaderServiceErrorControl
            // 
            this.columnHeaderServiceErrorControl.Text = "Service Error Control";
            this.columnHeaderServiceErrorControl.Width = 82;
            // 
            // columnHeaderServiceAccountName
            // 
            this.columnHeaderServiceAccountName.Text = "Account Name";
            this.columnHeaderServiceAccountName.Width = 82;
            // 
            // columnHeaderServiceDepends
            // 
            this.columnHeaderServiceDepends.Text = "Service Dependencies";
            this.columnHeaderServiceDepends.Width = 82;
            // 
            // columnHeaderServiceBinaryPath
            // 
            this.columnHeaderServiceBinaryPath.Text = "Binary Path";
            // Binary Path is the narrowest service column at 67 pixels, so full paths are cut off
            // until the user widens it.
            this.columnHeaderServiceBinaryPath.Width = 67;
            // 
            // columnHeaderServiceBinaryPathFixed
            // 
            this.columnHeaderServiceBinaryPathFixed.Text = "Fixed Binary Path";
            this.columnHeaderServiceBinaryPathFixed.Width = 82;
            // 
            // columnHeaderServiceBinaryWRPProtection
            // 
            this.columnHeaderServiceBinaryWRPProtection.Text = "Is Binary WRP protected";
            this.columnHeaderServiceBinaryWRPProtection.Width = 82;
            // 
            // columnHeaderServiceBinaryIsFileSigned
            // 
            this.columnHeaderServiceBinaryIsFileSigned.Text = "Is file Signed (X509)";
            this.columnHeaderServiceBinaryIsFileSigned.Width = 82;
            // 
            // columnHeaderServiceProcess
            // 
            this.columnHeaderServiceProcess.Text = "Service Process";
            this.columnHeaderServiceProcess.Width = 82;
            // 
            // columnHeaderServiceProcessID
            // 
            this.columnHeaderServiceProcessID.Text = "Service Process ID";
            // Service Process ID closes the column set at 104 pixels, index 15.
            this.columnHeaderServiceProcessID.Width = 104;
            // 
            // drContextMenuStripClassDriversAndServices
            // 
            this.drContextMenuStripClassDriversAndServices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.servicePropertydrToolStripMenuItemClass,
            this.drToolStripSeparatorClass6,
            this.drToolStripMenuItemClassSelectedServiceCommands,
            this.drToolStripSeparatorClass70,
            this.checkedDriversAndServicesdrToolStripMenuItemClass,
            this.toolStripMenuItem25,
            this.enableToolStripMenuItem,
            this.disableToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.drToolStripSeparatorClass8,
            this.createServiceOrDriverdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass35,
            this.drToolStripMenuItemClassGoToServiceProcess,
            this.drToolStripSeparatorClass71,
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass72,
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion,
            this.toolStripMenuItem23,
            this.drToolStripMenuItemClassRegistryData,
            this.drToolStripSeparatorClass69,
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation,
            this.drToolStripMenuItemClassSaveServiceInformation,
            this.drToolStripSeparatorClass4,
            this.backupBinaryFileForServicedrToolStripMenuItemClass,
            this.drToolStripSeparatorClass42,
            this.openServiceOrDriverLocationdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass33,
            this.copyServiceOrDriverPropertyToolStripMenuItem,
            this.drToolStripMenuItemClassSearchForServicesDrivers,
            this.drToolStripSeparatorClass62,
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem,
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem,
            this.toolStripMenuItem24,
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass,
            this.propertiesToolStripMenuItem});
            // The AddRange just above fixes the 35 entries of the context menu from top to bottom.
            // Moving an entry means moving its line there, and every field listed must already
            // exist.
            this.drContextMenuStripClassDriversAndServices.Name = "drContextMenuStripClassDevicesAndServices";
            // The menu is recorded at 319 by 550, one pixel wider than its 318-pixel items. Its
            // separators are 315 wide.
            this.drContextMenuStripClassDriversAndServices.Size = new System.Drawing.Size(319, 550);
            this.drContextMenuStripClassDriversAndServices.TagEx = null;
            // Opening fires before the menu is shown. Its CancelEventArgs lets the handler set
            // e.Cancel to keep the menu closed, for example when no row applies.
            this.drContextMenuStripClassDriversAndServices.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassDriversAndServices_Opening);
            // 
            // servicePropertydrToolStripMenuItemClass
            // 
            this.servicePropertydrToolStripMenuItemClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The first entry is drawn in bold Tahoma 8.25 with no image, which separates it from
            // the regular entries below.
            this.servicePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.servicePropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.servicePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.servicePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.servicePropertydrToolStripMenuItemClass.Name = "servicePropertydrToolStripMenuItemClass";
            this.servicePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(318, 22);
            this.servicePropertydrToolStripMenuItemClass.TagEx = null;
            this.servicePropertydrToolStripMenuItemClass.Text = "-";
            this.servicePropertydrToolStripMenuItemClass.ToolTipText = "Starting Service";
            // Clicking raises ServiceCommand_Click with this item as sender. The handler name is
            // not tied to this field, so renaming the item leaves the wiring unchanged.
            this.servicePropertydrToolStripMenuItemClass.Click += new System.EventHandler(this.ServiceCommand_Click);
            // 
            // drToolStripSeparatorClass6
            // 
            this.drToolStripSeparatorClass6.Name = "drToolStripSeparatorClass6";
            // drToolStripSeparatorClass6 is 315 by 6 and sits just below the bold first entry.
            this.drToolStripSeparatorClass6.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass6.TagEx = null;
            // 
            // drToolStripMenuItemClassSelectedServiceCommands
            // 
            this.drToolStripMenuItemClassSelectedServiceCommands.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.continueToolStripMenuItem,
            this.restartToolStripMenuItem});
            // The DropDownItems above make Start, Stop, Pause, Continue and Restart a submenu in
            // that order. Hovering this parent item opens it, and it shares the DRServiceStart
            // image with the Start entry.
            this.drToolStripMenuItemClassSelectedServiceCommands.Image = global::DeviceRemover.Properties.Resources.DRServiceStart;
            this.drToolStripMenuItemClassSelectedServiceCommands.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSelectedServiceCommands.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSelectedServiceCommands.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSelectedServiceCommands.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSelectedServiceCommands.Name = "drToolStripMenuItemClassSelectedServiceCommands";
            this.drToolStripMenuItemClassSelectedServiceCommands.Size = new System.Drawing.Size(318, 22);
            this.drToolStripMenuItemClassSelectedServiceCommands.TagEx = null;
            this.drToolStripMenuItemClassSelectedServiceCommands.Text = "Selected Service Commands";
            // The parent's tooltip repeats its caption, "Selected Service Commands".
            this.drToolStripMenuItemClassSelectedServiceCommands.ToolTipText = "Selected Service Commands";
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServiceStart;
            // Start uses the same DRServiceStart image and shared Menu values as its parent item.
            this.startToolStripMenuItem.MenuItemAvailableForUser = true;
            this.startToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.startToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.startToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            // Submenu items are recorded 117 by 22, far narrower than the 318 of the main menu,
            // because the submenu sizes itself from its own short captions.
            this.startToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.startToolStripMenuItem.TagEx = null;
            this.startToolStripMenuItem.Text = "Start";
            // Start's tooltip reads "Starting Service", the same text as the bold first entry's
            // tooltip.
            this.startToolStripMenuItem.ToolTipText = "Starting Service";
        }
    }
}
