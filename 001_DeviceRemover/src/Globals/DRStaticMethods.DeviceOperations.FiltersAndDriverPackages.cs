using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Classes;
using DeviceRemover.Forms;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class DeviceOperations
        {
            #region Constants

            // The setup classes' registry key, below HKEY_LOCAL_MACHINE.
            private const string DeviceSetupClassesRegistryKey = @"SYSTEM\CurrentControlSet\Control\Class";

            // The devices' registry key, below HKEY_LOCAL_MACHINE.
            private const string DeviceEnumerationRegistryKey = @"SYSTEM\CurrentControlSet\Enum";

            // The services' registry key, below HKEY_LOCAL_MACHINE.
            private const string ServicesRegistryKey = @"SYSTEM\CurrentControlSet\Services";

            // Windows 8 and later list every INF's driver store folders here.
            private const string DriverDatabaseInfFilesRegistryKey = @"SYSTEM\DriverDatabase\DriverInfFiles";

            // CM_Setup_DevNode flag that clears a device's problem so it can start again.
            private const UInt32 CM_SETUP_DEVNODE_RESET = 0x00000004;

            // GetRawInputDeviceInfo command that returns the device name.
            private const UInt32 RIDI_DEVICENAME = 0x20000007;

            // The raw input device types (RAWINPUTDEVICELIST.dwType).
            private static readonly string[] RawInputDeviceTypeNames = new string[] { "Mouse", "Keyboard", "HID" };

            #endregion

            #region Fields

            /// <summary>
            /// The driver files the driver file callback collects for one device; replaced before
            /// each lookup.
            /// </summary>
            private static List<string> DeviceHardwareObjectDriverList = new List<string>();

            #endregion

            #region Setup classes

            /// <summary>
            /// The description of a setup class (SetupDiGetClassDescriptionEx); when the system
            /// has none, the default value of the class's registry key; the unknown text when
            /// neither exists.
            /// </summary>
            public static string GetDeviceSetupClassDescription(Guid setupClassGuid)
            {
                try
                {
                    StringBuilder classDescription = new StringBuilder();
                    UInt32 requiredSize = 0;

                    // The first call only reports the length needed.
                    DRWin32API.SetupAPI.SetupDiGetClassDescriptionEx(ref setupClassGuid, classDescription, 0, ref requiredSize, null, IntPtr.Zero);
                    if (requiredSize > 0)
                    {
                        classDescription.Capacity = (int)requiredSize;
                        if (DRWin32API.SetupAPI.SetupDiGetClassDescriptionEx(ref setupClassGuid, classDescription, requiredSize, ref requiredSize, null, IntPtr.Zero) &&
                            (classDescription.ToString().Trim().Length > 0))
                        {
                            return classDescription.ToString();
                        }
                    }
                }
                catch (Exception setupApiError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the description of the setup class " + setupClassGuid.ToString("B") + " failed. Reason: " + setupApiError.Message);
                }

                try
                {
                    using (RegistryKey classKey = Registry.LocalMachine.OpenSubKey(DeviceSetupClassesRegistryKey + @"\" + setupClassGuid.ToString("B"), false))
                    {
                        string registryDescription = (classKey != null) ? (classKey.GetValue(string.Empty) as string) : null;
                        if (!string.IsNullOrEmpty(registryDescription))
                        {
                            return registryDescription;
                        }
                    }
                }
                catch (Exception registryError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the registry description of the setup class " + setupClassGuid.ToString("B") + " failed. Reason: " + registryError.Message);
                }

                return DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
            }

            /// <summary>
            /// Disposes every setup class object of a list (their icons); the list itself is left
            /// to the caller. A null list is ignored.
            /// </summary>
            public static void DisposeDeviceSetupClassObjectList(List<DRDataStructures.DeviceSetupClassObject> deviceSetupClassObjects)
            {
                if (deviceSetupClassObjects == null)
                {
                    return;
                }

                foreach (DRDataStructures.DeviceSetupClassObject deviceSetupClassObject in deviceSetupClassObjects)
                {
                    try
                    {
                        if (deviceSetupClassObject != null)
                        {
                            deviceSetupClassObject.Dispose();
                        }
                    }
                    catch (Exception disposeError)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Disposing a setup class object failed. Reason: " + disposeError.Message);
                    }
                }
            }

            #endregion

            #region Filters

            /// <summary>
            /// Whether a setup class key names at least one filter driver: an UpperFilters or
            /// LowerFilters value holding a non-empty name. Unknown when the key is null or
            /// cannot be read.
            /// </summary>
            public static DRDataStructures.TriStateResult HasDeviceClassKeyAnyValidFilters(RegistryKey deviceClassKey)
            {
                if (deviceClassKey == null)
                {
                    return DRDataStructures.TriStateResult.Unknown;
                }

                try
                {
                    foreach (string filtersValueName in new string[] { "UpperFilters", "LowerFilters" })
                    {
                        foreach (string filterName in GetFilterNames(deviceClassKey.GetValue(filtersValueName, null)))
                        {
                            if (filterName.Trim().Length > 0)
                            {
                                return DRDataStructures.TriStateResult.True;
                            }
                        }
                    }

                    return DRDataStructures.TriStateResult.False;
                }
                catch (Exception registryError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the filters of \"" + deviceClassKey.Name + "\" failed. Reason: " + registryError.Message);
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }

            /// <summary>
            /// The installed device filter drivers, one line each: the filters of every setup
            /// class ("Class Name {guid}") and of every device ("device instance id"), as
            /// "UpperFilters: driver - owner". Keys that cannot be read are skipped. Returns the
            /// lines found; on failure the error is set and the lines found so far come back.
            /// </summary>
            public static List<string> GetInstalledDeviceFilters(ref Exception error)
            {
                List<string> deviceFilters = new List<string>();

                try
                {
                    using (RegistryKey setupClassesKey = Registry.LocalMachine.OpenSubKey(DeviceSetupClassesRegistryKey, false))
                    {
                        if (setupClassesKey != null)
                        {
                            foreach (string classKeyName in setupClassesKey.GetSubKeyNames())
                            {
                                try
                                {
                                    using (RegistryKey classKey = setupClassesKey.OpenSubKey(classKeyName, false))
                                    {
                                        if (classKey != null)
                                        {
                                            string className = classKey.GetValue("Class", DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985).ToString();
                                            AddFilterLines(deviceFilters, classKey, "Class " + className + " " + classKeyName);
                                        }
                                    }
                                }
                                catch (Exception classKeyError)
                                {
                                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Skipping the setup class key " + classKeyName + ". Reason: " + classKeyError.Message);
                                }
                                // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                                // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                                if (Application.MessageLoop) Application.DoEvents();
                            }
                        }
                    }

                    using (RegistryKey enumerationKey = Registry.LocalMachine.OpenSubKey(DeviceEnumerationRegistryKey, false))
                    {
                        if (enumerationKey != null)
                        {
                            // Enum\<enumerator>\<device>\<instance> holds a device's values.
                            foreach (string enumeratorName in enumerationKey.GetSubKeyNames())
                            {
                                AddDeviceFilterLines(deviceFilters, enumerationKey, enumeratorName);
                                if (Application.MessageLoop) Application.DoEvents();
                            }
                        }
                    }

                    error = null;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                }

                return deviceFilters;
            }

            /// <summary>
            /// The file system minifilters registered with the filter manager: the services
            /// with an Instances key, as "name - Altitude: n (instance)". Returns false and the
            /// error when the services cannot be read.
            /// </summary>
            public static bool GetRegisteredMiniFilters(out List<string> miniFilters, ref Exception error)
            {
                miniFilters = new List<string>();

                try
                {
                    using (RegistryKey servicesKey = Registry.LocalMachine.OpenSubKey(ServicesRegistryKey, false))
                    {
                        if (servicesKey == null)
                        {
                            throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND);
                        }

                        foreach (string serviceName in servicesKey.GetSubKeyNames())
                        {
                            try
                            {
                                using (RegistryKey instancesKey = servicesKey.OpenSubKey(serviceName + @"\Instances", false))
                                {
                                    if (instancesKey == null)
                                    {
                                        continue;
                                    }

                                    string defaultInstance = instancesKey.GetValue("DefaultInstance") as string;
                                    string altitude = null;

                                    if (!string.IsNullOrEmpty(defaultInstance))
                                    {
                                        using (RegistryKey instanceKey = instancesKey.OpenSubKey(defaultInstance, false))
                                        {
                                            if (instanceKey != null)
                                            {
                                                object altitudeValue = instanceKey.GetValue("Altitude");
                                                altitude = (altitudeValue != null) ? altitudeValue.ToString() : null;
                                            }
                                        }
                                    }

                                    miniFilters.Add(serviceName + " - Altitude: " + (altitude ?? DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING) +
                                                    (string.IsNullOrEmpty(defaultInstance) ? string.Empty : " (" + defaultInstance + ")"));
                                }
                            }
                            catch (Exception serviceKeyError)
                            {
                                DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Skipping the service key " + serviceName + ". Reason: " + serviceKeyError.Message);
                            }
                        }
                    }

                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                    return false;
                }
            }

            #endregion

            #region Driver packages

            /// <summary>
            /// The driver store copy of an installed INF file (Windows Vista and later): from the
            /// driver database of Windows 8 and later, else from SetupGetInfDriverStoreLocation.
            /// The not-available text for other systems, a missing INF or no store copy.
            /// </summary>
            public static string GetDriverStoreINFPathForPreinstalledDriverPackage(string infFileName)
            {
                if (!DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper ||
                    string.IsNullOrEmpty(infFileName) ||
                    !DRStaticMethods.FileSystemOperations.FileSystemObjectExists(infFileName))
                {
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }

                string infName = Path.GetFileName(infFileName);

                try
                {
                    using (RegistryKey infFileKey = Registry.LocalMachine.OpenSubKey(DriverDatabaseInfFilesRegistryKey + @"\" + infName, false))
                    {
                        string[] driverPackages = (infFileKey != null) ? (infFileKey.GetValue(string.Empty) as string[]) : null;
                        if (driverPackages != null)
                        {
                            foreach (string driverPackage in driverPackages)
                            {
                                // A package folder is named "<original inf>_<architecture>_<hash>".
                                int architectureIndex = driverPackage.IndexOf(".inf_", StringComparison.OrdinalIgnoreCase);
                                if (architectureIndex < 0)
                                {
                                    continue;
                                }

                                string storeInfFile = Path.Combine(Path.Combine(Path.Combine(Path.Combine(DRStaticData.WindowsEnvironment.SystemDirectory, "DriverStore"), "FileRepository"), driverPackage),
                                                                   driverPackage.Substring(0, architectureIndex + 4));
                                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(storeInfFile))
                                {
                                    return storeInfFile;
                                }
                            }
                        }
                    }
                }
                catch (Exception registryError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the driver database entry of " + infName + " failed. Reason: " + registryError.Message);
                }

                try
                {
                    StringBuilder storeLocation = new StringBuilder((int)DRWin32API.FilePathLengths.MAX_PATH);
                    UInt32 requiredSize;

                    if (!DRWin32API.SetupAPI.SetupGetInfDriverStoreLocation(infFileName, IntPtr.Zero, null, storeLocation, (UInt32)storeLocation.Capacity, out requiredSize))
                    {
                        if (requiredSize <= (UInt32)storeLocation.Capacity)
                        {
                            throw new Win32Exception();
                        }

                        storeLocation.Capacity = (int)requiredSize;
                        if (!DRWin32API.SetupAPI.SetupGetInfDriverStoreLocation(infFileName, IntPtr.Zero, null, storeLocation, requiredSize, out requiredSize))
                        {
                            throw new Win32Exception();
                        }
                    }

                    return storeLocation.ToString();
                }
                catch (Exception setupApiError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Asking for the driver store location of " + infName + " failed. Reason: " + setupApiError.Message);
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
            }

            /// <summary>
            /// Uninstalls a driver package through the Driver Install Frameworks
            /// (DriverPackageUninstall) with the given flags (DRIVER_PACKAGE_DELETE_FILES also
            /// deletes its files). The result code and whether a reboot is needed come back;
            /// returns false and the error when the uninstall fails.
            /// </summary>
            public static bool UninstallDriverPackageWithDIFxAPI(string infFileName, DRWin32API.DriverPackageInstallFlags uninstallFlags,
                                                                 out DRWin32API.DIFxAPIAndSetupAPIOperationResults operationResult,
                                                                 out bool rebootRequired, ref Exception error)
            {
                operationResult = DRWin32API.DIFxAPIAndSetupAPIOperationResults.ERROR_SEVERITY_SUCCESS;
                rebootRequired = false;

                try
                {
                    if (string.IsNullOrEmpty(infFileName) || !DRStaticMethods.FileSystemOperations.FileSystemObjectExists(infFileName))
                    {
                        throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND, "The driver package INF file \"" + infFileName + "\" does not exist.");
                    }

                    bool needReboot;
                    UInt32 uninstallResult = DRWin32API.DriverInstallFrameworksAPI.DriverPackageUninstall(infFileName, uninstallFlags, IntPtr.Zero, out needReboot);

                    operationResult = (DRWin32API.DIFxAPIAndSetupAPIOperationResults)uninstallResult;
                    rebootRequired = needReboot;

                    if (uninstallResult != 0)
                    {
                        throw new Win32Exception(unchecked((int)uninstallResult), "The driver package uninstall failed with " + operationResult.ToString() + " (0x" + uninstallResult.ToString("X8") + ").");
                    }

                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                    return false;
                }
            }

            #endregion

            #region Device state

            /// <summary>
            /// Enables, disables, starts, stops or restarts the device the user selected, after
            /// the privileged operation question and a confirmation: verb and pastTense word the
            /// messages ("enable"/"enabled"), targetState is the state change (DICS_START and
            /// DICS_STOP apply to the current hardware profile, the others globally). A needed
            /// reboot is offered, and the devices view is rebuilt after a change. Errors are shown
            /// to the user.
            /// </summary>
            public static void RequestDeviceStateModification(string verb, string pastTense, DRWin32API.DeviceStateFlags targetState, DRDataStructures.DeviceInstanceObject deviceObject)
            {
                DRMainForm mainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;
                string caption = (mainForm != null) ? mainForm.Text : DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;

                try
                {
                    if ((deviceObject == null) || !deviceObject.IsDeviceNode)
                    {
                        DRMessageBoxClass.Show("Please select the Device to " + verb + " first.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment) == DialogResult.Cancel)
                    {
                        return;
                    }

                    string deviceInfoString = CreateDeviceInfoStringFromDIO(deviceObject);

                    DRMessageBoxFormEx confirmationBox = new DRMessageBoxFormEx();
                    confirmationBox.Height = 400;
                    confirmationBox.MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
                    try
                    {
                        confirmationBox.AddTabPageWithPropertyGrid(deviceObject, deviceObject.DeviceClassIcon, "Selected Device Details", null);
                    }
                    catch (Exception tabError)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("The device details tab could not be built. Reason: " + tabError.Message);
                    }

                    if (confirmationBox.ShowMessageBox("Do you really want to " + verb + " the Device:\n\n" + deviceInfoString + "\n\non your System? Are you really sure?",
                                                       caption, MessageBoxButtons.YesNo, SystemIcons.Exclamation.ToBitmap(), DRWin32API.BeepType.Exclamation, mainForm) != DialogResult.Yes)
                    {
                        return;
                    }

                    WriteMessageLog("Trying to " + verb + " Device:\n" + deviceInfoString);

                    DRWin32API.DeviceStateFlags changeScope = ((targetState == DRWin32API.DeviceStateFlags.DICS_START) || (targetState == DRWin32API.DeviceStateFlags.DICS_STOP)) ?
                                                              DRWin32API.DeviceStateFlags.DICS_FLAG_CONFIGSPECIFIC :
                                                              DRWin32API.DeviceStateFlags.DICS_FLAG_GLOBAL;
                    IntPtr deviceInformationSet = DRStaticData.HardwareAndDevicesInformation.DevicesInfoSetHandle;
                    Exception stateChangeError = null;

                    if (!ChangeDeviceNodeState(deviceInformationSet, deviceObject, targetState, changeScope, ref stateChangeError))
                    {
                        string failureText = "The Device could not be " + pastTense + ". Reason:\n\n\"" + stateChangeError.Message + "\"\n\nDevice Details:\n\n" + deviceInfoString;
                        WriteMessageLog(failureText);
                        DRMessageBoxClass.Show(failureText, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    WriteMessageLog("The Device has been " + pastTense + " successfully:\n" + deviceInfoString);

                    DRWin32API.SpDevInstallParamsFlags installParameters;
                    Exception installStateError;
                    if (CheckForDeviceInstallState(deviceInformationSet, deviceObject, out installParameters, out installStateError))
                    {
                        if (DRStaticMethods.BinaryDataOperations.IsFlagSet(installParameters, DRWin32API.SpDevInstallParamsFlags.DI_NEEDREBOOT) ||
                            DRStaticMethods.BinaryDataOperations.IsFlagSet(installParameters, DRWin32API.SpDevInstallParamsFlags.DI_NEEDRESTART))
                        {
                            DRStaticData.HardwareAndDevicesInformation.IsSystemRebootNeededForHardware = true;

                            if (DRMessageBoxClass.Show("Your Operating System must be rebooted to finish the Operation. Do you want to reboot your Operating System now?", caption,
                                                       MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                if (DRWin32API.User32API.ExitWindowsEx(DRWin32API.ExitWindows.Reboot, DRWin32API.ShutdownReason.FlagUserDefined))
                                {
                                    WriteMessageLog("Operating System reboot requested ... success.");
                                }
                                else
                                {
                                    WriteMessageLog("Operating System reboot requested ... failed. Reason: " + new Win32Exception().Message);
                                }
                            }
                        }
                    }
                    else
                    {
                        DRMessageBoxClass.Show("The Application was not able to collect restarting Requirement Status from the Operating System. Reason:\n\n" + installStateError.Message +
                                               "\n\nYou may have to restart/reboot the Operating System to finish the Operation.", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    if (mainForm != null)
                    {
                        mainForm.BuildSystemHardwareDevicesList(true, DRDataStructures.DevicesViewBuildingMode.DefaultBuildingMode);
                    }
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptionError, mainForm);
                }
            }

            /// <summary>
            /// Resets a device by its instance id: the configuration manager clears its problem
            /// and lets it start again (CM_Setup_DevNode with CM_SETUP_DEVNODE_RESET). Returns
            /// false and the configuration manager error when the device is not present or
            /// refuses.
            /// </summary>
            public static bool ResetDeviceInstanceObject(string deviceInstanceId, ref Exception error)
            {
                try
                {
                    if (string.IsNullOrEmpty(deviceInstanceId))
                    {
                        throw new ArgumentNullException("deviceInstanceId");
                    }

                    UInt32 deviceInstance = 0;
                    DRWin32API.ConfigurationManagerStatusCodes configStatusCode = DRWin32API.SetupAPI.CM_Locate_DevNode(ref deviceInstance, deviceInstanceId,
                                                                                                                        DRWin32API.HardwareScanningKind.CM_LOCATE_DEVNODE_NORMAL);
                    if (configStatusCode != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                    {
                        throw new Win32Exception((int)configStatusCode, configStatusCode.ToString());
                    }

                    configStatusCode = DRWin32API.SetupAPI.CM_Setup_DevNode(deviceInstance, CM_SETUP_DEVNODE_RESET);
                    if (configStatusCode != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                    {
                        throw new Win32Exception((int)configStatusCode, configStatusCode.ToString());
                    }

                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionError.ToString() + "\r\n");
                    error = exceptionError;
                    return false;
                }
            }

            /// <summary>
            /// True for a volume arriving or being removed: a DBT_DEVICEARRIVAL or
            /// DBT_DEVICEREMOVECOMPLETE whose broadcast header names a volume.
            /// </summary>
            public static bool IsWindowMessageVolumeArrivalOrRemove(DRWin32API.WM_DEVICECHANGE_MESSAGES deviceChangeMessage, Message windowMessage)
            {
                if ((deviceChangeMessage != DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEARRIVAL) &&
                    (deviceChangeMessage != DRWin32API.WM_DEVICECHANGE_MESSAGES.DBT_DEVICEREMOVECOMPLETE))
                {
                    return false;
                }

                if (windowMessage.LParam == IntPtr.Zero)
                {
                    return false;
                }

                try
                {
                    DRWin32API.DEV_BROADCAST_HDR broadcastHeader = (DRWin32API.DEV_BROADCAST_HDR)Marshal.PtrToStructure(windowMessage.LParam, typeof(DRWin32API.DEV_BROADCAST_HDR));
                    return broadcastHeader.dbch_devicetype == DRWin32API.DEV_BROADCAST_HDR_DEVICE_TYPE.DEVICETYPE_VOLUME;
                }
                catch
                {
                    return false;
                }
            }

            #endregion

            #region Device lists

            /// <summary>
            /// The names of the raw input devices (mice, keyboards, other HID devices), one line
            /// each as "Type: name". Returns false and the error when they cannot be listed.
            /// </summary>
            public static bool GetRawInputDevicesNames(out List<string> rawInputDevicesNames, ref Exception error)
            {
                rawInputDevicesNames = new List<string>();
                IntPtr deviceListBuffer = IntPtr.Zero;

                try
                {
                    // RAWINPUTDEVICELIST: the device handle and a DWORD type, padded to two
                    // pointers.
                    UInt32 entrySize = (UInt32)(IntPtr.Size * 2);
                    UInt32 deviceCount = 0;

                    if (DRWin32API.User32API.GetRawInputDeviceList(IntPtr.Zero, ref deviceCount, entrySize) == UInt32.MaxValue)
                    {
                        throw new Win32Exception();
                    }

                    if (deviceCount > 0)
                    {
                        deviceListBuffer = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(deviceCount * entrySize);
                        UInt32 listedDevices = DRWin32API.User32API.GetRawInputDeviceList(deviceListBuffer, ref deviceCount, entrySize);
                        if (listedDevices == UInt32.MaxValue)
                        {
                            throw new Win32Exception();
                        }

                        for (int deviceIndex = 0; deviceIndex < (int)listedDevices; deviceIndex++)
                        {
                            int entryOffset = deviceIndex * (int)entrySize;
                            IntPtr deviceHandle = Marshal.ReadIntPtr(deviceListBuffer, entryOffset);
                            int deviceType = Marshal.ReadInt32(deviceListBuffer, entryOffset + IntPtr.Size);
                            string deviceTypeName = ((deviceType >= 0) && (deviceType < RawInputDeviceTypeNames.Length)) ? RawInputDeviceTypeNames[deviceType] : "Type " + deviceType.ToString();

                            UInt32 nameLength = 0;
                            DRWin32API.User32API.GetRawInputDeviceInfo(deviceHandle, RIDI_DEVICENAME, null, ref nameLength);

                            StringBuilder deviceName = new StringBuilder((int)nameLength + 1);
                            UInt32 nameCapacity = (UInt32)deviceName.Capacity;
                            if (DRWin32API.User32API.GetRawInputDeviceInfo(deviceHandle, RIDI_DEVICENAME, deviceName, ref nameCapacity) == UInt32.MaxValue)
                            {
                                rawInputDevicesNames.Add(deviceTypeName + ": " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                            }
                            else
                            {
                                rawInputDevicesNames.Add(deviceTypeName + ": " + deviceName.ToString());
                            }
                        }
                    }

                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                    return false;
                }
                finally
                {
                    if (deviceListBuffer != IntPtr.Zero)
                    {
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(deviceListBuffer);
                    }
                }
            }

            /// <summary>
            /// The devices of a machine from WMI (Win32_PnPEntity in root\cimv2), as a
            /// List&lt;DRWin32API.Win32_PnPEntityEssential&gt; in devicesCollection; with
            /// problemDevicesOnly only those with a configuration manager error. The local
            /// machine is queried with the caller's own credentials; user name and password are
            /// only passed for another machine. Returns false, no list (null) and the error on
            /// failure.
            /// </summary>
            public static bool GetRemoteSystemDevicesWMI(string machineName, string userName, string userPassword, bool problemDevicesOnly,
                                                         out object devicesCollection, ref Exception error)
            {
                try
                {
                    string targetMachine = string.IsNullOrEmpty(machineName) ? DRStaticData.WindowsEnvironment.MachineName : machineName.Trim().TrimStart('\\');

                    ConnectionOptions connectionOptions = new ConnectionOptions();
                    connectionOptions.Impersonation = ImpersonationLevel.Impersonate;
                    connectionOptions.Authentication = AuthenticationLevel.PacketPrivacy;
                    connectionOptions.EnablePrivileges = true;

                    bool isLocalMachine = (string.Compare(targetMachine, DRStaticData.WindowsEnvironment.MachineName, StringComparison.OrdinalIgnoreCase) == 0) ||
                                          (targetMachine == ".") ||
                                          (string.Compare(targetMachine, "localhost", StringComparison.OrdinalIgnoreCase) == 0);

                    if (!isLocalMachine && !string.IsNullOrEmpty(userName))
                    {
                        connectionOptions.Username = userName;
                        connectionOptions.Password = userPassword;
                    }

                    ManagementScope managementScope = new ManagementScope(@"\\" + targetMachine + @"\root\cimv2", connectionOptions);
                    managementScope.Connect();

                    string devicesQuery = "SELECT * FROM Win32_PnPEntity" + (problemDevicesOnly ? " WHERE ConfigManagerErrorCode <> 0" : string.Empty);
                    List<DRWin32API.Win32_PnPEntityEssential> foundDevices = new List<DRWin32API.Win32_PnPEntityEssential>();

                    using (ManagementObjectSearcher devicesSearcher = new ManagementObjectSearcher(managementScope, new ObjectQuery(devicesQuery)))
                    {
                        using (ManagementObjectCollection devices = devicesSearcher.Get())
                        {
                            foreach (ManagementBaseObject device in devices)
                            {
                                using (device)
                                {
                                    DRWin32API.Win32_PnPEntityEssential essentialDevice = new DRWin32API.Win32_PnPEntityEssential();
                                    essentialDevice.Caption = GetWMIPropertyString(device, "Caption");
                                    essentialDevice.Description = GetWMIPropertyString(device, "Description");
                                    essentialDevice.Manufacturer = GetWMIPropertyString(device, "Manufacturer");
                                    // A device without a setup class has no ClassGuid; null lets the
                                    // caller file it under the null class.
                                    object classGuid = GetWMIPropertyValue(device, "ClassGuid");
                                    essentialDevice.ClassGuid = (classGuid != null) ? classGuid.ToString() : null;
                                    essentialDevice.DeviceID = GetWMIPropertyString(device, "DeviceID");
                                    essentialDevice.PNPDeviceID = GetWMIPropertyString(device, "PNPDeviceID");
                                    essentialDevice.Service = GetWMIPropertyString(device, "Service");
                                    essentialDevice.Status = GetWMIPropertyString(device, "Status");
                                    object errorCode = GetWMIPropertyValue(device, "ConfigManagerErrorCode");
                                    essentialDevice.ConfigManagerErrorCode = (errorCode != null) ? Convert.ToUInt32(errorCode) : 0;

                                    foundDevices.Add(essentialDevice);
                                }
                            }
                        }
                    }

                    devicesCollection = foundDevices;
                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    devicesCollection = null;
                    error = exceptionError;

                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the devices of \"" + machineName + "\" via WMI failed. Reason: " + exceptionError.Message);
                    return false;
                }
            }

            #endregion

            #region Private helpers

            /// <summary>
            /// Writes a line to the main form's message log once the main form exists.
            /// </summary>
            private static void WriteMessageLog(string message)
            {
                if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm != null)
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(message);
            }

            /// <summary>
            /// The names in a filters value (REG_MULTI_SZ, or REG_SZ on some systems).
            /// </summary>
            private static string[] GetFilterNames(object filtersValue)
            {
                string[] filterNames = filtersValue as string[];
                if (filterNames != null)
                {
                    return filterNames;
                }

                string filterName = filtersValue as string;
                return (filterName != null) ? new string[] { filterName } : new string[0];
            }

            /// <summary>
            /// Adds a line per filter of a key's UpperFilters and LowerFilters values.
            /// </summary>
            private static void AddFilterLines(List<string> filterLines, RegistryKey filtersKey, string filtersOwner)
            {
                foreach (string filtersValueName in new string[] { "UpperFilters", "LowerFilters" })
                {
                    foreach (string filterName in GetFilterNames(filtersKey.GetValue(filtersValueName, null)))
                    {
                        if (filterName.Trim().Length > 0)
                        {
                            filterLines.Add(filtersValueName + ": " + filterName.Trim() + " - " + filtersOwner);
                        }
                    }
                }
            }

            /// <summary>
            /// Adds the filter lines of every device instance of an enumerator
            /// (Enum\enumerator\device\instance).
            /// </summary>
            private static void AddDeviceFilterLines(List<string> filterLines, RegistryKey enumerationKey, string enumeratorName)
            {
                try
                {
                    using (RegistryKey enumeratorKey = enumerationKey.OpenSubKey(enumeratorName, false))
                    {
                        if (enumeratorKey == null)
                        {
                            return;
                        }

                        foreach (string deviceName in enumeratorKey.GetSubKeyNames())
                        {
                            using (RegistryKey deviceKey = enumeratorKey.OpenSubKey(deviceName, false))
                            {
                                if (deviceKey == null)
                                {
                                    continue;
                                }

                                foreach (string instanceName in deviceKey.GetSubKeyNames())
                                {
                                    try
                                    {
                                        using (RegistryKey instanceKey = deviceKey.OpenSubKey(instanceName, false))
                                        {
                                            if (instanceKey != null)
                                            {
                                                AddFilterLines(filterLines, instanceKey, "Device " + enumeratorName + @"\" + deviceName + @"\" + instanceName);
                                            }
                                        }
                                    }
                                    catch (Exception instanceKeyError)
                                    {
                                        DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Skipping the device key " + instanceName + ". Reason: " + instanceKeyError.Message);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception enumeratorKeyError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Skipping the enumerator key " + enumeratorName + ". Reason: " + enumeratorKeyError.Message);
                }
            }

            /// <summary>
            /// The value of a WMI property, or null when the class has no such property or the
            /// value is not set.
            /// </summary>
            private static object GetWMIPropertyValue(ManagementBaseObject managementObject, string propertyName)
            {
                try
                {
                    return managementObject[propertyName];
                }
                catch (ManagementException)
                {
                    return null;
                }
            }

            /// <summary>
            /// The text of a WMI property, empty when it is missing or not set.
            /// </summary>
            private static string GetWMIPropertyString(ManagementBaseObject managementObject, string propertyName)
            {
                object propertyValue = GetWMIPropertyValue(managementObject, propertyName);

                return (propertyValue != null) ? propertyValue.ToString() : string.Empty;
            }

            #endregion
        }
    }
}
