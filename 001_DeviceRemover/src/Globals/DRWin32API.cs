using System;
using System.Runtime.InteropServices;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application. Every call into Windows goes through the
    /// nested API classes of this class (SetupAPI, Kernel32API, User32API, ...), which declare the
    /// real entry points of the Windows DLLs; the other parts hold the enumerations, structures,
    /// delegates and COM interfaces these entry points use.
    /// This part holds the top-level constants, the memory helpers and the constant holders.
    /// </summary>
    public static partial class DRWin32API
    {
        #region Constants

        /// <summary>The return value that denies a device query-remove request (dbt.h BROADCAST_QUERY_DENY).</summary>
        public const int BROADCAST_QUERY_DENY = 0x424D5144;

        /// <summary>The key-down window message (winuser.h WM_KEYDOWN).</summary>
        public const int WM_KEYDOWN = 0x0100;

        /// <summary>The system key-down window message (winuser.h WM_SYSKEYDOWN).</summary>
        public const int WM_SYSKEYDOWN = 0x0104;

        #endregion

        #region Memory Helpers

        /// <summary>
        /// Allocates a block of unmanaged memory from the process heap (see DeviceRemoverAPI.DRAllocHGlobal).
        /// </summary>
        /// <param name="size">The size of the block in bytes.</param>
        /// <returns>The address of the new block.</returns>
        public static IntPtr DRAllocHGlobal(long size)
        {
            return DeviceRemoverAPI.DRAllocHGlobal(size);
        }

        /// <summary>
        /// Frees a block allocated by DRAllocHGlobal (see DeviceRemoverAPI.DRFreeHGlobal).
        /// </summary>
        /// <param name="ptr">The address of the block; IntPtr.Zero is ignored.</param>
        public static void DRFreeHGlobal(IntPtr ptr)
        {
            DeviceRemoverAPI.DRFreeHGlobal(ptr);
        }

        /// <summary>
        /// The application's unmanaged memory helpers.
        /// </summary>
        public static partial class DeviceRemoverAPI
        {
            /// <summary>
            /// Allocates a block of unmanaged memory (Marshal.AllocHGlobal, i.e. LocalAlloc).
            /// </summary>
            /// <param name="size">The size of the block in bytes.</param>
            /// <returns>The address of the new block. Throws OutOfMemoryException if the memory cannot be allocated.</returns>
            public static IntPtr DRAllocHGlobal(long size)
            {
                return Marshal.AllocHGlobal(new IntPtr(size));
            }

            /// <summary>
            /// Frees a block allocated by DRAllocHGlobal.
            /// </summary>
            /// <param name="ptr">The address of the block; IntPtr.Zero is ignored.</param>
            public static void DRFreeHGlobal(IntPtr ptr)
            {
                if (ptr != IntPtr.Zero)
                    Marshal.FreeHGlobal(ptr);
            }
        }

        #endregion

        #region Debug Output

        /// <summary>
        /// The application's debugger output helpers.
        /// </summary>
        public static partial class DRWin32APIInternal
        {
            [DllImport("kernel32.dll", EntryPoint = "OutputDebugStringW", CharSet = CharSet.Unicode)]
            private static extern void OutputDebugStringW(string outputString);

            /// <summary>
            /// Writes one line, tagged with the application name, to the attached debugger (OutputDebugString).
            /// </summary>
            /// <param name="text">The text of the line.</param>
            public static void OutputDebugStringDeviceRemoverCRLF(string text)
            {
                OutputDebugStringW("DeviceRemover: " + text + "\r\n");
            }
        }

        /// <summary>
        /// The application's debugger output helpers (the name some callers use).
        /// </summary>
        public static partial class DRWin32InternalAPI
        {
            /// <summary>
            /// Writes one line, tagged with the application name, to the attached debugger (OutputDebugString).
            /// </summary>
            /// <param name="text">The text of the line.</param>
            public static void OutputDebugStringDeviceRemoverCRLF(string text)
            {
                DRWin32APIInternal.OutputDebugStringDeviceRemoverCRLF(text);
            }
        }

        #endregion

        #region Constant Holders

        /// <summary>
        /// Win32 system error codes (winerror.h) as plain integers, e.g. for Win32Exception.
        /// </summary>
        public static class SystemErrorCodes
        {
            public const int ERROR_SUCCESS = 0;
            public const int ERROR_FILE_NOT_FOUND = 2;
            public const int ERROR_BAD_PATHNAME = 161;
        }

        /// <summary>
        /// Configuration manager results (cfgmgr32.h CR_*).
        /// </summary>
        public static class CR_RESULT
        {
            public const ConfigurationManagerStatusCodes CR_SUCCESS = ConfigurationManagerStatusCodes.CR_SUCCESS;
        }

        /// <summary>
        /// Window message constants of the Windows headers (winuser.h).
        /// </summary>
        public static class Win32Macro
        {
            /// <summary>Window messages (winuser.h WM_*).</summary>
            public enum WindowsMessages : uint
            {
                WM_INITDIALOG = 0x0110,
                WM_COMMAND = 0x0111
            }
        }

        #endregion
    }
}
