using System;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Classes;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The rules the device views rest on: a list that no column sorts keeps the order in which its rows were
    /// added (the WMI results object by object, the devices list in enumeration order).
    /// </summary>
    public class DeviceViewsTests
    {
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
    }
}
