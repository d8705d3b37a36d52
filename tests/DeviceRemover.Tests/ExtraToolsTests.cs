using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>Tools &gt; Extra Tools &gt; Reload Extra Tools: the menu is built again from the tools database.</summary>
    [Collection(MainFormCollection.Name)]
    public class ExtraToolsTests
    {
        private readonly MainFormFixture mainForm;

        public ExtraToolsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void ReloadKeepsOneMenuItemPerTool()
        {
            string database = DRStaticData.DeviceRemoverConfiguration.ApplicationToolsDatabaseFile;
            string saved = File.Exists(database) ? File.ReadAllText(database) : null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(database));
                File.WriteAllText(database, "<?xml version=\"1.0\"?><applicationtools>" +
                    "<tool id=\"" + Guid.NewGuid() + "\"><menutext>Listing Tool</menutext><executable>ls</executable></tool>" +
                    "<tool id=\"" + Guid.NewGuid() + "\"><menutext>Date Tool</menutext><executable>date</executable></tool></applicationtools>");

                mainForm.Click("drToolStripMenuItemClassReloadApplicationExtraTools");
                mainForm.Click("drToolStripMenuItemClassReloadApplicationExtraTools");

                string[] items = UiThread.Run(() => mainForm.Form.drToolStripMenuItemClassApplicationExtraTools.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray());
                Assert.Equal(1, items.Count(text => text == "Listing Tool"));
                Assert.Equal(1, items.Count(text => text == "Date Tool"));
            }
            finally
            {
                if (saved != null) File.WriteAllText(database, saved); else File.Delete(database);
                mainForm.Click("drToolStripMenuItemClassReloadApplicationExtraTools");
            }
        }
    }
}
