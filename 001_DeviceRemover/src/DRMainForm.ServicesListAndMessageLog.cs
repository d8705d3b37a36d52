/*
 * Fills the drivers-and-services list view from the machine's Win32 services and device drivers
 * while keeping the user's checks and selection, and sends log messages to the on-screen message
 * box, the log file and the console. It also handles the message box's context menu and the
 * removal of a single device. The device comes from the list or tree tab and is shown in a
 * confirmation box with a read-only property grid of its details. It is then passed as an
 * SP_DEVINFO_DATA to the SetupAPI class installer with DIF_REMOVE against the form's
 * DevInfoSetHandle. The remove button first refuses while the bulk-removal form is visible and
 * runs the privileged-operation dialog before calling the removal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Globals.DRWin32API;
using DeviceRemover.Globals.DRDataInstances;
using Microsoft.Win32;

namespace DeviceRemover
{
    #region Class: DRMainForm
    /// <summary>
    /// Main Form Code
    /// </summary>
    internal partial class DRMainForm : DRBaseForm
    {
        #region Form Methods
        /// <summary>
        /// Build Services/Driver List and also DeviceObjectList into a GUI ListView
        /// </summary>
        internal void BuildServicesAndDriversList(bool BuildWithProgressForm, DRDRWorkingForm drdrwfBDL)
        {
            // workingForm is created only when BuildWithProgressForm is true. It is separate from
            // drdrwfBDL, a progress form owned by the caller that is updated here but never
            // closed. Both can be active at once, and each gets the same message and icon for
            // every row.
            DRDRWorkingForm workingForm = null;
            try
            {
                if (BuildWithProgressForm == true)
                {
                    workingForm = new DRDRWorkingForm(this);
                    workingForm.Show();
                }
                WriteMessageLog("Building Services and Drivers List ...");
                // A selection is captured only when exactly one item is selected. Only the item's
                // Text is used later, because the list is cleared below and the old item objects
                // are not part of the rebuilt list.
                ListViewItem selectedservicedriver = null;
                if (drListViewExClassDriversAndServices.Items.Count != 0)
                {
                    if (drListViewExClassDriversAndServices.SelectedItems.Count == 1)
                    {
                        selectedservicedriver = drListViewExClassDriversAndServices.SelectedItems[0];
                    }
                }
                // The same single-selection capture is done for the in-memory loaded drivers view.
                // This method does not clear that view, and its selection is re-applied near the
                // end by a text search.
                ListViewItem selectedloadedmoduleitem = null;
                if (drListViewExClassInMemoryLoadedDrivers.Items.Count != 0)
                {
                    if (drListViewExClassInMemoryLoadedDrivers.SelectedItems.Count == 1)
                    {
                        selectedloadedmoduleitem = drListViewExClassInMemoryLoadedDrivers.SelectedItems[0];
                    }
                }
                // Checked rows are keyed by item text, which is the service name, so checks
                // survive the rebuild by name. Dictionary.Add throws on a repeated text, which
                // lands in the outer catch and aborts the whole rebuild.
                Dictionary<string, ListViewItem> checkedservicedrivers = new Dictionary<string, ListViewItem>();
                foreach (ListViewItem lvi in drListViewExClassDriversAndServices.Items)
                {
                    if (lvi.Checked == true)
                    {
                        checkedservicedrivers.Add(lvi.Text, lvi);
                    }
                    // DoEvents pumps the message queue so the window and the progress forms keep
                    // repainting during long loops; it also lets other event handlers run in the
                    // middle of this method.
                    Application.DoEvents();
                }
                // BeginUpdate suspends repainting while every row and sub-item is added; both the
                // success path and the catch call EndUpdate.
                drListViewExClassDriversAndServices.BeginUpdate();
                drListViewExClassDriversAndServices.Items.Clear();
                // Before Vista the WRP sub-item is never added to a row, so the WRP column is
                // removed to keep the later columns aligned with their sub-items; the Contains
                // check keeps repeated rebuilds from removing it twice.
                if (DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper() == false && drListViewExClassDriversAndServices.Columns.Contains(columnHeaderServiceBinaryWRPProtection))
                {
                    drListViewExClassDriversAndServices.Columns.Remove(columnHeaderServiceBinaryWRPProtection);
                }
                Exception ex = null;
                ServiceController[] scarr = null;
                // GetServices covers Win32 services only; device drivers come from GetDevices
                // further down, and both sets go into the same list, services first.
                scarr = ServiceController.GetServices(DRStaticData.WindowsEnvironment.MachineName);
                if (scarr != null)
                {
                    WriteMessageLog("Total System Services found: " + scarr.Length.ToString());
                    // The console shows one dot per enumerated entry, closed by "... finished!"
                    // after the loop.
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Progress: ");
                    foreach (ServiceController sc in scarr)
                    {
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");
                        // Sub-items are added in a fixed order that must match the list view's
                        // column order. Each one is also given a name so other code can read it by
                        // key, as the icon lookup below does with "ServiceFixedBinaryPath".
                        ListViewItem lvi = drListViewExClassDriversAndServices.Items.Add(sc.ServiceName);
                        lvi.Name = "ServiceName";
                        lvi.SubItems.Add(sc.DisplayName).Name = "ServiceDisplayName";
                        lvi.SubItems.Add(DRStaticMethods.DeviceOperations.GetDeviceServiceValueByServiceController(sc, "Description", DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceDescription";
                        lvi.SubItems.Add(sc.ServiceType.ToString()).Name = "ServiceType";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceOperationalStartType(sc, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceOperationalStartType";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceType(sc, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceTypeExtended";
                        lvi.SubItems.Add(sc.Status.ToString()).Name = "ServiceStatus";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceErrorControl(sc, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceErrorControl";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServicePricipalNameFromServiceName(DRStaticData.WindowsEnvironment.MachineName, sc.ServiceName)).Name = "ServicePrincipalName";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetDependendServices(sc)).Name = "ServiceDependendServices";
                        // The raw ImagePath value fills one column and a file-system path derived
                        // from it fills the next. The WRP check and the progress icon lookup both
                        // use the derived path, not the raw one.
                        ListViewItem.ListViewSubItem lvsi1 = lvi.SubItems.Add(DRStaticMethods.DeviceOperations.GetServiceOrDriverImagePath(sc, "ImagePath", DRStaticData.WindowsEnvironment.MachineName));
                        lvsi1.Name = "ServiceImagePath";
                        ListViewItem.ListViewSubItem lvsi2 = lvi.SubItems.Add(DRStaticMethods.FileSystemOperations.FixServiceDriverBinaryPath(lvsi1.Text, ref ex));
                        lvsi2.Name = "ServiceFixedBinaryPath";
                        if (DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper() == true)
                        {
                            // SfcIsFileProtected takes a null RPC handle here (IntPtr.Zero) and
                            // reports whether Windows Resource Protection guards the file; its
                            // bool is stored as the text "True" or "False".
                            lvi.SubItems.Add(WindowsResourceProtectionAPI.SfcIsFileProtected(IntPtr.Zero, lvsi2.Text).ToString()).Name = "ServiceBinaryWRPProtection";
                        }
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceNativeHandle(sc)).Name = "ServiceHandle";
                        string processname = string.Empty;
                        int processid = 0;
                        DRStaticMethods.ServiceOperations.GetServiceProcessNameAndID(sc, out processname, out processid);
                        lvi.SubItems.Add(processname).Name = "ServiceProcessName";
                        lvi.SubItems.Add(processid.ToString()).Name = "ServiceProcessId";
                        // Image index 5 marks a service row. The same index of
                        // imageListServiceStatusImages is the fallback progress picture below;
                        // driver rows use 6 in both places.
                        lvi.ImageIndex = 5;
                        // Tag holds the ServiceController itself, so code acting on a row can
                        // reach the service without a new lookup by name.
                        lvi.Tag = sc;
                        // The tooltip is built after all sub-items exist so it can draw on every
                        // column of the row.
                        lvi.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(lvi, 80);
                        // The row colour is set last from the controller's state; the item is
                        // passed by ref to the colour helper.
                        DRStaticMethods.ServiceOperations.SetServiceDriverStatusColor(ref lvi, sc);
                        // The progress picture is the executable icon of the derived binary path.
                        // Any exception from the icon lookup or from ToBitmap falls back to the
                        // service image at index 5, so a missing icon never stops the rebuild.
                        if (BuildWithProgressForm == true && workingForm != null)
                        {
                            workingForm.ProgressBarMessage = "Analyzing System Service: " + lvi.Text;
                            try
                            {
                                Bitmap bmpimg = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(lvi.SubItems["ServiceFixedBinaryPath"].Text).ToBitmap();
                                if (bmpimg != null)
                                {
                                    workingForm.ProgressImage = bmpimg;
                                }
                                else
                                {
                                    workingForm.ProgressImage = imageListServiceStatusImages.Images[5];
                                }
                            }
                            catch (Exception e)
                            {
                                workingForm.ProgressImage = imageListServiceStatusImages.Images[5];
                            }
                        }
                        // The caller's progress form is updated the same way; it is checked only
                        // for null, independent of BuildWithProgressForm.
                        if (drdrwfBDL != null)
                        {
                            drdrwfBDL.ProgressBarMessage = "Analyzing System Service: " + lvi.Text;
                            try
                            {
                                Bitmap bmpimg = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(lvi.SubItems["ServiceFixedBinaryPath"].Text).ToBitmap();
                                if (bmpimg != null)
                                {
                                    drdrwfBDL.ProgressImage = bmpimg;
                                }
                                else
                                {
                                    drdrwfBDL.ProgressImage = imageListServiceStatusImages.Images[5];
                                }
                            }
                            catch (Exception e)
                            {
                                drdrwfBDL.ProgressImage = imageListServiceStatusImages.Images[5];
                            }
                        }
                        Application.DoEvents();
                    }
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                }
                // The driver pass fills exactly the same columns as the service pass, differing
                // only in image index 6 and the "Analyzing Device Driver" text. A change to the
                // column layout has to be made in both loops to keep rows aligned.
                scarr = ServiceController.GetDevices(DRStaticData.WindowsEnvironment.MachineName);
                if (scarr != null)
                {
                    WriteMessageLog("Total Device Drivers found: " + scarr.Length.ToString());
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Progress: ");
                    foreach (ServiceController sc in scarr)
                    {
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");
                        ListViewItem lvi = drListViewExClassDriversAndServices.Items.Add(sc.ServiceName);
                        lvi.Name = "ServiceName";
                        lvi.SubItems.Add(sc.DisplayName).Name = "ServiceDisplayName";
                        lvi.SubItems.Add(DRStaticMethods.DeviceOperations.GetDeviceServiceValueByServiceController(sc, "Description", DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceDescription";
                        lvi.SubItems.Add(sc.ServiceType.ToString()).Name = "ServiceType";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceOperationalStartType(sc, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceOperationalStartType";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceType(sc, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceTypeExtended";
                        lvi.SubItems.Add(sc.Status.ToString()).Name = "ServiceStatus";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceErrorControl(sc, DRStaticData.WindowsEnvironment.MachineName)).Name = "ServiceErrorControl";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServicePricipalNameFromServiceName(DRStaticData.WindowsEnvironment.MachineName, sc.ServiceName)).Name = "ServicePrincipalName";
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetDependendServices(sc)).Name = "ServiceDependendServices";
                        ListViewItem.ListViewSubItem lvsi1 = lvi.SubItems.Add(DRStaticMethods.DeviceOperations.GetServiceOrDriverImagePath(sc, "ImagePath", DRStaticData.WindowsEnvironment.MachineName));
                        lvsi1.Name = "ServiceImagePath";
                        ListViewItem.ListViewSubItem lvsi2 = lvi.SubItems.Add(DRStaticMethods.FileSystemOperations.FixServiceDriverBinaryPath(lvsi1.Text, ref ex));
                        lvsi2.Name = "ServiceFixedBinaryPath";
                        if (DRStaticMethods.WindowsInformation.IsWindowsVistaOrUpper() == true)
                        {
                            lvi.SubItems.Add(WindowsResourceProtectionAPI.SfcIsFileProtected(IntPtr.Zero, lvsi2.Text).ToString()).Name = "ServiceBinaryWRPProtection";
                        }
                        lvi.SubItems.Add(DRStaticMethods.ServiceOperations.GetServiceNativeHandle(sc)).Name = "ServiceHandle";
                        string processname = string.Empty;
                        int processid = 0;
                        DRStaticMethods.ServiceOperations.GetServiceProcessNameAndID(sc, out processname, out processid);
                        lvi.SubItems.Add(processname).Name = "ServiceProcessName";
                        lvi.SubItems.Add(processid.ToString()).Name = "ServiceProcessId";
                        lvi.ImageIndex = 6;
                        lvi.Tag = sc;
                        lvi.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(lvi, 80);
                        DRStaticMethods.ServiceOperations.SetServiceDriverStatusColor(ref lvi, sc);
                        if (BuildWithProgressForm == true && workingForm != null)
                        {
                            workingForm.ProgressBarMessage = "Analyzing Device Driver: " + lvi.Text;
                            try
                            {
                                Bitmap bmpimg = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(lvi.SubItems["ServiceFixedBinaryPath"].Text).ToBitmap();
                                if (bmpimg != null)
                                {
                                    workingForm.ProgressImage = bmpimg;
                                }
                                else
                                {
                                    workingForm.ProgressImage = imageListServiceStatusImages.Images[6];
                                }
                            }
                            catch (Exception e)
                            {
                                workingForm.ProgressImage = imageListServiceStatusImages.Images[6];
                            }
                        }
                        if (drdrwfBDL != null)
                        {
                            drdrwfBDL.ProgressBarMessage = "Analyzing Device Driver: " + lvi.Text;
                            try
                            {
                                Bitmap bmpimg = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(lvi.SubItems["ServiceFixedBinaryPath"].Text).ToBitmap();
                                if (bmpimg != null)
                                {
                                    drdrwfBDL.ProgressImage = bmpimg;
                                }
                                else
                                {
                                    drdrwfBDL.ProgressImage = imageListServiceStatusImages.Images[6];
                                }
                            }
                            catch (Exception e)
                            {
                                drdrwfBDL.ProgressImage = imageListServiceStatusImages.Images[6];
                            }
                        }
                        Application.DoEvents();
                    }
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                }
                // The first row is selected as a default before the earlier selection, if any, is
                // looked up again below.
                if (drListViewExClassDriversAndServices.Items.Count != 0)
                {
                    drListViewExClassDriversAndServices.Items[0].Selected = true;
                }
                // Checks are restored only after both passes, so a saved name is found whether it
                // belongs to a service or a driver.
                foreach (KeyValuePair<string, ListViewItem> kh in checkedservicedrivers)
                {
                    // FindListViewItemByText returns the first item whose text is the name,
                    // searching from index 0. Names that no longer exist are skipped.
                    ListViewItem lvi = DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, kh.Key);
                    if (lvi != null)
                    {
                        lvi.Checked = true;
                    }
                    Application.DoEvents();
                }
                if (selectedservicedriver != null)
                {
                    // FindItemWithText with includeSubItems true matches by prefix and also
                    // searches sub-item text, returning the first hit from index 0.
                    ListViewItem selectedlvi = drListViewExClassDriversAndServices.FindItemWithText(selectedservicedriver.Text, true, 0);
                    if (selectedlvi != null)
                    {
                        selectedlvi.Selected = true;
                        selectedlvi.EnsureVisible();
                    }
                }
                if (selectedloadedmoduleitem != null)
                {
                    // The loaded-drivers view is searched in its current content, which this
                    // method did not change.
                    ListViewItem selectedlvi = drListViewExClassInMemoryLoadedDrivers.FindItemWithText(selectedloadedmoduleitem.Text, true, 0);
                    if (selectedlvi != null)
                    {
                        selectedlvi.Selected = true;
                        selectedlvi.EnsureVisible();
                    }
                }
                // EndUpdate comes before the working form is closed, so the list repaints with its
                // new rows.
                drListViewExClassDriversAndServices.EndUpdate();
                WriteMessageLog("Building Services and Drivers List ... success.");
                if (BuildWithProgressForm == true && workingForm != null)
                {
                    // Only the locally created progress form is closed here; drdrwfBDL stays open
                    // for its caller.
                    workingForm.Close(true);
                }
            }
            catch (Exception e)
            {
                // On failure the list keeps whatever rows were added before the exception, and the
                // saved checks and selection are not restored.
                if(BuildWithProgressForm == true && workingForm != null)
                {
                    workingForm.Close(true);
                }
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                drListViewExClassDriversAndServices.EndUpdate();
                WriteMessageLog("Building Services and Drivers List ... failed. Reason: " + e.ToString());
                // The exception dialog is modal and carries a stack trace captured at this point.
                DRExceptionForm drdrfForm = new DRExceptionForm(this, e, new StackTrace(true));
                drdrfForm.ShowDialog();
            }
        }
        /// <summary>
        /// Reload Device List
        /// </summary>
        private void reloadDevicesListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BuildCurrentViewInformation();
        }
        /// <summary>
        /// Write A Message into the Message Log without any DateTime Stamps!
        /// </summary>
        internal void WriteMessageLogNoDate(string MessageString)
        {
            try
            {
                // The message goes unchanged to all three outputs, which lets a multi-line device
                // description be printed between two time-stamped lines.
                string msg = MessageString;
                // Each output is checked on its own, so a disposed message box or a closed log
                // file only drops that output while the others still receive the message.
                if (drRichTextBoxDRMessages != null && drRichTextBoxDRMessages.IsDisposed == false)
                {
                    drRichTextBoxDRMessages.AppendText(msg + "\n");
                }
                if (DRStaticData.DeviceRemoverEnvironment.LogFileStream != null && DRStaticData.DeviceRemoverEnvironment.LogFileStream.IsFileStreamClosed == false)
                {
                    DRStaticData.DeviceRemoverEnvironment.LogFileStream.WriteLine(msg);
                }
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(MessageString);
            }
            catch (Exception e)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                DRExceptionForm drdrfForm = new DRExceptionForm(this, e, new StackTrace(true));
                drdrfForm.ShowDialog();
            }
        }
        /// <summary>
        /// Write A Message into the Message Log
        /// </summary>
        internal void WriteMessageLog(string MessageString)
        {
            string msg = string.Empty;
            try
            {
                // The time stamp uses DateTime.Now in the current culture's default format and is
                // added only to the message box and log file text.
                msg = DateTime.Now.ToString() + " :: " + MessageString;
                if (drRichTextBoxDRMessages != null && drRichTextBoxDRMessages.IsDisposed == false)
                {
                    drRichTextBoxDRMessages.AppendText(msg + "\n");
                }
                if (DRStaticData.DeviceRemoverEnvironment.LogFileStream != null && DRStaticData.DeviceRemoverEnvironment.LogFileStream.IsFileStreamClosed == false)
                {
                    DRStaticData.DeviceRemoverEnvironment.LogFileStream.WriteLine(msg);
                }
                // The console receives the original message without the time stamp.
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(MessageString);
            }
            catch (Exception e)
            {
                // A failure in any output skips the remaining outputs for this message and opens
                // the exception dialog; this catch does not log through WriteMessageLog again, so
                // a logging failure cannot recurse.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                DRExceptionForm drdrfForm = new DRExceptionForm(this, e, new StackTrace(true));
                drdrfForm.ShowDialog();
            }
        }
        /// <summary>
        /// Copy Message Text to Clipboard
        /// </summary>
        private void toolStripMenuItemCopyAll_Click(object sender, EventArgs e)
        {
            // The whole message box text is copied as plain text.
            DRStaticMethods.ControlOperations.SetClipboardText(this.drRichTextBoxDRMessages.Text, TextDataFormat.Text);
        }
        /// <summary>
        /// Copy Selection of Message Text to Clipboard
        /// </summary>
        private void toolStripMenuItemCopySelected_Click(object sender, EventArgs e)
        {
            // Only the selection is copied; the Opening handler enables this item only while the
            // selection is non-empty.
            DRStaticMethods.ControlOperations.SetClipboardText(this.drRichTextBoxDRMessages.SelectedText , TextDataFormat.Text);
        }
        /// <summary>
        /// Clear Message Text
        /// </summary>
        private void toolStripMenuItemClearMessages_Click(object sender, EventArgs e)
        {
            try
            {
                // Button2, No, is the default, so Enter does not clear. Only the on-screen box is
                // cleared; lines already written to the log file and console stay.
                if (MessageBox.Show("Do you really want to clear the Device Remover Messages?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    drRichTextBoxDRMessages.Clear();
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                DRExceptionForm drdrfForm = new DRExceptionForm(this, ex, new StackTrace(true));
                drdrfForm.ShowDialog();
            }
        }
        /// <summary>
        /// Enable / Disable Context Menu
        /// </summary>
        private void contextMenuStripDRMessages_Opening(object sender, CancelEventArgs e)
        {
            // Menu items are re-evaluated on every opening from the current box text and
            // selection; with an empty box the clear, copy-all, select-all and save items are
            // disabled.
            if (drRichTextBoxDRMessages.Text.Length == 0)
            {
                this.toolStripMenuItemClearMessages.Enabled = false;
                this.toolStripMenuItemCopyAll.Enabled = false;
                this.selectAllToolStripMenuItem.Enabled = false;
                this.saveMessagesToolStripMenuItem.Enabled = false;
                // In both branches the copy-selected item depends only on whether any text is
                // selected.
                if (drRichTextBoxDRMessages.SelectedText.Length != 0)
                {
                    this.toolStripMenuItemCopySelected.Enabled = true;
                }
                else
                {
                    this.toolStripMenuItemCopySelected.Enabled = false;
                }
            }
            else
            {
                this.toolStripMenuItemClearMessages.Enabled = true;
                this.toolStripMenuItemCopyAll.Enabled = true;
                this.saveMessagesToolStripMenuItem.Enabled = true;
                if (drRichTextBoxDRMessages.SelectedText.Length != 0)
                {
                    this.toolStripMenuItemCopySelected.Enabled = true;
                }
                else
                {
                    this.toolStripMenuItemCopySelected.Enabled = false;
                }
            }
        }
        #region Device Code
        /// <summary>
        /// Remove A Selected Device from Device List, that was marked
        /// </summary>
        internal bool RemoveSelectedDevice()
        {
            // dioobj stays null unless the list tab or the tree tab supplies a device.
            DeviceInstanceObject dioobj = null;
            string devicenodestr = string.Empty;
            DRMessageBoxFormEx mbfex = null;
            // devinf wraps an unmanaged buffer that is allocated only after the user confirms, and
            // the finally block frees it whichever way the method leaves.
            DRVMMemoryBufferClass<SP_DEVINFO_DATA> devinf = new DRVMMemoryBufferClass<SP_DEVINFO_DATA>();
            try
            {
                #region User Confirmation for Removing selected Node
                mbfex = new DRMessageBoxFormEx();
                mbfex.Height = 400;
                // For a Yes/No box Button2 is No, so the removal needs an explicit Yes.
                mbfex.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
                // The device comes from the active tab. On the list tab it is the first selected
                // item's Tag. On the tree tab it is the selected node's Tag, and only when
                // IsDeviceNode is true. Every other case on these tabs returns false.
                if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                {
                    if (drListViewDRAvailableDevicesList.SelectedItems.Count > 0)
                    {
                        dioobj = (DeviceInstanceObject)drListViewDRAvailableDevicesList.SelectedItems[0].Tag;
                        devicenodestr = DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioobj);
                    }
                    else
                    {
                        // Early returns happen before anything is locked or allocated; the finally
                        // block still runs and calls LockControlsWhileDeleting(false).
                        return false;
                    }
                }
                else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                {
                    if (this.drTreeViewDRAvailableDevicesTree.SelectedNode != null)
                    {
                        if (drTreeViewDRAvailableDevicesTree.SelectedNode.Tag != null)
                        {
                            dioobj = (DeviceInstanceObject)drTreeViewDRAvailableDevicesTree.SelectedNode.Tag;
                            if (dioobj.IsDeviceNode != true)
                            {
                                return false;
                            }
                            devicenodestr = DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioobj);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (tabControlDRDevicesListAndTree.SelectedTab == tabPageDriversAndServices)
                {
                    // The drivers-and-services tab offers no device removal, so the method returns
                    // false.
                    return false;
                }
                try
                {
                    // The details tab is optional. Any failure building the property grid is
                    // swallowed, and the confirmation box opens without it.
                    DRReadOnlyPropertyGridClass drropgcGrid = new DRReadOnlyPropertyGridClass();
                    ((DRReadOnlyPropertyGridClass)drropgcGrid).SelectedObject = dioobj;
                    mbfex.AddTabPage(drropgcGrid, dioobj.DeviceClassIcon, "Selected Device Details");
                }
                catch (Exception e)
                {
                }
                if (mbfex.ShowMessageBox("Do you really want to remove:\n\n" + devicenodestr + "\n\nAre you really sure?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Warning.ToBitmap(), BeepType.Exclamation, this) == DialogResult.Yes)
                {
                    // The structure is copied into a committed read/write unmanaged buffer of
                    // exactly Marshal.SizeOf bytes. That pointer goes to SetupDiCallClassInstaller
                    // with DevInfoSetHandle, the set the element has to belong to.
                    SP_DEVINFO_DATA devinfdata = dioobj.DeviceInfoData;
                    // Controls are locked before the removal starts; the finally block unlocks
                    // them on every exit, including exceptions.
                    LockControlsWhileDeleting(true);
                    devinf.AllocateMemory(Marshal.SizeOf(devinfdata), MEMORY_STATE.MEM_COMMIT, MEMORY_PROTECTION.PAGE_READWRITE);
                    devinf.StructureToPtr(devinfdata);
                    // DIF_REMOVE asks the class installer to remove the device from the system. A
                    // false result goes to the failure branch, which logs the last Win32 error as
                    // the reason.
                    if (SetupAPI.SetupDiCallClassInstaller(ClassInstallerFunctionCodes.DIF_REMOVE, DevInfoSetHandle, devinf.MemoryBuffer) == true)
                    {
                        // The device description is written without a stamp between two stamped
                        // lines so a multi-line description stays readable in the log.
                        WriteMessageLog("Removing Device:");
                        WriteMessageLogNoDate(devicenodestr);
                        WriteMessageLog("was successfull!");
                        SP_DEVINSTALL_PARAMS devinstallparams = new SP_DEVINSTALL_PARAMS();
                        Exception e = null;
                        // After a successful removal the device's install parameters are read.
                        // DI_NEEDREBOOT or DI_NEEDRESTART in Flags means the change completes only
                        // after a restart, so the user is offered a reboot with No as the default.
                        if (DRStaticMethods.DeviceOperations.CheckForDeviceInstallState(this.DevInfoSetHandle, dioobj, out devinstallparams, out e) == true)
                        {
                            if (DRStaticMethods.BinaryDataOperations.IsFlagSet(devinstallparams.Flags, SpDevInstallParamsFlags.DI_NEEDREBOOT) || DRStaticMethods.BinaryDataOperations.IsFlagSet(devinstallparams.Flags, SpDevInstallParamsFlags.DI_NEEDRESTART))
                            {
                                DialogResult drslt = MessageBox.Show("Your Operating System must be rebooted to finish the Operation. Do you want to reboot your Operating System now?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                if (drslt == DialogResult.Yes)
                                {
                                    // ExitWindowsEx returns false on failure. Win32Exception()
                                    // without arguments takes its message from the last Win32
                                    // error, so it is built straight after the call.
                                    bool ewxret = User32API.ExitWindowsEx(ExitWindows.Reboot, ShutdownReason.FlagUserDefined);
                                    if (ewxret == false)
                                    {
                                        WriteMessageLog("Operation System Status for \"Reboot\" : " + ewxret.ToString() + ". Failed! Fail Reason: " + new Win32Exception().Message);
                                    }
                                    else
                                    {
                                        WriteMessageLog("Operation System Status for \"Reboot\" : " + ewxret.ToString() + ". Success ...");
                                    }
                                    LockControlsWhileDeleting(false);
                                }
                            }
                        }
                        else
                        {
                            // When the install state cannot be read, the exception returned by
                            // CheckForDeviceInstallState supplies the reason, and the user is
                            // warned that a restart may still be needed.
                            MessageBox.Show("The Application was not able to gather restarting Requirement Status from the Operating System. Reason:\n\n" + e.Message + "\n\nYou may have to restart/reboot the Operating System to finish the Operation.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // The hardware device list is rebuilt after every successful removal,
                        // whatever the reboot answer, and true is returned even if the restart
                        // check failed.
                        BuildSystemHardwareDevicesList(true);
                        return true;
                    }
                    else
                    {
                        // When the class installer fails, the attempt is logged with the device
                        // description and the method returns false without rebuilding the device
                        // list.
                        WriteMessageLog("Removing Device: ");
                        WriteMessageLogNoDate(devicenodestr);
                        WriteMessageLog("failed. Reason: " + new Win32Exception(Marshal.GetLastWin32Error()).ToString());
                        return false;
                    }
                #endregion
                }
            }
            catch (Exception e)
            {
                // Exceptions during removal are only written to the debug output and the message
                // log, not shown in a dialog, and the method returns false.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + e.ToString() + "\n");
                WriteMessageLog("Error: " + e.ToString());
                return false;
            }
            finally
            {
                // The finally block runs for every return above; the buffer is freed only when it
                // was allocated, which happens only after the user confirmed.
                if (devinf.IsMemoryAllocated() == true)
                {
                    devinf.FreeMemory();
                }
                LockControlsWhileDeleting(false);
            }
            // Reached only when the confirmation box returns something other than Yes.
            return false;
        }
        #endregion
        /// <summary>
        /// Check Bulk Removing Form, if not closed
        /// </summary>
        private bool CheckBulkRemovingFormIsOpen()
        {
            // Single removal is refused while the bulk-removal form is visible. That form is shown
            // and brought to the front so the user can close it, and true tells the caller to
            // stop.
            if (DRDeleteCheckedDevicesUIForm != null && DRDeleteCheckedDevicesUIForm.Visible == true)
            {
                MessageBox.Show("Please close the Bulk Removing Devices form first before you start removing other Devices!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DRDeleteCheckedDevicesUIForm.Show();
                DRDeleteCheckedDevicesUIForm.BringToFront();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Remove One Selected Device
        /// </summary>
        private void buttonRemoveSelected_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CheckBulkRemovingFormIsOpen() == true)
                {
                    return;
                }
                // The privileged-operation dialog is flagged for both the hardware and the
                // operating-system environment; the user setting decides how it is shown, and only
                // a Cancel result stops the removal.
                DRPrivilegedOperationSurfaceForm drpossform = new DRPrivilegedOperationSurfaceForm(this, PrivilegedCommandType.SystemHardwareEnvironment | PrivilegedCommandType.OperatingSystemEnvironment, null);
                drpossform.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
                if (drpossform.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                // The bool result is not used here; success or failure is reported through the
                // message log inside RemoveSelectedDevice.
                this.RemoveSelectedDevice();
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + ex.ToString() + "\n");
                WriteMessageLog("Error:" + ex.ToString());
                DRExceptionForm drdrfForm = new DRExceptionForm(this, ex, new StackTrace(true));
                drdrfForm.ShowDialog();
            }
        }
        #endregion
    }
    #endregion
}
