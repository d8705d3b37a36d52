using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>The program's start: the main form, made as Main makes it, builds its devices view.</summary>
    [Collection(MainFormCollection.Name)]
    public class MainFormStartTests
    {
        private readonly MainFormFixture mainForm;

        public MainFormStartTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void MainFormStartsWithoutErrorAndShowsThePresentDevicesOfTheStandInsInListAndTree()
        {
            Assert.Empty(mainForm.StartupErrors);
            Assert.True(UiThread.Run(() => mainForm.Form.Visible));

            // The sample's present devices, with their setup class, as the stand-ins report them.
            var sampleDevices = Regex.Matches(File.ReadAllText(mainForm.SampleDevicesFile).Replace("\r\n", "\n"), @"\[Device\]\n(?<lines>(?:[^\[\n#][^\n]*\n?)*)")
                .Cast<Match>()
                .Select(record => record.Groups["lines"].Value)
                .Where(lines => !lines.Contains("\nPresent=no"))
                .Select(lines => new
                {
                    InstanceId = Regex.Match(lines, @"^InstanceId=(.*)$", RegexOptions.Multiline).Groups[1].Value.Trim(),
                    ClassName = Regex.Match(lines, @"^Class=(.*)$", RegexOptions.Multiline).Groups[1].Value.Trim()
                }).ToList();
            Assert.NotEmpty(sampleDevices);

            Assert.Equal(sampleDevices.Select(device => device.InstanceId).OrderBy(id => id), mainForm.StartupListInstanceIds.OrderBy(id => id));
            foreach (var device in sampleDevices)
                Assert.Contains(device.InstanceId, mainForm.StartupTreeClasses[device.ClassName]);
        }
    }
}
