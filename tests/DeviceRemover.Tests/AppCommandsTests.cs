using System.Linq;
using DeviceRemover.Globals;
using Xunit;
using DeviceRemoverCommands = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Typed application commands: DEVICE commands act on the device set, their arguments split by Windows'
    /// quoting rules.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class AppCommandsTests
    {
        private const string UsbRootHub = @"USB\ROOT_HUB30\4&1A2B3C4D&0&0";

        private readonly MainFormFixture mainForm;

        public AppCommandsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void DeviceDisableAndEnableActOnTheQuotedDevice()
        {
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("DEVICE DISABLE \"" + UsbRootHub + "\"")));
            // The next DEVICE command is refused while this one's thread still runs (it logs the device after the change).
            Assert.True(UiThread.WaitFor(() => mainForm.Devices.Record(UsbRootHub).Contains("Problem=0x16") && !DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellDeviceOperationIsRunning), mainForm.Log());

            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("device enable \"" + UsbRootHub + "\"")));
            Assert.True(UiThread.WaitFor(() => !mainForm.Devices.Record(UsbRootHub).Contains("Problem=") && !DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellDeviceOperationIsRunning), mainForm.Log());
        }

        [Fact]
        public void DeviceDisableByAValueThatIsNoIdentifierLeavesTheDevicesAlone()
        {
            // "USB" is the root hub's class and enumerator, not an instance id, hardware id or PDO name.
            int logBefore = mainForm.Log().Length;
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("DEVICE DISABLE USB")));
            Assert.True(UiThread.WaitFor(() =>
            {
                string log = UiThread.Field<System.Windows.Forms.Control>(mainForm.Form, "drRichTextBoxExDRMessages").Text.Substring(logBefore);
                return (log.Contains("Could not find any physical devices") || log.Contains("dispatch queue has been processed"))
                    && !DRStaticData.DeviceRemoverEnvironment.DeviceRemoverCommandShell.ShellDeviceOperationIsRunning;
            }), mainForm.Log());

            Assert.DoesNotContain("Problem=0x16", mainForm.Devices.Record(UsbRootHub));
        }

        [Fact]
        public void PtpListsTheEnabledPrivilegesOfTheProcessToken()
        {
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("PTP")));

            string log = mainForm.Log();
            Assert.Contains("Token Privileges fetching ... success.", log);
            Assert.Contains("Name: SeChangeNotifyPrivilege", log);
            Assert.Contains("Description: Bypass traverse checking", log);
        }

        [Fact]
        public void PhenListsTheEnumeratorsOfThisMachinesDeviceKeys()
        {
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("PHEN")));

            // root, acpi, pci, usb, usbstor and hid: the Enum key of this machine's registry (the device set).
            Assert.Contains("Hardware Enumerators on \"" + System.Environment.MachineName + "\": 6", mainForm.Log());
        }

        [Fact]
        public void SysmonOnWithoutTheActiveXControlLeavesTheTabsAsTheyWere()
        {
            int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;
            int tabs = UiThread.Run(() => mainForm.Form.drTabControlDRDevicesListAndTree.TabPages.Count);
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("SYSMON ON")));

            Assert.Contains("Showing the System Monitor tab failed.", mainForm.Log());
            Assert.Equal(tabs, UiThread.Run(() => mainForm.Form.drTabControlDRDevicesListAndTree.TabPages.Count));
            Assert.Equal(errorsBefore, UiThread.Snapshot(UiThread.ErrorReports).Length);
        }

        [Fact]
        public void ReloadAcdRunTwiceLeavesTheCommandBoxItsEntries()
        {
            UiThread.Run(() => mainForm.Form.ExecuteCommand("PHEN;FLUSHACD;RELOADACD;RELOADACD"));

            Assert.Contains("PHEN;FLUSHACD;RELOADACD;RELOADACD", UiThread.Run(() =>
                UiThread.Field<System.Windows.Forms.TextBox>(mainForm.Form, "textBoxCommand").AutoCompleteCustomSource.Cast<string>().ToArray()));
        }

        [Fact]
        public void PuiPrintsTheUserAlthoughMonoListsNoGroups()
        {
            int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("PUI")));

            Assert.Contains("User Information for: " + System.Environment.UserName, mainForm.Log());
            Assert.Contains("User Groups:", mainForm.Log());
            Assert.Equal(errorsBefore, UiThread.Snapshot(UiThread.ErrorReports).Length);
        }
    }
}
