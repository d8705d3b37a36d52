using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The jobs of the Drivers and Services tab on a service of the test's own, as the user runs them from the
    /// service menu: the service set's file (DR_SERVICES_FILE) and the list show each change.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class ServiceJobsTests
    {
        private readonly MainFormFixture mainForm;

        public ServiceJobsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        /// <summary>Rebuilds the list, selects the service's row and runs an item of the service menu, as the user does.</summary>
        private string RunMenuItem(string name, string menuItem)
        {
            UiThread.Run(() =>
            {
                mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDriversAndServices;
                mainForm.Form.BuildServicesAndDriversList(false);
                DRListViewExClass list = UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassDriversAndServices");
                foreach (ListViewItem item in list.Items)
                    item.Selected = item.Text == name;
                UiThread.OpenMenu(UiThread.Field<ContextMenuStrip>(mainForm.Form, "drContextMenuStripClassDriversAndServices"));
            });
            mainForm.Click(menuItem);
            return UiThread.Run(() => UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassDriversAndServices").Items.Cast<ListViewItem>()
                .Where(item => item.Text == name).Select(item => item.SubItems["ServiceStatus"].Text).SingleOrDefault());
        }

        /// <summary>Installs a demand-start service of its own process, as a setup program installs it.</summary>
        private static void InstallOwnProcessService(string name, string displayName, string binaryPath)
        {
            IntPtr manager = DRWin32API.Advapi32API.OpenSCManager(null, null, (uint)DRWin32API.OpenSCManagerDesiredAccess.SC_MANAGER_ALL_ACCESS);
            DRWin32API.Advapi32API.CloseServiceHandle(DRWin32API.Advapi32API.CreateService(manager, name, displayName,
                DRWin32API.CreateServiceDesiredAccess.SC_MANAGER_CREATE_SERVICE, DRWin32API.CreateServiceServiceType.SERVICE_WIN32_OWN_PROCESS,
                DRWin32API.CreateServiceStartType.SERVICE_DEMAND_START, DRWin32API.CreateServiceErrorControl.SERVICE_ERROR_NORMAL, binaryPath, null, 0, null, null, null));
            DRWin32API.Advapi32API.CloseServiceHandle(manager);
        }

        [Fact]
        public void PropertyPaneShowsAValueWithBracesAsItIs()
        {
            string shown = UiThread.Run(() =>
            {
                using (Form form = new Form())
                {
                    ListView source = new ListView { View = View.Details };
                    source.Columns.Add("ServiceName");
                    source.Columns.Add("ServiceImagePath");
                    ListViewItem row = new ListViewItem("Beep");
                    row.SubItems.Add(@"C:\Tools\a{b.exe");
                    source.Items.Add(row);
                    DRListViewItemPropertyGridClass pane = new DRListViewItemPropertyGridClass { Dock = DockStyle.Fill };
                    form.Controls.Add(source);
                    form.Controls.Add(pane);
                    form.Show();
                    pane.SelectedListViewItem = row;
                    DRListViewExClass rows = UiThread.Field<DRListViewExClass>(pane, "drListViewExClassSelectedListViewItem");
                    rows.Items[0].Selected = false;
                    rows.Items[1].Selected = true;
                    Application.DoEvents();
                    return UiThread.Field<Control>(pane, "drRichTextBoxExClassItemProperty").Text;
                }
            });
            Assert.Contains(@"C:\Tools\a{b.exe", shown);
        }

        [Fact]
        public void RegistryDetailsOfAServiceShowItsImagePath()
        {
            RunMenuItem("Beep", "showRegistryDetailsSerOrDrvdrToolStripMenuItemClass");
            DRDeviceHardwareObjectRegistryInformationForm details = UiThread.Run(() => Application.OpenForms.OfType<DRDeviceHardwareObjectRegistryInformationForm>().Single());
            try
            {
                Assert.Equal(@"\SystemRoot\System32\drivers\beep.sys", UiThread.Run(() => UiThread.Field<TabControl>(details, "drTabControlClassDeviceOrDriverRegistryData").TabPages[0]
                    .Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(item => item.Text == "ImagePath").SubItems[2].Text));
            }
            finally
            {
                UiThread.Run(() => details.Close());
            }
        }

        [Fact]
        public void StartStopAndDeleteOwnServiceFromServiceMenu()
        {
            InstallOwnProcessService("drtestctl", "DR test service", "/bin/sleep 600");

            Assert.Equal("Running", RunMenuItem("drtestctl", "startToolStripMenuItem"));
            int processId = int.Parse(mainForm.Devices.ServiceRecord("drtestctl").Split('\n').Single(line => line.StartsWith("ProcessId=")).Substring(10));
            Assert.Equal("sleep", Process.GetProcessById(processId).ProcessName);

            Assert.Equal("Stopped", RunMenuItem("drtestctl", "stopToolStripMenuItem"));
            Assert.Contains("\nState=Stopped\n", mainForm.Devices.ServiceRecord("drtestctl"));
            string stat = "/proc/" + processId + "/stat";
            // Ended (a zombie) or gone; it can go between a look and the read.
            Assert.True(UiThread.WaitFor(() => { try { return File.ReadAllText(stat).Contains(") Z "); } catch (IOException) { return true; } }));

            Assert.Null(RunMenuItem("drtestctl", "deleteToolStripMenuItem"));
            Assert.Null(mainForm.Devices.ServiceRecord("drtestctl"));
        }

        [Fact]
        public void ListRebuildAndBulkOperationTakeTheServiceWhoseWholeNameMatchesNotOneItBegins()
        {
            InstallOwnProcessService("drtestcheckx", "DR test service X", "/bin/sleep 600");
            InstallOwnProcessService("drtestcheck", "DR test service", "/bin/sleep 600");
            try
            {
                string[] checkedAndOperatedOn = UiThread.Run(() =>
                {
                    mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDriversAndServices;
                    mainForm.Form.BuildServicesAndDriversList(false);
                    DRListViewExClass list = UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassDriversAndServices");
                    foreach (ListViewItem item in list.Items)
                        item.Checked = item.Text == "drtestcheck";
                    mainForm.Form.BuildServicesAndDriversList(false);
                    string[] checkedAfter = list.CheckedItems.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                    foreach (ListViewItem item in list.Items)
                        item.Checked = false;
                    using (DRServicesControlBulkOperationForm form = new DRServicesControlBulkOperationForm(mainForm.Form, new[] { "drtestcheck" }, DRDataStructures.ServiceControllerStatusEx.Disable))
                        return checkedAfter.Concat(UiThread.Field<ListView>(form, "drListViewExClassDriversAndOrServices").Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text)).ToArray();
                });
                Assert.Equal(new[] { "drtestcheck", "drtestcheck" }, checkedAndOperatedOn);
            }
            finally
            {
                RunMenuItem("drtestcheckx", "deleteToolStripMenuItem");
                RunMenuItem("drtestcheck", "deleteToolStripMenuItem");
            }
        }

        [Fact]
        public void StartOfAServiceWhoseProgramIsMissingIsReportedAndItsCommandWindowCloses()
        {
            InstallOwnProcessService("drtestbad", "DR test service without program", "/nonexistent/drtestbad");
            int dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;

            // The start fails at once: the failure is reported and the command's window closes (the user interface
            // thread comes back).
            RunMenuItem("drtestbad", "startToolStripMenuItem");
            Assert.Contains(UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore), text => text.Contains("Could not drop Command on Service \"drtestbad\""));
            Assert.Contains("\nState=Stopped\n", mainForm.Devices.ServiceRecord("drtestbad"));

            RunMenuItem("drtestbad", "deleteToolStripMenuItem");
            Assert.Null(mainForm.Devices.ServiceRecord("drtestbad"));
        }

        [Fact]
        public void CreateServiceWindowCreatesServiceAndRefusesEmptyName()
        {
            string binary = typeof(ServiceJobsTests).Assembly.Location;
            UiThread.Run(() =>
            {
                using (DRCreateServiceOrDriverForm form = new DRCreateServiceOrDriverForm(mainForm.Form))
                {
                    UiThread.Click(UiThread.Field<Control>(form, "drButtonClassCreate"));
                    UiThread.Field<Control>(form, "serviceNamedrTextBoxClass").Text = "drtestnew";
                    UiThread.Field<Control>(form, "serviceDisplayNamedrTextBoxClass").Text = "DR new test service";
                    UiThread.Field<ComboBox>(form, "serviceTypedrComboBoxClass").SelectedItem = "SERVICE_WIN32_OWN_PROCESS";
                    UiThread.Field<ComboBox>(form, "serviceStartingModedrComboBoxClass").SelectedItem = "SERVICE_DEMAND_START";
                    UiThread.Field<ComboBox>(form, "serviceErrorControldrComboBoxClass").SelectedItem = "SERVICE_ERROR_IGNORE";
                    UiThread.Field<Control>(form, "serviceBinaryPathdrTextBoxClass").Text = binary;
                    UiThread.Field<CheckBox>(form, "enableServiceGroupDependenciesdrCheckBoxClass").Checked = true;
                    UiThread.Field<RadioButton>(form, "dependencyServiceDriverGroupdrRadioButtonClass").Checked = true;
                    UiThread.Field<Control>(form, "dependencyNamedrTextBoxClass").Text = "TDI";
                    UiThread.Click(UiThread.Field<Control>(form, "addDependencyNamedrButtonClass"));
                    UiThread.Click(UiThread.Field<Control>(form, "drButtonClassCreate"));
                }
            });
            Assert.Contains(UiThread.Snapshot(UiThread.ShownDialogs), text => text.Contains("Please enter a valid Service/Driver Name."));
            string record = mainForm.Devices.ServiceRecord("drtestnew");
            Assert.Contains("\nBinaryPath=" + binary + "\n", record);
            // The default account is LocalService, passed by name; a group dependency carries its '+'.
            Assert.Contains("\nStartName=NT AUTHORITY\\LocalService\n", record);
            Assert.Contains("\nDependencies=+TDI\n", record);
            // Listed (the menu runs on its row), then deleted.
            RunMenuItem("drtestnew", "deleteToolStripMenuItem");
            Assert.Null(mainForm.Devices.ServiceRecord("drtestnew"));
        }

        [Fact]
        public void CheckingAFoundServiceTicksItsOwnRowNotALongerNameItBegins()
        {
            InstallOwnProcessService("drtestpfxlong", "DR prefix test long", "/bin/true");
            InstallOwnProcessService("drtestpfx", "DR prefix test", "/bin/true");
            DRSearchForServiceOrDriverForm searchForm = mainForm.Form.DRSearchForServiceOrDriver;
            try
            {
                UiThread.Run(() => { mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDriversAndServices; mainForm.Form.BuildServicesAndDriversList(false); });
                mainForm.Click("drToolStripMenuItemClassFindServiceOrDriver");
                string[] ticked = UiThread.Run(() =>
                {
                    UiThread.Field<CheckBox>(searchForm, "drCheckBoxClassUseRegularExpressions").Checked = true;
                    UiThread.Field<TextBox>(searchForm, "textBoxSearchString").Text = "^drtestpfx$";
                    UiThread.Click(UiThread.Field<Button>(searchForm, "buttonFind"));
                    DRServiceOrDriverSearchTabPageClass tab = UiThread.Field<DRServiceOrDriverSearchTabPageClass>(searchForm, "CurrentSelectedTab");
                    tab.FoundServicesOrDriversListView.Items.Cast<ListViewItem>().Single().Selected = true;
                    UiThread.OpenMenu(UiThread.Field<ContextMenuStrip>(tab, "foundItemsMenudrContextMenuStripClass"));
                    UiThread.Click(UiThread.Field<ToolStripItem>(tab, "checkSelectedItemInTargetViewdrToolStripMenuItemClass"));
                    return UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassDriversAndServices").Items.Cast<ListViewItem>().Where(item => item.Checked).Select(item => item.Text).ToArray();
                });
                Assert.Equal(new[] { "drtestpfx" }, ticked);
            }
            finally
            {
                UiThread.Run(() =>
                {
                    foreach (ListViewItem item in UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassDriversAndServices").Items)
                        item.Checked = false;
                    UiThread.Field<CheckBox>(searchForm, "drCheckBoxClassUseRegularExpressions").Checked = false;
                    searchForm.Hide();
                });
                RunMenuItem("drtestpfx", "deleteToolStripMenuItem");
                RunMenuItem("drtestpfxlong", "deleteToolStripMenuItem");
            }
        }

        [Fact]
        public void SearchForServiceOrDriverListsEveryServiceAndDriverThePatternMatches()
        {
            DRSearchForServiceOrDriverForm searchForm = mainForm.Form.DRSearchForServiceOrDriver;
            int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;
            try
            {
                mainForm.Click("drToolStripMenuItemClassFindServiceOrDriver");
                string[][] names = UiThread.Run(() =>
                {
                    UiThread.Field<CheckBox>(searchForm, "drCheckBoxClassUseRegularExpressions").Checked = true;
                    UiThread.Field<TextBox>(searchForm, "textBoxSearchString").Text = ".";
                    UiThread.Click(UiThread.Field<Button>(searchForm, "buttonFind"));
                    return new ListView[] { UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassDriversAndServices"),
                        UiThread.Field<DRServiceOrDriverSearchTabPageClass>(searchForm, "CurrentSelectedTab").FoundServicesOrDriversListView }
                        .Select(list => list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray()).ToArray();
                });
                Assert.True(names[1].Length > 16);
                Assert.Equal(names[0], names[1]);
                Assert.Empty(UiThread.Snapshot(UiThread.ErrorReports).Skip(errorsBefore));
            }
            finally
            {
                UiThread.Run(() =>
                {
                    UiThread.Field<CheckBox>(searchForm, "drCheckBoxClassUseRegularExpressions").Checked = false;
                    searchForm.Hide();
                });
            }
        }

        [Fact]
        public void TreeSearchFindsRootsAndNodesUnderEveryRoot()
        {
            string[] hits = UiThread.Run(() =>
            {
                using (Form owner = new Form())
                using (TreeView tree = new TreeView())
                {
                    owner.Controls.Add(tree);
                    tree.Nodes.Add("HKEY_LOCAL_MACHINE").Nodes.Add("SOFTWARE");
                    tree.Nodes.Add("HKEY_CURRENT_USER").Nodes.Add("Software");
                    DRGenericLVTVSearchForm searchForm = new DRGenericLVTVSearchForm(tree, owner, "Registry");
                    try
                    {
                        UiThread.Field<TextBox>(searchForm, "drTextBoxClassItemToSearchFor").Text = "e";
                        UiThread.Click(UiThread.Field<Button>(searchForm, "drButtonClassStartSearch"));
                        return UiThread.Field<ListView>(searchForm, "drListViewClassExSearchFoundTreeViewItems").Items.Cast<ListViewItem>()
                            .Select(item => item.SubItems[1].Text).OrderBy(path => path).ToArray();
                    }
                    finally { searchForm.Close(); }
                }
            });
            Assert.Equal(new[] { "HKEY_CURRENT_USER", @"HKEY_CURRENT_USER\Software", "HKEY_LOCAL_MACHINE", @"HKEY_LOCAL_MACHINE\SOFTWARE" }, hits);
        }

        [Fact]
        public void ListSearchHitsKeepTheNamedColumnsOfTheirRow()
        {
            DRGenericLVTVSearchForm searchForm = null;
            try
            {
                string[][] rows = UiThread.Run(() =>
                {
                    mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDriversAndServices;
                    mainForm.Form.BuildServicesAndDriversList(false);
                    DRListViewExClass list = UiThread.Field<DRListViewExClass>(mainForm.Form, "drListViewExClassDriversAndServices");
                    UiThread.Field<ToolStripMenuItem>(list, "toolStripMenuItemSearchValue").PerformClick();
                    searchForm = Application.OpenForms.OfType<DRGenericLVTVSearchForm>().Single();
                    UiThread.Field<TextBox>(searchForm, "drTextBoxClassItemToSearchFor").Text = "wuauserv";
                    UiThread.Field<Button>(searchForm, "drButtonClassStartSearch").PerformClick();
                    ListViewItem source = list.Items.Cast<ListViewItem>().Single(item => item.Text == "wuauserv");
                    ListViewItem hit = UiThread.Field<ListView>(searchForm, "drListViewClassExSearchFoundListViewItems").Items.Cast<ListViewItem>().Single();
                    return new[] { source, hit }.Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Name + "=" + subItem.Text).ToArray()).ToArray();
                });
                Assert.Equal(rows[0], rows[1]);
            }
            finally
            {
                if (searchForm != null)
                    UiThread.Run(() => searchForm.Close());
            }
        }
    }
}
