/*
 * Lists the values stored under the registry key HKLM\SYSTEM\MountedDevices in a three-column list
 * view, with a property grid showing the selected entry. From here the user can copy, search for,
 * save, print, open in the registry editor or delete entries. BuildMountedDevicesList is the
 * central path. The constructor calls it once without a progress window, and refresh, the cleanup
 * toggle, delete and the main form's hardware-enumeration event call it with one. Each row's Tag
 * holds a MountedDevice that selection, delete and selection-restore read back. Closing by the
 * user only hides the form, so the instance and its list are reused.
 */
namespace DeviceRemover.Forms
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using Microsoft.Win32;
    using System.Collections.Generic;
    using static DeviceRemover.Globals.DRStaticMethods;
    using DeviceRemover.Globals;
    using static DeviceRemover.Globals.DRStaticData;
    using static DeviceRemover.Globals.DRDataStructures;
    using DeviceRemover.Classes;

    /// <summary>
    /// Tool window owned by the main form: it takes the main form's TopMost value, pins itself to
    /// it and reports errors and log lines through it.
    /// </summary>
    sealed class DRMountedDevicesForm : DRBaseForm
    {
        #region Constructors

        /// <summary>
        /// The main form reference is stored before InitializeComponent and startup, because
        /// InitalizeStartupData subscribes to its event and pins to it.
        /// </summary>
        public DRMountedDevicesForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;

            InitializeComponent();

            InitalizeStartupData();
        }

        /// <summary>
        /// Sets the title, pins to the main form, subscribes to enumeration updates, fills the list
        /// silently and selects the first row. Any exception is swallowed, so a failure here leaves
        /// the form partly set up with no message.
        /// </summary>
        private void InitalizeStartupData()
        {
            try
            {
                Text = DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Mounted Devices on [" +
                    DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName + "]...";

                // PerformClick raises the menu item's Click handler, which pins this form to the
                // main form, so startup follows the same path as a user click.
                drToolStripMenuItemClassPinFormToParent.PerformClick();

                // The subscription lets this form offer a rebuild each time the main form finishes
                // enumerating hardware.
                drMainForm.DeviceRemoverHardwareListEnumerationFinished += new DRMainForm.DeviceRemoverHardwareListEnumerationFinishedDelegate(
                    drMainForm_DeviceRemoverHardwareListEnumerationFinished);

                // false keeps the working form hidden during the first build, since the form
                // itself is not shown yet.
                BuildMountedDevicesList(false);

                if (drListViewExClassMountedDevices.Items.Count > 0)
                {
                    // Selecting the first row raises SelectedIndexChanged, which fills the
                    // property grid; an empty list leaves the grid blank.
                    drListViewExClassMountedDevices.Items[0].Selected = true;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The three dictionaries are ignored, because the list is reread from the registry. A
        /// hidden form is not asked and keeps its old rows until the next refresh.
        /// </summary>
        void drMainForm_DeviceRemoverHardwareListEnumerationFinished(
            object sender,
            Dictionary<string, DRDataStructures.DeviceInstanceObject> systemEnumeratedDevicesList,
            Dictionary<string, string> systemAllEnumeratedDeviceClasses,
            Dictionary<string, Guid> systemEnumeratedDeviceEnumerators)
        {
            if (Visible)
            {
                if (DRMessageBoxClass.Show("The internal Devices list in Device Remover have has updated. " +
                    "Would you like to update your data in your view?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    BuildMountedDevicesList(true);
                }
            }
        }

        /// <summary>
        /// Hiding keeps the instance alive, so the main form can show it again with its list
        /// intact.
        /// </summary>
        private void drButtonClassHide_Click(object sender, EventArgs e)
        {
            // Just hide this tool and all works fine ...
            Hide();
        }

        #endregion

        #region Method

        /// <summary>
        /// Clears and rebuilds every row from the registry and restores the previous selection by
        /// raw value name. ShowBuildingProgress only controls whether the working form is shown.
        /// Errors re-enable the form, close the working form, end the list update and show the
        /// standard error dialog.
        /// </summary>
        public void BuildMountedDevicesList(bool ShowBuildingProgress)
        {
            // Serialises rebuilds of this instance that come from different threads.
            lock (this)
            {
                DRDRWorkingForm formDRWorkingForm = null;

                try
                {
                    // Disabling the form blocks input to its controls while the list is empty and
                    // DoEvents pumps messages below.
                    Enabled = false;

                    // Grab the currently selected item before rebuilding the list
                    ListViewItem lviCurrentSelectedItem = null;

                    // The old item object and its Tag outlive Items.Clear, so its
                    // DeviceNameOriginal can be matched against the new rows later.
                    if (drListViewExClassMountedDevices.SelectedItems.Count > 0)
                    {
                        lviCurrentSelectedItem = drListViewExClassMountedDevices.SelectedItems[0];
                    }

                    // BeginUpdate suppresses redraws; both the success path and the catch block
                    // call EndUpdate to balance it.
                    drListViewExClassMountedDevices.BeginUpdate();
                    drListViewExClassMountedDevices.Items.Clear();

                    // Cleared so the grid does not keep showing an object whose row has just been
                    // removed.
                    drPropertyGridClassMountedDevice.SelectedObject = null;

                    Exception exceptionError = null;

                    // Keys are registry value names and values are their string form. Failure
                    // comes back through the out parameter, and rethrowing it routes it to the
                    // catch block below.
                    Dictionary<string, string> listMountedDevices = DeviceOperations.GetMountedDevicesList(
                        DRStaticData.WindowsEnvironment.MachineName, out exceptionError);

                    if (exceptionError != null)
                    {
                        throw exceptionError;
                    }

                    // The working form is always created so the loop can set its message, but it
                    // is shown only when progress was asked for.
                    formDRWorkingForm = new DRDRWorkingForm(drMainForm);

                    if (ShowBuildingProgress)
                    {
                        formDRWorkingForm.Show();
                    }

                    foreach (KeyValuePair<string, string> kvp in listMountedDevices)
                    {
                        // With cleanup on, a key "\DosDevices\C:" becomes "C:". With cleanup off,
                        // every string is shown unchanged.
                        string formattedDeviceName = CleanupDeviceName(kvp.Key);

                        // The raw key is kept because the registry read, delete and selection
                        // restore all need the exact value name, whatever is displayed.
                        string originalDeviceName = kvp.Key;
                        
                        string formattedIdentifierString = CleanupDeviceName(kvp.Value);

                        // '#' becomes '\', so a value "A#B#C" shows as instance id "A\B\C" while
                        // the identifier column keeps "A#B#C".
                        string formattedInstanceId = CleanupDeviceName(kvp.Value).Replace("#", @"\");

                        ListViewItem virtualListViewCacheItem = drListViewExClassMountedDevices.Items.Add(formattedDeviceName, 0);

                        // The binary data is read again from the registry by the raw value name,
                        // giving the MountedDevice the bytes behind the string form.
                        virtualListViewCacheItem.Tag = new DRDataStructures.MountedDevice(
                            formattedDeviceName,
                            originalDeviceName,
                            formattedIdentifierString,
                            formattedInstanceId, 
                            Registry.LocalMachine.OpenSubKey(@"SYSTEM\MountedDevices").GetValue(kvp.Key) as byte[]);

                        virtualListViewCacheItem.ForeColor = System.Drawing.Color.DarkBlue;

                        // Column order is fixed: SubItems[1] is the identifier string and
                        // SubItems[2] is the instance id, which the copy and search handlers index
                        // directly.
                        virtualListViewCacheItem.SubItems.Add(formattedIdentifierString).ForeColor = System.Drawing.Color.DarkGreen;
                        virtualListViewCacheItem.SubItems.Add(formattedInstanceId).ForeColor = System.Drawing.Color.DarkGreen;

                        formDRWorkingForm.ProgressBarMessage = "MD Name: " + CleanupDeviceName(kvp.Key);

                        // Pumps messages so the working form can repaint its message during long
                        // lists.
                        Application.DoEvents();
                    }

                    // Now close the dr working show form ...
                    formDRWorkingForm.Close(true);

                    // Restore the selected item if we had one...
                    if (lviCurrentSelectedItem != null)
                    {
                        // Retrieve the mounted device from the previously selected item ...
                        MountedDevice mountedDeviceObject = lviCurrentSelectedItem.Tag as MountedDevice;

                        // Matching must go by name, because every row is a new object after the
                        // rebuild.
                        if (mountedDeviceObject != null)
                        {
                            foreach (ListViewItem itemCached in drListViewExClassMountedDevices.Items)
                            {
                                MountedDevice currentMountedDeviceObject = itemCached.Tag as MountedDevice;

                                // Compared case-insensitively on the raw name. If the value was
                                // deleted, nothing matches and no row is selected.
                                if (currentMountedDeviceObject != null &&
                                    string.Compare(currentMountedDeviceObject.DeviceNameOriginal, mountedDeviceObject.DeviceNameOriginal, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    // Selecting raises SelectedIndexChanged, which puts the
                                    // matched device back into the property grid.
                                    itemCached.Selected = true;
                                    // Scrolls the restored row into view, then the loop stops at
                                    // the first match.
                                    itemCached.EnsureVisible();
                                    break;
                                }

                                Application.DoEvents();
                            }
                        }
                    }

                    // Called after the selection is restored, so the list redraws once with the
                    // final state.
                    drListViewExClassMountedDevices.EndUpdate();

                    Enabled = true;
                }
                catch (Exception exc)
                {
                    // The failure path mirrors the success cleanup: input is restored and the
                    // working form closed before the dialog appears.
                    Enabled = true;

                    if (formDRWorkingForm != null)
                    {
                        formDRWorkingForm.Close(true);
                    }

                    drListViewExClassMountedDevices.EndUpdate();

                    DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
                }
            }
        }

        /// <summary>
        /// When the cleanup menu item is checked, every "\DosDevices\" and every
        /// NativeDevicePathTrailerString in the text is removed; otherwise the text is returned as
        /// is. Any exception, such as null input, returns the exception message, which then appears
        /// in the list in place of a name.
        /// </summary>
        private string CleanupDeviceName(string DeviceString)
        {
            try
            {
                string strRetVal = string.Empty;

                if (cleanupDevicePathsDrToolStripMenuItemClass.Checked)
                {
                    strRetVal = DeviceString.Replace(@"\DosDevices\", string.Empty);

                    strRetVal = strRetVal.Replace(DRStaticData.HardwareAndDevicesInformation.NativeDevicePathTrailerString, string.Empty);
                }
                else
                {
                    strRetVal = DeviceString;
                }

                return strRetVal;
            }
            catch (Exception exc)
            {
                return exc.Message;
            }
        }

        #endregion

        #region Button Methods

        /// <summary>
        /// Copies column 0 as displayed, so the result depends on the cleanup setting rather than
        /// the raw registry name.
        /// </summary>
        private void drButtonClassCopySelectedName_Click(object sender, EventArgs e)
        {
            try
            {
                if (drListViewExClassMountedDevices.SelectedItems.Count > 0)
                {
                    ControlOperations.SetClipboardText(drListViewExClassMountedDevices.SelectedItems[0].Text, TextDataFormat.Text);
                }
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        private void drButtonClassCopySelectedPath_Click(object sender, EventArgs e)
        {
            try
            {
                if (drListViewExClassMountedDevices.SelectedItems.Count > 0)
                {
                    // SubItems[1] is the Device Identifier String column, the same text the
                    // identifier context-menu item copies.
                    ControlOperations.SetClipboardText(drListViewExClassMountedDevices.SelectedItems[0].SubItems[1].Text, TextDataFormat.Text);
                }
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        #endregion

        #region Menu Handling

        /// <summary>
        /// Only owner closing, Windows shutdown, Application.Exit and Task Manager really close the
        /// form. Every other reason, such as the user's close box, is cancelled and turned into
        /// Hide.
        /// </summary>
        private void DRMountedDevicesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.FormOwnerClosing &&
                e.CloseReason != CloseReason.WindowsShutDown &&
                e.CloseReason != CloseReason.ApplicationExitCall &&
                e.CloseReason != CloseReason.TaskManagerClosing)
            {
                e.Cancel = true;

                Hide();
            }
        }

        private void DRMountedDevicesForm_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on both show and hide, so the main form's menu check follows visibility and
            // TopMost is copied from the main form each time.
            drMainForm.drToolStripMenuItemClassShowMountedDevices.Checked = Visible;

            TopMost = drMainForm.TopMost;
        }

        private void drButtonClassRefreshList_Click(object sender, EventArgs e)
        {
            BuildMountedDevicesList(true);
        }

        private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new gridline state is the inverse of the old check, and the check then mirrors
            // the list, so the two stay in step.
            drListViewExClassMountedDevices.GridLines = !gridlinesToolStripMenuItem.Checked;

            gridlinesToolStripMenuItem.Checked = drListViewExClassMountedDevices.GridLines;
        }

        private void drToolStripMenuItemClassHide_Click(object sender, EventArgs e)
        {
            // Just hide this tool and all works fine ...
            Hide();
        }

        private void refreshListDrToolStripMenuItemClass_Click(
            object sender,
            EventArgs e)
        {
            BuildMountedDevicesList(true);
        }

        private void cleanupDevicePathsDrToolStripMenuItemClass_Click(
            object sender,
            EventArgs e)
        {
            // The checked state is read by CleanupDeviceName, so every row must be rebuilt for the
            // change to appear.
            cleanupDevicePathsDrToolStripMenuItemClass.Checked = !cleanupDevicePathsDrToolStripMenuItemClass.Checked;

            BuildMountedDevicesList(true);
        }

        /// <summary>
        /// Builds text with the name, the identifier split at each '#' one part per line, and the
        /// full id with '#' as '\'. Example: name "C:" and identifier "A#B" give parts
        /// "A\r\nB\r\n", trimmed by one character to "A\r\nB\r". Any exception, such as a row with
        /// too few subitems, yields an empty string.
        /// </summary>
        private string GetDeviceParts(ListViewItem lviDeviceItem)
        {
            try
            {
                string strRetVal = string.Empty;

                // Extract all device relevant information ...
                string deviceInstanceIdParts = lviDeviceItem.SubItems[1].Text;

                string deviceName = lviDeviceItem.Text;

                string[] deviceParts = deviceInstanceIdParts.Split(new string[] { "#" }, StringSplitOptions.None);

                // Compose the final string to be copied into the clipboard ...
                strRetVal += "Device Name:\n\n" + deviceName;

                strRetVal += "\n\nDevice Identifier String (Splitted):\n\n";

                foreach (string part in deviceParts)
                {
                    strRetVal += part + "\r\n";

                    Application.DoEvents();
                }

                strRetVal = strRetVal.Substring(0, strRetVal.Length - 1);

                strRetVal += "\n\nDevice Instance Id (Full):\n\n";

                strRetVal += deviceInstanceIdParts.Replace("#", @"\");

                return strRetVal;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// An empty selection returns early and leaves the grid showing the last device. The grid
        /// changes only when the Tag is a MountedDevice.
        /// </summary>
        private void drListViewExClassMountedDevices_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            try
            {
                if (drListViewExClassMountedDevices.SelectedItems.Count == 0)
                {
                    return;
                }

                DRDataStructures.MountedDevice objectMountedDevice = drListViewExClassMountedDevices.SelectedItems[0].Tag as
                    DRDataStructures.MountedDevice;

                if (objectMountedDevice != null)
                {
                    drPropertyGridClassMountedDevice.SelectedObject = objectMountedDevice;
                }
            }
            catch
            {
            }
        }

        private void drButtonClassSaveList_Click(
            object sender,
            EventArgs e)
        {
            // Writes the list view's current rows, as displayed, using the given dialog title and
            // description.
            DeviceRemover.Globals.DRStaticMethods.ListViewOperations.SaveListViewContent(
                drListViewExClassMountedDevices,
                DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Exporting Mounted Devices List...",
                "Details: Mounted Devices on System");
        }

        private void saveMDListdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // The menu item reuses the button's handler, so both run the same save.
            drButtonClassSaveList.PerformClick();
        }

        private void openRegistryHivedrButtonClass_Click(object sender, EventArgs e)
        {
            try
            {
                // The user must affirm the privileged action first; Cancel aborts. Otherwise the
                // registry editor opens at HKLM\SYSTEM\MountedDevices, and the exception that
                // method may throw reaches the error dialog.
                if (SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                    DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, null) == DialogResult.Cancel)
                {
                    return;
                }

                RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(@"SYSTEM\MountedDevices");
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        /// <summary>
        /// Asks for privilege affirmation first, then, if a row with a MountedDevice is selected,
        /// for confirmation with No as default. It then opens the key writable, logs, deletes the
        /// value and rebuilds. Any failure goes to the error dialog.
        /// </summary>
        private void deleteSelectedDevicedrButtonClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                    DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment, null) == DialogResult.Cancel)
                {
                    return;
                }

                if (drListViewExClassMountedDevices.SelectedItems.Count > 0)
                {
                    ListViewItem itemMountedDevice = drListViewExClassMountedDevices.SelectedItems[0];

                    DRDataStructures.MountedDevice mountedDeviceObject = itemMountedDevice.Tag as DRDataStructures.MountedDevice;

                    if (mountedDeviceObject != null)
                    {
                        if (DRMessageBoxClass.Show("[WARNING!!!]\n\n\nDo you really want to remove the mounted Device:\n\n" +
                            mountedDeviceObject.ToString() + "\n\nfrom the Registry?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Hand,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            using (RegistryKey regkeyMountedDevice = Registry.LocalMachine.OpenSubKey(@"SYSTEM\MountedDevices", true))
                            {
                                drMainForm.WriteMessageLog("Deleting mounted Device Registry Key: " + regkeyMountedDevice.ToString() + "::" +
                                    mountedDeviceObject.DeviceNameOriginal);

                                // Deletes by the raw value name, because the displayed name may
                                // have been shortened by cleanup.
                                regkeyMountedDevice.DeleteValue(mountedDeviceObject.DeviceNameOriginal);

                                // The rebuild runs while the writable key is still open. The
                                // deleted name no longer exists, so no row is reselected.
                                BuildMountedDevicesList(true);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        private void deleteSelectedMountedDevicedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            // Routes the context-menu delete through the button so both share the same prompts.
            deleteSelectedDevicedrButtonClass.PerformClick();
        }

        private void copySelectedDeviceNamedrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a selection, SelectedItems[0] throws ArgumentOutOfRangeException, which
                // ends in the standard error dialog.
                ControlOperations.SetClipboardText(drListViewExClassMountedDevices.SelectedItems[0].Text, TextDataFormat.Text);
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        private void copySelectedDeviceInstanceIddrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                // SubItems[2] is the Device Instance ID column, with '#' already turned into '\'.
                ControlOperations.SetClipboardText(drListViewExClassMountedDevices.SelectedItems[0].SubItems[2].Text, TextDataFormat.Text);
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        private void copySelectedDeviceIdentifierStringdrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                ControlOperations.SetClipboardText(drListViewExClassMountedDevices.SelectedItems[0].SubItems[1].Text, TextDataFormat.Text);
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        /// <summary>
        /// Shows a working form owned by this form while the list text is generated, closes it,
        /// then prints. The catch block also closes it if it was created.
        /// </summary>
        private void drButtonClassPrintList_Click(object sender, EventArgs e)
        {
            DRDRWorkingForm formDRWorkingForm = null;

            try
            {
                string strReportTitle = "Mounted Devces List on " + DRStaticData.WindowsEnvironment.MachineName;

                // Grab a report containing the current output of the device list
                formDRWorkingForm = new DRDRWorkingForm(drMainForm);
                formDRWorkingForm.Show(this);

                // The working form is passed by ref so the generator can report progress on it.
                string strPrintBuffer = DeviceRemover.Globals.DRStaticMethods.ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(
                    drListViewExClassMountedDevices, ref formDRWorkingForm,strReportTitle);

                formDRWorkingForm.Close(true);

                // Print out the report
                DeviceRemover.Globals.DRStaticMethods.PrintingOperations.PrintStringWithPhysicalPrinter(strReportTitle, strPrintBuffer, strReportTitle, false);
            }
            catch (Exception exc)
            {
                if (formDRWorkingForm != null)
                {
                    formDRWorkingForm.Close(true);
                }

                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        /// <summary>
        /// Reads the instance id column and rejects the literal "NON_READABLE_DATA". It strips the
        /// trailer string, splits on '\' and needs at least three parts. It searches the first
        /// three joined by Path.DirectorySeparatorChar, so "A\B\C\D" becomes "A\B\C".
        /// </summary>
        private void drToolStripMenuItemClassSearchForDeviceByDIID_Click(object sender, EventArgs e)
        {
            try
            {
                 string strDIIdentifier = drListViewExClassMountedDevices.SelectedItems[0].SubItems[2].Text;

                if(string.Compare(strDIIdentifier, "NON_READABLE_DATA", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    DRMessageBoxClass.Show("Sorry, please select a Device with a valid Device Instance ID!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Remove the prepending UMB string
                strDIIdentifier = strDIIdentifier.Replace(DRStaticData.HardwareAndDevicesInformation.NativeDevicePathTrailerString, string.Empty);

                string[] parts = strDIIdentifier.Split(new char[] { '\\' });
                
                if (parts != null)
                {
                    if (parts.Length >= 3)
                    {
                        // false is passed through unchanged to the search form along with the
                        // shortened id.
                        drMainForm.DRSearchForDeviceForm.AddSearchTabAndPrepareSearch(
                            parts[0] + Path.DirectorySeparatorChar + parts[1] + Path.DirectorySeparatorChar + parts[2], false);
                    }
                    else
                    {
                        DRMessageBoxClass.Show("Sorry, the selected Device Instance ID:\n\n\"" +  strDIIdentifier + "\"\n\ndoes not fulfill the " +
                            "searching criteria!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    DRMessageBoxClass.Show("Sorry, the selected Device Instance ID:\n\n\"" +  strDIIdentifier + "\"\n\ndoes not fulfill the " +
                        "searching criteria!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        private void drTopmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles this form's TopMost together with the menu item's check.
            DeviceRemover.Globals.DRStaticMethods.ControlOperations.ToggleFormTopmost(this, drTopmostToolStripMenuItem);
        }

        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            // Pins this form to the main form and updates the pin menu item.
            DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
        }

        #endregion

        #region Windows Form Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which holds the image list and the
            // context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires every event handler named in this
        /// class. The image list's single icon at index 0 is what Items.Add uses for every row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRMountedDevicesForm));
            this.imageListMountedDevices = new System.Windows.Forms.ImageList(this.components);
            this.drButtonClassCopySelectedPath = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassCopySelectedName = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassRefreshList = new DeviceRemover.Classes.DRButtonClass();
            this.drGroupBoxClassMountedDevices = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drSplitContainerClassMountedDevices = new DeviceRemover.Classes.DRSplitContainerClass();
            this.drListViewExClassMountedDevices = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderDeviceName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDeviceIdentifierString = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDeviceInstanceId = new System.Windows.Forms.ColumnHeader();
            this.drContextMenuStripClassMountedDevices = new DeviceRemover.Classes.DRContextMenuStripClass(this.components);
            this.copySelectedDeviceNamedrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass3 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.drToolStripMenuItemClassSearchForDeviceByDIID = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass4 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drPropertyGridClassMountedDevice = new DeviceRemover.Classes.DRPropertyGridClass();
            this.drButtonClassHide = new DeviceRemover.Classes.DRButtonClass();
            this.drMenuStripClassMainMenuStrip = new DeviceRemover.Classes.DRMenuStripClass();
            this.fileDrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.hideDrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass2 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.saveMDListdrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.viewDrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.gridlinesToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drTopmostToolStripMenuItem = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripMenuItemClassPinFormToParent = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.cleanupDevicePathsDrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drToolStripSeparatorClass1 = new DeviceRemover.Classes.DRToolStripSeparatorClass();
            this.refreshListDrToolStripMenuItemClass = new DeviceRemover.Classes.DRToolStripMenuItemClass();
            this.drButtonClassSaveList = new DeviceRemover.Classes.DRButtonClass();
            this.openRegistryHivedrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.deleteSelectedDevicedrButtonClass = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassPrintList = new DeviceRemover.Classes.DRButtonClass();
            this.drGroupBoxClassMountedDevices.SuspendLayout();
            this.drSplitContainerClassMountedDevices.Panel1.SuspendLayout();
            this.drSplitContainerClassMountedDevices.Panel2.SuspendLayout();
            this.drSplitContainerClassMountedDevices.SuspendLayout();
            this.drContextMenuStripClassMountedDevices.SuspendLayout();
            this.drMenuStripClassMainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListMountedDevices
            // 
            this.imageListMountedDevices.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMountedDevices.ImageStream")));
            this.imageListMountedDevices.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMountedDevices.Images.SetKeyName(0, "drivericon.ico");
            // 
            // drButtonClassCopySelectedPath
            // 
            this.drButtonClassCopySelectedPath.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.drButtonClassCopySelectedPath.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopySelectedPath.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopySelectedPath.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopySelectedPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCopySelectedPath.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopySelectedPath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopySelectedPath.Location = new System.Drawing.Point(167, 324);
            this.drButtonClassCopySelectedPath.Name = "drButtonClassCopySelectedPath";
            this.drButtonClassCopySelectedPath.Size = new System.Drawing.Size(149, 23);
            this.drButtonClassCopySelectedPath.TabIndex = 2;
            this.drButtonClassCopySelectedPath.TagEx = null;
            this.drButtonClassCopySelectedPath.Text = "Copy selected Path";
            this.drButtonClassCopySelectedPath.UseVisualStyleBackColor = true;
            this.drButtonClassCopySelectedPath.Click += new System.EventHandler(this.drButtonClassCopySelectedPath_Click);
            // 
            // drButtonClassCopySelectedName
            // 
            this.drButtonClassCopySelectedName.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.drButtonClassCopySelectedName.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassCopySelectedName.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassCopySelectedName.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassCopySelectedName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassCopySelectedName.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.drButtonClassCopySelectedName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassCopySelectedName.Location = new System.Drawing.Point(12, 324);
            this.drButtonClassCopySelectedName.Name = "drButtonClassCopySelectedName";
            this.drButtonClassCopySelectedName.Size = new System.Drawing.Size(149, 23);
            this.drButtonClassCopySelectedName.TabIndex = 1;
            this.drButtonClassCopySelectedName.TagEx = null;
            this.drButtonClassCopySelectedName.Text = "Copy selected Name";
            this.drButtonClassCopySelectedName.UseVisualStyleBackColor = true;
            this.drButtonClassCopySelectedName.Click += new System.EventHandler(this.drButtonClassCopySelectedName_Click);
            // 
            // drButtonClassRefreshList
            // 
            this.drButtonClassRefreshList.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.drButtonClassRefreshList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassRefreshList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassRefreshList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassRefreshList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassRefreshList.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.drButtonClassRefreshList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassRefreshList.Location = new System.Drawing.Point(12, 353);
            this.drButtonClassRefreshList.Name = "drButtonClassRefreshList";
            this.drButtonClassRefreshList.Size = new System.Drawing.Size(149, 23);
            this.drButtonClassRefreshList.TabIndex = 0;
            this.drButtonClassRefreshList.TagEx = null;
            this.drButtonClassRefreshList.Text = "&Refresh List";
            this.drButtonClassRefreshList.UseVisualStyleBackColor = true;
            this.drButtonClassRefreshList.Click += new System.EventHandler(this.drButtonClassRefreshList_Click);
            // 
            // drGroupBoxClassMountedDevices
            // 
            this.drGroupBoxClassMountedDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.drGroupBoxClassMountedDevices.Controls.Add(this.drSplitContainerClassMountedDevices);
            this.drGroupBoxClassMountedDevices.Location = new System.Drawing.Point(12, 27);
            this.drGroupBoxClassMountedDevices.Name = "drGroupBoxClassMountedDevices";
            this.drGroupBoxClassMountedDevices.Size = new System.Drawing.Size(789, 282);
            this.drGroupBoxClassMountedDevices.TabIndex = 1;
            this.drGroupBoxClassMountedDevices.TabStop = false;
            this.drGroupBoxClassMountedDevices.TagEx = null;
            this.drGroupBoxClassMountedDevices.Text = "Mounted Devices:";
            // 
            // drSplitContainerClassMountedDevices
            // 
            this.drSplitContainerClassMountedDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drSplitContainerClassMountedDevices.Location = new System.Drawing.Point(3, 16);
            this.drSplitContainerClassMountedDevices.Name = "drSplitContainerClassMountedDevices";
            // 
            // drSplitContainerClassMountedDevices.Panel1
            // 
            this.drSplitContainerClassMountedDevices.Panel1.Controls.Add(this.drListViewExClassMountedDevices);
            // 
            // drSplitContainerClassMountedDevices.Panel2
            // 
            this.drSplitContainerClassMountedDevices.Panel2.Controls.Add(this.drPropertyGridClassMountedDevice);
            this.drSplitContainerClassMountedDevices.Size = new System.Drawing.Size(783, 263);
            this.drSplitContainerClassMountedDevices.SplitterDistance = 442;
            this.drSplitContainerClassMountedDevices.TabIndex = 1;
            this.drSplitContainerClassMountedDevices.TagEx = null;
            // 
            // drListViewExClassMountedDevices
            // 
            this.drListViewExClassMountedDevices.AllowColumnReorder = true;
            this.drListViewExClassMountedDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.columnHeaderDeviceName,
                    this.columnHeaderDeviceIdentifierString,
                    this.columnHeaderDeviceInstanceId});
            this.drListViewExClassMountedDevices.ContextMenuStrip = this.drContextMenuStripClassMountedDevices;
            this.drListViewExClassMountedDevices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewExClassMountedDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassMountedDevices.DontEraseBackground = false;
            this.drListViewExClassMountedDevices.DropDownMenuShowAllowed = false;
            this.drListViewExClassMountedDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drListViewExClassMountedDevices.ForeColor = System.Drawing.Color.Green;
            this.drListViewExClassMountedDevices.FullRowSelect = true;
            this.drListViewExClassMountedDevices.HideSelection = false;
            this.drListViewExClassMountedDevices.ListViewDescription = null;
            this.drListViewExClassMountedDevices.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassMountedDevices.MouseFromMenuClicked = false;
            this.drListViewExClassMountedDevices.MultiSelect = false;
            this.drListViewExClassMountedDevices.Name = "drListViewExClassMountedDevices";
            this.drListViewExClassMountedDevices.ShowItemToolTips = true;
            this.drListViewExClassMountedDevices.Size = new System.Drawing.Size(442, 263);
            this.drListViewExClassMountedDevices.SmallImageList = this.imageListMountedDevices;
            this.drListViewExClassMountedDevices.TabIndex = 0;
            this.drListViewExClassMountedDevices.TagEx = null;
            this.drListViewExClassMountedDevices.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassMountedDevices.View = System.Windows.Forms.View.Details;
            this.drListViewExClassMountedDevices.SelectedIndexChanged += new System.EventHandler(this.drListViewExClassMountedDevices_SelectedIndexChanged);
            // 
            // columnHeaderDeviceName
            // 
            this.columnHeaderDeviceName.Text = "Device Name";
            this.columnHeaderDeviceName.Width = 140;
            // 
            // columnHeaderDeviceIdentifierString
            // 
            this.columnHeaderDeviceIdentifierString.Text = "Device Identifier String";
            this.columnHeaderDeviceIdentifierString.Width = 168;
            // 
            // columnHeaderDeviceInstanceId
            // 
            this.columnHeaderDeviceInstanceId.Text = "Device Instance ID";
            this.columnHeaderDeviceInstanceId.Width = 130;
            // 
            // drContextMenuStripClassMountedDevices
            // 
            this.drContextMenuStripClassMountedDevices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copySelectedDeviceNamedrToolStripMenuItemClass,
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass,
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass,
            this.drToolStripSeparatorClass3,
            this.drToolStripMenuItemClassSearchForDeviceByDIID,
            this.drToolStripSeparatorClass4,
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass});
            this.drContextMenuStripClassMountedDevices.Name = "drContextMenuStripClassMountedDevices";
            this.drContextMenuStripClassMountedDevices.Size = new System.Drawing.Size(322, 126);
            this.drContextMenuStripClassMountedDevices.TagEx = null;
            // 
            // copySelectedDeviceNamedrToolStripMenuItemClass
            // 
            this.copySelectedDeviceNamedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copySelectedDeviceNamedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copySelectedDeviceNamedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.copySelectedDeviceNamedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copySelectedDeviceNamedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.copySelectedDeviceNamedrToolStripMenuItemClass.Name = "copySelectedDeviceNamedrToolStripMenuItemClass";
            this.copySelectedDeviceNamedrToolStripMenuItemClass.Size = new System.Drawing.Size(321, 22);
            this.copySelectedDeviceNamedrToolStripMenuItemClass.TagEx = null;
            this.copySelectedDeviceNamedrToolStripMenuItemClass.Text = "Copy selected Device Name";
            this.copySelectedDeviceNamedrToolStripMenuItemClass.Click += new System.EventHandler(this.copySelectedDeviceNamedrToolStripMenuItemClass_Click);
            // 
            // copySelectedDeviceIdentifierStringdrToolStripMenuItemClass
            // 
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.Name = "copySelectedDeviceIdentifierStringdrToolStripMenuItemClass";
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.Size = new System.Drawing.Size(321, 22);
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.TagEx = null;
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.Text = "Copy selected Device Identifier String";
            this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass.Click += new System.EventHandler(this.copySelectedDeviceIdentifierStringdrToolStripMenuItemClass_Click);
            // 
            // copySelectedDeviceInstanceIddrToolStripMenuItemClass
            // 
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRCopy;
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.Name = "copySelectedDeviceInstanceIddrToolStripMenuItemClass";
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.Size = new System.Drawing.Size(321, 22);
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.TagEx = null;
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.Text = "Copy selected Device Instance ID";
            this.copySelectedDeviceInstanceIddrToolStripMenuItemClass.Click += new System.EventHandler(this.copySelectedDeviceInstanceIddrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass3
            // 
            this.drToolStripSeparatorClass3.Name = "drToolStripSeparatorClass3";
            this.drToolStripSeparatorClass3.Size = new System.Drawing.Size(318, 6);
            this.drToolStripSeparatorClass3.TagEx = null;
            // 
            // drToolStripMenuItemClassSearchForDeviceByDIID
            // 
            this.drToolStripMenuItemClassSearchForDeviceByDIID.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drToolStripMenuItemClassSearchForDeviceByDIID.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassSearchForDeviceByDIID.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassSearchForDeviceByDIID.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassSearchForDeviceByDIID.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassSearchForDeviceByDIID.Name = "drToolStripMenuItemClassSearchForDeviceByDIID";
            this.drToolStripMenuItemClassSearchForDeviceByDIID.Size = new System.Drawing.Size(321, 22);
            this.drToolStripMenuItemClassSearchForDeviceByDIID.TagEx = null;
            this.drToolStripMenuItemClassSearchForDeviceByDIID.Text = "Search for selected Device from Device Instance ID";
            this.drToolStripMenuItemClassSearchForDeviceByDIID.Click += new System.EventHandler(this.drToolStripMenuItemClassSearchForDeviceByDIID_Click);
            // 
            // drToolStripSeparatorClass4
            // 
            this.drToolStripSeparatorClass4.Name = "drToolStripSeparatorClass4";
            this.drToolStripSeparatorClass4.Size = new System.Drawing.Size(318, 6);
            this.drToolStripSeparatorClass4.TagEx = null;
            // 
            // deleteSelectedMountedDevicedrToolStripMenuItemClass
            // 
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.Name = "deleteSelectedMountedDevicedrToolStripMenuItemClass";
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.Size = new System.Drawing.Size(321, 22);
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.TagEx = null;
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.Text = "Delete selected mounted Device";
            this.deleteSelectedMountedDevicedrToolStripMenuItemClass.Click += new System.EventHandler(this.deleteSelectedMountedDevicedrToolStripMenuItemClass_Click);
            // 
            // drPropertyGridClassMountedDevice
            // 
            this.drPropertyGridClassMountedDevice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drPropertyGridClassMountedDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drPropertyGridClassMountedDevice.Location = new System.Drawing.Point(0, 0);
            this.drPropertyGridClassMountedDevice.Name = "drPropertyGridClassMountedDevice";
            this.drPropertyGridClassMountedDevice.Size = new System.Drawing.Size(337, 263);
            this.drPropertyGridClassMountedDevice.TabIndex = 0;
            this.drPropertyGridClassMountedDevice.TagEx = null;
            // 
            // drButtonClassHide
            // 
            this.drButtonClassHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassHide.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassHide.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassHide.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassHide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassHide.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassHide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassHide.Location = new System.Drawing.Point(715, 353);
            this.drButtonClassHide.Name = "drButtonClassHide";
            this.drButtonClassHide.Size = new System.Drawing.Size(86, 23);
            this.drButtonClassHide.TabIndex = 0;
            this.drButtonClassHide.TagEx = null;
            this.drButtonClassHide.Text = "&Hide";
            this.drButtonClassHide.UseVisualStyleBackColor = true;
            this.drButtonClassHide.Click += new System.EventHandler(this.drButtonClassHide_Click);
            // 
            // drMenuStripClassMainMenuStrip
            // 
            this.drMenuStripClassMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileDrToolStripMenuItemClass,
            this.viewDrToolStripMenuItemClass});
            this.drMenuStripClassMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.drMenuStripClassMainMenuStrip.Name = "drMenuStripClassMainMenuStrip";
            this.drMenuStripClassMainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drMenuStripClassMainMenuStrip.Size = new System.Drawing.Size(813, 24);
            this.drMenuStripClassMainMenuStrip.TabIndex = 3;
            this.drMenuStripClassMainMenuStrip.TagEx = null;
            // 
            // fileDrToolStripMenuItemClass
            // 
            this.fileDrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideDrToolStripMenuItemClass,
            this.drToolStripSeparatorClass2,
            this.saveMDListdrToolStripMenuItemClass});
            this.fileDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.fileDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.fileDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.fileDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.fileDrToolStripMenuItemClass.Name = "fileDrToolStripMenuItemClass";
            this.fileDrToolStripMenuItemClass.Size = new System.Drawing.Size(35, 20);
            this.fileDrToolStripMenuItemClass.TagEx = null;
            this.fileDrToolStripMenuItemClass.Text = "&File";
            // 
            // hideDrToolStripMenuItemClass
            // 
            this.hideDrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.hideDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.hideDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.hideDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.hideDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.hideDrToolStripMenuItemClass.Name = "hideDrToolStripMenuItemClass";
            this.hideDrToolStripMenuItemClass.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.hideDrToolStripMenuItemClass.Size = new System.Drawing.Size(188, 22);
            this.hideDrToolStripMenuItemClass.TagEx = null;
            this.hideDrToolStripMenuItemClass.Text = "&Hide";
            this.hideDrToolStripMenuItemClass.Click += new System.EventHandler(this.drToolStripMenuItemClassHide_Click);
            // 
            // drToolStripSeparatorClass2
            // 
            this.drToolStripSeparatorClass2.Name = "drToolStripSeparatorClass2";
            this.drToolStripSeparatorClass2.Size = new System.Drawing.Size(185, 6);
            this.drToolStripSeparatorClass2.TagEx = null;
            // 
            // saveMDListdrToolStripMenuItemClass
            // 
            this.saveMDListdrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.saveMDListdrToolStripMenuItemClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveMDListdrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.saveMDListdrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.saveMDListdrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.saveMDListdrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.saveMDListdrToolStripMenuItemClass.Name = "saveMDListdrToolStripMenuItemClass";
            this.saveMDListdrToolStripMenuItemClass.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveMDListdrToolStripMenuItemClass.Size = new System.Drawing.Size(188, 22);
            this.saveMDListdrToolStripMenuItemClass.TagEx = null;
            this.saveMDListdrToolStripMenuItemClass.Text = "Save MD List ...";
            this.saveMDListdrToolStripMenuItemClass.Click += new System.EventHandler(this.saveMDListdrToolStripMenuItemClass_Click);
            // 
            // viewDrToolStripMenuItemClass
            // 
            this.viewDrToolStripMenuItemClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridlinesToolStripMenuItem,
            this.drTopmostToolStripMenuItem,
            this.drToolStripMenuItemClassPinFormToParent,
            this.cleanupDevicePathsDrToolStripMenuItemClass,
            this.drToolStripSeparatorClass1,
            this.refreshListDrToolStripMenuItemClass});
            this.viewDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.viewDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.viewDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.viewDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.viewDrToolStripMenuItemClass.Name = "viewDrToolStripMenuItemClass";
            this.viewDrToolStripMenuItemClass.Size = new System.Drawing.Size(41, 20);
            this.viewDrToolStripMenuItemClass.TagEx = null;
            this.viewDrToolStripMenuItemClass.Text = "&View";
            // 
            // gridlinesToolStripMenuItem
            // 
            this.gridlinesToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRGridlines;
            this.gridlinesToolStripMenuItem.MenuItemAvailableForUser = true;
            this.gridlinesToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.gridlinesToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.gridlinesToolStripMenuItem.Name = "gridlinesToolStripMenuItem";
            this.gridlinesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.gridlinesToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.gridlinesToolStripMenuItem.TagEx = null;
            this.gridlinesToolStripMenuItem.Text = "Show &Gridlines";
            this.gridlinesToolStripMenuItem.Click += new System.EventHandler(this.gridlinesToolStripMenuItem_Click);
            // 
            // drTopmostToolStripMenuItem
            // 
            this.drTopmostToolStripMenuItem.Image = global::DeviceRemover.Properties.Resources.DRTopmost;
            this.drTopmostToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drTopmostToolStripMenuItem.MenuItemAvailableForUser = true;
            this.drTopmostToolStripMenuItem.MenuItemExecutesPrivilegedOperation = false;
            this.drTopmostToolStripMenuItem.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drTopmostToolStripMenuItem.MenuItemPrivilegedCommandTypeStrings = null;
            this.drTopmostToolStripMenuItem.Name = "drTopmostToolStripMenuItem";
            this.drTopmostToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.drTopmostToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.drTopmostToolStripMenuItem.TagEx = null;
            this.drTopmostToolStripMenuItem.Text = "&Topmost";
            this.drTopmostToolStripMenuItem.Click += new System.EventHandler(this.drTopmostToolStripMenuItem_Click);
            // 
            // drToolStripMenuItemClassPinFormToParent
            // 
            this.drToolStripMenuItemClassPinFormToParent.Image = global::DeviceRemover.Properties.Resources.DRPinToParent;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemAvailableForUser = true;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemExecutesPrivilegedOperation = false;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drToolStripMenuItemClassPinFormToParent.MenuItemPrivilegedCommandTypeStrings = null;
            this.drToolStripMenuItemClassPinFormToParent.Name = "drToolStripMenuItemClassPinFormToParent";
            this.drToolStripMenuItemClassPinFormToParent.Size = new System.Drawing.Size(216, 22);
            this.drToolStripMenuItemClassPinFormToParent.TagEx = null;
            this.drToolStripMenuItemClassPinFormToParent.Text = "Pin Form to Parent";
            this.drToolStripMenuItemClassPinFormToParent.Click += new System.EventHandler(this.drToolStripMenuItemClassPinFormToParent_Click);
            // 
            // cleanupDevicePathsDrToolStripMenuItemClass
            // 
            this.cleanupDevicePathsDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.cleanupDevicePathsDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.cleanupDevicePathsDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.cleanupDevicePathsDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.cleanupDevicePathsDrToolStripMenuItemClass.Name = "cleanupDevicePathsDrToolStripMenuItemClass";
            this.cleanupDevicePathsDrToolStripMenuItemClass.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.cleanupDevicePathsDrToolStripMenuItemClass.Size = new System.Drawing.Size(216, 22);
            this.cleanupDevicePathsDrToolStripMenuItemClass.TagEx = null;
            this.cleanupDevicePathsDrToolStripMenuItemClass.Text = "Cleanup Device Paths";
            this.cleanupDevicePathsDrToolStripMenuItemClass.Click += new System.EventHandler(this.cleanupDevicePathsDrToolStripMenuItemClass_Click);
            // 
            // drToolStripSeparatorClass1
            // 
            this.drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            this.drToolStripSeparatorClass1.Size = new System.Drawing.Size(213, 6);
            this.drToolStripSeparatorClass1.TagEx = null;
            // 
            // refreshListDrToolStripMenuItemClass
            // 
            this.refreshListDrToolStripMenuItemClass.Image = global::DeviceRemover.Properties.Resources.DRRefreshSmall;
            this.refreshListDrToolStripMenuItemClass.MenuItemAvailableForUser = true;
            this.refreshListDrToolStripMenuItemClass.MenuItemExecutesPrivilegedOperation = false;
            this.refreshListDrToolStripMenuItemClass.MenuItemPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.refreshListDrToolStripMenuItemClass.MenuItemPrivilegedCommandTypeStrings = null;
            this.refreshListDrToolStripMenuItemClass.Name = "refreshListDrToolStripMenuItemClass";
            this.refreshListDrToolStripMenuItemClass.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshListDrToolStripMenuItemClass.Size = new System.Drawing.Size(216, 22);
            this.refreshListDrToolStripMenuItemClass.TagEx = null;
            this.refreshListDrToolStripMenuItemClass.Text = "&Refresh List";
            this.refreshListDrToolStripMenuItemClass.Click += new System.EventHandler(this.refreshListDrToolStripMenuItemClass_Click);
            // 
            // drButtonClassSaveList
            // 
            this.drButtonClassSaveList.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.drButtonClassSaveList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSaveList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSaveList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSaveList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassSaveList.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drButtonClassSaveList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassSaveList.Location = new System.Drawing.Point(167, 353);
            this.drButtonClassSaveList.Name = "drButtonClassSaveList";
            this.drButtonClassSaveList.Size = new System.Drawing.Size(149, 23);
            this.drButtonClassSaveList.TabIndex = 4;
            this.drButtonClassSaveList.TagEx = null;
            this.drButtonClassSaveList.Text = "&Save List ...";
            this.drButtonClassSaveList.UseVisualStyleBackColor = true;
            this.drButtonClassSaveList.Click += new System.EventHandler(this.drButtonClassSaveList_Click);
            // 
            // openRegistryHivedrButtonClass
            // 
            this.openRegistryHivedrButtonClass.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.openRegistryHivedrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.openRegistryHivedrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.openRegistryHivedrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.openRegistryHivedrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.openRegistryHivedrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.openRegistryHivedrButtonClass.Location = new System.Drawing.Point(506, 324);
            this.openRegistryHivedrButtonClass.Name = "openRegistryHivedrButtonClass";
            this.openRegistryHivedrButtonClass.Size = new System.Drawing.Size(178, 23);
            this.openRegistryHivedrButtonClass.TabIndex = 5;
            this.openRegistryHivedrButtonClass.TagEx = null;
            this.openRegistryHivedrButtonClass.Text = "&Open Registry Hive ...";
            this.openRegistryHivedrButtonClass.UseVisualStyleBackColor = true;
            this.openRegistryHivedrButtonClass.Click += new System.EventHandler(this.openRegistryHivedrButtonClass_Click);
            // 
            // deleteSelectedDevicedrButtonClass
            // 
            this.deleteSelectedDevicedrButtonClass.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.deleteSelectedDevicedrButtonClass.ButtonExecutesPrivilegedOperation = false;
            this.deleteSelectedDevicedrButtonClass.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.deleteSelectedDevicedrButtonClass.ButtonrivilegedCommandTypeStrings = null;
            this.deleteSelectedDevicedrButtonClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteSelectedDevicedrButtonClass.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.deleteSelectedDevicedrButtonClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deleteSelectedDevicedrButtonClass.Location = new System.Drawing.Point(322, 324);
            this.deleteSelectedDevicedrButtonClass.Name = "deleteSelectedDevicedrButtonClass";
            this.deleteSelectedDevicedrButtonClass.Size = new System.Drawing.Size(178, 23);
            this.deleteSelectedDevicedrButtonClass.TabIndex = 6;
            this.deleteSelectedDevicedrButtonClass.TagEx = null;
            this.deleteSelectedDevicedrButtonClass.Text = "&Delete selected Device ...";
            this.deleteSelectedDevicedrButtonClass.UseVisualStyleBackColor = true;
            this.deleteSelectedDevicedrButtonClass.Click += new System.EventHandler(this.deleteSelectedDevicedrButtonClass_Click);
            // 
            // drButtonClassPrintList
            // 
            this.drButtonClassPrintList.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.drButtonClassPrintList.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassPrintList.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassPrintList.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassPrintList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassPrintList.Image = global::DeviceRemover.Properties.Resources.DRPrint;
            this.drButtonClassPrintList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassPrintList.Location = new System.Drawing.Point(322, 353);
            this.drButtonClassPrintList.Name = "drButtonClassPrintList";
            this.drButtonClassPrintList.Size = new System.Drawing.Size(178, 23);
            this.drButtonClassPrintList.TabIndex = 7;
            this.drButtonClassPrintList.TagEx = null;
            this.drButtonClassPrintList.Text = "&Print Devices List ...";
            this.drButtonClassPrintList.UseVisualStyleBackColor = true;
            this.drButtonClassPrintList.Click += new System.EventHandler(this.drButtonClassPrintList_Click);
            // 
            // DRMountedDevicesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 388);
            this.Controls.Add(this.drButtonClassPrintList);
            this.Controls.Add(this.drButtonClassSaveList);
            this.Controls.Add(this.deleteSelectedDevicedrButtonClass);
            this.Controls.Add(this.drButtonClassCopySelectedPath);
            this.Controls.Add(this.openRegistryHivedrButtonClass);
            this.Controls.Add(this.drButtonClassCopySelectedName);
            this.Controls.Add(this.drButtonClassRefreshList);
            this.Controls.Add(this.drGroupBoxClassMountedDevices);
            this.Controls.Add(this.drButtonClassHide);
            this.Controls.Add(this.drMenuStripClassMainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.drMenuStripClassMainMenuStrip;
            this.Name = "DRMountedDevicesForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.DRMountedDevicesForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRMountedDevicesForm_FormClosing);
            this.drGroupBoxClassMountedDevices.ResumeLayout(false);
            this.drSplitContainerClassMountedDevices.Panel1.ResumeLayout(false);
            this.drSplitContainerClassMountedDevices.Panel2.ResumeLayout(false);
            this.drSplitContainerClassMountedDevices.ResumeLayout(false);
            this.drContextMenuStripClassMountedDevices.ResumeLayout(false);
            this.drMenuStripClassMainMenuStrip.ResumeLayout(false);
            this.drMenuStripClassMainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private variables

        /// <summary>
        /// The main form gives this form its title source, hardware event, error dialogs, log, menu
        /// check and search form.
        /// </summary>
        private DRMainForm drMainForm;

        private System.ComponentModel.IContainer components;

        private Classes.DRButtonClass drButtonClassHide;

        private Classes.DRGroupBoxClass drGroupBoxClassMountedDevices;

        /// <summary>
        /// Each item's Tag holds the MountedDevice built for it, and row text follows the cleanup
        /// setting.
        /// </summary>
        private Classes.DRListViewExClass drListViewExClassMountedDevices;

        private Classes.DRButtonClass drButtonClassRefreshList;

        private ColumnHeader columnHeaderDeviceName;

        private ColumnHeader columnHeaderDeviceIdentifierString;

        /// <summary>
        /// Holds the one icon, at index 0, shown on every row.
        /// </summary>
        private ImageList imageListMountedDevices;

        private Classes.DRButtonClass drButtonClassCopySelectedName;

        private Classes.DRButtonClass drButtonClassCopySelectedPath;

        private Classes.DRMenuStripClass drMenuStripClassMainMenuStrip;

        private Classes.DRToolStripMenuItemClass fileDrToolStripMenuItemClass;

        private Classes.DRToolStripMenuItemClass viewDrToolStripMenuItemClass;

        private Classes.DRToolStripMenuItemClass hideDrToolStripMenuItemClass;

        private Classes.DRToolStripMenuItemClass gridlinesToolStripMenuItem;

        private Classes.DRToolStripMenuItemClass refreshListDrToolStripMenuItemClass;

        /// <summary>
        /// Its Checked state decides whether CleanupDeviceName shortens names.
        /// </summary>
        private Classes.DRToolStripMenuItemClass cleanupDevicePathsDrToolStripMenuItemClass;

        private Classes.DRToolStripSeparatorClass drToolStripSeparatorClass1;

        private Classes.DRSplitContainerClass drSplitContainerClassMountedDevices;

        private ColumnHeader columnHeaderDeviceInstanceId;

        private Classes.DRButtonClass drButtonClassSaveList;

        private Classes.DRToolStripSeparatorClass drToolStripSeparatorClass2;

        private Classes.DRToolStripMenuItemClass saveMDListdrToolStripMenuItemClass;

        /// <summary>
        /// Shows the MountedDevice from the selected row's Tag and is cleared at the start of each
        /// rebuild.
        /// </summary>
        private Classes.DRPropertyGridClass drPropertyGridClassMountedDevice;

        internal DRButtonClass openRegistryHivedrButtonClass;

        private Classes.DRButtonClass deleteSelectedDevicedrButtonClass;

        private Classes.DRContextMenuStripClass drContextMenuStripClassMountedDevices;

        private Classes.DRToolStripMenuItemClass copySelectedDeviceNamedrToolStripMenuItemClass;

        private Classes.DRToolStripMenuItemClass copySelectedDeviceIdentifierStringdrToolStripMenuItemClass;

        private Classes.DRToolStripMenuItemClass copySelectedDeviceInstanceIddrToolStripMenuItemClass;

        private Classes.DRToolStripSeparatorClass drToolStripSeparatorClass3;

        private Classes.DRToolStripMenuItemClass deleteSelectedMountedDevicedrToolStripMenuItemClass;

        private Classes.DRButtonClass drButtonClassPrintList;

        private Classes.DRToolStripSeparatorClass drToolStripSeparatorClass4;

        private Classes.DRToolStripMenuItemClass drToolStripMenuItemClassSearchForDeviceByDIID;

        private Classes.DRToolStripMenuItemClass drTopmostToolStripMenuItem;

        private Classes.DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;

        #endregion
    }
}
