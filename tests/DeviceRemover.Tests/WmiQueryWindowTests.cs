using System;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The WMI/WQL query window (Tools menu): a query runs on its own thread and lists the properties of each
    /// object it finds, object by object; an invalid query logs its error; the window stays usable.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class WmiQueryWindowTests
    {
        private readonly MainFormFixture mainForm;

        public WmiQueryWindowTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void AQueryListsItsRowsObjectByObjectAndAnInvalidQueryLogsItsError()
        {
            DRWMIWQLQueryInterfaceForm window = UiThread.Run(() => mainForm.Form.DRWMIWQLQueryInterfaceForm);
            try
            {
                mainForm.Click("showWMIWQLIterfacedrToolStripMenuItemClass");
                Assert.True(UiThread.WaitFor(() => UiThread.Field<Control>(window, "drTabControlClassWMIOperations").Enabled, 60));

                string[][] rows = Query(window, "SELECT Name, StartMode FROM Win32_Service WHERE StartMode = 'Manual'");
                Assert.True(rows.Length >= 4);
                Assert.Equal(Enumerable.Range(0, rows.Length).Select(index => index % 2 == 0 ? "Name" : "StartMode"), rows.Select(row => row[0]));
                Assert.All(rows.Where(row => row[0] == "StartMode"), row => Assert.Equal("Manual", row[2]));

                Assert.Empty(Query(window, "SELECT * FROM"));
                Assert.Equal("Failed", UiThread.Run(() => UiThread.Field<ListView>(window, "drListViewExClassQueryInformation").Items.Cast<ListViewItem>()
                    .Reverse().Skip(1).First().Text));
                Assert.True(UiThread.Run(() => UiThread.Field<Control>(window, "drButtonClassExecuteQuery").Enabled));
            }
            finally
            {
                UiThread.Run(() => window.Hide());
            }
        }

        [Fact]
        public void GetSelectedClassPropertiesListsTheSelectedClassProperties()
        {
            DRWMIWQLQueryInterfaceForm window = UiThread.Run(() => mainForm.Form.DRWMIWQLQueryInterfaceForm);
            try
            {
                mainForm.Click("showWMIWQLIterfacedrToolStripMenuItemClass");
                ListView classes = UiThread.Run(() => UiThread.Field<ListView>(window, "drListViewExClassAvailableWMIClasses"));
                Assert.True(UiThread.WaitFor(() => classes.Items.Cast<ListViewItem>().Any(item => item.Text == "Win32_Service"), 60));
                Button button = UiThread.Run(() => UiThread.Field<Button>(window, "drButtonClassGetSelectedClassProperties"));
                int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;

                string[] properties = UiThread.Run(() =>
                {
                    UiThread.Field<TabControl>(window, "drTabControlClassWMIOperations").SelectedTab = UiThread.Field<TabPage>(window, "tabPageWMINamespaceAndInformation");
                    classes.SelectedItems.Clear();
                    Assert.False(button.Enabled);
                    classes.Items.Cast<ListViewItem>().First(item => item.Text == "Win32_Service").Selected = true;
                    UiThread.Click(button);
                    return UiThread.Field<ListView>(window, "listViewAvailableClassProperties").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                });

                Assert.Empty(new[] { "Name", "State", "StartMode", "PathName" }.Except(properties));
                Assert.Empty(UiThread.Snapshot(UiThread.ErrorReports).Skip(errorsBefore));
            }
            finally
            {
                UiThread.Run(() => window.Hide());
            }
        }

        /// <summary>Runs the query as the Execute button does and waits for its closing log entry.</summary>
        private static string[][] Query(DRWMIWQLQueryInterfaceForm window, string query)
        {
            ListView log = UiThread.Run(() => UiThread.Field<ListView>(window, "drListViewExClassQueryInformation"));
            Func<int> finished = () => log.Items.Cast<ListViewItem>().Count(item => item.SubItems[1].Text.StartsWith("Query Start: "));
            int finishedBefore = UiThread.Run(finished);
            UiThread.Run(() =>
            {
                UiThread.Field<TextBox>(window, "drTextBoxClassQueryString").Text = query;
                UiThread.Click(UiThread.Field<Button>(window, "drButtonClassExecuteQuery"));
            });
            Assert.True(UiThread.WaitFor(() => finished() > finishedBefore && UiThread.Field<Control>(window, "drButtonClassExecuteQuery").Enabled, 60));
            return UiThread.Run(() => UiThread.Field<ListView>(window, "drListViewExClassQueryResult").Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToArray()).ToArray());
        }
    }
}
