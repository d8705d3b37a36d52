using System;
using System.Runtime.InteropServices;
using System.Text;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: device installation and Plug and Play
    /// (setupapi.dll, cfgmgr32.dll, newdev.dll, devmgr.dll, DIFxAPI.dll and the application's own
    /// devremlib.dll).
    /// </summary>
    public static partial class DRWin32API
    {
        /// <summary>
        /// The setup API (setupapi.dll) and the configuration manager (cfgmgr32.dll).
        /// </summary>
        public static partial class SetupAPI
        {
            /// <summary>Starts a device node again after its problem was cleared (CM_SETUP_DEVNODE_RESET).</summary>
            [DllImport("cfgmgr32.dll", EntryPoint = "CM_Setup_DevNode")]
            public static extern ConfigurationManagerStatusCodes CM_Setup_DevNode(UInt32 dnDevInst, UInt32 ulFlags);

            /// <summary>Gets the driver store path of an INF file of a driver package.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupGetInfDriverStoreLocationW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupGetInfDriverStoreLocation(string fileName, IntPtr alternatePlatformInfo, string localeName, StringBuilder returnBuffer,
                                                                     UInt32 returnBufferSize, out UInt32 requiredSize);

            #region Configuration Manager (cfgmgr32.dll)

            /// <summary>Connects to the configuration manager of a machine (null = the local machine).</summary>
            [DllImport("cfgmgr32.dll", EntryPoint = "CM_Connect_MachineW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern ConfigurationManagerStatusCodes CM_Connect_Machine(string uncServerName, out IntPtr phMachine);

            /// <summary>Closes a machine handle of CM_Connect_Machine.</summary>
            [DllImport("cfgmgr32.dll", EntryPoint = "CM_Disconnect_Machine", SetLastError = true)]
            public static extern ConfigurationManagerStatusCodes CM_Disconnect_Machine(IntPtr hMachine);

            /// <summary>Returns the status and problem code of a device node.</summary>
            [DllImport("cfgmgr32.dll", EntryPoint = "CM_Get_DevNode_Status_Ex", SetLastError = true)]
            public static extern ConfigurationManagerStatusCodes CM_Get_DevNode_Status_Ex(ref DeviceInstanceStatusFlags pulStatus, ref DeviceInstanceProblems pulProblemNumber,
                                                                                         UInt32 dnDevInst, UInt32 ulFlags, IntPtr hMachine);

            /// <summary>Returns the device node of a device instance id.</summary>
            [DllImport("cfgmgr32.dll", EntryPoint = "CM_Locate_DevNodeW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern ConfigurationManagerStatusCodes CM_Locate_DevNode(ref UInt32 pdnDevInst, string pDeviceID, HardwareScanningKind ulFlags);

            /// <summary>Enumerates the devices of a device node again (scan for hardware changes).</summary>
            [DllImport("cfgmgr32.dll", EntryPoint = "CM_Reenumerate_DevNode", SetLastError = true)]
            public static extern ConfigurationManagerStatusCodes CM_Reenumerate_DevNode(UInt32 dnDevInst, HardwareEnumerationKind ulFlags);

            /// <summary>Asks to eject a device; on a veto returns its type and the vetoing component.</summary>
            [DllImport("cfgmgr32.dll", EntryPoint = "CM_Request_Device_Eject_ExW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern ConfigurationManagerStatusCodes CM_Request_Device_Eject_Ex(UInt32 dnDevInst, out PNP_VETO_TYPE pVetoType, StringBuilder pszVetoName,
                                                                                           UInt32 ulNameLength, UInt32 ulFlags, IntPtr hMachine);

            #endregion

            #region Device Information Sets (setupapi.dll)

            /// <summary>Returns a device information set of the devices of a class or of all classes.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDevsExW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr SetupDiGetClassDevsEx(ref Guid classGuid, Int32 enumerator, IntPtr hwndParent, DeviceInformationSetType flags,
                                                             IntPtr deviceInfoSet, string machineName, IntPtr reserved);

            /// <summary>Returns the device information element at an index of a device information set.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiEnumDeviceInfo", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, UInt32 memberIndex, [In, Out] SP_DEVINFO_DATA deviceInfoData);

            /// <summary>Destroys a device information set.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiDestroyDeviceInfoList", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

            /// <summary>Calls the class installer of a device with an installation function (DIF_*).</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiCallClassInstaller", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiCallClassInstaller(ClassInstallerFunctionCodes installFunction, IntPtr deviceInfoSet, IntPtr deviceInfoData);

            /// <summary>Sets the class install parameters of a device (SP_PROPCHANGE_PARAMS, ...).</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiSetClassInstallParamsW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiSetClassInstallParams(IntPtr deviceInfoSet, IntPtr deviceInfoData, IntPtr classInstallParams, UInt32 classInstallParamsSize);

            /// <summary>Returns the installation parameters (SP_DEVINSTALL_PARAMS) of a device into a buffer.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceInstallParamsW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiGetDeviceInstallParams(IntPtr deviceInfoSet, [In] SP_DEVINFO_DATA deviceInfoData, IntPtr deviceInstallParams);

            /// <summary>Returns the device instance id of a device.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceInstanceIdW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiGetDeviceInstanceId(IntPtr deviceInfoSet, [In] SP_DEVINFO_DATA deviceInfoData, StringBuilder deviceInstanceId,
                                                                 UInt32 deviceInstanceIdSize, out UInt32 requiredSize);

            /// <summary>Returns a registry property of a device into a raw buffer (SetupDiGetDeviceRegistryPropertyW).</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceRegistryPropertyW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiGetDeviceRegistryPropertyAny(IntPtr deviceInfoSet, [In] SP_DEVINFO_DATA deviceInfoData, DeviceRegistryProperties property,
                                                                          out RegDataType propertyRegDataType, IntPtr propertyBuffer, UInt32 propertyBufferSize,
                                                                          out UInt32 requiredSize);

            /// <summary>
            /// Returns a string registry property of a device into a StringBuilder
            /// (SetupDiGetDeviceRegistryPropertyW; the buffer size is given in bytes).
            /// </summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceRegistryPropertyW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiGetDeviceRegistryPropertyString(IntPtr deviceInfoSet, [In] SP_DEVINFO_DATA deviceInfoData, DeviceRegistryProperties property,
                                                                             out RegDataType propertyRegDataType, StringBuilder propertyBuffer, UInt32 propertyBufferSize,
                                                                             IntPtr requiredSize);

            /// <summary>Returns the description of a device setup class.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDescriptionExW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiGetClassDescriptionEx(ref Guid classGuid, StringBuilder classDescription, UInt32 classDescriptionSize,
                                                                   ref UInt32 requiredSize, string machineName, IntPtr reserved);

            /// <summary>Returns the class name and class GUID of an INF file.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetINFClassW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiGetINFClass(string infName, ref Guid classGuid, StringBuilder className, UInt32 classNameSize, ref UInt32 requiredSize);

            /// <summary>Loads the large icon and the mini icon index of a device setup class.</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiLoadClassIcon", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiLoadClassIcon(ref Guid classGuid, ref IntPtr largeIcon, ref Int32 miniIconIndex);

            /// <summary>Returns the friendly name of a hardware profile (0 = the current one).</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetHwProfileFriendlyNameExW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetupDiGetHwProfileFriendlyNameEx(UInt32 hwProfile, StringBuilder friendlyName, UInt32 friendlyNameSize,
                                                                        out UInt32 requiredSize, string machineName, IntPtr reserved);

            /// <summary>Asks the user to restart the system (SPFILEQ_REBOOT_* result flags).</summary>
            [DllImport("setupapi.dll", EntryPoint = "SetupPromptReboot", SetLastError = true)]
            public static extern Int32 SetupPromptReboot(IntPtr fileQueue, IntPtr owner, [MarshalAs(UnmanagedType.Bool)] bool scanOnly);

            /// <summary>Verifies the signature of a catalog file.</summary>
            [DllImport("setupapi.dll", EntryPoint = "VerifyCatalogFile", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern VerifyCatalogFileResult VerifyCatalogFile(string catalogFullPath);

            #endregion

            #region INF Sections

            [DllImport("setupapi.dll", EntryPoint = "InstallHinfSectionW", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern void InstallHinfSection(IntPtr hwnd, IntPtr moduleHandle, string commandLine, Int32 showCommand);

            /// <summary>
            /// Installs a section of an INF file (InstallHinfSection with the command line
            /// "section mode path"). Windows reports no result; only a failure to call is returned.
            /// </summary>
            /// <param name="sectionName">The name of the install section.</param>
            /// <param name="mode">The install mode (reboot behaviour).</param>
            /// <param name="infFilePath">The full path of the INF file.</param>
            /// <param name="exception">Receives the error if the call failed, else null.</param>
            /// <returns>True if the section installation has been started.</returns>
            public static bool InstallInfSection(string sectionName, InstallInfSectionMode mode, string infFilePath, ref Exception exception)
            {
                try
                {
                    InstallHinfSection(IntPtr.Zero, IntPtr.Zero, sectionName + " " + ((Int32)mode).ToString() + " " + infFilePath, 0);
                    exception = null;
                    return true;
                }
                catch (Exception e)
                {
                    exception = e;
                    return false;
                }
            }

            #endregion
        }

        /// <summary>
        /// The device installation (newdev.dll) and device manager (devmgr.dll) functions.
        /// </summary>
        public static partial class DeviceManagerAPI
        {
            #region newdev.dll

            [DllImport("newdev.dll", EntryPoint = "InstallNewDevice", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool InstallNewDeviceNative(IntPtr hwndParent, IntPtr classGuid, out UInt32 reboot);

            [DllImport("newdev.dll", EntryPoint = "InstallNewDevice", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool InstallNewDeviceNative(IntPtr hwndParent, ref Guid classGuid, out UInt32 reboot);

            /// <summary>
            /// Runs the Add Hardware wizard (newdev!InstallNewDevice) for any device class.
            /// </summary>
            /// <param name="hwndParent">The owner window.</param>
            /// <param name="reboot">Receives a non-zero value if the system must be restarted.</param>
            /// <returns>True if the wizard has run.</returns>
            public static bool InstallNewDevice(IntPtr hwndParent, out UInt32 reboot)
            {
                return InstallNewDeviceNative(hwndParent, IntPtr.Zero, out reboot);
            }

            /// <summary>
            /// Runs the Add Hardware wizard (newdev!InstallNewDevice) owned by a window, for one
            /// device class (Guid.Empty = any class).
            /// </summary>
            /// <param name="owner">The owner window.</param>
            /// <param name="classGuid">The device setup class, or Guid.Empty.</param>
            /// <param name="reboot">Receives a non-zero value if the system must be restarted.</param>
            /// <returns>True if the wizard has run.</returns>
            public static bool DRInstallNewDevice(System.Windows.Forms.IWin32Window owner, ref Guid classGuid, out UInt32 reboot)
            {
                IntPtr ownerHandle = (owner != null) ? owner.Handle : IntPtr.Zero;
                if (classGuid == Guid.Empty)
                    return InstallNewDeviceNative(ownerHandle, IntPtr.Zero, out reboot);
                return InstallNewDeviceNative(ownerHandle, ref classGuid, out reboot);
            }

            /// <summary>Shows the Update Driver wizard for a device.</summary>
            [DllImport("newdev.dll", EntryPoint = "DiShowUpdateDevice", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DiShowUpdateDevice(IntPtr hwndParent, IntPtr deviceInfoSet, [In] SP_DEVINFO_DATA deviceInfoData, UInt32 flags, ref UInt32 needReboot);

            /// <summary>Installs (or updates the driver of) a device instance.</summary>
            [DllImport("newdev.dll", EntryPoint = "InstallDevInst", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool InstallDevInst(IntPtr hwndParent, string deviceInstanceId, [MarshalAs(UnmanagedType.Bool)] bool updateDriver, ref UInt32 reboot);

            /// <summary>Installs an INF driver for the devices that match a hardware id.</summary>
            [DllImport("newdev.dll", EntryPoint = "UpdateDriverForPlugAndPlayDevicesW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool UpdateDriverForPlugAndPlayDevices(IntPtr hwndParent, string hardwareId, string fullInfPath,
                                                                        UpdateDriverForPlugAndPlayDevicesFlags installFlags, ref IntPtr bRebootRequired);

            #endregion

            #region devmgr.dll

            /// <summary>Shows the device manager property sheet of a device.</summary>
            [DllImport("devmgr.dll", EntryPoint = "DeviceAdvancedPropertiesW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 DeviceAdvancedProperties(IntPtr hwndParent, string machineName, string deviceId);

            [DllImport("devmgr.dll", EntryPoint = "DeviceProblemTextW", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern UInt32 DeviceProblemTextW(IntPtr hMachine, UInt32 devNode, UInt32 problemNumber, StringBuilder buffer, UInt32 bufferSize);

            /// <summary>
            /// Returns the device manager text of a problem code (devmgr!DeviceProblemTextW) for
            /// the device node of a device.
            /// </summary>
            /// <param name="hMachine">The machine handle (CM_Connect_Machine), or IntPtr.Zero.</param>
            /// <param name="devNode">The device; its device node (devInst) is passed.</param>
            /// <param name="problemNumber">The problem code (CM_PROB_*).</param>
            /// <param name="buffer">Receives the text.</param>
            /// <param name="bufferSize">The size of the buffer in characters; 0 returns the length only.</param>
            /// <returns>The length of the text in characters.</returns>
            public static UInt32 DeviceProblemText(IntPtr hMachine, [In] SP_DEVINFO_DATA devNode, UInt32 problemNumber, StringBuilder buffer, UInt32 bufferSize)
            {
                return DeviceProblemTextW(hMachine, (devNode != null) ? devNode.devInst : 0, problemNumber, buffer, bufferSize);
            }

            /// <summary>Runs the troubleshooter of a device ("/MachineName \\name /DeviceID id"; the export name is spelled this way).</summary>
            [DllImport("devmgr.dll", EntryPoint = "DeviceProblenWizard_RunDLLW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern void DeviceProblenWizard_RunDLL(IntPtr hwndStub, IntPtr hAppInstance, string commandLine, IntPtr nCmdShow);

            /// <summary>Shows the properties of a device ("/MachineName \\name /DeviceID id").</summary>
            [DllImport("devmgr.dll", EntryPoint = "DeviceProperties_RunDLLW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern void DeviceProperties_RunDLL(IntPtr hwndStub, IntPtr hAppInstance, string commandLine, IntPtr nCmdShow);

            #endregion
        }

        /// <summary>
        /// The Driver Install Frameworks (DIFxAPI.dll).
        /// </summary>
        public static partial class DriverInstallFrameworksAPI
        {
            /// <summary>Uninstalls a driver package from the driver store.</summary>
            [DllImport("DIFxAPI.dll", EntryPoint = "DriverPackageUninstallW", CharSet = CharSet.Unicode)]
            public static extern UInt32 DriverPackageUninstall(string driverPackageInfPath, DriverPackageInstallFlags flags, IntPtr installerInfo,
                                                               [MarshalAs(UnmanagedType.Bool)] out bool needReboot);

            /// <summary>Sets (or with null removes) the callback that receives the DIFxAPI log.</summary>
            [DllImport("DIFxAPI.dll", EntryPoint = "SetDifxLogCallbackW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern void SetDifxLogCallback(DifxLogCallbackCallback logCallback, IntPtr callbackContext);
        }

        /// <summary>
        /// The application's own native helper library (devremlib.dll, unpacked from the resources).
        /// </summary>
        public static partial class DeviceRemoverLibraryAPI
        {
            /// <summary>Builds the driver list of a device and passes every driver file to the callback.</summary>
            [DllImport("devremlib.dll", EntryPoint = "DRGetDeviceDriverFilesForDeviceInstance", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DRGetDeviceDriverFilesForDeviceInstance(IntPtr deviceInfoSet, [In] SP_DEVINFO_DATA deviceInfoData, DRIVER_TYPE driverType,
                                                                              DriverFileCallbackDelegate callback);

            /// <summary>Loads a library and returns the address of one of its functions.</summary>
            [DllImport("devremlib.dll", EntryPoint = "DRLoadLibraryAndGetProcAddress", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DRLoadLibraryAndGetProcAddress(string libraryName, string procName, out DRLIBRARYINFO libraryInfo);
        }
    }
}
