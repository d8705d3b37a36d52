using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Classes;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The jobs of the System Running Processes tab on processes of the test's own (sleep), as the user runs
    /// them: the list built from the running processes with their parents, the modules and handles of the selected process, Kill from the process menu and from the Delete key.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class ProcessJobsTests
    {
        private readonly MainFormFixture mainForm;

        public ProcessJobsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        private DRListViewExClass ProcessesList
        {
            get { return UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassSystemRunningProcesses"); }
        }

        /// <summary>Shows the processes tab, rebuilds its list and selects the row of the process, as a click on it does.</summary>
        private ListViewItem SelectProcess(Process process, bool rebuild = true)
        {
            return UiThread.Run(() =>
            {
                mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = UiThread.Field<TabPage>(mainForm.Form, "tabPageSystemRunningProcesses");
                if (rebuild)
                    mainForm.Form.BuildSystemRunningProcessesList(false);
                ListViewItem row = ProcessesList.Items.Cast<ListViewItem>().Single(item => item.SubItems["ProcessId"].Text == process.Id.ToString());
                foreach (ListViewItem item in ProcessesList.SelectedItems.Cast<ListViewItem>().ToArray())
                    item.Selected = false;
                row.Selected = true;
                return row;
            });
        }

        private bool Listed(Process process)
        {
            return UiThread.Run(() => ProcessesList.Items.Cast<ListViewItem>().Any(item => item.SubItems["ProcessId"].Text == process.Id.ToString()));
        }

        [Fact]
        public void ProcessesListShowsOwnProcessWithItsParentModulesAndHandles()
        {
            using (Process sleep = Process.Start("sleep", "600"))
            {
                try
                {
                    ListViewItem row = SelectProcess(sleep);
                    Assert.Equal("sleep", UiThread.Run(() => row.SubItems["ProcessName"].Text));
                    Assert.Contains("(" + Process.GetCurrentProcess().Id + ")", UiThread.Run(() => row.SubItems["ParentProcess"].Text));

                    UiThread.Run(() => mainForm.Form.BuildProcessLoadedModulesServicesHandlesThreadsList(sleep, false));
                    Assert.NotEqual(0, UiThread.Run(() => UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassProcessOpenHandlesList").Items.Count));
                    // Each module shows its own file, e.g. the C library's.
                    Assert.Contains(UiThread.Run(() => UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassProcessLoadedModulesList").Items
                        .Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray()), file => Path.GetFileName(file).StartsWith("libc.so"));
                }
                finally
                {
                    if (!sleep.HasExited)
                        sleep.Kill();
                }
            }
        }

        [Fact]
        public void KillFromProcessMenuAndDeleteKeyEndOwnProcesses()
        {
            using (Process fromMenu = Process.Start("sleep", "600"))
            using (Process fromKey = Process.Start("sleep", "600"))
            {
                try
                {
                    SelectProcess(fromMenu);
                    UiThread.Run(() => UiThread.OpenMenu(UiThread.Field<ContextMenuStrip>(mainForm.Form, "drContextMenuStripClassProcessesMenu")));
                    mainForm.Click("killProcessdrToolStripMenuItemClass");
                    Assert.True(fromMenu.WaitForExit(10000));

                    SelectProcess(fromKey, false);
                    UiThread.Run(() => UiThread.KeyDown(ProcessesList, Keys.Delete));
                    Assert.True(fromKey.WaitForExit(10000));
                    Assert.True(UiThread.WaitFor(() => !ProcessesList.Items.Cast<ListViewItem>().Any(item => item.SubItems["ProcessId"].Text == fromKey.Id.ToString())));
                    Assert.False(Listed(fromMenu));
                }
                finally
                {
                    foreach (Process sleep in new[] { fromMenu, fromKey })
                        if (!sleep.HasExited)
                            sleep.Kill();
                }
            }
        }
    }
}
