/*
 * Shows the machine's drives and folders as a tree that fills in lazily, and reports selection,
 * expansion progress and errors to subscribers through events. The constructor runs
 * InitializeStartupData after InitializeComponent. That registers for device-interface
 * notifications on the control's window handle, adds copy-path and open-folder items to the tree's
 * context menu, and builds the drive level. A drive or folder node with subfolders gets one empty
 * placeholder child so it shows an expand arrow; BeforeExpand replaces the placeholder with the
 * real subfolders, one level at a time. Each node's Tag holds its full path, which selection,
 * expansion and the context menu read. SelectedObjectPath is shared state: expansion and menu
 * opening set it, and the menu actions use it.
 */
#region IDE generated Imports Region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DeviceRemover;
using DeviceRemover.Forms;
using DeviceRemover.Properties;

using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRWin32API;

#endregion

namespace DeviceRemover.Classes
{
	#region IDE generated formDefInst Class Region
	
	#pragma warning disable 612, 618
	internal sealed partial class DRFolderBrowserClass : DRUserControlClass
	{
		#pragma warning restore 612, 618

		#region "Events Region"

	  #region "Delegates"

        /// <summary>
        /// The selected handler receives the node and its Tag as a string, which is null when the
        /// Tag is not a string.
        /// </summary>
        public delegate void DirectoryOrPathSelectedDelegate(TreeNode e, String FullPath);
        public delegate void DirectoryOrPathSelectionErrorDelegate(Exception e);
        public delegate void BuildingDirectoryOrPathStartedDelegate(String PathOrDirectory);
        public delegate void BuildingDirectoryOrPathFinishedDelegate(String PathOrDirectory);

	  #endregion

		#region "Events declarations"

	  /// <summary>
	  /// Event triggered when Building directory or path files started
	  /// </summary>
	  public event BuildingDirectoryOrPathStartedDelegate BuildingDirectoryOrPathStarted;

	  /// <summary>
	  /// Event triggered when Building directory or path files finished
	  /// </summary>
	  public event BuildingDirectoryOrPathFinishedDelegate BuildingDirectoryOrPathFinished;

	  /// <summary>
	  /// Event triggered when a path or directory is selected.
	  /// </summary>
	  public event DirectoryOrPathSelectedDelegate DirectoryOrPathSelected;

	  /// <summary>
	  /// Event triggered when there is an error selecting the path or directory.
	  /// </summary>
	  public event DirectoryOrPathSelectionErrorDelegate DirectoryOrPathSelectionError;

	  #endregion
		
	  #endregion

	  #region "Private Variables and Objects Region"

	    /// <summary>
	    /// Handles returned by RegisterDeviceNotification; DisposeInternal unregisters each of
	    /// them.
	    /// </summary>
	    private List<IntPtr> DevNotifHandles;
        /// <summary>
        /// Image list used by the tree. Indexes 0 to 2 hold copies of the computer, closed-folder
        /// and open-folder images; one icon per drive follows, in the order the drives are
        /// enumerated.
        /// </summary>
        private ImageList imgListDriveIcons;
        private DeviceRemover.Forms.DRMainForm drMainForm;
        /// <summary>
        /// Path of the last folder that expanded successfully, or of the node under the context
        /// menu when it opened. The copy and open menu items act on it, and a failed expansion sets
        /// it to empty.
        /// </summary>
        private String SelectedObjectPath;
        private ToolStripItem OpenSelectedFolderMenuItem;
        private ToolStripItem CopySelectedFolderPathMenuItem;

      #endregion

	  #region "Public Variables and Objects region"

		public DeviceRemover.Forms.DRMainForm DeviceRemoverMainForm {
	     get { return this.drMainForm; }
	     set { this.drMainForm = value; }
	  }

        /// <summary>
        /// Root of returned objects (directories and files paths) from current selected object (drive or folder)
        /// </summary>
        public DRTreeViewExClass DrivesAndFoldersTreeView
        {
            get
            {
                return this.drTreeViewExClassFoldersAndDrives;
            }
        }

        /// <summary>
        /// Root names of the drives found by the last build; every rebuild replaces it with a new
        /// list.
        /// </summary>
        private List<String> SystemDrivesList;

        public String InitialDirectory { get; set; }

	  #endregion

        #region Class methods

