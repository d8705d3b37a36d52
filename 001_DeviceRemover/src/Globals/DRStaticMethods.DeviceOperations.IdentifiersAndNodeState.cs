using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// This class contains various methods that perform hardware and driver manipulation operations.
    /// </summary>
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// This class contains methods that perform hardware / device related operations.
        /// </summary>
        public sealed partial class DeviceOperations
        {

            #region Enable/Disable Device Helper

            /// <summary>
            /// This method allows to change a device node's state.
            /// </summary>
            /// <param name="deviceInformationSet">The device information set handle that belongs to the device node to handle.</param>
            /// <param name="dioNode">The device node to handle.</param>
            /// <param name="deviceTargetState">The new device node target state.</param>
            /// <param name="stateChangeScope">The device state change scope parameter.</param>
            /// <param name="error">Returns an exception if the device state change operation has failed.</param>
            /// <returns>Returns true if the device node change state operation has been successful, and false otherwise.</returns>
            public static Boolean ChangeDeviceNodeState(IntPtr deviceInformationSet, DRDataStructures.DeviceInstanceObject dioNode, DRWin32API.DeviceStateFlags deviceTargetState, DRWin32API.DeviceStateFlags stateChangeScope, ref Exception error)
            {
                IntPtr deviceInformationData = IntPtr.Zero;
                IntPtr propertyChangedInfoData = IntPtr.Zero;

                #region Setup Device State Change sub structures

                DRWin32API.SP_CLASSINSTALL_HEADER classInstallHeader = new DRWin32API.SP_CLASSINSTALL_HEADER();
                classInstallHeader.cbSize = (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(classInstallHeader);
                classInstallHeader.InstallFunction = DRWin32API.ClassInstallerFunctionCodes.DIF_PROPERTYCHANGE;
                DRWin32API.SP_PROPCHANGE_PARAMS propertyChangedParams = new DRWin32API.SP_PROPCHANGE_PARAMS();
                propertyChangedParams.ClassInstallHeader = classInstallHeader;
                propertyChangedParams.HwProfile = 0;
                propertyChangedParams.Scope = stateChangeScope;
                propertyChangedParams.StateChange = deviceTargetState;

                #endregion

                try
                {
                    #region Setup Device State Change Main structure

                    DRWin32API.SP_DEVINFO_DATA devInfoData = dioNode.DeviceInfoData;

                    deviceInformationData = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(devInfoData));
                    propertyChangedInfoData = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(propertyChangedParams));

                    System.Runtime.InteropServices.Marshal.StructureToPtr(devInfoData, deviceInformationData, false);
                    System.Runtime.InteropServices.Marshal.StructureToPtr(propertyChangedParams, propertyChangedInfoData, false);

                    #endregion

                    if (!DRWin32API.SetupAPI.SetupDiSetClassInstallParams(deviceInformationSet, deviceInformationData, propertyChangedInfoData, (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(propertyChangedParams)))
                        throw new System.ComponentModel.Win32Exception();
                    if (!DRWin32API.SetupAPI.SetupDiCallClassInstaller(DRWin32API.ClassInstallerFunctionCodes.DIF_PROPERTYCHANGE, deviceInformationSet, deviceInformationData))
                        throw new System.ComponentModel.Win32Exception();

                    error = null;
                    return true;
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");

                    error = ex;
                    return false;
                }
                finally
                {
                    DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(deviceInformationData);
                    DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(propertyChangedInfoData);
                }
            }
            #endregion

            #region Device Enumeration Helper

            /// <summary>
            /// This method allows to get device instance parts from a device instance identifier string.
            /// The string is being split at '\\' '&amp;' and '#'
            /// </summary>
            /// <param name="deviceInstanceID">The device instance identifier string.</param>
            /// <param name="splitChars">The character(s) to split the string at.</param>
            /// <returns>An array of strings containing the string parts split out as an array of strings.</returns>
            public static String[] GetDeviceInstancePartsFromDeviceIdentifiers(String deviceInstanceID, Char[] splitChars)
            {
                try
                {
                    return deviceInstanceID.Split(splitChars);
                }
                catch
                {
                    return new String[] { deviceInstanceID };
                }
            }


            /// <summary>
            /// This method returns the first match from a device instance identifier string.
            /// </summary>
            /// <param name="deviceInstanceID">A device instance identifier.</param>
            /// <param name="deviceInstancePartsToProbeFor">An array of strings to probe for in <paramref name="deviceInstanceID"/>.</param>
            /// <param name="replaceInstancePartWithEmptyString">Set to true if the matched item should be replaced with an empty string.</param>
            /// <returns>The first result from the matched items. DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING if nothing has been matched.</returns>
            public static String GetDeviceInstancePartFromDeviceInstanceId(String deviceInstanceID, String[] deviceInstancePartsToProbeFor, Boolean replaceInstancePartWithEmptyString)
            {
                String[] deviceIdentifierParts;
                String result;

                try
                {
                    deviceIdentifierParts = deviceInstanceID.Split(new Char[] { System.IO.Path.DirectorySeparatorChar, '&', '#' });
                    foreach (String part in deviceIdentifierParts)
                    {
                        foreach (String searchPart in deviceInstancePartsToProbeFor)
                        {
                            if (part.StartsWith(searchPart, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (replaceInstancePartWithEmptyString)
                                    return part.Replace(searchPart, String.Empty);
                                else
                                    return part;
                            }
                            Application.DoEvents();
                        }
                        Application.DoEvents();
                    }

                    result = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
                catch
                {
                    result = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }

                return result;
            }


            /// <summary>
            /// "Tokenizes" a device identifier string.
            /// </summary>
            /// <param name="identifierString">The device identifier string.</param>
            /// <returns>A list of strings containing the device identifier parts.</returns>
            public static IEnumerable<String> TokenizeDeviceIdentifierString(String identifierString)
            {
                try
                {
                    return identifierString.Split(new Char[] { System.IO.Path.DirectorySeparatorChar, '&', '#' });
                }
                catch
                {
                    return new String[] { identifierString };
                }
            }


            /// <summary>
            /// This method returns the security descriptor (permission set) of a device instance.
            /// </summary>
            /// <param name="devInfoSethandle">A device information set handle that the caller got from a call to <see cref="DRWin32API.SetupAPI.SetupDiGetClassDevs"/>.</param>
            /// <param name="devInfoData">A device information structure addressing the device to query the device security descriptor.</param>
            /// <returns>The device security descriptor as it is provided by the device. DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING if this information can't be retrieved.</returns>
            public static String GetDeviceSecurityDescriptorString(IntPtr devInfoSethandle, DRWin32API.SP_DEVINFO_DATA devInfoData)
            {
                try
                {
                    return GetDeviceRegistryString(devInfoSethandle, devInfoData, DRWin32API.DeviceRegistryProperties.SPDRP_SECURITY_SDS, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING);
                }
                catch
                {
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
            }


            /// <summary>
            /// This method returns the device class name string for a device class identified by it's guid.
            /// </summary>
            /// <param name="guidDeviceClass">The device classes guid.</param>
            /// <returns>The device class name. "UnknownClass" if the class name can't be determined.</returns>
            public static String GetDeviceClassNameFromGuid(Guid guidDeviceClass)
            {
                try
                {
                    return DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses[guidDeviceClass.ToString()];
                }
                catch
                {
                    return "UnknownClass";
                }
            }


            /// <summary>
            /// Returns the name of the service that is associated with a device. We first look up the device service name by looking into 
            /// the device registry mechanism. In case one of the used methods fails to determine the device service name, we look up 
            /// the service name by extracting it from the device instance id.
            /// </summary>
            /// <param name="deviceInformationSet">The device information set handle the device belongs to.</param>
            /// <param name="deviceInstanceId">The device instance identifier.</param>
            /// <param name="deviceInformationData">The device information structure addressing the device.</param>
            /// <returns>The device service name.</returns>
            public static String GetDeviceServiceName(System.IntPtr deviceInformationSet, String deviceInstanceId, DRWin32API.SP_DEVINFO_DATA deviceInformationData)
            {
                String serviceName = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;

                try
                {
                    serviceName = GetDeviceRegistryString(deviceInformationSet, deviceInformationData, DRWin32API.DeviceRegistryProperties.SPDRP_SERVICE, String.Empty);

                    if (String.Equals(serviceName, String.Empty))
                    {
                        serviceName = GetDeviceServiceNameFromDeviceInstanceId(deviceInstanceId);
                    }

                    return serviceName;
                }
                catch
                {
                    return serviceName;
                }
            }
            #endregion
            #region Miscellaneous Device Helper


            /// <summary>
            /// This method shows the system's "Safely Remove Hardware" dialog.
            /// </summary>
            public static void ShowSafelyRemoveHardwareDialog(IntPtr ownerWindowHandle)
            {
                IntPtr shell32DllModuleHandle = IntPtr.Zero;
                IntPtr shell32LibraryHandle = IntPtr.Zero;

                try
                {
                    String shell32DllPath = "shell32.dll"; // it does not succeed passing the full qualified path, so we only use filename at this point

                    #region Call the Safely Remove Hardware control panel applet

                    #region Load the shell32.dll library file

                    shell32LibraryHandle = DRWin32API.Kernel32API.LoadLibrarySafe(shell32DllPath);
                    if (shell32LibraryHandle == IntPtr.Zero)
                        throw new System.ComponentModel.Win32Exception();

                    #endregion
                    #region Get the ModuleHandle (library base address)

                    shell32DllModuleHandle = DRWin32API.Kernel32API.GetModuleHandle(shell32DllPath);

                    #endregion
                    #region Execute the dialog

                    DRWin32API.Shell32API.Control_RunDLL(ownerWindowHandle, shell32DllModuleHandle, "hotplug.dll", DRWin32API.ShowWindowConstants.Normal);

                    #endregion

                    #endregion
                }
                catch (Exception ex)
                {
                    String errorMessage = "Could not initialize Safely Remove Hardware Dialog. Reason: " + ex.Message;

                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                    DeviceRemover.Classes.DRMessageBoxClass.Show(errorMessage, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Safely Remove Hardware Dialog failure ...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                finally
                {
                    if (shell32LibraryHandle != IntPtr.Zero)
                        DRWin32API.Kernel32API.FreeLibrary(shell32LibraryHandle);
                }
            }


            #endregion
        }
    }
}
