using System.Threading;
using Xunit;
using DeviceRemoverCommands = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands;

namespace DeviceRemover.Tests
{
    /// <summary>DEVICE GET RAWINPUTDEVICES: the mice and keyboards of the device set by their interface names.</summary>
    [Collection(MainFormCollection.Name)]
    public class RawInputDevicesTests
    {
        private readonly MainFormFixture mainForm;

        public RawInputDevicesTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void DeviceGetRawInputDevicesListsTheMouseAndTheKeyboard()
        {
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("DEVICE GET RAWINPUTDEVICES")));

            // The command runs on a thread of its own.
            Assert.True(SpinWait.SpinUntil(() => mainForm.Log().Contains("Collecting RAW input devices information finished."), 60000), mainForm.Log());
            Assert.Contains(@"Mouse: \\?\HID#VID_0627&PID_0001#5&2A3B4C5D&0&0000#{378de44c-56ef-11d1-bc8c-00a0c91405dd}", mainForm.Log());
            Assert.Contains(@"Keyboard: \\?\ACPI#PNP0303#4&1D401FB5&0#{884b96c3-56ef-11d1-bc8c-00a0c91405dd}", mainForm.Log());
        }
    }
}
