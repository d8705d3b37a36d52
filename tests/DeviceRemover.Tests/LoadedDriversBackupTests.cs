using DeviceRemover.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Tools > System > Advanced DR Tools > Backup all running Memory Loaded Drivers: the loaded drivers' binaries and
    /// the INF folder's files are copied into the chosen folder.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class LoadedDriversBackupTests
    {
        private readonly MainFormFixture mainForm;

        public LoadedDriversBackupTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void BackupCopiesTheLoadedDriversAndTheInfFilesIntoTheChosenFolder()
        {
            string[] files = DriverPackageTests.BackupInto<DRBackupLoadedDriversForm>(mainForm, "backupAllDriversToolStripMenuItem", "buttonBackupLocation", "buttonStartBackup", "opened now");
            Assert.Contains("pci.sys", files);
            Assert.Contains("pci.inf", files);
        }
    }
}
