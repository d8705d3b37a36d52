using System;
using System.Management;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class OperatingSystemInformation
        {
            /// <summary>
            /// Reads the operating system of a machine from WMI (Win32_OperatingSystem in
            /// root\cimv2) into its essential properties. The local machine is queried with the
            /// caller's own credentials; user name and password are only passed for another
            /// machine, and only when a user name is given, because WMI refuses credentials for
            /// local connections. Returns false with no object (null) and the error on failure.
            /// </summary>
            public static bool GetOperatingSystemInformationWMI(
                string machineName,
                string userName,
                string userPassword,
                out DRWin32API.Win32_OperatingSystemEssential operatingSystemInformation,
                ref Exception operatingSystemInformationError
                )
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

                    using (ManagementObjectSearcher operatingSystemSearcher = new ManagementObjectSearcher(managementScope, new ObjectQuery("SELECT * FROM Win32_OperatingSystem")))
                    {
                        using (ManagementObjectCollection operatingSystems = operatingSystemSearcher.Get())
                        {
                            // A machine runs one operating system, so the first instance is the
                            // answer.
                            foreach (ManagementBaseObject operatingSystem in operatingSystems)
                            {
                                DRWin32API.Win32_OperatingSystemEssential essentialInformation = new DRWin32API.Win32_OperatingSystemEssential();

                                essentialInformation.Caption = GetWMIPropertyString(operatingSystem, "Caption");
                                essentialInformation.CSDVersion = GetWMIPropertyString(operatingSystem, "CSDVersion");
                                essentialInformation.Version = GetWMIPropertyString(operatingSystem, "Version");
                                essentialInformation.SystemDirectory = GetWMIPropertyString(operatingSystem, "SystemDirectory");
                                // OSArchitecture exists from Windows Vista on; older systems
                                // leave it empty.
                                essentialInformation.OSArchitecture = GetWMIPropertyString(operatingSystem, "OSArchitecture");

                                object maxProcessMemorySize = GetWMIPropertyValue(operatingSystem, "MaxProcessMemorySize");
                                essentialInformation.MaxProcessMemorySize = (maxProcessMemorySize != null) ? Convert.ToUInt64(maxProcessMemorySize) : 0;

                                operatingSystem.Dispose();

                                operatingSystemInformation = essentialInformation;
                                operatingSystemInformationError = null;
                                return true;
                            }
                        }
                    }

                    throw new Exception("The machine \"" + targetMachine + "\" reported no operating system (" + DRStaticData.WindowsEnvironment.Win32ErrorMessages.NO_MORE_DATA_259 + ").");
                }
                catch (Exception exceptionInfo)
                {
                    operatingSystemInformation = null;
                    operatingSystemInformationError = exceptionInfo;

                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the Operating System information of \"" + machineName + "\" via WMI failed. Reason: " + exceptionInfo.Message);
                    return false;
                }
            }   // function GetOperatingSystemInformationWMI(p5) ...

            /// <summary>
            /// The value of a WMI property, or null when the class has no such property (older
            /// systems lack some) or the value is not set.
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
        }
    }
}
