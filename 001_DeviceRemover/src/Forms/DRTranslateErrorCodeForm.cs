/*
 * Turns a typed number into readable message text in one of four modes chosen by radio button:
 * Win32 error, HRESULT, NTSTATUS, or a message table inside a file the user picks. Each edit of
 * the code box re-validates it, colours it, enables Translate and guesses decimal or hexadecimal;
 * Translate then parses by the checkbox state and writes the result into the read-only output box,
 * whose text and selection changes drive both copy buttons. Closing by the user only hides the
 * form, and every show or hide mirrors its visibility into the main form's menu item and copies
 * the main form's TopMost.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRTranslateErrorCodeForm : DRBaseForm
    {
        /// <summary>
        /// Main form this dialog belongs to; used for the menu check mark, TopMost, pinning and as
        /// owner of error dialogs, so it must be set before anything that uses it runs.
        /// </summary>
        private DRMainForm drMainForm;
        
        public DRTranslateErrorCodeForm(DRMainForm drmainForm)
        {
            // Assigned before InitializeStartupData, whose simulated pin click passes this
            // reference along.
            drMainForm                      = drmainForm;
            InitializeComponent();
            // Must follow InitializeComponent, because it clicks a menu item that
            // InitializeComponent creates.
            InitializeStartupData();
        }

        private void InitializeStartupData()
        {
            Text                                        = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Translate Windows Error Codes ...";

            // Show form anchored to parent ...
            drToolStripMenuItemClassPinFormToParent.PerformClick();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Validates, parses and translates the code; every failure is reported by message box and
        /// leaves the output either unchanged (empty input) or cleared.
        /// </summary>
        private void buttonTranslate_Click(object sender, EventArgs e)
        {
            lock(this)
            {
                Int32                                   ErrorCode;
                String                                  StandardMessage;
                Type                                    ExceptionType;

                // Validate input text ...
                if(textBoxErrorCode.Text.Trim().Length == 0)
                {
                    // Input that is only whitespace counts as empty because the text is trimmed
                    // first.
                    DRMessageBoxClass.Show("Please enter a valid Number!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1, (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal);
                }
                else
                {
                    try
                    {
                        // Get error number ...
                        if(inputIsHexValuedrCheckBoxClass.Checked)
                        {
                            // Base 16 accepts up to eight digits, and values from 80000000 upward
                            // wrap to negative, e.g. "C0000005" gives -1073741819, so HRESULT and
                            // NTSTATUS codes fit an Int32; nine digits throw OverflowException.
                            ErrorCode                   = Convert.ToInt32(textBoxErrorCode.Text.Trim(), 16);
                        }
                        else
                        {
                            // Decimal parse: "-2147024891" is accepted, while "4294967295" is
                            // above Int32.MaxValue and throws OverflowException.
                            ErrorCode                   = Convert.ToInt32(textBoxErrorCode.Text.Trim());
                        }
                        // Translate error code to message ...
                        drRichTextBoxExClassTranslatedErrorMessage.Clear();
                        if(radioButtonWin32ToMessage.Checked)
                        {
                            // Win32Exception looks up the system message text for the given code.
                            drRichTextBoxExClassTranslatedErrorMessage.Text     = new Win32Exception(ErrorCode).Message;
                        }
                        else
                        {
                            if(radioButtonHResultToWin32.Checked)
                            {
                                try
                                {
                                    // If GetExceptionForHR returns null, reading Message throws
                                    // and the catch below supplies the text instead.
                                    drRichTextBoxExClassTranslatedErrorMessage.Text     = Marshal.GetExceptionForHR(ErrorCode).Message;
                                }
                                catch
                                {
                                    // Falls back to the system message for the fixed code 0x36FD
                                    // whenever the HRESULT lookup throws.
                                    drRichTextBoxExClassTranslatedErrorMessage.Text     = new Win32Exception(0x36FD).Message;
                                }
                            }
                            else
                            {
                                if(radioButtonNTSTATUSToWin32.Checked)
                                {
                                    // The unchecked cast keeps the bit pattern, so a negative
                                    // Int32 such as -1073741819 becomes NTSTATUS 0xC0000005 rather
                                    // than failing.
                                    drRichTextBoxExClassTranslatedErrorMessage.Text     = DRStaticMethods.DebuggingOperations.NtStatusToWin32Exception(unchecked((DRWin32API.NTSTATUS)ErrorCode)).Message;
                                }
                                else if(drRadioButtonClassTranslateFromExecutableOrLibrary.Checked)
                                {
                                    // Validate if some X file name has been specified ...
                                    if(drTextBoxClassFileName.Text.Trim().Length == 0)
                                    {
                                        // Nothing is translated and the output stays cleared;
                                        // focus moves to the file name box so the user can fill it
                                        // in.
                                        DRMessageBoxClass.Show("Please specify a valid executable, library or file to query for messages first!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        drTextBoxClassFileName.Focus();
                                    }
                                    else
                                    {
                                        // Looks the number up in the chosen file; a null or empty
                                        // result means no entry was found.
                                        StandardMessage                 = DRStaticMethods.DebuggingOperations.GetMessageFromPEMessageTable(ErrorCode, drTextBoxClassFileName.Text);

                                        // If some standard message does not exist ...
                                        if(String.IsNullOrEmpty(StandardMessage))
                                        {
                                            DRMessageBoxClass.Show("Sorry, could not find a message entry for the number \"" + textBoxErrorCode.Text + "\" in the file named \"" + drTextBoxClassFileName.Text + "\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        }
                                        else
                                        {
                                            drRichTextBoxExClassTranslatedErrorMessage.Text     = StandardMessage;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception Ex)
                    {
                        // Only the exact types OverflowException and FormatException get the short
                        // messages; any other type, including subclasses, falls to the full
                        // report.
                        ExceptionType                   = Ex.GetType();

                        // Use common exception handling ... ;-).
                        if(ExceptionType == typeof(OverflowException))
                        {
                            DRMessageBoxClass.Show("The Number \"" + textBoxErrorCode.Text + "\" is\neither to large or to small!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else if(ExceptionType == typeof(FormatException))
                        {
                            DRMessageBoxClass.Show("The Input \"" + textBoxErrorCode.Text + "\" does not\nseem to be a number!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            // The full exception text also goes to the debug output before being
                            // shown.
                            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + Ex.ToString() + "\r\n");
                            DRMessageBoxClass.Show("Could not translate \"" + textBoxErrorCode.Text + "\". Reason:\n\n" + Ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal);
                        }
                    }
                }
            }
        }

        private void drButtonClassCopyAll_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassTranslatedErrorMessage.Text,
            TextDataFormat.Text);
        }

        /// <summary>
        /// User-initiated closes (Hide button, File menu, Escape through CancelButton, title bar)
        /// are cancelled and turned into Hide, so the single instance keeps its state; owner
        /// closing, Windows shutdown, Application.Exit and Task Manager are let through.
        /// </summary>
        private void DRTranslateErrorCodeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if((e.CloseReason != CloseReason.FormOwnerClosing) && (e.CloseReason != CloseReason.WindowsShutDown) &&
            (e.CloseReason != CloseReason.ApplicationExitCall) && (e.CloseReason != CloseReason.TaskManagerClosing))
            {
                // Never close this window since it will be used throughout the application! ...;-) ...
                e.Cancel = true;
                Hide();
            }
        }

        private void DRTranslateErrorCodeForm_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the main form's menu check mark in step with this window, on both show and
            // hide.
            drMainForm.translateErrorCodeToolStripMenuItem.Checked      = Visible;
            // Copied on every visibility change, so a Topmost toggle made here lasts only until
            // the form is next shown or hidden.
            TopMost                                                     = drMainForm.TopMost;
        }

        private void drRichTextBoxExClassTranslatedErrorMessage_TextChanged(object sender, EventArgs e)
        {
            // Convert.ToBoolean on a length is true for any nonzero value, so each button is
            // enabled only when there is text, or a selection, to copy.
            drButtonClassCopyAll.Enabled            = Convert.ToBoolean(drRichTextBoxExClassTranslatedErrorMessage.TextLength);
            drButtonClassCopySelected.Enabled       = Convert.ToBoolean(drRichTextBoxExClassTranslatedErrorMessage.SelectedText.Length);
        }

        /// <summary>
        /// Enter runs Translate only while the button is enabled; marking the key handled stops the
        /// text box from processing the character itself.
        /// </summary>
        private void textBoxErrorCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Translate error code ...
            if(buttonTranslate.Enabled && (e.KeyChar == '\r'))
            {
                buttonTranslate.PerformClick();
                e.Handled           = true;
            }
        }
        
        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
        }

        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.ToggleFormTopmost(this, topmostToolStripMenuItem);
        }

        private void drButtonClassCopySelected_Click(object sender, EventArgs e)
        {
            DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassTranslatedErrorMessage.SelectedText,
            TextDataFormat.Text);
        }

        /// <summary>
        /// Decimal is tried first, so "10" stays decimal 10 rather than hex 16; "1F" fails decimal
        /// and passes hex, so the checkbox gets checked; "xyz" fails both and the rethrow reaches
        /// the outer catch. Empty text also fails both parses, so it turns red with Translate
        /// disabled. Any manual checkbox choice is overwritten on each edit.
        /// </summary>
        private void textBoxErrorCode_TextChanged(object sender, EventArgs e)
        {
            // Check if error number is valid ...
            try
            {
                textBoxErrorCode.ForeColor              = Color.DarkGreen;
                // Set before the type guess; the outer catch overrides it when both parses fail.
                buttonTranslate.Enabled                 = Convert.ToBoolean(textBoxErrorCode.Text.Trim().Length);

                // Try to guess input value type (decimal vs.hexadecimal) ...
                try
                {
                    Convert.ToInt32(textBoxErrorCode.Text.Trim());
                    inputIsHexValuedrCheckBoxClass.Checked      = false;
                }
                catch
                {
                    try
                    {
                        Convert.ToInt32(textBoxErrorCode.Text.Trim(), 16);
                        inputIsHexValuedrCheckBoxClass.Checked  = true;
                    }
                    catch
                    {
                        // Rethrow exception ...
                        throw;
                    }
                }
            }
            catch
            {
                // Invalid input disables Translate, shows red text and clears the hex flag.
                buttonTranslate.Enabled                         = false;
                textBoxErrorCode.ForeColor                      = Color.Red;
                inputIsHexValuedrCheckBoxClass.Checked          = false;
            }
        }

        private void drRichTextBoxExClassTranslatedErrorMessage_SelectionChanged(object sender, EventArgs e)
        {
            drButtonClassCopySelected.Enabled   = Convert.ToBoolean(drRichTextBoxExClassTranslatedErrorMessage.SelectedText.Length);
        }

        private void drRadioButtonClassTranslateFromExecutableOrLibrary_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck, so leaving this mode disables the
            // file controls again; label and button follow the text box's state.
            drTextBoxClassFileName.Enabled          = drRadioButtonClassTranslateFromExecutableOrLibrary.Checked;
            drLabelClassFileName.Enabled            = drTextBoxClassFileName.Enabled;
            drButtonClassSearchForFile.Enabled      = drLabelClassFileName.Enabled;
        }

        private void drButtonClassSearchForFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a result other than Cancel copies the chosen path; any exception from the
                // dialog goes to the standard error dialog owned by the main form.
                if(openFileDialogSearchForFile.ShowDialog(this) != DialogResult.Cancel)
                {
                    drTextBoxClassFileName.Text     = openFileDialogSearchForFile.FileName;
                }
            }
            catch(Exception Ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(Ex, drMainForm);
            }
        }
    }
}
