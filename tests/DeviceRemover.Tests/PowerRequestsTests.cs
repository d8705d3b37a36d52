using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Tools &gt; System &gt; Windows Shutdown: the machine's power requests are recorded by the stand-ins, never carried out.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class PowerRequestsTests
    {
        private readonly MainFormFixture mainForm;

        public PowerRequestsTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        /// <summary>The lines of the file that the environment variable names (a stand-in's record); none before its first entry.</summary>
        internal static string[] Lines(string variable)
        {
            string path = Environment.GetEnvironmentVariable(variable);
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        [Fact]
        public void HibernateIsOfferedAndItsRequestIsRecorded()
        {
            Assert.True(UiThread.Run(() => UiThread.Field<ToolStripItem>(mainForm.Form, "hibernateToolStripMenuItem").Available));
            int before = Lines("DR_POWER_REQUESTS_FILE").Length;

            mainForm.Click("hibernateToolStripMenuItem");

            Assert.Contains("Hibernation System Status: True. Success ...", mainForm.Log());
            Assert.Contains("SetSuspendState Hibernate", Lines("DR_POWER_REQUESTS_FILE").Skip(before).Single());
        }
    }
}
