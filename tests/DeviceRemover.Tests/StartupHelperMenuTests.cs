using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>File &gt; Start New Device Remover with Startup Helper: the helper is extracted and started on this program.</summary>
    [Collection(MainFormCollection.Name)]
    public class StartupHelperMenuTests
    {
        private readonly MainFormFixture mainForm;

        public StartupHelperMenuTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void MenuExtractsTheHelperAndStartsItOnThisProgram()
        {
            string helper = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, "DeviceRemoverStartupHelper.exe");
            mainForm.Click("drToolStripMenuItemClassStartNewDRWithStartupHelper");

            Assert.True(File.Exists(helper));
            Process started = null;
            for (int wait = 0; wait < 100 && started == null; wait++)
            {
                started = Process.GetProcesses().FirstOrDefault(process =>
                {
                    try { return File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains("DeviceRemoverStartupHelper.exe"); }
                    catch { return false; }
                });
                if (started == null) Thread.Sleep(100);
            }
            Assert.NotNull(started);
            Assert.Contains("/DEVICEREMOVERBIN=", File.ReadAllText("/proc/" + started.Id + "/cmdline"));
            started.Kill();
        }
    }
}
