using System.Windows.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>Debug &gt; Show Application Performance Data: the statistics of the process and the Compact Heap command.</summary>
    [Collection(MainFormCollection.Name)]
    public class PerformanceDataTests
    {
        private readonly MainFormFixture mainForm;

        public PerformanceDataTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void StatisticsFillTheirRowsAndCompactHeapValidatesEveryHeap()
        {
            mainForm.Click("showApplicationPerformanceDataToolStripMenuItem");
            try
            {
                Form form = UiThread.Run(() => (Form)mainForm.Form.DRAppPerfDataForm);
                ListView statistics = UiThread.Run(() => (ListView)UiThread.Field<Classes.DRApplicationPerformanceStatisticsClass>(form, "myAppPerfStats").ListViewObject);
                // The rows after one that cannot be read keep their first "0".
                Assert.True(UiThread.WaitFor(() => statistics.Items["Working_Set_Size"].SubItems[1].Text != "0", 30));
                Assert.NotEqual("0", UiThread.Run(() => statistics.Items["USER_Objects_Count"].SubItems[1].Text));

                // The 'm' key on the commands tab.
                string output = UiThread.Run(() =>
                {
                    UiThread.KeyDown(form, Keys.M);
                    return UiThread.Field<Control>(form, "drRichTextBoxExClassAppPerfOptAndData").Text;
                });
                Assert.Contains("Clearing Working Set: True", output);
                Assert.Contains("Total Process Heaps Handles found: ", output);
                Assert.Contains("Is Heap valid: True", output);
                Assert.Contains("Flushing Instruction Cache to Update Memory Changes: True", output);
                Assert.DoesNotContain("Exception", output);
            }
            finally
            {
                UiThread.Run(() => mainForm.Form.DRAppPerfDataForm.Hide());
            }
        }
    }
}
