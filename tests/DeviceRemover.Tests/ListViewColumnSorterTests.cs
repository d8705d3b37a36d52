using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceRemover.Classes;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The order of the program's list views: a click on a column header sorts by that column
    /// (DRListViewExClass with its ListViewColumnSorter), numbers by value, text without case; a second click on
    /// the same column reverses the order.
    /// </summary>
    public class ListViewColumnSorterTests
    {
        [Fact]
        public void HeaderClicksSortNumbersByValueTextWithoutCaseAndTheSecondClickReverses()
        {
            string[][] orders = UiThread.Run(() =>
            {
                using (DRListViewExClass listView = new DRListViewExClass())
                {
                    listView.View = View.Details;
                    listView.Columns.Add("Name");
                    listView.Columns.Add("Size");
                    foreach (string[] row in new[] { new[] { "beta", "10" }, new[] { "Alpha", "9" }, new[] { "gamma", "0x1F" }, new[] { "delta", "100" } })
                        listView.Items.Add(new ListViewItem(row));
                    IntPtr handle = listView.Handle;

                    Func<int, string> names = column => string.Join(",", listView.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text));
                    MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                    Func<int, string> click = column =>
                    {
                        columnClick.Invoke(listView, new object[] { new ColumnClickEventArgs(column) });
                        return names(column);
                    };

                    return new[] { new[] { click(1), click(1) }, new[] { click(0), click(0) } };
                }
            });

            Assert.Equal("9,10,0x1F,100", orders[0][0]);
            Assert.Equal("100,0x1F,10,9", orders[0][1]);
            Assert.Equal("Alpha,beta,delta,gamma", orders[1][0]);
            Assert.Equal("gamma,delta,beta,Alpha", orders[1][1]);
        }
    }
}
