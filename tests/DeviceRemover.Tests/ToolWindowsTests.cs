using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The tool windows, each opened from its menu item of the running main form and given its job. Where the
    /// job needs what this machine lacks (a network neighbourhood), its error path is tested.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class ToolWindowsTests
    {
        private readonly MainFormFixture mainForm;

        public ToolWindowsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void ControlsDisposedWithTheirWindowLeaveTheInternalEvent()
        {
            object[] left = UiThread.Run(() =>
            {
                Form window = new Form();
                DRToolStripClass toolStrip = new DRToolStripClass();
                DRStatusStripClass statusStrip = new DRStatusStripClass();
                object[] parts = { new DRTextBoxClass(), new DRRichTextBoxExClass(), new DRSplitContainerClass(), new DRTrackBarClass(),
                    new DRTreeViewExClass(), new DRUserControlClass(), toolStrip, statusStrip, new DRToolStripMenuItemClass(),
                    new DRToolStripDropDownButtonClass(), new DRToolStripSeparatorClass(), new DRToolStripTextBoxClass(),
                    new DRToolStripProgressBarClass(), new DRToolStripStatusLabelClass(), new DRToolStripButtonClass(),
                    new DRButtonClass(), new DRCheckBoxClass(), new DRRadioButtonClass(), new DRComboBoxClass(), new DRLabelClass(),
                    new DRGroupBoxClass(), new DRListViewClass(), new DRListViewExClass(), new DRProgressBarClass(), new DRPanelClass(),
                    new DRTabControlClass() };
                foreach (object part in parts)
                {
                    if (part is ToolStripStatusLabel || part is ToolStripProgressBar) statusStrip.Items.Add((ToolStripItem)part);
                    else if (part is ToolStripItem) toolStrip.Items.Add((ToolStripItem)part);
                    else window.Controls.Add((Control)part);
                }
                window.Dispose();
                Delegate internalEvent = (Delegate)typeof(DRStaticMethods.DeviceRemoverOperations)
                    .GetField("DeviceRemoverInternalEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                return internalEvent.GetInvocationList().Select(handler => handler.Target).Where(parts.Contains).ToArray();
            });
            Assert.Empty(left);
        }

        [Fact]
        public void ScratchPadSavesItsTextAndLoadsItBack()
        {
            string textFile = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.ScratchPad." + Path.GetRandomFileName() + ".txt");
            DRTextScratchPadForm scratchPad = mainForm.Form.DRQuickScratchPadForm;
            try
            {
                mainForm.Click("drToolStripMenuItemClassScratchPad");
                UiThread.Run(() =>
                {
                    Assert.True(scratchPad.Visible);
                    scratchPad.ScratchPadText = "PCI\\VEN_8086&DEV_100E\r\nÜbersicht: ä ö ü";
                    scratchPad.SaveTextFile_ThrowsException(textFile);
                    scratchPad.ScratchPadText = string.Empty;
                    scratchPad.LoadTextFile_ThrowsException(textFile);
                });

                Assert.Equal("PCI\\VEN_8086&DEV_100E\nÜbersicht: ä ö ü", UiThread.Run(() => scratchPad.ScratchPadText).Replace("\r\n", "\n"));
                Assert.Throws<FileNotFoundException>(() => UiThread.Run(() => scratchPad.LoadTextFile_ThrowsException(textFile + ".missing")));
            }
            finally
            {
                UiThread.Run(() => scratchPad.Hide());
                File.Delete(textFile);
            }
        }

        [Fact]
        public void DeviceIdsDatabasesExplorerShowsTheShippedPciAndUsbIdsAsATree()
        {
            DRDeviceIDsDatabasesExplorerForm explorer = mainForm.Form.DRPCIDatabasesExplorer;
            try
            {
                mainForm.Click("drToolStripMenuItemClassDeviceIDsDatabasesExplorer");

                TreeNode[] roots = UiThread.Run(() => UiThread.Field<TreeView>(explorer, "drTreeViewExClassDatabases").Nodes.Cast<TreeNode>().ToArray());
                Assert.Equal(2, roots.Length);
                TreeNode intel = UiThread.Run(() => roots[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "8086 - Intel Corporation"));
                TreeNode ethernet = UiThread.Run(() => intel.Nodes.Cast<TreeNode>().Single(node => node.Text.StartsWith("100e - ")));
                Assert.Equal(new[] { "8086 001e - PRO/1000 MT Desktop Adapter" }, UiThread.Run(() => ethernet.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray()));
                Assert.Contains("0781 - SanDisk Corp.", UiThread.Run(() => roots[1].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray()));
            }
            finally
            {
                UiThread.Run(() => explorer.Hide());
            }
        }

        [Fact]
        public void ExtraToolsEditorAddsAToolSavesItAndFindsItInTheDatabaseAndTheMenu()
        {
            string database = DRStaticData.DeviceRemoverConfiguration.ApplicationToolsDatabaseFile;
            byte[] databaseBefore = File.Exists(database) ? File.ReadAllBytes(database) : null;
            string menuText = "Test Tool " + Guid.NewGuid().ToString("N");
            try
            {
                mainForm.Click("drToolStripMenuItemClassEditApplicationExtraTools");
                DRApplicationExtraToolsEditorForm editor = mainForm.Form.DRAppToolsEdtorForm;
                UiThread.Run(() =>
                {
                    Assert.True(editor.Visible);
                    UiThread.Field<TextBox>(editor, "drTextBoxClassMenuText").Text = menuText;
                    UiThread.Field<TextBox>(editor, "drTextBoxClassExecutable").Text = "notepad.exe";
                    UiThread.Field<TextBox>(editor, "drTextBoxClassParameters").Text = "/A";
                    UiThread.Click(UiThread.Field<Button>(editor, "drButtonClassAdd"));
                    UiThread.Click(UiThread.Field<Button>(editor, "drButtonClassSave"));
                    editor.Hide();
                });

                // Shown again, the editor reads the database anew.
                mainForm.Click("drToolStripMenuItemClassEditApplicationExtraTools");
                string[][] listed = UiThread.Run(() => UiThread.Field<ListView>(editor, "drListViewExClassExtraTools").Items.Cast<ListViewItem>()
                    .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToArray()).ToArray());
                Assert.Contains(new[] { menuText, "notepad.exe", "/A" }, listed);
                Assert.Contains(menuText, UiThread.Run(() => mainForm.Form.drToolStripMenuItemClassApplicationExtraTools.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray()));
            }
            finally
            {
                UiThread.Run(() => mainForm.Form.DRAppToolsEdtorForm?.Hide());
                if (databaseBefore != null)
                    File.WriteAllBytes(database, databaseBefore);
                else
                    File.Delete(database);
                UiThread.Run(() => mainForm.Form.BuildApplicationExtraToolsMenuItems());
            }
        }

        [Fact]
        public void DevicePowerStatesListThePresentDevicesWorkingOrOff()
        {
            try
            {
                mainForm.Click("showDevicePowerStatesdrToolStripMenuItemClass");

                string[][] rows = UiThread.Run(() => UiThread.Field<ListView>(mainForm.Form.DRCurrentDevicesPowerStatesForm, "drListViewExClassDevicePowerStates").Items.Cast<ListViewItem>()
                    .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToArray()).ToArray());
                Assert.Contains(rows, row => row[0] == "PCI Bus" && row[1] == "D0 (Working)");
                Assert.Contains(rows, row => row[0] == "Communications Port (COM1)" && row[1] == "D3 (Off)");
                Assert.DoesNotContain(rows, row => row[3] == @"USB\VID_0781&PID_5567\4C530001240318110082");
            }
            finally
            {
                UiThread.Run(() => mainForm.Form.DRCurrentDevicesPowerStatesForm?.Hide());
            }
        }

        [Fact]
        public void DriveDirtyFlagWindowOffersTheDrivesOfTheSystemAndQueriesOne()
        {
            try
            {
                mainForm.Click("drToolStripMenuItemClassVolumeDirtyFlagOrReMounting");
                DRDriveOrVolumeDirtyFlagReMountForm dirtyFlagForm = mainForm.Form.DRDriveOrVolumeDirtyFlagForm;
                string[] driveAndResult = UiThread.Run(() =>
                {
                    // The list offers the drives of the system (GetLogicalDrives): the stand-in host's disk volume.
                    ComboBox drives = UiThread.Field<ComboBox>(dirtyFlagForm, "drComboBoxClassDrives");
                    Assert.Equal(new object[] { "E:" }, drives.Items.Cast<object>().ToArray());
                    UiThread.Click(UiThread.Field<Button>(dirtyFlagForm, "drButtonClassQueryDirtyFlag"));
                    return new[] { drives.Text, UiThread.Field<TextBox>(dirtyFlagForm, "drTextBoxClassResult").Text };
                });

                Assert.Contains("::The volume E: is ", driveAndResult[1]);
                Assert.Contains("The volume E: is ", mainForm.Log());
            }
            finally
            {
                UiThread.Run(() => mainForm.Form.DRDriveOrVolumeDirtyFlagForm?.Hide());
            }
        }

        [Fact]
        public void BrowseForComputersHandsThePickedComputerToTheRemoteDevicesWindow()
        {
            DRRemoteSystemDevicesForm remoteDevices = mainForm.Form.DRRemoteSystemDevicesInformationForm;
            string searchStatus = null;
            UiThread.Answer = form =>
            {
                if (!(form is DRBrowseForComputersForm))
                    return UiThread.DefaultAnswer(form);
                searchStatus = UiThread.Field<Label>(form, "drLabelClassSearchStatus").Text;
                if (searchStatus.Length == 0 || searchStatus.StartsWith("Searching"))
                    return null;
                UiThread.Field<TextBox>(form, "drTextBoxClassComputerName").Text = "  OTHERPC  ";
                UiThread.Click(UiThread.Field<Button>(form, "drButtonClassOK"));
                return null;
            };
            try
            {
                UiThread.Run(() => UiThread.Click(UiThread.Field<Button>(remoteDevices, "drButtonClassBrowseForComputer")));
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
            }

            Assert.Matches("^(Computers found: [0-9]+|Could not search the network. Reason: .+)$", searchStatus);
            Assert.Equal("OTHERPC", UiThread.Run(() => UiThread.Field<TextBox>(remoteDevices, "drTextBoxClassRemoteSystem").Text));
        }
    }
}
