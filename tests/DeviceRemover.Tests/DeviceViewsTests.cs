using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The rules the device views rest on: a list that no column sorts keeps the order in which its rows were
    /// added (the WMI results object by object, the devices list in enumeration order); a double-click on a device
    /// in the devices list opens its details and leaves its check box as it was; the hits of a device search are
    /// drawn with their class image in their own row and lead to their device in the devices list.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class DeviceViewsTests
    {
        private const string VgaAdapter = @"PCI\VEN_1234&DEV_1111&SUBSYS_11001AF4&REV_02\3&267A616A&0&10";

        private readonly MainFormFixture mainForm;

        public DeviceViewsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void AListWithoutSortColumnKeepsTheOrderOfItsRows()
        {
            string[] added = Enumerable.Range(0, 40).Select(index => "row " + (index % 3) + " " + index).ToArray();
            string[] listed = UiThread.Run(() =>
            {
                using (DRListViewExClass listView = new DRListViewExClass())
                {
                    listView.View = View.Details;
                    listView.Columns.Add("Name");
                    IntPtr handle = listView.Handle;
                    foreach (string text in added)
                        listView.Items.Add(text);
                    return listView.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                }
            });

            Assert.Equal(added, listed);
        }

        [Fact]
        public void ADoubleClickOnADeviceInTheListOpensItsDetailsOnceAndLeavesItsCheckBox()
        {
            UiThread.Run(() => mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDevicesList);
            mainForm.Click("unCheckAllDevicesToolStripMenuItem");
            string[] checkedAfter = null;
            string name = UiThread.Run(() =>
            {
                DRListViewExClass list = mainForm.Form.drListViewDRAvailableDevicesList;
                ListViewItem row = list.Items.Cast<ListViewItem>().Single(item => item.SubItems["DEVICE_INSTANCE_ID"].Text == VgaAdapter);
                // The second click as Mono's list takes it: the mouse-down of its own item control (which sees the clicks, not
                // the list's WndProc) on the row's name, then the mouse-up, which reports the double-click at the pointer:
                // here it is reported at the row, and the item control's count of clicks is cleared before its mouse-up.
                Control items = (Control)typeof(ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
                Rectangle label = row.GetBounds(ItemBoundsPortion.Label);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(items, new object[] { new MouseEventArgs(MouseButtons.Left, 2, label.X + 5, label.Y + 5, 0) });
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, label.X + 5, label.Y + 5, 0) });
                items.GetType().GetField("clicks", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(items, 0);
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(items, new object[] { new MouseEventArgs(MouseButtons.Left, 1, label.X + 5, label.Y + 5, 0) });
                checkedAfter = list.CheckedItems.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                return row.Text;
            });
            DRDeviceDetailsForm[] details = UiThread.Run(() => Application.OpenForms.OfType<DRDeviceDetailsForm>().Where(form => form.Visible).ToArray());
            try
            {
                Assert.StartsWith(name, Assert.Single(details).Text);
                Assert.Empty(checkedAfter);
            }
            finally
            {
                UiThread.Run(() => Array.ForEach(details, form => form.Close()));
            }
        }

        [Fact]
        public void SearchHitsKeepTheirImageAndJumpToTheirDevice()
        {
            DRSearchForDeviceForm searchForm = null;
            try
            {
                UiThread.Run(() => mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDevicesList);
                mainForm.Click("searchForDeviceToolStripMenuItem");
                ListViewItem hit = UiThread.Run(() =>
                {
                    searchForm = mainForm.Form.DRSearchForDeviceForm;
                    UiThread.Field<TextBox>(searchForm, "textBoxSearchString").Text = "VEN_1234";
                    UiThread.Click(UiThread.Field<Button>(searchForm, "buttonFind"));
                    return UiThread.Field<DRDeviceSearchTabPageClass>(searchForm, "CurrentSelectedTab").FoundDevicesListView.Items.Cast<ListViewItem>().Single();
                });
                string listImageKey = UiThread.Run(() => mainForm.Form.drListViewDRAvailableDevicesList.Items.Cast<ListViewItem>()
                    .Single(item => item.SubItems["DEVICE_INSTANCE_ID"].Text == VgaAdapter).ImageKey);
                Assert.Equal("4d36e968-e325-11ce-bfc1-08002be10318", listImageKey);
                Assert.Equal(listImageKey, UiThread.Run(() => hit.ImageKey));
                Assert.Equal(UiThread.Run(() => hit.Bounds.Top), UiThread.Run(() => hit.SubItems[1].Bounds.Top));

                UiThread.Run(() =>
                {
                    hit.Selected = true;
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hit.ListView, new object[] { EventArgs.Empty });
                });
                Assert.Equal(new[] { VgaAdapter }, UiThread.Run(() => mainForm.Form.drListViewDRAvailableDevicesList.SelectedItems.Cast<ListViewItem>()
                    .Select(item => item.SubItems["DEVICE_INSTANCE_ID"].Text).ToArray()));
            }
            finally
            {
                UiThread.Run(() => searchForm?.Hide());
            }
        }
    }
}
