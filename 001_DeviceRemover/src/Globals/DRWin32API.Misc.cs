using System;
using System.Runtime.InteropServices;
using System.Text;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: the shell, path, visual styles, process status, image,
    /// debugging, network, power, system restore and common dialog libraries.
    /// </summary>
    public static partial class DRWin32API
    {
        #region Shell (shell32.dll, shlwapi.dll)

        /// <summary>
        /// The Windows shell functions (shell32.dll).
        /// </summary>
        public static partial class Shell32API
        {
            /// <summary>Splits a command line into arguments; the result is freed with LocalFree.</summary>
            [DllImport("shell32.dll", EntryPoint = "CommandLineToArgvW", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
            public static extern IntPtr CommandLineToArgvW(string cmdLine, out Int32 numArgs);

            /// <summary>Opens a control panel item ("name.cpl,@index,tab").</summary>
            [DllImport("shell32.dll", EntryPoint = "Control_RunDLLW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern void Control_RunDLL(IntPtr hWnd, IntPtr hInst, string cmdLine, ShowWindowConstants nCmdShow);

            /// <summary>Shows the Browse For Folder dialog; returns the PIDL of the chosen folder.</summary>
            [DllImport("shell32.dll", EntryPoint = "SHBrowseForFolderW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr SHBrowseForFolder(ref BROWSEINFO bi);

            /// <summary>Returns the file system path of a PIDL.</summary>
            [DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDListW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SHGetPathFromIDList(IntPtr pidl, StringBuilder path);

            /// <summary>Copies, moves, renames or deletes file system objects.</summary>
            [DllImport("shell32.dll", EntryPoint = "SHFileOperationW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern SHFileOperationErrorCodes SHFileOperation(ref SHFILEOPSTRUCT op);

            /// <summary>Returns information about a file (with SHGFI_EXETYPE: the executable type).</summary>
            [DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr SHGetFileInfo(string path, UInt32 fileAttributes, ref SHFILEINFO psfi, UInt32 cbFileInfo, SHGetFileInfoFlags flags);

            /// <summary>Returns information about a shell item given by an absolute PIDL (with SHGFI_PIDL).</summary>
            [DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr SHGetFileInfo(IntPtr pidl, UInt32 fileAttributes, ref SHFILEINFO psfi, UInt32 cbFileInfo, SHGetFileInfoFlags flags);

            /// <summary>Returns the IShellFolder of the desktop, the root of the shell namespace.</summary>
            [DllImport("shell32.dll", EntryPoint = "SHGetDesktopFolder")]
            public static extern HRESULT SHGetDesktopFolder(out IShellFolder desktopFolder);

            /// <summary>Returns the absolute PIDL of a special folder; the PIDL is freed with CoTaskMemFree.</summary>
            [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderLocation")]
            public static extern HRESULT SHGetSpecialFolderLocation(IntPtr hwndOwner, CSIDL folder, out IntPtr pidl);

            /// <summary>Joins two PIDLs into a new one; the result is freed with CoTaskMemFree.</summary>
            [DllImport("shell32.dll", EntryPoint = "ILCombine")]
            public static extern IntPtr ILCombine(IntPtr pidl1, IntPtr pidl2);

            /// <summary>Asks the user to restart the system (shell32 ordinal 59, RestartDialogEx family).</summary>
            [DllImport("shell32.dll", EntryPoint = "#59", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern Int32 SHRestartSystemMB(IntPtr hOwner, string prompt, SHRestartSystemFlags flags);

            /// <summary>Shows the shell Run dialog (shell32 ordinal 61, RunFileDlg).</summary>
            [DllImport("shell32.dll", EntryPoint = "#61", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern Int32 SHRunDialog(IntPtr hWnd, IntPtr hIcon, string directory, string title, string description, RunDialogFlags flags);

            /// <summary>Shows the Windows About dialog.</summary>
            [DllImport("shell32.dll", EntryPoint = "ShellAboutW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern Int32 ShellAbout(IntPtr hWnd, string app, string otherStuff, IntPtr hIcon);

            /// <summary>Extracts a large and a small icon from an executable, DLL or icon file by index (returns the count extracted).</summary>
            [DllImport("shell32.dll", EntryPoint = "ExtractIconExW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 ExtractIconEx(string fileName, Int32 iconIndex, out IntPtr largeIcon, out IntPtr smallIcon, UInt32 icons);
        }

        /// <summary>
        /// The shell path functions (shlwapi.dll).
        /// </summary>
        public static partial class ShlwapiAPI
        {
            /// <summary>
            /// Copies a STRRET (as IShellFolder.GetDisplayNameOf returns it) into a buffer and frees
            /// the string it may hold.
            /// </summary>
            [DllImport("shlwapi.dll", EntryPoint = "StrRetToBufW", CharSet = CharSet.Unicode)]
            public static extern HRESULT StrRetToBuf(IntPtr strRet, IntPtr pidl, StringBuilder buffer, UInt32 bufferSize);

            /// <summary>Returns whether a file or folder exists.</summary>
            [DllImport("shlwapi.dll", EntryPoint = "PathFileExistsW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool PathFileExists(string path);

            /// <summary>Returns whether a path is a UNC path.</summary>
            [DllImport("shlwapi.dll", EntryPoint = "PathIsUNCW", CharSet = CharSet.Unicode)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool PathIsUNC(string path);

            /// <summary>Returns whether a path is a UNC server path (\\server).</summary>
            [DllImport("shlwapi.dll", EntryPoint = "PathIsUNCServerW", CharSet = CharSet.Unicode)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool PathIsUNCServer(string path);

            /// <summary>Returns whether a path is a UNC share path (\\server\share).</summary>
            [DllImport("shlwapi.dll", EntryPoint = "PathIsUNCServerShareW", CharSet = CharSet.Unicode)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool PathIsUNCServerShare(string path);

            [DllImport("shlwapi.dll", EntryPoint = "PathIsURLW", CharSet = CharSet.Unicode)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool PathIsURL(string path);

            /// <summary>
            /// Returns whether a path is a URL (PathIsURL): True, False, or Unknown if the
            /// function cannot be called.
            /// </summary>
            /// <param name="path">The path to test.</param>
            /// <returns>The result.</returns>
            internal static DRDataStructures.TriStateResult PathIsURLEx(string path)
            {
                try
                {
                    return PathIsURL(path) ? DRDataStructures.TriStateResult.True : DRDataStructures.TriStateResult.False;
                }
                catch
                {
                    return DRDataStructures.TriStateResult.Unknown;
                }
            }
        }

        #endregion

        #region Graphics Device Interface (gdi32.dll)

        /// <summary>
        /// The graphics device interface functions (gdi32.dll).
        /// </summary>
        public static partial class Gdi32API
        {
            /// <summary>Deletes a GDI object (bitmap, brush, pen, font, region or palette).</summary>
            [DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DeleteObject(IntPtr hObject);
        }

        #endregion

        #region Process Status (psapi.dll)

        /// <summary>
        /// The process status functions (psapi.dll).
        /// </summary>
        public static partial class PsapiAPI
        {
            /// <summary>Removes as many pages as possible from the working set of a process.</summary>
            [DllImport("psapi.dll", EntryPoint = "EmptyWorkingSet", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool EmptyWorkingSet(IntPtr hProcess);

            /// <summary>Returns the load addresses of the loaded device drivers.</summary>
            [DllImport("psapi.dll", EntryPoint = "EnumDeviceDrivers", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool EnumDeviceDrivers([Out] UIntPtr[] imageBases, UInt32 cb, out UInt32 cbNeeded);

            /// <summary>Returns the file name of a loaded device driver.</summary>
            [DllImport("psapi.dll", EntryPoint = "GetDeviceDriverFileNameW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 GetDeviceDriverFileName(UIntPtr imageBase, StringBuilder fileName, UInt32 size);

            /// <summary>Returns the full path of a module of a process.</summary>
            [DllImport("psapi.dll", EntryPoint = "GetModuleFileNameExW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 GetModuleFileNameEx(IntPtr hProcess, IntPtr hModule, StringBuilder name, UInt32 size);
        }

        #endregion

        #region Images and Debugging (imagehlp.dll, dbghelp.dll)

        /// <summary>
        /// The image help functions (imagehlp.dll) and the PE structures they return.
        /// </summary>
        public static partial class ImageHelperAPI
        {
            /// <summary>The target machine of a PE image (winnt.h IMAGE_FILE_MACHINE_*).</summary>
            public enum MachineSignature : ushort
            {
                IMAGE_FILE_MACHINE_UNKNOWN = 0x0000,
                IMAGE_FILE_MACHINE_I386 = 0x014C,
                IMAGE_FILE_MACHINE_IA64 = 0x0200,
                IMAGE_FILE_MACHINE_AMD64 = 0x8664
            }

            /// <summary>The file header of a PE image (IMAGE_FILE_HEADER).</summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct IMAGE_FILE_HEADER
            {
                public MachineSignature MachineSignature;
                public UInt16 NumberOfSections;
                public UInt32 TimeDateStamp;
                public UInt32 PointerToSymbolTable;
                public UInt32 NumberOfSymbols;
                public UInt16 SizeOfOptionalHeader;
                public UInt16 Characteristics;
            }

            /// <summary>The leading part of IMAGE_NT_HEADERS, the same for 32-bit and 64-bit images.</summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct IMAGE_NT_HEADERS_ARCHITECTURE_NEUTRAL
            {
                public UInt32 Signature;
                public IMAGE_FILE_HEADER FileHeader;
            }

            /// <summary>A mapped image as returned by ImageLoad (LOADED_IMAGE).</summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct LOADED_IMAGE
            {
                public IntPtr ModuleName;
                public IntPtr hFile;
                public IntPtr MappedAddress;
                /// <summary>The address of the IMAGE_NT_HEADERS of the image.</summary>
                public IntPtr FileHeader;
                public IntPtr LastRvaSection;
                public UInt32 NumberOfSections;
                public IntPtr Sections;
                public UInt32 Characteristics;
                public Byte fSystemImage;
                public Byte fDOSImage;
                public Byte fReadOnly;
                public Byte Version;
                public IntPtr LinksFlink;
                public IntPtr LinksBlink;
                public UInt32 SizeOfImage;
            }

            /// <summary>Maps an image and returns its LOADED_IMAGE (names are ANSI).</summary>
            [DllImport("imagehlp.dll", EntryPoint = "ImageLoad", CharSet = CharSet.Ansi, SetLastError = true)]
            public static extern IntPtr ImageLoad(string dllName, string dllPath);

            /// <summary>Unmaps an image of ImageLoad.</summary>
            [DllImport("imagehlp.dll", EntryPoint = "ImageUnload", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool ImageUnload(IntPtr loadedImage);
        }

        /// <summary>
        /// The debug help functions (dbghelp.dll).
        /// </summary>
        public static partial class DebuggingErrorHandlingAPI
        {
            /// <summary>Writes a dump of a process into a file.</summary>
            [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool MiniDumpWriteDump(IntPtr hProcess, UInt32 processId, Microsoft.Win32.SafeHandles.SafeFileHandle hFile, MINIDUMP_TYPE dumpType,
                                                        IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);

            [DllImport("dbghelp.dll", EntryPoint = "ImagehlpApiVersion")]
            private static extern IntPtr ImagehlpApiVersionNative();

            /// <summary>Returns the version of the debug help library.</summary>
            public static API_VERSION ImagehlpApiVersion()
            {
                return (API_VERSION)Marshal.PtrToStructure(ImagehlpApiVersionNative(), typeof(API_VERSION));
            }

            /// <summary>Initializes the symbol handler of a process.</summary>
            [DllImport("dbghelp.dll", EntryPoint = "SymInitializeW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SymInitialize(IntPtr hProcess, string userSearchPath, [MarshalAs(UnmanagedType.Bool)] bool invadeProcess);

            /// <summary>Frees the symbol handler of a process.</summary>
            [DllImport("dbghelp.dll", EntryPoint = "SymCleanup", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SymCleanup(IntPtr hProcess);

            /// <summary>Returns the symbol options.</summary>
            [DllImport("dbghelp.dll", EntryPoint = "SymGetOptions", SetLastError = true)]
            public static extern SymbolOptions SymGetOptions();

            /// <summary>Sets the symbol options; returns the new options.</summary>
            [DllImport("dbghelp.dll", EntryPoint = "SymSetOptions", SetLastError = true)]
            public static extern SymbolOptions SymSetOptions(SymbolOptions options);

            /// <summary>Returns the symbol search path of a process.</summary>
            [DllImport("dbghelp.dll", EntryPoint = "SymGetSearchPathW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SymGetSearchPath(IntPtr hProcess, StringBuilder searchPath, UInt32 length);

            /// <summary>Loads the symbols of a module; returns its base address (0 on failure).</summary>
            [DllImport("dbghelp.dll", EntryPoint = "SymLoadModuleExW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern Int64 SymLoadModuleEx(IntPtr hProcess, IntPtr hFile, string imageName, string moduleName, Int64 baseOfDll, UInt32 dllSize,
                                                      IntPtr data, SymLoadModuleExFlags flags);

            /// <summary>Unloads the symbols of a module.</summary>
            [DllImport("dbghelp.dll", EntryPoint = "SymUnloadModule64", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SymUnloadModule64(IntPtr hProcess, Int64 baseOfDll);

            [DllImport("dbghelp.dll", EntryPoint = "SymRegisterCallback64", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool SymRegisterCallback64Native(IntPtr hProcess, SymRegisterCallbackProc64Delegate callback, UInt64 userContext);

            /// <summary>Registers the callback of the symbol handler of a process.</summary>
            /// <param name="hProcess">The process.</param>
            /// <param name="callback">The callback; the caller keeps it alive.</param>
            /// <param name="userContext">A value passed to the callback.</param>
            /// <returns>True on success.</returns>
            public static bool SymRegisterCallback64(IntPtr hProcess, SymRegisterCallbackProc64Delegate callback, UIntPtr userContext)
            {
                return SymRegisterCallback64Native(hProcess, callback, userContext.ToUInt64());
            }
        }

        #endregion

        #region Network (mpr.dll, netapi32.dll, wininet.dll)

        /// <summary>
        /// The network management (netapi32.dll) and network provider (mpr.dll) functions.
        /// </summary>
        public static partial class NetworkManagementAPI
        {
            /// <summary>Lists the servers of a domain or workgroup.</summary>
            [DllImport("netapi32.dll", EntryPoint = "NetServerEnum", CharSet = CharSet.Unicode)]
            public static extern NET_API_STATUS NetServerEnum(string serverName, NetComputerEnumerationLevel level, out IntPtr bufPtr, NetServerEnumBufferAllocLevel prefMaxLen,
                                                              ref UInt32 entriesRead, ref UInt32 totalEntries, SVWorkstationAndServerTypes serverType, string domain,
                                                              ref UInt32 resumeHandle);

            /// <summary>Returns information about a workstation.</summary>
            [DllImport("netapi32.dll", EntryPoint = "NetWkstaGetInfo", CharSet = CharSet.Unicode)]
            public static extern NET_API_STATUS NetWkstaGetInfo(string serverName, NetWkstaGetInfoLevel level, out IntPtr bufPtr);

            /// <summary>Frees a buffer of the network management functions.</summary>
            [DllImport("netapi32.dll", EntryPoint = "NetApiBufferFree")]
            public static extern NET_API_STATUS NetApiBufferFree(IntPtr buffer);

            /// <summary>Returns the domain or workgroup a computer has joined.</summary>
            [DllImport("netapi32.dll", EntryPoint = "NetGetJoinInformation", CharSet = CharSet.Unicode)]
            public static extern NetAPI_StatusCodes NetGetJoinInformation(string server, out IntPtr nameBuffer, out NetJoinStatus bufferType);

            /// <summary>Starts an enumeration of network resources.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetOpenEnumW", CharSet = CharSet.Unicode)]
            public static extern WNetErrorCodes WNetOpenEnum(NetResourceScope scope, NetResourceType type, NetResourceUsage usage, [In] NETRESOURCE netResource, out IntPtr hEnum);

            /// <summary>Continues an enumeration of network resources.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetEnumResourceW", CharSet = CharSet.Unicode)]
            public static extern WNetErrorCodes WNetEnumResource(IntPtr hEnum, ref Int32 count, IntPtr buffer, ref UInt32 bufferSize);

            /// <summary>Ends an enumeration of network resources.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetCloseEnum")]
            public static extern WNetErrorCodes WNetCloseEnum(IntPtr hEnum);

            /// <summary>Shows the Map Network Drive dialog.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetConnectionDialog")]
            public static extern WNetErrorCodes WNetConnectionDialog(IntPtr hwnd, NetConnectionDialogResourceType type);

            /// <summary>Shows the Disconnect Network Drive dialog.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetDisconnectDialog")]
            public static extern WNetErrorCodes WNetDisconnectDialog(IntPtr hwnd, NetConnectionDialogResourceType type);

            /// <summary>Returns the remote name of a local network connection.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetGetConnectionW", CharSet = CharSet.Unicode)]
            public static extern WNetErrorCodes WNetGetConnection(string localName, StringBuilder remoteName, ref UInt32 length);

            /// <summary>Returns the extended error of the last WNet call.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetGetLastErrorW", CharSet = CharSet.Unicode)]
            public static extern WNetErrorCodes WNetGetLastError(out WNetErrorCodes error, StringBuilder errorBuf, UInt32 errorBufSize, StringBuilder nameBuf, UInt32 nameBufSize);

            /// <summary>Sets the extended error of a network provider.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetSetLastErrorW", CharSet = CharSet.Unicode)]
            public static extern void WNetSetLastError(WNetErrorCodes err, string error, string provider);

            /// <summary>Returns information about a network provider.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetGetNetworkInformationW", CharSet = CharSet.Unicode)]
            public static extern WNetErrorCodes WNetGetNetworkInformation(string provider, [In, Out] NETINFOSTRUCT netInfo);

            /// <summary>Returns the name of the provider of a network type.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetGetProviderNameW", CharSet = CharSet.Unicode)]
            public static extern WNetErrorCodes WNetGetProviderName(WNNetworkTypes netType, StringBuilder providerName, ref UInt32 bufferSize);

            /// <summary>Returns the user name of the current user or of a network connection.</summary>
            [DllImport("mpr.dll", EntryPoint = "WNetGetUserW", CharSet = CharSet.Unicode)]
            public static extern WNetErrorCodes WNetGetUser(string name, StringBuilder userName, ref UInt32 length);

            /// <summary>Returns the performance of a network connection.</summary>
            [DllImport("mpr.dll", EntryPoint = "MultinetGetConnectionPerformanceW", CharSet = CharSet.Unicode)]
            public static extern WNetErrorCodes MultinetGetConnectionPerformance([In] NETRESOURCE netResource, [In, Out] NETCONNECTINFOSTRUCT info);
        }

        /// <summary>
        /// The internet functions (wininet.dll).
        /// </summary>
        public static partial class WindowsInternetAPI
        {
            /// <summary>Returns whether the system has an internet connection, and its kind.</summary>
            [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool InternetGetConnectedState(out InternetConnectionStates flags, UInt32 reserved);
        }

        #endregion

        #region Visual Styles (uxtheme.dll, dwmapi.dll)

        /// <summary>
        /// The visual styles functions (uxtheme.dll, Windows XP and later).
        /// </summary>
        public static partial class UxThemeAPI
        {
            /// <summary>Returns whether a visual style (theme) is active for the user session.</summary>
            [DllImport("uxtheme.dll", EntryPoint = "IsThemeActive")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool IsThemeActive();
        }

        /// <summary>
        /// The Desktop Window Manager functions (dwmapi.dll, Windows Vista and later).
        /// </summary>
        public static partial class DesktopWindowManagerAPI
        {
            /// <summary>Returns whether desktop composition (Aero) is enabled.</summary>
            [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
            public static extern HRESULT DwmIsCompositionEnabled([MarshalAs(UnmanagedType.Bool)] out bool enabled);

            /// <summary>Enables or disables the blur effect behind a window (Aero glass).</summary>
            [DllImport("dwmapi.dll", EntryPoint = "DwmEnableBlurBehindWindow")]
            public static extern HRESULT DwmEnableBlurBehindWindow(IntPtr hWnd, ref DWM_BLURBEHIND blurBehind);
        }

        #endregion

        #region Power (powrprof.dll)

        /// <summary>
        /// The power management functions (powrprof.dll).
        /// </summary>
        public static partial class PowerManagementAPI
        {
            /// <summary>Returns the idleness of the system (CallNtPowerInformation with SystemPowerInformation).</summary>
            [DllImport("powrprof.dll", EntryPoint = "CallNtPowerInformation")]
            public static extern NTSTATUS GetSystemIdlenessInformation(PowerInformationLevel level, IntPtr inBuf, UInt32 inLen, ref SYSTEM_POWER_INFORMATION outBuf, UInt32 outLen);

            /// <summary>Returns the power capabilities of the system (CallNtPowerInformation with SystemPowerCapabilities).</summary>
            [DllImport("powrprof.dll", EntryPoint = "CallNtPowerInformation")]
            public static extern NTSTATUS GetSystemPowerCapabilitiesInformation(PowerInformationLevel level, IntPtr inBuf, UInt32 inLen, ref SYSTEM_POWER_CAPABILITIES outBuf, UInt32 outLen);

            /// <summary>Suspends or hibernates the system.</summary>
            [DllImport("powrprof.dll", EntryPoint = "SetSuspendState", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool SetSuspendState([MarshalAs(UnmanagedType.U1)] bool hibernate, [MarshalAs(UnmanagedType.U1)] bool forceCritical,
                                                      [MarshalAs(UnmanagedType.U1)] bool disableWakeEvent);
        }

        #endregion

        #region System Protection (sfc.dll, srclient.dll, fltlib.dll)

        /// <summary>
        /// The Windows Resource Protection functions (sfc.dll).
        /// </summary>
        public static partial class WindowsResourceProtectionAPI
        {
            /// <summary>Returns whether a file is protected by Windows Resource Protection.</summary>
            [DllImport("sfc.dll", EntryPoint = "SfcIsFileProtected", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SfcIsFileProtected(IntPtr rpcHandle, string protFileName);

            /// <summary>Returns whether a registry key is protected by Windows Resource Protection (Windows Vista and later).</summary>
            [DllImport("sfc.dll", EntryPoint = "SfcIsKeyProtected", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SfcIsKeyProtected(UIntPtr keyHandle, string subKeyName, RegSamDesired keyWow64);

            /// <summary>Returns the next file of the list of protected files (Windows 2000 and XP); false with ERROR_NO_MORE_FILES at the end.</summary>
            [DllImport("sfc.dll", EntryPoint = "SfcGetNextProtectedFile", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SfcGetNextProtectedFile(IntPtr rpcHandle, ref PROTECTED_FILE_DATA protFileData);
        }

        /// <summary>
        /// The System Restore functions (srclient.dll).
        /// </summary>
        public static partial class SystemRestoreAPI
        {
            /// <summary>Begins or ends a restore point.</summary>
            [DllImport("srclient.dll", EntryPoint = "SRSetRestorePointW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SRSetRestorePoint(ref RESTOREPOINTINFO restorePtSpec, out STATEMGRSTATUS smgrStatus);
        }

        /// <summary>
        /// The file system filter functions (fltlib.dll).
        /// </summary>
        public static partial class FilterFltLibAPI
        {
            [DllImport("fltlib.dll", EntryPoint = "FilterUnload", CharSet = CharSet.Unicode)]
            private static extern HRESULT FilterUnload(string filterName);

            /// <summary>
            /// Unloads a file system minifilter (FilterUnload). The filter name is the service
            /// name, i.e. the file name of the driver binary without extension.
            /// </summary>
            /// <param name="filterDriverBinaryPath">The path of the filter driver binary.</param>
            /// <param name="exception">Receives the error on failure, else null.</param>
            /// <returns>True if the filter has been unloaded.</returns>
            public static bool UnloadFilter(string filterDriverBinaryPath, ref Exception exception)
            {
                try
                {
                    HRESULT result = FilterUnload(System.IO.Path.GetFileNameWithoutExtension(filterDriverBinaryPath));
                    if (result != HRESULT.S_OK)
                    {
                        exception = Marshal.GetExceptionForHR(unchecked((Int32)result));
                        return false;
                    }
                    exception = null;
                    return true;
                }
                catch (Exception e)
                {
                    exception = e;
                    return false;
                }
            }
        }

        #endregion

        #region Common Dialogs / COM / .NET Runtime

        /// <summary>
        /// The common dialog functions (comdlg32.dll).
        /// </summary>
        public static partial class CommonDialogsLibraryAPI
        {
            /// <summary>The FINDREPLACE of the open Find dialog; the modeless dialog keeps using it.</summary>
            private static IntPtr findReplaceBuffer = IntPtr.Zero;

            [DllImport("comdlg32.dll", EntryPoint = "FindTextW", CharSet = CharSet.Unicode)]
            private static extern IntPtr FindTextW(IntPtr findReplace);

            /// <summary>
            /// Opens the modeless Find dialog (FindText). The FINDREPLACE is copied to unmanaged
            /// memory that stays valid while the dialog is open (until the next FindText call).
            /// </summary>
            /// <param name="fr">The dialog parameters; its hook delegate must be kept alive by the caller.</param>
            /// <returns>The dialog window, or IntPtr.Zero (see CommDlgExtendedError).</returns>
            public static IntPtr FindText(ref FINDREPLACE fr)
            {
                IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FINDREPLACE)));
                Marshal.StructureToPtr(fr, buffer, false);

                IntPtr dialogWindow = FindTextW(buffer);
                if (dialogWindow == IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(buffer);
                    return IntPtr.Zero;
                }

                IntPtr previousBuffer = System.Threading.Interlocked.Exchange(ref findReplaceBuffer, buffer);
                if (previousBuffer != IntPtr.Zero)
                    Marshal.FreeHGlobal(previousBuffer);
                return dialogWindow;
            }

            /// <summary>Returns the error of the last common dialog call.</summary>
            [DllImport("comdlg32.dll", EntryPoint = "CommDlgExtendedError")]
            public static extern UInt32 CommDlgExtendedError();
        }

        /// <summary>
        /// The COM library functions (ole32.dll).
        /// </summary>
        public static partial class Ole32LibraryAPI
        {
            /// <summary>Frees COM task memory (e.g. a PIDL).</summary>
            [DllImport("ole32.dll", EntryPoint = "CoTaskMemFree")]
            public static extern void CoTaskMemFree(IntPtr pv);
        }

        /// <summary>
        /// The unmanaged strong name functions of the .NET runtime (mscoree.dll).
        /// </summary>
        public static partial class NETRuntimeNativeUnmanagedAPI
        {
            /// <summary>Returns the public key token of an assembly file.</summary>
            [DllImport("mscoree.dll", EntryPoint = "StrongNameTokenFromAssembly", CharSet = CharSet.Unicode)]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool StrongNameTokenFromAssembly(string filePath, out IntPtr strongNameToken, out UInt32 tokenSize);

            /// <summary>Frees a buffer of the strong name functions.</summary>
            [DllImport("mscoree.dll", EntryPoint = "StrongNameFreeBuffer")]
            public static extern void StrongNameFreeBuffer(IntPtr buffer);
        }

        #endregion
    }
}
