using System.Linq;
using System.Windows.Forms;
using DeviceRemover.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>Translate Windows Error Codes: an NTSTATUS from ntdll's message table, a message of a library picked by name, and input that is no number.</summary>
    [Collection(MainFormCollection.Name)]
    public class ErrorCodeTests
    {
        private readonly MainFormFixture mainForm;

        public ErrorCodeTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        private static string Translate(DRTranslateErrorCodeForm form, string input, string radioButton)
        {
            UiThread.Field<Control>(form, "textBoxErrorCode").Text = input;
            UiThread.Field<RadioButton>(form, radioButton).Checked = true;
            UiThread.Click(UiThread.Field<Control>(form, "buttonTranslate"));
            return UiThread.Field<Control>(form, "drRichTextBoxExClassTranslatedErrorMessage").Text;
        }

        [Fact]
        public void TranslatesNtStatusAndLibraryMessagesAndRefusesLetters()
        {
            UiThread.Run(() =>
            {
                using (DRTranslateErrorCodeForm form = new DRTranslateErrorCodeForm(mainForm.Form))
                {
                    UiThread.Field<CheckBox>(form, "inputIsHexValuedrCheckBoxClass").Checked = true;
                    Assert.StartsWith("{Access Denied}", Translate(form, "C0000022", "radioButtonNTSTATUSToWin32"));
                    UiThread.Field<Control>(form, "drTextBoxClassFileName").Text = "ntdll.dll";
                    Assert.Equal("Object Name not found.", Translate(form, "C0000034", "drRadioButtonClassTranslateFromExecutableOrLibrary").Trim());
                    Translate(form, "zz", "radioButtonNTSTATUSToWin32");
                }
            });
            Assert.Contains("does not\nseem to be a number!", UiThread.Snapshot(UiThread.ShownDialogs).Last());
        }
    }
}
