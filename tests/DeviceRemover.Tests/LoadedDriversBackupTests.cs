using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.LoadedDriversBackup." + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DR_BROWSE_FOLDER", folder);
            bool started = false;
            UiThread.Answer = form =>
            {
                if (UiThread.FormText(form).Contains("opened now"))
                    return DialogResult.No;
                if (!(form is DRBackupLoadedDriversForm))
                    return UiThread.DefaultAnswer(form);
                Button start = UiThread.Field<Button>(form, "buttonStartBackup");
                if (!started)
                {
                    started = true;
                    UiThread.Click(UiThread.Field<Button>(form, "buttonBackupLocation"));
                    UiThread.Click(start);
                    return null;
                }
                return start.Tag == null ? DialogResult.Cancel : (DialogResult?)null;
            };
            try
            {
                mainForm.Click("backupAllDriversToolStripMenuItem");

                Assert.True(started);
                string[] files = Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
                Assert.Contains("pci.sys", files);
                Assert.Contains("pci.inf", files);
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
                Environment.SetEnvironmentVariable("DR_BROWSE_FOLDER", null);
                Directory.Delete(folder, true);
            }
        }
    }
}
