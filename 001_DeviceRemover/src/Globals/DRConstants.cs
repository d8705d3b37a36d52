namespace DeviceRemover.Globals
{
    /// <summary>
    /// Service control manager values (winsvc.h/winnt.h) as the constants the service helpers
    /// compare against: the start types, error controls and service types stored in a service's
    /// configuration, and the generic read right used to open the service control manager.
    /// </summary>
    internal static class DRConstants
    {
        #region Service start types (SERVICE_*_START)

        /// <summary>A device driver started by the system loader.</summary>
        public const int SERVICE_BOOT_START = 0x00000000;

        /// <summary>A device driver started by IoInitSystem.</summary>
        public const int SERVICE_SYSTEM_START = 0x00000001;

        /// <summary>A service started on demand (StartService).</summary>
        public const int SERVICE_DEMAND_START = 0x00000003;

        /// <summary>A service that cannot be started.</summary>
        public const int SERVICE_DISABLED = 0x00000004;

        #endregion

        #region Service error controls (SERVICE_ERROR_*)

        /// <summary>A start failure is logged and startup continues.</summary>
        public const int SERVICE_ERROR_IGNORE = 0x00000000;

        /// <summary>A start failure is logged, a message box is shown and startup continues.</summary>
        public const int SERVICE_ERROR_NORMAL = 0x00000001;

        /// <summary>A start failure restarts the system with the last-known-good configuration, if not already running it.</summary>
        public const int SERVICE_ERROR_SEVERE = 0x00000002;

        /// <summary>A start failure restarts the system with the last-known-good configuration, or fails startup if already running it.</summary>
        public const int SERVICE_ERROR_CRITICAL = 0x00000003;

        #endregion

        #region Service types (SERVICE_*_DRIVER, SERVICE_WIN32_*)

        /// <summary>A kernel device driver.</summary>
        public const int SERVICE_KERNEL_DRIVER = 0x00000001;

        /// <summary>A file system driver.</summary>
        public const int SERVICE_FILE_SYSTEM_DRIVER = 0x00000002;

        /// <summary>Reserved service type of adapters.</summary>
        public const int SERVICE_ADAPTER = 0x00000004;

        /// <summary>A file system recognizer driver.</summary>
        public const int SERVICE_RECOGNIZER_DRIVER = 0x00000008;

        /// <summary>A service that runs in its own process.</summary>
        public const int SERVICE_WIN32_OWN_PROCESS = 0x00000010;

        /// <summary>A service that shares a process with other services.</summary>
        public const int SERVICE_WIN32_SHARE_PROCESS = 0x00000020;

        #endregion

        #region Access rights

        /// <summary>Generic read access (winnt.h GENERIC_READ).</summary>
        public const uint GENERIC_READ = 0x80000000;

        #endregion
    }
}
