using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemoverStartupHelper;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>The startup helper's start: the binary it is given, and a missing or wrong one.</summary>
    public class StartupHelperTests
    {
        [Fact]
        public void HelperShowsTheAssemblyInformationOfTheBinaryItWasGiven()
        {
            string deviceRemoverBinary = typeof(DeviceRemover.Properties.Resources).Assembly.Location;
            // The form is made, read and disposed on the tests' user interface thread: text layout under Mono's
            // libgdiplus is not thread safe, so no other thread may lay out controls meanwhile.
            UiThread.Run(() =>
            {
                using (Form form = DeviceRemoverStartupHelperProgram.CreateStartupHelperForm(new[] { "/DEVICEREMOVERBIN=\"" + deviceRemoverBinary + "\"" }, out string error))
                {
                    Assert.Null(error);
                    PropertyGrid grid = Assert.Single(form.Controls.OfType<PropertyGrid>());
                    var info = Assert.IsType<AssemblyNameReadOnlyInfo>(grid.SelectedObject);
                    Assert.Equal("DeviceRemover", info.DeviceRemoverName);
                }
            });
        }

        [Fact]
        public void HelperReportsAMissingSwitchAMissingFileAndAFileThatIsNoAssembly()
        {
            Assert.Null(DeviceRemoverStartupHelperProgram.CreateStartupHelperForm(new string[0], out string noSwitch));
            Assert.Contains("/DEVICEREMOVERBIN=", noSwitch);

            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "DeviceRemover.exe");
            Assert.Null(DeviceRemoverStartupHelperProgram.CreateStartupHelperForm(new[] { "/DEVICEREMOVERBIN=" + missing }, out string noFile));
            Assert.Contains("does not exist", noFile);

            string notAnAssembly = Path.GetTempFileName();
            try
            {
                Assert.Null(DeviceRemoverStartupHelperProgram.CreateStartupHelperForm(new[] { "/DEVICEREMOVERBIN=" + notAnAssembly }, out string wrongFile));
                Assert.Contains("not a valid", wrongFile);
            }
            finally { File.Delete(notAnAssembly); }
        }
    }
}
