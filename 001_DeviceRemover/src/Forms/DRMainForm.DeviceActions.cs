/*
 * Handles the main form's context-menu and keyboard actions: jumping between the device list and
 * tree, enabling or disabling a device, updating its driver, ejecting or resetting it, opening
 * system applets, and the hidden debug menu. The eject, reset and driver-update actions share one
 * sequence: a privileged-execution prompt, then a confirmation box whose extra tab shows the
 * DeviceInstanceObject in a property grid, then the device call, then logging and, on success, a
 * rebuild of the view. Tree nodes are owner-drawn in colours chosen from the device's status and
 * problem fields. Most handlers catch their own exceptions and show or log them instead of
 * rethrowing.
 */
#region Application Code Declaration

using System; using System.Collections; using System.Collections.Generic; using System.Configuration; using System.Data; using System.Drawing; using System.Drawing.Imaging; using System.IO; using System.Diagnostics; using System.Linq; using System.ComponentModel; using System.Reflection; using System.Runtime.InteropServices; using System.Runtime.Serialization; using System.Security; using System.Security.Principal; using System.Text; using System.Text.RegularExpressions; using System.Threading; using System.Web; using System.Windows.Forms; using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using DeviceRemover.Properties;    /// For Resources ...
using DeviceRemover.Globals;       /// For Global Structures, Constants and DataTypes ...
using DeviceRemover.Classes;       /// For special Classes ...
using Message = System.Windows.Forms.Message;

using DRStaticMethods                  = DeviceRemover.Globals.DRStaticMethods;
using DRStaticData                     = DeviceRemover.Globals.DRStaticData;
using DeviceRemoverOperations          = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations;
using DeviceOperations                 = DeviceRemover.Globals.DRStaticMethods.DeviceOperations;
using ProcessOperations                = DeviceRemover.Globals.DRStaticMethods.ProcessOperations;
using FileSystemOperations             = DeviceRemover.Globals.DRStaticMethods.FileSystemOperations;
using OperatingSystemOperations        = DeviceRemover.Globals.DRStaticMethods.OperatingSystemOperations;
using ControlOperations                = DeviceRemover.Globals.DRStaticMethods.ControlOperations;
using DeviceInstanceObject             = DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject;
using DevicesViewBuildingMode          = DeviceRemover.Globals.DRDataStructures.DevicesViewBuildingMode;
using PrivilegedCommandType            = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType;
using TriStateResult                   = DeviceRemover.Globals.DRDataStructures.TriStateResult;
using DeviceStateFlags                 = DeviceRemover.Globals.DRWin32API.DeviceStateFlags;
using DeviceInstanceStatusFlags        = DeviceRemover.Globals.DRWin32API.DeviceInstanceStatusFlags;
using ConfigurationManagerStatusCodes  = DeviceRemover.Globals.DRWin32API.ConfigurationManagerStatusCodes;
using DeviceInstanceProblems           = DeviceRemover.Globals.DRWin32API.DeviceInstanceProblems;
using BeepType                         = DeviceRemover.Globals.DRWin32API.BeepType;
using ShutdownReason                   = DeviceRemover.Globals.DRWin32API.ShutdownReason;
using ShowWindowConstants              = DeviceRemover.Globals.DRWin32API.ShowWindowConstants;
using PNP_VETO_TYPE                    = DeviceRemover.Globals.DRWin32API.PNP_VETO_TYPE;
using HardwareEnumerationKind          = DeviceRemover.Globals.DRWin32API.HardwareEnumerationKind;
using HardwareScanningKind             = DeviceRemover.Globals.DRWin32API.HardwareScanningKind;

#endregion

namespace DeviceRemover.Forms
{
	internal sealed partial class DRMainForm: DRBaseForm
	{
      #region Right-Click Event Handlers

