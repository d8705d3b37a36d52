using System;
using System.Drawing;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Drop-in replacement of MessageBox.Show: the same overloads and results, shown in the
    /// program's own message box (DRMessageBoxFormEx). That box has two answer buttons, so the
    /// button sets with three answers (YesNoCancel, AbortRetryIgnore) go to the system message box.
    /// </summary>
    internal static class DRMessageBoxClass
    {
        /// <summary>
        /// Shows a message with an OK button, captioned with the program name.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return Show(null, text, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, defaultButton, 0);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            return Show(null, text, caption, buttons, icon, defaultButton, options);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(owner, text, caption, buttons, icon, defaultButton, 0);
        }

        /// <summary>
        /// Shows the message modally and returns the answer as MessageBox.Show would. The own box
        /// is always topmost, so the system-modal option (0x1000) and ServiceNotification need no
        /// further handling there. A null owner centres the box on the screen.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            // Asked for on a worker thread, the box is made, shown and disposed on its owner's thread (the main
            // window's when it has none): under Mono, disposing it on the worker changes the user interface
            // thread's timers and windows from there while that thread runs its message loop.
            Control ownerControl = (owner ?? DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm) as Control;
            if (ownerControl != null && ownerControl.InvokeRequired)
                return (DialogResult)ownerControl.Invoke(new Func<IWin32Window, string, string, MessageBoxButtons, MessageBoxIcon, MessageBoxDefaultButton, MessageBoxOptions, DialogResult>(Show), owner, text, caption, buttons, icon, defaultButton, options);

            if ((buttons == MessageBoxButtons.YesNoCancel) || (buttons == MessageBoxButtons.AbortRetryIgnore))
            {
                return ShowSystemMessageBox(owner, text, caption, buttons, icon, defaultButton, options);
            }

            DRMessageBoxFormEx messageBoxForm = new DRMessageBoxFormEx();

            try
            {
                messageBoxForm.MessageBoxDefaultButton = defaultButton;

                // The box's two buttons stand for the first and the second answer of the set; OK
                // alone is captioned by the box itself.
                if (buttons == MessageBoxButtons.OKCancel)
                {
                    messageBoxForm.YesButtonControl.Text = "&OK";
                    messageBoxForm.NoButtonControl.Text = "&Cancel";
                }
                else if (buttons == MessageBoxButtons.RetryCancel)
                {
                    messageBoxForm.YesButtonControl.Text = "&Retry";
                    messageBoxForm.NoButtonControl.Text = "&Cancel";
                }

                // A hidden owner makes the box centre on the screen (see ShowMessageBox); an owner
                // that is not a control cannot be handed on, so the box then has none.
                IWin32Window boxOwner = (owner is Control) ? owner : null;

                DialogResult boxAnswer = messageBoxForm.ShowMessageBox(text ?? string.Empty, caption ?? string.Empty, buttons, GetMessageBoxIconBitmap(icon), GetMessageBoxBeepType(icon), boxOwner);

                return TranslateMessageBoxAnswer(buttons, boxAnswer);
            }
            finally
            {
                // DRBaseForm.Dispose also removes the form from the list of loaded forms.
                messageBoxForm.Dispose();
            }
        }

        /// <summary>
        /// The own box answers Yes (first button) or No (second button, Escape, closing); this maps
        /// the answer onto the result MessageBox.Show gives for the same button set.
        /// </summary>
        private static DialogResult TranslateMessageBoxAnswer(MessageBoxButtons buttons, DialogResult boxAnswer)
        {
            bool firstButton = (boxAnswer == DialogResult.Yes);

            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    return DialogResult.OK;

                case MessageBoxButtons.OKCancel:
                    return firstButton ? DialogResult.OK : DialogResult.Cancel;

                case MessageBoxButtons.RetryCancel:
                    return firstButton ? DialogResult.Retry : DialogResult.Cancel;

                default:
                    return firstButton ? DialogResult.Yes : DialogResult.No;
            }
        }

        /// <summary>
        /// Shows the system message box for the three-answer button sets. MessageBox.Show accepts
        /// only the defined option flags and no owner together with ServiceNotification or
        /// DefaultDesktopOnly, so other bits are dropped and such an owner is left out.
        /// </summary>
        private static DialogResult ShowSystemMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            MessageBoxOptions desktopOptions = MessageBoxOptions.ServiceNotification | MessageBoxOptions.DefaultDesktopOnly;
            MessageBoxOptions validOptions = options & (desktopOptions | MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);

            if ((owner == null) || ((validOptions & desktopOptions) != 0))
            {
                return MessageBox.Show(text, caption, buttons, icon, defaultButton, validOptions);
            }

            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, validOptions);
        }

        /// <summary>
        /// The system icon that stands for a message box icon; no icon gives the application icon,
        /// because the own box needs one for its window.
        /// </summary>
        private static Bitmap GetMessageBoxIconBitmap(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error.ToBitmap();

                case MessageBoxIcon.Question:
                    return SystemIcons.Question.ToBitmap();

                case MessageBoxIcon.Exclamation:
                    return SystemIcons.Exclamation.ToBitmap();

                case MessageBoxIcon.Information:
                    return SystemIcons.Information.ToBitmap();

                default:
                    return SystemIcons.Application.ToBitmap();
            }
        }

        /// <summary>
        /// The sound the system plays for a message box icon.
        /// </summary>
        private static DRWin32API.BeepType GetMessageBoxBeepType(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return DRWin32API.BeepType.Error;

                case MessageBoxIcon.Question:
                    return DRWin32API.BeepType.Question;

                case MessageBoxIcon.Exclamation:
                    return DRWin32API.BeepType.Exclamation;

                case MessageBoxIcon.Information:
                    return DRWin32API.BeepType.Asterisk;

                default:
                    return DRWin32API.BeepType.OK;
            }
        }
    }
}
