using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Classes;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>The Memory Loaded Drivers tab: the running kernel drivers of the service set with their files, and Unload Driver on one of them.</summary>
    [Collection(MainFormCollection.Name)]
    public class LoadedDriversTests
    {
        private readonly MainFormFixture mainForm;

        public LoadedDriversTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        private string[] LoadedDrivers()
        {
            return UiThread.Run(() =>
            {
                mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageMemoryLoadedDrivers;
                mainForm.Form.BuildInMemoryLoadedDriversList(false);
                return UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassInMemoryLoadedDrivers").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
            });
        }

        [Fact]
        public void UnloadDriverStopsRunningDriverAndItLeavesTheList()
        {
            string[] loaded = LoadedDrivers();
            Assert.Contains("mouhid.sys", loaded);
            Assert.DoesNotContain("serial.sys", loaded);
            // The program's own driver, registered with its path on this host, is listed with its file.
            Assert.True(File.Exists(UiThread.Run(() => UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassInMemoryLoadedDrivers").Items
                .Cast<ListViewItem>().Single(item => item.Text == "devremdrv.sys").SubItems[1].Text)));

            UiThread.Run(() =>
            {
                DRListViewExClass list = UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassInMemoryLoadedDrivers");
                foreach (ListViewItem item in list.Items)
                    item.Selected = item.Text == "mouhid.sys";
                UiThread.OpenMenu(UiThread.Field<ContextMenuStrip>(mainForm.Form, "drContextMenuStripClassInMemoryLoadedDrivers"));
            });
            mainForm.Click("unloadInMemLoadDrvdrToolStripMenuItemClass");

            Assert.DoesNotContain("mouhid.sys", LoadedDrivers());
            Assert.Contains("\nState=Stopped\n", mainForm.Devices.ServiceRecord("mouhid"));
        }
    }
}
