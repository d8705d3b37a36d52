using System;
using System.Windows.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Forms timer of the command shell console: while it runs, each tick handler writes the text
    /// given to Start (e.g. "." as a progress mark while a device command works).
    /// </summary>
    internal class DRFormsTimerClass : Timer
    {
        /// <summary>
        /// The text the tick handlers write.
        /// </summary>
        public string StringToPrint { get; private set; }

        public DRFormsTimerClass()
        {
            StringToPrint = string.Empty;
        }

        /// <summary>
        /// Starts the timer with the text the ticks write.
        /// </summary>
        public void Start(string stringToPrint)
        {
            StringToPrint = stringToPrint;
            Start();
        }

        /// <summary>
        /// Started or stopped on a worker thread (the device command thread), the timer is started or
        /// stopped on the main window's thread, whose message loop raises its ticks: a worker runs none.
        /// Setting the state it already has (Dispose stops the timer, also on the finalizer's thread) does
        /// nothing and waits for no thread.
        /// </summary>
        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                Form mainForm = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm;
                if (value != base.Enabled && mainForm != null && !mainForm.IsDisposed && mainForm.InvokeRequired)
                    mainForm.Invoke((MethodInvoker)delegate { base.Enabled = value; });
                else
                    base.Enabled = value;
            }
        }
    }
}
