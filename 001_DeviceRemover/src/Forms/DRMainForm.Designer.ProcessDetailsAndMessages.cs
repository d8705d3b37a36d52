/*
 * Sets up, inside the main form's partial class, the controls that show details of the selected
 * process and the application message log. Three detail lists (loaded modules, threads and open
 * handles) each get their columns, a single-selection details view, a context menu and a
 * double-click handler. Each menu gets its items in display order, and each item gets its icon,
 * text and click handler. The method then builds the selected-process area with three tabs, the
 * three device-tree buttons, and a lower tab pane holding a read-only rich text log with its own
 * menu. It only assigns properties and wires events to handlers of this class, so every field it
 * touches must already be constructed before it runs, or the first access throws a
 * NullReferenceException.
 */
namespace DeviceRemover.Forms {
	internal sealed partial class DRMainForm : DeviceRemover.Classes.DRBaseForm {
		/// <summary>
		/// Within each control's block, properties are assigned first and event handlers are
		/// subscribed last. A handler therefore never sees a control halfway configured, and
		/// initial assignments such as the log's empty Text don't run any handler. Keep that order
		/// when adding properties, and only subscribe handlers that exist in this form with the
		/// matching delegate signature.
		/// </summary>
		private void InitializeProcessDetailsAndMessages() {
			// Dragging a header only changes its DisplayIndex, not its position in Columns. Code
			// that reads SubItems by index still gets the same fields after the user rearranges
			// the view, and the AddRange order below remains the data layout.
			this.drListViewExClassProcessLoadedModulesList.AllowColumnReorder = true;
			// The AddRange order sets each column's index. The first column, Module Name, shows
			// each item's Text, and the next eight show SubItems[1] to SubItems[8] in this order.
			// Whatever fills the list has to add subitems in the same order, so moving a header
			// here without changing that code puts values under the wrong heading.
			this.drListViewExClassProcessLoadedModulesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderModuleName,
				this.columnHeaderFileName,
				this.columnHeaderBaseAddress,
				this.columnHeaderEntryPointAddress,
				this.columnHeaderModuleMemorySize,
				this.columnHeaderFileVersionInfo,
				this.columnHeaderFileCompanyName,
				this.columnHeaderFileProtected,
				this.columnHeaderIsModuleFileSigned});
			// A right-click on the list opens the modules menu built further down, and the menu's
			// Opening handler runs before its items are drawn.
			this.drListViewExClassProcessLoadedModulesList.ContextMenuStrip = (System.Windows.Forms.ContextMenuStrip)this.drContextMenuStripClassProcessModules;
			this.drListViewExClassProcessLoadedModulesList.Cursor = System.Windows.Forms.Cursors.Hand;
			// Docking to fill makes the Location and Size below starting values only. On each
			// layout the list is resized to the tab page's client area inside the page's 3-pixel
			// padding, so it follows the page when the form is resized.
			this.drListViewExClassProcessLoadedModulesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drListViewExClassProcessLoadedModulesList.DontEraseBackground = false;
			this.drListViewExClassProcessLoadedModulesList.DropDownMenuShowAllowed = false;
			this.drListViewExClassProcessLoadedModulesList.FullRowSelect = true;
			// The selected row stays highlighted when focus moves to a menu or dialog, so the user
			// can still see which module a context menu command applies to.
			this.drListViewExClassProcessLoadedModulesList.HideSelection = false;
			this.drListViewExClassProcessLoadedModulesList.ListViewDescription = null;
			this.drListViewExClassProcessLoadedModulesList.Location = new System.Drawing.Point(3, 3);
			this.drListViewExClassProcessLoadedModulesList.MouseFromMenuClicked = false;
			// With single selection, SelectedItems holds at most one item: one after a row is
			// picked, zero when nothing is selected. Handlers acting on the selection should allow
			// for the zero case.
			this.drListViewExClassProcessLoadedModulesList.MultiSelect = false;
			this.drListViewExClassProcessLoadedModulesList.Name = "drListViewExClassProcessLoadedModulesList";
			this.drListViewExClassProcessLoadedModulesList.OverrideDoubleClick = false;
			this.drListViewExClassProcessLoadedModulesList.ShowItemToolTips = true;
			// 559 by 52 is a 565 by 58 tab page, the size the threads and handles pages use below,
			// minus 3 pixels of padding on each side: 565 − 6 = 559 and 58 − 6 = 52.
			this.drListViewExClassProcessLoadedModulesList.Size = new System.Drawing.Size(559, 52);
			// In Details view each row's icon is taken from this image list, picked by the item's
			// ImageIndex or ImageKey. The list is configured further down, with 16-pixel images
			// and Magenta as the transparent colour.
			this.drListViewExClassProcessLoadedModulesList.SmallImageList = this.imageListDRProcessModules;
			this.drListViewExClassProcessLoadedModulesList.TabIndex = 1;
			this.drListViewExClassProcessLoadedModulesList.TagEx = null;
			this.drListViewExClassProcessLoadedModulesList.UseCompatibleStateImageBehavior = false;
			// Only Details view shows column headers and subitems. In the other views the nine
			// columns above would not appear, and only each item's Text and icon would show.
			this.drListViewExClassProcessLoadedModulesList.View = System.Windows.Forms.View.Details;
			// A double-click on a row is sent to this form's handler of the same name. Because
			// MultiSelect is off, at most one item is selected when it runs.
			this.drListViewExClassProcessLoadedModulesList.DoubleClick += new System.EventHandler(this.drListViewExClassProcessLoadedModulesList_DoubleClick);
			// The nine widths set in this block add up to 783 pixels: 100, then 82 four times, 81,
			// 82, 83 and 109. That is more than the 559-pixel list, so the list scrolls
			// horizontally until the user narrows some columns.
			this.columnHeaderModuleName.Text = "Module Name";
			this.columnHeaderModuleName.Width = 100;
			this.columnHeaderFileName.Text = "File Name";
			this.columnHeaderFileName.Width = 82;
			this.columnHeaderBaseAddress.Text = "Base Address";
			this.columnHeaderBaseAddress.Width = 82;
			this.columnHeaderEntryPointAddress.Text = "Entry Point Address";
			this.columnHeaderEntryPointAddress.Width = 82;
			this.columnHeaderModuleMemorySize.Text = "Module Memory Size";
			this.columnHeaderModuleMemorySize.Width = 82;
			this.columnHeaderFileVersionInfo.Text = "File Version Info";
			this.columnHeaderFileVersionInfo.Width = 81;
			this.columnHeaderFileCompanyName.Text = "Company Name";
			this.columnHeaderFileCompanyName.Width = 82;
			this.columnHeaderFileProtected.Text = "Is file proteced";
			this.columnHeaderFileProtected.Width = 83;
			this.columnHeaderIsModuleFileSigned.Text = "Is file Signed (X509)";
			this.columnHeaderIsModuleFileSigned.Width = 109;
			// Items appear top to bottom in this order. The six separators split the menu into
			// seven groups: reload; search and save; launching the external tool; boot-time
			// deletion; copy and online search; backup and open location; and the two property
			// dialogs.
			this.drContextMenuStripClassProcessModules.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.reloadModulesListdrToolStripMenuItemClass,
				this.drToolStripSeparatorClass53,
				this.drToolStripMenuItemClassSearchInModulesList,
				this.drToolStripMenuItemClassSaveModulesList,
				this.drToolStripSeparatorClass45,
				this.launchDependsModuledrToolStripMenuItemClass,
				this.drToolStripSeparatorClass26,
				this.markFileForDeletionModuledrToolStripMenuItemClass,
				this.drToolStripSeparatorClass30,
				this.copyModulePropertydrToolStripMenuItemClass,
				this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass,
				this.drToolStripSeparatorClass49,
				this.backupModuleBinaryFiledrToolStripMenuItemClass,
				this.openModuleLocationProcessModuledrToolStripMenuItemClass,
				this.drToolStripSeparatorClass47,
				this.loadedModulePropertiesdrToolStripMenuItemClass,
				this.moduleModulePropertiesdrToolStripMenuItemClass});
			this.drContextMenuStripClassProcessModules.Name = "drContextMenuStripClassProcessModules";
			// The stored height of 282 matches the item list: 11 items of 22 pixels plus 6
			// separators of 6 pixels give 242 + 36 = 278, and the strip's frame adds the rest. The
			// 379 width is one more than the 378-pixel items.
			this.drContextMenuStripClassProcessModules.Size = new System.Drawing.Size(379, 282);
			this.drContextMenuStripClassProcessModules.TagEx = null;
			// Opening can be cancelled. The handler may set Cancel on its CancelEventArgs to keep
			// the menu from appearing, and because it runs on every opening, it is where item text
			// or state can follow the row currently selected.
			this.drContextMenuStripClassProcessModules.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassProcessModules_Opening);
			// Icons come from the project's resources. The same refresh image is used on the
			// reload items of all three lists and on the reload devices button.
			this.reloadModulesListdrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRefreshSmall));
			// Each menu item in this method gets the same four values: available for the user, not
			// flagged as running a privileged operation, the generic privileged command type, and
			// no command strings. These are properties of the project's own menu item class, so
			// their effect comes from that class and not from this setup.
			this.reloadModulesListdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.reloadModulesListdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.reloadModulesListdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.reloadModulesListdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.reloadModulesListdrToolStripMenuItemClass.Name = "reloadModulesListdrToolStripMenuItemClass";
			this.reloadModulesListdrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.reloadModulesListdrToolStripMenuItemClass.TagEx = null;
			this.reloadModulesListdrToolStripMenuItemClass.Text = "Reload Modules List";
			this.reloadModulesListdrToolStripMenuItemClass.Click += new System.EventHandler(this.reloadModulesListdrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClass53.Name = "drToolStripSeparatorClass53";
			// Separators are 375 pixels wide and 6 high, against 378 by 22 for items. That is the
			// same pattern as the threads and handles menus, each a few pixels narrower than its
			// items.
			this.drToolStripSeparatorClass53.Size = new System.Drawing.Size(375, 6);
			this.drToolStripSeparatorClass53.TagEx = null;
			this.drToolStripMenuItemClassSearchInModulesList.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearch4File));
			this.drToolStripMenuItemClassSearchInModulesList.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassSearchInModulesList.MenuItemExecutesPrivilegedOperation = false;
			this.drToolStripMenuItemClassSearchInModulesList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.drToolStripMenuItemClassSearchInModulesList.MenuItemPrivilegedCommandTypeStrings = null;
			this.drToolStripMenuItemClassSearchInModulesList.Name = "drToolStripMenuItemClassSearchInModulesList";
			this.drToolStripMenuItemClassSearchInModulesList.Size = new System.Drawing.Size(378, 22);
			this.drToolStripMenuItemClassSearchInModulesList.TagEx = null;
			this.drToolStripMenuItemClassSearchInModulesList.Text = "Search in Modules List ...";
			this.drToolStripMenuItemClassSearchInModulesList.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchInModulesList_Click);
			this.drToolStripMenuItemClassSaveModulesList.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSave));
			this.drToolStripMenuItemClassSaveModulesList.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassSaveModulesList.MenuItemExecutesPrivilegedOperation = false;
			this.drToolStripMenuItemClassSaveModulesList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.drToolStripMenuItemClassSaveModulesList.MenuItemPrivilegedCommandTypeStrings = null;
			this.drToolStripMenuItemClassSaveModulesList.Name = "drToolStripMenuItemClassSaveModulesList";
			this.drToolStripMenuItemClassSaveModulesList.Size = new System.Drawing.Size(378, 22);
			this.drToolStripMenuItemClassSaveModulesList.TagEx = null;
			// The ": Nothing selected" suffix is only the starting label. It stays as written here
			// until another part of the form assigns a new Text.
			this.drToolStripMenuItemClassSaveModulesList.Text = "Save Modules List for: Nothing selected";
			this.drToolStripMenuItemClassSaveModulesList.Click += new System.EventHandler(this.drToolStripMenuItemClassSaveModulesList_Click);
			this.drToolStripSeparatorClass45.Name = "drToolStripSeparatorClass45";
			this.drToolStripSeparatorClass45.Size = new System.Drawing.Size(375, 6);
			this.drToolStripSeparatorClass45.TagEx = null;
			// This item gets no Image, unlike every other item in the modules menu, so it shows
			// text only.
			this.launchDependsModuledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.launchDependsModuledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.launchDependsModuledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.launchDependsModuledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.launchDependsModuledrToolStripMenuItemClass.Name = "launchDependsModuledrToolStripMenuItemClass";
			this.launchDependsModuledrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.launchDependsModuledrToolStripMenuItemClass.TagEx = null;
			this.launchDependsModuledrToolStripMenuItemClass.Text = "Launch Depends on: Nothing selected";
			this.launchDependsModuledrToolStripMenuItemClass.Click += new System.EventHandler(this.launchDependsModuledrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClass26.Name = "drToolStripSeparatorClass26";
			this.drToolStripSeparatorClass26.Size = new System.Drawing.Size(375, 6);
			this.drToolStripSeparatorClass26.TagEx = null;
			// The exit icon marks this destructive command, and it is also used on the terminate
			// thread and close handle items.
			this.markFileForDeletionModuledrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRExit));
			this.markFileForDeletionModuledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.markFileForDeletionModuledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.markFileForDeletionModuledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.markFileForDeletionModuledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.markFileForDeletionModuledrToolStripMenuItemClass.Name = "markFileForDeletionModuledrToolStripMenuItemClass";
			this.markFileForDeletionModuledrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.markFileForDeletionModuledrToolStripMenuItemClass.TagEx = null;
			this.markFileForDeletionModuledrToolStripMenuItemClass.Text ="Mark Binary for Boot Time Deletion: Nothing selected";
			this.markFileForDeletionModuledrToolStripMenuItemClass.Click += new System.EventHandler(this.markFileForDeletionModuledrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClass30.Name = "drToolStripSeparatorClass30";
			this.drToolStripSeparatorClass30.Size = new System.Drawing.Size(375, 6);
			this.drToolStripSeparatorClass30.TagEx = null;
			this.copyModulePropertydrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCopy));
			this.copyModulePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.copyModulePropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.copyModulePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.copyModulePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.copyModulePropertydrToolStripMenuItemClass.Name = "copyModulePropertydrToolStripMenuItemClass";
			this.copyModulePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.copyModulePropertydrToolStripMenuItemClass.TagEx = null;
			this.copyModulePropertydrToolStripMenuItemClass.Text = "Copy Module Property for: Nothing selected";
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearchOnline));
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Name = "openOnlineSearchWithModulePropertydrToolStripMenuItemClass";
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.TagEx = null;
			this.openOnlineSearchWithModulePropertydrToolStripMenuItemClass.Text = "Open Online Search with Module Property for: Nothing selected";
			this.drToolStripSeparatorClass49.Name = "drToolStripSeparatorClass49";
			this.drToolStripSeparatorClass49.Size = new System.Drawing.Size(375, 6);
			this.drToolStripSeparatorClass49.TagEx = null;
			this.backupModuleBinaryFiledrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRBackupData));
			this.backupModuleBinaryFiledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.backupModuleBinaryFiledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.backupModuleBinaryFiledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.backupModuleBinaryFiledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.backupModuleBinaryFiledrToolStripMenuItemClass.Name = "backupModuleBinaryFiledrToolStripMenuItemClass";
			this.backupModuleBinaryFiledrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.backupModuleBinaryFiledrToolStripMenuItemClass.TagEx = null;
			this.backupModuleBinaryFiledrToolStripMenuItemClass.Text = "Backup Binary Module File: Nothing selected";
			this.backupModuleBinaryFiledrToolStripMenuItemClass.Click += new System.EventHandler(this.backupModuleBinaryFiledrToolStripMenuItemClass_Click);
			// Open location is placed in the same separator group as backup, straight after it, so
			// both file-level actions sit together above the two property dialogs.
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DROpenFolder));
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.Name = "openModuleLocationProcessModuledrToolStripMenuItemClass";
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.TagEx = null;
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.Text = "Open Module Location for: Nothing selected";
			this.openModuleLocationProcessModuledrToolStripMenuItemClass.Click += new System.EventHandler(this.openModuleLocationProcessModuledrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClass47.Name = "drToolStripSeparatorClass47";
			this.drToolStripSeparatorClass47.Size = new System.Drawing.Size(375, 6);
			this.drToolStripSeparatorClass47.TagEx = null;
			this.loadedModulePropertiesdrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRProperty));
			this.loadedModulePropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.loadedModulePropertiesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.loadedModulePropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.loadedModulePropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.loadedModulePropertiesdrToolStripMenuItemClass.Name = "loadedModulePropertiesdrToolStripMenuItemClass";
			this.loadedModulePropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.loadedModulePropertiesdrToolStripMenuItemClass.TagEx = null;
			this.loadedModulePropertiesdrToolStripMenuItemClass.Text = "Loaded Module Properties for: Nothing selected";
			this.loadedModulePropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.loadedModulePropertiesdrToolStripMenuItemClass_Click);
			// Both property items in this group use the same property icon. Only their text and
			// click handlers set them apart.
			this.moduleModulePropertiesdrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRProperty));
			this.moduleModulePropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.moduleModulePropertiesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.moduleModulePropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.moduleModulePropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.moduleModulePropertiesdrToolStripMenuItemClass.Name = "moduleModulePropertiesdrToolStripMenuItemClass";
			this.moduleModulePropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(378, 22);
			this.moduleModulePropertiesdrToolStripMenuItemClass.TagEx = null;
			this.moduleModulePropertiesdrToolStripMenuItemClass.Text = "Module file Properties for: Nothing selected";
			this.moduleModulePropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.moduleModulePropertiesdrToolStripMenuItemClass_Click);
			// Images are stored at 8 bits per pixel and scaled to 16 by 16. Any pixel exactly
			// Magenta in an added bitmap is drawn transparent, so icons meant for this list should
			// use that colour for their background.
			this.imageListDRProcessModules.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListDRProcessModules.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListDRProcessModules.TransparentColor = System.Drawing.Color.Magenta;
			// The page holds only the threads list. With the list docked to fill, the page's
			// 3-pixel padding is the only margin around it.
			this.tabPageProcessThreads.Controls.Add(this.drListViewExClassProcessRunningThreadsList);
			this.tabPageProcessThreads.Location = new System.Drawing.Point(4, 23);
			this.tabPageProcessThreads.Name = "tabPageProcessThreads";
			this.tabPageProcessThreads.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageProcessThreads.Size = new System.Drawing.Size(565, 58);
			// TabIndex on a tab page does not decide where its tab appears. A TabControl shows its
			// pages in the order they are added to it.
			this.tabPageProcessThreads.TabIndex = 2;
			this.tabPageProcessThreads.TagEx = null;
			this.tabPageProcessThreads.Text = "Process Threads";
			this.tabPageProcessThreads.UseVisualStyleBackColor = true;
			// As with the modules list, reordering columns changes only their display order, so
			// code reading subitems by position is not affected.
			this.drListViewExClassProcessRunningThreadsList.AllowColumnReorder = true;
			// The thirteen columns map in order to Text and SubItems[1] to SubItems[12]: Start
			// Time is the item's Text, and User Processor Time is the last subitem. Code that
			// fills or reads thread rows must use these positions.
			this.drListViewExClassProcessRunningThreadsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderThreadStartTime,
				this.columnHeaderThreadModule,
				this.columnHeaderThreadStartAddress,
				this.columnHeaderThreadId,
				this.columnHeaderThreadState,
				this.columnHeaderWaitReason,
				this.columnHeaderBasePriority,
				this.columnHeaderCurrentPriority,
				this.columnHeaderPriorityBoostEnabled,
				this.columnHeaderPriorityLevel,
				this.columnHeaderPrivilegedProcessorTime,
				this.columnHeaderTotalProcessorTime,
				this.columnHeaderUserProcessorTime});
			// The threads menu is attached directly. Its Opening handler, wired below, runs before
			// each right-click shows it.
			this.drListViewExClassProcessRunningThreadsList.ContextMenuStrip = this.drContextMenuStripClassProcessThreads;
			this.drListViewExClassProcessRunningThreadsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drListViewExClassProcessRunningThreadsList.DontEraseBackground = false;
			this.drListViewExClassProcessRunningThreadsList.DropDownMenuShowAllowed = false;
			this.drListViewExClassProcessRunningThreadsList.FullRowSelect = true;
			this.drListViewExClassProcessRunningThreadsList.HideSelection = false;
			this.drListViewExClassProcessRunningThreadsList.ListViewDescription = null;
			this.drListViewExClassProcessRunningThreadsList.Location = new System.Drawing.Point(3, 3);
			this.drListViewExClassProcessRunningThreadsList.MouseFromMenuClicked = false;
			this.drListViewExClassProcessRunningThreadsList.MultiSelect = false;
			this.drListViewExClassProcessRunningThreadsList.Name = "drListViewExClassProcessRunningThreadsList";
			this.drListViewExClassProcessRunningThreadsList.OverrideDoubleClick = false;
			this.drListViewExClassProcessRunningThreadsList.ShowItemToolTips = true;
			this.drListViewExClassProcessRunningThreadsList.Size = new System.Drawing.Size(559, 52);
			this.drListViewExClassProcessRunningThreadsList.TabIndex = 0;
			this.drListViewExClassProcessRunningThreadsList.TagEx = null;
			this.drListViewExClassProcessRunningThreadsList.UseCompatibleStateImageBehavior = false;
			this.drListViewExClassProcessRunningThreadsList.View = System.Windows.Forms.View.Details;
			// A double-click on a thread row goes to this form's handler. With single selection,
			// that handler sees at most one selected thread.
			this.drListViewExClassProcessRunningThreadsList.DoubleClick += new System.EventHandler(this.drListViewExClassProcessRunningThreadsList_DoubleClick);
			// The thirteen widths set in this block add up to 1115 pixels: 100, 83, 82, 82, 81,
			// then 82 seven times and 113. That is about twice the 559-pixel list, so most columns
			// are reached by scrolling horizontally.
			this.columnHeaderThreadStartTime.Text = "Start Time";
			this.columnHeaderThreadStartTime.Width = 100;
			this.columnHeaderThreadModule.Text = "Thread Module";
			this.columnHeaderThreadModule.Width = 83;
			this.columnHeaderThreadStartAddress.Text = "Start Address";
			this.columnHeaderThreadStartAddress.Width = 82;
			this.columnHeaderThreadId.Text = "Id";
			this.columnHeaderThreadId.Width = 82;
			this.columnHeaderThreadState.Text = "State";
			this.columnHeaderThreadState.Width = 81;
			this.columnHeaderWaitReason.Text = "Wait Reason";
			this.columnHeaderWaitReason.Width = 82;
			this.columnHeaderBasePriority.Text = "Base Priority";
			this.columnHeaderBasePriority.Width = 82;
			this.columnHeaderCurrentPriority.Text = "Current Priority";
			this.columnHeaderCurrentPriority.Width = 82;
			this.columnHeaderPriorityBoostEnabled.Text = "Priority Boost Enabled";
			this.columnHeaderPriorityBoostEnabled.Width = 82;
			this.columnHeaderPriorityLevel.Text = "Priority Level";
			this.columnHeaderPriorityLevel.Width = 82;
			this.columnHeaderPrivilegedProcessorTime.Text = "Privileged Processor Time";
			this.columnHeaderPrivilegedProcessorTime.Width = 82;
			this.columnHeaderTotalProcessorTime.Text = "Total Processor Time";
			this.columnHeaderTotalProcessorTime.Width = 82;
			this.columnHeaderUserProcessorTime.Text = "User Processor Time";
			this.columnHeaderUserProcessorTime.Width = 113;
			// Eleven entries in five groups: reload; search and save; copy and online search;
			// terminate; and properties. Terminate sits alone between separators, apart from the
			// read-only commands.
			this.drContextMenuStripClassProcessThreads.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.reloadThreadsListToolStripMenuItem,
				this.drToolStripSeparatorClass58,
				this.drToolStripMenuItemClassSearchInThreadsList,
				this.saveThreadsListToolStripMenuItem,
				this.toolStripSeparator9,
				this.copyThreadPropertyToolStripMenuItem,
				this.openOnlineSearchWithThreadPropertyToolStripMenuItem,
				this.toolStripSeparator10,
				this.terminateSelectedThreadToolStripMenuItem,
				this.toolStripSeparator11,
				this.selectedThreadPropertiesToolStripMenuItem});
			this.drContextMenuStripClassProcessThreads.Name = "drContextMenuStripClassProcessThreads";
			// The height of 182 follows from the entries: 7 items of 22 pixels and 4 separators of
			// 6 give 154 + 24 = 178, plus the frame.
			this.drContextMenuStripClassProcessThreads.Size = new System.Drawing.Size(275, 182);
			this.drContextMenuStripClassProcessThreads.TagEx = null;
			// As with the modules menu, this cancellable Opening event runs each time before the
			// menu shows, so item state can follow the current thread selection.
			this.drContextMenuStripClassProcessThreads.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassProcessThreads_Opening);
			this.reloadThreadsListToolStripMenuItem.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRefreshSmall));
			this.reloadThreadsListToolStripMenuItem.MenuItemAvailableForUser = true;
			this.reloadThreadsListToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.reloadThreadsListToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.reloadThreadsListToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.reloadThreadsListToolStripMenuItem.Name = "reloadThreadsListToolStripMenuItem";
			this.reloadThreadsListToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
			this.reloadThreadsListToolStripMenuItem.TagEx = null;
			this.reloadThreadsListToolStripMenuItem.Text = "Reload Threads List";
			this.reloadThreadsListToolStripMenuItem.Click += new System.EventHandler(this.reloadThreadsListToolStripMenuItem_Click);
			this.drToolStripSeparatorClass58.Name = "drToolStripSeparatorClass58";
			this.drToolStripSeparatorClass58.Size = new System.Drawing.Size(271, 6);
			this.drToolStripSeparatorClass58.TagEx = null;
			this.drToolStripMenuItemClassSearchInThreadsList.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearch4File));
			this.drToolStripMenuItemClassSearchInThreadsList.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassSearchInThreadsList.MenuItemExecutesPrivilegedOperation = false;
			this.drToolStripMenuItemClassSearchInThreadsList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.drToolStripMenuItemClassSearchInThreadsList.MenuItemPrivilegedCommandTypeStrings = null;
			this.drToolStripMenuItemClassSearchInThreadsList.Name = "drToolStripMenuItemClassSearchInThreadsList";
			this.drToolStripMenuItemClassSearchInThreadsList.Size = new System.Drawing.Size(274, 22);
			this.drToolStripMenuItemClassSearchInThreadsList.TagEx = null;
			this.drToolStripMenuItemClassSearchInThreadsList.Text = "Search in Threads List ...";
			this.drToolStripMenuItemClassSearchInThreadsList.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchInThreadsList_Click);
			this.saveThreadsListToolStripMenuItem.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSave));
			this.saveThreadsListToolStripMenuItem.MenuItemAvailableForUser = true;
			this.saveThreadsListToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.saveThreadsListToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.saveThreadsListToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.saveThreadsListToolStripMenuItem.Name = "saveThreadsListToolStripMenuItem";
			this.saveThreadsListToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
			this.saveThreadsListToolStripMenuItem.TagEx = null;
			this.saveThreadsListToolStripMenuItem.Text = "Save Threads List ...";
			this.saveThreadsListToolStripMenuItem.Click += new System.EventHandler(this.saveThreadsListToolStripMenuItem_Click);
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(271, 6);
			this.toolStripSeparator9.TagEx = null;
			this.copyThreadPropertyToolStripMenuItem.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCopy));
			this.copyThreadPropertyToolStripMenuItem.MenuItemAvailableForUser = true;
			this.copyThreadPropertyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.copyThreadPropertyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.copyThreadPropertyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.copyThreadPropertyToolStripMenuItem.Name = "copyThreadPropertyToolStripMenuItem";
			this.copyThreadPropertyToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
			this.copyThreadPropertyToolStripMenuItem.TagEx = null;
			this.copyThreadPropertyToolStripMenuItem.Text = "Copy Thread Property";
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearchOnline));
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.MenuItemAvailableForUser = true;
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.Name = "openOnlineSearchWithThreadPropertyToolStripMenuItem";
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.TagEx = null;
			this.openOnlineSearchWithThreadPropertyToolStripMenuItem.Text = "Open Online Search with Thread Property";
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(271, 6);
			this.toolStripSeparator10.TagEx = null;
			// Terminate shares the exit icon with the module deletion and close handle items.
			this.terminateSelectedThreadToolStripMenuItem.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRExit));
			this.terminateSelectedThreadToolStripMenuItem.MenuItemAvailableForUser = true;
			this.terminateSelectedThreadToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.terminateSelectedThreadToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.terminateSelectedThreadToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.terminateSelectedThreadToolStripMenuItem.Name = "terminateSelectedThreadToolStripMenuItem";
			this.terminateSelectedThreadToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
			this.terminateSelectedThreadToolStripMenuItem.TagEx = null;
			this.terminateSelectedThreadToolStripMenuItem.Text = "Terminate selected Thread ...";
			this.terminateSelectedThreadToolStripMenuItem.Click += new System.EventHandler(this.terminateSelectedThreadToolStripMenuItem_Click);
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(271, 6);
			this.toolStripSeparator11.TagEx = null;
			this.selectedThreadPropertiesToolStripMenuItem.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRProperty));
			this.selectedThreadPropertiesToolStripMenuItem.MenuItemAvailableForUser = true;
			this.selectedThreadPropertiesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.selectedThreadPropertiesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.selectedThreadPropertiesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.selectedThreadPropertiesToolStripMenuItem.Name = "selectedThreadPropertiesToolStripMenuItem";
			this.selectedThreadPropertiesToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
			this.selectedThreadPropertiesToolStripMenuItem.TagEx = null;
			this.selectedThreadPropertiesToolStripMenuItem.Text = "Selected Thread Properties ...";
			this.selectedThreadPropertiesToolStripMenuItem.Click += new System.EventHandler(this.selectedThreadPropertiesToolStripMenuItem_Click);
			// The open handles page holds one list, laid out exactly like the threads page: the
			// same 565 by 58 size and the same 3-pixel padding.
			this.tabPageProcessOpenHandles.Controls.Add(this.drListViewExClassProcessOpenHandlesList);
			this.tabPageProcessOpenHandles.Location = new System.Drawing.Point(4, 23);
			this.tabPageProcessOpenHandles.Name = "tabPageProcessOpenHandles";
			this.tabPageProcessOpenHandles.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageProcessOpenHandles.Size = new System.Drawing.Size(565, 58);
			this.tabPageProcessOpenHandles.TabIndex = 1;
			this.tabPageProcessOpenHandles.TagEx = null;
			this.tabPageProcessOpenHandles.Text = "Open Handles";
			this.tabPageProcessOpenHandles.UseVisualStyleBackColor = true;
			this.drListViewExClassProcessOpenHandlesList.AllowColumnReorder = true;
			// Five columns: Handle Type is each item's Text, and name, value, access mask and
			// object address are SubItems[1] to SubItems[4]. Their widths (150, 245, 160, 82, 124)
			// add up to 761 pixels, wider than the 559-pixel list.
			this.drListViewExClassProcessOpenHandlesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderObjectHandleType,
				this.columnHeaderObjectHandleName,
				this.columnHeaderObjectHandleHandle,
				this.columnHeaderObjectHandleAccessMask,
				this.columnHeaderObjectHandleAddress});
			this.drListViewExClassProcessOpenHandlesList.ContextMenuStrip = this.drContextMenuStripClassProcessHandles;
			this.drListViewExClassProcessOpenHandlesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drListViewExClassProcessOpenHandlesList.DontEraseBackground = false;
			this.drListViewExClassProcessOpenHandlesList.DropDownMenuShowAllowed = false;
			this.drListViewExClassProcessOpenHandlesList.FullRowSelect = true;
			this.drListViewExClassProcessOpenHandlesList.HideSelection = false;
			this.drListViewExClassProcessOpenHandlesList.ListViewDescription = null;
			this.drListViewExClassProcessOpenHandlesList.Location = new System.Drawing.Point(3, 3);
			this.drListViewExClassProcessOpenHandlesList.MouseFromMenuClicked = false;
			this.drListViewExClassProcessOpenHandlesList.MultiSelect = false;
			this.drListViewExClassProcessOpenHandlesList.Name = "drListViewExClassProcessOpenHandlesList";
			this.drListViewExClassProcessOpenHandlesList.OverrideDoubleClick = false;
			this.drListViewExClassProcessOpenHandlesList.ShowItemToolTips = true;
			this.drListViewExClassProcessOpenHandlesList.Size = new System.Drawing.Size(559, 52);
			this.drListViewExClassProcessOpenHandlesList.TabIndex = 0;
			this.drListViewExClassProcessOpenHandlesList.TagEx = null;
			this.drListViewExClassProcessOpenHandlesList.UseCompatibleStateImageBehavior = false;
			this.drListViewExClassProcessOpenHandlesList.View = System.Windows.Forms.View.Details;
			// A double-click on a handle row is sent to this form's handler. With single
			// selection, at most one handle is selected when it runs.
			this.drListViewExClassProcessOpenHandlesList.DoubleClick += new System.EventHandler(this.drListViewExClassProcessOpenHandlesList_DoubleClick);
			this.columnHeaderObjectHandleType.Text = "Handle Type";
			this.columnHeaderObjectHandleType.Width = 150;
			this.columnHeaderObjectHandleName.Text = "Handle Name";
			this.columnHeaderObjectHandleName.Width = 245;
			this.columnHeaderObjectHandleHandle.Text = "Handle Value";
			this.columnHeaderObjectHandleHandle.Width = 160;
			this.columnHeaderObjectHandleAccessMask.Text = "Handle Access Mask";
			this.columnHeaderObjectHandleAccessMask.Width = 82;
			this.columnHeaderObjectHandleAddress.Text = "Handle Object Address";
			this.columnHeaderObjectHandleAddress.Width = 124;
			// The handles menu has the same shape as the threads menu: reload, search and save,
			// copy and online search, a lone close command, then properties. It stores the same
			// 182-pixel height.
			this.drContextMenuStripClassProcessHandles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.reloadHandlesListdrToolStripMenuItemClass,
				this.drToolStripSeparatorClass46,
				this.drToolStripMenuItemClassSearchInHandlesList,
				this.drToolStripMenuItemClassSaveHandlesList,
				this.drToolStripSeparatorClass54,
				this.copyHandlePropertydrToolStripMenuItemClass,
				this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass,
				this.toolStripSeparator8,
				this.closeProcessHandledrToolStripMenuItemClass,
				this.drToolStripSeparatorClass43,
				this.selectedHandlePropertiesdrToolStripMenuItemClass});
			this.drContextMenuStripClassProcessHandles.Name = "drContextMenuStripClassCloseProcessHandle";
			this.drContextMenuStripClassProcessHandles.Size = new System.Drawing.Size(274, 182);
			this.drContextMenuStripClassProcessHandles.TagEx = null;
			// Opening runs before each display and can cancel the menu, which gives the handler a
			// place to match the items to the selected handle.
			this.drContextMenuStripClassProcessHandles.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassProcessHandles_Opening);
			this.reloadHandlesListdrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRefreshSmall));
			this.reloadHandlesListdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.reloadHandlesListdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.reloadHandlesListdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.reloadHandlesListdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.reloadHandlesListdrToolStripMenuItemClass.Name = "reloadHandlesListdrToolStripMenuItemClass";
			this.reloadHandlesListdrToolStripMenuItemClass.Size = new System.Drawing.Size(273, 22);
			this.reloadHandlesListdrToolStripMenuItemClass.TagEx = null;
			this.reloadHandlesListdrToolStripMenuItemClass.Text = "Reload Handles List";
			this.reloadHandlesListdrToolStripMenuItemClass.Click += new System.EventHandler(this.reloadHandlesListdrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClass46.Name = "drToolStripSeparatorClass46";
			this.drToolStripSeparatorClass46.Size = new System.Drawing.Size(270, 6);
			this.drToolStripSeparatorClass46.TagEx = null;
			this.drToolStripMenuItemClassSearchInHandlesList.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearch4File));
			this.drToolStripMenuItemClassSearchInHandlesList.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassSearchInHandlesList.MenuItemExecutesPrivilegedOperation = false;
			this.drToolStripMenuItemClassSearchInHandlesList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.drToolStripMenuItemClassSearchInHandlesList.MenuItemPrivilegedCommandTypeStrings = null;
			this.drToolStripMenuItemClassSearchInHandlesList.Name = "drToolStripMenuItemClassSearchInHandlesList";
			this.drToolStripMenuItemClassSearchInHandlesList.Size = new System.Drawing.Size(273, 22);
			this.drToolStripMenuItemClassSearchInHandlesList.TagEx = null;
			this.drToolStripMenuItemClassSearchInHandlesList.Text = "Search in Handles List ...";
			this.drToolStripMenuItemClassSearchInHandlesList.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchInHandlesList_Click);
			this.drToolStripMenuItemClassSaveHandlesList.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSave));
			this.drToolStripMenuItemClassSaveHandlesList.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassSaveHandlesList.MenuItemExecutesPrivilegedOperation = false;
			this.drToolStripMenuItemClassSaveHandlesList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.drToolStripMenuItemClassSaveHandlesList.MenuItemPrivilegedCommandTypeStrings = null;
			this.drToolStripMenuItemClassSaveHandlesList.Name = "drToolStripMenuItemClassSaveHandlesList";
			this.drToolStripMenuItemClassSaveHandlesList.Size = new System.Drawing.Size(273, 22);
			this.drToolStripMenuItemClassSaveHandlesList.TagEx = null;
			this.drToolStripMenuItemClassSaveHandlesList.Text = "Save Handles List ...";
			this.drToolStripMenuItemClassSaveHandlesList.Click += new System.EventHandler(this.drToolStripMenuItemClassSaveHandlesList_Click);
			this.drToolStripSeparatorClass54.Name = "drToolStripSeparatorClass54";
			this.drToolStripSeparatorClass54.Size = new System.Drawing.Size(270, 6);
			this.drToolStripSeparatorClass54.TagEx = null;
			this.copyHandlePropertydrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCopy));
			this.copyHandlePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.copyHandlePropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.copyHandlePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.copyHandlePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.copyHandlePropertydrToolStripMenuItemClass.Name = "copyHandlePropertydrToolStripMenuItemClass";
			this.copyHandlePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(273, 22);
			this.copyHandlePropertydrToolStripMenuItemClass.TagEx = null;
			this.copyHandlePropertydrToolStripMenuItemClass.Text = "Copy Handle Property";
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearchOnline));
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.Name = "openOnlineSearchWithHandlePropertydrToolStripMenuItemClass";
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.Size = new System.Drawing.Size(273, 22);
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.TagEx = null;
			this.openOnlineSearchWithHandlePropertydrToolStripMenuItemClass.Text = "Open Online Search with Handle Property";
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(270, 6);
			this.toolStripSeparator8.TagEx = null;
			// Close handle uses the exit icon, like the other commands in these menus that end or
			// remove something.
			this.closeProcessHandledrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRExit));
			this.closeProcessHandledrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.closeProcessHandledrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.closeProcessHandledrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.closeProcessHandledrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.closeProcessHandledrToolStripMenuItemClass.Name = "closeProcessHandledrToolStripMenuItemClass";
			this.closeProcessHandledrToolStripMenuItemClass.Size = new System.Drawing.Size(273, 22);
			this.closeProcessHandledrToolStripMenuItemClass.TagEx = null;
			this.closeProcessHandledrToolStripMenuItemClass.Text = "Close selected Handle ...";
			this.closeProcessHandledrToolStripMenuItemClass.Click += new System.EventHandler(this.closeProcessHandledrToolStripMenuItemClass_Click);
			this.drToolStripSeparatorClass43.Name = "drToolStripSeparatorClass43";
			this.drToolStripSeparatorClass43.Size = new System.Drawing.Size(270, 6);
			this.drToolStripSeparatorClass43.TagEx = null;
			this.selectedHandlePropertiesdrToolStripMenuItemClass.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRProperty));
			this.selectedHandlePropertiesdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
			this.selectedHandlePropertiesdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
			this.selectedHandlePropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.selectedHandlePropertiesdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
			this.selectedHandlePropertiesdrToolStripMenuItemClass.Name = "selectedHandlePropertiesdrToolStripMenuItemClass";
			this.selectedHandlePropertiesdrToolStripMenuItemClass.Size = new System.Drawing.Size(273, 22);
			this.selectedHandlePropertiesdrToolStripMenuItemClass.TagEx = null;
			this.selectedHandlePropertiesdrToolStripMenuItemClass.Text = "Selected Handle Properties ...";
			this.selectedHandlePropertiesdrToolStripMenuItemClass.Click += new System.EventHandler(this.selectedHandlePropertiesdrToolStripMenuItemClass_Click);
			// The group box fills its container and holds only the properties tab control.
			this.drGroupBoxClassSelectedProcessProperty.Controls.Add(this.drTabControlClassProcessProperties);
			this.drGroupBoxClassSelectedProcessProperty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drGroupBoxClassSelectedProcessProperty.Location = new System.Drawing.Point(0, 0);
			this.drGroupBoxClassSelectedProcessProperty.Name = "drGroupBoxClassSelectedProcessProperty";
			this.drGroupBoxClassSelectedProcessProperty.Size = new System.Drawing.Size(286, 227);
			this.drGroupBoxClassSelectedProcessProperty.TabIndex = 0;
			this.drGroupBoxClassSelectedProcessProperty.TabStop = false;
			this.drGroupBoxClassSelectedProcessProperty.TagEx = null;
			this.drGroupBoxClassSelectedProcessProperty.Text = "Selected Process Properties:";
			// Pages appear in the order added: Selected Process, Process Details, Process
			// Services. Their TabIndex values (2, 0, 1) do not change that order.
			this.drTabControlClassProcessProperties.Controls.Add(this.tabPageSelectedProcess);
			this.drTabControlClassProcessProperties.Controls.Add(this.drTabPageProcessProperties);
			this.drTabControlClassProcessProperties.Controls.Add(this.drTabPageProcessServices);
			// Cursor is an ambient property, so child controls that set no cursor of their own,
			// such as the services list, also show the hand cursor here.
			this.drTabControlClassProcessProperties.Cursor = System.Windows.Forms.Cursors.Hand;
			this.drTabControlClassProcessProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drTabControlClassProcessProperties.Location = new System.Drawing.Point(3, 16);
			this.drTabControlClassProcessProperties.Name = "drTabControlClassProcessProperties";
			// Index 0 is the first page added, Selected Process, so that tab is showing when the
			// form opens.
			this.drTabControlClassProcessProperties.SelectedIndex = 0;
			this.drTabControlClassProcessProperties.ShowToolTips = true;
			// 280 by 208 is the group box's inner area. 286 minus 3 on each side gives 280, and
			// 227 minus 16 for the caption and 3 at the bottom gives 208, which matches the (3,
			// 16) location.
			this.drTabControlClassProcessProperties.Size = new System.Drawing.Size(280, 208);
			this.drTabControlClassProcessProperties.TabIndex = 0;
			this.drTabControlClassProcessProperties.TagEx = null;
			this.tabPageSelectedProcess.Controls.Add(this.drListViewItemPropertyGridClassSelectedProcess);
			this.tabPageSelectedProcess.Location = new System.Drawing.Point(4, 23);
			this.tabPageSelectedProcess.Name = "tabPageSelectedProcess";
			this.tabPageSelectedProcess.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSelectedProcess.Size = new System.Drawing.Size(272, 181);
			this.tabPageSelectedProcess.TabIndex = 2;
			this.tabPageSelectedProcess.TagEx = null;
			this.tabPageSelectedProcess.Text = "Selected Process";
			this.tabPageSelectedProcess.UseVisualStyleBackColor = true;
			this.drListViewItemPropertyGridClassSelectedProcess.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drListViewItemPropertyGridClassSelectedProcess.Location = new System.Drawing.Point(3, 3);
			this.drListViewItemPropertyGridClassSelectedProcess.Name = "drListViewItemPropertyGridClassSelectedProcess";
			// This is a property of the project's own grid class. It is turned on here, and the
			// grid starts with no list view item assigned.
			this.drListViewItemPropertyGridClassSelectedProcess.RestoreLastSelectedProperty = true;
			this.drListViewItemPropertyGridClassSelectedProcess.SelectedListViewItem = null;
			// 266 by 175 is the 272 by 181 page minus its 3-pixel padding on every side. The
			// Process Details grid and the services list use the same size.
			this.drListViewItemPropertyGridClassSelectedProcess.Size = new System.Drawing.Size(266, 175);
			this.drListViewItemPropertyGridClassSelectedProcess.TabIndex = 1;
			this.drListViewItemPropertyGridClassSelectedProcess.TagEx = null;
			this.drTabPageProcessProperties.Controls.Add(this.drPropertyGridClassSelectedProcessProperties);
			this.drTabPageProcessProperties.Location = new System.Drawing.Point(4, 23);
			this.drTabPageProcessProperties.Name = "drTabPageProcessProperties";
			this.drTabPageProcessProperties.Padding = new System.Windows.Forms.Padding(3);
			this.drTabPageProcessProperties.Size = new System.Drawing.Size(272, 181);
			this.drTabPageProcessProperties.TabIndex = 0;
			this.drTabPageProcessProperties.TagEx = null;
			this.drTabPageProcessProperties.Text = "Process Details";
			this.drTabPageProcessProperties.UseVisualStyleBackColor = true;
			// This grid sets the hand cursor itself, just as its parent tab control does.
			this.drPropertyGridClassSelectedProcessProperties.Cursor = System.Windows.Forms.Cursors.Hand;
			this.drPropertyGridClassSelectedProcessProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drPropertyGridClassSelectedProcessProperties.Location = new System.Drawing.Point(3, 3);
			this.drPropertyGridClassSelectedProcessProperties.Name = "drPropertyGridClassSelectedProcessProperties";
			this.drPropertyGridClassSelectedProcessProperties.Size = new System.Drawing.Size(266, 175);
			this.drPropertyGridClassSelectedProcessProperties.TabIndex = 0;
			this.drPropertyGridClassSelectedProcessProperties.TagEx = null;
			this.drTabPageProcessServices.Controls.Add(this.drListViewExClassProcessServicesList);
			this.drTabPageProcessServices.Location = new System.Drawing.Point(4, 23);
			this.drTabPageProcessServices.Name = "drTabPageProcessServices";
			this.drTabPageProcessServices.Padding = new System.Windows.Forms.Padding(3);
			this.drTabPageProcessServices.Size = new System.Drawing.Size(272, 181);
			this.drTabPageProcessServices.TabIndex = 1;
			this.drTabPageProcessServices.TagEx = null;
			this.drTabPageProcessServices.Text = "Process Services";
			this.drTabPageProcessServices.UseVisualStyleBackColor = true;
			// Two columns: Service Name is each item's Text and Service Friendly Name is
			// SubItems[1]. Their widths add up to 262, just under the list's 266-pixel width.
			this.drListViewExClassProcessServicesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderProcessServiceName,
				this.columnHeaderProcessServiceFriendlyName});
			this.drListViewExClassProcessServicesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drListViewExClassProcessServicesList.DontEraseBackground = false;
			this.drListViewExClassProcessServicesList.DropDownMenuShowAllowed = false;
			this.drListViewExClassProcessServicesList.FullRowSelect = true;
			this.drListViewExClassProcessServicesList.HideSelection = false;
			this.drListViewExClassProcessServicesList.ListViewDescription = null;
			this.drListViewExClassProcessServicesList.Location = new System.Drawing.Point(3, 3);
			this.drListViewExClassProcessServicesList.MouseFromMenuClicked = false;
			this.drListViewExClassProcessServicesList.MultiSelect = false;
			this.drListViewExClassProcessServicesList.Name = "drListViewExClassProcessServicesList";
			this.drListViewExClassProcessServicesList.OverrideDoubleClick = false;
			this.drListViewExClassProcessServicesList.ShowItemToolTips = true;
			this.drListViewExClassProcessServicesList.Size = new System.Drawing.Size(266, 175);
			// With Sorting set and no custom sorter, the ListView keeps items ordered by their
			// Text, the Service Name column, in reverse alphabetical order, and places each new
			// item as it is added. For example, a service named B is listed above one named A,
			// whatever order they were inserted in.
			this.drListViewExClassProcessServicesList.Sorting = System.Windows.Forms.SortOrder.Descending;
			this.drListViewExClassProcessServicesList.TabIndex = 0;
			this.drListViewExClassProcessServicesList.TagEx = null;
			this.drListViewExClassProcessServicesList.UseCompatibleStateImageBehavior = false;
			this.drListViewExClassProcessServicesList.View = System.Windows.Forms.View.Details;
			// This list reacts to single clicks, not double-clicks, and has no context menu. Its
			// MouseEventArgs carries the button and position, so the handler can tell left from
			// right clicks.
			this.drListViewExClassProcessServicesList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.drListViewExClassProcessServices_MouseClick);
			this.columnHeaderProcessServiceName.Text = "Service Name";
			this.columnHeaderProcessServiceName.Width = 117;
			this.columnHeaderProcessServiceFriendlyName.Text = "Service Friendly Name";
			this.columnHeaderProcessServiceFriendlyName.Width = 145;
			// Anchored bottom-left, the reload button keeps its distance from the lower-left
			// corner when the container resizes. The two remove buttons are anchored bottom-right
			// and move with the right edge.
			this.buttonReloadDevicesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			// The three buttons carry the same privilege settings as the menu items: not flagged
			// as privileged, the generic command type, and no command strings.
			this.buttonReloadDevicesList.ButtonExecutesPrivilegedOperation = false;
			this.buttonReloadDevicesList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.buttonReloadDevicesList.ButtonrivilegedCommandTypeStrings = null;
			this.buttonReloadDevicesList.Cursor = System.Windows.Forms.Cursors.Hand;
			// Arial at 8.25 points. The last argument is the GDI character set, and the same font
			// is used for both remove buttons, the log and the log's menu.
			this.buttonReloadDevicesList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonReloadDevicesList.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRefreshSmall));
			this.buttonReloadDevicesList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonReloadDevicesList.Location = new System.Drawing.Point(10, 289);
			this.buttonReloadDevicesList.Name = "buttonReloadDevicesList";
			this.buttonReloadDevicesList.Size = new System.Drawing.Size(158, 25);
			// Among controls with the same parent, Tab moves from lower to higher TabIndex, so
			// Remove selected (15) comes before Remove all checked (16) and then Reload (17).
			this.buttonReloadDevicesList.TabIndex = 17;
			this.buttonReloadDevicesList.TagEx = null;
			// The ampersand makes L the mnemonic, so Alt+L clicks this button. The remove buttons
			// use Alt+A and Alt+S.
			this.buttonReloadDevicesList.Text = "Re&load Devices Tree";
			this.buttonReloadDevicesList.UseVisualStyleBackColor = true;
			this.buttonReloadDevicesList.Click += new System.EventHandler(this.buttonReloadDevicesList_Click);
			this.buttonRemoveAllChecked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRemoveAllChecked.ButtonExecutesPrivilegedOperation = false;
			this.buttonRemoveAllChecked.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.buttonRemoveAllChecked.ButtonrivilegedCommandTypeStrings = null;
			this.buttonRemoveAllChecked.Cursor = System.Windows.Forms.Cursors.Hand;
			// Both remove buttons start disabled and cannot be clicked until something sets
			// Enabled to true.
			this.buttonRemoveAllChecked.Enabled = false;
			this.buttonRemoveAllChecked.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRemoveAllChecked.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRemoveAllSelectedSmall));
			this.buttonRemoveAllChecked.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// The two right-hand buttons sit side by side. This one spans 576 to 744 (576 + 168),
			// then there is a 6-pixel gap, and Remove selected runs from 750 to 897 (750 + 147).
			this.buttonRemoveAllChecked.Location = new System.Drawing.Point(576, 289);
			this.buttonRemoveAllChecked.Name = "buttonRemoveAllChecked";
			this.buttonRemoveAllChecked.Size = new System.Drawing.Size(168, 25);
			this.buttonRemoveAllChecked.TabIndex = 16;
			this.buttonRemoveAllChecked.TagEx = null;
			this.buttonRemoveAllChecked.Text = "Remove &all checked";
			this.buttonRemoveAllChecked.UseVisualStyleBackColor = true;
			this.buttonRemoveAllChecked.Click += new System.EventHandler(this.buttonRemoveAllChecked_Click);
			this.buttonRemoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRemoveSelected.ButtonExecutesPrivilegedOperation = false;
			this.buttonRemoveSelected.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.buttonRemoveSelected.ButtonrivilegedCommandTypeStrings = null;
			this.buttonRemoveSelected.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonRemoveSelected.Enabled = false;
			this.buttonRemoveSelected.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRemoveSelected.Image = ((System.Drawing.Image)(DeviceRemover.Properties.Resources.DRRemoveSelectedSmall));
			this.buttonRemoveSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRemoveSelected.Location = new System.Drawing.Point(750, 289);
			this.buttonRemoveSelected.Name = "buttonRemoveSelected";
			this.buttonRemoveSelected.Size = new System.Drawing.Size(147, 25);
			this.buttonRemoveSelected.TabIndex = 15;
			this.buttonRemoveSelected.TagEx = null;
			this.buttonRemoveSelected.Text = "Remove &selected";
			this.buttonRemoveSelected.UseVisualStyleBackColor = true;
			this.buttonRemoveSelected.Click += new System.EventHandler(this.buttonRemoveSelected_Click);
			// The lower pane holds a single page, the application messages.
			this.drTabControlClassLowerPane.Controls.Add(this.tabPageDRMessages);
			this.drTabControlClassLowerPane.Cursor = System.Windows.Forms.Cursors.Hand;
			this.drTabControlClassLowerPane.Dock = System.Windows.Forms.DockStyle.Fill;
			// HotTrack highlights a tab header while the mouse is over it. Multiline, set below,
			// lets headers wrap onto extra rows instead of scrolling when there are too many to
			// fit.
			this.drTabControlClassLowerPane.HotTrack = true;
			this.drTabControlClassLowerPane.ItemSize = new System.Drawing.Size (100, 19);
			this.drTabControlClassLowerPane.Location = new System.Drawing.Point(0, 0);
			this.drTabControlClassLowerPane.Multiline = true;
			this.drTabControlClassLowerPane.Name = "drTabControlClassLowerPane";
			this.drTabControlClassLowerPane.SelectedIndex = 0;
			this.drTabControlClassLowerPane.ShowToolTips = true;
			this.drTabControlClassLowerPane.Size = new System.Drawing.Size(907, 173);
			this.drTabControlClassLowerPane.TabIndex = 0;
			this.drTabControlClassLowerPane.TagEx = null;
			// TabControl raises DrawItem only when its DrawMode is OwnerDrawFixed. In that mode
			// the handler draws each tab header itself in place of the default painting.
			this.drTabControlClassLowerPane.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.drTabControlClassLowerPane_DrawItem);
			this.tabPageDRMessages.Controls.Add(this.groupBoxDROutput);
			this.tabPageDRMessages.Location = new System.Drawing.Point(4, 23);
			this.tabPageDRMessages.Name = "tabPageDRMessages";
			this.tabPageDRMessages.Padding = new System.Windows.Forms.Padding(3);
			// The page size follows from the tab control's. 907 minus 4 on each side is 899, and
			// 173 minus the 23-pixel header offset and 4 at the bottom is 146.
			this.tabPageDRMessages.Size = new System.Drawing.Size(899, 146);
			this.tabPageDRMessages.TabIndex = 1;
			this.tabPageDRMessages.TagEx = null;
			this.tabPageDRMessages.Text = "Application Messages";
			this.tabPageDRMessages.UseVisualStyleBackColor = true;
			this.groupBoxDROutput.Controls.Add(this.drRichTextBoxExDRMessages);
			this.groupBoxDROutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDROutput.Location = new System.Drawing.Point(3, 3);
			this.groupBoxDROutput.Name = "groupBoxDROutput";
			// 893 by 140 is the 899 by 146 page minus its 3-pixel padding on each side.
			this.groupBoxDROutput.Size = new System.Drawing.Size(893, 140);
			this.groupBoxDROutput.TabIndex = 0;
			this.groupBoxDROutput.TabStop = false;
			this.groupBoxDROutput.TagEx = null;
			this.groupBoxDROutput.Text = "Device Remover Messages Log:";
			// The log is anchored on all four sides instead of docked, so it grows and shrinks
			// with the group box and keeps its offsets: 3 pixels left, right and bottom, and 16 at
			// the top below the caption. 893 − 6 = 887 and 140 − 16 − 3 = 121 give its starting
			// size.
			this.drRichTextBoxExDRMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.drRichTextBoxExDRMessages.BackColor = System.Drawing.Color.White;
			// A right-click on the log opens the messages menu built below, not the rich text
			// box's own menu.
			this.drRichTextBoxExDRMessages.ContextMenuStrip = this.contextMenuStripDRMessages;
			this.drRichTextBoxExDRMessages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drRichTextBoxExDRMessages.HideClearTextMenuItem = false;
			// The selection stays visible when focus moves to the context menu, so the copy and
			// search commands apply to text the user can still see highlighted.
			this.drRichTextBoxExDRMessages.HideSelection = false;
			this.drRichTextBoxExDRMessages.LoadedFileName = null;
			this.drRichTextBoxExDRMessages.Location = new System.Drawing.Point(3, 16);
			this.drRichTextBoxExDRMessages.Name = "drRichTextBoxExDRMessages";
			// ReadOnly stops the user from typing, but code can still set or append text, which is
			// how messages get into the log.
			this.drRichTextBoxExDRMessages.ReadOnly = true;
			// Both scrollbars are always shown, even when the text fits. WordWrap is off below, so
			// long lines run past the right edge and the horizontal bar scrolls to them.
			this.drRichTextBoxExDRMessages.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
			// The selection margin is a strip on the left where clicking selects a whole line.
			this.drRichTextBoxExDRMessages.ShowSelectionMargin = true;
			this.drRichTextBoxExDRMessages.Size = new System.Drawing.Size(887, 121);
			this.drRichTextBoxExDRMessages.TabIndex = 0;
			this.drRichTextBoxExDRMessages.TagEx = null;
			// Text is cleared before TextChanged is subscribed two lines down, so this assignment
			// does not run the handler.
			this.drRichTextBoxExDRMessages.Text = "";
			this.drRichTextBoxExDRMessages.WordWrap = false;
			// The handler runs on every change to the log's text, including appends made by code
			// while the box is read-only.
			this.drRichTextBoxExDRMessages.TextChanged += new System.EventHandler(this.drRichTextBoxExDRMessages_TextChanged);
			this.contextMenuStripDRMessages.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// Thirteen entries, top to bottom: find, save, clear, the three copy and select
			// commands, the word-wrap toggle, then online search for the selected text, with
			// separators between the groups.
			this.contextMenuStripDRMessages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.drToolStripMenuItemClassFindInDRMessages,
				this.drToolStripSeparatorClass60,
				this.saveMessagesToolStripMenuItem,
				this.toolStripMenuItem7,
				this.toolStripMenuItemClearMessages,
				this.drToolStripSeparatorClass59,
				this.toolStripMenuItemCopySelected,
				this.toolStripMenuItemCopyAll,
				this.selectAllToolStripMenuItem,
				this.drToolStripSeparatorClass68,
				this.drToolStripMenuItemClassNoWordWrap,
				this.toolStripSeparator1,
				this.drToolStripMenuItemClassSearchOnlineForSelectedText});
			this.contextMenuStripDRMessages.Name = "contextMenuStripDRMessages";
			// This menu is set to the professional renderer. The other menus in this method keep
			// the default render mode, which uses ToolStripManager's current renderer.
			this.contextMenuStripDRMessages.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.contextMenuStripDRMessages.Size = new System.Drawing.Size(221, 210);
			this.contextMenuStripDRMessages.TagEx = null;
			// Opening runs before each display and can set Cancel to stop the menu, so item state
			// can follow whether any log text is selected.
			this.contextMenuStripDRMessages.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDRMessages_Opening);
		}
	}
}
