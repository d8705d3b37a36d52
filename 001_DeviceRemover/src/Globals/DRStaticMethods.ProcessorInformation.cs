using System;
using System.Collections.Generic;
using System.Management;

using Microsoft.Win32;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// The ProcessorInformation Class describes the processors of the system for the log.
        /// </summary>
        public sealed partial class ProcessorInformation
        {
            #region Constants

            /// <summary>
            /// The registry key that Windows fills with the description of the first processor.
            /// </summary>
            private const string CentralProcessorRegistryKeyPath = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";

            #endregion

            #region Public Methods

            /// <summary>
            /// Describes the processor by its name, vendor and identifier as Windows records them
            /// for the first processor, plus the number of logical processors, for example
            /// "Intel(R) Core(TM) i5 CPU (GenuineIntel, Intel64 Family 6 Model 42 Stepping 7), 4
            /// logical Processors". Parts that are not recorded are left out; without any record
            /// the not-available text is returned with the processor count.
            /// </summary>
            /// <returns>The processor description.</returns>
            public static string GetCPUVendorNameString()
            {
                string processorCount = Environment.ProcessorCount.ToString() + " logical Processor" + (Environment.ProcessorCount == 1 ? string.Empty : "s");

                try
                {
                    using (RegistryKey processorKey = Registry.LocalMachine.OpenSubKey(CentralProcessorRegistryKeyPath, false))
                    {
                        if (processorKey == null)
                            return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING + ", " + processorCount;

                        string processorName = GetTrimmedRegistryString(processorKey, "ProcessorNameString");
                        string vendorIdentifier = GetTrimmedRegistryString(processorKey, "VendorIdentifier");
                        string processorIdentifier = GetTrimmedRegistryString(processorKey, "Identifier");

                        List<string> details = new List<string>();
                        if (vendorIdentifier.Length > 0)
                            details.Add(vendorIdentifier);
                        if (processorIdentifier.Length > 0)
                            details.Add(processorIdentifier);

                        string description = processorName.Length > 0 ? processorName : DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                        if (details.Count > 0)
                            description += " (" + string.Join(", ", details.ToArray()) + ")";

                        return description + ", " + processorCount;
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING + ", " + processorCount;
                }
            }

            /// <summary>
            /// Lists the current and maximum clock speed of every processor as WMI's
            /// Win32_Processor reports them, one line per processor, for example "CPU0: Intel(R)
            /// Core(TM) i5 CPU - Current Clock Speed: 2501 MHz, Max Clock Speed: 3201 MHz". If WMI
            /// cannot be queried, the not-available text is returned.
            /// </summary>
            /// <returns>The clock speed lines.</returns>
            public static string GetCPUSpeedInformationString()
            {
                try
                {
                    List<string> speedLines = new List<string>();

                    using (ManagementObjectSearcher processorSearcher = new ManagementObjectSearcher(new ManagementScope(@"root\cimv2"),
                               new ObjectQuery("SELECT DeviceID, Name, CurrentClockSpeed, MaxClockSpeed FROM Win32_Processor")))
                    {
                        foreach (ManagementBaseObject processorObject in processorSearcher.Get())
                        {
                            using (processorObject)
                            {
                                speedLines.Add(GetManagementValueText(processorObject, "DeviceID") + ": " +
                                               GetManagementValueText(processorObject, "Name").Trim() +
                                               " - Current Clock Speed: " + GetManagementValueText(processorObject, "CurrentClockSpeed") + " MHz" +
                                               ", Max Clock Speed: " + GetManagementValueText(processorObject, "MaxClockSpeed") + " MHz");
                            }
                        }
                    }

                    if (speedLines.Count == 0)
                        return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;

                    return string.Join("\r\n", speedLines.ToArray());
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Reads a registry value as trimmed text; a missing value gives an empty string.
            /// </summary>
            private static string GetTrimmedRegistryString(RegistryKey registryKey, string valueName)
            {
                object registryValue = registryKey.GetValue(valueName);

                return registryValue == null ? string.Empty : registryValue.ToString().Trim();
            }

            /// <summary>
            /// Reads a WMI property as text; a missing or null property gives the not-available
            /// text.
            /// </summary>
            private static string GetManagementValueText(ManagementBaseObject managementObject, string propertyName)
            {
                try
                {
                    object propertyValue = managementObject[propertyName];

                    if (propertyValue != null)
                        return propertyValue.ToString();
                }
                catch
                {
                }

                return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
            }

            #endregion
        }
    }
}
