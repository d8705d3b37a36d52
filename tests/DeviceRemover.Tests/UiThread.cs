using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Forms;
using Xunit;

// Every test shares one UI thread and the program's process-wide state (DRStaticData, the stand-ins' device set).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The one thread with a message loop on which the tests create and use every form, as the program's own
    /// UI thread would. Modal windows that the program opens while a test runs are answered from a timer on the
    /// loop: DRExceptionForm reports are recorded and closed, other dialogs get the answer of <see cref="Answer"/>.
    /// </summary>
    internal static class UiThread
    {
        private static readonly Lazy<Control> invoker = new Lazy<Control>(Start, LazyThreadSafetyMode.ExecutionAndPublication);
        private static readonly HashSet<Form> formsInHand = new HashSet<Form>();
        private static volatile ManualResetEventSlim stuckStep;

        /// <summary>Text of every modal window that was answered, in order.</summary>
        public static readonly List<string> ShownDialogs = new List<string>();

        /// <summary>Text of every error report (DRExceptionForm) and every unhandled UI-thread exception.</summary>
        public static readonly List<string> ErrorReports = new List<string>();

        /// <summary>
        /// Decides the answer to a modal window; null leaves it open for now (it is asked again on the next tick).
        /// Tests that need another answer set it and put <see cref="DefaultAnswer"/> back in a finally.
        /// </summary>
        public static Func<Form, DialogResult?> Answer = DefaultAnswer;

        /// <summary>
        /// Confirms what the program asks ("Do you really want to ..."), acknowledges messages, and declines
        /// a reboot or restart of the system.
        /// </summary>
        public static DialogResult? DefaultAnswer(Form form)
        {
            string text = FormText(form);
            if (text.IndexOf("reboot", StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf("restart your", StringComparison.OrdinalIgnoreCase) >= 0)
                return DialogResult.No;
            return DialogResult.Yes;
        }

        public static void Run(Action action, int timeoutSeconds = 180)
        {
            Run<object>(() => { action(); return null; }, timeoutSeconds);
        }

        /// <summary>
        /// Runs the function on the UI thread and returns its result; its exception is thrown here. Once a step
        /// has timed out, later steps fail at once while the UI thread is still busy with it, so that a hung
        /// window costs one timeout, not one per test.
        /// </summary>
        public static T Run<T>(Func<T> function, int timeoutSeconds = 180)
        {
            ManualResetEventSlim stuck = stuckStep;
            if (stuck != null && !stuck.Wait(TimeSpan.FromSeconds(5)))
                throw new TimeoutException("The UI thread is still busy with a step that timed out before.");

            T result = default(T);
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            invoker.Value.BeginInvoke((MethodInvoker)delegate
            {
                try { result = function(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
            {
                stuckStep = done;
                throw new TimeoutException("The UI thread did not finish within " + timeoutSeconds + " s. Dialogs seen: " + string.Join(" | ", Snapshot(ShownDialogs)));
            }
            stuckStep = null;
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>Lets the UI thread run until the condition (checked on it) holds; false on timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutSeconds = 120)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (DateTime.UtcNow < end)
            {
                if (Run(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        public static string[] Snapshot(List<string> list)
        {
            lock (list) return list.ToArray();
        }

        /// <summary>The title and the visible text of a window: labels, text boxes, list and tree items.</summary>
        public static string FormText(Form form)
        {
            List<string> parts = new List<string> { form.Text };
            CollectText(form, parts);
            return string.Join("\n", parts.Where(part => !string.IsNullOrEmpty(part)));
        }

        private static void CollectText(Control parent, List<string> parts)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Label || control is TextBoxBase)
                    parts.Add(control.Text);
                else if (control is ListView listView)
                    parts.AddRange(listView.Items.Cast<ListViewItem>().SelectMany(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(subItem => subItem.Text));
                CollectText(control, parts);
            }
        }

        private static Control Start()
        {
            Control control = null;
            using (ManualResetEventSlim ready = new ManualResetEventSlim())
            {
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                    }
                    catch (InvalidOperationException)
                    {
                        // Another test made a window first; the defaults stay.
                    }
                    Application.ThreadException += (sender, e) => { lock (ErrorReports) ErrorReports.Add(e.Exception.ToString()); };

                    control = new Control();
                    IntPtr handle = control.Handle;

                    System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer { Interval = 100 };
                    dialogTimer.Tick += (sender, e) => AnswerModalWindows();
                    dialogTimer.Start();

                    ready.Set();
                    Application.Run();
                });
                thread.Name = "DeviceRemover.Tests UI thread";
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.Wait();
            }
            return control;
        }

        private static void AnswerModalWindows()
        {
            formsInHand.RemoveWhere(form => form.IsDisposed || !form.Visible);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form.IsDisposed || !form.Visible || !form.Modal || formsInHand.Contains(form))
                    continue;

                formsInHand.Add(form);
                // The window may belong to another thread (a worker's message box): answer it on its own thread.
                form.BeginInvoke((MethodInvoker)(() => AnswerModalWindow(form)));
            }
        }

        private static void AnswerModalWindow(Form form)
        {
            bool answered = true;
            try
            {
                string text = FormText(form);
                if (form is DRExceptionForm)
                {
                    lock (ErrorReports) ErrorReports.Add(text);
                    form.DialogResult = DialogResult.Cancel;
                    return;
                }

                DialogResult? answer = Answer(form);
                if (answer == null)
                {
                    answered = false;
                    return;
                }

                lock (ShownDialogs) ShownDialogs.Add(text);
                DRMessageBoxFormEx messageBox = form as DRMessageBoxFormEx;
                if (messageBox != null)
                    Click(answer == DialogResult.Yes || answer == DialogResult.OK ? messageBox.YesButtonControl : messageBox.NoButtonControl);
                else
                    form.DialogResult = answer.Value;
            }
            finally
            {
                if (!answered)
                    formsInHand.Remove(form);
            }
        }

        /// <summary>
        /// Clicks a button or menu item as the user would (through its OnClick, so that the program's own
        /// control classes run their checks first), whether or not its window is on screen.
        /// </summary>
        public static void Click(object control)
        {
            ToolStripItem item = control as ToolStripItem;
            if (item != null)
            {
                item.PerformClick();
                return;
            }
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Opens a context menu as a right click does: its Opening handler sets up the items for the selection.</summary>
        public static void OpenMenu(ContextMenuStrip menu)
        {
            typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { new CancelEventArgs() });
        }

        /// <summary>Presses a key on the control, as the user does while it has the focus.</summary>
        public static void KeyDown(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>Types the path into Mono's open/save file dialog and presses its Open/Save button, as the user does.</summary>
        public static DialogResult? PickFile(Form dialogForm, string path)
        {
            FileDialog dialog = Field<FileDialog>(dialogForm, "owner");
            Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Click(Field<Button>(dialog, "openSaveButton"));
            return null;
        }

        /// <summary>Answers every file dialog with the path (other windows as <see cref="DefaultAnswer"/>).</summary>
        public static void AnswerFileDialogsWith(string path)
        {
            Answer = form => form.GetType().Name == "DialogForm" ? PickFile(form, path) : DefaultAnswer(form);
        }

        /// <summary>A private field of a form (its designer controls), read by name.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
