using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class ProcessOperations
        {
            #region Native constants

            // OpenProcessToken access right to query a token (winnt.h TOKEN_QUERY).
            private const UInt32 TOKEN_QUERY = 0x0008;

            // GetTokenInformation classes (winnt.h TOKEN_INFORMATION_CLASS).
            private const Int32 TokenPrivilegesInformationClass = 3;
            private const Int32 TokenElevationInformationClass = 20;

            // LUID_AND_ATTRIBUTES.Attributes value of an enabled privilege.
            private const UInt32 SE_PRIVILEGE_ENABLED = 0x00000002;

            // AdjustTokenPrivileges succeeded, but the token lacks some of the privileges.
            private const Int32 ERROR_NOT_ALL_ASSIGNED = 1300;

            // Safer levels (winsafer.h): the user scope and the "Normal User" level, which
            // computes a token without the administrators group and its privileges.
            private const UInt32 SAFER_SCOPEID_USER = 2;
            private const UInt32 SAFER_LEVELID_NORMALUSER = 0x20000;
            private const UInt32 SAFER_LEVEL_OPEN = 1;

            // NtQueryInformationProcess class that reports the critical-process flag
            // (ProcessBreakOnTermination).
            private const ProcessInformationClass ProcessBreakOnTerminationInformationClass = (ProcessInformationClass)29;

            // NtQueryObject classes (ObjectNameInformation, ObjectTypeInformation).
            private const Int32 ObjectNameInformationClass = 1;
            private const Int32 ObjectTypeInformationClass = 2;

            // DuplicateHandle option: the copy gets the access of the source handle.
            private const UInt32 DUPLICATE_SAME_ACCESS = 0x00000002;

            // WM_SETICON and its two icon sizes.
            private const UInt32 WM_SETICON = 0x0080;
            private const Int32 ICON_SMALL = 0;
            private const Int32 ICON_BIG = 1;

            // The image names of the processes Windows cannot run without; they are only
            // critical when they run from the system directory.
            private static readonly string[] CriticalSystemProcessImageNames = new string[]
            {
                "smss.exe", "csrss.exe", "wininit.exe", "winlogon.exe", "services.exe", "lsass.exe"
            };

            #endregion

            #region Running processes, modules and threads

            /// <summary>
            /// Takes a snapshot of the running processes, keyed by process id, in the layout of a
            /// tool help snapshot (PROCESSENTRY32): id, parent id, thread count, base priority and
            /// image name. The snapshot is also kept in
            /// DRStaticData.DeviceRemoverProcess.SystemRunningProcessesSnapshot. Only process
            /// snapshots are taken, so snapshotFlags must contain SnapshotFlags.Process. Returns
            /// false and the error on failure; the caller's dictionary is then left as it was.
            /// </summary>
            public static bool GetAllRunningProcesses(ref Dictionary<UInt32, PROCESSENTRY32> runningProcesses,
                                                      SnapshotFlags snapshotFlags,
                                                      ref Exception error)
            {
                try
                {
                    if ((snapshotFlags & SnapshotFlags.Process) != SnapshotFlags.Process)
                    {
                        throw new ArgumentException("The snapshot flags must contain SnapshotFlags.Process.", "snapshotFlags");
                    }

                    Dictionary<UInt32, PROCESSENTRY32> processesSnapshot = new Dictionary<UInt32, PROCESSENTRY32>();
                    Process[] systemProcesses = Process.GetProcesses();

                    foreach (Process systemProcess in systemProcesses)
                    {
                        using (systemProcess)
                        {
                            PROCESSENTRY32 processEntry = new PROCESSENTRY32();
                            processEntry.dwSize = (UInt32)Marshal.SizeOf(typeof(PROCESSENTRY32));
                            processEntry.th32ProcessID = (UInt32)systemProcess.Id;
                            // A process that ended since the list was read is left out.
                            try { processEntry.szExeFile = systemProcess.ProcessName; }
                            catch (InvalidOperationException) { continue; }

                            // Processes may end or refuse access while the snapshot is taken;
                            // their counters then stay zero.
                            try { processEntry.cntThreads = (UInt32)systemProcess.Threads.Count; }
                            catch { processEntry.cntThreads = 0; }

                            try { processEntry.pcPriClassBase = systemProcess.BasePriority; }
                            catch { processEntry.pcPriClassBase = 0; }

                            int parentProcessId = GetParentProcessId(systemProcess.Id);
                            processEntry.th32ParentProcessID = (parentProcessId > 0) ? (UInt32)parentProcessId : 0U;

                            // A process id appears once; a duplicate can only come from a pid
                            // reused while the list was read, and the first entry is kept.
                            if (!processesSnapshot.ContainsKey(processEntry.th32ProcessID))
                            {
                                processesSnapshot.Add(processEntry.th32ProcessID, processEntry);
                            }
                        }
                    }

                    lock (DRStaticData.DeviceRemoverProcess.SystemRunningProcessesSnapshot)
                    {
                        DRStaticData.DeviceRemoverProcess.SystemRunningProcessesSnapshot.Clear();
                        foreach (KeyValuePair<UInt32, PROCESSENTRY32> processEntry in processesSnapshot)
                        {
                            DRStaticData.DeviceRemoverProcess.SystemRunningProcessesSnapshot.Add(processEntry.Key, processEntry.Value);
                        }
                    }

                    runningProcesses = processesSnapshot;
                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Taking the running processes snapshot failed. Reason: " + exceptionError.Message);
                    error = exceptionError;
                    return false;
                }
            }

            /// <summary>
            /// True while a process with this id exists and has not exited. A process that
            /// exists but refuses to tell whether it has exited (System, protected processes)
            /// counts as alive.
            /// </summary>
            public static bool IsProcessAlive(int processId)
            {
                if (processId < 0)
                {
                    return false;
                }

                try
                {
                    using (Process processObject = Process.GetProcessById(processId))
                    {
                        try
                        {
                            return !processObject.HasExited;
                        }
                        catch (Win32Exception)
                        {
                            // Access denied: the process is there, we may just not look at it.
                            return true;
                        }
                    }
                }
                catch
                {
                    // ArgumentException: no process with this id is running.
                    return false;
                }
            }

            /// <summary>
            /// Lists the modules loaded in a process from a tool help module snapshot (32-bit and
            /// 64-bit modules), which has no entry point addresses. Returns false and the error
            /// when the snapshot cannot be taken.
            /// </summary>
            public static bool GetAllProcessModules(int processId, ref List<DeviceRemoverProcessModule> processModules, ref Exception error)
            {
                try
                {
                    processModules = GetProcessModulesFromToolhelpSnapshot(processId);
                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    error = exceptionError;
                    return false;
                }
            }

            /// <summary>
            /// Disposes every module of a module collection (each ProcessModule holds a
            /// component); a null collection is ignored.
            /// </summary>
            public static void DisposeProcessModulesCollection(ProcessModuleCollection processModules)
            {
                if (processModules == null)
                {
                    return;
                }

                foreach (ProcessModule processModule in processModules)
                {
                    try
                    {
                        processModule.Dispose();
                    }
                    catch (Exception disposeError)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Disposing the process module failed. Reason: " + disposeError.Message);
                    }
                }
            }

            /// <summary>
            /// Takes the values of every thread of a process (of every process for -1) from the
            /// system's process list (NtQuerySystemInformation, SystemProcessInformation). Returns
            /// false and the error when the process is gone or the list cannot be read.
            /// </summary>
            public static bool GetAllProcessThreadsManaged(int processId, ref List<DRProcessThread> processThreads, ref Exception error)
            {
                IntPtr processesBuffer = IntPtr.Zero;

                try
                {
                    List<DRProcessThread> threadList = new List<DRProcessThread>();
                    uint bufferSize = 0x10000;
                    NTSTATUS status;

                    // The list grows between the calls, so each retry asks for more than the size
                    // the system wanted.
                    while (true)
                    {
                        processesBuffer = DRAllocHGlobal(bufferSize);
                        status = NativeInterfaceAPI.NtQuerySystemInformation(SystemInformationClass.SystemProcessInformation, processesBuffer, bufferSize, out bufferSize);
                        if (status != NTSTATUS.STATUS_INFO_LENGTH_MISMATCH)
                            break;

                        DRFreeHGlobal(processesBuffer);
                        processesBuffer = IntPtr.Zero;
                        bufferSize += 0x1000;
                    }

                    if (status != NTSTATUS.STATUS_SUCCESS)
                        throw DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(status);

                    // Each process record is followed by its thread records.
                    bool processFound = false;
                    int threadSize = Marshal.SizeOf(typeof(SYSTEM_THREAD_INFORMATION));
                    IntPtr processEntry = processesBuffer;

                    while (true)
                    {
                        SYSTEM_PROCESS_INFORMATION processInformation = DRStaticMethods.RuntimeOperations.GenericMarshal<SYSTEM_PROCESS_INFORMATION>.PtrToStructure(processEntry);

                        if ((processId == -1) || (processInformation.UniqueProcessId.ToInt64() == processId))
                        {
                            processFound = true;
                            IntPtr threadEntry = IntPtr.Add(processEntry, Marshal.SizeOf(typeof(SYSTEM_PROCESS_INFORMATION)));

                            for (int index = 0; index < processInformation.NumberOfThreads; index++)
                            {
                                threadList.Add(new DRProcessThread(DRStaticMethods.RuntimeOperations.GenericMarshal<SYSTEM_THREAD_INFORMATION>.PtrToStructure(IntPtr.Add(threadEntry, index * threadSize)), processInformation.BasePriority));
                            }
                        }

                        if (processInformation.NextEntryOffset == 0)
                            break;

                        processEntry = IntPtr.Add(processEntry, (int)processInformation.NextEntryOffset);
                    }

                    if (!processFound)
                        throw new ArgumentException("The Process \"" + processId.ToString() + "\" is not running (anymore).");

                    processThreads = threadList;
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
                    if (processesBuffer != IntPtr.Zero)
                        DRFreeHGlobal(processesBuffer);
                }
            }

            /// <summary>
            /// The live thread object of a thread of a process; null when the process or the
            /// thread has gone. The caller disposes the returned object.
            /// </summary>
            public static ProcessThread GetProcessProcessThreadByProcessIdAndThreadId(int processId, int threadId)
            {
                try
                {
                    using (Process processObject = Process.GetProcessById(processId))
                    {
                        ProcessThread foundThread = null;

                        foreach (ProcessThread processThread in processObject.Threads)
                        {
                            if ((foundThread == null) && (processThread.Id == threadId))
                            {
                                foundThread = processThread;
                            }
                            else
                            {
                                processThread.Dispose();
                            }
                        }

                        return foundThread;
                    }
                }
                catch
                {
                    return null;
                }
            }

            /// <summary>
            /// The ids of all processes descending from a process, deepest first: the children of
            /// a child come before the child, so killing them in array order never leaves a
            /// parent that starts new children. Null when the processes cannot be listed.
            /// </summary>
            public static Int32[] GetProcessChildrenProcessIDs(int processId)
            {
                try
                {
                    Dictionary<int, int> parentProcessIds = GetParentProcessIdsOfRunningProcesses();
                    List<int> descendants = new List<int>();
                    List<int> visitedProcessIds = new List<int>();

                    visitedProcessIds.Add(processId);
                    AddChildProcessIdsDeepestFirst(processId, parentProcessIds, descendants, visitedProcessIds);

                    return descendants.ToArray();
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Listing the child processes of process " + processId.ToString() + " failed. Reason: " + exceptionError.Message);
                    return null;
                }
            }

            #endregion

            #region Process properties

            /// <summary>
            /// Reads the basic information block of a process (PROCESS_BASIC_INFORMATION: PEB
            /// address, parent process id, exit status). Returns false and the error on failure.
            /// </summary>
            public static bool GetProcessPBIData(int processId, out PROCESS_BASIC_INFORMATION processBasicInformation, ref Exception error)
            {
                IntPtr processHandle = IntPtr.Zero;
                IntPtr informationBuffer = IntPtr.Zero;
                processBasicInformation = new PROCESS_BASIC_INFORMATION();

                try
                {
                    // Vista and later accept the limited right for this query, which also opens
                    // elevated processes.
                    ProcessAccessFlags accessFlags = DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper ?
                                                     ProcessAccessFlags.QueryLimitedInformation :
                                                     ProcessAccessFlags.QueryInformation;

                    processHandle = Kernel32API.OpenProcess(accessFlags, false, processId);
                    if (processHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    UInt32 informationSize = (UInt32)Marshal.SizeOf(typeof(PROCESS_BASIC_INFORMATION));
                    UInt32 returnedSize;
                    informationBuffer = DeviceRemoverAPI.DRAllocHGlobal(informationSize);

                    NTSTATUS queryStatus = NativeInterfaceAPI.NtQueryInformationProcess(processHandle,
                                                                                        ProcessInformationClass.ProcessBasicInformation,
                                                                                        informationBuffer,
                                                                                        informationSize,
                                                                                        out returnedSize);
                    if (queryStatus != NTSTATUS.STATUS_SUCCESS)
                    {
                        throw DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(queryStatus);
                    }

                    processBasicInformation = (PROCESS_BASIC_INFORMATION)Marshal.PtrToStructure(informationBuffer, typeof(PROCESS_BASIC_INFORMATION));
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
                    if (informationBuffer != IntPtr.Zero)
                    {
                        DeviceRemoverAPI.DRFreeHGlobal(informationBuffer);
                    }
                    if (processHandle != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(processHandle);
                    }
                }
            }

            /// <summary>
            /// The command line a process was started with. For this process it is the runtime's
            /// own command line; for others it is read from WMI (Win32_Process.CommandLine) and,
            /// when WMI has no answer, from the process memory. The not-available text when
            /// neither works.
            /// </summary>
            public static string GetProcessCommandLine(int processId)
            {
                if (processId == DRStaticData.DeviceRemoverProcess.ProcessId)
                {
                    return Environment.CommandLine;
                }

                try
                {
                    // The query holds only the numeric id, formatted here; no text of other
                    // origin goes into it.
                    string processQuery = "SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + processId.ToString(System.Globalization.CultureInfo.InvariantCulture);

                    using (ManagementObjectSearcher processSearcher = new ManagementObjectSearcher(new ObjectQuery(processQuery)))
                    {
                        using (ManagementObjectCollection foundProcesses = processSearcher.Get())
                        {
                            foreach (ManagementBaseObject foundProcess in foundProcesses)
                            {
                                using (foundProcess)
                                {
                                    object commandLine = foundProcess["CommandLine"];
                                    if (commandLine != null)
                                    {
                                        return commandLine.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception wmiError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the command line of process " + processId.ToString() + " through WMI failed. Reason: " + wmiError.Message);
                }

                return GetProcessCommandLineNative(processId);
            }

            /// <summary>
            /// Reads the command line of a process from its memory: the process parameters
            /// that its PEB points to hold it as a UNICODE_STRING. Works for processes of the
            /// same bitness as this one; the not-available text otherwise or on any failure.
            /// </summary>
            public static string GetProcessCommandLineNative(int processId)
            {
                IntPtr processHandle = IntPtr.Zero;

                try
                {
                    PROCESS_BASIC_INFORMATION basicInformation;
                    Exception basicInformationError = null;

                    if (!GetProcessPBIData(processId, out basicInformation, ref basicInformationError))
                    {
                        throw basicInformationError;
                    }

                    processHandle = Kernel32API.OpenProcess(ProcessAccessFlags.QueryInformation | ProcessAccessFlags.VMRead, false, processId);
                    if (processHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    bool is64BitLayout = (IntPtr.Size == 8);
                    // PEB.ProcessParameters, RTL_USER_PROCESS_PARAMETERS.CommandLine and the
                    // Buffer member of a UNICODE_STRING, by pointer size.
                    int processParametersOffset = is64BitLayout ? 0x20 : 0x10;
                    int commandLineOffset = is64BitLayout ? 0x70 : 0x40;
                    int stringBufferOffset = is64BitLayout ? 8 : 4;

                    IntPtr processParameters = ReadProcessPointer(processHandle, new IntPtr(basicInformation.PebBaseAddress.ToInt64() + processParametersOffset));

                    byte[] commandLineString = ReadProcessBytes(processHandle, new IntPtr(processParameters.ToInt64() + commandLineOffset), stringBufferOffset + IntPtr.Size);
                    int commandLineLength = BitConverter.ToUInt16(commandLineString, 0);
                    IntPtr commandLineBuffer = is64BitLayout ?
                                               new IntPtr(BitConverter.ToInt64(commandLineString, stringBufferOffset)) :
                                               new IntPtr(BitConverter.ToInt32(commandLineString, stringBufferOffset));

                    if ((commandLineLength == 0) || (commandLineBuffer == IntPtr.Zero))
                    {
                        return string.Empty;
                    }

                    byte[] commandLineCharacters = ReadProcessBytes(processHandle, commandLineBuffer, commandLineLength);
                    return Encoding.Unicode.GetString(commandLineCharacters);
                }
                catch (Exception exceptionError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the command line of process " + processId.ToString() + " from its memory failed. Reason: " + exceptionError.Message);
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
                finally
                {
                    if (processHandle != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(processHandle);
                    }
                }
            }

            /// <summary>
            /// The id of the process that owns a window; 0 when the window is unknown. When the
            /// system cannot be asked, the processes whose main window this is are searched.
            /// </summary>
            public static int GetProcessIdFromWindowHandle(IntPtr windowHandle)
            {
                if (windowHandle == IntPtr.Zero)
                {
                    return 0;
                }

                try
                {
                    UInt32 windowProcessId;
                    User32API.GetWindowThreadProcessId(windowHandle, out windowProcessId);
                    return (int)windowProcessId;
                }
                catch (Exception nativeError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Asking the system for the process of window 0x" + windowHandle.ToString("X") + " failed. Reason: " + nativeError.Message);
                }

                foreach (Process systemProcess in Process.GetProcesses())
                {
                    using (systemProcess)
                    {
                        try
                        {
                            if (systemProcess.MainWindowHandle == windowHandle)
                            {
                                return systemProcess.Id;
                            }
                        }
                        catch
                        {
                            // A process that ends or refuses access is skipped.
                        }
                    }
                }

                return 0;
            }

            /// <summary>
            /// Whether a process runs elevated (its token's TokenElevation). Unknown before
            /// Windows Vista, which has no elevation, and when the token cannot be read; for
            /// this process the administrators role of its identity then decides.
            /// </summary>
            public static TriStateResult IsProcessElevated(int processId)
            {
                if (!DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    return TriStateResult.Unknown;
                }

                IntPtr processHandle = IntPtr.Zero;
                IntPtr tokenHandle = IntPtr.Zero;
                IntPtr elevationBuffer = IntPtr.Zero;

                try
                {
                    processHandle = Kernel32API.OpenProcess(ProcessAccessFlags.QueryLimitedInformation, false, processId);
                    if (processHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    if (!Advapi32API.OpenProcessToken(processHandle, TOKEN_QUERY, out tokenHandle))
                    {
                        throw new Win32Exception();
                    }

                    // TOKEN_ELEVATION holds one DWORD, TokenIsElevated.
                    elevationBuffer = DeviceRemoverAPI.DRAllocHGlobal(sizeof(UInt32));
                    UInt32 returnedSize;
                    if (!Advapi32API.GetTokenInformation(tokenHandle, TokenElevationInformationClass, elevationBuffer, sizeof(UInt32), out returnedSize))
                    {
                        throw new Win32Exception();
                    }

                    return (Marshal.ReadInt32(elevationBuffer) != 0) ? TriStateResult.True : TriStateResult.False;
                }
                catch (Exception nativeError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the elevation of process " + processId.ToString() + " failed. Reason: " + nativeError.Message);
                }
                finally
                {
                    if (elevationBuffer != IntPtr.Zero)
                    {
                        DeviceRemoverAPI.DRFreeHGlobal(elevationBuffer);
                    }
                    if (tokenHandle != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(tokenHandle);
                    }
                    if (processHandle != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(processHandle);
                    }
                }

                if (processId == DRStaticData.DeviceRemoverProcess.ProcessId)
                {
                    try
                    {
                        // With UAC, the administrators role is only in effect in an elevated
                        // token.
                        using (WindowsIdentity ownIdentity = WindowsIdentity.GetCurrent())
                        {
                            return new WindowsPrincipal(ownIdentity).IsInRole(WindowsBuiltInRole.Administrator) ? TriStateResult.True : TriStateResult.False;
                        }
                    }
                    catch
                    {
                        return TriStateResult.Unknown;
                    }
                }

                return TriStateResult.Unknown;
            }

            /// <summary>
            /// Whether ending a process would stop Windows: the idle and system processes, the
            /// core session processes running from the system directory (smss, csrss, wininit,
            /// winlogon, services, lsass) and any process flagged critical
            /// (ProcessBreakOnTermination). Unknown when the flag cannot be read.
            /// </summary>
            public static TriStateResult IsProcessCriticalSystemProcess(int processId)
            {
                if ((processId == 0) || (processId == 4) || (processId == 8))
                {
                    return TriStateResult.True;
                }

                try
                {
                    string processImagePath = GetProcessModuleFileNameFromProcessId(processId);
                    string processImageName = Path.GetFileName(processImagePath);
                    string processImageDirectory = Path.GetDirectoryName(processImagePath);

                    foreach (string criticalImageName in CriticalSystemProcessImageNames)
                    {
                        if ((string.Compare(processImageName, criticalImageName, StringComparison.OrdinalIgnoreCase) == 0) &&
                            (string.Compare(processImageDirectory, DRStaticData.WindowsEnvironment.SystemDirectory, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            return TriStateResult.True;
                        }
                    }
                }
                catch
                {
                    // No usable image path (the lookup returns an error text then); the
                    // critical flag below still decides.
                }

                IntPtr processHandle = IntPtr.Zero;
                IntPtr flagBuffer = IntPtr.Zero;

                try
                {
                    processHandle = Kernel32API.OpenProcess(ProcessAccessFlags.QueryInformation, false, processId);
                    if (processHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }

                    // The flag is a ULONG.
                    flagBuffer = DeviceRemoverAPI.DRAllocHGlobal(sizeof(UInt32));
                    UInt32 returnedSize;
                    NTSTATUS queryStatus = NativeInterfaceAPI.NtQueryInformationProcess(processHandle,
                                                                                        ProcessBreakOnTerminationInformationClass,
                                                                                        flagBuffer,
                                                                                        sizeof(UInt32),
                                                                                        out returnedSize);
                    if (queryStatus != NTSTATUS.STATUS_SUCCESS)
                    {
                        throw DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(queryStatus);
                    }

                    return (Marshal.ReadInt32(flagBuffer) != 0) ? TriStateResult.True : TriStateResult.False;
                }
                catch (Exception nativeError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the critical flag of process " + processId.ToString() + " failed. Reason: " + nativeError.Message);
                    return TriStateResult.Unknown;
                }
                finally
                {
                    if (flagBuffer != IntPtr.Zero)
                    {
                        DeviceRemoverAPI.DRFreeHGlobal(flagBuffer);
                    }
                    if (processHandle != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(processHandle);
                    }
                }
            }

            /// <summary>
            /// Whether a process runs under WOW64 (a 32-bit process on 64-bit Windows). On a
            /// 32-bit system every process is native. For this process (its pseudo handle) the
            /// runtime answers; for others the system is asked (ProcessWow64Information).
            /// STATE_WOW_UNKNOWN when that fails.
            /// </summary>
            public static ProcessWow64State IsProcessWow64Process(IntPtr processHandle)
            {
                if (!Environment.Is64BitOperatingSystem)
                {
                    return ProcessWow64State.STATE_WOW_NATIVE;
                }

                // GetCurrentProcess returns the pseudo handle -1 for this process.
                if (processHandle == DRStaticData.RuntimeEnvironmentInformation.INVALID_HANDLE_VALUE_PTR_MINUS_1)
                {
                    return Environment.Is64BitProcess ? ProcessWow64State.STATE_WOW_NATIVE : ProcessWow64State.STATE_WOW_WOW64;
                }

                IntPtr wow64Buffer = IntPtr.Zero;
                try
                {
                    // The answer is a ULONG_PTR: the 32-bit PEB address, or zero for a native
                    // process.
                    wow64Buffer = DeviceRemoverAPI.DRAllocHGlobal(IntPtr.Size);
                    UInt32 returnedSize;
                    NTSTATUS queryStatus = NativeInterfaceAPI.NtQueryInformationProcess(processHandle,
                                                                                        ProcessInformationClass.ProcessWow64Information,
                                                                                        wow64Buffer,
                                                                                        (UInt32)IntPtr.Size,
                                                                                        out returnedSize);
                    if (queryStatus != NTSTATUS.STATUS_SUCCESS)
                    {
                        return ProcessWow64State.STATE_WOW_UNKNOWN;
                    }

                    return (Marshal.ReadIntPtr(wow64Buffer) != IntPtr.Zero) ? ProcessWow64State.STATE_WOW_WOW64 : ProcessWow64State.STATE_WOW_NATIVE;
                }
                catch (Exception nativeError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the WOW64 state of a process failed. Reason: " + nativeError.Message);
                    return ProcessWow64State.STATE_WOW_UNKNOWN;
                }
                finally
                {
                    if (wow64Buffer != IntPtr.Zero)
                    {
                        DeviceRemoverAPI.DRFreeHGlobal(wow64Buffer);
                    }
                }
            }

            /// <summary>
            /// The open handles of a process with their object type and object name. The types
            /// are read once per type index and kept in
            /// DRStaticData.DeviceRemoverProcess.SystemObjectHandleTypes. Names of File handles
            /// are not asked for, because that query blocks on synchronous pipes. Returns false
            /// and the error when the handle table cannot be read.
            /// </summary>
            public static bool GetProcessHandlesByProcessId(int processId,
                                                            ref Dictionary<SYSTEM_HANDLE, SystemHandleInformation> handlesInformation,
                                                            ref Exception error)
            {
                IntPtr sourceProcessHandle = IntPtr.Zero;

                try
                {
                    Dictionary<SYSTEM_HANDLE, SYSTEM_HANDLE> rawHandles = new Dictionary<SYSTEM_HANDLE, SYSTEM_HANDLE>();
                    Exception rawHandlesError = null;

                    if (!GetRawProcessHandlesByProcessId(processId, ref rawHandles, ref rawHandlesError))
                    {
                        throw rawHandlesError;
                    }

                    // Without this handle the handles cannot be copied; their types then come
                    // from the cache only.
                    sourceProcessHandle = Kernel32API.OpenProcess(ProcessAccessFlags.DupHandle, false, processId);

                    Dictionary<SYSTEM_HANDLE, SystemHandleInformation> handlesFound = new Dictionary<SYSTEM_HANDLE, SystemHandleInformation>();

                    foreach (SYSTEM_HANDLE systemHandle in rawHandles.Keys)
                    {
                        IntPtr duplicatedHandle = IntPtr.Zero;
                        try
                        {
                            if (sourceProcessHandle != IntPtr.Zero)
                            {
                                if (!Kernel32API.DuplicateHandle(sourceProcessHandle, new IntPtr(systemHandle.Handle), Kernel32API.GetCurrentProcess(),
                                                                 out duplicatedHandle, 0, false, DUPLICATE_SAME_ACCESS))
                                {
                                    duplicatedHandle = IntPtr.Zero;
                                }
                            }

                            string handleType = GetHandleObjectTypeName(systemHandle.ObjectTypeNumber, duplicatedHandle);
                            string handleName = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;

                            if ((duplicatedHandle != IntPtr.Zero) && (string.Compare(handleType, "File", StringComparison.OrdinalIgnoreCase) != 0))
                            {
                                handleName = QueryObjectUnicodeString(duplicatedHandle, ObjectNameInformationClass);
                            }

                            handlesFound.Add(systemHandle, new SystemHandleInformation(handleType, handleName));
                        }
                        finally
                        {
                            if (duplicatedHandle != IntPtr.Zero)
                            {
                                Kernel32API.CloseHandle(duplicatedHandle);
                            }
                        }

                        Application.DoEvents();
                    }

                    handlesInformation = handlesFound;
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
                    if (sourceProcessHandle != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(sourceProcessHandle);
                    }
                }
            }

            #endregion

            #region Libraries

            /// <summary>
            /// Whether the loader of this process accepts a library: it is mapped without
            /// running its code (DONT_RESOLVE_DLL_REFERENCES) and freed again, so a library of
            /// the wrong machine type is refused. When the loader cannot be asked, the machine
            /// type in the file's PE header decides.
            /// </summary>
            public static bool CanLibraryBeLoaded(string libraryFileName)
            {
                IntPtr libraryHandle = IntPtr.Zero;

                try
                {
                    libraryHandle = Kernel32API.LoadLibraryExSafe(libraryFileName, IntPtr.Zero, LoadLibraryFlags.DONT_RESOLVE_DLL_REFERENCES);
                    if (libraryHandle == IntPtr.Zero)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("The library \"" + libraryFileName + "\" cannot be loaded. Reason: " + new Win32Exception().Message);
                        return false;
                    }

                    return true;
                }
                catch (Exception loaderError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("The loader could not be asked for \"" + libraryFileName + "\" (" + loaderError.Message + "); the PE machine type decides.");
                    return DRStaticMethods.BinaryImageOperations.IsPEFileSameMachineTypeLikeDREnvironment(libraryFileName);
                }
                finally
                {
                    if (libraryHandle != IntPtr.Zero)
                    {
                        Kernel32API.FreeLibrary(libraryHandle);
                    }
                }
            }

            /// <summary>
            /// Unloads a library from this process by its module handle (FreeLibrary) and drops
            /// it from the application's preloaded libraries. Returns false and the Win32 error
            /// on failure.
            /// </summary>
            public static bool FreeLibraryFromProcessMemory(IntPtr moduleHandle, ref Exception error)
            {
                try
                {
                    if (moduleHandle == IntPtr.Zero)
                    {
                        throw new ArgumentNullException("moduleHandle");
                    }

                    if (!Kernel32API.FreeLibrary(moduleHandle))
                    {
                        throw new Win32Exception();
                    }

                    if (DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries.ContainsKey(moduleHandle))
                    {
                        DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries.Remove(moduleHandle);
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

            #region Starting applications

            /// <summary>
            /// Starts an application through the shell, so documents, .msc and .cpl files work
            /// too. On Windows Vista and later, when this process is not elevated, the start asks
            /// for elevation ("runas"). The quoted path is tried first, then the raw path, then
            /// the application registered for the file type. With an icon, the started
            /// application's main window gets it. Any final failure is thrown.
            /// </summary>
            public static void ExecuteApplication_Elevated_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters)
            {
                ExecuteApplication_Elevated_ThrowsException(applicationTitle, applicationPath, applicationParameters, null);
            }

            /// <summary>
            /// Starts an application through the shell, elevated where needed; see the
            /// three-parameter version. The icon (may be null) is set on the started
            /// application's main window.
            /// </summary>
            public static void ExecuteApplication_Elevated_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters, Icon applicationIcon)
            {
                bool requestElevation = DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper &&
                                        (IsProcessElevated(DRStaticData.DeviceRemoverProcess.ProcessId) != TriStateResult.True);

                StartApplication_ThrowsException(applicationTitle, applicationPath, applicationParameters, applicationIcon, requestElevation);
            }

            /// <summary>
            /// Starts an application without elevation where possible: when this process runs
            /// elevated, the application gets a token of the "Normal User" level; if that fails,
            /// or this process is not elevated, it is started like any shell start, without
            /// asking for elevation. Any final failure is thrown.
            /// </summary>
            public static void ExecuteApplication_NonElevatedIfPossible_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters)
            {
                ExecuteApplication_NonElevatedIfPossible_ThrowsException(applicationTitle, applicationPath, applicationParameters, null);
            }

            /// <summary>
            /// Starts an application without elevation where possible; see the three-parameter
            /// version. The icon (may be null) is set on the started application's main window.
            /// </summary>
            public static void ExecuteApplication_NonElevatedIfPossible_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters, Icon applicationIcon)
            {
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper &&
                    (IsProcessElevated(DRStaticData.DeviceRemoverProcess.ProcessId) == TriStateResult.True))
                {
                    WriteMessageLog("Starting " + applicationTitle + " with standard user rights ...");
                    try
                    {
                        int startedProcessId = CreateProcessWithRestrictedTokenInternal(QuoteProgramPathIfFile(applicationPath), applicationParameters, false);
                        SetApplicationWindowIcon(startedProcessId, applicationIcon);
                        WriteMessageLog("Starting " + applicationTitle + " with standard user rights ... success.");
                        return;
                    }
                    catch (Exception restrictedStartError)
                    {
                        WriteMessageLog("Starting " + applicationTitle + " with standard user rights ... failed. Reason: " + restrictedStartError.Message);
                    }
                }

                StartApplication_ThrowsException(applicationTitle, applicationPath, applicationParameters, applicationIcon, false);
            }

            /// <summary>
            /// Starts an application under the LocalSystem account where possible: a one-time
            /// scheduled task running as SYSTEM is created, run and deleted (schtasks.exe). When
            /// this process has no administrator rights, or the task cannot be used, the
            /// application is started elevated instead. Any final failure is thrown.
            /// </summary>
            public static void ExecuteApplication_SystemAccountIfPossible_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters, Icon applicationIcon)
            {
                bool isAdministrator = false;
                try
                {
                    using (WindowsIdentity ownIdentity = WindowsIdentity.GetCurrent())
                    {
                        isAdministrator = new WindowsPrincipal(ownIdentity).IsInRole(WindowsBuiltInRole.Administrator);
                    }
                }
                catch (Exception identityError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Reading the user's roles failed. Reason: " + identityError.Message);
                }

                if (isAdministrator)
                {
                    WriteMessageLog("Starting " + applicationTitle + " under the LocalSystem account ...");
                    try
                    {
                        RunCommandAsSystemScheduledTask_ThrowsException(applicationPath, applicationParameters);
                        WriteMessageLog("Starting " + applicationTitle + " under the LocalSystem account ... success.");
                        return;
                    }
                    catch (Exception systemStartError)
                    {
                        WriteMessageLog("Starting " + applicationTitle + " under the LocalSystem account ... failed. Reason: " + systemStartError.Message);
                    }
                }

                ExecuteApplication_Elevated_ThrowsException(applicationTitle, applicationPath, applicationParameters, applicationIcon);
            }

            /// <summary>
            /// Asks the privileged operation question first; when the user agrees, the file is
            /// started elevated (see ExecuteApplication_Elevated_ThrowsException). Any failure is
            /// thrown.
            /// </summary>
            public static void ExecuteFileWithPrivDlgCheck_Elevated_ThrowsException(string fileName, string fileParameters)
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    throw new ArgumentNullException("fileName");
                }

                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(PrivilegedCommandType.GenericPrivilegedCommand, new string[] { "PrivilegedProcessExecution" }) == DialogResult.Cancel)
                {
                    WriteMessageLog("Executing \"" + fileName + "\" ... aborted. Reason: " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.USER_ABORTED_1223);
                    return;
                }

                ExecuteApplication_Elevated_ThrowsException(Path.GetFileName(fileName), fileName, fileParameters);
            }

            /// <summary>
            /// Starts an application as another user: the shell asks for the user's credentials
            /// ("runasuser" from Windows 7 on, "runas" before). Returns false and the error when
            /// the start fails or the user cancels (Win32 error 1223).
            /// </summary>
            public static bool ExecuteApplicationPromptForUserCredentials(string applicationPath, string applicationParameters, IntPtr ownerWindowHandle, ref Exception error)
            {
                try
                {
                    WriteMessageLog("Executing \"" + applicationPath + "\" as another user ...");

                    using (Process startProcess = new Process())
                    {
                        startProcess.StartInfo.FileName = applicationPath;
                        startProcess.StartInfo.Arguments = applicationParameters ?? string.Empty;
                        startProcess.StartInfo.UseShellExecute = true;
                        startProcess.StartInfo.Verb = DRStaticData.WindowsEnvironment.IsWindows7Seven ? "runasuser" : "runas";
                        startProcess.StartInfo.ErrorDialog = true;
                        startProcess.StartInfo.ErrorDialogParentHandle = ownerWindowHandle;
                        startProcess.Start();
                    }

                    WriteMessageLog("Executing \"" + applicationPath + "\" as another user ... success.");
                    error = null;
                    return true;
                }
                catch (Exception exceptionError)
                {
                    WriteMessageLog("Executing \"" + applicationPath + "\" as another user ... failed. Reason: " + exceptionError.Message);
                    error = exceptionError;
                    return false;
                }
            }

            /// <summary>
            /// Starts a command line with a token of the "Normal User" safer level: on Windows
            /// Vista and later a standard user token, on earlier systems the user's token
            /// without the administrators group and privileges. The program part may carry its
            /// own switches (for example "explorer.exe /select, "); the arguments follow it.
            /// With enableAllTokenPrivileges every privilege left in that token is enabled.
            /// Any failure is thrown.
            /// </summary>
            public static void CreateProcessWithRestrictedToken_ThrowsException(string programCommandLine, string programArguments, bool enableAllTokenPrivileges)
            {
                CreateProcessWithRestrictedTokenInternal(QuoteProgramPathIfFile(programCommandLine), programArguments, enableAllTokenPrivileges);
            }

            /// <summary>
            /// The last resort of a start: the application registered for the file's type
            /// (HKEY_CLASSES_ROOT, "open" command) is started with the file and its parameters;
            /// successMessage goes to the log when it starts. Without a registered application
            /// the error that led here is thrown; a failing start throws its own error.
            /// </summary>
            public static void StartProcessWithFileHandlerApp_Elevated_ThrowsException(string fileName, string fileParameters, string successMessage, Exception previousError)
            {
                string handlerCommand = GetFileTypeOpenCommand(fileName);
                if (string.IsNullOrEmpty(handlerCommand))
                {
                    if (previousError != null)
                    {
                        throw previousError;
                    }
                    // ERROR_NO_ASSOCIATION
                    throw new Win32Exception(1155);
                }

                string parametersText = fileParameters ?? string.Empty;
                string expandedCommand = Environment.ExpandEnvironmentVariables(handlerCommand);
                bool hasFilePlaceholder = (expandedCommand.IndexOf("%1", StringComparison.Ordinal) != -1) ||
                                          (expandedCommand.IndexOf("%L", StringComparison.OrdinalIgnoreCase) != -1);

                expandedCommand = expandedCommand.Replace("%1", fileName).Replace("%L", fileName).Replace("%l", fileName).Replace("%*", parametersText);
                if (!hasFilePlaceholder)
                {
                    expandedCommand = expandedCommand + " " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(fileName);
                }

                string handlerProgram;
                string handlerArguments;
                SplitCommandLine(expandedCommand, out handlerProgram, out handlerArguments);

                WriteMessageLog("Executing \"" + fileName + "\" with its registered application \"" + handlerProgram + "\" ...");

                using (Process handlerProcess = new Process())
                {
                    handlerProcess.StartInfo.FileName = handlerProgram;
                    handlerProcess.StartInfo.Arguments = handlerArguments;
                    handlerProcess.StartInfo.UseShellExecute = false;
                    handlerProcess.Start();
                }

                WriteMessageLog(successMessage);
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
            /// The shell start behind the ExecuteApplication methods: quoted path, raw path, then
            /// the registered application of the file type.
            /// </summary>
            private static void StartApplication_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters, Icon applicationIcon, bool requestElevation)
            {
                if (string.IsNullOrEmpty(applicationPath))
                {
                    throw new ArgumentNullException("applicationPath");
                }

                string parametersText = applicationParameters ?? string.Empty;
                string successMessage = "Executing: " + applicationPath + " ... success.";

                WriteMessageLog("Starting " + applicationTitle + " ...");
                WriteMessageLog("Executing: " + applicationPath + (parametersText.Length > 0 ? " " + parametersText : string.Empty) + " ...");

                using (Process startProcess = new Process())
                {
                    startProcess.StartInfo.UseShellExecute = true;
                    startProcess.StartInfo.Arguments = parametersText;
                    startProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    if (requestElevation)
                    {
                        startProcess.StartInfo.Verb = "runas";
                    }

                    bool processStarted;
                    try
                    {
                        startProcess.StartInfo.FileName = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(applicationPath);
                        processStarted = startProcess.Start();
                    }
                    catch (Win32Exception startError) when (startError.NativeErrorCode == 1223)
                    {
                        // The user refused the elevation: no second try.
                        throw;
                    }
                    catch
                    {
                        try
                        {
                            startProcess.StartInfo.FileName = applicationPath;
                            processStarted = startProcess.Start();
                        }
                        catch (Win32Exception startError) when (startError.NativeErrorCode == 1223)
                        {
                            throw;
                        }
                        catch (Exception shellExecError)
                        {
                            StartProcessWithFileHandlerApp_Elevated_ThrowsException(applicationPath, parametersText, successMessage, shellExecError);
                            return;
                        }
                    }

                    WriteMessageLog(successMessage);

                    // A document handed to an application that already runs starts no process.
                    if (processStarted && (applicationIcon != null))
                    {
                        SetApplicationWindowIcon(startProcess.Id, applicationIcon);
                    }
                }
            }

            /// <summary>
            /// Creates the process with the safer "Normal User" token and returns its id.
            /// </summary>
            private static int CreateProcessWithRestrictedTokenInternal(string programCommandLine, string programArguments, bool enableAllTokenPrivileges)
            {
                if (string.IsNullOrEmpty(programCommandLine))
                {
                    throw new ArgumentNullException("programCommandLine");
                }

                string commandLine = programCommandLine.Trim();
                if (!string.IsNullOrEmpty(programArguments))
                {
                    commandLine = commandLine + " " + programArguments;
                }

                IntPtr saferLevel = IntPtr.Zero;
                IntPtr restrictedToken = IntPtr.Zero;

                try
                {
                    if (!Advapi32API.SaferCreateLevel(SAFER_SCOPEID_USER, SAFER_LEVELID_NORMALUSER, SAFER_LEVEL_OPEN, out saferLevel, IntPtr.Zero))
                    {
                        throw new Win32Exception();
                    }

                    // No input token: the level is applied to this process's token.
                    if (!Advapi32API.SaferComputeTokenFromLevel(saferLevel, IntPtr.Zero, out restrictedToken, 0, IntPtr.Zero))
                    {
                        throw new Win32Exception();
                    }

                    if (enableAllTokenPrivileges)
                    {
                        EnableAllTokenPrivileges(restrictedToken);
                    }

                    STARTUPINFO startupInformation = new STARTUPINFO();
                    startupInformation.cb = (UInt32)Marshal.SizeOf(typeof(STARTUPINFO));
                    PROCESS_INFORMATION processInformation;

                    if (!Advapi32API.CreateProcessAsUser(restrictedToken, null, commandLine, IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, null,
                                                         ref startupInformation, out processInformation))
                    {
                        throw new Win32Exception();
                    }

                    Kernel32API.CloseHandle(processInformation.hThread);
                    Kernel32API.CloseHandle(processInformation.hProcess);

                    return (int)processInformation.dwProcessId;
                }
                finally
                {
                    if (restrictedToken != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(restrictedToken);
                    }
                    if (saferLevel != IntPtr.Zero)
                    {
                        Advapi32API.SaferCloseLevel(saferLevel);
                    }
                }
            }

            /// <summary>
            /// Enables every privilege a token holds: its TOKEN_PRIVILEGES (a count, then one
            /// 12-byte LUID_AND_ATTRIBUTES per privilege) is read, each entry marked enabled and
            /// handed back. Privileges the token lacks are reported, not thrown.
            /// </summary>
            private static void EnableAllTokenPrivileges(IntPtr tokenHandle)
            {
                IntPtr privilegesBuffer = IntPtr.Zero;

                try
                {
                    UInt32 requiredSize;
                    Advapi32API.GetTokenInformation(tokenHandle, TokenPrivilegesInformationClass, IntPtr.Zero, 0, out requiredSize);
                    if (requiredSize == 0)
                    {
                        throw new Win32Exception();
                    }

                    privilegesBuffer = DeviceRemoverAPI.DRAllocHGlobal(requiredSize);
                    if (!Advapi32API.GetTokenInformation(tokenHandle, TokenPrivilegesInformationClass, privilegesBuffer, requiredSize, out requiredSize))
                    {
                        throw new Win32Exception();
                    }

                    int privilegeCount = Marshal.ReadInt32(privilegesBuffer);
                    for (int privilegeIndex = 0; privilegeIndex < privilegeCount; privilegeIndex++)
                    {
                        // Count (4 bytes), then LUID (8 bytes) and Attributes (4 bytes) per entry.
                        Marshal.WriteInt32(privilegesBuffer, 4 + (privilegeIndex * 12) + 8, unchecked((Int32)SE_PRIVILEGE_ENABLED));
                    }

                    if (!Advapi32API.AdjustTokenPrivileges(tokenHandle, false, privilegesBuffer, requiredSize, IntPtr.Zero, IntPtr.Zero))
                    {
                        throw new Win32Exception();
                    }

                    int adjustResult = Marshal.GetLastWin32Error();
                    if (adjustResult == ERROR_NOT_ALL_ASSIGNED)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Not all token privileges could be enabled. Reason: " + new Win32Exception(adjustResult).Message);
                    }
                }
                finally
                {
                    if (privilegesBuffer != IntPtr.Zero)
                    {
                        DeviceRemoverAPI.DRFreeHGlobal(privilegesBuffer);
                    }
                }
            }

            /// <summary>
            /// Runs a program once as SYSTEM through a scheduled task that is deleted again.
            /// </summary>
            private static void RunCommandAsSystemScheduledTask_ThrowsException(string applicationPath, string applicationParameters)
            {
                string taskRunCommand = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(applicationPath);
                if (!string.IsNullOrEmpty(applicationParameters))
                {
                    taskRunCommand = taskRunCommand + " " + applicationParameters;
                }

                // schtasks accepts at most 261 characters for the task's command.
                if (taskRunCommand.Length > 261)
                {
                    throw new ArgumentException("The command is too long for a scheduled task (" + taskRunCommand.Length.ToString() + " characters).");
                }

                string taskName = "DeviceRemover_" + Guid.NewGuid().ToString("N");
                string schedulerProgram = Path.Combine(DRStaticData.WindowsEnvironment.SystemDirectory, "schtasks.exe");

                // The start time only satisfies the syntax; the task is run on demand below.
                string createArguments = "/Create /TN " + taskName + " /TR \"" + taskRunCommand.Replace("\"", "\\\"") + "\" /SC ONCE /ST 00:00 /RU SYSTEM /F";
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    createArguments += " /RL HIGHEST";
                }

                RunHiddenProgram_ThrowsException(schedulerProgram, createArguments);
                try
                {
                    RunHiddenProgram_ThrowsException(schedulerProgram, "/Run /TN " + taskName);
                }
                finally
                {
                    try
                    {
                        RunHiddenProgram_ThrowsException(schedulerProgram, "/Delete /TN " + taskName + " /F");
                    }
                    catch (Exception deleteError)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("The scheduled task \"" + taskName + "\" could not be deleted. Reason: " + deleteError.Message);
                    }
                }
            }

            /// <summary>
            /// Runs a console program without a window and waits for it; a non-zero exit code
            /// is thrown with the program's error output.
            /// </summary>
            private static void RunHiddenProgram_ThrowsException(string programPath, string programArguments)
            {
                using (Process hiddenProcess = new Process())
                {
                    hiddenProcess.StartInfo.FileName = programPath;
                    hiddenProcess.StartInfo.Arguments = programArguments;
                    hiddenProcess.StartInfo.UseShellExecute = false;
                    hiddenProcess.StartInfo.CreateNoWindow = true;
                    hiddenProcess.StartInfo.RedirectStandardOutput = true;
                    hiddenProcess.StartInfo.RedirectStandardError = true;
                    hiddenProcess.Start();

                    string standardOutput = hiddenProcess.StandardOutput.ReadToEnd();
                    string errorOutput = hiddenProcess.StandardError.ReadToEnd();
                    hiddenProcess.WaitForExit();

                    if (hiddenProcess.ExitCode != 0)
                    {
                        string reason = (errorOutput.Trim().Length > 0) ? errorOutput.Trim() : standardOutput.Trim();
                        throw new Exception("\"" + Path.GetFileName(programPath) + " " + programArguments + "\" ended with exit code " + hiddenProcess.ExitCode.ToString() + ": " + reason);
                    }
                }
            }

            /// <summary>
            /// Sets an icon on the main window of a started process, waiting up to about two
            /// seconds for the window to appear. Failures are only reported to the debug output.
            /// </summary>
            private static void SetApplicationWindowIcon(int processId, Icon applicationIcon)
            {
                if ((applicationIcon == null) || (processId <= 0))
                {
                    return;
                }

                try
                {
                    using (Process startedProcess = Process.GetProcessById(processId))
                    {
                        IntPtr mainWindowHandle = IntPtr.Zero;
                        for (int attempt = 0; (attempt < 20) && (mainWindowHandle == IntPtr.Zero); attempt++)
                        {
                            if (startedProcess.HasExited)
                            {
                                return;
                            }

                            startedProcess.Refresh();
                            mainWindowHandle = startedProcess.MainWindowHandle;
                            if (mainWindowHandle == IntPtr.Zero)
                            {
                                Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }

                        if (mainWindowHandle != IntPtr.Zero)
                        {
                            User32API.SendMessage(mainWindowHandle, WM_SETICON, new IntPtr(ICON_SMALL), applicationIcon.Handle);
                            User32API.SendMessage(mainWindowHandle, WM_SETICON, new IntPtr(ICON_BIG), applicationIcon.Handle);
                        }
                    }
                }
                catch (Exception iconError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Setting the icon of process " + processId.ToString() + " failed. Reason: " + iconError.Message);
                }
            }

            /// <summary>
            /// Quotes the program of a command line when the whole text is an existing file
            /// with spaces in its path; a program that carries its own switches is left as it
            /// is.
            /// </summary>
            private static string QuoteProgramPathIfFile(string programCommandLine)
            {
                if (string.IsNullOrEmpty(programCommandLine))
                {
                    return programCommandLine;
                }

                string trimmedProgram = programCommandLine.Trim();
                if (File.Exists(trimmedProgram))
                {
                    return DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(trimmedProgram);
                }

                return trimmedProgram;
            }

            /// <summary>
            /// Splits a command line into its program (quoted or up to the first space) and the
            /// rest.
            /// </summary>
            private static void SplitCommandLine(string commandLine, out string program, out string arguments)
            {
                string trimmedCommandLine = commandLine.Trim();

                if (trimmedCommandLine.StartsWith("\""))
                {
                    int closingQuote = trimmedCommandLine.IndexOf('"', 1);
                    if (closingQuote > 0)
                    {
                        program = trimmedCommandLine.Substring(1, closingQuote - 1);
                        arguments = trimmedCommandLine.Substring(closingQuote + 1).Trim();
                        return;
                    }
                }

                int firstSpace = trimmedCommandLine.IndexOf(' ');
                if (firstSpace < 0)
                {
                    program = trimmedCommandLine.Trim('"');
                    arguments = string.Empty;
                }
                else
                {
                    program = trimmedCommandLine.Substring(0, firstSpace);
                    arguments = trimmedCommandLine.Substring(firstSpace + 1).Trim();
                }
            }

            /// <summary>
            /// The "open" command registered for a file's type: HKEY_CLASSES_ROOT\.ext names the
            /// file type, whose shell\open\command holds the command. Null when there is none.
            /// </summary>
            private static string GetFileTypeOpenCommand(string fileName)
            {
                try
                {
                    string fileExtension = Path.GetExtension(fileName);
                    if (string.IsNullOrEmpty(fileExtension))
                    {
                        return null;
                    }

                    string fileTypeName = null;
                    using (RegistryKey extensionKey = Registry.ClassesRoot.OpenSubKey(fileExtension, false))
                    {
                        if (extensionKey != null)
                        {
                            fileTypeName = extensionKey.GetValue(string.Empty) as string;
                        }
                    }

                    // Some extensions carry the command themselves.
                    string commandKeyPath = string.IsNullOrEmpty(fileTypeName) ?
                                            fileExtension + @"\shell\open\command" :
                                            fileTypeName + @"\shell\open\command";

                    using (RegistryKey commandKey = Registry.ClassesRoot.OpenSubKey(commandKeyPath, false))
                    {
                        if (commandKey == null)
                        {
                            return null;
                        }

                        return commandKey.GetValue(string.Empty) as string;
                    }
                }
                catch (Exception registryError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Reading the registered application of \"" + fileName + "\" failed. Reason: " + registryError.Message);
                    return null;
                }
            }

            /// <summary>
            /// The modules of a process from a tool help module snapshot (32-bit and 64-bit
            /// modules).
            /// </summary>
            private static List<DeviceRemoverProcessModule> GetProcessModulesFromToolhelpSnapshot(int processId)
            {
                List<DeviceRemoverProcessModule> moduleList = new List<DeviceRemoverProcessModule>();
                IntPtr modulesSnapshot = IntPtr.Zero;

                try
                {
                    modulesSnapshot = Kernel32API.CreateToolhelp32Snapshot(SnapshotFlags.Module | SnapshotFlags.Module32, (UInt32)processId);
                    if ((modulesSnapshot == IntPtr.Zero) || (modulesSnapshot == DRStaticData.RuntimeEnvironmentInformation.INVALID_HANDLE_VALUE_PTR_MINUS_1))
                    {
                        modulesSnapshot = IntPtr.Zero;
                        throw new Win32Exception();
                    }

                    MODULEENTRY32 moduleEntry = new MODULEENTRY32();
                    moduleEntry.dwSize = (UInt32)Marshal.SizeOf(typeof(MODULEENTRY32));

                    if (!Kernel32API.Module32First(modulesSnapshot, ref moduleEntry))
                    {
                        throw new Win32Exception();
                    }

                    do
                    {
                        // The snapshot has no entry point address.
                        moduleList.Add(new DeviceRemoverProcessModule(moduleEntry.szModule, moduleEntry.szExePath, moduleEntry.modBaseAddr, IntPtr.Zero, (int)moduleEntry.modBaseSize));
                    } while (Kernel32API.Module32Next(modulesSnapshot, ref moduleEntry));

                    return moduleList;
                }
                finally
                {
                    if (modulesSnapshot != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(modulesSnapshot);
                    }
                }
            }

            /// <summary>
            /// The parent process id of every running process: from the processes snapshot,
            /// and from WMI (Win32_Process.ParentProcessId) when the snapshot has no parents.
            /// </summary>
            private static Dictionary<int, int> GetParentProcessIdsOfRunningProcesses()
            {
                Dictionary<int, int> parentProcessIds = new Dictionary<int, int>();
                Dictionary<UInt32, PROCESSENTRY32> runningProcesses = null;
                Exception snapshotError = null;

                if (!GetAllRunningProcesses(ref runningProcesses, SnapshotFlags.Process, ref snapshotError))
                {
                    throw snapshotError;
                }

                bool anyParentKnown = false;
                foreach (KeyValuePair<UInt32, PROCESSENTRY32> processEntry in runningProcesses)
                {
                    parentProcessIds[(int)processEntry.Key] = (int)processEntry.Value.th32ParentProcessID;
                    anyParentKnown |= (processEntry.Value.th32ParentProcessID != 0);
                }

                if (!anyParentKnown)
                {
                    using (ManagementObjectSearcher processSearcher = new ManagementObjectSearcher(new ObjectQuery("SELECT ProcessId, ParentProcessId FROM Win32_Process")))
                    {
                        using (ManagementObjectCollection foundProcesses = processSearcher.Get())
                        {
                            foreach (ManagementBaseObject foundProcess in foundProcesses)
                            {
                                using (foundProcess)
                                {
                                    parentProcessIds[Convert.ToInt32(foundProcess["ProcessId"])] = Convert.ToInt32(foundProcess["ParentProcessId"]);
                                }
                            }
                        }
                    }
                }

                return parentProcessIds;
            }

            /// <summary>
            /// Adds the descendants of a process, each one after its own descendants. Ids
            /// already seen are skipped, so a reused parent id cannot loop.
            /// </summary>
            private static void AddChildProcessIdsDeepestFirst(int parentProcessId, Dictionary<int, int> parentProcessIds, List<int> descendants, List<int> visitedProcessIds)
            {
                foreach (KeyValuePair<int, int> processParent in parentProcessIds)
                {
                    if ((processParent.Value == parentProcessId) && !visitedProcessIds.Contains(processParent.Key))
                    {
                        visitedProcessIds.Add(processParent.Key);
                        AddChildProcessIdsDeepestFirst(processParent.Key, parentProcessIds, descendants, visitedProcessIds);
                        descendants.Add(processParent.Key);
                    }
                }
            }

            /// <summary>
            /// Reads bytes from another process's memory; a short read throws.
            /// </summary>
            private static byte[] ReadProcessBytes(IntPtr processHandle, IntPtr address, int byteCount)
            {
                byte[] buffer = new byte[byteCount];
                UInt32 bytesRead;

                if (!Kernel32API.ReadProcessMemory(processHandle, address, buffer, (UInt32)byteCount, out bytesRead) || (bytesRead != (UInt32)byteCount))
                {
                    throw new Win32Exception();
                }

                return buffer;
            }

            /// <summary>
            /// Reads a pointer of this process's size from another process's memory.
            /// </summary>
            private static IntPtr ReadProcessPointer(IntPtr processHandle, IntPtr address)
            {
                byte[] pointerBytes = ReadProcessBytes(processHandle, address, IntPtr.Size);
                return (IntPtr.Size == 8) ? new IntPtr(BitConverter.ToInt64(pointerBytes, 0)) : new IntPtr(BitConverter.ToInt32(pointerBytes, 0));
            }

            /// <summary>
            /// The type name of a handle's object, kept by type index once known. Without a
            /// copy of the handle, an unknown type is shown by its index.
            /// </summary>
            private static string GetHandleObjectTypeName(byte objectTypeNumber, IntPtr duplicatedHandle)
            {
                lock (DRStaticData.DeviceRemoverProcess.SystemObjectHandleTypes)
                {
                    string cachedTypeName;
                    if (DRStaticData.DeviceRemoverProcess.SystemObjectHandleTypes.TryGetValue(objectTypeNumber, out cachedTypeName))
                    {
                        return cachedTypeName;
                    }
                }

                if (duplicatedHandle != IntPtr.Zero)
                {
                    string typeName = QueryObjectUnicodeString(duplicatedHandle, ObjectTypeInformationClass);
                    if (!string.IsNullOrEmpty(typeName) && (typeName != DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING))
                    {
                        lock (DRStaticData.DeviceRemoverProcess.SystemObjectHandleTypes)
                        {
                            DRStaticData.DeviceRemoverProcess.SystemObjectHandleTypes[objectTypeNumber] = typeName;
                        }
                        return typeName;
                    }
                }

                return "Object Type " + objectTypeNumber.ToString();
            }

            /// <summary>
            /// Asks NtQueryObject for the name or the type of an object; both answers begin
            /// with a UNICODE_STRING. The not-available text on failure, empty for an unnamed
            /// object.
            /// </summary>
            private static string QueryObjectUnicodeString(IntPtr objectHandle, Int32 objectInformationClass)
            {
                UInt32 bufferSize = 0x400;
                IntPtr informationBuffer = IntPtr.Zero;

                try
                {
                    for (int attempt = 0; attempt < 3; attempt++)
                    {
                        informationBuffer = DeviceRemoverAPI.DRAllocHGlobal(bufferSize);
                        UInt32 requiredSize;
                        NTSTATUS queryStatus = NativeInterfaceAPI.NtQueryObject(objectHandle, objectInformationClass, informationBuffer, bufferSize, out requiredSize);

                        if (queryStatus == NTSTATUS.STATUS_SUCCESS)
                        {
                            int stringLength = (ushort)Marshal.ReadInt16(informationBuffer);
                            IntPtr stringBuffer = Marshal.ReadIntPtr(informationBuffer, IntPtr.Size);
                            if ((stringLength == 0) || (stringBuffer == IntPtr.Zero))
                            {
                                return string.Empty;
                            }
                            return Marshal.PtrToStringUni(stringBuffer, stringLength / 2);
                        }

                        DeviceRemoverAPI.DRFreeHGlobal(informationBuffer);
                        informationBuffer = IntPtr.Zero;

                        if (((queryStatus == NTSTATUS.STATUS_INFO_LENGTH_MISMATCH) || (queryStatus == NTSTATUS.STATUS_BUFFER_OVERFLOW) || (queryStatus == NTSTATUS.STATUS_BUFFER_TOO_SMALL))
                            && (requiredSize > bufferSize))
                        {
                            bufferSize = requiredSize;
                            continue;
                        }

                        break;
                    }
                }
                catch (Exception queryError)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Querying an object handle failed. Reason: " + queryError.Message);
                }
                finally
                {
                    if (informationBuffer != IntPtr.Zero)
                    {
                        DeviceRemoverAPI.DRFreeHGlobal(informationBuffer);
                    }
                }

                return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
            }

            #endregion
        }
    }
}
