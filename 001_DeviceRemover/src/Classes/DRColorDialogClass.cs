/*
 * Replaces the caption of the standard color dialog with Text: the hook sets the window title when
 * WM_INITDIALOG arrives and Text is non-empty, then passes every message to the base hook so
 * normal dialog processing continues.
 */
using System;
using System.Windows.Forms;
using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Classes
    {
    /// <summary>
    /// Class which shows up the color dialog
    /// </summary>
    class DRColorDialogClass : ColorDialog
        {
        #region Public Properties
        public String Text { get; set; }
        #endregion

        #region Event Raising Overriding
        protected override IntPtr HookProc(IntPtr hWnd, Int32 msg, IntPtr wparam, IntPtr lparam)
            {
            if (msg == (Int32)WindowMessageFlags.WM_INITDIALOG && !String.IsNullOrEmpty(Text))
                {
                User32API.SetWindowText(hWnd, Text);
                }
            return base.HookProc(hWnd, msg, wparam, lparam);
            }
        #endregion
        }
    }
