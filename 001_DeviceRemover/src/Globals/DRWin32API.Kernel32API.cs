using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: the Windows base services (kernel32.dll).
    /// </summary>
    public static partial class DRWin32API
    {
        /// <summary>
        /// The Windows base services: handles, processes, threads, memory, libraries, resources,
        /// files and power (kernel32.dll).
        /// </summary>
        public static partial class Kernel32API
        {
            /// <summary>Duplicates a handle of another process into the target process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "DuplicateHandle", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DuplicateHandle(IntPtr hSourceProcessHandle, IntPtr hSourceHandle, IntPtr hTargetProcessHandle, out IntPtr lpTargetHandle,
                                                      UInt32 dwDesiredAccess, [MarshalAs(UnmanagedType.Bool)] bool bInheritHandle, UInt32 dwOptions);

            #region Handles / Processes / Threads

            /// <summary>Closes an object handle.</summary>
            [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool CloseHandle(IntPtr handle);

            /// <summary>Closes a file handle.</summary>
            [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool CloseHandle(SafeFileHandle handle);

            [DllImport("kernel32.dll", EntryPoint = "DuplicateHandle", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool DuplicateHandle(IntPtr hSourceProcessHandle, IntPtr hSourceHandle, IntPtr hTargetProcessHandle, IntPtr lpTargetHandle,
                                                       UInt32 dwDesiredAccess, [MarshalAs(UnmanagedType.Bool)] bool bInheritHandle, UInt32 dwOptions);

            private const UInt32 DUPLICATE_CLOSE_SOURCE = 0x00000001;
            private const UInt32 PROCESS_DUP_HANDLE = 0x00000040;

            /// <summary>
            /// Closes a handle that belongs to another process (DuplicateHandle with DUPLICATE_CLOSE_SOURCE).
            /// </summary>
            /// <param name="processId">The id of the process that owns the handle.</param>
            /// <param name="handle">The handle value in that process.</param>
            /// <param name="exception">Receives the Win32 error on failure, else null.</param>
            /// <returns>True if the handle has been closed.</returns>
            public static bool CloseHandleEx(UInt32 processId, IntPtr handle, ref Exception exception)
            {
                IntPtr processHandle = IntPtr.Zero;
                try
                {
                    processHandle = OpenProcess((ProcessAccessFlags)PROCESS_DUP_HANDLE, false, processId);
                    if (processHandle == IntPtr.Zero)
                        throw new Win32Exception();

                    if (!DuplicateHandle(processHandle, handle, IntPtr.Zero, IntPtr.Zero, 0, false, DUPLICATE_CLOSE_SOURCE))
                        throw new Win32Exception();

                    exception = null;
                    return true;
                }
                catch (Exception e)
                {
                    exception = e;
                    return false;
                }
                finally
                {
                    if (processHandle != IntPtr.Zero)
                        CloseHandle(processHandle);
                }
            }

            /// <summary>Opens a process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "OpenProcess", SetLastError = true)]
            public static extern IntPtr OpenProcess(ProcessAccessFlags desiredAccess, [MarshalAs(UnmanagedType.Bool)] bool inheritHandle, Int32 processId);

            /// <summary>Opens a process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "OpenProcess", SetLastError = true)]
            public static extern IntPtr OpenProcess(ProcessAccessFlags desiredAccess, [MarshalAs(UnmanagedType.Bool)] bool inheritHandle, UInt32 processId);

            /// <summary>Opens a thread.</summary>
            [DllImport("kernel32.dll", EntryPoint = "OpenThread", SetLastError = true)]
            public static extern IntPtr OpenThread(ThreadAccess desiredAccess, [MarshalAs(UnmanagedType.Bool)] bool inheritHandle, UInt32 threadId);

            /// <summary>Returns the pseudo handle of the current process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess")]
            public static extern IntPtr GetCurrentProcess();

            [DllImport("kernel32.dll", EntryPoint = "GetExitCodeProcess", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool GetExitCodeProcessNative(IntPtr hProcess, out UInt32 exitCode);

            /// <summary>
            /// Returns the exit code of a process (STILL_ACTIVE = 259 while it runs).
            /// Throws a Win32Exception if the process cannot be opened or queried.
            /// </summary>
            /// <param name="processId">The id of the process.</param>
            /// <returns>The exit code.</returns>
            public static Int32 GetExitCodeProcess(Int32 processId)
            {
                IntPtr processHandle = OpenProcess(ProcessAccessFlags.QueryLimitedInformation, false, processId);
                if (processHandle == IntPtr.Zero)
                    processHandle = OpenProcess(ProcessAccessFlags.QueryInformation, false, processId);
                if (processHandle == IntPtr.Zero)
                    throw new Win32Exception();

                try
                {
                    UInt32 exitCode;
                    if (!GetExitCodeProcessNative(processHandle, out exitCode))
                        throw new Win32Exception();
                    return unchecked((Int32)exitCode);
                }
                finally
                {
                    CloseHandle(processHandle);
                }
            }

            /// <summary>Terminates a process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "TerminateProcess", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool TerminateProcess(IntPtr hProcess, UInt32 exitCode);

            /// <summary>Terminates all processes of a job object.</summary>
            [DllImport("kernel32.dll", EntryPoint = "TerminateJobObject", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool TerminateJobObject(IntPtr hJob, UInt32 exitCode);

            /// <summary>Suspends a thread; returns the previous suspend count (0xFFFFFFFF on failure).</summary>
            [DllImport("kernel32.dll", EntryPoint = "SuspendThread", SetLastError = true)]
            public static extern UInt32 SuspendThread(IntPtr hThread);

            /// <summary>Resumes a thread; returns the previous suspend count (0xFFFFFFFF on failure).</summary>
            [DllImport("kernel32.dll", EntryPoint = "ResumeThread", SetLastError = true)]
            public static extern UInt32 ResumeThread(IntPtr hThread);

            /// <summary>Terminates a thread with the given exit code.</summary>
            [DllImport("kernel32.dll", EntryPoint = "TerminateThread", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool TerminateThread(IntPtr hThread, UInt32 exitCode);

            /// <summary>Tells whether the dynamic priority boosts of a thread are disabled.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetThreadPriorityBoost", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetThreadPriorityBoost(IntPtr hThread, [MarshalAs(UnmanagedType.Bool)] out bool disablePriorityBoost);

            /// <summary>Returns the full image name of a process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "QueryFullProcessImageNameW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool QueryFullProcessImageName(IntPtr hProcess, QueryFullProcessImageNameFlags flags, StringBuilder exeName, ref UInt32 size);

            /// <summary>Takes a snapshot of the processes, modules, ... of the system.</summary>
            [DllImport("kernel32.dll", EntryPoint = "CreateToolhelp32Snapshot", SetLastError = true)]
            public static extern IntPtr CreateToolhelp32Snapshot(SnapshotFlags flags, UInt32 processId);

            /// <summary>Returns the first module of a snapshot.</summary>
            [DllImport("kernel32.dll", EntryPoint = "Module32FirstW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool Module32First(IntPtr hSnapshot, ref MODULEENTRY32 moduleEntry);

            /// <summary>Returns the next module of a snapshot.</summary>
            [DllImport("kernel32.dll", EntryPoint = "Module32NextW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool Module32Next(IntPtr hSnapshot, ref MODULEENTRY32 moduleEntry);

            /// <summary>Breaks into the debugger in the current process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "DebugBreak")]
            public static extern void DebugBreak();

            /// <summary>Breaks into the debugger in another process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "DebugBreakProcess", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DebugBreakProcess(IntPtr hProcess);

            /// <summary>Sends a string to the attached debugger.</summary>
            [DllImport("kernel32.dll", EntryPoint = "OutputDebugStringW", CharSet = CharSet.Unicode)]
            public static extern void OutputDebugString(string text);

            /// <summary>Returns the window of the console of the process, if any.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetConsoleWindow")]
            public static extern IntPtr GetConsoleWindow();

            #endregion

            #region Memory

            /// <summary>Reserves or commits memory in a process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "VirtualAllocEx", SetLastError = true)]
            public static extern IntPtr VirtualAllocEx(IntPtr hProcess, IntPtr address, UInt32 size, MEMORY_STATE allocationType, MEMORY_PROTECTION protect);

            /// <summary>Releases or decommits memory in a process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "VirtualFreeEx", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool VirtualFreeEx(IntPtr hProcess, IntPtr address, UInt32 size, MEMORY_STATE freeType);

            [DllImport("kernel32.dll", EntryPoint = "ReadProcessMemory", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool ReadProcessMemoryNative(IntPtr hProcess, IntPtr baseAddress, [Out] byte[] buffer, UIntPtr size, out UIntPtr bytesRead);

            /// <summary>Reads memory of a process (ReadProcessMemory).</summary>
            /// <param name="hProcess">The process (PROCESS_VM_READ).</param>
            /// <param name="baseAddress">The address to read from.</param>
            /// <param name="buffer">Receives the bytes.</param>
            /// <param name="size">The number of bytes to read.</param>
            /// <param name="bytesRead">Receives the number of bytes read.</param>
            /// <returns>True on success; the Win32 error is set on failure.</returns>
            public static bool ReadProcessMemory(IntPtr hProcess, IntPtr baseAddress, byte[] buffer, UInt32 size, out UInt32 bytesRead)
            {
                UIntPtr read;
                bool result = ReadProcessMemoryNative(hProcess, baseAddress, buffer, new UIntPtr(size), out read);
                bytesRead = (UInt32)read.ToUInt64();
                return result;
            }

            /// <summary>Flushes the instruction cache of a process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "FlushInstructionCache", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool FlushInstructionCache(IntPtr hProcess, IntPtr baseAddress, UInt32 size);

            /// <summary>Frees a local memory object (e.g. a FormatMessage buffer).</summary>
            [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
            public static extern IntPtr LocalFree(IntPtr hMem);

            /// <summary>Returns the default heap of the process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetProcessHeap", SetLastError = true)]
            public static extern IntPtr GetProcessHeap();

            /// <summary>Returns the heaps of the process; the result is the total number of heaps.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetProcessHeaps", SetLastError = true)]
            public static extern UInt32 GetProcessHeaps(UInt32 numberOfHeaps, [Out] IntPtr[] processHeaps);

            /// <summary>Creates a private heap.</summary>
            [DllImport("kernel32.dll", EntryPoint = "HeapCreate", SetLastError = true)]
            public static extern IntPtr HeapCreate(HeapCreateFlags options, Int32 initialSize, Int32 maximumSize);

            /// <summary>Destroys a private heap.</summary>
            [DllImport("kernel32.dll", EntryPoint = "HeapDestroy", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool HeapDestroy(IntPtr hHeap);

            /// <summary>Allocates a block from a heap.</summary>
            [DllImport("kernel32.dll", EntryPoint = "HeapAlloc", SetLastError = true)]
            public static extern IntPtr HeapAlloc(IntPtr hHeap, HeapAllocFlags flags, Int32 bytes);

            /// <summary>Frees a block of a heap.</summary>
            [DllImport("kernel32.dll", EntryPoint = "HeapFree", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool HeapFree(IntPtr hHeap, HeapFreeFlags flags, IntPtr mem);

            /// <summary>Coalesces the free blocks of a heap; returns the largest free block.</summary>
            [DllImport("kernel32.dll", EntryPoint = "HeapCompact", SetLastError = true)]
            public static extern Int32 HeapCompact(IntPtr hHeap, HeapCompactFlags flags);

            /// <summary>Validates a heap or one of its blocks.</summary>
            [DllImport("kernel32.dll", EntryPoint = "HeapValidate", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool HeapValidate(IntPtr hHeap, HeapValidateFlags flags, IntPtr mem);

            #endregion

            #region Libraries / Resources / Messages

            /// <summary>Loads a library.</summary>
            [DllImport("kernel32.dll", EntryPoint = "LoadLibraryW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr LoadLibrary(string fileName);

            /// <summary>Loads a library with flags (e.g. as a data file).</summary>
            [DllImport("kernel32.dll", EntryPoint = "LoadLibraryExW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr LoadLibraryEx(string fileName, IntPtr hFile, LoadLibraryFlags flags);

            /// <summary>
            /// Loads a library without the system's critical error message boxes
            /// (SetErrorMode around LoadLibrary). The Win32 error of LoadLibrary is kept.
            /// </summary>
            /// <param name="fileName">The library to load.</param>
            /// <returns>The module handle, or IntPtr.Zero on failure.</returns>
            public static IntPtr LoadLibrarySafe(string fileName)
            {
                SetErrorModeFlags previousMode = SetErrorMode(SetErrorModeFlags.SEM_FAILCRITICALERRORS | SetErrorModeFlags.SEM_NOOPENFILEERRORBOX);
                try
                {
                    return LoadLibrary(fileName);
                }
                finally
                {
                    SetErrorMode(previousMode);
                }
            }

            /// <summary>
            /// Loads a library with flags without the system's critical error message boxes
            /// (SetErrorMode around LoadLibraryEx). The Win32 error of LoadLibraryEx is kept.
            /// </summary>
            /// <param name="fileName">The library to load.</param>
            /// <param name="hFile">Reserved, IntPtr.Zero.</param>
            /// <param name="flags">The load flags.</param>
            /// <returns>The module handle, or IntPtr.Zero on failure.</returns>
            public static IntPtr LoadLibraryExSafe(string fileName, IntPtr hFile, LoadLibraryFlags flags)
            {
                SetErrorModeFlags previousMode = SetErrorMode(SetErrorModeFlags.SEM_FAILCRITICALERRORS | SetErrorModeFlags.SEM_NOOPENFILEERRORBOX);
                try
                {
                    return LoadLibraryEx(fileName, hFile, flags);
                }
                finally
                {
                    SetErrorMode(previousMode);
                }
            }

            /// <summary>Frees a loaded library.</summary>
            [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool FreeLibrary(IntPtr hModule);

            /// <summary>Returns the handle of a module loaded in the process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetModuleHandleW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr GetModuleHandle(string moduleName);

            /// <summary>Returns the full path of a module loaded in the process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetModuleFileNameW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 GetModuleFileName(IntPtr hModule, StringBuilder fileName, UInt32 size);

            /// <summary>Returns the address of an exported function (names are ANSI).</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
            public static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

            /// <summary>Formats a message text (e.g. of a message table of a module).</summary>
            [DllImport("kernel32.dll", EntryPoint = "FormatMessageW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 FormatMessage(FormatMessageFlags flags, IntPtr source, Int32 messageId, Int32 languageId, ref IntPtr buffer, Int32 size, IntPtr[] arguments);

            [DllImport("kernel32.dll", EntryPoint = "FindResourceW", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern IntPtr FindResourceW(IntPtr hModule, string name, IntPtr type);

            /// <summary>Finds a named resource of a predefined type (FindResource with MAKEINTRESOURCE(type)).</summary>
            /// <param name="hModule">The module that holds the resource.</param>
            /// <param name="name">The resource name (e.g. "#1").</param>
            /// <param name="type">The resource type.</param>
            /// <returns>The resource information handle, or IntPtr.Zero.</returns>
            public static IntPtr FindResource(IntPtr hModule, string name, BinaryResourceTypes type)
            {
                return FindResourceW(hModule, name, new IntPtr((long)type));
            }

            /// <summary>Starts updating the resources of an executable file.</summary>
            [DllImport("kernel32.dll", EntryPoint = "BeginUpdateResourceW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr BeginUpdateResource(string fileName, [MarshalAs(UnmanagedType.Bool)] bool deleteExistingResources);

            [DllImport("kernel32.dll", EntryPoint = "UpdateResourceW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool UpdateResourceW(IntPtr hUpdate, IntPtr type, IntPtr name, UInt16 language, IntPtr data, UInt32 size);

            [DllImport("kernel32.dll", EntryPoint = "UpdateResourceW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool UpdateResourceW(IntPtr hUpdate, IntPtr type, IntPtr name, UInt16 language, byte[] data, UInt32 size);

            /// <summary>Adds, replaces (or with no data deletes) a resource of a predefined type with an integer id.</summary>
            public static bool UpdateResource(IntPtr hUpdate, BinaryResourceTypes type, UInt32 name, UInt16 language, IntPtr data, UInt32 size)
            {
                return UpdateResourceW(hUpdate, new IntPtr((long)type), new IntPtr((long)name), language, data, size);
            }

            /// <summary>Adds or replaces a resource of a predefined type with an integer id.</summary>
            public static bool UpdateResource(IntPtr hUpdate, BinaryResourceTypes type, UInt32 name, UInt16 language, byte[] data, UInt32 size)
            {
                return UpdateResourceW(hUpdate, new IntPtr((long)type), new IntPtr((long)name), language, data, size);
            }

            /// <summary>Writes (or discards) the resource updates of BeginUpdateResource.</summary>
            [DllImport("kernel32.dll", EntryPoint = "EndUpdateResourceW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool EndUpdateResource(IntPtr hUpdate, [MarshalAs(UnmanagedType.Bool)] bool discard);

            #endregion

            #region Errors

            /// <summary>Sets the error mode of the process; returns the previous mode.</summary>
            [DllImport("kernel32.dll", EntryPoint = "SetErrorMode")]
            public static extern SetErrorModeFlags SetErrorMode(SetErrorModeFlags mode);

            /// <summary>Returns the error mode of the process.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetErrorMode")]
            public static extern SetErrorModeFlags GetErrorMode();

            /// <summary>Sets the last error code of the calling thread (exported by user32.dll).</summary>
            [DllImport("user32.dll", EntryPoint = "SetLastErrorEx", SetLastError = true)]
            public static extern void SetLastErrorEx(UInt32 errCode, UInt32 type);

            #endregion

            #region Files / Devices

            /// <summary>Opens a file or device (CreateFileW) as a SafeFileHandle.</summary>
            [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern SafeFileHandle SafeHandleCreateFile(string fileName, EFileAccess access, EFileShare share, IntPtr securityAttributes,
                                                                     ECreationDisposition creation, EFileAttributes flags, IntPtr template);

            /// <summary>Sends a control code to a device driver.</summary>
            [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DeviceIoControl(SafeFileHandle hDevice, UInt32 ioControlCode, IntPtr inBuffer, UInt32 inBufferSize, IntPtr outBuffer,
                                                      UInt32 outBufferSize, out UInt32 bytesReturned, ref System.Threading.NativeOverlapped overlapped);

            /// <summary>Returns the drives of the system, a bit each (bit 0 is A:).</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetLogicalDrives", SetLastError = true)]
            public static extern UInt32 GetLogicalDrives();

            /// <summary>Copies a file.</summary>
            [DllImport("kernel32.dll", EntryPoint = "CopyFileW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool CopyFile(string existingFileName, string newFileName, [MarshalAs(UnmanagedType.Bool)] bool failIfExists);

            /// <summary>Moves a file.</summary>
            [DllImport("kernel32.dll", EntryPoint = "MoveFileW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool MoveFile(string existingFileName, string newFileName);

            /// <summary>Moves a file with options (e.g. delayed until the next reboot; a null target deletes).</summary>
            [DllImport("kernel32.dll", EntryPoint = "MoveFileExW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool MoveFileEx(string existingFileName, string newFileName, MoveFileFlags flags);

            /// <summary>Deletes a file.</summary>
            [DllImport("kernel32.dll", EntryPoint = "DeleteFileW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DeleteFile(string fileName);

            /// <summary>Returns the attributes of a file (INVALID_FILE_ATTRIBUTES = 0xFFFFFFFF on failure).</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetFileAttributesW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 GetFileAttributes(string fileName);

            /// <summary>Sets the attributes of a file.</summary>
            [DllImport("kernel32.dll", EntryPoint = "SetFileAttributesW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetFileAttributes(string fileName, UInt32 attributes);

            #endregion

            #region System Information

            /// <summary>Returns the product type (edition) of the operating system (Vista and later).</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetProductInfo", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetProductInfo(UInt32 osMajorVersion, UInt32 osMinorVersion, UInt32 spMajorVersion, UInt32 spMinorVersion,
                                                     out WindowsProductType returnedProductType);

            #endregion

            #region Power

            /// <summary>Returns the power status of the system.</summary>
            [DllImport("kernel32.dll", EntryPoint = "GetSystemPowerStatus", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetSystemPowerStatus(out SYSTEM_POWER_STATUS status);

            /// <summary>Suspends (or hibernates) the system.</summary>
            [DllImport("kernel32.dll", EntryPoint = "SetSystemPowerState", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetSystemPowerState([MarshalAs(UnmanagedType.Bool)] bool suspend, [MarshalAs(UnmanagedType.Bool)] bool force);

            #endregion
        }
    }
}
