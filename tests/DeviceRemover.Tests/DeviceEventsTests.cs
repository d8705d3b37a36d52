using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Device-change messages: a change of the device set reaches the main form as WM_DEVICECHANGE, whose
    /// handling lists it in the Device Events window.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class DeviceEventsTests
    {
        private const string ArrivingPort = @"ACPI\PNP0501\7";
        private const string ArrivingPortInterface = @"\\?\ACPI#PNP0501#7#{4d36e978-e325-11ce-bfc1-08002be10318}";

        private readonly MainFormFixture mainForm;

        public DeviceEventsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void DeviceAddedWhileTheProgramRunsIsListedInTheDeviceEventsAfterTriggerHWDetection()
        {
            int rowsBefore = UiThread.Run(() => EventRows().Length);
            mainForm.Devices.Add("[Device]\nInstanceId=" + ArrivingPort + "\nClass=Ports\nClassGuid={4d36e978-e325-11ce-bfc1-08002be10318}\n" +
                "Description=Communications Port\nFriendlyName=Communications Port (COM7)\nService=Serial");
            try
            {
                mainForm.Click("buttonTriggerHWDetection");

                // The conditions run on the UI thread, which takes the posted messages in between.
                Assert.True(UiThread.WaitFor(() => EventRows().Skip(rowsBefore).Any(row => row.Contains("|DBT_DEVICEARRIVAL|") && row.Contains(ArrivingPortInterface)), 60));
                Assert.True(UiThread.WaitFor(() => EventRows().Skip(rowsBefore).Any(row => row.Contains("|DBT_DEVNODES_CHANGED|")), 60));
            }
            finally
            {
                rowsBefore = UiThread.Run(() => EventRows().Length);
                mainForm.Devices.RemoveBehindTheProgramsBack(ArrivingPort);
                Assert.True(UiThread.WaitFor(() => EventRows().Skip(rowsBefore).Count(row => row.Contains("|DBT_DEVICEREMOVECOMPLETE|") || row.Contains("|DBT_DEVNODES_CHANGED|")) == 2, 60));
            }
        }

        private string[] EventRows()
        {
            return mainForm.Form.DRDeviceEventsLogForm.listViewDRDeviceEventsList.Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text))).ToArray();
        }
    }
}
