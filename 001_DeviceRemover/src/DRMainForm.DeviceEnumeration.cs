/*
 * Rebuilds the main form's device list view and device tree from a SetupAPI enumeration of all
 * device classes on the local machine, and keeps the user's checks and selection across the
 * rebuild. A call that passes the reentrancy guard saves the checked and selected items, clears
 * the views and cached dictionaries, reconnects to the machine through the Configuration Manager,
 * and opens a device information set whose flags depend on the checked display-mode menu item.
 * Each enumerated device is read property by property and turned into a list item with a tooltip
 * and a DeviceInstanceObject, and it is recorded once per instance ID in
 * SystemEnumeratedDevicesList; class nodes are created under a machine root node as classes are
 * met. After the loop the stored devices are placed under their class nodes, the earlier checks
 * and selections are restored by instance ID, and the tray menu is rebuilt. DriverSearchOrBuilding
 * then reports the three collections, or nulls if the build failed.
 */
using DeviceRemover.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using DeviceRemover;
using Microsoft.VisualBasic;

using DeviceRemover.Globals;
using DeviceRemover.Forms;

using System.Security.Cryptography;

namespace DeviceRemover
{
    internal partial class DRMainForm : DRBaseForm 
    {
        /// <summary>
        /// ShowProgressDialog only decides whether the working form is made visible; the form is
        /// created either way, and every progress update below first checks its Visible flag. The
        /// method runs on the UI thread and calls Application.DoEvents throughout, so queued window
        /// messages are processed while it runs, including ones that call this method again.
        /// </summary>
        internal void BuildSystemHardwareDevicesList(
            Boolean ShowProgressDialog
            )
        {
            // Set to true only by the call that passes the reentrancy check. The finally block
            // tests it, so a call that returns early, or one that fails in the started event
            // before the check, does not close the progress form, unlock the UI or clear the
            // in-progress flag that belong to the build already running.
            Boolean buildingOwned = false;
            try
            {
                // The started event is raised before the reentrancy check, so subscribers are
                // notified even by a call that then returns without building anything.
                if (DevicesListBuildingStarted != null)
                {
                    DevicesListBuildingStarted(this);
                }

                if (DevicesListBuildingInProgress == true)
                {
                    // This early return still passes through the finally block, but buildingOwned
                    // is false there, so the running build keeps its locked UI, its progress form
                    // and its flag.
                    return;
                }
                else
                {
                    // The flag is claimed before any UI work. A second call that DoEvents
                    // dispatches during this build therefore sees true and returns at once.
                    DevicesListBuildingInProgress = true;
                    buildingOwned = true;
                }

                //prepare the UI :
                this.LockUI(true);
                // A new working form is created on every owning call and stored in the drdrwf
                // field, replacing any earlier reference; the finally block closes it. It becomes
                // visible only when ShowProgressDialog is true, and that visibility is what the
                // Visible checks further down test.
                drdrwf = new DRDRWorkingForm(this);                
                if (ShowProgressDialog == true)
                {
                    drdrwf.Show();
                }

                // classGuid is passed by reference to SetupDiGetClassDevsEx and is copied into
                // devinfo each time the structure is reset. With DIGCF_ALLCLASSES, SetupAPI
                // ignores the class filter, so every branch below enumerates devices of all
                // classes.
                Guid classGuid = Guid.Empty;
                // Filled from Marshal.GetLastWin32Error after the device information set is
                // opened; it is used only to build the failure message.
                Int32 LastWin32Error = 0;

                // Enumeration index for SetupDiEnumDeviceInfo. After the loop it equals the number
                // of devices SetupAPI returned, including devices that the hidden-devices mode
                // skips, and the success log reports that number.
                Int32 count = 0;

                //set the devinfo object :
                DRWin32API.SP_DEVINFO_DATA devinfo = new DRWin32API.SP_DEVINFO_DATA();
                // SetupAPI requires cbSize to equal the marshaled size of SP_DEVINFO_DATA before
                // the structure is passed in. The same reset runs again after each device at the
                // end of the loop.
                devinfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(typeof(DRWin32API.SP_DEVINFO_DATA)));
                devinfo.devInst = 0;
                devinfo.classGuid = classGuid;
                devinfo.reserved = UIntPtr.Zero;

                // The property grids are emptied so that none of them keeps showing an object from
                // the list that is about to be discarded.
                drPropertyGridClassSelectedServiceOrDriverProperty.SelectedObject = null;
                drPropertyGridClassSystemDevicesListPropertiesList.SelectedObject = null;
                drPropertyGridClassSystemDevicesPropertyTree.SelectedObject = null;

                drPropertyGridClassSelectedProcessProperties.SelectedObject = null;

                //save the previusly selected item (if any) :
                ListViewItem selectedItem = null;
                // Only a single selection is remembered. With no selected item or several selected
                // items, no list selection is restored later.
                if (drListViewDRAvailableDevicesList.Items.Count > 0)
                {
                    if (drListViewDRAvailableDevicesList.SelectedItems.Count == 1)
                    {
                        selectedItem = drListViewDRAvailableDevicesList.SelectedItems[0];
                    }
                }

                //save the previously selected item in the device tree :
                TreeNode selectedTreeNode = null;
                if (drTreeViewDRAvailableDevicesTree.SelectedNode != null)
                {
                    selectedTreeNode = drTreeViewDRAvailableDevicesTree.SelectedNode;
                }

                //save the previously selected and checked items :
                Dictionary<String, ListViewItem> previouslyCheckedItems = new Dictionary<String, ListViewItem>();
                // Checked list items are keyed by the instance ID in each item's
                // DeviceInstanceObject tag, because the rebuilt list holds new item objects and
                // can only be matched by that ID. Dictionary.Add throws on a repeated key, so a
                // second checked item with the same instance ID ends in the outer catch.
                foreach (ListViewItem li in drListViewDRAvailableDevicesList.Items)
                {
                    if (li.Checked == true)
                    {
                        previouslyCheckedItems.Add(((DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)(li.Tag)).DeviceInstanceID, li);
                    }

                    // The DoEvents calls in this loop and the later ones keep the window
                    // responsive during long enumerations. They are also the reason the reentrancy
                    // flag is needed.
                    System.Windows.Forms.Application.DoEvents();
                }

                // Checked tree nodes come from LocalCheckedTreeNodes. Only device nodes are kept,
                // not class or root nodes. ContainsKey drops repeated instance IDs, so Add cannot
                // throw here.
                Dictionary<String, DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject> previouslyCheckedTreeNodes = new Dictionary<String, DRDataStructures.DeviceInstanceObject>();
                foreach (KeyValuePair<TreeNode, DRDataStructures.DeviceInstanceObject> tn in LocalCheckedTreeNodes)
                {
                    if (previouslyCheckedTreeNodes.ContainsKey(tn.Value.DeviceInstanceID) == false && tn.Value.IsDeviceNode == true)
                    {
                        previouslyCheckedTreeNodes.Add(tn.Value.DeviceInstanceID, tn.Value);
                    }

                    System.Windows.Forms.Application.DoEvents();
                }

                // Both controls get the normal window colour here, and the tree gets it again in
                // the finally block.
                drTreeViewDRAvailableDevicesTree.BackColor = System.Drawing.SystemColors.Window;
                drRichTextBoxDRMessages.BackColor = System.Drawing.SystemColors.Window;

                //enable the BeginUpdate() first
                drListViewDRAvailableDevicesList.BeginUpdate();
                drTreeViewDRAvailableDevicesTree.BeginUpdate();

                // Clearing drops the old items and nodes. The saved selectedItem and
                // selectedTreeNode can still be read because the locals keep referencing them and
                // their Tag objects.
                drListViewDRAvailableDevicesList.Items.Clear();
                drTreeViewDRAvailableDevicesTree.Nodes.Clear();

                // These caches are rebuilt from scratch on every run: devices by instance ID,
                // classes with at least one listed device (all known classes in the
                // show-all-classes mode), and enumerator names. SystemAllEnumeratedDeviceClasses
                // is not cleared; it is only read, as the source of known classes.
                SystemEnumeratedDevicesList.Clear();
                SystemAttachedEnumeratedDeviceClasses.Clear();
                SystemEnumeratedDeviceEnumerators.Clear();

                // Cleared only after its contents were copied into previouslyCheckedTreeNodes,
                // because the nodes it references belonged to the tree that was just cleared.
                LocalCheckedTreeNodes.Clear();

                //prepare the machine connection handle :
                if (DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle != IntPtr.Zero)
                {
                    DRWin32API.SetupAPI.CM_Disconnect_Machine(DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle);
                }

                //procedure :  CONFIG_ManagerErrorCode CM_Connect_Machine(PCWSTR UNCServerName, _Out_ PHMACHINE phMachine);
                //return : CR_SUCCESS (0) on success; on failed return a error code of type CONFIGRET (inside CONFIG_ManagerErrorCode enum)
                IntPtr machinehandle = IntPtr.Zero;
                // The machine is named in UNC form: two backslashes followed by the machine name.
                // The handle is stored in static data and passed to CM_Get_DevNode_Status_Ex for
                // each device in the loop.
                DRWin32API.SetupAPI.CM_Connect_Machine(@"\\" + DRStaticData.WindowsEnvironment.MachineName, out machinehandle);
                DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle = machinehandle;

                //build the image list for the device classes :
                Exception myImageListException = null;
                // Class images must exist before any item or node is created, because every
                // ImageKey below is a class GUID string looked up in imageListDRDeviceClassImages.
                // On a false return, the reported exception's message is wrapped in a new
                // exception that the outer catch handles.
                if (BuildSystemHardwareDeviceClassesImagesList(ref myImageListException, ref drdrwf) == false)
                {
                    throw new Exception("Building Devices Data List and Tree ... failed. Reason: Could not build Device Images List. Details: " + myImageListException.Message);
                }

                // Progress text goes to the working form only when it was shown. It is replaced
                // with the device description for each device inside the loop.
                if (drdrwf != null && drdrwf.Visible == true)
                {
                    drdrwf.ProgressBarMessage = "Building Devices Information ...";
                }

                // The root node is keyed and labelled with the machine name and uses image index
                // 0. It must exist before the mode block, because the show-all-classes branch
                // looks it up by that key to add class nodes.
                TreeNode tnroot = drTreeViewDRAvailableDevicesTree.Nodes.Add(DRStaticData.WindowsEnvironment.MachineName, DRStaticData.WindowsEnvironment.MachineName, 0, 0);
                WriteMessageLog("Building Devices Data List and Tree ...");

                // A device information set left from the previous build is destroyed before
                // DevInfoSetHandle is replaced.
                if (DevInfoSetHandle != IntPtr.Zero)
                {
                    DRWin32API.SetupAPI.SetupDiDestroyDeviceInfoList(DevInfoSetHandle);
                }

                // Exactly one branch below opens the new set. The menu items are tested in this
                // order and the first checked one wins; if none of the three is checked, the
                // hidden and detached devices mode is used. The mode string goes to the log and
                // the group box caption.
                DevicesViewBuildingModeString = String.Empty;
                Boolean enumerateAllHiddenDevices = false;
                if (showAllDevicesAndDeviceClassesToolStripMenuItem.Checked == true)
                {
                    // Uses the same flags as the all-detected mode. The difference is the loop
                    // below, which creates a class node for every known device class, including
                    // classes that end up with no device.
                    DevInfoSetHandle =
                        DRWin32API.SetupAPI.SetupDiGetClassDevsEx(ref classGuid,
                            0, IntPtr.Zero,
                            DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES,
                            IntPtr.Zero, null, IntPtr.Zero);

                    groupBoxDRDevicesList.Text = "Available System Devices (Display Mode: ALL_DETECTED_DEVICES_AND_DEVICE_CLASSES):";
                    DevicesViewBuildingModeString = "ALL_DETECTED_DEVICES_AND_DEVICE_CLASSES";

                    //unique variable control :
                    enumerateAllHiddenDevices = false;

                    // Each entry of SystemAllEnumeratedDeviceClasses is keyed by a class GUID
                    // string, and its value is shown as the OS class in the node tooltip. Every
                    // key is copied into SystemAttachedEnumeratedDeviceClasses, so in this mode
                    // that map lists all known classes and not only those with devices.
                    foreach (var tmpkeypair in SystemAllEnumeratedDeviceClasses)
                    {
                        String deviceClassName = DRStaticMethods.DeviceOperations.GetDeviceClassNameFromGuid(new Guid(tmpkeypair.Key));

                        if (SystemAttachedEnumeratedDeviceClasses.ContainsKey(tmpkeypair.Key) == false)
                        {
                            SystemAttachedEnumeratedDeviceClasses.Add(tmpkeypair.Key, deviceClassName);
                        }

                        // The ContainsKey check keeps one class node per GUID string. Device nodes
                        // are attached to these nodes after the enumeration loop, by comparing
                        // class GUIDs.
                        if (drTreeViewDRAvailableDevicesTree.Nodes[DRStaticData.WindowsEnvironment.MachineName].Nodes.ContainsKey(tmpkeypair.Key) == false)
                        {
                            TreeNode tnclass = drTreeViewDRAvailableDevicesTree.Nodes[DRStaticData.WindowsEnvironment.MachineName].Nodes.Add(tmpkeypair.Key, 
                                deviceClassName, tmpkeypair.Key, tmpkeypair.Key);

                            // Tag data for the class node, built without device data. IsClassNode
                            // marks it as a class node, which the checked-node copy at the top
                            // relies on to leave it out. Its icon is read from the image list
                            // under the class GUID string.
                            DRDataStructures.DeviceInstanceObject doclass = new DRDataStructures.DeviceInstanceObject(
                                false, new Guid(tmpkeypair.Key), null, "", tmpkeypair.Key, "", 
                                DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS, DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO, DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS);
                            doclass.IsClassNode = true;
                            doclass.DeviceClassName = deviceClassName;
                            doclass.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(doclass.DeviceClassGUID);
                            doclass.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[doclass.DeviceClassGUID.ToString()];
                            tnclass.Tag = doclass;

                            tnclass.ToolTipText = "Device Class: " + deviceClassName
                                + "\nDevice OS Class: " + SystemAllEnumeratedDeviceClasses[tmpkeypair.Key]
                                + "\nGUID: " + tmpkeypair.Key;
                        }

                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                else if (showOnlyPresentDevicesToolStripMenuItem.Checked == true)
                {
                    // DIGCF_PRESENT limits the set to devices that are currently present, and
                    // enumerateAllHiddenDevices stays false, so the loop lists every returned
                    // device without filtering by status.
                    DevInfoSetHandle = 
                        DRWin32API.SetupAPI.SetupDiGetClassDevsEx(ref classGuid,
                            0, IntPtr.Zero,
                            DRWin32API.DeviceInformationSetType.DIGCF_PRESENT | DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES,
                            IntPtr.Zero, null, IntPtr.Zero);

                    groupBoxDRDevicesList.Text = "Available System Devices (Display Mode: ALL_PRESENT_ACTIVE_DEVICES):";
                    DevicesViewBuildingModeString = "ALL_PRESENT_ACTIVE_DEVICES";

                    //unique variable control :
                    enumerateAllHiddenDevices = false;
                }
                else if (showAllDevicesToolStripMenuItem.Checked == true)
                {
                    // Opens the same set as the show-all-classes mode but creates no class nodes
                    // in advance, so only the classes of enumerated devices get nodes.
                    DevInfoSetHandle = 
                        DRWin32API.SetupAPI.SetupDiGetClassDevsEx(ref classGuid,
                            0, IntPtr.Zero,
                            DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES,
                            IntPtr.Zero, null, IntPtr.Zero);

                    groupBoxDRDevicesList.Text = "Available System Devices (Display Mode: ALL_DETECTED_DEVICES):";
                    DevicesViewBuildingModeString = "ALL_DETECTED_DEVICES";

                    //unique variable control :
                    enumerateAllHiddenDevices = false;
                }
                else
                {
                    // Opens devices of all classes, present or not. enumerateAllHiddenDevices then
                    // makes the loop keep only devices for which CM_Get_DevNode_Status_Ex does not
                    // return CR_SUCCESS.
                    DevInfoSetHandle = 
                        DRWin32API.SetupAPI.SetupDiGetClassDevsEx(ref classGuid,
                            0, IntPtr.Zero,
                            DRWin32API.DeviceInformationSetType.DIGCF_ALLCLASSES,
                            IntPtr.Zero, null, IntPtr.Zero);

                    groupBoxDRDevicesList.Text = "Available System Devices (Display Mode: ALL_HIDDEN_DETACHED_DEVICES):";
                    DevicesViewBuildingModeString = "ALL_HIDDEN_DETACHED_DEVICES";

                    //unique variable control :
                    enumerateAllHiddenDevices = true;
                }

                // The handle is copied into static data for other code. The set is destroyed at
                // the start of the next build or in the catch below.
                DRStaticData.HardwareAndDevicesInformation.DevicesInfoSetHandle = DevInfoSetHandle;
                WriteMessageLog("Building Devices Data List and Tree. Mode: " + DevicesViewBuildingModeString);

                //after calling the SetupDiGetClassDevs() procedure we should check the LastWin32Error :
                LastWin32Error = Marshal.GetLastWin32Error();

                // SetupDiGetClassDevsEx returns INVALID_HANDLE_VALUE, -1 as a pointer, on failure.
                // The exception carries the Win32 error text and this method's name, taken from
                // frame 0 of a new StackTrace, and the outer catch handles it.
                if (DevInfoSetHandle.ToInt64() == -1)
                {
                    throw new Exception("CRITICAL: Could not build Devices List (SetupDiGetClassDevs). Reason: " + (new Win32Exception(LastWin32Error)).Message + " Failed in: " + (new StackTrace()).GetFrame(0).GetMethod().Name);
                }

                // Data object for the root node. For a machine named PC1 its instance ID becomes
                // PC1\HTREE\ROOT\0. The selection restore near the end compares against the same
                // string to recognise the root, so the two must change together.
                DRDataStructures.DeviceInstanceObject tmpdng = new DRDataStructures.DeviceInstanceObject(
                    false, DRStaticData.HardwareAndDevicesInformation.DevicesMachineRootGUID, null, 
                    String.Empty, String.Empty, String.Empty, 
                    DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS, DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO, DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS);
                tmpdng.DeviceInstanceID = DRStaticData.WindowsEnvironment.MachineName + "\\HTREE\\ROOT\\0";
                tmpdng.IsRootNode = true;
                tmpdng.DeviceClassName = DRStaticData.WindowsEnvironment.MachineName;
                tmpdng.DeviceFriendlyName = tmpdng.DeviceClassName;
                tmpdng.DeviceName = tmpdng.DeviceClassName;
                // Image index 0 matches the image given to the root node when it was added and the
                // tray menu image set after the loop.
                tmpdng.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[0]; 
                tnroot.Tag = tmpdng;

                // The root tooltip is built from the OS version properties, a newline, and then
                // the user identity properties, each trimmed.
                String osinfo = String.Empty;
                try
                {
                    osinfo += DRStaticMethods.RuntimeOperations.GetObjectProperties(Environment.OSVersion, false, null).Trim() + "\n";

                    // A one-entry map, keyed by a new random GUID and holding the
                    // IdentityReferenceCollection type, is passed as the third argument for the
                    // user identity; the OS version call passes null there.
                    Dictionary<Guid, Type> nl = new Dictionary<Guid, Type>();
                    nl.Add(Guid.NewGuid(), typeof(System.Security.Principal.IdentityReferenceCollection));

                    osinfo += DRStaticMethods.RuntimeOperations.GetObjectProperties(DeviceRemover.Globals.DRDataInstances.UserEnvironment.UserIdentity, false, nl).Trim();
                }
                catch (Exception exp7)
                {
                    // A failure here only shows the exception dialog. The build goes on, and the
                    // root tooltip keeps whatever text was gathered before the failure.
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exp7.ToString() + "\n");

                    DRExceptionForm drex = new DRExceptionForm(this, exp7, new StackTrace(true));
                    drex.ShowDialog();
                }

                tnroot.ToolTipText = osinfo;

                // tnclass is reused for every class node created in the loop. The tmp variables
                // below are likewise overwritten for each device, so each one holds the current
                // device's value.
                TreeNode tnclass = null;

                String tmpClassName = String.Empty;
                String tinstanceid = String.Empty;
                String tmpINFFileName = String.Empty;
                String tmpDeviceManufacturerName = String.Empty;
                String tmpDeviceFriendlyName = String.Empty;
                String tmpPhysicalDeviceObjectName = String.Empty;
                String tmpDeviceEnumeratorType = String.Empty;
                String tmpGenericManufacturerName = String.Empty;
                String tmpDeviceRegistryKey = String.Empty;
                Int32 tmpKnownAddress = 0;
                String tmpDeviceHardwareId = String.Empty;
                String tmpDeviceHardwareLocation = String.Empty;
                String[] tmpDeviceCompatibleIDs = null;
                String[] tmpDeviceHardwareIDs = null;
                String[] tmpDeviceUpperFilters = null;
                String[] tmpDeviceLowerFilters = null;
                Guid tmpDeviceBusTypeGuid = Guid.Empty;
                DRWin32API.DeviceConfigFlags tmpDeviceConfigurationFlags = 0;
                DRWin32API.DeviceCapabilites tmpDeviceCapabilites = 0;
                DRWin32API.DeviceCharacteristics tmpDeviceCharacteristics = 0;
                DRWin32API.DeviceInstallState tmpDeviceInstallState = 0;
                DRWin32API.DeviceRemovalPolicy tmpDeviceRemovalPolicy = 0;
                DRWin32API.DeviceRemovalPolicy tmpDeviceRemovalPolicyHWDefault = 0;
                DRWin32API.DeviceRemovalPolicy tmpDeviceRemovalPolicyOverride = 0;

                DRDataStructures.DeviceINFClassNameAndGuid tmpDeviceINFClassNameAndGuid = null;

                // One dot is written to the console per device, and "... finished!" after the
                // loop.
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLineNoWrap("Progress: ");

                count = 0;
                // SetupDiEnumDeviceInfo returns false once the index passes the last device in the
                // set, which ends the loop. An empty set leaves count at 0 and the views holding
                // only the root and any class nodes created in advance.
                while (DRWin32API.SetupAPI.SetupDiEnumDeviceInfo(DevInfoSetHandle, (UInt32)count, devinfo) == true)                
                {
                    DRWin32API.ConfigurationManagerStatusCodes tmpDNStatus = DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS;

                    // The SPDRP_DEVICEDESC string is kept in tmpDeviceManufacturerName. It becomes
                    // the list item's main text and the name passed to DeviceInstanceObject, while
                    // the SPDRP_MFG value read below goes into the DeviceManufacturerName
                    // property.
                    tmpDeviceManufacturerName = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_DEVICEDESC);
                    tmpDeviceFriendlyName = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_FRIENDLYNAME);

                    DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(".");
                    tmpClassName = DRStaticMethods.DeviceOperations.GetDeviceClassNameFromGuid(devinfo.classGuid);
                    
                    // The instance ID ties the whole build together. It keys
                    // SystemEnumeratedDevicesList and the device tree nodes, and it is what the
                    // list searches and the restore of checks and selection after the loop match
                    // on.
                    tinstanceid = DRStaticMethods.DeviceOperations.GetDeviceInstanceID(ref devinfo);

                    tmpPhysicalDeviceObjectName = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_PHYSICAL_DEVICE_OBJECT_NAME);
                    tmpDeviceEnumeratorType = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_ENUMERATOR_NAME);
                    tmpGenericManufacturerName = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_MFG);

                    //since the MS devices (GUID: 8ecc055d-047f-11d1-a537-0000f8753ed1) will always return the value NON SPECIFIED, for the REGISTRY KEY DRIVER NAME, we will need to get the actual driver name from its GUID and name looking :

                    ServiceController tmpLegacyDriverKey = null;
                    // Guid.ToString() produces lowercase hyphenated text, so this string
                    // comparison matches the lowercase class GUID shown. For that class, and for
                    // devices with no SPDRP_DRIVER value, the key is looked up by device
                    // description and instance ID, and tmpLegacyDriverKey is passed by reference
                    // to that lookup.
                    if (devinfo.classGuid.ToString() == "8ecc055d-047f-11d1-a537-0000f8753ed1")
                    {                        
                        tmpDeviceRegistryKey = DRStaticMethods.DeviceOperations.GetLegacyDriverRegistryNameByDriverName(tmpDeviceManufacturerName, tinstanceid, ref tmpLegacyDriverKey);
                    }
                    else
                    {
                        String DriverName = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_DRIVER);
                        if (!String.IsNullOrEmpty(DriverName))
                        {
                            // For an SPDRP_DRIVER value of {class}\0003 the key becomes
                            // HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Class\{class}\0003,
                            // because Path.DirectorySeparatorChar is a backslash on Windows.
                            tmpDeviceRegistryKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Class" + System.IO.Path.DirectorySeparatorChar + DriverName;
                        }
                        else
                        {
                            tmpDeviceRegistryKey = DRStaticMethods.DeviceOperations.GetLegacyDriverRegistryNameByDriverName(tmpDeviceManufacturerName, tinstanceid, ref tmpLegacyDriverKey);
                        }
                    }
                    
                    tmpDeviceHardwareId = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_HARDWAREID);
                    tmpDeviceHardwareLocation = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_LOCATION_INFORMATION);

                    // The InfPath value is read from the driver key after the hive root is
                    // stripped from the path. The INF name then yields a class name and GUID,
                    // whose ClassName and ClassGuid are read below without a null check.
                    tmpINFFileName = DRStaticMethods.DeviceOperations.GetDeviceINFFileNameFromRegistry(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(tmpDeviceRegistryKey), new String[] { "InfPath" });
                    tmpDeviceINFClassNameAndGuid = DRStaticMethods.DeviceOperations.GetDeviceINFClassNameAndGuid(tmpINFFileName);

                    // Convert.ToInt32 turns a null object into 0. A device without this DWORD
                    // property therefore gets address 0, and the flag and state casts below get
                    // the zero value of their enums in the same way.
                    tmpKnownAddress = Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_ADDRESS, DRWin32API.RegDataType.DWordLittleEndian, null));

                    // Multi-string properties are cast to String[]. They are stored as arrays on
                    // the device objects and passed to ReturnStringFromStringArray with ";" for
                    // the list columns.
                    tmpDeviceHardwareIDs = (String[])(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_HARDWAREID, DRWin32API.RegDataType.MultiString, null));
                    tmpDeviceCompatibleIDs = (String[])(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_COMPATIBLEIDS, DRWin32API.RegDataType.MultiString, null));
                    tmpDeviceUpperFilters = (String[])(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_UPPERFILTERS, DRWin32API.RegDataType.MultiString, null));
                    tmpDeviceLowerFilters = (String[])(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_LOWERFILTERS, DRWin32API.RegDataType.MultiString, null));
                    // The binary property is read with Guid as the target type, and the returned
                    // object is unboxed to Guid.
                    tmpDeviceBusTypeGuid = (Guid)(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_BUSTYPEGUID, DRWin32API.RegDataType.Binary, typeof(Guid)));
                    tmpDeviceConfigurationFlags = (DRWin32API.DeviceConfigFlags)Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_CONFIGFLAGS, DRWin32API.RegDataType.DWordLittleEndian, null));
                    tmpDeviceCapabilites = (DRWin32API.DeviceCapabilites)Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_CAPABILITIES, DRWin32API.RegDataType.DWordLittleEndian, null));
                    tmpDeviceCharacteristics = (DRWin32API.DeviceCharacteristics)Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_CHARACTERISTICS, DRWin32API.RegDataType.DWordLittleEndian, null));
                    tmpDeviceInstallState = (DRWin32API.DeviceInstallState)Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_INSTALL_STATE, DRWin32API.RegDataType.DWordLittleEndian, null));

                    // The current removal policy, its hardware default and its override are read
                    // separately, and each fills its own column and device property.
                    tmpDeviceRemovalPolicy = (DRWin32API.DeviceRemovalPolicy)Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_REMOVAL_POLICY, DRWin32API.RegDataType.DWordLittleEndian, null));
                    tmpDeviceRemovalPolicyHWDefault = (DRWin32API.DeviceRemovalPolicy)Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_REMOVAL_POLICY_HW_DEFAULT, DRWin32API.RegDataType.DWordLittleEndian, null));
                    tmpDeviceRemovalPolicyOverride = (DRWin32API.DeviceRemovalPolicy)Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(DevInfoSetHandle, devinfo, DRWin32API.DeviceRegistryProperties.SPDRP_REMOVAL_POLICY_OVERRIDE, DRWin32API.RegDataType.DWordLittleEndian, null));

                    DRWin32API.DeviceInstanceStatusFlags tmpDeviceNodeStatus = DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO;
                    DRWin32API.DeviceInstanceProblems tmpnodeproblem = DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS;

                    String tnstatus = String.Empty;

                    // The working form shows the current device's description and class image
                    // while the loop runs.
                    if (drdrwf != null && drdrwf.Visible == true)
                    {
                        drdrwf.ProgressBarMessage = "Device: " + tmpDeviceManufacturerName;

                        try
                        {
                            // The class GUID string is the image key. If the lookup throws, the
                            // question-mark system icon is shown instead.
                            drdrwf.ProgressImage = imageListDRDeviceClassImages.Images[devinfo.classGuid.ToString()];
                        }
                        catch (Exception expimgl)
                        {
                            drdrwf.ProgressImage = System.Drawing.SystemIcons.Question.ToBitmap();
                        }
                    }

                    if (drSplashForm != null && drSplashForm.Visible == true)
                    {
                        // Every exception from updating the splash form is swallowed here, so the
                        // splash screen never stops the enumeration.
                        try
                        {
                            drSplashForm.ExtraProgressMessage = "Device: " + tmpDeviceManufacturerName;

                            try
                            {
                                drSplashForm.ExtraProgressImage = imageListDRDeviceClassImages.Images[devinfo.classGuid.ToString()];
                            }
                            catch (Exception expimgl)
                            {
                                drSplashForm.ExtraProgressImage = System.Drawing.SystemIcons.Question.ToBitmap();
                            }
                        }
                        catch (Exception exps)
                        {
                        }                        
                    }

                    // This first status query runs for every device in every mode. In the
                    // hidden-devices mode its result alone decides whether the device is listed.
                    tmpDNStatus = DRWin32API.SetupAPI.CM_Get_DevNode_Status_Ex(ref tmpDeviceNodeStatus, ref tmpnodeproblem, devinfo.devInst, 0, DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle);//CR_SUCCESS
                    System.Windows.Forms.Application.DoEvents();

                    // In the hidden mode, devices whose status query returns CR_SUCCESS go to the
                    // empty else branch and do not appear anywhere: not in the list, not in the
                    // tree and not in SystemEnumeratedDevicesList.
                    if (enumerateAllHiddenDevices == true)
                    {
                        //if the current device is not attached, then add it, otherwise drop it :
                        if (tmpDNStatus != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                        {
                            ListViewItem lvi = null;
                            // A device without a description is listed under UnknownDeviceString,
                            // and because the variable itself is replaced, that string also goes
                            // into the device objects and the class node data below.
                            if (!String.IsNullOrEmpty(tmpDeviceManufacturerName))
                            {
                                lvi = drListViewDRAvailableDevicesList.Items.Add(tmpDeviceManufacturerName);
                            }
                            else
                            {
                                tmpDeviceManufacturerName = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceString;
                                lvi = drListViewDRAvailableDevicesList.Items.Add(tmpDeviceManufacturerName);
                            }

                            // Status is queried a second time, and this value, not the first one,
                            // fills the status columns and the device objects.
                            tmpDNStatus = DRWin32API.SetupAPI.CM_Get_DevNode_Status_Ex(ref tmpDeviceNodeStatus, ref tmpnodeproblem, devinfo.devInst, 0, DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle);

                            // Subitems are named so they can be read back by name, as
                            // DEVICE_STATUS is below. Their order must follow the list view's
                            // column order, because the tooltip loop reads SubItems by column
                            // index and throws if the list has more columns than the item has
                            // subitems.
                            lvi.Name = "DEVICE_NAME";                            
                            lvi.SubItems.Add(tmpDeviceFriendlyName).Name = "DEVICE_FRIENDLY_NAME";
                            lvi.SubItems.Add(tmpClassName).Name = "DEVICE_CLASS_NAME";
                            lvi.SubItems.Add(DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid)).Name = "DEVICE_CLASS_OS_NAME";
                            lvi.SubItems.Add(devinfo.classGuid.ToString()).Name = "DEVICE_CLASS_GUID";
                            lvi.SubItems.Add(tmpDeviceEnumeratorType).Name = "DEVICE_ENUMERATOR_NAME";
                            lvi.SubItems.Add(tmpPhysicalDeviceObjectName).Name = "DEVICE_PDO_NAME";
                            lvi.SubItems.Add(tinstanceid).Name = "DEVICE_INSTANCE_ID";
                            lvi.SubItems.Add(tmpDeviceHardwareId).Name = "DEVICE_HARDWARE_ID";
                            lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(tmpDeviceHardwareIDs, ";")).Name = "DEVICE_HARDWARE_IDS";
                            lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(tmpDeviceCompatibleIDs, ";")).Name = "DEVICE_COMPATIBLE_IDS";
                            lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(tmpDeviceUpperFilters, ";")).Name = "DEVICE_UPPER_FILTER";
                            lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(tmpDeviceLowerFilters, ";")).Name = "DEVICE_LOWER_FILTER";
                            lvi.SubItems.Add(tmpDeviceConfigurationFlags.ToString()).Name = "DEVICE_CONFIGURATION_FLAGS";
                            lvi.SubItems.Add(tmpDeviceCapabilites.ToString()).Name = "DEVICE_CAPABILITIES_FLAGS";
                            lvi.SubItems.Add(tmpDeviceCharacteristics.ToString()).Name = "DEVICE_CHARACTERISTICS_FLAGS";
                            lvi.SubItems.Add(tmpDeviceRegistryKey).Name = "DEVICE_REGISTRY_KEY";
                            lvi.SubItems.Add(tmpKnownAddress.ToString()).Name = "DEVICE_ADDRESS";
                            lvi.SubItems.Add(tmpDeviceHardwareLocation).Name = "DEVICE_HARDWARE_LOCATION";
                            lvi.SubItems.Add(tmpGenericManufacturerName).Name = "DEVICE_MANUFACTURER";
                            lvi.SubItems.Add(tmpINFFileName).Name = "DEVICE_INF_FILE";
                            lvi.SubItems.Add(tmpDeviceINFClassNameAndGuid.ClassName).Name = "DEVICE_INF_FILE_CLASS_NAME";
                            lvi.SubItems.Add(tmpDeviceINFClassNameAndGuid.ClassGuid.ToString()).Name = "DEVICE_INF_FILE_CLASS_GUID";
                            lvi.SubItems.Add(DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString).Name = "DEVICE_HARDWARE_PROFILE";
                            lvi.SubItems.Add(tmpDNStatus.ToString()).Name = "DEVICE_NODE_STATUS";
                            lvi.SubItems.Add(tmpDeviceNodeStatus.ToString()).Name = "DEVICE_PROBLEM_STATUS";
                            lvi.SubItems.Add(tmpnodeproblem.ToString()).Name = "DEVICE_PROBLEM_NUMBER";

                            // An empty class GUID and the unknown-device GUID both use the
                            // unknown-device image, and the same ImageKey is used later to look up
                            // the device objects' icon.
                            if (devinfo.classGuid == Guid.Empty || devinfo.classGuid == DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID)
                            {
                                lvi.ImageKey = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString();
                            }
                            else
                            {
                                lvi.ImageKey = devinfo.classGuid.ToString();
                            }

                            // Status text rules: CR_SUCCESS with problem 0 gives
                            // DEVICE_UP_AND_RUNNING; CR_SUCCESS with a problem gives
                            // DEVICE_HAS_PROBLEM plus the problem name; CR_DEVICE_NOT_THERE or
                            // CR_NO_SUCH_DEVNODE gives DEVICE_PROBABLY_NOT_ATTACHED; any other
                            // code is shown by its enum name. The text is kept in tnstatus for
                            // DeviceStatusMessage.
                            if (tmpDNStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                            {
                                if (tmpnodeproblem == 0)
                                {
                                    lvi.SubItems.Add("DEVICE_UP_AND_RUNNING").Name = "DEVICE_STATUS";
                                    tnstatus = lvi.SubItems["DEVICE_STATUS"].Text;
                                }
                                else
                                {
                                    // In this branch the problem text is "DEVICE_HAS_PROBLEM: "
                                    // followed only by the enum name. The branch for the other
                                    // modes also includes the numeric code.
                                    lvi.SubItems.Add("DEVICE_HAS_PROBLEM: " + tmpnodeproblem.ToString()).Name = "DEVICE_STATUS";
                                    tnstatus = lvi.SubItems["DEVICE_STATUS"].Text;
                                }
                            }
                            else
                            {
                                if (tmpDNStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_DEVICE_NOT_THERE || tmpDNStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE)
                                {
                                    lvi.SubItems.Add("DEVICE_PROBABLY_NOT_ATTACHED").Name = "DEVICE_STATUS";
                                    tnstatus = lvi.SubItems["DEVICE_STATUS"].Text;
                                }
                                else
                                {
                                    lvi.SubItems.Add(tmpDNStatus.ToString()).Name = "DEVICE_STATUS";
                                    tnstatus = lvi.SubItems["DEVICE_STATUS"].Text;
                                }
                            }

                            lvi.SubItems.Add(tmpDeviceInstallState.ToString()).Name = "DEVICE_NODE_INSTALL_STATUS";

                            lvi.SubItems.Add(tmpDeviceRemovalPolicy.ToString()).Name = "DEVICE_REMOVAL_POLICY";
                            lvi.SubItems.Add(tmpDeviceRemovalPolicyHWDefault.ToString()).Name = "DEVICE_REMOVAL_POLICY_HW_DEFAULT";
                            lvi.SubItems.Add(tmpDeviceRemovalPolicyOverride.ToString()).Name = "DEVICE_REMOVAL_POLICY_OVERRIDE";

                            lvi.SubItems.Add(tmpDeviceBusTypeGuid.ToString()).Name = "DEVICE_BUS_TYPE_GUID";

                            String tmpSubItemsText = String.Empty;
                            // Tooltip example: with columns Name, Class and ID and an empty Class
                            // subitem, the result is "Name: X\nClass: N/A\nID: Y". Each value
                            // first goes through CropStringToLimit with 50 and " ...", blank
                            // values become N/A, and the last column gets no trailing newline.
                            for (Int32 subitemi = 0; subitemi < drListViewDRAvailableDevicesList.Columns.Count; subitemi++)
                            {
                                String tmpItemText = DRStaticMethods.BinaryDataOperations.CropStringToLimit(lvi.SubItems[subitemi].Text, 50, " ...");
                                if (tmpItemText.Trim().Length == 0)
                                {
                                    tmpItemText = "N/A";
                                }

                                tmpSubItemsText += drListViewDRAvailableDevicesList.Columns[subitemi].Text + ": " +
                                    tmpItemText;

                                if (subitemi != drListViewDRAvailableDevicesList.Columns.Count - 1)
                                {
                                    tmpSubItemsText += "\n";
                                }

                                System.Windows.Forms.Application.DoEvents();
                            }

                            lvi.ToolTipText = tmpSubItemsText.Trim();

                            // Two objects are built from the same values. o becomes this list
                            // item's Tag. tmpbo is created only for the first occurrence of an
                            // instance ID, is stored in SystemEnumeratedDevicesList, and later
                            // becomes a tree node's Tag. Because they are separate objects, a
                            // change made through the list item does not reach the tree node's
                            // object.
                            DRDataStructures.DeviceInstanceObject o = new DRDataStructures.DeviceInstanceObject(true, devinfo.classGuid, devinfo, tinstanceid, tmpDeviceManufacturerName, tmpDeviceFriendlyName, tmpDNStatus, tmpDeviceNodeStatus, tmpnodeproblem);
                            o.DeviceManufacturerName = tmpGenericManufacturerName;
                            o.DevicePhysicalDeviceObjectName = tmpPhysicalDeviceObjectName;
                            o.DeviceEnumeratorType = tmpDeviceEnumeratorType;
                            o.DeviceStatusMessage = tnstatus;
                            o.DeviceRegistryKey = tmpDeviceRegistryKey;
                            o.DeviceClassName = tmpClassName;
                            o.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid);
                            o.DeviceHardwareId = tmpDeviceHardwareId;
                            o.DeviceHardwareLocation = tmpDeviceHardwareLocation;
                            o.DeviceCompatibleIDs = tmpDeviceCompatibleIDs;
                            o.DeviceHardwareIDs = tmpDeviceHardwareIDs;
                            o.DeviceLowerFilters = tmpDeviceLowerFilters;
                            o.DeviceUpperFilters = tmpDeviceUpperFilters;
                            o.DeviceConfigurationFlags = tmpDeviceConfigurationFlags;
                            o.DeviceCapabilityFlags = tmpDeviceCapabilites;
                            o.DeviceCharacteristicsFlags = tmpDeviceCharacteristics;
                            o.DeviceInstallState = tmpDeviceInstallState;
                            o.DeviceRemovalPolicy = tmpDeviceRemovalPolicy;
                            o.DeviceRemovalPolicyHWDefault = tmpDeviceRemovalPolicyHWDefault;
                            o.DeviceRemovalPolicyOverride = tmpDeviceRemovalPolicyOverride;
                            o.DeviceAddress = tmpKnownAddress;
                            o.DeviceDriverINFFile = tmpINFFileName;
                            o.DeviceDriverINFFileClassName = tmpDeviceINFClassNameAndGuid.ClassName;
                            o.DeviceDriverINFFileClassGuid = tmpDeviceINFClassNameAndGuid.ClassGuid;
                            o.DeviceBusTypeGuid = tmpDeviceBusTypeGuid;

                            // The icon is looked up by the item's ImageKey, so devices of an empty
                            // or unknown class get the unknown-device image.
                            o.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[lvi.ImageKey];
                            o.CurrentDeviceHardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;
                            lvi.Tag = o;

                            // Only the first device returned with a given instance ID is stored. A
                            // later duplicate still gets a list item but no second entry, and so
                            // no second tree node.
                            if (SystemEnumeratedDevicesList.ContainsKey(tinstanceid) == false)
                            {
                                DRDataStructures.DeviceInstanceObject tmpbo = new DRDataStructures.DeviceInstanceObject(true, devinfo.classGuid, devinfo, tinstanceid, tmpDeviceManufacturerName, tmpDeviceFriendlyName, tmpDNStatus, tmpDeviceNodeStatus, tmpnodeproblem);
                                tmpbo.DeviceManufacturerName = tmpGenericManufacturerName;
                                tmpbo.DevicePhysicalDeviceObjectName = tmpPhysicalDeviceObjectName;
                                tmpbo.DeviceEnumeratorType = tmpDeviceEnumeratorType;
                                tmpbo.DeviceStatusMessage = tnstatus;
                                tmpbo.DeviceRegistryKey = tmpDeviceRegistryKey;
                                tmpbo.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid);
                                tmpbo.DeviceClassName = tmpClassName;
                                tmpbo.DeviceHardwareId = tmpDeviceHardwareId;
                                tmpbo.DeviceHardwareLocation = tmpDeviceHardwareLocation;
                                tmpbo.DeviceCompatibleIDs = tmpDeviceCompatibleIDs;
                                tmpbo.DeviceHardwareIDs = tmpDeviceHardwareIDs;
                                tmpbo.DeviceLowerFilters = tmpDeviceLowerFilters;
                                tmpbo.DeviceUpperFilters = tmpDeviceUpperFilters;
                                tmpbo.DeviceConfigurationFlags = tmpDeviceConfigurationFlags;
                                tmpbo.DeviceCapabilityFlags = tmpDeviceCapabilites;
                                tmpbo.DeviceCharacteristicsFlags = tmpDeviceCharacteristics;
                                tmpbo.DeviceInstallState = tmpDeviceInstallState;
                                tmpbo.DeviceRemovalPolicy = tmpDeviceRemovalPolicy;
                                tmpbo.DeviceRemovalPolicyHWDefault = tmpDeviceRemovalPolicyHWDefault;
                                tmpbo.DeviceRemovalPolicyOverride = tmpDeviceRemovalPolicyOverride;
                                tmpbo.DeviceAddress = tmpKnownAddress;
                                tmpbo.DeviceDriverINFFile = tmpINFFileName;
                                tmpbo.DeviceDriverINFFileClassName = tmpDeviceINFClassNameAndGuid.ClassName;
                                tmpbo.DeviceDriverINFFileClassGuid = tmpDeviceINFClassNameAndGuid.ClassGuid;
                                tmpbo.DeviceBusTypeGuid = tmpDeviceBusTypeGuid;

                                tmpbo.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[lvi.ImageKey];
                                tmpbo.CurrentDeviceHardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;
                                SystemEnumeratedDevicesList.Add(tinstanceid, tmpbo);
                            }

                            // The class name recorded is the one resolved for the first device met
                            // in that class.
                            if (SystemAttachedEnumeratedDeviceClasses.ContainsKey(devinfo.classGuid.ToString()) == false)
                            {
                                SystemAttachedEnumeratedDeviceClasses.Add(devinfo.classGuid.ToString(), tmpClassName);
                            }

                            // A device with an empty class GUID gets a class node keyed by the
                            // unknown-device GUID, not by its own GUID. This check therefore never
                            // finds that node for an empty class, and the inner check below is
                            // what prevents a second unknown node.
                            if (tnroot.Nodes.ContainsKey(devinfo.classGuid.ToString()) == false)
                            {
                                DRDataStructures.DeviceInstanceObject tmpdnc = null;

                                if (devinfo.classGuid == Guid.Empty)
                                {
                                    if (tnroot.Nodes.ContainsKey(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString()) == false)
                                    {
                                        tmpdnc = new DRDataStructures.DeviceInstanceObject(
                                            false, DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID, null, 
                                            String.Empty, tmpDeviceManufacturerName, String.Empty, 
                                            DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS, DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO, DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS);

                                        // The key and both image keys are the unknown-device GUID
                                        // string, and the label is the class name resolved for the
                                        // empty GUID.
                                        tnclass = tnroot.Nodes.Add(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString(), 
                                            tmpClassName, DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString(), 
                                            DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString());

                                        tnclass.ToolTipText = "Device Class: " + tmpClassName
                                            + "\nDevice OS Class: " + DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID)
                                            + "\nGUID: " + DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString();

                                        tmpdnc.IsClassNode = true;
                                        tmpdnc.DeviceClassName = tmpClassName;
                                        tmpdnc.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID);
                                        tmpdnc.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString()];
                                        tmpdnc.CurrentDeviceHardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;
                                        tnclass.Tag = tmpdnc;
                                    }
                                }
                                else
                                {
                                    tmpdnc = new DRDataStructures.DeviceInstanceObject(
                                        false, devinfo.classGuid, null, 
                                        String.Empty, tmpDeviceManufacturerName, String.Empty,
                                        DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS, DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO, DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS);

                                    // Class nodes are keyed and imaged by the class GUID string.
                                    // That is the key ContainsKey tests above, and the GUID the
                                    // tree-filling loop after the enumeration compares against.
                                    tnclass = tnroot.Nodes.Add(devinfo.classGuid.ToString(), tmpClassName, devinfo.classGuid.ToString(), devinfo.classGuid.ToString());

                                    tnclass.ToolTipText = "Device Class: " + tmpClassName
                                        + "\nDevice OS Class: " + DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid)
                                        + "\nGUID: " + devinfo.classGuid.ToString();

                                    tmpdnc.IsClassNode = true;
                                    tmpdnc.DeviceClassName = tmpClassName;
                                    tmpdnc.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[devinfo.classGuid.ToString()];
                                    tmpdnc.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid);
                                    tmpdnc.CurrentDeviceHardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;
                                    tnclass.Tag = tmpdnc;
                                }
                            }
                        }
                        else
                        {
                            //skip adding the device to the list because it is currently attached
                        }
                    }
                    else
                    {
                        // In the other three modes every enumerated device is listed, whatever its
                        // status. The steps mirror the hidden branch except for the problem text
                        // format.
                        ListViewItem lvi = null;
                        if (!String.IsNullOrEmpty(tmpDeviceManufacturerName))
                        {
                            lvi = drListViewDRAvailableDevicesList.Items.Add(tmpDeviceManufacturerName);
                        }
                        else
                        {
                            tmpDeviceManufacturerName = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceString;
                            lvi = drListViewDRAvailableDevicesList.Items.Add(tmpDeviceManufacturerName);                            
                        }

                        // Here too the second status query is the one shown and stored.
                        tmpDNStatus = DRWin32API.SetupAPI.CM_Get_DevNode_Status_Ex(ref tmpDeviceNodeStatus, ref tmpnodeproblem, devinfo.devInst, 0, DRStaticData.HardwareAndDevicesInformation.DevicesMachineHandle);

                        lvi.Name = "DEVICE_NAME";
                        lvi.SubItems.Add(tmpDeviceFriendlyName).Name = "DEVICE_FRIENDLY_NAME";
                        lvi.SubItems.Add(tmpClassName).Name = "DEVICE_CLASS_NAME";
                        lvi.SubItems.Add(DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid)).Name = "DEVICE_CLASS_OS_NAME";
                        lvi.SubItems.Add(devinfo.classGuid.ToString()).Name = "DEVICE_CLASS_GUID";
                        lvi.SubItems.Add(tmpDeviceEnumeratorType).Name = "DEVICE_ENUMERATOR_NAME";
                        lvi.SubItems.Add(tmpPhysicalDeviceObjectName).Name = "DEVICE_PDO_NAME";
                        lvi.SubItems.Add(tinstanceid).Name = "DEVICE_INSTANCE_ID";
                        lvi.SubItems.Add(tmpDeviceHardwareId).Name = "DEVICE_HARDWARE_ID";
                        lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(tmpDeviceHardwareIDs, ";")).Name = "DEVICE_HARDWARE_IDS";
                        lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(tmpDeviceCompatibleIDs, ";")).Name = "DEVICE_COMPATIBLE_IDS";
                        lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(tmpDeviceUpperFilters, ";")).Name = "DEVICE_UPPER_FILTER";
                        lvi.SubItems.Add(DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(tmpDeviceLowerFilters, ";")).Name = "DEVICE_LOWER_FILTER";
                        lvi.SubItems.Add(tmpDeviceConfigurationFlags.ToString()).Name = "DEVICE_CONFIGURATION_FLAGS";
                        lvi.SubItems.Add(tmpDeviceCapabilites.ToString()).Name = "DEVICE_CAPABILITIES_FLAGS";
                        lvi.SubItems.Add(tmpDeviceCharacteristics.ToString()).Name = "DEVICE_CHARACTERISTICS_FLAGS";
                        lvi.SubItems.Add(tmpDeviceRegistryKey).Name = "DEVICE_REGISTRY_KEY";
                        lvi.SubItems.Add(tmpKnownAddress.ToString()).Name = "DEVICE_ADDRESS";
                        lvi.SubItems.Add(tmpDeviceHardwareLocation).Name = "DEVICE_HARDWARE_LOCATION";
                        lvi.SubItems.Add(tmpGenericManufacturerName).Name = "DEVICE_MANUFACTURER";
                        lvi.SubItems.Add(tmpINFFileName).Name = "DEVICE_INF_FILE";
                        lvi.SubItems.Add(tmpDeviceINFClassNameAndGuid.ClassName).Name = "DEVICE_INF_FILE_CLASS_NAME";
                        lvi.SubItems.Add(tmpDeviceINFClassNameAndGuid.ClassGuid.ToString()).Name = "DEVICE_INF_FILE_CLASS_GUID";
                        lvi.SubItems.Add(DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString).Name = "DEVICE_HARDWARE_PROFILE";
                        lvi.SubItems.Add(tmpDNStatus.ToString()).Name = "DEVICE_NODE_STATUS";
                        lvi.SubItems.Add(tmpDeviceNodeStatus.ToString()).Name = "DEVICE_PROBLEM_STATUS";
                        lvi.SubItems.Add(tmpnodeproblem.ToString()).Name = "DEVICE_PROBLEM_NUMBER";

                        if (devinfo.classGuid == Guid.Empty || devinfo.classGuid == DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID)
                        {
                            lvi.ImageKey = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString();
                        }
                        else
                        {
                            lvi.ImageKey = devinfo.classGuid.ToString();
                        }

                        if (tmpDNStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                        {
                            if (tmpnodeproblem == 0)
                            {
                                lvi.SubItems.Add("DEVICE_UP_AND_RUNNING").Name = "DEVICE_STATUS";
                                tnstatus = lvi.SubItems["DEVICE_STATUS"].Text;
                            }
                            else
                            {
                                // The subitem is added empty and then filled through its name. A
                                // problem value n becomes "DEVICE_HAS_PROBLEM (Code: n): "
                                // followed by the enum name.
                                lvi.SubItems.Add("").Name = "DEVICE_STATUS";
                                lvi.SubItems["DEVICE_STATUS"].Text = "DEVICE_HAS_PROBLEM (Code: " + Convert.ToInt32(tmpnodeproblem) + "): " + tmpnodeproblem.ToString();
                                tnstatus = lvi.SubItems["DEVICE_STATUS"].Text;
                            }
                        }
                        else
                        {
                            if (tmpDNStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_DEVICE_NOT_THERE || tmpDNStatus == DRWin32API.ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE)
                            {
                                lvi.SubItems.Add("DEVICE_PROBABLY_NOT_ATTACHED").Name = "DEVICE_STATUS";
                                tnstatus = lvi.SubItems["DEVICE_STATUS"].Text;
                            }
                            else
                            {
                                lvi.SubItems.Add(tmpDNStatus.ToString()).Name = "DEVICE_STATUS";
                                tnstatus = lvi.SubItems["DEVICE_STATUS"].Text;
                            }
                        }

                        lvi.SubItems.Add(tmpDeviceInstallState.ToString()).Name = "DEVICE_NODE_INSTALL_STATUS";

                        lvi.SubItems.Add(tmpDeviceRemovalPolicy.ToString()).Name = "DEVICE_REMOVAL_POLICY";
                        lvi.SubItems.Add(tmpDeviceRemovalPolicyHWDefault.ToString()).Name = "DEVICE_REMOVAL_POLICY_HW_DEFAULT";
                        lvi.SubItems.Add(tmpDeviceRemovalPolicyOverride.ToString()).Name = "DEVICE_REMOVAL_POLICY_OVERRIDE";

                        lvi.SubItems.Add(tmpDeviceBusTypeGuid.ToString()).Name = "DEVICE_BUS_TYPE_GUID";

                        String tmpSubItemsText = String.Empty;
                        // Builds the same column-by-column tooltip as the hidden branch, with
                        // cropping and N/A for blank values.
                        for (Int32 subitemi = 0; subitemi < drListViewDRAvailableDevicesList.Columns.Count; subitemi++)
                        {
                            String tmpItemText = DRStaticMethods.BinaryDataOperations.CropStringToLimit(lvi.SubItems[subitemi].Text, 50, " ...");
                            if (tmpItemText.Trim().Length == 0)
                            {
                                tmpItemText = "N/A";
                            }

                            tmpSubItemsText += drListViewDRAvailableDevicesList.Columns[subitemi].Text + ": " +
                                tmpItemText;

                            if (subitemi != drListViewDRAvailableDevicesList.Columns.Count - 1)
                            {
                                tmpSubItemsText += "\n";
                            }

                            System.Windows.Forms.Application.DoEvents();
                        }

                        lvi.ToolTipText = tmpSubItemsText.Trim();

                        // As in the hidden branch, o tags the list item, and only the tmpbo
                        // created below for a new instance ID is used by the tree.
                        DRDataStructures.DeviceInstanceObject o = new DRDataStructures.DeviceInstanceObject(true, devinfo.classGuid, devinfo, tinstanceid, tmpDeviceManufacturerName, tmpDeviceFriendlyName, tmpDNStatus, tmpDeviceNodeStatus, tmpnodeproblem);
                        o.DeviceManufacturerName = tmpGenericManufacturerName;
                        o.DevicePhysicalDeviceObjectName = tmpPhysicalDeviceObjectName;
                        o.DeviceEnumeratorType = tmpDeviceEnumeratorType;
                        o.DeviceStatusMessage = tnstatus;
                        o.DeviceRegistryKey = tmpDeviceRegistryKey;
                        o.DeviceClassName = tmpClassName;
                        o.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid);
                        o.DeviceHardwareId = tmpDeviceHardwareId;
                        o.DeviceHardwareLocation = tmpDeviceHardwareLocation;
                        o.DeviceCompatibleIDs = tmpDeviceCompatibleIDs;
                        o.DeviceHardwareIDs = tmpDeviceHardwareIDs;
                        o.DeviceLowerFilters = tmpDeviceLowerFilters;
                        o.DeviceUpperFilters = tmpDeviceUpperFilters;
                        o.DeviceConfigurationFlags = tmpDeviceConfigurationFlags;
                        o.DeviceCapabilityFlags = tmpDeviceCapabilites;
                        o.DeviceCharacteristicsFlags = tmpDeviceCharacteristics;
                        o.DeviceInstallState = tmpDeviceInstallState;
                        o.DeviceRemovalPolicy = tmpDeviceRemovalPolicy;
                        o.DeviceRemovalPolicyHWDefault = tmpDeviceRemovalPolicyHWDefault;
                        o.DeviceRemovalPolicyOverride = tmpDeviceRemovalPolicyOverride;
                        o.DeviceAddress = tmpKnownAddress;
                        o.DeviceDriverINFFile = tmpINFFileName;
                        o.DeviceDriverINFFileClassName = tmpDeviceINFClassNameAndGuid.ClassName;
                        o.DeviceDriverINFFileClassGuid = tmpDeviceINFClassNameAndGuid.ClassGuid;
                        o.DeviceBusTypeGuid = tmpDeviceBusTypeGuid;

                        o.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[lvi.ImageKey];
                        o.CurrentDeviceHardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;
                        lvi.Tag = o;

                        if (SystemEnumeratedDevicesList.ContainsKey(tinstanceid) == false)
                        {
                            DRDataStructures.DeviceInstanceObject tmpbo = new DRDataStructures.DeviceInstanceObject(true, devinfo.classGuid, devinfo, tinstanceid, tmpDeviceManufacturerName, tmpDeviceFriendlyName, tmpDNStatus, tmpDeviceNodeStatus, tmpnodeproblem);
                            tmpbo.DeviceManufacturerName = tmpGenericManufacturerName;
                            tmpbo.DevicePhysicalDeviceObjectName = tmpPhysicalDeviceObjectName;
                            tmpbo.DeviceEnumeratorType = tmpDeviceEnumeratorType;
                            tmpbo.DeviceStatusMessage = tnstatus;
                            tmpbo.DeviceRegistryKey = tmpDeviceRegistryKey;
                            tmpbo.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid);
                            tmpbo.DeviceClassName = tmpClassName;
                            tmpbo.DeviceHardwareId = tmpDeviceHardwareId;
                            tmpbo.DeviceHardwareLocation = tmpDeviceHardwareLocation;
                            tmpbo.DeviceCompatibleIDs = tmpDeviceCompatibleIDs;
                            tmpbo.DeviceHardwareIDs = tmpDeviceHardwareIDs;
                            tmpbo.DeviceLowerFilters = tmpDeviceLowerFilters;
                            tmpbo.DeviceUpperFilters = tmpDeviceUpperFilters;
                            tmpbo.DeviceConfigurationFlags = tmpDeviceConfigurationFlags;
                            tmpbo.DeviceCapabilityFlags = tmpDeviceCapabilites;
                            tmpbo.DeviceCharacteristicsFlags = tmpDeviceCharacteristics;
                            tmpbo.DeviceInstallState = tmpDeviceInstallState;
                            tmpbo.DeviceRemovalPolicy = tmpDeviceRemovalPolicy;
                            tmpbo.DeviceRemovalPolicyHWDefault = tmpDeviceRemovalPolicyHWDefault;
                            tmpbo.DeviceRemovalPolicyOverride = tmpDeviceRemovalPolicyOverride;
                            tmpbo.DeviceAddress = tmpKnownAddress;
                            tmpbo.DeviceDriverINFFile = tmpINFFileName;
                            tmpbo.DeviceDriverINFFileClassName = tmpDeviceINFClassNameAndGuid.ClassName;
                            tmpbo.DeviceDriverINFFileClassGuid = tmpDeviceINFClassNameAndGuid.ClassGuid;
                            tmpbo.DeviceBusTypeGuid = tmpDeviceBusTypeGuid;

                            tmpbo.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[lvi.ImageKey];
                            tmpbo.CurrentDeviceHardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;
                            SystemEnumeratedDevicesList.Add(tinstanceid, tmpbo);
                        }

                        if (SystemAttachedEnumeratedDeviceClasses.ContainsKey(devinfo.classGuid.ToString()) == false)
                        {
                            SystemAttachedEnumeratedDeviceClasses.Add(devinfo.classGuid.ToString(), tmpClassName);
                        }

                        // Class nodes are created with the same rules as the hidden branch: an
                        // empty class GUID maps to a single unknown-device node, and any other
                        // GUID gets its own node.
                        if (tnroot.Nodes.ContainsKey(devinfo.classGuid.ToString()) == false)
                        {
                            DRDataStructures.DeviceInstanceObject tmpdnc = null;

                            if (devinfo.classGuid == Guid.Empty)
                            {
                                if (tnroot.Nodes.ContainsKey(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString()) == false)
                                {
                                    tmpdnc = new DRDataStructures.DeviceInstanceObject(
                                        false, DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID, null, 
                                        String.Empty, tmpDeviceManufacturerName, String.Empty,
                                        DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS, DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO, DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS);

                                    tnclass = tnroot.Nodes.Add(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString(), 
                                        tmpClassName, DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString(), 
                                        DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString());

                                    tnclass.ToolTipText = "Device Class: " + tmpClassName
                                        + "\nDevice OS Class: " + DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID)
                                        + "\nGUID: " + DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString();

                                    tmpdnc.IsClassNode = true;
                                    tmpdnc.DeviceClassName = tmpClassName;
                                    tmpdnc.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID);
                                    tmpdnc.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString()];
                                    tmpdnc.CurrentDeviceHardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;
                                    tnclass.Tag = tmpdnc;
                                }
                            }
                            else
                            {
                                tmpdnc = new DRDataStructures.DeviceInstanceObject(
                                    false, devinfo.classGuid, null, 
                                    String.Empty, tmpDeviceManufacturerName, String.Empty,
                                    DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS, DRWin32API.DeviceInstanceStatusFlags.DN_NO_STATUS_FLAG_SET_ZERO, DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS);

                                tnclass = tnroot.Nodes.Add(devinfo.classGuid.ToString(), tmpClassName, devinfo.classGuid.ToString(), devinfo.classGuid.ToString());

                                tnclass.ToolTipText = "Device Class: " + tmpClassName
                                    + "\nDevice OS Class: " + DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid)
                                    + "\nGUID: " + devinfo.classGuid.ToString();

                                tmpdnc.IsClassNode = true;
                                tmpdnc.DeviceClassName = tmpClassName;
                                tmpdnc.DeviceClassPnPEnumeratorName = DRStaticMethods.DeviceOperations.GetDeviceClassPnPEnumeratorFromGuid(devinfo.classGuid);
                                tmpdnc.DeviceClassIcon = (Bitmap)imageListDRDeviceClassImages.Images[devinfo.classGuid.ToString()];
                                tmpdnc.CurrentDeviceHardwareProfile = DRStaticData.HardwareAndDevicesInformation.CurrentHardwareProfileString;
                                tnclass.Tag = tmpdnc;
                            }
                        }
                    }

                    // One DoEvents per device lets the working form and splash form repaint with
                    // the text set above.
                    System.Windows.Forms.Application.DoEvents();

                    // The structure is reset before the next call so that no field from this
                    // device carries over. After the loop devinfo stays in this reset state, and
                    // its classGuid, copied from the local classGuid, is what the tree-filling
                    // loop compares against for the unknown-device node.
                    devinfo = new DRWin32API.SP_DEVINFO_DATA();
                    devinfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(typeof(DRWin32API.SP_DEVINFO_DATA)));
                    devinfo.devInst = 0;
                    devinfo.classGuid = classGuid;
                    devinfo.reserved = UIntPtr.Zero;

                    // Incremented only here, once per returned device, so it always indexes the
                    // next device.
                    count++;
                }

                DRStaticMethods.DeviceRemoverOperations.ConsoleWrite("... finished!\n");

                // The tray menu's device root is emptied and relabelled with the machine name. Its
                // Tag is the root node's DeviceInstanceObject and its image is the root's image
                // index, 0; BuildDevicesTrayMenuItems fills its items later.
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.DropDownItems.Clear();
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.Text = "Devices on \"" + DRStaticData.WindowsEnvironment.MachineName + "\"";
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.Tag = drTreeViewDRAvailableDevicesTree.Nodes[0].Tag;
                tray_DevicesRootMenuItemdrToolStripMenuItemClass.Image = imageListDRDeviceClassImages.Images[drTreeViewDRAvailableDevicesTree.Nodes[0].ImageIndex];

                //create the list of enumerators that we found in this system :
                foreach (KeyValuePair<String, DRDataStructures.DeviceInstanceObject> li in SystemEnumeratedDevicesList)
                {
                    if (SystemEnumeratedDeviceEnumerators.ContainsKey(li.Value.DeviceEnumeratorType.ToUpperInvariant()) == false)
                    {
                        SystemEnumeratedDeviceEnumerators.Add(li.Value.DeviceEnumeratorType.ToUpperInvariant(), li.Value.DeviceClassGUID);
                    }

                    System.Windows.Forms.Application.DoEvents();
                }

                //insert all the device nodes (devices, not classes) into the class nodes (parent objects) :
                foreach (var dvli in SystemEnumeratedDevicesList)
                {
                    DRDataStructures.DeviceInstanceObject doli = dvli.Value;

                    foreach (TreeNode tn in tnroot.Nodes)
                    {
                        // Every child of the root received a DeviceInstanceObject tag when its
                        // class node was created, so this cast holds for all of them.
                        DRDataStructures.DeviceInstanceObject tndo = (DRDataStructures.DeviceInstanceObject)tn.Tag;
                        TreeNode tni = null;

                        if (tndo.DeviceClassGUID == DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID)
                        {
                            if (doli.DeviceClassGUID == devinfo.classGuid || doli.DeviceClassGUID == DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID)
                            {
                                // Node text example: device name Disk with friendly name Main
                                // gives "Disk [Main]", and an empty friendly name gives just
                                // "Disk". The node key is the instance ID, which
                                // FindTreeNodeByInstanceId later matches.
                                if (doli.DeviceFriendlyName != null && String.IsNullOrEmpty(doli.DeviceFriendlyName) == false)
                                {
                                    tni = tn.Nodes.Add(doli.DeviceInstanceID, doli.DeviceName + " [" + doli.DeviceFriendlyName + "]", 
                                        DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString(), DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString());
                                }
                                else
                                {
                                    tni = tn.Nodes.Add(doli.DeviceInstanceID, doli.DeviceName, 
                                        DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString(), DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGUID.ToString());
                                }
                            }
                        }
                        else
                        {
                            if (doli.DeviceClassGUID == tndo.DeviceClassGUID)
                            {
                                if (doli.DeviceFriendlyName != null && String.IsNullOrEmpty(doli.DeviceFriendlyName) == false)
                                {
                                    tni = tn.Nodes.Add(doli.DeviceInstanceID, doli.DeviceName + " [" + doli.DeviceFriendlyName + "]", 
                                        tndo.DeviceClassGUID.ToString(), tndo.DeviceClassGUID.ToString());
                                }
                                else
                                {
                                    tni = tn.Nodes.Add(doli.DeviceInstanceID, doli.DeviceName, 
                                        tndo.DeviceClassGUID.ToString(), tndo.DeviceClassGUID.ToString());
                                }
                            }
                        }

                        if (tni != null)
                        {
                            // The tree node shares the stored tmpbo object, not the list item's
                            // object.
                            tni.Tag = doli;

                            //look for the device with the same instance id in the list (we do this because drivers with multiple hardware id's might select the same device more than 1 time):
                            ListViewItem tmpli = drListViewDRAvailableDevicesList.FindItemWithText(doli.DeviceInstanceID, true, 0, false);
                            if (tmpli != null)
                            {
                                String tmpSubItemsText = String.Empty;
                                for (Int32 subitemi = 0; subitemi < drListViewDRAvailableDevicesList.Columns.Count; subitemi++)
                                {
                                    String tmpItemText = DRStaticMethods.BinaryDataOperations.CropStringToLimit(tmpli.SubItems[subitemi].Text, 50, " ...");
                                    if (tmpItemText.Trim().Length == 0)
                                    {
                                        tmpItemText = "N/A";
                                    }

                                    tmpSubItemsText += drListViewDRAvailableDevicesList.Columns[subitemi].Text + ": " +
                                        tmpItemText;

                                    if (subitemi != drListViewDRAvailableDevicesList.Columns.Count - 1)
                                    {
                                        tmpSubItemsText += "\n";
                                    }

                                    System.Windows.Forms.Application.DoEvents();
                                }

                                tni.ToolTipText = tmpSubItemsText.Trim();
                            }
                        }

                        System.Windows.Forms.Application.DoEvents();
                    }

                    System.Windows.Forms.Application.DoEvents();
                }

                // Each saved instance ID is searched exactly across subitems. Only the first
                // matching item is checked again, and IDs that no longer appear are skipped.
                foreach (var sli in previouslyCheckedItems)
                {
                    ListViewItem posli = drListViewDRAvailableDevicesList.FindItemWithText(sli.Key, true, 0, false);
                    if (posli != null)
                    {
                        posli.Checked = true;
                    }

                    System.Windows.Forms.Application.DoEvents();
                }

                // Saved device nodes are found under the root by instance ID and checked again,
                // and their class node is expanded so the restored check is visible.
                foreach (var sli in previouslyCheckedTreeNodes)
                {
                    TreeNode sltnn = DRStaticMethods.TreeViewOperations.FindTreeNodeByInstanceId(drTreeViewDRAvailableDevicesTree.Nodes[0], sli.Key);
                    if (sltnn != null)
                    {
                        sltnn.Checked = true;
                        if (sltnn.Parent != null)
                        {
                            sltnn.Parent.Expand();
                        }
                    }

                    System.Windows.Forms.Application.DoEvents();
                }

                //re-select for the previouslt selected item (if any) :
                if (selectedItem != null)
                {
                    // The saved item is no longer in the list, but its Tag still gives the
                    // instance ID used to find the new item, which is then selected and scrolled
                    // into view.
                    ListViewItem posli = drListViewDRAvailableDevicesList.FindItemWithText(((DRDataStructures.DeviceInstanceObject)(selectedItem.Tag)).DeviceInstanceID, true, 0, false);
                    if (posli != null)
                    {
                        posli.Selected = true;
                        posli.EnsureVisible();
                    }
                }

                //restore the previously selected tree node :
                if (selectedTreeNode != null)
                {
                    // The selection falls back in three steps: a saved root is recognised by its
                    // instance ID string; otherwise the node with the same instance ID is chosen;
                    // otherwise the class node for the saved class GUID. A device missing after
                    // the rebuild thus leaves its class node selected, and if that class is gone
                    // too, nothing is selected.
                    DRDataStructures.DeviceInstanceObject tmpdio = (DRDataStructures.DeviceInstanceObject)selectedTreeNode.Tag;
                    Boolean tviwrestorestatus = false;
                    if (tmpdio.DeviceInstanceID == DRStaticData.WindowsEnvironment.MachineName + "\\HTREE\\ROOT\\0")
                    {
                        drTreeViewDRAvailableDevicesTree.SelectedNode = drTreeViewDRAvailableDevicesTree.Nodes[0];
                        tviwrestorestatus = true;
                    }

                    if (tviwrestorestatus == false)
                    {
                        TreeNode tmptni = DRStaticMethods.TreeViewOperations.FindTreeNodeByInstanceId(drTreeViewDRAvailableDevicesTree.Nodes[0], tmpdio.DeviceInstanceID);
                        if (tmptni != null)
                        {
                            drTreeViewDRAvailableDevicesTree.SelectedNode = tmptni;
                            tmptni.EnsureVisible();
                            tviwrestorestatus = true;
                        }
                    }

                    if (tviwrestorestatus == false)
                    {
                        TreeNode tmptni = DRStaticMethods.TreeViewOperations.FindClassTreeNode(drTreeViewDRAvailableDevicesTree.Nodes[0], tmpdio.DeviceClassGUID);
                        if (tmptni != null)
                        {
                            drTreeViewDRAvailableDevicesTree.SelectedNode = tmptni;
                            tmptni.EnsureVisible();
                            tviwrestorestatus = true;
                        }
                    }
                }

                // Runs after the tray root was reset above and the tree is complete.
                BuildDevicesTrayMenuItems();

                // Expanding the root shows the class nodes. Class nodes stay collapsed unless a
                // restored check expanded them.
                tnroot.Expand();

                // count includes devices the hidden mode skipped. For example, with 120 devices
                // enumerated and 5 listed, the log still reports 120.
                WriteMessageLog("Building Devices Data List and Tree ... success. Total Devices Enumerated: " + count.ToString());
                if (DriverSearchOrBuilding != null)
                {
                    // On success subscribers receive the device, all-class and enumerator
                    // collections; the catch below raises the same event with nulls.
                    DriverSearchOrBuilding(this, SystemEnumeratedDevicesList, SystemAllEnumeratedDeviceClasses, SystemEnumeratedDeviceEnumerators);                    
                }
            }
            catch (Exception exp1)
            {
                if (DevInfoSetHandle != IntPtr.Zero)
                {
                    // The set opened during this run is destroyed when the build fails.
                    DRWin32API.SetupAPI.SetupDiDestroyDeviceInfoList(DevInfoSetHandle);
                }
                
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n" + exp1.ToString() + "\n");

                WriteMessageLog("Building Devices Data List and Tree ... failed. Reason: " + exp1.ToString());

                if (DriverSearchOrBuilding != null)
                {
                    // Nulls for all three collections are what tell subscribers the build failed.
                    DriverSearchOrBuilding(this, null, null, null);  
                }

                DRExceptionForm drex = new DRExceptionForm(this, exp1, new StackTrace(true));
                // ShowDialog blocks until the dialog is closed. The finally block, which unlocks
                // the UI and clears the in-progress flag, runs only after that.
                drex.ShowDialog();
            }
            finally
            {
                // These steps run after success and failure alike, but only for the call that
                // started the build: the progress form is closed, the UI is unlocked, the
                // reentrancy flag is reset and the BeginUpdate calls are balanced.
                if (buildingOwned == true)
                {
                    // Called even when the working form was never shown because ShowProgressDialog
                    // was false.
                    drdrwf.Close(true);
                    LockUI(false);
                    DevicesListBuildingInProgress = false;

                    drTreeViewDRAvailableDevicesTree.BackColor = System.Drawing.SystemColors.Window;
                    // EndUpdate lets both controls repaint once with the rebuilt contents.
                    drListViewDRAvailableDevicesList.EndUpdate();
                    drTreeViewDRAvailableDevicesTree.EndUpdate();
                }
            }
        }
    }
}
