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

        [Fact]
        public void LsrpShowsTheCreationTimeOfAPointWrittenWithAnOffset()
        {
            string file = System.Environment.GetEnvironmentVariable("DR_RESTORE_POINTS_FILE");
            string[] before = PowerRequestsTests.Lines("DR_RESTORE_POINTS_FILE");
            System.IO.File.AppendAllText(file, "900\t0\t100\t20240102030405.000000+060\tDR offset test point\n");
            try
            {
                System.DateTime expected = new System.DateTimeOffset(2024, 1, 2, 3, 4, 5, System.TimeSpan.FromHours(1)).LocalDateTime;
                Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("LSRP")));
                Assert.True(UiThread.WaitFor(() => UiThread.Field<Control>(mainForm.Form, "drRichTextBoxExDRMessages").Text
                    .Contains("System Restore Description: DR offset test point\r\nSystem Restore Created: " + expected)), mainForm.Log());
            }
            finally
            {
                System.IO.File.WriteAllLines(file, before);
            }
        }
    }
}
