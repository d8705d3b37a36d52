/*
 * A find dialog that gathers a search string, match options and a direction, and hands them to
 * subscribers through events instead of searching itself. Callers choose the visible option
 * controls with FindUIFlags, seed options with FindFlags and seed the text with FindTextString;
 * each of these setters calls SetFormAndSearchFlags to re-apply visibility and write the text back
 * into the box. Find Next, or Enter in the text box, raises FindTextClick with the box text,
 * whether Down is checked, and the current FindFlags, while Cancel raises CancelClick.
 * ShowFindTextForm centres the form over its owner and shows it modelessly.
 */
using DeviceRemover.Globals;
using System;
using System.Windows.Forms;

namespace DeviceRemover.Forms
{
    internal sealed partial class DRFindTextForm : Classes.DRBaseForm
    {
        /// <summary>
        /// Raised by Find Next; searchDown comes from the Down radio button, not from the
        /// DRFT_DIRECTION bit in findFlags.
        /// </summary>
        public delegate void FindTextClickDelegate(
            DRFindTextForm findTextForm,
            string textToFind,
            bool searchDown,
            FindTextFlags findFlags);

        public delegate void CancelClickDelegate(DRFindTextForm findTextForm);

        [FlagsAttribute()]
        public enum FindTextFlags
        {
            DRFT_NOFLAGS = 0,
            DRFT_CASE_SENSETIVE = 1 << 1,
            DRFT_WHOLE_WORD = 1 << 2,
            DRFT_DIRECTION = 1 << 3,
        }

        /// <summary>
        /// Each bit here controls whether one option control is visible, so with DRFT_NOFLAGS only
        /// the text box and buttons show.
        /// </summary>
        public enum FindTextUIFlags
        {
            DRFT_NOFLAGS = 0,
            DRFT_CASE_SENSETIVE = 1 << 1,
            DRFT_WHOLE_WORD = 1 << 2,
            DRFT_DIRECTION = 1 << 3,
        }

        /// <summary>
        /// The check box handlers update this one bit at a time, leaving the other bits as they
        /// were.
        /// </summary>
        private FindTextFlags findFlags = FindTextFlags.DRFT_NOFLAGS;
        public FindTextFlags FindFlags
        {
            get { return findFlags; }
            set { findFlags = value; SetFormAndSearchFlags(); }
        }

        private FindTextUIFlags findUIFlags = FindTextUIFlags.DRFT_NOFLAGS;
        public FindTextUIFlags FindUIFlags
        {
            get { return findUIFlags; }
            set { findUIFlags = value; SetFormAndSearchFlags(); }
        }

        /// <summary>
        /// When true, FormClosing turns user close requests into Hide, so the instance can be shown
        /// again.
        /// </summary>
        public bool HideFormOnClose { get; set; }

        private string findTextString = string.Empty;
        public string FindTextString 
        {
            get { return findTextString; }
            set { findTextString = value; SetFormAndSearchFlags(); }
        }

        public event CancelClickDelegate CancelClick;
        /// <summary>
        /// Passes straight through to the text box's own auto-complete source, so no copy is kept
        /// on the form.
        /// </summary>
        public AutoCompleteSource SearchBoxAutoCompleteSource
        {
            get
            {
                return this.drTextBoxClassTextToFind.AutoCompleteSource;
            }
            set
            {
                this.drTextBoxClassTextToFind.AutoCompleteSource = value;
            }
        }
        public event FindTextClickDelegate FindTextClick;

        public DRFindTextForm()
        {
            InitializeComponent();
        }

        private void drButtonClassCancel_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing; the handler does not close or hide the
            // form itself.
            if (CancelClick != null)
            {
                CancelClick(this);
            }
        }

        private void drButtonClassFindNext_Click(object sender, EventArgs e)
        {
            if (FindTextClick != null)
            {
                FindTextClick(
                    this,
                    this.drTextBoxClassTextToFind.Text,
                    this.drRadioButtonClassDown.Checked,
                    this.FindFlags);
            }
        }

        /// <summary>
        /// Only visibility and text are applied; the check boxes' Checked states are left
        /// unchanged. For example, FindUIFlags = DRFT_CASE_SENSETIVE | DRFT_DIRECTION (2 | 8 = 10)
        /// shows Match case and Direction and hides Match whole word only.
        /// </summary>
        private void SetFormAndSearchFlags()
        {
            this.drCheckBoxClassMatchCase.Visible =
                DRStaticMethods.BinaryDataOperations.IsFlagSet(
                    this.FindUIFlags,
                    FindTextUIFlags.DRFT_CASE_SENSETIVE);

            this.drCheckBoxClassMatchWholeWordOnly.Visible =
                DRStaticMethods.BinaryDataOperations.IsFlagSet(
                    this.FindUIFlags,
                    FindTextUIFlags.DRFT_WHOLE_WORD);

            this.drGroupBoxClassDirection.Visible =
                DRStaticMethods.BinaryDataOperations.IsFlagSet(
                    this.FindUIFlags,
                    FindTextUIFlags.DRFT_DIRECTION);

            this.drTextBoxClassTextToFind.Text = this.FindTextString;
        }

        public void ShowFindTextForm()
        {
            if (this.Owner != null)
            {
                // Centres on the owner, e.g. owner at (100, 50) sized 800x600 and form 360x90
                // gives X = 100 + (400 - 180) = 320 and Y = 50 + (300 - 45) = 305. Without an
                // owner the current Location is kept.
                this.Location =
                    new System.Drawing.Point(
                        this.Owner.Location.X + (this.Owner.Width / 2 - this.Width / 2),
                        this.Owner.Location.Y + (this.Owner.Height / 2 - this.Height / 2));
            }
            this.Show();
        }

        private void DRFindTextForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.HideFormOnClose &&
                (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None))
            {
                // Cancels user close requests, so the instance and its
                // settings survive for the next ShowFindTextForm.
                e.Cancel = true;
                this.Hide();
            }
        }

        private void drTextBoxClassTextToFind_TextChanged(object sender, EventArgs e)
        {
            this.FindTextString = this.drTextBoxClassTextToFind.Text;
        }

        private void drTextBoxClassTextToFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is routed to Find Next, and marking it handled keeps the key from reaching the
            // text box.
            if(e.KeyChar==(char)Keys.Enter)
            {
                this.drButtonClassFindNext.PerformClick();
                e.Handled = true;
            }
        }

        private void drCheckBoxClassMatchWholeWordOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.drCheckBoxClassMatchWholeWordOnly.Checked)
            {
                this.FindFlags = this.FindFlags |
                    FindTextFlags.DRFT_WHOLE_WORD;
            }
            else
            {
                this.FindFlags = this.FindFlags &
                    ~FindTextFlags.DRFT_WHOLE_WORD;
            }
        }

        private void drCheckBoxClassMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            if (this.drCheckBoxClassMatchCase.Checked)
            {
                this.FindFlags = this.FindFlags |
                    FindTextFlags.DRFT_CASE_SENSETIVE;
            }
            else
            {
                this.FindFlags = this.FindFlags &
                    ~FindTextFlags.DRFT_CASE_SENSETIVE;
            }
        }

        private void DRFindTextForm_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                // Escape goes through Close, so the FormClosing rules decide whether the form
                // hides or closes.
                this.Close();
            }
        }
    }
}
