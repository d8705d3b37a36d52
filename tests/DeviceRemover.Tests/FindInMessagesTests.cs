using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DeviceRemover.Tests
{
    /// <summary>Find in Messages: Find Next selects each match of the message log in turn; a miss is reported and selects nothing.</summary>
    [Collection(MainFormCollection.Name)]
    public class FindInMessagesTests
    {
        private readonly MainFormFixture mainForm;

        public FindInMessagesTests(MainFormFixture mainForm)
        {
            this.mainForm = mainForm;
        }

        [Fact]
        public void FindNextSelectsEachMatchAndAMissSelectsNothing()
        {
            string token = "find me " + Guid.NewGuid().ToString("N");
            int dialogsBefore = UiThread.Snapshot(UiThread.ShownDialogs).Length;
            UiThread.Run(() =>
            {
                mainForm.Form.WriteMessageLog(token);
                mainForm.Form.WriteMessageLog(token);
                TextBoxBase messages = UiThread.Field<TextBoxBase>(mainForm.Form, "drRichTextBoxExDRMessages");
                UiThread.Click(UiThread.Field<ToolStripItem>(mainForm.Form, "drToolStripMenuItemClassFindInDRMessages"));
                Form findForm = UiThread.Field<Form>(messages, "findTextForm");
                Control textToFind = UiThread.Field<Control>(findForm, "drTextBoxClassTextToFind");
                Action findNext = () => UiThread.Click(UiThread.Field<Control>(findForm, "drButtonClassFindNext"));
                try
                {
                    int first = messages.Text.IndexOf(token, StringComparison.Ordinal);
                    textToFind.Text = token;
                    findNext();
                    Assert.Equal(Tuple.Create(first, token), Tuple.Create(messages.SelectionStart, messages.SelectedText));
                    UiThread.OpenMenu(UiThread.Field<ContextMenuStrip>(mainForm.Form, "contextMenuStripDRMessages"));
                    Assert.True(UiThread.Field<ToolStripItem>(mainForm.Form, "toolStripMenuItemCopySelected").Enabled);

                    findNext();
                    int second = messages.Text.IndexOf(token, first + token.Length, StringComparison.Ordinal);
                    Assert.Equal(Tuple.Create(second, token), Tuple.Create(messages.SelectionStart, messages.SelectedText));

                    textToFind.Text = token.ToUpperInvariant() + "x";
                    findNext();
                    // The miss's message box is logged, which puts the caret at the end of the log.
                    Assert.Equal(0, messages.SelectionLength);
                }
                finally
                {
                    UiThread.Click(UiThread.Field<Control>(findForm, "drButtonClassCancel"));
                }
            });
            Assert.Contains(UiThread.Snapshot(UiThread.ShownDialogs).Skip(dialogsBefore), text => text.Contains("Could not find anything more"));
        }
    }
}
