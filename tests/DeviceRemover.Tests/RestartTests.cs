using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>File &gt; Restart Device Remover: the application helper is extracted and started on this process, then the main form closes.</summary>
    [Collection(MainFormCollection.Name)]
    public class RestartTests
    {
        private readonly MainFormFixture mainForm;

        public RestartTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void RestartStartsTheApplicationHelperThatWaitsForThisProcess()
        {
            // The main form's close is refused, as while the program may not shut down, so that the tests' form stays.
            DRStaticData.DeviceRemoverEnvironment.IsAppShutdownForbidden = true;
            Process helper = null;
            try
            {
                mainForm.Click("deviceRemoverRestartToolStripMenuItemClass");

                string expected = "DeviceRemoverApplicationHelper.exe\0" + "0\0" + DRStaticData.DeviceRemoverProcess.ProcessId + "\0";
                for (int wait = 0; wait < 100 && helper == null; wait++)
                {
                    helper = Process.GetProcesses().FirstOrDefault(process =>
                    {
                        try { return File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains(expected); }
                        catch { return false; }
                    });
                    if (helper == null) Thread.Sleep(100);
                }
                Assert.NotNull(helper);
                // The helper waits for this process to end before it starts the program again.
                Assert.False(helper.WaitForExit(1000));
            }
            finally
            {
                DRStaticData.DeviceRemoverEnvironment.IsAppShutdownForbidden = false;
                if (helper != null) helper.Kill();
                // Mono closes the owned windows (the kept tool windows) though the main form refuses: the menus make them anew.
                UiThread.Run(() =>
                {
                    foreach (FieldInfo field in typeof(DRMainForm).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (typeof(Form).IsAssignableFrom(field.FieldType) && field.GetValue(mainForm.Form) is Form form && form.IsDisposed)
                            field.SetValue(mainForm.Form, null);
                });
            }
        }
    }
}
