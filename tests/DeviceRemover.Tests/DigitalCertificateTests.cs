using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// Tools > System > Advanced DR Tools > Show Digital Certificate from file: the signer's certificate of a signed file
    /// goes to Windows' certificate dialog; a file without one is reported.
    /// </summary>
    [Collection(MainFormCollection.Name)]
    public class DigitalCertificateTests
    {
        private readonly MainFormFixture mainForm;

        public DigitalCertificateTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void ShowDigitalCertificateShowsASignedFilesCertificateAndTellsOfAFileWithoutOne()
        {
            string unsignedFile = Path.GetTempFileName();
            File.WriteAllText(unsignedFile, "no signature here");
            try
            {
                // xunit's assert library carries an Authenticode signature; a text file carries none.
                Assert.Empty(ShowCertificateOf(typeof(Assert).Assembly.Location));
                Assert.Contains(ShowCertificateOf(unsignedFile), text => text.Contains("does possibly not contain a X509 Digital Certificate"));
            }
            finally
            {
                UiThread.Answer = UiThread.DefaultAnswer;
                File.Delete(unsignedFile);
            }
        }

        /// <summary>Runs the menu item on the file, picked in the file dialog; the messages that it could not show one.</summary>
        private string[] ShowCertificateOf(string file)
        {
            return mainForm.DialogsAfterPicking("showFileDigitalCertificatedrToolStripMenuItemClass", file).Where(text => text.Contains("Could not display the Certificate")).ToArray();
        }
    }
}
