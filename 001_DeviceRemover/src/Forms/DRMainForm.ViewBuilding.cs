/*
 * Runs the main window's device and driver views: menu and button handlers, a UI lock that also
 * disables the tool windows and forbids shutdown, and a rebuild that chooses a builder from the
 * selected tab. Calls that can come from worker threads are re-run on the owning control's thread
 * with Invoke before any control is touched. The drivers and services list is rebuilt while its
 * checked items and single selection are carried over, matched by item text. The device class step
 * refills the shared class image list and the class GUID-to-name dictionary, both keyed by the
 * class GUID's string form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;
using System.Xml.XPath;

using System.Collections.Generic;

using System.Drawing.Drawing2D;

using System.Management;


using DeviceRemover.Globals;

using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Classes;

using System.Security.Permissions;
using System.Security.Cryptography.X509Certificates;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRMainForm : DRBaseForm
    {
        #region PrivateProtectedClassMethods
        #region MainFormEventsHandlers
        /// <summary>
        /// Flips the menu item's check state, then copies it down a chain in which each list view
        /// takes the value just set on the one before. All eight lists end equal to the new check
        /// state; for example, an unchecked item becomes checked and every list shows grid lines.
        /// </summary>
        private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drListViewDRAvailableDevicesList.GridLines = gridlinesToolStripMenuItem.Checked = !gridlinesToolStripMenuItem.Checked;
            drListViewExClassDriversAndServices.GridLines = drListViewDRAvailableDevicesList.GridLines;
            drListViewExClassInMemoryLoadedDrivers.GridLines = drListViewExClassDriversAndServices.GridLines;
            drListViewExClassSystemRunningProcesses.GridLines = drListViewExClassInMemoryLoadedDrivers.GridLines;
            drListViewExClassProcessLoadedModulesList.GridLines = drListViewExClassSystemRunningProcesses.GridLines;
            drListViewExClassProcessRunningThreadsList.GridLines = drListViewExClassProcessLoadedModulesList.GridLines;
            drListViewExClassProcessOpenHandlesList.GridLines = drListViewExClassProcessRunningThreadsList.GridLines;
            drListViewExClassProcessServicesList.GridLines = drListViewExClassProcessOpenHandlesList.GridLines;
            
            // The state written to the log is read from the first list, which holds the same value
            // as the rest after the chain.
            WriteMessageLog("Changed drives List Gridlines-State to: " + drListViewDRAvailableDevicesList.GridLines.ToString());
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // The comparison is exact, so only Control and Shift held together with no other
            // modifier take this branch. No modifier, or an extra one such as Alt, closes the
            // window instead.
            if (ModifierKeys == (Keys.Control | Keys.Shift))
            {
                DeviceRemoverOperations.DeviceRemoverCommands.BringUpFakeBSOD();
            }
            else
            {
                Close();
            }
        }

        private void deviceEventsLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToggleMenuFormViewAndMenuItem(DRDeviceEventsLogForm, deviceEventsLogToolStripMenuItem);
        }

        /// <summary>
        /// Runs the one-argument overload, which already goes to the window's thread and sets
        /// Enabled, and then sets Enabled to the inverse of lockUI once more.
        /// </summary>
        public void LockMainFormUserInterface(bool lockUI, bool withSelfLock)
        {
            LockMainFormUserInterface(lockUI);

            Enabled = !lockUI;
        }

        /// <summary>
        /// Disables every removal button and menu item without checking the selection. Each device
        /// rebuild in this file calls it first and then calls the
        /// Adjust...DeviceDeletionControlStates method for the visible view.
        /// </summary>
        public void LockDeletionControlsDirect()
        {
            buttonRemoveAllChecked.Enabled = false;
            buttonRemoveSelected.Enabled = false;
            removeAllCheckedToolStripMenuItem.Enabled = false;
            removeSelectedToolStripMenuItem.Enabled = false;
            removeAllCheckedToolStripMenuItem.Enabled = false;
            toolStripMenuItemRemoveDevice.Enabled = false;
        }

        public void LockMainFormUserInterface(bool lockUI)
        {
            // Worker threads (driver update, bulk removal) lock the window too. The controls are
            // changed on the window's thread: Mono repaints a control on the thread that changes it.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(LockMainFormUserInterface), lockUI);
                return;
            }

            // The device views and their action buttons get their own Enabled flags here. The rest
            // of the window follows the form's Enabled flag, which is set below.
            drTreeViewDRAvailableDevicesTree.Enabled = !lockUI;
            drListViewDRAvailableDevicesList.Enabled = !lockUI;
            buttonReloadDevicesList.Enabled = !lockUI;
            drButtonClassCreateServiceEntry.Enabled = !lockUI;
            buttonTriggerHWDetection.Enabled = !lockUI;

            // The shutdown-forbidden flag mirrors lockUI, so a lock must be paired with an unlock
            // or the flag stays set.
            DeviceRemoverEnvironment.IsAppShutdownForbidden = lockUI;

            Enabled = !lockUI;
            
            // The nine tool windows in this first group are used without a null test. If one is
            // null, the exception goes to the catch and the windows after it are not updated.
            try
            {
                DRDeviceEventsLogForm.Enabled = !lockUI;
                DRLogfilesArchiveForm.Enabled = !lockUI;
                DRTranslateErrorMessageForm.Enabled = !lockUI;
                DRSearchForDeviceForm.Enabled = !lockUI;
                DRSearchForServiceOrDriver.Enabled = !lockUI;
                DRMountedDevicesForm.Enabled = !lockUI;
                DRWMIWQLQueryInterfaceForm.Enabled = !lockUI;
                DRApplicationOptionsForm.Enabled = !lockUI;
                DRWindowsResourceProtectionForm.Enabled = !lockUI;

                // These six windows are null-tested, so one that does not exist yet is skipped
                // rather than ending the loop of updates.
                if (DRBadBrokenFiltersForm != null)
                    DRBadBrokenFiltersForm.Enabled = !lockUI;
                if (DRFilteredDevicesForm != null)
                    DRFilteredDevicesForm.Enabled = !lockUI;
                if (DRMultipleServicesControlOperationUIForm != null)
                    DRMultipleServicesControlOperationUIForm.Enabled = !lockUI;
                if (DRDeleteCheckedDevicesUIForm != null)
                    DRDeleteCheckedDevicesUIForm.Enabled = !lockUI;
                if (DRPnPServicesManagerHardwareKeys != null)
                    DRPnPServicesManagerHardwareKeys.Enabled = !lockUI;
                if (DRCurrentDevicesPowerStatesForm != null)
                    DRCurrentDevicesPowerStatesForm.Enabled = !lockUI;

            }
            catch (Exception x)
            {
                // Any failure while updating the tool windows clears the shutdown flag, even
                // during a lock call. The form's own Enabled value set above is left as it is.
                DeviceRemoverEnvironment.IsAppShutdownForbidden = false;
                DebuggingOperations.OutputDebugStringError(x.ToString());
            }
        }

        private void buttonReloadDevicesList_Click(object sender, EventArgs e)
        {
            // Rebuilds whichever tab is selected at the moment of the click.
            BuildCurrentViewInformation();
        }
        #endregion

        #region BuildCurrentViewInformation()
        /// <summary>
        /// Target of the marshalled device build. The device list is always built by the same call
        /// in DefaultBuildingMode; the flag only chooses which deletion-control adjuster runs after
        /// it, true for the tree and false for the list.
        /// </summary>
        private void BuildCurrentDeviceInformation(bool buildTreeView)
        {
            LockDeletionControlsDirect();
            BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);

            if (buildTreeView)
                AdjustTreeViewDeviceDeletionControlStates();
            else
                AdjustListViewDeviceDeletionControlStates();
        }

        public void BuildCurrentViewInformation()
        {
            // A worker thread (driver update) rebuilds the view on the window's thread too: Mono lays
            // out and repaints the window on the thread that resumes its layout.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(BuildCurrentViewInformation));
                return;
            }

            // Layout is suspended for the whole dispatch and resumed after the lock is released,
            // so the rebuilt controls are laid out together rather than one at a time.
            SuspendLayout();

            // Only one thread at a time runs the tab dispatch below, so two rebuild requests
            // cannot fill the same view at once.
            lock (ControlSynchronizationObjects.MainFormCurrentViewBuildSyncObject)
            {
                // The selected tab decides what is rebuilt. A selected tab that matches none of
                // these branches leaves every view as it is.
                if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesTree)
                {
                    // When the control needs it, the build is marshalled to the control's
                    // thread with a flag for tree (true) or list (false).
                    if (drTreeViewDRAvailableDevicesTree.InvokeRequired)
                    {
                        BuildCurrentDeviceInformationDelegate treeBuilder = new BuildCurrentDeviceInformationDelegate(BuildCurrentDeviceInformation);
                        drTreeViewDRAvailableDevicesTree.Invoke(treeBuilder, new object[] { true });
                    }
                    else
                    {
                        // The same three steps as BuildCurrentDeviceInformation(true), run inline
                        // because no marshalling is needed.
                        LockDeletionControlsDirect();
                        BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
                        AdjustTreeViewDeviceDeletionControlStates();
                    }
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDevicesList)
                {
                    if (drListViewDRAvailableDevicesList.InvokeRequired)
                    {
                        BuildCurrentDeviceInformationDelegate listBuilder = new BuildCurrentDeviceInformationDelegate(BuildCurrentDeviceInformation);
                        drListViewDRAvailableDevicesList.Invoke(listBuilder, new object[] { false });
                    }
                    else
                    {
                        LockDeletionControlsDirect();
                        BuildSystemHardwareDevicesList(true, DevicesViewBuildingMode.DefaultBuildingMode);
                        AdjustListViewDeviceDeletionControlStates();
                    }
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageDriversAndServices)
                {
                    // This tab rebuilds only the services list. RebuildDriversAndServicesList also
                    // rebuilds the in-memory drivers list and restores checks and the selection.
                    BuildServicesAndDriversList(true);
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageMemoryLoadedDrivers)
                {
                    BuildInMemoryLoadedDriversList(true);
                }
                else if (drTabControlDRDevicesListAndTree.SelectedTab == tabPageSystemRunningProcesses)
                {
                    BuildSystemRunningProcessesList(true);
                }
            }

            ResumeLayout();
        }
        #endregion

        #region ReportDRApplicationLoadingAndInitializationProgress()
        /// <summary>
        /// Does nothing once the splash form reference is null. From another thread, the call is
        /// repeated on the splash form's thread with the same two arguments. The progress is shown
        /// only while the splash form is visible.
        /// </summary>
        public void ReportDRApplicationLoadingAndInitializationProgress(string progressMessage, int stepTo100Percent)
        {
            if (DRStartupSplashForm == null)
                return;

            if (DRStartupSplashForm.InvokeRequired)
            {
                ReportDRApplicationLoadingAndInitializationProgressDelegate progressReporter =
                    new ReportDRApplicationLoadingAndInitializationProgressDelegate(ReportDRApplicationLoadingAndInitializationProgress);
                DRStartupSplashForm.Invoke(progressReporter, new object[] { progressMessage, stepTo100Percent });
                return;
            }

            if (DRStartupSplashForm.Visible)
                DRStartupSplashForm.ReportProgress(progressMessage, stepTo100Percent);
        }
        #endregion

        #region RebuildDriversAndServicesList()
        /// <summary>
        /// Keeps the user's checks and single selection across a rebuild: the item texts are
        /// recorded before the lists are rebuilt and looked up by text afterwards.
        /// </summary>
        public void RebuildDriversAndServicesList()
        {
            try
            {
                // The property grid is emptied first, so it no longer shows an object from the
                // list that is about to be replaced.
                drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = null;
                ListViewItem prevItem = null;
                if (drListViewExClassDriversAndServices.Items.Count != 0)
                {
                    //get them before the rebuild
                    //if anything is selected
                    if (drListViewExClassDriversAndServices.SelectedItems.Count == 1)
                        prevItem = drListViewExClassDriversAndServices.SelectedItems[0];
                }

                Dictionary<string, ListViewItem> prevDriversServicesItemsChecked = new Dictionary<string, ListViewItem>();

                foreach (ListViewItem lvi in drListViewExClassDriversAndServices.Items)
                {
                    // If two checked items have the same text, Add throws ArgumentException. The
                    // rebuild then stops there and the error dialog below is shown.
                    if (lvi.Checked)
                        //Dictionary items added have to have exactly the same text
                        //as items

                        prevDriversServicesItemsChecked.Add(lvi.Text, lvi);
                    // Pending window messages are handled for each item, so the window keeps
                    // repainting during long lists. User input handlers can also run before the
                    // rebuild finishes.
                    System.Windows.Forms.Application.DoEvents();
                }

                // Both lists are rebuilt, the in-memory drivers first, but checks and the
                // selection are restored only in the drivers and services list.
                BuildInMemoryLoadedDriversList(true);
                BuildServicesAndDriversList(true);

                //restore any found checked item that was previously
                //checked

                foreach (KeyValuePair<string, ListViewItem> kvp in prevDriversServicesItemsChecked)
                {
                    // A whole-text match from index 0. An item that is no
                    // longer present stays unchecked with no error.
                    ListViewItem min = DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, kvp.Key);

                    if (min != null)
                        min.Checked = true;
                    System.Windows.Forms.Application.DoEvents();
                }

                if (prevItem != null)
                {
                    // The whole name is searched first; if the exact name is gone, the first item
                    // whose text starts with the old text may be selected.
                    ListViewItem p = DRStaticMethods.ListViewOperations.FindListViewItemByText(drListViewExClassDriversAndServices, prevItem.Text) ?? drListViewExClassDriversAndServices.FindItemWithText(prevItem.Text, true, 0);
                    if (p != null)
                    {
                        p.Selected = true;
                        p.EnsureVisible();
                    }
                    //else there is no matching prevItem, which perhaps may be due
                    //to the fact that in the rebuilt list, devices dont exists anymore,
                    //or to other causes; in this case we just let the selecting init state
                    //to be the first index, so nothing special is taken care of
                }
            }
            catch (Exception error)
            {
                // Any exception from recording, rebuilding or restoring ends here with a standard
                // error dialog owned by this window.
                DeviceRemoverOperations.ShowStandardErrorDialog(error, this);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the class image list and the class dictionary with fresh data. It returns false
        /// with a log entry when enumeration gives null, and false with err set and an error dialog
        /// when an exception occurs. It returns true after both are filled.
        /// </summary>
        private bool BuildSystemHardwareDeviceClassesImagesList(ref Exception err, ref DRDRWorkingForm progressForm)
        {
            // Receives the reason from the enumeration, which is used only in the log message when
            // the result is null; err is set only by the catch.
            Exception goterr = null;
            try
            {
                List<DeviceSetupClassObject> tmpDevicesClassObjects = null;

                WriteMessageLog("Collecting Device Classes Information ...");
                DeviceRemoverOperations.ConsoleWriteLineNoWrap("Progress: ");

                // Progress text and image are pushed to the working form only while it is visible,
                // and again once for each class inside the loop.
                if (progressForm != null && progressForm.Visible)
                {
                    progressForm.ProgressBarMessage = "Collecting Device Classes Information ...";
                    progressForm.ProgressImage = Properties.Resources.DRDeviceSearch;
                }
                if (DRStartupSplashForm != null && DRStartupSplashForm.Visible)
                {
                    try
                    {
                        DRStartupSplashForm.ExtraProgressMessage = "Collecting Device Classes Information ...";
                        DRStartupSplashForm.ExtraProgressImage = Properties.Resources.DRDeviceSearch;
                    }
                    catch
                    {
                        //nothing to do, the DRStartupSplashForm just created has been destroyed, in the transitional loading
                        //to system hardware enumeration ...
                        //.. it is only a problem of invalid object references
                    }
                }

                // Enumeration runs before anything is cleared, so a null result returns with the
                // previous classes, images and dictionary unchanged.
                tmpDevicesClassObjects = DeviceOperations.GetFullDeviceSetupClassesInformationOnSystem(ref goterr);
                if (tmpDevicesClassObjects == null)
                {
                    WriteMessageLog("CRITICAL: Could not build Device Classes Information List! Reason: " +
                        goterr.Message + " failed in: " + new StackTrace().GetFrame(0).GetMethod().Name);
                    return false;
                }

                // The old class objects are disposed and the list cleared, and the new list takes
                // their place after the image list is reset.
                if (HardwareAndDevicesInformation.SystemAllEnumeratedDeviceSetupClassObjects != null)
                    DeviceOperations.DisposeDeviceSetupClassObjectList(HardwareAndDevicesInformation.SystemAllEnumeratedDeviceSetupClassObjects);

                HardwareAndDevicesInformation.SystemAllEnumeratedDeviceSetupClassObjects.Clear();
                HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses.Clear();

                // The first image is kept before the image list is emptied and is added back first
                // under the machine name, so it stays at index 0 with that key.
                Image machineNamedImage = imageListDRDeviceClassImages.Images[0];

                if (imageListDRDeviceClassImages != null)
                    GraphicsOperations.DisposeImageListImages(imageListDRDeviceClassImages);

                imageListDRDeviceClassImages.Images.Clear();
                
                imageListDRDeviceClassImages.Images.Add(WindowsEnvironment.MachineName, machineNamedImage);

                HardwareAndDevicesInformation.SystemAllEnumeratedDeviceSetupClassObjects = tmpDevicesClassObjects;

                // One dot is written to the console for each class, after "Progress: " and before
                // "... finished!".
                foreach (DeviceSetupClassObject dsIco in tmpDevicesClassObjects)
                {
                    DeviceRemoverOperations.ConsoleWrite(".");
                    // Both additions are guarded by ContainsKey, so a class GUID that appears
                    // twice keeps its first icon and its first name.
                    if (!imageListDRDeviceClassImages.Images.ContainsKey(dsIco.DeviceClassGuid.ToString()))
                        imageListDRDeviceClassImages.Images.Add(dsIco.DeviceClassGuid.ToString(),
                            dsIco.DeviceClassIcon.ToBitmap());

                    if (!HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses.ContainsKey(dsIco.DeviceClassGuid.ToString()))
                        HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses.Add(
                            dsIco.DeviceClassGuid.ToString(), dsIco.DeviceClassName);

                    System.Windows.Forms.Application.DoEvents();

                    if (progressForm != null && progressForm.Visible)
                    {
                        progressForm.ProgressBarMessage = "Device Class: " + dsIco.DeviceClassName + "::" + dsIco.DeviceClassGuid.ToString();
                        progressForm.ProgressImage = imageListDRDeviceClassImages.Images[dsIco.DeviceClassGuid.ToString()];
                    }

                    if (DRStartupSplashForm != null && DRStartupSplashForm.Visible)
                    {
                        try
                        {
                            DRStartupSplashForm.ExtraProgressMessage = "Class: " + dsIco.DeviceClassName;

                            // If reading or assigning the class image throws, the system question
                            // icon is shown on the splash form instead. A failure of the outer
                            // assignments is ignored.
                            try
                            {
                                DRStartupSplashForm.ExtraProgressImage = imageListDRDeviceClassImages.Images[dsIco.DeviceClassGuid.ToString()];
                            }
                            catch
                            {
                                DRStartupSplashForm.ExtraProgressImage = System.Drawing.SystemIcons.Question.ToBitmap();
                            }
                        }
                        catch
                        {
                            //nothing to do, the DRStartupSplashForm just created has been destroyed, in the transitional loading
                            //to system hardware enumeration ...
                            //.. it is only a problem of invalid object references
                        }
                    }

                    System.Windows.Forms.Application.DoEvents();
                }

                //After all, add an image for the "Root" device name
                imageListDRDeviceClassImages.Images.Add(HardwareAndDevicesInformation.ZeroDeviceGuid.ToString(),
                    GraphicsOperations.GetIconFromImage(imageListDRDeviceClassImages.Images[HardwareAndDevicesInformation.UnknownDeviceGuid.ToString()]));

                // The total in the log counts images, so it includes the machine-name image and
                // the zero-GUID image beside the distinct classes. For example, 40 distinct
                // classes are logged as 42.
                DeviceRemoverOperations.ConsoleWrite("... finished!\n");
                WriteMessageLog("Collecting Device Classes Information ... success" +
                    ". Total Device Classes examined: " + imageListDRDeviceClassImages.Images.Count.ToString());
                return true;
            }
            catch (Exception error)
            {
                DebuggingOperations.OutputDebugStringError("\r\n" + error.ToString() + "\r\n");

                WriteMessageLog("Error. Reason: " + error.Message);

                // err is handed back to the caller, and the same exception is shown in a dialog
                // owned by the main form.
                err = error;
                DeviceRemoverOperations.ShowStandardErrorDialog(err, DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                return false;
            }
            finally
            {
                // A full forced collection with pending finalizers runs after every outcome,
                // including the early return when enumeration gives null, after the old icons and
                // images have been disposed.
                DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
        }
        #endregion
    }
}
