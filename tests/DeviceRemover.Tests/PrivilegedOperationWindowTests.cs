using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The privileged-operation window, as a privileged menu item opens it: it plays its warning sound, and once the
    /// user has answered, nothing of it is left running.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class PrivilegedOperationWindowTests
    {
        public PrivilegedOperationWindowTests(MainFormFixture mainForm)
        {
        }

        [Fact]
        public void AnsweredWindowLeavesNoThreadBusyWithItsSound()
        {
            DialogResult answer = UiThread.Run(() => DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(
                DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment, true));
            Assert.Equal(DialogResult.Yes, answer);

            // A sound that the machine's sound device never takes keeps its thread running at full speed.
            Thread.Sleep(1000);
            Dictionary<string, long> before = ThreadCpuTicks();
            Thread.Sleep(2000);
            Dictionary<string, long> after = ThreadCpuTicks();
            long busiest = after.Where(thread => before.ContainsKey(thread.Key)).Max(thread => thread.Value - before[thread.Key]);
            Assert.True(busiest < 120, "A thread of the program used " + busiest + " of 200 clock ticks after the window was answered.");
        }

        /// <summary>User and system clock ticks (1/100 s) of each thread of this process, from /proc.</summary>
        private static Dictionary<string, long> ThreadCpuTicks()
        {
            Dictionary<string, long> ticks = new Dictionary<string, long>();
            foreach (string task in Directory.GetDirectories("/proc/self/task"))
            {
                try
                {
                    string stat = File.ReadAllText(Path.Combine(task, "stat"));
                    string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                    ticks[Path.GetFileName(task)] = long.Parse(fields[11]) + long.Parse(fields[12]);
                }
                catch (IOException)
                {
                    // The thread ended meanwhile.
                }
            }
            return ticks;
        }
    }
}
