using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// The ControlOperations Class holds the Windows Forms helpers of the application: late-bound
        /// property and method access on the thread that owns a control, the clipboard, the own
        /// message and input boxes, and the placement, topmost and pin state of windows.
        /// </summary>
        public sealed partial class ControlOperations
        {
            #region Thread-Safe Control Access

            // Every helper here follows the pattern of the other ...ThreadSafe helpers: off the UI
            // thread it re-enters itself on the thread that owns the control through a synchronous
            // Invoke, on the UI thread it works directly. The late-bound part goes through
            // RuntimeOperations, so a member that does not exist, or that fails, is logged to the
            // debug output and gives null instead of an exception.

            /// <summary>
            /// Binding flags for the late-bound calls of the form helpers: instance members, public
            /// or not, because the forms hand over their own private methods (for example
            /// "EnableUI" or "BuildDevicesList").
            /// </summary>
            private const BindingFlags InstanceMethodBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod;

            /// <summary>
            /// Sets or gets a property of the control by name, on the thread that owns the control.
            /// The binding flags decide the access (SetProperty writes propertyValue, GetProperty
            /// reads the value), for example setting a form's ActiveControl from a worker thread.
            /// </summary>
            /// <param name="targetControl">The control that owns the property.</param>
            /// <param name="propertyName">The name of the property.</param>
            /// <param name="propertyValue">The value to write (ignored when reading).</param>
            /// <param name="bindingFlags">The lookup and access flags.</param>
            /// <returns>The value read with GetProperty, otherwise null.</returns>
            public static object AccessPropertyThreadSafe(Control targetControl, string propertyName, object propertyValue, BindingFlags bindingFlags)
            {
                if (IsInvokeRequired(targetControl))
                {
                    AccessPropertyThreadSafeDelegate methodAccessPropertyThreadSafe = new AccessPropertyThreadSafeDelegate(AccessPropertyThreadSafe);
                    return InvokeOnOwnerThread(targetControl, methodAccessPropertyThreadSafe, new object[] { targetControl, propertyName, propertyValue, bindingFlags });
                }
                else
                    return DRStaticMethods.RuntimeOperations.DynamicAccessProperty(targetControl, propertyName, propertyValue, bindingFlags);
            }
            public delegate object AccessPropertyThreadSafeDelegate(Control targetControl, string propertyName, object propertyValue, BindingFlags bindingFlags);

            /// <summary>
            /// Reads a public instance property of the control by name (for example "Text" or
            /// "Checked"), on the thread that owns the control. The value comes back boxed.
            /// </summary>
            /// <param name="targetControl">The control to read.</param>
            /// <param name="propertyName">The name of the property.</param>
            /// <returns>The property value, or null if it could not be read.</returns>
            public static object GetControlValueThreadSafe(Control targetControl, string propertyName)
            {
                return AccessPropertyThreadSafe(targetControl, propertyName, null, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
            }

            /// <summary>
            /// Writes a public instance property by name (for example "Text" or "Enabled"), on the
            /// UI thread. The target is a control or a tool strip item (a status label, a menu
            /// item); an item is no control, so the tool strip that holds it does the Invoke.
            /// </summary>
            /// <param name="targetObject">The control or tool strip item.</param>
            /// <param name="propertyName">The name of the property.</param>
            /// <param name="propertyValue">The value to write.</param>
            public static void SetControlValueThreadSafe(object targetObject, string propertyName, object propertyValue)
            {
                Control owningControl = GetOwningControl(targetObject);

                if (IsInvokeRequired(owningControl))
                {
                    SetControlValueThreadSafeDelegate methodSetControlValueThreadSafe = new SetControlValueThreadSafeDelegate(SetControlValueThreadSafe);
                    InvokeOnOwnerThread(owningControl, methodSetControlValueThreadSafe, new object[] { targetObject, propertyName, propertyValue });
                }
                else
                    DRStaticMethods.RuntimeOperations.DynamicAccessProperty(targetObject, propertyName, propertyValue, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            }
            public delegate void SetControlValueThreadSafeDelegate(object targetObject, string propertyName, object propertyValue);

            /// <summary>
            /// Calls a method of the control by name with the given binding flags, on the thread
            /// that owns the control, for example AppendText on a log box from a worker thread. The
            /// flags decide which methods are found: with Public only, a private method of that
            /// name is not found and nothing is called.
            /// </summary>
            /// <param name="targetControl">The control that owns the method.</param>
            /// <param name="methodName">The name of the method.</param>
            /// <param name="methodParameters">The arguments; null for none.</param>
            /// <param name="bindingFlags">The lookup flags, for example Instance | Public | InvokeMethod.</param>
            /// <returns>The method's return value, or null.</returns>
            public static object InvokeControlMethodThreadSafe(Control targetControl, string methodName, object[] methodParameters, BindingFlags bindingFlags)
            {
                if (IsInvokeRequired(targetControl))
                {
                    InvokeControlMethodThreadSafeDelegate methodInvokeControlMethodThreadSafe = new InvokeControlMethodThreadSafeDelegate(InvokeControlMethodThreadSafe);
                    return InvokeOnOwnerThread(targetControl, methodInvokeControlMethodThreadSafe, new object[] { targetControl, methodName, methodParameters, bindingFlags });
                }
                else
                    return DRStaticMethods.RuntimeOperations.DynamicInvokeMethod(targetControl, methodName, methodParameters, bindingFlags);
            }
            public delegate object InvokeControlMethodThreadSafeDelegate(Control targetControl, string methodName, object[] methodParameters, BindingFlags bindingFlags);

            /// <summary>
            /// Calls an instance method of the control or form by name, public or private, on the
            /// thread that owns it. The forms use it to run their own UI methods from worker threads.
            /// </summary>
            /// <param name="targetControl">The control or form that owns the method.</param>
            /// <param name="methodName">The name of the method.</param>
            /// <param name="methodParameters">The arguments; null for none.</param>
            /// <returns>The method's return value, or null.</returns>
            public static object InvokeControlMethodThreadSafeInstance(Control targetControl, string methodName, object[] methodParameters)
            {
                return InvokeControlMethodThreadSafe(targetControl, methodName, methodParameters, InstanceMethodBindingFlags);
            }

            /// <summary>
            /// Calls a parameterless instance method of the control or form by name, public or
            /// private (for example Update), on the thread that owns it. The worker thread waits
            /// until the method has returned.
            /// </summary>
            /// <param name="targetControl">The control or form that owns the method.</param>
            /// <param name="methodName">The name of the method.</param>
            /// <returns>The method's return value, or null.</returns>
            public static object InvokeMethodThreadSafeNoParams(Control targetControl, string methodName)
            {
                return InvokeControlMethodThreadSafe(targetControl, methodName, null, InstanceMethodBindingFlags);
            }

            /// <summary>
            /// Scrolls the rich text box to its last line by moving the caret to the end of the
            /// text, on the thread that owns the box.
            /// </summary>
            /// <param name="targetRichTextBox">The rich text box, for example a log view.</param>
            public static void ScrollRTFToEnd(RichTextBox targetRichTextBox)
            {
                if (targetRichTextBox == null || targetRichTextBox.IsDisposed)
                    return;

                if (IsInvokeRequired(targetRichTextBox))
                {
                    ScrollRTFToEndDelegate methodScrollRTFToEnd = new ScrollRTFToEndDelegate(ScrollRTFToEnd);
                    InvokeOnOwnerThread(targetRichTextBox, methodScrollRTFToEnd, new object[] { targetRichTextBox });
                }
                else
                {
                    targetRichTextBox.SelectionStart = targetRichTextBox.TextLength;
                    targetRichTextBox.SelectionLength = 0;
                    targetRichTextBox.ScrollToCaret();
                }
            }
            public delegate void ScrollRTFToEndDelegate(RichTextBox targetRichTextBox);

            /// <summary>
            /// True when the caller runs on another thread than the one that created the handle of
            /// the control, or of its nearest parent that has one while the control has none yet
            /// (as .NET asks). A control without such a handle (or a missing one) is used directly.
            /// </summary>
            internal static bool IsInvokeRequired(Control targetControl)
            {
                return (targetControl != null) && !targetControl.IsDisposed && GetHandleOwner(targetControl).InvokeRequired;
            }

            /// <summary>
            /// Runs the delegate on the thread that owns the control and waits for it. A control that
            /// is closed meanwhile (disposed, handle destroyed) cannot run it: that is logged and
            /// gives null.
            /// </summary>
            internal static object InvokeOnOwnerThread(Control targetControl, Delegate methodToInvoke, object[] methodArguments)
            {
                try
                {
                    return GetHandleOwner(targetControl).Invoke(methodToInvoke, methodArguments);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return null;
                }
            }

            /// <summary>
            /// The control itself, or while its own handle is not created yet (a list view not yet
            /// shown, a hidden menu strip) its nearest parent that has one. Mono's InvokeRequired
            /// looks only at the control's own handle and is false without it, and Mono's Invoke then
            /// runs the delegate on the calling thread: the worker laid out text, and text layout
            /// under Mono's libgdiplus is not thread safe (the heap broke).
            /// </summary>
            private static Control GetHandleOwner(Control targetControl)
            {
                while (!targetControl.IsHandleCreated && targetControl.Parent != null)
                    targetControl = targetControl.Parent;
                return targetControl;
            }

            /// <summary>
            /// The control whose thread owns the object: the control itself, or for a tool strip
            /// item the tool strip that holds it. Null if there is none.
            /// </summary>
            private static Control GetOwningControl(object targetObject)
            {
                Control targetControl = targetObject as Control;
                if (targetControl != null)
                    return targetControl;

                ToolStripItem targetItem = targetObject as ToolStripItem;
                if (targetItem != null)
                    return targetItem.Owner ?? targetItem.GetCurrentParent();

                return null;
            }

            #endregion

            #region Enabling Controls

            /// <summary>
            /// Enables or disables every control placed directly on the form. A control inside a
            /// container follows its container; the caller re-enables single controls afterwards
            /// (for example the Exit button).
            /// </summary>
            /// <param name="targetForm">The form.</param>
            /// <param name="enableControls">True to enable, false to disable.</param>
            public static void EnableAllControlsOnForm(Form targetForm, bool enableControls)
            {
                foreach (Control formControl in targetForm.Controls)
                {
                    formControl.Enabled = enableControls;
                }
            }

            /// <summary>
            /// Enables or disables every item of the context menu. A disabled item with a drop-down
            /// cannot be opened, so its children are unreachable as well.
            /// </summary>
            /// <param name="contextMenuStrip">The context menu.</param>
            /// <param name="enableItems">True to enable, false to disable.</param>
            public static void EnableAllContextMenuStripClassItems(ContextMenuStrip contextMenuStrip, bool enableItems)
            {
                foreach (ToolStripItem menuItem in contextMenuStrip.Items)
                {
                    menuItem.Enabled = enableItems;
                }
            }

            #endregion

            #region Clipboard

            /// <summary>
            /// Number of attempts to place data on the clipboard while another process holds it.
            /// </summary>
            private const int ClipboardRetryTimes = 10;

            /// <summary>
            /// Wait in milliseconds between two clipboard attempts.
            /// </summary>
            private const int ClipboardRetryDelay = 100;

            /// <summary>
            /// Places the text on the clipboard as Unicode text, kept after the program ends.
            /// </summary>
            /// <param name="clipboardText">The text; null is copied as an empty string.</param>
            public static void SetClipboardText(string clipboardText)
            {
                SetClipboardText(clipboardText, TextDataFormat.UnicodeText);
            }

            /// <summary>
            /// Places the text on the clipboard in the given format, kept after the program ends.
            /// An empty text is copied too (Clipboard.SetText refuses it). The clipboard needs a
            /// single-threaded apartment, so a call from another thread is made on a short STA
            /// thread. Access is retried while another process holds the clipboard; a lasting
            /// failure is passed on to the caller.
            /// </summary>
            /// <param name="clipboardText">The text; null is copied as an empty string.</param>
            /// <param name="textDataFormat">The clipboard format of the text.</param>
            public static void SetClipboardText(string clipboardText, TextDataFormat textDataFormat)
            {
                DataObject clipboardData = new DataObject();
                clipboardData.SetData(GetClipboardFormatName(textDataFormat), clipboardText ?? string.Empty);

                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
                {
                    Clipboard.SetDataObject(clipboardData, true, ClipboardRetryTimes, ClipboardRetryDelay);
                    return;
                }

                Exception clipboardError = null;
                Thread clipboardThread = new Thread(() =>
                {
                    try
                    {
                        Clipboard.SetDataObject(clipboardData, true, ClipboardRetryTimes, ClipboardRetryDelay);
                    }
                    catch (Exception exceptionInfo)
                    {
                        clipboardError = exceptionInfo;
                    }
                });
                clipboardThread.Name = "threadClipboardThread";
                clipboardThread.IsBackground = true;
                clipboardThread.SetApartmentState(ApartmentState.STA);
                clipboardThread.Start();
                clipboardThread.Join();

                // The failure is passed on with the stack trace of the clipboard thread.
                if (clipboardError != null)
                    ExceptionDispatchInfo.Capture(clipboardError).Throw();
            }

            /// <summary>
            /// The data format name of a text format, as Clipboard.SetText maps it.
            /// </summary>
            private static string GetClipboardFormatName(TextDataFormat textDataFormat)
            {
                switch (textDataFormat)
                {
                    case TextDataFormat.Text:
                        return DataFormats.Text;

                    case TextDataFormat.Rtf:
                        return DataFormats.Rtf;

                    case TextDataFormat.Html:
                        return DataFormats.Html;

                    case TextDataFormat.CommaSeparatedValue:
                        return DataFormats.CommaSeparatedValue;

                    default:
                        return DataFormats.UnicodeText;
                }
            }

            #endregion

            #region Message Box and Input Box

            /// <summary>
            /// Line that frames the parts of a copied message box, as the system message box does.
            /// </summary>
            private const string MessageBoxCopySeparator = "---------------------------";

            /// <summary>
            /// Shows the program's own message box (DRMessageBoxFormEx) with the buttons, icon and
            /// default button of the MessageBoxEx flags, owned by the window of the handle. Called
            /// from another thread than the owner's, the box is shown on the owner's thread.
            /// </summary>
            /// <param name="ownerWindowHandle">The owner window (a form or a control on it); IntPtr.Zero for none.</param>
            /// <param name="messageText">The message.</param>
            /// <param name="messageCaption">The title.</param>
            /// <param name="messageBoxFlags">Buttons, icon and default button (MB_* values).</param>
            /// <returns>The button pressed, as MessageBox.Show reports it.</returns>
            public static DialogResult DRMessageBox(IntPtr ownerWindowHandle, string messageText, string messageCaption, DRWin32API.MessageBoxExFlags messageBoxFlags)
            {
                Control ownerControl = (ownerWindowHandle != IntPtr.Zero) ? Control.FromHandle(ownerWindowHandle) : null;

                // A control on a form cannot own a dialog; its top-level form does.
                if (ownerControl != null && ownerControl.TopLevelControl != null)
                    ownerControl = ownerControl.TopLevelControl;

                if (IsInvokeRequired(ownerControl))
                {
                    DRMessageBoxDelegate methodDRMessageBox = new DRMessageBoxDelegate(DRMessageBox);
                    object invokeResult = InvokeOnOwnerThread(ownerControl, methodDRMessageBox, new object[] { ownerWindowHandle, messageText, messageCaption, messageBoxFlags });
                    return (invokeResult is DialogResult) ? (DialogResult)invokeResult : DialogResult.None;
                }

                // The MB_* button, icon and default button values are the values of the Windows
                // Forms enumerations.
                MessageBoxButtons messageBoxButtons = (MessageBoxButtons)((uint)messageBoxFlags & 0x0000000F);
                MessageBoxIcon messageBoxIcon = (MessageBoxIcon)((uint)messageBoxFlags & 0x000000F0);
                MessageBoxDefaultButton messageBoxDefaultButton = (MessageBoxDefaultButton)((uint)messageBoxFlags & 0x00000F00);

                return DRMessageBoxClass.Show(ownerControl, messageText, messageCaption, messageBoxButtons, messageBoxIcon, messageBoxDefaultButton);
            }
            public delegate DialogResult DRMessageBoxDelegate(IntPtr ownerWindowHandle, string messageText, string messageCaption, DRWin32API.MessageBoxExFlags messageBoxFlags);

            /// <summary>
            /// Asks the user for a line of text in the program's input box (DRInputBoxForm), owned by
            /// the main window when that is shown.
            /// </summary>
            /// <param name="promptText">The question shown above the input field.</param>
            /// <param name="titleText">The title.</param>
            /// <param name="defaultResponseText">The text the input field starts with.</param>
            /// <returns>The text entered; an empty string when the box is cancelled.</returns>
            public static string DRInputBox(string promptText, string titleText, string defaultResponseText)
            {
                DRMainForm mainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;

                if (IsInvokeRequired(mainForm))
                {
                    DRInputBoxDelegate methodDRInputBox = new DRInputBoxDelegate(DRInputBox);
                    return (InvokeOnOwnerThread(mainForm, methodDRInputBox, new object[] { promptText, titleText, defaultResponseText }) as string) ?? string.Empty;
                }

                using (DRInputBoxForm inputBoxForm = new DRInputBoxForm(promptText, titleText, defaultResponseText))
                {
                    IWin32Window ownerWindow = (mainForm != null && !mainForm.IsDisposed && mainForm.Visible) ? mainForm : null;

                    if (inputBoxForm.ShowDialog(ownerWindow) == DialogResult.OK)
                        return inputBoxForm.UserInput ?? string.Empty;

                    return string.Empty;
                }
            }
            public delegate string DRInputBoxDelegate(string promptText, string titleText, string defaultResponseText);

            /// <summary>
            /// Copies a message box to the clipboard in the layout of the system message box's
            /// Ctrl+C: caption, message and button captions, framed by dashed lines.
            /// </summary>
            /// <param name="messageBoxButtons">The buttons of the box.</param>
            /// <param name="messageCaption">The title.</param>
            /// <param name="messageText">The message.</param>
            public static void CopyDRMessageBoxTextToClipboard(MessageBoxButtons messageBoxButtons, string messageCaption, string messageText)
            {
                try
                {
                    StringBuilder copiedMessageBox = new StringBuilder();
                    copiedMessageBox.AppendLine(MessageBoxCopySeparator);
                    copiedMessageBox.AppendLine(messageCaption);
                    copiedMessageBox.AppendLine(MessageBoxCopySeparator);
                    copiedMessageBox.AppendLine(messageText);
                    copiedMessageBox.AppendLine(MessageBoxCopySeparator);

                    foreach (DRWin32API.MessageBoxStringConstants buttonId in GetMessageBoxButtonIds(messageBoxButtons))
                    {
                        copiedMessageBox.Append(DRWin32API.User32API.MessageBoxGetString(buttonId, buttonId.ToString()).Replace("&", string.Empty) + "   ");
                    }

                    copiedMessageBox.AppendLine();
                    copiedMessageBox.AppendLine(MessageBoxCopySeparator);

                    SetClipboardText(copiedMessageBox.ToString(), TextDataFormat.UnicodeText);
                }
                catch (Exception exceptionInfo)
                {
                    DRMessageBoxClass.Show("Could not copy the Message Box Text to the Clipboard. Reason:\n\n" + exceptionInfo.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Clipboard Error ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            /// <summary>
            /// The buttons of a button set, in the order the system message box shows them.
            /// </summary>
            private static DRWin32API.MessageBoxStringConstants[] GetMessageBoxButtonIds(MessageBoxButtons messageBoxButtons)
            {
                switch (messageBoxButtons)
                {
                    case MessageBoxButtons.OKCancel:
                        return new[] { DRWin32API.MessageBoxStringConstants.OK, DRWin32API.MessageBoxStringConstants.Cancel };

                    case MessageBoxButtons.AbortRetryIgnore:
                        return new[] { DRWin32API.MessageBoxStringConstants.Abort, DRWin32API.MessageBoxStringConstants.Retry, DRWin32API.MessageBoxStringConstants.Ignore };

                    case MessageBoxButtons.YesNoCancel:
                        return new[] { DRWin32API.MessageBoxStringConstants.Yes, DRWin32API.MessageBoxStringConstants.No, DRWin32API.MessageBoxStringConstants.Cancel };

                    case MessageBoxButtons.YesNo:
                        return new[] { DRWin32API.MessageBoxStringConstants.Yes, DRWin32API.MessageBoxStringConstants.No };

                    case MessageBoxButtons.RetryCancel:
                        return new[] { DRWin32API.MessageBoxStringConstants.Retry, DRWin32API.MessageBoxStringConstants.Cancel };

                    default:
                        return new[] { DRWin32API.MessageBoxStringConstants.OK };
                }
            }

            /// <summary>
            /// Records a message box that is about to be shown (caption and text) in the message
            /// log of the main window, once that exists.
            /// </summary>
            /// <param name="messageText">The message.</param>
            /// <param name="messageCaption">The title.</param>
            public static void ReportMessageBoxParams(string messageText, string messageCaption)
            {
                WriteMainFormMessageLog("Message Box \"" + messageCaption + "\" displayed: " + messageText);
            }

            /// <summary>
            /// Records the answer the user gave to a message box in the message log of the main
            /// window, once that exists.
            /// </summary>
            /// <param name="messageBoxResult">The answer.</param>
            public static void ReportMessageBoxResult(DialogResult messageBoxResult)
            {
                WriteMainFormMessageLog("Message Box closed with the result: " + messageBoxResult.ToString());
            }

            /// <summary>
            /// Writes a line to the main form's message log once the main form exists.
            /// </summary>
            private static void WriteMainFormMessageLog(string message)
            {
                DRMainForm mainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;

                if (mainForm != null && !mainForm.IsDisposed)
                    mainForm.WriteMessageLog(message);
            }

            #endregion

            #region Search and Links

            /// <summary>
            /// Opens the modeless search window over the items of a list view or the nodes of a
            /// tree view, owned by the given form.
            /// </summary>
            /// <param name="sourceControl">The list view or tree view to search in.</param>
            /// <param name="ownerForm">The form that owns the search window; null for none.</param>
            /// <param name="objectBeingSearched">What the list holds, shown in the search window's title.</param>
            public static void OpenGenericSearchForObject(Control sourceControl, Form ownerForm, string objectBeingSearched)
            {
                try
                {
                    DRGenericLVTVSearchForm drGenericLVTVSearchForm = new DRGenericLVTVSearchForm(sourceControl, ownerForm, objectBeingSearched);

                    if (ownerForm != null)
                        drGenericLVTVSearchForm.Show(ownerForm);
                    else
                        drGenericLVTVSearchForm.Show();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptionInfo, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }

            /// <summary>
            /// Opens a link clicked in a text control (a web address, a mail address) with the
            /// system's web browser.
            /// </summary>
            /// <param name="linkClickedEventArgs">The arguments holding the link text.</param>
            public static void LinkObjectInControlClicked(LinkClickedEventArgs linkClickedEventArgs)
            {
                if (linkClickedEventArgs == null || string.IsNullOrEmpty(linkClickedEventArgs.LinkText))
                    return;

                try
                {
                    DRStaticMethods.ShellProcessOperations.OpenInternetLink_NonElevatedIfPossible_ThrowsException(linkClickedEventArgs.LinkText);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptionInfo, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }

            #endregion

            #region Forms and Windows

            /// <summary>
            /// Returns the nearest form that contains the control, or null if the control is not on
            /// a form.
            /// </summary>
            /// <param name="childControl">The control.</param>
            /// <returns>The form, or null.</returns>
            public static Form FindFirstParentForm(Control childControl)
            {
                return (childControl != null) ? childControl.FindForm() : null;
            }

            /// <summary>
            /// Returns the form that can own a window opened from the control: the nearest
            /// top-level form that contains it (a form embedded in another form cannot be an owner,
            /// so the search goes on to the form around it).
            /// </summary>
            /// <param name="childControl">The control.</param>
            /// <param name="useMainFormOnMissing">True to return the main form when the control is on no top-level form.</param>
            /// <returns>The owner form, or null (only when useMainFormOnMissing is false).</returns>
            public static Form FindFirstParentFormAndSetAsOwner(Control childControl, bool useMainFormOnMissing = true)
            {
                Form parentForm = FindFirstParentForm(childControl);

                while (parentForm != null && !parentForm.TopLevel)
                {
                    parentForm = FindFirstParentForm(parentForm.Parent);
                }

                if (parentForm == null && useMainFormOnMissing)
                    parentForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;

                return parentForm;
            }

            /// <summary>
            /// Switches the form between topmost and normal; the menu item's check mark shows the
            /// new state.
            /// </summary>
            /// <param name="targetForm">The form.</param>
            /// <param name="topmostMenuItem">The Topmost menu item of the form.</param>
            public static void ToggleFormTopmost(Form targetForm, ToolStripMenuItem topmostMenuItem)
            {
                targetForm.TopMost = !targetForm.TopMost;
                topmostMenuItem.Checked = targetForm.TopMost;
            }

            /// <summary>
            /// Pins the form to its parent window or releases it, by the menu item's check mark: a
            /// pinned form is owned by the parent, so it stays above it and is minimized and closed
            /// with it. Without a parent the form stays unpinned.
            /// </summary>
            /// <param name="targetForm">The form.</param>
            /// <param name="parentForm">The parent window, usually the main form.</param>
            /// <param name="pinMenuItem">The Pin Form to Parent menu item of the form.</param>
            public static void PinFormToParent(Form targetForm, Form parentForm, ToolStripMenuItem pinMenuItem)
            {
                if (pinMenuItem.Checked || parentForm == null || parentForm.IsDisposed)
                {
                    targetForm.Owner = null;
                    pinMenuItem.Checked = false;
                }
                else
                {
                    targetForm.Owner = parentForm;
                    pinMenuItem.Checked = true;
                }
            }

            /// <summary>
            /// Returns whether the window is the one the user works with: the active form of the
            /// application, or for a window of no form, the foreground window.
            /// </summary>
            /// <param name="windowHandle">The window.</param>
            /// <returns>True if the window has the focus.</returns>
            public static bool HasWindowFocus(IntPtr windowHandle)
            {
                if (windowHandle == IntPtr.Zero)
                    return false;

                if (Control.FromHandle(windowHandle) is Form)
                {
                    Form activeForm = Form.ActiveForm;
                    return (activeForm != null) && (activeForm.Handle == windowHandle);
                }

                return DRWin32API.User32API.GetForegroundWindow() == windowHandle;
            }

            /// <summary>
            /// Centers the form in the working area of the screen it is on.
            /// </summary>
            /// <param name="targetForm">The form.</param>
            public static void CenterFormLocationOnScreen(Form targetForm)
            {
                Rectangle workingArea = Screen.FromControl(targetForm).WorkingArea;

                targetForm.StartPosition = FormStartPosition.Manual;
                targetForm.Location = GetCenteredLocation(workingArea, targetForm.Size);
            }

            /// <summary>
            /// Centers a window, also one of another program such as a system dialog, in the
            /// working area of the screen it is on.
            /// </summary>
            /// <param name="windowHandle">The window.</param>
            public static void CenterWindowToScreenFromHandle(IntPtr windowHandle)
            {
                MoveWindowInScreenWorkingArea(windowHandle, GetCenteredLocation);
            }

            /// <summary>
            /// Moves a window to a section of the working area of its screen, for example into the
            /// top right corner. The section is read from the name of the location: "Top" or
            /// "Bottom" gives the edge, "Left" or "Right" the side; without one the window is
            /// centered in that direction.
            /// </summary>
            /// <param name="windowHandle">The window.</param>
            /// <param name="windowLocation">The section of the screen.</param>
            public static void PlaceFormInScreenSection(IntPtr windowHandle, DRDataStructures.WindowLocation windowLocation)
            {
                string sectionName = windowLocation.ToString();

                MoveWindowInScreenWorkingArea(windowHandle, (workingArea, windowSize) =>
                {
                    Point centeredLocation = GetCenteredLocation(workingArea, windowSize);

                    int x = sectionName.Contains("Left") ? workingArea.Left : (sectionName.Contains("Right") ? workingArea.Right - windowSize.Width : centeredLocation.X);
                    int y = sectionName.Contains("Top") ? workingArea.Top : (sectionName.Contains("Bottom") ? workingArea.Bottom - windowSize.Height : centeredLocation.Y);

                    return new Point(x, y);
                });
            }

            /// <summary>
            /// The location that centers a window of the size in the area.
            /// </summary>
            private static Point GetCenteredLocation(Rectangle workingArea, Size windowSize)
            {
                return new Point(workingArea.Left + ((workingArea.Width - windowSize.Width) / 2), workingArea.Top + ((workingArea.Height - windowSize.Height) / 2));
            }

            /// <summary>
            /// Moves a window to the location computed from its screen's working area and its size.
            /// A window of this program is moved through its control; any other window through
            /// GetWindowRect and SetWindowPos. Failures are logged.
            /// </summary>
            private static void MoveWindowInScreenWorkingArea(IntPtr windowHandle, Func<Rectangle, Size, Point> getWindowLocation)
            {
                try
                {
                    if (windowHandle == IntPtr.Zero)
                        return;

                    Control windowControl = Control.FromHandle(windowHandle);
                    if (windowControl != null)
                    {
                        windowControl.Location = getWindowLocation(Screen.FromControl(windowControl).WorkingArea, windowControl.Size);
                        return;
                    }

                    DRWin32API.RECT windowRectangle;
                    if (!DRWin32API.User32API.GetWindowRect(windowHandle, out windowRectangle))
                        throw new System.ComponentModel.Win32Exception();

                    Size windowSize = new Size(windowRectangle.Right - windowRectangle.Left, windowRectangle.Bottom - windowRectangle.Top);
                    Point windowLocation = getWindowLocation(Screen.FromHandle(windowHandle).WorkingArea, windowSize);

                    if (!DRWin32API.User32API.SetWindowPos(windowHandle, IntPtr.Zero, windowLocation.X, windowLocation.Y, 0, 0,
                        DRWin32API.WindowPositionFlags.SWP_NOSIZE | DRWin32API.WindowPositionFlags.SWP_NOZORDER | DRWin32API.WindowPositionFlags.SWP_NOACTIVATE))
                        throw new System.ComponentModel.Win32Exception();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                }
            }

            /// <summary>
            /// Enables or grays an item of the window's system menu, for example the Close command
            /// (SC_CLOSE) while the window must not be closed. MF_BYCOMMAND (= MF_ENABLED) enables
            /// the item, MF_GRAYED grays it. Failures are logged.
            /// </summary>
            /// <param name="windowHandle">The window.</param>
            /// <param name="systemMenuCommand">The command of the item.</param>
            /// <param name="menuFlags">The new state of the item.</param>
            public static void EnableWindowSystemMenu(IntPtr windowHandle, DRWin32API.SysMenuCommands systemMenuCommand, DRWin32API.MenuFlags menuFlags)
            {
                try
                {
                    IntPtr systemMenuHandle = DRWin32API.User32API.GetSystemMenu(windowHandle, false);
                    if (systemMenuHandle == IntPtr.Zero)
                        throw new System.ComponentModel.Win32Exception();

                    // The item is always addressed by its command; -1 means it does not exist.
                    if (DRWin32API.User32API.EnableMenuItem(systemMenuHandle, (uint)systemMenuCommand, DRWin32API.MenuFlags.MF_BYCOMMAND | menuFlags) == -1)
                        throw new InvalidOperationException("The System Menu has no item with the command " + systemMenuCommand.ToString() + ".");
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                }
            }

            /// <summary>
            /// Turns the blur effect behind the window (the glass look of desktop composition) on or
            /// off. Without desktop composition nothing changes; failures are logged.
            /// </summary>
            /// <param name="windowHandle">The window.</param>
            /// <param name="enableBlurBehind">True to blur the background behind the window.</param>
            /// <param name="transitionOnMaximized">True to let the colorization follow maximized windows.</param>
            public static void EnableWindowBlurBehind(IntPtr windowHandle, bool enableBlurBehind, bool transitionOnMaximized)
            {
                try
                {
                    DRWin32API.DWM_BLURBEHIND blurBehind = new DRWin32API.DWM_BLURBEHIND();
                    blurBehind.dwFlags = DRWin32API.DwmBlurBehindFlags.DWM_BB_ENABLE | DRWin32API.DwmBlurBehindFlags.DWM_BB_TRANSITIONONMAXIMIZED;
                    blurBehind.fEnable = enableBlurBehind;
                    blurBehind.hRgnBlur = IntPtr.Zero;
                    blurBehind.fTransitionOnMaximized = transitionOnMaximized;

                    DRWin32API.HRESULT blurResult = DRWin32API.DesktopWindowManagerAPI.DwmEnableBlurBehindWindow(windowHandle, ref blurBehind);
                    if (blurResult != DRWin32API.HRESULT.S_OK)
                        throw new System.ComponentModel.Win32Exception((int)blurResult);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                }
            }

            #endregion
        }
    }
}
