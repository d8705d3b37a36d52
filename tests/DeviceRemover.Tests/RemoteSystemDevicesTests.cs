using System;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Remote System Devices Information (Tools menu) for this machine's name: the devices that WMI reports, each
    /// value under its own column; an empty name is refused with its message.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class RemoteSystemDevicesTests
    {
        private const string VgaAdapter = @"PCI\VEN_1234&DEV_1111&SUBSYS_11001AF4&REV_02\3&267A616A&0&10";

        private readonly MainFormFixture mainForm;

        public RemoteSystemDevicesTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void TheDevicesOfThisMachineAreListedWithEachValueUnderItsColumn()
        {
            int dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;
            mainForm.Click("remoteSystemDevicesInformationdrToolStripMenuItemClass");
            DRRemoteSystemDevicesForm window = UiThread.Run(() => mainForm.Form.DRRemoteSystemDevicesInformationForm);
            try
            {
                Control getDevices = UiThread.Run(() => UiThread.Field<Control>(window, "drButtonClassGetRemoteDevices"));
                UiThread.Run(() =>
                {
                    UiThread.Field<TextBox>(window, "drTextBoxClassRemoteSystem").Text = " ";
                    UiThread.Click(getDevices);
                });
                Assert.Contains(UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore), text => text.Contains("computer name is either wrong or missing"));

                UiThread.Run(() =>
                {
                    UiThread.Field<TextBox>(window, "drTextBoxClassRemoteSystem").Text = DRStaticData.WindowsEnvironment.MachineName;
                    UiThread.Click(getDevices);
                });
                Assert.True(UiThread.WaitFor(() => getDevices.Enabled && !UiThread.Field<bool>(window, "IsWMIRequestRunning"), 60));

                ListView list = UiThread.Run(() => UiThread.Field<ListView>(window, "drListViewExClassRemoteSystemDevicesList"));
                Func<ListViewItem, string, string> cell = (item, column) => item.SubItems[list.Columns.Cast<ColumnHeader>().Single(header => header.Text == column).Index].Text;
                ListViewItem vga = UiThread.Run(() => list.Items.Cast<ListViewItem>().Single(item => cell(item, "PNPDeviceID") == VgaAdapter));
                Assert.Equal("Standard VGA Graphics Adapter", UiThread.Run(() => cell(vga, "Description")));
                Assert.Equal("(Standard display types)", UiThread.Run(() => cell(vga, "Manufacturer")));
                Assert.Equal("{4d36e968-e325-11ce-bfc1-08002be10318}", UiThread.Run(() => cell(vga, "ClassGuid")));
                Assert.Equal("BasicDisplay", UiThread.Run(() => cell(vga, "Service")));
            }
            finally
            {
                UiThread.Run(() => window.Hide());
            }
        }
    }
}
