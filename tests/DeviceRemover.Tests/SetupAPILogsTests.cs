using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// View > Windows Setup and Device Installer Services Logs: the window lists the installer log of the Windows
    /// folder (the INF folder from Vista on) and shows the one the user selects.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class SetupAPILogsTests
    {
        private readonly MainFormFixture mainForm;

        public SetupAPILogsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void SetupAPILogsWindowListsAndShowsTheInstallerLog()
        {
            int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;
            mainForm.Click("drToolStripMenuItemClassSetupAPILogs");
            DRSetupAPILogsForm logs = mainForm.Form.DRSetupAPILogForm;
            try
            {
                string content = UiThread.Run(() =>
                {
                    TreeView tree = UiThread.Field<TreeView>(logs, "drTreeViewExClassAvailableLogFilesOnSystem");
                    TreeNode log = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "SetupAPI.dev.log");
                    Assert.Equal(Path.Combine(DRStaticData.WindowsEnvironment.WindowsInfDirectory, "SetupAPI.dev.log"), log.Name);
                    tree.SelectedNode = log;
                    return UiThread.Field<Control>(logs, "drRichTextBoxExClassSelectedLogFileContent").Text;
                });

                Assert.StartsWith("[Device Install Log]", content);
                Assert.Contains("OS Version = 6.1.7601", content);
                Assert.Empty(UiThread.Snapshot(UiThread.ErrorReports).Skip(errorsBefore));
            }
            finally
            {
                UiThread.Run(() => logs.Hide());
            }
        }
    }
}
