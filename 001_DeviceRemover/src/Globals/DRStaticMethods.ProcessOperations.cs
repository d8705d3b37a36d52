/*
 * Reads information about processes: the kernel handles a process owns, its name and image path,
 * whether it can be opened, its parent, and whether that parent is a console shell. It can also
 * suspend or resume a process's threads, load a library into this process and list this process's
 * heaps. Most methods open a native handle or snapshot, query it and release it in a finally. When
 * a native query fails they fall back to System.Diagnostics.Process and then to an error or
 * not-available text, so callers may get a message where they expect a name or path. The int
 * GetParentProcessId overload feeds GetParentProcessNameAndIdString and
 * IsParentProcessCommandLineShell, with -1 marking failure, and loaded library handles go into the
 * shared ApplicationPreloadedPELibraries dictionary on DRStaticData.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Collections.Generic;
using DeviceRemover.Classes;
using System.Windows.Forms;
using DeviceRemover.Forms;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class ProcessOperations
        {
            #region Processes helper functions

            /// <summary>
            /// Wrapper for Raw Per Process allocated handles from the system
            /// </summary>
            /// <returns></returns>
            public static bool GetRawProcessHandlesByProcessId(int processId,
                                                        ref Dictionary<SYSTEM_HANDLE, SYSTEM_HANDLE> 
                                                                        handlesInformationCollection,
                                                                        ref Exception error)
            {
                // The buffer is released after every length mismatch and once more in the finally,
                // so each pass of the loop starts with a fresh allocation of the current
                // dataLength.
                DRVMMemoryBufferClass<SYSTEM_HANDLE_INFORMATION> processesBuffer = 
                                      new DRVMMemoryBufferClass<SYSTEM_HANDLE_INFORMATION>();
                UInt32 dataLength = 0U;
                // Only the starting size depends on the processor width. The retry loop grows the
                // size until the query fits, so the start value changes only how many passes are
                // needed.
                if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                {
                    dataLength = 20U;
                }
                else
                {
                    dataLength = 40U;
                }

                Dictionary<SYSTEM_HANDLE, SYSTEM_HANDLE> tempHandlesListView =
                                                            new Dictionary<SYSTEM_HANDLE, SYSTEM_HANDLE>();

                NTSTATUS nativeApiCallResult = NTSTATUS.STATUS_SUCCESS;
                try
                {
                    // PrepareConstrainedRegions marks the following try as a constrained execution
                    // region. The runtime then prepares the catch and finally code ahead of time,
                    // so the finally that frees the buffer can still run under resource pressure.
                    RuntimeHelpers.PrepareConstrainedRegions();
                    // Loops until the query succeeds; a length mismatch frees the buffer, bumps the
                    // length and retries, and any other failure ends the call with an error.
                    while (true)
                    {
                        processesBuffer.AllocateMemory(((Int32)dataLength), MEMORY_STATE.MEM_COMMIT,
                                                   MEMORY_PROTECTION.PAGE_READWRITE);

                        // NtQuerySystemInformation writes the size it needs into dataLength
                        // through the out parameter. On a mismatch, that value plus one becomes
                        // the size of the next allocation.
                        nativeApiCallResult = NativeInterfaceAPI.NtQuerySystemInformation( 
                                   SystemInformationClass.SystemHandleInformation, 
                                   processesBuffer.MemoryBuffer,
                                    dataLength, 
                                    out dataLength);

                        if (nativeApiCallResult == NTSTATUS.STATUS_INFO_LENGTH_MISMATCH)
                        {
                            processesBuffer.FreeMemory(MEMORY_STATE.MEM_RELEASE);
                            dataLength++;
                            Application.DoEvents();
                            continue;
                        }
                        else
                        {
                            // Any other non-success status would fail again on a retry, so it ends
                            // the call.
                            if (nativeApiCallResult != 0)
                            {
                                throw new Exception(nativeApiCallResult.ToString());
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    SYSTEM_HANDLE_INFORMATION handleInformation = 
                                DRStaticMethods.RuntimeOperations.GenericMarshal<SYSTEM_HANDLE_INFORMATION>.PtrToStructure(
                                                                        processesBuffer.MemoryBuffer);

                    // The first pointer-sized field of the buffer is read as the number of entries
                    // that follow.
                    Int32 numberOfHandles = (Int32)(Marshal.ReadIntPtr(processesBuffer.MemoryBuffer));

                    //here we jump the first IntPtr item on structure, no need to rely on that.
                    int baseOffset = Marshal.SizeOf(typeof(IntPtr));
                    // Entry i starts at IntPtr.Size + i * handleStructSize. With 8-byte pointers
                    // and a 24-byte entry, entry 0 starts at offset 8, entry 1 at 32 and entry 2
                    // at 56.
                    Int32 handleStructSize = Marshal.SizeOf(typeof(SYSTEM_HANDLE));
                    for (Int32 index = 0; index < numberOfHandles; index++)
                    {
                        SYSTEM_HANDLE systemHandle = DRStaticMethods.RuntimeOperations.GenericMarshal<SYSTEM_HANDLE>.PtrToStructure(
                                            IntPtr.Add(processesBuffer.MemoryBuffer, baseOffset));

                        // Each entry's owner id is widened to Int64 before the comparison, and
                        // only entries owned by processId are kept. The whole system table is
                        // still read and walked on every call.
                        if (((Int64)systemHandle.ProcessId) == processId)
                        {
                            // Each entry is both its own key and its own value. Add throws on an
                            // entry equal to one already stored, which lands in the catch and
                            // fails the whole call.
                            tempHandlesListView.Add(systemHandle, systemHandle);
                        }

                        baseOffset += handleStructSize;
                        Application.DoEvents();
                    }
                    
                    // The caller's collection is replaced only after the walk ends. On any failure
                    // it keeps its previous value, and error carries the exception.
                    handlesInformationCollection = tempHandlesListView;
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
                    processesBuffer.FreeMemory(MEMORY_STATE.MEM_RELEASE);
                }
            }

            /// <summary>
            /// General process name from a process id
            /// </summary>
            /// <returns></returns>
            public static string GetProcessNameFromId(int processId)
            {
                IntPtr processHandle = IntPtr.Zero;
                IntPtr zwQueryInfoBuffer = IntPtr.Zero;
                UInt32 bufferLength = 0;
                UInt32 returnLengthFromZwQuery = 0;
                try
                {
                    // Only query-information access is requested. If OpenProcess fails, the Win32
                    // error goes to the catch, which tries Process.GetProcessById instead.
                    processHandle = Kernel32API.OpenProcess(ProcessAccessFlags.QueryInformation,
                                                        false, processId);
                    if (processHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                    else
                    {
                        // This first call passes no buffer and ignores its status; its only
                        // purpose is to learn, through returnLengthFromZwQuery, how much to
                        // allocate.
                        NativeInterfaceAPI.NtQueryInformationProcess(processHandle,
                                ProcessInformationClass.ProcessImageFileName,
                                IntPtr.Zero, bufferLength,
                                out returnLengthFromZwQuery);

                        zwQueryInfoBuffer = DeviceRemoverAPI.DRAllocHGlobal(returnLengthFromZwQuery);
                        // The second call fills the buffer with a UNICODE_STRING describing the
                        // image path in NT device form, for example
                        // \Device\HarddiskVolume3\Windows\notepad.exe.
                        NTSTATUS ntStatusResult = NativeInterfaceAPI.NtQueryInformationProcess(processHandle,
                                                        ProcessInformationClass.ProcessImageFileName,
                                                        zwQueryInfoBuffer, returnLengthFromZwQuery,
                                                        out returnLengthFromZwQuery);
                        if (ntStatusResult == NTSTATUS.STATUS_SUCCESS)
                        {
                            //Unmanaged -> Managed structure copy in a more .NET way
                            UNICODE_STRING buffer = DRStaticMethods.RuntimeOperations.GenericMarshal<UNICODE_STRING>.PtrToStructure(zwQueryInfoBuffer);
                            // GetFileNameWithoutExtension keeps only the last path part without
                            // its extension, so the path above becomes notepad, the same form that
                            // Process.ProcessName gives.
                            return Path.GetFileNameWithoutExtension(buffer.ToString());
                        }
                        else
                        {
                            //if we can't do that let's do the legacy way
                            using (Process processObject = Process.GetProcessById(processId))
                            {
                                return processObject.ProcessName;
                            }
                        }
                    }
                }
                catch (Exception exceptionError)
                {
                    //if we can't do that let's do the legacy way
                    try
                    {
                        // When both ways fail, the first exception's text is returned with a
                        // prefix, so the result is either a name or an error sentence and is never
                        // thrown.
                        using (Process processObject = Process.GetProcessById(processId))
                        {
                            return processObject.ProcessName;
                        }
                    }
                    catch (Exception)
                    {
                        //return the first error !!
                        return "Process Name Error: " + exceptionError.Message;
                    }
                }
                finally
                {
                    // The buffer and the handle are released on every path, including returns from
                    // inside the try.
                    if (zwQueryInfoBuffer != IntPtr.Zero)
                    {
                        DeviceRemoverAPI.DRFreeHGlobal(zwQueryInfoBuffer);
                    }
                    if (processHandle != IntPtr.Zero)
                    {
                        Kernel32API.CloseHandle(processHandle);
                    }
                }
            }

            /// <summary>
            /// Get filename of Process's Main Module
            /// </summary>
            /// <param name="processId">Process Identifier</param>
            /// <returns>Process Full Path String</returns>
            public static string GetProcessModuleFileNameFromProcessId(int processId)
            {
                // Ids 0, 4 and 8 are answered without opening a process: 0 gives the not-available
                // text, and 4 or 8 give the kernel image path from
                // GetWindowsNTKernelImageFileOnSystem.
                if (processId == 0) //IDLE
                {
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
                else if ((processId == 8) || (processId == 4)) //NT Kernel & System or 64bit kernel on System.
                {
                    return DRStaticMethods.WindowsInformation.GetWindowsNTKernelImageFileOnSystem();
                }
                IntPtr processHandle = IntPtr.Zero;
                // processPathSize starts as the buffer capacity in characters.
                // QueryFullProcessImageName takes it by reference and writes back the number of
                // characters it copied.
                UInt32 processPathSize = 520U;
                ProcessAccessFlags processAccessFlags;
                StringBuilder imagePath = new StringBuilder((int)processPathSize);
                try
                {
                    // Before Vista the process is opened for VM read and query information, which
                    // GetModuleFileNameEx needs. From Vista on, the lighter limited-query right is
                    // enough for QueryFullProcessImageName, so more processes can be opened.
                    if (!DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                    {
                        processAccessFlags =
                            ProcessAccessFlags.VMRead | ProcessAccessFlags.QueryInformation;
                    }
                    else
                    {
                        processAccessFlags = ProcessAccessFlags.QueryLimitedInformation; // Windows Vista only!!, QUERY_LIMITED_INFORMATION NEW Nativeflag
                    }

                    processHandle = Kernel32API.OpenProcess(processAccessFlags, false, processId);
                    if (processHandle == IntPtr.Zero)
                    {
                        throw new Win32Exception();
                    }
                    else
                    {
                        if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                        {
                            // PROCESS_NAME_DOS asks for a drive-letter path such as
                            // C:\Windows\notepad.exe instead of the NT device form.
                            if (Kernel32API.QueryFullProcessImageName(processHandle,
                                             QueryFullProcessImageNameFlags.PROCESS_NAME_DOS,
                                              imagePath, ref processPathSize) == false)
                            {
                                throw new Win32Exception();
                            }
                            else
                            {
                                return imagePath.ToString();
                            }
                        }
                        else
                        {
                            // With a null module handle, GetModuleFileNameEx returns the file name
                            // of the process's main executable. A return of 0 means the call
                            // failed.
                            if (PsapiAPI.GetModuleFileNameEx(processHandle,
                                            IntPtr.Zero, imagePath,
                                            520U) == 0)
                            {
                                throw new Win32Exception();
                            }
                            else
                            {
                                return imagePath.ToString();
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure above falls back to the main module path from Process. If that
                    // also fails, the exception message itself is returned, so callers cannot tell
                    // a path from an error by type alone.
                    try
                    {
                        using (Process processObject = Process.GetProcessById(processId))
                        {
                            return processObject.MainModule.FileName;
                        }
                    }
                    catch (Exception getProcessByIdException)
                    {
                        return getProcessByIdException.Message;
                    }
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
            /// Check if a process is accessible, returns a bool indicating if ok.
            /// </summary>
            /// <param name="processId"></param>
            /// <returns></returns>
            public static bool IsProcessAccessible(int processId)
            {
                // Ids 0, 4 and 8 report false without any attempt. For all other ids, the answer
                // is whether OpenProcess grants VM read plus query information, the stronger
                // pre-Vista rights. A process reported inaccessible here may still yield its image
                // path through the limited right used in GetProcessModuleFileNameFromProcessId.
                switch (processId)
                {
                    case 0: //System Idle Process
                    case 4: //Kernel System Process
                    case 8: //NT Kernel & System
                        {
                            return false;
                        }
                    default:
                        {
                            IntPtr processHandle = IntPtr.Zero;
                            try
                            {
                                processHandle = Kernel32API.OpenProcess(ProcessAccessFlags.VMRead | ProcessAccessFlags.QueryInformation,
                                                                    false, processId);

                                if (processHandle != IntPtr.Zero)
                                {
                                    // The handle serves only as a probe and is closed in the
                                    // finally, including on the true path.
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            finally
                            {
                                if (processHandle != IntPtr.Zero)
                                {
                                    Kernel32API.CloseHandle(processHandle);
                                }
                            }
                        }
                }
            }

            /// <summary>
            /// Get Process [Name(id)] string value
            /// </summary>
            /// <param name="processId"></param>
            /// <returns></returns>
            public static string GetProcessIdAndNameString(int processId)
            {
                string processString;
                try
                {
                    // Example: a live process 1234 named notepad gives "[notepad(1234)]". A
                    // process that is not alive, or any exception, gives the not-available text.
                    if (DRStaticMethods.ProcessOperations.IsProcessAlive(processId))
                    {
                        using (Process tempProcessObject = Process.GetProcessById(processId))
                        {
                            processString = "[" + tempProcessObject.ProcessName +
                                            "(" + tempProcessObject.Id.ToString() +
                                            ")]";
                        }
                    }
                    else
                    {
                        processString = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                    }
                }
                catch
                {
                    processString =
                               DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
                return processString;
            }

            /// <summary>
            /// Get Parent Process Id with a overload, returning only the Parent Process Id.
            /// </summary>
            /// <param name="processId"></param>
            /// <returns>Parent Process Id. -1 if error</returns>
            public static int GetParentProcessId(int processId)
            {
                // The error is discarded, so a failed lookup shows only as -1 in the result.
                Exception tempError = null;
                int pProcessId;
                GetParentProcessId(processId, out pProcessId, ref tempError);
                return pProcessId;
            }

            /// <summary>
            /// Get Parent Process Id
            /// </summary>
            /// <param name="processObject"></param>
            /// <param name="parentProcessId"></param>
            /// <param name="processError"></param>
            /// <returns></returns>
            public static bool GetParentProcessId(Process processObject,
                                                  out int parentProcessId,
                                                  ref Exception processError)
            {
                // If reading processObject.Id throws, the result is the same -1 and false as any
                // other failure, with that exception stored in processError.
                try
                {
                    return GetParentProcessId(processObject.Id, out parentProcessId,
                                              ref processError);
                }
                catch (Exception exceptionError)
                {
                    parentProcessId = -1;
                    processError = exceptionError;
                    return false;
                }
            }

            /// <summary>
            /// Get Parent Process Id by using NtQueryInformationProcess
            /// </summary>
            /// <param name="processId"></param>
            /// <param name="parentProcessId"></param>
            /// <param name="idError"></param>
            /// <returns></returns>
            public static bool GetParentProcessId(int processId, out int parentProcessId,
                                                  ref Exception idError)
            {
                try
                {
                    PROCESS_BASIC_INFORMATION pbiData;
                    Exception processPBIDataError = null;
                    // If the basic-information helper fails, its exception is rethrown so that the
                    // catch sets -1 and false in one place.
                    if (GetProcessPBIData(processId, out pbiData,
                                          ref processPBIDataError) == false)
                    {
                        throw processPBIDataError;
                    }
                    else
                    {
                        // The parent id is the InheritedFromUniqueProcessId field of the process's
                        // basic information, cast to Int32 as it is read.
                        parentProcessId = (Int32)pbiData.InheritedFromUniqueProcessId;
                        idError = null;
                        return true;
                    }
                }
                catch (Exception exceptionError)
                {
                    idError = exceptionError;
                    parentProcessId = -1;
                    return false;
                }
            }

            /// <summary>
            /// Is parent process a win32 command line windows shell 
            /// </summary>
            /// <param name="processId"></param>
            /// <returns></returns>
            public static bool IsParentProcessCommandLineShell(int processId)
            {
                try
                {
                    // A failed parent lookup gives -1 and ends with false before any process is
                    // opened.
                    int parentProcessId = DRStaticMethods.ProcessOperations.GetParentProcessId(processId);
                    if (parentProcessId == -1)
                    {
                        return false;
                    }

                    using (Process parentProcessObject = Process.GetProcessById(parentProcessId))
                    {
                        // The result is true when the parent's main module path contains
                        // <SystemDirectory>\cmd.exe, ignoring case, or, failing that, when its PE
                        // subsystem is the console one; IsPEFileSubSystem must return exactly
                        // True, so Unknown counts as no. Reading MainModule throws for a process
                        // this one cannot inspect, and that also ends in false.
                        if (parentProcessObject.MainModule.FileName.IndexOf(
                            Path.Combine(
                              DRStaticData.WindowsEnvironment.SystemDirectory,
                              "cmd.exe"),
                              StringComparison.InvariantCultureIgnoreCase) != -1
                                                                                ||
                            DRStaticMethods.BinaryImageOperations.IsPEFileSubSystem(
                                    parentProcessObject.MainModule.FileName,
                                    PE_FILE_SUBSYSTEMS.IMAGE_SUBSYSTEM_WINDOWS_CUI) == TriStateResult.True
                           )
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Suspend or Resume a given process
            /// </summary>
            /// <returns></returns>
            public static TriStateResult SuspendOrResumeProcess(int processId, bool resumeProcess)
            {
                try
                {
                    // Each thread is opened separately with suspend-resume access only. Threads
                    // that cannot be opened are skipped without error, so True means the pass
                    // completed, not that every thread changed state.
                    using (Process proc = Process.GetProcessById(processId))
                    {
                        foreach (ProcessThread pT in proc.Threads)
                        {
                            IntPtr pOpenThread = IntPtr.Zero;
                            try
                            {
                                pOpenThread = Kernel32API.OpenThread(ThreadAccess.SUSPEND_RESUME, false, (UInt32)pT.Id);
                                if (pOpenThread != IntPtr.Zero)
                                {
                                    //resume
                                    if (resumeProcess)
                                    {
                                        // Resume calls ResumeThread only for threads listed as
                                        // waiting with reason Suspended, and suspend calls
                                        // SuspendThread only for the other threads. ResumeThread
                                        // lowers a thread's suspend count by one, so a thread
                                        // whose count is above one stays suspended.
                                        if (pT.ThreadState == ThreadState.Wait && pT.WaitReason == ThreadWaitReason.Suspended)
                                        {
                                            Kernel32API.ResumeThread(pOpenThread);
                                        }
                                    }
                                    //suspend
                                    else
                                    {
                                        if (pT.ThreadState != ThreadState.Wait || pT.WaitReason != ThreadWaitReason.Suspended)
                                        {
                                            Kernel32API.SuspendThread(pOpenThread);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                if (pOpenThread != IntPtr.Zero)
                                {
                                    Kernel32API.CloseHandle(pOpenThread);
                                }
                            }
                            Application.DoEvents();
                        }
                    }
                    return TriStateResult.True;
                }
                catch
                {
                    // Any exception, for example an id with no running process, gives Unknown.
                    // Threads already changed before the exception stay changed.
                    return TriStateResult.Unknown;
                }
            }

            /// <summary>
            /// Loads a library and adds it to the Application's Preloaded Objects Collection
            /// </summary>
            /// <param name="libraryFullPath"></param>
            /// <returns></returns>
            public static bool LoadLibraryAndAddToApplicationLoadedLibraries(string libraryFullPath)
            {
                try
                {
                    // A zero handle means the load failed. The dictionary is keyed by the returned
                    // handle, so a handle already recorded gives false and its path is not stored
                    // again.
                    IntPtr tempLoadedLibrary = DRWin32API.Kernel32API.LoadLibrarySafe(libraryFullPath);
                    if (tempLoadedLibrary == IntPtr.Zero)
                    {
                        return false;
                    }

                    //Already loaded library
                    if (DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries.ContainsKey(tempLoadedLibrary))
                    {
                        return false;
                    }

                    DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries.Add(tempLoadedLibrary, libraryFullPath);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Get the Module File Name from a thread owner and his address
            /// </summary>
            /// <param name="processId"></param>
            /// <param name="threadId"></param>
            /// <param name="threadAddress"></param>
            /// <returns></returns>
            public static String GetModuleFileNameByThreadAddressRange(Int32 processId, Int32 threadId,
                                                                               IntPtr threadAddress)
            {
                IntPtr modulesSnapshot = IntPtr.Zero;
                // dwSize must hold the structure size before Module32First is called, or the call
                // rejects the structure.
                MODULEENTRY32 moduleInformation = new MODULEENTRY32();
                moduleInformation.dwSize = (UInt32)Marshal.SizeOf(typeof(MODULEENTRY32));
                try
                {
                    // The snapshot lists the modules of processId. Asking for both Module and
                    // Module32 also includes the 32-bit modules of a WOW64 process when this
                    // process is 64-bit.
                    modulesSnapshot =
                        Kernel32API.CreateToolhelp32Snapshot(SnapshotFlags.Module | SnapshotFlags.Module32, ((UInt32)processId));
                    if (modulesSnapshot == DRStaticData.RuntimeEnvironmentInformation.INVALID_HANDLE_VALUE_PTR_MINUS_1)
                    {
                        throw new Win32Exception();
                    }
                    //get first module
                    else if (Kernel32API.Module32First(modulesSnapshot, ref moduleInformation) == false)
                    {
                        throw new Win32Exception();
                    }
                    //verify if address is on first module
                    else if ((threadAddress.ToInt64() >= moduleInformation.modBaseAddr.ToInt64())
                                && threadAddress.ToInt64() <= (moduleInformation.modBaseAddr.ToInt64()
                                                               + moduleInformation.modBaseSize))
                    {
                        return moduleInformation.szExePath;
                    }
                    else
                    {
                        // The do-while starts with the module already held in moduleInformation
                        // before Module32Next moves on. The loop ends when Module32Next returns
                        // false after the last module, and no match gives String.Empty.
                        do
                        {
                            if ((threadAddress.ToInt64() >= moduleInformation.modBaseAddr.ToInt64())
                                && threadAddress.ToInt64() <= (moduleInformation.modBaseAddr.ToInt64()
                                                               + moduleInformation.modBaseSize))
                            {
                                return moduleInformation.szExePath;
                            }
                        } while (Kernel32API.Module32Next(modulesSnapshot, ref moduleInformation));
                        //Not found
                        return String.Empty;
                    }
                }
                catch
                {
                    // Any failure to take or walk the snapshot gives the UNKNOWN_4985 text instead
                    // of a path.
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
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
            /// Get Parent Process Id [Name(id)] string value
            /// </summary>
            /// <param name="processId"></param>
            /// <returns></returns>
            public static string GetParentProcessNameAndIdString(int processId)
            {
                return DRStaticMethods.ProcessOperations.GetProcessIdAndNameString(DRStaticMethods.ProcessOperations.GetParentProcessId(processId));
            }

            /// <summary>
            /// Lists the heap handles of the current process, returning null if an exception
            /// occurs.
            /// </summary>
            public static IntPtr[] GetProcessHeaps()
            {

                try
                {
                    // The first call passes a zero count and no array and returns how many heaps
                    // the process has. The array is then sized to that count and filled by the
                    // second call.
                    IntPtr[] pHeaps=null;
                    UInt32 Heaps = 0;
                    Heaps= DRWin32API.Kernel32API.GetProcessHeaps(Heaps,pHeaps);
                    pHeaps = new IntPtr[Heaps];
                    // A return of 0 from the second call is treated as failure, and the result
                    // falls back to a single element: the default heap from GetProcessHeap.
                    if(DRWin32API.Kernel32API.GetProcessHeaps(Heaps,pHeaps)==0)
                    {
                        pHeaps = new IntPtr[1];
                        pHeaps[0] = DRWin32API.Kernel32API.GetProcessHeap();
                    }
                    return pHeaps;
                }
                catch
                {
                    return null;
                }
            }

            #endregion
        }

    }
}
