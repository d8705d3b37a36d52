/*
 * Sets up the service and driver commands, the checked-items submenu, the registry submenu, the
 * selected-service properties pane and the memory-loaded-drivers tab of the main form. Nearly
 * every single-service command, including the three registry entries and Properties, reports to
 * the shared ServiceCommand_Click handler. The nine Tag-carrying entries of the checked-items
 * submenu report to MultipleServicesOperation_Click and carry an upper-case operation word in Tag.
 * The remaining commands each get their own handler. The method only assigns properties and wires
 * events on fields of the form, so those fields must already hold constructed objects when it
 * runs, or the first dereference throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeviceRemover.Forms {
    internal sealed partial class DRMainForm : DeviceRemover.Classes.DRBaseForm {
        /// <summary>
        /// Works through the controls one block at a time: set properties, then attach the Click
        /// handler. Parent menus get their children through DropDownItems.AddRange, and containers
        /// get theirs through Controls.Add. Because it only wires objects that already exist,
        /// calling it twice attaches every handler twice, and each click would then run its handler
        /// twice.
        /// </summary>
        void InitializeServicesMenuAndLoadedDrivers() {
            // Start joins Stop, Pause, Continue, Restart, Enable, Disable, Delete, Properties and
            // the three registry entries on ServiceCommand_Click. That one handler therefore has
            // to tell the senders apart, and none of these single-service items sets a Tag in this
            // method.
            this.startToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // stopToolStripMenuItem
            //
            this.stopToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServiceStop;
            // Every menu item whose properties are set in this method marks itself available to
            // the user. Every item also leaves MenuItemPrivilegedCommandTypeStrings and TagEx
            // null. Only the privilege-related pair below ever varies.
            this.stopToolStripMenuItem.MenuItemAvailableForUser = true;
            // Not privileged, with the GenericPrivilegedCommand type. Each menu item in this
            // method uses this combination except the Services Management MMC SnapIn entry, which
            // is the only one flagged as privileged.
            this.stopToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.stopToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.stopToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            // Stop, Pause, Continue and Restart all use 117 by 22. The Enable, Disable and Delete
            // entries further down, and the other top-level entries, use 318 by 22, so these four
            // belong to a narrower menu than the 318-wide list.
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.stopToolStripMenuItem.TagEx = null;
            this.stopToolStripMenuItem.Text = "Stop";
            // The tooltip is worded as an ongoing action ("Stopping Service"), not as the caption.
            // The same pattern holds for Pause, Restart, Enable, Disable and Delete. Continue uses
            // "Continue Service" instead.
            this.stopToolStripMenuItem.ToolTipText = "Stopping Service";
            // Stop has no Tag and no handler of its own. Whatever ServiceCommand_Click does for
            // Stop, it must work out from the sender object itself.
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // pauseToolStripMenuItem
            //
            this.pauseToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServicePause;
            // Pause gets the DRServicePause image, assigned on the line above. The checked-items
            // Pause entry further down reuses that same resource.
            this.pauseToolStripMenuItem.MenuItemAvailableForUser = true;
            this.pauseToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.pauseToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.pauseToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.pauseToolStripMenuItem.TagEx = null;
            this.pauseToolStripMenuItem.Text = "Pause";
            this.pauseToolStripMenuItem.ToolTipText = "Pausing Service";
            // Pause is routed through the shared single-service handler as well. Adding a new
            // single-service command here means ServiceCommand_Click must also learn to recognise
            // the new sender.
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // continueToolStripMenuItem
            //
            this.continueToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServiceStart;
            // Continue shows DRServiceStart, the same image as the checked-items Start and
            // Continue entries. The icon alone does not tell Start and Continue apart in these
            // menus.
            this.continueToolStripMenuItem.MenuItemAvailableForUser = true;
            this.continueToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.continueToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.continueToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.continueToolStripMenuItem.Name = "continueToolStripMenuItem";
            this.continueToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.continueToolStripMenuItem.TagEx = null;
            this.continueToolStripMenuItem.Text = "Continue";
            this.continueToolStripMenuItem.ToolTipText = "Continue Service";
            // Continue is wired to the shared single-service handler, like Stop and Pause.
            this.continueToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // restartToolStripMenuItem
            //
            this.restartToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServices;
            // Restart reuses DRServices, which is also the image of the "Checked Services and/or
            // Drivers" parent entry and of the checked-items Restart entry.
            this.restartToolStripMenuItem.MenuItemAvailableForUser = true;
            this.restartToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.restartToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.restartToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.restartToolStripMenuItem.TagEx = null;
            this.restartToolStripMenuItem.Text = "Restart";
            this.restartToolStripMenuItem.ToolTipText = "Restarting Service";
            // Restart completes the group of single-service state commands that all feed
            // ServiceCommand_Click.
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // drToolStripSeparatorClass70
            //
            this.drToolStripSeparatorClass70.Name = "drToolStripSeparatorClass70";
            // Separators in the wide menu are 315 by 6. That is 3 pixels narrower than the
            // 318-wide items around them, and the same gap appears between the 171-wide submenu
            // items and their 168-wide separators.
            this.drToolStripSeparatorClass70.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass70.TagEx = null;
            //
            // checkedDriversAndServicesdrToolStripMenuItemClass
            //
            this.checkedDriversAndServicesdrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sdStartdrToolStripMenuItemClass,
            this.sdStopdrToolStripMenuItemClass,
            this.sdPausedrToolStripMenuItemClass,
            this.sdContinuedrToolStripMenuItemClass,
            this.sdRestartdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass18,
            this.sdInterrogatedrToolStripMenuItemClass,
            this.drToolStripSeparatorClass15,
            this.sdEnabledrToolStripMenuItemClass,
            this.sdDisabledrToolStripMenuItemClass,
            this.drToolStripSeparatorClass16,
            this.sdDeletedrToolStripMenuItemClass,
            this.drToolStripSeparatorClass17,
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass});
            // AddRange fixes the display order of the submenu: five state commands, Interrogate,
            // Enable/Disable, Delete, then "Uncheck all Checked", set apart by four separators,
            // for 14 entries in all. Reordering this array reorders the menu the user sees.
            this.checkedDriversAndServicesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRServices;
            this.checkedDriversAndServicesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.checkedDriversAndServicesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.checkedDriversAndServicesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.checkedDriversAndServicesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.checkedDriversAndServicesdrToolStripMenuItemClass.Name = "checkedDriversAndServicesdrToolStripMenuItemClass";
            this.checkedDriversAndServicesdrToolStripMenuItemClass.Size = new System.Drawing.Size(318, 22);
            this.checkedDriversAndServicesdrToolStripMenuItemClass.TagEx = null;
            // This parent entry gets no Click handler in this method. Its purpose here is to open
            // the drop-down of checked-item operations assembled above.
            this.checkedDriversAndServicesdrToolStripMenuItemClass.Text = "Checked Services and/or Drivers";
            //
            // sdStartdrToolStripMenuItemClass
            //
            this.sdStartdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRServiceStart;
            this.sdStartdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdStartdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdStartdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdStartdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdStartdrToolStripMenuItemClass.Name = "sdStartdrToolStripMenuItemClass";
            // Entries inside the checked-items submenu are 171 by 22, and its separators are 168
            // by 6. The submenu is sized independently of the 318-wide menu that contains its
            // parent.
            this.sdStartdrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // The Tag holds the upper-case word START. Any code that compares the Tag against
            // fixed strings has to change together with this value.
            this.sdStartdrToolStripMenuItemClass.Tag = "START";
            this.sdStartdrToolStripMenuItemClass.TagEx = null;
            this.sdStartdrToolStripMenuItemClass.Text = "Start";
            // All nine Tag-carrying entries of this submenu (Start through Delete) share
            // MultipleServicesOperation_Click. The shared handler and the distinct upper-case Tag
            // on each one are what set these entries apart from the single-service commands.
            this.sdStartdrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // sdStopdrToolStripMenuItemClass
            //
            this.sdStopdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRServiceStop;
            this.sdStopdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdStopdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdStopdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdStopdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdStopdrToolStripMenuItemClass.Name = "sdStopdrToolStripMenuItemClass";
            this.sdStopdrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // STOP is paired with the Stop caption, so the Tag and the Text agree apart from case.
            this.sdStopdrToolStripMenuItemClass.Tag = "STOP";
            this.sdStopdrToolStripMenuItemClass.TagEx = null;
            this.sdStopdrToolStripMenuItemClass.Text = "Stop";
            // Same shared multi-item handler as Start. Stop is told apart from Start here only by
            // its Tag, name, caption and image.
            this.sdStopdrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // sdPausedrToolStripMenuItemClass
            //
            this.sdPausedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRServicePause;
            this.sdPausedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdPausedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdPausedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdPausedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdPausedrToolStripMenuItemClass.Name = "sdPausedrToolStripMenuItemClass";
            this.sdPausedrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // PAUSE continues the one-word, upper-case Tag scheme used by every operation entry in
            // this submenu.
            this.sdPausedrToolStripMenuItemClass.Tag = "PAUSE";
            this.sdPausedrToolStripMenuItemClass.TagEx = null;
            this.sdPausedrToolStripMenuItemClass.Text = "Pause";
            this.sdPausedrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // sdContinuedrToolStripMenuItemClass
            //
            this.sdContinuedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRServiceStart;
            this.sdContinuedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdContinuedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdContinuedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdContinuedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdContinuedrToolStripMenuItemClass.Name = "sdContinuedrToolStripMenuItemClass";
            this.sdContinuedrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // CONTINUE shares the DRServiceStart image with Start. Here too the Tag, not the icon,
            // is what differs between the two entries.
            this.sdContinuedrToolStripMenuItemClass.Tag = "CONTINUE";
            this.sdContinuedrToolStripMenuItemClass.TagEx = null;
            this.sdContinuedrToolStripMenuItemClass.Text = "Continue";
            this.sdContinuedrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // sdRestartdrToolStripMenuItemClass
            //
            this.sdRestartdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRServices;
            this.sdRestartdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdRestartdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdRestartdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdRestartdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdRestartdrToolStripMenuItemClass.Name = "sdRestartdrToolStripMenuItemClass";
            this.sdRestartdrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // RESTART is the last of the five state operations. After it,
            // drToolStripSeparatorClass18 splits off the Interrogate entry.
            this.sdRestartdrToolStripMenuItemClass.Tag = "RESTART";
            this.sdRestartdrToolStripMenuItemClass.TagEx = null;
            this.sdRestartdrToolStripMenuItemClass.Text = "Restart";
            this.sdRestartdrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // drToolStripSeparatorClass18
            //
            this.drToolStripSeparatorClass18.Name = "drToolStripSeparatorClass18";
            // Submenu separators are 168 wide to match the 171-wide submenu items, not the 315
            // width used in the outer menu.
            this.drToolStripSeparatorClass18.Size = new System.Drawing.Size(168, 6);
            this.drToolStripSeparatorClass18.TagEx = null;
            //
            // sdInterrogatedrToolStripMenuItemClass
            //
            this.sdInterrogatedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRServiceUnknown;
            // Interrogate shows DRServiceUnknown, the same image used by the Properties entry near
            // the end of the service menu.
            this.sdInterrogatedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdInterrogatedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdInterrogatedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdInterrogatedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdInterrogatedrToolStripMenuItemClass.Name = "sdInterrogatedrToolStripMenuItemClass";
            this.sdInterrogatedrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // INTERROGATE is the only operation placed between two separators, so it stands alone
            // in the submenu.
            this.sdInterrogatedrToolStripMenuItemClass.Tag = "INTERROGATE";
            this.sdInterrogatedrToolStripMenuItemClass.TagEx = null;
            this.sdInterrogatedrToolStripMenuItemClass.Text = "Interrogate";
            this.sdInterrogatedrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // drToolStripSeparatorClass15
            //
            this.drToolStripSeparatorClass15.Name = "drToolStripSeparatorClass15";
            this.drToolStripSeparatorClass15.Size = new System.Drawing.Size(168, 6);
            this.drToolStripSeparatorClass15.TagEx = null;
            //
            // sdEnabledrToolStripMenuItemClass
            //
            this.sdEnabledrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRStart;
            this.sdEnabledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdEnabledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdEnabledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdEnabledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdEnabledrToolStripMenuItemClass.Name = "sdEnabledrToolStripMenuItemClass";
            this.sdEnabledrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // ENABLE is paired with the DRStart image. The single-service Enable entry uses that
            // image as well.
            this.sdEnabledrToolStripMenuItemClass.Tag = "ENABLE";
            this.sdEnabledrToolStripMenuItemClass.TagEx = null;
            this.sdEnabledrToolStripMenuItemClass.Text = "Enable";
            this.sdEnabledrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // sdDisabledrToolStripMenuItemClass
            //
            this.sdDisabledrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRStop;
            this.sdDisabledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdDisabledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdDisabledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdDisabledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdDisabledrToolStripMenuItemClass.Name = "sdDisabledrToolStripMenuItemClass";
            this.sdDisabledrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // DISABLE is paired with DRStop, matching the single-service Disable entry.
            this.sdDisabledrToolStripMenuItemClass.Tag = "DISABLE";
            this.sdDisabledrToolStripMenuItemClass.TagEx = null;
            this.sdDisabledrToolStripMenuItemClass.Text = "Disable";
            this.sdDisabledrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // drToolStripSeparatorClass16
            //
            this.drToolStripSeparatorClass16.Name = "drToolStripSeparatorClass16";
            this.drToolStripSeparatorClass16.Size = new System.Drawing.Size(168, 6);
            this.drToolStripSeparatorClass16.TagEx = null;
            //
            // sdDeletedrToolStripMenuItemClass
            //
            this.sdDeletedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            // Delete shows DRExit. The single-service Delete, Terminate Process and Mark Binary
            // entries reuse that same image.
            this.sdDeletedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdDeletedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdDeletedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdDeletedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdDeletedrToolStripMenuItemClass.Name = "sdDeletedrToolStripMenuItemClass";
            this.sdDeletedrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // DELETE is the last Tag-carrying operation in the submenu and is fenced off by
            // separators on both sides.
            this.sdDeletedrToolStripMenuItemClass.Tag = "DELETE";
            this.sdDeletedrToolStripMenuItemClass.TagEx = null;
            this.sdDeletedrToolStripMenuItemClass.Text = "Delete";
            // Delete goes to the same multi-item handler as the other eight operations. Nothing in
            // these properties marks it as different, apart from its Tag and caption.
            this.sdDeletedrToolStripMenuItemClass.Click += new System.EventHandler(this.MultipleServicesOperation_Click);
            //
            // drToolStripSeparatorClass17
            //
            this.drToolStripSeparatorClass17.Name = "drToolStripSeparatorClass17";
            this.drToolStripSeparatorClass17.Size = new System.Drawing.Size(168, 6);
            this.drToolStripSeparatorClass17.TagEx = null;
            //
            // sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass
            //
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRUnCheckAll;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Name = "sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass";
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Size = new System.Drawing.Size(171, 22);
            // "Uncheck all Checked" has no Tag. It is the only entry of this submenu with its own
            // Click handler, so MultipleServicesOperation_Click is never raised by it.
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.TagEx = null;
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Text = "Uncheck all Checked";
            this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass.Click += new System.EventHandler(this.sdUncheckAllCheckedServiceAndDevicesdrToolStripMenuItemClass_Click);
            //
            // toolStripMenuItem25
            //
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            // This entry carries the 315 by 6 size used by the separators of the outer menu. It
            // sits between the checked-items submenu and the single-service Enable entry.
            this.toolStripMenuItem25.Size = new System.Drawing.Size(315, 6);
            this.toolStripMenuItem25.TagEx = null;
            //
            // enableToolStripMenuItem
            //
            this.enableToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRStart;
            this.enableToolStripMenuItem.MenuItemAvailableForUser = true;
            this.enableToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.enableToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.enableToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            // Enable, Disable and Delete use the full 318 width of the outer menu, unlike the
            // 117-wide Stop, Pause, Continue and Restart.
            this.enableToolStripMenuItem.Size = new System.Drawing.Size(318, 22);
            this.enableToolStripMenuItem.TagEx = null;
            this.enableToolStripMenuItem.Text = "Enable";
            this.enableToolStripMenuItem.ToolTipText = "Enabling Service";
            // Enable goes to the shared single-service handler. Its image and caption repeat those
            // of the checked-items Enable, but the routing differs.
            this.enableToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // disableToolStripMenuItem
            //
            this.disableToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRStop;
            this.disableToolStripMenuItem.MenuItemAvailableForUser = true;
            this.disableToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.disableToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.disableToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.disableToolStripMenuItem.Name = "disableToolStripMenuItem";
            this.disableToolStripMenuItem.Size = new System.Drawing.Size(318, 22);
            this.disableToolStripMenuItem.TagEx = null;
            this.disableToolStripMenuItem.Text = "Disable";
            this.disableToolStripMenuItem.ToolTipText = "Disabling Service";
            // Disable likewise goes to ServiceCommand_Click. Only the checked-items Disable uses
            // MultipleServicesOperation_Click with a Tag.
            this.disableToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // deleteToolStripMenuItem
            //
            this.deleteToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.deleteToolStripMenuItem.MenuItemAvailableForUser = true;
            this.deleteToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.deleteToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deleteToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(318, 22);
            this.deleteToolStripMenuItem.TagEx = null;
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.ToolTipText = "Deleting Service";
            // Delete in this menu acts through the shared single-service handler, while Delete in
            // the checked-items submenu acts through the Tag-based handler.
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // drToolStripSeparatorClass8
            //
            this.drToolStripSeparatorClass8.Name = "drToolStripSeparatorClass8";
            this.drToolStripSeparatorClass8.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass8.TagEx = null;
            //
            // createServiceOrDriverdrToolStripMenuItemClass
            //
            this.createServiceOrDriverdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCreateServiceDriver;
            this.createServiceOrDriverdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.createServiceOrDriverdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.createServiceOrDriverdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.createServiceOrDriverdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.createServiceOrDriverdrToolStripMenuItemClass.Name = "createServiceOrDriverdrToolStripMenuItemClass";
            this.createServiceOrDriverdrToolStripMenuItemClass.Size = new System.Drawing.Size(318, 22);
            this.createServiceOrDriverdrToolStripMenuItemClass.TagEx = null;
            this.createServiceOrDriverdrToolStripMenuItemClass.Text = "Create Service/Driver Entry ...";
            // Creating a new service or driver entry has its own handler and is not part of the
            // ServiceCommand_Click group.
            this.createServiceOrDriverdrToolStripMenuItemClass.Click += new System.EventHandler(this.createServiceOrDriverdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass35
            //
            this.drToolStripSeparatorClass35.Name = "drToolStripSeparatorClass35";
            this.drToolStripSeparatorClass35.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass35.TagEx = null;
            //
            // drToolStripMenuItemClassGoToServiceProcess
            //
            this.drToolStripMenuItemClassGoToServiceProcess.Image = global::DeviceRemover.Properties.Resources.DRProcessesAndHandles;
            this.drToolStripMenuItemClassGoToServiceProcess.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassGoToServiceProcess.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassGoToServiceProcess.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassGoToServiceProcess.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassGoToServiceProcess.Name = "drToolStripMenuItemClassGoToServiceProcess";
            this.drToolStripMenuItemClassGoToServiceProcess.Size = new System.Drawing.Size(318, 22);
            this.drToolStripMenuItemClassGoToServiceProcess.TagEx = null;
            this.drToolStripMenuItemClassGoToServiceProcess.Text = "Go to Process";
            // "Go to Process" uses the DRProcessesAndHandles image and a dedicated handler.
            this.drToolStripMenuItemClassGoToServiceProcess.Click += new System.EventHandler(this.drToolStripMenuItemClassGoToServiceProcess_Click);
            //
            // drToolStripSeparatorClass71
            //
            this.drToolStripSeparatorClass71.Name = "drToolStripSeparatorClass71";
            this.drToolStripSeparatorClass71.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass71.TagEx = null;
            //
            // terminateServiceOrDriverProcessdrToolStripMenuItemClass
            //
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Name = "terminateServiceOrDriverProcessdrToolStripMenuItemClass";
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Size = new System.Drawing.Size(318, 22);
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.TagEx = null;
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Text = "Terminate Process";
            // Terminate Process has a dedicated handler and the DRExit image, and it is still
            // flagged as a non-privileged generic command.
            this.terminateServiceOrDriverProcessdrToolStripMenuItemClass.Click += new System.EventHandler(this.terminateServiceOrDriverProcessdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass72
            //
            this.drToolStripSeparatorClass72.Name = "drToolStripSeparatorClass72";
            this.drToolStripSeparatorClass72.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass72.TagEx = null;
            //
            // drToolStripMenuItemClassMarkServiceExecutableForDeletion
            //
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.Name = "drToolStripMenuItemClassMarkServiceExecutableForDeletion";
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.Size = new System.Drawing.Size(318, 22);
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.TagEx = null;
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.Text = "Mark Binary for Boot Time Deletion ...";
            // Boot-time deletion marking is wired to its own handler. It is one of three entries
            // in this menu that display DRExit.
            this.drToolStripMenuItemClassMarkServiceExecutableForDeletion.Click += new System.EventHandler(this.drToolStripMenuItemClassMarkServiceExecutableForDeletion_Click);
            //
            // toolStripMenuItem23
            //
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new System.Drawing.Size(315, 6);
            this.toolStripMenuItem23.TagEx = null;
            //
            // drToolStripMenuItemClassRegistryData
            //
            this.drToolStripMenuItemClassRegistryData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openRegistryKeyForToolStripMenuItem,
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass,
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass});
            // The registry parent sets no Image and no Click handler. It only groups the three
            // registry entries added through AddRange just above.
            this.drToolStripMenuItemClassRegistryData.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassRegistryData.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassRegistryData.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassRegistryData.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassRegistryData.Name = "drToolStripMenuItemClassRegistryData";
            this.drToolStripMenuItemClassRegistryData.Size = new System.Drawing.Size(318, 22);
            this.drToolStripMenuItemClassRegistryData.TagEx = null;
            this.drToolStripMenuItemClassRegistryData.Text = "Registry Data Operations";
            //
            // openRegistryKeyForToolStripMenuItem
            //
            this.openRegistryKeyForToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openRegistryKeyForToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openRegistryKeyForToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openRegistryKeyForToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openRegistryKeyForToolStripMenuItem.Name = "openRegistryKeyForToolStripMenuItem";
            // The registry entries are 195 by 22. That is their own submenu width, independent of
            // the 318-wide outer menu and the 171-wide checked-items submenu.
            this.openRegistryKeyForToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.openRegistryKeyForToolStripMenuItem.TagEx = null;
            this.openRegistryKeyForToolStripMenuItem.Text = "Open Registry Key for";
            // "Open Registry Key for" is handled by ServiceCommand_Click. The shared handler
            // therefore covers registry actions as well as service state changes.
            this.openRegistryKeyForToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // exportSerOrDrvRegistryDatadrToolStripMenuItemClass
            //
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Name = "exportSerOrDrvRegistryDatadrToolStripMenuItemClass";
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Size = new System.Drawing.Size(195, 22);
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.TagEx = null;
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Text = "Export Registry Data for";
            // Exporting registry data is another sender that ServiceCommand_Click has to
            // distinguish from the service state commands.
            this.exportSerOrDrvRegistryDatadrToolStripMenuItemClass.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // showRegistryDetailsSerOrDrvdrToolStripMenuItemClass
            //
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Name = "showRegistryDetailsSerOrDrvdrToolStripMenuItemClass";
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(195, 22);
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.TagEx = null;
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Text = "Show Registry Details for";
            // Showing registry details is the third registry entry on the shared handler. None of
            // the three carries a Tag or an image.
            this.showRegistryDetailsSerOrDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // drToolStripSeparatorClass69
            //
            this.drToolStripSeparatorClass69.Name = "drToolStripSeparatorClass69";
            this.drToolStripSeparatorClass69.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass69.TagEx = null;
            //
            // drToolStripMenuItemClassPrintDriverOrServiceInformation
            //
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Name = "drToolStripMenuItemClassPrintDriverOrServiceInformation";
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Size = new System.Drawing.Size(318, 22);
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.TagEx = null;
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Text = "Print";
            // Print has its own handler and the DRPrint image. The loaded-drivers context menu
            // below reuses that image for its own Print entry.
            this.drToolStripMenuItemClassPrintDriverOrServiceInformation.Click += new System.EventHandler(this.drToolStripMenuItemClassPrintDriverOrServiceInformation_Click);
            //
            // drToolStripMenuItemClassSaveServiceInformation
            //
            this.drToolStripMenuItemClassSaveServiceInformation.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drToolStripMenuItemClassSaveServiceInformation.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSaveServiceInformation.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSaveServiceInformation.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSaveServiceInformation.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSaveServiceInformation.Name = "drToolStripMenuItemClassSaveServiceInformation";
            this.drToolStripMenuItemClassSaveServiceInformation.Size = new System.Drawing.Size(318, 22);
            this.drToolStripMenuItemClassSaveServiceInformation.TagEx = null;
            this.drToolStripMenuItemClassSaveServiceInformation.Text = "Save Service Information for";
            // Saving service information has a dedicated handler and uses the DRSave image.
            this.drToolStripMenuItemClassSaveServiceInformation.Click += new System.EventHandler(this.drToolStripMenuItemClassSaveServiceInformation_Click);
            //
            // drToolStripSeparatorClass4
            //
            this.drToolStripSeparatorClass4.Name = "drToolStripSeparatorClass4";
            this.drToolStripSeparatorClass4.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass4.TagEx = null;
            //
            // backupBinaryFileForServicedrToolStripMenuItemClass
            //
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRBackupData;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Name = "backupBinaryFileForServicedrToolStripMenuItemClass";
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Size = new System.Drawing.Size(318, 22);
            this.backupBinaryFileForServicedrToolStripMenuItemClass.TagEx = null;
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Text = "Backup Binary file for Service";
            // Backing up the service binary has its own handler and the DRBackupData image.
            this.backupBinaryFileForServicedrToolStripMenuItemClass.Click += new System.EventHandler(this.backupBinaryFileForServicedrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass42
            //
            this.drToolStripSeparatorClass42.Name = "drToolStripSeparatorClass42";
            this.drToolStripSeparatorClass42.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass42.TagEx = null;
            //
            // openServiceOrDriverLocationdrToolStripMenuItemClass
            //
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DROpenFolder;
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Name = "openServiceOrDriverLocationdrToolStripMenuItemClass";
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Size = new System.Drawing.Size(318, 22);
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.TagEx = null;
            // The caption starts out naming no selection ("Nothing selected"). Any code that shows
            // the chosen service in this caption has to overwrite this Text.
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Text = "Open Service Binary Location for: Nothing selected";
            this.openServiceOrDriverLocationdrToolStripMenuItemClass.Click += new System.EventHandler(this.openServiceOrDriverLocationdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass33
            //
            this.drToolStripSeparatorClass33.Name = "drToolStripSeparatorClass33";
            this.drToolStripSeparatorClass33.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass33.TagEx = null;
            //
            // copyServiceOrDriverPropertyToolStripMenuItem
            //
            this.copyServiceOrDriverPropertyToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copyServiceOrDriverPropertyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.copyServiceOrDriverPropertyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.copyServiceOrDriverPropertyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyServiceOrDriverPropertyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyServiceOrDriverPropertyToolStripMenuItem.Name = "copyServiceOrDriverPropertyToolStripMenuItem";
            this.copyServiceOrDriverPropertyToolStripMenuItem.Size = new System.Drawing.Size(318, 22);
            this.copyServiceOrDriverPropertyToolStripMenuItem.TagEx = null;
            // Copy sets an image and caption but attaches no Click handler in this method.
            this.copyServiceOrDriverPropertyToolStripMenuItem.Text = "Copy";
            //
            // drToolStripMenuItemClassSearchForServicesDrivers
            //
            this.drToolStripMenuItemClassSearchForServicesDrivers.Image = global::DeviceRemover.Properties.Resources.DRSearch4File;
            this.drToolStripMenuItemClassSearchForServicesDrivers.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSearchForServicesDrivers.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSearchForServicesDrivers.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSearchForServicesDrivers.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSearchForServicesDrivers.Name = "drToolStripMenuItemClassSearchForServicesDrivers";
            this.drToolStripMenuItemClassSearchForServicesDrivers.Size = new System.Drawing.Size(318, 22);
            this.drToolStripMenuItemClassSearchForServicesDrivers.TagEx = null;
            this.drToolStripMenuItemClassSearchForServicesDrivers.Text = "Search for Service/Driver ...";
            // Searching for a service or driver has its own handler and the DRSearch4File image.
            // The loaded-drivers search entry reuses that image.
            this.drToolStripMenuItemClassSearchForServicesDrivers.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchForServicesDrivers_Click);
            //
            // drToolStripSeparatorClass62
            //
            this.drToolStripSeparatorClass62.Name = "drToolStripSeparatorClass62";
            this.drToolStripSeparatorClass62.Size = new System.Drawing.Size(315, 6);
            this.drToolStripSeparatorClass62.TagEx = null;
            //
            // openSearchWithServiceOrDriverPropertyToolStripMenuItem
            //
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.Name = "openSearchWithServiceOrDriverPropertyToolStripMenuItem";
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.Size = new System.Drawing.Size(318, 22);
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.TagEx = null;
            // The local search entry uses DRSearch and the online search entry below uses
            // DRSearchOnline. Neither attaches a Click handler in this method.
            this.openSearchWithServiceOrDriverPropertyToolStripMenuItem.Text = "Open Search with Service/Driver Property";
            //
            // openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem
            //
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Name = "openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem";
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Size = new System.Drawing.Size(318, 22);
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.TagEx = null;
            this.openOnlineSearchWithServiceOrDriverPropertyToolStripMenuItem.Text = "Open Online Search with Service/Driver Property";
            //
            // toolStripMenuItem24
            //
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(315, 6);
            this.toolStripMenuItem24.TagEx = null;
            //
            // openServicesManagementMMCSnapIndrToolStripMenuItemClass
            //
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            // This is the one menu item in this method flagged as executing a privileged
            // operation. No Image is set on it here.
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = true;
            // It is also the only item given the OperatingSystemDriverOrServiceOperation command
            // type. Every other item in this method uses GenericPrivilegedCommand.
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation;
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.Name = "openServicesManagementMMCSnapIndrToolStripMenuItemClass";
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.Size = new System.Drawing.Size(318, 22);
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.TagEx = null;
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.Text = "Open Services Management MMC SnapIn";
            // Opening the Services Management MMC SnapIn has a dedicated handler, separate from
            // the shared single-service one.
            this.openServicesManagementMMCSnapIndrToolStripMenuItemClass.Click += new System.EventHandler(this.openServicesManagementMMCSnapIndrToolStripMenuItemClass_Click);
            //
            // propertiesToolStripMenuItem
            //
            this.propertiesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRServiceUnknown;
            this.propertiesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.propertiesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.propertiesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.propertiesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(318, 22);
            this.propertiesToolStripMenuItem.TagEx = null;
            this.propertiesToolStripMenuItem.Text = "Properties";
            // Properties shares DRServiceUnknown with Interrogate but is routed, like the other
            // single-service commands, to ServiceCommand_Click.
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.ServiceCommand_Click);
            //
            // drGroupBoxClassServerAndDriverProperties
            //
            this.drGroupBoxClassServerAndDriverProperties.Controls.Add(this.drTabControlClassSelectedServiceDriverProperties);
            // The group box fills its parent. With Dock Fill, the Location and Size written next
            // are only starting values, and layout recomputes them from the parent's display area.
            this.drGroupBoxClassServerAndDriverProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassServerAndDriverProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassServerAndDriverProperties.Name = "drGroupBoxClassServerAndDriverProperties";
            // At 323 by 227, the group box leaves its tab control at (3,16) with 317 by 208. That
            // is 323 minus 3 pixels on each side, and 227 minus the 16-pixel caption band and 3
            // pixels at the bottom.
            this.drGroupBoxClassServerAndDriverProperties.Size = new System.Drawing.Size(323, 227);
            this.drGroupBoxClassServerAndDriverProperties.TabIndex = 0;
            this.drGroupBoxClassServerAndDriverProperties.TabStop = false;
            this.drGroupBoxClassServerAndDriverProperties.TagEx = null;
            this.drGroupBoxClassServerAndDriverProperties.Text = "Selected Service/Driver Properties:";
            //
            // drTabControlClassSelectedServiceDriverProperties
            //
            this.drTabControlClassSelectedServiceDriverProperties.Controls.Add(this.tabPageServiceDriverInformation);
            // Pages appear in the order they are added to Controls, not in TabIndex order. The
            // order is Service/Driver (TabIndex 3), Properties (0), Description (1), Version
            // Information (2).
            this.drTabControlClassSelectedServiceDriverProperties.Controls.Add(this.tabPageServiceDriverProperties);
            this.drTabControlClassSelectedServiceDriverProperties.Controls.Add(this.tabPageServiceDriverDescription);
            this.drTabControlClassSelectedServiceDriverProperties.Controls.Add(this.tabPageServiceDriverVersionInformation);
            this.drTabControlClassSelectedServiceDriverProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassSelectedServiceDriverProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            // Tab pages look up their icons in imageListServiceStatusImages by ImageIndex. Of the
            // four pages added here, only the version information page sets an index.
            this.drTabControlClassSelectedServiceDriverProperties.ImageList = this.imageListServiceStatusImages;
            this.drTabControlClassSelectedServiceDriverProperties.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassSelectedServiceDriverProperties.Name = "drTabControlClassSelectedServiceDriverProperties";
            // SelectedIndex 0 picks the first page added, the "Service/Driver" information page,
            // even though that page has TabIndex 3.
            this.drTabControlClassSelectedServiceDriverProperties.SelectedIndex = 0;
            // With a 317 by 208 tab control, each page placed at (4,23) gets 309 by 181. That is
            // 317 minus 8 for the side borders, and 208 minus 23 for the tab strip and 4 for the
            // bottom border.
            this.drTabControlClassSelectedServiceDriverProperties.Size = new System.Drawing.Size(317, 208);
            this.drTabControlClassSelectedServiceDriverProperties.TabIndex = 1;
            this.drTabControlClassSelectedServiceDriverProperties.TagEx = null;
            //
            // tabPageServiceDriverInformation
            //
            this.tabPageServiceDriverInformation.Controls.Add(this.drListViewItemPropertyGridClassServiceOrDriver);
            // All four pages share this (4,23) origin and the 309 by 181 size. Padding 3 then
            // places each child at (3,3) with 303 by 175, which is 309 minus 6 and 181 minus 6.
            this.tabPageServiceDriverInformation.Location = new System.Drawing.Point(4, 23);
            this.tabPageServiceDriverInformation.Name = "tabPageServiceDriverInformation";
            this.tabPageServiceDriverInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServiceDriverInformation.Size = new System.Drawing.Size(309, 181);
            // TabIndex 3 affects focus order only. This page is still shown first because it was
            // the first added to the tab control.
            this.tabPageServiceDriverInformation.TabIndex = 3;
            this.tabPageServiceDriverInformation.TagEx = null;
            this.tabPageServiceDriverInformation.Text = "Service/Driver";
            this.tabPageServiceDriverInformation.UseVisualStyleBackColor = true;
            //
            // drListViewItemPropertyGridClassServiceOrDriver
            //
            this.drListViewItemPropertyGridClassServiceOrDriver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewItemPropertyGridClassServiceOrDriver.Location = new System.Drawing.Point(3, 3);
            this.drListViewItemPropertyGridClassServiceOrDriver.Name = "drListViewItemPropertyGridClassServiceOrDriver";
            // Setting RestoreLastSelectedProperty to true asks this grid to bring back the last
            // selected property when its content changes.
            this.drListViewItemPropertyGridClassServiceOrDriver.RestoreLastSelectedProperty = true;
            // The grid starts with no list view item. Until one is assigned, the information page
            // has nothing to show.
            this.drListViewItemPropertyGridClassServiceOrDriver.SelectedListViewItem = null;
            this.drListViewItemPropertyGridClassServiceOrDriver.Size = new System.Drawing.Size(303, 175);
            this.drListViewItemPropertyGridClassServiceOrDriver.TabIndex = 0;
            this.drListViewItemPropertyGridClassServiceOrDriver.TagEx = null;
            //
            // tabPageServiceDriverProperties
            //
            this.tabPageServiceDriverProperties.Controls.Add(this.drPropertyGridClassSelectedServiceOrDriverProperty);
            this.tabPageServiceDriverProperties.Location = new System.Drawing.Point(4, 23);
            this.tabPageServiceDriverProperties.Name = "tabPageServiceDriverProperties";
            this.tabPageServiceDriverProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServiceDriverProperties.Size = new System.Drawing.Size(309, 181);
            // The properties page has TabIndex 0 but appears second, after the information page,
            // because of the Controls.Add order above.
            this.tabPageServiceDriverProperties.TabIndex = 0;
            this.tabPageServiceDriverProperties.TagEx = null;
            this.tabPageServiceDriverProperties.Text = "Service/Driver Properties";
            this.tabPageServiceDriverProperties.UseVisualStyleBackColor = true;
            //
            // drPropertyGridClassSelectedServiceOrDriverProperty
            //
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Cursor = System.Windows.Forms.Cursors.Hand;
            // The property grid sets the Hand cursor itself. This matches the Hand cursor already
            // set on the enclosing tab control.
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Name = "drPropertyGridClassSelectedServiceOrDriverProperty";
            this.drPropertyGridClassSelectedServiceOrDriverProperty.Size = new System.Drawing.Size(303, 175);
            this.drPropertyGridClassSelectedServiceOrDriverProperty.TabIndex = 0;
            this.drPropertyGridClassSelectedServiceOrDriverProperty.TagEx = null;
            //
            // tabPageServiceDriverDescription
            //
            this.tabPageServiceDriverDescription.Controls.Add(this.drRichTextBoxExClassServiceDriverDescription);
            this.tabPageServiceDriverDescription.Location = new System.Drawing.Point(4, 23);
            this.tabPageServiceDriverDescription.Name = "tabPageServiceDriverDescription";
            this.tabPageServiceDriverDescription.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServiceDriverDescription.Size = new System.Drawing.Size(309, 181);
            this.tabPageServiceDriverDescription.TabIndex = 1;
            this.tabPageServiceDriverDescription.TagEx = null;
            this.tabPageServiceDriverDescription.Text = "Service/Driver Description";
            this.tabPageServiceDriverDescription.UseVisualStyleBackColor = true;
            //
            // drRichTextBoxExClassServiceDriverDescription
            //
            this.drRichTextBoxExClassServiceDriverDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            // The description box hides its clear-text menu item. It is also set ReadOnly below,
            // so the user can read and select the text but not remove it.
            this.drRichTextBoxExClassServiceDriverDescription.HideClearTextMenuItem = true;
            this.drRichTextBoxExClassServiceDriverDescription.HideSelection = false;
            this.drRichTextBoxExClassServiceDriverDescription.LoadedFileName = null;
            this.drRichTextBoxExClassServiceDriverDescription.Location = new System.Drawing.Point(3, 3);
            this.drRichTextBoxExClassServiceDriverDescription.Name = "drRichTextBoxExClassServiceDriverDescription";
            // Being read-only, the description can only be changed by code, not by typing.
            this.drRichTextBoxExClassServiceDriverDescription.ReadOnly = true;
            this.drRichTextBoxExClassServiceDriverDescription.Size = new System.Drawing.Size(303, 175);
            this.drRichTextBoxExClassServiceDriverDescription.TabIndex = 0;
            this.drRichTextBoxExClassServiceDriverDescription.TagEx = null;
            // The description starts empty, and LoadedFileName is null, so no file-backed text is
            // attached at start-up.
            this.drRichTextBoxExClassServiceDriverDescription.Text = "";
            //
            // tabPageServiceDriverVersionInformation
            //
            this.tabPageServiceDriverVersionInformation.Controls.Add(this.drPropertyGridClassServiceDriverFileVersionInformation);
            // ImageIndex 0 is the only tab icon set among the four property pages, taken from
            // imageListServiceStatusImages.
            this.tabPageServiceDriverVersionInformation.ImageIndex = 0;
            this.tabPageServiceDriverVersionInformation.Location = new System.Drawing.Point(4, 23);
            this.tabPageServiceDriverVersionInformation.Name = "tabPageServiceDriverVersionInformation";
            this.tabPageServiceDriverVersionInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServiceDriverVersionInformation.Size = new System.Drawing.Size(309, 181);
            // TabIndex 2 matches this page's position as the fourth page added, but only by focus
            // order. The visual order still follows Controls.Add.
            this.tabPageServiceDriverVersionInformation.TabIndex = 2;
            this.tabPageServiceDriverVersionInformation.TagEx = null;
            this.tabPageServiceDriverVersionInformation.Text = "Service/Driver Version Information";
            this.tabPageServiceDriverVersionInformation.UseVisualStyleBackColor = true;
            //
            // drPropertyGridClassServiceDriverFileVersionInformation
            //
            this.drPropertyGridClassServiceDriverFileVersionInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassServiceDriverFileVersionInformation.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassServiceDriverFileVersionInformation.Name = "drPropertyGridClassServiceDriverFileVersionInformation";
            this.drPropertyGridClassServiceDriverFileVersionInformation.Size = new System.Drawing.Size(303, 175);
            this.drPropertyGridClassServiceDriverFileVersionInformation.TabIndex = 0;
            this.drPropertyGridClassServiceDriverFileVersionInformation.TagEx = null;
            //
            // tabPageMemoryLoadedDrivers
            //
            this.tabPageMemoryLoadedDrivers.Controls.Add(this.drGroupBoxClassLoadedDriversOnSystem);
            // ImageIndex 3 refers to the image list of whichever tab control hosts this page, not
            // to the property-pane tab control configured above.
            this.tabPageMemoryLoadedDrivers.ImageIndex = 3;
            this.tabPageMemoryLoadedDrivers.Location = new System.Drawing.Point(4, 23);
            this.tabPageMemoryLoadedDrivers.Name = "tabPageMemoryLoadedDrivers";
            this.tabPageMemoryLoadedDrivers.Padding = new System.Windows.Forms.Padding(3);
            // The memory-loaded-drivers page is 879 by 235, and its group box at (3,3) fills 873
            // by 229, which is 879 minus 6 and 235 minus 6 from the page padding.
            this.tabPageMemoryLoadedDrivers.Size = new System.Drawing.Size(879, 235);
            this.tabPageMemoryLoadedDrivers.TabIndex = 3;
            this.tabPageMemoryLoadedDrivers.TagEx = null;
            this.tabPageMemoryLoadedDrivers.Text = "Memory Loaded Drivers";
            this.tabPageMemoryLoadedDrivers.UseVisualStyleBackColor = true;
            //
            // drGroupBoxClassLoadedDriversOnSystem
            //
            this.drGroupBoxClassLoadedDriversOnSystem.Controls.Add(this.drSplitContainerClassModulesAndProperty);
            this.drGroupBoxClassLoadedDriversOnSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassLoadedDriversOnSystem.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassLoadedDriversOnSystem.Name = "drGroupBoxClassLoadedDriversOnSystem";
            // Inside this box, the split container at (3,16) gets 867 by 210. That is 873 minus 6,
            // and 229 minus the 16-pixel caption band and 3 pixels at the bottom.
            this.drGroupBoxClassLoadedDriversOnSystem.Size = new System.Drawing.Size(873, 229);
            this.drGroupBoxClassLoadedDriversOnSystem.TabIndex = 3;
            this.drGroupBoxClassLoadedDriversOnSystem.TabStop = false;
            this.drGroupBoxClassLoadedDriversOnSystem.TagEx = null;
            this.drGroupBoxClassLoadedDriversOnSystem.Text = "Loaded Drivers on System:";
            //
            // drSplitContainerClassModulesAndProperty
            //
            this.drSplitContainerClassModulesAndProperty.Cursor = System.Windows.Forms.Cursors.VSplit;
            // The split container uses the VSplit cursor and fills the group box. Panel1 takes the
            // loaded-modules list and Panel2 takes the module properties group.
            this.drSplitContainerClassModulesAndProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassModulesAndProperty.Location = new System.Drawing.Point(3, 16);
            this.drSplitContainerClassModulesAndProperty.Name = "drSplitContainerClassModulesAndProperty";
            //
            // drSplitContainerClassModulesAndProperty.Panel1
            //
            this.drSplitContainerClassModulesAndProperty.Panel1.Controls.Add(this.drGroupBoxClassLoadedDrivers);
            //
            // drSplitContainerClassModulesAndProperty.Panel2
            //
            this.drSplitContainerClassModulesAndProperty.Panel2.Controls.Add(this.drGroupBoxClassDriverModuleProperties);
            // The recorded size is 867 by 210, the space left inside
            // drGroupBoxClassLoadedDriversOnSystem after its caption and borders.
            this.drSplitContainerClassModulesAndProperty.Size = new System.Drawing.Size(867, 210);
            // SplitterDistance 435 gives Panel1 435 pixels. With the default 4-pixel splitter,
            // Panel2 gets 867 minus 435 minus 4, which is 428 pixels.
            this.drSplitContainerClassModulesAndProperty.SplitterDistance = 435;
            this.drSplitContainerClassModulesAndProperty.TabIndex = 0;
            this.drSplitContainerClassModulesAndProperty.TagEx = null;
            //
            // drGroupBoxClassLoadedDrivers
            //
            this.drGroupBoxClassLoadedDrivers.Controls.Add(this.drListViewExClassInMemoryLoadedDrivers);
            this.drGroupBoxClassLoadedDrivers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassLoadedDrivers.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassLoadedDrivers.Name = "drGroupBoxClassLoadedDrivers";
            // The loaded-modules group box is 435 by 210, filling Panel1 exactly at the splitter
            // distance set above.
            this.drGroupBoxClassLoadedDrivers.Size = new System.Drawing.Size(435, 210);
            this.drGroupBoxClassLoadedDrivers.TabIndex = 0;
            this.drGroupBoxClassLoadedDrivers.TabStop = false;
            this.drGroupBoxClassLoadedDrivers.TagEx = null;
            this.drGroupBoxClassLoadedDrivers.Text = "Loaded Modules:";
            //
            // drListViewExClassInMemoryLoadedDrivers
            //
            this.drListViewExClassInMemoryLoadedDrivers.AllowColumnReorder = true;
            // Right-clicking the loaded-drivers list shows
            // drContextMenuStripClassInMemoryLoadedDrivers, whose 21 entries are assembled further
            // down.
            this.drListViewExClassInMemoryLoadedDrivers.ContextMenuStrip = this.drContextMenuStripClassInMemoryLoadedDrivers;
            this.drListViewExClassInMemoryLoadedDrivers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassInMemoryLoadedDrivers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassInMemoryLoadedDrivers.DontEraseBackground = false;
            this.drListViewExClassInMemoryLoadedDrivers.DropDownMenuShowAllowed = false;
            // FromArgb with red 0, green 0 and blue 192, and full opacity, draws the module rows
            // in a dark blue foreground colour.
            this.drListViewExClassInMemoryLoadedDrivers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            // FullRowSelect lets a click anywhere on a row select that module, not only on its
            // first column.
            this.drListViewExClassInMemoryLoadedDrivers.FullRowSelect = true;
            // HideSelection false keeps the selected row highlighted while focus moves elsewhere,
            // for example into the context menu.
            this.drListViewExClassInMemoryLoadedDrivers.HideSelection = false;
            this.drListViewExClassInMemoryLoadedDrivers.ListViewDescription = null;
            this.drListViewExClassInMemoryLoadedDrivers.Location = new System.Drawing.Point(3, 16);
            this.drListViewExClassInMemoryLoadedDrivers.MouseFromMenuClicked = false;
            // MultiSelect false limits the list to one selected module at a time, so handlers see
            // at most one selected item.
            this.drListViewExClassInMemoryLoadedDrivers.MultiSelect = false;
            this.drListViewExClassInMemoryLoadedDrivers.Name = "drListViewExClassInMemoryLoadedDrivers";
            this.drListViewExClassInMemoryLoadedDrivers.OverrideDoubleClick = false;
            // ShowItemToolTips displays each item's ToolTipText when the pointer rests on that
            // row.
            this.drListViewExClassInMemoryLoadedDrivers.ShowItemToolTips = true;
            // The list at (3,16) is 429 by 191. That is 435 minus 6, and 210 minus the 16-pixel
            // caption band and 3 pixels at the bottom.
            this.drListViewExClassInMemoryLoadedDrivers.Size = new System.Drawing.Size(429, 191);
            // Row icons come from imageListDRInMemoryLoadedDrivers, so an item's image index must
            // fall within that list.
            this.drListViewExClassInMemoryLoadedDrivers.SmallImageList = this.imageListDRInMemoryLoadedDrivers;
            this.drListViewExClassInMemoryLoadedDrivers.TabIndex = 0;
            this.drListViewExClassInMemoryLoadedDrivers.TagEx = null;
            this.drListViewExClassInMemoryLoadedDrivers.UseCompatibleStateImageBehavior = false;
            // Details view shows the columns defined for the list. AllowColumnReorder, set above,
            // lets the user drag those columns into another order.
            this.drListViewExClassInMemoryLoadedDrivers.View = System.Windows.Forms.View.Details;
            // ListView raises SelectedIndexChanged both when a row loses selection and when
            // another row gains it. The handler can therefore run while no item is selected.
            this.drListViewExClassInMemoryLoadedDrivers.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassInMemoryLoadedDrivers_SelectedIndexChanged);
            // Double-clicking a module row runs a separate handler from the selection change
            // above.
            this.drListViewExClassInMemoryLoadedDrivers.DoubleClick += new System.EventHandler(this.drListViewExClassInMemoryLoadedDrivers_DoubleClick);
            //
            // drContextMenuStripClassInMemoryLoadedDrivers
            //
            this.drContextMenuStripClassInMemoryLoadedDrivers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modulePropertydrToolStripMenuItemClass,
            this.drToolStripSeparatorClass37,
            this.printInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass23,
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv,
            this.saveInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass22,
            this.copyInMemLoadDrvdrToolStripMenuItemClass,
            this.openSearchInMemLoadDrvdrToolStripMenuItemClass,
            this.openOnlineSearchInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass1,
            this.unloadInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass32,
            this.backupModuleFileInMemLoadDrvdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass20,
            this.drToolStripMenuItemClassMarkDriverFileForSystemBootDeletion,
            this.drToolStripSeparatorClass41,
            this.openModuleLocationDriverdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass21,
            this.modulePropertiesInMemLoadDrvdrToolStripMenuItemClass,
            this.filePropertiesInMemLoadDrvdrToolStripMenuItemClass});
            // The context menu holds 21 entries in the order given to AddRange: 13 commands and 8
            // separators, with the bold module entry first.
            this.drContextMenuStripClassInMemoryLoadedDrivers.Name = "drContextMenuStripClassInMemoryLoadedDrivers";
            // The menu records 313 by 338, and its entries are sized 312 wide and separators 309
            // wide.
            this.drContextMenuStripClassInMemoryLoadedDrivers.Size = new System.Drawing.Size(313, 338);
            this.drContextMenuStripClassInMemoryLoadedDrivers.TagEx = null;
            // Opening fires before the menu appears. Its CancelEventArgs lets the handler set
            // Cancel to stop the menu from showing at all.
            this.drContextMenuStripClassInMemoryLoadedDrivers.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassInMemoryLoadedDrivers_Opening);
            //
            // modulePropertydrToolStripMenuItemClass
            //
            this.modulePropertydrToolStripMenuItemClass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The first entry is drawn in bold 8.25-point Tahoma, so it stands out from the
            // ordinary entries below it.
            this.modulePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.modulePropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.modulePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.modulePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.modulePropertydrToolStripMenuItemClass.Name = "modulePropertydrToolStripMenuItemClass";
            this.modulePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.modulePropertydrToolStripMenuItemClass.TagEx = null;
            // The first entry starts with the caption "-" and has a Click handler of its own.
            this.modulePropertydrToolStripMenuItemClass.Text = "-";
            // Clicking the bold first entry runs modulePropertydrToolStripMenuItemClass_Click, not
            // any of the shared handlers.
            this.modulePropertydrToolStripMenuItemClass.Click += new System.EventHandler(this.modulePropertydrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass37
            //
            this.drToolStripSeparatorClass37.Name = "drToolStripSeparatorClass37";
            // Separators in this menu are 309 wide, 3 pixels narrower than the 312-wide entries,
            // repeating the 3-pixel gap seen in the service menu.
            this.drToolStripSeparatorClass37.Size = new System.Drawing.Size(309, 6);
            this.drToolStripSeparatorClass37.TagEx = null;
            //
            // printInMemLoadDrvdrToolStripMenuItemClass
            //
            this.printInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            this.printInMemLoadDrvdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.printInMemLoadDrvdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.printInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.printInMemLoadDrvdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.printInMemLoadDrvdrToolStripMenuItemClass.Name = "printInMemLoadDrvdrToolStripMenuItemClass";
            // Entries in the loaded-drivers menu are 312 by 22.
            this.printInMemLoadDrvdrToolStripMenuItemClass.Size = new System.Drawing.Size(312, 22);
            this.printInMemLoadDrvdrToolStripMenuItemClass.TagEx = null;
            this.printInMemLoadDrvdrToolStripMenuItemClass.Text = "Print";
            // Printing the loaded-drivers list has its own handler, separate from the service
            // Print entry even though both show DRPrint.
            this.printInMemLoadDrvdrToolStripMenuItemClass.Click += new System.EventHandler(this.printInMemLoadDrvdrToolStripMenuItemClass_Click);
            //
            // drToolStripSeparatorClass23
            //
            this.drToolStripSeparatorClass23.Name = "drToolStripSeparatorClass23";
            this.drToolStripSeparatorClass23.Size = new System.Drawing.Size(309, 6);
            this.drToolStripSeparatorClass23.TagEx = null;
            //
            // drToolStripMenuItemClassSearchInDriverInMemLoadDrv
            //
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.Image = global::DeviceRemover.Properties.Resources.DRSearch4File;
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.Name = "drToolStripMenuItemClassSearchInDriverInMemLoadDrv";
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.Size = new System.Drawing.Size(312, 22);
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.TagEx = null;
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.Text = "Search in Memory Loaded Drivers ...";
            // Searching in memory-loaded drivers uses its own handler. Its caption ends in "..."
            // like the service search entry, and it shares that entry's DRSearch4File image.
            this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchInDriverInMemLoadDrv_Click);
            //
            // saveInMemLoadDrvdrToolStripMenuItemClass
            //
            this.saveInMemLoadDrvdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSave;
        }
    }
}
