/*
 * Works with Windows services through ServiceController objects, the service control manager and
 * the registry. The image-path lookup opens the control manager and the service, then queries the
 * configuration in two calls, first for the size and then for the data, and returns the binary
 * path, cleaned if asked. When the service cannot be opened or reports no path, it falls back to a
 * .sys file of the same name in the system drivers folder. The other methods dispose a whole
 * controller array, list the service load order groups and read one value from a service's
 * registry key, and most errors come back as fallback values or exception text rather than
 * exceptions.
 */
using System;
using System.ServiceProcess;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// All ServiceController related operations
        /// </summary>
        public sealed partial class ServiceOperations
        {
            /// <summary>
            /// Dispose all the services collection objects
            /// </summary>
            /// <param name="scCollection"></param>
            public static void DisposeServiceControllerCollection(ServiceController[] scCollection)
            {
                // Null input does nothing. Each element is closed, disposed and set to null in the
                // caller's array, and a failure on one element, including a null one, is swallowed
                // so the rest are still processed.
                if (scCollection == null)
                {
                    return;
                }

                for (int index = 0; index < scCollection.Length; index++)
                {
                    try
                    {
                        scCollection[index].Close();
                        scCollection[index].Dispose();
                        scCollection[index] = null;
                    }
                    catch
                    {
                    }
                    // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                    // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                    if (Application.MessageLoop) Application.DoEvents();
                }

                // After the loop, a full forced collection runs and waits for pending finalizers,
                // so the call returns only after those finalizers have run.
                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }

            /// <summary>
            /// Get Service Or Driver Image File Path Information.
            /// </summary>
            /// <param name="serviceName"></param>
            /// <param name="machineName"></param>
            /// <param name="cleanupPath"></param>
            /// <returns></returns>
            public static string GetServiceOrDriverImagePath(string serviceName, string machineName, bool cleanupPath)
            {
                try
                {
                    // The controller is disposed when the inner call returns. Any exception is
                    // returned as message text in place of a path.
                    using (ServiceController serviceController = new ServiceController(serviceName, machineName))
                    {
                        return GetServiceOrDriverImagePath(serviceController, machineName, cleanupPath);
                    }
                }
                catch (Exception genericException)
                {
                    return genericException.Message;
                }
            }

            /// <summary>
            /// If a given service does not respond on API Object Image Path, try with the system drivers directory 
            /// for a driver.
            /// </summary>
            /// <returns>Image path string if succeeded.</returns>
            public static string TryGetServiceOrDriverImagePathFromDriversPath(ServiceController scObject, string targetMachineName)
            {
                try
                {
                    string resultSystemFilePath = String.Empty;
                    // The candidate path is <SystemDirectory>\drivers\<ServiceName>.sys; a service
                    // named beep gives ...\System32\drivers\beep.sys when SystemDirectory is
                    // ...\System32. It is returned only if that file exists, otherwise
                    // String.Empty.
                    string driversPossibleFile = DRStaticData.WindowsEnvironment.SystemDirectory +
                                                Path.DirectorySeparatorChar +
                                                "drivers" +
                                                Path.DirectorySeparatorChar +
                                                scObject.ServiceName +
                                                ".sys";
                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(driversPossibleFile))
                    {
                        resultSystemFilePath = driversPossibleFile;
                    }
                    return resultSystemFilePath;
                }
                catch
                {
                    return String.Empty;
                }
            }

            /// <summary>
            /// Get Service, Drivers Image File Path Information.
            /// </summary>
            /// <param name="scObject"></param>
            /// <param name="machineName"></param>
            /// <param name="cleanupPath"></param>
            /// <returns></returns>
            public static string GetServiceOrDriverImagePath(ServiceController scObject, string machineName, bool cleanupPath)
            {
                IntPtr scHandle = IntPtr.Zero;
                IntPtr serviceHandle = IntPtr.Zero;
                DRVMMemoryBufferClass<QUERY_SERVICE_CONFIG> drVMBuffer = new DRVMMemoryBufferClass<QUERY_SERVICE_CONFIG>();
                try
                {
                    // A zero control-manager handle skips to the code after the finally, which
                    // returns the drivers-folder guess.
                    scHandle = Advapi32API.OpenSCManager(machineName, null, DRConstants.GENERIC_READ);
                    UInt32 returnedLength;
                    if (scHandle != IntPtr.Zero)
                    {
                        serviceHandle = Advapi32API.OpenService(scHandle, scObject.ServiceName, ServiceAccessRights.SERVICE_QUERY_CONFIG);
                        if (serviceHandle != IntPtr.Zero)
                        {
                            // The first query passes no buffer and only fills returnedLength with
                            // the size needed; its failure status is expected and ignored.
                            Advapi32API.QueryServiceConfig(serviceHandle, IntPtr.Zero, 0, out returnedLength);
                            try
                            {
                                drVMBuffer.AllocateMemory
                                    ((Int32)returnedLength, MEMORY_STATE.MEM_COMMIT, MEMORY_PROTECTION.PAGE_READWRITE);
                            }
                            catch
                            {
                                //here we need to try with from SYSTEM drivers sys copy
                                TryGetServiceOrDriverImagePathFromDriversPath(scObject, machineName);
                            }

                            // A failed second query returns the Win32 error message text instead
                            // of a path.
                            if (Advapi32API.QueryServiceConfig(serviceHandle, drVMBuffer.MemoryBuffer,
                                                                                returnedLength, out returnedLength) == false)
                            {
                                return new Win32Exception().Message;
                            }
                            else
                            {
                                try
                                {
                                    QUERY_SERVICE_CONFIG queryConfigObject = drVMBuffer.PtrToStructure();
                                    // With cleanupPath, the raw path goes through
                                    // FixSystemFileBinaryPath. Without it, the text is returned as
                                    // stored, including any arguments and quotes.
                                    if (String.IsNullOrEmpty(queryConfigObject.lpBinaryPathName) == false)
                                    {
                                        if (cleanupPath == true)
                                        {
                                            return DRStaticMethods.FileSystemOperations.FixSystemFileBinaryPath(queryConfigObject.lpBinaryPathName);
                                        }
                                        else
                                        {
                                            return queryConfigObject.lpBinaryPathName;
                                        }
                                    }
                                    else
                                    {
                                        //here we need to try with from SYSTEM drivers sys copy
                                        TryGetServiceOrDriverImagePathFromDriversPath(scObject, machineName);
                                    }
                                }
                                catch (Exception genericError)
                                {
                                    return genericError.Message;
                                }
                            }
                        }
                        else
                        {
                            // If OpenService fails, the method goes straight to the drivers-folder
                            // guess.
                            return TryGetServiceOrDriverImagePathFromDriversPath(scObject, machineName);
                        }
                    }
                }
                catch (Exception genericException)
                {
                    return genericException.Message;
                }
                finally
                {
                    // Both handles and the buffer are released on every path, including early
                    // returns, before control reaches the fallback at the end.
                    if (scHandle != IntPtr.Zero)
                    {
                        Advapi32API.CloseServiceHandle(scHandle);
                    }
                    if (serviceHandle != IntPtr.Zero)
                    {
                        Advapi32API.CloseServiceHandle(serviceHandle);
                    }
                    if (drVMBuffer.MemoryBuffer != IntPtr.Zero)
                    {
                        drVMBuffer.FreeMemory(MEMORY_STATE.MEM_RELEASE);
                    }
                }

                // Reached when the control manager could not be opened or the service reported an
                // empty binary path. The result is the drivers-folder path or String.Empty.
                return TryGetServiceOrDriverImagePathFromDriversPath(scObject, machineName);
            }

            /// <summary>
            /// Gets a list of service load order groups
            /// </summary>
            /// <returns></returns>
            public static string[] GetServicesLoadOrderGroup()
            {
                try
                {
                    // The group names are the value names of GroupOrderList. A missing key gives a
                    // null subKey, whose call throws and yields an array with one empty string
                    // rather than an empty array.
                    using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\GroupOrderList"))
                    {
                        string[] values = subKey.GetValueNames();
                        subKey.Close();
                        return values;
                    }
                }
                catch
                {
                    return new string[] { "" };
                }
            }

            /// <summary>
            /// Reads a value from the service's registry key, -1 if not available
            /// </summary>
            /// <returns></returns>
            public static object ReadRegistryServiceValueByServiceController(ServiceController scObject, String valueName, string targetMachineName)
            {
                try
                {
                    // The key is Services\<ServiceName> under HKLM of targetMachineName, opened
                    // through RegistryKeyEx.OpenRegistryKey.
                    string subKeyString = @"SYSTEM\CurrentControlSet\Services\" +
                                          scObject.ServiceName;
                    using (RegistryKey subKey = DRDataStructures.RegistryKeyEx.OpenRegistryKey(RegistryHive.LocalMachine, targetMachineName).OpenSubKey(subKeyString,
                                                                                                        RegistryKeyPermissionCheck.Default))
                    {
                        // A missing key, a missing value and any exception all give the boxed int
                        // -1. A DWORD of 0xFFFFFFFF, which GetValue also returns as int -1,
                        // therefore looks the same as a miss.
                        if (subKey == null)
                        {
                            return -1;
                        }

                        //can return empty
                        object value = subKey.GetValue(valueName);

                        // Otherwise the value is returned with the type GetValue gives it, such as
                        // int, string or string array, and expandable strings come back with their
                        // variables already expanded.
                        if (value != null)
                        {
                            return value;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
                catch
                {
                    return -1;
                }
            }
        }
    }
}
