/*
 * Sets up the messages pane's menu items, the notification-area icon with its right-click menu and
 * the command box inside that menu, and then the window's size, font, icon, child controls and
 * life-cycle events. Most item blocks give one entry its image, the program's custom permission
 * properties, a name, a size and a label, then attach its Click or opening event to a handler on
 * this same form. Those handlers decide what each entry does, so this method only decides
 * appearance, order and wiring. The tray menu's AddRange call fixes that menu's order, and setting
 * properties after the call still works because the collection holds the same objects. The method
 * ends by releasing suspended layout on each strip and container, children first and the form
 * last, followed by a final layout of the whole window.
 */
using DeviceRemover.Classes;
using DeviceRemover.Properties;
using DeviceRemover.Globals;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm
    {
        /// <summary>
        /// Every field touched here is dereferenced without a null check, so each must already hold
        /// an object when this runs; a null field throws NullReferenceException at its first use.
        /// Handlers are attached with +=, so calling this twice on one form would attach each
        /// handler twice and run it twice per event.
        /// </summary>
        private void InitializeMessagesTrayAndLayout()
        {
            // Looks up resources embedded for the DRMainForm type by key; only the tray icon and
            // the window icon below come from it, while menu images come from the typed Resources
            // class. GetObject returns null for an unknown key, and the Icon casts then pass that
            // null on rather than throwing.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DRMainForm));
            this.drToolStripMenuItemClassFindInDRMessages.Image = Resources.DRSearch;
            // MenuItemAvailableForUser, MenuItemExecutesPrivilegedOperation,
            // MenuItemPrivilegedCommandType, MenuItemPrivilegedCommandTypeStrings and TagEx belong
            // to the program's own item types. Every item in this method gets true, false,
            // GenericPrivilegedCommand and null, except Safely Remove Hardware, so changing one
            // item's permission handling means editing exactly these lines in its block.
            this.drToolStripMenuItemClassFindInDRMessages.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFindInDRMessages.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFindInDRMessages.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFindInDRMessages.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFindInDRMessages.Name = "drToolStripMenuItemClassFindInDRMessages";
            // Items in this group start at 220 by 22 pixels and its separators at 217 by 6, while
            // the tray menu below uses 231 and 228. A drop-down menu stretches its items to its
            // own width when it lays out, so these are starting sizes and not fixed widths.
            this.drToolStripMenuItemClassFindInDRMessages.Size = new System.Drawing.Size(220, 22);
            this.drToolStripMenuItemClassFindInDRMessages.TagEx = null;
            this.drToolStripMenuItemClassFindInDRMessages.Text = "Find in Messages ...";
            this.drToolStripMenuItemClassFindInDRMessages.Click += new System.EventHandler(this.drToolStripMenuItemClassFindInDRMessages_Click);

            // Separators get only a name, a size and TagEx. They have no text, image or handler,
            // so they affect only spacing.
            this.drToolStripSeparatorClass60.Name = "drToolStripSeparatorClass60";
            this.drToolStripSeparatorClass60.Size = new System.Drawing.Size(217, 6);
            this.drToolStripSeparatorClass60.TagEx = null;

            // ImageAlign MiddleLeft keeps the save icon centred vertically in the image margin. In
            // this group it is the only item that sets alignment explicitly; the other items keep
            // the default.
            this.saveMessagesToolStripMenuItem.Image = Resources.DRSave;
            this.saveMessagesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveMessagesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.saveMessagesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.saveMessagesToolStripMenuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.saveMessagesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.saveMessagesToolStripMenuItem.Name = "saveMessagesToolStripMenuItem";
            this.saveMessagesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.saveMessagesToolStripMenuItem.TagEx = null;
            this.saveMessagesToolStripMenuItem.Text = "Save Messages ...";
            this.saveMessagesToolStripMenuItem.Click += new System.EventHandler(this.saveMessagesToolStripMenuItem_Click);

            // Sized 217 by 6 like this group's separators, with no text, image or Click handler.
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(217, 6);
            this.toolStripMenuItem7.TagEx = null;

            // Clear Messages uses the DRCut image and sends its Click straight to
            // toolStripMenuItemClearMessages_Click; no confirmation is configured in this block.
            this.toolStripMenuItemClearMessages.Image = Resources.DRCut;
            this.toolStripMenuItemClearMessages.MenuItemAvailableForUser = true;
            this.toolStripMenuItemClearMessages.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemClearMessages.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemClearMessages.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemClearMessages.Name = "toolStripMenuItemClearMessages";
            this.toolStripMenuItemClearMessages.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemClearMessages.TagEx = null;
            this.toolStripMenuItemClearMessages.Text = "Clear Messages";
            this.toolStripMenuItemClearMessages.Click += new System.EventHandler(this.toolStripMenuItemClearMessages_Click);

            this.drToolStripSeparatorClass59.Name = "drToolStripSeparatorClass59";
            this.drToolStripSeparatorClass59.Size = new System.Drawing.Size(217, 6);
            this.drToolStripSeparatorClass59.TagEx = null;

            // Copy selected and Copy All both use the DRCopy image and differ only in name, label
            // and Click handler, so which text gets copied is decided entirely in their two
            // handlers.
            this.toolStripMenuItemCopySelected.Image = Resources.DRCopy;
            this.toolStripMenuItemCopySelected.MenuItemAvailableForUser = true;
            this.toolStripMenuItemCopySelected.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemCopySelected.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemCopySelected.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemCopySelected.Name = "toolStripMenuItemCopySelected";
            this.toolStripMenuItemCopySelected.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemCopySelected.TagEx = null;
            this.toolStripMenuItemCopySelected.Text = "Copy selected";
            this.toolStripMenuItemCopySelected.Click += new System.EventHandler(this.toolStripMenuItemCopySelected_Click);

            this.toolStripMenuItemCopyAll.Image = Resources.DRCopy;
            this.toolStripMenuItemCopyAll.MenuItemAvailableForUser = true;
            this.toolStripMenuItemCopyAll.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemCopyAll.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemCopyAll.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemCopyAll.Name = "toolStripMenuItemCopyAll";
            this.toolStripMenuItemCopyAll.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemCopyAll.TagEx = null;
            this.toolStripMenuItemCopyAll.Text = "Copy All";
            this.toolStripMenuItemCopyAll.Click += new System.EventHandler(this.toolStripMenuItemCopyAll_Click);

            // Select All and No Wordwrap set no Image, so they show text only. No Checked or
            // CheckOnClick value is given to No Wordwrap in this block.
            this.selectAllToolStripMenuItem.MenuItemAvailableForUser = true;
            this.selectAllToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.selectAllToolStripMenuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.selectAllToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.selectAllToolStripMenuItem.TagEx = null;
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);

            this.drToolStripSeparatorClass68.Name = "drToolStripSeparatorClass68";
            this.drToolStripSeparatorClass68.Size = new System.Drawing.Size(217, 6);
            this.drToolStripSeparatorClass68.TagEx = null;

            this.drToolStripMenuItemClassNoWordWrap.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassNoWordWrap.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassNoWordWrap.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassNoWordWrap.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassNoWordWrap.Name = "drToolStripMenuItemClassNoWordWrap";
            this.drToolStripMenuItemClassNoWordWrap.Size = new System.Drawing.Size(220, 22);
            this.drToolStripMenuItemClassNoWordWrap.TagEx = null;
            this.drToolStripMenuItemClassNoWordWrap.Text = "No Wordwrap";
            this.drToolStripMenuItemClassNoWordWrap.Click += new System.EventHandler(this.drToolStripMenuItemClassNoWordWrap_Click);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            this.toolStripSeparator1.TagEx = null;
            
            // Uses the DRSearchOnline image. As with Find and Save, the trailing ellipsis is plain
            // label text and has no effect on behaviour.
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.Image = Resources.DRSearchOnline;
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.Name = "drToolStripMenuItemClassSearchOnlineForSelectedText";
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.Size = new System.Drawing.Size(220, 22);
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.TagEx = null;
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.Text = "Online search selected Text ...";
            this.drToolStripMenuItemClassSearchOnlineForSelectedText.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchOnlineForSelectedText_Click);

            // Assigning ContextMenuStrip makes a right click on the icon show this menu with no
            // handler involved. The MouseClick and MouseDoubleClick handlers below still receive
            // clicks, and e.Button tells them which mouse button was used.
            this.notifyIconDRTrayIcon.ContextMenuStrip = this.contextMenuStripDTTrayContextMenu;
            // The icon comes from the form's resources under its own key. A NotifyIcon without an
            // Icon shows nothing in the notification area, so this line is required for the tray
            // entry to appear at all.
            this.notifyIconDRTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconDRTrayIcon.Icon")));
            // BalloonTipClosed fires when a shown balloon is closed and BalloonTipClicked when the
            // user clicks it; both handlers live on this form and are not wired to any specific
            // balloon text.
            this.notifyIconDRTrayIcon.BalloonTipClosed += new System.EventHandler(this.notifyIconDRTrayIcon_BalloonTipClosed);
            this.notifyIconDRTrayIcon.BalloonTipClicked += new System.EventHandler(this.notifyIconDRTrayIcon_BalloonTipClicked);
            // The first click of a double click also raises MouseClick, so a double click runs the
            // MouseClick handler once and then the MouseDoubleClick handler. Both handlers need to
            // cope with that sequence.
            this.notifyIconDRTrayIcon.MouseClick += new MouseEventHandler(this.notifyIconDRTrayIcon_MouseClick);
            this.notifyIconDRTrayIcon.MouseDoubleClick += new MouseEventHandler(this.notifyIconDRTrayIcon_MouseDoubleClick);
            // The array's order is the menu's order, top to bottom. First come the devices
            // submenu, the command entry and the shell item, then the Run, Command Prompt and Task
            // Manager items. Next come show, events window, updates, hardware detection and safe
            // removal, with Close last. Its 17 entries include five separators, which split it
            // into six groups, so reordering the tray menu means reordering this array.
            this.contextMenuStripDTTrayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tray_DevicesRootMenuItemdrToolStripMenuItemClass, this.drToolStripSeparatorClass19, this.tray_EnterApplicationCommanddrToolStripMenuItemClass, this.drToolStripSeparatorClass36, this.tray_drToolStripMenuItemClassShowDRShell, this.drToolStripSeparatorClass67, this.tray_windowsRunDialogdrToolStripMenuItemClass, this.tray_windowsCommandPromptdrToolStripMenuItemClass, this.tray_windowsTaskManagerdrToolStripMenuItemClass, this.drToolStripSeparatorClass13, this.tray_toolStripMenuItemDRCMShowDeviceRemover, this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass, this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass, this.tray_triggerHardwareDetectionDRCMToolStripMenuItem, this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray, this.toolStripSeparator2, this.tray_toolStripMenuItemDRCMClose });
            this.contextMenuStripDTTrayContextMenu.Name = "contextMenuStripDTTrayContextMenu";
            // A ContextMenuStrip sizes itself to its items by default, so 232 by 298 is
            // recalculated once the items are laid out.
            this.contextMenuStripDTTrayContextMenu.Size = new System.Drawing.Size(232, 298);
            this.contextMenuStripDTTrayContextMenu.TagEx = null;
            // Opening takes a CancelEventHandler. The handler runs each time before the menu
            // appears and can set e.Cancel to keep it from showing; any item state it changes is
            // already visible in that same showing.
            this.contextMenuStripDTTrayContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDTTrayContextMenu_Opening);

            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.Name = "tray_DevicesRootMenuItemdrToolStripMenuItemClass";
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.Size = new System.Drawing.Size(231, 22);
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.TagEx = null;
            // At setup the label is a single dash, and it stays that way until other code sets it.
            // DropDownOpening is raised each time this entry's submenu is about to open, before
            // its items are drawn.
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.Text = "-";
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownOpening += new System.EventHandler(this.trayDevicesRootMenuItemdrToolStripMenuItemClass_DropDownOpening);

            this.drToolStripSeparatorClass19.Name = "drToolStripSeparatorClass19";
            this.drToolStripSeparatorClass19.Size = new System.Drawing.Size(228, 6);
            this.drToolStripSeparatorClass19.TagEx = null;

            // The command text box is this submenu's only entry. The item itself has no Click
            // handler here, so commands are entered only through the box's KeyDown handler.
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.drToolStripTextBoxApplicationCommand });
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.Image = Resources.DRRunCommand;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.Name = "tray_EnterApplicationCommanddrToolStripMenuItemClass";
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.Size = new System.Drawing.Size(231, 22);
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.TagEx = null;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.Text = "Enter Application Command";

            // drToolStripTextBoxApplicationCommand
            this.drToolStripTextBoxApplicationCommand.AcceptsReturn = true;
            // In Suggest mode a list of matches appears under the box while typing, without
            // filling in the text. With CustomSource, the candidates come only from the box's
            // AutoCompleteCustomSource collection.
            this.drToolStripTextBoxApplicationCommand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.drToolStripTextBoxApplicationCommand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.drToolStripTextBoxApplicationCommand.AutoToolTip = true;
            // AcceptsReturn inserts line breaks only in a multiline box, and no Multiline value is
            // set here. Return therefore goes to the KeyDown handler and the PreviewKeyDown hook
            // below rather than to the text.
            this.drToolStripTextBoxApplicationCommand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Uses the same DRConsole image as the shell item below, but without that item's
            // magenta transparency setting.
            this.drToolStripTextBoxApplicationCommand.Image = DeviceRemover.Properties.Resources.DRConsole;
            this.drToolStripTextBoxApplicationCommand.Name = "drToolStripTextBoxApplicationCommand";
            // At 250 pixels the box is wider than the 231-pixel tray items, so this submenu opens
            // at least that wide.
            this.drToolStripTextBoxApplicationCommand.Size = new System.Drawing.Size(250, 21);
            this.drToolStripTextBoxApplicationCommand.TagEx = null; 
            // The order relative to the hook below does not matter: for each key press,
            // PreviewKeyDown is raised and its IsInputKey result applied before KeyDown is raised.
            this.drToolStripTextBoxApplicationCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drToolStripTextBoxApplicationCommand_KeyDown);
            // Under Mono the box's drop-down (which takes the keys while it is open) and the box take Return as a click
            // on the box that closes the menu before KeyDown; as an input key of both it reaches the KeyDown handler.
            System.Windows.Forms.PreviewKeyDownEventHandler commandReturnIsInput = (sender, e) => e.IsInputKey |= e.KeyCode == System.Windows.Forms.Keys.Return && this.drToolStripTextBoxApplicationCommand.Focused;
            // One delegate instance serves both subscriptions. It is held only in the local
            // variable, so after this method returns neither subscription can be removed with -=.
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.DropDown.PreviewKeyDown += commandReturnIsInput;
            // The TextBox property is the hosted WinForms TextBox, and its PreviewKeyDown sees
            // keys while that control itself has focus.
            this.drToolStripTextBoxApplicationCommand.TextBox.PreviewKeyDown += commandReturnIsInput;

            this.drToolStripSeparatorClass36.Name = "drToolStripSeparatorClass36";
            this.drToolStripSeparatorClass36.Size = new System.Drawing.Size(228, 6);
            this.drToolStripSeparatorClass36.TagEx = null;

            this.tray_drToolStripMenuItemClassShowDRShell.Image = Resources.DRConsole;
            // Pixels of exactly Magenta in DRConsole are drawn transparent on this item.
            this.tray_drToolStripMenuItemClassShowDRShell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tray_drToolStripMenuItemClassShowDRShell.MenuItemAvailableForUser = true;
            this.tray_drToolStripMenuItemClassShowDRShell.MenuItemExecutesPrivilegedOperation = false;
            this.tray_drToolStripMenuItemClassShowDRShell.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_drToolStripMenuItemClassShowDRShell.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_drToolStripMenuItemClassShowDRShell.Name = "tray_drToolStripMenuItemClassShowDRShell";
            this.tray_drToolStripMenuItemClassShowDRShell.Size = new System.Drawing.Size(231, 22);
            this.tray_drToolStripMenuItemClassShowDRShell.TagEx = null;
            this.tray_drToolStripMenuItemClassShowDRShell.Text = "Show Device Remover Shell ...";
            this.tray_drToolStripMenuItemClassShowDRShell.Click += new System.EventHandler(this.tray_drToolStripMenuItemClassShowDRShell_Click);

            this.drToolStripSeparatorClass67.Name = "drToolStripSeparatorClass67";
            this.drToolStripSeparatorClass67.Size = new System.Drawing.Size(228, 6);
            this.drToolStripSeparatorClass67.TagEx = null;

            // The Run dialog, Command Prompt and Task Manager entries set no Image and differ only
            // in name, label and Click handler. Changing what one of them starts means editing its
            // own handler.
            this.tray_windowsRunDialogdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_windowsRunDialogdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.tray_windowsRunDialogdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_windowsRunDialogdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_windowsRunDialogdrToolStripMenuItemClass.Name = "tray_windowsRunDialogdrToolStripMenuItemClass";
            this.tray_windowsRunDialogdrToolStripMenuItemClass.Size = new System.Drawing.Size(231, 22);
            this.tray_windowsRunDialogdrToolStripMenuItemClass.TagEx = null;
            this.tray_windowsRunDialogdrToolStripMenuItemClass.Text = "Windows Run Dialog ...";
            this.tray_windowsRunDialogdrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_windowsRunDialogdrToolStripMenuItemClass_Click);

            this.tray_windowsCommandPromptdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.Name = "tray_windowsCommandPromptdrToolStripMenuItemClass";
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.Size = new System.Drawing.Size(231, 22);
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.TagEx = null;
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.Text = "Windows Command Prompt ...";
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_windowsCommandPromptdrToolStripMenuItemClass_Click);

            this.tray_windowsTaskManagerdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.Name = "tray_windowsTaskManagerdrToolStripMenuItemClass";
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.Size = new System.Drawing.Size(231, 22);
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.TagEx = null;
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.Text = "Windows Task Manager ...";
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_windowsTaskManagerdrToolStripMenuItemClass_Click);

            this.drToolStripSeparatorClass13.Name = "drToolStripSeparatorClass13";
            this.drToolStripSeparatorClass13.Size = new System.Drawing.Size(228, 6);
            this.drToolStripSeparatorClass13.TagEx = null;

            // Its Click goes to toolStripMenuItemDRCMShowDeviceRemover_Click, a handler name
            // without the field's tray_ prefix. Hardware detection, safe removal and Close also
            // use handler names that differ from their field names, so trace these by handler name
            // rather than field name.
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Image = Resources.DRBringForwardHS;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.MenuItemAvailableForUser = true;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.MenuItemExecutesPrivilegedOperation = false;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Name = "tray_toolStripMenuItemDRCMShowDeviceRemover";
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Size = new System.Drawing.Size(231, 22);
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.TagEx = null;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Text = "Show Device Remover";
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Click += new System.EventHandler(this.toolStripMenuItemDRCMShowDeviceRemover_Click);

            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Image = Resources.DRDeviceEventsLog;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Name = "tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass";
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Size = new System.Drawing.Size(231, 22);
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.TagEx = null;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Text = "Show Events Window on Activity";
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass_Click);

            // The updates entry uses the DRUpdateDevice image; its handler is the field name plus
            // _Click, like the events-window entry above it.
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Image = Resources.DRUpdateDevice;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Name = "tray_checkForApplicationUpdatesdrToolStripMenuItemClass";
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Size = new System.Drawing.Size(231, 22);
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.TagEx = null;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Text = "Check for Updates ...";
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass_Click);

            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Image = Resources.DRMainIcon;
            // Uses the main application icon, and like Save Messages it sets ImageAlign MiddleLeft
            // explicitly.
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.MenuItemAvailableForUser  = true;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Name = "tray_triggerHardwareDetectionDRCMToolStripMenuItem";
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.TagEx = null;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Text = "Trigger Hardware Detection";
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Click += new System.EventHandler(this.triggerHardwareDetectionDRCMToolStripMenuItem_Click);

            // The global:: path names the same Resources class that the other blocks reach through
            // the using directive.
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.Image = global::DeviceRemover.Properties.Resources.DRRemoveAllSelectedSmall;
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.MenuItemAvailableForUser = true;
            // This is the only item in this method with MenuItemExecutesPrivilegedOperation true
            // and command type SystemHardwareEnvironment rather than GenericPrivilegedCommand. Any
            // effect of these two values comes from the program's item type, not from this block.
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.MenuItemExecutesPrivilegedOperation = true;
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment;
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.Name = "drToolStripMenuItemClassSafelyRemoveHardwareFromTray";
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.Size = new System.Drawing.Size(231, 22);
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.TagEx = null;
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.Text = "Safely Remove Hardware ...";
            this.drToolStripMenuItemClassSafelyRemoveHardwareFromTray.Click += new System.EventHandler(this.drToolStripMenuItemClassSafelyRemoveDevice_Click);

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(228, 6);
            this.toolStripSeparator2.TagEx = null;

            // Close is last in the tray array and has its own separator before it, so it sits
            // alone at the bottom of the menu.
            this.tray_toolStripMenuItemDRCMClose.Image = Resources.DRExit;
            this.tray_toolStripMenuItemDRCMClose.MenuItemAvailableForUser = true;
            this.tray_toolStripMenuItemDRCMClose.MenuItemExecutesPrivilegedOperation = false;
            this.tray_toolStripMenuItemDRCMClose.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.tray_toolStripMenuItemDRCMClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.tray_toolStripMenuItemDRCMClose.Name = "tray_toolStripMenuItemDRCMClose";
            this.tray_toolStripMenuItemDRCMClose.Size = new System.Drawing.Size(231, 22);
            this.tray_toolStripMenuItemDRCMClose.TagEx = null;
            this.tray_toolStripMenuItemDRCMClose.Text = "Close Device Remover";
            this.tray_toolStripMenuItemDRCMClose.Click += new System.EventHandler(this.toolStripMenuItemDRCMClose_Click);
            this.openFileDialogGenericOpenFileDialog.FilterIndex = 0;
            // ShowHelp adds a Help button to the dialog, and pressing it raises the dialog's
            // HelpRequest event. SupportMultiDottedExtensions lets filters and default extensions
            // with more than one dot match as a whole, for example .tar.gz.
            this.openFileDialogGenericOpenFileDialog.ShowHelp = true;
            this.openFileDialogGenericOpenFileDialog.SupportMultiDottedExtensions = true;
            // With AutoScaleMode.Font, WinForms compares the current font's average character size
            // with these 6 by 14 design dimensions and scales controls by that ratio. For example,
            // a measured 7 by 16 would scale widths by 7/6, about 1.17, and heights by 16/14,
            // about 1.14. Changing the form's Font below therefore changes how everything is
            // scaled.
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 911 by 643 is the client area of the restored window. Because WindowState is
            // Maximized, the form first appears maximized and uses this size only after the user
            // restores it.
            this.ClientSize = new System.Drawing.Size(911, 643);
            // Controls added later sit lower in the z-order, and docking is resolved from the
            // bottom of the z-order upward. So among these nine controls, the main menu strip,
            // added last, claims its edge first if it is docked, and the tool strip, added first,
            // is arranged last.
            this.Controls.Add(this.drToolStripClassDRMainToolStrip);
            this.Controls.Add(this.buttonExecuteCommand);
            this.Controls.Add(this.textBoxCommand);
            this.Controls.Add(this.labelEnterCommand);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.statusStripDRMainStatusStrip);
            this.Controls.Add(this.statusStripDRDeviceInstanceIDStatusStrip);
            this.Controls.Add(this.splitContainerDRDevicesAndOutput);
            this.Controls.Add(this.menuStripDRMainMenuStrip);
            // Arial at 8.25 points with GDI character set 0, which is the ANSI set. Child controls
            // that set no font of their own inherit it, and it is also the font measured for the
            // scale ratio above.
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The window icon comes from the same resource manager under its own key. Resources
            // are found through the type given to that manager, so the Name value below plays no
            // part in these lookups.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            // MainMenuStrip tells the form which strip takes Alt-key menu activation and MDI menu
            // merging; the strip named here is already added to Controls above.
            this.MainMenuStrip = this.menuStripDRMainMenuStrip;
            this.Name = "DRMainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            // Maximized together with CenterScreen means the centred position applies only once
            // the window leaves the maximized state.
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            // Load runs once before the form is first shown. FormClosing runs on every attempt to
            // close, and its handler can stop the close by setting e.Cancel.
            this.Load += new System.EventHandler(this.DRMainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRMainForm_FormClosing);
            // A form's KeyDown sees keys aimed at its child controls only when KeyPreview is true;
            // otherwise it fires only while the form itself has focus.
            this.KeyDown += new KeyEventHandler(DRMainForm_KeyDown);
            // ResumeLayout(false) lifts one level of suspension without laying out. The
            // PerformLayout that follows each call then lays out each of the four strips
            // immediately, so their items have positions and sizes before the larger containers
            // below resume.
            this.menuStripDRMainMenuStrip.ResumeLayout(false);
            this.menuStripDRMainMenuStrip.PerformLayout();
            this.statusStripDRMainStatusStrip.ResumeLayout(false);
            this.statusStripDRMainStatusStrip.PerformLayout();
            this.drToolStripClassDRMainToolStrip.ResumeLayout(false);
            this.drToolStripClassDRMainToolStrip.PerformLayout();
            this.statusStripDRDeviceInstanceIDStatusStrip.ResumeLayout(false);
            this.statusStripDRDeviceInstanceIDStatusStrip.PerformLayout();
            // Each split container's two panels resume before the container itself. Layout stays
            // suspended on a control until it has had as many ResumeLayout calls as SuspendLayout
            // calls.
            this.splitContainerDRDevicesAndOutput.Panel1.ResumeLayout(false);
            this.splitContainerDRDevicesAndOutput.Panel2.ResumeLayout(false);
            this.splitContainerDRDevicesAndOutput.ResumeLayout(false);
            this.groupBoxDRDevicesList.ResumeLayout(false);
            this.drTabControlDRDevicesListAndTree.ResumeLayout(false);
            this.tabPageDevicesTree.ResumeLayout(false);
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.ResumeLayout(false);
            this.drGroupBoxClassSystemDevicesTree.ResumeLayout(false);
            // Context menu strips are resumed in this list next to the containers around them.
            // They do not take part in those containers' layout, so their position in the list has
            // no effect on arrangement.
            this.contextMenuStripDRDevicesMenu.ResumeLayout(false);
            this.drGroupBoxClassSystemDeviceTreesProperty.ResumeLayout(false);
            this.tabPageDevicesList.ResumeLayout(false);
            this.drSplitContainerClassDevicesListAndProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDevicesListAndProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDevicesListAndProperties.ResumeLayout(false);
            this.drGroupBoxClassSystemDevicesList.ResumeLayout(false);
            this.drGroupBoxClassSystemDevicesListProperties.ResumeLayout(false);
            this.tabPageDriversAndServices.ResumeLayout(false);
            this.drSplitContainerClassServicesAndDriversListAndProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassServicesAndDriversListAndProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassServicesAndDriversListAndProperties.ResumeLayout(false);
            this.drGroupBoxClassSystemDriversAndServices.ResumeLayout(false);
            this.drContextMenuStripClassDriversAndServices.ResumeLayout(false);
            this.drGroupBoxClassServerAndDriverProperties.ResumeLayout(false);
            this.drTabControlClassSelectedServiceDriverProperties.ResumeLayout(false);
            this.tabPageServiceDriverInformation.ResumeLayout(false);
            this.tabPageServiceDriverProperties.ResumeLayout(false);
            this.tabPageServiceDriverDescription.ResumeLayout(false);
            this.tabPageServiceDriverVersionInformation.ResumeLayout(false);
            // From here on, the loaded-drivers tab and its modules split, then the
            // running-processes tab with its modules, threads and handles tabs, resume in the same
            // inner-before-outer pattern.
            this.tabPageMemoryLoadedDrivers.ResumeLayout(false);
            this.drGroupBoxClassLoadedDriversOnSystem.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.Panel1.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.Panel2.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.ResumeLayout(false);
            this.drGroupBoxClassLoadedDrivers.ResumeLayout(false);
            this.drContextMenuStripClassInMemoryLoadedDrivers.ResumeLayout(false);
            this.drGroupBoxClassDriverModuleProperties.ResumeLayout(false);
            this.drTabControlClassDriverModuleProperties.ResumeLayout(false);
            this.tabPageLoadedDriverModule.ResumeLayout(false);
            this.tabPageDriverModuleFileInfo.ResumeLayout(false);
            this.drGroupBoxClassModuleFileDetails.ResumeLayout(false);
            this.tabPageDriverModuleVersionInfo.ResumeLayout(false);
            this.drGroupBoxClassModuleVersionDetails.ResumeLayout(false);
            this.tabPageSystemRunningProcesses.ResumeLayout(false);
            this.drSplitContainerClassProcessesHandlesAndProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassProcessesHandlesAndProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassProcessesHandlesAndProperties.ResumeLayout(false);
            this.drSplitContainerClassProcessLibrariesAndHandles.Panel1.ResumeLayout(false);
            this.drSplitContainerClassProcessLibrariesAndHandles.Panel2.ResumeLayout(false);
            this.drSplitContainerClassProcessLibrariesAndHandles.ResumeLayout(false);
            this.drGroupBoxClassRunningProcesses.ResumeLayout(false);
            this.drContextMenuStripClassProcessesMenu.ResumeLayout(false);
            this.drGroupBoxClassProcessLibrariesAndHandles.ResumeLayout(false);
            this.drTabControlClassLoadedModulesAndHandles.ResumeLayout(false);
            this.tabPageProcessLoadedModules.ResumeLayout(false);
            this.drContextMenuStripClassProcessModules.ResumeLayout(false);
            this.tabPageProcessThreads.ResumeLayout(false);
            this.drContextMenuStripClassProcessThreads.ResumeLayout(false);
            this.tabPageProcessOpenHandles.ResumeLayout(false);
            this.drContextMenuStripClassProcessHandles.ResumeLayout(false);
            this.drGroupBoxClassSelectedProcessProperty.ResumeLayout(false);
            this.drTabControlClassProcessProperties.ResumeLayout(false);
            this.tabPageSelectedProcess.ResumeLayout(false);
            this.drTabPageProcessProperties.ResumeLayout(false);
            this.drTabPageProcessServices.ResumeLayout(false);
            // The lower tab control, the messages tab and group box, and
            // contextMenuStripDRMessages resume after every upper pane. The tray menu, which
            // belongs to the notify icon rather than to the window, follows them.
            this.drTabControlClassLowerPane.ResumeLayout(false);
            this.tabPageDRMessages.ResumeLayout(false);
            this.groupBoxDROutput.ResumeLayout(false);
            this.contextMenuStripDRMessages.ResumeLayout(false);
            this.contextMenuStripDTTrayContextMenu.ResumeLayout(false);
            // The form's own ResumeLayout(false) comes after every child's, and PerformLayout then
            // arranges the whole window in one pass using the sizes, docking order and scaling set
            // above.
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