      /// <summary>
      /// Takes the device of the first selected list item and searches the tree for a node with the
      /// same instance id. If the node is found, the tree tab is shown and the node is selected and
      /// scrolled into view. If no node matches, nothing happens and no message is shown. With no
      /// selection, SelectedItems[0] throws, and the catch below reports the error.
      /// </summary>
      private void jumpToDeviceInTreeViewToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            // The "as" cast yields null for a tag of another type, and the DeviceInstanceId access
            // below then throws into the catch.
            DeviceInstanceObject csRightClickedNode = drListViewDRAvailableDevicesList.SelectedItems[0].Tag as DeviceInstanceObject;

            // The search starts at the first root node only, so an empty tree throws here and ends
            // in the catch.
            TreeNode tnTemp = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(drTreeViewDRAvailableDevicesTree.Nodes[0], csRightClickedNode.DeviceInstanceId);
            if (tnTemp != null)
            {
               // The tab is switched first so the tree is on screen when the node is selected and
               // scrolled to.
               drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesTree;
               drTreeViewDRAvailableDevicesTree.SelectedNode = tnTemp;
               tnTemp.EnsureVisible();
            }

         }
         catch (Exception exf)
         {
            // Each error goes to three places in turn: debug output, a warning box, and the
            // message log.
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exf.ToString() + "\r\n");
            DRMessageBoxClass.Show("Error while jumping to Device in Tree View: " + exf.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            WriteMessageLog("Error: " + exf.ToString());
         }
      }

      /// <summary>
      /// The reverse jump scans the list items one by one and compares instance ids. Only items
      /// whose tag is a DeviceInstanceObject flagged IsDeviceNode are compared. The first match is
      /// selected, scrolled into view, and ends the method. If the scan finishes without a match,
      /// the user is told to reload. A null SelectedNode throws into the catch.
      /// </summary>
      private void jumpToDeviceInListViewToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            DeviceInstanceObject csRightClickedNode = drTreeViewDRAvailableDevicesTree.SelectedNode.Tag as DeviceInstanceObject;

            DeviceInstanceObject csRightClickedDevice;
            foreach (ListViewItem lviItem in drListViewDRAvailableDevicesList.Items)
            {
               csRightClickedDevice = (lviItem.Tag as DeviceInstanceObject);
               // Items without a device object, or whose device is not a device node, are skipped,
               // though DoEvents below still runs for them.
               if (csRightClickedDevice != null && (csRightClickedDevice.IsDeviceNode))
               {
                  if (csRightClickedDevice.DeviceInstanceId == csRightClickedNode.DeviceInstanceId)
                  {
                     drTabControlDRDevicesListAndTree.SelectedTab = tabPageDevicesList;

                     lviItem.Selected = true;
                     lviItem.EnsureVisible();
                     return;
                  }
               }

               /// Leave the Application some time to TCS[Breathe] and stay Responsive!
               Application.DoEvents();
            }

            // Reached only when every list item was checked and none matched.
            DRMessageBoxClass.Show("The Device could not be found in the List View.\n" +
                                 "Please" + "reload the Devices List!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

         }
         catch (Exception exf)
         {
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exf.ToString() + "\r\n");
            DRMessageBoxClass.Show("Error while jumping to Device in List View: " + exf.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            WriteMessageLog("Error: " + exf.ToString());
         }
      }

      /// <summary>
      /// Passes the verb, its past form and DICS_ENABLE, together with the currently selected
      /// device, to the shared state-change routine.
      /// </summary>
      private void enableDeviceToolStripMenuItem_Click(object sender, EventArgs e)
      {
         DRStaticMethods.DeviceOperations.RequestDeviceStateModification("enable", "enabled", DeviceStateFlags.DICS_ENABLE, GetSelectedDevice());
      }

      private void disableDeviceToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // Same routine as enable, with the disable words and DICS_DISABLE.
         DRStaticMethods.DeviceOperations.RequestDeviceStateModification("disable", "disabled", DeviceStateFlags.DICS_DISABLE, GetSelectedDevice());
      }

      /// <summary>
      /// Public entry that lets code outside this form feed key presses into the same shortcut
      /// handling.
      /// </summary>
      public void SendKeysToForm(object sender, KeyEventArgs e)
      {
         DRMainForm_KeyDown(sender, e);
      }

      /// <summary>
      /// Ctrl+Shift+F9 toggles the debug menu. F2 opens the search tool that fits the current tab.
      /// </summary>
      private void DRMainForm_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.Control && e.Shift && (e.KeyCode == Keys.F9))
         {
            // The checks below apply only when the menu is about to be shown. Hiding a visible
            // menu skips them and goes straight to the toggle.
            if (!debugToolStripMenuItem.Visible)
            {
               // Cancel aborts. Any other result of the privileged prompt continues to the
               // password step.
               if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.ProcessSecurityModification |
                                                                                            PrivilegedCommandType.DeviceRemoverApplicationFilesModification |
                                                                                            PrivilegedCommandType.DeviceRemoverProcessModification, true) == DialogResult.Cancel)
               {
                  return;
               }
               else /// OK === Continue!
               {
                  String sDebugPassword = DRStaticMethods.ControlOperations.DRInputBox("Please enter the Debug Menu access credentials here:", this.Text, String.Empty);
                  // Null or empty input returns quietly, with no wrong-password message.
                  if (String.IsNullOrEmpty(sDebugPassword))
                  {
                     return;
                  }
                  else
                  {
                     // The input must equal the assembly version string exactly, compared
                     // case-sensitively.
                     if (sDebugPassword != DRStaticData.DeviceRemoverInformation.AssemblyVersionString)
                     {
                        DRMessageBoxClass.Show("Sorry, wrong password!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                     }
                  }
               }
            }

            // The toggle is reached either after all checks passed (hidden to visible) or directly
            // when the menu was already visible (visible to hidden).
            debugToolStripMenuItem.Visible = !debugToolStripMenuItem.Visible;
            if (debugToolStripMenuItem.Visible)
            {
               debugToolStripMenuItem.ShowDropDown();
            }
         }
         else if (e.KeyCode == Keys.F2)
         {
            // On the list or tree tab, F2 clicks the device search item; on the drivers and
            // services tab, it clicks the find item. Any other tab ignores F2.
            if ((drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList) ||
                (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree))
            {
               searchForDeviceToolStripMenuItem.PerformClick();
            }
            else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDriversAndServices)
            {
               drToolStripMenuItemClassFindServiceOrDriver.PerformClick();
            }
         }
      }

      /// <summary>
      /// Needs both the privileged prompt and a Yes in a box whose default button is No. Only then
      /// does it log and call DebugBreak, which raises a breakpoint exception in this process.
      /// </summary>
      public void CrashDRApplicationRequest()
      {
         if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.DeviceRemoverProcessModification |
                                                                                    PrivilegedCommandType.DeviceRemoverDebugging, true) == DialogResult.Cancel)
         {
            return;
         }

         if (DRMessageBoxClass.Show("Do you really want to Crash/Debug the Application?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
         {
            WriteMessageLog("Starting Device Remover native Debugging ...");
            DeviceRemover.Globals.DRWin32API.Kernel32API.DebugBreak();
         }
      }

      /// <summary>
      /// The menu item and any other caller go through the same two confirmations in
      /// CrashDRApplicationRequest.
      /// </summary>
      private void crashApplicationToolStripMenuItem_Click(object sender, EventArgs e)
      {
         CrashDRApplicationRequest();
      }

      /// <summary>
      /// Makes sure restarts.exe and restarts.bat exist, extracting them from embedded gzip
      /// resources, then runs the batch file in an elevated console.
      /// </summary>
      private void restartsServiceControllingApplicationToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.DeviceRemoverApplicationFilesModification |
                                                                                       PrivilegedCommandType.DeviceRemoverProcessModification) == DialogResult.Cancel)
            {
               return;
            }

            // Extraction errors go only to debug output, so the console launch below is attempted
            // even if extraction failed.
            try
            {
               // Only the batch file is given the tools folder, and that folder is where the
               // launch below looks for restarts.bat.
               DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("restarts.exe", Properties.Resources.restarts_exe_gz, false, String.Empty);
               DeviceRemoverOperations.ExtractDRApplicationToolOnMissing_ThrowsException("restarts.bat", Properties.Resources.restarts_bat_gz, true, DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder);
            }
            catch (Exception ex1)
            {
               DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex1.ToString() + "\r\n");
            }
            // cmd /K keeps the console open after the batch ends. The path is quoted only if it
            // contains spaces, so cmd reads it as one argument.
            ProcessOperations.ExecuteApplication_Elevated_ThrowsException("restarts - Service Controlling Application Console",
                                                                          "cmd.exe",
                                                                          " /K " + FileSystemOperations.QuoteSpacedPathIfNeeded(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "restarts.bat")),
                                                                          this.Icon);
         }
         catch (Exception exf)
         {
            DeviceRemoverOperations.ShowStandardErrorDialog(exf, this);
         }
      }

      #endregion Right-Click Event Handlers

      #region New Event Handlers

      /// <summary>
      /// Owner-draws each tree node. Selected nodes get a highlight fill and white text. Other
      /// nodes are coloured by device state: gray for absent or unverified devices, dark gray for
      /// disabled ones, bold red for other problems, and dark green when there is no problem. Any
      /// exception makes the tree draw the node itself.
      /// </summary>
      private void drTreeViewDRDeviceTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
      {
         // A node whose tag is not a device object leaves this null. That matters only for
         // unselected nodes, where the status checks throw and the catch falls back to default
         // drawing.
         DeviceInstanceObject instanceInfoDataObject = e.Node.Tag as DeviceInstanceObject;
         // The drawing rectangle is 10 pixels wider and 1 pixel shorter than the node bounds, so
         // bounds of 100 by 16 become a rectangle of 110 by 15.
         Rectangle boundsRect = new Rectangle(e.Bounds.Location, new Size(e.Bounds.Width + 10, e.Bounds.Height - 1));
         try
         {
            // Nodes with empty bounds are skipped, and DrawDefault is not set for them, so nothing
            // at all is painted.
            if (e.Node.Bounds.IsEmpty)
            {
               return;
            }

            // A selected node (whatever other flags it carries) or a node that is only focused gets
            // the highlight fill, so the white text of a selected node below is always on it.
            if (((e.State & TreeNodeStates.Selected) != 0) || (e.State == TreeNodeStates.Focused))
            {
               e.Graphics.DrawRectangle(Pens.Gainsboro, boundsRect);
               e.Graphics.FillRectangle(SystemBrushes.Highlight, boundsRect);
            }

            if ((e.State & TreeNodeStates.Selected) != 0)
            {
               e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.White, boundsRect);
            }
            else
            {

               // The problem branch is taken when the status equals DN_HAS_PROBLEM exactly, or
               // when the node status or the problem number is non-zero. Only a zero node status
               // and a zero problem number, with a status other than DN_HAS_PROBLEM, reach the
               // green branch.
               if ((instanceInfoDataObject.DeviceProblemStatus == DeviceInstanceStatusFlags.DN_HAS_PROBLEM) ||
                   ((instanceInfoDataObject.DeviceNodeStatus != 0) ||
                    ((instanceInfoDataObject.DeviceProblemNumber != 0))))
               {
                  // The absent checks come before the disabled check. For example, a node whose
                  // status is CR_DEVICE_NOT_THERE while its problem is CM_PROB_DISABLED is drawn
                  // gray, not dark gray.
                  if ((instanceInfoDataObject.DeviceProblemNumber == DeviceInstanceProblems.CM_PROB_DEVICE_NOT_THERE) ||
                      (instanceInfoDataObject.DeviceProblemNumber == DeviceInstanceProblems.CM_PROB_NOT_VERIFIED) ||
                      (instanceInfoDataObject.DeviceNodeStatus == ConfigurationManagerStatusCodes.CR_DEVICE_NOT_THERE) ||
                      (instanceInfoDataObject.DeviceNodeStatus == ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE))
                  {
                     e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.Gray, boundsRect);
                  }
                  else if (instanceInfoDataObject.DeviceProblemNumber == DeviceInstanceProblems.CM_PROB_DISABLED)
                  {
                     e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.DarkGray, boundsRect);
                  }
                  else
                  {
                     // Any other problem uses the shared bold font in red, in place of the tree's
                     // own font.
                     e.Graphics.DrawString(e.Node.Text, DRStaticData.GraphicsObjects.FontGenericBoldFont, Brushes.Red, boundsRect);
                  }
               }
               else
               {
                  e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.DarkGreen, boundsRect);
               }
            }
         }
         catch (Exception ex)
         {
            DeviceRemoverOperations.ConsoleWriteLine("DR_DEVNODE_GDI_DRAW_EXCEPTION: " + ex.Message);
            // Setting DrawDefault asks the TreeView to paint this node with its standard look
            // after the handler returns.
            e.DrawDefault = true;
         }
      }

      /// <summary>
      /// After the privileged prompt, asks for an asynchronous re-enumeration with the
      /// cancel-remove locate flag.
      /// </summary>
      private void triggerHardwareDetectionToolStripMenuItemDropDown_Click(object sender, EventArgs e)
      {
         if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.SystemHardwareEnvironment |
                                                                                    PrivilegedCommandType.OperatingSystemEnvironment) == DialogResult.Cancel)
         {
            return;
         }

         RequestHardwareBusRescan(HardwareEnumerationKind.CM_REENUMERATE_ASYNCHRONOUS, HardwareScanningKind.CM_LOCATE_DEVNODE_CANCELREMOVE);
      }

      /// <summary>
      /// Acts only while the item is unchecked: it stores the AllDetectedAndClasses mode and
      /// rebuilds the list. Clicking an item that is already checked does nothing. The stored
      /// property is set before the rebuild, while the rebuild call itself receives
      /// DefaultBuildingMode.
      /// </summary>
      private void showAllDevicesAndDeviceClassesToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (!(sender as ToolStripMenuItem).Checked)
         {
            DeviceViewBuildingMode = DevicesViewBuildingMode.AllDetectedAndClasses;
            BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
         }
         return;
      }

      /// <summary>
      /// Starts a driver update for one device. The steps are the privileged prompt, a confirmation
      /// whose default is No, then StartDeviceUpdate with this form's handle, the shared device
      /// information set and the device's info data. A null device makes the method do nothing
      /// after the prompt. On success, the view is refreshed, and a reboot prompt appears if the
      /// update asks for one.
      /// </summary>
      internal void RequestDeviceDriverUpdate(DeviceInstanceObject dioSelectedDevice)
      {
         DRMessageBoxFormEx DRMessageBox = null;
         String sDeviceInfoString = String.Empty;
         String sErrorString      = String.Empty;
         try
         {
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.OperatingSystemFilesModification |
                                                                                       PrivilegedCommandType.SystemHardwareEnvironment |
                                                                                       PrivilegedCommandType.OperatingSystemEnvironment) == DialogResult.Cancel)
            {
               return;
            }

            // StartDeviceUpdate fills this through ref. Any non-zero value triggers the reboot
            // prompt below.
            UInt32 uiNeedReboot = 0;

            if (dioSelectedDevice != null)
            {
               DRMessageBox = new DRMessageBoxFormEx();
               DRMessageBox.Height = 400;
               DRMessageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
               try
               {
                  // The details tab is optional. Any failure while adding it is swallowed so the
                  // confirmation still appears.
                  DRMessageBox.AddTabPageWithPropertyGrid(dioSelectedDevice, dioSelectedDevice.DeviceClassIcon, "Selected Device Details", null);
               }
               catch { /// nothing
               }

               sDeviceInfoString = DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);

               if (DRMessageBox.ShowMessageBox("Do you really want to start a Device Driver Update on the following Device:\n\n" + sDeviceInfoString + "\n\non your System? Are you really sure?", Text, MessageBoxButtons.YesNo, System.Drawing.SystemIcons.Exclamation.ToBitmap(), BeepType.Exclamation, this) == DialogResult.No)
               {
                  return;
               }

               WriteMessageLog("Starting Device Driver Update on:");
               WriteMessageLogNoDate(sDeviceInfoString);

               if (!DeviceOperations.StartDeviceUpdate(Handle, DeviceInformationSet, dioSelectedDevice.DeviceInfoData, dioSelectedDevice.DeviceInstanceId, true, ref uiNeedReboot))
               {
                  // A parameterless Win32Exception reads the last Win32 error, so it must be built
                  // right after the failed call, before any other API call can overwrite that
                  // error.
                  Win32Exception winEx = new Win32Exception();
                  // 1223 is the Win32 ERROR_CANCELLED code, so a cancelled update is neither
                  // logged nor reported.
                  if (winEx.NativeErrorCode != 1223)
                  {
                     sErrorString = "Error while Updating Device Driver on:" + "\n\n" + sDeviceInfoString + "\n\n" + ". Reason:" + "\n\n" + winEx.ToString();
                     WriteMessageLog(sErrorString);
                     DRMessageBoxClass.Show(sErrorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
               }
               else
               {
                  // The current view is rebuilt before the finish is logged, so it reflects the
                  // new driver.
                  BuildCurrentViewInformation();
                  WriteMessageLog("Driver Update finished.");

                  if (uiNeedReboot != 0)
                  {
                     // The reboot prompt carries the MinorOtherDriver shutdown reason.
                     OperatingSystemOperations.PromptForSystemReboot("Your System must be rebooted. Do you want\nto reboot your System now?", ShutdownReason.MinorOtherDriver);
                  }
               }
            }
         }
         catch (Exception exf)
         {
            DeviceRemoverOperations.ShowStandardErrorDialog(exf, this);
         }
      }

      private void updateDeviceDriverToolStripMenuItem_Click(object sender, EventArgs e)
      {
         RequestDeviceDriverUpdate(GetSelectedDevice());
      }

      /// <summary>
      /// Opens the Programs control panel applet elevated, with no arguments and no icon. The two
      /// handlers below do the same for msconfig and msinfo32.
      /// </summary>
      private void softwareAppletToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Software Applet", "appwiz.cpl", String.Empty, null);
         }
         catch (Exception exf)
         {
            DeviceRemoverOperations.ShowStandardErrorDialog(exf, this);
         }
      }

      private void systemConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows System Configuration Applet", "msconfig.exe", String.Empty, null);
         }
         catch (Exception exf)
         {
            DeviceRemoverOperations.ShowStandardErrorDialog(exf, this);
         }
      }

      private void systemInformationToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows System Information Applet", "msinfo32.exe", String.Empty, null);
         }
         catch (Exception exf)
         {
            DeviceRemoverOperations.ShowStandardErrorDialog(exf, this);
         }
      }

      /// <summary>
      /// The menu item's check mark tracks whether the search window is shown. When checked, a
      /// minimized window is restored; an unfocused one is brought to the front; a focused one is
      /// hidden and the item unchecked. When unchecked, the item is checked and the window shown.
      /// </summary>
      private void searchForDeviceToolStripMenuItem_Click(object sender, EventArgs e)
      {
         if (searchForDeviceToolStripMenuItem.Checked)
         {
            if (DRSearchForDeviceForm.WindowState == FormWindowState.Minimized)
            {
               // ShowWindowAsync posts the restore and returns without waiting for the window to
               // react.
               DeviceRemover.Globals.DRWin32API.User32API.ShowWindowAsync(DRSearchForDeviceForm.Handle, ShowWindowConstants.Restore);
            }
            else
            {
               if (!ControlOperations.HasWindowFocus(DRSearchForDeviceForm.Handle))
               {
                  DRSearchForDeviceForm.BringToFront();
               }
               else
               {
                  searchForDeviceToolStripMenuItem.Checked = false;
                  DRSearchForDeviceForm.Hide();
               }
            }
         }
         else
         {
            searchForDeviceToolStripMenuItem.Checked = true;
            DRSearchForDeviceForm.Show();
         }
      }

      private void translateErrorCodeToolStripMenuItem_Click(object sender, EventArgs e)
      {
         ToggleMenuFormViewAndMenuItem(DRTranslateErrorMessageForm, translateErrorCodeToolStripMenuItem);
      }

      /// <summary>
      /// Ejects one device after the privileged prompt and a confirmation whose default is No. A
      /// null device makes the method do nothing. EjectDevice reports a three-state result plus the
      /// issue reason, veto type and veto text. Success shows a tray balloon, a log entry and a
      /// box, then rebuilds the device list.
      /// </summary>
      public void RequestDeviceHardwareEject(DeviceInstanceObject dioSelectedDevice)
      {
         DRMessageBoxFormEx DRMessageBox = null;
         String sDeviceInfoString        = String.Empty;
         String sErrorString             = String.Empty;
         ConfigurationManagerStatusCodes ejectIssueReason;
         Exception exAdditionalEx        = null;

         try
         {
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.SystemHardwareEnvironment) == DialogResult.Cancel)
            {
               return;
            }

            if (dioSelectedDevice != null)
            {
                DRMessageBox = new DRMessageBoxFormEx();
                DRMessageBox.Height = 400;
                DRMessageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
                try
                {
                   DRMessageBox.AddTabPageWithPropertyGrid(dioSelectedDevice, dioSelectedDevice.DeviceClassIcon, "Selected Device Details", null);
                }
                catch { /// nothing
                }

                sDeviceInfoString = DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);

                if (DRMessageBox.ShowMessageBox("Do you really want to Eject the Device:\n\n" + sDeviceInfoString + "\n\nfrom your System? Are you really sure?", Text, MessageBoxButtons.YesNo, System.Drawing.SystemIcons.Exclamation.ToBitmap(), BeepType.Exclamation, this) == DialogResult.Yes)
                {
                   WriteMessageLog("Trying to eject Device: " );
                   WriteMessageLogNoDate(sDeviceInfoString);

                   PNP_VETO_TYPE         ejectVetoReasons;
                   String ejectIssueReasonString = String.Empty;

                   TriStateResult ejectionResult = DeviceOperations.EjectDevice(dioSelectedDevice, out ejectIssueReason, out ejectVetoReasons, out ejectIssueReasonString, ref exAdditionalEx);

                   // A veto (False), Unknown and Failure are reported as a failure, so a success
                   // message is never shown unless the eject was confirmed.
                   if (ejectionResult != TriStateResult.True)
                   {
                      // The failure text puts the issue reason and veto type by enum name, then
                      // the veto string, the instance id and the device details.
                      sErrorString = "The Operation failed with Reason:" + "\n\n"    +
                                     "\""      + ejectIssueReason.ToString()    + "\"" + "\n\n" +
                                     "and Message:" + "\n\n" +
                                     "\""      + ejectVetoReasons.ToString()    + "\"" + "\n\n" +
                                     "for Device:" + "\n\n" +
                                     "Veto Code: " + "\""  + ejectIssueReasonString         + "\""   + "\n" +
                                     "Device ID: " + "\""  + dioSelectedDevice.DeviceInstanceId        + "\""   + "\n\n" +
                                     "Device Details:" + "\n\n"                                                 +
                                     sDeviceInfoString;
                      WriteMessageLog(sErrorString);
                      DRMessageBoxClass.Show(sErrorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                   }
                   else
                   {
                      sErrorString = "The Device named:" + "\n\n" + sDeviceInfoString + "\n\n" +
                                     "has been ejected successfully from your System!\n"    +
                                     "Please unplug this Device from your System.";
                      // The balloon also makes the tray icon visible, because
                      // ShowNotificationBaloonInTray sets Visible first.
                      ShowNotificationBaloonInTray(sErrorString, ToolTipIcon.Info);
                      WriteMessageLog(sErrorString);
                      DRMessageBoxClass.Show(sErrorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                      // The whole device list is rebuilt so the ejected device's new state shows.
                      BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
                   }
                }
            }
         }
         catch (Exception exf)
         {
            DeviceRemoverOperations.ShowStandardErrorDialog(exf, this);
         }
      }

      private void tryEjectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
      {
         RequestDeviceHardwareEject(GetSelectedDevice());
      }

      /// <summary>
      /// Resets one device after the privileged prompt and a confirmation whose default is No. A
      /// null device makes the method do nothing. On success, it reports and rebuilds the device
      /// list.
      /// </summary>
      private void RequestDeviceObjectReset(DeviceInstanceObject dioSelectedDevice)
      {
         Exception additionalEx = null;
         DRMessageBoxFormEx DRMessageBox = null;
         String sDeviceInfoString = String.Empty;
         String sErrorString = String.Empty;

         try
         {
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.SystemHardwareEnvironment) == DialogResult.Cancel)
            {
               return;
            }

            if (dioSelectedDevice != null)
            {
               DRMessageBox = new DRMessageBoxFormEx();
               DRMessageBox.Height = 400;
               DRMessageBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
               try
               {
                  DRMessageBox.AddTabPageWithPropertyGrid(dioSelectedDevice, dioSelectedDevice.DeviceClassIcon, "Selected Device Details", null);
               }
               catch { /// nothing
               }

               sDeviceInfoString = DeviceOperations.CreateDeviceInfoStringFromDIO(dioSelectedDevice);

               if (DRMessageBox.ShowMessageBox("Do you really want to reset the Device:\n\n" + sDeviceInfoString + "\n\non your System? Are you really sure?", Text, MessageBoxButtons.YesNo, System.Drawing.SystemIcons.Exclamation.ToBitmap(), BeepType.Exclamation, this) == DialogResult.Yes)
               {
                  WriteMessageLog("Trying to reset Device: ");
                  WriteMessageLogNoDate(sDeviceInfoString);

                  // On failure the message reads additionalEx.Message, so the reset call is
                  // expected to set it when it returns false. If it stays null, the catch below
                  // shows the standard error dialog instead.
                  if (!DeviceOperations.ResetDeviceInstanceObject(dioSelectedDevice.DeviceInstanceId, ref additionalEx))
                  {
                     sErrorString = "The Operation failed with Reason:" + "\n\n"                                + 
                                                                          "\"" + additionalEx.Message     + "\"" + "\n\n" +
                                                                          "for Device:"                  + "\n\n" +
                                                                          "Device ID: \""  
                                                                          + dioSelectedDevice.DeviceInstanceId   + "\"" + "\n\n" +
                                                                          "Device Details:" + "\n\n"                    +
                                                                          sDeviceInfoString;
                     WriteMessageLog(sErrorString);
                     DRMessageBoxClass.Show(sErrorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
                  else
                  {
                     sErrorString = "The Device named:" + "\n\n" + sDeviceInfoString + "\n\n" +
                                    "has been reseted successfully on your System!";
                     WriteMessageLog(sErrorString);
                     DRMessageBoxClass.Show(sErrorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                     // Rebuilding after the reset shows the device's state as it is after the
                     // restart.
                     BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
                  }
               }
            }
         }
         catch (Exception exf)
         {
            DeviceRemoverOperations.ShowStandardErrorDialog(exf, this);
         }
      }

      #endregion New Event Handlers

      /// <summary>
      /// Makes the tray icon visible before showing the balloon, titled with the assembly name and
      /// version. The literal 03000 is decimal 3000 in C#, a three-second timeout in milliseconds.
      /// </summary>
      private void ShowNotificationBaloonInTray(String RemovalInformation, ToolTipIcon ttIcon)
      {
         notifyIconDRTrayIcon.Visible = true;
         notifyIconDRTrayIcon.ShowBalloonTip(03000, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, RemovalInformation, ttIcon);
      }
	}
}
