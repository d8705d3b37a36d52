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
    /// <summary>
    /// The device enumeration behind the devices tree and the devices list, ported from the older copy of the main
    /// form: one SetupAPI device information set per build, in one of the four display modes.
    /// </summary>
    internal sealed partial class DRMainForm : DRBaseForm
    {
        /// <summary>
        /// The root node's instance id is the machine name followed by this text, for example "PC01\HTREE\ROOT\0".
        /// TreeViewOperations.RestoreDevicesTreeAndListNodeStatus recognises the root by the same string.
        /// </summary>
        private const string DevicesTreeRootInstanceIdSuffix = "\\HTREE\\ROOT\\0";

        /// <summary>
        /// Rebuilds the devices list and the class tree from a fresh SetupAPI device information set. The user's
        /// selections and check marks are kept across the rebuild by device instance id, because every ListViewItem
        /// and TreeNode is thrown away and created again.
        /// </summary>
        /// <param name="showProgressDialog">true shows a working form with per-device progress.</param>
        /// <param name="devicesViewBuildingMode">
        /// The display mode. DefaultBuildingMode builds with the mode stored in DeviceViewBuildingMode (the menu
        /// handlers store it before they call this); any other value is stored there and used. The menu check marks
        /// of both view menus are set to the mode that is built.
        /// </param>
        internal void BuildSystemHardwareDevicesList(bool showProgressDialog, DevicesViewBuildingMode devicesViewBuildingMode)
        {
            if (DeviceRemoverHardwareListEnumerationStarted != null)
            {
                DeviceRemoverHardwareListEnumerationStarted(this);
            }

            // The DoEvents calls of the build (none while the list is filled: it would paint half-built) let UI messages
            // run, so this flag stops a second build from starting inside the first one. The check stands before the
            // try so that a refused call leaves the running build's progress form, lock and flag alone.
            if (DevicesListBuildingInProgress)
            {
                return;
            }

            DevicesListBuildingInProgress = true;

            DRDRWorkingForm drDRWorkingForm = null;
            bool devicesViewsUpdating = false;

            try
            {
                //prepare the UI :
                LockMainFormUserInterface(true);
                if (showProgressDialog)
                {
                    drDRWorkingForm = new DRDRWorkingForm(this);
                    drDRWorkingForm.Show(this);
                }

                DevicesViewBuildingMode buildingMode = SelectDevicesViewBuildingMode(devicesViewBuildingMode);

                Guid classGuid = Guid.Empty;
                int lastWin32Error = 0;
                int count = 0;

                //set the devinfo object :
                DRWin32API.SP_DEVINFO_DATA devinfo = NewDeviceInfoData();

                drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = null;
                drPropertyGridClassSystemDevicesListPropertiesList.SelectedObject = null;
                drPropertyGridClassSystemDevicesPropertyTree.SelectedObject = null;
                drPropertyGridClassSelectedProcessProperties.SelectedObject = null;

                // Only a single list selection is remembered; check marks are saved by instance id, because the
                // items and nodes are discarded below. LocalCheckedTreeNodes is read here before it is cleared.
                DRDataStructures.DevicesTreeAndListNodeStatus devicesTreeAndListStatus = null;
                DRStaticMethods.TreeViewOperations.SaveDevicesTreeAndListNodeStatus(out devicesTreeAndListStatus,
                    drTreeViewDRAvailableDevicesTree, drListViewDRAvailableDevicesList, LocalCheckedTreeNodes);

                drTreeViewDRAvailableDevicesTree.BackColor = SystemColors.Window;
                drRichTextBoxExDRMessages.BackColor = SystemColors.Window;

                //enable the BeginUpdate() first
                drListViewDRAvailableDevicesList.BeginUpdate();
                drTreeViewDRAvailableDevicesTree.BeginUpdate();
                devicesViewsUpdating = true;

                drListViewDRAvailableDevicesList.Items.Clear();
                drTreeViewDRAvailableDevicesTree.Nodes.Clear();

                DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList.Clear();
                DRStaticData.HardwareAndDevicesInformation.SystemAttachedEnumeratedDeviceClasses.Clear();
                DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDeviceEnumerators.Clear();

                LocalCheckedTreeNodes.Clear();

                //prepare the machine connection handle :
                if (DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle != IntPtr.Zero)
                {
                    // An earlier machine handle is released before a new one replaces it in the shared static field.
                    DRWin32API.SetupAPI.CM_Disconnect_Machine(DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle);
                }

                // The machine name gets the UNC prefix, so "PC01" becomes "\\PC01". The handle is used for every
                // CM_Get_DevNode_Status_Ex call below.
                IntPtr machineHandle = IntPtr.Zero;
                DRWin32API.SetupAPI.CM_Connect_Machine(@"\\" + DRStaticData.WindowsEnvironment.MachineName, out machineHandle);
                DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle = machineHandle;

                //build the image list for the device classes :
                // The class image list has to exist before any item or node sets an ImageKey or reads an image from
                // it. It also refills SystemAllEnumeratedDeviceClasses, which the class names below come from.
                Exception imageListException = null;
                if (!BuildSystemHardwareDeviceClassesImagesList(ref imageListException, ref drDRWorkingForm))
                {
                    throw new Exception("Building Devices Data List and Tree ... failed. Reason: Could not build Device Images List." +
                        (imageListException != null ? " Details: " + imageListException.Message : string.Empty));
                }

                if (drDRWorkingForm != null && drDRWorkingForm.Visible)
                {
                    drDRWorkingForm.ProgressBarMessage = "Building Devices Information ...";
                }

                // The root node uses the machine name as its key and image index 0 (the machine image).
                TreeNode tnroot = drTreeViewDRAvailableDevicesTree.Nodes.Add(DRStaticData.WindowsEnvironment.MachineName, DRStaticData.WindowsEnvironment.MachineName, 0, 0);
                WriteMessageLog("Building Devices Data List and Tree ...");

                // The previous device information set is destroyed before the field is overwritten, otherwise its
                // handle would be lost.
                if (DeviceInformationSet != IntPtr.Zero &&
                    DeviceInformationSet.ToInt64() != DRStaticData.RuntimeEnvironmentInformation.INVALID_HANDLE_VALUE_INT)
                {
                    DRWin32API.SetupAPI.SetupDiDestroyDeviceInfoList(DeviceInformationSet);
                }

                string devicesViewBuildingModeString = string.Empty;
                bool enumerateAllHiddenDevices = false;
                // "All detected" and "hidden/detached" request the same set, without DIGCF_PRESENT. What separates
                // them is the enumerateAllHiddenDevices filter applied in the loop. Only "present" adds DIGCF_PRESENT.
                switch (buildingMode)
                {
                    case DevicesViewBuildingMode.AllDetectedAndClasses:
                        DeviceInformationSet = DRWin32API.SetupAPI.SetupDiGetClassDevsEx(ref classGuid, 0, IntPtr.Zero,
                            DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES, IntPtr.Zero, null, IntPtr.Zero);
                        devicesViewBuildingModeString = "ALL_DETECTED_DEVICES_AND_DEVICE_CLASSES";
                        enumerateAllHiddenDevices = false;

                        // In this mode a class node is created for every known class, including classes with no
                        // device, so empty classes also show in the tree.
                        AddAllDeviceClassNodes(tnroot);
                        break;

                    case DevicesViewBuildingMode.AllPresentActive:
                        DeviceInformationSet = DRWin32API.SetupAPI.SetupDiGetClassDevsEx(ref classGuid, 0, IntPtr.Zero,
                            DRWin32API.DeviceInformationSetType.DIGCF_PRESENT | DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES,
                            IntPtr.Zero, null, IntPtr.Zero);
                        devicesViewBuildingModeString = "ALL_PRESENT_ACTIVE_DEVICES";
                        enumerateAllHiddenDevices = false;
                        break;

                    case DevicesViewBuildingMode.AllDetected:
                        DeviceInformationSet = DRWin32API.SetupAPI.SetupDiGetClassDevsEx(ref classGuid, 0, IntPtr.Zero,
                            DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES, IntPtr.Zero, null, IntPtr.Zero);
                        devicesViewBuildingModeString = "ALL_DETECTED_DEVICES";
                        enumerateAllHiddenDevices = false;
                        break;

                    default:
                        DeviceInformationSet = DRWin32API.SetupAPI.SetupDiGetClassDevsEx(ref classGuid, 0, IntPtr.Zero,
                            DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES, IntPtr.Zero, null, IntPtr.Zero);
                        devicesViewBuildingModeString = "ALL_HIDDEN_DETACHED_DEVICES";
                        enumerateAllHiddenDevices = true;
                        break;
                }

                //after calling the SetupDiGetClassDevs() procedure we should check the LastWin32Error :
                lastWin32Error = Marshal.GetLastWin32Error();

                groupBoxDRDevicesList.Text = "Available System Devices (Display Mode: " + devicesViewBuildingModeString + "):";
                DRStaticData.HardwareAndDevicesInformation.DevicesInfoSetHandle = DeviceInformationSet;
                WriteMessageLog("Building Devices Data List and Tree. Mode: " + devicesViewBuildingModeString);

                // INVALID_HANDLE_VALUE means the SetupAPI call failed; the enumeration cannot continue without a set.
                if (DeviceInformationSet.ToInt64() == DRStaticData.RuntimeEnvironmentInformation.INVALID_HANDLE_VALUE_INT)
                {
                    throw new Exception("CRITICAL: Could not build Devices List (SetupDiGetClassDevs). Reason: " + (new Win32Exception(lastWin32Error)).Message + " Failed in: " + (new StackTrace()).GetFrame(0).GetMethod().Name);
                }

                DeviceInstanceObject rootDeviceObject = new DeviceInstanceObject();
                rootDeviceObject.IsRootNode = true;
                rootDeviceObject.DeviceClassGuid = DRStaticData.HardwareAndDevicesInformation.DevicesMachineRootGuid;
                rootDeviceObject.DeviceInstanceId = DRStaticData.WindowsEnvironment.MachineName + DevicesTreeRootInstanceIdSuffix;
                rootDeviceObject.DeviceClassName = DRStaticData.WindowsEnvironment.MachineName;
                rootDeviceObject.DeviceClassFriendlyName = rootDeviceObject.DeviceClassName;
                rootDeviceObject.DeviceFriendlyName = rootDeviceObject.DeviceClassName;
                rootDeviceObject.DeviceName = rootDeviceObject.DeviceClassName;
                rootDeviceObject.DevicePnPEnumeratorName = string.Empty;
                rootDeviceObject.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[0];
                tnroot.Tag = rootDeviceObject;

                string osinfo = string.Empty;
                // A failure while collecting OS and user details only shows a dialog and leaves the tooltip partly
                // filled; it does not stop the build.
                try
                {
                    osinfo += DRStaticMethods.RuntimeOperations.GetObjectProperties(DRStaticData.WindowsEnvironment.OperatingSystemVersion, false, null).Trim() + "\n";

                    List<Type> typesNotToSplit = new List<Type>();
                    typesNotToSplit.Add(typeof(IdentityReferenceCollection));

                    osinfo += DRStaticMethods.RuntimeOperations.GetObjectProperties(DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentity, false, typesNotToSplit).Trim();
                }
                catch (Exception osInformationException)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + osInformationException.ToString() + "\r\n");
                    DeviceRemoverOperations.ShowStandardErrorDialog(osInformationException, this);
                }

                tnroot.ToolTipText = osinfo;

                // The first list item of each instance id; its tooltip is given to the device's tree node.
                Dictionary<string, ListViewItem> listItemsByInstanceId = new Dictionary<string, ListViewItem>();

                DeviceRemoverOperations.ConsoleWriteLineNoWrap("Progress: ");

                count = 0;
                // Devices are read by index from 0 upward until SetupDiEnumDeviceInfo returns false, which ends the
                // set. count therefore ends as the number of entries in the set, including any that the hidden mode
                // skipped.
                while (DRWin32API.SetupAPI.SetupDiEnumDeviceInfo(DeviceInformationSet, (uint)count, devinfo))
                {
                    string deviceName = DeviceOperations.GetDeviceRegistryString(DeviceInformationSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_DEVICEDESC, string.Empty);
                    string deviceFriendlyName = DeviceOperations.GetDeviceRegistryString(DeviceInformationSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_FRIENDLYNAME, string.Empty);

                    DeviceRemoverOperations.ConsoleWrite(".");
                    string className = DeviceOperations.GetDeviceClassNameFromGuid(devinfo.classGuid);
                    string instanceId = DeviceOperations.GetDeviceInstanceID(DeviceInformationSet, ref devinfo);

                    if (drDRWorkingForm != null && drDRWorkingForm.Visible)
                    {
                        drDRWorkingForm.ProgressBarMessage = "Device: " + deviceName;

                        // A class without an image in the list falls back to the system question icon, so a missing
                        // key does not stop the progress display.
                        try
                        {
                            drDRWorkingForm.ProgressImage = imageListDRDeviceClassImages.Images[devinfo.classGuid.ToString()];
                        }
                        catch
                        {
                            drDRWorkingForm.ProgressImage = SystemIcons.Question.ToBitmap();
                        }
                    }

                    if (DRStartupSplashForm != null && DRStartupSplashForm.Visible)
                    {
                        // Splash screen updates are optional. Any failure there is swallowed so that it cannot abort
                        // the enumeration.
                        try
                        {
                            DRStartupSplashForm.ExtraProgressMessage = "Device: " + deviceName;

                            try
                            {
                                DRStartupSplashForm.ExtraProgressImage = imageListDRDeviceClassImages.Images[devinfo.classGuid.ToString()];
                            }
                            catch
                            {
                                DRStartupSplashForm.ExtraProgressImage = SystemIcons.Question.ToBitmap();
                            }
                        }
                        catch
                        {
                        }
                    }

                    // A status other than CR_SUCCESS means Configuration Manager has no live devnode for this device.
                    // The hidden mode uses exactly that to tell detached devices from attached ones.
                    DRWin32API.DeviceInstanceStatusFlags deviceNodeStatusFlags = DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO;
                    DRWin32API.DeviceInstanceProblems deviceProblem = DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS;
                    DRWin32API.ConfigurationManagerStatusCodes deviceNodeStatus = DRWin32API.SetupAPI.CM_Get_DevNode_Status_Ex(ref deviceNodeStatusFlags, ref deviceProblem,
                        devinfo.devInst, 0, DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle);

                    // In hidden mode only devices whose status call failed are listed; attached devices are skipped
                    // entirely and get no item and no tree node.
                    if (!enumerateAllHiddenDevices || deviceNodeStatus != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                    {
                        ListViewItem lvi = AddEnumeratedDeviceToDevicesList(devinfo, instanceId, deviceName, deviceFriendlyName, className, enumerateAllHiddenDevices);

                        if (!listItemsByInstanceId.ContainsKey(instanceId))
                        {
                            listItemsByInstanceId.Add(instanceId, lvi);
                        }

                        // The list item keeps its own object. A second, separate object with the same data goes into
                        // SystemEnumeratedDevicesList, which the tree and the event consumers use. Only the first
                        // entry for an instance id is kept, because the same device can be returned more than once.
                        if (!DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList.ContainsKey(instanceId))
                        {
                            DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList.Add(instanceId, ((DeviceInstanceObject)lvi.Tag).Clone());
                        }

                        if (!DRStaticData.HardwareAndDevicesInformation.SystemAttachedEnumeratedDeviceClasses.ContainsKey(devinfo.classGuid.ToString()))
                        {
                            DRStaticData.HardwareAndDevicesInformation.SystemAttachedEnumeratedDeviceClasses.Add(devinfo.classGuid.ToString(), className);
                        }

                        // An empty class GUID is filed under the unknown-device GUID key, so all class-less devices
                        // share one node. That node is created only once.
                        if (!tnroot.Nodes.ContainsKey(devinfo.classGuid.ToString()))
                        {
                            Guid classNodeGuid = devinfo.classGuid;
                            if (devinfo.classGuid == Guid.Empty)
                            {
                                classNodeGuid = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid;
                            }

                            if (!tnroot.Nodes.ContainsKey(classNodeGuid.ToString()))
                            {
                                AddDeviceClassNode(tnroot, classNodeGuid, className, ((DeviceInstanceObject)lvi.Tag).DeviceName);
                            }
                        }
                    }

                    // The object is created anew for each index, with cbSize set again, so that nothing from the
                    // previous device carries over into the next SetupDiEnumDeviceInfo call, and each device object
                    // keeps its own SP_DEVINFO_DATA.
                    devinfo = NewDeviceInfoData();

                    count++;
                }

                DeviceRemoverOperations.ConsoleWrite("... finished!\n");

                tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownItems.Clear();
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.Text = "Devices on \"" + DRStaticData.WindowsEnvironment.MachineName + "\"";
                // Nodes[0] is the machine root node, so the tray menu carries the root's object and image.
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.Tag = drTreeViewDRAvailableDevicesTree.Nodes[0].Tag;
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[drTreeViewDRAvailableDevicesTree.Nodes[0].ImageIndex];

                //create the list of enumerators that we found in this system :
                foreach (KeyValuePair<string, DeviceInstanceObject> enumeratedDevice in DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList)
                {
                    // Enumerator names are compared in upper case so that case variants merge. Each enumerator keeps
                    // the class GUID of the first device seen with it.
                    string enumeratorName = (enumeratedDevice.Value.DevicePnPEnumeratorName ?? string.Empty).ToUpperInvariant();
                    if (!DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDeviceEnumerators.ContainsKey(enumeratorName))
                    {
                        DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDeviceEnumerators.Add(enumeratorName, enumeratedDevice.Value.DeviceClassGuid);
                    }
                }

                //insert all the device nodes (devices, not classes) into the class nodes (parent objects) :
                foreach (KeyValuePair<string, DeviceInstanceObject> enumeratedDevice in DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList)
                {
                    DeviceInstanceObject deviceObject = enumeratedDevice.Value;

                    foreach (TreeNode tnclass in tnroot.Nodes)
                    {
                        DeviceInstanceObject classObject = (DeviceInstanceObject)tnclass.Tag;
                        string imageKey = null;

                        if (classObject.DeviceClassGuid == DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid)
                        {
                            // Devices with an empty class GUID, and those with the unknown GUID, go under the
                            // unknown-device node.
                            if (deviceObject.DeviceClassGuid == Guid.Empty || deviceObject.DeviceClassGuid == DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid)
                            {
                                imageKey = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid.ToString();
                            }
                        }
                        else if (deviceObject.DeviceClassGuid == classObject.DeviceClassGuid)
                        {
                            imageKey = classObject.DeviceClassGuid.ToString();
                        }

                        if (imageKey != null)
                        {
                            string nodeText = deviceObject.DeviceName;
                            if (!string.IsNullOrEmpty(deviceObject.DeviceFriendlyName))
                            {
                                nodeText += " [" + deviceObject.DeviceFriendlyName + "]";
                            }

                            TreeNode tni = tnclass.Nodes.Add(deviceObject.DeviceInstanceId, nodeText, imageKey, imageKey);
                            tni.Tag = deviceObject;

                            // The node gets the tooltip of the device's first list item (a driver with several
                            // hardware ids may return the same device more than once).
                            ListViewItem deviceListItem = null;
                            if (listItemsByInstanceId.TryGetValue(deviceObject.DeviceInstanceId, out deviceListItem))
                            {
                                tni.ToolTipText = deviceListItem.ToolTipText;
                            }
                        }
                    }
                }

                // Check marks and selections are restored by instance id; devices that no longer appear in this mode
                // simply stay unchecked. A selected device that is gone falls back to its class node.
                if (devicesTreeAndListStatus != null)
                {
                    DRStaticMethods.TreeViewOperations.RestoreDevicesTreeAndListNodeStatus(devicesTreeAndListStatus);
                }

                BuildDevicesTrayMenuItems();

                tnroot.Expand();

                WriteMessageLog("Building Devices Data List and Tree ... success. Total Devices Enumerated: " + count.ToString());
                // Subscribers receive the rebuilt collections here. On failure they receive nulls instead.
                if (DeviceRemoverHardwareListEnumerationFinished != null)
                {
                    DeviceRemoverHardwareListEnumerationFinished(this,
                        DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDevicesList,
                        DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses,
                        DRStaticData.HardwareAndDevicesInformation.SystemEnumeratedDeviceEnumerators);
                }
            }
            catch (Exception ex)
            {
                // On failure the device information set is destroyed here, and the handles are reset so that
                // nothing destroys it a second time.
                if (DeviceInformationSet != IntPtr.Zero &&
                    DeviceInformationSet.ToInt64() != DRStaticData.RuntimeEnvironmentInformation.INVALID_HANDLE_VALUE_INT)
                {
                    DRWin32API.SetupAPI.SetupDiDestroyDeviceInfoList(DeviceInformationSet);
                }

                DeviceInformationSet = IntPtr.Zero;
                DRStaticData.HardwareAndDevicesInformation.DevicesInfoSetHandle = IntPtr.Zero;

                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");

                WriteMessageLog("Building Devices Data List and Tree ... failed. Reason: " + ex.ToString());

                if (DeviceRemoverHardwareListEnumerationFinished != null)
                {
                    DeviceRemoverHardwareListEnumerationFinished(this, null, null, null);
                }

                DeviceRemoverOperations.ShowStandardErrorDialog(ex, this);
            }
            finally
            {
                // These steps run after success and failure alike: the progress form is closed, the reentrancy flag is
                // reset, the BeginUpdate calls are balanced and then the UI is unlocked (the unlock repaints the list,
                // which must have laid out its new rows by then).
                if (drDRWorkingForm != null)
                {
                    drDRWorkingForm.Close(true);
                    drDRWorkingForm.Dispose();
                    drDRWorkingForm = null;
                }

                DevicesListBuildingInProgress = false;

                drTreeViewDRAvailableDevicesTree.BackColor = SystemColors.Window;
                if (devicesViewsUpdating)
                {
                    drListViewDRAvailableDevicesList.EndUpdate();
                    drTreeViewDRAvailableDevicesTree.EndUpdate();
                }
                LockMainFormUserInterface(false);
            }
        }

        /// <summary>
        /// Chooses the mode to build: an explicit mode is stored in DeviceViewBuildingMode; DefaultBuildingMode takes
        /// the stored mode, and while none is stored yet, the one checked in the Display Mode menu. The check marks of
        /// the Display Mode menu and of the View menu are then set to the chosen mode, since the menu handlers ignore a
        /// click on the item that is already checked.
        /// </summary>
        private DevicesViewBuildingMode SelectDevicesViewBuildingMode(DevicesViewBuildingMode devicesViewBuildingMode)
        {
            DevicesViewBuildingMode buildingMode = devicesViewBuildingMode;

            if (buildingMode == DevicesViewBuildingMode.DefaultBuildingMode)
            {
                buildingMode = DeviceViewBuildingMode;
            }

            if (buildingMode == DevicesViewBuildingMode.DefaultBuildingMode)
            {
                if (showAllDevicesAndDeviceClassesToolStripMenuItem.Checked)
                {
                    buildingMode = DevicesViewBuildingMode.AllDetectedAndClasses;
                }
                else if (showOnlyPresentDevicesToolStripMenuItem.Checked)
                {
                    buildingMode = DevicesViewBuildingMode.AllPresentActive;
                }
                else if (showAllDevicesToolStripMenuItem.Checked)
                {
                    buildingMode = DevicesViewBuildingMode.AllDetected;
                }
                else
                {
                    buildingMode = DevicesViewBuildingMode.AllHiddenDetached;
                }
            }

            DeviceViewBuildingMode = buildingMode;

            showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = (buildingMode == DevicesViewBuildingMode.AllDetectedAndClasses);
            showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = showAllDevicesAndDeviceClassesToolStripMenuItem.Checked;

            showAllDevicesToolStripMenuItem.Checked = (buildingMode == DevicesViewBuildingMode.AllDetected);
            showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = showAllDevicesToolStripMenuItem.Checked;

            showOnlyPresentDevicesToolStripMenuItem.Checked = (buildingMode == DevicesViewBuildingMode.AllPresentActive);
            showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = showOnlyPresentDevicesToolStripMenuItem.Checked;

            showOnlyHiddenDettachedDevicesToolStripMenuItem.Checked = (buildingMode == DevicesViewBuildingMode.AllHiddenDetached);
            showOnlyHiddenDetachedDevicesToolStripMenuItem.Checked = showOnlyHiddenDettachedDevicesToolStripMenuItem.Checked;

            return buildingMode;
        }

        /// <summary>
        /// Returns a device information element ready for SetupDiEnumDeviceInfo: SetupAPI requires cbSize to equal
        /// the size of SP_DEVINFO_DATA before it fills the element.
        /// </summary>
        private static DRWin32API.SP_DEVINFO_DATA NewDeviceInfoData()
        {
            DRWin32API.SP_DEVINFO_DATA devinfo = new DRWin32API.SP_DEVINFO_DATA();
            devinfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(typeof(DRWin32API.SP_DEVINFO_DATA)));
            devinfo.devInst = 0;
            devinfo.classGuid = Guid.Empty;
            devinfo.reserved = UIntPtr.Zero;
            return devinfo;
        }

        /// <summary>
        /// Adds a class node under the machine node for every setup class of the system (the "all detected devices
        /// and classes" mode), also for classes without a device, and lists each class as attached.
        /// </summary>
        private void AddAllDeviceClassNodes(TreeNode tnroot)
        {
            foreach (KeyValuePair<string, string> deviceClass in DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses)
            {
                Guid deviceClassGuid = new Guid(deviceClass.Key);
                string deviceClassName = DeviceOperations.GetDeviceClassNameFromGuid(deviceClassGuid);

                if (!DRStaticData.HardwareAndDevicesInformation.SystemAttachedEnumeratedDeviceClasses.ContainsKey(deviceClass.Key))
                {
                    DRStaticData.HardwareAndDevicesInformation.SystemAttachedEnumeratedDeviceClasses.Add(deviceClass.Key, deviceClassName);
                }

                // Class nodes are keyed by the GUID string, so a class is added only once. The device loop later uses
                // the same key to check whether a node already exists.
                if (!tnroot.Nodes.ContainsKey(deviceClassGuid.ToString()))
                {
                    AddDeviceClassNode(tnroot, deviceClassGuid, deviceClassName, deviceClass.Key);
                }

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Adds the class node of a setup class under the machine node, keyed and imaged by the class GUID string,
        /// with a DeviceInstanceObject flagged IsClassNode in its Tag.
        /// </summary>
        /// <param name="tnroot">The machine node.</param>
        /// <param name="deviceClassGuid">The class GUID (the unknown-device GUID for devices without a class).</param>
        /// <param name="deviceClassName">The class name; it is the node's text.</param>
        /// <param name="deviceName">The DeviceName of the class object: the first device met of that class, or the
        /// GUID string for a class node made without a device.</param>
        private void AddDeviceClassNode(TreeNode tnroot, Guid deviceClassGuid, string deviceClassName, string deviceName)
        {
            string classKey = deviceClassGuid.ToString();

            TreeNode tnclass = tnroot.Nodes.Add(classKey, deviceClassName, classKey, classKey);

            tnclass.ToolTipText = "Device Class: " + deviceClassName
                + "\nDevice OS Class: " + DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(deviceClassGuid)
                + "\nGUID: " + classKey;

            DeviceInstanceObject classObject = new DeviceInstanceObject();
            classObject.IsClassNode = true;
            classObject.DeviceClassGuid = deviceClassGuid;
            classObject.DeviceInstanceId = string.Empty;
            classObject.DeviceName = deviceName;
            classObject.DeviceFriendlyName = string.Empty;
            classObject.DevicePnPEnumeratorName = string.Empty;
            classObject.DeviceClassName = deviceClassName;
            classObject.DeviceClassFriendlyName = DeviceOperations.GetDeviceClassFriendlyNameFromGuid(deviceClassGuid);
            classObject.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[classKey];
            tnclass.Tag = classObject;
        }

        /// <summary>
        /// Reads the properties of one device of the current device information set, adds its item to the devices
        /// list, with one subitem per column in the column order (the tooltip and the copy commands read them by
        /// position, the selection handler reads DEVICE_STATUS by name), and returns the item, whose Tag holds the
        /// device's DeviceInstanceObject.
        /// </summary>
        /// <param name="devinfo">The device's element in DeviceInformationSet.</param>
        /// <param name="instanceId">The device instance id.</param>
        /// <param name="deviceName">The device description (SPDRP_DEVICEDESC); the unknown-device name when empty.</param>
        /// <param name="deviceFriendlyName">The friendly name (SPDRP_FRIENDLYNAME).</param>
        /// <param name="className">The name of the device's setup class.</param>
        /// <param name="hiddenDevicesMode">true in the hidden/detached mode, whose problem text omits the code.</param>
        private ListViewItem AddEnumeratedDeviceToDevicesList(DRWin32API.SP_DEVINFO_DATA devinfo, string instanceId, string deviceName, string deviceFriendlyName,
            string className, bool hiddenDevicesMode)
        {
            IntPtr deviceInfoSet = DeviceInformationSet;
            IntPtr machineHandle = DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle;

            string physicalDeviceObjectName = DeviceOperations.GetDeviceRegistryString(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_PHYSICAL_DEVICE_OBJECT_NAME, string.Empty);
            string enumeratorName = DeviceOperations.GetDeviceRegistryString(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_ENUMERATOR_NAME, string.Empty);
            string manufacturerName = DeviceOperations.GetDeviceRegistryString(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_MFG, string.Empty);

            if (string.IsNullOrEmpty(deviceName))
            {
                deviceName = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceString;
            }

            // The devices of this class (legacy non-PnP drivers) always report an unspecified SPDRP_DRIVER, so their
            // software key is found from the driver name instead. Guid.ToString() gives lowercase, hyphenated text,
            // so the literal has to stay in that form.
            string softwareRegistryKey = null;
            System.ServiceProcess.ServiceController legacyDriverService = null;
            if (devinfo.classGuid.ToString() == "8ecc055d-047f-11d1-a537-0000f8753ed1")
            {
                softwareRegistryKey = DRStaticMethods.DeviceOperations.GetLegacyDriverRegistryNameByDriverName(deviceName, instanceId, ref legacyDriverService);
            }
            else
            {
                string driverValue = DeviceOperations.GetDeviceRegistryString(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_DRIVER, string.Empty);
                if (!string.IsNullOrEmpty(driverValue))
                {
                    // For example, the driver value "{guid}\0003" gives
                    // "HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Class\{guid}\0003".
                    softwareRegistryKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Class\" + driverValue;
                }
                else
                {
                    softwareRegistryKey = DRStaticMethods.DeviceOperations.GetLegacyDriverRegistryNameByDriverName(deviceName, instanceId, ref legacyDriverService);
                }
            }

            if (legacyDriverService != null)
            {
                legacyDriverService.Dispose();
            }

            string hardwareId = DeviceOperations.GetDeviceRegistryString(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_HARDWAREID, string.Empty);
            string hardwareLocation = DeviceOperations.GetDeviceRegistryString(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_LOCATION_INFORMATION, string.Empty);
            string hardwareRegistryKey = DRStaticMethods.DeviceOperations.GetDeviceHardwareRegistryKeyFromDeviceInstanceId(instanceId);

            // The hive prefix is stripped before the read, so the INF path is taken from the "InfPath" value under the
            // remaining path.
            string infFileName = DeviceOperations.GetDeviceINFFileNameFromRegistry(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(softwareRegistryKey), new string[] { "InfPath" });
            DRDataStructures.DeviceINFClassNameAndGuid infClassNameAndGuid = DeviceOperations.GetDeviceINFClassNameAndGuid(infFileName);

            // A DWORD property that cannot be read gives 0 (Convert.ToInt32(null) is 0), so the flag enums become their
            // zero value.
            int knownAddress = Convert.ToInt32(DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_ADDRESS, DRWin32API.RegDataType.DWordLittleEndian, null));

            string[] hardwareIds = DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_HARDWAREID, DRWin32API.RegDataType.MultiString, null) as string[];
            string[] compatibleIds = DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_COMPATIBLEIDS, DRWin32API.RegDataType.MultiString, null) as string[];
            string[] upperFilters = DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_UPPERFILTERS, DRWin32API.RegDataType.MultiString, null) as string[];
            string[] lowerFilters = DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_LOWERFILTERS, DRWin32API.RegDataType.MultiString, null) as string[];

            object busTypeGuidData = DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_BUSTYPEGUID, DRWin32API.RegDataType.Binary, typeof(Guid));
            Guid busTypeGuid = (busTypeGuidData is Guid) ? (Guid)busTypeGuidData : Guid.Empty;

            DRWin32API.DeviceConfigFlags configurationFlags = (DRWin32API.DeviceConfigFlags)(uint)Convert.ToInt32(DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_CONFIGFLAGS, DRWin32API.RegDataType.DWordLittleEndian, null));
            DRWin32API.DeviceCapabilites capabilities = (DRWin32API.DeviceCapabilites)(uint)Convert.ToInt32(DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_CAPABILITIES, DRWin32API.RegDataType.DWordLittleEndian, null));
            DRWin32API.DeviceCharacteristics characteristics = (DRWin32API.DeviceCharacteristics)(uint)Convert.ToInt32(DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_CHARACTERISTICS, DRWin32API.RegDataType.DWordLittleEndian, null));
            DRWin32API.DeviceInstallState installState = (DRWin32API.DeviceInstallState)(uint)Convert.ToInt32(DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_INSTALL_STATE, DRWin32API.RegDataType.DWordLittleEndian, null));

            DRWin32API.DeviceRemovalPolicy removalPolicy = (DRWin32API.DeviceRemovalPolicy)(uint)Convert.ToInt32(DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_REMOVAL_POLICY, DRWin32API.RegDataType.DWordLittleEndian, null));
            DRWin32API.DeviceRemovalPolicy removalPolicyHWDefault = (DRWin32API.DeviceRemovalPolicy)(uint)Convert.ToInt32(DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_REMOVAL_POLICY_HW_DEFAULT, DRWin32API.RegDataType.DWordLittleEndian, null));
            DRWin32API.DeviceRemovalPolicy removalPolicyOverride = (DRWin32API.DeviceRemovalPolicy)(uint)Convert.ToInt32(DeviceOperations.GetDeviceRegistryData(deviceInfoSet, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_REMOVAL_POLICY_OVERRIDE, DRWin32API.RegDataType.DWordLittleEndian, null));

            string serviceName = DeviceOperations.GetDeviceServiceName(deviceInfoSet, instanceId, devinfo);
            string driverBinary = DRStaticMethods.ServiceOperations.GetServiceOrDriverImagePath(serviceName, DRStaticData.WindowsEnvironment.MachineName, true);
            string driverBinaryFileVersion = string.Empty;
            string driverBinaryProductVersion = string.Empty;
            string driverCompany = string.Empty;
            // A missing or empty driver binary path, or a binary without version information, leaves the version fields empty.
            try
            {
                FileVersionInfo driverVersionInfo = FileVersionInfo.GetVersionInfo(driverBinary);
                driverBinaryFileVersion = driverVersionInfo.FileVersion ?? string.Empty;
                driverBinaryProductVersion = driverVersionInfo.ProductVersion ?? string.Empty;
                driverCompany = driverVersionInfo.CompanyName ?? string.Empty;
            }
            catch
            {
            }

            string driverStoreInfFile = DRStaticMethods.DeviceOperations.GetDriverStoreINFPathForPreinstalledDriverPackage(infFileName);
            string systemStatusMessage = DRStaticMethods.DeviceOperations.GetDeviceProblemText(devinfo, machineHandle);

            // The status is read again right before display, so the list shows the latest value.
            DRWin32API.DeviceInstanceStatusFlags deviceNodeStatusFlags = DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO;
            DRWin32API.DeviceInstanceProblems deviceProblem = DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS;
            DRWin32API.ConfigurationManagerStatusCodes deviceNodeStatus = DRWin32API.SetupAPI.CM_Get_DevNode_Status_Ex(ref deviceNodeStatusFlags, ref deviceProblem, devinfo.devInst, 0, machineHandle);

            // CR_SUCCESS with problem 0 counts as running. CR_DEVICE_NOT_THERE and CR_NO_SUCH_DEVNODE are shown as
            // "probably not attached". Any other code is shown by its name.
            string deviceStatusMessage;
            if (deviceNodeStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
            {
                if (deviceProblem == DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS)
                {
                    deviceStatusMessage = "DEVICE_UP_AND_RUNNING";
                }
                else if (hiddenDevicesMode)
                {
                    deviceStatusMessage = "DEVICE_HAS_PROBLEM: " + deviceProblem.ToString();
                }
                else
                {
                    // Outside the hidden mode a problem status also shows the numeric problem code, for example
                    // "DEVICE_HAS_PROBLEM (Code: 28): " followed by the enum name.
                    deviceStatusMessage = "DEVICE_HAS_PROBLEM (Code: " + ((uint)deviceProblem).ToString() + "): " + deviceProblem.ToString();
                }
            }
            else if (deviceNodeStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_DEVICE_NOT_THERE ||
                     deviceNodeStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE)
            {
                deviceStatusMessage = "DEVICE_PROBABLY_NOT_ATTACHED";
            }
            else
            {
                deviceStatusMessage = deviceNodeStatus.ToString();
            }

            string classFriendlyName = DeviceOperations.GetDeviceClassFriendlyNameFromGuid(devinfo.classGuid);
            string hardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;

            ListViewItem lvi = drListViewDRAvailableDevicesList.Items.Add(deviceName);
            lvi.Name = "DEVICE_NAME";
            lvi.SubItems.Add(deviceFriendlyName).Name = "DEVICE_FRIENDLY_NAME";
            lvi.SubItems.Add(className).Name = "DEVICE_CLASS_NAME";
            lvi.SubItems.Add(classFriendlyName).Name = "DEVICE_CLASS_FRIENDLY_NAME";
            lvi.SubItems.Add(enumeratorName).Name = "DEVICE_ENUMERATOR_NAME";
            lvi.SubItems.Add(devinfo.classGuid.ToString()).Name = "DEVICE_CLASS_GUID";
            lvi.SubItems.Add(physicalDeviceObjectName).Name = "DEVICE_PDO_NAME";
            lvi.SubItems.Add(instanceId).Name = "DEVICE_INSTANCE_ID";
            lvi.SubItems.Add(hardwareId).Name = "DEVICE_HARDWARE_ID";
            lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(hardwareIds, ";")).Name = "DEVICE_HARDWARE_IDS";
            lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(compatibleIds, ";")).Name = "DEVICE_COMPATIBLE_IDS";
            lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(upperFilters, ";")).Name = "DEVICE_UPPER_FILTER";
            lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(lowerFilters, ";")).Name = "DEVICE_LOWER_FILTER";
            lvi.SubItems.Add(configurationFlags.ToString()).Name = "DEVICE_CONFIGURATION_FLAGS";
            lvi.SubItems.Add(capabilities.ToString()).Name = "DEVICE_CAPABILITIES_FLAGS";
            lvi.SubItems.Add(characteristics.ToString()).Name = "DEVICE_CHARACTERISTICS_FLAGS";
            lvi.SubItems.Add(softwareRegistryKey).Name = "DEVICE_REGISTRY_KEY";
            lvi.SubItems.Add(hardwareRegistryKey).Name = "DEVICE_HARDWARE_REGISTRY_KEY";
            lvi.SubItems.Add(knownAddress.ToString()).Name = "DEVICE_ADDRESS";
            lvi.SubItems.Add(hardwareLocation).Name = "DEVICE_HARDWARE_LOCATION";
            lvi.SubItems.Add(manufacturerName).Name = "DEVICE_MANUFACTURER";
            lvi.SubItems.Add(infFileName).Name = "DEVICE_INF_FILE";
            lvi.SubItems.Add(infClassNameAndGuid.ClassName).Name = "DEVICE_INF_FILE_CLASS_NAME";
            lvi.SubItems.Add(infClassNameAndGuid.ClassGuid.ToString()).Name = "DEVICE_INF_FILE_CLASS_GUID";
            lvi.SubItems.Add(hardwareProfile).Name = "DEVICE_HARDWARE_PROFILE";
            lvi.SubItems.Add(deviceNodeStatus.ToString()).Name = "DEVICE_NODE_STATUS";
            lvi.SubItems.Add(deviceNodeStatusFlags.ToString()).Name = "DEVICE_PROBLEM_STATUS";
            lvi.SubItems.Add(deviceProblem.ToString()).Name = "DEVICE_PROBLEM_NUMBER";
            lvi.SubItems.Add(deviceStatusMessage).Name = "DEVICE_STATUS";
            lvi.SubItems.Add(systemStatusMessage).Name = "DEVICE_SYSTEM_STATUS";
            lvi.SubItems.Add(installState.ToString()).Name = "DEVICE_NODE_INSTALL_STATUS";
            lvi.SubItems.Add(removalPolicy.ToString()).Name = "DEVICE_REMOVAL_POLICY";
            lvi.SubItems.Add(removalPolicyHWDefault.ToString()).Name = "DEVICE_REMOVAL_POLICY_HW_DEFAULT";
            lvi.SubItems.Add(removalPolicyOverride.ToString()).Name = "DEVICE_REMOVAL_POLICY_OVERRIDE";
            lvi.SubItems.Add(busTypeGuid.ToString()).Name = "DEVICE_BUS_TYPE_GUID";
            lvi.SubItems.Add(GetHardwareIdPart(hardwareId, "VEN_", "VID_")).Name = "DEVICE_VENDOR_ID";
            lvi.SubItems.Add(GetHardwareIdPart(hardwareId, "DEV_", "PID_")).Name = "DEVICE_DEVICE_ID";
            lvi.SubItems.Add(driverStoreInfFile).Name = "DEVICE_DRIVER_STORE_INF_FILE";
            lvi.SubItems.Add(serviceName).Name = "DEVICE_SERVICE_NAME";
            lvi.SubItems.Add(driverBinary).Name = "DEVICE_DRIVER_BINARY";
            lvi.SubItems.Add(driverBinaryFileVersion).Name = "DEVICE_DRIVER_BINARY_FILE_VERSION";
            lvi.SubItems.Add(driverBinaryProductVersion).Name = "DEVICE_DRIVER_BINARY_PRODUCT_VERSION";

            // Devices with an empty class GUID, or with the unknown GUID, share the unknown-device image so that an
            // image lookup by key always finds an entry.
            if (devinfo.classGuid == Guid.Empty || devinfo.classGuid == DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid)
            {
                lvi.ImageKey = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid.ToString();
            }
            else
            {
                lvi.ImageKey = devinfo.classGuid.ToString();
            }

            // The tooltip has one line per column as "Column: value". Each value is cut to 50 characters plus " ...",
            // and blank values show as "N/A". This reads one subitem per column, so every column needs a subitem.
            StringBuilder subItemsText = new StringBuilder();
            for (int subItemIndex = 0; subItemIndex < drListViewDRAvailableDevicesList.Columns.Count && subItemIndex < lvi.SubItems.Count; subItemIndex++)
            {
                string itemText = DRStaticMethods.BinaryDataOperations.CropStringToLimit(lvi.SubItems[subItemIndex].Text ?? string.Empty, 50, " ...");
                if (itemText.Trim().Length == 0)
                {
                    itemText = "N/A";
                }

                if (subItemIndex != 0)
                {
                    subItemsText.Append("\n");
                }

                subItemsText.Append(drListViewDRAvailableDevicesList.Columns[subItemIndex].Text + ": " + itemText);
            }

            lvi.ToolTipText = subItemsText.ToString().Trim();

            DeviceInstanceObject deviceObject = new DeviceInstanceObject();
            deviceObject.IsDeviceNode = true;
            deviceObject.DeviceInfoData = devinfo;
            deviceObject.DeviceInstanceId = instanceId;
            deviceObject.DeviceName = deviceName;
            deviceObject.DeviceFriendlyName = deviceFriendlyName;
            deviceObject.DeviceClassGuid = devinfo.classGuid;
            deviceObject.DeviceClassName = className;
            deviceObject.DeviceClassFriendlyName = classFriendlyName;
            deviceObject.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[lvi.ImageKey];
            deviceObject.DevicePnPEnumeratorName = enumeratorName;
            deviceObject.DevicePhysicalDeviceObjectName = physicalDeviceObjectName;
            deviceObject.DeviceHardwareId = hardwareId;
            deviceObject.DeviceHardwareIDs = hardwareIds;
            deviceObject.DeviceCompatibleIDs = compatibleIds;
            deviceObject.DeviceHardwareLocation = hardwareLocation;
            deviceObject.DeviceManufacturerName = manufacturerName;
            deviceObject.DeviceAddress = knownAddress;
            deviceObject.DeviceBusTypeGuid = busTypeGuid;
            deviceObject.DeviceConfigurationFlags = configurationFlags;
            deviceObject.DeviceCapabilityFlags = capabilities;
            deviceObject.DeviceCharacteristicsFlags = characteristics;
            deviceObject.DeviceRemovalPolicy = removalPolicy;
            deviceObject.DeviceRemovalPolicyHWDefault = removalPolicyHWDefault;
            deviceObject.DeviceRemovalPolicyOverride = removalPolicyOverride;
            deviceObject.CurrentDeviceHardwareProfile = hardwareProfile;
            deviceObject.DeviceUpperFilters = upperFilters;
            deviceObject.DeviceLowerFilters = lowerFilters;
            deviceObject.DeviceNodeStatus = deviceNodeStatus;
            deviceObject.DeviceProblemStatus = deviceNodeStatusFlags;
            deviceObject.DeviceProblemNumber = deviceProblem;
            deviceObject.DeviceStatusMessage = deviceStatusMessage;
            deviceObject.DeviceStatusSystemMessage = systemStatusMessage;
            deviceObject.DeviceInstallState = installState;
            deviceObject.DeviceSoftwareRegistryKey = softwareRegistryKey;
            deviceObject.DeviceHardwareRegistryKey = hardwareRegistryKey;
            deviceObject.DeviceServiceName = serviceName;
            deviceObject.DeviceDriverInfFile = infFileName;
            deviceObject.DeviceDriverInfFileClassName = infClassNameAndGuid.ClassName;
            deviceObject.DeviceDriverInfFileClassGuid = infClassNameAndGuid.ClassGuid;
            deviceObject.DevicePreinstalledDriverPackageDriverStoreInfFile = driverStoreInfFile;
            deviceObject.DeviceDriverBinary = driverBinary;
            deviceObject.DeviceDriverBinaryFileVersion = driverBinaryFileVersion;
            deviceObject.DeviceDriverBinaryProductVersion = driverBinaryProductVersion;
            deviceObject.DeviceDriverCompany = driverCompany;
            lvi.Tag = deviceObject;

            return lvi;
        }

        /// <summary>
        /// Returns the hexadecimal id that follows one of the given prefixes in a hardware id, for example "8086" for
        /// "VEN_" in "PCI\VEN_8086&amp;DEV_100E" or "046D" for "VID_" in "USB\VID_046D&amp;PID_C52B"; an empty string
        /// when the hardware id has none.
        /// </summary>
        private static string GetHardwareIdPart(string hardwareId, string firstPrefix, string secondPrefix)
        {
            if (string.IsNullOrEmpty(hardwareId))
            {
                return string.Empty;
            }

            Match idMatch = Regex.Match(hardwareId, "(?:" + Regex.Escape(firstPrefix) + "|" + Regex.Escape(secondPrefix) + ")([0-9A-F]+)", RegexOptions.IgnoreCase);
            return idMatch.Success ? idMatch.Groups[1].Value.ToUpperInvariant() : string.Empty;
        }
    }
}
