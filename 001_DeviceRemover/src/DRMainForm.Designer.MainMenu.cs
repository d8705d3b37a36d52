using DeviceRemover.Properties;
using System.Windows.Forms;

namespace DeviceRemover
{
    partial class DRMainForm
    {
        private void InitializeMainMenu()
        {
            this.fileToolStripMenuItem.MenuItemAvailableForUser = true;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.TagEx = null;
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // startNewDeviceRemoverToolStripMenuItem
            // 
            this.startNewDeviceRemoverToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.startNewDeviceRemoverToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.startNewDeviceRemoverToolStripMenuItem.MenuItemAvailableForUser = true;
            this.startNewDeviceRemoverToolStripMenuItem.Name = "startNewDeviceRemoverToolStripMenuItem";
            this.startNewDeviceRemoverToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.startNewDeviceRemoverToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            this.startNewDeviceRemoverToolStripMenuItem.TagEx = null;
            this.startNewDeviceRemoverToolStripMenuItem.Text = "Start New Device Remover ";
            this.startNewDeviceRemoverToolStripMenuItem.Click += new System.EventHandler(this.startNewDeviceRemoverToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassStartNewDRWithStartupHelper
            // 
            this.drToolStripMenuItemClassStartNewDRWithStartupHelper.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.drToolStripMenuItemClassStartNewDRWithStartupHelper.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassStartNewDRWithStartupHelper.Name = "drToolStripMenuItemClassStartNewDRWithStartupHelper";
            this.drToolStripMenuItemClassStartNewDRWithStartupHelper.Size = new System.Drawing.Size(313, 22);
            this.drToolStripMenuItemClassStartNewDRWithStartupHelper.TagEx = null;
            this.drToolStripMenuItemClassStartNewDRWithStartupHelper.Text = "Start New Device Remover with Startup Helper ...";
            this.drToolStripMenuItemClassStartNewDRWithStartupHelper.Click += new System.EventHandler(this.drToolStripMenuItemClassStartNewDRWithStartupHelper_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(310, 6);
            this.toolStripMenuItem12.TagEx = null;
            // 
            // printDevices
            // 
            this.printDevices.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            this.printDevices.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.printDevices.MenuItemAvailableForUser = true;
            this.printDevices.Name = "printDevices";
            this.printDevices.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printDevices.Size = new System.Drawing.Size(313, 22);
            this.printDevices.TagEx = null;
            this.printDevices.Text = "Print Device Tree";
            this.printDevices.Click += new System.EventHandler(this.printDevices_Click);
            // 
            // exportDevicesListToolStripMenuItem
            // 
            this.exportDevicesListToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.exportDevicesListToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exportDevicesListToolStripMenuItem.MenuItemAvailableForUser = true;
            this.exportDevicesListToolStripMenuItem.Name = "exportDevicesListToolStripMenuItem";
            this.exportDevicesListToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.exportDevicesListToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            this.exportDevicesListToolStripMenuItem.TagEx = null;
            this.exportDevicesListToolStripMenuItem.Text = "Export Devices Tree...";
            this.exportDevicesListToolStripMenuItem.Click += new System.EventHandler(this.exportDevicesListToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(310, 6);
            this.toolStripMenuItem6.TagEx = null;
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exitToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.exitToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exitToolStripMenuItem.MenuItemAvailableForUser = true;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            this.exitToolStripMenuItem.TagEx = null;
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // devicesToolStripMenuItem
            // 
            this.devicesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.removeSelectedToolStripMenuItem,
    this.toolStripMenuItem10,
    this.removeAllCheckedToolStripMenuItem,
    this.toolStripMenuItem14,
    this.triggerHardwareDetectionToolStripMenuItem,
    this.drToolStripSeparatorClass37,
    this.handleDeviceEventsdrToolStripMenuItemClass});
            this.devicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.devicesToolStripMenuItem.Name = "devicesToolStripMenuItem";
            this.devicesToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.devicesToolStripMenuItem.TagEx = null;
            this.devicesToolStripMenuItem.Text = "&Devices";
            // 
            // removeSelectedToolStripMenuItem
            // 
            this.removeSelectedToolStripMenuItem.Enabled = false;
            this.removeSelectedToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRRemoveSelectedSmall;
            this.removeSelectedToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeSelectedToolStripMenuItem.MenuItemAvailableForUser = true;
            this.removeSelectedToolStripMenuItem.Name = "removeSelectedToolStripMenuItem";
            this.removeSelectedToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.removeSelectedToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.removeSelectedToolStripMenuItem.TagEx = null;
            this.removeSelectedToolStripMenuItem.Text = "Remove selected";
            this.removeSelectedToolStripMenuItem.Click += new System.EventHandler(this.removeSelectedToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(269, 6);
            this.toolStripMenuItem10.TagEx = null;
            // 
            // removeAllCheckedToolStripMenuItem
            // 
            this.removeAllCheckedToolStripMenuItem.Enabled = false;
            this.removeAllCheckedToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRRemoveAllSelectedSmall;
            this.removeAllCheckedToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeAllCheckedToolStripMenuItem.MenuItemAvailableForUser = true;
            this.removeAllCheckedToolStripMenuItem.Name = "removeAllCheckedToolStripMenuItem";
            this.removeAllCheckedToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Back) | System.Windows.Forms.Keys.Space)
                                               | System.Windows.Forms.Keys.MButton)
                                              | System.Windows.Forms.Keys.RButton)));
            this.removeAllCheckedToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.removeAllCheckedToolStripMenuItem.TagEx = null;
            this.removeAllCheckedToolStripMenuItem.Text = "Remove all checked";
            this.removeAllCheckedToolStripMenuItem.Click += new System.EventHandler(this.removeAllCheckedToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(269, 6);
            this.toolStripMenuItem14.TagEx = null;
            // 
            // triggerHardwareDetectionToolStripMenuItem
            // 
            this.triggerHardwareDetectionToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.triggerHardwareDetectionToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.triggerHardwareDetectionToolStripMenuItem.MenuItemAvailableForUser = true;
            this.triggerHardwareDetectionToolStripMenuItem.Name = "triggerHardwareDetectionToolStripMenuItem";
            this.triggerHardwareDetectionToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.H)));
            this.triggerHardwareDetectionToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.triggerHardwareDetectionToolStripMenuItem.TagEx = null;
            this.triggerHardwareDetectionToolStripMenuItem.Text = "Trigger Hardware Detection";
            this.triggerHardwareDetectionToolStripMenuItem.Click += new System.EventHandler(this.triggerHardwareDetectionToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass37
            // 
            this.drToolStripSeparatorClass37.Name = "drToolStripSeparatorClass37";
            this.drToolStripSeparatorClass37.Size = new System.Drawing.Size(269, 6);
            this.drToolStripSeparatorClass37.TagEx = null;
            this.drToolStripSeparatorClass37.Visible = false;
            // 
            // handleDeviceEventsdrToolStripMenuItemClass
            // 
            this.handleDeviceEventsdrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.block_WM_DEVICECHANGE_drToolStripMenuItemClass,
    this.drToolStripSeparatorClass38,
    this.block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass,
    this.block_DBT_CONFIGCHANGED_drToolStripMenuItemClass,
    this.block_DBT_CUSTOMEVENT_drToolStripMenuItemClass,
    this.block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass,
    this.block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass,
    this.block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass,
    this.block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass,
    this.block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass,
    this.block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass,
    this.block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass,
    this.block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass,
    this.block_DBT_USERDEFINED_drToolStripMenuItemClass});
            this.handleDeviceEventsdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRHandleDeviceEvents;
            this.handleDeviceEventsdrToolStripMenuItemClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.handleDeviceEventsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.handleDeviceEventsdrToolStripMenuItemClass.Name = "handleDeviceEventsdrToolStripMenuItemClass";
            this.handleDeviceEventsdrToolStripMenuItemClass.Size = new System.Drawing.Size(272, 22);
            this.handleDeviceEventsdrToolStripMenuItemClass.TagEx = null;
            this.handleDeviceEventsdrToolStripMenuItemClass.Text = "Handle Hardware Events";
            this.handleDeviceEventsdrToolStripMenuItemClass.Visible = false;
            // 
            // block_WM_DEVICECHANGE_drToolStripMenuItemClass
            // 
            this.block_WM_DEVICECHANGE_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_WM_DEVICECHANGE_drToolStripMenuItemClass.Name = "block_WM_DEVICECHANGE_drToolStripMenuItemClass";
            this.block_WM_DEVICECHANGE_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_WM_DEVICECHANGE_drToolStripMenuItemClass.TagEx = null;
            this.block_WM_DEVICECHANGE_drToolStripMenuItemClass.Text = "Block all WM_DEVICECHANGE Messages";
            this.block_WM_DEVICECHANGE_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass38
            // 
            this.drToolStripSeparatorClass38.Name = "drToolStripSeparatorClass38";
            this.drToolStripSeparatorClass38.Size = new System.Drawing.Size(276, 6);
            this.drToolStripSeparatorClass38.TagEx = null;
            // 
            // block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass
            // 
            this.block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass.Name = "block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass";
            this.block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass.Text = "Block DBT_CONFIGCHANGECANCELED";
            this.block_DBT_CONFIGCHANGECANCELED_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_CONFIGCHANGED_drToolStripMenuItemClass
            // 
            this.block_DBT_CONFIGCHANGED_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_CONFIGCHANGED_drToolStripMenuItemClass.Name = "block_DBT_CONFIGCHANGED_drToolStripMenuItemClass";
            this.block_DBT_CONFIGCHANGED_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_CONFIGCHANGED_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_CONFIGCHANGED_drToolStripMenuItemClass.Text = "Bock DBT_CONFIGCHANGED";
            this.block_DBT_CONFIGCHANGED_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_CUSTOMEVENT_drToolStripMenuItemClass
            // 
            this.block_DBT_CUSTOMEVENT_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_CUSTOMEVENT_drToolStripMenuItemClass.Name = "block_DBT_CUSTOMEVENT_drToolStripMenuItemClass";
            this.block_DBT_CUSTOMEVENT_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_CUSTOMEVENT_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_CUSTOMEVENT_drToolStripMenuItemClass.Text = "Block DBT_CUSTOMEVENT";
            this.block_DBT_CUSTOMEVENT_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass
            // 
            this.block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass.Name = "block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass";
            this.block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass.Text = "Block DBT_DEVICEARRIVAL";
            this.block_DBT_DEVICEARRIVAL_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass
            // 
            this.block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass.Name = "block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass";
            this.block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass.Text = "Block DBT_DEVICEQUERYREMOVE";
            this.block_DBT_DEVICEQUERYREMOVE_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass
            // 
            this.block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass.Name = "block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass";
            this.block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass.Text = "Block DBT_DEVICEQUERYREMOVEFAILED";
            this.block_DBT_DEVICEQUERYREMOVEFAILED_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass
            // 
            this.block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass.Name = "block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass";
            this.block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass.Text = "Block DBT_DEVICEREMOVECOMPLETE";
            this.block_DBT_DEVICEREMOVECOMPLETE_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass
            // 
            this.block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass.Name = "block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass";
            this.block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass.Text = "Block DBT_DEVICEREMOVEPENDING";
            this.block_DBT_DEVICEREMOVEPENDING_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass
            // 
            this.block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass.Name = "block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass";
            this.block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass.Text = "Block DBT_DEVICETYPESPECIFIC";
            this.block_DBT_DEVICETYPESPECIFIC_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass
            // 
            this.block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass.Name = "block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass";
            this.block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass.Text = "Block DBT_DEVNODES_CHANGED";
            this.block_DBT_DEVNODES_CHANGED_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass
            // 
            this.block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass.Name = "block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass";
            this.block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass.Text = "Block DBT_QUERYCHANGECONFIG";
            this.block_DBT_QUERYCHANGECONFIG_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // block_DBT_USERDEFINED_drToolStripMenuItemClass
            // 
            this.block_DBT_USERDEFINED_drToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.block_DBT_USERDEFINED_drToolStripMenuItemClass.Name = "block_DBT_USERDEFINED_drToolStripMenuItemClass";
            this.block_DBT_USERDEFINED_drToolStripMenuItemClass.Size = new System.Drawing.Size(279, 22);
            this.block_DBT_USERDEFINED_drToolStripMenuItemClass.TagEx = null;
            this.block_DBT_USERDEFINED_drToolStripMenuItemClass.Text = "Block DBT_USERDEFINED";
            this.block_DBT_USERDEFINED_drToolStripMenuItemClass.Click += new System.EventHandler(this.blockEventsdrToolStripMenuItemClass_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.checkAllDevicesToolStripMenuItem,
    this.unCheckAllDevicesToolStripMenuItem,
    this.toolStripMenuItem19,
    this.searchForDeviceToolStripMenuItem,
    this.drToolStripMenuItemClassFindServiceOrDriver});
            this.editToolStripMenuItem.MenuItemAvailableForUser = true;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(36, 20);
            this.editToolStripMenuItem.TagEx = null;
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // checkAllDevicesToolStripMenuItem
            // 
            this.checkAllDevicesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCheckAll;
            this.checkAllDevicesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkAllDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.checkAllDevicesToolStripMenuItem.Name = "checkAllDevicesToolStripMenuItem";
            this.checkAllDevicesToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.checkAllDevicesToolStripMenuItem.TagEx = null;
            this.checkAllDevicesToolStripMenuItem.Text = "Check All Devices";
            this.checkAllDevicesToolStripMenuItem.Click += new System.EventHandler(this.checkAllDevicesToolStripMenuItem_Click);
            // 
            // unCheckAllDevicesToolStripMenuItem
            // 
            this.unCheckAllDevicesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRUnCheckAll;
            this.unCheckAllDevicesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.unCheckAllDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.unCheckAllDevicesToolStripMenuItem.Name = "unCheckAllDevicesToolStripMenuItem";
            this.unCheckAllDevicesToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.unCheckAllDevicesToolStripMenuItem.TagEx = null;
            this.unCheckAllDevicesToolStripMenuItem.Text = "UnCheck All Devices";
            this.unCheckAllDevicesToolStripMenuItem.Click += new System.EventHandler(this.unCheckAllDevicesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(258, 6);
            this.toolStripMenuItem19.TagEx = null;
            // 
            // searchForDeviceToolStripMenuItem
            // 
            this.searchForDeviceToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.searchForDeviceToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchForDeviceToolStripMenuItem.MenuItemAvailableForUser = true;
            this.searchForDeviceToolStripMenuItem.Name = "searchForDeviceToolStripMenuItem";
            this.searchForDeviceToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.searchForDeviceToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.searchForDeviceToolStripMenuItem.TagEx = null;
            this.searchForDeviceToolStripMenuItem.Text = "Search for Device ...";
            this.searchForDeviceToolStripMenuItem.CheckedChanged +=
                new System.EventHandler(this.searchForDeviceToolStripMenuItem_CheckedChanged);
            this.searchForDeviceToolStripMenuItem.Click += new System.EventHandler(this.searchForDeviceToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassFindServiceOrDriver
            // 
            this.drToolStripMenuItemClassFindServiceOrDriver.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drToolStripMenuItemClassFindServiceOrDriver.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFindServiceOrDriver.Name = "drToolStripMenuItemClassFindServiceOrDriver";
            this.drToolStripMenuItemClassFindServiceOrDriver.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.F)));
            this.drToolStripMenuItemClassFindServiceOrDriver.Size = new System.Drawing.Size(261, 22);
            this.drToolStripMenuItemClassFindServiceOrDriver.TagEx = null;
            this.drToolStripMenuItemClassFindServiceOrDriver.Text = "Search for Service/Driver";
            this.drToolStripMenuItemClassFindServiceOrDriver.CheckedChanged +=
                new System.EventHandler(this.drToolStripMenuItemClassFindServiceOrDriver_CheckedChanged);
            this.drToolStripMenuItemClassFindServiceOrDriver.Click +=
                new System.EventHandler(this.drToolStripMenuItemClassFindServiceOrDriver_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.treeViewModeToolStripMenuItem,
    this.listViewModeToolStripMenuItem,
    this.drToolStripMenuItemClassServiceDriverListViewMode,
    this.drToolStripMenuItemClassInMemoryLoadedDriversMode,
    this.drToolStripMenuItemClassSystemProcessesAndHandles,
    this.toolStripMenuItem13,
    this.topmostToolStripMenuItem,
    this.gridlinesToolStripMenuItem,
    this.drToolStripMenuItemClassDontShowToolTips,
    this.sendDeviceRemoverToTrayToolStripMenuItem,
    this.toolStripMenuItem1,
    this.deviceEventsLogToolStripMenuItem,
    this.deviceRemoverLogfilesArchiveToolStripMenuItem,
    this.showSystemPowerEventsInLogWindowToolStripMenuItem,
    this.toolStripMenuItem2,
    this.reloadDevicesListToolStripMenuItem,
    this.toolStripMenuItem3,
    this.deviceRemoverDevicesDisplayModeToolStripMenuItem,
    this.toolStripMenuItem4,
    this.autoscrollMessagesWindowToolStripMenuItem,
    this.updateDevicesListOnDeviceChangesToolStripMenuItem});
            this.viewToolStripMenuItem.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewToolStripMenuItem.MenuItemAvailableForUser = true;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.viewToolStripMenuItem.TagEx = null;
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // treeViewModeToolStripMenuItem
            // 
            this.treeViewModeToolStripMenuItem.Checked = true;
            this.treeViewModeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.treeViewModeToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRDeviceTree;
            this.treeViewModeToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.treeViewModeToolStripMenuItem.MenuItemAvailableForUser = true;
            this.treeViewModeToolStripMenuItem.Name = "treeViewModeToolStripMenuItem";
            this.treeViewModeToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.T)));
            this.treeViewModeToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.treeViewModeToolStripMenuItem.TagEx = null;
            this.treeViewModeToolStripMenuItem.Text = "Devices Tree View Mode";
            this.treeViewModeToolStripMenuItem.Click += new System.EventHandler(this.treeViewModeToolStripMenuItem_Click);
            // 
            // listViewModeToolStripMenuItem
            // 
            this.listViewModeToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRRefreshList;
            this.listViewModeToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listViewModeToolStripMenuItem.MenuItemAvailableForUser = true;
            this.listViewModeToolStripMenuItem.Name = "listViewModeToolStripMenuItem";
            this.listViewModeToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.L)));
            this.listViewModeToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.listViewModeToolStripMenuItem.TagEx = null;
            this.listViewModeToolStripMenuItem.Text = "Devices List View Mode";
            this.listViewModeToolStripMenuItem.Click += new System.EventHandler(this.listViewModeToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassServiceDriverListViewMode
            // 
            this.drToolStripMenuItemClassServiceDriverListViewMode.Image = global::DeviceRemover.Properties.Resources.DRServicesAndDrivers;
            this.drToolStripMenuItemClassServiceDriverListViewMode.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassServiceDriverListViewMode.Name = "drToolStripMenuItemClassServiceDriverListViewMode";
            this.drToolStripMenuItemClassServiceDriverListViewMode.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.S)));
            this.drToolStripMenuItemClassServiceDriverListViewMode.Size = new System.Drawing.Size(352, 22);
            this.drToolStripMenuItemClassServiceDriverListViewMode.TagEx = null;
            this.drToolStripMenuItemClassServiceDriverListViewMode.Text = "Service/Driver List View Mode";
            this.drToolStripMenuItemClassServiceDriverListViewMode.Click +=
                new System.EventHandler(this.drToolStripMenuItemClassServiceDriverListViewMode_Click);
            // 
            // drToolStripMenuItemClassInMemoryLoadedDriversMode
            // 
            this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Image = global::DeviceRemover.Properties.Resources.DRServices;
            this.drToolStripMenuItemClassInMemoryLoadedDriversMode.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Name = "drToolStripMenuItemClassInMemoryLoadedDriversMode";
            this.drToolStripMenuItemClassInMemoryLoadedDriversMode.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.M)));
            this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Size = new System.Drawing.Size(352, 22);
            this.drToolStripMenuItemClassInMemoryLoadedDriversMode.TagEx = null;
            this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Text = "Memory Loaded Drivers Mode";
            this.drToolStripMenuItemClassInMemoryLoadedDriversMode.Click +=
                new System.EventHandler(this.drToolStripMenuItemClassInMemoryLoadedDriversMode_Click);
            // 
            // drToolStripMenuItemClassSystemProcessesAndHandles
            // 
            this.drToolStripMenuItemClassSystemProcessesAndHandles.Image = global::DeviceRemover.Properties.Resources.DRProcessesAndHandles;
            this.drToolStripMenuItemClassSystemProcessesAndHandles.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSystemProcessesAndHandles.Name = "drToolStripMenuItemClassSystemProcessesAndHandles";
            this.drToolStripMenuItemClassSystemProcessesAndHandles.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.P)));
            this.drToolStripMenuItemClassSystemProcessesAndHandles.Size = new System.Drawing.Size(352, 22);
            this.drToolStripMenuItemClassSystemProcessesAndHandles.TagEx = null;
            this.drToolStripMenuItemClassSystemProcessesAndHandles.Text = "System Processes and Handles";
            this.drToolStripMenuItemClassSystemProcessesAndHandles.Click +=
                new System.EventHandler(this.drToolStripMenuItemClassSystemProcessesAndHandles_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(349, 6);
            this.toolStripMenuItem13.TagEx = null;
            // 
            // topmostToolStripMenuItem
            // 
            this.topmostToolStripMenuItem.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.topmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
            // 
            // gridlinesToolStripMenuItem
            // 
            this.gridlinesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRGridlines;
            this.gridlinesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gridlinesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.gridlinesToolStripMenuItem.Name = "gridlinesToolStripMenuItem";
            this.gridlinesToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.gridlinesToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.gridlinesToolStripMenuItem.TagEx = null;
            this.gridlinesToolStripMenuItem.Text = "Gridlines";
            this.gridlinesToolStripMenuItem.Click += new System.EventHandler(this.gridlinesToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassDontShowToolTips
            // 
            this.drToolStripMenuItemClassDontShowToolTips.Image = global::DeviceRemover.Properties.Resources.DRNoToolTip;
            this.drToolStripMenuItemClassDontShowToolTips.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassDontShowToolTips.Name = "drToolStripMenuItemClassDontShowToolTips";
            this.drToolStripMenuItemClassDontShowToolTips.Size = new System.Drawing.Size(352, 22);
            this.drToolStripMenuItemClassDontShowToolTips.TagEx = null;
            this.drToolStripMenuItemClassDontShowToolTips.Text = "Dont Show Tool Tips for Devices";
            this.drToolStripMenuItemClassDontShowToolTips.Click += new System.EventHandler(this.drToolStripMenuItemClassDontShowToolTips_Click);
            // 
            // sendDeviceRemoverToTrayToolStripMenuItem
            // 
            this.sendDeviceRemoverToTrayToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRArrowDown;
            this.sendDeviceRemoverToTrayToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendDeviceRemoverToTrayToolStripMenuItem.MenuItemAvailableForUser = true;
            this.sendDeviceRemoverToTrayToolStripMenuItem.Name = "sendDeviceRemoverToTrayToolStripMenuItem";
            this.sendDeviceRemoverToTrayToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.N)));
            this.sendDeviceRemoverToTrayToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.sendDeviceRemoverToTrayToolStripMenuItem.TagEx = null;
            this.sendDeviceRemoverToTrayToolStripMenuItem.Text = "Send Device Remover to Tray";
            this.sendDeviceRemoverToTrayToolStripMenuItem.Click += new System.EventHandler(this.sendDeviceRemoverToTrayToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(349, 6);
            this.toolStripMenuItem1.TagEx = null;
            // 
            // deviceEventsLogToolStripMenuItem
            // 
            this.deviceEventsLogToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRDeviceEventsLog;
            this.deviceEventsLogToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceEventsLogToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deviceEventsLogToolStripMenuItem.Name = "deviceEventsLogToolStripMenuItem";
            this.deviceEventsLogToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.deviceEventsLogToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.deviceEventsLogToolStripMenuItem.TagEx = null;
            this.deviceEventsLogToolStripMenuItem.Text = "Device Events Log Window";
            this.deviceEventsLogToolStripMenuItem.CheckedChanged +=
                new System.EventHandler(this.deviceEventsLogToolStripMenuItem_CheckedChanged);
            this.deviceEventsLogToolStripMenuItem.Click += new System.EventHandler(this.deviceEventsLogToolStripMenuItem_Click);
            // 
            // deviceRemoverLogfilesArchiveToolStripMenuItem
            // 
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRArchive;
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.Name = "deviceRemoverLogfilesArchiveToolStripMenuItem";
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.TagEx = null;
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.Text = "Device Remover Logfiles Archive ";
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.CheckedChanged +=
                new System.EventHandler(this.deviceRemoverLogfilesArchiveToolStripMenuItem_CheckedChanged);
            this.deviceRemoverLogfilesArchiveToolStripMenuItem.Click +=
                new System.EventHandler(this.deviceRemoverLogfilesArchiveToolStripMenuItem_Click);
            // 
            // showSystemPowerEventsInLogWindowToolStripMenuItem
            // 
            this.showSystemPowerEventsInLogWindowToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRPowerEvent;
            this.showSystemPowerEventsInLogWindowToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showSystemPowerEventsInLogWindowToolStripMenuItem.Name = "showSystemPowerEventsInLogWindowToolStripMenuItem";
            this.showSystemPowerEventsInLogWindowToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.E)));
            this.showSystemPowerEventsInLogWindowToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.showSystemPowerEventsInLogWindowToolStripMenuItem.TagEx = null;
            this.showSystemPowerEventsInLogWindowToolStripMenuItem.Text = "Show System Power Events in Log-Window";
            this.showSystemPowerEventsInLogWindowToolStripMenuItem.Click +=
                new System.EventHandler(this.showSystemPowerEventsInLogWindowToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(349, 6);
            this.toolStripMenuItem2.TagEx = null;
            // 
            // reloadDevicesListToolStripMenuItem
            // 
            this.reloadDevicesListToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.reloadDevicesListToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.reloadDevicesListToolStripMenuItem.MenuItemAvailableForUser = true;
            this.reloadDevicesListToolStripMenuItem.Name = "reloadDevicesListToolStripMenuItem";
            this.reloadDevicesListToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.reloadDevicesListToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.reloadDevicesListToolStripMenuItem.TagEx = null;
            this.reloadDevicesListToolStripMenuItem.Text = "Reload Devices Tree";
            this.reloadDevicesListToolStripMenuItem.Click += new System.EventHandler(this.reloadDevicesListToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(349, 6);
            this.toolStripMenuItem3.TagEx = null;
            // 
            // deviceRemoverDevicesDisplayModeToolStripMenuItem
            // 
            this.deviceRemoverDevicesDisplayModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.showAllDevicesAndDeviceClassesToolStripMenuItem,
    this.showAllDevicesToolStripMenuItem,
    this.showOnlyPresentDevicesToolStripMenuItem,
    this.showOnlyHiddendettachedDevicesToolStripMenuItem});
            this.deviceRemoverDevicesDisplayModeToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.deviceRemoverDevicesDisplayModeToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceRemoverDevicesDisplayModeToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deviceRemoverDevicesDisplayModeToolStripMenuItem.Name = "deviceRemoverDevicesDisplayModeToolStripMenuItem";
            this.deviceRemoverDevicesDisplayModeToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.deviceRemoverDevicesDisplayModeToolStripMenuItem.TagEx = null;
            this.deviceRemoverDevicesDisplayModeToolStripMenuItem.Text = "Device Remover Devices Display Mode";
            // 
            // showAllDevicesAndDeviceClassesToolStripMenuItem
            // 
            this.showAllDevicesAndDeviceClassesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showAllDevicesAndDeviceClassesToolStripMenuItem.Name = "showAllDevicesAndDeviceClassesToolStripMenuItem";
            this.showAllDevicesAndDeviceClassesToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.E)));
            this.showAllDevicesAndDeviceClassesToolStripMenuItem.Size = new System.Drawing.Size(430, 22);
            this.showAllDevicesAndDeviceClassesToolStripMenuItem.TagEx = null;
            this.showAllDevicesAndDeviceClassesToolStripMenuItem.Text = "Show all on System detected Devices + Classes (TreeView)";
            this.showAllDevicesAndDeviceClassesToolStripMenuItem.Click +=
                new System.EventHandler(this.showAllDevicesAndDeviceClassesToolStripMenuItem_Click);
            // 
            // showAllDevicesToolStripMenuItem
            // 
            this.showAllDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showAllDevicesToolStripMenuItem.Name = "showAllDevicesToolStripMenuItem";
            this.showAllDevicesToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.A)));
            this.showAllDevicesToolStripMenuItem.Size = new System.Drawing.Size(430, 22);
            this.showAllDevicesToolStripMenuItem.TagEx = null;
            this.showAllDevicesToolStripMenuItem.Text = "Show all on System detected Devices";
            this.showAllDevicesToolStripMenuItem.Click += new System.EventHandler(this.showAllDevicesToolStripMenuItem_Click);
            // 
            // showOnlyPresentDevicesToolStripMenuItem
            // 
            this.showOnlyPresentDevicesToolStripMenuItem.Checked = true;
            this.showOnlyPresentDevicesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showOnlyPresentDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showOnlyPresentDevicesToolStripMenuItem.Name = "showOnlyPresentDevicesToolStripMenuItem";
            this.showOnlyPresentDevicesToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.P)));
            this.showOnlyPresentDevicesToolStripMenuItem.Size = new System.Drawing.Size(430, 22);
            this.showOnlyPresentDevicesToolStripMenuItem.TagEx = null;
            this.showOnlyPresentDevicesToolStripMenuItem.Text = "Show only physically present Devices";
            this.showOnlyPresentDevicesToolStripMenuItem.Click += new System.EventHandler(this.showOnlyPresentDevicesToolStripMenuItem_Click_1);
            // 
            // showOnlyHiddendettachedDevicesToolStripMenuItem
            // 
            this.showOnlyHiddendettachedDevicesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.showOnlyHiddendettachedDevicesToolStripMenuItem.Name = "showOnlyHiddendettachedDevicesToolStripMenuItem";
            this.showOnlyHiddendettachedDevicesToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.D)));
            this.showOnlyHiddendettachedDevicesToolStripMenuItem.Size = new System.Drawing.Size(430, 22);
            this.showOnlyHiddendettachedDevicesToolStripMenuItem.TagEx = null;
            this.showOnlyHiddendettachedDevicesToolStripMenuItem.Text = "Show only hidden/detached Devices";
            this.showOnlyHiddendettachedDevicesToolStripMenuItem.Click +=
                new System.EventHandler(this.showOnlyHiddendetachedDevicesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(349, 6);
            this.toolStripMenuItem4.TagEx = null;
            // 
            // autoscrollMessagesWindowToolStripMenuItem
            // 
            this.autoscrollMessagesWindowToolStripMenuItem.Checked = true;
            this.autoscrollMessagesWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoscrollMessagesWindowToolStripMenuItem.MenuItemAvailableForUser = true;
            this.autoscrollMessagesWindowToolStripMenuItem.Name = "autoscrollMessagesWindowToolStripMenuItem";
            this.autoscrollMessagesWindowToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                                               | System.Windows.Forms.Keys.A)));
            this.autoscrollMessagesWindowToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.autoscrollMessagesWindowToolStripMenuItem.TagEx = null;
            this.autoscrollMessagesWindowToolStripMenuItem.Text = "Autoscroll Messages Window";
            this.autoscrollMessagesWindowToolStripMenuItem.Click +=
                new System.EventHandler(this.autoscrollMessagesWindowToolStripMenuItem_Click);
            // 
            // updateDevicesListOnDeviceChangesToolStripMenuItem
            // 
            this.updateDevicesListOnDeviceChangesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.updateDevicesListOnDeviceChangesToolStripMenuItem.Name = "updateDevicesListOnDeviceChangesToolStripMenuItem";
            this.updateDevicesListOnDeviceChangesToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.updateDevicesListOnDeviceChangesToolStripMenuItem.Size = new System.Drawing.Size(352, 22);
            this.updateDevicesListOnDeviceChangesToolStripMenuItem.TagEx = null;
            this.updateDevicesListOnDeviceChangesToolStripMenuItem.Text = "Update Devices List on Device Changes";
            this.updateDevicesListOnDeviceChangesToolStripMenuItem.Click +=
                new System.EventHandler(this.updateDevicesListOnDeviceChangesToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.applicationToolStripMenuItem,
    this.systemToolStripMenuItem,
    this.drToolStripMenuItemClassPlugIns,
    this.userDefinedToolsdrToolStripMenuItemClass,
    this.toolStripMenuItem28,
    this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.MenuItemAvailableForUser = true;
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.toolsToolStripMenuItem.TagEx = null;
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // applicationToolStripMenuItem
            // 
            this.applicationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.generateNativeImageToolStripMenuItem,
    this.drToolStripMenuItemClassScratchPad,
    this.drToolStripSeparatorClass5,
    this.forceApplicationTerminationToolStripMenuItem,
    this.toolStripMenuItem21,
    this.openDRLogfilesFolderdrToolStripMenuItemClass,
    this.openDRExeFolderToolStripMenuItemClass,
    this.openDRConfigFileFolderdrToolStripMenuItemClass,
    this.drToolStripMenuItemClassShowApplicationFileProperties,
    this.drToolStripSeparatorClass7,
    this.restartsServiceControllingApplicationToolStripMenuItem,
    this.verinfodbgToolStripMenuItem,
    this.verinfoVersionInformationApplicationdrToolStripMenuItemClass,
    this.deviceRemoverCleanupToolStripMenuItem,
    this.drToolStripMenuItemClassDeviceRemoverStartupHelper,
    this.deviceRemoverFilePackerdrToolStripMenuItemClass,
    this.drToolStripSeparatorClass12,
    this.deleteAllExtractedToolsdrToolStripMenuItemClass});
            this.applicationToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.applicationToolStripMenuItem.MenuItemAvailableForUser = true;
            this.applicationToolStripMenuItem.Name = "applicationToolStripMenuItem";
            this.applicationToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.applicationToolStripMenuItem.TagEx = null;
            this.applicationToolStripMenuItem.Text = "Application";
            // 
            // generateNativeImageToolStripMenuItem
            // 
            this.generateNativeImageToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRGenerate;
            this.generateNativeImageToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.generateNativeImageToolStripMenuItem.MenuItemAvailableForUser = true;
            this.generateNativeImageToolStripMenuItem.Name = "generateNativeImageToolStripMenuItem";
            this.generateNativeImageToolStripMenuItem.Size = new System.Drawing.Size(317, 22);
            this.generateNativeImageToolStripMenuItem.TagEx = null;
            this.generateNativeImageToolStripMenuItem.Text = "Generate Native Image ...";
            this.generateNativeImageToolStripMenuItem.Click += new System.EventHandler(this.generateNativeImageToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassScratchPad
            // 
            this.drToolStripMenuItemClassScratchPad.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassScratchPad.Name = "drToolStripMenuItemClassScratchPad";
            this.drToolStripMenuItemClassScratchPad.Size = new System.Drawing.Size(317, 22);
            this.drToolStripMenuItemClassScratchPad.TagEx = null;
            this.drToolStripMenuItemClassScratchPad.Text = "Quick Text Scratch Pad ...";
            this.drToolStripMenuItemClassScratchPad.Click += new System.EventHandler(this.drToolStripMenuItemClassScratchPad_Click);
            // 
            // drToolStripSeparatorClass5
            // 
            this.drToolStripSeparatorClass5.Name = "drToolStripSeparatorClass5";
            this.drToolStripSeparatorClass5.Size = new System.Drawing.Size(314, 6);
            this.drToolStripSeparatorClass5.TagEx = null;
            // 
            // forceApplicationTerminationToolStripMenuItem
            // 
            this.forceApplicationTerminationToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCriticalError;
            this.forceApplicationTerminationToolStripMenuItem.MenuItemAvailableForUser = true;
            this.forceApplicationTerminationToolStripMenuItem.Name = "forceApplicationTerminationToolStripMenuItem";
            this.forceApplicationTerminationToolStripMenuItem.Size = new System.Drawing.Size(317, 22);
            this.forceApplicationTerminationToolStripMenuItem.TagEx = null;
            this.forceApplicationTerminationToolStripMenuItem.Text = "Force Application Termination ...";
            this.forceApplicationTerminationToolStripMenuItem.Click +=
                new System.EventHandler(this.forceApplicationTerminationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(314, 6);
            this.toolStripMenuItem21.TagEx = null;
            // 
            // openDRLogfilesFolderdrToolStripMenuItemClass
            // 
            this.openDRLogfilesFolderdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenSelectedFolder;
            this.openDRLogfilesFolderdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openDRLogfilesFolderdrToolStripMenuItemClass.Name = "openDRLogfilesFolderdrToolStripMenuItemClass";
            this.openDRLogfilesFolderdrToolStripMenuItemClass.Size = new System.Drawing.Size(317, 22);
            this.openDRLogfilesFolderdrToolStripMenuItemClass.TagEx = null;
            this.openDRLogfilesFolderdrToolStripMenuItemClass.Text = "Open Device Remover Logfiles Folder";
            this.openDRLogfilesFolderdrToolStripMenuItemClass.Click += new System.EventHandler(this.openDRLogfilesFolderdrToolStripMenuItemClass_Click);
            // 
            // openDRExeFolderToolStripMenuItemClass
            // 
            this.openDRExeFolderToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenSelectedFolder;
            this.openDRExeFolderToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openDRExeFolderToolStripMenuItemClass.Name = "openDRExeFolderToolStripMenuItemClass";
            this.openDRExeFolderToolStripMenuItemClass.Size = new System.Drawing.Size(317, 22);
            this.openDRExeFolderToolStripMenuItemClass.TagEx = null;
            this.openDRExeFolderToolStripMenuItemClass.Text = "Open Device Remover Exe Folder";
            this.openDRExeFolderToolStripMenuItemClass.Click += new System.EventHandler(this.openDRExeFolderToolStripMenuItemClass_Click);
            // 
            // openDRConfigFileFolderdrToolStripMenuItemClass
            // 
            this.openDRConfigFileFolderdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenSelectedFolder;
            this.openDRConfigFileFolderdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openDRConfigFileFolderdrToolStripMenuItemClass.Name = "openDRConfigFileFolderdrToolStripMenuItemClass";
            this.openDRConfigFileFolderdrToolStripMenuItemClass.Size = new System.Drawing.Size(317, 22);
            this.openDRConfigFileFolderdrToolStripMenuItemClass.TagEx = null;
            this.openDRConfigFileFolderdrToolStripMenuItemClass.Text = "Open Device Remover Configuration File Folder";
            this.openDRConfigFileFolderdrToolStripMenuItemClass.Click +=
                new System.EventHandler(this.openDRConfigFileFolderdrToolStripMenuItemClass_Click);
            // 
            // drToolStripMenuItemClassShowApplicationFileProperties
            // 
            this.drToolStripMenuItemClassShowApplicationFileProperties.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.drToolStripMenuItemClassShowApplicationFileProperties.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassShowApplicationFileProperties.Name = "drToolStripMenuItemClassShowApplicationFileProperties";
            this.drToolStripMenuItemClassShowApplicationFileProperties.Size = new System.Drawing.Size(317, 22);
            this.drToolStripMenuItemClassShowApplicationFileProperties.TagEx = null;
            this.drToolStripMenuItemClassShowApplicationFileProperties.Text = "Show Device Remover Exe File Properties ...";
            this.drToolStripMenuItemClassShowApplicationFileProperties.Click +=
                new System.EventHandler(this.drToolStripMenuItemClassShowApplicationFileProperties_Click);
            // 
            // drToolStripSeparatorClass7
            // 
            this.drToolStripSeparatorClass7.Name = "drToolStripSeparatorClass7";
            this.drToolStripSeparatorClass7.Size = new System.Drawing.Size(314, 6);
            this.drToolStripSeparatorClass7.TagEx = null;
            // 
            // restartsServiceControllingApplicationToolStripMenuItem
            // 
            this.restartsServiceControllingApplicationToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServiceStart;
            this.restartsServiceControllingApplicationToolStripMenuItem.MenuItemAvailableForUser = true;
            this.restartsServiceControllingApplicationToolStripMenuItem.Name = "restartsServiceControllingApplicationToolStripMenuItem";
            this.restartsServiceControllingApplicationToolStripMenuItem.Size = new System.Drawing.Size(317, 22);
            this.restartsServiceControllingApplicationToolStripMenuItem.TagEx = null;
            this.restartsServiceControllingApplicationToolStripMenuItem.Text = "restarts - Service Controlling Application";
            this.restartsServiceControllingApplicationToolStripMenuItem.Click +=
                new System.EventHandler(this.restartsServiceControllingApplicationToolStripMenuItem_Click);
            // 
            // verinfodbgToolStripMenuItem
            // 
            this.verinfodbgToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.verinfodbgToolStripMenuItem.MenuItemAvailableForUser = true;
            this.verinfodbgToolStripMenuItem.Name = "verinfodbgToolStripMenuItem";
            this.verinfodbgToolStripMenuItem.Size = new System.Drawing.Size(317, 22);
            this.verinfodbgToolStripMenuItem.TagEx = null;
            this.verinfodbgToolStripMenuItem.Text = "verinfodbg - Debug Output Monitor ...";
            this.verinfodbgToolStripMenuItem.Click += new System.EventHandler(this.verinfodbgToolStripMenuItem_Click);
            // 
            // verinfoVersionInformationApplicationdrToolStripMenuItemClass
            // 
            this.verinfoVersionInformationApplicationdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.verinfoVersionInformationApplicationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.verinfoVersionInformationApplicationdrToolStripMenuItemClass.Name = "verinfoVersionInformationApplicationdrToolStripMenuItemClass";
            this.verinfoVersionInformationApplicationdrToolStripMenuItemClass.Size = new System.Drawing.Size(317, 22);
            this.verinfoVersionInformationApplicationdrToolStripMenuItemClass.TagEx = null;
            this.verinfoVersionInformationApplicationdrToolStripMenuItemClass.Text = "verinfo - Version Information Application";
            this.verinfoVersionInformationApplicationdrToolStripMenuItemClass.Click +=
                new System.EventHandler(this.verinfoVersionInformationApplicationdrToolStripMenuItemClass_Click);
            // 
            // deviceRemoverCleanupToolStripMenuItem
            // 
            this.deviceRemoverCleanupToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTools;
            this.deviceRemoverCleanupToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deviceRemoverCleanupToolStripMenuItem.Name = "deviceRemoverCleanupToolStripMenuItem";
            this.deviceRemoverCleanupToolStripMenuItem.Size = new System.Drawing.Size(317, 22);
            this.deviceRemoverCleanupToolStripMenuItem.TagEx = null;
            this.deviceRemoverCleanupToolStripMenuItem.Text = "Device Remover Cleanup - DR Cleanup Application";
            this.deviceRemoverCleanupToolStripMenuItem.Click += new System.EventHandler(this.deviceRemoverCleanupToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassDeviceRemoverStartupHelper
            // 
            this.drToolStripMenuItemClassDeviceRemoverStartupHelper.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.drToolStripMenuItemClassDeviceRemoverStartupHelper.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassDeviceRemoverStartupHelper.Name = "drToolStripMenuItemClassDeviceRemoverStartupHelper";
            this.drToolStripMenuItemClassDeviceRemoverStartupHelper.Size = new System.Drawing.Size(317, 22);
            this.drToolStripMenuItemClassDeviceRemoverStartupHelper.TagEx = null;
            this.drToolStripMenuItemClassDeviceRemoverStartupHelper.Text = "Device Remover Startup Helper";
            this.drToolStripMenuItemClassDeviceRemoverStartupHelper.Click +=
                new System.EventHandler(this.drToolStripMenuItemClassDeviceRemoverStartupHelper_Click);
            // 
            // deviceRemoverFilePackerdrToolStripMenuItemClass
            // 
            this.deviceRemoverFilePackerdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRPackedFile;
            this.deviceRemoverFilePackerdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.deviceRemoverFilePackerdrToolStripMenuItemClass.Name = "deviceRemoverFilePackerdrToolStripMenuItemClass";
            this.deviceRemoverFilePackerdrToolStripMenuItemClass.Size = new System.Drawing.Size(317, 22);
            this.deviceRemoverFilePackerdrToolStripMenuItemClass.TagEx = null;
            this.deviceRemoverFilePackerdrToolStripMenuItemClass.Text = "Device Remover File Packer";
            this.deviceRemoverFilePackerdrToolStripMenuItemClass.Click +=
                new System.EventHandler(this.deviceRemoverFilePackerdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass12
            // 
            this.drToolStripSeparatorClass12.Name = "drToolStripSeparatorClass12";
            this.drToolStripSeparatorClass12.Size = new System.Drawing.Size(314, 6);
            this.drToolStripSeparatorClass12.TagEx = null;
            // 
            // deleteAllExtractedToolsdrToolStripMenuItemClass
            // 
            this.deleteAllExtractedToolsdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.deleteAllExtractedToolsdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.deleteAllExtractedToolsdrToolStripMenuItemClass.Name = "deleteAllExtractedToolsdrToolStripMenuItemClass";
            this.deleteAllExtractedToolsdrToolStripMenuItemClass.Size = new System.Drawing.Size(317, 22);
            this.deleteAllExtractedToolsdrToolStripMenuItemClass.TagEx = null;
            this.deleteAllExtractedToolsdrToolStripMenuItemClass.Text = "Delete all extracted Application Tools ...";
            this.deleteAllExtractedToolsdrToolStripMenuItemClass.Click +=
                new System.EventHandler(this.deleteAllExtractedToolsdrToolStripMenuItemClass_Click);
            // 
            // systemToolStripMenuItem
            // 
            this.systemToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.windowsShutdownToolStripMenuItem,
    this.toolStripMenuItem16,
    this.hardwareRegistryHivesToolStripMenuItem,
    this.drToolStripMenuItemClassOpenSystemFolders,
    this.drToolStripMenuItemClassShowMountedDevices,
    this.showFilteredDevicesdrToolStripMenuItemClass,
    this.showDevicePowerStatesdrToolStripMenuItemClass,
    this.drToolStripMenuItemClassPnPAndServicesManagerKeys,
    this.showWMIWQLIterfacedrToolStripMenuItemClass,
    this.drToolStripSeparatorClass34,
    this.ExtendedToolsdrToolStripMenuItemClass,
    this.toolStripMenuItem26,
    this.backupAllCurrentDisplayModeDeviceDriversDRToolStripMenuItemClass,
    this.backupAllDriversToolStripMenuItem,
    this.windowsBackupApplicationToolStripMenuItem,
    this.createSystemRestorePointdrToolStripMenuItemClass,
    this.systemRestorePointToolStripMenuItem,
    this.drToolStripSeparatorClass6,
    this.windowsControlPanelApplicationsToolStripMenuItem,
    this.drToolStripSeparatorClass10,
    this.windowsRunDialogdrToolStripMenuItemClass,
    this.windowsCommandPromptdrToolStripMenuItemClass,
    this.windowsTaskManagerToolStripMenuItem,
    this.driverVerifierToolStripMenuItem,
    this.signatureVerifierToolStripMenuItem,
    this.softwareAppletToolStripMenuItem,
    this.windowsDeviceManagerToolStripMenuItem,
    this.openRegistryEditorToolStripMenuItem,
    this.addNewDeviceToolStripMenuItem,
    this.hardwareAssistantdrToolStripMenuItemClass,
    this.computerManagementConsoleToolStripMenuItem,
    this.servicesManagementConsoledrToolStripMenuItemClass,
    this.systemConfigurationToolStripMenuItem,
    this.systemInformationToolStripMenuItem,
    this.microsoftManagementConsoledrToolStripMenuItemClass,
    this.openNotepadToolStripMenuItem});
            this.systemToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSystem;
            this.systemToolStripMenuItem.MenuItemAvailableForUser = true;
            this.systemToolStripMenuItem.Name = "systemToolStripMenuItem";
            this.systemToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.systemToolStripMenuItem.TagEx = null;
            this.systemToolStripMenuItem.Text = "&System";
            // 
            // windowsShutdownToolStripMenuItem
            // 
            this.windowsShutdownToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.lockWorkstationToolStripMenuItem,
    this.logOffToolStripMenuItem,
    this.hibernateToolStripMenuItem,
    this.standbyToolStripMenuItem,
    this.rebootRestartAppsToolStripMenuItem,
    this.rebootToolStripMenuItem,
    this.poweroffToolStripMenuItem,
    this.shutdownToolStripMenuItem});
            this.windowsShutdownToolStripMenuItem.MenuItemAvailableForUser = true;
            this.windowsShutdownToolStripMenuItem.Name = "windowsShutdownToolStripMenuItem";
            this.windowsShutdownToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.windowsShutdownToolStripMenuItem.TagEx = null;
            this.windowsShutdownToolStripMenuItem.Text = "Windows Shutdown";
            // 
            // lockWorkstationToolStripMenuItem
            // 
            this.lockWorkstationToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            this.lockWorkstationToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lockWorkstationToolStripMenuItem.MenuItemAvailableForUser = true;
            this.lockWorkstationToolStripMenuItem.Name = "lockWorkstationToolStripMenuItem";
            this.lockWorkstationToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.lockWorkstationToolStripMenuItem.Tag = "67";
            this.lockWorkstationToolStripMenuItem.TagEx = null;
            this.lockWorkstationToolStripMenuItem.Text = "Lock Workstation";
            this.lockWorkstationToolStripMenuItem.Click += new System.EventHandler(this.lockWorkstationToolStripMenuItem_Click);
            // 
            // logOffToolStripMenuItem
            // 
            this.logOffToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
            this.logOffToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.logOffToolStripMenuItem.MenuItemAvailableForUser = true;
            this.logOffToolStripMenuItem.Name = "logOffToolStripMenuItem";
            this.logOffToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.logOffToolStripMenuItem.Tag = "0";
            this.logOffToolStripMenuItem.TagEx = null;
            this.logOffToolStripMenuItem.Text = "Logoff";
            this.logOffToolStripMenuItem.Click += new System.EventHandler(this.shutdownToolStripMenuItem_Click);
            // 
            // hibernateToolStripMenuItem
            // 
            this.hibernateToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRWarning;
        }
    }
}
