/*
 * Static helpers that query and change Windows services and drivers through the Service Control
 * Manager, the registry and ServiceController, and that format durations, CIM datetime strings and
 * yes/no words for display. Most service queries follow one pattern: open the SCM, open the
 * service, call the query API once to learn the buffer size, allocate, call it again, then close
 * the handles and free the buffer in finally. Query results come back as display strings. On
 * failure those strings carry an exception message or the not-available text. The methods that
 * change a service return a bool and pass the error out through a ref Exception. Several loops
 * call Application.DoEvents, which pumps the Windows Forms message queue while they work.
 */
namespace DeviceRemover.Globals
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Diagnostics;
    using System.Management;
    using System.ServiceProcess;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Security.Principal;
    using System.Runtime.InteropServices;
    using System.Security;
    using Microsoft.Win32;
    using DeviceRemover.Classes;


    /// <summary>
    /// DRStaticMethods class.
    /// </summary>
    internal sealed partial class DRStaticMethods
    {
        #region Embedded type: ServiceOperations

        public sealed partial class ServiceOperations
        {
            /// <summary>
            /// Get sevrices, hostet by process with ID...
            /// </summary>
            /// <param name="processID"></param>
            /// <returns></returns>
            public static Dictionary<string, string> GetServiceNamesHostedByProcess
                (int processID,
                ref Exception error)
            {
                Dictionary<string, string> _retDict = null;
                // Declared outside the try so the finally can dispose every controller. If
                // GetServices throws before assigning it, DisposeServiceControllerCollection
                // receives null.
                ServiceController[] serviceControllerArray = null;

                try
                {
                    _retDict = new Dictionary<string, string>();
                    string _currentProcessName = string.Empty;
                    int _currentProcessID = 0;

                    // ServiceController.GetServices returns the non-driver services of the machine
                    // named in DRStaticData, so drivers are never matched by this method.
                    serviceControllerArray =
                        ServiceController.GetServices(
                        DRStaticData.WindowsEnvironment.MachineName);

                    foreach (ServiceController sc in serviceControllerArray)
                    {
                        // A service is compared only when the helper returns true. The helper also
                        // returns true with ID -1 for services it cannot open and for stopped
                        // ones, so calling this method with processID -1 collects those services
                        // rather than a real host. A false return, meaning the query itself
                        // failed, skips the service.
                        if (GetServiceProcessNameAndID(sc,
                            out _currentProcessName,
                            out _currentProcessID))
                        {

                            if (processID == _currentProcessID)
                            {
                                // Keyed by the internal service name, with the display name as the
                                // value. Service names are unique on a machine, so Add does not
                                // meet a duplicate key within one enumeration.
                                _retDict.Add(sc.ServiceName, sc.DisplayName);
                            }
                        }
                        // Pumps messages after each service, because every service costs several
                        // SCM round trips and a long list would otherwise freeze the window.
                        Application.DoEvents();
                    } // end foreach (ServiceController sc in serviceControllerArray)

                    // Success clears error, so callers can test either error == null or a non-null
                    // result. On failure the partly filled dictionary is dropped, null is returned
                    // and the exception is handed back.
                    error = null;
                    return _retDict;
                }
                catch (Exception ex)
                {
                    error = ex;
                    return null;
                }
                finally
                {
                    DisposeServiceControllerCollection(serviceControllerArray);
                }
            }


            /// <summary>
            /// Get the ProcessName from a ServiceController.
            /// </summary>
            /// <param name="serviceOrDriver"></param>
            /// <returns></returns>
            public static bool GetServiceProcessNameAndID
                (ServiceController serviceOrDriver,
                out string processName,
                out int processID)
            {
                // Buffer for SERVICE_STATUS_PROCESS, committed read/write and sized at run time
                // from the first query. The finally releases it with MEM_RELEASE on every path.
                DRVMMemoryBufferClass<DRWin32API.SERVICE_STATUS_PROCESS>
                    serviceProcessBuffer =
                    new DRVMMemoryBufferClass<DRWin32API.SERVICE_STATUS_PROCESS>();

                IntPtr _smHandle = IntPtr.Zero;
                IntPtr _scHandle = IntPtr.Zero;

                try
                {
                    UInt32 _bytesNeeded = 0;

                    // Pre-check that opens the SCM and the service with GENERIC_READ. When it
                    // fails, the method still returns true with the not-available text and ID -1.
                    // An unreadable service therefore counts as an ordinary result, not an error.
                    if (!IsServiceAccessible(serviceOrDriver,
                        DRStaticData.WindowsEnvironment.MachineName,
                        DRWin32API.ACCESS_MASK.GENERIC_READ,
                        DRWin32API.ACCESS_MASK.GENERIC_READ))
                    {
                        processName = DRStaticData.WindowsEnvironment.
                            Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                        processID = -1;
                        return true;
                    }


                    // Opens the SCM on the controller's own machine, while the pre-check above
                    // used the DRStaticData machine name. The two agree only when the controller
                    // was created for that machine.
                    _smHandle = DRWin32API.Advapi32API.OpenSCManager(serviceOrDriver.MachineName, null,
                        DRWin32API.ServiceAccessRights.SERVICE_QUERY_CONFIG |
                        DRWin32API.ServiceAccessRights.SERVICE_QUERY_STATUS);

                    // The parameterless Win32Exception reads the last Win32 error. The catch below
                    // turns it into the processName text and returns false.
                    if (_smHandle == IntPtr.Zero)
                    {
                        // Yea, sure ...
                        throw new Win32Exception();
                    }


                    // QueryServiceStatusEx needs SERVICE_QUERY_STATUS on this handle.
                    // SERVICE_QUERY_CONFIG is requested as well.
                    _scHandle = DRWin32API.Advapi32API.OpenService(_smHandle,
                        serviceOrDriver.ServiceName,
                        DRWin32API.ServiceAccessRights.SERVICE_QUERY_CONFIG |
                        DRWin32API.ServiceAccessRights.SERVICE_QUERY_STATUS);
                    if (_scHandle == IntPtr.Zero)
                    {
                        // Yea, sure ...
                        throw new Win32Exception();
                    }

                    // Get the buffer size.
                    DRWin32API.Advapi32API.QueryServiceStatusEx(_scHandle,
                        DRWin32API.ServiceInfoLevel.SC_STATUS_PROCESS_INFO,
                        IntPtr.Zero,
                        0,
                        out _bytesNeeded);

                    // Allocate memory for the buffer.
                    if (serviceProcessBuffer.AllocateMemory((int)_bytesNeeded,
                        DRWin32API.MEMORY_STATE.MEM_COMMIT,
                        DRWin32API.MEMORY_PROTECTION.PAGE_READWRITE) == IntPtr.Zero)
                    {
                        // Unhandled Exception will be handled next block up
                        throw serviceProcessBuffer.LastError;
                    }

                    // Get the process information
                    if (!DRWin32API.Advapi32API.QueryServiceStatusEx(_scHandle,
                        DRWin32API.ServiceInfoLevel.SC_STATUS_PROCESS_INFO,
                        serviceProcessBuffer.MemoryBuffer,
                        _bytesNeeded, out _bytesNeeded))
                    {
                        // Yea, sure ...
                        throw new Win32Exception();
                    }

                    // Marshal the unmanaged buffer to the struct.
                    DRWin32API.SERVICE_STATUS_PROCESS _ssp =
                        serviceProcessBuffer.PtrToStructure();

                    // The PID comes from the SERVICE_STATUS_PROCESS structure copied out of the
                    // buffer. GetProcessById throws ArgumentException when no process has that ID,
                    // and the catch then reports the message with a false return.
                    Process _currentProcess =
                        Process.GetProcessById((int)_ssp.processID);
                    // Three outcomes follow. A non-driver service that is not stopped reports its
                    // host process. A driver type that is not stopped reports System. Anything
                    // stopped reports the not-available text with -1. The type tests use exact
                    // equality, so a combined value such as Win32OwnProcess with
                    // InteractiveProcess falls into the first branch.
                    if (_currentProcess != null)
                    {
                        // Windows 2000 returns a process named "services" as HostProcessName
                        // for all DD-drivers running as services. 

                        // But QueryServiceStatus API does not work that way for DriverDeviceservices ??
                        // If not a driver nor stopped serviceType ...
                        if (serviceOrDriver.ServiceType !=
                            System.ServiceProcess.ServiceType.Adapter &&
                            serviceOrDriver.ServiceType !=
                            System.ServiceProcess.ServiceType.FileSystemDriver &&
                            serviceOrDriver.ServiceType !=
                            System.ServiceProcess.ServiceType.KernelDriver &&
                            serviceOrDriver.ServiceType !=
                            System.ServiceProcess.ServiceType.RecognizerDriver &&
                            serviceOrDriver.Status !=
                            System.ServiceProcess.ServiceControllerStatus.Stopped)
                        {

                            // Reset the System process name and his corresponding PID...
                            processName = _currentProcess.ProcessName;
                            processID = _currentProcess.Id;

                        }
                        else if (serviceOrDriver.Status !=
                            System.ServiceProcess.ServiceControllerStatus.Stopped)
                        {
                            // Kernel-mode drivers run in no user process of their own, so a loaded
                            // driver is attributed to the System process with a fixed ID: 8 when
                            // IsWindowsW2K is set, otherwise 4.
                            processName = "System";
                            if (DRStaticData.WindowsEnvironment.IsWindowsW2K)
                            {
                                processID = 8;
                            }
                            else
                            {
                                processID = 4;
                            }
                        } // end else
                        else
                        {
                            // Stopped services and drivers of every type end here.
                            // GetServiceNamesHostedByProcess compares against this -1 value.
                            processID = -1;
                            processName = DRStaticData.WindowsEnvironment.
                                Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                        } // end else processName = ...

                    } // end if (_currentProcess != null)
                    else
                    {
                        processName = DRStaticData.WindowsEnvironment.
                            Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                        processID = -1;
                    } // end else processName = ...

                    // No errors...
                    return true;
                }
                catch (Exception ex)
                {
                    // Failure sets the ID to -1 and puts the error text into processName. When
                    // there is an inner exception, its message is appended in parentheses, as in
                    // "outer text (inner text)". The false return makes
                    // GetServiceNamesHostedByProcess skip the service.
                    processID = -1;
                    processName = ex.Message;
                    if (ex.InnerException != null)
                    {
                        processName += " (" + ex.InnerException.Message + ")";
                    }
                    return false;
                }
                finally
                {
                    // Cleanup also runs after the early true return for an inaccessible service,
                    // when no memory or handles were obtained. The IntPtr.Zero checks keep handles
                    // that were never opened from being closed.
                    serviceProcessBuffer.FreeMemory(
                        DRWin32API.MEMORY_STATE.MEM_RELEASE);
                    if (_smHandle != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(_smHandle);
                    }
                    if (_scHandle != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(_scHandle);
                    }
                }
            }

            /// <summary>
            /// IsServiceAcessible Version w/ ACCESS RIGHTS - overloaded.
            /// </summary>
            /// <param name="serviceName"></param>
            /// <returns></returns>
            public static bool IsServiceAccessible(string serviceName)
            {
                // Shortest overload: it uses the DRStaticData machine name and GENERIC_READ for
                // both the SCM and the service, and any exception becomes false.
                try
                {
                    return IsServiceAccessible(serviceName,
                        DRStaticData.WindowsEnvironment.MachineName);
                }
                catch
                {
                    return false;
                }
            }// end public static bool IsServiceAccessible(string serviceName)

            /// <summary>
            /// IsServiceAcessible Version w/ ACCESS RIGHTS - overloaded.
            /// </summary>
            /// <param name="serviceName"></param>
            /// <param name="machineName"></param>
            /// <returns></returns>
            public static bool IsServiceAccessible(string serviceName,
                string machineName)
            {
                try
                {
                    // Defaults both access levels to GENERIC_READ, so the test succeeds for any
                    // service the current user may read.
                    return IsServiceAccessible(serviceName, machineName,
                        DRWin32API.ACCESS_MASK.GENERIC_READ,
                        DRWin32API.ACCESS_MASK.GENERIC_READ);
                }
                catch
                {
                    return false;
                }
            }// end public static bool IsServiceAccessible(string serviceName

            /// <summary>
            /// IsServiceAcessible Version w/ ACCESS RIGHTS - overloaded.
            /// </summary>
            /// <param name="serviceName"></param>
            /// <param name="machineName"></param>
            /// <param name="scmAccessLevel"></param>
            /// <param name="serviceAccessLevel"></param>
            /// <returns></returns>
            public static bool IsServiceAccessible(string serviceName,
                string machineName,
                DRWin32API.ACCESS_MASK scmAccessLevel,
                DRWin32API.ACCESS_MASK serviceAccessLevel)
            {
                try
                {
                    // A temporary ServiceController carries the name to the controller overload
                    // and is disposed as soon as the check returns. Any exception while
                    // constructing or using it becomes false.
                    using (ServiceController sc =
                        new ServiceController(serviceName, machineName))
                    {
                        return IsServiceAccessible(sc,
                            machineName, scmAccessLevel,
                            serviceAccessLevel);
                    }
                }
                catch
                {
                    return false;
                }
            }// end public static bool IsServiceAccessible(string serviceName...

            /// <summary>
            /// IsServiceAcessible Version w/ ACCESS RIGHTS - overloaded.
            /// </summary>
            /// <param name="serviceOrDriver"></param>
            /// <param name="machineName"></param>
            /// <param name="scmAccessLevel"></param>
            /// <param name="serviceAccessLevel"></param>
            /// <returns></returns>
            public static bool IsServiceAccessible(ServiceController
                serviceOrDriver,
                string machineName,
                DRWin32API.ACCESS_MASK scmAccessLevel,
                DRWin32API.ACCESS_MASK serviceAccessLevel)
            {
                // Dummy
                Win32Exception dummy = null;

                // Passes a local for the error detail that is not read afterwards, so this
                // overload yields only the bool.
                return IsServiceAccessible(serviceOrDriver, machineName,
                    scmAccessLevel, serviceAccessLevel, ref dummy);

            }// end public static bool IsServiceAccessible(ServiceController ...

            /// <summary>
            /// IsServiceAcessible Version w/ ACCESS RIGHTS - overloaded.
            /// </summary>
            /// <param name="serviceOrDriver"></param>
            /// <param name="machineName"></param>
            /// <param name="scmAccessLevel"></param>
            /// <param name="serviceAccessLevel"></param>
            /// <param name="win32Exception"></param>
            /// <returns></returns>
            public static bool IsServiceAccessible(ServiceController
                serviceOrDriver,
                string machineName,
                DRWin32API.ACCESS_MASK scmAccessLevel,
                DRWin32API.ACCESS_MASK serviceAccessLevel,
                ref Win32Exception win32Exception)
            {
                IntPtr _smHandle = IntPtr.Zero;
                IntPtr _scHandle = IntPtr.Zero;

                try
                {
                    // The test is done by opening, not by querying. Both OpenSCManager and
                    // OpenService must succeed with the requested masks, and the finally closes
                    // both handles again.
                    _smHandle = DRWin32API.Advapi32API.OpenSCManager(machineName,
                        null, (uint)scmAccessLevel);

                    if (_smHandle == IntPtr.Zero)
                    {
                        // Yea, sure ...
                        throw new Win32Exception();
                    }

                    _scHandle = DRWin32API.Advapi32API.OpenService(_smHandle,
                        serviceOrDriver.ServiceName,
                        (uint)serviceAccessLevel);
                    if (_scHandle == IntPtr.Zero)
                    {
                        // Yea, sure ...
                        throw new Win32Exception();
                    }
                    // Success still hands back an exception object, built from ERROR_SUCCESS, so
                    // callers can read a Message on every path.
                    win32Exception = new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS);
                    return true;
                } // end try
                catch
                {
                    // The exception thrown above is not kept. A new Win32Exception reads the last
                    // Win32 error again. The catch runs before the finally, so no
                    // CloseServiceHandle call has replaced that code yet.
                    win32Exception = new Win32Exception();
                    return false;
                } // end catch
                finally
                {
                    // Each handle is closed only if it was opened. After an SCM failure the
                    // service handle is still zero.
                    if (_smHandle != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(_smHandle);
                    }
                    if (_scHandle != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(_scHandle);
                    }
                }

            }// end public static bool IsServiceAccessible(ServiceController
            
            /// <param name="lviServiceObject"></param>
            /// <param name="scObject"></param>
            public static void SetServiceDriverLVIStatusColor(
                   ref ListViewItem lviServiceObject, ServiceController scObject)
            {
                // Colors follow the current status. The four pending states are dark blue, paused
                // is blue, running is dark green and stopped is red. Any other value leaves the
                // item's existing color. Only the item's ForeColor is changed.
                try
                {
                    switch (scObject.Status)
                    {
                        case ServiceControllerStatus.ContinuePending:
                            lviServiceObject.ForeColor = Color.DarkBlue;
                            break;
                        case ServiceControllerStatus.PausePending:
                            lviServiceObject.ForeColor = Color.DarkBlue;
                            break;
                        case ServiceControllerStatus.Paused:
                            lviServiceObject.ForeColor = Color.Blue;
                            break;
                        case ServiceControllerStatus.Running:
                            lviServiceObject.ForeColor = Color.DarkGreen;
                            break;
                        case ServiceControllerStatus.StartPending:
                            lviServiceObject.ForeColor = Color.DarkBlue;
                            break;
                        case ServiceControllerStatus.StopPending:
                            lviServiceObject.ForeColor = Color.DarkBlue;
                            break;
                        case ServiceControllerStatus.Stopped:
                            lviServiceObject.ForeColor = Color.Red;
                            break;
                    } // end switch
                    
                    // set disabled services/drivers to gray ...
                    if (GetServiceStartType
                        (scObject, DRStaticData.WindowsEnvironment.MachineName) ==
                        DRConstants.SERVICE_DISABLED)
                    {
                        // This check comes after the switch, so a disabled start type overrides
                        // the status color. For example, a stopped, disabled driver shows gray
                        // rather than red. The start type is read for the DRStaticData machine,
                        // whatever machine scObject was created for.
                        lviServiceObject.ForeColor = Color.Gray;
                    }
                }
                catch (Exception ex)
                {
                    // Errors only go to the debug output. The item keeps whatever color was set
                    // before the exception.
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError(ex.ToString());
                }

            } // end public static void SetServiceDriverLVIStatusColor()

            /// <summary>
            /// Get depended services for current service object.
            /// </summary>
            /// <param name="scObject"></param>
            /// <returns></returns>
            public static string GetDependendServices(ServiceController scObject)
            {
                try
                {
                    string _depServList = string.Empty;

                    // ServicesDependedOn lists the services this one needs in order to run, not
                    // the ones that need it. Each name is appended with a trailing separator, and
                    // messages are pumped between entries.
                    for (int i = 0; i < scObject.ServicesDependedOn.Length; i++)
                    {
                        _depServList += scObject.ServicesDependedOn[i].ServiceName +
                            ", ";
                        Application.DoEvents();
                    } // end for

                    // No dependencies leaves the string empty, and the not-available text is
                    // returned instead of an empty list.
                    if (string.IsNullOrEmpty(_depServList))
                    {
                        return DRStaticData.WindowsEnvironment.
                            Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                    } // end else
                    else
                    {
                        // Drops the final ", ". For dependencies A and B, the loop builds "A, B, "
                        // and this returns "A, B".
                        _depServList = _depServList.Remove(_depServList.Length - 2);
                        return _depServList;
                    } // end else
                }
                catch (Exception ex)
                {
                    // Error text takes the place of the list, so callers receive it in the same
                    // string they would display.
                    return ex.Message;
                } // end catch
                
            } // end public static string GetDependendServices()

            /// <summary>
            /// Return the service error control type ...
            /// </summary>
            /// <param name="scObject"></param>
            /// <returns></returns>
            public static string GetServiceErrorControl(ServiceController scObject,
                string targetMachineName)
            {
                try
                {
                    // ErrorControl is read from the service's values on the target machine through
                    // DeviceOperations. Convert.ToUInt32 turns a null value into 0 and throws on
                    // negative or non-numeric data, and the catch returns that exception's
                    // message.
                    long _serviceErrorControl = Convert.ToUInt32(
                        DRStaticMethods.DeviceOperations.GetDeviceServiceValueByServiceController(
                        scObject, "ErrorControl", targetMachineName));

                    if (_serviceErrorControl != -1)
                    {
                        // Each known code is shown as its symbolic name followed by the number in
                        // parentheses. Any other value gives "UNKNOWN (n)".
                        switch (_serviceErrorControl)
                        {
                            case DRConstants.SERVICE_ERROR_IGNORE:
                                return string.Format("SERVICE_ERROR_IGNORE ({0})",
                                    _serviceErrorControl);
                            case DRConstants.SERVICE_ERROR_NORMAL:
                                return string.Format("SERVICE_ERROR_NORMAL ({0})",
                                    _serviceErrorControl);
                            case DRConstants.SERVICE_ERROR_SEVERE:
                                return string.Format("SERVICE_ERROR_SEVERE ({0})",
                                    _serviceErrorControl);
                            case DRConstants.SERVICE_ERROR_CRITICAL:
                                return string.Format("SERVICE_ERROR_CRITICAL ({0})",
                                    _serviceErrorControl);
                            default:
                                return string.Format("UNKNOWN ({0})",
                                    _serviceErrorControl);
                        }
                    }
                    else
                    {
                        return DRStaticData.WindowsEnvironment.Win32ErrorMessages.
                            NOT_AVAILABLE_NA_STRING;
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }// end public static string GetServiceErrorControl(ServiceController scObject)


            /// <summary>
            /// Return the operational type for the service.
            /// </summary>
            /// <param name="scObject"></param>
            /// <returns></returns>
            public static string GetServiceOperationalStartType(ServiceController scObject,
                string targetMachineName)
            {
                try
                {
                    string _retValue = string.Empty;
                    // GetServiceStartType returns -1 for a missing or unreadable Start value. That
                    // value reaches the default branch and appears as "UNKNOWN_START_TYPE (-1)".
                    int _startType = GetServiceStartType(scObject, targetMachineName);
                    switch (_startType)
                    {
                        case DRConstants.SERVICE_BOOT_START:
                            _retValue = "SERVICE_BOOT_START (0x0)";
                            break;
                        case DRConstants.SERVICE_SYSTEM_START:
                            _retValue = "SERVICE_SYSTEM_START (0x1)";
                            break;
                        // Automatic start is refined with the DelayedAutoStart value from the
                        // local machine's registry, even when targetMachineName names another
                        // computer.
                        case (int)DRWin32API.ServiceEnablingStates.SERVICE_AUTO_START:
                            try
                            {
                                using (RegistryKey localMachineKey =
                                    Registry.LocalMachine.
                                    OpenSubKey("SYSTEM\\CurrentControlSet\\" +
                                    "Services\\" +
                                    scObject.ServiceName))
                                {
                                    object delayedFlag =
                                        localMachineKey.GetValue("DelayedAutoStart", null);
                                    // Only whether the value exists is tested, so DelayedAutoStart
                                    // set to 0 is still shown as "Delayed-Flag: 1". Both texts use
                                    // the delayed name and differ only in the flag.
                                    if (delayedFlag != null)
                                    {
                                        _retValue = "SERVICE_AUTO_START_DELAYED (0x2," +
                                            "Delayed-Flag: 1)";
                                    }
                                    else
                                    {
                                        _retValue = "SERVICE_AUTO_START_DELAYED (0x2," +
                                            "Delayed-Flag: 0)";
                                    }
                                }
                            }
                            catch
                            {
                                // Reached when the key cannot be read. OpenSubKey returns null for
                                // a missing key, GetValue on that null throws, and the plain
                                // automatic-start text is used instead.
                                _retValue = "SERVICE_AUTO_START (0x2)";
                            }
                            break;
                        case DRConstants.SERVICE_DEMAND_START:
                            _retValue = "SERVICE_DEMAND_START (0x3)";
                            break;
                        case DRConstants.SERVICE_DISABLED:
                            _retValue = "SERVICE_DISABLED (0x4)";
                            break;
                        default:
                            _retValue = "UNKNOWN_START_TYPE (" + _startType + ")";
                            break;
                    }
                    return _retValue;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }// end public static string GetServiceOperationalStartType()

            /// <summary>
            /// Get the operation start type for a specified service controller.
            /// </summary>
            /// <param name="scObject"></param>
            /// <returns></returns>
            public static int GetServiceStartType
                (ServiceController scObject, 
                string targetMachineName)
            {
                try
                {
                    // Reads the Start value of the service key on the target machine. Null maps to
                    // -1, and so does any read or conversion error, so -1 is the one failure value
                    // callers check for.
                    object startType = ReadRegistryServiceValueByServiceController
                        (scObject, "Start", targetMachineName);

                    if (startType != null)
                    {
                        return Convert.ToInt32(startType);
                    }
                    else
                    {
                        return -1;
                    }
                }
                catch
                {
                    return -1;
                }
            }// end public static string GetServiceStartType(ServiceController scObject)

            /// <summary>
            /// Retreive the service object type ...
            /// </summary>
            /// <param name="scObject"></param>
            /// <returns></returns>
            public static string GetServiceType
                (ServiceController scObject,
                string targetMachineName)
            {
                try
                {
                    // Convert.ToInt32 turns a null value into 0, which is then matched against the
                    // cases like any other number. Non-numeric data throws, and the exception
                    // message is returned.
                    long _serviceType = Convert.ToInt32(
                        DRStaticMethods.DeviceOperations.GetDeviceServiceValueByServiceController(
                        scObject, "Type", targetMachineName));

                    if (_serviceType != -1)
                    {
                        switch (_serviceType)
                        {
                            case DRConstants.SERVICE_KERNEL_DRIVER:
                                return string.Format("KERNEL_MODE_DEVICE_DRIVER ({0})",
                                    _serviceType);
                            case DRConstants.SERVICE_FILE_SYSTEM_DRIVER:
                                return string.Format("FILE_SYSTEM_DRIVER ({0})",
                                    _serviceType);
                            case DRConstants.SERVICE_ADAPTER:
                                return string.Format("SET_OF_ARGUMENTS_FOR_ADAPTER ({0})",
                                        _serviceType);
                            case DRConstants.SERVICE_RECOGNIZER_DRIVER:
                                return string.Format("FILE_SYSTEM_DRIVER_SERVICE ({0})",
                                        _serviceType);
                            case DRConstants.SERVICE_WIN32_OWN_PROCESS:
                                return string.Format("WIN32_ITSELF_PROCESS_SMC_STARTABLE ({0})",
                                    _serviceType);
                            case DRConstants.SERVICE_WIN32_SHARE_PROCESS:
                                return string.Format("WIN32_SHARED_PROCESS_SMC_STARTABLE ({0})",
                                        _serviceType);
                            // Interactive services carry the InteractiveProcess flag on top of the
                            // process type. Win32OwnProcess (16) | InteractiveProcess (256) = 272,
                            // and Win32ShareProcess (32) | InteractiveProcess = 288, so these two
                            // combined values get labels of their own.
                            case (int)ServiceType.Win32OwnProcess | (int)ServiceType.InteractiveProcess:
                                return string.Format("WIN32_ITSELF_PROCESS_INTERACTIVE ({0})",
                                        _serviceType);
                            case (int)ServiceType.Win32ShareProcess | (int)ServiceType.InteractiveProcess:
                                return string.Format("WIN32_SHARED_PROCESS_INTERACTIVE ({0})",
                                        _serviceType);
                            default:
                                return string.Format("UNKNOWN ({0})",
                                    _serviceType);
                        } // end _serviceType
                    } // end if (_serviceType != -1)
                    else
                    {
                        return DRStaticData.WindowsEnvironment.Win32ErrorMessages.
                            NOT_AVAILABLE_NA_STRING;
                    } // end else
                }
                catch (Exception ex)
                {
                    return ex.Message;
                } // end catch
            }// end public static string GetServiceType()

            /// <summary>
            /// Get the Service Native Handle for the Service/Driver.
            /// </summary>
            /// <param name="scObject"></param>
            /// <returns></returns>
            public static string GetServiceNativeHandle(ServiceController scObject)
            {
                try
                {
                    Win32Exception win32Error = null;

                    // Requires GENERIC_ALL on both the SCM and the service before ServiceHandle is
                    // touched. A user without full rights therefore gets the Win32 error text of
                    // the failed open.
                    if (IsServiceAccessible
                        (scObject, DRStaticData.WindowsEnvironment.MachineName,
                        DRWin32API.ACCESS_MASK.GENERIC_ALL, DRWin32API.ACCESS_MASK.GENERIC_ALL,
                        ref win32Error))
                    {
                        // The handle value is for display only.
                        return scObject.ServiceHandle.DangerousGetHandle().
                            ToInt64().ToString();
                    }
                    else
                    {
                        // The ref overload sets win32Error in both its success and its catch path,
                        // so it is not null here.
                        return win32Error.Message;
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }// end public static string GetServiceNativeHandle(ServiceController scObject)
            
            /// <summary>
            /// Enable a Service/Driver.
            /// </summary>
            /// <param name="sDevSerName"></param>
            /// <param name="enableObject"></param>
            /// <param name="serviceControlError"></param>
            /// <returns></returns>
            public static bool EnableServiceObject(string sDevSerName,
                string targetMachineName,
                bool enableObject,
                DRWin32API.ServiceEnablingStates enableType,
                bool serviceIsDelayed,
                ref Exception serviceControlError)
            {
                // Only the SCM handle is tracked here. The service handle belongs to the
                // ServiceController and goes with it when the using block ends.
                IntPtr _smHandle = IntPtr.Zero;
                try
                {
                    // For delayed automatic start, DelayedAutoStart is set to 1 under the
                    // service's key before the start type is changed. A missing key or a denied
                    // write throws to the outer catch, so the start type is then left unchanged.
                    // When the flag is false, the registry is not touched.
                    if (serviceIsDelayed)
                    {
                        // Currently we support only local machine ...
                        try
                        {
                            using (RegistryKey localMachineKey =
                                Registry.LocalMachine.
                                OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" +
                                sDevSerName, true))
                            {
                                localMachineKey.SetValue("DelayedAutoStart", 1);
                            }
                        }
                        catch
                        {
                            throw;
                        }
                    }

                    using (ServiceController sc = new
                        ServiceController(sDevSerName, targetMachineName))
                    {
                        // The SCM handle opened with SERVICE_CHANGE_CONFIG is only checked for
                        // success. ChangeServiceConfig itself works on the controller's own
                        // service handle.
                        _smHandle =
                            DRWin32API.Advapi32API.OpenSCManager(targetMachineName,
                            null,
                            DRWin32API.ServiceAccessRights.SERVICE_CHANGE_CONFIG);

                        if (_smHandle == IntPtr.Zero)
                        {
                            // Yea, sure ...
                            throw new Win32Exception();
                        }

                        // Service Start Type and name und so ...
                        if (!DRWin32API.Advapi32API.ChangeServiceConfig
                            (sc.ServiceHandle.DangerousGetHandle(),
                            DRWin32API.ServiceAccessRights.SERVICE_NO_CHANGE,
                            enableType,

                            // Just want to disable ...
                            DRWin32API.ServiceAccessRights.SERVICE_NO_CHANGE,
                            null, null, IntPtr.Zero, null, null, null, null))
                        {
                            // Yea, sure ...
                            throw new Win32Exception();
                        }

                        // Reached only after ChangeServiceConfig succeeded. It was passed
                        // SERVICE_NO_CHANGE for service type and error control, and null or zero
                        // for path, group, tag, dependencies, account, password and display name.
                        // Every setting except the start type is therefore kept.
                        serviceControlError = null;
                        return true;
                    } // end using sc
                }
                catch (Exception ex)
                {
                    // Every failure, the registry write included, comes back through
                    // serviceControlError with false. A delayed flag that was already written
                    // stays written when the later config change fails.
                    serviceControlError = ex;
                    return false;
                }
                finally
                {
                    if (_smHandle != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(_smHandle);
                    }
                }
            } // end EnableServiceObject(string sDevSerName ...


            /// <summary>
            /// Delete the Service/Driver.
            /// </summary>
            /// <param name="sDevSerName"></param>
            /// <param name="serviceControlError"></param>
            /// <returns></returns>
            public static bool DeleteServiceObject(string sDevSerName,
                string targetMachineName,
                ref Exception serviceControlError)
            {
                try
                {
                    // The controller supplies the handle that DeleteService acts on. The SCM marks
                    // the service for deletion, and it is removed once the open handles to it are
                    // closed.
                    using (ServiceController sc = new
                        ServiceController(sDevSerName, targetMachineName))
                    {
                        // Service Start Type and name and so on ...
                        if (DRWin32API.Advapi32API.DeleteService
                            (sc.ServiceHandle.DangerousGetHandle()))
                        {
                            serviceControlError = null;
                            return true;
                        }
                        else
                        {
                            // Built right after DeleteService fails, so the Win32Exception carries
                            // that call's last error before the using block disposes the
                            // controller.
                            serviceControlError = new Win32Exception();
                            return false;
                        }
                    } // end using sc
                }
                catch (Exception ex)
                {
                    // Exceptions from the controller or from fetching its handle end here and are
                    // reported with false.
                    serviceControlError = ex;
                    return false;
                }

            }// end DeleteServiceObject(string sDevSerName ...

            /// <summary>
            /// Delegate call for showing properties of a service/driver.
            /// </summary>
            public static void ShowServiceDeviceProperties
                (ServiceController scDevSer)
            {
                try
                {
                    string _retStr = string.Empty;
                    ListViewItem _lvi = null;
                    ServiceController _sc = null;
                    // Default dialog icon, replaced further down by the list item's own image.
                    Bitmap _box = SystemIcons.Information.ToBitmap();
                    string _imagePath = string.Empty;
                    string[] _imagePathParams = null;
                    
                    // One dialog collects a text summary and up to five tabs. Each tab is added in
                    // its own try, so a tab that fails is skipped and the others still appear.
                    Forms.DRMessageBoxFormEx _mb =
                        new Forms.DRMessageBoxFormEx();
                    _mb.Height = 400;
                    _mb.Width = 480;

                    // A null argument means the call came from the main form's selection. The
                    // first selected row of the drivers-and-services list supplies the item, and a
                    // new controller is built from its text for the DRStaticData machine.
                    // SelectedItems[0] throws when nothing is selected, and the outer catch shows
                    // that as an error dialog.
                    if (scDevSer == null)
                    {
                        _lvi = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.
                            drListViewExClassDriversAndServices.SelectedItems[0];

                        // The ServiceFixedBinaryPath subitem holds the image path with any
                        // arguments. It is split so that element 0 can serve as the binary's file
                        // name for the version tabs below.
                        _imagePath = _lvi.SubItems["ServiceFixedBinaryPath"].Text;
                        _imagePathParams =
                            DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(_imagePath);

                        _sc = new ServiceController(_lvi.Text,
                            DRStaticData.WindowsEnvironment.MachineName);

                        if (_lvi != null)
                        {
                            _retStr = DRStaticMethods.ListViewOperations.
                                GetListViewItemProperties(_lvi, 200);
                        }
                        else
                        {
                            return;
                        }
                    } // end if (scDevSer == null)
                    else
                    {
                        // Otherwise the given controller is used, and its row is found in the list
                        // by service name.
                        _sc = scDevSer;

                        _lvi = ListViewOperations.FindListViewItemByText(
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drListViewExClassDriversAndServices,
                            scDevSer.ServiceName);

                        _imagePath = _lvi.SubItems["ServiceFixedBinaryPath"].Text;
                        _imagePathParams = 
                            DRStaticMethods.EnvironmentOperations.GetCommandLineParametersByWinAPI(_imagePath);

                        if (_lvi != null)
                        {
                            _retStr = DRStaticMethods.ListViewOperations.
                                GetListViewItemProperties(_lvi, 200);
                        }
                        else
                        {
                            return;
                        }
                    } // end else

                    // Add the servicelist object itself ...
                    try
                    {
                        // First tab: the list item shown as its own docked detail list, with the
                        // item's small image as the tab icon.
                        ListView _serviceListView = DRStaticMethods.ListViewOperations.
                            CreateDockedDetailListViewObjectForListViewItem(_lvi);
                        _mb.AddTabPage(_serviceListView,
                            _lvi.ListView.SmallImageList.Images[_lvi.ImageIndex] as Bitmap,
                            "Selected Serivce/Driver Details",
                            null);
                    }
                    catch
                    {;}

                    // Add the registry key entry for this device object ...
                    try
                    {
                        // Second tab: the service's key under
                        // HKLM\SYSTEM\CurrentControlSet\Services, named by the list item's text
                        // and opened read-only.
                        DRRegistryKeyExplorerClass reg = new DRRegistryKeyExplorerClass();
                        reg.RegistryKeyRoot = Registry.LocalMachine.OpenSubKey(
                            "SYSTEM\\CurrentControlSet\\Services\\" + _lvi.Text);
                        _mb.AddTabPage(reg,
                            DRStaticData.GraphicsObjects.RegistryObjectIcon.ToBitmap(),
                            "Selected Service/Driver Registry Details", null);
                    }
                    catch
                    {;}

                    // Property grid also ...
                    try
                    {
                        // Third tab: a property grid on the ServiceController itself. Its icon
                        // comes from the main form's status image list at the item's image index.
                        _mb.AddTabPageWithPropertyGrid(_sc,
                            DRStaticData.DeviceRemoverEnvironment.
                            DeviceRemoverForms.MainForm.imageListServiceStatusImages.
                            Images[_lvi.ImageIndex] as Bitmap,
                            "Selected Service/Driver Details", null);
                    }
                    catch
                    {;}
                    
                    // Add the version info and further file info for the device object's binary
                    try
                    {
                        // The version and file tabs are added only when the split path gives an
                        // existing file. A service whose path cannot be resolved shows neither
                        // tab.
                        if (_imagePathParams != null)
                        {
                            if (DRStaticMethods.FileSystemOperations.
                                FileSystemObjectExists(_imagePathParams[0]))
                            {
                                // FileVersionInfo and FileInfo for the same binary each get their
                                // own property grid tab.
                                _mb.AddTabPageWithPropertyGrid(FileVersionInfo.
                                    GetVersionInfo(_imagePathParams[0]),
                                    DRStaticData.DeviceRemoverEnvironment.
                                    DeviceRemoverForms.MainForm.imageListServiceStatusImages.
                                    Images[_lvi.ImageIndex] as Bitmap,
                                    "Selected Service/Driver Version Details", null);

                                _mb.AddTabPageWithPropertyGrid(new FileInfo(_imagePathParams[0]),
                                    DRStaticData.DeviceRemoverEnvironment.
                                    DeviceRemoverForms.MainForm.imageListServiceStatusImages.
                                    Images[_lvi.ImageIndex] as Bitmap,
                                    "Selected Service/Driver file Details", null);
                            }
                        }
                    }
                    catch
                    {;}

                    if (_lvi != null)
                    {
                        // The item's own image replaces the information icon set at the start.
                        _box = _lvi.ImageList.Images[_lvi.ImageIndex] as Bitmap;
                    }

                    // Shown non-modally with the main form as owner, so this method returns while
                    // the dialog stays open. Both the title and the body quote the item's text.
                    _mb.ShowMessageBoxNonModal("Service\\Driver Properties for \"" +
                        _lvi.Text + "\":\n\n" + _retStr,
                        "Service\\Driver Properties for \"" + _lvi.Text + " ... - " +
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                        MessageBoxButtons.OK, _box,
                        DRWin32API.BeepType.OK,
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
                catch (Exception ex)
                {
                    // Any failure before the dialog appears, such as an empty selection, is shown
                    // in the standard error dialog over the main form.
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex,
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }// end public static void ShowServiceDeviceProperties ...
            
            /// <summary>
            /// GetServicePricipalNameFromServiceName.
            /// </summary>
            /// <param name="serviceName"></param>
            /// <returns></returns>
            public static string GetServicePricipalNameFromServiceName
                (string machineName,
                string serviceName)
            {
                IntPtr _smHandle = IntPtr.Zero;
                IntPtr _scHandle = IntPtr.Zero;
                // Handles and buffer are declared outside the try so the finally can release
                // whichever of them were obtained.
                DRVMMemoryBufferClass<DRWin32API.QUERY_SERVICE_CONFIG>
                    queryServiceConfig =
                    new DRVMMemoryBufferClass<DRWin32API.QUERY_SERVICE_CONFIG>();

                try
                {
                    _smHandle = DRWin32API.Advapi32API.OpenSCManager(machineName,
                        null, DRConstants.GENERIC_READ);

                    // Uses nested checks instead of exceptions. If either open fails, control
                    // passes through the finally to the not-available return at the end.
                    if (_smHandle != IntPtr.Zero)
                    {
                        _scHandle = DRWin32API.Advapi32API.OpenService(_smHandle, serviceName,
                            DRWin32API.ServiceAccessRights.SERVICE_QUERY_CONFIG);

                        if (_scHandle != IntPtr.Zero)
                        {
                            UInt32 _bytesNeeded = 0;
                            // This first call has no buffer and only reports the size needed for
                            // QUERY_SERVICE_CONFIG and its strings. Its false result is ignored.
                            DRWin32API.Advapi32API.QueryServiceConfig(_scHandle, IntPtr.Zero,
                                0, out _bytesNeeded);

                            try
                            {
                                // Only an OutOfMemoryException from the allocation becomes a
                                // message here. Any other exception goes to the outer catch.
                                queryServiceConfig.AllocateMemory((int)_bytesNeeded,
                                    DRWin32API.MEMORY_STATE.MEM_COMMIT,
                                    DRWin32API.MEMORY_PROTECTION.PAGE_READWRITE);
                            }
                            catch (OutOfMemoryException ex1)
                            {
                                return ex1.Message;
                            }

                            // The second call fills the buffer. The strings the structure points
                            // to lie inside that buffer, and PtrToStructure copies them out before
                            // the finally frees it.
                            if (DRWin32API.Advapi32API.QueryServiceConfig(_scHandle,
                                queryServiceConfig.MemoryBuffer, _bytesNeeded, out _bytesNeeded))
                            {
                                DRWin32API.QUERY_SERVICE_CONFIG _qsc;
                                try
                                {
                                    _qsc = queryServiceConfig.PtrToStructure();

                                    // lpServiceStartName is the account the service runs under. An
                                    // empty value is reported with a fixed text instead of an
                                    // empty string.
                                    if (!String.IsNullOrEmpty(_qsc.lpServiceStartName))
                                    {
                                        return _qsc.lpServiceStartName;
                                    }
                                    else
                                    {
                                        return "Default Object Name by I/O System";
                                    }
                                }
                                catch (Exception ex2)
                                {
                                    return ex2.Message;
                                }
                            }
                            else
                            {
                                // The parameterless Win32Exception reads the error
                                // QueryServiceConfig left behind.
                                return new Win32Exception().Message;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
                finally
                {
                    if (_smHandle != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(_smHandle);
                    }
                    if (_scHandle != IntPtr.Zero)
                    {
                        DRWin32API.Advapi32API.CloseServiceHandle(_scHandle);
                    }
                    // Frees the buffer only if it was allocated. Each return value above has
                    // already been computed when this runs.
                    if (queryServiceConfig.MemoryBuffer != IntPtr.Zero)
                    {
                        queryServiceConfig.FreeMemory(
                            DRWin32API.MEMORY_STATE.MEM_RELEASE);
                    }
                }

                // Reached only when OpenSCManager or OpenService returned no handle. Every other
                // path returns earlier.
                return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
            }// end public string GetServicePricipalNameFromServiceName(string serviceName)

            /// <summary>
            /// Get service description from service controller.
            /// </summary>
            public static string GetServiceDescriptionByServiceController
                (ServiceController sc,
                string machineName)
            {
                try
                {
                    string _retTmp;
                    string _desc = DRStaticMethods.DeviceOperations.GetDeviceServiceValueByServiceController
                        (sc, "Description", DRStaticData.WindowsEnvironment.MachineName);

                    _retTmp = _desc;

                    // A Description beginning with @ is an indirect reference of the form
                    // @file,-id into a message table. Any other text is returned as it is.
                    if (_retTmp.StartsWith("@"))
                    {

                        // For example, "@svc.dll,-101" splits into "@svc.dll" and "-101". The @ is
                        // stripped, and Math.Abs turns the ID into 101. A value without a comma
                        // throws on _msgArray[1] and yields the not-available text.
                        string[] _msgArray = _retTmp.Split(new char[] { ',' });
                        _retTmp = _msgArray[0];
                        _retTmp = _retTmp.Substring(1);

                        int _retMsgTableID = Math.Abs(Convert.ToInt32(_msgArray[1]));
                        // The bare file name is resolved to a path before the message table is
                        // read from that file.
                        _retTmp = DRStaticMethods.FileSystemOperations.
                            FindPathForFileName(_retTmp);
                        
                        // get the message from the message table ...
                        _retTmp = DRStaticMethods.DebuggingOperations.
                            GetMessageFromPEMessageTable(_retMsgTableID, _retTmp);
                        // An empty lookup falls back to the raw registry text, so the caller sees
                        // the @ reference rather than nothing.
                        if (String.IsNullOrEmpty(_retTmp))
                        {
                            return _desc;
                        }
                        else
                        {
                            return _retTmp;
                        }

                    } // end if (_retTmp.StartsWith("@"))
                    else
                    {
                        return _retTmp;
                    } // end else return regular message ...
                }
                catch
                {
                    // Any error returns the not-available text. That includes a null Description,
                    // which fails on StartsWith.
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.
                        NOT_AVAILABLE_NA_STRING;
                } // end catch
            }// end public static string GetServiceDescriptionByServiceController ...
        }
        #endregion

        #region Embedded type: GlobalizationOperations

        /// <summary>
        /// Formatting and parsing helpers for durations, CIM datetime strings and localized yes/no
        /// words. Each helper catches its own errors and returns a fallback value instead of
        /// throwing.
        /// </summary>
        public sealed class GlobalizationOperations
        {
            /// <summary>
            /// Return the time of day part of a time span (HH:mm:ss).
            /// </summary>
            public static string ReturnTimeSpanTimeInformationNoTicks(TimeSpan timeSpan)
            {
                try
                {
                    // Adding the span to DateTime.MinValue turns it into a time of day, so whole
                    // days are dropped. For example, 1 day 2 h 3 min 4 s formats as "02:03:04". A
                    // negative span throws, and its message is returned. Formatting uses the
                    // current culture's time separator.
                    DateTime _dt2 = DateTime.MinValue.Add(timeSpan);

                    return _dt2.ToString("HH:mm:ss");
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }// end public static string ReturnTimeSpanTimeInformationNoTicks ...

            /// <summary>
            /// Convert a CIM datetime string (wildcards allowed) to a DateTime.
            /// </summary>
            public static DateTime ConvertStringToDateTime(string dateTimeString)
            {
                try
                {
                    // Defaults for wildcard fields: a year of "****" becomes the current year,
                    // month and day become 1, and the time parts become 0.
                    int _year = DateTime.Now.Year;
                    int _month = 1;
                    int _day = 1;
                    int _hour = 0;
                    int _min = 0;
                    int _sec = 0;
                    int _msec = 0;

                    string _dtString = dateTimeString;
                    string fieldText = string.Empty;

                    if (String.IsNullOrEmpty(_dtString))
                    {
                        return DateTime.MinValue;
                    }

                    // Dten correct length ...
                    if (_dtString.Length != 25)
                    {
                        // Only the full 25-character CIM form yyyymmddHHMMSS.mmmmmmsUUU is
                        // accepted. Any other length gives DateTime.MinValue.
                        return DateTime.MinValue;
                    }

                    fieldText = _dtString.Substring(0, 4);
                    if ("****" != fieldText)
                    {
                        _year = Int32.Parse(fieldText);
                    }

                    fieldText = _dtString.Substring(4, 2);
                    if ("**" != fieldText)
                    {
                        _month = Int32.Parse(fieldText);
                    }

                    fieldText = _dtString.Substring(6, 2);
                    if ("**" != fieldText)
                    {
                        _day = Int32.Parse(fieldText);
                    }

                    fieldText = _dtString.Substring(8, 2);
                    if ("**" != fieldText)
                    {
                        _hour = Int32.Parse(fieldText);
                    }

                    fieldText = _dtString.Substring(10, 2);
                    if ("**" != fieldText)
                    {
                        _min = Int32.Parse(fieldText);
                    }

                    fieldText = _dtString.Substring(12, 2);
                    if ("**" != fieldText)
                    {
                        _sec = Int32.Parse(fieldText);
                    }

                    // Index 14 is the dot. Only the first three of the six fraction digits are
                    // read, as milliseconds. The last three digits, the sign at index 21 and the
                    // minute offset are ignored, so the result has DateTimeKind.Unspecified.
                    fieldText = _dtString.Substring(15, 3);
                    if ("***" != fieldText)
                    {
                        _msec = Int32.Parse(fieldText);
                    }

                    // Out-of-range fields such as month 13 make this constructor throw. A field
                    // that is neither digits nor fully wildcarded, such as "*5", makes Int32.Parse
                    // throw. Both cases return DateTime.MinValue from the catch.
                    DateTime dt = new DateTime(_year, _month, _day,
                        _hour, _min, _sec, _msec);
                    return dt;
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }// end public static System.DateTime ConvertStringToDateTime(string dateTimeString)

            /// <summary>
            /// Convert a boolean value to a string.
            /// </summary>
            public static string ConvertBooleanValueToYesNoString
                (bool booleanValue)
            {
                Exception ex = null;
                string yesNoText = string.Empty;
                try
                {
                    if (booleanValue)
                    {

                        // The word is read from a string resource of user32.dll, so it follows the
                        // installed UI language rather than a fixed English text.
                        if (DRStaticMethods.BinaryImageOperations.
                             GetStringEntryFromPEBinaryLocalized("user32.dll",
                             0x325,
                             ref yesNoText,
                             ref ex))
                        {
                            // Resource strings can carry '&' accelerator markers, and all of them
                            // are removed. For example, "&Abc" becomes "Abc".
                            return yesNoText.Replace("&", string.Empty);
                        } // end if
                    }
                    else
                    {
                        // corresponds to "No" english word ...
                        if (DRStaticMethods.BinaryImageOperations.
                            GetStringEntryFromPEBinaryLocalized("user32.dll",
                            0x326,
                            ref yesNoText,
                            ref ex))
                        {
                            return yesNoText.Replace("&", string.Empty);
                        } // end if

                    } // end else

                    // A lookup that returns false gives the UNKNOWN_4985 text, as does any
                    // exception below.
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
                }
                catch
                {
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
                }
            }// end public static ConvertBooleanValueToYesNoString()
            
            /// <summary>
            /// Gets a IDateTime object from a string received by a CIM_DATETIME
            /// formatted value and returns it.
            /// </summary>
            /// <param name="utcString"></param>
            /// <returns></returns>
            public static DateTime GetDateTimefromUTCString(string utcString)
            {
                try
                {
                    // The 3-digit minute offset at position 22 is reformatted as hh:mm after the
                    // sign at position 21 before being parsed with the "zzz" specifier.
                    Int32 offsetMinutes =
                        Math.Abs(Int32.Parse(utcString.Substring(22, 3)));
                    // For example, an offset of "060" gives 60 minutes, formatted as "01:00", and
                    // "330" gives "05:30". The sign at index 21 lies within the first 22
                    // characters, so it stays in front of the hh:mm part that zzz expects.
                    string _tzOffset = (offsetMinutes / 60).ToString
                        ("D2") + ":" + (offsetMinutes % 60).ToString("D2");
                    utcString = utcString.Substring(0, 22) + _tzOffset;

                    // Six fraction digits match ffffff. Parsing an offset with zzz converts the
                    // instant to local time, so the result has DateTimeKind.Local.
                    return DateTime.ParseExact(utcString,
                        "yyyyMMddHHmmss.ffffffzzz",
                        CultureInfo.InvariantCulture);

                }
                catch
                {
                    // Any failure returns the current local time. A string shorter than 25
                    // characters, which makes Substring throw, is one such failure.
                    return DateTime.Now;
                }
            }// end GetDateTimefromUTCString()
        }
        #endregion
    }
}
