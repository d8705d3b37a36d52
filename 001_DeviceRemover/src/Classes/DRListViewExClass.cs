/*
 * A ListView subclass that adds a standard right-click menu for copying, searching, saving and
 * showing item details, click-to-sort columns, and a two-column Name/Value view of a row taken
 * from another list. WndProc and the mouse and check-box overrides intercept native messages. When
 * OverrideDoubleClick is set, double-clicks are raised as ListViewDoubleClicked in place of the
 * normal events. WndProc can also skip background erasing, stretch the last column to the client
 * width and report insertions through ItemAdded. Under Mono the same events arrive by other paths,
 * which the constructor and overrides hook through flags shared between OnMouseDown, OnItemCheck,
 * OnItemChecked and the double-click methods. The control subscribes to a static internal event in
 * its constructor and removes that handler when disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

using DeviceRemover.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Properties;
using DeviceRemover.Globals;

using DRStaticMethods = DeviceRemover.Globals.DRStaticMethods;
using ListViewColumnSorter = DeviceRemover.Globals.DRDataStructures.ListViewColumnSorter;
using ObjectMenuOperationKind = DeviceRemover.Globals.DRDataStructures.ObjectMenuOperationKind;
using DeviceRemoverForms = DeviceRemover.Globals.DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms;
using DeviceRemoverInformation = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation;
using WindowsEnvironment = DeviceRemover.Globals.DRStaticData.WindowsEnvironment;
using LVITEM = DeviceRemover.Globals.DRWin32API.LVITEM;

namespace DeviceRemover.Classes
{
	#region Pure DRListViewExClass Section

	internal sealed class DRListViewExClass : ListView
	{
		#region DRListViewExClass Local Member Variables

		/// <summary>
		/// Paired flags that keep BeginUpdate and EndUpdate balanced: a second BeginUpdateInternal
		/// before an EndUpdateInternal is ignored, and so is a second end, so callers that overlap
		/// need only one matching end.
		/// </summary>
		private bool beginUpdateInvoked, endUpdateInvoked;

		/// <summary>
		/// Container that owns the designer-created components; it is disposed in Dispose(bool).
		/// </summary>
		private System.ComponentModel.IContainer components;

		// Event Delegate and Event Handling Declarations;
		public delegate void ListViewDoubleClickedDelegate(IntPtr virtualKeyCode, Point pointCoordinates);
		/// <summary>
		/// Raised in place of the standard double-click events when OverrideDoubleClick is set; the
		/// first argument carries MK_ flags as WM_LBUTTONDBLCLK's wParam does, the second the
		/// client coordinates.
		/// </summary>
		public event ListViewDoubleClickedDelegate ListViewDoubleClicked;

		// Override MouseDoubleClick Event;
		[Browsable(true),
		Bindable(false),
		Category("Extra Properties"),
		DefaultValue(""),
		Description("Overrides the ListView Double-Click."),
		DesignOnly(false),
		ReadOnly(false)]
		public bool OverrideDoubleClick { get; set; }

		private object tagEx;

		// tagEx Property;
		[Browsable(true),
		Bindable(false),
		Category("Extra Properties"),
		DefaultValue(""),
		Description("Property to hold extended Object Information."),
		DesignOnly(false),
		ReadOnly(false)]
		public object TagEx {
			get { return tagEx; }
			set { tagEx = value; }
		}

		// ListView Events Declarations
		[Browsable(true),
		Bindable(false),
		Category("DRListViewExClass extended Delegates"),
		DefaultValue(""),
		Description("The delegate that will be fired on adding some item to the ListView"),
		DesignOnly(false),
		ReadOnly(false)]
		public delegate void ListViewItemAdded(LVITEM item);
		[Browsable(true),
		Bindable(false),
		Category("DRListViewExClass extended Events"),
		DefaultValue(""),
		Description("The event that will be fired on adding some item to the ListView"),
		DesignOnly(false),
		ReadOnly(false)]
		public event ListViewItemAdded ItemAdded;

		/// <summary>
		/// When set, WM_ERASEBKGND is answered as already handled, so the background is not erased
		/// before painting.
		/// </summary>
		private bool dontEraseBackground;
		// The client width at which the last column was last stretched on WM_PAINT.
		private int lastColumnStretchedClientWidth = -1;

		[Browsable(true),
		Bindable(false),
		Category("DRListViewExClass extended Properties"),
		DefaultValue(""),
		Description("Disable/Enable the ListView Background Erasement"),
		DesignOnly(false),
		ReadOnly(false)]
		public bool DontEraseBackground {
			get { return dontEraseBackground; }
			set { dontEraseBackground = value; }
		}

		/// <summary>
		/// Re-entrancy guard for ListViewItemToPlot: true while ReflectSelectListViewItem is
		/// filling the list, during which new assignments only record the latest item.
		/// </summary>
		private bool updateDataBuilding;

		private string listViewDescription;

		[Browsable(true),
		Bindable(false),
		Category("Extra Properties"),
		DefaultValue(""),
		Description("Property to hold extended ListView description Information."),
		DesignOnly(false),
		ReadOnly(false)]
		public string ListViewDescription {
			get { return listViewDescription; }
			set { listViewDescription = value; }
		}

		private ListViewItem currentListViewItem;

		public ListViewItem ListViewItemToPlot {
			// Application.DoEvents inside the rebuild can let another assignment arrive; it only
			// updates currentListViewItem and returns, and the running rebuild then catches up
			// with it. For example, setting A, then B and C during A's rebuild, shows A and then
			// C; B is never drawn.
			set {
				currentListViewItem = value;
				if (updateDataBuilding) return;
				updateDataBuilding = true;
				ReflectSelectListViewItem(value);
				updateDataBuilding = false;
			}
		}

		#endregion

		#region DRListViewExClass Internal Methods

		private void BeginUpdateInternal() {
			if (beginUpdateInvoked) return;
			beginUpdateInvoked = true;
			this.BeginUpdate();
			endUpdateInvoked = false;
		}

		private void EndUpdateInternal() {
			if (endUpdateInvoked) return;
			endUpdateInvoked = true;
			this.EndUpdate();
			beginUpdateInvoked = false;
		}

		/// <summary>
		/// Rebuilds this list as a Name/Value table of the given row: each subitem becomes one row
		/// whose name is the text of the source list's column at the same index. A null item only
		/// clears the rows and leaves the columns as they were.
		/// </summary>
		private void ReflectSelectListViewItem(ListViewItem lviItemObject) {
			if (lviItemObject == null) {
				BeginUpdateInternal();
				this.Items.Clear();
				EndUpdateInternal();
				return;
			}
			try {
				BeginUpdateInternal();
				this.GridLines = true;
				this.Columns.Clear();
				this.Items.Clear();
				ColumnHeader col1 = new ColumnHeader();
				col1.Text = "Name";
				// The name column is sized from the source list's widest column header plus 25
				// pixels of margin; the value column keeps the default width.
				col1.Width = DRStaticMethods.ListViewOperations.GetListViewWidestColumnHeaderWidth(lviItemObject.ListView) + 25;
				this.Columns.Add(col1);
				ColumnHeader col2 = new ColumnHeader();
				col2.Text = "Value";
				this.Columns.Add(col2);
				// A row with more subitems than its list has columns throws on Columns[i]; the
				// catch then replaces the table with a single Error column and the exception
				// message.
				for (int i = 0; i < lviItemObject.SubItems.Count; i++) {
					ListViewItem ListItem = new ListViewItem(lviItemObject.ListView.Columns[i].Text);
					ListItem.SubItems.Add(lviItemObject.SubItems[i].Text);
					this.Items.Add(ListItem);
					// Keeps the window responsive for long rows, which is also how
					// ListViewItemToPlot can be reassigned in the middle of the loop.
					Application.DoEvents();
				}
			} catch (Exception ex) {
				this.Columns.Clear();
				ColumnHeader col1 = new ColumnHeader();
				col1.Text = "Error";
				col1.Width = 150;
				this.Columns.Add(col1);
				this.Items.Clear();
				this.Items.Add(new ListViewItem("Error: " + ex.Message));
				DRStaticMethods.DebuggingOperations.OutputDebugStringError(ex.ToString());
			} finally {
				// Runs on success and failure alike, so the BeginUpdate in the try is always
				// matched.
				EndUpdateInternal();
			}
			// If a newer item was assigned while this one was being drawn, it is drawn now, still
			// under the guard that the setter holds.
			if (currentListViewItem == lviItemObject) return;
			ReflectSelectListViewItem(currentListViewItem);
		}

		#endregion

		#region DRListViewExClass History Context Menu Functionality

		/// <summary>
		/// Gets the Standard ContextMenuStrip Object
		/// </summary>
		public ContextMenuStrip StandardContextMenuStrip {
			get { return drContextMenuStripClassStandardLVMenu; }
		}

		private DRContextMenuStripClass drContextMenuStripClassStandardLVMenu;
		private DRToolStripMenuItemClass toolStripMenuItemCopyAllSelected;
		private DRToolStripMenuItemClass toolStripMenuItemCopy;
		private DRToolStripSeparatorClass toolStripSeparator1;
		private DRToolStripMenuItemClass toolStripMenuItemOnlineSearch;
		private DRToolStripMenuItemClass toolStripMenuItemSaveList;
		private DRToolStripSeparatorClass toolStripSeparator2;
		private DRToolStripMenuItemClass toolStripMenuItemSearchValue;
		private DRToolStripMenuItemClass toolStripMenuItemCopyAll;
		private DRToolStripSeparatorClass toolStripSeparator3;
		private DRToolStripMenuItemClass toolStripMenuItemSelectedItemDetails;

		/// <summary>
		/// Adds a ToolStripSeparator to the existing Context Menu
		/// </summary>
		/// <returns>the newly added ToolStripSeparator</returns>
		public ToolStripSeparator AddToolStripSeparatorIntoStandardMenu()
		{
			// A GUID name keeps each added separator's Name distinct from the designer items and
			// from earlier separators; on any failure null is returned.
			try {
				DRToolStripSeparatorClass currentToolStripSeparator = new DRToolStripSeparatorClass();
				currentToolStripSeparator.Name = Guid.NewGuid().ToString();
				AddToolStripMenuItemToStandardMenu(currentToolStripSeparator);
				return currentToolStripSeparator;
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Adds a ToolStripMenuItem to the existing Context Menu
		/// </summary>
		/// <returns>the newly added popToolStripMenuItem</returns>
		public ToolStripItem AddToolStripMenuItemToStandardMenu(ToolStripItem menuItem)
		{
			try {
				// Items.Add appends, so added entries appear below Selected Item Details; failures
				// return null instead of throwing.
				this.drContextMenuStripClassStandardLVMenu.Items.Add(menuItem);

				return menuItem;

			} catch {
				return null;
			}
		}

		/// <summary>
		/// Adds a ToolStripMenuItem to the existing Context Menu
		/// </summary>
		/// <returns>the newly added popToolStripMenuItem</returns>
		public ToolStripItem AddToolStripMenuItemToStandardMenu(string menuItemName, string menuItemText, Image menuItemImage)
		{
			try {
				// The new item has no Click handler; the caller attaches one to the returned item,
				// which is null if adding failed.
				DRToolStripMenuItemClass currentToolStripMenuItem = new DRToolStripMenuItemClass();
				currentToolStripMenuItem.Name = menuItemName;
				currentToolStripMenuItem.Text = menuItemText;
				currentToolStripMenuItem.Image = menuItemImage;

				this.drContextMenuStripClassStandardLVMenu.Items.Add(currentToolStripMenuItem);

				return currentToolStripMenuItem;

			} catch {
				return null;
			}
		}

		#endregion

		#region DRListViewExClass Constructors, Destructors and Initialization Code

		public DRListViewExClass()
		{
			// Asks WinForms to paint through an off-screen buffer and to do all painting in
			// WM_PAINT, which reduces flicker.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			//This call is required by the Windows.Forms designer.
			InitializeComponent();

			// The event is static, so it keeps this control reachable until the handler is removed
			// in Dispose.
			DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent +=
				new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

			// Mono's ListView adds items without LVM_INSERTITEMW and tells of each on an item collection event of its own
			// (UI Automation's), which Windows' ListView lacks: where it exists, ItemAdded is raised from it.
			System.Reflection.MethodInfo addItemsChanged = typeof(ListViewItemCollection).GetMethod("add_UIACollectionChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			if (addItemsChanged != null) addItemsChanged.Invoke(this.Items, new object[] { new CollectionChangeEventHandler(Items_UIACollectionChanged) });
		}

		private void Items_UIACollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			// Reports only additions, passing the new item's index and image index in an LVITEM
			// shaped like the one LVM_INSERTITEMW carries.
			if (e.Action == CollectionChangeAction.Add && ItemAdded != null)
				ItemAdded.Invoke(new LVITEM { iItem = ((ListViewItem)e.Element).Index, iImage = ((ListViewItem)e.Element).ImageIndex });
		}

		private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
		{
			// Forwards every internal event to the shared handler, with this control as the
			// target, and returns whatever that handler returns.
			return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
		}

		// Unsubscribes from the internal event before disposing.
		public void Dispose()
		{
			// Removing a delegate that is no longer subscribed does nothing, so the second removal
			// in Dispose(bool), reached through base.Dispose, has no effect.
			DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -=
				new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
			base.Dispose();
		}

		// Disposal through IDisposable or a container reaches this override, so the handler is removed there too.
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -=
					new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
				if (components != null)
					components.Dispose();
				// Mono's ContextMenuStrip(IContainer) does not add the menu to the container.
				drContextMenuStripClassStandardLVMenu.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// In Details view a single column is set to the full client width; with more, a width of
		/// -2 stretches the last column to fill the rest. Other views and an empty column list are
		/// left alone.
		/// </summary>
		private void AutoResizeLastColumn()
		{
			if (this.View == View.Details && this.Columns.Count > 0) {
				if (this.Columns.Count == 1) {
					if (this.Columns[0].Width != this.ClientRectangle.Width) {
						this.Columns[0].Width = this.ClientRectangle.Width;
					}
				} else {
					this.Columns[this.Columns.Count - 1].Width = -2;
				}
			}
		}

		// Set by the first WM_LBUTTONDBLCLK (Windows); until then, the double-click that Mono reports is raised.
		private bool doubleClickMessageSeen;

		/// <summary>
		/// Mono's ListView takes the mouse in a child control of its own, so WM_LBUTTONDBLCLK never reaches WndProc and
		/// the double-click is reported here (after OnDoubleClick) instead; Windows' ListView, from which WndProc keeps
		/// the message, reports none. ListViewDoubleClicked is raised from it with the MK_ flags that Windows passes: the
		/// left button, Shift (Keys.Shift >> 14 is MK_SHIFT) and Ctrl (Keys.Control >> 14 is MK_CONTROL).
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			// The normal event runs when the override is off or WM_LBUTTONDBLCLK has been seen.
			// Otherwise the flags are computed. With Ctrl held, 0x20000 >> 14 is 8, and OR 1 gives
			// 9; Shift and Ctrl together give 0x0D. The shift binds tighter than |, so only the
			// modifiers are shifted.
			if (!OverrideDoubleClick || doubleClickMessageSeen) base.OnMouseDoubleClick(e);
			else if (e.Button == MouseButtons.Left && ListViewDoubleClicked != null)
				ListViewDoubleClicked.Invoke(new IntPtr(0x0001 | (int)(ModifierKeys & (Keys.Shift | Keys.Control)) >> 14), e.Location);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			// Suppresses DoubleClick under the same conditions, so handlers do not see both it and
			// ListViewDoubleClicked for one double-click.
			if (!OverrideDoubleClick || doubleClickMessageSeen) base.OnDoubleClick(e);
		}

		// Set from a left mouse-down with Clicks > 1 (Mono's; Windows' comes as the WM_LBUTTONDBLCLK that WndProc keeps)
		// until the mouse-up; doubleClickCheckUndoing while OnItemChecked sets a check box back.
		private bool doubleClickMouseDown, doubleClickCheckUndoing;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Recomputed on every press, so a single click clears any leftover state before the
			// check-box handlers run.
			doubleClickMouseDown = OverrideDoubleClick && e.Button == MouseButtons.Left && e.Clicks > 1;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			doubleClickMouseDown = false;
			base.OnMouseUp(e);
		}

		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{
			// While a double-click press is in progress ItemCheck is not raised, matching Windows,
			// where the second click toggles nothing.
			if (!doubleClickMouseDown) base.OnItemCheck(ice);
		}

		/// <summary>
		/// Mono's ListView toggles the check box of the row under the second click of a double-click (after OnMouseDown,
		/// before it reports the double-click), where Windows' ListView, which never sees that click, toggles nothing;
		/// Mono takes no NewValue from ItemCheck. So with OverrideDoubleClick the toggle is set back here, and neither
		/// raises ItemCheck or ItemChecked.
		/// </summary>
		protected override void OnItemChecked(ItemCheckedEventArgs e)
		{
			if (!doubleClickMouseDown) base.OnItemChecked(e);
			else if (!doubleClickCheckUndoing) {
				doubleClickCheckUndoing = true;
				e.Item.Checked = !e.Item.Checked;
				doubleClickCheckUndoing = false;
			}
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg) {
				case 0x0203: // WM_LBUTTONDBLCLK
					if (OverrideDoubleClick) {
						doubleClickMessageSeen = true;
						try {
							// Client coordinates: x is the low word and y the high word of lParam,
							// each taken as an unsigned 16-bit value; lParam 0x00500020 gives x 32
							// and y 80.
							int x = m.LParam.ToInt32() & 0xFFFF;
							int y = (int)((m.LParam.ToInt32() & 0xFFFF0000L) >> 16);
							// If this call throws, including when nothing is subscribed, it is
							// retried with Point.Empty only when a handler exists; either way the
							// message is consumed.
							ListViewDoubleClicked.Invoke(m.WParam, new Point(x, y));
						} catch {
							if (ListViewDoubleClicked != null)
								ListViewDoubleClicked.Invoke(m.WParam, Point.Empty);
						}
						// Returning without base.WndProc keeps the native list from acting on the
						// double-click and from raising the managed double-click events.
						m.Result = IntPtr.Zero;
						return;
					}
					break;

				case 0x000F: // WM_PAINT
					try {
						// lastColumnStretchedClientWidth starts at -1, which no client width
						// equals, so the first such paint always stretches.
						if (this.View == View.Details && this.Columns.Count > 1 && this.ClientSize.Width != lastColumnStretchedClientWidth) {
							// A width of -2 asks the native list to stretch the last column to
							// fill the remaining client width. It is reapplied on a paint after
							// the client width changed, so resizing keeps it filled (setting it
							// repaints the list, so doing it on every paint would never end).
							lastColumnStretchedClientWidth = this.ClientSize.Width;
							this.Columns[this.Columns.Count - 1].Width = -2;
						}
					} catch {
						base.WndProc(ref m);
					}
					break;

				case 0x0014: // WM_ERASEBKGND
					if (dontEraseBackground) {
						// A nonzero result tells Windows the background was erased, so nothing is
						// erased and painting goes over the old pixels.
						m.Result = (IntPtr)1;
						return;
					}
					break;

				case 0x104D: // LVM_INSERTITEMW
					try {
						// lParam points to the LVITEM being inserted; ItemAdded is raised before
						// base.WndProc performs the insertion, and any marshalling or handler
						// failure is ignored so the item is still inserted.
						LVITEM item = DRStaticMethods.RuntimeOperations.GenericMarshal<LVITEM>.PtrToStructure(m.LParam);
						if (ItemAdded != null) ItemAdded.Invoke(item);
					} catch { }
					break;
			}

			base.WndProc(ref m);
		}

		#endregion

		#region DRListViewExClass Enhanced Public Members

		private bool mouseFromMenuClicked;

		public bool MouseFromMenuClicked {
			get { return mouseFromMenuClicked; }
			set { mouseFromMenuClicked = value; }
		}

		private bool dropDownMenuShowAllowed;

		public bool DropDownMenuShowAllowed {
			get { return dropDownMenuShowAllowed; }
			set { dropDownMenuShowAllowed = value; }
		}

		private string noItemsMessage;

		/// <summary>
		/// The message for an empty list, as the designers set it (the same property as DRListViewClass has).
		/// </summary>
		public string NoItemsMessage {
			get { return noItemsMessage; }
			set { noItemsMessage = value; }
		}

		#endregion

		#region DRListViewExClass Private Members

		public DRListViewExClass Clone()
		{
			DRListViewExClass cloneObject;
			// MemberwiseClone copies the fields shallowly, so the copy shares the context menu,
			// the sorter and every other referenced object with this control.
			cloneObject = base.MemberwiseClone() as DRListViewExClass;
			return cloneObject;
		}

		/// <summary>
		/// Assigns the internal Standard ContextMenuStrip Object to this ListView;
		/// </summary>
		public void AssignStandardContextMenuStrip()
		{
			try {
				this.ContextMenuStrip = this.drContextMenuStripClassStandardLVMenu;
			} catch { }
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			// With no menu assigned, or with the standard one assigned, a right-click over a
			// selection shows the standard menu at the mouse and skips the MouseClick event; any
			// other click, or another assigned menu, goes to base.
			if (this.ContextMenuStrip == null) {
				if (SelectedItems.Count != 0 && e.Button == MouseButtons.Right) {
					drContextMenuStripClassStandardLVMenu.Show(this, e.Location);
					return;
				}
			} else {
				if (this.ContextMenuStrip == this.drContextMenuStripClassStandardLVMenu && SelectedItems.Count != 0 && e.Button == MouseButtons.Right) {
					drContextMenuStripClassStandardLVMenu.Show(this, e.Location);
					return;
				}
			}

			base.OnMouseClick(e);
		}

		private ListViewColumnSorter lvcsSorter;

		protected override void OnHandleCreated(EventArgs e)
		{
			// A fresh sorter is made each time the handle is created, so recreating the handle
			// resets the sort column and direction.
			lvcsSorter = new ListViewColumnSorter();

			base.OnHandleCreated(e);
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			// Starts a copy drag of the dragged item; DoDragDrop returns only when the drop ends,
			// after which ItemDrag is raised.
			base.DoDragDrop(e.Item, DragDropEffects.Copy);
			base.OnItemDrag(e);
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			try {
				// Clicking the sorted column flips its direction; clicking another column switches
				// to it in ascending order. Clicking a new column twice sorts it ascending, then
				// descending.
				if (e.Column == lvcsSorter.SortColumn)
				{
					// Reverse the current sort direction for this column;
					if (lvcsSorter.Order == SortOrder.Ascending)
					{
						lvcsSorter.Order = SortOrder.Descending;
					}
					else
					{
						lvcsSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					// Set the column number that is to be sorted; default to ascending;
					lvcsSorter.SortColumn = e.Column;
					lvcsSorter.Order = SortOrder.Ascending;
				}

				// Perform the sort with these new sort options; the list gets the sorter only now, so
				// that until a column is sorted the items keep the order in which they were added.
				ListViewItemSorter = lvcsSorter;
				Sort();
			} catch {
				// base.OnColumnClick, which raises ColumnClick, runs only when sorting throws.
				base.OnColumnClick(e);
			}
		}

		#region Component Designer generated code

		//Required by the Windows.Forms Component Designer;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.drContextMenuStripClassStandardLVMenu = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
			this.toolStripMenuItemCopyAll = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.toolStripMenuItemCopyAllSelected = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.toolStripMenuItemCopy = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.toolStripSeparator1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
			this.toolStripMenuItemSearchValue = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.toolStripMenuItemSaveList = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.toolStripSeparator2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
			this.toolStripMenuItemOnlineSearch = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.toolStripSeparator3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
			this.toolStripMenuItemSelectedItemDetails = new DeviceRemover.Classes.DRToolStripMenuItemClass();
			this.drContextMenuStripClassStandardLVMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// drContextMenuStripClassStandardLVMenu
			// 
			this.drContextMenuStripClassStandardLVMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopyAll,
            this.toolStripMenuItemCopyAllSelected,
            this.toolStripMenuItemCopy,
            this.toolStripSeparator1,
            this.toolStripMenuItemSearchValue,
            this.toolStripMenuItemSaveList,
            this.toolStripSeparator2,
            this.toolStripMenuItemOnlineSearch,
            this.toolStripSeparator3,
            this.toolStripMenuItemSelectedItemDetails});
			this.drContextMenuStripClassStandardLVMenu.Name = "drContextMenuStripClassStandardLVMenu";
			this.drContextMenuStripClassStandardLVMenu.Size = new System.Drawing.Size(214, 176);
			this.drContextMenuStripClassStandardLVMenu.TagEx = null;
			this.drContextMenuStripClassStandardLVMenu.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripClassStandardLVMenu_Opening);
			// 
			// toolStripMenuItemCopyAll
			// 
			this.toolStripMenuItemCopyAll.Image = global::DeviceRemover.Properties.Resources.DRCopy;
			this.toolStripMenuItemCopyAll.MenuItemAvailableForUser = true;
			this.toolStripMenuItemCopyAll.MenuItemExecutesPrivilegedOperation = false;
			this.toolStripMenuItemCopyAll.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.toolStripMenuItemCopyAll.MenuItemPrivilegedCommandTypeStrings = null;
			this.toolStripMenuItemCopyAll.Name = "toolStripMenuItemCopyAll";
			this.toolStripMenuItemCopyAll.Size = new System.Drawing.Size(213, 22);
			this.toolStripMenuItemCopyAll.TagEx = null;
			this.toolStripMenuItemCopyAll.Text = "Copy all";
			this.toolStripMenuItemCopyAll.Click += new System.EventHandler(this.toolStripMenuItemCopyAll_Click);
			// 
			// toolStripMenuItemCopyAllSelected
			// 
			this.toolStripMenuItemCopyAllSelected.AutoToolTip = true;
			this.toolStripMenuItemCopyAllSelected.Image = global::DeviceRemover.Properties.Resources.DRCopy;
			this.toolStripMenuItemCopyAllSelected.MenuItemAvailableForUser = true;
			this.toolStripMenuItemCopyAllSelected.MenuItemExecutesPrivilegedOperation = false;
			this.toolStripMenuItemCopyAllSelected.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.toolStripMenuItemCopyAllSelected.MenuItemPrivilegedCommandTypeStrings = null;
			this.toolStripMenuItemCopyAllSelected.Name = "toolStripMenuItemCopyAllSelected";
			this.toolStripMenuItemCopyAllSelected.Size = new System.Drawing.Size(213, 22);
			this.toolStripMenuItemCopyAllSelected.TagEx = null;
			this.toolStripMenuItemCopyAllSelected.Text = "Copy all Selected";
			this.toolStripMenuItemCopyAllSelected.ToolTipText = "Copy all Selected";
			this.toolStripMenuItemCopyAllSelected.Click += new System.EventHandler(this.toolStripMenuItemCopyAllSelected_Click);
			// 
			// toolStripMenuItemCopy
			// 
			this.toolStripMenuItemCopy.AutoToolTip = true;
			this.toolStripMenuItemCopy.Image = global::DeviceRemover.Properties.Resources.DRCopy;
			this.toolStripMenuItemCopy.MenuItemAvailableForUser = true;
			this.toolStripMenuItemCopy.MenuItemExecutesPrivilegedOperation = false;
			this.toolStripMenuItemCopy.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.toolStripMenuItemCopy.MenuItemPrivilegedCommandTypeStrings = null;
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			this.toolStripMenuItemCopy.Size = new System.Drawing.Size(213, 22);
			this.toolStripMenuItemCopy.TagEx = null;
			this.toolStripMenuItemCopy.Text = "Copy";
			this.toolStripMenuItemCopy.ToolTipText = "Copy";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(210, 6);
			this.toolStripSeparator1.TagEx = null;
			// 
			// toolStripMenuItemSearchValue
			// 
			this.toolStripMenuItemSearchValue.Image = global::DeviceRemover.Properties.Resources.DRSearch;
			this.toolStripMenuItemSearchValue.MenuItemAvailableForUser = true;
			this.toolStripMenuItemSearchValue.MenuItemExecutesPrivilegedOperation = false;
			this.toolStripMenuItemSearchValue.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.toolStripMenuItemSearchValue.MenuItemPrivilegedCommandTypeStrings = null;
			this.toolStripMenuItemSearchValue.Name = "toolStripMenuItemSearchValue";
			this.toolStripMenuItemSearchValue.Size = new System.Drawing.Size(213, 22);
			this.toolStripMenuItemSearchValue.TagEx = null;
			this.toolStripMenuItemSearchValue.Text = "Search Value ...";
			this.toolStripMenuItemSearchValue.Click += new System.EventHandler(this.toolStripMenuItemSearchValue_Click);
			// 
			// toolStripMenuItemSaveList
			// 
			this.toolStripMenuItemSaveList.Image = global::DeviceRemover.Properties.Resources.DRSave;
			this.toolStripMenuItemSaveList.MenuItemAvailableForUser = true;
			this.toolStripMenuItemSaveList.MenuItemExecutesPrivilegedOperation = false;
			this.toolStripMenuItemSaveList.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.toolStripMenuItemSaveList.MenuItemPrivilegedCommandTypeStrings = null;
			this.toolStripMenuItemSaveList.Name = "toolStripMenuItemSaveList";
			this.toolStripMenuItemSaveList.Size = new System.Drawing.Size(213, 22);
			this.toolStripMenuItemSaveList.TagEx = null;
			this.toolStripMenuItemSaveList.Text = "Save List ...";
			this.toolStripMenuItemSaveList.Click += new System.EventHandler(this.toolStripMenuItemSaveList_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(210, 6);
			this.toolStripSeparator2.TagEx = null;
			// 
			// toolStripMenuItemOnlineSearch
			// 
			this.toolStripMenuItemOnlineSearch.AutoToolTip = true;
			this.toolStripMenuItemOnlineSearch.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
			this.toolStripMenuItemOnlineSearch.MenuItemAvailableForUser = true;
			this.toolStripMenuItemOnlineSearch.MenuItemExecutesPrivilegedOperation = false;
			this.toolStripMenuItemOnlineSearch.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
			this.toolStripMenuItemOnlineSearch.MenuItemPrivilegedCommandTypeStrings = null;
			this.toolStripMenuItemOnlineSearch.Name = "toolStripMenuItemOnlineSearch";
			this.toolStripMenuItemOnlineSearch.Size = new System.Drawing.Size(213, 22);
			this.toolStripMenuItemOnlineSearch.TagEx = null;
			this.toolStripMenuItemOnlineSearch.Text = "Start Online Search for Value";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(210, 6);
			// 
			// toolStripMenuItemSelectedItemDetails
			// 
			this.toolStripMenuItemSelectedItemDetails.Name = "toolStripMenuItemSelectedItemDetails";
			this.toolStripMenuItemSelectedItemDetails.Size = new System.Drawing.Size(213, 22);
			this.toolStripMenuItemSelectedItemDetails.Text = "Selected Item Details ...";
			this.toolStripMenuItemSelectedItemDetails.Click += new System.EventHandler(this.toolStripMenuItemSelectedItemDetails_Click);
			this.drContextMenuStripClassStandardLVMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion



		#region Context Menu Methods

		private void toolStripMenuItemSelectedItemDetails_Click(object sender, EventArgs e)
		{
			// Shows details of the selection, with this control's form as the owner.
			DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(this, this.FindForm());
		}

		private void toolStripMenuItemCopyAll_Click(object sender, EventArgs e)
		{
			try {
				// Copies the headers and all rows; failures show the standard error dialog over
				// the main form.
				DRStaticMethods.ListViewOperations.CopyListViewHeadersAndContentToClipboard(this);
			} catch (Exception ex) {
				DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DeviceRemoverForms.MainForm);
			}
		}

		private void toolStripMenuItemSearchValue_Click(object sender, EventArgs e)
		{
			try {
				string description = string.Empty;
				// A null or empty description falls back to a generic caption for the search form.
				if (string.IsNullOrEmpty(listViewDescription)) {
					description = "Mixed Objects Tree";
				} else {
					description = listViewDescription;
				}

				DRGenericLVTVSearchForm searchForm = new DRGenericLVTVSearchForm(this, DeviceRemoverForms.MainForm, description);
				// Shown modeless with the main form as owner, so the list stays usable while the
				// search form is open.
				searchForm.Show(DeviceRemoverForms.MainForm);
			} catch (Exception ex) {
				DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DeviceRemoverForms.MainForm);
			}
		}

		/// <summary>
		/// Show the Find Form without user intervention;
		/// </summary>
		public void ShowFindForm()
		{
			// PerformClick runs the same handler as the menu item, so errors are reported the same
			// way.
			this.toolStripMenuItemSearchValue.PerformClick();
		}

		private void toolStripMenuItemSaveList_Click(object sender, EventArgs e)
		{
			try {
				DRStaticMethods.ListViewOperations.SaveListViewContent(this,
					DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Information List",
						"Information List on: " + WindowsEnvironment.MachineName);
			} catch (Exception ex) {
				DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DeviceRemoverForms.MainForm);
			}
		}

		private void toolStripMenuItemCopyAllSelected_Click(object sender, EventArgs e)
		{
			try {
				// Uses the first selected item; with no selection the index throws and the error
				// dialog is shown.
				string resultText = DRStaticMethods.ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(this, this.SelectedItems[0]);
				DRStaticMethods.ControlOperations.SetClipboardText(resultText, TextDataFormat.Text);
			} catch (Exception ex) {
				DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DeviceRemoverForms.MainForm);
			}
		}

		private void drContextMenuStripClassStandardLVMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try {
				// The Copy and Online Search submenus are rebuilt from scratch on each opening,
				// from the one selected row.
				toolStripMenuItemCopy.DropDownItems.Clear();
				toolStripMenuItemOnlineSearch.DropDownItems.Clear();

				// Exactly one selected item enables the menu; none, several, or any failure while
				// building disables it.
				if (this.SelectedItems.Count == 1) {
					drContextMenuStripClassStandardLVMenu.Enabled = true;
					ListViewItem propertyListViewItem = this.SelectedItems[0];
					DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(toolStripMenuItemCopy, propertyListViewItem, ObjectMenuOperationKind.CopyItemToClipboard, null);
					DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(toolStripMenuItemOnlineSearch, propertyListViewItem, ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);
					try {
						// The details item shows the row's icon, looked up by index, then by key,
						// and the default window image when both fail.
						toolStripMenuItemSelectedItemDetails.Image = this.SmallImageList.Images[this.SelectedItems[0].ImageIndex];
					} catch {
						try {
							toolStripMenuItemSelectedItemDetails.Image = this.SmallImageList.Images[this.SelectedItems[0].ImageKey];
						} catch {
							toolStripMenuItemSelectedItemDetails.Image = Resources.DRWindow;
						}
					}
				} else {
					drContextMenuStripClassStandardLVMenu.Enabled = false;
				}
			} catch {
				drContextMenuStripClassStandardLVMenu.Enabled = false;
			}
		}

		#endregion

		#endregion
	}

	#endregion
}
