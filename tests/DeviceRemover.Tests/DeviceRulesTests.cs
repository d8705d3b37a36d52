using System.Collections.Generic;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Rules the device jobs rest on: the status and problem texts of the devices list, and the removal of a
    /// device that left the machine after the list was built.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class DeviceRulesTests
    {
        private readonly MainFormFixture mainForm;

        public DeviceRulesTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void StatusTellsRunningDisabledProblemAndNotAttachedDevicesApart()
        {
            try
            {
                mainForm.Click("showAllDevicesToolStripMenuItem");

                Dictionary<string, string> running = mainForm.ListRow(@"ACPI\PNP0A03\0");
                Dictionary<string, string> disabled = mainForm.ListRow(@"ACPI\PNP0501\1");
                Dictionary<string, string> noDriver = mainForm.ListRow(@"PCI\VEN_1AF4&DEV_1003&SUBSYS_00031AF4&REV_00\3&267A616A&0&30");
                Dictionary<string, string> unplugged = mainForm.ListRow(@"USB\VID_0781&PID_5567\4C530001240318110082");

                Assert.Equal("DEVICE_UP_AND_RUNNING", running["DEVICE_STATUS"]);
                Assert.Equal("DEVICE_HAS_PROBLEM (Code: 22): CM_PROB_DISABLED", disabled["DEVICE_STATUS"]);
                Assert.StartsWith("This device is disabled.", disabled["DEVICE_SYSTEM_STATUS"]);
                Assert.Equal("DEVICE_HAS_PROBLEM (Code: 28): CM_PROB_FAILED_INSTALL", noDriver["DEVICE_STATUS"]);
                Assert.StartsWith("The drivers for this device are not installed.", noDriver["DEVICE_SYSTEM_STATUS"]);
                Assert.Equal("DEVICE_PROBABLY_NOT_ATTACHED", unplugged["DEVICE_STATUS"]);
            }
            finally
            {
                mainForm.Click("showOnlyPresentDevicesToolStripMenuItem");
            }
        }

        [Fact]
        public void RemovingADeviceThatLeftTheMachineReportsTheFailureAndTheReloadDropsIt()
        {
            const string ethernet = @"PCI\VEN_1AF4&DEV_1000&SUBSYS_00011AF4&REV_00\3&267A616A&0&18";
            int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;
            mainForm.SelectInList(ethernet);
            mainForm.Devices.RemoveBehindTheProgramsBack(ethernet);

            mainForm.Click("buttonRemoveSelected");

            string log = mainForm.Log();
            Assert.Contains("Virtio Ethernet Adapter", log.Substring(log.LastIndexOf("Removing Device:")));
            Assert.Contains("failed. Reason:", log.Substring(log.LastIndexOf("Removing Device:")));
            Assert.Equal(errorsBefore, UiThread.Snapshot(UiThread.ErrorReports).Length);
            mainForm.Reload();
            Assert.DoesNotContain(ethernet, mainForm.ListInstanceIds());
        }
    }
}
