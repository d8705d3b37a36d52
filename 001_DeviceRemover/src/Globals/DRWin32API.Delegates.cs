using System;
using System.Runtime.InteropServices;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: the callback types that Windows calls back
    /// into the application with.
    /// </summary>
    public static partial class DRWin32API
    {
        /// <summary>The SHBrowseForFolder callback (BFFCALLBACK).</summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate int BrowseCallBackProcDelegate(IntPtr hWnd, int uMsg, IntPtr lParam, IntPtr lpData);

        /// <summary>The low-level keyboard hook procedure of WH_KEYBOARD_LL (LowLevelKeyboardProc).</summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate IntPtr LowLevelKeyboardProcDelegate(int nCode, int wParam, IntPtr lParam);

        /// <summary>The file queue callback that receives the files of a driver (PSP_FILE_CALLBACK_W).</summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate uint DriverFileCallbackDelegate(IntPtr context, uint notification, IntPtr param1, IntPtr param2);

        /// <summary>The DIFxAPI log callback (DIFXAPILOGCALLBACK_W).</summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void DifxLogCallbackCallback(DIFXAPI_LOG eVent, uint error, IntPtr eventDescription, IntPtr callbackContext);

        /// <summary>The symbol handler callback of SymRegisterCallback64 (PSYMBOL_REGISTERED_CALLBACK64).</summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate bool SymRegisterCallbackProc64Delegate(IntPtr hProcess, SymRegisterCallbackProc64ActionCode actionCode, UIntPtr callbackData, UIntPtr userContext);

        /// <summary>The hook procedure of the Find dialog (LPFRHOOKPROC).</summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate UIntPtr FRHookProcDelegate(IntPtr hdlg, uint uiMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// dbghelp!GetTimestampForLoadedLibrary, bound at run time, called with the bytes of a
        /// mapped image (its base address is the module handle).
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate uint GetTimestampForLoadedLibraryDelegateByteArray(byte[] module);
    }
}
