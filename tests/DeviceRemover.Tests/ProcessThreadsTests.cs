using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Classes;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The Process Threads tab of the System Running Processes tab, as a selected process fills it.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class ProcessThreadsTests
    {
        private readonly MainFormFixture mainForm;

        public ProcessThreadsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void ThreadsTabListsAWaitingThreadOfOwnProcess()
        {
            string threadId = null;
            using (ManualResetEventSlim started = new ManualResetEventSlim(), release = new ManualResetEventSlim())
            {
                Thread waiting = new Thread(() =>
                {
                    threadId = File.ReadAllText("/proc/thread-self/stat").Split(' ')[0];
                    started.Set();
                    release.Wait();
                });
                waiting.Start();
                try
                {
                    started.Wait();
                    ListViewItem row = UiThread.Run(() =>
                    {
                        mainForm.Form.BuildProcessLoadedModulesServicesHandlesThreadsList(Process.GetCurrentProcess(), false);
                        Assert.Contains(UiThread.Field<TabPage>(mainForm.Form, "tabPageProcessThreads"),
                            UiThread.Field<TabControl>(mainForm.Form, "drTabControlClassLoadedModulesAndHandles").TabPages.Cast<TabPage>());
                        return UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassProcessRunningThreadsList").Items
                            .Cast<ListViewItem>().Single(item => item.SubItems["Id"].Text == threadId);
                    });
                    Assert.Equal("Wait", UiThread.Run(() => row.SubItems["ThreadState"].Text));
                    Assert.Equal("Normal", UiThread.Run(() => row.SubItems["PriorityLevel"].Text));
                    Assert.Equal("True", UiThread.Run(() => row.SubItems["PriorityBoostEnabled"].Text));
                }
                finally
                {
                    release.Set();
                    waiting.Join();
                }
            }
        }
    }
}
