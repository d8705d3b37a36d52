using System;
using System.IO;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The Windows that the program finds on the stand-in host: its version (Windows 7 SP1, so the program takes
    /// its Vista-and-later branches) and its Windows folder, where the tools are looked for.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class WindowsHostTests
    {
        private readonly MainFormFixture mainForm;

        public WindowsHostTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void StartLogNamesWindows7Sp1AndTheToolsComeFromTheWindowsFolder()
        {
            string log = mainForm.Log();
            Assert.Contains("Windows 7 Ultimate Service Pack 1 (Version 6.1.7601)", log);
            // Written only on Vista and later.
            Assert.Contains("Operating System Product Type: [ULTIMATE]", log);
            Assert.Contains("Operating System Product Type from System: Windows 7 Ultimate Service Pack 1", log);

            Assert.Equal(Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "System32"), DRStaticData.WindowsEnvironment.SystemDirectory);
            Assert.True(File.Exists(Path.Combine(DRStaticData.WindowsEnvironment.WindowsDriversDirectory, "kbdclass.sys")));
            Assert.NotNull(DRStaticData.GraphicsObjects.RegistryObjectIcon);
        }
    }
}
