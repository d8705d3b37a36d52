using System;
using System.Windows.Forms;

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
    }
}
