using System.Linq;
using DeviceRemover.Globals;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>The start's library step on a later start: the helper library that the first start extracted is found and read.</summary>
    [Collection(MainFormCollection.Name)]
    public class HelperLibraryStartTests
    {
        private readonly MainFormFixture mainForm;

        public HelperLibraryStartTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void LaterStartFindsTheExtractedHelperLibraryAndLogsItsVersionWithoutErrorReport()
        {
            // The fixture's start was the first one: it extracted devremlib.dll into the Libraries folder.
            int errorsBefore = UiThread.Snapshot(UiThread.ErrorReports).Length;
            UiThread.Run(() => DRStaticMethods.DeviceRemoverOperations.LoadAndInitializeDeviceRemoverLibraries());

            Assert.Empty(UiThread.Snapshot(UiThread.ErrorReports).Skip(errorsBefore));
            Assert.Contains("Device Remover Helper Library is available. Version: 1.0.0.0", mainForm.Log());
        }
    }
}
