namespace DeviceRemover.Classes {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System.Reflection;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceProcess;
    using System.IO;
    using DeviceRemover.Globals;
    using static DeviceRemover.Globals.DRWin32API;
    using static DeviceRemover.Globals.DRDataStructures;

    /// <summary>
    /// The managed Device Information Set Class for doing all internal device management operations.
    /// </summary>
    /// <remarks>Version 2.3</remarks>
    internal sealed class DRDeviceInformationSetClass : IDisposable {
        // a internalflag
        private bool buildInProgress;
        // the DeviceInformationSet
        private IntPtr deviceInformationSet;
        // another handle for the machine where the information is being opened
        private IntPtr devicesMachineHandle;
        // The enumeration for the Device Information Set Type
        private DeviceInformationSetType devInfoSetType;
        // collects the error code from the last error
        private int lastWin32ErrorCode;
        // holds the exception from the last error.
        private Exception lastWin32Exception;
        // holds the Device Information pool.
        private Dictionary<string, DeviceInstanceObject> deviceInstanceObjects;

        #region Managed class properties

        /// <summary>
        /// Gets the last Win32 Error exception thrown by this instance.
        /// </summary>
        /// <value>The last Win32 Exception.</value>
        public Exception LastWin32Exception {
            get {
                return (lastWin32Exception);
            }
        }

        /// <summary>
        /// Gets the last Win32 error code.
        /// </summary>
        /// <value>The last Win32 error code.</value>
        public int LastWin32ErrorCode {
            get {
                return (lastWin32ErrorCode);
            }
        }

        /// <summary>
        /// Gets the current Device Information Set handle.
        /// </summary>
        /// <value>The Device Information Set handle.</value>
        public IntPtr DeviceInformationSet {
            get {
                return (deviceInformationSet);
            }
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Explicit dispose.
        /// </summary>
        public void Dispose () {
            DisposeInternal();
        }

        /// <summary>
        /// Does the internal cleanup work.
        /// </summary>
        /// <remarks>$Version 2.5</remarks>
        private void DisposeInternal () {
            // Clears the error slot first, so after a successful destroy the last exception stays
            // null and CloseDeviceInformationSet reports true.
            try {
                SetLastErrorData(null);
                // The machine handle is disconnected and reset to zero, so a second dispose
                // does not pass the same handle to CM_Disconnect_Machine again.
                if (devicesMachineHandle != IntPtr.Zero) {
                    // close the machine handle
                    SetupAPI.CM_Disconnect_Machine(devicesMachineHandle);
                    devicesMachineHandle = IntPtr.Zero;
                }
                if (deviceInformationSet != IntPtr.Zero) {
                    // On success the set handle is zeroed and the method returns early, so the
                    // throw below is only reached when no set was open.
                    if (SetupAPI.SetupDiDestroyDeviceInfoList(deviceInformationSet)) {
                        deviceInformationSet = IntPtr.Zero;
                        return;
                    }
                    else {
                        throw (new Win32Exception());
                    }
                }
                // Reached when the set handle is already zero, for example after a second dispose.
                // The error is recorded as ERROR_INVALID_HANDLE, not thrown to the caller.
                throw (new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_INVALID_HANDLE));
            }
            catch (Exception ex) {
                // Every failure ends here. Dispose never throws, so callers must read
                // LastWin32Exception or LastWin32ErrorCode to see a failure.
                SetLastErrorData(ex);
            }
        }
        #endregion

        #region Open/Close Device Information Set
        /// <summary>
        /// Opens a Device Information Set for a specific Device Type.
        /// </summary>
        /// <param name="deviceInformationSetType">The Device Information Set Type.</param>
        /// <returns>true or false.</returns>
        /// <remarks>Version 2.7</remarks>
        public bool OpenDeviceInformationSet (DeviceInformationSetType deviceInformationSetType) {
            return (OpenDeviceInformationSet(null, deviceInformationSetType));
        }

