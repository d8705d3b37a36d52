/*
 * A ListView subclass with a built-in right-click menu for copying, searching, saving and
 * inspecting items, column-header sorting through a ListViewColumnSorter, copy-only item dragging,
 * and a subscription to the static DeviceRemoverInternalEvent whose calls are forwarded, together
 * with this control, to DeviceRemoverOperations.HandleDeviceRemoverInternalEvent. The sorter is
 * created when the window handle is created and read on each column click. Each time the menu
 * opens, its Opening handler rebuilds the Copy and online-search submenus from the single selected
 * item and disables the whole menu for any other selection count. Both dispose paths remove the
 * event handler so the static event stops referencing the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Properties;

namespace DeviceRemover.Classes
{
    internal sealed class DRListViewClass : ListView
    {
        private bool dontEraseBackground;

        private string noItemsMessage;

        /// <summary>
        /// Property to hold extended Object Information.
        /// </summary>
        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Extra Properties")]
        [Description("Property to hold extended Object Information.")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public object TagEx
        {
            get
            {
                return tagEx;
            }
            set
            {
                tagEx = value;
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("DRListViewExClass extended Properties")]
        [Description("Disable/Enable the ListView Background Erasement")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public bool DontEraseBackground
        {
            get
            {
                return dontEraseBackground;
            }
            set
            {
                dontEraseBackground = value;
            }
        }

        [Bindable(false)]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("DRListViewExClass extended Properties")]
        [Description("The Message String that will be shown on a empty ListView")]
        [ReadOnly(false)]
        [DesignOnly(false)]
        public string NoItemsMessage
        {
            get
            {
                return noItemsMessage;
            }
            set
            {
                noItemsMessage = value;

                Update();
            }
        }

        /// <summary>
        /// Double buffering with all painting done in WM_PAINT reduces flicker; the static event
        /// keeps a reference to this control from here until one of the dispose methods removes the
        /// handler.
        /// </summary>
        public DRListViewClass() : base()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();

            DeviceRemoverOperations.DeviceRemoverInternalEvent += new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        /// <summary>
        /// Passes this control as the target, so the shared handler knows which list the event
        /// reached, and returns the handler's result to whoever raised the event.
        /// </summary>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            return DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Hides Dispose; the handler is also removed by the Dispose(bool) override on the normal
        /// dispose path. Removing with a new delegate works because
        /// delegates compare equal by target and method.
        /// </summary>
        public new void Dispose()
        {
            //Unregister Delegates

            DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

            //Clean-Up
            base.Dispose();
        }

        /// <summary>
        /// Also reached from the new Dispose through base.Dispose; removing a handler that is no
        /// longer subscribed leaves the event unchanged, so running the removal twice is harmless.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);

                if (components != null)
                {
                    components.Dispose();
                }

                // Mono's ContextMenuStrip(IContainer) does not add the menu to the container.
                drContextMenuStripClassStandardLVMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool mouseFromMenuClicked;
        public bool MouseFromMenuClicked
        {
            get
            {
                return mouseFromMenuClicked;
            }
            set
            {
                mouseFromMenuClicked = value;
            }
        }

        private bool dropDownMenuShowAllowed;
        public bool DropDownMenuShowAllowed
        {
            get
            {
                return dropDownMenuShowAllowed;
            }
            set
            {
                dropDownMenuShowAllowed = value;
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy without running a constructor: the result refers to
        /// the same menu, sorter, components and tag as this instance, and its own handler is not
        /// subscribed to the internal event.
        /// </summary>
        public DRListViewClass Clone()
        {
            DRListViewClass result;
            result = this.MemberwiseClone() as DRListViewClass;

            return result;
        }

        /// <summary>
        /// A new sorter is made each time the handle is created, so recreating the handle resets
        /// the sort column and order; a column click needs a handle, so the sorter exists before
        /// OnColumnClick reads it.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            lvcsSorter = new ListViewColumnSorter();
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Clicking the sorted column again flips the order, clicking another column sorts that one
        /// ascending; for example, column 2 ascending becomes column 2 descending, then a click on
        /// column 0 gives column 0 ascending.
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            try
            {
                if (e.Column == lvcsSorter.SortColumn)
                {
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
                    lvcsSorter.SortColumn = e.Column;
                    lvcsSorter.Order = SortOrder.Ascending;
                }
                // The list gets the sorter on the first sort only, so that until a column is sorted the
                // items keep the order in which they were added.
                this.ListViewItemSorter = lvcsSorter;
                this.Sort();
            }
            catch
            {
                // The base handler, which raises the ColumnClick event, runs only on this path,
                // when sorting threw.
                base.OnColumnClick(e);
            }
        }

        /// <summary>
        /// The dragged ListViewItem itself is the drag data and only copy is offered; DoDragDrop
        /// returns after the drop ends, and the ItemDrag event is raised afterwards.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Copy);

            base.OnItemDrag(e);
        }


        /// <summary>
        /// The built-in menu opens on a right click with at least one selected item when no strip
        /// is assigned or the assigned strip is the built-in one; returning then skips the
        /// MouseClick event. With two or more selected the menu appears but disabled, because its
        /// Opening handler enables it only for exactly one.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.ContextMenuStrip == null)
            {
                if ((SelectedItems.Count != 0) && (e.Button == MouseButtons.Right))
                {
                    drContextMenuStripClassStandardLVMenu.Show(this, e.Location);
                    return;
                }
            }
            else if (this.ContextMenuStrip == drContextMenuStripClassStandardLVMenu)
            {
                if ((SelectedItems.Count != 0) && (e.Button == MouseButtons.Right))
                {
                    drContextMenuStripClassStandardLVMenu.Show(this, e.Location);
                    return;
                }
            }
            base.OnMouseClick(e);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DRContextMenuStripClass drContextMenuStripClassStandardLVMenu;
        private DRToolStripMenuItemClass toolStripMenuItemCopyAll;
        private DRToolStripMenuItemClass toolStripMenuItemCopyAllSelected;
        private DRToolStripMenuItemClass toolStripMenuItemCopy;
        private DRToolStripSeparatorClass toolStripSeparator1;
        private DRToolStripMenuItemClass toolStripMenuItemSearchValue;
        private DRToolStripMenuItemClass toolStripMenuItemSaveList;
        private DRToolStripSeparatorClass toolStripSeparator2;
        private DRToolStripMenuItemClass toolStripMenuItemOnlineSearch;
        private DRToolStripSeparatorClass toolStripSeparator3;
        private DRToolStripMenuItemClass toolStripMenuItemSelectedItemDetails;
        private object tagEx;
        /// <summary>
        /// Null until the handle is created; see OnHandleCreated.
        /// </summary>
        private ListViewColumnSorter lvcsSorter;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.drContextMenuStripClassStandardLVMenu = new DRContextMenuStripClass(this.components);
            this.toolStripMenuItemCopyAll = new DRToolStripMenuItemClass();
            this.toolStripMenuItemCopyAllSelected = new DRToolStripMenuItemClass();
            this.toolStripMenuItemCopy = new DRToolStripMenuItemClass();
            this.toolStripSeparator1 = new DRToolStripSeparatorClass();
            this.toolStripMenuItemSearchValue = new DRToolStripMenuItemClass();
            this.toolStripMenuItemSaveList = new DRToolStripMenuItemClass();
            this.toolStripSeparator2 = new DRToolStripSeparatorClass();
            this.toolStripMenuItemOnlineSearch = new DRToolStripMenuItemClass();
            this.toolStripSeparator3 = new DRToolStripSeparatorClass();
            this.toolStripMenuItemSelectedItemDetails = new DRToolStripMenuItemClass();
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

        /// <summary>
        /// Shows details of the selection through the shared item dialog, owned by the form that
        /// contains this list.
        /// </summary>
        private void toolStripMenuItemSelectedItemDetails_Click(object sender, EventArgs e)
        {
            ListViewOperations.ListViewItemDblClickMessageBox(this, this.FindForm());
        }

        /// <summary>
        /// Copies column headers and all rows; any error is reported in the standard dialog owned
        /// by the main form, as in the other menu handlers.
        /// </summary>
        private void toolStripMenuItemCopyAll_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewOperations.CopyListViewHeadersAndContentToClipboard(this);
            }
            catch (Exception drCopyExc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(drCopyExc, DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }

        private void toolStripMenuItemSearchValue_Click(object sender, EventArgs e)
        {
            try
            {
                // The search form gets this list as the control to search and is shown without
                // blocking, owned by the main form.
                DeviceRemover.Forms.DRGenericLVTVSearchForm drSearchLVTVForm = new DeviceRemover.Forms.DRGenericLVTVSearchForm(this, DeviceRemoverEnvironment.DeviceRemoverForms.MainForm, null);
                drSearchLVTVForm.Show(DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
            catch (Exception drShowSearchExc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(drShowSearchExc, DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }

        private void toolStripMenuItemSaveList_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog title joins the assembly name and version, and the list heading names
                // the local machine.
                ListViewOperations.SaveListViewContent(this, DeviceRemoverInformation.AssemblyNameAndVersion + " - Saving Information List", "Information List on: " + WindowsEnvironment.MachineName);
            }
            catch (Exception drSaveLVExc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(drSaveLVExc, DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }

        private void toolStripMenuItemCopyAllSelected_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected item is passed; with no selection the indexer throws and
                // the catch below reports it.
                string copiedString = ListViewOperations.GenerateListViewItemTextRepresentationByFirstItemText(this, SelectedItems[0]);

                ControlOperations.SetClipboardText(copiedString, TextDataFormat.Text);
            }
            catch (Exception drCopyExc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(drCopyExc, DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }

        private void drContextMenuStripClassStandardLVMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Clearing first keeps submenu entries from piling up across openings, since both
                // are rebuilt for the item selected now.
                toolStripMenuItemCopy.DropDownItems.Clear();
                toolStripMenuItemOnlineSearch.DropDownItems.Clear();

                if (this.SelectedItems.Count == 1)
                {
                    drContextMenuStripClassStandardLVMenu.Enabled = true;

                    ListViewItem selectedItem = this.SelectedItems[0];

                    // The same builder fills both submenus from the selected item; only the
                    // operation kind differs, copying a value to the clipboard or searching it
                    // with an online search engine.
                    ListViewOperations.BuildLVICopyOrSearchDropDownMenu(toolStripMenuItemCopy, selectedItem, ObjectMenuOperationKind.CopyItemToClipboard, null);
                    ListViewOperations.BuildLVICopyOrSearchDropDownMenu(toolStripMenuItemOnlineSearch, selectedItem, ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);

                    // The details item shows the selected item's own icon: its ImageIndex is tried
                    // first, then its ImageKey, and the DRWindow resource if both lookups throw,
                    // for example with no SmallImageList or an index of -1.
                    try
                    {
                        toolStripMenuItemSelectedItemDetails.Image = this.SmallImageList.Images[SelectedItems[0].ImageIndex];
                    }
                    catch
                    {
                        try
                        {
                            toolStripMenuItemSelectedItemDetails.Image = this.SmallImageList.Images[SelectedItems[0].ImageKey];
                        }
                        catch
                        {
                            toolStripMenuItemSelectedItemDetails.Image = Resources.DRWindow;
                        }
                    }
                }
                else
                {
                    drContextMenuStripClassStandardLVMenu.Enabled = false;
                }
            }
            catch
            {
                // Any failure while building leaves the menu disabled instead of throwing out of
                // the Opening event.
                drContextMenuStripClassStandardLVMenu.Enabled = false;
            }
        }
    }
}
