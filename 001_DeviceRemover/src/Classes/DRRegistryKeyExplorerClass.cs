/*
 * A user control that shows a registry key and all its subkeys in a tree, with the selected key's
 * values listed beside it. It also offers edit, export, delete, security, copy, search and
 * raw-byte actions on those keys and values. Setting RegistryKeyRoot rebuilds the whole tree
 * recursively. Selecting a node reopens its path under Registry.LocalMachine, updates the status
 * labels, raises RegistryKeySelected and fills the three-column value list. Each node's Tag holds
 * the key's full name. Most actions read their target path back from the hive path text box or the
 * status info label, and SetStatusText writes both of them together. Two flags report a tree build
 * or a value load in progress, and a root assigned during a build is ignored.
 */
namespace DeviceRemover.Classes
{
    using DeviceRemover.Forms;
    using DeviceRemover.Globals;
    using static DeviceRemover.Globals.DRDataStructures;
    using static DeviceRemover.Globals.DRWin32API;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Windows.Forms;

    internal sealed class DRRegistryKeyExplorerClass : DRUserControlClass
    {
        /// <summary>
        /// Left panel holds the key tree and right panel holds the value list; both are docked to
        /// fill their panel.
        /// </summary>
        private DRSplitContainerClass drSplitContainerClassKeysAndValues;
        /// <summary>
        /// The key whose subtree is shown. It is only replaced through the RegistryKeyRoot setter,
        /// is never disposed here, and its Name is what IsRootKeyPath compares against.
        /// </summary>
        private RegistryKey rkRegistryKeyRoot;
        /// <summary>
        /// Every row is built with the value name as text, then the type name and the data text as
        /// subitems 1 and 2; the context menu, save and view handlers read SubItems[2] as the Data
        /// column.
        /// </summary>
        private DRListViewExClass drListViewExClassSelectedKeyValues;
        private ColumnHeader columnHeaderValueName;
        private ColumnHeader columnHeaderValueKind;
        private ColumnHeader columnHeaderValueData;
        /// <summary>
        /// Each node's Tag holds the full registry key name as a string, and every selection or
        /// action that starts from a node reopens the key from that string.
        /// </summary>
        private DRTreeViewExClass drTreeViewExClassRegistryKeyTreeNodes;
        /// <summary>
        /// Image indexes are 0 for the root node, 1 for a collapsed key and 2 for an expanded key,
        /// as set by the expand and collapse handlers.
        /// </summary>
        private ImageList imageListRegistryNodeImages;
        private IContainer components;
        private DRLabelClass drLabelClassRegistryHivePath;
        /// <summary>
        /// Read-only. Shows the root name after assignment, the loaded key's path after a value
        /// load, or a status or error message; the Edit and Export buttons and the raw-data items
        /// use its text as the key path.
        /// </summary>
        private DRTextBoxClass drTextBoxClassRegistryHivePath;
        private DRContextMenuStripClass contextMenuStripCopySelectedRegistryKeyDataInfo;
        /// <summary>
        /// Has no Click handler of its own; its drop-down gets one item per list column each time
        /// the value list's context menu opens.
        /// </summary>
        private DRToolStripMenuItemClass copyToolStripMenuItem;
        private DRToolStripSeparatorClass toolStripMenuItem1;
        private DRToolStripMenuItemClass copyAllToolStripMenuItem;
        private DRButtonClass drButtonClassEditRegistryKeyWithEditor;
        private DRStatusStripClass drStatusStripClassSelectedKeyInformation;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassSelectedHivePath;
        /// <summary>
        /// Its text is the key path that the Extras menu and the forwarded tree menu items act on,
        /// and SetStatusText keeps it equal to the hive path text box.
        /// </summary>
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassSelectedHivePathInfo;
        private DRButtonClass drButtonClassExportKey;
        private DRToolStripDropDownButtonClass drToolStripDropDownButtonClassRegistryExtras;
        private DRToolStripMenuItemClass editSelectedKeyToolStripMenuItem;
        private DRToolStripMenuItemClass exportSelectedKeyToolStripMenuItem;
        private bool gridlines;
        /// <summary>
        /// True only while BuildRegistryTreeView runs; the RegistryKeyRoot setter checks it to
        /// refuse a new root during a build.
        /// </summary>
        private bool registryTreeIsCurrentlyBuilding;
        private DRToolStripMenuItemClass deleteSelectedKeydrToolStripMenuItemClass;
        /// <summary>
        /// The tree's context menu; its edit, export, delete, security, copy-path and online-search
        /// items forward to the matching Extras items via PerformClick.
        /// </summary>
        private DRContextMenuStripClass drContextMenuStripClassSelectedRegistryKey;
        private DRToolStripMenuItemClass toolStripMenuItemMenuEditSelectedKey;
        private DRToolStripMenuItemClass toolStripMenuItemMenuExportSelectedKey;
        private DRToolStripMenuItemClass drToolStripMenuItemClassMenuDeleteSelectedKey;
        private DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassShowKeySecuritShowKeySecurity;
        private DRToolStripSeparatorClass drToolStripSeparatorClass2;
        private DRToolStripMenuItemClass showKeySecuritydrToolStripMenuItemClass;
        /// <summary>
        /// Second status strip with the protection state and last write time of the selected key,
        /// filled in AfterSelect.
        /// </summary>
        private DRStatusStripClass drStatusStripClassSelectedKeyExtraInformation;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassIsKeyWRPProtected;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassIsKeyWRPProtectedInfo;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassKeylastModified;
        private DRToolStripStatusLabelClass drToolStripStatusLabelClassKeyLastModifiedInfo;
        private DRToolStripSeparatorClass drToolStripSeparatorClass3;
        private DRToolStripMenuItemClass drToolStripMenuItemClassDeleteSelectedValue;
        /// <summary>
        /// True only while GetSelectedRegistryKeyValues fills the value list.
        /// </summary>
        private bool currentlyPollingValuesForKey;
        private DRToolStripMenuItemClass copyKeyPathdrToolStripMenuItemClass;
        private DRToolStripSeparatorClass drToolStripSeparatorClass4;
        private DRToolStripMenuItemClass drToolStripMenuItemClassCopyKeyPath;
        private DRToolStripSeparatorClass drToolStripSeparatorClass5;
        private DRToolStripMenuItemClass openOnlineKeySearchdrToolStripMenuItemClass;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenOnlineKeySearch;
        private DRToolStripSeparatorClass drToolStripSeparatorClass6;
        private DRToolStripMenuItemClass drToolStripMenuItemClassOpenOnlineSearchForData;
        private DRToolStripSeparatorClass drToolStripSeparatorClass7;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSaveRawData;
        /// <summary>
        /// Used only by the save-raw-data handler; the filter accepts any file name.
        /// </summary>
        private SaveFileDialog saveFileDialogRegistryData;
        private DRToolStripSeparatorClass drToolStripSeparatorClass8;
        private DRToolStripMenuItemClass drToolStripMenuItemClassSearchInValuesList;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFindKeysInTree;
        private DRToolStripSeparatorClass drToolStripSeparatorClass9;
        private DRToolStripMenuItemClass drToolStripMenuItemClassViewValueRawBytes;
        /// <summary>
        /// Receives focus after each selection, before the tree takes focus again at the end of
        /// AfterSelect.
        /// </summary>
        private Control controlToSetFocusAfterSelection;