        /// <summary>
        /// Opens a Device Information Set for a specific Device Type.
        /// </summary>
        /// <param name="deviceInformationSetType">The Device Information Set Type.</param>
        /// <returns>true or false.</returns>
        /// <remarks>Version 3.0</remarks>
        public bool OpenDeviceInformationSet (string machineName, DeviceInformationSetType deviceInformationSetType) {
            try {
                // check if any READS is in progress
                if (buildInProgress) {
                    // Refuses to reopen while GetDeviceObjects is enumerating, because closing the
                    // set under that loop would invalidate the handle it walks. The error is
                    // recorded as code 89.
                    SetLastErrorData(new Win32Exception(89));
                    return (false);
                }

                // reset the error data
                SetLastErrorData(null);

                // close the machine CfgMgr API handle
                if (devicesMachineHandle != IntPtr.Zero) {
                    SetupAPI.CM_Disconnect_Machine(devicesMachineHandle);
                    devicesMachineHandle = IntPtr.Zero;
                }

                // connect the CfgMgr API to the local machine
                ConfigurationManagerStatusCodes status = ConfigurationManagerStatusCodes.CR_SUCCESS;
                // The CfgMgr handle always targets the local machine from DRStaticData, whatever
                // machineName is. Only the SetupDi set below uses machineName.
                status = SetupAPI.CM_Connect_Machine(@"\\" + DRStaticData.WindowsEnvironment.MachineName, out devicesMachineHandle);
                if (status != ConfigurationManagerStatusCodes.CR_SUCCESS) {
                    // The parameterless Win32Exception takes its code from the thread's last Win32
                    // error, not from the CR_ status returned here.
                    throw (new Win32Exception());
                }

                // close the already opened Device Information Set
                if (deviceInformationSet != IntPtr.Zero) {
                    // The old set is destroyed before it is replaced, so only one set handle is
                    // ever owned. Its handle is then overwritten by the call below.
                    SetupAPI.SetupDiDestroyDeviceInfoList(deviceInformationSet);
                }

                // set the Device Information Set Type and open the device information set
                Guid classGuid = Guid.Empty;
                devInfoSetType = deviceInformationSetType;
                // Guid.Empty together with the set type flags selects devices across all classes;
                // machineName null means the local machine.
                deviceInformationSet = SetupAPI.SetupDiGetClassDevsEx(ref classGuid, 0, IntPtr.Zero, devInfoSetType, IntPtr.Zero, machineName, IntPtr.Zero);

                // check for sanity
                if ((deviceInformationSet == IntPtr.Zero) || (deviceInformationSet.ToInt64() == DRStaticData.RuntimeEnvironmentInformation.INVALID_HANDLE_VALUE_INT)) {
                    throw (new Win32Exception());
                }

                return (true);
            }
            catch (Exception ex) {
                SetLastErrorData(ex);
                return (false);
            }
        }
        // collect the error information
        private void SetLastErrorData (Exception win32Error) {
            // get the error
            if (win32Error is Win32Exception) {
                // Keeps the native code carried by the exception. For any other exception, or for
                // null, it falls back to the thread's last Win32 error, so clearing with null does
                // not always give code 0.
                lastWin32ErrorCode = (win32Error as Win32Exception).NativeErrorCode;
            }
            else {
                lastWin32ErrorCode = Marshal.GetLastWin32Error();
            }

            // get the exception
            lastWin32Exception = win32Error;
        }

        /// <summary>
        /// Closes the DeviceInformationSet and releases all
        /// resources associated with it.
        /// </summary>
        /// <returns>true or false.</returns>
        public bool CloseDeviceInformationSet () {
            try {
                // close the DeviceInformationSet
                DisposeInternal();
                // Reports success only when DisposeInternal left no exception recorded. Closing an
                // already closed set therefore returns false.
                return ((lastWin32Exception == null) ? (true) : (false));
            }
            catch (Exception ex) {
                // set the error information
                SetLastErrorData(ex);
                return (false);
            }
        }
        #endregion

