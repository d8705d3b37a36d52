using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Quick text scratch pad: a text area to type or paste into, which can be loaded from and
    /// saved to a text file. The window is created once by the main form and hidden when closed,
    /// so its text stays while the application runs.
    /// </summary>
    internal sealed partial class DRTextScratchPadForm : DRBaseForm
    {
        private readonly DRMainForm drMainForm;

        public DRTextScratchPadForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Quick Text Scratch Pad ...";
        }

        /// <summary>
        /// The text of the scratch pad.
        /// </summary>
        internal string ScratchPadText
        {
            get { return drRichTextBoxExClassScratchPad.Text; }
            set { drRichTextBoxExClassScratchPad.Text = value; }
        }

        /// <summary>
        /// Replaces the text with the content of a text file; the file's byte order mark decides
        /// its encoding (UTF-8 without one). Throws when the file cannot be read.
        /// </summary>
        internal void LoadTextFile_ThrowsException(string textFileName)
        {
            ScratchPadText = File.ReadAllText(textFileName);
        }

        /// <summary>
        /// Saves the text as a UTF-8 text file. Throws when the file cannot be written.
        /// </summary>
        internal void SaveTextFile_ThrowsException(string textFileName)
        {
            File.WriteAllText(textFileName, ScratchPadText, Encoding.UTF8);
        }

        private void drToolStripMenuItemClassOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialogScratchPad.ShowDialog(this) != DialogResult.Cancel)
                {
                    LoadTextFile_ThrowsException(openFileDialogScratchPad.FileName);
                    saveFileDialogScratchPad.FileName = openFileDialogScratchPad.FileName;
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drToolStripMenuItemClassSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveFileDialogScratchPad.ShowDialog(this) != DialogResult.Cancel)
                {
                    SaveTextFile_ThrowsException(saveFileDialogScratchPad.FileName);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drToolStripMenuItemClassHide_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing only hides the window, so the text is kept; it closes for real when the
        /// application or Windows ends.
        /// </summary>
        private void DRTextScratchPadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void DRTextScratchPadForm_VisibleChanged(object sender, EventArgs e)
        {
            drMainForm.drToolStripMenuItemClassScratchPad.Checked = Visible;
        }
    }
}
