using System;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Installs a computer-based-training (WH_CBT) hook on the thread that owns a window and
    /// reports every CBT notification of that thread through WindowCBTMessageArrived. A handler
    /// can block the notified action (e.g. an activation) by setting skipMessage to true.
    /// </summary>
    internal sealed class DRWindowHelperClass : IDisposable
    {
        /// <summary>
        /// Receives one CBT notification: its code and the two hook parameters (for HCBT_ACTIVATE,
        /// wParam is the window being activated). Setting skipMessage to true blocks the action.
        /// </summary>
        public delegate void WindowCBTMessageArrivedDelegate(DRWin32API.CBTHookCodes code, IntPtr wParam, IntPtr lParam, ref bool skipMessage);

        /// <summary>
        /// Raised on the hooked thread for every CBT notification.
        /// </summary>
        public event WindowCBTMessageArrivedDelegate WindowCBTMessageArrived;

        private readonly IntPtr targetWindowHandle;
        private IntPtr cbtHookHandle = IntPtr.Zero;

        // The hook procedure is kept in a field: the native hook only holds a pointer to it, so a
        // delegate that the collector takes away would be called after it is gone.
        private DRWin32API.LowLevelKeyboardProcDelegate cbtHookProcedure;

        /// <summary>
        /// The window whose thread the hook is set on; the window must already have its handle.
        /// </summary>
        public DRWindowHelperClass(IntPtr windowHandle)
        {
            targetWindowHandle = windowHandle;
        }

        /// <summary>
        /// Sets the CBT hook on the current thread, which must be the thread that created the
        /// window. A hook that is already set stays as it is. A failure is written to the debug
        /// output and leaves the window without the hook.
        /// </summary>
        public void SetWindowsCBTHook()
        {
            if (cbtHookHandle != IntPtr.Zero)
            {
                return;
            }

            try
            {
                cbtHookProcedure = CBTHookProcedure;

                // A thread hook needs no module handle; the thread is the caller's, which owns
                // targetWindowHandle. AppDomain.GetCurrentThreadId gives the operating system's
                // id of that thread.
                uint threadId = (uint)AppDomain.GetCurrentThreadId();
                cbtHookHandle = DRWin32API.User32API.SetWindowsHookEx(DRWin32API.HookType.WH_CBT, cbtHookProcedure, IntPtr.Zero, threadId);

                if (cbtHookHandle == IntPtr.Zero)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\nCould not set the CBT hook for window " + targetWindowHandle.ToString() + ". Reason: " +
                        new System.ComponentModel.Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error()).Message + "\r\n");
                }
            }
            catch (Exception ex)
            {
                cbtHookHandle = IntPtr.Zero;
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
            }
        }

        /// <summary>
        /// Removes the CBT hook, if one is set.
        /// </summary>
        public void RemoveWindowsCBTHook()
        {
            if (cbtHookHandle != IntPtr.Zero)
            {
                try
                {
                    DRWin32API.User32API.UnhookWindowsHookEx(cbtHookHandle);
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                }

                cbtHookHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// The hook procedure. Codes below zero go straight to the next hook, as the hook contract
        /// requires; a blocked action returns 1 instead of calling the next hook.
        /// </summary>
        private IntPtr CBTHookProcedure(int nCode, int wParam, IntPtr lParam)
        {
            if (nCode >= 0)
            {
                bool skipMessage = false;
                WindowCBTMessageArrivedDelegate messageArrived = WindowCBTMessageArrived;

                if (messageArrived != null)
                {
                    try
                    {
                        messageArrived((DRWin32API.CBTHookCodes)nCode, new IntPtr(wParam), lParam, ref skipMessage);
                    }
                    catch (Exception ex)
                    {
                        // An exception must not cross the native hook chain.
                        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                    }
                }

                if (skipMessage)
                {
                    return new IntPtr(1);
                }
            }

            return DRWin32API.User32API.CallNextHookEx(cbtHookHandle, nCode, wParam, lParam);
        }

        /// <summary>
        /// Removes the hook.
        /// </summary>
        public void Dispose()
        {
            RemoveWindowsCBTHook();
        }
    }
}
