using System;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The device jobs of the main window, each as the user starts it (its button or menu item), on the
    /// stand-ins' device set; each ends in what the user sees in the devices views. Each test works on
    /// devices of its own, so the order of the tests does not matter.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class DeviceJobsTests
    {
        private const string PciBus = @"ACPI\PNP0A03\0";
        private const string VgaAdapter = @"PCI\VEN_1234&DEV_1111&SUBSYS_11001AF4&REV_02\3&267A616A&0&10";
        private const string UsbInputDevice = @"USB\VID_0627&PID_0001\28754-0000:00:04.0-1";
        private const string HidMouse = @"HID\VID_0627&PID_0001\5&2A3B4C5D&0&0000";
        private const string Keyboard = @"ACPI\PNP0303\4&1D401FB5&0";
        private const string ComPort = @"ACPI\PNP0501\1";
        private const string FlashDisk = @"USBSTOR\DISK&VEN_GENERIC&PROD_FLASH_DISK&REV_8.07\6&1A2B3C4D&0";
        private const string UnpluggedStorage = @"USB\VID_0781&PID_5567\4C530001240318110082";
        private const string Beep = @"ROOT\LEGACY_BEEP\0000";

        private readonly MainFormFixture mainForm;

        public DeviceJobsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void DevicesTreeShowsEachDeviceUnderItsClassNamedWithItsFriendlyName()
        {
            mainForm.Click("treeViewModeToolStripMenuItem");
            mainForm.Reload();

            Assert.True(UiThread.Run(() => mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab == mainForm.Form.tabPageDevicesTree));
            string[] portNodes = UiThread.Run(() => mainForm.Form.drTreeViewDRAvailableDevicesTree.Nodes[0].Nodes.Cast<TreeNode>()
                .Single(classNode => classNode.Text == "Ports").Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
            Assert.Equal(new[] { "Communications Port [Communications Port (COM1)]" }, portNodes);
            Assert.Contains(VgaAdapter, mainForm.TreeClasses()["Display"]);
        }

        [Fact]
        public void DisplayModesListThePresentTheDetachedOrAllDevices()
        {
            try
            {
                mainForm.Click("showAllDevicesToolStripMenuItem");
                string[] all = mainForm.ListInstanceIds();
                Assert.Contains(UnpluggedStorage, all);
                Assert.Contains(PciBus, all);

                mainForm.Click("showOnlyHiddenDettachedDevicesToolStripMenuItem");
                string[] detached = mainForm.ListInstanceIds();
                Assert.Contains(UnpluggedStorage, detached);
                Assert.DoesNotContain(PciBus, detached);

                mainForm.Click("showAllDevicesAndDeviceClassesToolStripMenuItem");
                Assert.Contains(UnpluggedStorage, mainForm.ListInstanceIds());
                Assert.Contains(UnpluggedStorage, mainForm.TreeClasses()["USB"]);
            }
            finally
            {
                mainForm.Click("showOnlyPresentDevicesToolStripMenuItem");
            }

            // Present only: devices with a problem or disabled are present, the unplugged one is not.
            string[] present = mainForm.ListInstanceIds();
            Assert.DoesNotContain(UnpluggedStorage, present);
            Assert.Contains(ComPort, present);
            Assert.Contains(PciBus, present);
        }

        [Fact]
        public void SearchForDeviceFindsTheDevicesWhosePropertiesContainTheText()
        {
            DRSearchForDeviceForm searchForm = mainForm.Form.DRSearchForDeviceForm;
            try
            {
                mainForm.Click("searchForDeviceToolStripMenuItem");
                UiThread.Run(() =>
                {
                    Assert.True(mainForm.Form.DRSearchForDeviceForm.Visible);
                    searchForm = mainForm.Form.DRSearchForDeviceForm;
                    UiThread.Field<TextBox>(searchForm, "textBoxSearchString").Text = "pnp05";
                    UiThread.Click(UiThread.Field<Button>(searchForm, "buttonFind"));
                });

                string[] found = UiThread.Run(() => UiThread.Field<DRDeviceSearchTabPageClass>(searchForm, "CurrentSelectedTab").FoundDevicesListView.Items
                    .Cast<ListViewItem>().Select(item => item.Text).ToArray());
                Assert.Equal(new[] { "Communications Port" }, found);
            }
            finally
            {
                UiThread.Run(() => searchForm?.Hide());
            }
        }

        [Fact]
        public void OpenSearchWithDevicePropertyFindsTheDeviceByItsManufacturerAndHardwareIds()
        {
            DRSearchForDeviceForm searchForm = mainForm.Form.DRSearchForDeviceForm;
            try
            {
                mainForm.SelectInList(PciBus);
                ToolStripItem[] offered = UiThread.Run(() =>
                {
                    UiThread.OpenMenu(UiThread.Field<ContextMenuStrip>(mainForm.Form, "contextMenuStripDRDevicesMenu"));
                    return UiThread.Field<ToolStripMenuItem>(mainForm.Form, "drToolStripMenuItemClassOpenSearchWithDeviceProperty").DropDownItems.Cast<ToolStripItem>()
                        .Where(item => item.Name == "Device Manufacturer" || item.Name == "Device Hardware IDs").ToArray();
                });
                Assert.Equal(2, offered.Count(item => item.Enabled));
                string[] missed = offered.Select(item => UiThread.Run(() =>
                {
                    UiThread.Click(item);
                    searchForm = mainForm.Form.DRSearchForDeviceForm;
                    return UiThread.Field<DRDeviceSearchTabPageClass>(searchForm, "CurrentSelectedTab").FoundDevicesListView.Items.Cast<ListViewItem>()
                        .Any(found => ((DRDataStructures.DeviceInstanceObject)found.Tag).DeviceInstanceId == PciBus) ? null : item.Text;
                })).Where(text => text != null).ToArray();
                Assert.Empty(missed);
            }
            finally
            {
                UiThread.Run(() => searchForm?.Hide());
            }
        }

        [Fact]
        public void DeviceDetailsOpensTheDetailsWindowOfTheSelectedDevice()
        {
            mainForm.SelectInList(VgaAdapter);
            mainForm.Click("deviceDetailsToolStripMenuItem");

            DRDeviceDetailsForm details = null;
            Assert.True(UiThread.WaitFor(() => (details = Application.OpenForms.OfType<DRDeviceDetailsForm>().FirstOrDefault(form => form.Visible)) != null));
            try
            {
                string text = UiThread.Run(() => UiThread.FormText(details));
                Assert.Equal("Standard VGA Graphics Adapter", UiThread.Run(() => details.Text));
                Assert.Contains(VgaAdapter, text);
            }
            finally
            {
                UiThread.Run(() => details.Close());
            }
        }

        [Fact]
        public void RemoveSelectedAsksAndTheDeviceIsGoneFromTheViewAndTheMachine()
        {
            int dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;
            mainForm.SelectInList(Beep);

            mainForm.Click("buttonRemoveSelected");

            Assert.Contains(UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore), text => text.Contains("Do you really want to remove"));
            Assert.Contains("was successful!", mainForm.Log());
            Assert.DoesNotContain(Beep, mainForm.ListInstanceIds());
            Assert.Null(mainForm.Devices.Record(Beep));
        }

        [Fact]
        public void RemoveAllCheckedRemovesTheCheckedDevicesInTheBulkRemovalWindow()
        {
            UiThread.Run(() =>
            {
                mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDevicesList;
                foreach (ListViewItem item in mainForm.Form.drListViewDRAvailableDevicesList.Items)
                    item.Checked = item.SubItems["DEVICE_INSTANCE_ID"].Text == UsbInputDevice || item.SubItems["DEVICE_INSTANCE_ID"].Text == HidMouse;
            });

            string bulkWindowText = RemoveAllCheckedInTheBulkRemovalWindow();

            Assert.Contains("USB Input Device", bulkWindowText);
            Assert.Contains("HID-compliant mouse", bulkWindowText);
            string[] listed = mainForm.ListInstanceIds();
            Assert.DoesNotContain(UsbInputDevice, listed);
            Assert.DoesNotContain(HidMouse, listed);
            Assert.Null(mainForm.Devices.Record(UsbInputDevice));
            Assert.Null(mainForm.Devices.Record(HidMouse));
        }

        [Fact]
        public void RemoveAllCheckedRemovesTheCheckedDeviceNotOneWhoseIdItBegins()
        {
            const string longer = @"ROOT\DRTESTPREFIX\00001";
            const string shorter = @"ROOT\DRTESTPREFIX\0000";
            mainForm.Devices.Add("[Device]\nInstanceId=" + longer + "\nClass=System\nClassGuid={4d36e97d-e325-11ce-bfc1-08002be10318}\nDescription=A Prefix Test Device\n");
            mainForm.Devices.Add("[Device]\nInstanceId=" + shorter + "\nClass=System\nClassGuid={4d36e97d-e325-11ce-bfc1-08002be10318}\nDescription=B Prefix Test Device\n");
            mainForm.Click("buttonTriggerHWDetection");
            mainForm.Reload();
            UiThread.Run(() =>
            {
                mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDevicesList;
                foreach (ListViewItem item in mainForm.Form.drListViewDRAvailableDevicesList.Items)
                    item.Checked = item.SubItems["DEVICE_INSTANCE_ID"].Text == shorter;
            });

            RemoveAllCheckedInTheBulkRemovalWindow();

            Assert.Null(mainForm.Devices.Record(shorter));
            Assert.NotNull(mainForm.Devices.Record(longer));
            Assert.Contains(longer, mainForm.ListInstanceIds());
        }

        // Clicks Remove All Checked, starts the removal in the bulk removal window and closes it
        // when done; returns the window's text as first shown.
        private string RemoveAllCheckedInTheBulkRemovalWindow()
        {
            string bulkWindowText = null;
            UiThread.Answer = form =>
            {
                DRDevicesBulkRemovalForm bulkForm = form as DRDevicesBulkRemovalForm;
                if (bulkForm == null)
                    return UiThread.DefaultAnswer(form);
                if (bulkWindowText == null)
                {
                    bulkWindowText = UiThread.FormText(bulkForm);
                    UiThread.Click(UiThread.Field<Button>(bulkForm, "buttonRemoveAllDevices"));
                    return null;
                }
                // Finished when its Cancel button has become Close.
                return UiThread.Field<Button>(bulkForm, "buttonCancel").Text == "Close" ? DialogResult.Cancel : (DialogResult?)null;
            };
            try
            {
                mainForm.Click("buttonRemoveAllChecked");
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
            }
            return bulkWindowText;
        }

        [Fact]
        public void CtrlShiftDeleteOpensOnlyTheBulkRemovalNotAlsoRemoveSelected()
        {
            int dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;
            bool bulkShown = false;
            mainForm.SelectInList(VgaAdapter);
            UiThread.Run(() =>
            {
                foreach (ListViewItem item in mainForm.Form.drListViewDRAvailableDevicesList.Items)
                    item.Checked = item.SubItems["DEVICE_INSTANCE_ID"].Text == ComPort;
                mainForm.Form.AdjustDeviceViewDeletionControlStates();
            });
            UiThread.Answer = form =>
            {
                if (form is DRDevicesBulkRemovalForm) { bulkShown = true; return DialogResult.Cancel; }
                return UiThread.FormText(form).Contains("Do you really want to remove") ? DialogResult.No : UiThread.DefaultAnswer(form);
            };
            try
            {
                UiThread.Run(() => UiThread.KeyDown(mainForm.Form.drListViewDRAvailableDevicesList, Keys.Delete | Keys.Shift | Keys.Control));
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
                UiThread.Run(() => { foreach (ListViewItem item in mainForm.Form.drListViewDRAvailableDevicesList.Items) item.Checked = false; });
            }

            Assert.True(bulkShown);
            Assert.DoesNotContain(UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore), text => text.Contains("Do you really want to remove"));
            Assert.Contains(VgaAdapter, mainForm.ListInstanceIds());
        }

        [Fact]
        public void DisableEnableAndRestartChangeTheDeviceState()
        {
            mainForm.SelectInList(Keyboard);
            mainForm.Click("disableDeviceToolStripMenuItem");
            Assert.Contains("CM_PROB_DISABLED", mainForm.ListRow(Keyboard)["DEVICE_STATUS"]);
            Assert.Contains("Problem=0x16", mainForm.Devices.Record(Keyboard));

            mainForm.SelectInList(Keyboard);
            mainForm.Click("enableDeviceToolStripMenuItem");
            Assert.Equal("DEVICE_UP_AND_RUNNING", mainForm.ListRow(Keyboard)["DEVICE_STATUS"]);

            mainForm.SelectInList(Keyboard);
            mainForm.Click("restartSelectedDevicedrToolStripMenuItemClass");
            Assert.Contains("The Device has been restarted successfully", mainForm.Log());
            Assert.Equal("DEVICE_UP_AND_RUNNING", mainForm.ListRow(Keyboard)["DEVICE_STATUS"]);
        }

        [Fact]
        public void EjectTakesTheRemovableDeviceOutOfThePresentDevices()
        {
            // A device that is not removable vetoes the eject: that is reported as a failure.
            mainForm.SelectInList(Keyboard);
            int dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;
            mainForm.Click("tryEjectDeviceToolStripMenuItem");
            string vetoed = string.Join("\n", UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore));
            Assert.Contains("CR_REMOVE_VETOED", vetoed);
            Assert.DoesNotContain("ejected successfully", vetoed);

            mainForm.SelectInList(FlashDisk);

            mainForm.Click("tryEjectDeviceToolStripMenuItem");

            Assert.Contains("has been ejected successfully", mainForm.Log());
            Assert.DoesNotContain(FlashDisk, mainForm.ListInstanceIds());
            Assert.Contains("Present=no", mainForm.Devices.Record(FlashDisk));
        }

        [Fact]
        public void CopyPutsTheDevicePropertyOnTheClipboardAsText()
        {
            mainForm.SelectInList(Keyboard);
            string copied = UiThread.Run(() =>
            {
                UiThread.OpenMenu(UiThread.Field<ContextMenuStrip>(mainForm.Form, "contextMenuStripDRDevicesMenu"));
                UiThread.Click(UiThread.Field<ToolStripMenuItem>(mainForm.Form, "copyToolStripMenuItem").DropDownItems["Device Manufacturer"]);
                return Clipboard.GetText();
            });
            Assert.Equal("(Standard keyboards)", copied);
        }

        [Fact]
        public void TriggerHardwareDetectionFindsADeviceThatArrived()
        {
            const string arrived = @"ROOT\DRTESTARRIVED\0000";
            mainForm.Devices.Add("[Device]\nInstanceId=" + arrived + "\nClass=System\nClassGuid={4d36e97d-e325-11ce-bfc1-08002be10318}\nDescription=Arrived Test Device\n");
            mainForm.Reload();
            Assert.DoesNotContain(arrived, mainForm.ListInstanceIds());

            mainForm.Click("buttonTriggerHWDetection");
            Assert.Contains("Rescanning System Buses done", mainForm.Log());

            mainForm.Reload();
            Assert.Contains(arrived, mainForm.ListInstanceIds());
        }
    }
}
