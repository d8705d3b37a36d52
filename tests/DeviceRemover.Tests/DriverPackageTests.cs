using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The driver jobs of the device context menu (Device Operations and Commands) on the stand-ins' device set and
    /// Windows folder: the driver backup, the update from an INF file and the uninstall of a driver package.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class DriverPackageTests
    {
        private const string VirtioNet = @"PCI\VEN_1AF4&DEV_1000&SUBSYS_00011AF4&REV_00\3&267A616A&0&18";

        private readonly MainFormFixture mainForm;

        public DriverPackageTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void BackupDriversCopiesTheInfAndTheDriverFilesIntoTheChosenFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.DriverBackup." + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DR_BROWSE_FOLDER", folder);
            bool started = false;
            UiThread.Answer = form =>
            {
                if (UiThread.FormText(form).Contains("open the Backup Location"))
                    return DialogResult.No;
                if (!(form is DRFileOperationsForm))
                    return UiThread.DefaultAnswer(form);
                Button start = UiThread.Field<Button>(form, "drButtonClassStartCancel");
                if (!started)
                {
                    started = true;
                    UiThread.Click(UiThread.Field<Button>(form, "drButtonClassSelectFolder"));
                    UiThread.Click(start);
                    return null;
                }
                return start.Tag == null ? DialogResult.Cancel : (DialogResult?)null;
            };
            try
            {
                mainForm.SelectInList(VirtioNet);
                mainForm.Click("backupSelectedDevicesDriverstoolStripMenuItem");

                Assert.True(started);
                Assert.Equal(new[] { "netkvm.inf", "netkvm.sys" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name).ToArray());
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
