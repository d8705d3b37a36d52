/*
 * Draws the device tree, runs several menu commands and paints the custom tooltips of the main
 * device form. Driver update and eject requests each pass a privileged-operation dialog and then a
 * confirmation box that holds a read-only property grid of the chosen device. Only after that do
 * they call the setup and configuration-manager wrappers, logging progress through WriteMessageLog
 * and sending unexpected exceptions to debug output, the log and an exception dialog. Tooltips
 * work in three steps: a hover handler shows toolTipDRDeviceTT near the cursor, the Popup handler
 * sizes it from the measured text plus an image list's image size, and the Draw handler paints an
 * icon, a bold title and the tooltip body for whichever control raised it.
 */
namespace DeviceRemover
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.ConstrainedExecution;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;
    using DeviceRemover.Classes;
    using DeviceRemover.Forms;
    using DeviceRemover.Globals;

    internal partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// Paints only the text of each device node, in a colour chosen from the selection state
        /// and the device's problem data; lines, boxes and icons are not painted here. Any
        /// exception during painting sets DrawDefault so the control paints the node itself.
        /// </summary>
        private void treeViewDRDeviceTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The cast runs before the try block, so every node's Tag must hold a
            // DeviceInstanceObject; the DrawDefault fallback below does not cover this step.
            DRDataStructures.DeviceInstanceObject deviceInstanceObject = (DRDataStructures.DeviceInstanceObject)e.Node.Tag;
            Graphics g = e.Graphics;

            try
            {
                //  An empty bounds rectangle indicates that this node is not visible, so don't try to draw it
                Rectangle NodeBoundsRect = e.Node.Bounds;
                // Returning here also skips the DrawDefault fallback, so nothing at all is painted
                // for such a node.
                if (NodeBoundsRect.IsEmpty) { return; }

                //  If the node is selected or focused, draw it a bit differently
                if ((e.State & TreeNodeStates.Selected) != 0 || e.State == TreeNodeStates.Focused)
                {
                    // Selection is tested as a flag, but focus counts only when the state equals
                    // Focused exactly, so a node that is focused while carrying another state flag
                    // is highlighted only if it is also selected.
                    g.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                    // The height is reduced by one because DrawRectangle covers one pixel more
                    // than the given size; this keeps the bottom edge of the outline inside
                    // e.Bounds.
                    g.DrawRectangle(Pens.Gainsboro, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1));
                }
            	
                //  Finally, draw just the text of the node, not its lines, boxes, or icons

                //  First, write text in white, if the node was selected	
                if ((e.State & TreeNodeStates.Selected) != 0)
                {
                    // Selection wins over problem colouring: a selected device with a problem is
                    // still written in white on the highlight.
                    e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.White, DRStaticMethods.TreeViewOperations.GetNodeBounds(e.Node, e.Node.TreeView));
                }
                //  Second, if the selected device has problems, make sure we colorize the text appropriately
                //  For device problem codes see : http://msdn.microsoft.com/library/enus/buildsys98/_win32_problem_codes.asp
                else if (deviceInstanceObject.DeviceProblemStatus == DRWin32API.DeviceInstanceStatusFlags.DN_HAS_PROBLEM ||
                         deviceInstanceObject.DeviceNodeStatus != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS ||
                         deviceInstanceObject.DeviceProblemNumber != 0)
                {
                    // The problem branch is entered when any one of the three tests above holds,
                    // and the first match here picks the colour. For example, a device whose node
                    // status is CR_NO_SUCH_DEVNODE is drawn gray even if its problem number is
                    // CM_PROB_DISABLED. A device with CM_PROB_DISABLED and CR_SUCCESS is drawn
                    // dark gray. Any other problem, such as a nonzero unlisted problem number,
                    // falls to bold red.
                    if ((deviceInstanceObject.DeviceProblemNumber == DRWin32API.DeviceInstanceProblems.CM_PROB_DEVICE_NOT_THERE) ||
                        (deviceInstanceObject.DeviceProblemNumber == DRWin32API.DeviceInstanceProblems.CM_PROB_NOT_VERIFIED) ||
                        (deviceInstanceObject.DeviceNodeStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_DEVICE_NOT_THERE) ||
                        (deviceInstanceObject.DeviceNodeStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE))
                    {
                        e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.Gray, DRStaticMethods.TreeViewOperations.GetNodeBounds(e.Node, e.Node.TreeView));
                    }
                    else if (deviceInstanceObject.DeviceProblemNumber == DRWin32API.DeviceInstanceProblems.CM_PROB_DISABLED)
                    {
                        e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.DarkGray, DRStaticMethods.TreeViewOperations.GetNodeBounds(e.Node, e.Node.TreeView));
                    }
                    else
                    {
                        // A bold variant of the tree font is built on each paint of a faulty node,
                        // so these entries stand out from the regular-weight text of the other
                        // cases.
                        e.Graphics.DrawString(e.Node.Text, new Font(e.Node.TreeView.Font, FontStyle.Bold), Brushes.Red, DRStaticMethods.TreeViewOperations.GetNodeBounds(e.Node, e.Node.TreeView));
                    }
                }
                //  Healthy devices
                else
                {
                    // Reached only when the device has no problem flag, a CR_SUCCESS node status
                    // and a problem number of zero.
                    e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.DarkGreen, DRStaticMethods.TreeViewOperations.GetNodeBounds(e.Node, e.Node.TreeView));
                }
            }
	        catch (Exception) 
            {
                // Hands the node back to the TreeView's own renderer when any step of the custom
                // painting throws.
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Asks for hardware and operating-system environment privileges and stops on Cancel.
        /// Otherwise it passes the asynchronous re-enumeration kind together with the
        /// CM_LOCATE_DEVNODE_CANCELREMOVE locate flag to RequestHardwareBusRescan.
        /// </summary>
        private void triggerHardwareDetectionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            //  CAPTURE PRIVILEGED OPERATION
            DRPrivilegedOperationSurfaceForm DRPrivilegedOperationSurfaceFormInstance;
            DRPrivilegedOperationSurfaceFormInstance = new DRPrivilegedOperationSurfaceForm(this,
                DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment |
                DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment,
                null);
            // The user's preference is handed to the dialog, and the outcome is read afterwards
            // from the form's DialogResult rather than from a return value; only Cancel aborts.
            DRPrivilegedOperationSurfaceFormInstance.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
            if (DRPrivilegedOperationSurfaceFormInstance.DialogResult == DialogResult.Cancel) { return; }
            
            //  Trigger the hardware detection on the system
            RequestHardwareBusRescan(DRWin32API.HardwareEnumerationKind.CM_REENUMERATE_ASYNCHRONOUS,
                                     DRWin32API.HardwareScanningKind.CM_LOCATE_DEVNODE_CANCELREMOVE);
        }

        /// <summary>
        /// Makes the two view-mode menu groups behave like radio buttons set to "all devices and
        /// classes". A click on the entry that is already checked does nothing, so the list is not
        /// rebuilt needlessly.
        /// </summary>
        private void showAllDevicesAndDeviceClassesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //  if the menu item is already checked, don't bother to proceed
            if(((ToolStripMenuItem)sender).Checked) { return; }

            // Both menu groups are kept in step: the "all devices and classes" entries become
            // checked and every other view-mode entry in either group is cleared.
            showOnlyHiddendetachedDevicesToolStripMenuItem.Checked = false;
            showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = false;
            showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = false;
            showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = true;
            showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = true;

            showAllDevicesToolStripMenuItem.Checked = false;
            showOnlyPresentDevicesToolStripMenuItem.Checked = false;
            showOnlyHiddendettachedDevicesToolStripMenuItem.Checked = false;
            // The tree tab is selected before the rebuild, so the refreshed hierarchy appears in
            // the view this mode belongs to.
            tabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;

            BuildSystemHardwareDevicesList(true);
        }

        /// <summary>
        /// Runs a driver update for one device in a fixed order: privilege dialog, null check,
        /// confirmation box with device details, update call, then an optional reboot prompt. Every
        /// step after the privilege check can end the method early. Unexpected exceptions anywhere
        /// inside are shown in DRExceptionForm instead of propagating to the caller.
        /// </summary>
        internal void RequestDeviceDriverUpdate(DRDataStructures.DeviceInstanceObject dioSelectedDevice)
        {
            DRMessageBoxFormEx DRDeviceHardwareUpdateConfirmationDialog = null;
            String SelectedDeviceInfoString = String.Empty;
            String ErrorText = String.Empty;

            try
            {
                //  CAPTURE PRIVILEGED OPERATION
                DRPrivilegedOperationSurfaceForm DRPrivilegedOperationSurfaceFormInstance;
                // Requests three privilege categories: operating-system file modification in
                // addition to the hardware and operating-system environment that the eject path
                // also uses.
                DRPrivilegedOperationSurfaceFormInstance = new DRPrivilegedOperationSurfaceForm(this, 
                    DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification |
                    DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment |
                    DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment,
                    null);
                DRPrivilegedOperationSurfaceFormInstance.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
                if (DRPrivilegedOperationSurfaceFormInstance.DialogResult == DialogResult.Cancel) { return; }

                UInt32 NeedReboot = 0;
                // A null device ends the method only after the privilege dialog has been passed,
                // so the user may see that dialog even with nothing selected.
                if (dioSelectedDevice == null) { return; }

                //  Get detailled selected device information and present them in a message box
                DRDeviceHardwareUpdateConfirmationDialog = new DRMessageBoxFormEx();
                DRDeviceHardwareUpdateConfirmationDialog.Height = 400;
                // In a Yes/No box Button2 is No, so pressing Enter declines the update rather than
                // starting it.
                DRDeviceHardwareUpdateConfirmationDialog.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;

                //  Add the DeviceIndo PropertyGrid TabPage
                try
                {
                    // This inner try lets the confirmation still appear, just without the details
                    // tab, when building the property grid or adding the page throws.
                    DRReadOnlyPropertyGridClass DRSelectedDeviceInformationPropertyGrid = new DRReadOnlyPropertyGridClass();
                    DRSelectedDeviceInformationPropertyGrid.SelectedObject = dioSelectedDevice;
                    DRDeviceHardwareUpdateConfirmationDialog.AddTabPage(
                        DRSelectedDeviceInformationPropertyGrid,
                        dioSelectedDevice.DeviceClassIcon,
                        "Selected Device Details");
                }
                catch (Exception)
                {
                };

                //  Construct the Device Information String
                SelectedDeviceInfoString = DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);

                //  Display the Yes/No Dialog
                if (DRDeviceHardwareUpdateConfirmationDialog.ShowMessageBox(
                    "Do you really want to start a Device Driver Update on the following Device:\n\n" + SelectedDeviceInfoString + "\n\non your System? Are you really sure?", 
                    this.Text,
                    MessageBoxButtons.YesNo,
                    System.Drawing.SystemIcons.Exclamation.ToBitmap(),
                    DRWin32API.BeepType.Exclamation, 
                    this) == DialogResult.No)  { return; }
                // Logging starts only after the user answered Yes: a dated header line followed by
                // the device details without a date.
                WriteMessageLog("Starting Device Driver Update on:");
                WriteMessageLogNoDate(SelectedDeviceInfoString);

                //  Try to start the Update
                if (DRStaticMethods.DeviceOperations.StartDeviceUpdate(this.Handle, 
                    this.DevInfoSetHandle, 
                    dioSelectedDevice.DeviceInfoData, 
                    dioSelectedDevice.DeviceInstanceID, 
                    true, 
                    ref NeedReboot) == false)
                {
                    // Reached when StartDeviceUpdate returns false. The parameterless
                    // Win32Exception reads the thread's last Win32 error, so no other API call may
                    // run between the update call and this line or the reported reason would be
                    // wrong.
                    Win32Exception UpdDrvEx = new Win32Exception();
                    // Error code 1223 ends the method silently with nothing logged or shown; any
                    // other code is logged and displayed as a warning that includes the device
                    // details.
                    if(UpdDrvEx.NativeErrorCode != 1223)
                    {
                        ErrorText = "Error while Updating Device Driver on:\n\n" + SelectedDeviceInfoString + "\n\n. Reason:\n\n" + UpdDrvEx.ToString();
                        WriteMessageLog(ErrorText);
                        MessageBox.Show(
                            ErrorText,
                            this.Text,
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning);
                    }
                }
                else  // we didn't get an exception, check if we need to reboot at least!
                {
                    // NeedReboot was filled through the ref parameter of StartDeviceUpdate; it
                    // started at zero, so it stays zero unless the update reported a need to
                    // restart.
                    WriteMessageLog("Driver Update finished.");
                    // according to MS the only valid value is a logical OR of DI_NEEDREBOOT | DI_NEEDRESTART.
                    if (NeedReboot != 0)
                    {
                        // The reboot prompt also defaults to Button2, which is No, so the machine
                        // is restarted only on an explicit Yes.
                        if (MessageBox.Show(
                            "Your System must be rebooted. Do you want\nto reboot your System now?",
                            this.Text,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // Force lets the reboot go ahead without waiting for other
                            // applications to close, and the shutdown is recorded with a
                            // driver-related reason code.
                            DRWin32API.User32API.ExitWindowsEx(
                                DRWin32API.ExitWindows.Reboot | DRWin32API.ExitWindows.Force,
                                DRWin32API.ShutdownReason.MinorOtherDriver);
                        }
                    }                                       
                }                
            }
            catch(Exception E)
            {
                // The same error path is used by every action in this file: debug output, a log
                // entry, then a modal DRExceptionForm with a stack trace that captures file and
                // line information.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + E.ToString() + "\n");
                WriteMessageLog("Error: " + E.ToString());
                DRExceptionForm DRExceptionFormInstance = new DRExceptionForm(this, E, new StackTrace(true));
                DRExceptionFormInstance.ShowDialog();
            }
        }
        
        /// <summary>
        /// GetSelectedDevice may return null, in which case RequestDeviceDriverUpdate returns right
        /// after the privilege dialog.
        /// </summary>
        private void updateDeviceDriverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //  let us now try to update the device driver
            RequestDeviceDriverUpdate(GetSelectedDevice());
        }

        /// <summary>
        /// Launches appwiz.cpl elevated under a display label with empty arguments; any failure to
        /// start it goes to debug output, the log and the exception dialog.
        /// </summary>
        private void softwareAppletToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException(
                    "Windows Software Applet",
                    "appwiz.cpl",
                    String.Empty,
                    null);
            }
            catch (Exception E)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + E.ToString() + "\n");
                WriteMessageLog("Error: " + E.ToString());
                DRExceptionForm DRExceptionFormInstance = new DRExceptionForm(this, E, new StackTrace(true));
                DRExceptionFormInstance.ShowDialog();
            }
        }

        /// <summary>
        /// Launches msconfig.exe elevated, with the same failure reporting as the other applet
        /// commands.
        /// </summary>
        private void systemConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException(
                    "Windows System Configuration Applet",
                    "msconfig.exe",
                    String.Empty,
                    null);
            }
            catch (Exception E)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + E.ToString() + "\n");
                WriteMessageLog("Error: " + E.ToString());
                DRExceptionForm DRExceptionFormInstance = new DRExceptionForm(this, E, new StackTrace(true));
                DRExceptionFormInstance.ShowDialog();
            }
        }

        /// <summary>
        /// Launches msinfo32.exe elevated, with the same failure reporting as the other applet
        /// commands.
        /// </summary>
        private void systemInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException(
                    "Windows System Information Applet",
                    "msinfo32.exe",
                    String.Empty,
                    null);
            }
            catch (Exception E)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + E.ToString() + "\n");
                WriteMessageLog("Error: " + E.ToString());
                DRExceptionForm DRExceptionFormInstance = new DRExceptionForm(this, E, new StackTrace(true));
                DRExceptionFormInstance.ShowDialog();
            }
        }

        /// <summary>
        /// Toggles the search window and keeps the menu check mark matching its visibility. Each
        /// change of Checked also raises the CheckedChanged handler below, which logs the new
        /// state.
        /// </summary>
        private void searchForDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (searchForDeviceToolStripMenuItem.Checked)
            {
                searchForDeviceToolStripMenuItem.Checked = false;
                DRSearchForDeviceForm.Hide();
            }
            else
            {
                searchForDeviceToolStripMenuItem.Checked = true;
                DRSearchForDeviceForm.Show();
            }
        }

        private void translateErrorCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The toggle for the error-translation window is handed to
            // ToggleMenuFormViewAndMenuItem together with the menu item whose check mark reflects
            // that window.
            ToggleMenuFormViewAndMenuItem(DRTranslateErrorMessageForm, translateErrorCodeToolStripMenuItem);
        }


        /// <summary>
        /// Logs every change of the search window's menu check, whether it came from a click or
        /// from code.
        /// </summary>
        private void searchForDeviceToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            WriteMessageLog("Changed Search for Device Window Visibility-State to: " + searchForDeviceToolStripMenuItem.Checked.ToString());        
        }

        /// <summary>
        /// Logs every change of the translation window's menu check, whether it came from a click
        /// or from code.
        /// </summary>
        private void translateErrorCodeToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            WriteMessageLog("Changed Translate Error Code Window Visibility-State to: " + translateErrorCodeToolStripMenuItem.Checked.ToString());   
        }

        /// <summary>
        /// ToolTip.Show takes coordinates relative to the given control, so the screen cursor
        /// position is converted to list-view client coordinates first. The 25-pixel offset keeps
        /// the tip clear of the pointer: a cursor at client point (100, 40) places the tip at (125,
        /// 65).
        /// </summary>
        private void listViewDRAvailableDevices_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            Point MousePosition = e.Item.ListView.PointToClient(Cursor.Position);
           
            // Tooltips stay hidden while the "don't show tooltips" menu item is checked; nothing
            // else in this handler checks that setting.
            if (this.drToolStripMenuItemClassDontShowToolTips.Checked == false)
            {
                toolTipDRDeviceTT.Show(e.Item.ToolTipText,
                    e.Item.ListView,
                    MousePosition.X + 25,
                    MousePosition.Y + 25);
            }
        }

        /// <summary>
        /// Same placement as the list-view hover: client coordinates plus 25 pixels on each axis,
        /// unless tooltips are switched off in the menu.
        /// </summary>
        private void treeViewDRDeviceTree_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            Point MousePosition = e.Node.TreeView.PointToClient(Cursor.Position);

            if (this.drToolStripMenuItemClassDontShowToolTips.Checked == false)
            {
                toolTipDRDeviceTT.Show(e.Node.ToolTipText,
                    e.Node.TreeView,
                    MousePosition.X + 25,
                    MousePosition.Y + 25);
            }
        }

        /// <summary>
        /// Enlarges the tooltip beyond the measured text so the icon, margins and bold title
        /// painted by the Draw handler fit. Width is text width plus 10 plus the image width plus
        /// 80, and height is text height plus 20 plus the image height plus 10. With 200×30 text
        /// and 32×32 images, that gives 322×92. Controls not listed keep the default size, and any
        /// exception leaves the size unchanged.
        /// </summary>
        private void toolTipDRDeviceTT_Popup(object sender, PopupEventArgs e)
        {
            try
            {
                // The text is measured in the associated control's font, the same font the Draw
                // handler uses for the tooltip body.
                Size ToolTipTextSize = TextRenderer.MeasureText(
                    toolTipDRDeviceTT.GetToolTip(e.AssociatedControl),
                    e.AssociatedControl.Font);

                if (e.AssociatedControl == drListViewDRAvailableDevicesList)
                {
                    e.ToolTipSize = new Size(
                        ToolTipTextSize.Width + (10 + this.imageListDRDeviceClassImages.ImageSize.Width) + 80,
                        ToolTipTextSize.Height + 20 + (this.imageListDRDeviceClassImages.ImageSize.Height + 10));
                }
                else if ((e.AssociatedControl == drTreeViewDRAvailableDevicesTree))
                {
                    e.ToolTipSize = new Size(
                        ToolTipTextSize.Width + (10 + this.imageListDRDeviceClassImages.ImageSize.Width) + 80,
                        ToolTipTextSize.Height + 20 + (this.imageListDRDeviceClassImages.ImageSize.Height + 10));
                }
                else if (e.AssociatedControl == drListViewExClassDriversAndServices)
                {
                    // For the drivers-and-services list the width comes from the device-class
                    // image list but the height from the service-status image list, matching the
                    // icons the Draw handler takes from that list.
                    e.ToolTipSize = new Size(
                        ToolTipTextSize.Width + (10 + this.imageListDRDeviceClassImages.ImageSize.Width) + 80,
                        ToolTipTextSize.Height + 20 + (this.imageListServiceStatusImages.ImageSize.Height + 10));
                }
                else if (e.AssociatedControl == drListViewExClassInMemoryLoadedDrivers)
                {
                    // The loaded-drivers list sizes its tooltip from its own image list on both
                    // axes.
                    e.ToolTipSize = new Size(
                        ToolTipTextSize.Width + (10 + this.imageListDRInMemoryLoadedDrivers.ImageSize.Width) + 80,
                        ToolTipTextSize.Height + 20 + (this.imageListDRInMemoryLoadedDrivers.ImageSize.Height + 10));
                }
                else if (e.AssociatedControl == drListViewExClassSystemRunningProcesses)
                {
                    // The process list sizes its tooltip from the process image list on both axes.
                    e.ToolTipSize = new Size(
                        ToolTipTextSize.Width + (10 + this.imageListDRProcessImages.ImageSize.Width) + 80,
                        ToolTipTextSize.Height + 20 + (this.imageListDRProcessImages.ImageSize.Height + 10));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Paints the tooltip by hand for five controls. Each branch finds the item or node under
        /// the cursor again, looks up its icon, fills the background and outlines it. It then draws
        /// the icon, the item's text in bold as a title, and the trimmed tooltip text below. If
        /// nothing lies under the cursor, a branch paints nothing. Any exception, for example a
        /// missing image, is written to the console instead of being raised.
        /// </summary>
        private void toolTipDRDeviceTT_Draw(object sender, DrawToolTipEventArgs e)
        {

            try
            {
                Graphics ttGraphics = e.Graphics;
                Image TTImage = null;
                // Text starts at the top-left of its anchor point; LineLimit shows only whole
                // lines, and EllipsisCharacter trimming marks cut-off text.
                StringFormat ttContentStringFormat = new StringFormat();
                
                ttContentStringFormat.Alignment = StringAlignment.Near;
                ttContentStringFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit;
                ttContentStringFormat.LineAlignment = StringAlignment.Near;
                ttContentStringFormat.Trimming = StringTrimming.EllipsisCharacter;

                // The branches are separate ifs, not an else chain, but each compares against a
                // different control, so at most one of them runs per paint.
                if (e.AssociatedControl == drListViewDRAvailableDevicesList)
                {
                    Point MousePositionInControl = drListViewDRAvailableDevicesList.PointToClient(Cursor.Position);
                    ListViewItem ItemUnderCursor = drListViewDRAvailableDevicesList.GetItemAt(MousePositionInControl.X, MousePositionInControl.Y);
                    if (ItemUnderCursor != null)
                    {
                        // The icon is looked up by the item's ImageKey; a key missing from the
                        // image list yields null, and the width access below then throws into the
                        // outer catch.
                        TTImage = this.imageListDRDeviceClassImages.Images[ItemUnderCursor.ImageKey];
                        // The fill extends past e.Bounds by the image size plus a further 40
                        // pixels in height for the device list, while the black border below is
                        // drawn from e.Bounds alone.
                        ttGraphics.FillRectangle(SystemBrushes.Info, 
                            e.Bounds.X, 
                            e.Bounds.Y, 
                            e.Bounds.Width + TTImage.Width, 
                            e.Bounds.Height + TTImage.Height + 40);                        
                        ttGraphics.DrawRectangle(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                        // Positions are fixed offsets from the tooltip window's origin rather than
                        // from e.Bounds: the icon sits at (10, 10).
                        ttGraphics.DrawImage(TTImage, new Point(10, 10));
                        // The bold title starts 10 pixels right of the icon: with a 16-pixel image
                        // it is drawn at x = 10 + 16 + 10 = 36, y = 12.
                        ttGraphics.DrawString(ItemUnderCursor.Text, new Font(ItemUnderCursor.Font, FontStyle.Bold), Brushes.Black,
                            new PointF(10 + TTImage.Width + 10, 12), ttContentStringFormat);
                        // The body text goes below the icon, at y equal to the image height plus
                        // 15, so a 16-pixel icon puts it at y = 31; surrounding whitespace is
                        // trimmed first.
                        ttGraphics.DrawString(toolTipDRDeviceTT.GetToolTip(e.AssociatedControl).Trim(), e.AssociatedControl.Font, Brushes.Black, new PointF(10, TTImage.Height + 15), ttContentStringFormat);
                    }
                }

                if (e.AssociatedControl == drTreeViewDRAvailableDevicesTree)
                {
                    Point MousePositionInControl = drTreeViewDRAvailableDevicesTree.PointToClient(Cursor.Position);
                    TreeNode NodeUnderCursor = drTreeViewDRAvailableDevicesTree.GetNodeAt(MousePositionInControl.X, MousePositionInControl.Y);
                    if (NodeUnderCursor != null)
                    {
                        // The root node, whose text equals the machine name, always uses the first
                        // image of the device-class list instead of a key lookup.
                        if (NodeUnderCursor.Text == DRStaticData.WindowsEnvironment.MachineName)
                        {
                            TTImage = this.imageListDRDeviceClassImages.Images[0];
                        }
                        else
                        {
                            TTImage = this.imageListDRDeviceClassImages.Images[NodeUnderCursor.ImageKey];
                        }

                        // The tree branch pads its background 80 pixels below e.Bounds, twice the
                        // padding of the device-list branch.
                        ttGraphics.FillRectangle(SystemBrushes.Info, 
                            e.Bounds.X, 
                            e.Bounds.Y, 
                            e.Bounds.Width + TTImage.Width, 
                            e.Bounds.Height + TTImage.Height + 80);                        
                        ttGraphics.DrawRectangle(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                        ttGraphics.DrawImage(TTImage, new Point(10, 10));
                        ttGraphics.DrawString(NodeUnderCursor.Text, new Font(NodeUnderCursor.TreeView.Font, FontStyle.Bold), Brushes.Black,
                            new PointF(10 + TTImage.Width + 10, 12), ttContentStringFormat);
                        ttGraphics.DrawString(toolTipDRDeviceTT.GetToolTip(e.AssociatedControl).Trim(), e.AssociatedControl.Font, Brushes.Black, new PointF(10, TTImage.Height + 15), ttContentStringFormat);
                    }
                }

                if (e.AssociatedControl == drListViewExClassDriversAndServices)
                {
                    Point MousePositionInControl = drListViewExClassDriversAndServices.PointToClient(Cursor.Position);
                    ListViewItem ItemUnderCursor = drListViewExClassDriversAndServices.GetItemAt(MousePositionInControl.X, MousePositionInControl.Y);
                    if (ItemUnderCursor != null)
                    {
                        // Service items are looked up by ImageIndex rather than by key, and the
                        // background is padded only by the image size.
                        TTImage = this.imageListServiceStatusImages.Images[ItemUnderCursor.ImageIndex];
                        ttGraphics.FillRectangle(SystemBrushes.Info,
                        e.Bounds.X,
                        e.Bounds.Y,
                        e.Bounds.Width + TTImage.Width,
                        e.Bounds.Height + TTImage.Height);    
                        ttGraphics.DrawRectangle(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                        ttGraphics.DrawImage(TTImage, new Point(10, 10));
                        ttGraphics.DrawString(ItemUnderCursor.Text, new Font(ItemUnderCursor.Font, FontStyle.Bold), Brushes.Black,
                            new PointF(10 + TTImage.Width + 10, 12), ttContentStringFormat);
                        ttGraphics.DrawString(toolTipDRDeviceTT.GetToolTip(e.AssociatedControl).Trim(), e.AssociatedControl.Font, Brushes.Black, new PointF(10, TTImage.Height + 15), ttContentStringFormat);
                    }
                }

                if (e.AssociatedControl == drListViewExClassInMemoryLoadedDrivers)
                {
                    Point MousePositionInControl = drListViewExClassInMemoryLoadedDrivers.PointToClient(Cursor.Position);
                    ListViewItem ItemUnderCursor = drListViewExClassInMemoryLoadedDrivers.GetItemAt(MousePositionInControl.X, MousePositionInControl.Y);
                    if (ItemUnderCursor != null)
                    {
                        // The loaded-drivers image list is keyed by file extension, so an item
                        // named "example.sys" uses the image stored under ".sys".
                        String FileExtensionAsKey = Path.GetExtension(ItemUnderCursor.Text); 
                        TTImage = this.imageListDRInMemoryLoadedDrivers.Images[FileExtensionAsKey];
						ttGraphics.FillRectangle(SystemBrushes.Info, 
                            e.Bounds.X, 
                            e.Bounds.Y, 
                            e.Bounds.Width + TTImage.Width, 
                            e.Bounds.Height + TTImage.Height);    
                        ttGraphics.DrawRectangle(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                        ttGraphics.DrawImage(TTImage, new Point(10, 10));
                        ttGraphics.DrawString(ItemUnderCursor.Text, new Font(ItemUnderCursor.Font, FontStyle.Bold), Brushes.Black,
                            new PointF(10 + TTImage.Width + 10, 12), ttContentStringFormat);
                        ttGraphics.DrawString(toolTipDRDeviceTT.GetToolTip(e.AssociatedControl).Trim(), e.AssociatedControl.Font, Brushes.Black, new PointF(10, TTImage.Height + 15), ttContentStringFormat);
                    }
                }

                if (e.AssociatedControl == drListViewExClassSystemRunningProcesses)
                {
                    Point MousePositionInControl = drListViewExClassSystemRunningProcesses.PointToClient(Cursor.Position);
                    ListViewItem ItemUnderCursor = drListViewExClassSystemRunningProcesses.GetItemAt(MousePositionInControl.X, MousePositionInControl.Y);
                    if (ItemUnderCursor != null)
                    {
                        // The process image list is keyed by the text of the subitem named
                        // ProcessID, so each process item must carry a subitem with that Name.
                        TTImage = this.imageListDRProcessImages.Images[ItemUnderCursor.SubItems["ProcessID"].Text];
                        ttGraphics.FillRectangle(SystemBrushes.Info, 
                            e.Bounds.X, 
                            e.Bounds.Y, 
                            e.Bounds.Width + TTImage.Width, 
                            e.Bounds.Height + TTImage.Height);    
                        ttGraphics.DrawRectangle(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                        ttGraphics.DrawImage(TTImage, new Point(10, 10));
                        ttGraphics.DrawString(ItemUnderCursor.Text, new Font(ItemUnderCursor.Font, FontStyle.Bold), Brushes.Black,
                            new PointF(10 + TTImage.Width + 10, 12), ttContentStringFormat);
                        ttGraphics.DrawString(toolTipDRDeviceTT.GetToolTip(e.AssociatedControl).Trim(), e.AssociatedControl.Font, Brushes.Black, new PointF(10, TTImage.Height + 15), ttContentStringFormat);
                    }
                } 
            }
            catch (Exception Ex)
            {
                // Drawing errors are written to the console only; the tooltip then shows whatever
                // was painted before the failure.
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(Ex.Message);
            }
        }

        /// <summary>
        /// Hides the tree's tooltip when the pointer leaves the tree, if the tooltip component is
        /// active.
        /// </summary>
        private void treeViewDRDeviceTree_MouseLeave(object sender, EventArgs e)
        {
            if (toolTipDRDeviceTT.Active)
            {
                toolTipDRDeviceTT.Hide(drTreeViewDRAvailableDevicesTree);
            }
        }

        /// <summary>
        /// Any click on the tree dismisses its tooltip; the sender is cast to TreeView, so this
        /// handler must only be attached to tree views.
        /// </summary>
        private void treeViewDRDeviceTree_Click(object sender, EventArgs e)
        {
            toolTipDRDeviceTT.Hide((TreeView)sender);
        }

        /// <summary>
        /// Requests a plug-and-play eject of one device through the configuration manager. The
        /// method needs the hardware-environment privilege, a non-null device and an explicit Yes.
        /// On success it shows a tray balloon and a message box and then rebuilds the device list.
        /// On a veto it shows the reason, including the veto type and name.
        /// </summary>
        internal void RequestDeviceHardwareEject(DRDataStructures.DeviceInstanceObject dioSelectedDevice)
        {
            DRMessageBoxFormEx DRDeviceHardwareRemovalConfirmationDialog = null;
            String SelectedDeviceInfoString = String.Empty;
            String ErrorText = String.Empty;
            
            try
            {
                //  CAPTURE PRIVILEGED OPERATION
                DRPrivilegedOperationSurfaceForm DRPrivilegedOperationSurfaceFormInstance;
                // Only the hardware-environment privilege is requested here, one category fewer
                // than the driver update asks for.
                DRPrivilegedOperationSurfaceFormInstance = new DRPrivilegedOperationSurfaceForm(this, DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment, null);
                DRPrivilegedOperationSurfaceFormInstance.ShowPrivilegedOperationDialog(DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
                if (DRPrivilegedOperationSurfaceFormInstance.DialogResult == DialogResult.Cancel) { return; }

                if (dioSelectedDevice == null) {return;}

                //  Get detailled selected device information and present them in a message box
                DRDeviceHardwareRemovalConfirmationDialog = new DRMessageBoxFormEx();
                DRDeviceHardwareRemovalConfirmationDialog.Height = 400;
                DRDeviceHardwareRemovalConfirmationDialog.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
                //  Add the DeviceIndo PropertyGrid TabPage
                try
                {
                    DRReadOnlyPropertyGridClass DRSelectedDeviceInformationPropertyGrid = new DRReadOnlyPropertyGridClass();
                    DRSelectedDeviceInformationPropertyGrid.SelectedObject = dioSelectedDevice;
                    DRDeviceHardwareRemovalConfirmationDialog.AddTabPage(
                        DRSelectedDeviceInformationPropertyGrid,
                        dioSelectedDevice.DeviceClassIcon,
                        "Selected Device Details");
                }
                catch (Exception)
                {
                };

                //  Construct the Device Information String
                SelectedDeviceInfoString = DRStaticMethods.DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);

                // Only Yes continues; any other answer leaves the method without logging or
                // contacting the configuration manager.
                if (DRDeviceHardwareRemovalConfirmationDialog.ShowMessageBox(
                    "Do you really want to Eject this Device:\n\n" + SelectedDeviceInfoString  + "\n\nfrom your System? Are you really sure?",
                    this.Text,
                    MessageBoxButtons.YesNo ,
                    System.Drawing.SystemIcons.Exclamation.ToBitmap(),
                    DRWin32API.BeepType.Exclamation, 
                    this) == DialogResult.Yes)
                {
                    // The variable named PNPVetoHandle receives the machine handle from
                    // CM_Connect_Machine and is used for the eject call and the final disconnect;
                    // the machine name is given with a leading double backslash.
                    IntPtr PNPVetoHandle = IntPtr.Zero;

                    // connect to machine
                    DRWin32API.ConfigurationManagerStatusCodes CreateConfigHandleReturnCode = DRWin32API.SetupAPI.CM_Connect_Machine(@"\\" + DRStaticData.WindowsEnvironment.MachineName, out PNPVetoHandle);
                    // When the connection fails, the status code is logged and shown, and neither
                    // the eject nor CM_Disconnect_Machine runs, since no handle was obtained.
                    if (CreateConfigHandleReturnCode != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                    {
                        ErrorText = "The Operation failed with Reason: " + CreateConfigHandleReturnCode.ToString();

                        WriteMessageLog(ErrorText);
                        MessageBox.Show(
                            ErrorText,
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // final stage: send a eject request
                        DRWin32API.PNP_VETO_TYPE PNPVetoType;
                        // The veto-name buffer holds 1000 characters, and its Capacity is passed
                        // as the buffer length so the API knows how much it may write.
                        StringBuilder PNPVetoName = new StringBuilder(1000);
                        // The attempt is logged before the eject call, so the log shows which
                        // device was involved even if the call then throws.
                        WriteMessageLog("Trying to eject Device: ");
                        WriteMessageLogNoDate(SelectedDeviceInfoString);

                        // eject the device
                        CreateConfigHandleReturnCode = DRWin32API.SetupAPI.CM_Request_Device_Eject_Ex(dioSelectedDevice.DeviceInfoData.devInst, 
                            out PNPVetoType, 
                            PNPVetoName, 
                            (uint)PNPVetoName.Capacity, 
                            0, 
                            PNPVetoHandle);
                        
                        // did it worked out??
                        if (CreateConfigHandleReturnCode != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                        {
                            // A failed eject reports the status code, the veto type and the veto
                            // name returned in the buffer, plus the instance ID and device
                            // details, both in the log and in a warning box.
                            ErrorText = "The Operation failed with Reason:\n\n\"" + CreateConfigHandleReturnCode.ToString() + 
                                "\"\n\nand Message:\n\n\"" + 
                                PNPVetoType.ToString() + 
                                "\"\n\nfor Device:\n\nVeto Code: \"" + 
                                PNPVetoName.ToString() + 
                                "\"\nDevice ID: \"" + 
                                dioSelectedDevice.DeviceInstanceID + 
                                "\"\n\nDevice Details:\n\n" + 
                                SelectedDeviceInfoString;
                            
                            WriteMessageLog(ErrorText);
                            MessageBox.Show(
                                ErrorText,
                                this.Text,
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning);
                        }
                        else  // we can eject the device now
                        { 
                            // everything was OK, the device can be plugged out - tell them something about this!
                            String NotificationMessage = "The Device named:\n\n" + SelectedDeviceInfoString;
                                   NotificationMessage += "\n\nhas been ejected successfully from your System!\nPlease unplug this Device from your System.";
                            // Success is reported three ways: a tray balloon, a log entry and a
                            // modal information box.
                            ShowNotificationBaloonInTray(NotificationMessage, ToolTipIcon.Info);
                        
                            WriteMessageLog(NotificationMessage);

                            // Once this box is closed, the device list is rebuilt so the display
                            // reflects the device's new state.
                            MessageBox.Show(
                                NotificationMessage,
                                this.Text,
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Information);

                            // remove frontend entries
                            this.BuildSystemHardwareDevicesList(true);
                        }

                        // The machine handle is released after both the vetoed and the successful
                        // eject, but only on the path where the connection succeeded.
                        DRWin32API.SetupAPI.CM_Disconnect_Machine(PNPVetoHandle);
                    }
                }
            }
            catch (Exception E)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + E.ToString() + "\n");
                WriteMessageLog("Error: " + E.ToString());
                DRExceptionForm DRExceptionFormInstance = new DRExceptionForm(this, E, new StackTrace(true));
                DRExceptionFormInstance.ShowDialog();
            }            
        }

        /// <summary>
        /// GetSelectedDevice may return null, in which case RequestDeviceHardwareEject returns
        /// right after the privilege dialog.
        /// </summary>
        private void tryEjectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // eject the hardware
            RequestDeviceHardwareEject(GetSelectedDevice());
        }

        // =============================================================================================================
        // = helper methods
        // =============================================================================================================

        private void ShowNotificationBaloonInTray(String RemovalInformation, ToolTipIcon ttIcon)
        {
            // notify the user of the removal in general and force form repaint
            this.notifyIconDRTrayIcon.Visible = true;
            // A balloon belongs to the tray icon, so the icon is made visible first; the tip asks
            // for a 3000 ms timeout and uses the assembly name and version as its title.
            this.notifyIconDRTrayIcon.ShowBalloonTip(3000, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, RemovalInformation, ttIcon);
        }

    } //  class DRMainForm
} //  namespace DeviceRemover
