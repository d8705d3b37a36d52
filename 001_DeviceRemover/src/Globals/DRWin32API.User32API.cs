using System;
using System.Runtime.InteropServices;
using System.Text;


namespace DeviceRemover.Globals
{
    /// <summary>
    /// The Win32 interop layer of the application: windows, menus, messages and hooks (user32.dll).
    /// </summary>
    public static partial class DRWin32API
    {
        /// <summary>
        /// The window manager functions (user32.dll).
        /// </summary>
        public static partial class User32API
        {
            /// <summary>Gets the thread and process that created a window.</summary>
            [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", SetLastError = true)]
            public static extern UInt32 GetWindowThreadProcessId(IntPtr hWnd, out UInt32 processId);

            /// <summary>Lists the raw input devices (a null list asks for the count).</summary>
            [DllImport("user32.dll", EntryPoint = "GetRawInputDeviceList", SetLastError = true)]
            public static extern UInt32 GetRawInputDeviceList(IntPtr rawInputDeviceList, ref UInt32 numDevices, UInt32 size);

            /// <summary>Gets information about a raw input device, such as its name (RIDI_DEVICENAME).</summary>
            [DllImport("user32.dll", EntryPoint = "GetRawInputDeviceInfoW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 GetRawInputDeviceInfo(IntPtr hDevice, UInt32 command, StringBuilder data, ref UInt32 size);

            #region System Menu

            /// <summary>Returns the system menu of a window (revert = true restores the default menu).</summary>
            [DllImport("user32.dll", EntryPoint = "GetSystemMenu", SetLastError = true)]
            public static extern IntPtr GetSystemMenu(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool revert);

            /// <summary>Appends an item (or a separator) to a menu.</summary>
            [DllImport("user32.dll", EntryPoint = "AppendMenuW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool AppendMenu(IntPtr hMenu, SysMenuCommands flags, UInt32 idNewItem, string newItem);

            /// <summary>Redraws the menu bar of a window.</summary>
            [DllImport("user32.dll", EntryPoint = "DrawMenuBar", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DrawMenuBar(IntPtr hWnd);

            /// <summary>Enables, disables or grays a menu item; returns the item's previous state, or -1 if it does not exist.</summary>
            [DllImport("user32.dll", EntryPoint = "EnableMenuItem")]
            public static extern Int32 EnableMenuItem(IntPtr hMenu, UInt32 idEnableItem, MenuFlags enable);

            #endregion

            #region Windows

            /// <summary>Shows, hides, minimizes, ... a window.</summary>
            [DllImport("user32.dll", EntryPoint = "ShowWindow", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool ShowWindow(IntPtr hWnd, ShowWindowConstants cmdShow);

            /// <summary>Shows, hides, minimizes, ... a window of another thread without waiting.</summary>
            [DllImport("user32.dll", EntryPoint = "ShowWindowAsync", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool ShowWindowAsync(IntPtr hWnd, ShowWindowConstants cmdShow);

            /// <summary>Returns whether a window is minimized.</summary>
            [DllImport("user32.dll", EntryPoint = "IsIconic")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool IsIconic(IntPtr hWnd);

            /// <summary>Brings a window to the foreground.</summary>
            [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetForegroundWindow(IntPtr hWnd);

            /// <summary>Returns the window the user is currently working with (the foreground window).</summary>
            [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
            public static extern IntPtr GetForegroundWindow();

            /// <summary>Gets the bounding rectangle of a window in screen coordinates.</summary>
            [DllImport("user32.dll", EntryPoint = "GetWindowRect", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

            /// <summary>Changes the size, position and Z order of a window.</summary>
            [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, Int32 x, Int32 y, Int32 cx, Int32 cy, WindowPositionFlags flags);

            /// <summary>Changes the size, position and Z order of a window (HWND_TOPMOST, HWND_NOTOPMOST, ...).</summary>
            public static bool SetWindowPos(IntPtr hWnd, WndInsertAfterValue insertAfter, Int32 x, Int32 y, Int32 cx, Int32 cy, WindowPositionFlags flags)
            {
                return SetWindowPos(hWnd, new IntPtr((Int32)insertAfter), x, y, cx, cy, flags);
            }

            /// <summary>Sets the title of a window.</summary>
            [DllImport("user32.dll", EntryPoint = "SetWindowTextW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool SetWindowText(IntPtr hWnd, string text);

            /// <summary>Copies the title of a window into a buffer; returns its length.</summary>
            [DllImport("user32.dll", EntryPoint = "GetWindowTextW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern Int32 GetWindowText(IntPtr hWnd, StringBuilder text, UInt32 maxCount);

            /// <summary>Returns the length of the title of a window.</summary>
            [DllImport("user32.dll", EntryPoint = "GetWindowTextLengthW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern Int32 GetWindowTextLength(IntPtr hWnd);

            /// <summary>Returns the title of a window.</summary>
            /// <param name="hWnd">The window.</param>
            /// <returns>The title, or an empty string.</returns>
            public static string GetWindowText(IntPtr hWnd)
            {
                Int32 length = GetWindowTextLength(hWnd);
                if (length <= 0)
                    return String.Empty;

                StringBuilder text = new StringBuilder(length + 1);
                GetWindowText(hWnd, text, (UInt32)text.Capacity);
                return text.ToString();
            }

            [DllImport("user32.dll", EntryPoint = "GetClassNameW", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern Int32 GetClassNameW(IntPtr hWnd, StringBuilder className, Int32 maxCount);

            /// <summary>Returns the class name of a window (e.g. "#32770" for a dialog box).</summary>
            /// <param name="hWnd">The window.</param>
            /// <returns>The class name, or an empty string.</returns>
            public static string GetClassName(IntPtr hWnd)
            {
                // Window class names are at most 256 characters long.
                StringBuilder className = new StringBuilder(257);
                if (GetClassNameW(hWnd, className, className.Capacity) == 0)
                    return String.Empty;
                return className.ToString();
            }

            [DllImport("user32.dll", EntryPoint = "GetWindowLongPtrW", SetLastError = true)]
            private static extern IntPtr GetWindowLongPtr64(HandleRef hWnd, Int32 index);

            [DllImport("user32.dll", EntryPoint = "GetWindowLongW", SetLastError = true)]
            private static extern Int32 GetWindowLong32(HandleRef hWnd, Int32 index);

            /// <summary>Returns a value of a window (GetWindowLongPtr on 64-bit, GetWindowLong on 32-bit).</summary>
            /// <param name="hWnd">The window.</param>
            /// <param name="index">The GWL_* index.</param>
            /// <returns>The value.</returns>
            public static IntPtr GetWindowLongPtr(HandleRef hWnd, Int32 index)
            {
                if (IntPtr.Size == 8)
                    return GetWindowLongPtr64(hWnd, index);
                return new IntPtr(GetWindowLong32(hWnd, index));
            }

            /// <summary>Returns a value of a window (GWL_STYLE, GWL_EXSTYLE, ...).</summary>
            public static IntPtr GetWindowLongPtr(IntPtr hWnd, GWL_WINDOW_STYLES index)
            {
                return GetWindowLongPtr(new HandleRef(null, hWnd), (Int32)index);
            }

            [DllImport("user32.dll", EntryPoint = "SetWindowLongPtrW", SetLastError = true)]
            private static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, Int32 index, IntPtr newLong);

            [DllImport("user32.dll", EntryPoint = "SetWindowLongW", SetLastError = true)]
            private static extern Int32 SetWindowLong32(IntPtr hWnd, Int32 index, Int32 newLong);

            /// <summary>
            /// Makes a window owned by another window (SetWindowLongPtr with GWL_HWNDPARENT).
            /// </summary>
            /// <param name="hWnd">The window to own.</param>
            /// <param name="hWndOwner">The new owner.</param>
            /// <returns>The previous owner.</returns>
            public static IntPtr SetWindowOwner(IntPtr hWnd, IntPtr hWndOwner)
            {
                if (IntPtr.Size == 8)
                    return SetWindowLongPtr64(hWnd, (Int32)GWL_WINDOW_STYLES.GWL_HWNDPARENT, hWndOwner);
                return new IntPtr(SetWindowLong32(hWnd, (Int32)GWL_WINDOW_STYLES.GWL_HWNDPARENT, hWndOwner.ToInt32()));
            }

            /// <summary>Hides the caret of a window.</summary>
            [DllImport("user32.dll", EntryPoint = "HideCaret", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool HideCaret(IntPtr hWnd);

            /// <summary>Flashes a window caption / task bar button.</summary>
            [DllImport("user32.dll", EntryPoint = "FlashWindowEx")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool FlashWindowEx(ref FLASHWINFO info);

            /// <summary>Adds or removes a message from the User Interface Privilege Isolation (UIPI) message filter of the process (Windows Vista and later).</summary>
            [DllImport("user32.dll", EntryPoint = "ChangeWindowMessageFilter", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool ChangeWindowMessageFilter(UInt32 message, ChangeWindowMessageFilterFlags action);

            /// <summary>Returns the number of GDI or USER objects of a process.</summary>
            [DllImport("user32.dll", EntryPoint = "GetGuiResources", SetLastError = true)]
            public static extern UInt32 GetGuiResources(IntPtr hProcess, GUIObjectFlags flags);

            /// <summary>Destroys an icon.</summary>
            [DllImport("user32.dll", EntryPoint = "DestroyIcon", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DestroyIcon(IntPtr hIcon);

            /// <summary>Loads an icon, cursor or bitmap from a module's resources (name: a string or MAKEINTRESOURCE ordinal).</summary>
            [DllImport("user32.dll", EntryPoint = "LoadImageW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr LoadImage(IntPtr hInstance, IntPtr name, LoadImageImageType type, Int32 cx, Int32 cy, UInt32 load);

            #endregion

            #region Messages

            /// <summary>Sends a message to a window.</summary>
            [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr SendMessage(HandleRef hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

            /// <summary>Sends a message to a window.</summary>
            [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr SendMessage(IntPtr hWnd, SendMessageConstants msg, IntPtr wParam, IntPtr lParam);

            /// <summary>Sends a message to a window.</summary>
            [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr SendMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

            /// <summary>Posts a message to a window.</summary>
            [DllImport("user32.dll", EntryPoint = "PostMessageW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool PostMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

            /// <summary>Returns the id of a registered (system wide unique) window message.</summary>
            [DllImport("user32.dll", EntryPoint = "RegisterWindowMessageW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern UInt32 RegisterWindowMessage(string message);

            /// <summary>Registers a window for the shell hook messages.</summary>
            [DllImport("user32.dll", EntryPoint = "RegisterShellHookWindow", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool RegisterShellHookWindow(IntPtr hWnd);

            /// <summary>Unregisters a window from the shell hook messages.</summary>
            [DllImport("user32.dll", EntryPoint = "DeregisterShellHookWindow", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DeregisterShellHookWindow(IntPtr hWnd);

            /// <summary>Registers a window for device interface notifications (WM_DEVICECHANGE).</summary>
            [DllImport("user32.dll", EntryPoint = "RegisterDeviceNotificationW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, ref DEV_BROADCAST_DEVICEINTERFACE notificationFilter, DeviceEventNotificationHandleType flags);

            /// <summary>Closes a device notification handle.</summary>
            [DllImport("user32.dll", EntryPoint = "UnregisterDeviceNotification", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool UnregisterDeviceNotification(IntPtr handle);

            #endregion

            #region Hooks

            /// <summary>Installs a low-level keyboard hook.</summary>
            [DllImport("user32.dll", EntryPoint = "SetWindowsHookExW", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern IntPtr SetWindowsHookEx(HookType idHook, LowLevelKeyboardProcDelegate fn, IntPtr hMod, UInt32 threadId);

            /// <summary>Removes a hook.</summary>
            [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool UnhookWindowsHookEx(IntPtr hhk);

            /// <summary>Passes a hook event to the next hook procedure.</summary>
            [DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
            public static extern IntPtr CallNextHookEx(IntPtr hhk, Int32 nCode, Int32 wParam, IntPtr lParam);

            #endregion

            #region Message Boxes / Sounds / Strings

            /// <summary>Plays a system sound.</summary>
            [DllImport("user32.dll", EntryPoint = "MessageBeep", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool MessageBeep(BeepType type);

            [DllImport("user32.dll", EntryPoint = "MessageBoxExW", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern Int32 MessageBoxExW(IntPtr hWnd, string text, string caption, MessageBoxExFlags type, UInt16 languageId);

            /// <summary>Shows a system message box (MessageBoxEx).</summary>
            /// <param name="hWnd">The owner window.</param>
            /// <param name="text">The message.</param>
            /// <param name="caption">The title.</param>
            /// <param name="type">The buttons, icon and default button.</param>
            /// <param name="languageId">The language of the buttons (0 = the system language).</param>
            /// <returns>The button pressed (the IDOK ... IDNO values equal the DialogResult values); None on failure.</returns>
            public static System.Windows.Forms.DialogResult MessageBoxEx(IntPtr hWnd, string text, string caption, MessageBoxExFlags type, UInt16 languageId)
            {
                return (System.Windows.Forms.DialogResult)MessageBoxExW(hWnd, text, caption, type, languageId);
            }

            [DllImport("user32.dll", EntryPoint = "MB_GetString", CharSet = CharSet.Unicode)]
            private static extern IntPtr MB_GetString(UInt32 buttonId);

            /// <summary>
            /// Returns the localized text of a message box button (user32!MB_GetString).
            /// </summary>
            /// <param name="buttonId">The button.</param>
            /// <param name="defaultText">The text returned if Windows has none.</param>
            /// <returns>The localized button text, or defaultText.</returns>
            public static string MessageBoxGetString(MessageBoxStringConstants buttonId, string defaultText)
            {
                try
                {
                    IntPtr text = MB_GetString((UInt32)buttonId);
                    if (text == IntPtr.Zero)
                        return defaultText;

                    string buttonText = Marshal.PtrToStringUni(text);
                    return String.IsNullOrEmpty(buttonText) ? defaultText : buttonText;
                }
                catch
                {
                    return defaultText;
                }
            }

            [DllImport("user32.dll", EntryPoint = "LoadStringW", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern Int32 LoadStringW(IntPtr hInstance, UInt32 id, StringBuilder buffer, Int32 bufferMax);

            /// <summary>
            /// Returns a string resource of a module (LoadString). Throws a Win32Exception if the
            /// string does not exist.
            /// </summary>
            /// <param name="hInstance">The module that holds the string table.</param>
            /// <param name="stringId">The id of the string.</param>
            /// <returns>The string.</returns>
            public static string LoadString(IntPtr hInstance, Int32 stringId)
            {
                // A string table entry holds at most 4095 characters.
                StringBuilder text = new StringBuilder(4096);
                if (LoadStringW(hInstance, (UInt32)stringId, text, text.Capacity) == 0)
                    throw new System.ComponentModel.Win32Exception();
                return text.ToString();
            }

            #endregion

            #region Session

            /// <summary>Logs off, shuts down or restarts the system.</summary>
            [DllImport("user32.dll", EntryPoint = "ExitWindowsEx", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool ExitWindowsEx(ExitWindows flags, ShutdownReason reason);

            /// <summary>Locks the workstation.</summary>
            [DllImport("user32.dll", EntryPoint = "LockWorkStation", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool LockWorkStation();

            #endregion
        }
    }
}