        /// <summary>
        /// Refresh Drives TreeView
        /// </summary>
        public void RefreshDrivesAndFoldersList()
        {
            // Rebuilds the tree from scratch, so every expanded folder collapses back to the drive
            // level.
            this.BuildSystemDrivesList();
        }

        #endregion

		#region User defined methods

            /// <summary>
            /// This runs only DisposeInternal and does not call the base control's Dispose.
            /// Disposal through a Control or IDisposable reference goes through Dispose(bool)
            /// instead.
            /// </summary>
            public new void Dispose()
            {
                this.DisposeInternal();
            }

            protected override void Dispose(bool disposing)
            {
                this.DisposeInternal();
                base.Dispose(disposing);
            }

            /// <summary>
            /// Application.DoEvents pumps pending window messages between unregistrations. The
            /// drive icons' images are then disposed through the helper.
            /// </summary>
            private void DisposeInternal()
            {
                foreach (IntPtr DevNotify in this.DevNotifHandles)
                {
                    User32API.UnregisterDeviceNotification(DevNotify);
                    Application.DoEvents();
                }
                GraphicsOperations.DisposeImageListImages(this.imgListDriveIcons);
            }

            /// <summary>
            /// Reading this.Handle below forces the control's window handle to be created, so the
            /// notification registration has a window to target even before the control is shown.
            /// </summary>
            private void InitializeStartupData()
            {
                this.imgListDriveIcons = new ImageList();
                this.SystemDrivesList = new List<String>();
                this.DevNotifHandles = new List<IntPtr>();
                DEV_BROADCAST_DEVICEINTERFACE DevBcDeviceInterface = new DEV_BROADCAST_DEVICEINTERFACE();
                // dbcc_size must hold the marshaled size of the struct. With
                // DEVICE_NOTIFY_ALL_INTERFACE_CLASSES the registration covers all device interface
                // classes, not one class from the filter.
                DevBcDeviceInterface.dbcc_size = (uint)System.Runtime.InteropServices.Marshal.SizeOf(DevBcDeviceInterface);
                DevBcDeviceInterface.dbcc_devicetype = DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_DEVICEINTERFACE;
                DevNotifHandles.Add(User32API.RegisterDeviceNotification(
                        this.Handle,
                        ref DevBcDeviceInterface,
                        DeviceEventNotificationHandleType.DEVICE_NOTIFY_ALL_INTERFACE_CLASSES));

                this.CopySelectedFolderPathMenuItem = DrivesAndFoldersTreeView.AddToolMenuItemToStandardMenu("CopySelectedObjectPath", "Copy selected Path", Resources.DRCopy);
                this.CopySelectedFolderPathMenuItem.Click += this.CopySelectedFolderPathMenuItem_Click;
                // The Opening handler recomputes SelectedObjectPath and both items' enabled state
                // every time the menu is about to show. The click handlers therefore act on the
                // node that was selected when the menu opened.
                this.DrivesAndFoldersTreeView.StandardContextMenuStrip.Opening += this.StandardContextMenuStrip_Opening;
                this.DrivesAndFoldersTreeView.AddToolStripSeparatorIntoStandardMenu();
                this.OpenSelectedFolderMenuItem = DrivesAndFoldersTreeView.AddToolMenuItemToStandardMenu("OpenSelectedFolder", "Open Folder", Resources.DROpenSelectedFolder);
                this.OpenSelectedFolderMenuItem.Click += this.OpenSelectedFolderMenuItem_Click;
                // The tree is built last, after the image lists and menu items exist.
                BuildSystemDrivesList();
            }

