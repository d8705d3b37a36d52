/*
 * Queries a machine named by the user over WMI and shows its hardware in two ways: a tree grouped
 * by device class and a flat list, with a property grid for the selected entry and a timestamped
 * operations log. GetRemoteSystemInformation runs on the UI thread: it validates the input, resets
 * the views and starts GetRemoteSystemInformationThread on a background thread, passing it the
 * connection options. That worker probes network, firewall and port state, reads operating system
 * information and the device list, builds the nodes and rows, and pushes them back through the
 * wrapper methods at the end of the class. The IsWMIRequestRunning flag is shared by both sides
 * and is cleared in only two places: the worker's finally block, or the starter's catch when the
 * thread never started. When the user closes the form it is hidden instead, so its results stay,
 * and the main form's menu check mark follows its visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Globals;
using DeviceRemover.Classes;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// UI for Presenting Remote System Devices
    /// </summary>
    internal sealed class DRRemoteSystemDevicesForm : DRBaseForm
    {
        /// <summary>
        /// Parent form. This form uses its enumeration event, its device-class image list, its menu
        /// item, its TopMost value and its WQL query form.
        /// </summary>
        private DRMainForm drMainForm;
        /// <summary>
        /// Set true just before the worker thread starts. It is reset in the worker's finally block
        /// or in the starter's catch; while it is true, a new request is refused with a message.
        /// </summary>
        private bool IsWMIRequestRunning;
        /// <summary>
        /// Context menu entry added at startup. Its image is replaced with the selected node's
        /// image each time the menu opens.
        /// </summary>
        private ToolStripItem tsiTreeNodeDeviceProperty;
        /// <summary>
        /// Dispose releases this only when it is not null; InitializeComponent in this class never
        /// assigns it.
        /// </summary>
        private IContainer components = null;
        private DRMenuStripClass drMenuStripClassMainMenu;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFile;
        private DRToolStripMenuItemClass drToolStripMenuItemClassClose;
        private DRToolStripMenuItemClass editDrToolStripMenuItemClass;
        private DRToolStripMenuItemClass drToolStripMenuItemClassView;
        private DRToolStripMenuItemClass topmostToolStripMenuItem;
        private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
        private DRToolStripMenuItemClass drToolStripMenuItemClassHideToolTips;
        private DRToolStripSeparatorClass toolStripSeparator1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassGetRemoteDevicesInformation;
        private DRToolStripMenuItemClass drToolStripMenuItemClassFind;
        private DRButtonClass drButtonClassHide;
        private DRSplitContainerClass drSplitContainerClassDevicesAndLog;
        private DRSplitContainerClass drSplitContainerClassDevicesAndProperties;
        private DRGroupBoxClass drGroupBoxClassRemoteSystemDevices;
        private DRGroupBoxClass drGroupBoxClassRemoteConnectionOptions;
        private DRTabControlClass drTabControlClassDevicesTreeAndList;
        private DRTabPageClass drTabPageClassRemoteDevicesTree;
        private DRTabPageClass drTabPageClassRemoteDevicesList;
        private DRGroupBoxClass drGroupBoxClassSelectedDeviceProperties;
        private DRReadOnlyPropertyGridClass drReadOnlyPropertyGridClassSelectedDevice;
        private DRRadioButtonClass drRadioButtonClassConnectAsCurrentUser;
        private DRRadioButtonClass drRadioButtonClassConnectAsDifferentUser;
        private DRGroupBoxClass drGroupBoxClassRemoteConnectionLog;
        private DRRichTextBoxExClass drRichTextBoxExClassOperationsLog;
        private DRTreeViewExClass drTreeViewExClassRemoteSystemDevicesTree;
        private DRListViewExClass drListViewExClassRemoteSystemDevicesList;
        private DRTextBoxClass drTextBoxClassUserName;
        private DRLabelClass drLabelClassPassword;
        private DRLabelClass drLabelClassUserName;
        private DRTextBoxClass drTextBoxClassUserPassword;
        private DRButtonClass drButtonClassGetRemoteDevices;
        private DRTextBoxClass drTextBoxClassRemoteSystem;
        private DRLabelClass drLabelClassRemoteSystemName;
        private DRGroupBoxClass drGroupBoxClassRemoteSystemInformation;
        private DRLabelClass drLabelClassOperatingSystem;
        private DRTextBoxClass drTextBoxClassOperatingSystem;
        private DRLabelClass drLabelClassOperatingSystemVersion;
        private DRTextBoxClass drTextBoxClassOperatingSystemVersion;
        private DRTextBoxClass drTextBoxClassServicePack;
        private DRLabelClass drLabelClassServicePack;
        private DRTextBoxClass drTextBoxClassSystemDirectory;
        private DRLabelClass drLabelClassSystemDirectory;
        private DRToolStripMenuItemClass drToolStripMenuItemClassGridlines;
        private DRButtonClass drButtonClassAdvancedWMIQuery;
        private DRStatusStripClass drStatusStripClassRemoteSystemDevicesInformation;
        private DRToolStripStatusLabelClass toolStripStatusLabelRemoteSystem;
        private DRToolStripStatusLabelClass toolStripStatusLabelRemoteSystemInfo;
        private DRToolStripStatusLabelClass toolStripStatusLabelFoundDevices;
        private DRToolStripStatusLabelClass toolStripStatusLabelFoundDevicesInfo;
        private DRButtonClass drButtonClassBrowseForComputer;
        private DRToolStripProgressBarClass toolStripProgressBarRemoteProcessQueryProgress;


        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="drmainForm">Reference to the parent form</param>
        public DRRemoteSystemDevicesForm(DRMainForm drmainForm)
        {
            // The parent must be stored before InitializeStartupData runs, because that method
            // subscribes to the parent's event and triggers the pin-to-parent click, which reads
            // it.
            this.drMainForm = drmainForm;
            // Must run before InitializeStartupData, which uses the controls created here.
            InitializeComponent();
            this.InitializeStartupData();
        }

        /// <summary>
        /// Initializes the startup data
        /// </summary>
        private void InitializeStartupData()
        {
            // Replaces the empty Text set by the designer with the assembly name and version plus
            // a fixed suffix.
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Remote System Devices Information ...";
            
            //subscribe to some events
            this.drMainForm.DeviceRemoverHardwareListEnumerationFinished += new DRMainForm.DeviceRemoverHardwareListEnumerationFinishedDelegate(drMainForm_DeviceRemoverHardwareListEnumerationFinished);
            // Wired in code rather than in the designer. Together with the main-form subscription
            // above, this form reacts to every finished enumeration for as long as it exists.
            this.drTreeViewExClassRemoteSystemDevicesTree.TreeViewDoubleClicked += new DRTreeViewExClass.TreeViewDoubleClickedDelegate(drTreeViewExClassRemoteSystemDevicesTree_TreeViewDoubleClicked);
            
            //init values
            this.drTextBoxClassRemoteSystem.Text = DRStaticData.WindowsEnvironment.MachineName;

            //initialize table header
            DRStaticMethods.ListViewOperations.CreateListViewColumnsFromObjectProperties(this.drListViewExClassRemoteSystemDevicesList, typeof(DRWin32API.Win32_PnPEntityEssential), 100, true);

            //adding custom nodes to context menu
            this.drTreeViewExClassRemoteSystemDevicesTree.AddToolStripSeparatorIntoStandardMenu();
            // The new entry has no image yet; StandardContextMenuStripTreeNodes_Opening sets one
            // each time the menu opens.
            this.tsiTreeNodeDeviceProperty = this.drTreeViewExClassRemoteSystemDevicesTree.AddToolMenuItemToStandardMenu("SelectedDevicePropertyDetails", "Selected Device Details ...", null);
            // A new Font is built from the item's current font with only the style changed to
            // bold, so the family and size stay as they were.
            this.tsiTreeNodeDeviceProperty.Font = new System.Drawing.Font(this.tsiTreeNodeDeviceProperty.Font, FontStyle.Bold);
            // The click opens the same details message box that double-clicking a device node
            // shows.
            this.tsiTreeNodeDeviceProperty.Click += new EventHandler(tsiTreeNodeDeviceProperty_Click);
            this.drTreeViewExClassRemoteSystemDevicesTree.StandardContextMenuStrip.Opening += new CancelEventHandler(StandardContextMenuStripTreeNodes_Opening);

            //set form to default pinned state
            drToolStripMenuItemClassPinFormToParent.PerformClick();
        }

        /// <summary>
        /// TreeView needs special handling for its double click event since by default it implements its expanding / collapsing 
        /// automatically. By external registering to this event we can override this behaviour and perform other actions like
        /// showing messagebox.
        /// </summary>
        /// <param name="virtualKeyCode">Virtuak Key Code of the key that has been pressed</param>
        /// <param name="pointCoordinates">Mouse Pointer Coordinates</param>
        private void drTreeViewExClassRemoteSystemDevicesTree_TreeViewDoubleClicked(IntPtr virtualKeyCode, Point pointCoordinates)
        {
            // The empty catch swallows any failure in the hit test, the toggling or the message
            // box, so the handler never throws.
            try
            {
                // GetNodeAt returns null when the double-click lands on empty space; nothing
                // happens in that case.
                TreeNode tnAtMousePointerPosition = this.drTreeViewExClassRemoteSystemDevicesTree.GetNodeAt(pointCoordinates);
                if (tnAtMousePointerPosition != null)
                {
                    // Only class nodes and the root node take the expand/collapse path. The root's
                    // Tag is the OS information object, or null when that query failed; in the
                    // null case the root falls through to the message box branch.
                    if (tnAtMousePointerPosition.Tag is DRWin32API.Win32_DeviceClass ||
                        tnAtMousePointerPosition.Tag is DRWin32API.Win32_OperatingSystemEssential)
                    {
                        // Suspends redrawing while the node is toggled; the EndUpdate below
                        // resumes it.
                        this.drTreeViewExClassRemoteSystemDevicesTree.BeginUpdate();
                        // A node without children has nothing to expand, so its details are shown
                        // instead.
                        if (tnAtMousePointerPosition.Nodes.Count == 0)
                        {
                            DRStaticMethods.TreeViewOperations.TreeViewNodeDblClickMessageBox(this.drTreeViewExClassRemoteSystemDevicesTree, this);
                        }
                        else if (tnAtMousePointerPosition.IsExpanded)
                        {
                            tnAtMousePointerPosition.Collapse();
                        }
                        else
                        {
                            tnAtMousePointerPosition.Expand();
                        }
                        this.drTreeViewExClassRemoteSystemDevicesTree.EndUpdate();
                    }
                    else
                    {
                        // Device leaves, and a root whose Tag is null, show the details message
                        // box.
                        DRStaticMethods.TreeViewOperations.TreeViewNodeDblClickMessageBox(this.drTreeViewExClassRemoteSystemDevicesTree, this);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows messagebox containing the device properties
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Arguments</param>
        private void tsiTreeNodeDeviceProperty_Click(object sender, EventArgs e)
        {
            // Same swallow-all pattern as the double-click handler.
            try
            {
                // Acts on SelectedNode rather than a mouse position; with no selection the click
                // does nothing.
                TreeNode tnSelectedInDevicesTree = this.drTreeViewExClassRemoteSystemDevicesTree.SelectedNode;
                if (tnSelectedInDevicesTree != null)
                {
                    // The helper receives the tree and this form as owner, not the node, so it
                    // finds the node to show by itself.
                    DRStaticMethods.TreeViewOperations.TreeViewNodeDblClickMessageBox(this.drTreeViewExClassRemoteSystemDevicesTree, this);
                }
            }
            catch {}
        }

        /// <summary>
        /// Handles the Opening Event of the Custom Context Menu and sets the Image of the menu entry
        /// to the same image of selected device
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Arguments</param>
        private void StandardContextMenuStripTreeNodes_Opening(object sender, CancelEventArgs e)
        {
            // Before the first query the tree's ImageList has not been assigned yet. The empty
            // catch absorbs the resulting failure and the menu still opens.
            try
            {
                TreeNode tnSelectedInDevicesTree = this.drTreeViewExClassRemoteSystemDevicesTree.SelectedNode;
                if (tnSelectedInDevicesTree != null)
                {
                    // The key is the node's ImageKey: a class guid string, the unknown-device guid
                    // string, or the local machine name for the root. If the key is not in the
                    // list, the indexer yields null and the entry shows no image.
                    this.tsiTreeNodeDeviceProperty.Image = this.drTreeViewExClassRemoteSystemDevicesTree.ImageList.Images[tnSelectedInDevicesTree.ImageKey];
                }
            }
            catch {}
        }

        /// <summary>
        /// Handles the EventHandler that get fired when enumeration on main form finishes. We refresh the views
        /// when this happend. 
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="systemEnumeratedDevicesList">List of all available system devices</param>
        /// <param name="systemAllEnumeratedDeviceClasses">List of all available device classes</param>
        /// <param name="systemEnumeratedDeviceEnumerators">List of all available device enumerators</param>
        private void drMainForm_DeviceRemoverHardwareListEnumerationFinished(object sender, Dictionary<string, DRDataStructures.DeviceInstanceObject> systemEnumeratedDevicesList, Dictionary<string, string> systemAllEnumeratedDeviceClasses, Dictionary<string, Guid> systemEnumeratedDeviceEnumerators)
        {
            //Only ask for refresh of remote system devices list when form visible. No need to ask in background if the
            //form cannot be seen.
            if (this.Visible)
            {
                // Runs only while the form is visible. Yes repeats the whole query using the
                // current textbox values; the dictionaries passed with the event are not used. No
                // keeps the old results.
                if (DRMessageBoxClass.Show("The internal Devices list in Device Remover have has updated. Would you like to update your data in your view?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // If a query is still running, this call refuses with its own message, so
                    // accepting here does not start a second worker.
                    this.GetRemoteSystemInformation();
                }
            }
        }

        /// <summary>
        /// Used to hide the form when it is closing. We do this in order to keep the
        /// form active all the time so the user does not need to queue if again and again.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Close Arguments</param>
        private void DRRemoteSystemDevicesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only UserClosing, MdiFormClosing and None are turned into a hide. For example, the
            // Hide button calls Close, which raises UserClosing, so the close is cancelled and the
            // form is hidden. Owner closing, Windows shutdown, Application.Exit and Task Manager
            // still close it.
            if (e.CloseReason != CloseReason.FormOwnerClosing && e.CloseReason != CloseReason.WindowsShutDown && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.TaskManagerClosing)
            {
                // Cancelling keeps the form object, its views and its log alive for the next time
                // it is shown.
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Synchronizes the menu entry in the parent form to the status of this form.
        /// After we gain access to the parent we set its topmost property, since this
        /// should be synchronized too.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void DRRemoteSystemDevicesForm_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on both show and hide, so the parent's menu item stays checked exactly while
            // this form is visible.
            this.drMainForm.remoteSystemDevicesInformationdrToolStripMenuItemClass.Checked = this.Visible;
            // The parent's TopMost value is copied on every visibility change. A topmost toggle
            // made here is therefore overwritten the next time the form is shown or hidden.
            this.TopMost = this.drMainForm.TopMost;
        }

        /// <summary>
        /// Closes Form
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Arguments</param>
        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which turns it into a hide; the menu text is "&Hide" for
            // this reason.
            this.Close();
        }

        /// <summary>
        /// Toogle Form Topmost Status
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Arguments</param>
        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The helper flips the form's TopMost and updates the menu item's state.
            DRStaticMethods.ControlOperations.ToggleFormTopmost(this, this.topmostToolStripMenuItem);
        }

        /// <summary>
        /// Pin form to parent
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Arguments</param>
        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            // The startup code clicks this item once, so the form starts out pinned to the main
            // form.
            DRStaticMethods.ControlOperations.PinFormToParent(this, this.drMainForm, this.drToolStripMenuItemClassPinFormToParent);
        }

        /// <summary>
        /// Toggle tooltip display
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Arguments</param>
        private void drToolStripMenuItemClassHideToolTips_Click(object sender, EventArgs e)
        {
            // The checked state is flipped first, and the two lines below read the new value.
            // Example: unchecked becomes checked, the list's ShowItemToolTips becomes false, and
            // the tree copies that false.
            this.drToolStripMenuItemClassHideToolTips.Checked = !this.drToolStripMenuItemClassHideToolTips.Checked;
            // Tooltips are shown when the item is not checked, because the item means "hide".
            this.drListViewExClassRemoteSystemDevicesList.ShowItemToolTips = !this.drToolStripMenuItemClassHideToolTips.Checked;
            // The tree mirrors the list, so both views always agree.
            this.drTreeViewExClassRemoteSystemDevicesTree.ShowNodeToolTips = this.drListViewExClassRemoteSystemDevicesList.ShowItemToolTips;
        }

        /// <summary>
        /// Simply call Get Remote System Info method
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drToolStripMenuItemClassGetRemoteDevicesInformation_Click(object sender, EventArgs e)
        {
            // Same entry point as the button and the Enter key; the F5 shortcut on this item also
            // leads here.
            this.GetRemoteSystemInformation();
        }

        /// <summary>
        /// Simply close form
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drButtonClassHide_Click(object sender, EventArgs e)
        {
            // Escape reaches this handler as well, because this button is the form's CancelButton;
            // the close then becomes a hide.
            this.Close();
        }

        /// <summary>
        /// Enables or disables input methods based on connection type radiobutton selection
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drRadioButtonClassConnectAsCurrentUser_CheckedChanged(object sender, EventArgs e)
        {
            // Only the current-user radio button has this handler. Since both radio buttons change
            // together, it fires on every switch between them.
            this.drLabelClassUserName.Enabled = !this.drRadioButtonClassConnectAsCurrentUser.Checked;
            // Each line copies the previous control's state, so all four controls share one value:
            // enabled exactly when "connect as different user" is selected.
            this.drLabelClassPassword.Enabled = this.drLabelClassUserName.Enabled;
            this.drTextBoxClassUserName.Enabled = this.drLabelClassPassword.Enabled;
            this.drTextBoxClassUserPassword.Enabled = this.drTextBoxClassUserName.Enabled;
        }

        /// <summary>
        /// Simply calls method to query Remote System
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drButtonClassGetRemoteDevices_Click(object sender, EventArgs e)
        {
            // The button is disabled while a query runs and is enabled again by the worker's
            // finally block.
            this.GetRemoteSystemInformation();
        }

        /// <summary>
        /// Writes a message to the progress box in a thread safe way
        /// </summary>
        /// <param name="messageText">Message text to write</param>
        private void WriteProgressMessage(string messageText)
        {
            // AppendText is called by name through the helper, which lets both the UI thread and
            // the worker write to the log. Each entry is DateTime.Now in the current culture's
            // format, then "::", then the text and a newline.
            DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafe(this.drRichTextBoxExClassOperationsLog, "AppendText", new object[] { DateTime.Now.ToString() + "::" + messageText + Environment.NewLine }, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod);
        }

        /// <summary>
        /// Toggles on and off the gridlines display in the list view
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drToolStripMenuItemClassGridlines_Click(object sender, EventArgs e)
        {
            // A chained assignment: the item's Checked is flipped, and the same new value is
            // assigned to GridLines.
            this.drListViewExClassRemoteSystemDevicesList.GridLines = this.drToolStripMenuItemClassGridlines.Checked = !this.drToolStripMenuItemClassGridlines.Checked;
        }

        /// <summary>
        /// Handles the event when new item in Found Devices List is selected. We
        /// display the selected value in the object description
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drListViewExClassRemoteSystemDevicesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off. When the selection moves from one row to another, the event
                // can fire while nothing is selected, and that case clears the grid.
                if (this.drListViewExClassRemoteSystemDevicesList.SelectedItems.Count == 1)
                {
                    // The row's Tag holds the device object that the worker stored when it built
                    // the row.
                    this.drReadOnlyPropertyGridClassSelectedDevice.SelectedObject = this.drListViewExClassRemoteSystemDevicesList.SelectedItems[0].Tag;
                }
                else
                {
                    this.drReadOnlyPropertyGridClassSelectedDevice.SelectedObject = null;
                }
            }
            catch
            {
                // Any failure while reading the selection clears the grid rather than leaving a
                // stale object in it.
                this.drReadOnlyPropertyGridClassSelectedDevice.SelectedObject = null;
            }
        }

        /// <summary>
        /// Shows form for advanced WQL/WMI queries
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drButtonClassAdvancedWMIQuery_Click(object sender, EventArgs e)
        {
            // Only a name that is blank after trimming is rejected. The untrimmed text is what
            // gets passed on below.
            if (this.drTextBoxClassRemoteSystem.Text.Trim().Length == 0)
            {
                DRMessageBoxClass.Show("Please specify a target remote machine first!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.drTextBoxClassRemoteSystem.Focus();
                return;
            }
            // The query form is a single instance owned by the main form; each click points it at
            // the current target machine.
            this.drMainForm.DRWMIWQLQueryInterfaceForm.TargetRemoteMachine = this.drTextBoxClassRemoteSystem.Text;
            // Calling Show on the form when it is already visible just leaves it open, with the
            // new target already set.
            this.drMainForm.DRWMIWQLQueryInterfaceForm.Show();
        }

        /// <summary>
        /// Handles the event when new item in Found Devices Tree is selected. We
        /// display the selected value in the object description
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drTreeViewExClassRemoteSystemDevicesTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The Tag can be a device class, the OS information object, a device, or null for a
            // root whose OS query failed.
            try
            {
                if (this.drTreeViewExClassRemoteSystemDevicesTree.SelectedNode != null)
                {
                    // A root with a null Tag leaves the grid empty.
                    this.drReadOnlyPropertyGridClassSelectedDevice.SelectedObject = this.drTreeViewExClassRemoteSystemDevicesTree.SelectedNode.Tag;
                }
                else
                {
                    this.drReadOnlyPropertyGridClassSelectedDevice.SelectedObject = null;
                }
            }
            catch
            {
                // Failures clear the grid, as in the list handler.
                this.drReadOnlyPropertyGridClassSelectedDevice.SelectedObject = null;
            }
        }

        /// <summary>
        /// Create structure for WMI Connection queries
        /// </summary>
        private void GetRemoteSystemInformation()
        {
            // The check of the flag and the setting of the flag before the thread starts both
            // happen inside one lock on this form.
            lock (this)
            {
                //check for some weirdos
                if (this.IsWMIRequestRunning == true)
                {
                    // Refuses the request; the running worker and the views are left untouched.
                    DRMessageBoxClass.Show("Could not start hardware information request, because another one is still running. Please wait for its completion first.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //static stuff
                DRDataStructures.WMITargetConnectionOptions wmiTargetConnectionOptions = new DRDataStructures.WMITargetConnectionOptions();
                // All three values are trimmed, so leading and trailing spaces are removed from
                // the password as well.
                wmiTargetConnectionOptions.RemoteMachine = this.drTextBoxClassRemoteSystem.Text.Trim();
                wmiTargetConnectionOptions.Username = this.drTextBoxClassUserName.Text.Trim();
                wmiTargetConnectionOptions.Password = this.drTextBoxClassUserPassword.Text.Trim();
                
                //start connection if all is ok
                try
                {
                    //check name is there
                    if (string.IsNullOrEmpty(wmiTargetConnectionOptions.RemoteMachine))
                    {
                        // Focus is moved back to the machine name box. Nothing has been cleared at
                        // this point, so the previous results remain.
                        DRMessageBoxClass.Show("The computer name is either wrong or missing. Please specify a valid computername first!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.drTextBoxClassRemoteSystem.Focus();
                        return;
                    }
                    else
                        if (this.drRadioButtonClassConnectAsCurrentUser.Checked == true)
                        {
                            // For the current-user mode, null credentials are passed on to the WMI
                            // helpers, whatever the textboxes contain.
                            wmiTargetConnectionOptions.Username = null;
                            wmiTargetConnectionOptions.Password = null;
                        }
                        else if (string.IsNullOrEmpty(wmiTargetConnectionOptions.Username))
                        {
                            // Only the username is required; an empty password is accepted.
                            DRMessageBoxClass.Show("Empty usernames are not allowed for remote connections.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.drTextBoxClassUserName.Focus();
                            return;
                        }

                    //dispose somethings
                    DRStaticMethods.GraphicsOperations.DisposeImageListImages(this.drTreeViewExClassRemoteSystemDevicesTree.ImageList);
                    // Releases the images of the previous run before the views receive a fresh
                    // copy below.
                    DRStaticMethods.GraphicsOperations.DisposeImageListImages(this.drListViewExClassRemoteSystemDevicesList.SmallImageList);

                    //change GUI
                    this.drTreeViewExClassRemoteSystemDevicesTree.ImageList = DRStaticMethods.GraphicsOperations.CloneImageList(this.drMainForm.imageListDRDeviceClassImages);
                    // Both views share one ImageList instance, which is why each run releases it
                    // and replaces it.
                    this.drListViewExClassRemoteSystemDevicesList.SmallImageList = this.drTreeViewExClassRemoteSystemDevicesTree.ImageList;
                    // Redrawing is suspended on the UI thread here. The matching EndUpdate calls
                    // happen in the worker's finally block, or in the catch below if the thread
                    // never starts.
                    this.drListViewExClassRemoteSystemDevicesList.BeginUpdate();
                    this.drTreeViewExClassRemoteSystemDevicesTree.BeginUpdate();
                    // Clears the old results before any new node or row is added.
                    this.drListViewExClassRemoteSystemDevicesList.Items.Clear();
                    this.drTreeViewExClassRemoteSystemDevicesTree.Nodes.Clear();
                    // A marquee progress bar signals that a query is running; it is hidden again
                    // when the query ends.
                    this.toolStripProgressBarRemoteProcessQueryProgress.Enabled = true;
                    this.toolStripProgressBarRemoteProcessQueryProgress.Visible = true;
                    // Disabling both the button and the menu item keeps the user from starting
                    // another query; they are enabled again in the worker's finally block or in
                    // the catch below.
                    this.drButtonClassGetRemoteDevices.Enabled = false;
                    this.drToolStripMenuItemClassGetRemoteDevicesInformation.Enabled = false;
                    this.toolStripStatusLabelRemoteSystemInfo.Text = "-";
                    this.toolStripStatusLabelFoundDevicesInfo.Text = "-";
                    this.drReadOnlyPropertyGridClassSelectedDevice.SelectedObject = null;
                    // Shows "Querying ..." in all four OS fields. The fields keep this text if the
                    // worker stops before it reads the OS information.
                    this.SetUIInformation("Querying ...");

                    //start thread
                    this.WriteProgressMessage("Starting query on remote machine named \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ...");
                    // Set at the last moment before the thread is created, while the lock is still
                    // held.
                    this.IsWMIRequestRunning = true;
                    Thread threadQueryWMI = new Thread(this.GetRemoteSystemInformationThread);
                    // As a background thread, the worker does not keep the process alive when the
                    // application exits.
                    threadQueryWMI.IsBackground = true;
                    threadQueryWMI.Name = "threadRemoteComputerInformationQueryThread";
                    // The options object is passed as the thread's parameter, and the worker casts
                    // it back to its type.
                    threadQueryWMI.Start(wmiTargetConnectionOptions);
                }
                catch (Exception exc)
                {
                    // Undoes the UI changes above when starting the thread fails, mirroring the
                    // worker's finally block.
                    this.toolStripProgressBarRemoteProcessQueryProgress.Enabled = false;
                    this.toolStripProgressBarRemoteProcessQueryProgress.Visible = false;
                    this.SetUIInformation("Failed");
                    this.WriteProgressMessage("Error querying remote machine named \"" + wmiTargetConnectionOptions.RemoteMachine + "\". Reason: " + exc.Message);
                    this.toolStripStatusLabelRemoteSystemInfo.Text = "-";
                    this.toolStripStatusLabelFoundDevicesInfo.Text = "-";
                    this.drButtonClassGetRemoteDevices.Enabled = true;
                    this.drToolStripMenuItemClassGetRemoteDevicesInformation.Enabled = true;
                    this.drListViewExClassRemoteSystemDevicesList.EndUpdate();
                    this.drTreeViewExClassRemoteSystemDevicesTree.EndUpdate();
                    // Cleared here because no worker exists to clear it.
                    this.IsWMIRequestRunning = false;
                }
            }
        }

        /// <summary>
        /// Connects to the remote system and enumerates devices
        /// </summary>
        /// <param name="parameters">Parameters of type: WMITargetConnectionOptions</param>
        private void GetRemoteSystemInformationThread(object parameters)
        {
            //Convert
            DRDataStructures.WMITargetConnectionOptions wmiTargetConnectionOptions = (DRDataStructures.WMITargetConnectionOptions)parameters;
            // A single exception holder passed by reference to each probe and query helper. After
            // a helper reports failure, its Message is written to the log.
            Exception exc = null;
            try
            {
                // Logged from the worker thread; the log helper hands the write to the log
                // control.
                this.WriteProgressMessage("Query on remote machine named \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... started");

                //Check if Network connectivity available
                if (DRStaticMethods.NetworkingOperations.IsComputerNameOrIPLocalIdentifierSync(wmiTargetConnectionOptions.RemoteMachine) != DRDataStructures.TriStateResult.True)
                {
                    // This block runs when the helper does not answer True for "local name", so
                    // both False and Unknown trigger the probes.
                    this.WriteProgressMessage("Probing for network connectivity state ...");
                    // The result is an enum; only NONE stops the query.
                    DRWin32API.InternetConnectionStates internetConnectionState = DRStaticMethods.NetworkingOperations.IsNetworkConnectionAvailable();
                    if (internetConnectionState == DRWin32API.InternetConnectionStates.NONE)
                    {
                        this.WriteProgressMessage("Probing for network connectivity state ... finished. No active network connections available. Aborting operation! Make sure you have at least one active network connection."); ;
                        // The return still runs the finally block, so the buttons come back, but
                        // the views stay empty and the OS fields keep "Querying ...".
                        return;
                    }
                    else
                    {
                        this.WriteProgressMessage("Probing for network connectivity state ... finished. Connection state is: " + internetConnectionState.ToString());

                        //If connection type available it is still unknown whether we have an activated firewall
                        if (DRStaticData.WindowsEnvironment.IsWindowsW2K == false)
                        {
                            // The empty catch keeps a failing firewall probe from aborting the
                            // query. The probe is skipped entirely when IsWindowsW2K is set.
                            try
                            {
                                DRDataStructures.TriStateResult firewallState = DRDataStructures.TriStateResult.Unknown;
                                List<string> firewallApplicationDisplayNameList;
                                this.WriteProgressMessage("Probing for local Firewalls and Status ...");
                                // The return value tells whether the probe itself worked.
                                // firewallState and the name list are only read when it is true.
                                bool status = DRStaticMethods.WindowsInformation.IsLocalFirewallActivated(out firewallState, out firewallApplicationDisplayNameList, ref exc);
                                this.WriteProgressMessage("Probing for local Firewalls and Status ... finished.");

                                // When the probe fails, its exception is reported through exc.
                                if (status == false)
                                {
                                    this.WriteProgressMessage("Firewall Status is Unknown due to some error. Reason: " + exc.Message);
                                }
                                else
                                {
                                    switch (firewallState)
                                    {
                                        case DRDataStructures.TriStateResult.False:
                                            this.WriteProgressMessage("All Firewalls are either disabled or did not report their state to the operating system properly.");
                                            break;
                                        case DRDataStructures.TriStateResult.True:
                                            // Joins the names of the active firewalls with commas
                                            // for the log line.
                                            this.WriteProgressMessage("Attention: There are running and activated Firewalls reported on your system. Active Firewalls: " + DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(firewallApplicationDisplayNameList.ToArray(), ","));
                                            break;
                                        case DRDataStructures.TriStateResult.Unknown:
                                            this.WriteProgressMessage("Firewall Status is Unknown.");
                                            break;
                                    }
                                }
                            }
                            catch { }
                        }
                    }

                    //check that port 445 (DCOM) is available
                    this.WriteProgressMessage("Probing for DCOM port 445 on remote machine named \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ...");
                    // The result is only logged: False and Unknown do not stop the query, and the
                    // WMI calls below are tried anyway.
                    DRDataStructures.TriStateResult result = DRStaticMethods.NetworkingOperations.IsRemotePortAvailableSync(wmiTargetConnectionOptions.RemoteMachine, 445, System.Net.Sockets.ProtocolType.Tcp, ref exc);
                    if (result == DRDataStructures.TriStateResult.True)
                    {
                        this.WriteProgressMessage("Probing for DCOM port 445 on remote machine named \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... finished. Is port available: " + result.ToString());
                    }
                    else
                    {
                        // Any result other than True lands here and logs the message from exc.
                        this.WriteProgressMessage("Probing for DCOM port 445 on remote machine named \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... finished. Port is inavailable. Reason: " + exc.Message);
                    }
                }

                //Get Operating System Information via WMI / DCOM
                this.WriteProgressMessage("Requesting remote system Operating System information from \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... please wait ...");
                // Stays null when the OS request fails; the root node's Tag then stays null as
                // well.
                DRWin32API.Win32_OperatingSystemEssential remoteOSVersionInfo = null;
                // Uses the same machine name and credentials as the device query below.
                if (DRStaticMethods.OperatingSystemInformation.GetOperatingSystemInformationWMI(wmiTargetConnectionOptions.RemoteMachine, wmiTargetConnectionOptions.Username, wmiTargetConnectionOptions.Password, out remoteOSVersionInfo, ref exc) == true)
                {
                    this.WriteProgressMessage("Requesting remote system Operating System information from \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... success.");
                    // An empty CSDVersion is replaced inside the returned object itself, so both
                    // the textbox and the root node's property grid show the placeholder.
                    if (string.IsNullOrEmpty(remoteOSVersionInfo.CSDVersion))
                    {
                        remoteOSVersionInfo.CSDVersion = "[No Service Pack]";
                    }
                    // Each field is set by property name through the wrapper, because this code
                    // runs on the worker thread.
                    this.SetControlValueThreadSafe(this.drTextBoxClassOperatingSystem, "Text", remoteOSVersionInfo.Caption);
                    // Version followed by the architecture. Example: Version "6.1.7601" with
                    // OSArchitecture "64-bit" gives "6.1.7601 (64-bit)".
                    this.SetControlValueThreadSafe(this.drTextBoxClassOperatingSystemVersion, "Text", remoteOSVersionInfo.Version + " " + this.GetRemoteOSArchitecture(remoteOSVersionInfo));
                    this.SetControlValueThreadSafe(this.drTextBoxClassServicePack, "Text", remoteOSVersionInfo.CSDVersion);
                    this.SetControlValueThreadSafe(this.drTextBoxClassSystemDirectory, "Text", remoteOSVersionInfo.SystemDirectory);
                    // The status bar shows the machine name only after a successful OS query.
                    this.SetControlValueThreadSafe(this.toolStripStatusLabelRemoteSystemInfo, "Text", wmiTargetConnectionOptions.RemoteMachine);
                }
                else
                {
                    // A failed OS query is not fatal: the four fields show "Failed" and the device
                    // query still runs.
                    this.SetUIInformation("Failed");
                    this.WriteProgressMessage("Requesting remote system Operating System information from \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... failed. Reason: " + exc.Message);
                }

                //Get Device List via WMI / DCOM
                List<DRWin32API.Win32_PnPEntityEssential> win32_PnPEntityUnmanagedList = null;
                // The device list is the data that both views below are built from.
                this.WriteProgressMessage("Requesting remote system Hardware information from \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ...");
                object remoteDevicesCollection = null;
                // The collection comes back as object and is cast to the device list type below.
                if (DRStaticMethods.DeviceOperations.GetRemoteSystemDevicesWMI(wmiTargetConnectionOptions.RemoteMachine, wmiTargetConnectionOptions.Username, wmiTargetConnectionOptions.Password, false, out remoteDevicesCollection, ref exc) == true)
                {
                    // An 'as' cast, so the variable is null if the collection has a different
                    // type.
                    win32_PnPEntityUnmanagedList = remoteDevicesCollection as List<DRWin32API.Win32_PnPEntityEssential>;
                    this.WriteProgressMessage("Requesting remote system Hardware information from \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... success.");
                    this.WriteProgressMessage("Total Devices found on \"" + wmiTargetConnectionOptions.RemoteMachine + "\": " + win32_PnPEntityUnmanagedList.Count.ToString());
                    // The count goes to the status bar before the views are built.
                    this.SetControlValueThreadSafe(this.toolStripStatusLabelFoundDevicesInfo, "Text", win32_PnPEntityUnmanagedList.Count.ToString());
                }
                else
                {
                    // Without a device list nothing can be shown. The return lets the finally
                    // block restore the controls, and the device count stays "-".
                    this.WriteProgressMessage("Requesting remote system Hardware information from \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... failed. Reason: " + exc.Message);
                    return;
                }

                //Show in GUI
                this.WriteProgressMessage("Generating devices view, please wait, ...");
                // The root is named and labelled with the trimmed machine name exactly as the user
                // entered it.
                TreeNode rootNode = new TreeNode(wmiTargetConnectionOptions.RemoteMachine);
                rootNode.Name = wmiTargetConnectionOptions.RemoteMachine;
                // The image key is the local machine name rather than the remote one, so the root
                // shows whatever image the clone holds under that key.
                rootNode.ImageKey = DRStaticData.WindowsEnvironment.MachineName;
                // Holding the OS object lets the property grid and the double-click handler treat
                // the root like a class node.
                rootNode.Tag = remoteOSVersionInfo;
                ListViewItem lviDevice;
                // Reused for every device in both loops; it holds the normalised class guid string
                // of the current device.
                string strDevicePNPClassGuid = string.Empty;
                // Records the class guid strings already given a node, so each distinct guid
                // creates exactly one class node. Contains compares strings exactly, including
                // case.
                List<string> itemsAlreadyAdded = new List<string>();
                ListView.ListViewItemCollection itemsCollection = new ListView.ListViewItemCollection(this.drListViewExClassRemoteSystemDevicesList);
                //Loop on all items to get all available device classes first
                foreach (DRWin32API.Win32_PnPEntityEssential win32_PnPEntityUnmanaged in win32_PnPEntityUnmanagedList)
                {
                    //if Class Guid is empty or null create new NULL Guid
                    if (win32_PnPEntityUnmanaged.ClassGuid == null)
                    {
                        // Devices without a ClassGuid are grouped under Guid.Empty, so they still
                        // get a class node.
                        strDevicePNPClassGuid = Guid.Empty.ToString();
                    }
                    else
                    {
                        // The braces are stripped, leaving the bare hyphenated form that new Guid
                        // accepts and that Guid.ToString produces.
                        strDevicePNPClassGuid = win32_PnPEntityUnmanaged.ClassGuid.Replace("{", string.Empty).Replace("}", string.Empty);
                    }

                    // new Guid throws on a malformed string. That exception reaches the outer
                    // catch and ends the building of the views.
                    string strDevicePNPClassName = DRStaticMethods.DeviceOperations.GetDeviceClassNameFromGuid(new Guid(strDevicePNPClassGuid));

                    if (itemsAlreadyAdded.Contains(strDevicePNPClassGuid) == false)
                    {
                        // Added before the unknown-class substitution below, so the list keeps the
                        // device's own guid string.
                        itemsAlreadyAdded.Add(strDevicePNPClassGuid);
                        DRWin32API.Win32_DeviceClass win32_DeviceClass = new DRWin32API.Win32_DeviceClass();
                        Guid guidclass = Guid.Empty;
                        try { guidclass = new Guid(strDevicePNPClassGuid); }
                        catch { guidclass = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid; }
                        // The node's data comes from lookups by guid: the class name and the
                        // friendly name shown as the node text.
                        win32_DeviceClass.DeviceClassName = strDevicePNPClassName;
                        win32_DeviceClass.DeviceClassFriendlyName = DRStaticMethods.DeviceOperations.GetDeviceClassFriendlyNameFromGuid(guidclass);
                        // DeviceClassGuid keeps the device's own guid even when the node key is
                        // changed below. The second loop matches on this value.
                        win32_DeviceClass.DeviceClassGuid = guidclass;
                        if (win32_DeviceClass.DeviceClassName == "UnknownClass")
                        {
                            // An unknown class swaps the key and image key to the unknown-device
                            // guid; the node's data keeps the original guid.
                            strDevicePNPClassGuid = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid.ToString();
                        }
                        TreeNode childNodeWithName = null;
                        // The arguments are key, text, image key and selected image key, so the
                        // image stays the same when the node is selected.
                        childNodeWithName = rootNode.Nodes.Add(strDevicePNPClassGuid, win32_DeviceClass.DeviceClassFriendlyName, strDevicePNPClassGuid, strDevicePNPClassGuid);
                        childNodeWithName.Tag = win32_DeviceClass;
                        // The tooltip lists the class object's properties through a helper.
                        childNodeWithName.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(win32_DeviceClass, false);
                        // DoEvents pumps messages for this form while the tree is built, even
                        // though the worker thread is the one running here.
                        // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                        // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                        if (Application.MessageLoop) Application.DoEvents();
                    }


                    // Every device gets one list row in this first loop, whether or not its class
                    // node already existed.
                    lviDevice = DRStaticMethods.ListViewOperations.CreateListViewItemFromObjectPropertyValues((new object[] { win32_PnPEntityUnmanaged }), string.Empty, win32_PnPEntityUnmanaged, DRStaticData.WindowsEnvironment.Win32ErrorMessages.REQUESTED_INFO_NOT_AVAILABLE_2139, true, ",", true);
                    // Same image rule as the class node: unknown classes use the unknown-device
                    // guid as their image key.
                    if (strDevicePNPClassName == "UnknownClass")
                    {
                        lviDevice.ImageKey = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid.ToString();
                    }
                    else
                    {
                        lviDevice.ImageKey = strDevicePNPClassGuid;
                    }
                    // The row carries the device's properties as a tooltip and the device itself
                    // as its Tag, which the selection and double-click handlers read.
                    lviDevice.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(win32_PnPEntityUnmanaged, false);
                    lviDevice.Tag = win32_PnPEntityUnmanaged;
                    // Rows are handed to the list one by one during the loop, whereas the tree is
                    // built detached and attached only at the end.
                    this.AddListViewItemToListViewThreadSafe(this.drListViewExClassRemoteSystemDevicesList, lviDevice);
                    // Pumps messages between rows, under the condition explained at the class-node
                    // step above.
                    if (Application.MessageLoop) Application.DoEvents();
                }

                //Add all items on second loop in order to have really all possible device classes in tree view
                foreach (DRWin32API.Win32_PnPEntityEssential win32_PnPEntityUnmanaged in win32_PnPEntityUnmanagedList)
                {
                    //if Class Guid is empty or null create new NULL Guid
                    if (win32_PnPEntityUnmanaged.ClassGuid == null)
                    {
                        // This normalisation must stay identical to the first loop's, or devices
                        // will not find their class node.
                        strDevicePNPClassGuid = Guid.Empty.ToString();
                    }
                    else
                    {
                        strDevicePNPClassGuid = win32_PnPEntityUnmanaged.ClassGuid.Replace("{", string.Empty).Replace("}", string.Empty);
                    }

                    // Repeats the class-name lookup for the image choice below; a malformed guid
                    // would already have ended the first loop.
                    string strDevicePNPClassName = DRStaticMethods.DeviceOperations.GetDeviceClassNameFromGuid(new Guid(strDevicePNPClassGuid));

                    // Scans every class node for each device, about devices × classes comparisons.
                    // Example: 200 devices in 25 classes give 5000 comparisons, with a message
                    // pump after each one.
                    foreach (TreeNode childNode in rootNode.Nodes)
                    {
                        // Only class nodes have been added under the root, so this Tag is always a
                        // device class object.
                        DRWin32API.Win32_DeviceClass win32_DeviceClass = childNode.Tag as DRWin32API.Win32_DeviceClass;
                        // Compares without regard to case, against the guid the node keeps.
                        // Unknown-class devices therefore still match the node created for their
                        // own guid.
                        if (string.Compare(win32_DeviceClass.DeviceClassGuid.ToString(), strDevicePNPClassGuid, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // The label is the Description, or the fixed unknown-device text when
                            // the Description is empty.
                            string strDescription = win32_PnPEntityUnmanaged.Description;
                            if (string.IsNullOrEmpty(strDescription) == true)
                            {
                                strDescription = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceString;
                            }
                            // The Caption is appended in brackets when it is present and differs
                            // from the Description, ignoring case. Example: Description "USB Input
                            // Device" with Caption "HID Keyboard" gives "USB Input Device [HID
                            // Keyboard]". A null Description with a Caption gives the
                            // unknown-device text followed by the bracketed Caption.
                            if (string.IsNullOrEmpty(win32_PnPEntityUnmanaged.Caption) == false && string.Compare(win32_PnPEntityUnmanaged.Description, win32_PnPEntityUnmanaged.Caption, StringComparison.InvariantCultureIgnoreCase) != 0)
                            {
                                strDescription = strDescription + " [" + win32_PnPEntityUnmanaged.Caption + "]";
                            }
                            // Device nodes are added without a key, so only class nodes can be
                            // found by name.
                            TreeNode childNodeWithData = childNode.Nodes.Add(strDescription);
                            childNodeWithData.Tag = win32_PnPEntityUnmanaged;
                            childNodeWithData.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(win32_PnPEntityUnmanaged, false);
                            // Same image rule as the list rows, so a device looks the same in both
                            // views.
                            if (strDevicePNPClassName == "UnknownClass")
                            {
                                childNodeWithData.ImageKey = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid.ToString();
                            }
                            else
                            {
                                childNodeWithData.ImageKey = strDevicePNPClassGuid;
                            }
                            // Keeps the icon unchanged when the node is selected.
                            childNodeWithData.SelectedImageKey = childNodeWithData.ImageKey;
                        }
                        // Runs once per comparison, not once per device, because it sits inside
                        // the inner loop.
                        if (Application.MessageLoop) Application.DoEvents();
                    }
                }

                //Expand root node only
                rootNode.Expand();
                
                //Fill in the GUI
                this.SetControlValueThreadSafe(this.drTreeViewExClassRemoteSystemDevicesTree, "SelectedNode", rootNode);
                // The fully built tree is attached in one call, through the wrapper that hands it
                // to the tree's thread.
                this.AddNodeToTreeViewThreadSafe(this.drTreeViewExClassRemoteSystemDevicesTree, rootNode);

                //Done
                this.WriteProgressMessage("Generating devices view, please wait, ... done.");
            }
            catch (Exception exception)
            {
                // Any unexpected exception marks the OS fields as failed. List rows that were
                // already added stay visible.
                this.SetUIInformation("Failed. No Information available");
                this.WriteProgressMessage("Error querying remote machine named \"" + wmiTargetConnectionOptions.RemoteMachine + "\". Reason: " + exception.ToString());
                this.SetControlValueThreadSafe(this.toolStripStatusLabelRemoteSystemInfo, "Text", "-");
                this.SetControlValueThreadSafe(this.toolStripStatusLabelFoundDevicesInfo, "Text", "-");
                // Clears the property grid through the wrapper, since this code runs on the worker
                // thread.
                this.SetControlValueThreadSafe(this.drReadOnlyPropertyGridClassSelectedDevice, "SelectedObject", null);
            }
            finally
            {
                // Runs after success, after the early returns and after exceptions, so the
                // controls always come back.
                this.SetControlValueThreadSafe(this.drButtonClassGetRemoteDevices, "Enabled", true);
                this.SetControlValueThreadSafe(this.drToolStripMenuItemClassGetRemoteDevicesInformation, "Enabled", true);
                this.SetControlValueThreadSafe(this.toolStripProgressBarRemoteProcessQueryProgress, "Enabled", false);
                this.SetControlValueThreadSafe(this.toolStripProgressBarRemoteProcessQueryProgress, "Visible", false);
                // Matches the BeginUpdate calls made on the UI thread when the query started.
                this.InvokeMethodThreadSafeNoParams(this.drListViewExClassRemoteSystemDevicesList, "EndUpdate");
                this.InvokeMethodThreadSafeNoParams(this.drTreeViewExClassRemoteSystemDevicesTree, "EndUpdate");
                this.WriteProgressMessage("Query on remote machine named \"" + wmiTargetConnectionOptions.RemoteMachine + "\" ... finished.");
                // Cleared last, after the UI has been restored, so a new query can only start
                // against a settled form.
                this.IsWMIRequestRunning = false;
            }
        }

        /// <summary>
        /// Retrieve Architecture 32bit or 64 bit of target system based on OSVersion.Version and OSVersion.MaxProcessMemorySize
        /// </summary>
        /// <param name="remoteOSVersionInfo">OSVersion object</param>
        /// <returns>The reported architecture for version 6 and later, else "(32-bit)" or "(64-bit)"; "(Unknown Type)" on failure</returns>
        private string GetRemoteOSArchitecture(DRWin32API.Win32_OperatingSystemEssential remoteOSVersionInfo)
        {
            // Any failure, such as a null or unparsable version string, makes the method return
            // "(Unknown Type)".
            try
            {
                // new Version needs at least major.minor. Example: "5.1.2600" gives Major 5.
                Version version = new Version(remoteOSVersionInfo.Version);
                if (version.Major >= 6)
                {
                    // For major version 6 and above, the OSArchitecture text reported by the
                    // remote machine is shown in parentheses.
                    return "(" + remoteOSVersionInfo.OSArchitecture + ")";
                }

                // Older versions are decided by this threshold. Example: 2097024 is below it,
                // giving "(32-bit)"; 8589934464 is not, giving "(64-bit)".
                if (remoteOSVersionInfo.MaxProcessMemorySize < 4194048)
                {
                    return "(32-bit)";
                }
                else
                {
                    return "(64-bit)";
                }
            }
            catch
            {
                return "(Unknown Type)";
            }
        }

        /// <summary>
        /// Small wrapper around main implementation
        /// </summary>
        /// <param name="targetTreeView">Reference to the target TreeView</param>
        /// <param name="treeNode">TreeNode to Add</param>
        private void AddNodeToTreeViewThreadSafe(TreeView targetTreeView, TreeNode treeNode)
        {
            // Wrappers like this one keep the worker's call sites short; the helper they call
            // passes the work to the control's thread.
            DRStaticMethods.TreeViewOperations.AddNodeToTreeViewThreadSafe(targetTreeView, treeNode);
        }

        /// <summary>
        /// Small wrapper around main implementation
        /// </summary>
        /// <param name="targetListView">Reference to the target ListView</param>
        /// <param name="listViewItem">ListViewItem to Add</param>
        private void AddListViewItemToListViewThreadSafe(ListView targetListView, ListViewItem listViewItem)
        {
            // The worker calls this once per device row.
            DRStaticMethods.ListViewOperations.AddListViewItemToListViewThreadSafe(targetListView, listViewItem);
        }

        /// <summary>
        /// Small wrapper around main implementation
        /// </summary>
        /// <param name="targetControl">The Control</param>
        /// <param name="methodName">Method to invoke</param>
        /// <returns>Method return value as object</returns>
        private object InvokeMethodThreadSafeNoParams(Control targetControl, string methodName)
        {
            // Used by the worker's finally block to call EndUpdate on both views by name.
            return DRStaticMethods.ControlOperations.InvokeMethodThreadSafeNoParams(targetControl, methodName);
        }

        /// <summary>
        /// Small wrapper around main implementation
        /// </summary>
        /// <param name="targetControl">The Control</param>
        /// <param name="valueName">Name of the value</param>
        /// <param name="valueToSet">Value to set</param>
        private void SetControlValueThreadSafe(object targetControl, string valueName, object valueToSet)
        {
            // The target is typed as object because status bar labels are not Controls but are set
            // the same way.
            DRStaticMethods.ControlOperations.SetControlValueThreadSafe(targetControl, valueName, valueToSet);
        }

        /// <summary>
        /// Sets the used textboxes in the Remote System Information Groupbox
        /// to fold given string
        /// </summary>
        /// <param name="informationString">String to repeat</param>
        private void SetUIInformation(string informationString)
        {
            // Writes the same text into all four OS fields, for placeholders such as "Querying
            // ..." and "Failed".
            this.SetControlValueThreadSafe(this.drTextBoxClassOperatingSystem, "Text", informationString);
            this.SetControlValueThreadSafe(this.drTextBoxClassOperatingSystemVersion, "Text", informationString);
            this.SetControlValueThreadSafe(this.drTextBoxClassServicePack, "Text", informationString);
            this.SetControlValueThreadSafe(this.drTextBoxClassSystemDirectory, "Text", informationString);
        }

        /// <summary>
        /// Calls find method in the hardware list
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void drToolStripMenuItemClassFind_Click(object sender, EventArgs e)
        {
            // Find (also F3) goes to whichever tab is active. Only the two known tabs are handled;
            // any other selection does nothing.
            if (this.drTabControlClassDevicesTreeAndList.SelectedTab == this.drTabPageClassRemoteDevicesTree)
            {
                this.drTreeViewExClassRemoteSystemDevicesTree.ShowFindForm();
            }
            else if (this.drTabControlClassDevicesTreeAndList.SelectedTab == this.drTabPageClassRemoteDevicesList)
            {
                this.drListViewExClassRemoteSystemDevicesList.ShowFindForm();
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the drTextBoxClassRemoteSystem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void drTextBoxClassRemoteSystem_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer wires this handler to the machine, username and password boxes, so
            // Enter in any of them starts a query.
            if (e.KeyCode == Keys.Enter)
            {
                this.GetRemoteSystemInformation();
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the drTextBoxClassRemoteSystem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void drTextBoxClassRemoteSystem_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the carriage return as handled, so the textbox does not process it after
            // KeyDown has already started the query.
            if (e.KeyChar == ((char)13))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the drListViewExClassRemoteSystemDevicesList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void drListViewExClassRemoteSystemDevicesList_DoubleClick(object sender, EventArgs e)
        {
            // The helper shows the details of the double-clicked row, using this form as the
            // message box owner.
            DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(this.drListViewExClassRemoteSystemDevicesList, this);
        }

        /// <summary>
        /// Handles the Click event of the drButtonClassBrowseForComputer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void drButtonClassBrowseForComputer_Click(object sender, EventArgs e)
        {
            // Opened modally. A machine picked with OK only fills the textbox; the query still has
            // to be started separately.
            DRBrowseForComputersForm drBrowseForComputersForm = new DRBrowseForComputersForm();
            if (drBrowseForComputersForm.ShowDialog(this) == DialogResult.OK)
            {
                this.drTextBoxClassRemoteSystem.Text = drBrowseForComputersForm.SelectedComputer;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it exists; base.Dispose then releases the form and
            // its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRRemoteSystemDevicesForm));
            this.drMenuStripClassMainMenu = new DeviceRemover.Classes.DRMenuStripClass();
            this.drToolStripMenuItemClassFile = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassClose = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.editDrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassFind = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassView = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.topmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassGridlines = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassHideToolTips = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.toolStripSeparator1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassGetRemoteDevicesInformation = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drButtonClassHide = new DeviceRemover.Classes.DRButtonClass();
            this.drSplitContainerClassDevicesAndLog = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drSplitContainerClassDevicesAndProperties = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drGroupBoxClassRemoteSystemDevices = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drTabControlClassDevicesTreeAndList = new DeviceRemover.Classes.DRTabControlClass();
            this.drTabPageClassRemoteDevicesTree = new DeviceRemover.Classes.DRTabPageClass();
            this.drTreeViewExClassRemoteSystemDevicesTree = new DeviceRemover.Classes.DRTreeViewExClass();
            this.drTabPageClassRemoteDevicesList = new DeviceRemover.Classes.DRTabPageClass();
            this.drListViewExClassRemoteSystemDevicesList = new DeviceRemover.Classes.DRListViewExClass();
            this.drGroupBoxClassSelectedDeviceProperties = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drReadOnlyPropertyGridClassSelectedDevice = new DeviceRemover.Classes.DRReadOnlyPropertyGridClass();
            this.drGroupBoxClassRemoteConnectionLog = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRichTextBoxExClassOperationsLog = new DeviceRemover.Classes.DRRichTextBoxExClass();
            this.drGroupBoxClassRemoteConnectionOptions = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drButtonClassBrowseForComputer = new DeviceRemover.Classes.DRButtonClass();
            this.drTextBoxClassRemoteSystem = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassRemoteSystemName = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassUserPassword = new DeviceRemover.Classes.DRTextBoxClass();
            this.drTextBoxClassUserName = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassPassword = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassUserName = new DeviceRemover.Classes.DRLabelClass();
            this.drRadioButtonClassConnectAsDifferentUser = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drRadioButtonClassConnectAsCurrentUser = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drButtonClassGetRemoteDevices = new DeviceRemover.Classes.DRButtonClass();
            this.drGroupBoxClassRemoteSystemInformation = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drTextBoxClassSystemDirectory = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassSystemDirectory = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassServicePack = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassServicePack = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassOperatingSystemVersion = new DeviceRemover.Classes.DRTextBoxClass();
            this.drTextBoxClassOperatingSystem = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassOperatingSystemVersion = new DeviceRemover.Classes.DRLabelClass();
            this.drLabelClassOperatingSystem = new DeviceRemover.Classes.DRLabelClass();
            this.drButtonClassAdvancedWMIQuery = new DeviceRemover.Classes.DRButtonClass();
            this.drStatusStripClassRemoteSystemDevicesInformation = new DeviceRemover.Classes.DRStatusStripClass();
            this.toolStripStatusLabelRemoteSystem = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelRemoteSystemInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFoundDevices = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelFoundDevicesInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripProgressBarRemoteProcessQueryProgress = new DeviceRemover.Classes.DRToolStripProgressBarClass();
            this.drMenuStripClassMainMenu.SuspendLayout();
            this.drSplitContainerClassDevicesAndLog.Panel1.SuspendLayout();
            this.drSplitContainerClassDevicesAndLog.Panel2.SuspendLayout();
            this.drSplitContainerClassDevicesAndLog.SuspendLayout();
            this.drSplitContainerClassDevicesAndProperties.Panel1.SuspendLayout();
            this.drSplitContainerClassDevicesAndProperties.Panel2.SuspendLayout();
            this.drSplitContainerClassDevicesAndProperties.SuspendLayout();
            this.drGroupBoxClassRemoteSystemDevices.SuspendLayout();
            this.drTabControlClassDevicesTreeAndList.SuspendLayout();
            this.drTabPageClassRemoteDevicesTree.SuspendLayout();
            this.drTabPageClassRemoteDevicesList.SuspendLayout();
            this.drGroupBoxClassSelectedDeviceProperties.SuspendLayout();
            this.drGroupBoxClassRemoteConnectionLog.SuspendLayout();
            this.drGroupBoxClassRemoteConnectionOptions.SuspendLayout();
            this.drGroupBoxClassRemoteSystemInformation.SuspendLayout();
            this.drStatusStripClassRemoteSystemDevicesInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // drMenuStripClassMainMenu
            // 
            this.drMenuStripClassMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFile,
            this.editDrToolStripMenuItemClass,
            this.drToolStripMenuItemClassView});
            this.drMenuStripClassMainMenu.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
            this.drMenuStripClassMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenu.Size = new System.Drawing.Size(797, 24);
            this.drMenuStripClassMainMenu.TabIndex = 12;
            this.drMenuStripClassMainMenu.TagEx = null;
            // 
            // drToolStripMenuItemClassFile
            // 
            this.drToolStripMenuItemClassFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassClose});
            this.drToolStripMenuItemClassFile.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFile.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFile.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFile.Name = "drToolStripMenuItemClassFile";
            this.drToolStripMenuItemClassFile.Size = new System.Drawing.Size(35, 20);
            this.drToolStripMenuItemClassFile.TagEx = null;
            this.drToolStripMenuItemClassFile.Text = "&File";
            // 
            // drToolStripMenuItemClassClose
            // 
            this.drToolStripMenuItemClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drToolStripMenuItemClassClose.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassClose.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassClose.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassClose.Name = "drToolStripMenuItemClassClose";
            this.drToolStripMenuItemClassClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.drToolStripMenuItemClassClose.Size = new System.Drawing.Size(137, 22);
            this.drToolStripMenuItemClassClose.TagEx = null;
            this.drToolStripMenuItemClassClose.Text = "&Hide";
            this.drToolStripMenuItemClassClose.Click += new System.EventHandler(this.drToolStripMenuItemClassClose_Click);
            // 
            // editDrToolStripMenuItemClass
            // 
            this.editDrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drToolStripMenuItemClassFind});
            this.editDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.editDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.editDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.editDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.editDrToolStripMenuItemClass.Name = "editDrToolStripMenuItemClass";
            this.editDrToolStripMenuItemClass.Size = new System.Drawing.Size(37, 20);
            this.editDrToolStripMenuItemClass.TagEx = null;
            this.editDrToolStripMenuItemClass.Text = "&Edit";
            // 
            // drToolStripMenuItemClassFind
            // 
            this.drToolStripMenuItemClassFind.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drToolStripMenuItemClassFind.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassFind.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassFind.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassFind.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassFind.Name = "drToolStripMenuItemClassFind";
            this.drToolStripMenuItemClassFind.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.drToolStripMenuItemClassFind.Size = new System.Drawing.Size(128, 22);
            this.drToolStripMenuItemClassFind.TagEx = null;
            this.drToolStripMenuItemClassFind.Text = "&Find ...";
            this.drToolStripMenuItemClassFind.Click += new System.EventHandler(this.drToolStripMenuItemClassFind_Click);
            // 
            // drToolStripMenuItemClassView
            // 
            this.drToolStripMenuItemClassView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.drToolStripMenuItemClassGridlines,
            this.drToolStripMenuItemClassHideToolTips,
            this.toolStripSeparator1,
            this.drToolStripMenuItemClassGetRemoteDevicesInformation});
            this.drToolStripMenuItemClassView.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassView.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassView.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassView.Name = "drToolStripMenuItemClassView";
            this.drToolStripMenuItemClassView.Size = new System.Drawing.Size(41, 20);
            this.drToolStripMenuItemClassView.TagEx = null;
            this.drToolStripMenuItemClassView.Text = "&View";
            // 
            // topmostToolStripMenuItem
            // 
            this.topmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.topmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.topmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.topmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.topmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.topmostToolStripMenuItem.Name = "topmostToolStripMenuItem";
            this.topmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.topmostToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.topmostToolStripMenuItem.TagEx = null;
            this.topmostToolStripMenuItem.Text = "&Topmost";
            this.topmostToolStripMenuItem.Click += new System.EventHandler(this.topmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = global::DeviceRemover.Properties.Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(190, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            // 
            // drToolStripMenuItemClassGridlines
            // 
            this.drToolStripMenuItemClassGridlines.Image = global::DeviceRemover.Properties.Resources.DRGridlines;
            this.drToolStripMenuItemClassGridlines.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassGridlines.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassGridlines.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassGridlines.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassGridlines.Name = "drToolStripMenuItemClassGridlines";
            this.drToolStripMenuItemClassGridlines.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.drToolStripMenuItemClassGridlines.Size = new System.Drawing.Size(190, 22);
            this.drToolStripMenuItemClassGridlines.TagEx = null;
            this.drToolStripMenuItemClassGridlines.Text = "&Gridlines";
            this.drToolStripMenuItemClassGridlines.Click += new System.EventHandler(this.drToolStripMenuItemClassGridlines_Click);
            // 
            // drToolStripMenuItemClassHideToolTips
            // 
            this.drToolStripMenuItemClassHideToolTips.Image = global::DeviceRemover.Properties.Resources.DRNoToolTip;
            this.drToolStripMenuItemClassHideToolTips.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drToolStripMenuItemClassHideToolTips.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassHideToolTips.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassHideToolTips.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassHideToolTips.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassHideToolTips.Name = "drToolStripMenuItemClassHideToolTips";
            this.drToolStripMenuItemClassHideToolTips.Size = new System.Drawing.Size(190, 22);
            this.drToolStripMenuItemClassHideToolTips.TagEx = null;
            this.drToolStripMenuItemClassHideToolTips.Text = "&Hide Tool Tips";
            this.drToolStripMenuItemClassHideToolTips.Click += new System.EventHandler(this.drToolStripMenuItemClassHideToolTips_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            this.toolStripSeparator1.TagEx = null;
            // 
            // drToolStripMenuItemClassGetRemoteDevicesInformation
            // 
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.Name = "drToolStripMenuItemClassGetRemoteDevicesInformation";
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.Size = new System.Drawing.Size(190, 22);
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.TagEx = null;
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.Text = "Get Remote Devices";
            this.drToolStripMenuItemClassGetRemoteDevicesInformation.Click += new System.EventHandler(this.drToolStripMenuItemClassGetRemoteDevicesInformation_Click);
            // 
            // drButtonClassHide
            // 
            this.drButtonClassHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassHide.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassHide.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassHide.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassHide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassHide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassHide.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassHide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassHide.Location = new System.Drawing.Point(710, 520);
            this.drButtonClassHide.Name = "drButtonClassHide";
            this.drButtonClassHide.Size = new System.Drawing.Size(75, 22);
            this.drButtonClassHide.TabIndex = 14;
            this.drButtonClassHide.TagEx = null;
            this.drButtonClassHide.Text = "&Hide";
            this.drButtonClassHide.UseVisualStyleBackColor = true;
            this.drButtonClassHide.Click += new System.EventHandler(this.drButtonClassHide_Click);
            // 
            // drSplitContainerClassDevicesAndLog
            // 
            this.drSplitContainerClassDevicesAndLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.drSplitContainerClassDevicesAndLog.Location = new System.Drawing.Point(12, 126);
            this.drSplitContainerClassDevicesAndLog.Name = "drSplitContainerClassDevicesAndLog";
            this.drSplitContainerClassDevicesAndLog.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // drSplitContainerClassDevicesAndLog.Panel1
            // 
            this.drSplitContainerClassDevicesAndLog.Panel1.Controls.Add(this.drSplitContainerClassDevicesAndProperties);
            // 
            // drSplitContainerClassDevicesAndLog.Panel2
            // 
            this.drSplitContainerClassDevicesAndLog.Panel2.Controls.Add(this.drGroupBoxClassRemoteConnectionLog);
            this.drSplitContainerClassDevicesAndLog.Size = new System.Drawing.Size(773, 388);
            this.drSplitContainerClassDevicesAndLog.SplitterDistance = 268;
            this.drSplitContainerClassDevicesAndLog.TabIndex = 15;
            this.drSplitContainerClassDevicesAndLog.TagEx = null;
            // 
            // drSplitContainerClassDevicesAndProperties
            // 
            this.drSplitContainerClassDevicesAndProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassDevicesAndProperties.Location = new System.Drawing.Point(0, 0);
            this.drSplitContainerClassDevicesAndProperties.Name = "drSplitContainerClassDevicesAndProperties";
            // 
            // drSplitContainerClassDevicesAndProperties.Panel1
            // 
            this.drSplitContainerClassDevicesAndProperties.Panel1.Controls.Add(this.drGroupBoxClassRemoteSystemDevices);
            // 
            // drSplitContainerClassDevicesAndProperties.Panel2
            // 
            this.drSplitContainerClassDevicesAndProperties.Panel2.Controls.Add(this.drGroupBoxClassSelectedDeviceProperties);
            this.drSplitContainerClassDevicesAndProperties.Size = new System.Drawing.Size(773, 268);
            this.drSplitContainerClassDevicesAndProperties.SplitterDistance = 418;
            this.drSplitContainerClassDevicesAndProperties.TabIndex = 0;
            this.drSplitContainerClassDevicesAndProperties.TagEx = null;
            // 
            // drGroupBoxClassRemoteSystemDevices
            // 
            this.drGroupBoxClassRemoteSystemDevices.Controls.Add(this.drTabControlClassDevicesTreeAndList);
            this.drGroupBoxClassRemoteSystemDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassRemoteSystemDevices.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassRemoteSystemDevices.Name = "drGroupBoxClassRemoteSystemDevices";
            this.drGroupBoxClassRemoteSystemDevices.Size = new System.Drawing.Size(418, 268);
            this.drGroupBoxClassRemoteSystemDevices.TabIndex = 0;
            this.drGroupBoxClassRemoteSystemDevices.TabStop = false;
            this.drGroupBoxClassRemoteSystemDevices.TagEx = null;
            this.drGroupBoxClassRemoteSystemDevices.Text = "Remote System Devices:";
            // 
            // drTabControlClassDevicesTreeAndList
            // 
            this.drTabControlClassDevicesTreeAndList.Controls.Add(this.drTabPageClassRemoteDevicesTree);
            this.drTabControlClassDevicesTreeAndList.Controls.Add(this.drTabPageClassRemoteDevicesList);
            this.drTabControlClassDevicesTreeAndList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassDevicesTreeAndList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTabControlClassDevicesTreeAndList.Location = new System.Drawing.Point(3, 16);
            this.drTabControlClassDevicesTreeAndList.Name = "drTabControlClassDevicesTreeAndList";
            this.drTabControlClassDevicesTreeAndList.SelectedIndex = 0;
            this.drTabControlClassDevicesTreeAndList.Size = new System.Drawing.Size(412, 249);
            this.drTabControlClassDevicesTreeAndList.TabIndex = 0;
            this.drTabControlClassDevicesTreeAndList.TagEx = null;
            // 
            // drTabPageClassRemoteDevicesTree
            // 
            this.drTabPageClassRemoteDevicesTree.Controls.Add(this.drTreeViewExClassRemoteSystemDevicesTree);
            this.drTabPageClassRemoteDevicesTree.Location = new System.Drawing.Point(4, 22);
            this.drTabPageClassRemoteDevicesTree.Name = "drTabPageClassRemoteDevicesTree";
            this.drTabPageClassRemoteDevicesTree.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageClassRemoteDevicesTree.Size = new System.Drawing.Size(404, 223);
            this.drTabPageClassRemoteDevicesTree.TabIndex = 0;
            this.drTabPageClassRemoteDevicesTree.TagEx = null;
            this.drTabPageClassRemoteDevicesTree.Text = "Remote Devices Tree:";
            this.drTabPageClassRemoteDevicesTree.UseVisualStyleBackColor = true;
            // 
            // drTreeViewExClassRemoteSystemDevicesTree
            // 
            this.drTreeViewExClassRemoteSystemDevicesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drTreeViewExClassRemoteSystemDevicesTree.Location = new System.Drawing.Point(3, 3);
            this.drTreeViewExClassRemoteSystemDevicesTree.Name = "drTreeViewExClassRemoteSystemDevicesTree";
            this.drTreeViewExClassRemoteSystemDevicesTree.OverrideDoubleClick = true;
            this.drTreeViewExClassRemoteSystemDevicesTree.Size = new System.Drawing.Size(398, 217);
            this.drTreeViewExClassRemoteSystemDevicesTree.TabIndex = 0;
            this.drTreeViewExClassRemoteSystemDevicesTree.TagEx = null;
            this.drTreeViewExClassRemoteSystemDevicesTree.TreeViewDescription = "Remote System Devices Tree";
            this.drTreeViewExClassRemoteSystemDevicesTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.drTreeViewExClassRemoteSystemDevicesTree_AfterSelect);
            // 
            // drTabPageClassRemoteDevicesList
            // 
            this.drTabPageClassRemoteDevicesList.Controls.Add(this.drListViewExClassRemoteSystemDevicesList);
            this.drTabPageClassRemoteDevicesList.Location = new System.Drawing.Point(4, 22);
            this.drTabPageClassRemoteDevicesList.Name = "drTabPageClassRemoteDevicesList";
            this.drTabPageClassRemoteDevicesList.Padding = new System.Windows.Forms.Padding(3);
            this.drTabPageClassRemoteDevicesList.Size = new System.Drawing.Size(404, 223);
            this.drTabPageClassRemoteDevicesList.TabIndex = 1;
            this.drTabPageClassRemoteDevicesList.TagEx = null;
            this.drTabPageClassRemoteDevicesList.Text = "Remote Devices List:";
            this.drTabPageClassRemoteDevicesList.UseVisualStyleBackColor = true;
            // 
            // drListViewExClassRemoteSystemDevicesList
            // 
            this.drListViewExClassRemoteSystemDevicesList.AllowColumnReorder = true;
            this.drListViewExClassRemoteSystemDevicesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassRemoteSystemDevicesList.DontEraseBackground = false;
            this.drListViewExClassRemoteSystemDevicesList.DropDownMenuShowAllowed = false;
            this.drListViewExClassRemoteSystemDevicesList.FullRowSelect = true;
            this.drListViewExClassRemoteSystemDevicesList.HideSelection = false;
            this.drListViewExClassRemoteSystemDevicesList.ListViewDescription = "Remote System Devices List";
            this.drListViewExClassRemoteSystemDevicesList.Location = new System.Drawing.Point(3, 3);
            this.drListViewExClassRemoteSystemDevicesList.MouseFromMenuClicked = false;
            this.drListViewExClassRemoteSystemDevicesList.MultiSelect = false;
            this.drListViewExClassRemoteSystemDevicesList.Name = "drListViewExClassRemoteSystemDevicesList";
            this.drListViewExClassRemoteSystemDevicesList.OverrideDoubleClick = false;
            this.drListViewExClassRemoteSystemDevicesList.ShowItemToolTips = true;
            this.drListViewExClassRemoteSystemDevicesList.Size = new System.Drawing.Size(398, 217);
            this.drListViewExClassRemoteSystemDevicesList.TabIndex = 0;
            this.drListViewExClassRemoteSystemDevicesList.TagEx = null;
            this.drListViewExClassRemoteSystemDevicesList.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassRemoteSystemDevicesList.View = System.Windows.Forms.View.Details;
            this.drListViewExClassRemoteSystemDevicesList.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassRemoteSystemDevicesList_SelectedIndexChanged);
            this.drListViewExClassRemoteSystemDevicesList.DoubleClick += new System.EventHandler(this.drListViewExClassRemoteSystemDevicesList_DoubleClick);
            // 
            // drGroupBoxClassSelectedDeviceProperties
            // 
            this.drGroupBoxClassSelectedDeviceProperties.Controls.Add(this.drReadOnlyPropertyGridClassSelectedDevice);
            this.drGroupBoxClassSelectedDeviceProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassSelectedDeviceProperties.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassSelectedDeviceProperties.Name = "drGroupBoxClassSelectedDeviceProperties";
            this.drGroupBoxClassSelectedDeviceProperties.Size = new System.Drawing.Size(351, 268);
            this.drGroupBoxClassSelectedDeviceProperties.TabIndex = 0;
            this.drGroupBoxClassSelectedDeviceProperties.TabStop = false;
            this.drGroupBoxClassSelectedDeviceProperties.TagEx = null;
            this.drGroupBoxClassSelectedDeviceProperties.Text = "Selected Device Properties:";
            // 
            // drReadOnlyPropertyGridClassSelectedDevice
            // 
            this.drReadOnlyPropertyGridClassSelectedDevice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drReadOnlyPropertyGridClassSelectedDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drReadOnlyPropertyGridClassSelectedDevice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drReadOnlyPropertyGridClassSelectedDevice.Location = new System.Drawing.Point(3, 16);
            this.drReadOnlyPropertyGridClassSelectedDevice.Name = "drReadOnlyPropertyGridClassSelectedDevice";
            this.drReadOnlyPropertyGridClassSelectedDevice.RestoreLastSelectedProperty = true;
            this.drReadOnlyPropertyGridClassSelectedDevice.SelectedObject = null;
            this.drReadOnlyPropertyGridClassSelectedDevice.Size = new System.Drawing.Size(345, 249);
            this.drReadOnlyPropertyGridClassSelectedDevice.TabIndex = 0;
            this.drReadOnlyPropertyGridClassSelectedDevice.TagEx = null;
            // 
            // drGroupBoxClassRemoteConnectionLog
            // 
            this.drGroupBoxClassRemoteConnectionLog.Controls.Add(this.drRichTextBoxExClassOperationsLog);
            this.drGroupBoxClassRemoteConnectionLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassRemoteConnectionLog.Location = new System.Drawing.Point(0, 0);
            this.drGroupBoxClassRemoteConnectionLog.Name = "drGroupBoxClassRemoteConnectionLog";
            this.drGroupBoxClassRemoteConnectionLog.Size = new System.Drawing.Size(773, 116);
            this.drGroupBoxClassRemoteConnectionLog.TabIndex = 0;
            this.drGroupBoxClassRemoteConnectionLog.TabStop = false;
            this.drGroupBoxClassRemoteConnectionLog.TagEx = null;
            this.drGroupBoxClassRemoteConnectionLog.Text = "Operations Log:";
            // 
            // drRichTextBoxExClassOperationsLog
            // 
            this.drRichTextBoxExClassOperationsLog.AutoWordSelection = true;
            this.drRichTextBoxExClassOperationsLog.BackColor = System.Drawing.Color.White;
            this.drRichTextBoxExClassOperationsLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drRichTextBoxExClassOperationsLog.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassOperationsLog.HideSelection = false;
            this.drRichTextBoxExClassOperationsLog.LoadedFileName = null;
            this.drRichTextBoxExClassOperationsLog.Location = new System.Drawing.Point(3, 16);
            this.drRichTextBoxExClassOperationsLog.Name = "drRichTextBoxExClassOperationsLog";
            this.drRichTextBoxExClassOperationsLog.ReadOnly = true;
            this.drRichTextBoxExClassOperationsLog.Size = new System.Drawing.Size(767, 97);
            this.drRichTextBoxExClassOperationsLog.TabIndex = 0;
            this.drRichTextBoxExClassOperationsLog.TagEx = null;
            this.drRichTextBoxExClassOperationsLog.Text = "";
            // 
            // drGroupBoxClassRemoteConnectionOptions
            // 
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drButtonClassBrowseForComputer);
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drTextBoxClassRemoteSystem);
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drLabelClassRemoteSystemName);
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drTextBoxClassUserPassword);
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drTextBoxClassUserName);
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drLabelClassPassword);
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drLabelClassUserName);
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drRadioButtonClassConnectAsDifferentUser);
            this.drGroupBoxClassRemoteConnectionOptions.Controls.Add(this.drRadioButtonClassConnectAsCurrentUser);
            this.drGroupBoxClassRemoteConnectionOptions.Location = new System.Drawing.Point(12, 27);
            this.drGroupBoxClassRemoteConnectionOptions.Name = "drGroupBoxClassRemoteConnectionOptions";
            this.drGroupBoxClassRemoteConnectionOptions.Size = new System.Drawing.Size(467, 93);
            this.drGroupBoxClassRemoteConnectionOptions.TabIndex = 17;
            this.drGroupBoxClassRemoteConnectionOptions.TabStop = false;
            this.drGroupBoxClassRemoteConnectionOptions.TagEx = null;
            this.drGroupBoxClassRemoteConnectionOptions.Text = "Remote Connection Options:";
            // 
            // drButtonClassBrowseForComputer
            // 
            this.drButtonClassBrowseForComputer.BackColor = System.Drawing.Color.Silver;
            this.drButtonClassBrowseForComputer.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassBrowseForComputer.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassBrowseForComputer.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassBrowseForComputer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassBrowseForComputer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.drButtonClassBrowseForComputer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassBrowseForComputer.Location = new System.Drawing.Point(422, 15);
            this.drButtonClassBrowseForComputer.Name = "drButtonClassBrowseForComputer";
            this.drButtonClassBrowseForComputer.Size = new System.Drawing.Size(36, 21);
            this.drButtonClassBrowseForComputer.TabIndex = 8;
            this.drButtonClassBrowseForComputer.TagEx = null;
            this.drButtonClassBrowseForComputer.Text = "...";
            this.drButtonClassBrowseForComputer.UseVisualStyleBackColor = false;
            this.drButtonClassBrowseForComputer.Click += new System.EventHandler(this.drButtonClassBrowseForComputer_Click);
            // 
            // drTextBoxClassRemoteSystem
            // 
            this.drTextBoxClassRemoteSystem.EmptyTextMessage = null;
            this.drTextBoxClassRemoteSystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassRemoteSystem.ForeColor = System.Drawing.Color.Navy;
            this.drTextBoxClassRemoteSystem.Location = new System.Drawing.Point(249, 15);
            this.drTextBoxClassRemoteSystem.Name = "drTextBoxClassRemoteSystem";
            this.drTextBoxClassRemoteSystem.Size = new System.Drawing.Size(169, 20);
            this.drTextBoxClassRemoteSystem.TabIndex = 7;
            this.drTextBoxClassRemoteSystem.TagEx = null;
            this.drTextBoxClassRemoteSystem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drTextBoxClassRemoteSystem_KeyDown);
            this.drTextBoxClassRemoteSystem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drTextBoxClassRemoteSystem_KeyPress);
            // 
            // drLabelClassRemoteSystemName
            // 
            this.drLabelClassRemoteSystemName.AutoSize = true;
            this.drLabelClassRemoteSystemName.Location = new System.Drawing.Point(159, 19);
            this.drLabelClassRemoteSystemName.Name = "drLabelClassRemoteSystemName";
            this.drLabelClassRemoteSystemName.Size = new System.Drawing.Size(84, 13);
            this.drLabelClassRemoteSystemName.TabIndex = 6;
            this.drLabelClassRemoteSystemName.TagEx = null;
            this.drLabelClassRemoteSystemName.Text = "Remote System:";
            // 
            // drTextBoxClassUserPassword
            // 
            this.drTextBoxClassUserPassword.EmptyTextMessage = null;
            this.drTextBoxClassUserPassword.Enabled = false;
            this.drTextBoxClassUserPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.drTextBoxClassUserPassword.Location = new System.Drawing.Point(249, 67);
            this.drTextBoxClassUserPassword.Name = "drTextBoxClassUserPassword";
            this.drTextBoxClassUserPassword.PasswordChar = '*';
            this.drTextBoxClassUserPassword.Size = new System.Drawing.Size(209, 20);
            this.drTextBoxClassUserPassword.TabIndex = 5;
            this.drTextBoxClassUserPassword.TagEx = null;
            this.drTextBoxClassUserPassword.UseSystemPasswordChar = true;
            this.drTextBoxClassUserPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drTextBoxClassRemoteSystem_KeyDown);
            this.drTextBoxClassUserPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drTextBoxClassRemoteSystem_KeyPress);
            // 
            // drTextBoxClassUserName
            // 
            this.drTextBoxClassUserName.EmptyTextMessage = null;
            this.drTextBoxClassUserName.Enabled = false;
            this.drTextBoxClassUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.drTextBoxClassUserName.Location = new System.Drawing.Point(249, 41);
            this.drTextBoxClassUserName.Name = "drTextBoxClassUserName";
            this.drTextBoxClassUserName.Size = new System.Drawing.Size(209, 20);
            this.drTextBoxClassUserName.TabIndex = 4;
            this.drTextBoxClassUserName.TagEx = null;
            this.drTextBoxClassUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drTextBoxClassRemoteSystem_KeyDown);
            this.drTextBoxClassUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drTextBoxClassRemoteSystem_KeyPress);
            // 
            // drLabelClassPassword
            // 
            this.drLabelClassPassword.AutoSize = true;
            this.drLabelClassPassword.Enabled = false;
            this.drLabelClassPassword.Location = new System.Drawing.Point(159, 71);
            this.drLabelClassPassword.Name = "drLabelClassPassword";
            this.drLabelClassPassword.Size = new System.Drawing.Size(56, 13);
            this.drLabelClassPassword.TabIndex = 3;
            this.drLabelClassPassword.TagEx = null;
            this.drLabelClassPassword.Text = "Password:";
            // 
            // drLabelClassUserName
            // 
            this.drLabelClassUserName.AutoSize = true;
            this.drLabelClassUserName.Enabled = false;
            this.drLabelClassUserName.Location = new System.Drawing.Point(159, 45);
            this.drLabelClassUserName.Name = "drLabelClassUserName";
            this.drLabelClassUserName.Size = new System.Drawing.Size(58, 13);
            this.drLabelClassUserName.TabIndex = 2;
            this.drLabelClassUserName.TagEx = null;
            this.drLabelClassUserName.Text = "Username:";
            // 
            // drRadioButtonClassConnectAsDifferentUser
            // 
            this.drRadioButtonClassConnectAsDifferentUser.AutoSize = true;
            this.drRadioButtonClassConnectAsDifferentUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassConnectAsDifferentUser.Location = new System.Drawing.Point(7, 42);
            this.drRadioButtonClassConnectAsDifferentUser.Name = "drRadioButtonClassConnectAsDifferentUser";
            this.drRadioButtonClassConnectAsDifferentUser.Size = new System.Drawing.Size(146, 17);
            this.drRadioButtonClassConnectAsDifferentUser.TabIndex = 1;
            this.drRadioButtonClassConnectAsDifferentUser.TagEx = null;
            this.drRadioButtonClassConnectAsDifferentUser.Text = "Connect as different user:";
            this.drRadioButtonClassConnectAsDifferentUser.UseVisualStyleBackColor = true;
            // 
            // drRadioButtonClassConnectAsCurrentUser
            // 
            this.drRadioButtonClassConnectAsCurrentUser.AutoSize = true;
            this.drRadioButtonClassConnectAsCurrentUser.Checked = true;
            this.drRadioButtonClassConnectAsCurrentUser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassConnectAsCurrentUser.Location = new System.Drawing.Point(7, 19);
            this.drRadioButtonClassConnectAsCurrentUser.Name = "drRadioButtonClassConnectAsCurrentUser";
            this.drRadioButtonClassConnectAsCurrentUser.Size = new System.Drawing.Size(141, 17);
            this.drRadioButtonClassConnectAsCurrentUser.TabIndex = 0;
            this.drRadioButtonClassConnectAsCurrentUser.TabStop = true;
            this.drRadioButtonClassConnectAsCurrentUser.TagEx = null;
            this.drRadioButtonClassConnectAsCurrentUser.Text = "Connect as current user:";
            this.drRadioButtonClassConnectAsCurrentUser.UseVisualStyleBackColor = true;
            this.drRadioButtonClassConnectAsCurrentUser.CheckedChanged += new System.EventHandler(this.drRadioButtonClassConnectAsCurrentUser_CheckedChanged);
            // 
            // drButtonClassGetRemoteDevices
            // 
            this.drButtonClassGetRemoteDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassGetRemoteDevices.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassGetRemoteDevices.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassGetRemoteDevices.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassGetRemoteDevices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassGetRemoteDevices.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drButtonClassGetRemoteDevices.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassGetRemoteDevices.Location = new System.Drawing.Point(553, 519);
            this.drButtonClassGetRemoteDevices.Name = "drButtonClassGetRemoteDevices";
            this.drButtonClassGetRemoteDevices.Size = new System.Drawing.Size(151, 23);
            this.drButtonClassGetRemoteDevices.TabIndex = 18;
            this.drButtonClassGetRemoteDevices.TagEx = null;
            this.drButtonClassGetRemoteDevices.Text = "Get Remote Devices";
            this.drButtonClassGetRemoteDevices.UseVisualStyleBackColor = true;
            this.drButtonClassGetRemoteDevices.Click += new System.EventHandler(this.drButtonClassGetRemoteDevices_Click);
            // 
            // drGroupBoxClassRemoteSystemInformation
            // 
            this.drGroupBoxClassRemoteSystemInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drGroupBoxClassRemoteSystemInformation.Controls.Add(this.drTextBoxClassSystemDirectory);
            this.drGroupBoxClassRemoteSystemInformation.Controls.Add(this.drLabelClassSystemDirectory);
            this.drGroupBoxClassRemoteSystemInformation.Controls.Add(this.drTextBoxClassServicePack);
            this.drGroupBoxClassRemoteSystemInformation.Controls.Add(this.drLabelClassServicePack);
            this.drGroupBoxClassRemoteSystemInformation.Controls.Add(this.drTextBoxClassOperatingSystemVersion);
            this.drGroupBoxClassRemoteSystemInformation.Controls.Add(this.drTextBoxClassOperatingSystem);
            this.drGroupBoxClassRemoteSystemInformation.Controls.Add(this.drLabelClassOperatingSystemVersion);
            this.drGroupBoxClassRemoteSystemInformation.Controls.Add(this.drLabelClassOperatingSystem);
            this.drGroupBoxClassRemoteSystemInformation.Location = new System.Drawing.Point(483, 27);
            this.drGroupBoxClassRemoteSystemInformation.Name = "drGroupBoxClassRemoteSystemInformation";
            this.drGroupBoxClassRemoteSystemInformation.Size = new System.Drawing.Size(302, 93);
            this.drGroupBoxClassRemoteSystemInformation.TabIndex = 19;
            this.drGroupBoxClassRemoteSystemInformation.TabStop = false;
            this.drGroupBoxClassRemoteSystemInformation.TagEx = null;
            this.drGroupBoxClassRemoteSystemInformation.Text = "Remote System Information:";
            // 
            // drTextBoxClassSystemDirectory
            // 
            this.drTextBoxClassSystemDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassSystemDirectory.BackColor = System.Drawing.SystemColors.Control;
            this.drTextBoxClassSystemDirectory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drTextBoxClassSystemDirectory.EmptyTextMessage = null;
            this.drTextBoxClassSystemDirectory.ForeColor = System.Drawing.Color.Navy;
            this.drTextBoxClassSystemDirectory.Location = new System.Drawing.Point(101, 75);
            this.drTextBoxClassSystemDirectory.Name = "drTextBoxClassSystemDirectory";
            this.drTextBoxClassSystemDirectory.ReadOnly = true;
            this.drTextBoxClassSystemDirectory.Size = new System.Drawing.Size(195, 13);
            this.drTextBoxClassSystemDirectory.TabIndex = 7;
            this.drTextBoxClassSystemDirectory.TagEx = null;
            this.drTextBoxClassSystemDirectory.Text = "Unknown";
            // 
            // drLabelClassSystemDirectory
            // 
            this.drLabelClassSystemDirectory.AutoSize = true;
            this.drLabelClassSystemDirectory.Location = new System.Drawing.Point(6, 74);
            this.drLabelClassSystemDirectory.Name = "drLabelClassSystemDirectory";
            this.drLabelClassSystemDirectory.Size = new System.Drawing.Size(89, 13);
            this.drLabelClassSystemDirectory.TabIndex = 6;
            this.drLabelClassSystemDirectory.TagEx = null;
            this.drLabelClassSystemDirectory.Text = "System Directory:";
            // 
            // drTextBoxClassServicePack
            // 
            this.drTextBoxClassServicePack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassServicePack.BackColor = System.Drawing.SystemColors.Control;
            this.drTextBoxClassServicePack.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drTextBoxClassServicePack.EmptyTextMessage = null;
            this.drTextBoxClassServicePack.ForeColor = System.Drawing.Color.Navy;
            this.drTextBoxClassServicePack.Location = new System.Drawing.Point(86, 55);
            this.drTextBoxClassServicePack.Name = "drTextBoxClassServicePack";
            this.drTextBoxClassServicePack.ReadOnly = true;
            this.drTextBoxClassServicePack.Size = new System.Drawing.Size(210, 13);
            this.drTextBoxClassServicePack.TabIndex = 5;
            this.drTextBoxClassServicePack.TagEx = null;
            this.drTextBoxClassServicePack.Text = "Unknown";
            // 
            // drLabelClassServicePack
            // 
            this.drLabelClassServicePack.AutoSize = true;
            this.drLabelClassServicePack.Location = new System.Drawing.Point(6, 55);
            this.drLabelClassServicePack.Name = "drLabelClassServicePack";
            this.drLabelClassServicePack.Size = new System.Drawing.Size(74, 13);
            this.drLabelClassServicePack.TabIndex = 4;
            this.drLabelClassServicePack.TagEx = null;
            this.drLabelClassServicePack.Text = "Service Pack:";
            // 
            // drTextBoxClassOperatingSystemVersion
            // 
            this.drTextBoxClassOperatingSystemVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassOperatingSystemVersion.BackColor = System.Drawing.SystemColors.Control;
            this.drTextBoxClassOperatingSystemVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drTextBoxClassOperatingSystemVersion.EmptyTextMessage = null;
            this.drTextBoxClassOperatingSystemVersion.ForeColor = System.Drawing.Color.Navy;
            this.drTextBoxClassOperatingSystemVersion.Location = new System.Drawing.Point(143, 37);
            this.drTextBoxClassOperatingSystemVersion.Name = "drTextBoxClassOperatingSystemVersion";
            this.drTextBoxClassOperatingSystemVersion.ReadOnly = true;
            this.drTextBoxClassOperatingSystemVersion.Size = new System.Drawing.Size(153, 13);
            this.drTextBoxClassOperatingSystemVersion.TabIndex = 3;
            this.drTextBoxClassOperatingSystemVersion.TagEx = null;
            this.drTextBoxClassOperatingSystemVersion.Text = "Unknown";
            // 
            // drTextBoxClassOperatingSystem
            // 
            this.drTextBoxClassOperatingSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassOperatingSystem.BackColor = System.Drawing.SystemColors.Control;
            this.drTextBoxClassOperatingSystem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drTextBoxClassOperatingSystem.EmptyTextMessage = null;
            this.drTextBoxClassOperatingSystem.ForeColor = System.Drawing.Color.Navy;
            this.drTextBoxClassOperatingSystem.Location = new System.Drawing.Point(105, 18);
            this.drTextBoxClassOperatingSystem.Name = "drTextBoxClassOperatingSystem";
            this.drTextBoxClassOperatingSystem.ReadOnly = true;
            this.drTextBoxClassOperatingSystem.Size = new System.Drawing.Size(191, 13);
            this.drTextBoxClassOperatingSystem.TabIndex = 2;
            this.drTextBoxClassOperatingSystem.TagEx = null;
            this.drTextBoxClassOperatingSystem.Text = "Unknown";
            // 
            // drLabelClassOperatingSystemVersion
            // 
            this.drLabelClassOperatingSystemVersion.AutoSize = true;
            this.drLabelClassOperatingSystemVersion.Location = new System.Drawing.Point(6, 37);
            this.drLabelClassOperatingSystemVersion.Name = "drLabelClassOperatingSystemVersion";
            this.drLabelClassOperatingSystemVersion.Size = new System.Drawing.Size(131, 13);
            this.drLabelClassOperatingSystemVersion.TabIndex = 1;
            this.drLabelClassOperatingSystemVersion.TagEx = null;
            this.drLabelClassOperatingSystemVersion.Text = "Operating System Version:";
            // 
            // drLabelClassOperatingSystem
            // 
            this.drLabelClassOperatingSystem.AutoSize = true;
            this.drLabelClassOperatingSystem.Location = new System.Drawing.Point(6, 18);
            this.drLabelClassOperatingSystem.Name = "drLabelClassOperatingSystem";
            this.drLabelClassOperatingSystem.Size = new System.Drawing.Size(93, 13);
            this.drLabelClassOperatingSystem.TabIndex = 0;
            this.drLabelClassOperatingSystem.TagEx = null;
            this.drLabelClassOperatingSystem.Text = "Operating System:";
            // 
            // drButtonClassAdvancedWMIQuery
            // 
            this.drButtonClassAdvancedWMIQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassAdvancedWMIQuery.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassAdvancedWMIQuery.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassAdvancedWMIQuery.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassAdvancedWMIQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassAdvancedWMIQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassAdvancedWMIQuery.Image = global::DeviceRemover.Properties.Resources.DRScript;
            this.drButtonClassAdvancedWMIQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassAdvancedWMIQuery.Location = new System.Drawing.Point(12, 520);
            this.drButtonClassAdvancedWMIQuery.Name = "drButtonClassAdvancedWMIQuery";
            this.drButtonClassAdvancedWMIQuery.Size = new System.Drawing.Size(183, 23);
            this.drButtonClassAdvancedWMIQuery.TabIndex = 20;
            this.drButtonClassAdvancedWMIQuery.TagEx = null;
            this.drButtonClassAdvancedWMIQuery.Text = "Remote WMI/WQL Query ...";
            this.drButtonClassAdvancedWMIQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.drButtonClassAdvancedWMIQuery.UseVisualStyleBackColor = true;
            this.drButtonClassAdvancedWMIQuery.Click += new System.EventHandler(this.drButtonClassAdvancedWMIQuery_Click);
            // 
            // drStatusStripClassRemoteSystemDevicesInformation
            // 
            this.drStatusStripClassRemoteSystemDevicesInformation.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.drStatusStripClassRemoteSystemDevicesInformation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelRemoteSystem,
            this.toolStripStatusLabelRemoteSystemInfo,
            this.toolStripStatusLabelFoundDevices,
            this.toolStripStatusLabelFoundDevicesInfo,
            this.toolStripProgressBarRemoteProcessQueryProgress});
            this.drStatusStripClassRemoteSystemDevicesInformation.Location = new System.Drawing.Point(0, 551);
            this.drStatusStripClassRemoteSystemDevicesInformation.Name = "drStatusStripClassRemoteSystemDevicesInformation";
            this.drStatusStripClassRemoteSystemDevicesInformation.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drStatusStripClassRemoteSystemDevicesInformation.Size = new System.Drawing.Size(797, 22);
            this.drStatusStripClassRemoteSystemDevicesInformation.TabIndex = 21;
            this.drStatusStripClassRemoteSystemDevicesInformation.TagEx = null;
            // 
            // toolStripStatusLabelRemoteSystem
            // 
            this.toolStripStatusLabelRemoteSystem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelRemoteSystem.Name = "toolStripStatusLabelRemoteSystem";
            this.toolStripStatusLabelRemoteSystem.Size = new System.Drawing.Size(101, 17);
            this.toolStripStatusLabelRemoteSystem.TagEx = null;
            this.toolStripStatusLabelRemoteSystem.Text = "Remote System:";
            this.toolStripStatusLabelRemoteSystem.ToolTipText = "Remote System:";
            // 
            // toolStripStatusLabelRemoteSystemInfo
            // 
            this.toolStripStatusLabelRemoteSystemInfo.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelRemoteSystemInfo.Name = "toolStripStatusLabelRemoteSystemInfo";
            this.toolStripStatusLabelRemoteSystemInfo.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabelRemoteSystemInfo.TagEx = null;
            this.toolStripStatusLabelRemoteSystemInfo.Text = "-";
            this.toolStripStatusLabelRemoteSystemInfo.ToolTipText = "-";
            // 
            // toolStripStatusLabelFoundDevices
            // 
            this.toolStripStatusLabelFoundDevices.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelFoundDevices.Name = "toolStripStatusLabelFoundDevices";
            this.toolStripStatusLabelFoundDevices.Size = new System.Drawing.Size(91, 17);
            this.toolStripStatusLabelFoundDevices.TagEx = null;
            this.toolStripStatusLabelFoundDevices.Text = "Found Devices:";
            this.toolStripStatusLabelFoundDevices.ToolTipText = "Found Devices:";
            // 
            // toolStripStatusLabelFoundDevicesInfo
            // 
            this.toolStripStatusLabelFoundDevicesInfo.ForeColor = System.Drawing.Color.Green;
            this.toolStripStatusLabelFoundDevicesInfo.Name = "toolStripStatusLabelFoundDevicesInfo";
            this.toolStripStatusLabelFoundDevicesInfo.Size = new System.Drawing.Size(579, 17);
            this.toolStripStatusLabelFoundDevicesInfo.Spring = true;
            this.toolStripStatusLabelFoundDevicesInfo.TagEx = null;
            this.toolStripStatusLabelFoundDevicesInfo.Text = "-";
            this.toolStripStatusLabelFoundDevicesInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelFoundDevicesInfo.ToolTipText = "-";
            // 
            // toolStripProgressBarRemoteProcessQueryProgress
            // 
            this.toolStripProgressBarRemoteProcessQueryProgress.Enabled = false;
            this.toolStripProgressBarRemoteProcessQueryProgress.ForeColor = System.Drawing.Color.Green;
            this.toolStripProgressBarRemoteProcessQueryProgress.Name = "toolStripProgressBarRemoteProcessQueryProgress";
            this.toolStripProgressBarRemoteProcessQueryProgress.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBarRemoteProcessQueryProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolStripProgressBarRemoteProcessQueryProgress.TagEx = null;
            this.toolStripProgressBarRemoteProcessQueryProgress.Visible = false;
            // 
            // DRRemoteSystemDevicesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassHide;
            this.ClientSize = new System.Drawing.Size(797, 573);
            this.Controls.Add(this.drStatusStripClassRemoteSystemDevicesInformation);
            this.Controls.Add(this.drButtonClassAdvancedWMIQuery);
            this.Controls.Add(this.drGroupBoxClassRemoteSystemInformation);
            this.Controls.Add(this.drButtonClassGetRemoteDevices);
            this.Controls.Add(this.drGroupBoxClassRemoteConnectionOptions);
            this.Controls.Add(this.drSplitContainerClassDevicesAndLog);
            this.Controls.Add(this.drButtonClassHide);
            this.Controls.Add(this.drMenuStripClassMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(805, 593);
            this.Name = "DRRemoteSystemDevicesForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.VisibleChanged += new System.EventHandler(this.DRRemoteSystemDevicesForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRRemoteSystemDevicesForm_FormClosing);
            this.drMenuStripClassMainMenu.ResumeLayout(false);
            this.drMenuStripClassMainMenu.PerformLayout();
            this.drSplitContainerClassDevicesAndLog.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndLog.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndLog.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndProperties.Panel1.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndProperties.Panel2.ResumeLayout(false);
            this.drSplitContainerClassDevicesAndProperties.ResumeLayout(false);
            this.drGroupBoxClassRemoteSystemDevices.ResumeLayout(false);
            this.drTabControlClassDevicesTreeAndList.ResumeLayout(false);
            this.drTabPageClassRemoteDevicesTree.ResumeLayout(false);
            this.drTabPageClassRemoteDevicesList.ResumeLayout(false);
            this.drGroupBoxClassSelectedDeviceProperties.ResumeLayout(false);
            this.drGroupBoxClassRemoteConnectionLog.ResumeLayout(false);
            this.drGroupBoxClassRemoteConnectionOptions.ResumeLayout(false);
            this.drGroupBoxClassRemoteConnectionOptions.PerformLayout();
            this.drGroupBoxClassRemoteSystemInformation.ResumeLayout(false);
            this.drGroupBoxClassRemoteSystemInformation.PerformLayout();
            this.drStatusStripClassRemoteSystemDevicesInformation.ResumeLayout(false);
            this.drStatusStripClassRemoteSystemDevicesInformation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
