using System.Linq;
using Xunit;
using DeviceRemoverCommands = DeviceRemover.Globals.DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The command parser behind the command box, the tray and the command shell: keywords without case and
    /// with any blanks, arguments in their own case without quotes, and no run for an unknown command or a
    /// missing argument.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class CommandParserTests
    {
        private readonly MainFormFixture mainForm;

        public CommandParserTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void KeywordsIgnoreCaseAndBlanksAndArgumentsKeepTheirCase()
        {
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("  cLs  ")));
            Assert.DoesNotContain("Application Startup finished at: ", mainForm.Log());

            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("wHeReIs    \"No Such File.DRTest\"")));
            Assert.Contains("Location of \"No Such File.DRTest\": ", mainForm.Log());
        }

        [Fact]
        public void UnknownCommandsAndMissingArgumentsAreRefused()
        {
            string logBefore = LogWithoutDeviceChanges();

            foreach (string command in new[] { null, "", "   ", "NOSUCHCOMMAND", "print all", "WHEREIS", "EXEC ", "DEVICE", "LOAD LIBRARY", "SYSMON MAYBE", "PRIVDLG SOMETIMES" })
                Assert.False(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString(command)), "\"" + command + "\"");

            Assert.Equal(logBefore, LogWithoutDeviceChanges());
        }

        [Fact]
        public void CommandLineParametersAreListedFromTheBundledList()
        {
            Assert.True(UiThread.Run(() => DeviceRemoverCommands.ExecuteCommandString("LCMDP")));
            Assert.Contains("Parameter: /STARTINTRAY", mainForm.Log());
            Assert.DoesNotContain("Failed to get Device Remover Command Line Parameters", mainForm.Log());
        }

        /// <summary>
        /// The message log without the two lines of each device change (its event record and "WM_DEVICECHANGE arrived ... detail:",
        /// both naming its DBT_ event), which arrive whenever an earlier test's change is broadcast.
        /// </summary>
        private string LogWithoutDeviceChanges()
        {
            return string.Join("\n", mainForm.Log().Split('\n').Where(line => !line.Contains("DBT_")));
        }
    }
}