            private void CopySelectedFolderPathMenuItem_Click(System.Object sender, System.EventArgs e)
            {
                try
                {
                    // Copies the path captured when the menu opened. A failure shows a warning box
                    // and is not rethrown.
                    DRStaticMethods.ControlOperations.SetClipboardText(this.SelectedObjectPath, TextDataFormat.Text);
                }
                catch (Exception ex)
                {
                    DRMessageBoxClass.Show("Could not copy selected folder path. Reason: " + ex.Message,
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Folder path copy error",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            private void StandardContextMenuStrip_Opening(object sender, CancelEventArgs e)
            {
                try
                {
                    // If nothing is selected, or the Tag is not a valid path, this throws and the
                    // empty catch leaves the previous path and menu state as they were.
                    // The machine root node has no folder path, so both items are disabled for it.
                    bool IsPathNode = this.DrivesAndFoldersTreeView.SelectedNode.Parent != null;
                    this.CopySelectedFolderPathMenuItem.Enabled = IsPathNode;
                    this.OpenSelectedFolderMenuItem.Enabled = IsPathNode;
                    if (!IsPathNode)
                    {
                        return;
                    }
                    // The Tag holds the full path. For example, Tag "C:\Windows\System32" gives
                    // Name "System32", root "C:\" and menu text "Open Folder System32". For a
                    // drive node such as "D:\", the Name is the root itself.
                    DirectoryInfo dInfoSelectedObject = new DirectoryInfo(this.DrivesAndFoldersTreeView.SelectedNode.Tag as String);
                    this.SelectedObjectPath = dInfoSelectedObject.FullName;
                    String ObjectName = dInfoSelectedObject.Name;
                    // Open stays enabled only when the volume that holds the path reports ready;
                    // copy stays enabled for every path node.
                    this.OpenSelectedFolderMenuItem.Enabled = FileSystemOperations.IsVolumeReady(dInfoSelectedObject.Root.FullName);
                    this.OpenSelectedFolderMenuItem.Text = "Open Folder " + ObjectName;
                }
                catch { }
            }

            private void OpenSelectedFolderMenuItem_Click(System.Object sender, System.EventArgs e)
            {
                try
                {
                    // Opens the captured path in Windows Explorer. Errors are reported in a
                    // warning box.
                    ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(this.SelectedObjectPath);
                }
                catch (Exception ex)
                {
                    DRMessageBoxClass.Show("Could not open Folder path. Reason: " + ex.Message,
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Folder opening error",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            /// <summary>
            /// Rebuilds the whole tree between BeginUpdate and EndUpdate. The outer finally makes
            /// EndUpdate run even when the inner catch replaces the tree with an error node.
            /// </summary>
            private void BuildSystemDrivesList()
            {
                try
                {
                    TreeNode RootNode;
                    DriveInfo all_drives;
                    TreeNode ThisNode;
                    String DriveName;
                    String DriveFriendlyDescription;
                    try
                    {
                        this.drTreeViewExClassFoldersAndDrives.BeginUpdate();
                        drTreeViewExClassFoldersAndDrives.Nodes.Clear();
                        drTreeViewExClassFoldersAndDrives.Font = GraphicsObjects.FontGenericRegularFont;
                        // The drive image list is cleared and refilled in the same pass as the
                        // nodes, so image indexes stay in step with the nodes: three fixed images
                        // first, then one drive icon per drive node.
                        imgListDriveIcons.Images.Clear();
                        SystemDrivesList = new List<String>();

                        // Asign default own images for Files and Folders (Computer, Closed Folder, Open Folder)
                        imgListDriveIcons.Images.Add(this.imageListTreeStateImages.Images[0]);
                        imgListDriveIcons.Images.Add(this.imageListTreeStateImages.Images[1]);
                        imgListDriveIcons.Images.Add(this.imageListTreeStateImages.Images[2]);
                        drTreeViewExClassFoldersAndDrives.StateImageList = imgListDriveIcons;

                        drTreeViewExClassFoldersAndDrives.ForeColor = SystemColors.WindowText;
                        // The root node is labelled and tagged with the machine name, not a path,
                        // and uses image 0. That is why the context menu and BeforeExpand treat a
                        // parentless node separately.
                        RootNode = drTreeViewExClassFoldersAndDrives.Nodes.Add(WindowsEnvironment.MachineName);
                        RootNode.Tag = WindowsEnvironment.MachineName;
                        RootNode.ImageIndex = 0;
                        RootNode.SelectedImageIndex = RootNode.ImageIndex;
                        RootNode.StateImageIndex = RootNode.SelectedImageIndex;
                        foreach (DriveInfo ItemDrive in DriveInfo.GetDrives())
                        {
                            all_drives = ItemDrive;
                            DriveName = string.Empty;
                            DriveFriendlyDescription = string.Empty;
                            // The node is added with empty text and its label is set after the
                            // checks below, so the error branch can still change the label.
                            ThisNode = RootNode.Nodes.Add("");
                            DriveName = all_drives.Name;
                            // The Tag keeps the bare root name, such as "D:\". DriveName becomes
                            // the display text, for example "D:\ [Data]" when the volume has the
                            // label Data.
                            DriveFriendlyDescription = DriveName;
                            SystemDrivesList.Add(DriveName);

                            // The icon appended here is always the last image, so Count - 1
                            // further down selects it. With the three fixed images, the first
                            // drive gets index 3 and the second gets index 4.
                            imgListDriveIcons.Images.Add(GraphicsOperations.GetExeApplicationIcon(DriveName, System.Drawing.SystemIcons.Question).ToBitmap());
                            try
                            {
                                if (FileSystemOperations.IsVolumeAvailable(DriveName))
                                {
                                    if (!string.IsNullOrEmpty(all_drives.VolumeLabel))
                                    {
                                        DriveName = DriveName + " [" + all_drives.VolumeLabel + "]";
                                    }
                                }
                                // One empty placeholder child makes the drive expandable;
                                // BeforeExpand clears it and loads the real folders.
                                if (FileSystemOperations.DirectoryHasChildren(DriveFriendlyDescription))
                                {
                                    ThisNode.Nodes.Add("");
                                }
                            }
                            catch (Exception ex)
                            {
                                // A drive whose checks throw still gets a node, but the node is
                                // grey and its label carries the error text. It gets no
                                // placeholder child, so it cannot be expanded.
                                ThisNode.ForeColor = Color.LightGray;
                                DriveName = DriveName + " [" + ex.Message + "]";
                            }
                            ThisNode.Text = DriveName;
                            ThisNode.Tag = DriveFriendlyDescription;
                            ThisNode.ImageIndex = (imgListDriveIcons.Images.Count - 1);
                            ThisNode.SelectedImageIndex = ThisNode.ImageIndex;
                            ThisNode.StateImageIndex = ThisNode.SelectedImageIndex;
                            // Pumps pending messages between drives, because querying each drive
                            // can take time.
                            Application.DoEvents();
                        }
                        RootNode.Expand();
                        // Selecting the root raises AfterSelect, which reports the machine name
                        // through DirectoryOrPathSelected.
                        drTreeViewExClassFoldersAndDrives.SelectedNode = RootNode;
                    }
                    catch (Exception ex)
                    {
                        // A failure outside the per-drive checks throws away the partial tree and
                        // leaves a single red error node, drawn in the bold font.
                        drTreeViewExClassFoldersAndDrives.Nodes.Clear();
                        drTreeViewExClassFoldersAndDrives.Font = GraphicsObjects.FontGenericBoldFont;
                        TreeNode ItemNode = drTreeViewExClassFoldersAndDrives.Nodes.Add("Error: " + ex.Message);
                        ItemNode.ForeColor = Color.Red;
                    }
                }
                finally
                {
                    this.drTreeViewExClassFoldersAndDrives.EndUpdate();
                }
            }

            /// <summary>
            /// Loads the direct subfolders of the node being expanded. The tree is disabled and the
            /// wait cursor is shown while this runs; the finally restores both.
            /// </summary>
            private void drTreeViewExClassFoldersAndDrives_BeforeExpand(System.Object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
            {
                try
                {
                    this.UseWaitCursor = true;
                    e.Node.TreeView.Enabled = false;
                    e.Node.TreeView.BeginUpdate();
                    TreeNode ExpandedNode = e.Node;
                    String ExpandedNodeFullpath = ExpandedNode.Text;
                    // The root's children are the drives built up front, so the root is never
                    // reloaded here.
                    if ((ExpandedNode.Parent == null))
                    {
                        this.UseWaitCursor = false;
                        e.Node.TreeView.Enabled = true;
                        e.Node.TreeView.EndUpdate();
                        return;
                    }
                    // A folder's closed image 1 is swapped for open image 2, and BeforeCollapse
                    // swaps it back. Drive nodes use icon indexes of 3 or more, so their icon
                    // never changes.
                    if ((ExpandedNode.ImageIndex == 1))
                    {
                        ExpandedNode.ImageIndex = 2;
                        ExpandedNode.StateImageIndex = ExpandedNode.ImageIndex;
                        ExpandedNode.SelectedImageIndex = ExpandedNode.StateImageIndex;
                    }
                    // The placeholder or the previously loaded children are dropped, so every
                    // expansion reads the disk again and shows current folders.
                    ExpandedNode.Nodes.Clear();

                    String ItemFullPathDrive = ExpandedNode.Tag as String;

                        // When the folder has no subfolders, nothing is loaded, neither progress
                        // event fires, and SelectedObjectPath keeps its earlier value.
                        if (FileSystemOperations.DirectoryHasChildren(ItemFullPathDrive))
                        {
                            if (BuildingDirectoryOrPathStarted != null)
                            {
                                BuildingDirectoryOrPathStarted(ItemFullPathDrive);
                            }
                            // If GetDirectories throws, for example on access denied, control goes
                            // to the outer catch. The node is already cleared at that point, so it
                            // is left with no children.
                            foreach (String ItemDirectory in Directory.GetDirectories(ItemFullPathDrive))
                            {
                                String ItemDirectoryName = FileSystemOperations.GetDirectoryName(ItemDirectory);
                                try
                                {
                                    // The folder name serves as both the node's key and its text.
                                    // The Tag holds the full path, which is used when this node is
                                    // expanded in turn.
                                    TreeNode ItemNode = ExpandedNode.Nodes.Add(ItemDirectoryName, ItemDirectoryName);
                                    ItemNode.Tag = ItemDirectory;
                                    ItemNode.ImageIndex = 1;
                                    ItemNode.StateImageIndex = ItemNode.ImageIndex;
                                    ItemNode.SelectedImageIndex = ItemNode.StateImageIndex;
                                    if (FileSystemOperations.DirectoryHasChildren(ItemDirectory))
                                    {
                                        ItemNode.Nodes.Add(string.Empty);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A folder that fails gets a node whose text is the error
                                    // message and whose Tag is not set. Selecting that node
                                    // therefore raises no DirectoryOrPathSelected.
                                    TreeNode ItemNode = ExpandedNode.Nodes.Add(ex.Message);
                                    ItemNode.ImageIndex = 1;
                                    ItemNode.StateImageIndex = ItemNode.ImageIndex;
                                    ItemNode.SelectedImageIndex = ItemNode.StateImageIndex;
                                }
                                Application.DoEvents();
                            }
                            if (BuildingDirectoryOrPathFinished != null)
                            {
                                BuildingDirectoryOrPathFinished(ItemFullPathDrive);
                            }
                            // After a successful load, the expanded folder becomes the path the
                            // menu items use.
                            this.SelectedObjectPath = ItemFullPathDrive;
                        }
                }
                catch (Exception ex)
                {
                    if (DirectoryOrPathSelectionError != null)
                    {
                        // Errors go only to subscribers; with no subscriber the failure is silent
                        // apart from the emptied node.
                        DirectoryOrPathSelectionError(ex);
                    }
                    this.SelectedObjectPath = String.Empty;
                }
                finally
                {
                    e.Node.TreeView.EndUpdate();
                    e.Node.TreeView.Enabled = true;
                    this.UseWaitCursor = false;
                }
            }

		    /// <summary>
		    /// Treeview after select object
		    /// </summary>
		    /// <param name="sender"></param>
		    /// <param name="e"></param>
		    /// <remarks>The DirectoryOrPathSelectedDelegate event is triggered to return current selected object</remarks>
		    private void drTreeViewExClassFoldersAndDrives_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
		    {
			    try
		        {
			        // Nodes without a Tag, such as error nodes from expansion, raise no selection
			        // event. Exceptions thrown by a handler are caught and passed to
			        // DirectoryOrPathSelectionError.
			        if (e.Node.Tag != null)
			        {
			            if (this.DirectoryOrPathSelected != null)
			            {
			                DirectoryOrPathSelected(e.Node, e.Node.Tag as string);
			            }
			        }
                }
		        catch (System.Exception ex)
		        {
		            if (this.DirectoryOrPathSelectionError != null)
		            {
		                DirectoryOrPathSelectionError(ex);
		            }
		        }
		    }

		    private void drTreeViewExClassFoldersAndDrives_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
            {
                TreeNode CollapsedNode = e.Node;
                // Only folders showing the open image change back; the children stay until the
                // next expansion reloads them.
                if ((CollapsedNode.ImageIndex == 2))
                {
                    CollapsedNode.ImageIndex = 1;
                    CollapsedNode.StateImageIndex = CollapsedNode.ImageIndex;
                    CollapsedNode.SelectedImageIndex = CollapsedNode.StateImageIndex;
                }
            }

		#endregion

    }
    #pragma warning restore 612, 618

}

#endregion
