/*
 * Shows a tree of the local machine's device setup classes that have UpperFilters or LowerFilters
 * values, built from the registry, plus a console-like tab that runs FltMC commands.
 * BuildFilteredDevicesList fills the tree, and each node's Tag holds a
 * TargetRegistryFilterKeyProperty. AfterSelect reads that tag to fill the details box and the two
 * filter lists, and the Find buttons send the selected filter name to the main form's search.
 * Commands typed on the FltMC tab are split on ";" and handed to DRFltMCInterfaceClass. Its
 * Started, Finished and Error events lock and unlock the command box and append to the output box.
 * The form hides rather than closes on user close, and it rebuilds on request or after the main
 * form finishes enumerating hardware.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Win32;

using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Forms
{
    // ReSharper disable InconsistentNaming
    internal sealed partial class DRFilteredDevicesForm : DRBaseForm
    {
        /// <summary>
        /// Runs FltMC commands and raises the Started, Finished and Error events handled below; it
        /// is subscribed only when InitializeDRFltmcInterface succeeds.
        /// </summary>
        private DRFltMCInterfaceClass FltMCInterface;
        /// <summary>
        /// The owning main form. Icons, image lists, the search tab, the bad-filter form and the
        /// refresh event are all taken from it.
        /// </summary>
        private readonly DRMainForm drMainForm;
        /// <summary>
        /// Class registry path with a trailing separator, so a class subkey name can be appended
        /// directly when each class key is opened.
        /// </summary>
        private string RegistryHardwareClassesKey;

        /// <summary>
        /// InitializeComponent must run before InitializeStartupData, because the latter reads and
        /// changes the designer's controls.
        /// </summary>
        public DRFilteredDevicesForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();
            InitializeStartupData();
        }

        /// <summary>
        /// Order matters here: image lists are cloned before the first build, FltMC events are
        /// wired only on success, and the hardware-enumeration event is subscribed before the
        /// initial BuildFilteredDevicesList.
        /// </summary>
        private void InitializeStartupData()
        {
            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Filtered Devices ...";
            Icon =
                DRStaticMethods.GraphicsOperations.GetIconFromBitmap(drMainForm.showFilteredDevicesdrToolStripMenuItemClass.Image as
                                                                           Bitmap);
            // With the Windows separator this gives the class path followed by a backslash, so a
            // class key's path is this value plus its subkey name.
            RegistryHardwareClassesKey = string.Concat(DRStaticData.HardwareAndDevicesInformation.WindowsDeviceClassesRegistryKeyHivePath, Path.DirectorySeparatorChar);
            // The main tree's image list is cloned so that disposing this tree's images on rebuild
            // does not touch the main form's images; the state list is cloned from that clone.
            drTreeViewExClassFilteredDevices.ImageList = DRStaticMethods.GraphicsOperations.CloneImageList(drMainForm.drTreeViewDRAvailableDevicesTree.ImageList);
            drTreeViewExClassFilteredDevices.StateImageList = DRStaticMethods.GraphicsOperations.CloneImageList(drTreeViewExClassFilteredDevices.ImageList);
            openSelectedDeviceRegistryKeydrButtonClass.Image = DRStaticData.GraphicsObjects.RegistryObjectIcon.ToBitmap();
            expandAllNodesdrButtonClass.Image = DRStaticMethods.GraphicsOperations.CloneBitmapAndMakeTransparent(Properties.Resources.DRExpand);
            collapseAllNodesdrButtonClass.Image = DRStaticMethods.GraphicsOperations.CloneBitmapAndMakeTransparent(Properties.Resources.DRCollapse);
            // Tab image index 0 (Filtered Devices tab) and index 1 (FltMC tab) refer to these two
            // images in the order they are added.
            imageListDRFilteredDevices.Images.Add(drMainForm.showFilteredDevicesdrToolStripMenuItemClass.Image);
            imageListDRFilteredDevices.Images.Add(drMainForm.windowsCommandPromptdrToolStripMenuItemClass.Image);
            drTreeViewExClassFilteredDevices.AddToolStripSeparatorIntoStandardMenu();
            // Adds an entry to the tree's context menu that just clicks the Open selected Key
            // button, so both paths share the same prompt and error handling.
            drTreeViewExClassFilteredDevices.AddToolMenuItemToStandardMenu(
                openSelectedDeviceRegistryKeydrButtonClass.Name, 
                openSelectedDeviceRegistryKeydrButtonClass.Text, 
                openSelectedDeviceRegistryKeydrButtonClass.Image
                ).Click += drtsmiOpenSelectedKey_Click;
            FltMCInterface = new DRFltMCInterfaceClass();
            // When the FltMC interface cannot be initialized, the whole FltMC tab is removed below
            // and no command events are ever subscribed.
            if (FltMCInterface.InitializeDRFltmcInterface())
            {
                // The chained assignment sets both texts to the file description, then the next
                // line gives the tab a suffix; a description "D" yields group box "D" and tab "D -
                // Interface".
                drGroupBoxClassFltMCInterface.Text = drTabPageClassFltMCInterface.Text = FltMCInterface.FltMCFileVersionInfo.FileDescription;
                drTabPageClassFltMCInterface.Text = drGroupBoxClassFltMCInterface.Text + " - Interface";
                AppendTextFltMCOutputNoDate("");
                AppendTextFltMCOutputNoDate(DRStaticMethods.WindowsInformation.GetProductAndVersionString() + " " + Environment.OSVersion);
                AppendTextFltMCOutputNoDate(FltMCInterface.FltMCFileVersionInfo.ProductName + " " + FltMCInterface.FltMCFileVersionInfo.FileDescription + " " + FltMCInterface.FltMCFileVersionInfo.FileVersion);
                AppendTextFltMCOutputNoDate(@"The FltMc.exe full path is: """ + FltMCInterface.FltMCExePath + @"""");
                AppendTextFltMCOutputNoDate("\r\n");
                AppendTextFltMCOutputNoDate("Ready. Please type \"help\" or \"?\" for commands help ...");
                FltMCInterface.FltMCCommandStarted += FltMCInterface_FltMCCommandStarted;
                FltMCInterface.FltMCCommandFinished += FltMCInterface_FltMCCommandFinished;
                FltMCInterface.FltMCCommandError += FltMCInterface_FltMCCommandError;
            }
            else
            {
                // The tab is removed only if it is still present in the tab control.
                if (drTabControlClassFilteredDevciesOperations.TabPages.Contains(drTabPageClassFltMCInterface))
                {
                    drTabControlClassFilteredDevciesOperations.TabPages.Remove(drTabPageClassFltMCInterface);
                }
            }
            // Clicking the menu item in code runs PinFormToParent at startup, exactly as a user
            // click on Pin Form to Parent would.
            drToolStripMenuItemClassPinFormToParent.PerformClick();
            // When the main form re-enumerates hardware, this form offers to rebuild, but only
            // while it is visible.
            drMainForm.DeviceRemoverHardwareListEnumerationFinished += drMainForm_DeviceRemoverHardwareListEnumerationFinished;
            BuildFilteredDevicesList();
        }

        /// <summary>
        /// Rebuilds the tree from scratch: machine root, then one node per class with a valid
        /// filter value, then either filter group nodes directly or one node per device subkey each
        /// holding "Lower Filters" and "Upper Filters" groups, with one leaf per filter name. A
        /// working form shows progress per class key and is closed on both the success and the
        /// error path.
        /// </summary>
        public void BuildFilteredDevicesList()
        {
            // The lock on the form instance serializes builds that come from different threads.
            lock (this)
            {
                DRDRWorkingForm drWorkingForm = null;
                try
                {
                    drWorkingForm = new DRDRWorkingForm(drMainForm);
                    drWorkingForm.Show();
                    drTreeViewExClassFilteredDevices.BeginUpdate();
                    drTreeViewExClassFilteredDevices.Nodes.Clear();
                    // Images of both lists are disposed before fresh clones replace them, so each
                    // rebuild does not leave the previous set of images undisposed.
                    DRStaticMethods.GraphicsOperations.DisposeImageListImages(drTreeViewExClassFilteredDevices.ImageList);
                    DRStaticMethods.GraphicsOperations.DisposeImageListImages(drTreeViewExClassFilteredDevices.StateImageList);
                    drTreeViewExClassFilteredDevices.ImageList = DRStaticMethods.GraphicsOperations.CloneImageList(drMainForm.drTreeViewDRAvailableDevicesTree.ImageList);
                    drTreeViewExClassFilteredDevices.StateImageList = DRStaticMethods.GraphicsOperations.CloneImageList(drTreeViewExClassFilteredDevices.ImageList);
                    TreeNode treeNode = new TreeNode(DRStaticData.WindowsEnvironment.MachineName);
                    using (RegistryKey registryKey = DRDataStructures.RegistryKeyEx.OpenRegistryKey(RegistryHive.LocalMachine, DRStaticData.WindowsEnvironment.MachineName))
                    {
                        // Opened read-only and not disposed, because this key and the class and
                        // device keys opened below are stored in node tags and read again when a
                        // node is selected.
                        RegistryKey hardwareAndDevicesKey = registryKey.OpenSubKey(RegistryHardwareClassesKey, false);
                        // Only the root node's tag is built with an OperatingSystem value; every
                        // other node gets a RegistryKey twice, and AfterSelect tells them apart by
                        // these types.
                        treeNode.Tag = new TargetRegistryFilterKeyProperty(hardwareAndDevicesKey, Environment.OSVersion);
                        string[] deviceClassKeyNames = hardwareAndDevicesKey.GetSubKeyNames();
                        foreach (string deviceClasskeyName in deviceClassKeyNames)
                        {
                            drWorkingForm.ProgressBarMessage = "Registry Key: " + deviceClasskeyName;
                            RegistryKey deviceClasskey = registryKey.OpenSubKey(RegistryHardwareClassesKey + deviceClasskeyName, false);
                            // Only a TriStateResult of True counts; False and any third result
                            // both skip the class key entirely.
                            if (DRStaticMethods.DeviceOperations.HasDeviceClassKeyAnyValidFilters(deviceClasskey) == TriStateResult.True)
                            {
                                string[] valueNames = deviceClasskey.GetValueNames();
                                // The value names are checked once here, and these flags then
                                // decide which filter groups are added for the class and for each
                                // device under it.
                                bool hasLowerFilters = DRStaticMethods.BinaryDataOperations.IsStringInStringArray(valueNames, "LowerFilters");
                                bool hasUpperFilters = DRStaticMethods.BinaryDataOperations.IsStringInStringArray(valueNames, "UpperFilters");
                                if (hasLowerFilters || hasUpperFilters)
                                {
                                    var deviceClassNameString = deviceClasskey.GetValue("Class").ToString();
                                    var imageKeyName = DRStaticMethods.DeviceOperations.GetDeviceClassImageKeyNameFromDeviceClassName(deviceClassNameString, DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses);
                                    // The node key is the raw Class value, the text adds the image
                                    // key in brackets, and the same image key serves as normal and
                                    // selected image.
                                    var deviceClassTreeNode = treeNode.Nodes.Add(deviceClassNameString, deviceClassNameString + " [" + imageKeyName + "]", imageKeyName, imageKeyName);
                                    deviceClassTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClasskey, deviceClasskey);
                                    deviceClassTreeNode.Expand();
                                    string[] deviceClassSubkeys = deviceClasskey.GetSubKeyNames();
                                    // A class whose only subkey is Properties has no device
                                    // subkeys, so its filter groups hang directly under the class
                                    // node rather than under device nodes.
                                    if (deviceClasskey.SubKeyCount == 1 && DRStaticMethods.BinaryDataOperations.IsStringInStringArray(deviceClasskey.GetSubKeyNames(), "Properties"))
                                    {
                                        if (hasLowerFilters)
                                        {
                                            object regValueAsObject = deviceClasskey.GetValue("LowerFilters");
                                            TreeNode deviceFilter = deviceClassTreeNode.Nodes.Add("Lower Filters", "Lower Filters", imageKeyName, imageKeyName);
                                            deviceFilter.Tag = new TargetRegistryFilterKeyProperty(deviceClasskey, deviceClasskey);
                                            // A REG_MULTI_SZ value comes back as string[] and
                                            // gives one leaf per entry; any other value type
                                            // becomes a single leaf from its ToString text.
                                            if (regValueAsObject is string[])
                                            {
                                                foreach (string item in regValueAsObject as string[])
                                                {
                                                    var filterTreeNode = deviceFilter.Nodes.Add(item, item, imageKeyName, imageKeyName);
                                                    filterTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClasskey, deviceClasskey);
                                                    // DoEvents lets the working form repaint and the UI
                                                    // respond during long scans; it also means other UI
                                                    // events can run while the build is still in
                                                    // progress.
                                                    Application.DoEvents();
                                                }
                                            }
                                            else
                                            {
                                                var filterTreeNode = deviceFilter.Nodes.Add(regValueAsObject.ToString(), regValueAsObject.ToString(), imageKeyName, imageKeyName);
                                                filterTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClasskey, deviceClasskey);
                                            }
                                        }
                                        if (hasUpperFilters)
                                        {
                                            object regValueAsObject = deviceClasskey.GetValue("UpperFilters");
                                            TreeNode deviceFilter = deviceClassTreeNode.Nodes.Add("Upper Filters", "Upper Filters", imageKeyName, imageKeyName);
                                            deviceFilter.Tag = new TargetRegistryFilterKeyProperty(deviceClasskey, deviceClasskey);
                                            if (regValueAsObject is string[])
                                            {
                                                foreach (string item in regValueAsObject as string[])
                                                {
                                                    var filterTreeNode = deviceFilter.Nodes.Add(item, item, imageKeyName, imageKeyName);
                                                    filterTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClasskey, deviceClasskey);
                                                    Application.DoEvents();
                                                }
                                            }
                                            else
                                            {
                                                var filterTreeNode = deviceFilter.Nodes.Add(regValueAsObject.ToString(), regValueAsObject.ToString(), imageKeyName, imageKeyName);
                                                filterTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClasskey, deviceClasskey);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Each device subkey is handled in its own try block, so
                                        // one unreadable subkey is skipped without aborting the
                                        // build; nodes added before the failure remain in the
                                        // tree.
                                        foreach (string deviceClassSubKeyString in deviceClassSubkeys)
                                        {
                                            try
                                            {
                                                RegistryKey deviceClassSubKey = deviceClasskey.OpenSubKey(deviceClassSubKeyString, false);
                                                // The defaults give an empty string when a value is
                                                // absent, and the as cast gives null when the value
                                                // is not a string.
                                                string MatchingDeviceId = deviceClassSubKey.GetValue("MatchingDeviceId", string.Empty) as string;
                                                string DriverDesc = deviceClassSubKey.GetValue("DriverDesc", string.Empty) as string;
                                                // Worked cases: both empty gives the node text as
                                                // the image key name; DriverDesc "Disk" with
                                                // MatchingDeviceId "x" gives "Disk [x]"; an empty
                                                // DriverDesc with an id "x" gives " [x]".
                                                if (MatchingDeviceId == string.Empty && DriverDesc == string.Empty)
                                                {
                                                    DriverDesc = imageKeyName;
                                                }
                                                else if (MatchingDeviceId != string.Empty)
                                                {
                                                    MatchingDeviceId = " [" + MatchingDeviceId + "]";
                                                }
                                                // The node key uses the raw DriverDesc value, so a
                                                // subkey without DriverDesc throws on ToString and
                                                // is skipped by the empty catch below.
                                                var deviceSubClassTreeNode = deviceClassTreeNode.Nodes.Add(deviceClassSubKey.GetValue("DriverDesc").ToString(), DriverDesc + MatchingDeviceId, imageKeyName, imageKeyName);
                                                deviceSubClassTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClassSubKey, deviceClassSubKey);
                                                if (hasLowerFilters)
                                                {
                                                    // The filter lists shown under each device node are
                                                    // read from the class key, while the tags point to
                                                    // the device subkey.
                                                    object regValueAsObject = deviceClasskey.GetValue("LowerFilters");
                                                    TreeNode deviceFilter = deviceSubClassTreeNode.Nodes.Add("Lower Filters", "Lower Filters", imageKeyName, imageKeyName);
                                                    deviceFilter.Tag = new TargetRegistryFilterKeyProperty(deviceClassSubKey, deviceClassSubKey);
                                                    if (regValueAsObject is string[])
                                                    {
                                                        foreach (string item in regValueAsObject as string[])
                                                        {
                                                            var filterTreeNode = deviceFilter.Nodes.Add(item, item, imageKeyName, imageKeyName);
                                                            filterTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClassSubKey, deviceClassSubKey);
                                                            Application.DoEvents();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        var filterTreeNode = deviceFilter.Nodes.Add(regValueAsObject.ToString(), regValueAsObject.ToString(), imageKeyName, imageKeyName);
                                                        filterTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClassSubKey, deviceClassSubKey);
                                                    }
                                                }
                                                if (hasUpperFilters)
                                                {
                                                    object regValueAsObject = deviceClasskey.GetValue("UpperFilters");
                                                    TreeNode deviceFilter = deviceSubClassTreeNode.Nodes.Add("Upper Filters", "Upper Filters", imageKeyName, imageKeyName);
                                                    deviceFilter.Tag = new TargetRegistryFilterKeyProperty(deviceClassSubKey, deviceClassSubKey);
                                                    if (regValueAsObject is string[])
                                                    {
                                                        foreach (string item in regValueAsObject as string[])
                                                        {
                                                            var filterTreeNode = deviceFilter.Nodes.Add(item, item, imageKeyName, imageKeyName);
                                                            filterTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClassSubKey, deviceClassSubKey);
                                                            Application.DoEvents();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        var filterTreeNode = deviceFilter.Nodes.Add(regValueAsObject.ToString(), regValueAsObject.ToString(), imageKeyName, imageKeyName);
                                                        filterTreeNode.Tag = new TargetRegistryFilterKeyProperty(deviceClassSubKey, deviceClassSubKey);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            Application.DoEvents();
                                        }
                                    }
                                }
                            }
                            Application.DoEvents();
                        }
                        // Reached only when the scan completes; the catch block closes the working
                        // form on the error path.
                        drWorkingForm.Close(true);
                    }
                    treeNode.Expand();
                    drTreeViewExClassFilteredDevices.Nodes.Add(treeNode);
                    // Selecting the first class node raises AfterSelect, so the details panel is
                    // filled for that class right after a build; an empty tree selects nothing.
                    if (treeNode.Nodes.Count != 0)
                    {
                        treeNode.TreeView.SelectedNode = treeNode.Nodes[0];
                    }
                    drTreeViewExClassFilteredDevices.EndUpdate();
                }
                catch (Exception ex)
                {
                    if (drWorkingForm != null) drWorkingForm.Close(true);
                    drTreeViewExClassFilteredDevices.EndUpdate(); // We mighty have locked up the control in case of an Exception
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
                }
            }
        }

        /// <summary>
        /// Context menu entry from the tree; it forwards to the button handler so the privilege
        /// prompt is shown in both cases.
        /// </summary>
        private void drtsmiOpenSelectedKey_Click(object sender, EventArgs e)
        {
            openSelectedDeviceRegistryKeydrButtonClass.PerformClick();
        }

        /// <summary>
        /// Formats the failed command and the exception message into the output and unlocks the
        /// command controls; the finally block always returns focus to the command box.
        /// </summary>
        private void FltMCInterface_FltMCCommandError(string[] commandsIssued, string commandResult, Exception error)
        {
            // The issued argument array is joined with spaces for display, e.g. ["LOAD","x"]
            // becomes "LOAD x".
            var commandsIssuedString = DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(commandsIssued, " ");
            try
            {
                AppendTextFltMCOutput("Executinf FltMC command with parameters \"" + commandsIssuedString + "\" failed. Reason: " + error.Message + "\r\n");
                LockCommandUIInterface(false);
            }
            catch (Exception ex)
            {
                // Unlocking is repeated here so a failure while writing the output does not leave
                // the command box disabled.
                LockCommandUIInterface(false);
                AppendTextFltMCOutputNoDate("Execution failed of FltMC with parameters \"\" failed. Reason: " + ex.Message + "\r\n");
            }
            finally
            {
                // ActiveControl is set through reflection with SetProperty flags, using the helper
                // rather than a direct assignment.
                DRStaticMethods.ControlOperations.AccessPropertyThreadSafe(this, "ActiveControl", drTextBoxClassExecuteCommand, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            }
        }

        /// <summary>
        /// Writes a timestamped finish line, re-enables the command controls, then appends the
        /// command's raw output without a timestamp.
        /// </summary>
        private void FltMCInterface_FltMCCommandFinished(string[] commandsIssued, string commandResult)
        {
            var commandsIssuedString = DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(commandsIssued, " ");
            try
            {
                AppendTextFltMCOutput("Executing FltMC command finished for parameters \"" + commandsIssuedString + "\" ...\r\n");
                LockCommandUIInterface(false);
                AppendTextFltMCOutputNoDate(commandResult);
            }
            catch (Exception ex)
            {
                LockCommandUIInterface(false);
                AppendTextFltMCOutputNoDate("Execution failed of FltMC with parameters \"\" failed. Reason: " + ex.Message + "\r\n");
            }
            finally
            {
                DRStaticMethods.ControlOperations.AccessPropertyThreadSafe(this, "ActiveControl", drTextBoxClassExecuteCommand, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            }
        }

        /// <summary>
        /// Writes a timestamped start line and disables the command controls until the Finished or
        /// Error event unlocks them; if that fails, the catch unlocks them again at once.
        /// </summary>
        private void FltMCInterface_FltMCCommandStarted(string[] commandsIssued)
        {
            var commandsIssuedString = DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(commandsIssued, " ");
            try
            {
                AppendTextFltMCOutput("Executing FltMC command with parameters \"" + commandsIssuedString + "\" ...");
                LockCommandUIInterface(true);
            }
            catch (Exception ex)
            {
                LockCommandUIInterface(false);
                AppendTextFltMCOutputNoDate("Execution failed of FltMC with parameters \"\" failed. Reason: " + ex.Message + "\r\n");
            }
            finally
            {
                DRStaticMethods.ControlOperations.AccessPropertyThreadSafe(this, "ActiveControl", drTextBoxClassExecuteCommand, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            }
        }

        /// <summary>
        /// The button always takes the same enabled state as the text box, so true disables both
        /// and false enables both.
        /// </summary>
        private void LockCommandUIInterface(bool lockUIElements)
        {
            drTextBoxClassExecuteCommand.Enabled = !lockUIElements;
            drButtonClassExecuteCommand.Enabled = drTextBoxClassExecuteCommand.Enabled;
        }

        /// <summary>
        /// Each line is prefixed with DateTime.Now in the current culture's format and "::", e.g. a
        /// time T and text "X" give "T::X"; the same text goes to the console without the time.
        /// </summary>
        private void AppendTextFltMCOutput(string text)
        {
            try
            {
                string time = DateTime.Now.ToString();
                drRichTextBoxExClassFltMCOutput.AppendText(time + "::" + text + "\r\n");
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(text);
                DRStaticMethods.ControlOperations.ScrollRTFToEnd(drRichTextBoxExClassFltMCOutput);
            }
            catch(Exception ex)
            {
                // Any failure while writing output is only sent to the debug output, so logging
                // never throws to its callers.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex + "\r\n");
            }
        }

        /// <summary>
        /// Same as AppendTextFltMCOutput but with no timestamp; used for banner lines and command
        /// output.
        /// </summary>
        private void AppendTextFltMCOutputNoDate(string text)
        {
            try
            {
                drRichTextBoxExClassFltMCOutput.AppendText(text + "\r\n");
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(text);
                DRStaticMethods.ControlOperations.ScrollRTFToEnd(drRichTextBoxExClassFltMCOutput);
            }
            catch(Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex + "\r\n");
            }
        }

        /// <summary>
        /// The enumeration data passed in is not used here; a hidden form keeps its old tree until
        /// it is shown and refreshed by hand.
        /// </summary>
        private void drMainForm_DeviceRemoverHardwareListEnumerationFinished(object sender, Dictionary<string, DeviceInstanceObject> systemEnumeratedDevicesList, Dictionary<string, string> systemAllEnumeratedDeviceClasses, Dictionary<string, Guid> systemEnumeratedDeviceEnumerators)
        {
            if (Visible)
            {
                if (
                    DRMessageBoxClass.Show(
                            "The internal Devices list in Device Remover have has updated. Would you like to update your data in your view?",
                            Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                    DialogResult.Yes)
                {
                    BuildFilteredDevicesList();
                }
            }
        }

        /// <summary>
        /// Only owner closing, Windows shutdown, Application.Exit and Task Manager really close the
        /// form; any other reason, such as the user's close box, is cancelled and the form is
        /// hidden, so its tree and FltMC state are kept.
        /// </summary>
        private void DRFilteredDevicesForm_FormClosing(object sender, FormClosingEventArgs e)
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

        private void DRFilteredDevicesForm_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the main form's menu check mark in step with this form's visibility and copies
            // the main form's TopMost each time visibility changes.
            drMainForm.showFilteredDevicesdrToolStripMenuItemClass.Checked = Visible;
            TopMost = drMainForm.TopMost;
        }

        private void closedrButtonClass_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void refreshViewdrButtonClass_Click(object sender, EventArgs e)
        {
            BuildFilteredDevicesList();
        }

        /// <summary>
        /// Collapses everything and then re-expands the machine root so the class nodes stay
        /// visible; Nodes[0] needs the root node that a successful build adds.
        /// </summary>
        private void collapseAllNodesdrButtonClass_Click(object sender, EventArgs e)
        {
            drTreeViewExClassFilteredDevices.BeginUpdate();
            drTreeViewExClassFilteredDevices.CollapseAll();
            drTreeViewExClassFilteredDevices.Nodes[0].Expand();
            drTreeViewExClassFilteredDevices.EndUpdate();
        }

        private void expandAllNodesdrButtonClass_Click(object sender, EventArgs e)
        {
            drTreeViewExClassFilteredDevices.BeginUpdate();
            drTreeViewExClassFilteredDevices.ExpandAll();
            drTreeViewExClassFilteredDevices.EndUpdate();
        }

        /// <summary>
        /// All buttons and filter group boxes are disabled first; the selected node's tag then
        /// decides what is filled in and enabled, and the finally block re-enables the five general
        /// buttons whatever happened.
        /// </summary>
        private void drTreeViewExClassFilteredDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TargetRegistryFilterKeyProperty tpfkp = null;
            try
            {
                drButtonClassFindSelectedLowerFilter.Enabled = false;
                drButtonClassFindSelectedUpperFilter.Enabled = drButtonClassFindSelectedLowerFilter.Enabled;
                drButtonClassTryFindBadBrokenFilters.Enabled = drButtonClassFindSelectedUpperFilter.Enabled;
                openSelectedDeviceRegistryKeydrButtonClass.Enabled = drButtonClassTryFindBadBrokenFilters.Enabled;
                refreshViewdrButtonClass.Enabled = openSelectedDeviceRegistryKeydrButtonClass.Enabled;
                collapseAllNodesdrButtonClass.Enabled = refreshViewdrButtonClass.Enabled;
                expandAllNodesdrButtonClass.Enabled = collapseAllNodesdrButtonClass.Enabled;
                drGroupBoxClassLowerFilters.Enabled = expandAllNodesdrButtonClass.Enabled;
                drGroupBoxClassUpperFilters.Enabled = drGroupBoxClassLowerFilters.Enabled;
                // Details and both lists are cleared before reading so no data from the previous
                // selection remains, even when reading fails.
                drRichTextBoxExClassRegistryItemProperties.Clear();
                drListBoxClassLowerFilters.Items.Clear();
                drListBoxClassUpperFilters.Items.Clear();
                if (e.Node.Tag != null)
                {
                    tpfkp = e.Node.Tag as TargetRegistryFilterKeyProperty;
                    if (tpfkp.TargetObjectInfo is RegistryKey)
                    {
                        // The key is trimmed to depth 1 to 6 so filters are read from the class
                        // key even when a device or filter node was selected. It is left open: under
                        // Mono closing it would close the class node's key of the same path too.
                        RegistryKey key = DRStaticMethods.RegistryOperations.GetPartialRegistryKeyPathByDepth(
                                tpfkp.TargetRegistryKey, 1, 6, false);
                        {
                            // The group boxes are enabled only when a filter value is a string[];
                            // a REG_SZ filter value or an absent one leaves its list empty and the
                            // group box disabled.
                            if (key != null)
                            {
                                var registryValueUpperFilters = key.GetValue("UpperFilters", null, RegistryValueOptions.None) as string[];
                                if (registryValueUpperFilters != null)
                                {
                                    drListBoxClassUpperFilters.Items.AddRange(registryValueUpperFilters);
                                    drGroupBoxClassUpperFilters.Enabled = true;
                                }
                                var registryValueLowerFilters = key.GetValue("LowerFilters", null, RegistryValueOptions.None) as string[];
                                if (registryValueLowerFilters != null)
                                {
                                    drListBoxClassLowerFilters.Items.AddRange(registryValueLowerFilters);
                                    drGroupBoxClassLowerFilters.Enabled = true;
                                }
                                // The details box shows the selected node's own key with its
                                // values, not the trimmed class key the filters were read from.
                                drRichTextBoxExClassRegistryItemProperties.AppendText("Registry Key: " + tpfkp.TargetRegistryKey.Name + "\r\n" + DRStaticMethods.RegistryOperations.GetRegistryKeyValuesTextRepresentation(tpfkp.TargetRegistryKey));
                            }
                        }
                    }
                    else if (tpfkp.TargetObjectInfo is OperatingSystem)
                    {
                        // For the machine root, the chained assignments leave both group boxes and
                        // both Find buttons disabled, and the details box shows the
                        // OperatingSystem object's properties.
                        drGroupBoxClassUpperFilters.Enabled = false;
                        drGroupBoxClassLowerFilters.Enabled = drGroupBoxClassUpperFilters.Enabled;
                        drButtonClassFindSelectedUpperFilter.Enabled = drGroupBoxClassLowerFilters.Enabled;
                        drGroupBoxClassLowerFilters.Enabled = drButtonClassFindSelectedUpperFilter.Enabled;
                        drButtonClassFindSelectedLowerFilter.Enabled = drGroupBoxClassLowerFilters.Enabled;
                        drRichTextBoxExClassRegistryItemProperties.AppendText(DRStaticMethods.RuntimeOperations.GetObjectProperties(tpfkp.TargetObjectInfo as OperatingSystem, false, null));
                    }
                }
                else
                {
                    // A node without a tag leaves the details box empty and everything disabled
                    // apart from the buttons re-enabled in the finally block.
                    drRichTextBoxExClassRegistryItemProperties.Clear();
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
            finally
            {
                // Runs even after an error, so the refresh, expand, collapse, open key and
                // bad-filter buttons always become usable after any selection; the Find buttons
                // wait for a list selection.
                drButtonClassTryFindBadBrokenFilters.Enabled = true;
                openSelectedDeviceRegistryKeydrButtonClass.Enabled = drButtonClassTryFindBadBrokenFilters.Enabled;
                refreshViewdrButtonClass.Enabled = openSelectedDeviceRegistryKeydrButtonClass.Enabled;
                collapseAllNodesdrButtonClass.Enabled = refreshViewdrButtonClass.Enabled;
                expandAllNodesdrButtonClass.Enabled = collapseAllNodesdrButtonClass.Enabled;
            }
        }

        /// <summary>
        /// Asks for confirmation of a registry modification before opening regedit; Cancel returns
        /// without doing anything.
        /// </summary>
        private void openSelecteddeviceRegistryKeydrButtonClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.RegistryDataModification, null) == DialogResult.Cancel)
                    return;
                // The key's string form starts with the hive name; the part after the first
                // backslash is passed on, e.g. "HKEY_LOCAL_MACHINE\SYSTEM\A" becomes "SYSTEM\A",
                // and with no backslash IndexOf gives -1 so the whole string is kept.
                var registryKeyName = (drTreeViewExClassFilteredDevices.SelectedNode.Tag as TargetRegistryFilterKeyProperty).TargetRegistryKey.ToString();
                DRStaticMethods.RegistryOperations.OpenLMRegistryKeyInRegistryEditor_TrowsException(registryKeyName.Substring(registryKeyName.IndexOf("\\", StringComparison.InvariantCultureIgnoreCase) + 1));
            }
            catch(Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// ListBox.Text is the text of the selected item, so the search uses the selected filter
        /// name; with no selection nothing is searched.
        /// </summary>
        private void drButtonClassFindSelectedUpperFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (drListBoxClassUpperFilters.SelectedItems.Count != 0)
                {
                    drMainForm.DRSearchForServiceOrDriver.AddSearchTabAndStartSearch(drListBoxClassUpperFilters.Text, false);
                }
            }
            catch(Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drButtonClassFindSelectedLowerFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (drListBoxClassLowerFilters.SelectedItems.Count != 0)
                {
                    drMainForm.DRSearchForServiceOrDriver.AddSearchTabAndStartSearch(drListBoxClassLowerFilters.Text, false);
                }
            }
            catch(Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// Convert.ToBoolean on the count gives false for 0 and true for any other count, so the
        /// Find button is enabled exactly while an item is selected.
        /// </summary>
        private void drListBoxClassUpperFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            drButtonClassFindSelectedUpperFilter.Enabled = Convert.ToBoolean(drListBoxClassUpperFilters.SelectedItems.Count);
        }

        private void drListBoxClassLowerFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            drButtonClassFindSelectedLowerFilter.Enabled = Convert.ToBoolean(drListBoxClassLowerFilters.SelectedItems.Count);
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
        /// Toggles the shared bad-filters form held on the main form: it is created on first use,
        /// brought to the front if visible but not focused, hidden if visible and focused, and
        /// shown only after the privilege prompt is confirmed.
        /// </summary>
        private void drButtonClassTryFindBadBrokenFilters_Click(object sender, EventArgs e)
        {
            if (drMainForm.DRBadBrokenFiltersForm == null)
            {
                drMainForm.DRBadBrokenFiltersForm = new DRDetectBadBrokenFiltersForm(drMainForm);
            }
            if (drMainForm.DRBadBrokenFiltersForm.Visible)
            {
                if (!DRStaticMethods.ControlOperations.HasWindowFocus(drMainForm.DRBadBrokenFiltersForm.Handle))
                    drMainForm.DRBadBrokenFiltersForm.BringToFront();
                else
                {
                    drMainForm.drToolStripMenuItemClassTryFindBadBrokenFilters.Checked = false;
                    drMainForm.DRBadBrokenFiltersForm.Hide();
                }
                return;
            }
            // The prompt covers registry, hardware, operating system and driver or service
            // operations together, tagged with the single string "DeviceFilterModification".
            PrivilegedCommandType privTest = PrivilegedCommandType.RegistryDataModification | 
                                             PrivilegedCommandType.SystemHardwareEnvironment | 
                                             PrivilegedCommandType.OperatingSystemEnvironment | 
                                             PrivilegedCommandType.OperatingSystemDriverOrServiceOperation;
            if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(privTest, new[] { "DeviceFilterModification" }) == DialogResult.Cancel)
                return;
            drMainForm.drToolStripMenuItemClassTryFindBadBrokenFilters.Checked = true;
            drMainForm.DRBadBrokenFiltersForm.Show();
        }

        /// <summary>
        /// Marks the Enter character as handled so it is not processed by the text box as typed
        /// input; KeyDown runs the command for the same key.
        /// </summary>
        private void drTextBoxClassExecuteCommand_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') e.Handled = true;
        }

        /// <summary>
        /// A blank or whitespace-only entry is refused with both an output line and a message box;
        /// otherwise the input is logged once and split on ";".
        /// </summary>
        private void ExecuteCommand(string CommandToExecute)
        {
            string[] commandsToExecute = null;
            try
            {
                if (CommandToExecute.Trim().Length == 0)
                {
                    AppendTextFltMCOutput("Please enter a valid Command. Empty Commands are not allowed!");
                    DRMessageBoxClass.Show("Please enter a valid Command.\r\nEmpty Commands are not allowed!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                AppendTextFltMCOutput("Command(s): " + CommandToExecute);
                // Empty pieces are dropped, so "filters;;instances" gives two commands, and each
                // piece is trimmed before it is run.
                commandsToExecute = CommandToExecute.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var cmd in commandsToExecute)
                {
                    AppendTextFltMCOutput("Executing Command: " + cmd + "\r\n");
                    ExecuteFltMCCommandAsync(cmd.Trim());
                    // The whole input line, not the single piece, is added to the auto-complete
                    // list, and only while the application is not shutting down.
                    if (!DeviceRemoverEnvironment.ApplicationIsShuttingDown)
                        drTextBoxClassExecuteCommand.AutoCompleteCustomSource.Add(CommandToExecute);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        /// <summary>
        /// The command is uppercased first, so FltMC always receives uppercase text, e.g. "filters"
        /// is sent as "FILTERS"; CLEAR and CLS are handled locally by clearing the output, and EXIT
        /// closes the form.
        /// </summary>
        private void ExecuteFltMCCommandAsync(string commandString)
        {
            try
            {
                var commandUpperString = commandString.ToUpperInvariant();
                if (string.Compare(commandUpperString, "CLEAR", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    string.Compare(commandUpperString, "CLS", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    drRichTextBoxExClassFltMCOutput.Clear();
                }
                else if (string.Compare(commandUpperString, "EXIT", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // Close raises FormClosing, whose handler decides by the close reason whether
                    // the form is hidden or really closed.
                    Close();
                }
                else if (string.Compare(commandUpperString, "HELP", StringComparison.InvariantCultureIgnoreCase) == 0 || 
                         string.Compare(commandUpperString, "?", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // HELP and ? are passed to FltMC the same way as every other command.
                    FltMCInterface.ExecuteFltMCCommandAsync(commandUpperString);
                }
                else
                {
                    FltMCInterface.ExecuteFltMCCommandAsync(commandUpperString);
                }
            }
            finally
            {
                // The finally block returns focus to the command box after every command,
                // including the local ones and after an exception.
                drTextBoxClassExecuteCommand.TabIndex = 0;
                drTextBoxClassExecuteCommand.Focus();
            }
        }

        private void drButtonClassExecuteCommand_Click(object sender, EventArgs e)
        {
            ExecuteCommand(drTextBoxClassExecuteCommand.Text.Trim());
        }

        private void drTextBoxClassExecuteCommand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the command box runs the command the same way as the Execute button,
                // using the trimmed text.
                ExecuteCommand(drTextBoxClassExecuteCommand.Text.Trim());
                e.Handled = true;
            }
        }

        private void drToolStripMenuItemClassRefreshView_Click(object sender, EventArgs e)
        {
            BuildFilteredDevicesList();
        }
    }
}
