using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using Microsoft.Win32;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The registry jobs of Tools > System on the stand-ins' registry (Mono's registry folder that the stubs build
    /// fills from the device set): the hive export, the PnP/Services Manager keys view, the device registry data
    /// details and the INF install section.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class RegistryToolsTests
    {
        private readonly MainFormFixture mainForm;

        public RegistryToolsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void HiveExportInBinaryStandardFormatSavesEachKeyOfTheHiveWithItsSubtree()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.HiveExport." + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                string text = File.ReadAllText(ExportHives(folder, "drRadioButtonClassRegistryStandard", "system.bin"), Encoding.Unicode);
                Assert.StartsWith("Windows Registry Editor Version 5.00", text);
                Assert.Contains(DisplayClassKey, text, StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void HiveExportInTextualModeHasRegeditExportTheHiveAndInRawModeCopiesTheWindowsFoldersHiveFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.HiveExport." + Path.GetRandomFileName());
            string ownKey = @"SOFTWARE\DeviceRemover Tests " + Path.GetFileName(folder);
            Directory.CreateDirectory(folder);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ownKey))
                key.SetValue("Owner", "hive export");
            try
            {
                Assert.Contains(@"[HKEY_LOCAL_MACHINE\" + ownKey + "]\r\n\"Owner\"=\"hive export\"",
                    File.ReadAllText(ExportHives(folder, "drRadioButtonClassWindowsRegistryEditorVersion5", "HKEY_LOCAL_MACHINE_*.reg"), Encoding.Unicode), StringComparison.OrdinalIgnoreCase);
                Assert.Contains(DisplayClassKey, File.ReadAllText(ExportHives(folder, "drRadioButtonClassBackupRawSystemRegistryFiles", "SYSTEM_*"), Encoding.Unicode), StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(ownKey, false);
                Directory.Delete(folder, true);
            }
        }

        private const string DisplayClassKey = @"[HKEY_LOCAL_MACHINE\system\currentcontrolset\control\class\{4d36e968-e325-11ce-bfc1-08002be10318}]" + "\r\n@=\"Display adapters\"\r\n\"Class\"=\"Display\"";

        /// <summary>
        /// Exports HKEY_LOCAL_MACHINE into the folder through the program's form in the mode of the radio button, and
        /// returns the exported file that matches the pattern once the export thread has finished.
        /// </summary>
        private string ExportHives(string folder, string modeRadioButton, string exportedFile)
        {
            Form export = null;
            UiThread.Answer = form =>
            {
                if (!(form is DRExportSystemRegistryHivesForm))
                    return UiThread.DefaultAnswer(form);
                if (export == null)
                {
                    export = form;
                    UiThread.Field<TextBox>(form, "drTextBoxClassExportFolderLocation").Text = folder;
                    UiThread.Field<RadioButton>(form, modeRadioButton).Checked = true;
                    UiThread.Field<ListView>(form, "drListViewClassAvailableRegistryHives").Items.Cast<ListViewItem>().Single(item => item.Text == "HKEY_LOCAL_MACHINE").Checked = true;
                    UiThread.Click(UiThread.Field<Button>(form, "buttonStartStopExport"));
                    return null;
                }
                // Closed once the export thread has finished.
                return UiThread.Field<bool>(form, "ExportIsRunning") || Directory.GetFiles(folder, exportedFile, SearchOption.AllDirectories).Length == 0 ? (DialogResult?)null : DialogResult.Cancel;
            };
            try
            {
                mainForm.Click("exportSystemRegistryHivesdrToolStripMenuItemClass");
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
            }
            return Directory.GetFiles(folder, exportedFile, SearchOption.AllDirectories).Single();
        }

        [Fact]
        public void InfExplorerInstallsASectionOfAnInfOfOneselfIntoTheRegistryAndTheWindowsFolder()
        {
            string vendor = "DeviceRemover Tests " + Path.GetRandomFileName();
            string folder = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.Inf." + Path.GetRandomFileName());
            string driverFile = Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "System32", "drivers", "drtest" + Path.GetFileNameWithoutExtension(folder) + ".sys");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "drtest.sys"), "driver");
            File.WriteAllText(Path.Combine(folder, "drtest.inf"), string.Join("\r\n",
                "[Version]", "Signature = \"$Windows NT$\"",
                "[DefaultInstall]", "AddReg = Tool.AddReg", "DelReg = Tool.DelReg", "CopyFiles = Tool.Files",
                "[Tool.AddReg]", "HKLM, \"SOFTWARE\\%Vendor%\\Tool\", \"Name\", 0, \"%Name%\"", "HKLM, \"SOFTWARE\\%Vendor%\\Tool\", \"Level\", 0x00010001, 0x2a",
                "[Tool.DelReg]", "HKLM, \"SOFTWARE\\%Vendor%\\Old\"",
                "[Tool.Files]", Path.GetFileName(driverFile) + ", drtest.sys",
                "[DestinationDirs]", "Tool.Files = 12",
                "[Strings]", "Vendor = \"" + vendor + "\"", "Name = \"My Tool, version 1\""));
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\" + vendor + @"\Old").Close();
            try
            {
                mainForm.Click("drToolStripMenuItemClassINIINFFileExplorer");
                DRINIINFFileExplorerClass explorer = UiThread.Run(() => UiThread.Field<DRINIINFFileExplorerClass>(mainForm.Form.DRIniInfFileExplorerForm, "driniinfFileExplorerClassSelectedInfIniFile"));
                UiThread.Run(() => explorer.INFINIFilePath = Path.Combine(folder, "drtest.inf"));
                Assert.True(UiThread.WaitFor(() => !explorer.InfIniFileIsLoading && explorer.InfIniFileSectionsCount > 0));
                UiThread.Run(() =>
                {
                    TreeView sections = UiThread.Field<TreeView>(explorer, "drTreeViewExClassInfSections");
                    sections.SelectedNode = sections.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "DefaultInstall");
                    UiThread.Click(UiThread.Field<ToolStripItem>(explorer, "drToolStripMenuItemClassTryInstallSection"));
                });

                using (RegistryKey tool = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + vendor + @"\Tool"))
                {
                    Assert.Equal("My Tool, version 1", tool.GetValue("Name"));
                    Assert.Equal(42, tool.GetValue("Level"));
                }
                Assert.Equal(new[] { "tool" }, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + vendor).GetSubKeyNames());
                Assert.Equal("driver", File.ReadAllText(driverFile));
            }
            finally
            {
                UiThread.Run(() => mainForm.Form.DRIniInfFileExplorerForm.Hide());
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\" + vendor, false);
                File.Delete(driverFile);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PnPManagerKeysViewListsTheEnumSubKeysAndASelectedDeviceKeyJumpsToTheDevice()
        {
            const string instanceId = @"PCI\VEN_1AF4&DEV_1000&SUBSYS_00011AF4&REV_00\3&267A616A&0&18";
            try
            {
                mainForm.Click("drToolStripMenuItemClassPnPAndServicesManagerKeys");
                DRPnPServicesManagerHardwareKeysForm keys = mainForm.Form.DRPnPServicesManagerHardwareKeys;
                DRRegistryKeyExplorerClass hardwareKeys = UiThread.Run(() => UiThread.Field<DRRegistryKeyExplorerClass>(keys, "drRegistryKeyExplorerClassPnPManagerHardwareRegistryKeys"));
                TreeView tree = UiThread.Run(() => UiThread.Field<TreeView>(hardwareKeys, "drTreeViewExClassRegistryKeyTreeNodes"));
                Assert.True(UiThread.WaitFor(() => !hardwareKeys.RegistryTreeIsCurrentlyBuilding && tree.Nodes.Count == 1));

                UiThread.Run(() =>
                {
                    Assert.Contains("pci", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text.ToLowerInvariant()));
                    UiThread.Field<CheckBox>(keys, "drCheckBoxClassSynchronizeSelectedObjectWithMainWindowView").Checked = true;
                    mainForm.Form.drTabControlDRDevicesListAndTree.SelectedTab = mainForm.Form.tabPageDevicesTree;
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text.ToLowerInvariant() == "pci")
                        .Nodes.Cast<TreeNode>().Single(node => node.Text.ToUpperInvariant() == @"VEN_1AF4&DEV_1000&SUBSYS_00011AF4&REV_00").Nodes[0];
                });

                Assert.Equal(instanceId, UiThread.Run(() => mainForm.Form.drTreeViewDRAvailableDevicesTree.SelectedNode.Name));
            }
            finally
            {
                UiThread.Run(() => mainForm.Form.DRPnPServicesManagerHardwareKeys?.Hide());
            }
        }

        [Fact]
        public void DeviceRegistryDataDetailsShowTheDriverKeyValuesAndTheHardwareKey()
        {
            mainForm.SelectInList(@"PCI\VEN_1234&DEV_1111&SUBSYS_11001AF4&REV_02\3&267A616A&0&10");
            mainForm.Click("deviceRegistryDataDetailsdrToolStripMenuItemClass");
            DRDeviceHardwareObjectRegistryInformationForm details = UiThread.Run(() => Application.OpenForms.OfType<DRDeviceHardwareObjectRegistryInformationForm>().Single());
            try
            {
                string[][] driverKey = UiThread.Run(() => UiThread.Field<TabControl>(details, "drTabControlClassDeviceOrDriverRegistryData").TabPages[0].Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()
                    .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToArray()).ToArray());
                Assert.Contains(new[] { "DriverDesc", "String", "Standard VGA Graphics Adapter" }, driverKey);

                DRRegistryKeyExplorerClass hardwareKey = UiThread.Run(() =>
                {
                    TabControl tabs = UiThread.Field<TabControl>(details, "drTabControlClassRegistryKeyNormalAndExtendedView");
                    tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Text == "Device Hardware Key");
                    return tabs.SelectedTab.Controls.OfType<DRRegistryKeyExplorerClass>().Single();
                });
                Assert.True(UiThread.WaitFor(() => UiThread.Field<ListView>(hardwareKey, "drListViewExClassSelectedKeyValues").Items.Count > 0));
                Assert.Contains("BasicDisplay", UiThread.Run(() => UiThread.Field<ListView>(hardwareKey, "drListViewExClassSelectedKeyValues").Items.Cast<ListViewItem>()
                    .Single(item => item.Text == "Service").SubItems[2].Text));

                // The extended view reads the driver key again; the form's own key (the one Export saves) stays open.
                UiThread.Run(() => UiThread.Field<TabControl>(details, "drTabControlClassRegistryKeyNormalAndExtendedView").SelectedIndex = 1);
                Assert.True(UiThread.WaitFor(() => UiThread.Field<ListView>(UiThread.Field<DRRegistryKeyExplorerClass>(details, "drRegistryKeyExplorerClassDeviceRegistryKeyDetails"), "drListViewExClassSelectedKeyValues").Items.Count > 0));
                Assert.Contains("DriverDesc", UiThread.Run(() => ((RegistryKey)UiThread.Field<TabControl>(details, "drTabControlClassDeviceOrDriverRegistryData").TabPages[0].Tag).GetValueNames()));
            }
            finally
            {
                UiThread.Run(() => details.Close());
            }
        }
    }
}
