using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>Tools &gt; User Tools: the tools of the configuration, loaded in the background as at start, open from the menu and run.</summary>
    [Collection(MainFormCollection.Name)]
    public class UserToolsTests
    {
        private readonly MainFormFixture mainForm;

        public UserToolsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void UserToolsMenuIsBuiltOnTheMenusThreadAndRunsTheTool()
        {
            string marker = Path.Combine(Path.GetTempPath(), "DeviceRemover.Tests.usertool." + Path.GetRandomFileName());
            XmlDocument saved = DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile;
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml("<DeviceRemoverConfiguration><ApplicationUserDefinedTools>" +
                "<Tool name=\"Touch Tool\" path=\"touch\" description=\"Makes a file\" parameters=\"" + marker + "\" /></ApplicationUserDefinedTools></DeviceRemoverConfiguration>");
            try
            {
                DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile = configuration;
                Thread loader = new Thread(mainForm.Form.BuildUserDefinedToolsMenuItems);
                loader.Start();
                Assert.True(loader.Join(60000));

                ToolStripItem tool = UiThread.Run(() =>
                {
                    ToolStripMenuItem userTools = mainForm.Form.userDefinedToolsdrToolStripMenuItemClass;
                    // The submenu belongs to the thread of the menu, so it opens there.
                    Assert.False(userTools.DropDown.InvokeRequired);
                    return userTools.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Touch Tool");
                });
                UiThread.Run(() => UiThread.Click(tool));

                for (int wait = 0; wait < 100 && !File.Exists(marker); wait++)
                    Thread.Sleep(100);
                Assert.True(File.Exists(marker));
            }
            finally
            {
                DRStaticData.DeviceRemoverConfiguration.XMLDApplicationConfigurationXmlFile = saved;
                File.Delete(marker);
            }
        }
    }
}
