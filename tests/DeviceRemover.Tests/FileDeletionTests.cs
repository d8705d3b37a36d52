using System.IO;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;
using DeviceRemoverCommands = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Jobs that delete a file for good: a log file of the Windows Setup and Device Installer Services Logs window
    /// (Delete selected file) and the autocomplete database (PURGEACD, answered Yes).
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class FileDeletionTests
    {
        private readonly MainFormFixture mainForm;

        public FileDeletionTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void DeleteSelectedFileRemovesTheSetupLogFileAndItsNode()
        {
            string log = Path.Combine(DRStaticData.WindowsEnvironment.WindowsInfDirectory, "SetupAPI.drtest.log");
            File.WriteAllText(log, "[Device Install Log]");
            mainForm.Click("drToolStripMenuItemClassSetupAPILogs");
            DRSetupAPILogsForm logs = mainForm.Form.DRSetupAPILogForm;
            try
            {
                TreeView tree = UiThread.Run(() => UiThread.Field<TreeView>(logs, "drTreeViewExClassAvailableLogFilesOnSystem"));
                UiThread.Run(() =>
                {
                    logs.BuildSetupAPILogfilesTree();
                    tree.SelectedNode = tree.Nodes[0].Nodes[log];
                    UiThread.Click(UiThread.Field<ToolStripItem>(logs, "deleteSelectedFileToolStripMenuItem"));
                });

                Assert.False(File.Exists(log));
                Assert.False(UiThread.Run(() => tree.Nodes[0].Nodes.ContainsKey(log)));
            }
            finally
            {
                File.Delete(log);
                UiThread.Run(() => logs.Hide());
            }
        }

        [Fact]
        public void PurgeAcdDeletesTheAutocompleteDatabase()
        {
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("FLUSHACD")));
            Assert.True(File.Exists(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile));

            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("PURGEACD")));

            Assert.False(File.Exists(DRStaticData.DeviceRemoverConfiguration.ApplicationAutoCompleteDatabaseFile));
            Assert.Contains("DELETING DATABASE. Status: success.", mainForm.Log());
        }
    }
}
