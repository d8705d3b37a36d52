/*
 * Extends TreeView with a standard right-click menu (online search, find, export, expand and
 * collapse all or the selected node, copy), built in InitializeComponent and attached on the first
 * right mouse-down when no other ContextMenuStrip is set. A right-click also selects the node
 * under the pointer, so the menu actions work on the node that was clicked. When
 * OverrideDoubleClick is set, WndProc takes left double-click messages away from the base control
 * and raises TreeViewDoubleClicked with the key state and the click point. The constructor
 * subscribes to a static internal event and forwards it to a shared handler, and both Dispose
 * paths unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeviceRemover.Globals;
using DeviceRemover.Forms;
using DeviceRemover.Properties;
using System.Drawing;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Enhanced TreeView.
    /// </summary>
    internal sealed class DRTreeViewExClass : TreeView
    {
        #region Private and public members & events.

        // ContextMenuStrip to hold the standard entries.
        DRContextMenuStripClass drContextMenuStripStandardTVMenu;

        /// <summary>
        /// Container passed to the context menu strip's constructor in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// TreeView double-click event delegate.
        /// </summary>
        /// <param name="virtualKeyCode">A combination of virtual key codes that are pressed or 0 if none are pressed.</param>
        /// <param name="pointCoordinates">The coordinates of the point that was double clicked.</param>
        public delegate void TreeViewDoubleClickedDelegate(IntPtr virtualKeyCode, Point pointCoordinates);
        /// <summary>
        /// TreeView double-click event.
        /// </summary>
        public event TreeViewDoubleClickedDelegate TreeViewDoubleClicked;

        private DRToolStripMenuItemClass toolStripMenuItemSearchOnlineForSelectedText;
        private DRToolStripMenuItemClass toolStripMenuItemFindNodeText;
        private DRToolStripSeparatorClass toolStripSeparator1;
        private DRToolStripMenuItemClass toolStripMenuItemCopySelected;
        private DRToolStripSeparatorClass toolStripSeparator2;
        private DRToolStripMenuItemClass toolStripMenuItemExpandAllNodes;
        private DRToolStripMenuItemClass toolStripMenuItemCollapseAllNodes;
        private object tagEx;
        private DRToolStripSeparatorClass toolStripSeparator3;
        private DRToolStripMenuItemClass toolStripMenuItemExportTree;
        private DRToolStripSeparatorClass toolStripSeparator4;
        private DRToolStripMenuItemClass toolStripMenuItemExpandSelected;
        private DRToolStripMenuItemClass toolStripMenuItemCollapseSelected;
        /// <summary>
        /// Used as the find dialog's text; when it is null or empty the dialog gets "Mixed Objects
        /// Tree" instead.
        /// </summary>
        private string treeViewDescription;

        #endregion

        #region Constructors.

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DRTreeViewExClass()
        {
            // This must run first, because StandardContextMenuStrip, OnMouseDown and the Add
            // methods all use the menu strip field that it creates.
            InitializeComponent();
            // Double buffering is set here without checking a configuration flag.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // A static event keeps a reference to this control until the handler is removed, so
            // the removal in Dispose is what lets the control stop getting events and be
            // collected.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent +=new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
        }

        #endregion

        #region Property implementations.

        /// <summary>
        /// Gets the standard context menu strip.
        /// The user can add more items to it.
        /// </summary>
        public ContextMenuStrip StandardContextMenuStrip
        {
            get
            {
                // OnMouseDown assigns this same instance, so items added through this property or
                // the Add methods show up in that menu.
                return drContextMenuStripStandardTVMenu;
            }
        }

        #endregion

        #region WndProc overrides.

        /// <summary>
        /// Win32 message id for a left-button double-click in the client area.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x203;

        /// <summary>
        /// When true, WndProc consumes left double-clicks and raises TreeViewDoubleClicked instead.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DesignOnly(false)]
        [System.ComponentModel.Description("Overrides the TreeView Double-Click bug.")]
        [System.ComponentModel.Category("Extra Properties")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public bool OverrideDoubleClick { get; set; }

        /// <summary>
        /// Only WM_LBUTTONDBLCLK with OverrideDoubleClick set is handled here; every other message
        /// goes to the base TreeView unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (OverrideDoubleClick)
            {
                if (m.Msg == WM_LBUTTONDBLCLK)
                {
                    try
                    {
                        int x, y;
                        Point p;
                        IntPtr ptr = m.LParam;
                        // The low 16 bits of lParam hold x; for lParam 0x00C80064, x = 0x64 = 100.
                        // ToInt32 throws OverflowException if a 64-bit value does not fit in 32
                        // bits, and the catch block then handles it.
                        x = ptr.ToInt32() & 0xFFFF;
                        // The mask 0xFFFF0000 is written as a long, so the int is widened before
                        // masking and the shift gives a value from 0 to 65535. For 0x00C80064 this
                        // gives y = 0xC8 = 200.
                        y = (int)((m.LParam.ToInt32() & 4294901760L) >> 16);

                        p = new Point(x, y);

                        // There is no null check here: with no subscriber the call throws, and the
                        // catch block, finding the event null, raises nothing. If a subscriber
                        // throws, the catch raises the event again with Point(0, 0).
                        TreeViewDoubleClicked.Invoke(m.WParam, p);
                    }
                    catch
                    {
                        if (TreeViewDoubleClicked != null)
                        {
                            TreeViewDoubleClicked.Invoke(m.WParam, new Point());
                        }
                    }

                    // Returning without calling base.WndProc means the native tree and the base
                    // class never see this double-click, so their own double-click handling does
                    // not run.
                    m.Result = IntPtr.Zero;
                    return;
                }
                else
                {
                    base.WndProc(ref m);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Handles the event DeviceRemoverInternalEvent.
        /// </summary>
        /// <param name="deviceRemoverEvent">The Event object.</param>
        /// <param name="wParam">The wParam object.</param>
        /// <param name="lParam">The lParam object.</param>
        /// <returns>Returns an event reply object.</returns>
        private object DeviceRemoverOperations_DeviceRemoverInternalEvent(object deviceRemoverEvent, object wParam, object lParam)
        {
            // Passes this control and the event arguments to the shared static handler and returns
            // its reply to whatever raised the event.
            return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent(this, deviceRemoverEvent, wParam, lParam);
        }

        /// <summary>
        /// Disposes the base control and releases all resources.
        /// </summary>
        public new void Dispose()
        {
            // The handler must be removed before the base dispose so a disposed control gets no
            // further internal events. Because this method hides Dispose with new, a call through
            // a Control or IDisposable reference reaches the base Dispose and skips this line;
            // the Dispose(bool) override then removes the handler.
            DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            base.Dispose();
        }

        /// <summary>
        /// Removes the internal event handler and disposes the base control.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // base.Dispose() reaches this override with true, so the handler can be removed
                // twice; removing a delegate that is not subscribed does nothing.
                DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate(DeviceRemoverOperations_DeviceRemoverInternalEvent);
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Gets or sets a value that is used to store a TreeView's description.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DesignOnly(false)]
        [System.ComponentModel.Description("Property to hold extended TreeView description Information.")]
        [System.ComponentModel.Category("Extra Properties")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public String TreeViewDescription
        {
            get
            {
                return treeViewDescription;
            }

            set
            {
                treeViewDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that is used to store a TreeNode's Tag object.
        /// </summary>
        [System.ComponentModel.Category("Extra Properties")]
        [System.ComponentModel.DesignOnly(false)]
        [System.ComponentModel.Description("Property to hold extended Object Information.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.DefaultValue("")]
        public Object TagEx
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

        /// <summary>
        /// Overriden to select a node with a right-click.
        /// </summary>
        /// <param name="e">TreeView MouseEventArgs.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    TreeNode nodeTemp;
                    // GetNodeAt returns null over empty space; in that case the current selection
                    // is kept.
                    nodeTemp = GetNodeAt(e.Location);
                    if (nodeTemp != null)
                    {
                        SelectedNode = nodeTemp;
                    }
                }
                #region Exception.

                catch (Exception ex)
                {
                    // The exception is only written to debug output, so base.OnMouseClick below
                    // still runs.
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                }

                #endregion
            }
            // The base call runs after selection, so MouseClick subscribers already see the
            // clicked node as SelectedNode.
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Adds a DRToolStripSeparatorClass object into the standard context menu.
        /// </summary>
        /// <returns>The added DRToolStripSeparator or null.</returns>
        public ToolStripSeparator AddToolStripSeparatorIntoStandardMenu()
        {
            DRToolStripSeparatorClass toolStripSeparator;
            ToolStripSeparator toolStripSeparatorReturn;

            try
            {
                toolStripSeparator = new DRToolStripSeparatorClass();
                // Each added separator gets a distinct random Name, so separators added in a row
                // do not share a key in the Items collection.
                toolStripSeparator.Name = Guid.NewGuid().ToString();

                // The separator is a ToolStripItem, so this call uses the single-argument
                // overload, which appends it to the end of the menu.
                AddToolMenuItemToStandardMenu(toolStripSeparator);

                toolStripSeparatorReturn = toolStripSeparator;
            }
            catch
            {
                // Any failure while creating or adding the separator is reported only as a null
                // return.
                toolStripSeparatorReturn = null;
            }

            return toolStripSeparatorReturn;
        }

        /// <summary>
        /// Adds a DRToolStripMenuItemClass object into the standard context menu.
        /// </summary>
        /// <param name="menuItemName">The menu item name.</param>
        /// <param name="menuItemText">The menu item text.</param>
        /// <param name="menuItemImage">The menu item image.</param>
        /// <returns>The added DRToolStripMenuItem or null.</returns>
        public ToolStripItem AddToolMenuItemToStandardMenu(String menuItemName, String menuItemText, Image menuItemImage)
        {
            try
            {
                DRToolStripMenuItemClass returnToolStripMenuItem = new DRToolStripMenuItemClass();
                // Names are not checked for duplicates; finding an item by key returns the first
                // match.
                returnToolStripMenuItem.Name = menuItemName;
                returnToolStripMenuItem.Text = menuItemText;
                returnToolStripMenuItem.Image = menuItemImage;
                // New items go after "Copy selected", the last standard entry.
                drContextMenuStripStandardTVMenu.Items.Add(returnToolStripMenuItem);
                return returnToolStripMenuItem;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a ToolMenuItem into the standard context menu.
        /// </summary>
        /// <param name="menuItem">The menu item to add.</param>
        /// <returns>The added ToolStripItem or null.</returns>
        public ToolStripItem AddToolMenuItemToStandardMenu(ToolStripItem menuItem)
        {
            try
            {
                // Any exception from Add is swallowed and turned into a null return, so callers
                // can't tell why it failed.
                drContextMenuStripStandardTVMenu.Items.Add(menuItem);
                return menuItem;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The order in AddRange is the order of the menu. toolStripSeparator3 and the export item
        /// are set hidden, so on screen "Find ..." is followed directly by toolStripSeparator1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.drContextMenuStripStandardTVMenu = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.toolStripMenuItemSearchOnlineForSelectedText = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripMenuItemFindNodeText = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripSeparator3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.toolStripMenuItemExportTree = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripSeparator1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.toolStripMenuItemExpandAllNodes = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripMenuItemCollapseAllNodes = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripSeparator4 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.toolStripMenuItemExpandSelected = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripMenuItemCollapseSelected = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripSeparator2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.toolStripMenuItemCopySelected = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drContextMenuStripStandardTVMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // drContextMenuStripStandardTVMenu
            // 
            this.drContextMenuStripStandardTVMenu.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drContextMenuStripStandardTVMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSearchOnlineForSelectedText,
            this.toolStripMenuItemFindNodeText,
            this.toolStripSeparator3,
            this.toolStripMenuItemExportTree,
            this.toolStripSeparator1,
            this.toolStripMenuItemExpandAllNodes,
            this.toolStripMenuItemCollapseAllNodes,
            this.toolStripSeparator4,
            this.toolStripMenuItemExpandSelected,
            this.toolStripMenuItemCollapseSelected,
            this.toolStripSeparator2,
            this.toolStripMenuItemCopySelected});
            this.drContextMenuStripStandardTVMenu.Name = "contextMenuStripDRMessages";
            this.drContextMenuStripStandardTVMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drContextMenuStripStandardTVMenu.Size = new System.Drawing.Size(221, 204);
            this.drContextMenuStripStandardTVMenu.TagEx = null;
            this.drContextMenuStripStandardTVMenu.Text = "drContextMenuStripStandardTVMenu";
            this.drContextMenuStripStandardTVMenu.Opening += new System.ComponentModel.CancelEventHandler(this.drContextMenuStripStandardTVMenu_Opening);
            // 
            // toolStripMenuItemSearchOnlineForSelectedText
            // 
            this.toolStripMenuItemSearchOnlineForSelectedText.Image = global::DeviceRemover.Properties.Resources.DRSearchOnline;
            this.toolStripMenuItemSearchOnlineForSelectedText.MenuItemAvailableForUser = true;
            this.toolStripMenuItemSearchOnlineForSelectedText.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemSearchOnlineForSelectedText.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemSearchOnlineForSelectedText.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemSearchOnlineForSelectedText.Name = "toolStripMenuItemSearchOnlineForSelectedText";
            this.toolStripMenuItemSearchOnlineForSelectedText.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemSearchOnlineForSelectedText.TagEx = null;
            this.toolStripMenuItemSearchOnlineForSelectedText.Text = "Online search selected Text ...";
            this.toolStripMenuItemSearchOnlineForSelectedText.Click += new System.EventHandler(this.toolStripMenuItemSearchOnlineForSelectedText_Click);
            // 
            // toolStripMenuItemFindNodeText
            // 
            this.toolStripMenuItemFindNodeText.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.toolStripMenuItemFindNodeText.MenuItemAvailableForUser = true;
            this.toolStripMenuItemFindNodeText.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemFindNodeText.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemFindNodeText.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemFindNodeText.Name = "toolStripMenuItemFindNodeText";
            this.toolStripMenuItemFindNodeText.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemFindNodeText.TagEx = null;
            this.toolStripMenuItemFindNodeText.Text = "Find ...";
            this.toolStripMenuItemFindNodeText.Click += new System.EventHandler(this.toolStripMenuItemFindNodeText_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
            this.toolStripSeparator3.TagEx = null;
            this.toolStripSeparator3.Visible = false;
            // 
            // toolStripMenuItemExportTree
            // 
            this.toolStripMenuItemExportTree.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.toolStripMenuItemExportTree.MenuItemAvailableForUser = true;
            this.toolStripMenuItemExportTree.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemExportTree.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemExportTree.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemExportTree.Name = "toolStripMenuItemExportTree";
            this.toolStripMenuItemExportTree.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemExportTree.TagEx = null;
            this.toolStripMenuItemExportTree.Text = "Export Tree ...";
            this.toolStripMenuItemExportTree.Visible = false;
            this.toolStripMenuItemExportTree.Click += new System.EventHandler(this.toolStripMenuItemExportTree_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            this.toolStripSeparator1.TagEx = null;
            // 
            // toolStripMenuItemExpandAllNodes
            // 
            this.toolStripMenuItemExpandAllNodes.Image = global::DeviceRemover.Properties.Resources.DRExpand;
            this.toolStripMenuItemExpandAllNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemExpandAllNodes.MenuItemAvailableForUser = true;
            this.toolStripMenuItemExpandAllNodes.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemExpandAllNodes.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemExpandAllNodes.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemExpandAllNodes.Name = "toolStripMenuItemExpandAllNodes";
            this.toolStripMenuItemExpandAllNodes.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemExpandAllNodes.TagEx = null;
            this.toolStripMenuItemExpandAllNodes.Text = "Expand All Nodes";
            this.toolStripMenuItemExpandAllNodes.Click += new System.EventHandler(this.toolStripMenuItemExpandAllNodes_Click);
            // 
            // toolStripMenuItemCollapseAllNodes
            // 
            this.toolStripMenuItemCollapseAllNodes.Image = global::DeviceRemover.Properties.Resources.DRCollapse;
            this.toolStripMenuItemCollapseAllNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemCollapseAllNodes.MenuItemAvailableForUser = true;
            this.toolStripMenuItemCollapseAllNodes.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemCollapseAllNodes.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemCollapseAllNodes.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemCollapseAllNodes.Name = "toolStripMenuItemCollapseAllNodes";
            this.toolStripMenuItemCollapseAllNodes.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemCollapseAllNodes.TagEx = null;
            this.toolStripMenuItemCollapseAllNodes.Text = "Collapse All Nodes";
            this.toolStripMenuItemCollapseAllNodes.Click += new System.EventHandler(this.toolStripMenuItemCollapseAllNodes_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(217, 6);
            this.toolStripSeparator4.TagEx = null;
            // 
            // toolStripMenuItemExpandSelected
            // 
            this.toolStripMenuItemExpandSelected.Image = global::DeviceRemover.Properties.Resources.DRExpand;
            this.toolStripMenuItemExpandSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemExpandSelected.MenuItemAvailableForUser = true;
            this.toolStripMenuItemExpandSelected.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemExpandSelected.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemExpandSelected.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemExpandSelected.Name = "toolStripMenuItemExpandSelected";
            this.toolStripMenuItemExpandSelected.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemExpandSelected.TagEx = null;
            this.toolStripMenuItemExpandSelected.Text = "Expand Selected Node";
            this.toolStripMenuItemExpandSelected.Click += new System.EventHandler(this.toolStripMenuItemExpandSelected_Click);
            // 
            // toolStripMenuItemCollapseSelected
            // 
            this.toolStripMenuItemCollapseSelected.Image = global::DeviceRemover.Properties.Resources.DRCollapse;
            this.toolStripMenuItemCollapseSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemCollapseSelected.MenuItemAvailableForUser = true;
            this.toolStripMenuItemCollapseSelected.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemCollapseSelected.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemCollapseSelected.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemCollapseSelected.Name = "toolStripMenuItemCollapseSelected";
            this.toolStripMenuItemCollapseSelected.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemCollapseSelected.TagEx = null;
            this.toolStripMenuItemCollapseSelected.Text = "Collapse Selected Node";
            this.toolStripMenuItemCollapseSelected.Click += new System.EventHandler(this.toolStripMenuItemCollapseSelected_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            this.toolStripSeparator2.TagEx = null;
            // 
            // toolStripMenuItemCopySelected
            // 
            this.toolStripMenuItemCopySelected.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.toolStripMenuItemCopySelected.MenuItemAvailableForUser = true;
            this.toolStripMenuItemCopySelected.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemCopySelected.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemCopySelected.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemCopySelected.Name = "toolStripMenuItemCopySelected";
            this.toolStripMenuItemCopySelected.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemCopySelected.TagEx = null;
            this.toolStripMenuItemCopySelected.Text = "Copy selected";
            this.toolStripMenuItemCopySelected.Click += new System.EventHandler(this.toolStripMenuItemCopySelected_Click);
            this.drContextMenuStripStandardTVMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        void toolStripMenuItemExpandSelected_Click(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate suppress redrawing while a large subtree expands, so the
            // tree repaints once at the end.
            BeginUpdate();
            if (SelectedNode != null)
            {
                // ExpandAll expands the selected node together with every node below it.
                SelectedNode.ExpandAll();
            }
            EndUpdate();
        }

        void toolStripMenuItemCollapseSelected_Click(object sender, EventArgs e)
        {
            BeginUpdate();
            if (SelectedNode != null)
            {
                SelectedNode.Collapse();
            }
            EndUpdate();
        }

        private void toolStripMenuItemExportTree_Click(object sender, EventArgs e)
        {
            try
            {
                // The export is passed this tree, a fixed name and the owning form; any exception
                // from it is swallowed without a message.
                DRStaticMethods.TreeViewOperations.ExportTreeViewToXml(this, "TreeViewExport", this.FindForm());
            }
            catch
            {
                
            }
        }

        private void toolStripMenuItemExpandAllNodes_Click(object sender, EventArgs e)
        {
            BeginUpdate();
            // Expands every node in the tree inside a single update, so the tree repaints once.
            ExpandAll();
            EndUpdate();
        }

        private void toolStripMenuItemCollapseAllNodes_Click(object sender, EventArgs e)
        {
            BeginUpdate();
            CollapseAll();
            EndUpdate();
        }

        private void toolStripMenuItemFindNodeText_Click(object sender, EventArgs e)
        {
            try
            {
                string dlgText = string.Empty;
                // The description set through TreeViewDescription becomes the dialog's text, with
                // a fixed fallback.
                if (string.IsNullOrEmpty(treeViewDescription))
                {
                    dlgText = "Mixed Objects Tree";
                }
                else
                {
                    dlgText = treeViewDescription;
                }

                // A new search form is created on each call and shown non-modally, owned by the
                // main form. Show returns at once, so several search windows can be open together.
                DRGenericLVTVSearchForm drGenericLVTVSearchForm = new DRGenericLVTVSearchForm(this, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm, dlgText);
                drGenericLVTVSearchForm.Show(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
            #region Exception.

            catch (Exception ex)
            {
                // System method can provoke exceptions if something really strange happens.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }

            #endregion
        }

        /// <summary>
        /// Opens the internal search dialog.
        /// </summary>
        public void ShowFindForm()
        {
            // PerformClick runs the same Click handler as the menu entry, so the search form can
            // be opened without showing the menu.
            toolStripMenuItemFindNodeText.PerformClick();
        }

        /// <summary>
        /// Overriden to add the context menu if right-clicked.
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The standard menu is attached only when no ContextMenuStrip is set, so a menu
            // assigned by a caller is kept. It is assigned before the base handler runs, in time
            // for the menu that opens on this right-click.
            if (e.Button == MouseButtons.Right && this.ContextMenuStrip == null)
            {
                ContextMenuStrip = drContextMenuStripStandardTVMenu;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Process a manual control ItemDrag event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // The dragged TreeNode is the payload, with Copy as the only allowed effect.
            // DoDragDrop returns only after the drag ends, so ItemDrag subscribers are called
            // after the drop.
            DoDragDrop(e.Item, DragDropEffects.Copy);
            base.OnItemDrag(e);
        }

        private void toolStripMenuItemCopySelected_Click(object sender, EventArgs e)
        {
            // Copy selected text to clipboard.
            if (SelectedNode != null)
            {
                // With no node selected, nothing is copied and the clipboard is left unchanged.
                DRStaticMethods.ControlOperations.SetClipboardText(SelectedNode.Text, TextDataFormat.Text);
            }
        }

        /// <summary>
        /// When no node is selected, SelectedNode.Text throws NullReferenceException; the catch
        /// below shows it in the standard error dialog.
        /// </summary>
        private void toolStripMenuItemSearchOnlineForSelectedText_Click(object sender, EventArgs e)
        {
            try
            {
                // Search online via the default browser for the current text.
                DRStaticMethods.ShellProcessOperations.OpenOnlineSearchForString_NonElevatedIfPossible_ThrowsException(SelectedNode.Text);
            }
            #region Exception.

            catch (Exception ex)
            {
                // System method can provoke exceptions if something really strange happens.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }

            #endregion
        }

        private void drContextMenuStripStandardTVMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Convert.ToBoolean gives true for any non-zero count. With 0 nodes the menu still
            // opens but all its entries are disabled; with 3 nodes it is enabled.
            drContextMenuStripStandardTVMenu.Enabled = Convert.ToBoolean(this.Nodes.Count);
        }
    }
}
