using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DeviceRemover.Classes;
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

        [Fact]
        public void ProgressBarsLeaveThePaintGraphicsUsable()
        {
            UiThread.Run(() =>
            {
                using (DRProgressBarEx bar = new DRProgressBarEx { Size = new Size(200, 20) })
                using (Bitmap bitmap = new Bitmap(200, 20))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    bar.Maximum = 100;
                    bar.Value = 50;
                    typeof(DRProgressBarEx).GetMethod("drPanelClassProgressBar_Paint", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(bar, new object[] { null, new PaintEventArgs(g, new Rectangle(0, 0, 200, 20)) });
                    g.FillRectangle(Brushes.Black, 0, 0, 1, 1);
                }
                using (DRProgressBarClass bar = new DRProgressBarClass { Size = new Size(200, 20), Value = 50 })
                using (Bitmap bitmap = new Bitmap(200, 20))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    typeof(ProgressBar).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(bar, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 200, 20)) });
                    g.FillRectangle(Brushes.Black, 0, 0, 1, 1);
                }
            });
        }
    }
}
