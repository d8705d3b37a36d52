/************************************
 *                                  *
 *  DeviceOperations.cs             *
 *  Static methods: DeviceOperations*
 *                                  *
 ************************************/

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using DeviceRemover.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Globals
{
    sealed partial class DRStaticMethods
    {
        public sealed partial class DeviceOperations
        {
            /**************************************************/
            /********************** METHODS: ******************/
            /**************************************************/

            /// <summary>
            /// Returns the device problem/status of a device
            /// </summary>
            /// <param name="devInfoData">DEVINFO_DATA representing a device</param>
            /// <param name="devicesMachineHandle">HANDLE to the machine on which the device is</param>
            /// <param name="statusCode">STATUS code to be returned</param>
            /// <param name="problemNumber">PROBLEM number to be returned</param>
            /// <param name="deviceNodeStatus">Status of the Device Node represented by the DEVINFO_DATA</param>
            /// <returns>Issue a boolean based operations success or failure</returns>
            public static Boolean GetDeviceProblemCodeAndStatus(DRWin32API.SP_DEVINFO_DATA devInfoData, IntPtr devicesMachineHandle,
                out DRWin32API.DeviceInstanceStatusFlags statusCode, out DRWin32API.DeviceInstanceProblems problemNumber, out DRWin32API.ConfigurationManagerStatusCodes deviceNodeStatus)
            {
                DRWin32API.ConfigurationManagerStatusCodes hr = DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS;
                try
                {
                    //Get problem and status
                    DRWin32API.DeviceInstanceStatusFlags deviceInstanceStatus = DRWin32API.DeviceInstanceStatusFlags.DN_HAS_PROBLEM;
                    DRWin32API.DeviceInstanceProblems problemInstance = DRWin32API.DeviceInstanceProblems.CM_PROB_ENTRY_IS_WRONG_TYPE;
                    // CM_Get_DevNode_Status_Ex reports its result in the return value, while the
                    // status and problem arrive through the ref arguments. Their starting values
                    // are only placeholders and are overwritten when the call succeeds.
                    deviceNodeStatus = DRWin32API.SetupAPI.CM_Get_DevNode_Status_Ex(ref deviceInstanceStatus, ref problemInstance, devInfoData.devInst, 0, devicesMachineHandle);
                    // The status reported to the caller is what CM_Get_DevNode_Status_Ex returned,
                    // and true is returned only when that status is CR_SUCCESS.
                    hr = deviceNodeStatus;
                    statusCode = deviceInstanceStatus;
                    problemNumber = problemInstance;
                    return hr == DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS;
                }
                catch
                {
                    // If the call throws, the outputs are filled with fixed "problem" values. out
                    // parameters must be assigned on every path, and a caller that ignores the
                    // false return still sees a device marked as having a problem.
                    problemNumber = DRWin32API.DeviceInstanceProblems.CM_PROB_ENTRY_IS_WRONG_TYPE;
                    statusCode = DRWin32API.DeviceInstanceStatusFlags.DN_HAS_PROBLEM;
                    deviceNodeStatus = DRWin32API.ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE;
                    //This operation didn't succeed
                    return false;
                }
            }

            /// <summary>
            /// Starts the Device Driver Update process.
            /// </summary>
            /// <param name="hWnd">The Handle on which the wizard will appear</param>
            /// <param name="devInfoSet">The Handle to the Device Information Set the Device belongs to</param>
            /// <param name="devInfoData">The Device represented by its Device Information Data</param>
            /// <param name="wszDeviceId">The Device Instance Id</param>
            /// <param name="bUpdate">Whether to Update</param>
            /// <param name="rebootNeeded">Whether a reboot is needed</param>
            public static bool StartDeviceUpdate(IntPtr hWnd, IntPtr devInfoSet, DRWin32API.SP_DEVINFO_DATA devInfoData, String wszDeviceId, Boolean bUpdate, ref UInt32 rebootNeeded)
            {
                try
                {
                    //Standard device wizard is only shown on Windows Vista or upper
                    if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        return DRWin32API.DeviceManagerAPI.DiShowUpdateDevice(hWnd, devInfoSet, devInfoData, 0, ref rebootNeeded);
                    else
                        return DRWin32API.DeviceManagerAPI.InstallDevInst(hWnd, wszDeviceId, bUpdate, ref rebootNeeded);
                }
                catch
                {
                    // rebootNeeded is passed by ref, so it is cleared here to make sure a failed
                    // call never reports that a reboot is needed.
                    rebootNeeded = 0;
                    return false;
                }
            }

            /// <summary>
            /// Executes and shows the system device problem troubleshooter wizard
            /// </summary>
            /// <param name="hWnd">The window handle on which the wizard will show</param>
            /// <param name="hAppInstance">The Application Handle for internal use and reference</param>
            /// <param name="targetMachineName">The machine on which the device is installed</param>
            /// <param name="deviceInstanceId">The Device Instance Id of the device for which the wizard will search problems</param>
            /// <param name="ptrZero">The zero value</param>
            public static void ShowDeviceProblenWizard_RunDLL(IntPtr hWnd, IntPtr hAppInstance, String targetMachineName, String deviceInstanceId, IntPtr ptrZero)
            {
                try
                {
                    // Both branches make the same call. The command line has the form
                    // "/MachineName \\NAME /DeviceID ID", and the id is trimmed so that trailing
                    // spaces do not end up inside the argument.
                    if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        DRWin32API.DeviceManagerAPI.DeviceProblenWizard_RunDLL(hWnd, hAppInstance, @"/MachineName \\" + targetMachineName + @" /DeviceID " + deviceInstanceId.Trim(), ptrZero);
                    else
                        DRWin32API.DeviceManagerAPI.DeviceProblenWizard_RunDLL(hWnd, hAppInstance, @"/MachineName \\" + targetMachineName + @" /DeviceID " + deviceInstanceId.Trim(), ptrZero);
                }
                catch
                {
                }
            }


            /// <summary>
            /// Creates a verbose device information string using device object information.
            /// </summary>
            /// <param name="dioDevice">Device to create the string for</param>
            /// <returns>Verbose information on the device instance</returns>
            public static String CreateDeviceInfoStringFromDIO(DRDataStructures.DeviceInstanceObject dioDevice)
            {
                try
                {
                    // The caller writes this text to the log line by line. A null property on the
                    // device throws, and that exception turns into the error text returned below
                    // rather than propagating.
                    StringBuilder sbInformation = new StringBuilder();
                    sbInformation.Append("Device Name: ");
                    sbInformation.Append(dioDevice.DeviceNameAndFriendlyName.Trim());
                    sbInformation.Append("\nDevice Class Friendly Name: ");
                    sbInformation.Append(dioDevice.DeviceClassFriendlyName.Trim());
                    sbInformation.Append("\nDevice Class Plug&Play Enumerator Name: ");
                    sbInformation.Append(dioDevice.DevicePnPEnumeratorName.Trim());
                    sbInformation.Append("\nDevice Instance ID: ");
                    sbInformation.Append(dioDevice.DeviceInstanceId.Trim());
                    return sbInformation.ToString();
                }
                catch (Exception ex)
                {
                    return "Unknown Error on Device Object. Details: " + ex.Message;
                }
            }

            /// <summary>
            /// Ejects the specified device. Doesn't throw any exception
            /// </summary>
            /// <param name="dioDeviceToEject">The Device to Eject</param>
            public static Boolean EjectDevice(DRDataStructures.DeviceInstanceObject dioDeviceToEject)
            {
                Exception error = null;
                try
                {
                    DRWin32API.ConfigurationManagerStatusCodes statCode;
                    DRWin32API.PNP_VETO_TYPE vetoCode;
                    String vetoMesg;

                    // This is a wrapper around the overload that reports veto details. Both
                    // Unknown (an exception) and False (a veto or failure code) count as failure
                    // here.
                    DRDataStructures.TriStateResult devEject = DeviceOperations.EjectDevice(dioDeviceToEject, out statCode, out vetoCode, out vetoMesg, ref error);
                    if ((devEject == DRDataStructures.TriStateResult.False) || (devEject == DRDataStructures.TriStateResult.Unknown))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Ejects the specified device, returning information about the veto operation if required
            /// </summary>
            /// <param name="dioDeviceToEject">The Device to Eject</param>
            /// <param name="vetoCode">A veto code if the device operation vetoes it</param>
            /// <param name="vetoMessage">A veto message if the device operation vetoes it</param>
            /// <param name="error">An exception if any</param>
            /// <returns>Tri-State result with the success of the operation</returns>
            public static DRDataStructures.TriStateResult EjectDevice(DRDataStructures.DeviceInstanceObject dioDeviceToEject,
                out DRWin32API.ConfigurationManagerStatusCodes statusCode, out DRWin32API.PNP_VETO_TYPE vetoCode, out String vetoMessage,
                ref Exception error)
            {
                IntPtr hMachine = IntPtr.Zero;

                try
                {
                    DRWin32API.PNP_VETO_TYPE vetoType;
                    // The veto name buffer holds 1000 characters. Its Capacity is what gets passed
                    // to CM_Request_Device_Eject_Ex as the buffer length.
                    StringBuilder sbVetoName = new StringBuilder(1000);

                    //Connect to machine
                    DRWin32API.ConfigurationManagerStatusCodes configStatusCode = DRWin32API.SetupAPI.CM_Connect_Machine(@"\\" + DRStaticData.WindowsEnvironment.MachineName, out hMachine);
                    //Check if the operation succeeded, otherwise throw the error
                    if (configStatusCode != DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                        throw new Win32Exception((int)configStatusCode, configStatusCode.ToString());
                    
                    //Invoke eject operation
                    configStatusCode = DRWin32API.SetupAPI.CM_Request_Device_Eject_Ex(
                        dioDeviceToEject.DeviceInfoData.devInst, out vetoType, sbVetoName, (uint)sbVetoName.Capacity,
                        0, hMachine);

                    statusCode = configStatusCode;
                    error = null;

                    // Any code other than CR_SUCCESS is treated as a veto, and the veto type and
                    // name come from the call itself. A non-veto failure code therefore also
                    // returns False.
                    if (configStatusCode == DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
                    {
                        //The operation succeded
                        vetoCode = DRWin32API.PNP_VETO_TYPE.PNP_VetoTypeUnknown;
                        vetoMessage = String.Empty;
                        return DRDataStructures.TriStateResult.True;
                    }
                    else
                    {
                        //The operation vetoed
                        vetoCode = vetoType;
                        vetoMessage = sbVetoName.ToString();
                        return DRDataStructures.TriStateResult.False; ;
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                    vetoCode = DRWin32API.PNP_VETO_TYPE.PNP_VetoTypeUnknown;
                    vetoMessage = String.Empty;
                    // When an exception occurs there is no real CM status, so CR_WRONG_TYPE is
                    // reported as a marker alongside Unknown.
                    statusCode = DRWin32API.ConfigurationManagerStatusCodes.CR_WRONG_TYPE;
                    return DRDataStructures.TriStateResult.Unknown;
                }
                finally
                {
                    //Cleanup any handle left open
                    if (hMachine != IntPtr.Zero)
                        DRWin32API.SetupAPI.CM_Disconnect_Machine(hMachine);
                }
            }

            /// <summary>
            /// Removes the specified device. Doesn't throw any exception
            /// </summary>
            /// <param name="deviceToRemove">The Device to Remove</param>
            /// <param name="deviceInformationSet">The Device Information Set of the device</param>
            /// <param name="error">An associated exception if > 0.</param>
            public static Boolean RemoveDevice(DRDataStructures.DeviceInstanceObject deviceToRemove, IntPtr deviceInformationSet,
                ref Exception error)
            {
                try
                {
                    // SetupDiCallClassInstaller receives the SP_DEVINFO_DATA through a pointer.
                    // The struct is copied into a block of committed read/write memory of exactly
                    // Marshal.SizeOf bytes.
                    using (DRVMMemoryBufferClass<DRWin32API.SP_DEVINFO_DATA> memBuffer = new DRVMMemoryBufferClass<DRWin32API.SP_DEVINFO_DATA>())
                    {
                        DRWin32API.SP_DEVINFO_DATA devInfoData = deviceToRemove.DeviceInfoData;

                        memBuffer.AllocateMemory(Marshal.SizeOf(devInfoData), DRWin32API.MEMORY_STATE.MEM_COMMIT, DRWin32API.MEMORY_PROTECTION.PAGE_READWRITE);
                        memBuffer.StructureToPtr(devInfoData);

                        // DIF_REMOVE acts on the device in deviceInformationSet. The device data
                        // must belong to that same set, otherwise the class installer fails.
                        Boolean operationResult = DRWin32API.SetupAPI.SetupDiCallClassInstaller(DRWin32API.ClassInstallerFunctionCodes.DIF_REMOVE, deviceInformationSet, memBuffer.MemoryBuffer);

                        // The memory is freed explicitly before the return. The using block also
                        // disposes the buffer, which covers the path where an exception is thrown.
                        if (memBuffer.MemoryBuffer != IntPtr.Zero)
                            memBuffer.FreeMemory(DRWin32API.MEMORY_STATE.MEM_RELEASE);
                        return operationResult;
                    }
                }
                catch (Exception exRemoDevice)
                {
                    error = exRemoDevice;
                    return false;
                }
            }

            /// <summary>
            /// Removes the specified device. Doesn't throw any exception
            /// </summary>
            /// <param name="deviceToRemove">The Device to Remove</param>
            /// <param name="lockMainUIWhileRemoval">Whether to lock the main UI during removal</param>
            /// <param name="error">An associated exception if > 0.</param>
            /// <param name="rebootNeeded">Whether a reboot is needed after the removal.</param>
            public static Boolean RemoveDevice(DRDataStructures.DeviceInstanceObject deviceToRemove, Boolean lockMainUIWhileRemoval,
               ref Exception error, out DRDataStructures.TriStateResult rebootNeeded)
            {
                try
                {
                    // The controls are locked before any work starts, and the finally block always
                    // unlocks them, even when the removal throws.
                    if (lockMainUIWhileRemoval)
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.LockControlsWhileDeleting(true);

                    //Get a reference to the device in the UI to show the message
                    DRDataStructures.DeviceInstanceObject dioReference = (ListViewOperations.FindListViewItemByDeviceInstanceId(
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drListViewDRAvailableDevicesList,
                            deviceToRemove.DeviceInstanceId).Tag as DRDataStructures.DeviceInstanceObject);

                    // The description is built from the argument, while the removal runs on the
                    // list view's object. The log text therefore shows what the caller passed in.
                    String wszDeviceInformation = DeviceOperations.CreateDeviceInfoStringFromDIO(deviceToRemove);

                    Boolean operationSuccess = DeviceOperations.RemoveDevice(dioReference,
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.DeviceInformationSet, ref error);

                    if (operationSuccess)
                    {
                        // This pumps pending messages so the log and UI repaint after a possibly
                        // long class-installer call.
                        Application.DoEvents();
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("Removing ... ");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(wszDeviceInformation);
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("was successful!");

                        // The reboot state is read after removal from the same information set the
                        // removal used. A read failure yields Unknown, not an error.
                        rebootNeeded = DeviceOperations.IsDeviceInstallNeeded(dioReference, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.DeviceInformationSet);

                        error = null;
                        return true;
                    }
                    else
                    {
                        // A parameterless Win32Exception takes the last Win32 error. It has to be
                        // created before any other API call, so it comes before the log writes.
                        Exception rmveError = new Win32Exception();
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("Removing ... ");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate(wszDeviceInformation);
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLogNoDate("failed. Reason: " + rmveError.ToString());

                        rebootNeeded = DRDataStructures.TriStateResult.Unknown;

                        error = rmveError;
                        return false;
                    }
                }
                catch (Exception exRemoDevice)
                {
                    DebuggingOperations.OutputDebugStringError("\r\n" + exRemoDevice.ToString() + "\r\n");

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Error: " + exRemoDevice.ToString());

                    rebootNeeded = DRDataStructures.TriStateResult.Unknown;

                    error = exRemoDevice;
                    return false;
                }
                finally
                {
                    if (lockMainUIWhileRemoval)
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.LockControlsWhileDeleting(false);
                }
            }

            /// <summary>
            /// Retrieves the device class name from the class guid using explicit configuration data
            /// </summary>
            /// <param name="classGuid">The Device Class GUID</param>
            /// <returns>The Device Class Name associated with the Device Class GUID</returns>
            public static String GetDeviceClassPnPEnumeratorFromGuid(Guid classGuid)
            {
                try
                {
                    // The lookup keys are GUID strings in the default "D" format. A missing class
                    // falls back to the entry for UnknownDeviceGuid. If that entry is also
                    // missing, the indexer throws and the result is "NOT_FOUND: " plus the
                    // message.
                    if (DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses.ContainsKey(classGuid.ToString()))
                        return DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses[classGuid.ToString()];
                    else
                        return DRStaticData.HardwareAndDevicesInformation.SystemAllEnumeratedDeviceClasses[DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid.ToString()];
                }
                catch (Exception ex)
                {
                    return "NOT_FOUND: " + ex.Message;
                }
            }

            /// <summary>
            /// Checks whether the given device needs a reboot or restart to complete its installation
            /// </summary>
            /// <param name="dioDevice">THE DEVICE TO QUERY ON</param>
            /// <param name="deviceInformationSet">THE DEVINFOSET OF THE DEVICE</param>
            /// <returns>Tri-State result indicating whether a reboot is needed</returns>
            public static DRDataStructures.TriStateResult IsDeviceInstallNeeded(DRDataStructures.DeviceInstanceObject dioDevice,
                IntPtr deviceInformationSet)
                
            {
                try
                {
                    Exception error = null;
                    DRWin32API.SpDevInstallParamsFlags spInstall = DRWin32API.SpDevInstallParamsFlags.DI_ZERO_FLAG;

                    // The check uses the main form's DeviceInformationSet, not the
                    // deviceInformationSet parameter.
                    if (CheckForDeviceInstallState(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.DeviceInformationSet,
                        dioDevice, out spInstall, out error))
                    {
                        // Either DI_NEEDREBOOT or DI_NEEDRESTART counts as needing a reboot.
                        // Neither flag gives False, and a failed query gives Unknown.
                        if (BinaryDataOperations.IsFlagSet(spInstall, DRWin32API.SpDevInstallParamsFlags.DI_NEEDREBOOT)
                            || BinaryDataOperations.IsFlagSet(spInstall, DRWin32API.SpDevInstallParamsFlags.DI_NEEDRESTART))
                            return DRDataStructures.TriStateResult.True;
                        else
                            return DRDataStructures.TriStateResult.False;
                    }
                    else
                    {
                        return DRDataStructures.TriStateResult.Unknown;
                    }
                }
                catch
                {
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }


            /// <summary>
            /// Checks if a device needs installation
            /// </summary>
            /// <param name="deviceIntanceStatusFlags">Device Status Flag value</param>
            /// <returns>TRUE if the device is needed to install</returns>
            public static Boolean IsDeviceInstallNeeded(DRWin32API.DeviceInstanceStatusFlags deviceIntanceStatusFlags)
            {
                // The result is true when any bit of the combined DN_LIAR_OR_DN_NEED_RESTART mask
                // is set in the status flags.
                return ((deviceIntanceStatusFlags
                    & DRWin32API.DeviceInstanceStatusFlags.DN_LIAR_OR_DN_NEED_RESTART) != 0); 
            }

            /// <summary>
            /// Initiates the install state checking driver process for a given device
            /// </summary>
            /// <param name="deviceInfoSetHandle">THE DEVINFOSET OF THE DEVICE</param>
            /// <param name="dioDevice">THE DEVICE TO QUERY ON</param>
            /// <param name="installParams">CONTAINS THE INSTALL STATE</param>
            /// <param name="error">CONTAINS ANY ERROR</param>
            /// <returns>TRUE or FALSE indicating the success of the operation</returns>
            public static Boolean CheckForDeviceInstallState(IntPtr deviceInfoSetHandle, DRDataStructures.DeviceInstanceObject dioDevice,
                out DRWin32API.SpDevInstallParamsFlags installParams, out Exception error)
            {
                IntPtr ptrBuffer = IntPtr.Zero;
                Int32 bufferSize = 0;

                try
                {
                    DRWin32API.SP_DEVINSTALL_PARAMS_32 spDevInstall32 = new DRWin32API.SP_DEVINSTALL_PARAMS_32();
                    DRWin32API.SP_DEVINSTALL_PARAMS_64 spDevInstall64 = new DRWin32API.SP_DEVINSTALL_PARAMS_64();
                    DRWin32API.SP_DEVINFO_DATA spInfoData = dioDevice.DeviceInfoData;

                    // SP_DEVINSTALL_PARAMS has a different size on 32-bit and 64-bit, so the
                    // layout is chosen by processor bitness. The same choice is made again below
                    // when reading the buffer back.
                    if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                        bufferSize = Marshal.SizeOf(typeof(DRWin32API.SP_DEVINSTALL_PARAMS_32));
                    else
                        bufferSize = Marshal.SizeOf(typeof(DRWin32API.SP_DEVINSTALL_PARAMS_64));

                    ptrBuffer = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(bufferSize);
                    // The buffer is zeroed and its first Int32 is set to the struct size, which is
                    // cbSize. SetupDiGetDeviceInstallParams rejects a buffer whose cbSize does not
                    // match the expected layout.
                    DRStaticMethods.BinaryDataOperations.ZeroMemory(ptrBuffer, bufferSize);
                    Marshal.WriteInt32(ptrBuffer, 0, bufferSize);

                    if (!DRWin32API.SetupAPI.SetupDiGetDeviceInstallParams(deviceInfoSetHandle,
                        spInfoData, ptrBuffer))
                        throw new Win32Exception();

                    if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                    {
                        spDevInstall32 = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.SP_DEVINSTALL_PARAMS_32>.PtrToStructure(ptrBuffer);
                        installParams = spDevInstall32.Flags;
                    }
                    else
                    {
                        spDevInstall64 = DRStaticMethods.RuntimeOperations.GenericMarshal<DRWin32API.SP_DEVINSTALL_PARAMS_64>.PtrToStructure(ptrBuffer);
                        installParams = spDevInstall64.Flags;
                    }

                    error = null;
                    return true;
                }
                catch (Win32Exception w32Ex)
                {
                    // Only a Win32Exception is caught here. Any other exception still runs the
                    // finally block to free the buffer and then reaches the caller.
                    error = w32Ex;
                    installParams = DRWin32API.SpDevInstallParamsFlags.DI_ZERO_FLAG;
                    return false;
                }
                finally
                {
                    if (ptrBuffer != IntPtr.Zero)
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(ptrBuffer);
                }
            }
           
            /// <summary>
            /// Returns the Device Instance ID from a devinfo_set_handle and INF_DATA
            /// </summary>
            /// <param name="deviceInfoSet">The device infoset handle of the device</param>
            /// <param name="devInfoData">The device infoset data for the device</param>
            /// <returns>The device instance id as a string</returns>
            public static String GetDeviceInstanceID(IntPtr deviceInfoSet, ref DRWin32API.SP_DEVINFO_DATA devInfoData)
            {
                // The buffer is a fixed 10000 characters and nRequiredSize is not checked. On
                // failure the system error text comes back as the result, so callers cannot tell
                // it apart from an id by its type.
                StringBuilder sbDeviceID = new StringBuilder(10000);
                UInt32 nRequiredSize = 0;

                try
                {
                    if (DRWin32API.SetupAPI.SetupDiGetDeviceInstanceId(deviceInfoSet, devInfoData, sbDeviceID,
                        (UInt32)sbDeviceID.Capacity, out nRequiredSize))
                    {
                        //Return the device ID
                        return sbDeviceID.ToString();
                    }
                    else
                    {
                        //Return the system error
                        return new Win32Exception().Message;
                    }
                }
                catch (Exception errInstanceGetSource)
                {
                    DebuggingOperations.OutputDebugStringError("\r\n" + errInstanceGetSource.ToString() + "\r\n");

                    return errInstanceGetSource.ToString();
                }
            }

            /// <summary>
            /// Retrieves the device class name / GUID pair for a given INF file usign Windows API
            /// </summary>
            /// <param name="infFilePath">The INF to query on</param>
            /// <returns>The DeviceINFClassNameAndGuid structure containing all the found information or system error</returns>
            public static DRDataStructures.DeviceINFClassNameAndGuid GetDeviceINFClassNameAndGuid(String infFilePath)
            {
                DRDataStructures.DeviceINFClassNameAndGuid typeResult = new DRDataStructures.DeviceINFClassNameAndGuid();

                try
                {
                    UInt32 nBuffSize = 0;
                    StringBuilder sbStringName = null;
                    Guid guidClassGuid = Guid.Empty;

                    // The first call passes a zero-length buffer only to learn the required size
                    // in nBuffSize. Its return value is ignored.
                    DRWin32API.SetupAPI.SetupDiGetINFClass(infFilePath, ref guidClassGuid, sbStringName, 0, ref nBuffSize);
                    sbStringName = new StringBuilder((int)nBuffSize);

                    if (!DRWin32API.SetupAPI.SetupDiGetINFClass(infFilePath, ref guidClassGuid, sbStringName, (uint)sbStringName.Capacity, ref nBuffSize))
                    {
                        // On failure the Win32 error message is stored in ClassName and ClassGuid
                        // is set to Guid.Empty. Callers detect failure through the empty GUID.
                        typeResult.ClassName = (new System.ComponentModel.Win32Exception()).Message;
                        typeResult.ClassGuid = Guid.Empty;
                        return typeResult;
                    }
                    else
                    {
                        typeResult.ClassGuid = guidClassGuid;
                        typeResult.ClassName = sbStringName.ToString();
                        return typeResult;
                    }
                }
                catch
                {
                    typeResult.ClassName = (new System.ComponentModel.Win32Exception()).Message;
                    typeResult.ClassGuid = Guid.Empty;
                    return typeResult;
                }
            }

            

            /// <summary>
            /// Retrieves the device class friendly name from the class guid
            /// </summary>
            /// <param name="guidDeviceClassGuid">The Device Class GUID</param>
            /// <returns>The Device Class Friendly Name associated with the Device Class GUID</returns>
            public static String GetDeviceClassFriendlyNameFromGuid(Guid guidDeviceClassGuid)
            {
                try
                {
                    StringBuilder sbClassDescription = new StringBuilder();
                    UInt32 nBuffLen = 0;

                    //Get length for required string
                    DRWin32API.SetupAPI.SetupDiGetClassDescriptionEx(ref guidDeviceClassGuid, sbClassDescription, 0, ref nBuffLen, null, IntPtr.Zero);
                    sbClassDescription.Capacity = (Int32)nBuffLen;
                    DRWin32API.SetupAPI.SetupDiGetClassDescriptionEx(ref guidDeviceClassGuid, sbClassDescription, nBuffLen, ref nBuffLen, null, IntPtr.Zero);
                    String strFriendlyName = sbClassDescription.ToString();

                    // An empty description is replaced by the description of UnknownDeviceGuid. If
                    // that one were also empty, this would recurse without end until the stack
                    // overflows.
                    if (strFriendlyName.Trim().Length == 0)
                        return GetDeviceClassFriendlyNameFromGuid(DRStaticData.HardwareAndDevicesInformation.UnknownDeviceGuid);
                    else
                        return strFriendlyName;
                }
                catch (Exception errClassFriendClassReq)
                {
                    DebuggingOperations.OutputDebugStringError("\r\n" + errClassFriendClassReq.ToString() + "\r\n");

                    return errClassFriendClassReq.ToString();
                }
            }
            

            /// <summary>
            /// Retrieves the given device power information
            /// </summary>
            /// <param name="devInfoSet">The Device Information Set of the device</param>
            /// <param name="devInfoData">The Device Information Data of the device</param>
            /// <param name="devicePowerData">The power data of the device</param>
            /// <returns>TRUE or FALSE indicating the success of the operation</returns>
            public static Boolean GetDevicePowerData(IntPtr devInfoSet, DRWin32API.SP_DEVINFO_DATA devInfoData, out DRWin32API.CM_POWER_DATA devicePowerData)
            {
                Exception error = null;
                // This overload throws the error away and returns only the success flag.
                return DeviceOperations.GetDevicePowerData(devInfoSet, devInfoData, out devicePowerData, ref error);
            }

                /// <summary>
                /// Retrieves the given device power information
                /// </summary>
                /// <param name="devInfoSet">The Device Information Set of the device</param>
                /// <param name="devInfoData">The Device Information Data of the device</param>
                /// <param name="devicePowerData">The power data of the device</param>
                /// <param name="error">An exception if any</param>
                /// <returns>TRUE or FALSE indicating the success of the operation</returns>
                public static Boolean GetDevicePowerData(IntPtr devInfoSet, DRWin32API.SP_DEVINFO_DATA devInfoData,
                    out DRWin32API.CM_POWER_DATA devicePowerData, ref Exception error)
                {
                    DRVMMemoryBufferClass<DRWin32API.CM_POWER_DATA> membufPowerDataBuffer = new DRVMMemoryBufferClass<DRWin32API.CM_POWER_DATA>();

                    try
                    {
                        IntPtr ptrBuff = IntPtr.Zero;
                        DRWin32API.CM_POWER_DATA pwrData;
                        DRWin32API.RegDataType ulRegType = DRWin32API.RegDataType.Unknown;
                        UInt32 ulCount = 0;

                        // A sizing call with a null buffer and length 0 puts the required byte
                        // count into ulCount.
                        DRWin32API.SetupAPI.SetupDiGetDeviceRegistryPropertyAny(devInfoSet, devInfoData, DRWin32API.DeviceRegistryProperties.SPDRP_DEVICE_POWER_DATA,
                            out ulRegType, ptrBuff, 0, out ulCount);

                        // The buffer is zeroed so that any bytes the second call does not write
                        // are read back as 0 in the structure.
                        membufPowerDataBuffer.AllocateMemory((Int32)ulCount, DRWin32API.MEMORY_STATE.MEM_COMMIT, DRWin32API.MEMORY_PROTECTION.PAGE_READWRITE);
                        membufPowerDataBuffer.ZeroMemory();

                        if (!DRWin32API.SetupAPI.SetupDiGetDeviceRegistryPropertyAny(devInfoSet, devInfoData, DRWin32API.DeviceRegistryProperties.SPDRP_DEVICE_POWER_DATA, out ulRegType,
                            membufPowerDataBuffer.MemoryBuffer, ulCount, out ulCount))
                            throw new Win32Exception();

                        pwrData = membufPowerDataBuffer.PtrToStructure();

                        // FreeMemory runs here and again in the finally block. Whatever double
                        // release this causes is up to the buffer class.
                        membufPowerDataBuffer.FreeMemory(DRWin32API.MEMORY_STATE.MEM_RELEASE);
                        devicePowerData = pwrData;
                        error = null;
                        return true;
                    }
                    catch (Exception ex)
                    {
                        devicePowerData = new DRWin32API.CM_POWER_DATA();
                        error = ex;
                        return false;
                    }
                    finally
                    {
                        membufPowerDataBuffer.FreeMemory(DRWin32API.MEMORY_STATE.MEM_RELEASE);
                    }
                }

              #region Global Registry Data Retrieving Functions
              
            /// <summary>
            /// Retrieves the data of a given registry property (for a given Device Instance)
            /// </summary>
            /// <param name="devInfoSet">The Device Information Set to which the DeviceInfoData caontains the requested property</param>
            /// <param name="devInfoData">The Device Information Data from which retrieve the requested property</param>
            /// <param name="registryProperty">The registry property from where to read the value</param>
            /// <param name="registryDataType">The expected type of the data</param>
            /// <param name="optionalBinaryType">Additionally, if the property is of binary data format, the type it contains behind the binary data</param>
            /// <returns>The data of a given registry property</returns>
            public static Object GetDeviceRegistryData(IntPtr devInfoSet, DRWin32API.SP_DEVINFO_DATA devInfoData,
                DRWin32API.DeviceRegistryProperties registryProperty, DRWin32API.RegDataType registryDataType, Type optionalBinaryType)
            {
                IntPtr ptrBuffer = IntPtr.Zero;

                try
                {
                    DRWin32API.RegDataType registryType = DRWin32API.RegDataType.Unknown;
                    UInt32 dataLen = 0;

                    // This is a sizing call with a null buffer. A result of 0 in dataLen means the
                    // property is absent or empty.
                    DRWin32API.SetupAPI.SetupDiGetDeviceRegistryPropertyAny(devInfoSet, devInfoData, registryProperty, out registryType, ptrBuffer, 0, out dataLen);

                    if (dataLen == 0)
                    {
                        // For a GUID request, the empty result is Guid.Empty rather than null, so
                        // callers can compare against Guid.Empty without a null check.
                        if (optionalBinaryType == typeof(Guid))
                            return Guid.Empty;
                        else
                            return null;
                    }

                    // The same buffer of dataLen bytes is used by every case below and is always
                    // freed in the finally block.
                    ptrBuffer = DRWin32API.DeviceRemoverAPI.DRAllocHGlobal(dataLen);

                    switch (registryDataType)
                    {
                        case DRWin32API.RegDataType.Binary:
                            if (optionalBinaryType == typeof(Guid))
                            {
                                if (!DRWin32API.SetupAPI.SetupDiGetDeviceRegistryPropertyAny(devInfoSet, devInfoData, registryProperty, out registryDataType, ptrBuffer, dataLen, out dataLen))
                                    return Guid.Empty;
                                else
                                {
                                    // Only the first 16 bytes are read, which is
                                    // Marshal.SizeOf(Guid). This assumes dataLen is at least that
                                    // large.
                                    Byte[] bGuid = new Byte[Marshal.SizeOf(typeof(Guid))];
                                    Marshal.Copy(ptrBuffer, bGuid, 0, bGuid.Length);
                                    return new Guid(bGuid);
                                }
                            }
                            else break;

                        case DRWin32API.RegDataType.DWordLittleEndian:
                            // A REG_DWORD is read as one signed Int32. A failed read gives 0.
                            if (!DRWin32API.SetupAPI.SetupDiGetDeviceRegistryPropertyAny(devInfoSet, devInfoData, registryProperty, out registryDataType, ptrBuffer, dataLen, out dataLen))
                                return 0;
                            else
                            {
                                Int32[] iValue = new Int32[1];
                                Marshal.Copy(ptrBuffer, iValue, 0, 1);
                                return iValue[0];
                            }

                        case DRWin32API.RegDataType.MultiString:
                            if (!DRWin32API.SetupAPI.SetupDiGetDeviceRegistryPropertyAny(devInfoSet, devInfoData, registryProperty, out registryDataType, ptrBuffer, dataLen, out dataLen))
                                return null;
                            else
                            {
                                // REG_MULTI_SZ is split into strings over dataLen bytes, for
                                // example 22 bytes being "a\0bc\0\0" in UTF-16 giving { "a", "bc"
                                // }.
                                return BinaryDataOperations.ConvertPtrToStringArrayUnicode(ptrBuffer, dataLen);
                            }

                        default: break;
                    }
                }
                catch (Exception ex)
                {
                    DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                    return null;
                }
                finally
                {
                    if (ptrBuffer != IntPtr.Zero)
                        DRWin32API.DeviceRemoverAPI.DRFreeHGlobal(ptrBuffer);
                }

                return null;
            }

            /// <summary>
            /// Retrieves the data of a given registry property (for a given Device Instance)
            /// </summary>
            /// <param name="devInfoSet">The Device Information Set to which the DeviceInfoData caontains the requested property</param>
            /// <param name="devInfoData">The Device Information Data from which retrieve the requested property</param>
            /// <param name="deviceRegistryProperty">The registry property from where to read the value</param>
            /// <param name="alternateString">A string to be returned if no data is readed</param>
            /// <returns>The data of a given registry property as a string, if no string is returned, an alternate string.</returns>
            public static String GetDeviceRegistryString(IntPtr devInfoSet, DRWin32API.SP_DEVINFO_DATA devInfoData,
                DRWin32API.DeviceRegistryProperties deviceRegistryProperty, String alternateString)
            {
                try
                {
                    UInt32 ulBufferSize = 0;
                    StringBuilder sbBuff = null;
                    DRWin32API.RegDataType registryType = DRWin32API.RegDataType.Unknown;
                    // This sizing call asks for a byte count. That count is then used as the
                    // StringBuilder character capacity, so the buffer is at least as large as
                    // needed.
                    DRWin32API.SetupAPI.SetupDiGetDeviceRegistryPropertyAny
                        (devInfoSet, devInfoData, deviceRegistryProperty,
                        out registryType, IntPtr.Zero, 0, out ulBufferSize);

                    sbBuff = new StringBuilder();
                    sbBuff.Capacity = (Int32)ulBufferSize;

                    // Any failure or exception returns alternateString. A success returns the
                    // value trimmed.
                    if (DRWin32API.SetupAPI.SetupDiGetDeviceRegistryPropertyString(devInfoSet, devInfoData, deviceRegistryProperty, out registryType,
                        sbBuff, (UInt32)sbBuff.Capacity, IntPtr.Zero))
                        return sbBuff.ToString().Trim();
                    else
                        return alternateString;
                }
                catch (Exception ex)
                {
                    DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                    return alternateString;
                }
            }
        #endregion

            /// <summary>
            /// Shows a device details dialog with additional information about the device
            /// </summary>
            /// <param name="dioDevice">Device to retrieve the data from</param>
            public static void ShowDRDevicePropertiesDialog(DRDataStructures.DeviceInstanceObject dioDevice)
            {
                try
                {
                    // The window is shown modeless and owned by the main form, so it stays above
                    // the main form and closes with it.
                    Form frmDRDetails = new DeviceRemover.Forms.DRDeviceDetailsForm(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm, dioDevice);
                    frmDRDetails.Show(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }

            /// <summary>
            /// Gets the names of the INF files for a given device
            /// </summary>
            /// <param name="deviceRegistryKey">Registy base key for the given device class</param>
            /// <param name="registryValueNames">Registry value names to retrieve the INF file names. If method fails, a not available string is returned</param>
            public static String GetDeviceINFFileNameFromRegistry(String deviceRegistryKey, String[] registryValueNames)
            {
                RegistryKey hkDevice = null;
                String infNames = String.Empty;

                Object objValue = String.Empty;
                try
                {
                    // If the key is missing, OpenSubKey returns null and the first GetValue throws
                    // inside the inner try block. Every name is skipped and the result is
                    // NOT_AVAILABLE.
                    using (hkDevice = Registry.LocalMachine.OpenSubKey(deviceRegistryKey, false))
                    {
                        foreach (String name in registryValueNames)
                        {
                            try
                            {
                                objValue=string.Empty;
                                
                                objValue = hkDevice.GetValue(name, null);

                                // The first missing value ends the whole method with
                                // NOT_AVAILABLE, discarding any names already collected.
                                if (objValue == null)
                                {
                                    return DeviceRemover.Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                                }
                                else
                                {
                                    //First of all add this as it is if it's an existing path
                                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(objValue.ToString()))
                                        infNames += objValue + @", ";
                                    else //if it's not the path, check if this exists in the default windows inf folder for 9x systems
                                    {
                                        String infWinDir = DeviceRemover.Globals.DRStaticData.WindowsEnvironment.WindowsDirectory;
                                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(infWinDir +
                                            @"\INF\" + objValue))
                                        {
                                            infNames += infWinDir + @"\INF\" + objValue + @", ";
                                        }
                                        else //All failed, so just add the INF file name as it is
                                            infNames += objValue + @", ";
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                            // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                            if (Application.MessageLoop) Application.DoEvents();
                        }

                        // The final ", " is removed. For example, "a.inf, b.inf, " becomes "a.inf,
                        // b.inf". A result of length 2 or less means nothing was added.
                        if (infNames.Length > 2)
                            return infNames.Substring(0, (infNames.Length - 2));
                        else
                            return DeviceRemover.Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                    }
                }
                catch
                {
                    return DeviceRemover.Globals.DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
                finally
                {
                    if (hkDevice != null)
                    {
                        try { hkDevice.Close(); }
                        catch { }
                    }
                }
            }

            /// <summary>
            /// Returns the image key to use to refer to a given icon for a given device class name
            /// </summary>
            /// <param name="deviceClassName">The name of the device class</param>
            /// <param name="enumeratedDeviceClasses">The array of enumerated devices to search on</param>
            /// <returns>The fully capable image key</returns>
            public static String GetDeviceClassImageKeyNameFromDeviceClassName(String deviceClassName, Dictionary<String, String> enumeratedDeviceClasses)
            {
                try
                {
                    // ContainsValue is case-sensitive, but the loop below compares ignoring case.
                    // A value that differs only in case fails the first check and returns
                    // Guid.Empty.
                    if (enumeratedDeviceClasses.ContainsValue(deviceClassName))
                    {
                        foreach (KeyValuePair<String, String> item in enumeratedDeviceClasses)
                        {
                            // The first key whose value matches is returned. Duplicate values
                            // resolve to whichever entry comes first in enumeration order.
                            if (String.Compare(item.Value, deviceClassName, StringComparison.InvariantCultureIgnoreCase) == 0)
                                return item.Key;
                            Application.DoEvents();
                        }
                    }
                    else
                        return Guid.Empty.ToString();
                    
                    //All failed, return empty Guid
                    return Guid.Empty.ToString();
                }
                catch
                {
                    return Guid.Empty.ToString();
                }
            }

            /// <summary>
            /// Shows the advanced Windows device properties dialog for a given device
            /// </summary>
            /// <param name="computerName">Name of the computer on which the device instance exists</param>
            /// <param name="dioDevice">User can give a device to use them instead of computerName</param>
            public static Boolean ShowAdvancedWindowsDevicePropertiesDialog(String computerName, DRDataStructures.DeviceInstanceObject dioDevice)
            {
                UInt32 nReturn = 0;
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Displaying advanced Device Property Dialog for: "
                        + dioDevice.DeviceName + " - " + dioDevice.DeviceFriendlyName + " - " + dioDevice.DeviceInstanceId);

                    // Both branches make the same call. The dialog function returns 0 on success.
                    if (DRStaticData.WindowsEnvironment.IsWindowsW2K || DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                    {
                        nReturn =
                            DRWin32API.DeviceManagerAPI.DeviceAdvancedProperties(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Handle,
                                computerName, dioDevice.DeviceInstanceId.Trim());
                    }
                    else
                    {
                        nReturn =
                            DRWin32API.DeviceManagerAPI.DeviceAdvancedProperties(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Handle,
                            computerName, dioDevice.DeviceInstanceId.Trim());
                    }

                    if (nReturn == 0)
                        return true;
                    else
                        return false;
                }
                catch (Exception exRundll)
                {
                    DebuggingOperations.OutputDebugStringDebug(exRundll.Message);
                    return false;
                }
            }

            /// <summary>
            /// Calls the Windows device properties dialog (shell interface)
            /// </summary>
            /// <param name="computerName">Name of the computer on which the device instance exists</param>
            /// <param name="dioDevice">User can give a device to use them instead of computerName</param>
            public static void ShowWindowsDevicePropertiesDialog(String computerName, DRDataStructures.DeviceInstanceObject dioDevice)
            {
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Displaying standard Device Property Dialog for: " +
                        dioDevice.DeviceNameAndFriendlyName + " - " + dioDevice.DeviceInstanceId);

                    // The command line has the form "/MachineName \\NAME /DeviceID ID", the same
                    // format the troubleshooter uses.
                    DRWin32API.DeviceManagerAPI.DeviceProperties_RunDLL(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Handle,
                        IntPtr.Zero, @"/MachineName \\" + computerName + " /DeviceID " + dioDevice.DeviceInstanceId.Trim(), IntPtr.Zero);
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }

            /// <summary>
            /// Changes the Device State of the given device
            /// </summary>
            /// <param name="deviceInformationSet">Device Information Set of the Device Information Set to change</param>
            /// <param name="dioNode">Device Instance Object of the device to change state</param>
            /// <param name="deviceTargetState">Desired State to change to</param>
            public static Boolean ChangeDeviceNodeState(IntPtr deviceInformationSet, DRDataStructures.DeviceInstanceObject dioNode,
                DRWin32API.DeviceStateFlags deviceTargetState)
            {
                Exception error = null;
                // The deviceTargetState argument is not forwarded. This overload always passes
                // DICS_DISABLE to the five-argument overload.
                return DeviceOperations.ChangeDeviceNodeState(deviceInformationSet, dioNode, deviceTargetState,
                    DRWin32API.DeviceStateFlags.DICS_DISABLE, ref error);
            }
        }
    }
}
