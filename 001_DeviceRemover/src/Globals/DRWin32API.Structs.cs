using System;
using System.Runtime.InteropServices;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: structures and layout classes in their
    /// Windows layout (sequential, with the packing and character set of the Windows SDK).
    /// </summary>
    public static partial class DRWin32API
    {
        /// <summary>The window station, desktop and window of a new process (STARTUPINFOW).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct STARTUPINFO
        {
            public UInt32 cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public UInt32 dwX;
            public UInt32 dwY;
            public UInt32 dwXSize;
            public UInt32 dwYSize;
            public UInt32 dwXCountChars;
            public UInt32 dwYCountChars;
            public UInt32 dwFillAttribute;
            public UInt32 dwFlags;
            public UInt16 wShowWindow;
            public UInt16 cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        /// <summary>A rectangle by its edges (RECT), for example a window's bounds from GetWindowRect.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
        }

        /// <summary>The blur-behind settings of DwmEnableBlurBehindWindow (DWM_BLURBEHIND).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DWM_BLURBEHIND
        {
            public DwmBlurBehindFlags dwFlags;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fEnable;
            public IntPtr hRgnBlur;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fTransitionOnMaximized;
        }

        /// <summary>The version of Windows with its service pack, suite and product type (OSVERSIONINFOEXW).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OSVERSIONINFOEX
        {
            public UInt32 dwOSVersionInfoSize;
            public UInt32 dwMajorVersion;
            public UInt32 dwMinorVersion;
            public UInt32 dwBuildNumber;
            public UInt32 dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public UInt16 wServicePackMajor;
            public UInt16 wServicePackMinor;
            public UInt16 wSuiteMask;
            public Byte wProductType;
            public Byte wReserved;
        }

        /// <summary>The handles and identifiers of a new process and its first thread.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public UInt32 dwProcessId;
            public UInt32 dwThreadId;
        }

        #region Setup API / Configuration Manager

        /// <summary>
        /// A device information element of a device information set (SP_DEVINFO_DATA).
        /// It is a class, so the P/Invoke calls that take it by value ([In, Out]) fill it in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SP_DEVINFO_DATA
        {
            public UInt32 cbSize;
            public Guid classGuid;
            public UInt32 devInst;
            public UIntPtr reserved;
        }

        /// <summary>The header of every class install parameters structure (SP_CLASSINSTALL_HEADER).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SP_CLASSINSTALL_HEADER
        {
            public UInt32 cbSize;
            public ClassInstallerFunctionCodes InstallFunction;
        }

        /// <summary>The class install parameters of DIF_PROPERTYCHANGE (SP_PROPCHANGE_PARAMS).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SP_PROPCHANGE_PARAMS
        {
            public SP_CLASSINSTALL_HEADER ClassInstallHeader;
            public DeviceStateFlags StateChange;
            public DeviceStateFlags Scope;
            public UInt32 HwProfile;
        }

        /// <summary>The device installation parameters (SP_DEVINSTALL_PARAMS_W) in the layout of the running process.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SP_DEVINSTALL_PARAMS
        {
            public UInt32 cbSize;
            public SpDevInstallParamsFlags Flags;
            public UInt32 FlagsEx;
            public IntPtr hwndParent;
            public IntPtr InstallMsgHandler;
            public IntPtr InstallMsgHandlerContext;
            public IntPtr FileQueue;
            public UIntPtr ClassInstallReserved;
            public UInt32 Reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string DriverPath;
        }

        /// <summary>SP_DEVINSTALL_PARAMS_W in the 32-bit layout (setupapi.h packs it to 1 byte on x86).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct SP_DEVINSTALL_PARAMS_32
        {
            public UInt32 cbSize;
            public SpDevInstallParamsFlags Flags;
            public UInt32 FlagsEx;
            public IntPtr hwndParent;
            public IntPtr InstallMsgHandler;
            public IntPtr InstallMsgHandlerContext;
            public IntPtr FileQueue;
            public UIntPtr ClassInstallReserved;
            public UInt32 Reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string DriverPath;
        }

        /// <summary>SP_DEVINSTALL_PARAMS_W in the 64-bit layout (8-byte packing).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
        public struct SP_DEVINSTALL_PARAMS_64
        {
            public UInt32 cbSize;
            public SpDevInstallParamsFlags Flags;
            public UInt32 FlagsEx;
            public IntPtr hwndParent;
            public IntPtr InstallMsgHandler;
            public IntPtr InstallMsgHandlerContext;
            public IntPtr FileQueue;
            public UIntPtr ClassInstallReserved;
            public UInt32 Reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string DriverPath;
        }

        /// <summary>The power data of a device, the value of SPDRP_DEVICE_POWER_DATA (CM_POWER_DATA).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CM_POWER_DATA
        {
            public UInt32 PD_Size;
            public DEVICE_POWER_STATE PD_MostRecentPowerState;
            public UInt32 PD_Capabilities;
            public UInt32 PD_D1Latency;
            public UInt32 PD_D2Latency;
            public UInt32 PD_D3Latency;
            /// <summary>The device power state for each system power state (POWER_SYSTEM_MAXIMUM = 7 entries).</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public DEVICE_POWER_STATE[] PD_PowerStateMapping;
            /// <summary>The deepest system power state (SYSTEM_POWER_STATE) from which the device can wake the system.</summary>
            public Int32 PD_DeepestSystemWake;
        }

        #endregion

        #region Device Broadcast Structures (dbt.h)

        /// <summary>The common header of the WM_DEVICECHANGE structures (DEV_BROADCAST_HDR).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HDR
        {
            public UInt32 dbch_size;
            public DEV_BROADCAST_HDR_DEVICE_TYPE dbch_devicetype;
            public UInt32 dbch_reserved;
        }

        /// <summary>A device interface class event (DEV_BROADCAST_DEVICEINTERFACE_W).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public UInt32 dbcc_size;
            public DEV_BROADCAST_HDR_DEVICE_TYPE dbcc_devicetype;
            public UInt32 dbcc_reserved;
            public Guid dbcc_classguid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string dbcc_name;

            /// <summary>The device name (the same value as dbcc_name).</summary>
            public string dbcc_name1
            {
                get { return dbcc_name; }
            }
        }

        /// <summary>A file system handle event (DEV_BROADCAST_HANDLE).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HANDLE
        {
            public UInt32 dbch_size;
            public DEV_BROADCAST_HDR_DEVICE_TYPE dbch_devicetype;
            public UInt32 dbch_reserved;
            public IntPtr dbch_handle;
            public IntPtr dbch_hdevnotify;
            public Guid dbch_eventguid;
            public Int32 dbch_nameoffset;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] dbch_data;
        }

        /// <summary>An OEM or IHV defined device event (DEV_BROADCAST_OEM).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_OEM
        {
            public UInt32 dbco_size;
            public DEV_BROADCAST_HDR_DEVICE_TYPE dbch_devicetype;
            public UInt32 dbco_reserved;
            public UInt32 dbco_identifier;
            public UInt32 dbco_suppfunc;
        }

        /// <summary>A serial or parallel port event (DEV_BROADCAST_PORT_W).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEV_BROADCAST_PORT
        {
            public UInt32 dbcp_size;
            public DEV_BROADCAST_HDR_DEVICE_TYPE dbcp_devicetype;
            public UInt32 dbcp_reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string dbcp_name;
        }

        /// <summary>A logical volume event (DEV_BROADCAST_VOLUME).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_VOLUME
        {
            public UInt32 dbcv_size;
            public DEV_BROADCAST_HDR_DEVICE_TYPE dbcv_devicetype;
            public UInt32 dbcv_reserved;
            public UInt32 dbcv_unitmask;
            public UInt16 dbcv_flags;
        }

        #endregion

        #region User Interface

        /// <summary>The parameters of SHBrowseForFolder (BROWSEINFOW).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct BROWSEINFO
        {
            public IntPtr hwndOwner;
            public IntPtr pidlRoot;
            public IntPtr pszDisplayName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszTitle;
            public BrowseForFolderFlags ulFlags;
            public BrowseCallBackProcDelegate lpfn;
            public IntPtr lParam;
            public Int32 iImage;
        }

        /// <summary>The parameters of FlashWindowEx (FLASHWINFO).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FLASHWINFO
        {
            public UInt32 cbSize;
            public IntPtr hwnd;
            public FlashWindowFlags dwFlags;
            public UInt32 uCount;
            public UInt32 dwTimeout;
        }

        /// <summary>A file of the list of protected files (PROTECTED_FILE_DATA, sfc.h).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PROTECTED_FILE_DATA
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string FileName;
            public UInt32 FileNumber;
        }

        /// <summary>A low-level keyboard input event (KBDLLHOOKSTRUCT).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct KBDLLHOOKSTRUCT
        {
            public UInt32 vkCode;
            public UInt32 scanCode;
            public UInt32 flags;
            public UInt32 time;
            public UIntPtr dwExtraInfo;
        }

        /// <summary>A list-view item (LVITEMW).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct LVITEM
        {
            public UInt32 mask;
            public Int32 iItem;
            public Int32 iSubItem;
            public UInt32 state;
            public UInt32 stateMask;
            public IntPtr pszText;
            public Int32 cchTextMax;
            public Int32 iImage;
            public IntPtr lParam;
            public Int32 iIndent;
            public Int32 iGroupId;
            public UInt32 cColumns;
            public IntPtr puColumns;
        }

        /// <summary>The header of a WM_NOTIFY message (NMHDR).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public UIntPtr idFrom;
            public Int32 code;
        }

        /// <summary>The RFN_VALIDATE notification of the shell Run dialog (NMRUNFILEDLGW).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct NMRUNFILEDLG
        {
            public NMHDR hdr;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszFile;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszDirectory;
            public Int32 nShow;
        }

        /// <summary>The parameters of the Find dialog (FINDREPLACEW).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct FINDREPLACE
        {
            public UInt32 lStructSize;
            public IntPtr hwndOwner;
            public IntPtr hInstance;
            public FindReplaceFlags Flags;
            public IntPtr lpstrFindWhat;
            public IntPtr lpstrReplaceWith;
            public UInt16 wFindWhatLen;
            public UInt16 wReplaceWithLen;
            public IntPtr lCustData;
            public FRHookProcDelegate lpfnHook;
            public IntPtr lpTemplateName;
        }

        /// <summary>Information about a file system object (SHFILEINFOW).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public Int32 iIcon;
            public UInt32 dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>A file operation of SHFileOperation (SHFILEOPSTRUCTW, 64-bit layout).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public FO_Func wFunc;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pFrom;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pTo;
            public FILEOP_FLAGS fFlags;
            public Int32 fAnyOperationsAborted;
            public IntPtr hNameMappings;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszProgressTitle;
        }

        #endregion

        #region Native API (ntdll)

        /// <summary>
        /// A counted UTF-16 string of the native API (UNICODE_STRING). The string constructor
        /// allocates the buffer in unmanaged memory; Dispose frees it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct UNICODE_STRING : IDisposable
        {
            public UInt16 Length;
            public UInt16 MaximumLength;
            public IntPtr Buffer;

            /// <summary>Creates a counted string holding a copy of the given text.</summary>
            public UNICODE_STRING(string text)
            {
                if (text == null)
                    text = String.Empty;

                Length = (UInt16)(text.Length * 2);
                MaximumLength = (UInt16)(Length + 2);
                Buffer = Marshal.StringToHGlobalUni(text);
            }

            /// <summary>Frees the unmanaged string buffer allocated by the string constructor.</summary>
            public void Dispose()
            {
                if (Buffer != IntPtr.Zero)
                    Marshal.FreeHGlobal(Buffer);
                Buffer = IntPtr.Zero;
                Length = 0;
                MaximumLength = 0;
            }

            /// <summary>Returns the text of the counted string (Length bytes).</summary>
            public override string ToString()
            {
                if (Buffer == IntPtr.Zero)
                    return String.Empty;
                return Marshal.PtrToStringUni(Buffer, Length / 2);
            }
        }

        /// <summary>
        /// The object attributes of the native API (OBJECT_ATTRIBUTES). The name constructor
        /// allocates the UNICODE_STRING of the object name in unmanaged memory; Dispose frees it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct OBJECT_ATTRIBUTES : IDisposable
        {
            public Int32 Length;
            public IntPtr RootDirectory;
            public IntPtr ObjectName;
            public ObjectAttributeFlags Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;

            /// <summary>Creates the attributes for a named object.</summary>
            public OBJECT_ATTRIBUTES(string objectName, ObjectAttributeFlags attributes)
            {
                Length = Marshal.SizeOf(typeof(OBJECT_ATTRIBUTES));
                RootDirectory = IntPtr.Zero;
                Attributes = attributes;
                SecurityDescriptor = IntPtr.Zero;
                SecurityQualityOfService = IntPtr.Zero;

                UNICODE_STRING name = new UNICODE_STRING(objectName);
                ObjectName = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(UNICODE_STRING)));
                Marshal.StructureToPtr(name, ObjectName, false);
            }

            /// <summary>Frees the object name and its string buffer.</summary>
            public void Dispose()
            {
                if (ObjectName != IntPtr.Zero)
                {
                    UNICODE_STRING name = (UNICODE_STRING)Marshal.PtrToStructure(ObjectName, typeof(UNICODE_STRING));
                    name.Dispose();
                    Marshal.FreeHGlobal(ObjectName);
                    ObjectName = IntPtr.Zero;
                }
            }
        }

        /// <summary>The status block of a native I/O request (IO_STATUS_BLOCK).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct IO_STATUS_BLOCK
        {
            /// <summary>The NTSTATUS of the request (union with Pointer).</summary>
            public IntPtr Status;
            public UIntPtr Information;
        }

        /// <summary>The fixed part of KEY_VALUE_PARTIAL_INFORMATION; the value data follows it.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct KEY_VALUE_PARTIAL_INFORMATION_HEADER
        {
            public UInt32 TitleIndex;
            public NativeKeyValueType Type;
            public UInt32 DataLength;
        }

        /// <summary>A handle table entry of SystemHandleInformation (SYSTEM_HANDLE_TABLE_ENTRY_INFO).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_HANDLE
        {
            public Int32 ProcessId;
            public Byte ObjectTypeNumber;
            public Byte Flags;
            public UInt16 Handle;
            public IntPtr Object;
            public UInt32 GrantedAccess;
        }

        /// <summary>The result of SystemHandleInformation: the handle count, then the entries (SYSTEM_HANDLE_INFORMATION).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_HANDLE_INFORMATION
        {
            public UInt32 NumberOfHandles;
            public SYSTEM_HANDLE Handles;
        }

        /// <summary>
        /// A process of SystemProcessInformation (SYSTEM_PROCESS_INFORMATION); its NumberOfThreads
        /// SYSTEM_THREAD_INFORMATION entries follow it, the next process is NextEntryOffset bytes
        /// further on (0 ends the list).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_PROCESS_INFORMATION
        {
            public UInt32 NextEntryOffset;
            public UInt32 NumberOfThreads;
            public Int64 WorkingSetPrivateSize;
            public UInt32 HardFaultCount;
            public UInt32 NumberOfThreadsHighWatermark;
            public UInt64 CycleTime;
            public Int64 CreateTime;
            public Int64 UserTime;
            public Int64 KernelTime;
            public UNICODE_STRING ImageName;
            public Int32 BasePriority;
            public IntPtr UniqueProcessId;
            public IntPtr InheritedFromUniqueProcessId;
            public UInt32 HandleCount;
            public UInt32 SessionId;
            public UIntPtr UniqueProcessKey;
            public UIntPtr PeakVirtualSize;
            public UIntPtr VirtualSize;
            public UInt32 PageFaultCount;
            public UIntPtr PeakWorkingSetSize;
            public UIntPtr WorkingSetSize;
            public UIntPtr QuotaPeakPagedPoolUsage;
            public UIntPtr QuotaPagedPoolUsage;
            public UIntPtr QuotaPeakNonPagedPoolUsage;
            public UIntPtr QuotaNonPagedPoolUsage;
            public UIntPtr PagefileUsage;
            public UIntPtr PeakPagefileUsage;
            public UIntPtr PrivatePageCount;
            public Int64 ReadOperationCount;
            public Int64 WriteOperationCount;
            public Int64 OtherOperationCount;
            public Int64 ReadTransferCount;
            public Int64 WriteTransferCount;
            public Int64 OtherTransferCount;
        }

        /// <summary>A thread of a process of SystemProcessInformation (SYSTEM_THREAD_INFORMATION); times in 100 ns units.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_THREAD_INFORMATION
        {
            public Int64 KernelTime;
            public Int64 UserTime;
            public Int64 CreateTime;
            public UInt32 WaitTime;
            public IntPtr StartAddress;
            /// <summary>CLIENT_ID: the process and the thread.</summary>
            public IntPtr UniqueProcess;
            public IntPtr UniqueThread;
            public Int32 Priority;
            public Int32 BasePriority;
            public UInt32 ContextSwitches;
            public UInt32 ThreadState;
            public UInt32 WaitReason;
        }

        /// <summary>The parameter of SystemLoadAndCallImage (SYSTEM_LOAD_AND_CALL_IMAGE).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_LOAD_AND_CALL_IMAGE
        {
            public UNICODE_STRING ModuleName;
        }

        /// <summary>The result of ProcessBasicInformation (PROCESS_BASIC_INFORMATION).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_BASIC_INFORMATION
        {
            public IntPtr ExitStatus;
            public IntPtr PebBaseAddress;
            public IntPtr AffinityMask;
            public IntPtr BasePriority;
            public IntPtr UniqueProcessId;
            public IntPtr InheritedFromUniqueProcessId;
        }

        #endregion

        #region Processes / Modules

        /// <summary>A process of a tool help snapshot (PROCESSENTRY32W).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PROCESSENTRY32
        {
            public UInt32 dwSize;
            public UInt32 cntUsage;
            public UInt32 th32ProcessID;
            public IntPtr th32DefaultHeapID;
            public UInt32 th32ModuleID;
            public UInt32 cntThreads;
            public UInt32 th32ParentProcessID;
            public Int32 pcPriClassBase;
            public UInt32 dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExeFile;
        }

        /// <summary>A module of a tool help snapshot (MODULEENTRY32W).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MODULEENTRY32
        {
            public UInt32 dwSize;
            public UInt32 th32ModuleID;
            public UInt32 th32ProcessID;
            public UInt32 GlblcntUsage;
            public UInt32 ProccntUsage;
            public IntPtr modBaseAddr;
            public UInt32 modBaseSize;
            public IntPtr hModule;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szModule;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExePath;
        }

        #endregion

        #region Services

        /// <summary>The configuration of a service (QUERY_SERVICE_CONFIGW).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct QUERY_SERVICE_CONFIG
        {
            public UInt32 dwServiceType;
            public UInt32 dwStartType;
            public UInt32 dwErrorControl;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpBinaryPathName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpLoadOrderGroup;
            public UInt32 dwTagId;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpDependencies;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpServiceStartName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpDisplayName;
        }

        /// <summary>The status of a service and its process (SERVICE_STATUS_PROCESS).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SERVICE_STATUS_PROCESS
        {
            public UInt32 dwServiceType;
            public UInt32 dwCurrentState;
            public UInt32 dwControlsAccepted;
            public UInt32 dwWin32ExitCode;
            public UInt32 dwServiceSpecificExitCode;
            public UInt32 dwCheckPoint;
            public UInt32 dwWaitHint;
            public UInt32 processID;
            public UInt32 dwServiceFlags;
        }

        /// <summary>The status of a service (SERVICE_STATUS), byte packed.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SERVICE_STATUS_PACK1
        {
            public UInt32 dwServiceType;
            public UInt32 dwCurrentState;
            public UInt32 dwControlsAccepted;
            public UInt32 dwWin32ExitCode;
            public UInt32 dwServiceSpecificExitCode;
            public UInt32 dwCheckPoint;
            public UInt32 dwWaitHint;
        }

        #endregion

        #region System Restore

        /// <summary>The restore point to create or end (RESTOREPOINTINFOW, byte packed).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct RESTOREPOINTINFO
        {
            public RestorePointEventType EventType;
            public RestorePointRestorePtType RestorePtType;
            public Int64 llSequenceNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szDescription;
        }

        /// <summary>The status of a system restore call (STATEMGRSTATUS, byte packed).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct STATEMGRSTATUS
        {
            public RestorePointErrors nStatus;
            public Int64 llSequenceNumber;
        }

        #endregion

        #region Power

        /// <summary>The granularity of a battery capacity report (BATTERY_REPORTING_SCALE).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BATTERY_REPORTING_SCALE
        {
            public UInt32 Granularity;
            public UInt32 Capacity;
        }

        /// <summary>The power capabilities of the system (SYSTEM_POWER_CAPABILITIES).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_POWER_CAPABILITIES
        {
            [MarshalAs(UnmanagedType.U1)] public bool PowerButtonPresent;
            [MarshalAs(UnmanagedType.U1)] public bool SleepButtonPresent;
            [MarshalAs(UnmanagedType.U1)] public bool LidPresent;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS1;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS2;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS3;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS4;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS5;
            [MarshalAs(UnmanagedType.U1)] public bool HiberFilePresent;
            [MarshalAs(UnmanagedType.U1)] public bool FullWake;
            [MarshalAs(UnmanagedType.U1)] public bool VideoDimPresent;
            [MarshalAs(UnmanagedType.U1)] public bool ApmPresent;
            [MarshalAs(UnmanagedType.U1)] public bool UpsPresent;
            [MarshalAs(UnmanagedType.U1)] public bool ThermalControl;
            [MarshalAs(UnmanagedType.U1)] public bool ProcessorThrottle;
            public Byte ProcessorMinThrottle;
            public Byte ProcessorMaxThrottle;
            [MarshalAs(UnmanagedType.U1)] public bool FastSystemS4;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public Byte[] spare2;
            [MarshalAs(UnmanagedType.U1)] public bool DiskSpinDown;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] spare3;
            [MarshalAs(UnmanagedType.U1)] public bool SystemBatteriesPresent;
            [MarshalAs(UnmanagedType.U1)] public bool BatteriesAreShortTerm;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public BATTERY_REPORTING_SCALE[] BatteryScale;
            public Int32 AcOnLineWake;
            public Int32 SoftLidWake;
            public Int32 RtcWake;
            public Int32 MinDeviceWakeState;
            public Int32 DefaultLowLatencyWake;
        }

        /// <summary>The idleness of the system (SYSTEM_POWER_INFORMATION).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_POWER_INFORMATION
        {
            public UInt32 MaxIdlenessAllowed;
            public UInt32 Idleness;
            public UInt32 TimeRemaining;
            public Byte CoolingMode;
        }

        /// <summary>The power status of the system (SYSTEM_POWER_STATUS).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEM_POWER_STATUS
        {
            public Byte ACLineStatus;
            public Byte BatteryFlag;
            public Byte BatteryLifePercent;
            public Byte SystemStatusFlag;
            /// <summary>The remaining battery life in seconds, or BatteryLifeTime.Unknown.</summary>
            public BatteryLifeTime BatteryLifeTime;
            /// <summary>The full battery life in seconds, or BatteryLifeTime.Unknown.</summary>
            public BatteryLifeTime BatteryFullLifeTime;
        }

        #endregion

        #region Debugging Help

        /// <summary>The version of the debug help library (API_VERSION).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct API_VERSION
        {
            public UInt16 MajorVersion;
            public UInt16 MinorVersion;
            public UInt16 Revision;
            public UInt16 Reserved;
        }

        #endregion

        #region Network

        /// <summary>A server of NetServerEnum level 101 (SERVER_INFO_101).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SERVER_INFO_101
        {
            public UInt32 sv101_platform_id;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string sv101_name;
            public UInt32 sv101_version_major;
            public UInt32 sv101_version_minor;
            public SVWorkstationAndServerTypes sv101_type;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string sv101_comment;
        }

        /// <summary>A network resource (NETRESOURCEW). A class, so the WNet calls can take it by value or as null.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class NETRESOURCE
        {
            public NetResourceScope Scope;
            public NetResourceType Type;
            public UInt32 DisplayType;
            public NetResourceUsage Usage;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string LocalName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string RemoteName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Comment;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Provider;
        }

        /// <summary>Information about a network provider (NETINFOSTRUCT).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NETINFOSTRUCT
        {
            public UInt32 Size;
            public UInt32 ProviderVersion;
            public UInt32 Status;
            public UInt32 Characteristics;
            public IntPtr Handle;
            public UInt16 NetType;
            public UInt32 Printers;
            public UInt32 Drives;
        }

        /// <summary>The performance of a network connection (NETCONNECTINFOSTRUCT).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NETCONNECTINFOSTRUCT
        {
            public UInt32 Size;
            public UInt32 Flags;
            public UInt32 Speed;
            public UInt32 Delay;
            public UInt32 OptDataSize;
        }

        /// <summary>Information about a workstation (WKSTA_INFO_102).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class WKSTA_INFO_102
        {
            public WKSTAPlatformID wki102_platform_id;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wki102_computername;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wki102_langroup;
            public UInt32 wki102_ver_major;
            public UInt32 wki102_ver_minor;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wki102_lanroot;
            public UInt32 wki102_logged_on_users;
        }

        #endregion

        #region Volume Shadow Copy

        /// <summary>The properties of a shadow copy (VSS_SNAPSHOT_PROP).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VSS_SNAPSHOT_PROP
        {
            public Guid m_SnapshotId;
            public Guid m_SnapshotSetId;
            public Int32 m_lSnapshotsCount;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwszSnapshotDeviceObject;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_pwszOriginalVolumeName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_pwszOriginatingMachine;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_pwszServiceMachine;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_pwszExposedName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string m_pwszExposedPath;
            public Guid m_ProviderId;
            public Int32 m_lSnapshotAttributes;
            public Int64 m_tsCreationTimestamp;
            public Int32 m_eStatus;
        }

        #endregion

        #region Application Native Library

        /// <summary>The result of devremlib!DRLoadLibraryAndGetProcAddress.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DRLIBRARYINFO
        {
            public IntPtr hLibraryModuleHandle;
            public IntPtr lpProcAddress;
            public UInt32 dwLastError;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string LpLibraryName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string LpProcName;
        }

        #endregion

        #region WMI Projections

        /// <summary>A device setup class as shown for a remote system (built from Win32_PnPEntity.ClassGuid).</summary>
        public class Win32_DeviceClass
        {
            public string DeviceClassName { get; set; }
            public string DeviceClassFriendlyName { get; set; }
            public Guid DeviceClassGuid { get; set; }
        }

        /// <summary>The essential properties of the WMI class Win32_OperatingSystem (names as in WMI).</summary>
        public class Win32_OperatingSystemEssential
        {
            public string Caption { get; set; }
            public string CSDVersion { get; set; }
            public string Version { get; set; }
            public string SystemDirectory { get; set; }
            public string OSArchitecture { get; set; }
            public UInt64 MaxProcessMemorySize { get; set; }
        }

        /// <summary>The essential properties of the WMI class Win32_PnPEntity (names as in WMI).</summary>
        public class Win32_PnPEntityEssential
        {
            public string Caption { get; set; }
            public string Description { get; set; }
            public string Manufacturer { get; set; }
            public string ClassGuid { get; set; }
            public string DeviceID { get; set; }
            public string PNPDeviceID { get; set; }
            public string Service { get; set; }
            public string Status { get; set; }
            public UInt32 ConfigManagerErrorCode { get; set; }
        }

        #endregion
    }
}
