using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// The DeviceOperations Class handles all certain device, driver and service operations.
        /// </summary>
        public sealed partial class DeviceOperations
        {
            #region Public Methods

            /// <summary>
            /// Gets all official Windows defined Device Setup Classes including Icons and Descriptions.
            /// </summary>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>A List of DeviceSetupClassObject elements if successful, null otherwise.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNull", MessageId = "Microsoft.Win32.RegistryKey.GetSubKeyNames()", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "1", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "wc", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Suppression is OK here.")]
            public static List<DRDataStructures.DeviceSetupClassObject> GetFullDeviceSetupClassesInformationOnSystem(ref Exception error)
            {
                string regInfo = string.Empty;

                try
                {
                    List<DRDataStructures.DeviceSetupClassObject> deviceSetupClasses = new List<DRDataStructures.DeviceSetupClassObject>();

                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(DRStaticData.HardwareAndDevicesInformation.WindowsDeviceClassesRegistryKeyHivePath, false))
                    {
                        string[] subKeys = key.GetSubKeyNames();

                        foreach (string subKeyName in subKeys)
                        {
                            try
                            {
                                using (RegistryKey setupClassSubKey = key.OpenSubKey(subKeyName, false))
                                {
                                    // The key name is kept so a failure on this class can be
                                    // reported with its registry path.
                                    regInfo = setupClassSubKey.Name;

                                    DRDataStructures.DeviceSetupClassObject newDeviceSetupClassInfoEntry = new DRDataStructures.DeviceSetupClassObject();

                                    // Subkey names are expected to be GUIDs; a name that is not
                                    // throws and only this class is skipped with an error message.
                                    Guid setupDeviceClassGuid = new Guid(subKeyName);
                                    newDeviceSetupClassInfoEntry.DeviceClassGuid = setupDeviceClassGuid;

                                    // A class with no Class value is named with the unknown
                                    // placeholder instead of being skipped.
                                    string setupDeviceClassName = setupClassSubKey.GetValue("Class", DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985).ToString();
                                    newDeviceSetupClassInfoEntry.DeviceClassName = setupDeviceClassName;

                                    StringBuilder setupdeviceClassDescription = new StringBuilder();
                                    uint requiredSize = 0;

                                    // This sizing call's result is not used; the description comes
                                    // from the helper on the next lines.
                                    DRWin32API.SetupAPI.SetupDiGetClassDescriptionEx(ref setupDeviceClassGuid, setupdeviceClassDescription, 0, ref requiredSize, null, IntPtr.Zero);

                                    string retrievedDescription = GetDeviceSetupClassDescription(setupDeviceClassGuid);

                                    newDeviceSetupClassInfoEntry.DeviceClassDescription = retrievedDescription;

                                    IntPtr iconHandle = IntPtr.Zero;
                                    int sz = 0;

                                    Guid unknownClassGuid = DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid;

                                    try
                                    {
                                        // When the class has no icon, the unknown-device class
                                        // icon is loaded in its place.
                                        if (!DRWin32API.SetupAPI.SetupDiLoadClassIcon(ref setupDeviceClassGuid, ref iconHandle, ref sz))
                                        {
                                            DRWin32API.SetupAPI.SetupDiLoadClassIcon(ref unknownClassGuid, ref iconHandle, ref sz);
                                            // The icon is cloned because the native handle is
                                            // destroyed in the finally block.
                                            newDeviceSetupClassInfoEntry.DeviceClassIcon = Icon.FromHandle(iconHandle).Clone() as Icon;
                                        }
                                        else
                                        {
                                            newDeviceSetupClassInfoEntry.DeviceClassIcon = Icon.FromHandle(iconHandle).Clone() as Icon;
                                        }
                                    }
                                    catch
                                    {
                                        // Any failure while loading or cloning falls back to the
                                        // system question-mark icon.
                                        newDeviceSetupClassInfoEntry.DeviceClassIcon = SystemIcons.Question;
                                    }
                                    finally
                                    {
                                        // The handle is destroyed on every path, including after a
                                        // failed load.
                                        DRWin32API.User32API.DestroyIcon(iconHandle);
                                    }

                                    deviceSetupClasses.Add(newDeviceSetupClassInfoEntry);
                                }
                            }
                            catch (Exception exc)
                            {
                                string debugString = "Error building System Device Setup Classes List. Reason: " + exc.Message + "\n\nSource Registry Key:\n\n\"" + regInfo + "\"\n\n";
                                DebuggingOperations.OutputDebugStringError(debugString);
                                // Each failing class shows a message box and the loop continues
                                // with the next class.
                                DRMessageBoxClass.Show(debugString, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Error building System Device Setup Classes List", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }

                            // Pumping messages keeps the UI responsive while many registry keys
                            // are read.
                            Application.DoEvents();
                        }
                    }

                    // The error argument is not reset on success, so callers should check the
                    // returned list for null.
                    return deviceSetupClasses;
                }
                catch (Exception exc)
                {
                    error = exc;
                    return null;
                }
            }

            /// <summary>
            /// Gets all official Windows defined Device Setup Classes only.
            /// </summary>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>A List of DeviceSetupClassObject elements if successful, null otherwise.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNull", MessageId = "Microsoft.Win32.RegistryKey.GetSubKeyNames()", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "1", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Suppression is OK here.")]
            public static Dictionary<Guid, string> GetAllDeviceSetupClassesOnSystem(ref Exception error)
            {
                try
                {
                    Dictionary<Guid, string> deviceSetupClasses = new  Dictionary<Guid, string>();

                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(DRStaticData.HardwareAndDevicesInformation.WindowsDeviceClassesRegistryKeyHivePath, false))
                    {
                        string[] subKeys = key.GetSubKeyNames();

                        foreach (string subKeyName in subKeys)
                        {
                            using (RegistryKey setupClassSubKey = key.OpenSubKey(subKeyName, false))
                            {
                                Guid setupDeviceClassGuid = new Guid(subKeyName);
                                string setupDeviceClassName = setupClassSubKey.GetValue("Class", string.Empty).ToString();

                                // A GUID seen twice would make Add throw, and the whole result
                                // becomes null with the error set.
                                deviceSetupClasses.Add(setupDeviceClassGuid, setupDeviceClassName);
                            }

                            Application.DoEvents();
                        }
                    }

                    error = null;

                    return deviceSetupClasses;
                }
                catch (Exception exc)
                {
                    error = exc;
                    return null;
                }
            }

            /// <summary>
            /// Loading Kernel/Device Driver and calling its DriverEntry routine.
            /// </summary>
            /// <param name="kernelModuleFile">The Kernel Module file to load.</param>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>NTSTATUS.STATUS_SUCCESS if the function succeeds, the NTSTATUS code otherwise (FAILURE).</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            public static DRWin32API.NTSTATUS LoadKernelDriverAndCallDriverEntry(string kernelModuleFile, ref Exception error)
            {
                // Initialize NTSTATUS output variable for later use.

                DRWin32API.NTSTATUS ret = DRWin32API.NTSTATUS.STATUS_SUCCESS;

                try
                {
                    // Build SYSTEM_LOAD_AND_CALL_IMAGE structure object and populate appropriately.

                    DRWin32API.SYSTEM_LOAD_AND_CALL_IMAGE img = new DRWin32API.SYSTEM_LOAD_AND_CALL_IMAGE();
                    // The module name must be a native path the kernel loader accepts, passed as a
                    // UNICODE_STRING.
                    img.ModuleName = new DRWin32API.UNICODE_STRING(kernelModuleFile);

                    // Load the Driver indicated in the SYSTEM_LOAD_AND_CALL_IMAGE.ModuleName field.

                    ret = DRWin32API.NativeInterfaceAPI.NtSystemLoadAndCallImage(DRWin32API.SystemInformationClass.SystemLoadAndCallImage, ref img, (uint)Marshal.SizeOf(typeof(DRWin32API.SYSTEM_LOAD_AND_CALL_IMAGE)));

                    // Check NTSTATUS return "error" code.

                    if ((uint)ret != (uint)DRWin32API.NTSTATUS.STATUS_SUCCESS)
                    {
                        // An NTSTATUS Exception Object is build containing a human readable string from the NTSTATUS value.

                        DRDataStructures.NTSTATUSException ntStatusExc = new DRDataStructures.NTSTATUSException(ret);

                        // Throw new Exception to handle cleanly in code.

                        throw new Exception(ntStatusExc.NTStatusMessage);
                    }

                    // Nullify Exception and return success to caller.

                    error = null;

                    return DRWin32API.NTSTATUS.STATUS_SUCCESS;
                }
                catch (Exception exc)
                {
                    // Assign thrown Exception to out Exception parameter and return corresponding "error" code to caller.

                    error = exc;

                    // ret holds the native status when the call failed, and still holds success
                    // when the exception came from building the call arguments.
                    return ret;
                }
            }

            /// <summary>
            /// Returns the Legacy Driver Registry Key if "policy" is met.
            /// </summary>
            /// <param name="legacyDriverName">The Legacy Driver name to lookup in the Registry.</param>
            /// <param name="deviceInstanceID">The parent Device Instance ID path on the System.</param>
            /// <param name="scFoundLegacyDriver">An output requested ServiceController Object if found. Otherwise set to null.</param>
            /// <returns>The Legacy Driver Registry Key Path.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            public static string GetLegacyDriverRegistryNameByDriverName(string legacyDriverName, string deviceInstanceID, ref ServiceController scFoundLegacyDriver)
            {
                try
                {
                    // Start building information.
                    
                    string trimmedLegacyDriverName = legacyDriverName.Trim();
                    // Service key paths are built by appending the service name to this fixed
                    // Services path.
                    string finalPath = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services" + Path.DirectorySeparatorChar;

                    // First attempt at getting information.
                    
                    ServiceController[] sc = null;

                    try
                    {
                        // Services are searched before device drivers, and the first display name
                        // that matches exactly wins.
                        sc = ServiceController.GetServices(DRStaticData.WindowsEnvironment.MachineName);

                        foreach (ServiceController service in sc)
                        {
                            if (service.DisplayName == trimmedLegacyDriverName)
                            {
                                // The controller handed back to the caller is also one the finally
                                // block passes to the collection disposal routine.
                                scFoundLegacyDriver = service;

                                return finalPath + service.ServiceName;
                            }

                            // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                            // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                            if (Application.MessageLoop) Application.DoEvents();
                        }
                    }
                    finally
                    {
                        DRStaticMethods.ServiceOperations.DisposeServiceControllerCollection(sc);
                    }

                    // Second attempt at getting information.
                    
                    sc = null;

                    try
                    {
                        // Device drivers are searched only when no service display name matched.
                        sc = ServiceController.GetDevices(DRStaticData.WindowsEnvironment.MachineName);

                        foreach (ServiceController device in sc)
                        {
                            if (device.DisplayName == trimmedLegacyDriverName)
                            {
                                scFoundLegacyDriver = device;

                                return finalPath + device.ServiceName;
                            }

                            if (Application.MessageLoop) Application.DoEvents();
                        }
                    }
                    finally
                    {
                        DRStaticMethods.ServiceOperations.DisposeServiceControllerCollection(sc);
                    }

                    // Final fallback.
                    
                    return Path.Combine(Microsoft.Win32.Registry.LocalMachine.Name, Path.Combine(DRStaticData.HardwareAndDevicesInformation.DevicesPnpManagerRegistryKeyHivePath, deviceInstanceID));
                }
                catch
                {
                    scFoundLegacyDriver = null;

                    // On an exception the raw driver name is returned in place of a registry path.
                    return legacyDriverName;
                }
            }

            /// <summary>
            /// Returns a string value containing the image path belonging to a Driver (Service) object.
            /// </summary>
            /// <param name="scObject">The ServiceController object to search for.</param>
            /// <param name="serviceKeyValue">The Service Key Value to search for/in.</param>
            /// <param name="targetMachineName">The remote machine name.</param>
            /// <returns>The String Value containing the binary image path if found, otherwise the corresponding Win32 error message.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            public static string GetServiceOrDriverImagePath(ServiceController scObject, string serviceKeyValue, string targetMachineName)
            {
                try
                {
                    string binaryPath = string.Empty;

                    // Do first run attempt.

                    binaryPath = GetDeviceServiceValueByServiceController(scObject, serviceKeyValue, targetMachineName);

                    // The registry value is tried first; only the not-available marker triggers
                    // the second lookup through the service operations.
                    if (binaryPath == DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING)
                    {
                        // Do second run attempt.

                        return DRStaticMethods.ServiceOperations.GetServiceOrDriverImagePath(scObject, targetMachineName, true);
                    }

                    return binaryPath;
                }
                catch (Exception exc)
                {
                    // Any exception is turned into its message text, so callers receive a string
                    // in every case.
                    return exc.Message;
                }
            }

            /// <summary>
            /// Returns the Plug and Play Device Registry Key Hive Node from the Device Instance ID.
            /// </summary>
            /// <param name="deviceInstanceId">The Device Instance ID string to look for.</param>
            /// <returns>The Device Hardware Registry Key Hive Node if successful, otherwise the corresponding Win32 error message.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Suppression is OK here.")]
            public static string GetDeviceHardwareRegistryKeyFromDeviceInstanceId(string deviceInstanceId)
            {
                try
                {
                    using (RegistryKey deviceHardwareRegKey = Registry.LocalMachine.OpenSubKey(Path.Combine(DRStaticData.HardwareAndDevicesInformation.DevicesPnpManagerRegistryKeyHivePath, deviceInstanceId), false))
                    {
                        // A missing key leaves the variable null, so ToString throws and the catch
                        // returns the not-available marker.
                        return deviceHardwareRegKey.ToString();
                    }
                }
                catch
                {
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
            }

            /// <summary>
            /// Returns a string value containing the service name that belongs to the Combined Service Name Hive path and the Device Instance ID.
            /// </summary>
            /// <param name="deviceInstanceId">The Device Instance ID string to search.</param>
            /// <returns>The string value of the device service name on success, otherwise the corresponding Win32 error message.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Suppression is OK here.")]
            public static string GetDeviceServiceNameFromDeviceInstanceId(string deviceInstanceId)
            {
                try
                {
                    using (RegistryKey deviceHardwareRegKey = Registry.LocalMachine.OpenSubKey(Path.Combine(DRStaticData.HardwareAndDevicesInformation.DevicesPnpManagerRegistryKeyHivePath, deviceInstanceId), false))
                    {
                        // The as cast yields null when the Service value exists but is not a
                        // string.
                        return deviceHardwareRegKey.GetValue("Service", DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING) as string;
                    }
                }
                catch
                {
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
            }

            /// <summary>
            /// Gets the Device Service value by service controller object.
            /// </summary>
            /// <param name="scObject">The ServiceController object.</param>
            /// <param name="serviceKeyValue">The Service Key Value to search for.</param>
            /// <param name="targetMachineName">The remote machine name.</param>
            /// <returns>The device service value string on success, otherwise the corresponding Win32 error message.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            public static string GetDeviceServiceValueByServiceController(ServiceController scObject, string serviceKeyValue, string targetMachineName)
            {
                try
                {
                    object serviceValue = DRStaticMethods.ServiceOperations.ReadRegistryServiceValueByServiceController(scObject, serviceKeyValue, targetMachineName);

                    // The string "-1" from the registry reader is treated as not found.
                    if (Convert.ToString(serviceValue) != "-1")
                    {
                        return serviceValue.ToString();
                    }

                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
                catch
                {
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
            }

            /// <summary>
            /// Gets all Device Driver files for device.
            /// </summary>
            /// <param name="devInfoSetHandle">The device information set handle.</param>
            /// <param name="selectedDevice">The device instance information.</param>
            /// <param name="foundDriverFiles">The image driver/service path (if successful).</param>
            /// <param name="driverFileImages">The associated image list object for the files found.</param>
            /// <param name="error">The IO error.</param>
            /// <returns>True if there are any Device Driver Files to read, false otherwise.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "1", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Suppression is OK here.")]
            public static bool GetAllDeviceDriverFilesForDevice(IntPtr devInfoSetHandle, DRDataStructures.DeviceInstanceObject selectedDevice, ref List<string> foundDriverFiles, ref ImageList driverFileImages, ref Exception error)
            {
                try
                {
                    List<string> returnedDeviceDrivers = new List<string>();
                    ImageList tempImageList = new ImageList();
                    
                    bool doneGettingFilenames = false;

                    // Class drivers are tried first, then compatible drivers, then the registry;
                    // the first source that succeeds supplies the list and the rest are skipped.
                    if (GetDriverFilesForSelectedDeviceInstance(devInfoSetHandle, selectedDevice, DRWin32API.DRIVER_TYPE.SPDIT_CLASSDRIVER, ref returnedDeviceDrivers, ref error))
                    {
                        doneGettingFilenames = true;
                    }
                    else if (GetDriverFilesForSelectedDeviceInstance(devInfoSetHandle, selectedDevice, DRWin32API.DRIVER_TYPE.SPDIT_COMPATDRIVER, ref returnedDeviceDrivers, ref error))
                    {
                        doneGettingFilenames = true;
                    }
                    else if (DeviceOperations.TryGetDeviceDriverFilesAndOrINFFile(selectedDevice, ref returnedDeviceDrivers, ref error))
                    {
                        doneGettingFilenames = true;
                    }
                    else
                    {
                        doneGettingFilenames = false;
                    }

                    // Failing every source is turned into an exception so the single catch block
                    // sets both ref outputs to null and returns false.
                    if (!doneGettingFilenames)
                    {
                        // Throw an Exception in this case since we'll handle it this way.

                        throw new Exception("NO_DRIVER_FILES_AVAILABLE_OR_COULD_BE_FOUND");
                    }

                    // The INF file is added only if it exists and is not already in the list, so
                    // it appears at most once.
                    if (returnedDeviceDrivers != null)
                    {
                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(selectedDevice.DeviceDriverInfFile))
                        {
                            if (!returnedDeviceDrivers.Contains(selectedDevice.DeviceDriverInfFile))
                            {
                                returnedDeviceDrivers.Add(selectedDevice.DeviceDriverInfFile);
                            }
                        }
                    }

                    foreach (string driverFile in returnedDeviceDrivers)
                    {
                        try
                        {
                            // Image list keys are the file paths, so a path listed twice gets only
                            // one icon.
                            if (!tempImageList.Images.ContainsKey(driverFile))
                            {
                                Icon extractedIcon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(driverFile, SystemIcons.Application);
                                Bitmap fileIcon = extractedIcon.ToBitmap();
                                // The extracted icon is disposed once copied to a bitmap; the
                                // bitmap is the one kept by the image list.
                                extractedIcon.Dispose();

                                tempImageList.Images.Add(driverFile, fileIcon);
                            }
                        }
                        catch
                        {
                            // If the icon cannot be read, the generic application icon stands in
                            // so every file still has an image.
                            tempImageList.Images.Add(driverFile, SystemIcons.Application);
                        }

                        if (Application.MessageLoop) Application.DoEvents();
                    }

                    // The outputs are set only after all icons are built, so callers never see a
                    // partial list on failure.
                    driverFileImages = tempImageList;
                    foundDriverFiles = returnedDeviceDrivers;
                    error = null;

                    return true;
                }
                catch (Exception exc)
                {
                    driverFileImages = null;
                    foundDriverFiles = null;
                    error = exc;

                    return false;
                }
            }

            /// <summary>
            /// Attempts to get the Device Object Driver files and/or associated INF files.
            /// </summary>
            /// <param name="selectedDevice">The selected device instance object.</param>
            /// <param name="foundDriverFiles">The image driver/service path (if successful).</param>
            /// <param name="error">The IO error.</param>
            /// <returns>True if successful, false otherwise.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Suppression is OK here.")]
            public static bool TryGetDeviceDriverFilesAndOrINFFile(DRDataStructures.DeviceInstanceObject selectedDevice, ref List<string> foundDriverFiles, ref Exception error)
            {
                List<string> tempFiles = new List<string>();

                try
                {
                    // The software key path has its root node removed because it is opened under
                    // HKEY_LOCAL_MACHINE directly.
                    using (RegistryKey tempRegKey = Registry.LocalMachine.OpenSubKey(DRStaticMethods.RegistryOperations.GetRegistryPathWithoutHKRootNode(selectedDevice.DeviceSoftwareRegistryKey), false))
                    {
                        if (tempRegKey == null)
                        {
                            // A missing software key is reported as a Win32 error so the catch
                            // returns false with that error.
                            throw new Win32Exception(2139);
                        }

                        // ImagePath is preferred; the Service value and the device name are only
                        // used when it is absent.
                        object regEntry = DRStaticMethods.RegistryOperations.GetRegistryKeyValue(tempRegKey, "ImagePath");

                        if (regEntry == null)
                        {
                            regEntry = DRStaticMethods.RegistryOperations.GetRegistryKeyValue(tempRegKey, "Service");
                            // The drivers path is built from the system directory, for example
                            // "C:\Windows\System32\drivers\".
                            string driversPath = DRStaticMethods.BinaryDataOperations.RemoveLeadingCharacterFromStringIfExists(DRStaticData.WindowsEnvironment.SystemDirectory, Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + "drivers" + Path.DirectorySeparatorChar;

                            // Give the path a second chance.

                            if (regEntry != null)
                            {
                                // When the Service file is not found under the drivers folder,
                                // regEntry keeps the bare service name and that name is used as
                                // the path.
                                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(driversPath + regEntry.ToString() + ".sys"))
                                {
                                    regEntry = driversPath + regEntry.ToString() + ".sys";
                                }
                            }
                            else
                            {
                                // Give the path another second chance.

                                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(driversPath + selectedDevice.DeviceName + ".sys"))
                                {
                                    regEntry = driversPath + selectedDevice.DeviceName + ".sys";
                                }
                            }
                        }

                        // Only when neither ImagePath nor Service exists and no matching driver
                        // file is found does regEntry stay null.
                        if (regEntry == null)
                        {
                            throw new Exception("Could not find useful Driver Information on the Device named \"" + selectedDevice.DeviceNameAndFriendlyName + "\" on your System.");
                        }

                        string imgPath = regEntry.ToString();
                        string imagePath = DRStaticMethods.FileSystemOperations.FixSystemFileBinaryPath(imgPath);

                        // Quotes are stripped so a quoted image path can be tested and displayed
                        // as a plain file path.
                        tempFiles.Add(imagePath.Replace("\"", string.Empty));

                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(selectedDevice.DeviceDriverInfFile))
                        {
                            string devId = Path.GetFileNameWithoutExtension(selectedDevice.DeviceDriverInfFile);
                            // The PNF file is expected in the INF directory with the same base
                            // name as the INF, for example oem12.inf gives oem12.PNF.
                            string pnfPath = DRStaticData.WindowsEnvironment.WindowsInfDirectory + Path.DirectorySeparatorChar + devId + ".PNF";

                            if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(pnfPath))
                            {
                                tempFiles.Add(pnfPath.Replace("\"", string.Empty));
                            }
                        }

                        foundDriverFiles = tempFiles;
                        error = null;

                        return true;
                    }
                }
                catch (Exception exc)
                {
                    error = exc;

                    foundDriverFiles = null;

                    return false;
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Called back once per driver file; each path is appended to the shared
            /// DeviceHardwareObjectDriverList after path correction.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            private static uint DriverFileCallback(IntPtr context, uint notification, IntPtr param1, IntPtr param2)
            {
                try
                {
                    // param1 is read as a null-terminated UTF-16 string holding the file path.
                    DeviceHardwareObjectDriverList.Add(DRStaticMethods.FileSystemOperations.FixSystemFileBinaryPath(Marshal.PtrToStringUni(param1)));

                    // Zero is returned on success and one on failure.
                    return 0;
                }
                catch
                {
                    return 1;
                }
            }

            /// <summary>
            /// Gets the Device Driver Files for a selected Device Instance.
            /// </summary>
            /// <param name="deviceInfoSet">Device Info Set Handle.</param>
            /// <param name="selectedDevice">Selected Device Instance.</param>
            /// <param name="driverType">Driver Type enumeration type to do lookups for.</param>
            /// <param name="deviceDriversList">The out parameter containing the device driver filenames (if any).</param>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>True if successful, false otherwise.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "1", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "2", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "3", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "4", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Suppression is OK here.")]
            public static bool GetDriverFilesForSelectedDeviceInstance(IntPtr deviceInfoSet, DRDataStructures.DeviceInstanceObject selectedDevice, DRWin32API.DRIVER_TYPE driverType, ref List<string> deviceDriversList, ref Exception error)
            {
                try
                {
                    // The shared list is replaced before each lookup so files from an earlier
                    // device or driver type are not carried over.
                    DeviceHardwareObjectDriverList = new List<string>();

                    // The callback delegate is created inline, so it must only be used by the
                    // native code during this call.
                    bool retVal = DRWin32API.DeviceRemoverLibraryAPI.DRGetDeviceDriverFilesForDeviceInstance(deviceInfoSet, selectedDevice.DeviceInfoData, driverType, new DRWin32API.DriverFileCallbackDelegate(DriverFileCallback));

                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(selectedDevice.DeviceDriverInfFile))
                    {
                        string devId = Path.GetFileNameWithoutExtension(selectedDevice.DeviceDriverInfFile);
                        string pnfPath = DRStaticData.WindowsEnvironment.WindowsInfDirectory + Path.DirectorySeparatorChar + devId + ".PNF";

                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(pnfPath))
                        {
                            string s = pnfPath.Replace("\"", string.Empty);
                            // The PNF path is fed through the same callback so it is corrected and
                            // added exactly like the driver files.
                            DriverFileCallback(IntPtr.Zero, 0, Marshal.StringToHGlobalUni(s), IntPtr.Zero);
                        }
                    }

                    // Success is decided by the native call alone; the PNF file may have been
                    // added even when the result is false, but the list is then discarded.
                    if (retVal)
                    {
                        error = null;
                        deviceDriversList = DeviceHardwareObjectDriverList;

                        return true;
                    }
                    else
                    {
                        deviceDriversList = null;
                        // The parameterless Win32Exception takes the last Win32 error left by the
                        // native lookup.
                        error = new Win32Exception();

                        return false;
                    }
                }
                catch (Exception exc)
                {
                    error = exc;
                    deviceDriversList = null;

                    return false;
                }
            }

            /// <summary>
            /// Gets System Hardware Enumerators for all System available Devices.
            /// </summary>
            /// <param name="machineName">The machine name (or IP address) to search.</param>
            /// <param name="hardwareEnumeratorsList">The returned enumerators List object.</param>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>True if successful, false otherwise.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNull")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "tempRemoteRegKey", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Suppression is OK here.")]
            public static bool GetSystemHardwareEnumeratorNames(string machineName, ref List<string> hardwareEnumeratorsList, ref Exception error)
            {
                try
                {
                    List<string> returnSubKeyNames = new List<string>();

                    // The remote base key requires remote registry access on the target; a failure
                    // returns false and a null list.
                    using (RegistryKey keyHive = DRDataStructures.RegistryKeyEx.OpenRegistryKey(RegistryHive.LocalMachine, machineName))
                    {
                        using (RegistryKey enumRegKey = keyHive.OpenSubKey(DRStaticData.HardwareAndDevicesInformation.DevicesPnpManagerRegistryKeyHivePath, false))
                        {
                            string[] enumSubKeyNames = enumRegKey.GetSubKeyNames();

                            foreach (string enumerator in enumSubKeyNames)
                            {
                                returnSubKeyNames.Add(enumerator);

                                Application.DoEvents();
                            }
                        }
                    }

                    error = null;
                    hardwareEnumeratorsList = returnSubKeyNames;

                    return true;
                }
                catch (Exception exc)
                {
                    hardwareEnumeratorsList = null;
                    error = exc;

                    return false;
                }
            }

            /// <summary>
            /// Gets System Hardware Enumerators for all System available Devices list.
            /// </summary>
            /// <param name="machineName">The machine name (or IP address) to search.</param>
            /// <returns>Returns List object containing found results.</returns>
            public static List<string> GetSystemHardwareEnumeratorNames(string machineName)
            {
                List<string> hardwareEnumeratorsList = new List<string>();
                Exception exc = null;

                // The error is discarded; on failure this returns null rather than the empty list
                // created above.
                DeviceOperations.GetSystemHardwareEnumeratorNames(machineName, ref hardwareEnumeratorsList, ref exc);

                return hardwareEnumeratorsList;
            }

            /// <summary>
            /// Requests a hardware device wakeup state.
            /// </summary>
            /// <param name="objectName">Name of the object.</param>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>NTSTATUS.STATUS_SUCCESS if the function succeeds, the appropriate NTSTATUS code otherwise. On error the supplied Exception object contains the actual error information.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            public static DRWin32API.NTSTATUS RequestHardwareDeviceWakeup(string objectName, ref Exception error)
            {
                IntPtr hFile = IntPtr.Zero;
                long AllocationSize = 0;
                DRWin32API.NTSTATUS ret = DRWin32API.NTSTATUS.STATUS_SUCCESS;
                // The attributes structure holds native memory and is released in the finally
                // block on every path.
                DRWin32API.OBJECT_ATTRIBUTES objectAttributes = new DRWin32API.OBJECT_ATTRIBUTES(objectName, DRWin32API.ObjectAttributeFlags.ZERO);

                try
                {
                    DRWin32API.IO_STATUS_BLOCK ioStatusBlock;

                    // Create File...
                    ret = DRWin32API.NativeInterfaceAPI.NtCreateFile(out hFile, FileAccess.Read, ref objectAttributes, out ioStatusBlock, ref AllocationSize, FileAttributes.Normal, DRWin32API.FileShareMode.Read, DRWin32API.FileCreationDisposition.Open, DRWin32API.FileCreateOptions.NonDirectoryFile, IntPtr.Zero, 0);

                    if (ret != DRWin32API.NTSTATUS.STATUS_SUCCESS)
                    {
                        // On a failed open the handle stays zero, and the finally block still
                        // passes it to NtClose.
                        error = DebuggingOperations.GetExceptionFromNtStatusNULLOnFail(ret);

                        return ret;
                    }

                    // Do device wakeup...
                    ret = DRWin32API.NativeInterfaceAPI.NtRequestDeviceWakeup(hFile);

                    if (ret != DRWin32API.NTSTATUS.STATUS_SUCCESS)
                    {
                        error = DebuggingOperations.GetExceptionFromNtStatusNULLOnFail(ret);

                        return ret;
                    }

                    error = null;

                    return ret;
                }
                catch (Exception exc)
                {
                    error = exc;

                    return ret;
                }
                finally
                {
                    // Close the open handle...
                    DRWin32API.NativeInterfaceAPI.NtClose(hFile);

                    // Dispose of structure by destroying the memory allocated for it.
                    objectAttributes.Dispose();
                }
            }

            /// <summary>
            /// Requests a hardware device wakeup state without an out error argument.
            /// </summary>
            /// <param name="objectName">Name of the object.</param>
            /// <returns>The appropriate NTSTATUS code. This call DOES NOT return the actual error information if the call fails (use NtGetLastError() for that).</returns>
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            public static DRWin32API.NTSTATUS RequestHardwareDeviceWakeup(string objectName)
            {
                Exception error = null;

                // The error is discarded, so callers only get the NTSTATUS value.
                return DRStaticMethods.DeviceOperations.RequestHardwareDeviceWakeup(objectName, ref error);
            }

            /// <summary>
            /// Gets Device Object Power State information by the Device ObjectName (if supported by the Device Driver attached to it).
            /// </summary>
            /// <param name="objectName">The Device Object Name to probe information from.</param>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>The Device Power State enumeration value representing the actual Device State (Power Management specific).</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "0", Justification = "Suppression is OK here.")]
            public static DRWin32API.DEVICE_POWER_STATE GetDeviceObjectPowerStateByDeviceObjectName(string objectName, ref Exception error)
            {
                IntPtr hFile = IntPtr.Zero;
                long AllocationSize = 0;
                // PowerDeviceNoInformationAvailable is the value returned on every failure path.
                DRWin32API.DEVICE_POWER_STATE delState = DRWin32API.DEVICE_POWER_STATE.PowerDeviceNoInformationAvailable;
                DRWin32API.NTSTATUS ret = DRWin32API.NTSTATUS.STATUS_SUCCESS;
                DRWin32API.OBJECT_ATTRIBUTES objectAttributes = new DRWin32API.OBJECT_ATTRIBUTES(objectName, DRWin32API.ObjectAttributeFlags.ZERO);

                try
                {
                    DRWin32API.IO_STATUS_BLOCK ioStatusBlock;

                    // Create File...
                    ret = DRWin32API.NativeInterfaceAPI.NtCreateFile(out hFile, FileAccess.Read, ref objectAttributes, out ioStatusBlock, ref AllocationSize, FileAttributes.Normal, DRWin32API.FileShareMode.Read, DRWin32API.FileCreationDisposition.Open, DRWin32API.FileCreateOptions.NonDirectoryFile, IntPtr.Zero, 0);

                    if (ret != DRWin32API.NTSTATUS.STATUS_SUCCESS)
                    {
                        error = DebuggingOperations.GetExceptionFromNtStatusNULLOnFail(ret);

                        return DRWin32API.DEVICE_POWER_STATE.PowerDeviceNoInformationAvailable;
                    }

                    // The state is read only after the device object was opened for reading.
                    ret = DRWin32API.NativeInterfaceAPI.NtGetDevicePowerState(hFile, ref delState);

                    if (ret != DRWin32API.NTSTATUS.STATUS_SUCCESS)
                    {
                        error = DebuggingOperations.GetExceptionFromNtStatusNULLOnFail(ret);

                        return DRWin32API.DEVICE_POWER_STATE.PowerDeviceNoInformationAvailable;
                    }

                    error = null;

                    return delState;
                }
                catch (Exception exc)
                {
                    error = exc;

                    return DRWin32API.DEVICE_POWER_STATE.PowerDeviceNoInformationAvailable;
                }
                finally
                {
                    // Close the open handle...
                    DRWin32API.NativeInterfaceAPI.NtClose(hFile);

                    // Dispose of structure by destroying the memory allocated for it.
                    objectAttributes.Dispose();
                }
            }

            /// <summary>
            /// Gets Hardware Profile Name.
            /// </summary>
            /// <returns>A string containing the current Hardware Profile Name.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            public static string GetCurrentHWProfileName()
            {
                try
                {
                    uint profileNameCharCount = 0;

                    StringBuilder profileName = new StringBuilder();
                    // The first call passes a zero-length buffer only to obtain the required
                    // character count.
                    DRWin32API.SetupAPI.SetupDiGetHwProfileFriendlyNameEx(0, profileName, 0, out profileNameCharCount, string.Empty, IntPtr.Zero);
                    // The buffer is resized to the reported count before the second call actually
                    // reads the name.
                    profileName.Capacity = (int)profileNameCharCount;

                    // Only the second call names the machine; the size query used an empty machine
                    // name.
                    if (DRWin32API.SetupAPI.SetupDiGetHwProfileFriendlyNameEx(0, profileName, (uint)profileName.Capacity, out profileNameCharCount, @"\\" + DRStaticData.WindowsEnvironment.MachineName, System.IntPtr.Zero))
                    {
                        return profileName.ToString();
                    }

                    // An empty string means the profile name could not be read, both here and on
                    // any exception.
                    return String.Empty;
                }
                catch
                {
                    return String.Empty;
                }
            }

            /// <summary>
            /// Gets all Device Drivers loaded in System Memory.
            /// </summary>
            /// <param name="fixDriverPaths">If True, the driver path information will be corrected (if wrongly set); Otherwise the driver path will be left unchanged (and unchecked).</param>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>Dictionary of UInt64 keys containing the machine specific base address and its corresponding string driver name.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1308:NormalizeStringsToUppercase", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpublicmethods", MessageId = "1", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.StartsWith(System.String,System.StringComparison)", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.Concat(System.String,System.String)", Justification = "Suppression is OK here.")]
            public static Dictionary<UIntPtr, string> GetAllLoadedDeviceDrivers(bool fixDriverPaths, ref Exception error)
            {
                try
                {
                    StringBuilder driverPath = new StringBuilder(2048);
                    UIntPtr[] array = null;
                    uint cbNeeded = 0;
                    
                    Dictionary<UIntPtr, string> driverInfo = new Dictionary<UIntPtr, string>();
                    string deviceDriverPath;

                    // The first call passes a null array and zero size only to learn the byte
                    // count needed for all driver base addresses.
                    DRWin32API.PsapiAPI.EnumDeviceDrivers(array, 0, out cbNeeded);

                    // cbNeeded is a byte count, so dividing by the pointer size gives the number
                    // of base addresses; on a 64-bit process 1600 bytes gives 200 entries.
                    array = new UIntPtr[(ulong)cbNeeded / (ulong)Marshal.SizeOf(typeof(UIntPtr))];

                    // The second call fills the array sized from the first call; if more drivers
                    // loaded in between, only the ones that fit are returned.
                    if (DRWin32API.PsapiAPI.EnumDeviceDrivers(array, cbNeeded, out cbNeeded))
                    {
                        foreach (UIntPtr baseOfImage in array)
                        {
                            deviceDriverPath = string.Empty;

                            // The same StringBuilder of 2048 characters is reused for every
                            // driver, so its capacity bounds the longest path that can be read.
                            DRWin32API.PsapiAPI.GetDeviceDriverFileName(baseOfImage, driverPath, (uint)driverPath.Capacity);

                            deviceDriverPath = driverPath.ToString();

                            if (fixDriverPaths)
                            {
                                string systemDrivePath = Path.GetPathRoot(DRStaticData.WindowsEnvironment.SystemDirectory);

                                // Replace removes every occurrence of the prefix, not only the
                                // leading one, so a path that repeats it further on is changed
                                // there too.
                                if (deviceDriverPath.StartsWith(DRStaticData.HardwareAndDevicesInformation.NativeDevicePathTrailerString, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    deviceDriverPath = deviceDriverPath.Replace(DRStaticData.HardwareAndDevicesInformation.NativeDevicePathTrailerString, string.Empty);
                                }

                                // A path rooted at a bare backslash is rebased onto the system
                                // drive root, so "\SystemRoot\..." becomes "C:\SystemRoot\..."
                                // when the system directory is on drive C.
                                if (deviceDriverPath.StartsWith("\\", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    deviceDriverPath = systemDrivePath + deviceDriverPath.Substring(1);
                                }

                                // This step depends on the previous one having produced the
                                // drive-rooted form; it then swaps that prefix for the Windows
                                // directory.
                                if (deviceDriverPath.StartsWith(systemDrivePath + "SystemRoot", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    deviceDriverPath = deviceDriverPath.Replace(systemDrivePath + "SystemRoot", DRStaticData.WindowsEnvironment.WindowsDirectory);
                                }
                            }

                            // Base addresses are dictionary keys, so a duplicate address keeps the
                            // first path read and later ones are dropped.
                            if (!driverInfo.ContainsKey(baseOfImage))
                            {
                                driverInfo.Add(baseOfImage, deviceDriverPath);
                            }

                            Application.DoEvents();
                        }
                        
                        error = null;

                        return driverInfo;
                    }
                    else
                    {
                        // The parameterless Win32Exception picks up the last Win32 error set by
                        // the failed enumeration call.
                        error = new Win32Exception();

                        return null;
                    }
                }
                catch (Exception exc)
                {
                    error = exc;

                    return null;
                }
            }

            /// <summary>
            /// Gets a list of all SetupAPI Logfiles on the host.
            /// </summary>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>List containing all found SetupAPI logfiles if successful, null otherwise.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            public static List<string> GetAllOnSystemAvailableSetupAPILogFiles(ref Exception error)
            {
                try
                {
                    List<string> availableLogFiles = new List<string>();

                    // Vista and later keep setup logs in the INF directory; older systems keep
                    // them in the Windows directory.
                    if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                    {
                        availableLogFiles.AddRange(Directory.GetFiles(DRStaticData.WindowsEnvironment.WindowsInfDirectory, "Setup*.log", SearchOption.TopDirectoryOnly));
                    }
                    else
                    {
                        availableLogFiles.AddRange(Directory.GetFiles(DRStaticData.WindowsEnvironment.WindowsDirectory, "Setup*.log", SearchOption.TopDirectoryOnly));
                    }

                    if (availableLogFiles == null)
                    {
                        error = new Win32Exception(18);

                        return null;
                    }

                    // No log files found is reported as a Win32 error and a null result rather
                    // than an empty list.
                    if (availableLogFiles.Count == 0)
                    {
                        error = new Win32Exception(18);

                        return null;
                    }

                    error = null;

                    return availableLogFiles;
                }
                catch (Exception exc)
                {
                    error = exc;

                    return null;
                }
            }

            /// <summary>
            /// Gets a dictionary containing Mounted Devices list.
            /// </summary>
            /// <param name="targetSystem">Name of the remote target system. Unsupported in this release. Make sure this is set to null.</param>
            /// <param name="error">The out parameter representing the Exception object if something goes wrong. Otherwise assigned to null.</param>
            /// <returns>A dictionary representing the mounted devices if successful, otherwise null.</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Suppression is OK here.")]
            public static Dictionary<string, string> GetMountedDevicesList(string targetSystem, out Exception error)
            {
                RegistryKey rk = null;
                RegistryKey rkMounted = null;

                Dictionary<string, string> mountedDevices = new Dictionary<string, string>();

                try
                {
                    // Attempt to connect to the Remote Registry Hive:

                    using (RegistryKey registry = rk = DRDataStructures.RegistryKeyEx.OpenRegistryKey(RegistryHive.LocalMachine, targetSystem))
                    {
                        if (rk == null)
                        {
                            error = new Exception(new Win32Exception().Message);

                            return null;
                        }

                        // Attempt to Open the Registry SubKey:

                        using (RegistryKey subRegistry = rkMounted = rk.OpenSubKey(@"SYSTEM\MountedDevices", false))
                        {
                            if (rkMounted == null)
                            {
                                error = new Exception(new Win32Exception().Message);

                                return null;
                            }

                            // Do Registry Key (Values) Queries and Parsing:

                            string[] valueNames = rkMounted.GetValueNames();

                            foreach (string valueName in valueNames)
                            {
                                RegistryValueKind valueKind = rkMounted.GetValueKind(valueName);

                                // Only binary values are read; values of other kinds are left out
                                // of the result.
                                if (valueKind == RegistryValueKind.Binary)
                                {
                                    byte[] buffer = rkMounted.GetValue(valueName, null) as byte[];
                                    // The binary data is decoded as UTF-16 text so it can be
                                    // compared with the native device path prefix.
                                    string valueText = Encoding.Unicode.GetString(buffer);

                                    if (valueText.StartsWith(DRStaticData.HardwareAndDevicesInformation.NativeDevicePathTrailerString, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        mountedDevices.Add(valueName, valueText);
                                    }
                                    else
                                    {
                                        // Entries that do not start with the device path prefix
                                        // are kept under their name with a placeholder value.
                                        mountedDevices.Add(valueName, "NON_READABLE_DATA");
                                    }
                                }

                                Application.DoEvents();
                            }

                            error = null;

                            return mountedDevices;
                        }
                    }
                }
                catch (Exception exc)
                {
                    error = exc;

                    return null;
                }
            }

            /// <summary>
            /// Gets the device problem text on the specified machine for the targeted device.
            /// </summary>
            /// <param name="spdaTargetDevice">The SP_DEVINFO_DATA Device Node structure.</param>
            /// <param name="hMachineHandle">The Configuration Manager Machine Handle.</param>
            /// <returns>A string containing the problem text information from the Device Manager (if successful or an error message otherwise).</returns>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Suppression is OK here.")]
            public static string GetDeviceProblemText(DRWin32API.SP_DEVINFO_DATA spdaTargetDevice, IntPtr hMachineHandle)
            {
                IntPtr machHandle = IntPtr.Zero;

                try
                {
                    DRWin32API.DeviceInstanceStatusFlags instanceStatus = DRWin32API.DeviceInstanceStatusFlags.DN_STATUS_OK;
                    DRWin32API.DeviceInstanceProblems instanceProblem = DRWin32API.DeviceInstanceProblems.CM_PROB_SUCCESS;

                    // The devnode status call uses the caller's machine handle and its return
                    // value is not checked, so instanceProblem stays CM_PROB_SUCCESS if the call
                    // does not set it.
                    DRWin32API.SetupAPI.CM_Get_DevNode_Status_Ex(ref instanceStatus, ref instanceProblem, spdaTargetDevice.devInst, 0, hMachineHandle);

                    // A second machine handle is opened for the local machine name and is the one
                    // passed to the problem-text calls; only this handle is released in the
                    // finally block.
                    DRWin32API.ConfigurationManagerStatusCodes tmpResult = DRWin32API.SetupAPI.CM_Connect_Machine(@"\\" + DRStaticData.WindowsEnvironment.MachineName, out machHandle);

                    if (tmpResult != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                    {
                        // An empty string signals that the local machine connection failed, unlike
                        // the fixed message returned on an exception.
                        return string.Empty;
                    }

                    StringBuilder sb = new StringBuilder();

                    // The first call passes a zero-length buffer and its return value is taken as
                    // the text length without the terminator.
                    int retVal = (int)DRWin32API.DeviceManagerAPI.DeviceProblemText(machHandle, spdaTargetDevice, (uint)instanceProblem, sb, 0);

                    // One extra character leaves room for the terminating null, so a 20-character
                    // text needs a capacity of 21.
                    sb.Capacity = retVal + 1;

                    DRWin32API.DeviceManagerAPI.DeviceProblemText(machHandle, spdaTargetDevice, (uint)instanceProblem, sb, (uint)sb.Capacity);

                    return sb.ToString();
                }
                catch (Exception exc)
                {
                    DebuggingOperations.OutputDebugStringError("\r\n" + exc.ToString() + "\r\n");

                    return "No information available on the Device operational state.";
                }
                finally
                {
                    // Disconnect runs only when a connection succeeded, so an early failure does
                    // not pass a zero handle.
                    if (machHandle != IntPtr.Zero)
                    {
                        DRWin32API.SetupAPI.CM_Disconnect_Machine(machHandle);
                    }
                }
            }
            #endregion
        }
    }
}
