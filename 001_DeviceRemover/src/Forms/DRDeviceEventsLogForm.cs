/*
 * Keeps a running log of device events in a details list view that belongs to the main form. The
 * constructor stores the main form, copies its topmost state, builds the controls and then runs
 * InitializeStartupData, which sets the title, adds two context menu entries and pins the form to
 * its parent. The clear and save commands start disabled, and ToggleUIControls re-enables them
 * once ItemAdded reports a row. A user close only hides the form, so the log survives until it is
 * cleared, and a 500 ms timer keeps the status bar clock current. The context menu's find entry
 * turns a row's Tag string into a search path for the main form's search form.
 */
namespace DeviceRemover.Forms
{
	#region · using ·

	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using DeviceRemover.Classes;

	#endregion

	#region · DRDeviceEventsLogForm class ·

	/// <summary>
	/// Description of DRDeviceEventsLogForm.
	/// </summary>
	internal sealed class DRDeviceEventsLogForm : DRBaseForm
	{
		#region · Private Methods ·

		/// <summary>
		/// This method is called by the Dispose method.
		/// </summary>
		/// <param name="disposing">Determines whether components resources have to be disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// The container owns the image list and the timer, because both were created with it,
			// so disposing it also stops the clock timer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRDeviceEventsLogForm));
			this.groupBoxDeviceEvents = new DeviceRemover.Classes.DRGroupBoxClass();
			this.listViewDRDeviceEventsList = new DeviceRemover.Classes.DRListViewExClass();
			this.columnHeaderEventDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeviceEvent = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeviceType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeviceName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeviceExtraInformation = new System.Windows.Forms.ColumnHeader();
			this.imageListDRDeviceImages = new System.Windows.Forms.ImageList(this.components);
			this.buttonHide = new DeviceRemover.Classes.DRButtonClass();
			this.buttonClearList = new DeviceRemover.Classes.DRButtonClass();
			this.menuStripDRMainMenuStrip = new DeviceRemover.Classes.DRMenuStripClass();
			this.fileToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.saveEventsListToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.toolStripMenuItem1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
			this.hideToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.editToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.drToolStripMenuItemClassFindMenu = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.viewToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.gridlinesToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.toolStripMenuItem2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
			this.autoscrollDeviceEventsToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.buttonSaveListView = new DeviceRemover.Classes.DRButtonClass();
			this.statusStripDRDeviceEventsMainStatusStrip = new DeviceRemover.Classes.DRStatusStripClass();
			this.toolStripStatusLabelDateAndTime = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
			this.timerGeneric500Timer = new System.Windows.Forms.Timer(this.components);
			this.groupBoxDeviceEvents.SuspendLayout();
			this.menuStripDRMainMenuStrip.SuspendLayout();
			this.statusStripDRDeviceEventsMainStatusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDeviceEvents
			// 
			this.groupBoxDeviceEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxDeviceEvents.Controls.Add(this.listViewDRDeviceEventsList);
			this.groupBoxDeviceEvents.Location = new System.Drawing.Point(12, 27);
			this.groupBoxDeviceEvents.Name = "groupBoxDeviceEvents";
			this.groupBoxDeviceEvents.Size = new System.Drawing.Size(726, 242);
			this.groupBoxDeviceEvents.TabIndex = 0;
			this.groupBoxDeviceEvents.TabStop = false;
			this.groupBoxDeviceEvents.TagEx = null;
			this.groupBoxDeviceEvents.Text = "Device Events:";
			// 
			// listViewDRDeviceEventsList
			// 
			this.listViewDRDeviceEventsList.AllowColumnReorder = true;
			this.listViewDRDeviceEventsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeaderEventDate,
									this.columnHeaderDeviceEvent,
									this.columnHeaderDeviceType,
									this.columnHeaderDeviceName,
									this.columnHeaderDeviceExtraInformation});
			this.listViewDRDeviceEventsList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.listViewDRDeviceEventsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewDRDeviceEventsList.DontEraseBackground = false;
			this.listViewDRDeviceEventsList.DropDownMenuShowAllowed = false;
			this.listViewDRDeviceEventsList.FullRowSelect = true;
			this.listViewDRDeviceEventsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewDRDeviceEventsList.HideSelection = false;
			this.listViewDRDeviceEventsList.ListViewDescription = null;
			this.listViewDRDeviceEventsList.Location = new System.Drawing.Point(3, 16);
			this.listViewDRDeviceEventsList.MouseFromMenuClicked = false;
			this.listViewDRDeviceEventsList.MultiSelect = false;
			this.listViewDRDeviceEventsList.Name = "listViewDRDeviceEventsList";
			this.listViewDRDeviceEventsList.ShowItemToolTips = true;
			this.listViewDRDeviceEventsList.Size = new System.Drawing.Size(720, 223);
			this.listViewDRDeviceEventsList.SmallImageList = this.imageListDRDeviceImages;
			this.listViewDRDeviceEventsList.TabIndex = 0;
			this.listViewDRDeviceEventsList.TagEx = null;
			this.listViewDRDeviceEventsList.UseCompatibleStateImageBehavior = false;
			this.listViewDRDeviceEventsList.View = System.Windows.Forms.View.Details;
			this.listViewDRDeviceEventsList.ItemAdded += new DRListViewExClass.ListViewItemAdded(this.listViewDRDeviceEventsList_ItemAdded);
			this.listViewDRDeviceEventsList.DoubleClick += new System.EventHandler(this.listViewDRDeviceEventsList_DoubleClick);
			// 
			// columnHeaderEventDate
			// 
			this.columnHeaderEventDate.Text = "Date and Time";
			this.columnHeaderEventDate.Width = 167;
			// 
			// columnHeaderDeviceEvent
			// 
			this.columnHeaderDeviceEvent.Text = "Device Event";
			this.columnHeaderDeviceEvent.Width = 133;
			// 
			// columnHeaderDeviceType
			// 
			this.columnHeaderDeviceType.Text = "Device Type";
			this.columnHeaderDeviceType.Width = 114;
			// 
			// columnHeaderDeviceName
			// 
			this.columnHeaderDeviceName.Text = "Device Name";
			this.columnHeaderDeviceName.Width = 123;
			// 
			// columnHeaderDeviceExtraInformation
			// 
			this.columnHeaderDeviceExtraInformation.Text = "Device Extra Information";
			this.columnHeaderDeviceExtraInformation.Width = 179;
			// 
			// imageListDRDeviceImages
			// 
			this.imageListDRDeviceImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDRDeviceImages.ImageStream")));
			this.imageListDRDeviceImages.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListDRDeviceImages.Images.SetKeyName(0, "DRMainIcon.ico");
			this.imageListDRDeviceImages.Images.SetKeyName(1, "DRInfo.ico");
			this.imageListDRDeviceImages.Images.SetKeyName(2, "main_remove_small.png");
			// 
			// buttonHide
			// 
			this.buttonHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHide.ButtonExecutesPrivilegedOperation = false;
			this.buttonHide.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.buttonHide.ButtonrivilegedCommandTypeStrings = null;
			this.buttonHide.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonHide.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRExit);
			this.buttonHide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonHide.Location = new System.Drawing.Point(663, 275);
			this.buttonHide.Name = "buttonHide";
			this.buttonHide.Size = new System.Drawing.Size(75, 23);
			this.buttonHide.TabIndex = 2;
			this.buttonHide.TagEx = null;
			this.buttonHide.Text = "&Hide";
			this.buttonHide.UseVisualStyleBackColor = true;
			this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
			// 
			// buttonClearList
			// 
			this.buttonClearList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClearList.ButtonExecutesPrivilegedOperation = false;
			this.buttonClearList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.buttonClearList.ButtonrivilegedCommandTypeStrings = null;
			this.buttonClearList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonClearList.Enabled = false;
			this.buttonClearList.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCut);
			this.buttonClearList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonClearList.Location = new System.Drawing.Point(12, 275);
			this.buttonClearList.Name = "buttonClearList";
			this.buttonClearList.Size = new System.Drawing.Size(134, 23);
			this.buttonClearList.TabIndex = 1;
			this.buttonClearList.TagEx = null;
			this.buttonClearList.Text = "&Clear Events List";
			this.buttonClearList.UseVisualStyleBackColor = true;
			this.buttonClearList.Click += new System.EventHandler(this.buttonClearList_Click);
			// 
			// menuStripDRMainMenuStrip
			// 
			this.menuStripDRMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileToolStripMenuItem,
									this.editToolStripMenuItem,
									this.viewToolStripMenuItem});
			this.menuStripDRMainMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStripDRMainMenuStrip.Name = "menuStripDRMainMenuStrip";
			this.menuStripDRMainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStripDRMainMenuStrip.Size = new System.Drawing.Size(750, 24);
			this.menuStripDRMainMenuStrip.TabIndex = 3;
			this.menuStripDRMainMenuStrip.TagEx = null;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.saveEventsListToolStripMenuItem,
									this.toolStripMenuItem1,
									this.hideToolStripMenuItem});
			this.fileToolStripMenuItem.MenuItemAvailableForUser = true;
			this.fileToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.fileToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.fileToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.TagEx = null;
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// saveEventsListToolStripMenuItem
			// 
			this.saveEventsListToolStripMenuItem.Enabled = false;
			this.saveEventsListToolStripMenuItem.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSave);
			this.saveEventsListToolStripMenuItem.MenuItemAvailableForUser = true;
			this.saveEventsListToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.saveEventsListToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.saveEventsListToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.saveEventsListToolStripMenuItem.Name = "saveEventsListToolStripMenuItem";
			this.saveEventsListToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.saveEventsListToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.saveEventsListToolStripMenuItem.TagEx = null;
			this.saveEventsListToolStripMenuItem.Text = "Save Events List ...";
			this.saveEventsListToolStripMenuItem.Click += new System.EventHandler(this.saveEventsListToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(203, 6);
			this.toolStripMenuItem1.TagEx = null;
			// 
			// hideToolStripMenuItem
			// 
			this.hideToolStripMenuItem.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRExit);
			this.hideToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.hideToolStripMenuItem.MenuItemAvailableForUser = true;
			this.hideToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.hideToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.hideToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
			this.hideToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
			this.hideToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.hideToolStripMenuItem.TagEx = null;
			this.hideToolStripMenuItem.Text = "&Hide";
			this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.drToolStripMenuItemClassFindMenu});
			this.editToolStripMenuItem.MenuItemAvailableForUser = true;
			this.editToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.editToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.editToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.editToolStripMenuItem.TagEx = null;
			this.editToolStripMenuItem.Text = "&Edit";
			this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);
			// 
			// drToolStripMenuItemClassFindMenu
			// 
			this.drToolStripMenuItemClassFindMenu.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearch);
			this.drToolStripMenuItemClassFindMenu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.drToolStripMenuItemClassFindMenu.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassFindMenu.MenuItemExecutesPrivilegedOperation = false;
			this.drToolStripMenuItemClassFindMenu.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.drToolStripMenuItemClassFindMenu.MenuItemPrivilegedCommandTypeStrings = null;
			this.drToolStripMenuItemClassFindMenu.Name = "drToolStripMenuItemClassFindMenu";
			this.drToolStripMenuItemClassFindMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
			this.drToolStripMenuItemClassFindMenu.Size = new System.Drawing.Size(147, 22);
			this.drToolStripMenuItemClassFindMenu.TagEx = null;
			this.drToolStripMenuItemClassFindMenu.Text = "&Find ...";
			this.drToolStripMenuItemClassFindMenu.Click += new System.EventHandler(this.drToolStripMenuItemClassFindMenu_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.topmostToolStripMenuItem,
									this.drToolStripMenuItemClassPinFormToParent,
									this.gridlinesToolStripMenuItem,
									this.toolStripMenuItem2,
									this.autoscrollDeviceEventsToolStripMenuItem});
			this.viewToolStripMenuItem.MenuItemAvailableForUser = true;
			this.viewToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.viewToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.viewToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
			this.viewToolStripMenuItem.TagEx = null;
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// topmostToolStripMenuItem
			// 
			this.topmostToolStripMenuItem.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRTopmost);
			this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
			this.topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.topmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
			this.topmostToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
			this.topmostToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.topmostToolStripMenuItem.TagEx = null;
			this.topmostToolStripMenuItem.Text = "&Topmost";
			this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
			// 
			// drToolStripMenuItemClassPinFormToParent
			// 
			this.drToolStripMenuItemClassPinFormToParent.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRPinToParent);
			this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
			this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
			this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
			this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
			this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(231, 22);
			this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
			this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
			this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
			// 
			// gridlinesToolStripMenuItem
			// 
			this.gridlinesToolStripMenuItem.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRGridlines);
			this.gridlinesToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.gridlinesToolStripMenuItem.MenuItemAvailableForUser = true;
			this.gridlinesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.gridlinesToolStripMenuItem.Name = "gridlinesToolStripMenuItem";
			this.gridlinesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
			this.gridlinesToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.gridlinesToolStripMenuItem.TagEx = null;
			this.gridlinesToolStripMenuItem.Text = "&Gridlines";
			this.gridlinesToolStripMenuItem.Click += new System.EventHandler(this.gridlinesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(228, 6);
			this.toolStripMenuItem2.TagEx = null;
			// 
			// autoscrollDeviceEventsToolStripMenuItem
			// 
			this.autoscrollDeviceEventsToolStripMenuItem.MenuItemAvailableForUser = true;
			this.autoscrollDeviceEventsToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
			this.autoscrollDeviceEventsToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.autoscrollDeviceEventsToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
			this.autoscrollDeviceEventsToolStripMenuItem.Name = "autoscrollDeviceEventsToolStripMenuItem";
			this.autoscrollDeviceEventsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
			this.autoscrollDeviceEventsToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.autoscrollDeviceEventsToolStripMenuItem.TagEx = null;
			this.autoscrollDeviceEventsToolStripMenuItem.Text = "Autoscroll Device Events";
			this.autoscrollDeviceEventsToolStripMenuItem.Click += new System.EventHandler(this.autoscrollDeviceEventsToolStripMenuItem_Click);
			// 
			// buttonSaveListView
			// 
			this.buttonSaveListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSaveListView.ButtonExecutesPrivilegedOperation = false;
			this.buttonSaveListView.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.buttonSaveListView.ButtonrivilegedCommandTypeStrings = null;
			this.buttonSaveListView.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSaveListView.Enabled = false;
			this.buttonSaveListView.Image = (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSave);
			this.buttonSaveListView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonSaveListView.Location = new System.Drawing.Point(509, 275);
			this.buttonSaveListView.Name = "buttonSaveListView";
			this.buttonSaveListView.Size = new System.Drawing.Size(148, 23);
			this.buttonSaveListView.TabIndex = 0;
			this.buttonSaveListView.TagEx = null;
			this.buttonSaveListView.Text = "&Save Events List ...";
			this.buttonSaveListView.UseVisualStyleBackColor = true;
			this.buttonSaveListView.Click += new System.EventHandler(this.buttonSaveListView_Click);
			// 
			// statusStripDRDeviceEventsMainStatusStrip
			// 
			this.statusStripDRDeviceEventsMainStatusStrip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusStripDRDeviceEventsMainStatusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.statusStripDRDeviceEventsMainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripStatusLabelDateAndTime});
			this.statusStripDRDeviceEventsMainStatusStrip.Location = new System.Drawing.Point(0, 309);
			this.statusStripDRDeviceEventsMainStatusStrip.Name = "statusStripDRDeviceEventsMainStatusStrip";
			this.statusStripDRDeviceEventsMainStatusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.statusStripDRDeviceEventsMainStatusStrip.ShowItemToolTips = true;
			this.statusStripDRDeviceEventsMainStatusStrip.Size = new System.Drawing.Size(750, 22);
			this.statusStripDRDeviceEventsMainStatusStrip.TabIndex = 5;
			this.statusStripDRDeviceEventsMainStatusStrip.TagEx = null;
			// 
			// toolStripStatusLabelDateAndTime
			// 
			this.toolStripStatusLabelDateAndTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripStatusLabelDateAndTime.Name = "toolStripStatusLabelDateAndTime";
			this.toolStripStatusLabelDateAndTime.Size = new System.Drawing.Size(735, 17);
			this.toolStripStatusLabelDateAndTime.Spring = true;
			this.toolStripStatusLabelDateAndTime.TagEx = null;
			this.toolStripStatusLabelDateAndTime.Text = "-";
			this.toolStripStatusLabelDateAndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolStripStatusLabelDateAndTime.ToolTipText = "-";
			// 
			// timerGeneric500Timer
			// 
			this.timerGeneric500Timer.Enabled = true;
			this.timerGeneric500Timer.Interval = 500;
			this.timerGeneric500Timer.Tick += new System.EventHandler(this.timerGeneric500Timer_Tick);
			// 
			// DRDeviceEventsLogForm
			// 
			this.AcceptButton = this.buttonHide;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonHide;
			this.ClientSize = new System.Drawing.Size(750, 331);
			this.Controls.Add(this.statusStripDRDeviceEventsMainStatusStrip);
			this.Controls.Add(this.buttonSaveListView);
			this.Controls.Add(this.buttonClearList);
			this.Controls.Add(this.buttonHide);
			this.Controls.Add(this.groupBoxDeviceEvents);
			this.Controls.Add(this.menuStripDRMainMenuStrip);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStripDRMainMenuStrip;
			this.Name = "DRDeviceEventsLogForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "-";
			this.VisibleChanged += new System.EventHandler(this.DRDeviceEventsLogForm_VisibleChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRDeviceEventsLogForm_FormClosing);
			this.groupBoxDeviceEvents.ResumeLayout(false);
			this.menuStripDRMainMenuStrip.ResumeLayout(false);
			this.menuStripDRMainMenuStrip.PerformLayout();
			this.statusStripDRDeviceEventsMainStatusStrip.ResumeLayout(false);
			this.statusStripDRDeviceEventsMainStatusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Prepares the form title, the context menu entries of the list and pins the form to its parent.
		/// </summary>
		private void InitializeStartupData()
		{
			// The title is built from the assembly name and version, the machine name and the
			// company, all read from static data.
			this.Text = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Device Events on Machine: [" + DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName + "] - by " + DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyCompany;
			
			this.listViewDRDeviceEventsList.AddToolStripSeparatorIntoStandardMenu();
			// The click handler for this entry forwards to the clear button, so the menu entry and
			// the button share one confirmation path.
			this.ClearDeviceEventsdrToolStripMenuItemClass = this.listViewDRDeviceEventsList.AddToolStripMenuItemToStandardMenu("ClearDeviceEventsdrToolStripMenuItemClass", "Clear Events List ...", (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRCut));
			this.ClearDeviceEventsdrToolStripMenuItemClass.Click += new System.EventHandler(this.ClearDeviceEventsdrToolStripMenuItemClass_Click);
			
			this.listViewDRDeviceEventsList.AddToolStripSeparatorIntoStandardMenu();
			// The handler reads FindDeviceInDeviceTreeOrListdrToolStripMenuItemClass, which is
			// created on the next line. That works because the handler only runs later, when the
			// menu actually opens.
			this.listViewDRDeviceEventsList.StandardContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.StandardContextMenuStrip_Opening);
			this.FindDeviceInDeviceTreeOrListdrToolStripMenuItemClass = this.listViewDRDeviceEventsList.AddToolStripMenuItemToStandardMenu("FindDeviceInDeviceTreeOrListdrToolStripMenuItemClass", "Find Device in Device Tree/List", (System.Drawing.Image)(DeviceRemover.Properties.Resources.DRSearch));
			this.FindDeviceInDeviceTreeOrListdrToolStripMenuItemClass.Click += new System.EventHandler(this.findDeviceInDeviceTreeOrListdrToolStripMenuItemClass_Click);
			
			// PerformClick runs the pin handler at startup, so the form starts pinned. It relies
			// on drMainForm having been set in the constructor before this method runs.
			this.drToolStripMenuItemClassPinFormToParent.PerformClick();
		}

		/// <summary>
		/// Enables the clear and save commands only when the list holds items.
		/// </summary>
		private void ToggleUIControls()
		{
			try
			{
				// Convert.ToBoolean on an int is true for any non-zero count, so 3 items enable
				// the button and 0 disables it. The save button and the save menu item copy this
				// value, so all three always agree.
				this.buttonClearList.Enabled = Convert.ToBoolean(this.listViewDRDeviceEventsList.Items.Count);
				this.buttonSaveListView.Enabled = this.buttonClearList.Enabled;
				this.saveEventsListToolStripMenuItem.Enabled = this.buttonSaveListView.Enabled;
			}
			catch
			{
			}
		}

		#endregion

		#region · Event Handlers ·

		private void ClearDeviceEventsdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			this.buttonClearList.PerformClick();
		}

		private void StandardContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// Find is enabled only for a selected row with a non-null Tag, because the find
			// handler parses that Tag as a string.
			if (this.listViewDRDeviceEventsList.SelectedItems.Count > 0 && this.listViewDRDeviceEventsList.SelectedItems[0].Tag != null)
			{
				this.FindDeviceInDeviceTreeOrListdrToolStripMenuItemClass.Enabled = true;
				return;
			}
			this.FindDeviceInDeviceTreeOrListdrToolStripMenuItemClass.Enabled = false;
		}

		private void buttonHide_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void buttonClearList_Click(object sender, EventArgs e)
		{
			// An empty list returns without showing the question.
			if (this.listViewDRDeviceEventsList.Items.Count == 0)
			{
				return;
			}
			// Button2 makes No the default answer, so pressing Enter does not clear the log.
			if (DRMessageBoxClass.Show("Do you really want to clear the Devices Events List?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.listViewDRDeviceEventsList.Items.Clear();
				// After the clear the count is 0, so the clear and save commands are disabled
				// again.
				ToggleUIControls();
			}
		}

		private void DRDeviceEventsLogForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only hide the form unless the application or the system is going down.
			if (e.CloseReason != CloseReason.FormOwnerClosing &&
			    e.CloseReason != CloseReason.WindowsShutDown &&
			    e.CloseReason != CloseReason.ApplicationExitCall &&
			    e.CloseReason != CloseReason.TaskManagerClosing)
			{
				// Cancelling the close and hiding instead keeps the form instance and its rows
				// alive for the next time it is shown.
				e.Cancel = true;
				this.Hide();
			}
		}

		private void DRDeviceEventsLogForm_VisibleChanged(object sender, EventArgs e)
		{
			// Keeps the main form's menu check in step with whether this form is visible.
			this.drMainForm.deviceEventsLogToolStripMenuItem.Checked = this.Visible;
			// The topmost setting is taken from the main form each time visibility changes, and
			// the local Topmost menu check is made to match it.
			this.TopMost = this.drMainForm.TopMost;
			this.topmostToolStripMenuItem.Checked = this.TopMost;
			if (this.topmostToolStripMenuItem.Checked)
			{
				this.TopMost = true;
			}
			try
			{
				// When the main form is hidden and only its tray icon shows, this form is centred
				// on the screen instead. Any failure here is ignored.
				if (!this.drMainForm.Visible && this.drMainForm.notifyIconDRTrayIcon.Visible)
				{
					DeviceRemover.Globals.DRStaticMethods.ControlOperations.CenterFormLocationOnScreen(this);
				}
			}
			catch
			{
			}
		}

		private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeviceRemover.Globals.DRStaticMethods.ControlOperations.ToggleFormTopmost(this, this.topmostToolStripMenuItem);
		}

		private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The chained assignment flips the menu check and applies the same new value to
			// GridLines.
			this.listViewDRDeviceEventsList.GridLines = this.gridlinesToolStripMenuItem.Checked = !this.gridlinesToolStripMenuItem.Checked;
		}

		private void hideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void saveEventsListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.buttonSaveListView.PerformClick();
		}

		private void buttonSaveListView_Click(object sender, EventArgs e)
		{
			// The list content is exported with a dialog title built from the assembly name and
			// version, plus a fixed description line.
			DeviceRemover.Globals.DRStaticMethods.ListViewOperations.SaveListViewContent(this.listViewDRDeviceEventsList, DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Exporting Devices Events List...", "Details: Captured Device Events on System");
		}

		private void timerGeneric500Timer_Tick(object sender, EventArgs e)
		{
			try
			{
				// DateTime.Now.ToString() uses the current culture's format and is refreshed on
				// every 500 ms tick.
				this.toolStripStatusLabelDateAndTime.Text = DateTime.Now.ToString();
			}
			catch
			{
			}
		}

		private void autoscrollDeviceEventsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only the check state changes here; nothing in this form scrolls the list.
			this.autoscrollDeviceEventsToolStripMenuItem.Checked = !this.autoscrollDeviceEventsToolStripMenuItem.Checked;
		}

		private void mnuCopyIndexName_Click(object sender, EventArgs e)
		{
			try
			{
				// The sender's Tag holds the sub-item index. A non-numeric Tag, a missing
				// selection or an index out of range throws and is shown in the error dialog.
				int subItemIndex = Convert.ToInt32((sender as ToolStripMenuItem).Tag);
				DeviceRemover.Globals.DRStaticMethods.ControlOperations.SetClipboardText(this.listViewDRDeviceEventsList.SelectedItems[0].SubItems[subItemIndex].Text, TextDataFormat.Text);
			}
			catch (Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
			}
		}

		private void findDeviceInDeviceTreeOrListdrToolStripMenuItemClass_Click(object sender, EventArgs e)
		{
			try
			{
				// The tag holds the device path; strip its prefix and the trailing class guid.
				string devicePath = this.listViewDRDeviceEventsList.SelectedItems[0].Tag as string;
				// Worked trace: "abcdXX#YY#ZZ#{g}" becomes "XX#YY#ZZ#{g}" after dropping four
				// characters.
				devicePath = devicePath.Substring(4);
				// With no "{" in the string, IndexOf returns -1 and the next Substring throws,
				// which ends in the error dialog.
				int guidStart = devicePath.IndexOf("{", StringComparison.InvariantCultureIgnoreCase);
				// The length is guidStart - 1, so the character just before "{" is also dropped.
				// In the trace, "{" is at 9, so Substring(0, 8) gives "XX#YY#ZZ".
				devicePath = devicePath.Substring(0, guidStart - 1);
				devicePath = DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.RemoveLeadingCharacterFromStringIfExists(devicePath, '#');
				// The remaining '#' separators become the directory separator, so the trace ends
				// as "XX\YY\ZZ" on Windows.
				devicePath = devicePath.Replace('#', System.IO.Path.DirectorySeparatorChar);
				
				this.drMainForm.DRSearchForDeviceForm.AddSearchTabAndPrepareSearch(devicePath, false);
			}
			catch (Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
			}
		}

		private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
		{
			DeviceRemover.Globals.DRStaticMethods.ControlOperations.PinFormToParent(this, this.drMainForm, this.drToolStripMenuItemClassPinFormToParent);
		}

		private void listViewDRDeviceEventsList_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				// Details are shown only when exactly one row is selected.
				if (this.listViewDRDeviceEventsList.SelectedItems.Count == 1)
				{
					ListViewItem selectedItem = this.listViewDRDeviceEventsList.SelectedItems[0];
					string itemProperties = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.GetListViewItemProperties(selectedItem, 0);
					
					DRMessageBoxFormEx messageBox = new DRMessageBoxFormEx();
					// The extra height leaves room for the detail tab page added below.
					messageBox.Height = 300;
					// If building the detail list view fails, the tab is skipped and the message
					// box is still shown with the properties text.
					try
					{
						ListView detailListView = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CreateDockedDetailListViewObjectForListViewItem(selectedItem);
						messageBox.AddTabPage(detailListView, System.Drawing.SystemIcons.Information.ToBitmap(), "Selected Device Event Details", null);
					}
					catch
					{
					}
					messageBox.ShowMessageBox("Device Event Information:\n\n" + itemProperties, "Device Event Information ...", MessageBoxButtons.OK, System.Drawing.SystemIcons.Information.ToBitmap(), DeviceRemover.Globals.DRWin32API.BeepType.OK, this);
				}
			}
			catch (Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
			}
		}

		private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DeviceRemover.Globals.DRStaticMethods.ListViewOperations.CopyListViewHeadersAndContentToClipboard(this.listViewDRDeviceEventsList);
			}
			catch (Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
			}
		}

		/// <summary>
		/// Each added row re-checks the count, which is how the save and clear commands become
		/// enabled after the first event.
		/// </summary>
		private void listViewDRDeviceEventsList_ItemAdded(DeviceRemover.Globals.DRWin32API.LVITEM item)
		{
			ToggleUIControls();
		}

		/// <summary>
		/// Deleted rows go through the same count check.
		/// </summary>
		private void listViewDRDeviceEventsList_ItemDeleted(int index)
		{
			ToggleUIControls();
		}

		private void drToolStripMenuItemClassFind_Click(object sender, EventArgs e)
		{
			this.listViewDRDeviceEventsList.ShowFindForm();
		}

		private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// Find is re-evaluated each time the Edit menu opens, so it is available only while
			// the list holds rows.
			this.drToolStripMenuItemClassFindMenu.Enabled = Convert.ToBoolean(this.listViewDRDeviceEventsList.Items.Count);
		}

		private void drToolStripMenuItemClassFindMenu_Click(object sender, EventArgs e)
		{
			this.listViewDRDeviceEventsList.ShowFindForm();
		}

		#endregion

		#region · Constructors ·

		/// <summary>
		/// Constructor of the Form.
		/// </summary>
		public DRDeviceEventsLogForm(DRMainForm drMainForm)
		{
			// drMainForm must be set before InitializeStartupData, because the pin handler and the
			// other handlers use it. TopMost is copied before InitializeComponent builds the
			// controls.
			this.drMainForm = drMainForm;
			this.TopMost = drMainForm.TopMost;
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
			
			// Startup data must come after InitializeComponent, because it uses the list view and
			// menu items that InitializeComponent creates.
			InitializeStartupData();
		}

		#endregion

		#region · Fields ·

		private IContainer components;
		private DRGroupBoxClass groupBoxDeviceEvents;
		private DRButtonClass buttonHide;
		private DRButtonClass buttonClearList;
		/// <summary>
		/// The list view is public, unlike most controls here.
		/// </summary>
		public DRListViewExClass listViewDRDeviceEventsList;
		private ColumnHeader columnHeaderEventDate;
		private ColumnHeader columnHeaderDeviceEvent;
		private ColumnHeader columnHeaderDeviceType;
		private ColumnHeader columnHeaderDeviceExtraInformation;
		private DRMenuStripClass menuStripDRMainMenuStrip;
		private DRToolStripMenuItemClass fileToolStripMenuItem;
		private DRToolStripMenuItemClass hideToolStripMenuItem;
		private DRToolStripMenuItemClass viewToolStripMenuItem;
		private DRToolStripMenuItemClass topmostToolStripMenuItem;
		private DRToolStripMenuItemClass gridlinesToolStripMenuItem;
		private ImageList imageListDRDeviceImages;
		private DRToolStripSeparatorClass toolStripMenuItem1;
		private DRToolStripMenuItemClass saveEventsListToolStripMenuItem;
		private DRButtonClass buttonSaveListView;
		private DRStatusStripClass statusStripDRDeviceEventsMainStatusStrip;
		private DRToolStripStatusLabelClass toolStripStatusLabelDateAndTime;
		private Timer timerGeneric500Timer;
		/// <summary>
		/// This menu item is public, unlike most controls here.
		/// </summary>
		public DRToolStripMenuItemClass autoscrollDeviceEventsToolStripMenuItem;
		private DRToolStripSeparatorClass toolStripMenuItem2;
		private ColumnHeader columnHeaderDeviceName;
		private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
		private DRToolStripMenuItemClass editToolStripMenuItem;
		private DRToolStripMenuItemClass drToolStripMenuItemClassFindMenu;
		private DRMainForm drMainForm;
		/// <summary>
		/// This entry and the one below are created by InitializeStartupData rather than
		/// InitializeComponent, so they stay null until the constructor finishes.
		/// </summary>
		private System.Windows.Forms.ToolStripItem FindDeviceInDeviceTreeOrListdrToolStripMenuItemClass;
		private System.Windows.Forms.ToolStripItem ClearDeviceEventsdrToolStripMenuItemClass;

		#endregion
	}
	
	#endregion
}
