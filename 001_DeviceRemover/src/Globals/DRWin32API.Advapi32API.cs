using System;
using System.Runtime.InteropServices;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: services and registry (advapi32.dll) and the
    /// native API (ntdll.dll).
    /// </summary>
    public static partial class DRWin32API
    {
        /// <summary>
        /// The service control manager and registry functions (advapi32.dll).
        /// </summary>
        public static partial class Advapi32API
        {
            /// <summary>Opens the access token of a process.</summary>
            [DllImport("advapi32.dll", EntryPoint = "OpenProcessToken", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool OpenProcessToken(IntPtr processHandle, UInt32 desiredAccess, out IntPtr tokenHandle);

            /// <summary>Reads a class of information from an access token.</summary>
            [DllImport("advapi32.dll", EntryPoint = "GetTokenInformation", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetTokenInformation(IntPtr tokenHandle, Int32 tokenInformationClass, IntPtr tokenInformation, UInt32 tokenInformationLength,
                                                          out UInt32 returnLength);

            /// <summary>Enables or disables privileges of an access token.</summary>
            [DllImport("advapi32.dll", EntryPoint = "AdjustTokenPrivileges", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, [MarshalAs(UnmanagedType.Bool)] bool disableAllPrivileges, IntPtr newState,
                                                            UInt32 bufferLength, IntPtr previousState, IntPtr returnLength);

            /// <summary>Returns the programmatic name of a privilege LUID (e.g. "SeDebugPrivilege"); luid points to the 8-byte LUID.</summary>
            [DllImport("advapi32.dll", EntryPoint = "LookupPrivilegeNameW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool LookupPrivilegeName(string systemName, IntPtr luid, System.Text.StringBuilder name, ref UInt32 nameLength);

            /// <summary>Returns the display name (description) of a privilege by its programmatic name.</summary>
            [DllImport("advapi32.dll", EntryPoint = "LookupPrivilegeDisplayNameW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool LookupPrivilegeDisplayName(string systemName, string name, System.Text.StringBuilder displayName, ref UInt32 displayNameLength,
                                                                 out UInt32 languageId);

            /// <summary>Opens a Safer authorization level.</summary>
            [DllImport("advapi32.dll", EntryPoint = "SaferCreateLevel", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SaferCreateLevel(UInt32 scopeId, UInt32 levelId, UInt32 openFlags, out IntPtr levelHandle, IntPtr reserved);

            /// <summary>Makes an access token restricted to a Safer authorization level.</summary>
            [DllImport("advapi32.dll", EntryPoint = "SaferComputeTokenFromLevel", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SaferComputeTokenFromLevel(IntPtr levelHandle, IntPtr inAccessToken, out IntPtr outAccessToken, UInt32 flags, IntPtr reserved);

            /// <summary>Closes a Safer authorization level.</summary>
            [DllImport("advapi32.dll", EntryPoint = "SaferCloseLevel", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SaferCloseLevel(IntPtr levelHandle);

            /// <summary>Starts a process with the given access token.</summary>
            [DllImport("advapi32.dll", EntryPoint = "CreateProcessAsUserW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine, IntPtr processAttributes, IntPtr threadAttributes,
                                                          [MarshalAs(UnmanagedType.Bool)] bool inheritHandles, UInt32 creationFlags, IntPtr environment,
                                                          string currentDirectory, ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation);

            /// <summary>Reads information about a registry key, such as its last write time.</summary>
            [DllImport("advapi32.dll", EntryPoint = "RegQueryInfoKeyW", CharSet = CharSet.Unicode)]
            public static extern Int32 RegQueryInfoKey(UIntPtr hKey, IntPtr lpClass, IntPtr lpcClass, IntPtr lpReserved, IntPtr lpcSubKeys, IntPtr lpcMaxSubKeyLen,
                                                       IntPtr lpcMaxClassLen, IntPtr lpcValues, IntPtr lpcMaxValueNameLen, IntPtr lpcMaxValueLen,
                                                       IntPtr lpcbSecurityDescriptor, out long lpftLastWriteTime);

            #region Service Control Manager

            /// <summary>Opens the service control manager of a machine (null = the local machine).</summary>
            [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr OpenSCManager(string machineName, string databaseName, ServiceAccessRights desiredAccess);

            /// <summary>Opens the service control manager of a machine (null = the local machine).</summary>
            [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr OpenSCManager(string machineName, string databaseName, UInt32 desiredAccess);

            /// <summary>Opens a service.</summary>
            [DllImport("advapi32.dll", EntryPoint = "OpenServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr OpenService(IntPtr hSCManager, string serviceName, ServiceAccessRights desiredAccess);

            /// <summary>Opens a service.</summary>
            [DllImport("advapi32.dll", EntryPoint = "OpenServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr OpenService(IntPtr hSCManager, string serviceName, UInt32 desiredAccess);

            /// <summary>Closes a service or service control manager handle.</summary>
            [DllImport("advapi32.dll", EntryPoint = "CloseServiceHandle", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool CloseServiceHandle(IntPtr hSCObject);

            /// <summary>Creates a service or driver.</summary>
            [DllImport("advapi32.dll", EntryPoint = "CreateServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr CreateService(IntPtr hSCManager, string serviceName, string displayName, CreateServiceDesiredAccess desiredAccess,
                                                      CreateServiceServiceType serviceType, CreateServiceStartType startType, CreateServiceErrorControl errorControl,
                                                      string binaryPathName, string loadOrderGroup, UInt32 tagId, string dependencies, string serviceStartName,
                                                      string password);

            /// <summary>Marks a service for deletion.</summary>
            [DllImport("advapi32.dll", EntryPoint = "DeleteService", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DeleteService(IntPtr hService);

            /// <summary>Changes the configuration of a service (SERVICE_NO_CHANGE keeps a value, null keeps a string).</summary>
            [DllImport("advapi32.dll", EntryPoint = "ChangeServiceConfigW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool ChangeServiceConfig(IntPtr hService, ServiceAccessRights serviceType, ServiceEnablingStates startType, ServiceAccessRights errorControl,
                                                          string binaryPathName, string loadOrderGroup, IntPtr tagId, string dependencies, string serviceStartName,
                                                          string password, string displayName);

            /// <summary>Sends a control code to a service.</summary>
            [DllImport("advapi32.dll", EntryPoint = "ControlService", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool ControlService(IntPtr hService, SERVICE_CONTROL control, ref SERVICE_STATUS_PACK1 serviceStatus);

            /// <summary>Returns the configuration of a service (QUERY_SERVICE_CONFIG) into a buffer.</summary>
            [DllImport("advapi32.dll", EntryPoint = "QueryServiceConfigW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool QueryServiceConfig(IntPtr hService, IntPtr lpServiceConfig, UInt32 cbBufSize, out UInt32 pcbBytesNeeded);

            /// <summary>Returns the status of a service (SERVICE_STATUS_PROCESS) into a buffer.</summary>
            [DllImport("advapi32.dll", EntryPoint = "QueryServiceStatusEx", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool QueryServiceStatusEx(IntPtr hService, ServiceInfoLevel infoLevel, IntPtr lpBuffer, UInt32 cbBufSize, out UInt32 pcbBytesNeeded);

            #endregion

            #region Registry

            /// <summary>Opens a registry key.</summary>
            [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", CharSet = CharSet.Unicode)]
            public static extern Int32 RegOpenKeyEx(UIntPtr hKey, string subKey, UInt32 ulOptions, RegSamDesired samDesired, out UIntPtr phkResult);

            /// <summary>Creates or opens a registry key.</summary>
            [DllImport("advapi32.dll", EntryPoint = "RegCreateKeyExW", CharSet = CharSet.Unicode)]
            public static extern Int32 RegCreateKeyEx(UIntPtr hKey, string subKey, UInt32 reserved, string lpClass, RegOption options, RegSamDesired samDesired,
                                                      IntPtr securityAttributes, out UIntPtr phkResult, out RegResult disposition);

            /// <summary>Closes a registry key.</summary>
            [DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
            public static extern Int32 RegCloseKey(UIntPtr hKey);

            /// <summary>Waits for (or with an event signals) a change of a registry key.</summary>
            [DllImport("advapi32.dll", EntryPoint = "RegNotifyChangeKeyValue")]
            public static extern Int32 RegNotifyChangeKeyValue(UIntPtr hKey, [MarshalAs(UnmanagedType.Bool)] bool watchSubtree, RegistryChangeNotificationFilter notifyFilter,
                                                               IntPtr hEvent, [MarshalAs(UnmanagedType.Bool)] bool asynchronous);

            /// <summary>Saves a registry key and its subkeys to a hive file.</summary>
            [DllImport("advapi32.dll", EntryPoint = "RegSaveKeyW", CharSet = CharSet.Unicode)]
            public static extern Int32 RegSaveKey(UIntPtr hKey, string file, IntPtr securityAttributes);

            /// <summary>Saves a registry key and its subkeys to a hive file in a given format.</summary>
            [DllImport("advapi32.dll", EntryPoint = "RegSaveKeyExW", CharSet = CharSet.Unicode)]
            public static extern Int32 RegSaveKeyEx(UIntPtr hKey, string file, IntPtr securityAttributes, RegSaveKeyExFlags flags);

            #endregion
        }

        /// <summary>
        /// The native system services (ntdll.dll).
        /// </summary>
        public static partial class NativeInterfaceAPI
        {
            /// <summary>Queries information about a kernel object, such as its name or type.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtQueryObject")]
            public static extern NTSTATUS NtQueryObject(IntPtr handle, Int32 objectInformationClass, IntPtr objectInformation, UInt32 objectInformationLength,
                                                        out UInt32 returnLength);

            /// <summary>Enables or disables a privilege of the process or thread token by its value.</summary>
            [DllImport("ntdll.dll", EntryPoint = "RtlAdjustPrivilege")]
            public static extern NTSTATUS RtlAdjustPrivilege(UInt32 privilege, [MarshalAs(UnmanagedType.U1)] bool enable, [MarshalAs(UnmanagedType.U1)] bool currentThread,
                                                             [MarshalAs(UnmanagedType.U1)] out bool wasEnabled);

            /// <summary>Returns the version of the running Windows, as the system has it (not as the process may be told).</summary>
            [DllImport("ntdll.dll", EntryPoint = "RtlGetVersion")]
            public static extern NTSTATUS RtlGetVersion(ref OSVERSIONINFOEX versionInformation);

            /// <summary>Closes a native handle.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtClose")]
            public static extern NTSTATUS NtClose(IntPtr handle);

            /// <summary>Opens a file or device by its native name.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtCreateFile")]
            public static extern NTSTATUS NtCreateFile(out IntPtr fileHandle, System.IO.FileAccess desiredAccess, ref OBJECT_ATTRIBUTES objectAttributes,
                                                       out IO_STATUS_BLOCK ioStatusBlock, ref Int64 allocationSize, System.IO.FileAttributes fileAttributes,
                                                       FileShareMode shareAccess, FileCreationDisposition createDisposition, FileCreateOptions createOptions,
                                                       IntPtr eaBuffer, UInt32 eaLength);

            /// <summary>Opens a registry key by its native name (\Registry\...).</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtOpenKey")]
            public static extern NTSTATUS NtOpenKey(out IntPtr keyHandle, RegistryKeyAccessMask desiredAccess, ref OBJECT_ATTRIBUTES objectAttributes);

            /// <summary>Returns a value of a registry key.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtQueryValueKey")]
            public static extern NTSTATUS NtQueryValueKey(IntPtr keyHandle, ref UNICODE_STRING valueName, KeyValueInformationClass infoClass,
                                                          IntPtr keyValueInformation, UInt32 length, out UInt32 resultLength);

            /// <summary>Writes a registry key to its hive.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtFlushKey")]
            public static extern NTSTATUS NtFlushKey(IntPtr keyHandle);

            /// <summary>Compacts the hive of a registry key.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtCompressKey")]
            public static extern NTSTATUS NtCompressKey(IntPtr keyHandle);

            /// <summary>Returns the power state of a device.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtGetDevicePowerState")]
            public static extern NTSTATUS NtGetDevicePowerState(IntPtr device, ref DEVICE_POWER_STATE state);

            /// <summary>Asks a device to wake up.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtRequestDeviceWakeup")]
            public static extern NTSTATUS NtRequestDeviceWakeup(IntPtr device);

            /// <summary>Returns information about a process.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtQueryInformationProcess")]
            public static extern NTSTATUS NtQueryInformationProcess(IntPtr hProcess, ProcessInformationClass infoClass, IntPtr info, UInt32 length, out UInt32 returnLength);

            /// <summary>Returns information about the system.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtQuerySystemInformation")]
            public static extern NTSTATUS NtQuerySystemInformation(SystemInformationClass infoClass, IntPtr info, UInt32 length, out UInt32 returnLength);

            /// <summary>Loads and calls a kernel image (NtSetSystemInformation with SystemLoadAndCallImage).</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtSetSystemInformation")]
            public static extern NTSTATUS NtSystemLoadAndCallImage(SystemInformationClass infoClass, ref SYSTEM_LOAD_AND_CALL_IMAGE info, UInt32 length);

            /// <summary>Unloads a driver by its service registry key.</summary>
            [DllImport("ntdll.dll", EntryPoint = "NtUnloadDriver")]
            public static extern NTSTATUS NtUnloadDriver(ref UNICODE_STRING driverServiceName);

            /// <summary>Returns the elevation (UAC) flags of the system.</summary>
            [DllImport("ntdll.dll", EntryPoint = "RtlQueryElevationFlags")]
            public static extern ApplicationNTStatus RtlQueryElevationFlags(out WindowsElevationFlags flags);
        }

        /// <summary>
        /// The native system services (ntdll.dll), under the name the root form uses.
        /// </summary>
        public static partial class NativeInterfaceApi
        {
            /// <summary>Returns the elevation (UAC) flags of the system.</summary>
            public static ApplicationNTStatus RtlQueryElevationFlags(out WindowsElevationFlags flags)
            {
                return NativeInterfaceAPI.RtlQueryElevationFlags(out flags);
            }
        }
    }
}
