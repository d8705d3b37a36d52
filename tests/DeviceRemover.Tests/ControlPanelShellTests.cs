using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The Control Panel menu, listed at start through the shell namespace: the applets of the stand-in Windows
    /// folder by their own names, built on the menu's thread.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class ControlPanelShellTests
    {
        private readonly MainFormFixture mainForm;

        public ControlPanelShellTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void ControlPanelMenuListsTheWindowsFolderAppletsThroughTheShell()
        {
            ToolStripMenuItem menu = UiThread.Field<ToolStripMenuItem>(mainForm.Form, "windowsControlPanelApplicationsToolStripMenuItem");
            Assert.True(UiThread.WaitFor(() => menu.DropDownItems.Count == 2, 60));
            UiThread.Run(() =>
            {
                Assert.EndsWith("(Control Panel)", menu.Text);
                Assert.Equal(new[] { "Add Hardware", "Programs and Features" }, menu.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
                // A drop-down made on the loader thread would take its window events there, after it has ended.
                Assert.False(menu.DropDown.InvokeRequired);
            });
        }
    }
}
