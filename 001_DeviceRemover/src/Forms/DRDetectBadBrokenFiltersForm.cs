/*
 * Lists the device classes whose registry keys carry LowerFilters or UpperFilters values, probes
 * each named filter through the service controller, and can unload a selected filter driver.
 * BuildFilteredDevicesList fills the class tree from SYSTEM\CurrentControlSet\Control\Class,
 * storing a DeviceClassFilters object (open registry key plus filter name arrays) in each node's
 * Tag. Selecting a node runs AfterSelect, which points the registry explorer at that key and fills
 * both filter lists through ProbeFiltersAndAddResultToListFiltersList. The button and context-menu
 * handlers then read the selected list item, whose sub-items are named so the unload handler can
 * find the display name and binary path by key. The form hides instead of closing, so one instance
 * is reused, and it can rebuild when the main form finishes re-enumerating hardware.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Management;
using System.ServiceProcess;
using System.Windows.Forms;

using Microsoft.Win32;

using DeviceRemover.Globals;

using DRDataStructures = DeviceRemover.Globals.DRDataStructures;


namespace DeviceRemover.Forms
{
    internal sealed partial class DRDetectBadBrokenFiltersForm : Classes.DRBaseForm
    {
        /// <summary>
        /// Owning main form; supplies the icon, the tree image list, the search tab, the pin target
        /// and the enumeration-finished event.
        /// </summary>
        private DRMainForm drMainForm;
        /// <summary>
        /// Registry path of the device class keys, relative to HKEY_LOCAL_MACHINE; set in
        /// InitializeStartupData and used both alone and as a prefix for each class subkey.
        /// </summary>
        private String RegistryHardwareClassesKey;

        #region Instance Constructor(s)

        public DRDetectBadBrokenFiltersForm(DRMainForm drmainForm)
        {
            // Must be assigned before InitializeStartupData runs, because that method reads the
            // main form's menu image, tree image list and event.
            this.drMainForm = drmainForm;
            InitializeComponent();
            InitializeStartupData();
        }

        #endregion


        #region Form Initialization Handling

        /// <summary>
        /// One-time setup: window title and icons, the status image list, pinning, the event
        /// subscription and the first tree build.
        /// </summary>
        private void InitializeStartupData()
        {
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Detect Bad/Broken Filters ...";
            base.Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(this.drMainForm.drToolStripMenuItemClassTryFindBadBrokenFilters.Image as Bitmap);
            this.drButtonClassOpenSelectedKey.Image = DRStaticData.GraphicsObjects.RegistryObjectIcon.ToBitmap();

            // The trailing backslash lets the loop append a subkey name directly, e.g.
            // "...\Class\" + "{guid}" gives the full class key path.
            RegistryHardwareClassesKey = @"SYSTEM\CurrentControlSet\Control\Class\";
            // Both lists are clones of the main tree's image list, so the class icon keys used
            // when adding nodes resolve here too.
            drTreeViewExClassAvailableSystemDeviceClasses.ImageList = DRStaticMethods.GraphicsOperations.CloneImageList(drMainForm.drTreeViewDRAvailableDevicesTree.ImageList);
            drTreeViewExClassAvailableSystemDeviceClasses.StateImageList = DRStaticMethods.GraphicsOperations.CloneImageList(drTreeViewExClassAvailableSystemDeviceClasses.ImageList);

            // The order of these three adds fixes the ImageIndex values used when probing: 0
            // information, 1 exclamation, 2 error.
            imageListFilterStatusImages.Images.Add(SystemIcons.Information.ToBitmap());
            imageListFilterStatusImages.Images.Add(SystemIcons.Exclamation.ToBitmap());
            imageListFilterStatusImages.Images.Add(SystemIcons.Error.ToBitmap());

            // Raises the pin item's Click handler, so the form starts pinned to the main form.
            this.drToolStripMenuItemClassPinFormToParent.PerformClick();

            this.drMainForm.DeviceRemoverHardwareListEnumerationFinished += new DRMainForm.DeviceRemoverHardwareListEnumerationFinishedDelegate(drMainForm_DeviceRemoverHardwareListEnumerationFinished);
            // Fills the tree right away, so the form has data the first time it is shown.
            BuildFilteredDevicesList();
        }

        /// <summary>
        /// Called when the main form finishes enumerating hardware; the event's device dictionaries
        /// are not used here, only the signal.
        /// </summary>
        void drMainForm_DeviceRemoverHardwareListEnumerationFinished(object sender, Dictionary<String, DRDataStructures.DeviceInstanceObject> systemEnumeratedDevicesList, Dictionary<String, String> systemAllEnumeratedDeviceClasses, Dictionary<String, Guid> systemEnumeratedDeviceEnumerators)
        {
            // A hidden form is left alone; it rebuilds on the next refresh or unload instead of
            // prompting.
            if (this.Visible)
            {
                if (Classes.DRMessageBoxClass.Show("The internal Devices list in Device Remover have has updated. Would you like to update your data in your view?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) { BuildFilteredDevicesList(); }
            }
        }

        #endregion


        #region Custom Methods

        /// <summary>
        /// Rebuilds the class tree from the registry and tries to reselect the node that was
        /// selected before.
        /// </summary>
        public void BuildFilteredDevicesList()
        {
            // Locks on the form instance, so two rebuilds, such as a refresh and the enumeration
            // prompt, do not interleave while DoEvents pumps messages.
            lock (this)
            {
                // The progress form shows the key being scanned; it is closed on both the success
                // and the error path.
                DRDRWorkingForm drWorkingForm = null;
                TreeNode currentlySelectedSearchNode = null;

                try
                {
                    drWorkingForm = new DRDRWorkingForm(drMainForm);
                    drWorkingForm.Show();

                    // The old selection is kept only for its Text, because the nodes themselves
                    // are discarded by the Clear below.
                    if (drTreeViewExClassAvailableSystemDeviceClasses.SelectedNode != null) currentlySelectedSearchNode = drTreeViewExClassAvailableSystemDeviceClasses.SelectedNode;

                    drTreeViewExClassAvailableSystemDeviceClasses.BeginUpdate();
                    drTreeViewExClassAvailableSystemDeviceClasses.Nodes.Clear();

                    // The old images are disposed before new clones replace both lists, so each
                    // rebuild does not leave the previous copies undisposed.
                    DRStaticMethods.GraphicsOperations.DisposeImageListImages(drTreeViewExClassAvailableSystemDeviceClasses.ImageList);
                    DRStaticMethods.GraphicsOperations.DisposeImageListImages(drTreeViewExClassAvailableSystemDeviceClasses.StateImageList);

                    drTreeViewExClassAvailableSystemDeviceClasses.ImageList = DRStaticMethods.GraphicsOperations.CloneImageList(drMainForm.drTreeViewDRAvailableDevicesTree.ImageList);
                    drTreeViewExClassAvailableSystemDeviceClasses.StateImageList = DRStaticMethods.GraphicsOperations.CloneImageList(drTreeViewExClassAvailableSystemDeviceClasses.ImageList);

                    // The root node's Name equals its Text, as each child's does, so Nodes.Find by
                    // text can match either kind of node later.
                    TreeNode mainNode = new TreeNode(DRStaticData.WindowsEnvironment.MachineName);
                    mainNode.Name = mainNode.Text;
                    using (RegistryKey HKEY_LOCAL_MACHINE = DRDataStructures.RegistryKeyEx.OpenRegistryKey(Microsoft.Win32.RegistryHive.LocalMachine, DRStaticData.WindowsEnvironment.MachineName))
                    {
                        // Opened read-only; the key stays open because the root node's Tag keeps
                        // it for the registry explorer.
                        RegistryKey rootNode = HKEY_LOCAL_MACHINE.OpenSubKey(RegistryHardwareClassesKey, false);

                        // The root carries no filter arrays, so selecting it shows only the
                        // registry view and leaves both filter lists empty.
                        DRDataStructures.DeviceClassFilters dcf = new DRDataStructures.DeviceClassFilters();
                        dcf.LowerFilters = null; dcf.UpperFilters = null;
                        dcf.ObjectRegistryKey = rootNode;
                        mainNode.Tag = dcf;

                        String[] subKeyNames = rootNode.GetSubKeyNames();
                        foreach (String subKey in subKeyNames)
                        {
                            DRDataStructures.DeviceClassFilters dcf2;
                            drWorkingForm.ProgressBarMessage = "Registry Key: " + subKey;

                            // Each class key is kept open past this loop, because the child node's
                            // Tag hands it to the explorer and to the open-key button.
                            RegistryKey currentNode = HKEY_LOCAL_MACHINE.OpenSubKey(RegistryHardwareClassesKey + subKey, false);

                            // Only a True result from the helper passes; the value-name checks
                            // below then decide which arrays are read.
                            if (DRStaticMethods.DeviceOperations.HasDeviceClassKeyAnyValidFilters(currentNode) == DRDataStructures.TriStateResult.True)
                            {
                                String[] valueNames = currentNode.GetValueNames();
                                Boolean hasLowerFilters = DRStaticMethods.BinaryDataOperations.IsStringInStringArray(valueNames, "LowerFilters");
                                Boolean hasUpperFilters = DRStaticMethods.BinaryDataOperations.IsStringInStringArray(valueNames, "UpperFilters");

                                if (hasLowerFilters || hasUpperFilters)
                                {
                                    dcf2 = new DRDataStructures.DeviceClassFilters();
                                    Object regDeviceClassName = currentNode.GetValue("Class", null);
                                    String deviceClassName = String.Empty;
                                    // A class key without a "Class" value is still listed, under
                                    // the fallback unknown text instead of a name.
                                    if (regDeviceClassName == null) { deviceClassName = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985; }
                                    else { deviceClassName = regDeviceClassName as String; }

                                    // Maps the class name to an image key from the system's
                                    // enumerated class list, so the node shows the same icon as in
                                    // the main tree.
                                    String deviceClassNameImageKeyName = DRStaticMethods.DeviceOperations.GetDeviceClassImageKeyNameFromDeviceClassName(deviceClassName, DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses);

                                    // Reads the values as string arrays, as multi-string values
                                    // are returned; a value of another type yields null and is
                                    // skipped later by AfterSelect.
                                    if (hasLowerFilters) dcf2.LowerFilters = currentNode.GetValue("LowerFilters") as String[];
                                    if (hasUpperFilters) dcf2.UpperFilters = currentNode.GetValue("UpperFilters") as String[];

                                    // The node key and text are both the class name; two class
                                    // keys with the same Class value give two nodes with the same
                                    // key.
                                    TreeNode childNode = mainNode.Nodes.Add(deviceClassName, deviceClassName, deviceClassNameImageKeyName, deviceClassNameImageKeyName);
                                    dcf2.ObjectRegistryKey = currentNode;
                                    childNode.Tag = dcf2;
                                    childNode.Expand();
                                }
                            }

                            // Lets the progress form repaint and the UI respond during a long
                            // scan.
                            Application.DoEvents();
                        }

                        drWorkingForm.Close(true);
                        HKEY_LOCAL_MACHINE.Close();
                        mainNode.Expand();

                        drTreeViewExClassAvailableSystemDeviceClasses.Nodes.Add(mainNode);
                        // Nodes.Find searches by key across all levels and the first match wins;
                        // when the old class is gone, nothing is selected.
                        if (currentlySelectedSearchNode != null)
                        {
                            TreeNode[] matchingNodes = drTreeViewExClassAvailableSystemDeviceClasses.Nodes.Find(currentlySelectedSearchNode.Text, true);
                            if (matchingNodes != null && matchingNodes.Length > 0) drTreeViewExClassAvailableSystemDeviceClasses.SelectedNode = matchingNodes[0];
                        }
                        else if (mainNode.Nodes.Count > 0) { mainNode.TreeView.SelectedNode = mainNode.Nodes[0]; }

                        // Ends the update begun above so the tree repaints with the new nodes.
                        drTreeViewExClassAvailableSystemDeviceClasses.EndUpdate();
                    }
                }
                catch (Exception ex)
                {
                    if (drWorkingForm != null) { drWorkingForm.Close(true); }
                    // Balances BeginUpdate on the error path so the tree does not stay frozen.
                    drTreeViewExClassAvailableSystemDeviceClasses.EndUpdate();

                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
                }
            }
        }

        #endregion



        #region User Interface Element Event-Handler(s)

        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void drTopmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.ToggleFormTopmost(this, drTopmostToolStripMenuItem);
        }

        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
        }

        /// <summary>
        /// User closes only hide the form; owner closing, shutdown, Application.Exit and Task
        /// Manager closes go through, so the instance is reused until the app ends.
        /// </summary>
        private void DRDetectBadBrokenFiltersForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.FormOwnerClosing &&
                e.CloseReason != CloseReason.WindowsShutDown &&
                e.CloseReason != CloseReason.ApplicationExitCall &&
                e.CloseReason != CloseReason.TaskManagerClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void DRDetectBadBrokenFiltersForm_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the main form's menu check mark in step with this form's visibility, and
            // copies its topmost state.
            drMainForm.drToolStripMenuItemClassTryFindBadBrokenFilters.Checked = this.Visible;
            this.TopMost = drMainForm.TopMost;
        }

        private void closedrButtonClass_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Flips gridlines on all three lists from the menu check, e.g. unchecked gives GridLines
        /// true everywhere, and the check then becomes true.
        /// </summary>
        private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drListViewExClassUpperFilters.GridLines = !gridlinesToolStripMenuItem.Checked;
            drListViewExClassLowerFilters.GridLines = drListViewExClassUpperFilters.GridLines;
            drRegistryKeyExplorerClassServiceOrDriver.SelectedRegistryDataListView.GridLines = drListViewExClassLowerFilters.GridLines;
            gridlinesToolStripMenuItem.Checked = drListViewExClassUpperFilters.GridLines;
        }

        private void drToolStripMenuItemClassRefreshView_Click(object sender, EventArgs e)
        {
            BuildFilteredDevicesList();
        }

        private void refreshViewdrButtonClass_Click(object sender, EventArgs e)
        {
            BuildFilteredDevicesList();
        }

        /// <summary>
        /// Adds one row per filter name: filter name, service display name, status and binary path,
        /// matching the four columns in that order.
        /// </summary>
        private void ProbeFiltersAndAddResultToListFiltersList(Classes.DRListViewExClass TargetListView, String[] FiltersList)
        {
            foreach (String currentFilter in FiltersList)
            {
                Exception deviceDriverBinaryPathRelatedException = null;

                // Each row starts green with image 0, then is downgraded to 1 (warning) or 2
                // (error) by the checks below.
                ListViewItem currentListViewItem = TargetListView.Items.Add(currentFilter, 0);
                currentListViewItem.ForeColor = Color.DarkGreen;

                String theServiceOrDriverBinaryPath = String.Empty;

                try
                {
                    // Opens the service or driver named exactly as the filter on the configured
                    // machine.
                    using (ServiceController serviceController = new ServiceController(currentFilter, DRStaticData.WindowsEnvironment.MachineName))
                    {
                        // The sub-item names are the keys the unload handler uses to read the
                        // display name and binary path back.
                        currentListViewItem.SubItems.Add(serviceController.DisplayName).Name = "DisplayName";
                        currentListViewItem.SubItems.Add(serviceController.Status.ToString()).Name = "Status";

                        // Only Running keeps image 0; every pending, paused or stopped state shows
                        // the exclamation icon.
                        switch (serviceController.Status)
                        {
                            case ServiceControllerStatus.ContinuePending: currentListViewItem.ImageIndex = 1; break;
                            case ServiceControllerStatus.PausePending: currentListViewItem.ImageIndex = 1; break;
                            case ServiceControllerStatus.Paused: currentListViewItem.ImageIndex = 1; break;
                            case ServiceControllerStatus.Running: currentListViewItem.ImageIndex = 0; break;
                            case ServiceControllerStatus.StartPending: currentListViewItem.ImageIndex = 1; break;
                            case ServiceControllerStatus.StopPending: currentListViewItem.ImageIndex = 1; break;
                            case ServiceControllerStatus.Stopped: currentListViewItem.ImageIndex = 1; break;
                        }

                        // The helper reports path problems through the ref exception rather than
                        // throwing, so the path check below looks at both it and file existence.
                        theServiceOrDriverBinaryPath = DRStaticMethods.FileSystemOperations.FixServiceOrDriverBinaryPath(DRStaticMethods.DeviceOperations.GetServiceOrDriverImagePath(serviceController, "ImagePath", DRStaticData.WindowsEnvironment.MachineName), ref deviceDriverBinaryPathRelatedException);
                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(theServiceOrDriverBinaryPath) && deviceDriverBinaryPathRelatedException == null)
                        {
                            currentListViewItem.SubItems.Add(theServiceOrDriverBinaryPath).Name = "ServiceBinaryPath";
                        }
                        else
                        {
                            // A missing file or a path error marks the row as a warning and puts
                            // the file-not-found message in the path column.
                            currentListViewItem.ImageIndex = 1;
                            currentListViewItem.SubItems.Add(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message).Name = "ServiceBinaryPath";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while querying the service, such as a filter with no matching
                    // service, fills all three columns with the error text and marks the row red.
                    currentListViewItem.ImageIndex = 2;
                    currentListViewItem.ForeColor = Color.Red;
                    currentListViewItem.SubItems.Add("Error: " + ex.Message).Name = "DisplayName";
                    currentListViewItem.SubItems.Add("Error: " + ex.Message).Name = "Status";
                    currentListViewItem.SubItems.Add("Error: " + ex.Message).Name = "ServiceBinaryPath";
                }
            }

            // Runs once after all filters are added, letting the list repaint before the handler
            // returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Repopulates both filter lists and the registry view for the newly selected class node.
        /// </summary>
        private void drTreeViewExClassAvailableSystemDeviceClasses_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                drListViewExClassLowerFilters.Items.Clear();
                drListViewExClassUpperFilters.Items.Clear();

                // Each node built by BuildFilteredDevicesList has a DeviceClassFilters Tag; the
                // root's has both arrays null, so it only sets the registry root.
                if (e.Node.Tag != null)
                {
                    DRDataStructures.DeviceClassFilters currentDCF = e.Node.Tag as DRDataStructures.DeviceClassFilters;
                    drRegistryKeyExplorerClassServiceOrDriver.RegistryKeyRoot = currentDCF.ObjectRegistryKey;
                    if (currentDCF.LowerFilters != null) ProbeFiltersAndAddResultToListFiltersList(drListViewExClassLowerFilters, currentDCF.LowerFilters);
                    if (currentDCF.UpperFilters != null) ProbeFiltersAndAddResultToListFiltersList(drListViewExClassUpperFilters, currentDCF.UpperFilters);
                }

                // Clearing the lists leaves no selection, so all find and unload buttons start
                // disabled until an item is selected.
                drButtonClassTryFindSelectedLowerFilter.Enabled = drButtonClassTryFindSelectedUpperFilter.Enabled = false;
                drButtonClassTryUnloadSelectedLowerFilter.Enabled = drButtonClassTryUnloadSelectedUpperFilter.Enabled = drButtonClassTryFindSelectedLowerFilter.Enabled;
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void drButtonClassOpenSelectedKey_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks for privileged-operation confirmation first; Cancel returns before anything
                // is opened.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.RegistryDataModification | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment) == DialogResult.Cancel) return;

                if (drTreeViewExClassAvailableSystemDeviceClasses.SelectedNode != null)
                {
                    DRDataStructures.DeviceClassFilters dcf = drTreeViewExClassAvailableSystemDeviceClasses.SelectedNode.Tag as DRDataStructures.DeviceClassFilters;
                    // RegistryKey.ToString gives the key's full name, which the helper opens in
                    // the registry editor.
                    DRStaticMethods.RegistryOperations.OpenLMRegistryKeyWithRootNodeInRegistryEditor_TrowsException(dcf.ObjectRegistryKey.ToString());
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Shared by both find buttons; the sender decides which list's selected filter name is
        /// searched for in a new search tab.
        /// </summary>
        private void drButtonClassTryFindSelectedFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off and the buttons are enabled only with a selection, so index 0
                // is the single selected item.
                if (sender == drButtonClassTryFindSelectedLowerFilter) { drMainForm.DRSearchForServiceOrDriver.AddSearchTabAndStartSearch(drListViewExClassLowerFilters.SelectedItems[0].Text, false); }
                else if (sender == drButtonClassTryFindSelectedUpperFilter) { drMainForm.DRSearchForServiceOrDriver.AddSearchTabAndStartSearch(drListViewExClassUpperFilters.SelectedItems[0].Text, false); }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void drListViewExClassLowerFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToBoolean on the count gives true for any selection, e.g. 1 gives true and 0
            // gives false; the unload button follows the find button.
            drButtonClassTryFindSelectedLowerFilter.Enabled = Convert.ToBoolean(drListViewExClassLowerFilters.SelectedItems.Count);
            drButtonClassTryUnloadSelectedLowerFilter.Enabled = drButtonClassTryFindSelectedLowerFilter.Enabled;
        }

        private void drListViewExClassUpperFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            drButtonClassTryFindSelectedUpperFilter.Enabled = Convert.ToBoolean(drListViewExClassUpperFilters.SelectedItems.Count);
            drButtonClassTryUnloadSelectedUpperFilter.Enabled = drButtonClassTryFindSelectedUpperFilter.Enabled;
        }

        private void drListViewExClassFilters_DoubleClick(object sender, EventArgs e)
        {
            DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(sender, this);
        }

        #endregion


        #region Context-Menu and Drop-Down Menu relevant Event-Handler(s)

        /// <summary>
        /// The context menu is shared by both lists, so the list with keyboard focus is taken as
        /// its target; null when neither has focus.
        /// </summary>
        private Classes.DRListViewExClass GetSelectedFilterList()
        {
            try
            {
                if (drListViewExClassLowerFilters.Focused) { return drListViewExClassLowerFilters; }
                if (drListViewExClassUpperFilters.Focused) { return drListViewExClassUpperFilters; }
                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Before the shared menu opens, it is enabled only when the target list has a selection,
        /// and its item texts are set to show that filter's name.
        /// </summary>
        private void contextMenuStripCopyFilterInfo_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                Classes.DRListViewExClass targetList = GetSelectedFilterList();

                contextMenuStripCopyFilterInfo.Enabled = Convert.ToBoolean(targetList.SelectedItems.Count);
                if (contextMenuStripCopyFilterInfo.Enabled)
                {
                    drToolStripMenuItemClassTryUnloadFilter.Text = "Try unload Filter: \"" + targetList.SelectedItems[0].Text + "\"";
                    drToolStripMenuItemClassFindSelectedFilter.Text = "Find selected Filter: \"" + targetList.SelectedItems[0].Text + "\"";
                    // Rebuilds the Copy submenu from the selected item's columns each time the
                    // menu opens.
                    DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(copyToolStripMenuItem, targetList.SelectedItems[0], DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard, null);
                }
                else
                {
                    drToolStripMenuItemClassTryUnloadFilter.Text = "Try unload Filter: Nothing Selected";
                    drToolStripMenuItemClassFindSelectedFilter.Text = "Find selected Filter: Nothing Selected";
                    // With nothing selected, both submenus are emptied so stale entries from an
                    // earlier item are not shown.
                    copyToolStripMenuItem.DropDownItems.Clear();
                    copyAllToolStripMenuItem.DropDownItems.Clear();
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Unloads the selected filter after two confirmations: the privilege prompt, then a
        /// warning whose default button is No.
        /// </summary>
        private void drToolStripMenuItemClassTryUnloadFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Exception exCaptured = null;
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemDriverOrServiceOperation, new String[] { "DeviceDriverFilterUnload" }) == DialogResult.Cancel) { return; }
                Classes.DRListViewExClass targetList = GetSelectedFilterList();

                // Reads the named sub-items set during probing: the display name for messages and
                // the path column as the unload argument.
                String theFilterDriverName = targetList.SelectedItems[0].SubItems["DisplayName"].Text;
                String theFilterDriverBinaryPath = targetList.SelectedItems[0].SubItems["ServiceBinaryPath"].Text;

                if (Classes.DRMessageBoxClass.Show("[CRITICAL WARNING!!!]\n\nYou are about to unload a Device Driver Filter from your running System. This could (possibly) lead to a infunctional Device or Software and even could cause a complete System Crash! Are you really sure in unloading the selected Filter Driver: \"" + theFilterDriverName + "\" from your running System", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (Globals.DRWin32API.FilterFltLibAPI.UnloadFilter(theFilterDriverBinaryPath, ref exCaptured))
                    {
                        Classes.DRMessageBoxClass.Show("The Filter Driver \"" + theFilterDriverName + "\" has been successfully unloaded from your System.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // After a successful unload the tree is rebuilt, so the list reflects the
                        // current registry state.
                        BuildFilteredDevicesList();
                    }
                    else
                    {
                        // On failure the reason comes from the exception the unload call returned
                        // through the ref argument.
                        Classes.DRMessageBoxClass.Show("The Filter Driver \"" + theFilterDriverName + "\" could not be unloaded from your System. Reason: " + exCaptured.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the selected item's properties from the focused list to the clipboard as
                // plain text.
                DRStaticMethods.ControlOperations.SetClipboardText(DRStaticMethods.ListViewOperations.GetListViewItemProperties(GetSelectedFilterList().SelectedItems[0], 0), TextDataFormat.Text);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Context-menu version of the find buttons; it uses the focused list, not the sender, to
        /// choose the item.
        /// </summary>
        private void drToolStripMenuItemClassFindSelectedFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.DRListViewExClass targetList = GetSelectedFilterList();
                drMainForm.DRSearchForServiceOrDriver.AddSearchTabAndStartSearch(targetList.SelectedItems[0].Text, false);
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        /// <summary>
        /// Both unload buttons forward to the context-menu item so the prompts and the unload path
        /// are kept in one place.
        /// </summary>
        private void drButtonClassTryUnloadSelectedLowerFilter_Click(object sender, EventArgs e)
        {
            drToolStripMenuItemClassTryUnloadFilter.PerformClick();
        }

        private void drButtonClassTryUnloadSelectedUpperFilter_Click(object sender, EventArgs e)
        {
            drToolStripMenuItemClassTryUnloadFilter.PerformClick();
        }

        #endregion
    }
}
