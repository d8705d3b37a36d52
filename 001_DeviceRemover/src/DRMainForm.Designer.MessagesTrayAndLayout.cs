using System;
using DeviceRemover.Classes;

namespace DeviceRemover
{
    partial class DRMainForm : DRBaseForm
    {
        private void InitializeMessagesTrayAndLayout()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRMainForm));
            this.closeProcessHandledrToolStripMenuItemClass.TagEx = null;
            this.closeProcessHandledrToolStripMenuItemClass.Text = "Close selected Handle";
            this.closeProcessHandledrToolStripMenuItemClass.Click += new System.EventHandler(this.closeProcessHandledrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass43
            // 
            this.drToolStripSeparatorClass43.Name = "drToolStripSeparatorClass43";
            this.drToolStripSeparatorClass43.Size = new System.Drawing.Size(291, 6);
            this.drToolStripSeparatorClass43.TagEx = null;
            // 
            // selectedHandlePropertiesdrToolStripMenuItemClass
            // 
            this.selectedHandlePropertiesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRProperty;
            this.selectedHandlePropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.selectedHandlePropertiesdrToolStripMenuItemClass.Name = "selectedHandlePropertiesdrToolStripMenuItemClass";
            this.selectedHandlePropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(294, 22);
            this.selectedHandlePropertiesdrToolStripMenuItemClass.TagEx = null;
            this.selectedHandlePropertiesdrToolStripMenuItemClass.Text = "Selected Handle Properties";
            this.selectedHandlePropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.selectedHandlePropertiesdrToolStripMenuItemClass_Click);
            // 
            // drGroupBoxClassSelectedProcessProperty
            // 
            this.drGroupBoxClassSelectedProcessProperty.Controls.Add(this.drTabControlClassProcessProperties);
            this.drGroupBoxClassSelectedProcessProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSelectedProcessProperty.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSelectedProcessProperty.Name = "drGroupBoxClassSelectedProcessProperty";
            this.drGroupBoxClassSelectedProcessProperty.Size = new System.Drawing.Size(286, 227);
            this.drGroupBoxClassSelectedProcessProperty.TabIndex = 0;
            this.drGroupBoxClassSelectedProcessProperty.TabStop = false;
            this.drGroupBoxClassSelectedProcessProperty.TagEx = null;
            this.drGroupBoxClassSelectedProcessProperty.Text = "Selected Process Properties:";
            // 
            // drTabControlClassProcessProperties
            // 
            this.drTabControlClassProcessProperties.Controls.Add(this.drTabPageProcessProperties);
            this.drTabControlClassProcessProperties.Controls.Add(this.drTabPageProcessServices);
            this.drTabControlClassProcessProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassProcessProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassProcessProperties.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassProcessProperties.Name = "drTabControlClassProcessProperties";
            this.drTabControlClassProcessProperties.SelectedIndex = 0;
            this.drTabControlClassProcessProperties.ShowToolTips = true;
            this.drTabControlClassProcessProperties.Size = new System.Drawing.Size(280, 208);
            this.drTabControlClassProcessProperties.TabIndex = 0;
            this.drTabControlClassProcessProperties.TagEx = null;
            // 
            // drTabPageProcessProperties
            // 
            this.drTabPageProcessProperties.Controls.Add(this.drPropertyGridClassSelectedProcessProperties);
            this.drTabPageProcessProperties.Location = new System.Drawing.Point(4, 23);
            this.drTabPageProcessProperties.Name = "drTabPageProcessProperties";
            this.drTabPageProcessProperties.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageProcessProperties.Size = new System.Drawing.Size(272, 181);
            this.drTabPageProcessProperties.TabIndex = 0;
            this.drTabPageProcessProperties.TagEx = null;
            this.drTabPageProcessProperties.Text = "Process";
            this.drTabPageProcessProperties.UseVisualStyleBackColor = true;
            // 
            // drPropertyGridClassSelectedProcessProperties
            // 
            this.drPropertyGridClassSelectedProcessProperties.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassSelectedProcessProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassSelectedProcessProperties.Location = new System.Drawing.Point(3, 3);
            this.drPropertyGridClassSelectedProcessProperties.Name = "drPropertyGridClassSelectedProcessProperties";
            this.drPropertyGridClassSelectedProcessProperties.Size = new System.Drawing.Size(266, 175);
            this.drPropertyGridClassSelectedProcessProperties.TabIndex = 0;
            this.drPropertyGridClassSelectedProcessProperties.TagEx = null;
            // 
            // drTabPageProcessServices
            // 
            this.drTabPageProcessServices.Controls.Add(this.drListViewExClassProcessServicesList);
            this.drTabPageProcessServices.Location = new System.Drawing.Point(4, 23);
            this.drTabPageProcessServices.Name = "drTabPageProcessServices";
            this.drTabPageProcessServices.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageProcessServices.Size = new System.Drawing.Size(272, 181);
            this.drTabPageProcessServices.TabIndex = 1;
            this.drTabPageProcessServices.TagEx = null;
            this.drTabPageProcessServices.Text = "Services";
            this.drTabPageProcessServices.UseVisualStyleBackColor = true;
            // 
            // drListViewExClassProcessServicesList
            // 
            this.drListViewExClassProcessServicesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProcessServiceName,
            this.columnHeaderProcessServiceFriendlyName});
            this.drListViewExClassProcessServicesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassProcessServicesList.DontEraseBackground = false;
            this.drListViewExClassProcessServicesList.DropDownMenuShowAllowed = false;
            this.drListViewExClassProcessServicesList.FullRowSelect = true;
            this.drListViewExClassProcessServicesList.Location = new System.Drawing.Point(3, 3);
            this.drListViewExClassProcessServicesList.MouseFromMenuClicked = false;
            this.drListViewExClassProcessServicesList.MultiSelect = false;
            this.drListViewExClassProcessServicesList.Name = "drListViewExClassProcessServicesList";
            this.drListViewExClassProcessServicesList.NoItemsMessage = null;
            this.drListViewExClassProcessServicesList.ShowItemToolTips = true;
            this.drListViewExClassProcessServicesList.Size = new System.Drawing.Size(266, 175);
            this.drListViewExClassProcessServicesList.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.drListViewExClassProcessServicesList.TabIndex = 0;
            this.drListViewExClassProcessServicesList.TagEx = null;
            this.drListViewExClassProcessServicesList.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassProcessServicesList.View = System.Windows.Forms.View.Details;
            this.drListViewExClassProcessServicesList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.drListViewExClassProcessServices_MouseClick);
            // 
            // columnHeaderProcessServiceName
            // 
            this.columnHeaderProcessServiceName.Text = "Service Name";
            this.columnHeaderProcessServiceName.Width = 117;
            // 
            // columnHeaderProcessServiceFriendlyName
            // 
            this.columnHeaderProcessServiceFriendlyName.Text = "Service Friendly Name";
            this.columnHeaderProcessServiceFriendlyName.Width = 145;
            // 
            // buttonReloadDevicesList
            // 
            this.buttonReloadDevicesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonReloadDevicesList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonReloadDevicesList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReloadDevicesList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.buttonReloadDevicesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReloadDevicesList.Location = new System.Drawing.Point(10, 289);
            this.buttonReloadDevicesList.Name = "buttonReloadDevicesList";
            this.buttonReloadDevicesList.Size = new System.Drawing.Size(158, 25);
            this.buttonReloadDevicesList.TabIndex = 17;
            this.buttonReloadDevicesList.TagEx = null;
            this.buttonReloadDevicesList.Text = "Re&load Devices Tree";
            this.buttonReloadDevicesList.UseVisualStyleBackColor = true;
            this.buttonReloadDevicesList.Click += new System.EventHandler(this.buttonReloadDevicesList_Click);
            // 
            // buttonRemoveAllChecked
            // 
            this.buttonRemoveAllChecked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAllChecked.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRemoveAllChecked.Enabled = false;
            this.buttonRemoveAllChecked.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemoveAllChecked.Image = global::DeviceRemover.Properties.Resources.DRRemoveAllSelectedSmall;
            this.buttonRemoveAllChecked.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemoveAllChecked.Location = new System.Drawing.Point(576, 289);
            this.buttonRemoveAllChecked.Name = "buttonRemoveAllChecked";
            this.buttonRemoveAllChecked.Size = new System.Drawing.Size(168, 25);
            this.buttonRemoveAllChecked.TabIndex = 16;
            this.buttonRemoveAllChecked.TagEx = null;
            this.buttonRemoveAllChecked.Text = "Remove &all checked";
            this.buttonRemoveAllChecked.UseVisualStyleBackColor = true;
            this.buttonRemoveAllChecked.Click += new System.EventHandler(this.buttonRemoveAllChecked_Click);
            // 
            // buttonRemoveSelected
            // 
            this.buttonRemoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveSelected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRemoveSelected.Enabled = false;
            this.buttonRemoveSelected.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemoveSelected.Image = global::DeviceRemover.Properties.Resources.DRRemoveSelectedSmall;
            this.buttonRemoveSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemoveSelected.Location = new System.Drawing.Point(750, 289);
            this.buttonRemoveSelected.Name = "buttonRemoveSelected";
            this.buttonRemoveSelected.Size = new System.Drawing.Size(147, 25);
            this.buttonRemoveSelected.TabIndex = 15;
            this.buttonRemoveSelected.TagEx = null;
            this.buttonRemoveSelected.Text = "Remove &selected";
            this.buttonRemoveSelected.UseVisualStyleBackColor = true;
            this.buttonRemoveSelected.Click += new System.EventHandler(this.buttonRemoveSelected_Click);
            // 
            // drTabControlClassLowerPane
            // 
            this.drTabControlClassLowerPane.Controls.Add(this.tabPageDRMessages);
            this.drTabControlClassLowerPane.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassLowerPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassLowerPane.HotTrack = true;
            this.drTabControlClassLowerPane.ItemSize = new System.Drawing.Size(100, 19);
            this.drTabControlClassLowerPane.Location = new System.Drawing.Point(0, 0);
            this.drTabControlClassLowerPane.Multiline = true;
            this.drTabControlClassLowerPane.Name = "drTabControlClassLowerPane";
            this.drTabControlClassLowerPane.SelectedIndex = 0;
            this.drTabControlClassLowerPane.ShowToolTips = true;
            this.drTabControlClassLowerPane.Size = new System.Drawing.Size(907, 173);
            this.drTabControlClassLowerPane.TabIndex = 0;
            this.drTabControlClassLowerPane.TagEx = null;
            this.drTabControlClassLowerPane.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.drTabControlClassLowerPane_DrawItem);
            // 
            // tabPageDRMessages
            // 
            this.tabPageDRMessages.Controls.Add(this.groupBoxDROutput);
            this.tabPageDRMessages.Location = new System.Drawing.Point(4, 23);
            this.tabPageDRMessages.Name = "tabPageDRMessages";
            this.tabPageDRMessages.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDRMessages.Size = new System.Drawing.Size(899, 146);
            this.tabPageDRMessages.TabIndex = 1;
            this.tabPageDRMessages.TagEx = null;
            this.tabPageDRMessages.Text = "Application Messages";
            this.tabPageDRMessages.UseVisualStyleBackColor = true;
            // 
            // groupBoxDROutput
            // 
            this.groupBoxDROutput.Controls.Add(this.drRichTextBoxDRMessages);
            this.groupBoxDROutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDROutput.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDROutput.Name = "groupBoxDROutput";
            this.groupBoxDROutput.Size = new System.Drawing.Size(893, 140);
            this.groupBoxDROutput.TabIndex = 0;
            this.groupBoxDROutput.TabStop = false;
            this.groupBoxDROutput.TagEx = null;
            this.groupBoxDROutput.Text = "Device Remover Messages Log:";
            // 
            // drRichTextBoxDRMessages
            // 
            this.drRichTextBoxDRMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drRichTextBoxDRMessages.BackColor = System.Drawing.Color.White;
            this.drRichTextBoxDRMessages.ContextMenuStrip = this.contextMenuStripDRMessages;
            this.drRichTextBoxDRMessages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drRichTextBoxDRMessages.HideClearTextMenuItem = false;
            this.drRichTextBoxDRMessages.HideSelection = false;
            this.drRichTextBoxDRMessages.Location = new System.Drawing.Point(3, 16);
            this.drRichTextBoxDRMessages.Name = "drRichTextBoxDRMessages";
            this.drRichTextBoxDRMessages.ReadOnly = true;
            this.drRichTextBoxDRMessages.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxDRMessages.ShowSelectionMargin = true;
            this.drRichTextBoxDRMessages.Size = new System.Drawing.Size(887, 121);
            this.drRichTextBoxDRMessages.TabIndex = 0;
            this.drRichTextBoxDRMessages.TagEx = null;
            this.drRichTextBoxDRMessages.Text = "";
            this.drRichTextBoxDRMessages.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.drRichTextBoxDRMessages_LinkClicked);
            this.drRichTextBoxDRMessages.TextChanged += new System.EventHandler(this.drRichTextBoxDRMessages_TextChanged);
            // 
            // contextMenuStripDRMessages
            // 
            this.contextMenuStripDRMessages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStripDRMessages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveMessagesToolStripMenuItem,
            this.toolStripMenuItem7,
            this.toolStripMenuItemCopyAll,
            this.toolStripMenuItemCopySelected,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItemClearMessages});
            this.contextMenuStripDRMessages.Name = "contextMenuStripDRMessages";
            this.contextMenuStripDRMessages.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStripDRMessages.Size = new System.Drawing.Size(162, 126);
            this.contextMenuStripDRMessages.TagEx = null;
            this.contextMenuStripDRMessages.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDRMessages_Opening);
            // 
            // saveMessagesToolStripMenuItem
            // 
            this.saveMessagesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.saveMessagesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveMessagesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.saveMessagesToolStripMenuItem.Name = "saveMessagesToolStripMenuItem";
            this.saveMessagesToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.saveMessagesToolStripMenuItem.TagEx = null;
            this.saveMessagesToolStripMenuItem.Text = "Save Messages...";
            this.saveMessagesToolStripMenuItem.Click += new System.EventHandler(this.saveMessagesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(158, 6);
            this.toolStripMenuItem7.TagEx = null;
            // 
            // toolStripMenuItemCopyAll
            // 
            this.toolStripMenuItemCopyAll.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.toolStripMenuItemCopyAll.MenuItemAvailableForUser = true;
            this.toolStripMenuItemCopyAll.Name = "toolStripMenuItemCopyAll";
            this.toolStripMenuItemCopyAll.Size = new System.Drawing.Size(161, 22);
            this.toolStripMenuItemCopyAll.TagEx = null;
            this.toolStripMenuItemCopyAll.Text = "Copy All";
            this.toolStripMenuItemCopyAll.Click += new System.EventHandler(this.toolStripMenuItemCopyAll_Click);
            // 
            // toolStripMenuItemCopySelected
            // 
            this.toolStripMenuItemCopySelected.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.toolStripMenuItemCopySelected.MenuItemAvailableForUser = true;
            this.toolStripMenuItemCopySelected.Name = "toolStripMenuItemCopySelected";
            this.toolStripMenuItemCopySelected.Size = new System.Drawing.Size(161, 22);
            this.toolStripMenuItemCopySelected.TagEx = null;
            this.toolStripMenuItemCopySelected.Text = "Copy selected";
            this.toolStripMenuItemCopySelected.Click += new System.EventHandler(this.toolStripMenuItemCopySelected_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.MenuItemAvailableForUser = true;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.selectAllToolStripMenuItem.TagEx = null;
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(158, 6);
            this.toolStripSeparator1.TagEx = null;
            // 
            // toolStripMenuItemClearMessages
            // 
            this.toolStripMenuItemClearMessages.Image = global::DeviceRemover.Properties.Resources.DRCut;
            this.toolStripMenuItemClearMessages.MenuItemAvailableForUser = true;
            this.toolStripMenuItemClearMessages.Name = "toolStripMenuItemClearMessages";
            this.toolStripMenuItemClearMessages.Size = new System.Drawing.Size(161, 22);
            this.toolStripMenuItemClearMessages.TagEx = null;
            this.toolStripMenuItemClearMessages.Text = "Clear Messages";
            this.toolStripMenuItemClearMessages.Click += new System.EventHandler(this.toolStripMenuItemClearMessages_Click);
            // 
            // notifyIconDRTrayIcon
            // 
            this.notifyIconDRTrayIcon.ContextMenuStrip = this.contextMenuStripDTTrayContextMenu;
            this.notifyIconDRTrayIcon.Icon = (System.Drawing.Icon)resources.GetObject("notifyIconDRTrayIcon.Icon");
            this.notifyIconDRTrayIcon.BalloonTipClosed += new System.EventHandler(this.notifyIconDRTrayIcon_BalloonTipClosed);
            this.notifyIconDRTrayIcon.BalloonTipClicked += new System.EventHandler(this.notifyIconDRTrayIcon_BalloonTipClicked);
            this.notifyIconDRTrayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconDRTrayIcon_MouseClick);
            this.notifyIconDRTrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconDRTrayIcon_MouseDoubleClick);
            // 
            // contextMenuStripDTTrayContextMenu
            // 
            this.contextMenuStripDTTrayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass19,
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass,
            this.drToolStripSeparatorClass36,
            this.tray_windowsRunDialogdrToolStripMenuItemClass,
            this.tray_windowsCommandPromptdrToolStripMenuItemClass,
            this.tray_windowsTaskManagerdrToolStripMenuItemClass,
            this.drToolStripSeparatorClass13,
            this.tray_toolStripMenuItemDRCMShowDeviceRemover,
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass,
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass,
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem,
            this.toolStripSeparator2,
            this.tray_toolStripMenuItemDRCMClose});
            this.contextMenuStripDTTrayContextMenu.Name = "contextMenuStripDTTrayContextMenu";
            this.contextMenuStripDTTrayContextMenu.Size = new System.Drawing.Size(248, 248);
            this.contextMenuStripDTTrayContextMenu.TagEx = null;
            this.contextMenuStripDTTrayContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDTTrayContextMenu_Opening);
            // 
            // tray_DevicesRootMenuItemdrToolStripMenuItemClass
            // 
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.Name = "tray_DevicesRootMenuItemdrToolStripMenuItemClass";            
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.Size = new System.Drawing.Size(247, 22);
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.TagEx = null;
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.Text = "-";
            this.tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownOpening += new System.EventHandler(this.trayDevicesRootMenuItemdrToolStripMenuItemClass_DropDownOpening);
            // 
            // drToolStripSeparatorClass19
            // 
            this.drToolStripSeparatorClass19.Name = "drToolStripSeparatorClass19";
            this.drToolStripSeparatorClass19.Size = new System.Drawing.Size(244, 6);
            this.drToolStripSeparatorClass19.TagEx = null;
            // 
            // tray_EnterApplicationCommanddrToolStripMenuItemClass
            // 
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripTextBoxApplicationCommand});
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.Name = "tray_EnterApplicationCommanddrToolStripMenuItemClass";
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.Size = new System.Drawing.Size(247, 22);
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.TagEx = null;
            this.tray_EnterApplicationCommanddrToolStripMenuItemClass.Text = "Enter Application Command";
            // 
            // drToolStripTextBoxApplicationCommand
            // 
            this.drToolStripTextBoxApplicationCommand.AcceptsReturn = true;
            this.drToolStripTextBoxApplicationCommand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.drToolStripTextBoxApplicationCommand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.drToolStripTextBoxApplicationCommand.AutoToolTip = true;
            this.drToolStripTextBoxApplicationCommand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drToolStripTextBoxApplicationCommand.Name = "drToolStripTextBoxApplicationCommand";
            this.drToolStripTextBoxApplicationCommand.Size = new System.Drawing.Size(250, 23);
            this.drToolStripTextBoxApplicationCommand.TagEx = null;
            this.drToolStripTextBoxApplicationCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drToolStripTextBoxApplicationCommand_KeyDown);
            // 
            // drToolStripSeparatorClass36
            // 
            this.drToolStripSeparatorClass36.Name = "drToolStripSeparatorClass36";
            this.drToolStripSeparatorClass36.Size = new System.Drawing.Size(244, 6);
            this.drToolStripSeparatorClass36.TagEx = null;
            // 
            // tray_windowsRunDialogdrToolStripMenuItemClass
            // 
            this.tray_windowsRunDialogdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_windowsRunDialogdrToolStripMenuItemClass.Name = "tray_windowsRunDialogdrToolStripMenuItemClass";
            this.tray_windowsRunDialogdrToolStripMenuItemClass.Size = new System.Drawing.Size(247, 22);
            this.tray_windowsRunDialogdrToolStripMenuItemClass.TagEx = null;
            this.tray_windowsRunDialogdrToolStripMenuItemClass.Text = "Windows Run Dialog ...";
            this.tray_windowsRunDialogdrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_windowsRunDialogdrToolStripMenuItemClass_Click);
            // 
            // tray_windowsCommandPromptdrToolStripMenuItemClass
            // 
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.Name = "tray_windowsCommandPromptdrToolStripMenuItemClass";
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.Size = new System.Drawing.Size(247, 22);
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.TagEx = null;
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.Text = "Windows Command Prompt ...";
            this.tray_windowsCommandPromptdrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_windowsCommandPromptdrToolStripMenuItemClass_Click);
            // 
            // tray_windowsTaskManagerdrToolStripMenuItemClass
            // 
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.Name = "tray_windowsTaskManagerdrToolStripMenuItemClass";
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.Size = new System.Drawing.Size(247, 22);
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.TagEx = null;
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.Text = "Windows Task Manager ...";
            this.tray_windowsTaskManagerdrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_windowsTaskManagerdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass13
            // 
            this.drToolStripSeparatorClass13.Name = "drToolStripSeparatorClass13";
            this.drToolStripSeparatorClass13.Size = new System.Drawing.Size(244, 6);
            this.drToolStripSeparatorClass13.TagEx = null;
            // 
            // tray_toolStripMenuItemDRCMShowDeviceRemover
            // 
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Image = global::DeviceRemover.Properties.Resources.DRArrowUp;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.MenuItemAvailableForUser = true;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Name = "tray_toolStripMenuItemDRCMShowDeviceRemover";
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Size = new System.Drawing.Size(247, 22);
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.TagEx = null;
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Text = "Show Device Remover";
            this.tray_toolStripMenuItemDRCMShowDeviceRemover.Click += new System.EventHandler(this.toolStripMenuItemDRCMShowDeviceRemover_Click);
            // 
            // tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass
            // 
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRDeviceEventsLog;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Name = "tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass";
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Size = new System.Drawing.Size(247, 22);
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.TagEx = null;
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Text = "Show Events Window on Activity";
            this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_showDeviceEventsFormOnDeviceActivitydrToolStripMenuItemClass_Click);
            // 
            // tray_checkForApplicationUpdatesdrToolStripMenuItemClass
            // 
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRUpdateDevice;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Name = "tray_checkForApplicationUpdatesdrToolStripMenuItemClass";
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Size = new System.Drawing.Size(247, 22);
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.TagEx = null;
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Text = "Check for Updates ...";
            this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass.Click += new System.EventHandler(this.tray_checkForApplicationUpdatesdrToolStripMenuItemClass_Click);
            // 
            // tray_triggerHardwareDetectionDRCMToolStripMenuItem
            // 
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRMainIcon;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.MenuItemAvailableForUser = true;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Name = "tray_triggerHardwareDetectionDRCMToolStripMenuItem";
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.TagEx = null;
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Text = "Trigger Hardware Detection";
            this.tray_triggerHardwareDetectionDRCMToolStripMenuItem.Click += new System.EventHandler(this.triggerHardwareDetectionDRCMToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(244, 6);
            this.toolStripSeparator2.TagEx = null;
            // 
            // tray_toolStripMenuItemDRCMClose
            // 
            this.tray_toolStripMenuItemDRCMClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.tray_toolStripMenuItemDRCMClose.MenuItemAvailableForUser = true;
            this.tray_toolStripMenuItemDRCMClose.Name = "tray_toolStripMenuItemDRCMClose";
            this.tray_toolStripMenuItemDRCMClose.Size = new System.Drawing.Size(247, 22);
            this.tray_toolStripMenuItemDRCMClose.TagEx = null;
            this.tray_toolStripMenuItemDRCMClose.Text = "Close Device Remover";
            this.tray_toolStripMenuItemDRCMClose.Click += new System.EventHandler(this.toolStripMenuItemDRCMClose_Click);
            // 
            // toolTipDRDeviceTT
            // 
            this.toolTipDRDeviceTT.OwnerDraw = true;
            this.toolTipDRDeviceTT.ShowAlways = true;
            this.toolTipDRDeviceTT.TagEx = null;
            this.toolTipDRDeviceTT.ToolTipTitle = "Device Detail:";
            this.toolTipDRDeviceTT.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTipDRDeviceTT_Popup);
            this.toolTipDRDeviceTT.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTipDRDeviceTT_Draw);
            // 
            // imageListDRProcessImages
            // 
            this.imageListDRProcessImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDRProcessImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDRProcessImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openFileDialogGenericOpenFileDialog
            // 
            this.openFileDialogGenericOpenFileDialog.FilterIndex = 0;
            this.openFileDialogGenericOpenFileDialog.ShowHelp = true;
            this.openFileDialogGenericOpenFileDialog.SupportMultiDottedExtensions = true;
            // 
            // DRMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 643);
            this.Controls.Add(this.drToolStripClassDRMainToolStrip);
            this.Controls.Add(this.buttonExecuteCommand);
            this.Controls.Add(this.textBoxCommand);
            this.Controls.Add(this.labelEnterCommand);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.statusStripDRMainStatusStrip);
            this.Controls.Add(this.statusStripDRDeviceInstanceIDStatusStrip);
            this.Controls.Add(this.splitContainerDRDevicesAndOutput);
            this.Controls.Add(this.menuStripDRMainMenuStrip);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripDRMainMenuStrip;
            this.Name = "DRMainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "-";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DRMainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DRMainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRMainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRMainForm_KeyDown);
            this.menuStripDRMainMenuStrip.ResumeLayout(false);
            this.menuStripDRMainMenuStrip.PerformLayout();
            this.statusStripDRMainStatusStrip.ResumeLayout(false);
            this.statusStripDRMainStatusStrip.PerformLayout();
            this.drToolStripClassDRMainToolStrip.ResumeLayout(false);
            this.drToolStripClassDRMainToolStrip.PerformLayout();
            this.statusStripDRDeviceInstanceIDStatusStrip.ResumeLayout(false);
            this.statusStripDRDeviceInstanceIDStatusStrip.PerformLayout();
            this.splitContainerDRDevicesAndOutput.Panel1.ResumeLayout(false);
            this.splitContainerDRDevicesAndOutput.Panel2.ResumeLayout(false);
            this.splitContainerDRDevicesAndOutput.ResumeLayout(false);
            this.groupBoxDRDevicesList.ResumeLayout(false);
            this.tabControlDRDevicesListAndTree.ResumeLayout(false);
            this.tabPageDevicesTree.ResumeLayout(false);
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDeviceTreeAndDeviceProperties.ResumeLayout(false);
            this.drGroupBoxClassSystemDevicesTree.ResumeLayout(false);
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
            this.tabPageServiceDriverProperties.ResumeLayout(false);
            this.tabPageServiceDriverDescription.ResumeLayout(false);
            this.tabPageServiceDriverVersionInformation.ResumeLayout(false);
            this.tabPageMemoryLoadedDrivers.ResumeLayout(false);
            this.drGroupBoxClassLoadedDriversOnSystem.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.Panel1.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.Panel2.ResumeLayout(false);
            this.drSplitContainerClassModulesAndProperty.ResumeLayout(false);
            this.drGroupBoxClassLoadedDrivers.ResumeLayout(false);
            this.drContextMenuStripClassInMemoryLoadedDrivers.ResumeLayout(false);
            this.drGroupBoxClassDriverModuleProperties.ResumeLayout(false);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel1.ResumeLayout(false);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.Panel2.ResumeLayout(false);
            this.drSplitContainerClassModuleDetailsAndVersionInfo.ResumeLayout(false);
            this.drGroupBoxClassModuleFileDetails.ResumeLayout(false);
            this.drGroupBoxClassModuleVersionDetails.ResumeLayout(false);
            this.tabPageSystemProcessesAndHandles.ResumeLayout(false);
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
            this.tabPageLoadedModules.ResumeLayout(false);
            this.drContextMenuStripClassProcessModules.ResumeLayout(false);
            this.tabPageOpenHandles.ResumeLayout(false);
            this.drContextMenuStripClassProcessHandles.ResumeLayout(false);
            this.drGroupBoxClassSelectedProcessProperty.ResumeLayout(false);
            this.drTabControlClassProcessProperties.ResumeLayout(false);
            this.drTabPageProcessProperties.ResumeLayout(false);
            this.drTabPageProcessServices.ResumeLayout(false);
            this.drTabControlClassLowerPane.ResumeLayout(false);
            this.tabPageDRMessages.ResumeLayout(false);
            this.groupBoxDROutput.ResumeLayout(false);
            this.contextMenuStripDRMessages.ResumeLayout(false);
            this.contextMenuStripDTTrayContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
