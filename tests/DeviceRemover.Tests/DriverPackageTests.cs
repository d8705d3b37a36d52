using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Microsoft.Win32;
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
        private const string SystemClass = "{4d36e97d-e325-11ce-bfc1-08002be10318}";

        private readonly MainFormFixture mainForm;

        public DriverPackageTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        /// <summary>
        /// Runs a backup menu item whose window (TForm) is given the folder (DR_BROWSE_FOLDER answers the folder browser),
        /// started, closed when done, declining the offer to open the folder; the names of the files copied into it.
        /// </summary>
        internal static string[] BackupInto<TForm>(MainFormFixture mainForm, string menuItem, string selectFolderButton, string startButton, string openFolderPrompt) where TForm : Form
        {
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.Backup." + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("DR_BROWSE_FOLDER", folder);
            bool started = false;
            UiThread.Answer = form =>
            {
                if (UiThread.FormText(form).Contains(openFolderPrompt))
                    return DialogResult.No;
                if (!(form is TForm))
                    return UiThread.DefaultAnswer(form);
                Button start = UiThread.Field<Button>(form, startButton);
                if (!started)
                {
                    started = true;
                    UiThread.Click(UiThread.Field<Button>(form, selectFolderButton));
                    UiThread.Click(start);
                    return null;
                }
                return start.Tag == null ? DialogResult.Cancel : (DialogResult?)null;
            };
            try
            {
                mainForm.Click(menuItem);

                Assert.True(started);
                return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name).ToArray();
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
                Environment.SetEnvironmentVariable("DR_BROWSE_FOLDER", null);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BackupDriversCopiesTheInfAndTheDriverFilesIntoTheChosenFolder()
        {
            mainForm.SelectInList(VirtioNet);
            Assert.Equal(new[] { "netkvm.inf", "netkvm.sys" },
                BackupInto<DRFileOperationsForm>(mainForm, "backupSelectedDevicesDriverstoolStripMenuItem", "drButtonClassSelectFolder", "drButtonClassStartCancel", "open the Backup Location"));
        }

        [Fact]
        public void UpdateDriverFromInfGivesTheDeviceTheDriverTheInfNamesForItsHardwareId()
        {
            const string rng = @"PCI\VEN_1AF4&DEV_1005&SUBSYS_00041AF4&REV_00\3&267A616A&0&40";
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.DriverUpdate." + Path.GetRandomFileName());
            string inf = Path.Combine(folder, "viorng.inf");
            string windows = Environment.GetEnvironmentVariable("SystemRoot");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "viorng.sys"), "MZ");
            File.WriteAllText(inf, "[Version]\nSignature=\"$WINDOWS NT$\"\nClass=System\nClassGuid=" + SystemClass + "\nProvider=%Vendor%\nDriverVer=05/14/2024,100.94.104.25600\n" +
                "[Manufacturer]\n%Vendor%=Models,NTamd64\n[Models.NTamd64]\n%Desc%=Rng_Inst,PCI\\VEN_1AF4&DEV_1005&SUBSYS_00041AF4&REV_00\n" +
                "[Rng_Inst]\nCopyFiles=Rng_Files\n[Rng_Inst.Services]\nAddService=VirtRng,2,Rng_Service\n[Rng_Service]\nServiceType=1\nStartType=3\nErrorControl=1\nServiceBinary=%12%\\viorng.sys\n" +
                "[Rng_Files]\nviorng.sys\n[DestinationDirs]\nDefaultDestDir=12\n[Strings]\nVendor=\"Red Hat, Inc.\"\nDesc=\"VirtIO RNG Device\"\n");
            mainForm.Devices.Add("[Device]\nInstanceId=" + rng + "\nClass=Unknown\nClassGuid={4d36e97e-e325-11ce-bfc1-08002be10318}\nDescription=PCI Device\n" +
                @"HardwareIds=PCI\VEN_1AF4&DEV_1005&SUBSYS_00041AF4&REV_00;PCI\VEN_1AF4&DEV_1005" + "\nProblem=0x1C");
            UiThread.Answer = form => form.Text.Contains("Please select the INF-File") ? UiThread.PickFile(form, inf) : UiThread.DefaultAnswer(form);
            string published = null;
            try
            {
                mainForm.Click("buttonTriggerHWDetection");
                mainForm.Reload();
                mainForm.SelectInList(rng);
                mainForm.Click("updateDeviceDriverFromINFFiledrToolStripMenuItemClass");

                Assert.True(UiThread.WaitFor(() => UiThread.Snapshot(UiThread.ShownDialogs).Any(text => text.Contains("viorng.inf\"\n\nwas successfully")) && mainForm.Form.Enabled), string.Join(" | ", UiThread.Snapshot(UiThread.ShownDialogs)));
                string record = mainForm.Devices.Record(rng);
                Assert.Contains("\nService=VirtRng\n", record);
                Assert.Contains("\nDescription=VirtIO RNG Device\n", record);
                Assert.DoesNotContain("Problem=", record);
                string driver = record.Split('\n').Single(line => line.StartsWith("Driver=")).Substring(7);
                Assert.StartsWith(SystemClass + @"\", driver);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Class\" + driver))
                {
                    published = Path.Combine(windows, "INF", (string)key.GetValue("InfPath"));
                    Assert.Equal("Red Hat, Inc.", key.GetValue("ProviderName"));
                    Assert.Equal("100.94.104.25600", key.GetValue("DriverVersion"));
                }
                Assert.Matches(@"oem\d+\.inf$", published);
                Assert.Equal(File.ReadAllText(inf), File.ReadAllText(published));
                Assert.True(File.Exists(Path.Combine(windows, "System32", "drivers", "viorng.sys")));
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
                if (published != null)
                    File.Delete(published);
                File.Delete(Path.Combine(windows, "System32", "drivers", "viorng.sys"));
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UninstallDriverPackageAndBinariesRemovesTheInfAndItsFilesAndLeavesTheDeviceWithoutDriver()
        {
            const string balloon = @"PCI\VEN_1AF4&DEV_1002&SUBSYS_00051AF4&REV_00\3&267A616A&0&50";
            const string hardwareId = @"PCI\VEN_1AF4&DEV_1002&SUBSYS_00051AF4&REV_00";
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.DriverUninstall." + Path.GetRandomFileName());
            string inf = Path.Combine(folder, "balloon.inf");
            string binary = Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "System32", "drivers", "balloon.sys");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "balloon.sys"), "MZ");
            File.WriteAllText(inf, "[Version]\nSignature=\"$WINDOWS NT$\"\nClass=System\nClassGuid=" + SystemClass + "\nProvider=Red Hat\nDriverVer=01/02/2024,1.0.0.1\n" +
                "[Manufacturer]\nRed Hat=Models\n[Models]\nVirtIO Balloon=Balloon_Inst," + hardwareId + "\n[Balloon_Inst]\nCopyFiles=Balloon_Files\n" +
                "[Balloon_Inst.Services]\nAddService=Balloon,2,Balloon_Service\n[Balloon_Service]\nServiceType=1\nStartType=3\nErrorControl=1\nServiceBinary=%12%\\balloon.sys\n" +
                "[Balloon_Files]\nballoon.sys\n[DestinationDirs]\nDefaultDestDir=12\n");
            mainForm.Devices.Add("[Device]\nInstanceId=" + balloon + "\nClass=Unknown\nClassGuid={4d36e97e-e325-11ce-bfc1-08002be10318}\nDescription=PCI Device\nHardwareIds=" + hardwareId + "\nProblem=0x1C");
            UiThread.Answer = form => UiThread.FormText(form).Contains("create a Driver Backup before") ? DialogResult.No : UiThread.DefaultAnswer(form);
            try
            {
                mainForm.Click("buttonTriggerHWDetection");
                IntPtr reboot = IntPtr.Zero;
                Assert.True(DRWin32API.DeviceManagerAPI.UpdateDriverForPlugAndPlayDevices(IntPtr.Zero, hardwareId, inf, DRWin32API.UpdateDriverForPlugAndPlayDevicesFlags.INSTALLFLAG_ZERO_NO_FLAG_SET, ref reboot));
                string infText = File.ReadAllText(inf);
                string published = Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "INF"), "oem*.inf").Single(file => File.ReadAllText(file) == infText);
                Assert.True(File.Exists(binary));
                mainForm.Reload();
                mainForm.SelectInList(balloon);

                mainForm.Click("uninstallDeviceDriverPackageAndBinariesdrToolStripMenuItemClass");

                Assert.Contains(UiThread.Snapshot(UiThread.ShownDialogs), text => text.Contains("has been completed successfully"));
                Assert.False(File.Exists(published));
                Assert.False(File.Exists(binary));
                string record = mainForm.Devices.Record(balloon);
                Assert.Contains("\nProblem=0x1C\n", record);
                Assert.DoesNotContain("Driver=", record);
                Assert.Contains("CM_PROB_FAILED_INSTALL", mainForm.ListRow(balloon)["DEVICE_STATUS"]);
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
                Directory.Delete(folder, true);
            }
        }
    }
}
