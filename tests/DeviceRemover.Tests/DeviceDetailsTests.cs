using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Device Details of the selected device (main menu): its properties as the device list read them (hardware
    /// and compatible IDs, location, driver binary, registry keys, the class of its INF file), its status, its driver
    /// files and its service.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class DeviceDetailsTests
    {
        private const string VgaAdapter = @"PCI\VEN_1234&DEV_1111&SUBSYS_11001AF4&REV_02\3&267A616A&0&10";

        private readonly MainFormFixture mainForm;

        public DeviceDetailsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void DeviceDetailsListsThePropertiesStatusDriverFilesAndServiceOfTheDevice()
        {
            mainForm.SelectInList(VgaAdapter);
            mainForm.Click("deviceDetailsToolStripMenuItem");

            DRDeviceDetailsForm details = null;
            Assert.True(UiThread.WaitFor(() => (details = Application.OpenForms.OfType<DRDeviceDetailsForm>().FirstOrDefault(form => form.Visible)) != null));
            try
            {
                ListView driverFiles = UiThread.Run(() => UiThread.Field<ListView>(details, "drListViewClassDeviceDriverFiles"));
                Assert.True(UiThread.WaitFor(() => driverFiles.Enabled, 30));
                Dictionary<string, string> properties = UiThread.Run(() => UiThread.Field<ListView>(details, "drListViewExClassDeviceDetails").Items.Cast<ListViewItem>()
                    .Where(item => item.SubItems.Count > 1).GroupBy(item => item.Text).ToDictionary(group => group.Key, group => group.First().SubItems[1].Text));

                Assert.Equal(@"PCI\VEN_1234&DEV_1111&SUBSYS_11001AF4&REV_02;PCI\VEN_1234&DEV_1111&SUBSYS_11001AF4;PCI\VEN_1234&DEV_1111", properties["DeviceHardwareIDs"]);
                Assert.Equal(@"PCI\VEN_1234&DEV_1111&REV_02;PCI\VEN_1234&CC_030000;PCI\CC_0300", properties["DeviceCompatibleIDs"]);
                Assert.Equal("PCI bus 0, device 2, function 0", properties["DeviceHardwareLocation"]);
                Assert.EndsWith(@"\drivers\BasicDisplay.sys", properties["DeviceDriverBinary"], StringComparison.OrdinalIgnoreCase);
                Assert.Equal(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Class\{4d36e968-e325-11ce-bfc1-08002be10318}\0000", properties["DeviceSoftwareRegistryKey"]);
                Assert.Equal("Display", mainForm.ListRow(VgaAdapter)["DEVICE_INF_FILE_CLASS_NAME"]);
                Assert.Contains("working properly", UiThread.Run(() => UiThread.Field<Control>(details, "drRichTextBoxExClassDeviceStatusText").Text));
                Assert.Equal(new[] { "BasicDisplay.sys", "basicdisplay.inf" }, UiThread.Run(() => driverFiles.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray()));
                Assert.Contains("Device Service", UiThread.Run(() => UiThread.Field<TabControl>(details, "tabControlDeviceInformation").TabPages.Cast<TabPage>().Select(page => page.Text).ToArray()));
            }
            finally
            {
                UiThread.Run(() => details.Close());
            }
        }
    }
}
