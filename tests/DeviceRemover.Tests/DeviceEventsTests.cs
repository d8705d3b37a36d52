using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Device-change messages: a change of the device set reaches the main form as WM_DEVICECHANGE, whose
    /// handling lists it in the Device Events window, whose list can then be saved and cleared.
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

        [Fact]
        public void ClearAndSaveOfTheDeviceEventsWorkOnceAnEventIsListed()
        {
            DRDeviceEventsLogForm events = mainForm.Form.DRDeviceEventsLogForm;
            Button clear = UiThread.Field<Button>(events, "buttonClearList"), save = UiThread.Field<Button>(events, "buttonSaveListView");
            // Windows sends DBT_DEVNODES_CHANGED to every top-level window when a device node changes.
            UiThread.Run(() => DRWin32API.User32API.SendMessage(mainForm.Form.Handle, 0x0219, (IntPtr)0x0007, IntPtr.Zero));
            Assert.True(UiThread.Run(() => clear.Enabled && save.Enabled));

            string file = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.Events." + Path.GetRandomFileName() + ".txt");
            UiThread.AnswerFileDialogsWith(file);
            try
            {
                UiThread.Run(() => UiThread.Click(save));
                Assert.Contains("\"DBT_DEVNODES_CHANGED\"", File.ReadAllText(file));
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
                File.Delete(file);
            }

            Assert.Equal((0, false, false), UiThread.Run(() =>
            {
                UiThread.Click(clear);
                return (EventRows().Length, clear.Enabled, save.Enabled);
            }));
        }

        private string[] EventRows()
        {
            return mainForm.Form.DRDeviceEventsLogForm.listViewDRDeviceEventsList.Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text))).ToArray();
        }
    }
}
