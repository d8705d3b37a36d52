using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DeviceRemover.Forms;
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
            Form export = null;
            UiThread.Answer = form =>
            {
                if (!(form is DRExportSystemRegistryHivesForm))
                    return UiThread.DefaultAnswer(form);
                if (export == null)
                {
                    export = form;
                    UiThread.Field<TextBox>(form, "drTextBoxClassExportFolderLocation").Text = folder;
                    UiThread.Field<RadioButton>(form, "drRadioButtonClassRegistryStandard").Checked = true;
                    UiThread.Field<ListView>(form, "drListViewClassAvailableRegistryHives").Items.Cast<ListViewItem>().Single(item => item.Text == "HKEY_LOCAL_MACHINE").Checked = true;
                    UiThread.Click(UiThread.Field<Button>(form, "buttonStartStopExport"));
                    return null;
                }
                // Closed once the export thread has finished.
                return UiThread.Field<bool>(form, "ExportIsRunning") || Directory.GetFiles(folder, "*.bin", SearchOption.AllDirectories).Length == 0 ? (DialogResult?)null : DialogResult.Cancel;
            };
            try
            {
                mainForm.Click("exportSystemRegistryHivesdrToolStripMenuItemClass");

                string saved = Directory.GetFiles(folder, "system.bin", SearchOption.AllDirectories).Single();
                string text = File.ReadAllText(saved, Encoding.Unicode);
                Assert.StartsWith("Windows Registry Editor Version 5.00", text);
                Assert.Contains(@"[HKEY_LOCAL_MACHINE\system\currentcontrolset\control\class\{4d36e968-e325-11ce-bfc1-08002be10318}]" + "\r\n@=\"Display adapters\"\r\n\"Class\"=\"Display\"", text, StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
                Directory.Delete(folder, true);
            }
        }
    }
}
