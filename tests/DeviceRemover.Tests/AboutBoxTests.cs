using System;
using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Help > About Device Remover: the enabled privileges of the process token and the user context, filled
    /// although Mono cannot list the user's groups.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class AboutBoxTests
    {
        private readonly MainFormFixture mainForm;

        public AboutBoxTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void AboutBoxListsTheTokensPrivilegesAndTheUser()
        {
            DRAboutBoxForm about = UiThread.Run(() => new DRAboutBoxForm(mainForm.Form));
            try
            {
                string[] privileges = UiThread.Run(() => UiThread.Field<ListView>(about, "drListViewExClassEnabledTokenPrivileges").Items
                    .Cast<ListViewItem>().Select(item => item.Text + ": " + item.SubItems[1].Text).ToArray());
                Assert.Contains("SeChangeNotifyPrivilege: Bypass traverse checking", privileges);
                Assert.Equal(Environment.UserName, UiThread.Run(() => UiThread.Field<Control>(about, "textBoxUserContext").Text));
            }
            finally
            {
                UiThread.Run(() => about.Dispose());
            }
        }
    }
}
