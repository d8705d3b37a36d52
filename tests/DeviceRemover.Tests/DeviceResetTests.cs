using System;
using System.Linq;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Reset Selected Device (device menu; hidden for users, reached by the program's own callers): the
    /// configuration manager clears the device's problem and starts it, and the view shows it running.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class DeviceResetTests
    {
        private const string FailedDevice = @"ROOT\DRTESTFAILED\0000";

        private readonly MainFormFixture mainForm;

        public DeviceResetTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void ResetClearsTheProblemOfTheDeviceAndStartsIt()
        {
            mainForm.Devices.Add("[Device]\nInstanceId=" + FailedDevice + "\nClass=System\nClassGuid={4d36e97d-e325-11ce-bfc1-08002be10318}\nDescription=Failed Test Device\nProblem=0x0A\nStarted=no\n");
            mainForm.Click("buttonTriggerHWDetection");
            mainForm.Reload();
            Assert.Contains("CM_PROB_FAILED_START", mainForm.ListRow(FailedDevice)["DEVICE_STATUS"]);
            int dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;

            mainForm.SelectInList(FailedDevice);
            mainForm.Click("resetSelectedDevicedrToolStripMenuItemClass");

            Assert.Contains(UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore), text => text.Contains("Do you really want to reset the Device"));
            Assert.Contains("has been reseted successfully", mainForm.Log());
            Assert.Equal("DEVICE_UP_AND_RUNNING", mainForm.ListRow(FailedDevice)["DEVICE_STATUS"]);
            string record = mainForm.Devices.Record(FailedDevice);
            Assert.DoesNotContain("Problem=", record);
            Assert.Contains("Started=yes", record);
        }
    }
}