        /// <summary>
        /// Creates the child controls and wires their events. The tree's menu Opening goes to
        /// contextMenuStripCopySelectedRegistryKeyDataInfo_Opening, while the value list's menu
        /// Opening goes to contextMenuStripCopyRegistryInfo_Opening. The Copy and
        /// online-search-for-data items get no Click handler here, because their drop-down entries
        /// are built when the menu opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DRRegistryKeyExplorerClass));
            this.drSplitContainerClassKeysAndValues = new DRSplitContainerClass();
            this.drTreeViewExClassRegistryKeyTreeNodes = new DRTreeViewExClass();
            this.drContextMenuStripClassSelectedRegistryKey = new DRContextMenuStripClass(this.components);
            this.toolStripMenuItemMenuEditSelectedKey = new DRToolStripMenuItemClass();
            this.toolStripMenuItemMenuExportSelectedKey = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassFindKeysInTree = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassCopyKeyPath = new DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassOpenOnlineKeySearch = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass5 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassMenuDeleteSelectedKey = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity = new DRToolStripMenuItemClass();
            this.imageListRegistryNodeImages = new ImageList(this.components);
            this.drListViewExClassSelectedKeyValues = new DRListViewExClass();
            this.columnHeaderValueName = new ColumnHeader();
            this.columnHeaderValueKind = new ColumnHeader();
            this.columnHeaderValueData = new ColumnHeader();
            this.contextMenuStripCopySelectedRegistryKeyDataInfo = new DRContextMenuStripClass(this.components);
            this.copyToolStripMenuItem = new DRToolStripMenuItemClass();
            this.toolStripMenuItem1 = new DRToolStripSeparatorClass();
            this.copyAllToolStripMenuItem = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass6 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassSearchInValuesList = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass8 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassOpenOnlineSearchForData = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass7 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassSaveRawData = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass3 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassDeleteSelectedValue = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass9 = new DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassViewValueRawBytes = new DRToolStripMenuItemClass();
            this.drLabelClassRegistryHivePath = new DRLabelClass();
            this.drTextBoxClassRegistryHivePath = new DRTextBoxClass();
            this.drButtonClassEditRegistryKeyWithEditor = new DRButtonClass();
            this.drStatusStripClassSelectedKeyInformation = new DRStatusStripClass();
            this.drToolStripDropDownButtonClassRegistryExtras = new DRToolStripDropDownButtonClass();
            this.editSelectedKeyToolStripMenuItem = new DRToolStripMenuItemClass();
            this.exportSelectedKeyToolStripMenuItem = new DRToolStripMenuItemClass();
            this.copyKeyPathdrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.openOnlineKeySearchdrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass4 = new DRToolStripSeparatorClass();
            this.deleteSelectedKeydrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass2 = new DRToolStripSeparatorClass();
            this.showKeySecuritydrToolStripMenuItemClass = new DRToolStripMenuItemClass();
            this.drToolStripStatusLabelClassSelectedHivePath = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassSelectedHivePathInfo = new DRToolStripStatusLabelClass();
            this.drButtonClassExportKey = new DRButtonClass();
            this.drStatusStripClassSelectedKeyExtraInformation = new DRStatusStripClass();
            this.drToolStripStatusLabelClassIsKeyWRPProtected = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassKeylastModified = new DRToolStripStatusLabelClass();
            this.drToolStripStatusLabelClassKeyLastModifiedInfo = new DRToolStripStatusLabelClass();
            this.saveFileDialogRegistryData = new SaveFileDialog();
            this.drSplitContainerClassKeysAndValues.Panel1.SuspendLayout();
            this.drSplitContainerClassKeysAndValues.Panel2.SuspendLayout();
            this.drSplitContainerClassKeysAndValues.SuspendLayout();
            this.drContextMenuStripClassSelectedRegistryKey.SuspendLayout();
            this.contextMenuStripCopySelectedRegistryKeyDataInfo.SuspendLayout();
            this.drStatusStripClassSelectedKeyInformation.SuspendLayout();
            this.drStatusStripClassSelectedKeyExtraInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // drSplitContainerClassKeysAndValues
            // 
            this.drSplitContainerClassKeysAndValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.drSplitContainerClassKeysAndValues.BorderStyle = BorderStyle.FixedSingle;
            this.drSplitContainerClassKeysAndValues.Cursor = Cursors.VSplit;
            this.drSplitContainerClassKeysAndValues.Location = new Point(0, 26);
            this.drSplitContainerClassKeysAndValues.Name = "drSplitContainerClassKeysAndValues";
            this.drSplitContainerClassKeysAndValues.Panel1.Controls.Add(this.drTreeViewExClassRegistryKeyTreeNodes);
            this.drSplitContainerClassKeysAndValues.Panel2.Controls.Add(this.drListViewExClassSelectedKeyValues);
            this.drSplitContainerClassKeysAndValues.Size = new Size(446, 246);
            this.drSplitContainerClassKeysAndValues.SplitterDistance = 167;
            this.drSplitContainerClassKeysAndValues.TabIndex = 0;
            this.drSplitContainerClassKeysAndValues.TagEx = null;
            // 
            // drTreeViewExClassRegistryKeyTreeNodes
            // 
            this.drTreeViewExClassRegistryKeyTreeNodes.ContextMenuStrip = this.drContextMenuStripClassSelectedRegistryKey;
            this.drTreeViewExClassRegistryKeyTreeNodes.Cursor = Cursors.Hand;
            this.drTreeViewExClassRegistryKeyTreeNodes.Dock = DockStyle.Fill;
            this.drTreeViewExClassRegistryKeyTreeNodes.FullRowSelect = true;
            this.drTreeViewExClassRegistryKeyTreeNodes.HideSelection = false;
            this.drTreeViewExClassRegistryKeyTreeNodes.ImageIndex = 0;
            this.drTreeViewExClassRegistryKeyTreeNodes.ImageList = this.imageListRegistryNodeImages;
            this.drTreeViewExClassRegistryKeyTreeNodes.Location = new Point(0, 0);
            this.drTreeViewExClassRegistryKeyTreeNodes.Name = "drTreeViewExClassRegistryKeyTreeNodes";
            this.drTreeViewExClassRegistryKeyTreeNodes.SelectedImageIndex = 0;
            this.drTreeViewExClassRegistryKeyTreeNodes.ShowNodeToolTips = true;
            this.drTreeViewExClassRegistryKeyTreeNodes.Size = new Size(165, 244);
            this.drTreeViewExClassRegistryKeyTreeNodes.StateImageList = this.imageListRegistryNodeImages;
            this.drTreeViewExClassRegistryKeyTreeNodes.TabIndex = 0;
            this.drTreeViewExClassRegistryKeyTreeNodes.TagEx = null;
            this.drTreeViewExClassRegistryKeyTreeNodes.TreeViewDescription = null;
            this.drTreeViewExClassRegistryKeyTreeNodes.MouseClick += new MouseEventHandler(this.drTreeViewExClassRegistryKeyTreeNodes_MouseClick);
            this.drTreeViewExClassRegistryKeyTreeNodes.BeforeExpand += new TreeViewCancelEventHandler(this.drTreeViewExClassRegistryKeyTreeNodes_BeforeExpand);
            this.drTreeViewExClassRegistryKeyTreeNodes.BeforeCollapse += new TreeViewCancelEventHandler(this.drTreeViewExClassRegistryKeyTreeNodes_BeforeCollapse);
            this.drTreeViewExClassRegistryKeyTreeNodes.AfterSelect += new TreeViewEventHandler(this.drTreeViewExClassRegistryKeyTreeNodes_AfterSelect);
            // 
            // drContextMenuStripClassSelectedRegistryKey
            // 
            this.drContextMenuStripClassSelectedRegistryKey.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemMenuEditSelectedKey,
                this.toolStripMenuItemMenuExportSelectedKey,
                this.drToolStripMenuItemClassFindKeysInTree,
                this.drToolStripMenuItemClassCopyKeyPath,
                this.drToolStripMenuItemClassOpenOnlineKeySearch,
                this.drToolStripSeparatorClass5,
                this.drToolStripMenuItemClassMenuDeleteSelectedKey,
                this.drToolStripSeparatorClass1,
                this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity});
            this.drContextMenuStripClassSelectedRegistryKey.Name = "drContextMenuStripClassSelectedRegistryKey";
            this.drContextMenuStripClassSelectedRegistryKey.Size = new Size(223, 170);
            this.drContextMenuStripClassSelectedRegistryKey.TagEx = null;
            this.drContextMenuStripClassSelectedRegistryKey.Opening += new CancelEventHandler(this.contextMenuStripCopySelectedRegistryKeyDataInfo_Opening);
            // 
            // toolStripMenuItemMenuEditSelectedKey
            // 
            this.toolStripMenuItemMenuEditSelectedKey.Image = Properties.Resources.DRRegistryIcon;
            this.toolStripMenuItemMenuEditSelectedKey.ImageTransparentColor = Color.Magenta;
            this.toolStripMenuItemMenuEditSelectedKey.MenuItemAvailableForUser = true;
            this.toolStripMenuItemMenuEditSelectedKey.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemMenuEditSelectedKey.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemMenuEditSelectedKey.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemMenuEditSelectedKey.Name = "toolStripMenuItemMenuEditSelectedKey";
            this.toolStripMenuItemMenuEditSelectedKey.Size = new Size(222, 22);
            this.toolStripMenuItemMenuEditSelectedKey.TagEx = null;
            this.toolStripMenuItemMenuEditSelectedKey.Text = "Edit selected Key ...";
            this.toolStripMenuItemMenuEditSelectedKey.Click += new EventHandler(this.toolStripMenuItemMenuEditSelectedKey_Click);
            // 
            // toolStripMenuItemMenuExportSelectedKey
            // 
            this.toolStripMenuItemMenuExportSelectedKey.Image = Properties.Resources.DROpenFolder;
            this.toolStripMenuItemMenuExportSelectedKey.MenuItemAvailableForUser = true;
            this.toolStripMenuItemMenuExportSelectedKey.MenuItemExecutesPrivilegedOperation = false;
            this.toolStripMenuItemMenuExportSelectedKey.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.toolStripMenuItemMenuExportSelectedKey.MenuItemPrivilegedCommandTypeStrings = null;
            this.toolStripMenuItemMenuExportSelectedKey.Name = "toolStripMenuItemMenuExportSelectedKey";
            this.toolStripMenuItemMenuExportSelectedKey.Size = new Size(222, 22);
            this.toolStripMenuItemMenuExportSelectedKey.TagEx = null;
            this.toolStripMenuItemMenuExportSelectedKey.Text = "Export selected Key ...";
            this.toolStripMenuItemMenuExportSelectedKey.Click += new EventHandler(this.toolStripMenuItemMenuExportSelectedKey_Click);
            // 
            // drToolStripMenuItemClassFindKeysInTree
            // 
            this.drToolStripMenuItemClassFindKeysInTree.Image = Properties.Resources.DRSearch4File;
            this.drToolStripMenuItemClassFindKeysInTree.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFindKeysInTree.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFindKeysInTree.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFindKeysInTree.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFindKeysInTree.Name = "drToolStripMenuItemClassFindKeysInTree";
            this.drToolStripMenuItemClassFindKeysInTree.Size = new Size(222, 22);
            this.drToolStripMenuItemClassFindKeysInTree.TagEx = null;
            this.drToolStripMenuItemClassFindKeysInTree.Text = "Search Key(s) in Tree ...";
            this.drToolStripMenuItemClassFindKeysInTree.Click += new EventHandler(this.drToolStripMenuItemClassFindKeysInTree_Click);
            // 
            // drToolStripMenuItemClassCopyKeyPath
            // 
            this.drToolStripMenuItemClassCopyKeyPath.Image = Properties.Resources.DRCopy;
            this.drToolStripMenuItemClassCopyKeyPath.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassCopyKeyPath.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassCopyKeyPath.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassCopyKeyPath.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassCopyKeyPath.Name = "drToolStripMenuItemClassCopyKeyPath";
            this.drToolStripMenuItemClassCopyKeyPath.Size = new Size(222, 22);
            this.drToolStripMenuItemClassCopyKeyPath.TagEx = null;
            this.drToolStripMenuItemClassCopyKeyPath.Text = "Copy Key Path";
            this.drToolStripMenuItemClassCopyKeyPath.Click += new EventHandler(this.drToolStripMenuItemClassCopyKeyPath_Click);
            // 
            // drToolStripMenuItemClassOpenOnlineKeySearch
            // 
            this.drToolStripMenuItemClassOpenOnlineKeySearch.Image = Properties.Resources.DRSearchOnline;
            this.drToolStripMenuItemClassOpenOnlineKeySearch.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenOnlineKeySearch.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassOpenOnlineKeySearch.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassOpenOnlineKeySearch.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassOpenOnlineKeySearch.Name = "drToolStripMenuItemClassOpenOnlineKeySearch";
            this.drToolStripMenuItemClassOpenOnlineKeySearch.Size = new Size(222, 22);
            this.drToolStripMenuItemClassOpenOnlineKeySearch.TagEx = null;
            this.drToolStripMenuItemClassOpenOnlineKeySearch.Text = "Open Online Search for Key ...";
            this.drToolStripMenuItemClassOpenOnlineKeySearch.Click += new EventHandler(this.drToolStripMenuItemClassOpenOnlineKeySearch_Click);
            // 
            // drToolStripSeparatorClass5
            // 
            this.drToolStripSeparatorClass5.Name = "drToolStripSeparatorClass5";
            this.drToolStripSeparatorClass5.Size = new Size(219, 6);
            this.drToolStripSeparatorClass5.TagEx = null;
            // 
            // drToolStripMenuItemClassMenuDeleteSelectedKey
            // 
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.Image = Properties.Resources.DRExit;
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.Name = "drToolStripMenuItemClassMenuDeleteSelectedKey";
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.Size = new Size(222, 22);
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.TagEx = null;
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.Text = "Delete selected Key ...";
            this.drToolStripMenuItemClassMenuDeleteSelectedKey.Click += new EventHandler(this.drToolStripMenuItemClassMenuDeleteSelectedKey_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new Size(219, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassShowKeySecuritShowKeySecurity
            // 
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.Image = Properties.Resources.DRSecurity;
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.Name = "drToolStripMenuItemClassShowKeySecuritShowKeySecurity";
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.Size = new Size(222, 22);
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.TagEx = null;
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.Text = "Show Key Security ...";
            this.drToolStripMenuItemClassShowKeySecuritShowKeySecurity.Click += new EventHandler(this.drToolStripMenuItemClassShowKeySecurity_Click);
            // 
            // imageListRegistryNodeImages
            // 
            this.imageListRegistryNodeImages.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListRegistryNodeImages.ImageStream")));
            this.imageListRegistryNodeImages.TransparentColor = Color.Magenta;
            this.imageListRegistryNodeImages.Images.SetKeyName(0, "DRRegistryIcon.bmp");
            this.imageListRegistryNodeImages.Images.SetKeyName(1, "VSFolder_closed.bmp");
            this.imageListRegistryNodeImages.Images.SetKeyName(2, "VSFolder_open.bmp");
            // 
            // drListViewExClassSelectedKeyValues
            // 
            this.drListViewExClassSelectedKeyValues.Activation = ItemActivation.OneClick;
            this.drListViewExClassSelectedKeyValues.AllowColumnReorder = true;
            this.drListViewExClassSelectedKeyValues.Columns.AddRange(new ColumnHeader[] {
                this.columnHeaderValueName,
                this.columnHeaderValueKind,
                this.columnHeaderValueData});
            this.drListViewExClassSelectedKeyValues.ContextMenuStrip = this.contextMenuStripCopySelectedRegistryKeyDataInfo;
            this.drListViewExClassSelectedKeyValues.Cursor = Cursors.Hand;
            this.drListViewExClassSelectedKeyValues.Dock = DockStyle.Fill;
            this.drListViewExClassSelectedKeyValues.DontEraseBackground = false;
            this.drListViewExClassSelectedKeyValues.DropDownMenuShowAllowed = false;
            this.drListViewExClassSelectedKeyValues.FullRowSelect = true;
            this.drListViewExClassSelectedKeyValues.HideSelection = false;
            this.drListViewExClassSelectedKeyValues.Location = new Point(0, 0);
            this.drListViewExClassSelectedKeyValues.MouseFromMenuClicked = false;
            this.drListViewExClassSelectedKeyValues.MultiSelect = false;
            this.drListViewExClassSelectedKeyValues.Name = "drListViewExClassSelectedKeyValues";
            this.drListViewExClassSelectedKeyValues.ShowItemToolTips = true;
            this.drListViewExClassSelectedKeyValues.Size = new Size(273, 244);
            this.drListViewExClassSelectedKeyValues.TabIndex = 0;
            this.drListViewExClassSelectedKeyValues.TagEx = null;
            this.drListViewExClassSelectedKeyValues.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassSelectedKeyValues.View = View.Details;
            this.drListViewExClassSelectedKeyValues.DoubleClick += new EventHandler(this.drListViewExClassSelectedKeyValues_DoubleClick);
            // 
            // columnHeaderValueName
            // 
            this.columnHeaderValueName.Text = "Value Name";
            this.columnHeaderValueName.Width = 117;
            // 
            // columnHeaderValueKind
            // 
            this.columnHeaderValueKind.Text = "Value Data Type";
            this.columnHeaderValueKind.Width = 82;
            // 
            // columnHeaderValueData
            // 
            this.columnHeaderValueData.Text = "Data";
            this.columnHeaderValueData.Width = 70;
            // 
            // contextMenuStripCopySelectedRegistryKeyDataInfo
            // 
            this.contextMenuStripCopySelectedRegistryKeyDataInfo.Items.AddRange(new ToolStripItem[] {
                this.copyToolStripMenuItem,
                this.toolStripMenuItem1,
                this.copyAllToolStripMenuItem,
                this.drToolStripSeparatorClass6,
                this.drToolStripMenuItemClassSearchInValuesList,
                this.drToolStripSeparatorClass8,
                this.drToolStripMenuItemClassOpenOnlineSearchForData,
                this.drToolStripSeparatorClass7,
                this.drToolStripMenuItemClassSaveRawData,
                this.drToolStripSeparatorClass3,
                this.drToolStripMenuItemClassDeleteSelectedValue,
                this.drToolStripSeparatorClass9,
                this.drToolStripMenuItemClassViewValueRawBytes});
            this.contextMenuStripCopySelectedRegistryKeyDataInfo.Name = "contextMenuStripCopyDeviceInfo";
            this.contextMenuStripCopySelectedRegistryKeyDataInfo.Size = new Size(195, 194);
            this.contextMenuStripCopySelectedRegistryKeyDataInfo.TagEx = null;
            this.contextMenuStripCopySelectedRegistryKeyDataInfo.Opening += new CancelEventHandler(this.contextMenuStripCopyRegistryInfo_Opening);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = Properties.Resources.DRCopy;
            this.copyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.copyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.copyToolStripMenuItem.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new Size(194, 22);
            this.copyToolStripMenuItem.TagEx = null;
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(191, 6);
            this.toolStripMenuItem1.TagEx = null;
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.Image = Properties.Resources.DRCopy;
            this.copyAllToolStripMenuItem.MenuItemAvailableForUser = true;
            this.copyAllToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.copyAllToolStripMenuItem.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyAllToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new Size(194, 22);
            this.copyAllToolStripMenuItem.TagEx = null;
            this.copyAllToolStripMenuItem.Text = "Copy All";
            this.copyAllToolStripMenuItem.Click += new EventHandler(this.copyAllToolStripMenuItem_Click);
            // 
            // drToolStripSeparatorClass6
            // 
            this.drToolStripSeparatorClass6.Name = "drToolStripSeparatorClass6";
            this.drToolStripSeparatorClass6.Size = new Size(191, 6);
            this.drToolStripSeparatorClass6.TagEx = null;
            // 
            // drToolStripMenuItemClassSearchInValuesList
            // 
            this.drToolStripMenuItemClassSearchInValuesList.Image = Properties.Resources.DRSearch4File;
            this.drToolStripMenuItemClassSearchInValuesList.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSearchInValuesList.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSearchInValuesList.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSearchInValuesList.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSearchInValuesList.Name = "drToolStripMenuItemClassSearchInValuesList";
            this.drToolStripMenuItemClassSearchInValuesList.Size = new Size(194, 22);
            this.drToolStripMenuItemClassSearchInValuesList.TagEx = null;
            this.drToolStripMenuItemClassSearchInValuesList.Text = "Search in Values List ...";
            this.drToolStripMenuItemClassSearchInValuesList.Click += new EventHandler(this.drToolStripMenuItemClassSearchInValuesList_Click);
            // 
            // drToolStripSeparatorClass8
            // 
            this.drToolStripSeparatorClass8.Name = "drToolStripSeparatorClass8";
            this.drToolStripSeparatorClass8.Size = new Size(191, 6);
            this.drToolStripSeparatorClass8.TagEx = null;
            // 
            // drToolStripMenuItemClassOpenOnlineSearchForData
            // 
            this.drToolStripMenuItemClassOpenOnlineSearchForData.Image = Properties.Resources.DRSearchOnline;
            this.drToolStripMenuItemClassOpenOnlineSearchForData.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassOpenOnlineSearchForData.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassOpenOnlineSearchForData.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassOpenOnlineSearchForData.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassOpenOnlineSearchForData.Name = "drToolStripMenuItemClassOpenOnlineSearchForData";
            this.drToolStripMenuItemClassOpenOnlineSearchForData.Size = new Size(194, 22);
            this.drToolStripMenuItemClassOpenOnlineSearchForData.TagEx = null;
            this.drToolStripMenuItemClassOpenOnlineSearchForData.Text = "Open Online Search for";
            // 
            // drToolStripSeparatorClass7
            // 
            this.drToolStripSeparatorClass7.Name = "drToolStripSeparatorClass7";
            this.drToolStripSeparatorClass7.Size = new Size(191, 6);
            this.drToolStripSeparatorClass7.TagEx = null;
            // 
            // drToolStripMenuItemClassSaveRawData
            // 
            this.drToolStripMenuItemClassSaveRawData.Image = Properties.Resources.DRSave;
            this.drToolStripMenuItemClassSaveRawData.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSaveRawData.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSaveRawData.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSaveRawData.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSaveRawData.Name = "drToolStripMenuItemClassSaveRawData";
            this.drToolStripMenuItemClassSaveRawData.Size = new Size(194, 22);
            this.drToolStripMenuItemClassSaveRawData.TagEx = null;
            this.drToolStripMenuItemClassSaveRawData.Text = "Save Raw Data ...";
            this.drToolStripMenuItemClassSaveRawData.Click += new EventHandler(this.drToolStripMenuItemClassSaveRawData_Click);
            // 
            // drToolStripSeparatorClass3
            // 
            this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
            this.drToolStripSeparatorClass3.Size = new Size(191, 6);
            this.drToolStripSeparatorClass3.TagEx = null;
            // 
            // drToolStripMenuItemClassDeleteSelectedValue
            // 
            this.drToolStripMenuItemClassDeleteSelectedValue.Image = Properties.Resources.DRExit;
            this.drToolStripMenuItemClassDeleteSelectedValue.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassDeleteSelectedValue.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassDeleteSelectedValue.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassDeleteSelectedValue.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassDeleteSelectedValue.Name = "drToolStripMenuItemClassDeleteSelectedValue";
            this.drToolStripMenuItemClassDeleteSelectedValue.Size = new Size(194, 22);
            this.drToolStripMenuItemClassDeleteSelectedValue.TagEx = null;
            this.drToolStripMenuItemClassDeleteSelectedValue.Text = "Delete";
            this.drToolStripMenuItemClassDeleteSelectedValue.Click += new EventHandler(this.drToolStripMenuItemClassDeleteSelectedValue_Click);
            // 
            // drToolStripSeparatorClass9
            // 
            this.drToolStripSeparatorClass9.Name = "drToolStripSeparatorClass9";
            this.drToolStripSeparatorClass9.Size = new Size(191, 6);
            this.drToolStripSeparatorClass9.TagEx = null;
            // 
            // drToolStripMenuItemClassViewValueRawBytes
            // 
            this.drToolStripMenuItemClassViewValueRawBytes.Image = Properties.Resources.DRWindow;
            this.drToolStripMenuItemClassViewValueRawBytes.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassViewValueRawBytes.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassViewValueRawBytes.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassViewValueRawBytes.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassViewValueRawBytes.Name = "drToolStripMenuItemClassViewValueRawBytes";
            this.drToolStripMenuItemClassViewValueRawBytes.Size = new Size(194, 22);
            this.drToolStripMenuItemClassViewValueRawBytes.TagEx = null;
            this.drToolStripMenuItemClassViewValueRawBytes.Text = "View Value Raw Bytes ...";
            this.drToolStripMenuItemClassViewValueRawBytes.Click += new EventHandler(this.drToolStripMenuItemClassViewValueRawBytes_Click);
            // 
            // drLabelClassRegistryHivePath
            // 
            this.drLabelClassRegistryHivePath.AutoSize = true;
            this.drLabelClassRegistryHivePath.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassRegistryHivePath.Location = new Point(0, 4);
            this.drLabelClassRegistryHivePath.Name = "drLabelClassRegistryHivePath";
            this.drLabelClassRegistryHivePath.Size = new Size(117, 13);
            this.drLabelClassRegistryHivePath.TabIndex = 1;
            this.drLabelClassRegistryHivePath.TagEx = null;
            this.drLabelClassRegistryHivePath.Text = "Registry Hive Path:";
            // 
            // drTextBoxClassRegistryHivePath
            // 
            this.drTextBoxClassRegistryHivePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.drTextBoxClassRegistryHivePath.BorderStyle = BorderStyle.FixedSingle;
            this.drTextBoxClassRegistryHivePath.EmptyTextMessage = null;
            this.drTextBoxClassRegistryHivePath.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassRegistryHivePath.ForeColor = Color.Navy;
            this.drTextBoxClassRegistryHivePath.HideSelection = false;
            this.drTextBoxClassRegistryHivePath.Location = new Point(123, 0);
            this.drTextBoxClassRegistryHivePath.Name = "drTextBoxClassRegistryHivePath";
            this.drTextBoxClassRegistryHivePath.ReadOnly = true;
            this.drTextBoxClassRegistryHivePath.Size = new Size(177, 20);
            this.drTextBoxClassRegistryHivePath.TabIndex = 2;
            this.drTextBoxClassRegistryHivePath.TagEx = null;
            // 
            // drButtonClassEditRegistryKeyWithEditor
            // 
            this.drButtonClassEditRegistryKeyWithEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.drButtonClassEditRegistryKeyWithEditor.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassEditRegistryKeyWithEditor.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassEditRegistryKeyWithEditor.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassEditRegistryKeyWithEditor.Cursor = Cursors.Hand;
            this.drButtonClassEditRegistryKeyWithEditor.FlatStyle = FlatStyle.Popup;
            this.drButtonClassEditRegistryKeyWithEditor.Location = new Point(308, 0);
            this.drButtonClassEditRegistryKeyWithEditor.Name = "drButtonClassEditRegistryKeyWithEditor";
            this.drButtonClassEditRegistryKeyWithEditor.Size = new Size(65, 23);
            this.drButtonClassEditRegistryKeyWithEditor.TabIndex = 3;
            this.drButtonClassEditRegistryKeyWithEditor.TagEx = null;
            this.drButtonClassEditRegistryKeyWithEditor.Text = "Edit ...";
            this.drButtonClassEditRegistryKeyWithEditor.UseVisualStyleBackColor = true;
            this.drButtonClassEditRegistryKeyWithEditor.Click += new EventHandler(this.drButtonClassEditRegistryKeyWithEditor_Click);
            // 
            // drStatusStripClassSelectedKeyInformation
            // 
            this.drStatusStripClassSelectedKeyInformation.Items.AddRange(new ToolStripItem[] {
                this.drToolStripDropDownButtonClassRegistryExtras,
                this.drToolStripStatusLabelClassSelectedHivePath,
                this.drToolStripStatusLabelClassSelectedHivePathInfo});
            this.drStatusStripClassSelectedKeyInformation.Location = new Point(0, 297);
            this.drStatusStripClassSelectedKeyInformation.Name = "drStatusStripClassSelectedKeyInformation";
            this.drStatusStripClassSelectedKeyInformation.RenderMode = ToolStripRenderMode.Professional;
            this.drStatusStripClassSelectedKeyInformation.ShowItemToolTips = true;
            this.drStatusStripClassSelectedKeyInformation.Size = new Size(446, 22);
            this.drStatusStripClassSelectedKeyInformation.SizingGrip = false;
            this.drStatusStripClassSelectedKeyInformation.TabIndex = 4;
            this.drStatusStripClassSelectedKeyInformation.TagEx = null;
            // 
            // drToolStripDropDownButtonClassRegistryExtras
            // 
            this.drToolStripDropDownButtonClassRegistryExtras.DropDownItems.AddRange(new ToolStripItem[] {
                this.editSelectedKeyToolStripMenuItem,
                this.exportSelectedKeyToolStripMenuItem,
                this.copyKeyPathdrToolStripMenuItemClass,
                this.openOnlineKeySearchdrToolStripMenuItemClass,
                this.drToolStripSeparatorClass4,
                this.deleteSelectedKeydrToolStripMenuItemClass,
                this.drToolStripSeparatorClass2,
                this.showKeySecuritydrToolStripMenuItemClass});
            this.drToolStripDropDownButtonClassRegistryExtras.Image = Properties.Resources.DRCreateServiceDriver;
            this.drToolStripDropDownButtonClassRegistryExtras.ImageTransparentColor = Color.Magenta;
            this.drToolStripDropDownButtonClassRegistryExtras.Name = "drToolStripDropDownButtonClassRegistryExtras";
            this.drToolStripDropDownButtonClassRegistryExtras.Overflow = ToolStripItemOverflow.Never;
            this.drToolStripDropDownButtonClassRegistryExtras.Size = new Size(67, 20);
            this.drToolStripDropDownButtonClassRegistryExtras.TagEx = null;
            this.drToolStripDropDownButtonClassRegistryExtras.Text = "Extras";
            // 
            // editSelectedKeyToolStripMenuItem
            // 
            this.editSelectedKeyToolStripMenuItem.Image = Properties.Resources.DRRegistryIcon;
            this.editSelectedKeyToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.editSelectedKeyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.editSelectedKeyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.editSelectedKeyToolStripMenuItem.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.editSelectedKeyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.editSelectedKeyToolStripMenuItem.Name = "editSelectedKeyToolStripMenuItem";
            this.editSelectedKeyToolStripMenuItem.Size = new Size(222, 22);
            this.editSelectedKeyToolStripMenuItem.TagEx = null;
            this.editSelectedKeyToolStripMenuItem.Text = "Edit selected Key ...";
            this.editSelectedKeyToolStripMenuItem.Click += new EventHandler(this.editSelectedKeyToolStripMenuItem_Click);
            // 
            // exportSelectedKeyToolStripMenuItem
            // 
            this.exportSelectedKeyToolStripMenuItem.Image = Properties.Resources.DROpenFolder;
            this.exportSelectedKeyToolStripMenuItem.MenuItemAvailableForUser = true;
            this.exportSelectedKeyToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.exportSelectedKeyToolStripMenuItem.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.exportSelectedKeyToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.exportSelectedKeyToolStripMenuItem.Name = "exportSelectedKeyToolStripMenuItem";
            this.exportSelectedKeyToolStripMenuItem.Size = new Size(222, 22);
            this.exportSelectedKeyToolStripMenuItem.TagEx = null;
            this.exportSelectedKeyToolStripMenuItem.Text = "Export selected Key ...";
            this.exportSelectedKeyToolStripMenuItem.Click += new EventHandler(this.exportSelectedKeyToolStripMenuItem_Click);
            // 
            // copyKeyPathdrToolStripMenuItemClass
            // 
            this.copyKeyPathdrToolStripMenuItemClass.Image = Properties.Resources.DRCopy;
            this.copyKeyPathdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copyKeyPathdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.copyKeyPathdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.copyKeyPathdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.copyKeyPathdrToolStripMenuItemClass.Name = "copyKeyPathdrToolStripMenuItemClass";
            this.copyKeyPathdrToolStripMenuItemClass.Size = new Size(222, 22);
            this.copyKeyPathdrToolStripMenuItemClass.TagEx = null;
            this.copyKeyPathdrToolStripMenuItemClass.Text = "Copy Key Path";
            this.copyKeyPathdrToolStripMenuItemClass.Click += new EventHandler(this.copyKeyPathdrToolStripMenuItemClass_Click);
            // 
            // openOnlineKeySearchdrToolStripMenuItemClass
            // 
            this.openOnlineKeySearchdrToolStripMenuItemClass.Image = Properties.Resources.DRSearchOnline;
            this.openOnlineKeySearchdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.openOnlineKeySearchdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.openOnlineKeySearchdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.openOnlineKeySearchdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.openOnlineKeySearchdrToolStripMenuItemClass.Name = "openOnlineKeySearchdrToolStripMenuItemClass";
            this.openOnlineKeySearchdrToolStripMenuItemClass.Size = new Size(222, 22);
            this.openOnlineKeySearchdrToolStripMenuItemClass.TagEx = null;
            this.openOnlineKeySearchdrToolStripMenuItemClass.Text = "Open Online Search for Key ...";
            this.openOnlineKeySearchdrToolStripMenuItemClass.Click += new EventHandler(this.openOnlineKeySearchdrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass4
            // 
            this.drToolStripSeparatorClass4.Name = "drToolStripSeparatorClass4";
            this.drToolStripSeparatorClass4.Size = new Size(219, 6);
            this.drToolStripSeparatorClass4.TagEx = null;
            // 
            // deleteSelectedKeydrToolStripMenuItemClass
            // 
            this.deleteSelectedKeydrToolStripMenuItemClass.Image = Properties.Resources.DRExit;
            this.deleteSelectedKeydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.deleteSelectedKeydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.deleteSelectedKeydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.deleteSelectedKeydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.deleteSelectedKeydrToolStripMenuItemClass.Name = "deleteSelectedKeydrToolStripMenuItemClass";
            this.deleteSelectedKeydrToolStripMenuItemClass.Size = new Size(222, 22);
            this.deleteSelectedKeydrToolStripMenuItemClass.TagEx = null;
            this.deleteSelectedKeydrToolStripMenuItemClass.Text = "Delete selected Key ...";
            this.deleteSelectedKeydrToolStripMenuItemClass.Click += new EventHandler(this.deleteSelectedKeydrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new Size(219, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            // 
            // showKeySecuritydrToolStripMenuItemClass
            // 
            this.showKeySecuritydrToolStripMenuItemClass.Image = Properties.Resources.DRSecurity;
            this.showKeySecuritydrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.showKeySecuritydrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.showKeySecuritydrToolStripMenuItemClass.MenuItemPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.showKeySecuritydrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.showKeySecuritydrToolStripMenuItemClass.Name = "showKeySecuritydrToolStripMenuItemClass";
            this.showKeySecuritydrToolStripMenuItemClass.Size = new Size(222, 22);
            this.showKeySecuritydrToolStripMenuItemClass.TagEx = null;
            this.showKeySecuritydrToolStripMenuItemClass.Text = "Show Key Security ...";
            this.showKeySecuritydrToolStripMenuItemClass.Click += new EventHandler(this.showKeySecuritydrToolStripMenuItemClass_Click);
            // 
            // drToolStripStatusLabelClassSelectedHivePath
            // 
            this.drToolStripStatusLabelClassSelectedHivePath.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripStatusLabelClassSelectedHivePath.Name = "drToolStripStatusLabelClassSelectedHivePath";
            this.drToolStripStatusLabelClassSelectedHivePath.Size = new Size(116, 17);
            this.drToolStripStatusLabelClassSelectedHivePath.TagEx = null;
            this.drToolStripStatusLabelClassSelectedHivePath.Text = "Selected Hive Path:";
            // 
            // drToolStripStatusLabelClassSelectedHivePathInfo
            // 
            this.drToolStripStatusLabelClassSelectedHivePathInfo.ForeColor = Color.Navy;
            this.drToolStripStatusLabelClassSelectedHivePathInfo.Name = "drToolStripStatusLabelClassSelectedHivePathInfo";
            this.drToolStripStatusLabelClassSelectedHivePathInfo.Overflow = ToolStripItemOverflow.Always;
            this.drToolStripStatusLabelClassSelectedHivePathInfo.Size = new Size(11, 17);
            this.drToolStripStatusLabelClassSelectedHivePathInfo.TagEx = null;
            this.drToolStripStatusLabelClassSelectedHivePathInfo.Text = "-";
            // 
            // drButtonClassExportKey
            // 
            this.drButtonClassExportKey.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.drButtonClassExportKey.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassExportKey.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassExportKey.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassExportKey.Cursor = Cursors.Hand;
            this.drButtonClassExportKey.FlatStyle = FlatStyle.Popup;
            this.drButtonClassExportKey.Location = new Point(381, 0);
            this.drButtonClassExportKey.Name = "drButtonClassExportKey";
            this.drButtonClassExportKey.Size = new Size(65, 23);
            this.drButtonClassExportKey.TabIndex = 5;
            this.drButtonClassExportKey.TagEx = null;
            this.drButtonClassExportKey.Text = "Export ...";
            this.drButtonClassExportKey.UseVisualStyleBackColor = true;
            this.drButtonClassExportKey.Click += new EventHandler(this.drButtonClassExportKey_Click);
            // 
            // drStatusStripClassSelectedKeyExtraInformation
            // 
            this.drStatusStripClassSelectedKeyExtraInformation.Items.AddRange(new ToolStripItem[] {
                this.drToolStripStatusLabelClassIsKeyWRPProtected,
                this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo,
                this.drToolStripStatusLabelClassKeylastModified,
                this.drToolStripStatusLabelClassKeyLastModifiedInfo});
            this.drStatusStripClassSelectedKeyExtraInformation.Location = new Point(0, 275);
            this.drStatusStripClassSelectedKeyExtraInformation.Name = "drStatusStripClassSelectedKeyExtraInformation";
            this.drStatusStripClassSelectedKeyExtraInformation.ShowItemToolTips = true;
            this.drStatusStripClassSelectedKeyExtraInformation.Size = new Size(446, 22);
            this.drStatusStripClassSelectedKeyExtraInformation.SizingGrip = false;
            this.drStatusStripClassSelectedKeyExtraInformation.TabIndex = 6;
            this.drStatusStripClassSelectedKeyExtraInformation.TagEx = null;
            // 
            // drToolStripStatusLabelClassIsKeyWRPProtected
            // 
            this.drToolStripStatusLabelClassIsKeyWRPProtected.Name = "drToolStripStatusLabelClassIsKeyWRPProtected";
            this.drToolStripStatusLabelClassIsKeyWRPProtected.Size = new Size(117, 17);
            this.drToolStripStatusLabelClassIsKeyWRPProtected.TagEx = null;
            this.drToolStripStatusLabelClassIsKeyWRPProtected.Text = "Is Key WRP protected:";
            // 
            // drToolStripStatusLabelClassIsKeyWRPProtectedInfo
            // 
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ForeColor = Color.Gray;
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ImageAlign = ContentAlignment.MiddleRight;
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Name = "drToolStripStatusLabelClassIsKeyWRPProtectedInfo";
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Size = new Size(0, 17);
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.TagEx = null;
            this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Text = null;
            // 
            // drToolStripStatusLabelClassKeylastModified
            // 
            this.drToolStripStatusLabelClassKeylastModified.Name = "drToolStripStatusLabelClassKeylastModified";
            this.drToolStripStatusLabelClassKeylastModified.Size = new Size(92, 17);
            this.drToolStripStatusLabelClassKeylastModified.TagEx = null;
            this.drToolStripStatusLabelClassKeylastModified.Text = "Key last modified:";
            // 
            // drToolStripStatusLabelClassKeyLastModifiedInfo
            // 
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.ForeColor = Color.Gray;
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Name = "drToolStripStatusLabelClassKeyLastModifiedInfo";
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Size = new Size(0, 17);
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.TagEx = null;
            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Text = null;
            // 
            // saveFileDialogRegistryData
            // 
            this.saveFileDialogRegistryData.Filter = "All files|*";
            this.saveFileDialogRegistryData.FilterIndex = 0;
            this.saveFileDialogRegistryData.ShowHelp = true;
            this.saveFileDialogRegistryData.SupportMultiDottedExtensions = true;
            // 
            // DRRegistryKeyExplorerClass
            // 
            this.Controls.Add(this.drStatusStripClassSelectedKeyExtraInformation);
            this.Controls.Add(this.drButtonClassExportKey);
            this.Controls.Add(this.drStatusStripClassSelectedKeyInformation);
            this.Controls.Add(this.drButtonClassEditRegistryKeyWithEditor);
            this.Controls.Add(this.drTextBoxClassRegistryHivePath);
            this.Controls.Add(this.drLabelClassRegistryHivePath);
            this.Controls.Add(this.drSplitContainerClassKeysAndValues);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DRRegistryKeyExplorerClass";
            this.Size = new Size(446, 319);
            this.drSplitContainerClassKeysAndValues.Panel1.ResumeLayout(false);
            this.drSplitContainerClassKeysAndValues.Panel2.ResumeLayout(false);
            this.drSplitContainerClassKeysAndValues.ResumeLayout(false);
            this.drContextMenuStripClassSelectedRegistryKey.ResumeLayout(false);
            this.contextMenuStripCopySelectedRegistryKeyDataInfo.ResumeLayout(false);
            this.drStatusStripClassSelectedKeyInformation.ResumeLayout(false);
            this.drStatusStripClassSelectedKeyInformation.PerformLayout();
            this.drStatusStripClassSelectedKeyExtraInformation.ResumeLayout(false);
            this.drStatusStripClassSelectedKeyExtraInformation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Gets or Sets the Control that receives the focus after a Registry Key Node has been selected.
        /// </summary>
        public Control ControlToSetFocusAfterSelection
        {
            get
            {
                return this.controlToSetFocusAfterSelection;
            }
            set
            {
                // Stored as is; null turns off the extra focus step in AfterSelect.
                this.controlToSetFocusAfterSelection = value;
            }
        }
        /// <summary>
        /// Occurs after SELECTING a Node within the RegistryTreeView. 
        /// PARAMETERS:
        /// 1. - sender Object (Object)
        /// 2. - Selected Node's RegistryKey (Microsoft.Win32.RegistryKey)
        /// </summary>
        public event RegistryKeySelectedDelegate RegistryKeySelected;
        /// <summary>
        /// Occurs before the Registry Node View is Generated. Initialize your Control Disable/Enable logic for important UI Framework controls within it. 
        /// </summary>
        public event BuildingRegistryNodesStartedDelegate RegistryNodesViewGenerationStarted;
        /// <summary>
        /// Occurs after a sucessful or failed rebuild of the RegistryNodeView. 
        /// </summary>
        public event BuildingRegistryNodesFinishedDelegate RegistryNodesViewGenerationFinished;
        /// <summary>
        /// Indicates if the Tree of Registry Key Nodes is currently being built.
        /// </summary>
        public bool RegistryTreeIsCurrentlyBuilding
        {
            get
            {
                // Read-only from outside; only BuildRegistryTreeView sets and clears it.
                return this.registryTreeIsCurrentlyBuilding;
            }
        }
        /// <summary>
        /// Returns the DRTreeViewExClass instance that represents the RegistryKeyTreeView Control.
        /// </summary>
        public DRTreeViewExClass RegistryTreeView
        {
            get
            {
                return this.drTreeViewExClassRegistryKeyTreeNodes;
            }
        }
        /// <summary>
        /// Returns the DRListViewExClass instance that represents the ListView used for showing Registry Key Values.
        /// </summary>
        public DRListViewExClass SelectedRegistryDataListView
        {
            get
            {
                return this.drListViewExClassSelectedKeyValues;
            }
        }
        /// <summary>
        /// Occurs before the polling process for Registry Key Values is initialized. PARAMETERS:
        /// 1. - The Selected Registry Key instance (Microsoft.Win32.RegistryKey).
        /// </summary>
        public event QuerySelectedRegistryKeyValuesStartedDelegate QuerySelectedRegistryKeyValueStarted;
        /// <summary>
        /// Occurs after the polling process for Registry Key Values has done its job.
        /// </summary>
        public event QuerySelectedRegistryKeyValuesFinishedDelegate QuerySelectedRegistryKeyValueFinished;
        /// <summary>
        /// Indicates if the control is currently Polling for Registry Key Values for the selected key.
        /// </summary>
        public bool CurrentlyPollingValuesForKey
        {
            get
            {
                // Read-only from outside; only GetSelectedRegistryKeyValues sets and clears it.
                return this.currentlyPollingValuesForKey;
            }
        }
        /// <summary>
        /// Attempts to reload the Registry Keys View with the current RegistryKeyRoot referenced object.
        /// </summary>
        public void ReloadRegistryKeysView()
        {
            // Rebuilds from the stored root without touching the text box or the building guard.
            // The key and value deletion paths call it to refresh, which clears the tree and
            // reselects the root node.
            this.BuildRegistryTreeView(this.rkRegistryKeyRoot);
        }
        /// <summary>
        /// Attempts to set the current ControlStyle to AllPaintingInWmPaint (default).
        /// </summary>
        public DRRegistryKeyExplorerClass()
        {
            // The designer setup must run first so the child controls exist before styles are
            // applied.
            this.InitializeComponent();
            // Painting all in WM_PAINT with the optimized double buffer reduces flicker while the
            // control repaints during long builds.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        /// <summary>
        /// Gets or Sets the Gridlines feature of the Control.
        /// </summary>
        public bool Gridlines
        {
            get
            {
                return this.gridlines;
            }
            set
            {
                this.gridlines = value;
                // Only the value list gets grid lines; the tree is not affected.
                this.drListViewExClassSelectedKeyValues.GridLines = this.gridlines;
            }
        }
        /// <summary>
        /// Gets or Sets the RegistryKeyRoot referenced object. 
        /// NOTE:
        /// This object is simply a RegistryKey Object instance. Use this as a parameter for your specific entry points OR
        /// use the Registry.XXXXX classes statically from Microsoft.Win32.Registry (XXXXX = LocalMachine, Users,...).
        /// </summary>
        public RegistryKey RegistryKeyRoot
        {
            get
            {
                return this.rkRegistryKeyRoot;
            }
            set
            {
                // A null root leaves the current root and tree unchanged; the text turns red, and
                // RegistryKeyError receives the same message.
                if (value == null)
                {
                    string StatusText = "The selected Key possibly does not exist.";
                    this.SetStatusText(StatusText, Color.Red);
                    if (this.RegistryKeyError != null)
                    {
                        this.RegistryKeyError(StatusText);
                    }
                }
                else
                {
                    // While a build is running, a new root is dropped without being stored or
                    // reported. BuildSubKeysView pumps messages with Application.DoEvents, so UI
                    // code can try to assign a root mid-build, and this check prevents a nested
                    // rebuild.
                    if (!this.registryTreeIsCurrentlyBuilding)
                    {
                        this.rkRegistryKeyRoot = value;
                        // Shown before the build starts, so the path is visible while it runs; a
                        // failed probe in BuildRegistryTreeView replaces it with red error text.
                        this.drTextBoxClassRegistryHivePath.Text = this.rkRegistryKeyRoot.ToString();
                        this.BuildRegistryTreeView(this.rkRegistryKeyRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same text and color to the hive path text box and the status info label. Both
        /// double as the current path for later actions, so whatever was written here last is what
        /// Edit, Export, Delete, Security and the raw-data items receive.
        /// </summary>
        private void SetStatusText(string StatusText, Color TextColor)
        {
            this.drTextBoxClassRegistryHivePath.Text = StatusText;
            this.drToolStripStatusLabelClassSelectedHivePathInfo.Text = StatusText;
            this.drTextBoxClassRegistryHivePath.ForeColor = TextColor;
            this.drToolStripStatusLabelClassSelectedHivePathInfo.ForeColor = TextColor;
        }

        /// <summary>
        /// Occurs if the Protected RegistryRootKey object passed could not be opened properly or the Tree of Nodes could not be generated or a generic error occured.
        /// PARAMETERS:
        /// 1. ErrorString (string)
        /// </summary>
        public event RegistryKeyErrorDelegate RegistryKeyError;
        /// <summary>
        /// Builds the Tree of Registry Key Nodes for the current RegistryKeyRoot.
        /// </summary>
        /// <param name="registryKey">The Microsoft.Win32.RegistryKey object that is going to be used for the representation process.</param>
        private void BuildRegistryTreeView(RegistryKey registryKey)
        {
            // Set before the Started event fires, so handlers already see
            // RegistryTreeIsCurrentlyBuilding as true.
            this.registryTreeIsCurrentlyBuilding = true;
            if (this.RegistryNodesViewGenerationStarted != null)
            {
                // Raised before anything is cleared, so subscribers can disable their own controls
                // first.
                this.RegistryNodesViewGenerationStarted();
            }
            try
            {
                // Both views stop repainting until the finally block, which also runs on the early
                // return below.
                this.drListViewExClassSelectedKeyValues.BeginUpdate();
                this.drTreeViewExClassRegistryKeyTreeNodes.BeginUpdate();
                // Cleared before the probe, so a failed probe leaves both the tree and the value
                // list empty.
                this.drListViewExClassSelectedKeyValues.Items.Clear();
                this.drTreeViewExClassRegistryKeyTreeNodes.Nodes.Clear();
                try
                {
                    // This is a probe only. If the key is missing, OpenSubKey returns null and the
                    // GetType call throws NullReferenceException, which the catch below turns into a
                    // "possibly does not exist" message. The probe stays open: under Mono every open key
                    // of one path shares one handler, so closing it would close rkRegistryKeyRoot too.
                    RegistryKey dummyRegKey = Registry.LocalMachine.OpenSubKey(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(this.rkRegistryKeyRoot.Name), false);
                    dummyRegKey.GetType();

                }
                catch (Exception regAccessException)
                {
                    // A missing key shows up as the NullReferenceException from the probe, and
                    // only that case gets the wording with the key name; any other exception keeps
                    // its own message.
                    string errorMessage = regAccessException.Message;
                    if (regAccessException is NullReferenceException)
                    {
                        errorMessage = "The Key named: \"" + this.rkRegistryKeyRoot.Name + "\" possibly does not exists. Error Details: " + regAccessException.Message;
                    }
                    this.SetStatusText(errorMessage, Color.Red);
                    if (this.RegistryKeyError != null)
                    {
                        this.RegistryKeyError(errorMessage);
                    }
                    // The early return skips the Finished event and flag reset at the end, so both
                    // are done here; EndUpdate still runs in the finally block.
                    if (this.RegistryNodesViewGenerationFinished != null)
                    {
                        this.RegistryNodesViewGenerationFinished();
                    }
                    this.registryTreeIsCurrentlyBuilding = false;
                    return;
                }
                // The root node uses the full key name as both its key and its text, with image 0.
                // Its Tag holds the same name so selection can reopen it like any other node.
                TreeNode tnKey = drTreeViewExClassRegistryKeyTreeNodes.Nodes.Add(this.rkRegistryKeyRoot.Name, this.rkRegistryKeyRoot.Name, 0, 0);
                tnKey.Tag = this.rkRegistryKeyRoot.Name;

                // loop through all the subkeys
                this.BuildSubKeysView(this.rkRegistryKeyRoot, tnKey);
                // After the Add above the tree holds one node, so this holds unless something
                // threw. Setting SelectedNode raises AfterSelect, which loads the root's values,
                // and Expand leaves the root's image alone because the expand handler skips
                // Nodes[0].
                if (this.drTreeViewExClassRegistryKeyTreeNodes.Nodes.Count != 0)
                {
                    // Set the selected node and select it
                    this.drTreeViewExClassRegistryKeyTreeNodes.SelectedNode = this.drTreeViewExClassRegistryKeyTreeNodes.Nodes[0];
                    this.drTreeViewExClassRegistryKeyTreeNodes.SelectedNode.Expand();
                }

            }
            catch (Exception BuildException)
            {
                // Any other build failure is logged and shown in a message box; the Finished event
                // and flag reset below still run.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + BuildException.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not Build Registry Keys View. Reason: " + BuildException.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key View Building Error ...", MessageBoxExFlags.Exclamation);
            }
            finally
            {
                this.drListViewExClassSelectedKeyValues.EndUpdate();
                this.drTreeViewExClassRegistryKeyTreeNodes.EndUpdate();
            }
            // Reached after success or after the outer catch, so subscribers always get Finished
            // once per build.
            if (this.RegistryNodesViewGenerationFinished != null)
            {
                this.RegistryNodesViewGenerationFinished();
            }
            this.registryTreeIsCurrentlyBuilding = false;
        }

        /// <summary>
        /// Depth-first recursion that adds one node per readable subkey. For example, under a root
        /// with subkey A, which in turn has subkey B, node A gets Tag "&lt;root&gt;\A", and its
        /// child B gets Tag "&lt;root&gt;\A\B". Keys that fail to open or enumerate are skipped
        /// quietly, so the tree can show fewer keys than exist.
        /// </summary>
        private void BuildSubKeysView(RegistryKey rkKey, TreeNode tnRootNode)
        {
            try
            {
                // Leaves skip GetSubKeyNames entirely.
                if (rkKey.SubKeyCount > 0)
                {
                    string[] saSubKeyNames = rkKey.GetSubKeyNames();
                    foreach (String sKeyName in saSubKeyNames)
                    {
                        try
                        {
                            // Opened read-only and disposed as soon as its own subtree is built,
                            // so only one handle per depth level is open at a time.
                            using (RegistryKey rkSubKey = rkKey.OpenSubKey(sKeyName, false))
                            {
                                // Child nodes show the short subkey name with the closed-folder
                                // image, but carry the full key name in Tag.
                                TreeNode tnNode = new TreeNode(sKeyName, 1, 1);
                                tnNode.Tag = rkSubKey.Name;
                                // Added only after rkSubKey.Name has been read, so a subkey that
                                // opens as null or throws adds no node.
                                tnRootNode.Nodes.Add(tnNode);
                                // Recursion depth equals the key nesting depth below the root.
                                if (rkSubKey.SubKeyCount > 0)
                                {
                                    this.BuildSubKeysView(rkSubKey, tnNode);
                                }
                            }
                        }
                        catch
                        {
                            // We dont want to handle Errors such as lack of access permissions, because we can then expand the key
                            // as admin if neccessary.... 
                        }
                        // Runs after every subkey so the UI stays responsive during large builds;
                        // this is also why the RegistryKeyRoot setter must guard against reentry.
                        Application.DoEvents();
                    }
                }
            }
            catch
            {
                // We dont want to handle Errors such as lack of access permissions, because we can then expand the key
                // as admin if neccessary.... 
            }
        }

        /// <summary>
        /// Click target of the per-column entries built on menu opening. TagEx holds the untrimmed
        /// cell text, which is copied as plain text. Failures are only logged.
        /// </summary>
        private void mnuCopyIndexName_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ControlOperations.SetClipboardText((sender as DRToolStripMenuItemClass).TagEx.ToString(), TextDataFormat.Text);
            }
            catch (Exception ExceptionO)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ExceptionO.ToString() + "\n");
            }
        }

        /// <summary>
        /// Rebuilds the value list menu before it shows. It enables or disables items depending on
        /// whether a row is selected, stores the value name for Delete, and rebuilds the Copy
        /// drop-down with one entry per column of the selected row.
        /// </summary>
        private void contextMenuStripCopyRegistryInfo_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Convert.ToBoolean of an int is true for any non-zero count; MultiSelect is off,
                // so the count here is 0 or 1.
                bool addCopyEntireRowMenuItem = Convert.ToBoolean(this.drListViewExClassSelectedKeyValues.SelectedItems.Count);
                DRListViewExClass lvListView = this.drListViewExClassSelectedKeyValues;

                try
                {
                    // Copy All is available whenever the list has rows, even with nothing
                    // selected.
                    this.copyAllToolStripMenuItem.Enabled = Convert.ToBoolean(lvListView.Items.Count);

                    // Both dynamic drop-downs are cleared first; otherwise entries from earlier
                    // openings would pile up.
                    this.copyToolStripMenuItem.DropDownItems.Clear();
                    this.drToolStripMenuItemClassOpenOnlineSearchForData.DropDownItems.Clear();

                    string correctValueName;
                    if (addCopyEntireRowMenuItem)
                    {
                        correctValueName = this.drListViewExClassSelectedKeyValues.SelectedItems[0].Text;
                        this.drToolStripMenuItemClassDeleteSelectedValue.Enabled = true;
                        this.drToolStripMenuItemClassDeleteSelectedValue.Text = "Delete: " + correctValueName;
                        // The Delete item's Tag carries the first-column text of the selected row,
                        // which drToolStripMenuItemClassDeleteSelectedValue_Click passes on as the
                        // value name.
                        this.drToolStripMenuItemClassDeleteSelectedValue.Tag = correctValueName;
                        this.copyToolStripMenuItem.Enabled = true;
                        this.drToolStripMenuItemClassOpenOnlineSearchForData.Enabled = true;
                        // Fills the online-search drop-down from the selected row's cells.
                        DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(this.drToolStripMenuItemClassOpenOnlineSearchForData, this.drListViewExClassSelectedKeyValues.SelectedItems[0], ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);
                        // An empty Data cell, which GetExtendedValueInfo writes for zero-length or
                        // unreadable values, disables both raw-data items so their handlers are
                        // not reached for such rows.
                        if (this.drListViewExClassSelectedKeyValues.SelectedItems[0].SubItems[2].Text.Length != 0)
                        {
                            this.drToolStripMenuItemClassSaveRawData.Enabled = true;
                            this.drToolStripMenuItemClassViewValueRawBytes.Enabled = true;
                        }
                        else
                        {
                            this.drToolStripMenuItemClassSaveRawData.Enabled = false;
                            this.drToolStripMenuItemClassViewValueRawBytes.Enabled = false;
                        }
                    }
                    else
                    {
                        this.drToolStripMenuItemClassDeleteSelectedValue.Enabled = false;
                        this.drToolStripMenuItemClassViewValueRawBytes.Enabled = false;
                        this.drToolStripMenuItemClassSaveRawData.Enabled = false;
                        this.copyToolStripMenuItem.Enabled = false;
                        this.drToolStripMenuItemClassOpenOnlineSearchForData.Enabled = false;
                        // With no selection the Delete text says so instead of showing a stale
                        // value name.
                        this.drToolStripMenuItemClassDeleteSelectedValue.Text = "Delete: Nothing selected";
                    }

                    // One copy entry per column. Tag gets the column index and TagEx gets the raw
                    // cell text. For a DWord row the type entry reads "Value Data Type [DWord]". A
                    // cell that is empty after trimming gets a disabled entry reading "<column>
                    // [No Info available]".
                    foreach (ColumnHeader columnHeader in lvListView.Columns)
                    {
                        correctValueName = lvListView.SelectedItems[0].SubItems[columnHeader.Index].Text.Trim();
                        DRToolStripMenuItemClass newMenuItem = new DRToolStripMenuItemClass();
                        newMenuItem.Tag = columnHeader.Index;
                        newMenuItem.TagEx = lvListView.SelectedItems[0].SubItems[columnHeader.Index].Text;
                        newMenuItem.Image = this.copyToolStripMenuItem.Image;
                        if (correctValueName.Length == 0)
                        {
                            newMenuItem.Enabled = false;
                            newMenuItem.Text = columnHeader.Text + " [No Info available]";
                            newMenuItem.Name = columnHeader.Text;
                        }
                        else
                        {
                            newMenuItem.Text = columnHeader.Text + " [" + correctValueName + "]";
                            newMenuItem.Name = columnHeader.Text;
                            newMenuItem.Enabled = true;
                        }
                        // Each new entry is wired to mnuCopyIndexName_Click, which copies its
                        // TagEx.
                        newMenuItem.Click += new EventHandler(this.mnuCopyIndexName_Click);
                        this.copyToolStripMenuItem.DropDownItems.Add(newMenuItem);
                        Application.DoEvents();
                    }
                }
                catch (Exception CreatingMenuError)
                {
                    // Menu-building failures are only logged; the menu still opens with whatever
                    // was built.
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + CreatingMenuError.ToString() + "\n");
                }
            }
            catch (Exception UnspecifiedError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + UnspecifiedError.ToString() + "\n");
            }
        }

        /// <summary>
        /// Copies the whole list as quoted, comma-separated text: a header line, a blank line, then
        /// one line per row. A row named "Path" of kind String with data "C:\x" becomes
        /// "\"Path\",\"String\",\"C:\\x\"". Failures are only logged.
        /// </summary>
        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DRListViewExClass lvListView = this.drListViewExClassSelectedKeyValues;
                string HeaderLine = string.Empty;
                string RowDataLine = string.Empty;
                foreach (ColumnHeader columnHeader in lvListView.Columns)
                {
                    HeaderLine += "\"" + columnHeader.Text + "\"";
                    // Column indexes run from 0 to Count - 1 and never equal Count, so every
                    // header gets a trailing comma, and the Substring below removes the last one.
                    if (columnHeader.Index != lvListView.Columns.Count)
                    {
                        HeaderLine += ",";
                    }
                    Application.DoEvents();
                }
                // For the three columns this yields "\"Value Name\",\"Value Data Type\",\"Data\"".
                HeaderLine = HeaderLine.Substring(0, HeaderLine.Length - 1);
                foreach (ListViewItem listViewItem in lvListView.Items)
                {
                    foreach (ListViewItem.ListViewSubItem listViewSubItem in listViewItem.SubItems)
                    {
                        RowDataLine += "\"" + listViewSubItem.Text + "\"" + ",";
                        Application.DoEvents();
                    }
                    // RowDataLine accumulates all rows, so trimming its last character removes
                    // only the current row's trailing comma before the newline is appended.
                    RowDataLine = RowDataLine.Substring(0, RowDataLine.Length - 1);
                    RowDataLine += "\n";
                    Application.DoEvents();
                }
                // Header and rows are separated by an empty line.
                DRStaticMethods.ControlOperations.SetClipboardText(HeaderLine + "\n" + "\n" + RowDataLine, TextDataFormat.Text);
            }
            catch (Exception UnspecifiedError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + UnspecifiedError.ToString() + "\n");
            }
        }

        /// <summary>
        /// Asks for confirmation of a registry modification first; Cancel ends the click without
        /// opening anything. The path comes from the hive path text box, unlike the Extras item,
        /// which uses the status info label.
        /// </summary>
        private void drButtonClassEditRegistryKeyWithEditor_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification) == DialogResult.Cancel)
                {
                    return;
                }
                this.EditRegistryKey_ThrowsException(this.drTextBoxClassRegistryHivePath.Text);
            }
            catch (Exception OpeningError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + OpeningError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not open Registry Key. Reason: " + OpeningError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Opening Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        /// <summary>
        /// Strips the hive prefix and hands the rest to the helper that opens it in the registry
        /// editor. Exceptions are not caught here, so callers must catch them.
        /// </summary>
        private void EditRegistryKey_ThrowsException(string RegistryKeyPath)
        {
            DRStaticMethods.RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(RegistryKeyPath));
        }

        /// <summary>
        /// Runs on every selection, including the one made by BuildRegistryTreeView and by a
        /// right-click. It updates last write time and protection state, raises
        /// RegistryKeySelected, loads the values, moves focus, and swallows any remaining
        /// exception.
        /// </summary>
        private void drTreeViewExClassRegistryKeyTreeNodes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                Exception securityInfoExceptionO = null;
                Exception dateExceptionO = null;
                // Starting value only; the helper fills the date by ref when it succeeds.
                DateTime dtLastWriteDate = new DateTime(0);

                try
                {
                    // Node Tag holds the full name, so the hive prefix is stripped before
                    // reopening under LocalMachine. The root's path is left open like the probe: under
                    // Mono closing it would close every open key of that path (the owner form's key).
                    RegistryKey rkCurrentNode = Registry.LocalMachine.OpenSubKey(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(e.Node.Tag as String), false);
                    using (this.IsRootKeyPath(e.Node.Tag as String) ? null : rkCurrentNode)
                    {
                        // The helper reports success as a bool and its failure through
                        // dateExceptionO; on false the label shows a gray "No Information
                        // available" without that exception's text.
                        if (DRStaticMethods.RegistryOperations.GetRegistryKeyLastWriteDate(rkCurrentNode, ref dtLastWriteDate, ref dateExceptionO))
                        {
                            this.drToolStripStatusLabelClassKeyLastModifiedInfo.ForeColor = Color.DarkBlue;
                            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Text = dtLastWriteDate.ToString();
                        }
                        else
                        {
                            this.drToolStripStatusLabelClassKeyLastModifiedInfo.ForeColor = Color.DarkGray;
                            this.drToolStripStatusLabelClassKeyLastModifiedInfo.Text = "No Information available";
                        }
                        // The protection check runs only on Vista or later; on older systems the
                        // label keeps whatever text it had before.
                        if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        {
                            if (DRStaticMethods.SecurityOperations.IsRegistryKeyProtectedByWindows(rkCurrentNode, ref securityInfoExceptionO))
                            {
                                this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ForeColor = Color.DarkGreen;
                                this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Text = "Yes";
                            }
                            else
                            {
                                this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ForeColor = Color.Red;
                                this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Text = "No";
                            }
                        }
                    }
                }
                catch (Exception errorO)
                {
                    // An exception from reopening or from either helper is shown in the protection
                    // label, but only while the extra status strip is visible.
                    if (this.drStatusStripClassSelectedKeyExtraInformation.Visible)
                    {
                        this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.ForeColor = Color.Red;
                        this.drToolStripStatusLabelClassIsKeyWRPProtectedInfo.Text = "Error: " + errorO.Message;
                    }
                }
                try
                {
                    if (this.RegistryKeySelected != null)
                    {
                        // Subscribers get the TreeNode as sender and a newly opened read-only key
                        // that is not disposed here; exceptions from subscribers are swallowed so
                        // the value load still happens.
                        this.RegistryKeySelected(e.Node, Registry.LocalMachine.OpenSubKey(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(e.Node.Tag as String), false));
                    }
                }
                catch
                {
                }
                // Values load after the event, so a subscriber runs before the list and the status
                // text change.
                this.GetSelectedRegistryKeyValues(e.Node.Tag as String);
                if (this.controlToSetFocusAfterSelection != null)
                {
                    try
                    {
                        // Focus errors are ignored; the tree takes focus again at the end of this
                        // handler.
                        this.controlToSetFocusAfterSelection.Focus();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            // Runs on every path, after the optional focus change above.
            drTreeViewExClassRegistryKeyTreeNodes.Focus();
        }

        /// <summary>
        /// Fills the value list for one key path. It marks the poll as running, disables the tree,
        /// reopens the path under LocalMachine, raises Started with that key, then adds one row per
        /// value name, choosing the data text by value kind. On success the path goes back into the
        /// status controls. The finally block re-enables the tree before Finished is raised.
        /// </summary>
        private void GetSelectedRegistryKeyValues(string RegistryHivePath)
        {
            this.currentlyPollingValuesForKey = true;
            ListViewItem lviRegistryData = null;
            try
            {
                try
                {
                    // Disabled because the loop pumps messages with DoEvents; this stops a new
                    // selection from starting a second load midway. The finally block turns it
                    // back on.
                    this.drTreeViewExClassRegistryKeyTreeNodes.Enabled = false;
                    this.drListViewExClassSelectedKeyValues.BeginUpdate();
                    this.drListViewExClassSelectedKeyValues.Items.Clear();
                    // The root's path is left open, as in AfterSelect.
                    RegistryKey rkCurKey = Registry.LocalMachine.OpenSubKey(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(RegistryHivePath), false);
                    using (this.IsRootKeyPath(RegistryHivePath) ? null : rkCurKey)
                    {
                        if (this.QuerySelectedRegistryKeyValueStarted != null)
                        {
                            // Receives the reopened key, which is null when the path no longer
                            // exists; the GetValueNames call below then throws, and the catch logs
                            // it.
                            this.QuerySelectedRegistryKeyValueStarted(rkCurKey);
                        }
                        string[] saValueNames = rkCurKey.GetValueNames();
                        // Both status controls show this text until the load succeeds; a failed
                        // load leaves it there, and it then serves as the path for later actions.
                        this.SetStatusText("Building Data View, please wait ...", SystemColors.ControlText);
                        RegistryValueKind rvkKeyDataType;
                        string CorrectValueName;
                        foreach (string sValueName in saValueNames)
                        {
                            CorrectValueName = string.Empty;
                            // An empty name is the key's default value. It is shown as
                            // "(Standard)", but GetValueKind and GetValue below still use the
                            // original empty name.
                            if (string.IsNullOrEmpty(sValueName))
                            {
                                CorrectValueName = "(Standard)";
                            }
                            else
                            {
                                CorrectValueName = sValueName;
                            }
                            lviRegistryData = new ListViewItem(CorrectValueName);
                            // Tag holds the key object; for any non-root path it is disposed when
                            // the using block ends, so later code cannot read values through it.
                            lviRegistryData.Tag = rkCurKey;
                            rvkKeyDataType = rkCurKey.GetValueKind(sValueName);
                            // Known kinds add the type name and a text form of the data as
                            // subitems 1 and 2; Unknown and every other kind go to
                            // GetExtendedValueInfo for a native read.
                            switch (rvkKeyDataType)
                            {
                                case RegistryValueKind.Binary:
                                    lviRegistryData.SubItems.Add(rvkKeyDataType.ToString());
                                    // Binary data is shown through the hex conversion helper.
                                    lviRegistryData.SubItems.Add(DRStaticMethods.BinaryDataOperations.ConvertByteArrayTo16HexString(rkCurKey.GetValue(sValueName) as byte[]));
                                    break;
                                case RegistryValueKind.DWord:
                                    lviRegistryData.SubItems.Add(rvkKeyDataType.ToString());
                                    // GetValue returns a DWord as Int32, so its text is signed
                                    // decimal; stored bits 0xFFFFFFFF display as "-1".
                                    lviRegistryData.SubItems.Add(rkCurKey.GetValue(sValueName).ToString());
                                    break;
                                case RegistryValueKind.ExpandString:
                                    // GetValue gives an expandable string as one (expanded) string,
                                    // not an array.
                                    try
                                    {
                                        lviRegistryData.SubItems.Add(rvkKeyDataType.ToString());
                                        lviRegistryData.SubItems.Add(rkCurKey.GetValue(sValueName).ToString());
                                    }
                                    catch
                                    {
                                        // Same reads as the try block, so an exception here falls
                                        // to the outer catch.
                                        lviRegistryData.SubItems.Add(rvkKeyDataType.ToString());
                                        lviRegistryData.SubItems.Add(rkCurKey.GetValue(sValueName).ToString());
                                    }
                                    break;
                                case RegistryValueKind.MultiString:
                                    try
                                    {
                                        lviRegistryData.SubItems.Add(rvkKeyDataType.ToString());
                                        // The string array is joined by the helper with "," as the
                                        // separator; if that fails, the catch falls back to
                                        // GetValue's own ToString.
                                        lviRegistryData.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(rkCurKey.GetValue(sValueName) as string[], ","));
                                    }
                                    catch
                                    {
                                        lviRegistryData.SubItems.Add(rvkKeyDataType.ToString());
                                        lviRegistryData.SubItems.Add(rkCurKey.GetValue(sValueName).ToString());
                                    }
                                    break;
                                case RegistryValueKind.QWord:
                                    lviRegistryData.SubItems.Add(rvkKeyDataType.ToString());
                                    // GetValue returns a QWord as Int64, shown in signed decimal.
                                    lviRegistryData.SubItems.Add(rkCurKey.GetValue(sValueName).ToString());
                                    break;
                                case RegistryValueKind.String:
                                    lviRegistryData.SubItems.Add(rvkKeyDataType.ToString());
                                    lviRegistryData.SubItems.Add(rkCurKey.GetValue(sValueName).ToString());
                                    break;
                                case RegistryValueKind.Unknown:
                                    // Values the managed API reports as Unknown are read through
                                    // the native API so their raw type and bytes can still be
                                    // shown.
                                    this.GetExtendedValueInfo(rkCurKey, lviRegistryData, sValueName);
                                    break;
                                default:
                                    this.GetExtendedValueInfo(rkCurKey, lviRegistryData, sValueName);
                                    break;
                            }
                            // DoEvents after each row keeps the UI responsive for keys with many
                            // values.
                            this.drListViewExClassSelectedKeyValues.Items.Add(lviRegistryData);
                            Application.DoEvents();
                        }
                    }
                    // Only a fully successful load writes the path back, which is how the info
                    // label and text box come to hold the selected key's path.
                    this.SetStatusText(RegistryHivePath, SystemColors.ControlText);
                }
                catch (Exception e)
                {
                    // Marks the row being built when the exception occurred; if that row had not
                    // yet been added to the list, the color change is not visible.
                    if (lviRegistryData != null)
                    {
                        lviRegistryData.ForeColor = Color.Red;
                    }
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                }
            }
            finally
            {
                // Runs on both paths, so the tree is re-enabled and list painting resumes even
                // after a failure.
                this.drListViewExClassSelectedKeyValues.EndUpdate();
                this.drTreeViewExClassRegistryKeyTreeNodes.Enabled = true;
            }
            // Cleared before Finished is raised, so subscribers see CurrentlyPollingValuesForKey
            // as false.
            this.currentlyPollingValuesForKey = false;
            if (this.QuerySelectedRegistryKeyValueFinished != null)
            {
                this.QuerySelectedRegistryKeyValueFinished();
            }
        }

        /// <summary>
        /// Reads one value through the native registry class under HKEY_LOCAL_MACHINE with the hive
        /// prefix stripped, and appends exactly two subitems. With a successful query it writes the
        /// native type name and hex text, or empty text for zero bytes. With a failed open or query
        /// it writes "Unknown" and an empty string, which later disables the raw-data menu items.
        /// </summary>
        private void GetExtendedValueInfo(RegistryKey rkKey, ListViewItem lviRegistryData, string ValueName)
        {
            using (DRNativeRegistryAccessClass drNativeRegistryAccess = new DRNativeRegistryAccessClass())
            {
                NativeKeyValueType dataType = NativeKeyValueType.REG_NONE;
                byte[] data = null;
                if (drNativeRegistryAccess.OpenKey(DRNativeRegistryAccessClass.RegistryHive.HKEY_LOCAL_MACHINE, DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(rkKey.Name), RegistryKeyAccessMask.GENERIC_READ))
                {
                    if (drNativeRegistryAccess.QueryValueKey(ValueName, out dataType, out data))
                    {
                        lviRegistryData.SubItems.Add(dataType.ToString());
                        // Zero-length data gives an empty Data cell, so the Save and View
                        // raw-bytes items stay disabled for that row.
                        if (data.Length == 0)
                        {
                            lviRegistryData.SubItems.Add(String.Empty);
                        }
                        else
                        {
                            lviRegistryData.SubItems.Add(DRStaticMethods.BinaryDataOperations.ConvertByteArrayTo16HexString(data));
                        }
                    }
                    else
                    {
                        lviRegistryData.SubItems.Add(RegistryValueKind.Unknown.ToString());
                        lviRegistryData.SubItems.Add("");
                    }
                }
                else
                {
                    lviRegistryData.SubItems.Add(RegistryValueKind.Unknown.ToString());
                    lviRegistryData.SubItems.Add("");
                }
            }
        }

        /// <summary>
        /// Uses the hive path text box; the Extras export item uses the status info label instead.
        /// </summary>
        private void drButtonClassExportKey_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExportRegistryKey(this.drTextBoxClassRegistryHivePath.Text);
            }
            catch (Exception ExportErrorO)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ExportErrorO.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not export Registry Key. Reason: " + ExportErrorO.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Export Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        /// <summary>
        /// Reopens the path read-only under LocalMachine and hands it to the helper, which asks for
        /// a file path and writes the export. It returns true and shows the saved path on success.
        /// The return value gates deletion in both delete flows, so any false result prevents the
        /// delete.
        /// </summary>
        private bool ExportRegistryKey(string RegistryHivePath)
        {
            Exception ExportErrorO = null;
            string registryFilePathSave = string.Empty;
            RegistryKey exportRegistryKeyRoot = Registry.LocalMachine.OpenSubKey(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(RegistryHivePath), false);
            bool successfulDirect = false;
            // The helper fills the chosen file path and the direct-success flag via out
            // parameters, and any failure via the ref exception.
            if (DRStaticMethods.RegistryOperations.ExportRegistryHiveKeyToFileWithFilePathPrompt(this, exportRegistryKeyRoot, RegistryHivePath, out registryFilePathSave, out successfulDirect, ref ExportErrorO))
            {
                DRMessageBoxClass.Show("The selected Objects Registry Key Data could be successfully exported to:" + "\n" + "\n" + "\"" + registryFilePathSave + "\"", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            else if ((ExportErrorO is Win32Exception) && ((ExportErrorO as Win32Exception).NativeErrorCode == 1223))
            {
                return false;
            }
            else
            {
                // Every other failure is shown with the exception's message and also returns
                // false.
                DRMessageBoxClass.Show("Could not export the selected Objects Registry Key Data. Reason:" + "\n" + "\n" + ExportErrorO.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        private void drListViewExClassSelectedKeyValues_DoubleClick(object sender, EventArgs e)
        {
            // The shared helper shows the clicked row in a message box.
            DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(sender, this);
        }

        private void exportSelectedKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Targets the path from the status info label, which SetStatusText keeps equal to
                // the text box.
                this.ExportRegistryKey(this.drToolStripStatusLabelClassSelectedHivePathInfo.Text);
            }
            catch (Exception ExportErrorO)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ExportErrorO.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not export Registry Key. Reason: " + ExportErrorO.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Export Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        private void editSelectedKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same confirmation as the Edit button, but the path comes from the status info
                // label.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification) == DialogResult.Cancel)
                {
                    return;
                }
                this.EditRegistryKey_ThrowsException(this.drToolStripStatusLabelClassSelectedHivePathInfo.Text);
            }
            catch (Exception OpeningError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + OpeningError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not open Registry Key. Reason: " + OpeningError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Opening Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        private void drTreeViewExClassRegistryKeyTreeNodes_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // The root node keeps image 0; other nodes switch to the closed-folder image when
            // collapsing.
            if (e.Node != this.drTreeViewExClassRegistryKeyTreeNodes.Nodes[0])
            {
                e.Node.SelectedImageIndex = 1;
                e.Node.ImageIndex = 1;
            }
        }

        private void drTreeViewExClassRegistryKeyTreeNodes_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Non-root nodes switch to the open-folder image before expanding.
            if (e.Node != this.drTreeViewExClassRegistryKeyTreeNodes.Nodes[0])
            {
                e.Node.SelectedImageIndex = 2;
                e.Node.ImageIndex = 2;
            }
        }

        private void deleteSelectedKeydrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Key deletion needs the privileged confirmation first, then the three-choice
                // warning in DeleteSelectedRegistryKey.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification) == DialogResult.Cancel)
                {
                    return;
                }
                this.DeleteSelectedRegistryKey(this.drToolStripStatusLabelClassSelectedHivePathInfo.Text);
            }
            catch (Exception DeletingError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + DeletingError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not delete Registry Key. Reason: " + DeletingError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Deletion Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        /// <summary>
        /// Deletes the key named by a full path together with all its subkeys. It splits the
        /// stripped path at the last separator into a parent and a leaf name, opens the parent for
        /// writing, and offers delete now, back up and then delete, or cancel. For a stripped path
        /// "SYSTEM\Foo\Bar", lastBackslash is 10, so the parent is "SYSTEM\Foo" and the leaf is
        /// "Bar". A path with no separator gives -1, and the Substring call throws, which the catch
        /// reports.
        /// </summary>
        private void DeleteSelectedRegistryKey(string SelectedRegistryKey)
        {
            try
            {
                string RegistryKeyPathWithoutHive = DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(SelectedRegistryKey);
                int lastBackslash = RegistryKeyPathWithoutHive.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                string RegistryKeyRootPath = RegistryKeyPathWithoutHive.Substring(0, lastBackslash);
                string RegistryKeyName = RegistryKeyPathWithoutHive.Substring(lastBackslash + 1);
                // Opened for writing before the warning appears, so an exception from opening ends
                // the operation before the user is asked.
                RegistryKey deletionRegistryKeyRoot = Registry.LocalMachine.OpenSubKey(RegistryKeyRootPath, true);
                // Yes deletes at once, No backs up first, and Cancel, the default button, does
                // nothing.
                DialogResult dialogResultAgain = DRMessageBoxClass.Show("[CRITICAL WARNING!!!]" + "\n" + "\n" + "You are about to delete a Registry Key from the Operating Systems Registry Database Hives. This could possibly render your complete Operating System unable to boot or break other Software functionality." + " " + "You should only delete the Key if you really know what you are doing here. You have three Options now:" + "\n" + "\n" + "1. - Press \"Yes\" to delete the Key immediately." + "\n" + "2. - Press \"No\" to make a Key Backup first and then delete." + "\n" + "3. - Press \"Cancel\" to skip the Operation." + "\n" + "\n" + "Please make a well thought-out decision!" + "\n" + "\n" + "Affected Registry Hive Key:" + "\n" + "\n" + "\"" + SelectedRegistryKey + "\"", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Deletion Warning ...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3);
                if (dialogResultAgain == DialogResult.Yes)
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Deleting Registry Key: " + deletionRegistryKeyRoot + Path.DirectorySeparatorChar + RegistryKeyName);
                    // DeleteSubKeyTree removes the leaf key and every key below it.
                    deletionRegistryKeyRoot.DeleteSubKeyTree(RegistryKeyName);
                    DRMessageBoxClass.Show("The selected Registry Key named:" + "\n" + "\n" + "\"" + RegistryKeyPathWithoutHive + "\"" + "\n" + "\n" + "could be deleted successfully!", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Deletion Success ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Rebuilds the whole tree from the root, so the selection returns to the root
                    // node.
                    this.ReloadRegistryKeysView();
                }
                else if (dialogResultAgain == DialogResult.No)
                {
                    // Deletion only follows a successful export; a cancelled or failed export
                    // shows the not-deleted message instead.
                    if (this.ExportRegistryKey(SelectedRegistryKey))
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Deleting Registry Key: " + deletionRegistryKeyRoot + Path.DirectorySeparatorChar + RegistryKeyName);
                        deletionRegistryKeyRoot.DeleteSubKeyTree(RegistryKeyName);
                        DRMessageBoxClass.Show("The selected Registry Key named:" + "\n" + "\n" + "\"" + RegistryKeyPathWithoutHive + "\"" + "\n" + "\n" + "could be deleted successfully!", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Deletion Success ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.ReloadRegistryKeysView();
                    }
                    else
                    {
                        DRMessageBoxClass.Show("The selected Registry Key named:" + "\n" + "\n" + "\"" + RegistryKeyPathWithoutHive + "\"" + "\n" + "\n" + "could not be backed up successfully, so it wont be deleted!", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Deletion Error ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else if (dialogResultAgain == DialogResult.Cancel)
                {
                    // Any other dialog result also falls through without deleting.
                    return;
                }
            }
            catch (Exception DeletingError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + DeletingError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not delete Registry Key. Reason: " + DeletingError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Deletion Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        /// <summary>
        /// A right-click selects the node under the cursor, so the context menu targets it. The
        /// selection raises AfterSelect, which reloads values and rewrites the path that the menu
        /// items read.
        /// </summary>
        private void drTreeViewExClassRegistryKeyTreeNodes_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    TreeNode clickedNode = this.drTreeViewExClassRegistryKeyTreeNodes.GetNodeAt(e.Location);
                    if (clickedNode != null)
                    {
                        this.drTreeViewExClassRegistryKeyTreeNodes.SelectedNode = clickedNode;
                    }
                }
                catch (Exception PopperError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + PopperError.ToString() + "\n");
                    DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not select Registry Key. Reason: " + PopperError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Selection Error ...", MessageBoxExFlags.Exclamation);
                }
            }
        }

        private void contextMenuStripCopySelectedRegistryKeyDataInfo_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // The tree menu is disabled when no node is selected, and its Tag mirrors the
                // current selection or null.
                this.drContextMenuStripClassSelectedRegistryKey.Enabled = (this.drTreeViewExClassRegistryKeyTreeNodes.SelectedNode != null);
                if (this.drTreeViewExClassRegistryKeyTreeNodes.SelectedNode != null)
                {
                    this.drContextMenuStripClassSelectedRegistryKey.Tag = this.drTreeViewExClassRegistryKeyTreeNodes.SelectedNode;
                }
                else
                {
                    this.drContextMenuStripClassSelectedRegistryKey.Tag = null;
                }
            }
            catch (Exception PopperError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + PopperError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not select Registry Key. Reason: " + PopperError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Selection Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        private void toolStripMenuItemMenuEditSelectedKey_Click(object sender, EventArgs e)
        {
            // Forwarding with PerformClick raises the Extras item's Click, so the tree menu and
            // the Extras menu share one handler per action.
            this.editSelectedKeyToolStripMenuItem.PerformClick();
        }

        private void toolStripMenuItemMenuExportSelectedKey_Click(object sender, EventArgs e)
        {
            this.exportSelectedKeyToolStripMenuItem.PerformClick();
        }

        private void drToolStripMenuItemClassMenuDeleteSelectedKey_Click(object sender, EventArgs e)
        {
            this.deleteSelectedKeydrToolStripMenuItemClass.PerformClick();
        }

        private void drToolStripMenuItemClassShowKeySecurity_Click(object sender, EventArgs e)
        {
            this.showKeySecuritydrToolStripMenuItemClass.PerformClick();
        }

        private void showKeySecuritydrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Uses the status info label as the key path.
            this.ShowKeySecurity(this.drToolStripStatusLabelClassSelectedHivePathInfo.Text);
        }

        /// <summary>
        /// Attempts to show the Tree-View Nodes Search DialogForm.
        /// </summary>
        /// <param name="ownerForm">The DialogForm that is going to own the Tree-View Nodes Search DialogForm instance. If optional Argument 1 is NULL, then the FindFirstParentForm() will be called.</param>
        public void ShowRegistryTreeNodesSearchForm(Form ownerForm)
        {
            // With a null owner, the first parent form of this control becomes the owner.
            if (ownerForm == null)
            {
                ownerForm = DRStaticMethods.ControlOperations.FindFirstParentForm(this);
            }
            DRGenericLVTVSearchForm drGenericLVTVSearchForm = new DRGenericLVTVSearchForm(this.drTreeViewExClassRegistryKeyTreeNodes, ownerForm, this.drTextBoxClassRegistryHivePath.Text);
            // Shown modeless, so the search form stays open while the explorer is used.
            drGenericLVTVSearchForm.Show(ownerForm);
        }

        /// <summary>
        /// True for the path of the shown root key. Under Mono every open key of one path shares one
        /// handler, so a key of that path opened here must not be closed: it would close the root too.
        /// </summary>
        private bool IsRootKeyPath(string registryKeyPath)
        {
            // Compares case-insensitively, so "HKEY_LOCAL_MACHINE\SOFTWARE" matches a root named
            // "hkey_local_machine\software". With no root set it returns false, and every reopened
            // key is then disposed normally.
            return this.rkRegistryKeyRoot != null && string.Equals(registryKeyPath, this.rkRegistryKeyRoot.Name, StringComparison.OrdinalIgnoreCase);
        }

        private void ShowKeySecurity(string SelectedKey)
        {
            try
            {
                // The security dialog reads a full access-control snapshot. Opening a missing key
                // returns null and fails on rkCurKey.Name, which the catch reports. The root's path
                // is left open, as in AfterSelect.
                RegistryKey rkCurKey = Registry.LocalMachine.OpenSubKey(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(SelectedKey), false);
                using (this.IsRootKeyPath(SelectedKey) ? null : rkCurKey)
                {
                    // Reads all access-control sections of the reopened key and passes them with
                    // its name to the security form, which is shown modally.
                    DRObjectSecurityForm drObjectSecurityForm = new DRObjectSecurityForm("Registry Key", rkCurKey.Name, rkCurKey.GetAccessControl(AccessControlSections.All));
                    if (drObjectSecurityForm != null)
                    {
                        drObjectSecurityForm.ShowDialog();
                    }
                }
            }
            catch (Exception SecurityPopError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + SecurityPopError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not show Security Information for the selcted Registry Key. Reason: " + SecurityPopError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Security Information Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        private void drToolStripMenuItemClassDeleteSelectedValue_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification) == DialogResult.Cancel)
                {
                    return;
                }
                // The value name is the one stored in the Delete item's Tag when the menu opened,
                // and the key path comes from the status info label.
                this.DeleteSelectedRegistryKeyValue(this.drToolStripStatusLabelClassSelectedHivePathInfo.Text, this.drToolStripMenuItemClassDeleteSelectedValue.Tag as string);
            }
            catch (Exception DeletingError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + DeletingError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not delete Registry Key Value. Reason: " + DeletingError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Deletion Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        /// <summary>
        /// Deletes one value from the key named by a full path. It opens the key for writing inside
        /// a using block and offers the same three choices as key deletion. The No choice exports
        /// the whole key before the value is removed, and the tree is rebuilt after a successful
        /// delete.
        /// </summary>
        private void DeleteSelectedRegistryKeyValue(string SelectedRegistryKey, string RegistryKeyValue)
        {
            try
            {
                string RegistryKeyPathWithoutHive = DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(SelectedRegistryKey);
                using (RegistryKey deletionRegistryKeyRoot = Registry.LocalMachine.OpenSubKey(RegistryKeyPathWithoutHive, true))
                {
                    DialogResult dialogResultAgain = DRMessageBoxClass.Show("[CRITICAL WARNING!!!]" + "\n" + "\n" + "You are about to delete a Registry Key Value from the Operating Systems Registry Database Hives. This could possibly render your complete Operating System unable to boot or break other Software functionality." + " " + "You should only delete the Key Value if you really know what you are doing here. You have three Options now:" + "\n" + "\n" + "1. - Press \"Yes\" to delete the Key Value immediately." + "\n" + "2. - Press \"No\" to make a Key Backup first and then delete." + "\n" + "3. - Press \"Cancel\" to skip the Operation." + "\n" + "\n" + "Please make a well thought-out decision!" + "\n" + "\n" + "Affected Registry Hive Key Value:" + "\n" + "\n" + "\"" + SelectedRegistryKey + " :: " + RegistryKeyValue + "\"", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Value Deletion Warning ...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3);
                    if (dialogResultAgain == DialogResult.Yes)
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Deleting Registry Key Value: " + deletionRegistryKeyRoot.Name + "::" + RegistryKeyValue);
                        // DeleteValue with only a name throws ArgumentException when the value
                        // does not exist, and the catch below reports it.
                        deletionRegistryKeyRoot.DeleteValue(RegistryKeyValue);
                        DRMessageBoxClass.Show("The selected Registry Key Value named:" + "\n" + "\n" + "\"" + RegistryKeyPathWithoutHive + " :: " + RegistryKeyValue + "\"" + "\n" + "\n" + "could be deleted successfully!", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Value Deletion Success ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.ReloadRegistryKeysView();
                    }
                    else if (dialogResultAgain == DialogResult.No)
                    {
                        // A failed or cancelled export leaves the value in place.
                        if (this.ExportRegistryKey(SelectedRegistryKey))
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Deleting Registry Key Value: " + deletionRegistryKeyRoot.Name + "::" + RegistryKeyValue);
                            deletionRegistryKeyRoot.DeleteValue(RegistryKeyValue);
                            DRMessageBoxClass.Show("The selected Registry Key Value named:" + "\n" + "\n" + "\"" + RegistryKeyPathWithoutHive + " :: " + RegistryKeyValue + "\"" + "\n" + "\n" + "could be deleted successfully!", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Value Deletion Success ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.ReloadRegistryKeysView();
                        }
                        else
                        {
                            DRMessageBoxClass.Show("The selected Registry Key Value named:" + "\n" + "\n" + "\"" + RegistryKeyPathWithoutHive + " :: " + RegistryKeyValue + "\"" + "\n" + "\n" + "could not be backed up successfully, so it wont be deleted!", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Value Deletion Error ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (dialogResultAgain == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            catch (Exception DeletingError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + DeletingError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not delete Registry Key Value. Reason: " + DeletingError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Value Deletion Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        private void drToolStripMenuItemClassCopyKeyPath_Click(object sender, EventArgs e)
        {
            this.copyKeyPathdrToolStripMenuItemClass.PerformClick();
        }

        private void copyKeyPathdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Copies the status info label text, which after a successful value load is the
            // selected key's full path.
            DRStaticMethods.ControlOperations.SetClipboardText(this.drToolStripStatusLabelClassSelectedHivePathInfo.Text, TextDataFormat.Text);
        }

        private void drToolStripMenuItemClassOpenOnlineKeySearch_Click(object sender, EventArgs e)
        {
            this.openOnlineKeySearchdrToolStripMenuItemClass.PerformClick();
        }

        private void openOnlineKeySearchdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Searches for the status info label text, which is the selected key's path.
            this.OpenOnlineSearchForSelectedKeyOrKeyData(this.drToolStripStatusLabelClassSelectedHivePathInfo.Text);
        }

        /// <summary>
        /// The helper may throw; failures are logged and shown in a message box with the search
        /// text's context.
        /// </summary>
        private void OpenOnlineSearchForSelectedKeyOrKeyData(string StringToSearchFor)
        {
            try
            {
                DRStaticMethods.ShellProcessOperations.OpenOnlineSearchForString_NonElevatedIfPossible_ThrowsException(StringToSearchFor);
            }
            catch (Exception WebOrShellExecError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + WebOrShellExecError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not open Online Search for Registry Key or Key Data. Reason: " + WebOrShellExecError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Export Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        private void drToolStripMenuItemClassSaveRawData_Click(object sender, EventArgs e)
        {
            try
            {
                // Reached only with a selected row, because the menu item is disabled otherwise.
                // An empty Data cell is turned into a Win32Exception for ERROR_NO_MORE_ITEMS, so
                // the user sees that code's system message.
                if (this.drListViewExClassSelectedKeyValues.SelectedItems[0].SubItems[2].Text.Length == 0)
                {
                    throw new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_NO_MORE_ITEMS);
                }
                else
                {
                    NativeKeyValueType dataType = NativeKeyValueType.REG_NONE;
                    byte[] data = null;
                    using (DRNativeRegistryAccessClass drNativeRegistryAccess = new DRNativeRegistryAccessClass())
                    {
                        // Rereads the value natively under HKEY_LOCAL_MACHINE using the text box
                        // path and the selected row's name. The raw bytes are saved as stored, not
                        // the text shown in the list.
                        if (!drNativeRegistryAccess.OpenKey(DRNativeRegistryAccessClass.RegistryHive.HKEY_LOCAL_MACHINE, DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(this.drTextBoxClassRegistryHivePath.Text), RegistryKeyAccessMask.GENERIC_READ))
                        {
                            // Fail
                            throw new Exception(drNativeRegistryAccess.NtStatusException.NTStatusMessage);
                        }
                        if (!drNativeRegistryAccess.QueryValueKey(this.drListViewExClassSelectedKeyValues.SelectedItems[0].Text, out dataType, out data))
                        {
                            // Fail
                            throw new Exception(drNativeRegistryAccess.NtStatusException.NTStatusMessage);
                        }
                        else if (data.Length == 0)
                        {
                            // Fail
                            throw new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_NO_MORE_ITEMS);
                        }
                        else
                        {
                            // Success
                            if (this.saveFileDialogRegistryData.ShowDialog() != DialogResult.Cancel)
                            {
                                // FileMode.Create replaces an existing file, and FileShare.None
                                // keeps it locked until the raw bytes are written.
                                using (FileStream fileStreamRegData = File.Open(this.saveFileDialogRegistryData.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                {
                                    fileStreamRegData.Write(data, 0, data.Length);
                                    fileStreamRegData.Close();
                                }
                            }
                        }
                        // Skipped when an exception is thrown above; the using block still
                        // disposes the native access object.
                        drNativeRegistryAccess.CloseKey();
                    }

                }
            }
            catch (Exception NativeError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + NativeError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not save Registry Key Data. Reason: " + NativeError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Saving Error ...", MessageBoxExFlags.Exclamation);
            }
        }

        private void drToolStripMenuItemClassSearchInValuesList_Click(object sender, EventArgs e)
        {
            // Opens the generic search over the value list, owned by the main form.
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(this.drListViewExClassSelectedKeyValues, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm, "Selected Registry Key Values");
        }

        private void drToolStripMenuItemClassFindKeysInTree_Click(object sender, EventArgs e)
        {
            // Opens the generic search over the key tree, owned by this control's parent form and
            // titled with the root key's name.
            DRStaticMethods.ControlOperations.OpenGenericSearchForObject(this.drTreeViewExClassRegistryKeyTreeNodes, DRStaticMethods.ControlOperations.FindFirstParentFormAndSetAsOwner(this), this.RegistryKeyRoot.Name);
        }

        /// <summary>
        /// Reads the selected value's raw bytes the same way as the save handler, then shows them
        /// in a modal property editor.
        /// </summary>
        private void drToolStripMenuItemClassViewValueRawBytes_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.drListViewExClassSelectedKeyValues.SelectedItems[0].SubItems[2].Text.Length == 0)
                {
                    throw new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_NO_MORE_ITEMS);
                }
                else
                {
                    NativeKeyValueType dataType = NativeKeyValueType.REG_NONE;
                    byte[] data = null;
                    using (DRNativeRegistryAccessClass drNativeRegistryAccess = new DRNativeRegistryAccessClass())
                    {
                        if (!drNativeRegistryAccess.OpenKey(DRNativeRegistryAccessClass.RegistryHive.HKEY_LOCAL_MACHINE, DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(this.drTextBoxClassRegistryHivePath.Text), RegistryKeyAccessMask.GENERIC_READ))
                        {
                            // Fail
                            throw new Exception(drNativeRegistryAccess.NtStatusException.NTStatusMessage);
                        }
                        if (!drNativeRegistryAccess.QueryValueKey(this.drListViewExClassSelectedKeyValues.SelectedItems[0].Text, out dataType, out data))
                        {
                            // Fail
                            throw new Exception(drNativeRegistryAccess.NtStatusException.NTStatusMessage);
                        }
                        else if (data.Length == 0)
                        {
                            // Fail
                            throw new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_NO_MORE_ITEMS);
                        }
                        else
                        {
                            // Success
                            Form ownerForm = this.FindForm();
                            // The icon is copied into a new Bitmap so the magenta transparency can
                            // be applied to the copy; the copy is disposed once the modal editor
                            // returns.
                            using (Bitmap bmpObject32x32 = new Bitmap(Properties.Resources.DRRegistryIcon))
                            {
                                bmpObject32x32.MakeTransparent(Color.Magenta);
                                DRObjectPropertyEditorForm opeformRawData = new DRObjectPropertyEditorForm(ownerForm, "Registry Key Value: " + this.drListViewExClassSelectedKeyValues.SelectedItems[0].SubItems[2].Text, "Registry Hive Key: " + this.drTextBoxClassRegistryHivePath.Text, bmpObject32x32);
                                // The raw bytes are wrapped in ObjectByteArray so the property
                                // editor can show them as its selected object.
                                ObjectByteArray dataArray = new ObjectByteArray(data);
                                opeformRawData.SelectedObject = dataArray;
                                opeformRawData.ShowPropertyDialogModal(ownerForm);
                            }
                        }
                        drNativeRegistryAccess.CloseKey();
                    }

                }
            }
            catch (Exception NativeError)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + NativeError.ToString() + "\n");
                DRStaticMethods.ControlOperations.DRMessageBox(this.Handle, "Could not open Registry Key Data. Reason: " + NativeError.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Registry Key Saving Error ...", MessageBoxExFlags.Exclamation);
            }
        }
        /// <summary>
        /// NOTE:
        /// Parameter 1 may be NULL when an exception occurs.
        /// </summary>
        /// <param name="sender">PARAMETER 1. Selected Registry Node TreeNode</param>
        /// <param name="SelectedRegistryKey">PARAMETER 2. Selected Registry KEY Object</param>
        public delegate void RegistryKeySelectedDelegate(object sender, RegistryKey SelectedRegistryKey);
        /// <summary>
        /// PARAMETER 1. ErrorString
        /// </summary>
        public delegate void RegistryKeyErrorDelegate(string ErrorString);
        /// <summary>
        /// NO PARAMETERS.
        /// </summary>
        public delegate void BuildingRegistryNodesStartedDelegate();
        /// <summary>
        /// NO PARAMETERS.
        /// </summary>
        public delegate void BuildingRegistryNodesFinishedDelegate();
        /// <summary>
        /// NOTE:
        /// Parameter 1 may be NULL when an exception occurs.
        /// </summary>
        /// <param name="SelectedRegistryKey">Selected Registry KEY Object</param>
        
        public delegate void QuerySelectedRegistryKeyValuesStartedDelegate(RegistryKey SelectedRegistryKey);
        /// <summary>
        /// Raised after CurrentlyPollingValuesForKey has been reset to false, on success and on
        /// failure alike.
        /// </summary>
        public delegate void QuerySelectedRegistryKeyValuesFinishedDelegate();
    }
}
