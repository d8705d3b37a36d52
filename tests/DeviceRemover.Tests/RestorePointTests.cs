using System.Linq;
using System.Windows.Forms;
using Xunit;
using DeviceRemoverCommands = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The restore point commands: a restore point that CSRP creates (the srclient stand-in records it) is listed by LSRP
    /// (WMI's SystemRestore class).
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class RestorePointTests
    {
        private readonly MainFormFixture mainForm;

        public RestorePointTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void CsrpCreatesARestorePointThatLsrpLists()
        {
            int before = PowerRequestsTests.Lines("DR_RESTORE_POINTS_FILE").Length, dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("CSRP")));
            // As the user, who acknowledges the success message before the next command.
            Assert.True(UiThread.WaitFor(() => UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore).Any(text => text.Contains("The System Restore Point named"))), mainForm.Log());
            string description = PowerRequestsTests.Lines("DR_RESTORE_POINTS_FILE").Skip(before).Single().Split('\t')[4];

            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("LSRP")));
            Assert.True(UiThread.WaitFor(() => UiThread.Field<Control>(mainForm.Form, "drRichTextBoxExDRMessages").Text.Contains("System Restore Description: " + description)),
                mainForm.Log());
        }
    }
}