        #region Read/Write Device Information
        /// <summary>
        /// Gets the device information from the current Device Information Set.
        /// </summary>
        /// <returns>A dictionary of DeviceInstanceObject(s) describing each device object.</returns>
        /// <remarks>$Version 3.4</remarks>
        public Dictionary<string, DeviceInstanceObject> GetDeviceObjects () {
            try {
                // check if any READS is in progress
                if (buildInProgress) {
                    // Blocks re-entry. The DoEvents calls inside the loop let the UI run, and a UI
                    // handler could otherwise start a second build against the same set.
                    SetLastErrorData(new Win32Exception(89));
                    return (null);
                }

                // set the work in progress
                buildInProgress = true;

                // reset the error data
                SetLastErrorData(null);

                // create the SP_DEVINFO_DATA structure
                SP_DEVINFO_DATA deviceInfoData = new SP_DEVINFO_DATA();
                // SetupDi checks cbSize against the structure size, and the enumeration call fails
                // if it is not set.
                deviceInfoData.cbSize = ((uint) Marshal.SizeOf(typeof(SP_DEVINFO_DATA)));

                // create a dictionary of DeviceInstanceObjects to store all devices
                Dictionary<string, DeviceInstanceObject> deviceInstanceObjs = new Dictionary<string, DeviceInstanceObject>();

                // enumerate all device information
                for (int i = 0; (SetupAPI.SetupDiEnumDeviceInfo(DeviceInformationSet, ((uint) (i)), deviceInfoData)); i++) {
                    // A failure on one device drops only that device and moves to the next index.
                    // Note that a failing device also skips the reset of deviceInfoData at the end
                    // of this block.
                    try {
                        // create the device object
                        DeviceInstanceObject deviceInstanceObject = new DeviceInstanceObject();

                        // collect the device details
                        deviceInstanceObject.DeviceInfoData = deviceInfoData;
                        deviceInstanceObject.DeviceName = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(deviceInformationSet, deviceInfoData, DeviceRegistryProperties.SPDRP_DEVICEDESC, string.Empty);
                        deviceInstanceObject.DeviceFriendlyName = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(deviceInformationSet, deviceInfoData, DeviceRegistryProperties.SPDRP_FRIENDLYNAME, string.Empty);
                        deviceInstanceObject.DeviceClassName = DRStaticMethods.DeviceOperations.GetDeviceClassNameFromGuid(deviceInfoData.classGuid);
                        deviceInstanceObject.DeviceClassFriendlyName = DRStaticMethods.DeviceOperations.GetDeviceClassFriendlyNameFromGuid(deviceInfoData.classGuid);
                        deviceInstanceObject.DeviceInstanceId = DRStaticMethods.DeviceOperations.GetDeviceInstanceID(deviceInformationSet, ref deviceInfoData);
                        deviceInstanceObject.DeviceHardwareId = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(deviceInformationSet, deviceInfoData, DeviceRegistryProperties.SPDRP_HARDWAREID, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                        deviceInstanceObject.DevicePhysicalDeviceObjectName = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(deviceInformationSet, deviceInfoData, DeviceRegistryProperties.SPDRP_PHYSICAL_DEVICE_OBJECT_NAME, string.Empty);
                        deviceInstanceObject.DeviceStatusSystemMessage = DRStaticMethods.DeviceOperations.GetDeviceProblemText(deviceInfoData, devicesMachineHandle);
                        // Convert.ToInt32 of null gives 0, so an install state that cannot be read
                        // becomes the enum value 0.
                        deviceInstanceObject.DeviceInstallState = ((DeviceInstallState) ((uint) Convert.ToInt32(DRStaticMethods.DeviceOperations.GetDeviceRegistryData(deviceInformationSet, deviceInfoData, DeviceRegistryProperties.SPDRP_INSTALL_STATE, RegDataType.DWordLittleEndian, null))));

                        DeviceInstanceStatusFlags status;
                        DeviceInstanceProblems problem;
                        ConfigurationManagerStatusCodes statusCode;
                        DRStaticMethods.DeviceOperations.GetDeviceProblemCodeAndStatus(deviceInfoData, devicesMachineHandle, out status, out problem, out statusCode);
                        deviceInstanceObject.DeviceNodeStatus = statusCode;
                        deviceInstanceObject.DeviceProblemNumber = problem;
                        deviceInstanceObject.DeviceProblemStatus = status;

                        ServiceController deviceService = null;
                        // This GUID string is compared in the lowercase "D" format that
                        // Guid.ToString produces. Devices in that class take their software key
                        // through the legacy driver lookup, not through SPDRP_DRIVER.
                        if (deviceInfoData.classGuid.ToString() == "8ecc055d-047f-11d1-a537-0000f8753ed1") {
                            deviceInstanceObject.DeviceSoftwareRegistryKey = DRStaticMethods.DeviceOperations.GetLegacyDriverRegistryNameByDriverName(deviceInstanceObject.DeviceName, deviceInstanceObject.DeviceInstanceId, ref deviceService);
                        }
                        else {
                            string driverValue = DRStaticMethods.DeviceOperations.GetDeviceRegistryString(DeviceInformationSet, deviceInfoData, DeviceRegistryProperties.SPDRP_DRIVER, string.Empty);
                            if (!string.IsNullOrEmpty(driverValue)) {
                                // SPDRP_DRIVER holds a path relative to the Class key, for example
                                // "{guid}\0003", which is appended to the full HKLM path.
                                deviceInstanceObject.DeviceSoftwareRegistryKey = (@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Class" + Path.DirectorySeparatorChar + driverValue);
                            }
                            else {
                                deviceInstanceObject.DeviceSoftwareRegistryKey = DRStaticMethods.DeviceOperations.GetLegacyDriverRegistryNameByDriverName(deviceInstanceObject.DeviceName, deviceInstanceObject.DeviceInstanceId, ref deviceService);
                            }
                        }
                        if (deviceService != null) {
                            // The lookup may hand back a ServiceController through the ref
                            // argument. It is used only as a by-product and is disposed here.
                            deviceService.Dispose();
                        }

                        deviceInstanceObject.DeviceHardwareRegistryKey = DRStaticMethods.DeviceOperations.GetDeviceHardwareRegistryKeyFromDeviceInstanceId(deviceInstanceObject.DeviceInstanceId);
                        deviceInstanceObject.DeviceServiceName = DRStaticMethods.DeviceOperations.GetDeviceServiceName(DeviceInformationSet, deviceInstanceObject.DeviceInstanceId, deviceInfoData);

                        // get the INFPath
                        deviceInstanceObject.DeviceDriverInfFile = DRStaticMethods.DeviceOperations.GetDeviceINFFileNameFromRegistry(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(deviceInstanceObject.DeviceSoftwareRegistryKey), new string[] { "InfPath" });

                        deviceInstanceObject.DeviceDriverBinary = DRStaticMethods.ServiceOperations.GetServiceOrDriverImagePath(deviceInstanceObject.DeviceServiceName, null, true);

                        // get the version information of the driver binary
                        try {
                            // Throws when the binary path is empty or the file is missing. The
                            // empty catch leaves the three version fields unset for that device.
                            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(deviceInstanceObject.DeviceDriverBinary);
                            deviceInstanceObject.DeviceDriverBinaryFileVersion = versionInfo.FileVersion;
                            deviceInstanceObject.DeviceDriverBinaryProductVersion = versionInfo.ProductVersion;
                            deviceInstanceObject.DeviceDriverCompany = versionInfo.CompanyName;
                        }
                        catch {
                        }

                        // get the driver store inf file path
                        deviceInstanceObject.DevicePreinstalledDriverPackageDriverStoreInfFile = DRStaticMethods.DeviceOperations.GetDriverStoreINFPathForPreinstalledDriverPackage(deviceInstanceObject.DeviceDriverInfFile);

                        // return the element
                        deviceInstanceObjs.Add(deviceInstanceObject.DeviceInstanceId, deviceInstanceObject);

                        // allow more time to the OS
                        // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                        // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                        if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();

                        // reset the structure
                        deviceInfoData = new SP_DEVINFO_DATA();
                        deviceInfoData.cbSize = ((uint) Marshal.SizeOf(typeof(SP_DEVINFO_DATA)));
                        deviceInfoData.devInst = 0;
                        deviceInfoData.classGuid = Guid.Empty;
                        deviceInfoData.reserved = UIntPtr.Zero;

                        // check if reboot is needed
                        if (!DRStaticData.HardwareAndDevicesInformation.IsSystemRebootNeededForHardware) {
                            // The reboot flag is sticky: once any device sets it, later devices do
                            // not clear it.
                            DRStaticData.HardwareAndDevicesInformation.IsSystemRebootNeededForHardware = DRStaticMethods.DeviceOperations.IsDeviceInstallNeeded(status);
                        }
                    }
                    catch {
                    }
                }

                // check for devices
                if (deviceInstanceObjs.Count == 0) {
                    // An empty result is treated as an error, recorded as code 259, and the method
                    // returns null instead of an empty dictionary.
                    throw (new Win32Exception(DRStaticData.WindowsEnvironment.Win32ErrorMessages.NO_MORE_DATA_259));
                }

                // set the object pool
                deviceInstanceObjects = deviceInstanceObjs;

                // set the work out of progress
                buildInProgress = false;
                return (deviceInstanceObjects);
            }
            catch (Exception ex) {
                SetLastErrorData(ex);
                // Any failure also discards the previously built pool, so the filter methods that
                // follow see null.
                deviceInstanceObjects = null;

                // set the work out of progress
                buildInProgress = false;
                return (deviceInstanceObjects);
            }
        }

        /// <summary>
        /// Gets the deviceInstanceObjects dictionary.
        /// </summary>
        /// <value>The deviceInstanceObjects.</value>
        public Dictionary<string, DeviceInstanceObject> DeviceInstanceObjects {
            get {
                return (deviceInstanceObjects);
            }
        }

        /// <summary>
        /// Gets all devices of a specific Device Class Name. 
        /// <remarks>Device Class Names are found in the following registry path : HKLM\SYSTEM\CurrentControlSet\Control\Class</remarks>
        /// </summary>
        /// <param name="deviceClassName">The device class name.</param>
        /// <returns>Status of the operation and a deviceInstanceObjects dictionary updated with the matched devices.</returns>
        public Dictionary<string, DeviceInstanceObject> GetDeviceObjetcsByDeviceClassName (string deviceClassName) {
            try {
                // check if any READS is in progress
                if (buildInProgress) {
                    SetLastErrorData(new Win32Exception(89));
                    return (null);
                }

                // reset the error data
                SetLastErrorData(null);

                // create a dictionary for the return list
                Dictionary<string, DeviceInstanceObject> deviceObjects = new Dictionary<string, DeviceInstanceObject>();

                // loop through each device
                foreach (KeyValuePair<string, DeviceInstanceObject> keyValuePair in deviceInstanceObjects) {
                    // compare the device class
                    if (string.Compare(keyValuePair.Value.DeviceClassName, deviceClassName, StringComparison.InvariantCultureIgnoreCase) == 0) {
                        // Returns clones here, while the pattern and attribute filters below
                        // return the pool's own objects, so edits to their results change the
                        // pool.
                        deviceObjects.Add(keyValuePair.Value.DeviceInstanceId, keyValuePair.Value.Clone());
                    }

                    // allow more time to the OS
                    System.Windows.Forms.Application.DoEvents();
                }
                return (deviceObjects);
            }
            catch (Exception ex) {
                SetLastErrorData(ex);
                return (null);
            }
        }

        /// <summary>
        /// Gets all devices where the specified string pattern is matched.
        /// </summary>
        /// <param name="regExpPatterns"> partial or full string(s) to look for. Regular expressions can be used.</param>
        /// <returns>Status of the operation and a deviceInstanceObjects dictionary updated with the matched devices.</returns>
        /// <example> UsbRegExPatterns = new string[] {".*&pid_1708.*",".*&vid_045e.*"};</example>
        public Dictionary<string, DeviceInstanceObject> GetDeviceObjetcsByRegExPattern (string[] regExpPatterns) {
            try {
                // check if any READS is in progress
                if (buildInProgress) {
                    SetLastErrorData(new Win32Exception(89));
                    return (null);
                }
                // A null or empty pattern list is rejected with code 259 before the error slot is
                // cleared.
                if ((regExpPatterns == null) || (regExpPatterns.Length == 0)) {
                    SetLastErrorData(new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_NO_MORE_ITEMS));
                    return (null);
                }

                // reset the error data
                SetLastErrorData(null);

                // create a dictionary for the return list
                Dictionary<string, DeviceInstanceObject> deviceObjects = new Dictionary<string, DeviceInstanceObject>();

                // loop through each pattern
                foreach (string regExpPattern in regExpPatterns) {
                    // loop through each device
                    foreach (KeyValuePair<string, DeviceInstanceObject> keyValuePair in deviceInstanceObjects) {
                        // loop through each property
                        foreach (PropertyInfo property in keyValuePair.Value.GetType().GetProperties()) {
                            try {
                                // get the value for the property
                                object propValue = property.GetValue(keyValuePair.Value, null);

                                // check if the property matches
                                if ((propValue != null) && (Regex.IsMatch(propValue.ToString(), regExpPattern)) && (!deviceObjects.ContainsValue(keyValuePair.Value))) {
                                    deviceObjects.Add(keyValuePair.Value.DeviceInstanceId, keyValuePair.Value);
                                    // add the instance object and break the loop once a match is found to not burden the app
                                    break;
                                }

                                // allow more time to the OS
                                if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                            }
                            catch {
                            }

                            // allow more time to the OS
                            if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                        }
                        
                        // allow more time to the OS
                        if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                    }

                    // allow more time to the OS
                    if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                }
                return (deviceObjects);
            }
            catch (Exception ex) {
                SetLastErrorData(ex);
                return (null);
            }
        }

        /// <summary>
        /// Gets all devices where the specified device attribute value is matched.
        /// </summary>
        /// <param name="deviceAttributeNames">The device attribute names as properties defined in DeviceInstanceObject Class. (Multiple values can also be specified)</param>
        /// <param name="attributeValues">The device attribute values to match. (Multiple values can also be specified)</param>
        /// <returns>Status of the operation and a deviceInstanceObjects dictionary updated with the matched devices.</returns>
        /// <remarks>Device attribute values are matched case-insensitively here.</remarks>
        public Dictionary<string, DeviceInstanceObject> GetDeviceObjetcsByDeviceAttributeValues (string[] deviceAttributeNames, string[] attributeValues) {
            try {
                // check if any READS is in progress
                if (buildInProgress) {
                    SetLastErrorData(new Win32Exception(89));
                    return (null);
                }
                if ((deviceAttributeNames == null) || (deviceAttributeNames.Length == 0)) {
                    SetLastErrorData(new Win32Exception((int)DRWin32API.Win32ErrorCode.ERROR_NO_MORE_ITEMS));
                    return (null);
                }

                // reset the error data
                SetLastErrorData(null);

                // create a dictionary for the return list
                Dictionary<string, DeviceInstanceObject> deviceInstanceObjectsReturn = new Dictionary<string, DeviceInstanceObject>();

                // loop through each attribute name
                foreach (string attributeName in deviceAttributeNames) {
                    // loop through each device
                    foreach (KeyValuePair<string, DeviceInstanceObject> keyValuePair in deviceInstanceObjects) {
                        // loop through each property
                        foreach (PropertyInfo device in keyValuePair.Value.GetType().GetProperties()) {
                            try {
                                // loop through each passed value
                                foreach (string attributeValue in attributeValues) {
                                    // get the value for the property
                                    object propValue = device.GetValue(keyValuePair.Value, null);

                                    // check if the property matches
                                    if ((propValue != null) && (string.Compare(device.Name, attributeName, true) == 0) && (string.Compare(propValue.ToString(), attributeValue, true) == 0) && (!deviceInstanceObjectsReturn.ContainsValue(keyValuePair.Value))) {
                                        deviceInstanceObjectsReturn.Add(keyValuePair.Value.DeviceInstanceId, keyValuePair.Value);
                                        // add the instance object and break the loop once a match is found to not burden the app
                                        break;
                                    }

                                    // allow more time to the OS
                                    if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                                }
                            }
                            catch {
                            }

                            // allow more time to the OS
                            if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                        }

                        // allow more time to the OS
                        if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                    }

                    // allow more time to the OS
                    if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
                }
                return (deviceInstanceObjectsReturn);
            }
            catch (Exception ex) {
                SetLastErrorData(ex);
                return (null);
            }
        }
        #endregion
    }
}
