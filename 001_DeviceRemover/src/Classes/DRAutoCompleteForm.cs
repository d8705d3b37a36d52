using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Media;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Timers;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;
using DeviceRemover;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly",
        MessageId = "Rtf", Justification = "No reason, just because.")]
    internal sealed partial class DRAutoCompleteForm : DRBaseForm
    {
        private Control sourceControl;
        private DRRichTextBoxExClass sourceRTFControl;
        private DRTextBoxClass sourceTextBox;
        private DRBaseForm sourceControlParentForm;
        private List<string> autoCompleteList;
        /// <summary>
        /// Auto complete auto search has performed and found known commands.
        /// Otherwise passthrough command to tab or
        /// trigger auto complete and display items of found
        /// </summary>
        public bool LastCommandHandled { get; set; }

        public DRListBoxClass AutoCompleteList
        {
            get { return drListBoxClassAutoCompleteWords; }
        }

        #region Constructors & Destructors

        /// <summary>
        /// DRAutoCompleteForm control for internal rich text box
        /// </summary>
        /// <param name="control">DRRichTextBoxExClass control</param>
        /// <param name="sourceAutoControlList">List of words to auto complete</param>
        public DRAutoCompleteForm(Control control, List<string> sourceAutoControlList)
        {
            InitializeComponent();

            // The control must already sit on a DRBaseForm, since the parent form is dereferenced
            // right below without a null check.
            sourceControl = control;
            autoCompleteList = sourceAutoControlList;
            // get the height of the control so when this auto complete is used
            // as a popup it is the same size
            Height = sourceControl.Height;

            // A control not yet placed on a form, or placed on a form of another type, gives null
            // here and the next line throws.
            sourceControlParentForm = sourceControl.FindForm() as DRBaseForm;

            // Tab arrives through the parent's command-key hook instead of KeyDown, so this is the
            // only way to see it.
            sourceControlParentForm.ProcessCmdKeyPressed += sourceControlParentForm_ProcessCmdKeyPressed;
            // set up custom events so if parent control moves
            // then the position of auto complete form is moved as well
            // if the width, height, visibility, or location of parent control form changes
            // then hide auto complete form 
            sourceControlParentForm.Move += sourceControlParentForm_Move;
            sourceControlParentForm.VisibleChanged += sourceControlParentForm_VisibleChanged;
            sourceControlParentForm.SizeChanged += sourceControlParentForm_SizeChanged;
            sourceControlParentForm.KeyDown += sourceControlParentForm_KeyDown;

            // monitor the textChanged so we can insert the
            // right address when leaving address bar
            sourceControl.Leave += sourceControl_Leave;
            sourceControl.TextChanged += sourceControl_TextChanged;

            // At most one of the two typed references is set; when neither matches, list
            // selections are never written back to the control.
            if (sourceControl is DRRichTextBoxExClass)
            {
                sourceRTFControl = sourceControl as DRRichTextBoxExClass;
            }

            if (sourceControl is DRTextBoxClass)
            {
                sourceTextBox = sourceControl as DRTextBoxClass;
            }
        }
        #endregion

        #region sourceControlParentForm events related to DRAddressForm

        private bool sourceControlParentForm_ProcessCmdKeyPressed(ref Message msg, Keys keyData)
        {
            // Returning true consumes Tab only while the popup is shown; otherwise the parent form
            // keeps normal focus movement.
            if ((keyData == (Keys.Tab)))
            {
                // dont let main form get the tab keys if address control has the focus
                if (Visible)
                {
                    AutoComplete_KeyDown(sourceControl, new KeyEventArgs(keyData));
                    return true;
                }
            }

            return false;
        }

        private void sourceControlParentForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // dont let main form get the escape key if auto control has focus
                if (Visible)
                {
                    // hide this form
                    Hide();
                }
            }
        }

        /// <summary>
        /// Event when text control starts editing
        /// </summary>
        /// <param name="sender">Control sending event</param>
        /// <param name="e">EventArgs</param>
        private void sourceControl_TextChanged(object sender, EventArgs e)
        {
            Autocomplete_TextChanged(sender, e);
        }
        /// <summary>
        /// Event when focus leaves the control
        /// </summary>
        /// <param name="sender">Control sending event</param>
        /// <param name="e">EventArgs</param>
        private void sourceControl_Leave(object sender,
            EventArgs e)
        {
            // Leaving the field always closes the popup, so a list click that takes focus first
            // may hide it before the click handler runs.
            if (Visible)
            {
                Visible = false;
            }
        }

        /// <summary>
        /// Event to hide auto complete when parent control is size changed
        /// Dont want the position of DRAutoCompleteForm to not
        /// be in right related position of parent control
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void sourceControlParentForm_SizeChanged(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Event to hide this control when parent control is hidden
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void sourceControlParentForm_VisibleChanged(object sender, EventArgs e)
        {
            // The form is repositioned even when it was just hidden, so it appears in the right
            // place next time it is shown.
            if (!sourceControlParentForm.Visible && Visible)
            {
                Visible = false;
            }

            // move the auto complete control as well
            SetAutoCompleteFormPosition();
        }

        private void sourceControlParentForm_Move(object sender, EventArgs e)
        {
            // move the auto complete control always
            SetAutoCompleteFormPosition();
        }
        #endregion DRAddressForm events

        private void SetAutoCompleteFormPosition()
        {
            // This overload fails when the source control is neither a DRTextBoxClass nor a
            // DRRichTextBoxExClass, because the caret lookup below is skipped.
            Location = SetAutoCompleteFormPosition(sourceControl);
        }
        #region AutoComplete2
        public void Autocomplete_TextChanged(object sender, EventArgs e)
        {
            // compare the list of words against the current word
            if (BinaryDataOperations.GenericStringList.ContainsStartsWithItem(autoCompleteList, sourceControl.Text.Trim())
                && (sourceControl.Text.Trim().Length > 0))
            {
                string searchUserInput = sourceControl.Text;
                Point p = new Point(0, 0);
                if (sourceTextBox != null)
                {
                    p = SetAutoCompleteFormPosition(sourceTextBox);
                }
                else if (sourceRTFControl != null)
                {
                    p = SetAutoCompleteFormPosition(sourceRTFControl);
                }

                Location = p;

                // BeginUpdate and EndUpdate keep the list from repainting once per added item.
                drListBoxClassAutoCompleteWords.BeginUpdate();
                drListBoxClassAutoCompleteWords.Items.Clear();

                drListBoxClassAutoCompleteWords.Items.AddRange(
                    BinaryDataOperations.GenericStringList.GetAllItemsStartingWith(autoCompleteList, searchUserInput));

                drListBoxClassAutoCompleteWords.EndUpdate();

                // hide this form if no items
                if (drListBoxClassAutoCompleteWords.Items.Count == 0)
                {
                    Hide();
                    return;
                }

                // show auto complete form if not visible
                if (!Visible)
                {
                    // Showing with the parent as owner keeps the popup above the parent and hides
                    // it when the parent is minimized.
                    Show(sourceControlParentForm);
                }
            }
            else
            {
                // hide auto complete if no items found of this pattern
                if (Visible)
                {
                    Hide();
                }
            }
            // always put back focus to the control that send this event
            sourceControlParentForm.Focus();
        }

        /// <summary>
        /// Set this control position to the match direction
        /// of where the autocomplete auto search index is on
        /// the user input address bar
        /// </summary>
        /// <param name="textControl">Control that has the value we want to match</param>
        /// <returns></returns>
        public Point SetAutoCompleteFormPosition(Control textControl)
        {
            Point autoCompleteFormPosition = new Point();
            Point currentAddressControlMiddle = new Point();

            if (textControl != null)
            {
                if (textControl is DRTextBoxClass)
                {
                    // Uses the last character's position, so the popup follows the end of the
                    // text. With empty text the index is -1.
                    currentAddressControlMiddle = sourceTextBox.GetPositionFromCharIndex(
                        sourceTextBox.Text.Length - 1);// window will overlap the control by 1 width
                }
                else if (textControl is DRRichTextBoxExClass)
                {
                    currentAddressControlMiddle = sourceRTFControl.GetPositionFromCharIndex(
                        sourceRTFControl.Text.Length - 1);// window will overlap the control by 1 width
                }
            }

            // calculate the width of the address control then subtract that from the location of the current character
            // position character to include text characters that are custom indent for diacratics
            Size address = TextRenderer.MeasureText(textControl.Text, textControl.Font);

            // The X offset subtracts the gap between the parent form's width and the control's
            // width. Example: a form 800 wide, a control 600 wide, at X 10 with the caret at 150
            // gives 10 + 150 - 200 = -40 in client space before the screen conversion.
            autoCompleteFormPosition = textControl.PointToScreen(
                new Point((textControl.Location.X + currentAddressControlMiddle.X)
                    - (sourceControlParentForm.Width - textControl.Width),
                    (textControl.Location.Y + currentAddressControlMiddle.Y) + address.Height));

            return autoCompleteFormPosition;
        }

        public void AutoComplete_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPress event does not receive movement keyboard events but KeyDown does
            DRRTFClassAutoCompleteForm_KeyDown(sender, e);
        }

        public void AutoComplete_KeyPress(object sender, KeyPressEventArgs e)
        {
            DRRTFClassAutoCompleteForm_KeyPress(sender, e);
        }

        /// <summary>
        /// Key press for autocomplete used by the main form address bar. To allow the user
        /// to scroll this control using keyboard
        /// Some messages are not sent with key press so those cant be handled by key press event
        /// for example, arrow keys dont receive keypress event, backspace dont as well.
        /// It must be the .NET framework that handles differently. So, we check for keydown for specific messages as well.
        /// </summary>
        /// <param name="sender">Object - source of a command</param>
        /// <param name="e">KeyEventArgs</param>
        private void DRRTFClassAutoCompleteForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Records whether the popup was open so the caller can tell if Tab or Return went to
            // completion rather than normal handling.
            LastCommandHandled = Visible;
            // if the count is zero then hide this control form
            if (drListBoxClassAutoCompleteWords.Items.Count > 0)
            {
                if (e.KeyCode == Keys.Up)
                {
                    // show previous item
                    if (drListBoxClassAutoCompleteWords.SelectedIndex >= 1)
                    {
                        drListBoxClassAutoCompleteWords.SelectedIndex -= 1;
                    }
                    else
                    {
                        // wrap around and go to the last item
                        drListBoxClassAutoCompleteWords.SelectedIndex = drListBoxClassAutoCompleteWords.Items.Count - 1;
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    // show next item
                    if (drListBoxClassAutoCompleteWords.SelectedIndex <= drListBoxClassAutoCompleteWords.Items.Count - 2)
                    {
                        drListBoxClassAutoCompleteWords.SelectedIndex += 1;
                    }
                    else
                    {
                        // wrap around and go back to the first item
                        drListBoxClassAutoCompleteWords.SelectedIndex = 0;
                    }
                }
                else if (e.KeyCode == Keys.Space)
                {
                }
                else if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {// set the source rich text box control
                    if (Visible)
                    {
                        // A single selection is written back in full, replacing what was typed
                        // rather than appending.
                        if (drListBoxClassAutoCompleteWords.SelectedItems.Count == 1)
                        {
                            if (sourceRTFControl != null)
                            {
                                sourceRTFControl.Text = drListBoxClassAutoCompleteWords.Text;
                                // set caret position to end of line
                                sourceRTFControl.Select(sourceRTFControl.Text.Length, 0);
                            }

                            if (sourceTextBox != null)
                            {
                                sourceTextBox.Text = drListBoxClassAutoCompleteWords.Text;
                                // set caret position to end of line
                                sourceTextBox.Select(sourceTextBox.Text.Length, 0);
                            }
                        }
                        else if (drListBoxClassAutoCompleteWords.SelectedItems.Count == 0 && drListBoxClassAutoCompleteWords.Items.Count == 1)
                        {// only set the value if no items selected and only one found
                            if (sourceRTFControl != null)
                            {
                                sourceRTFControl.Text = drListBoxClassAutoCompleteWords.Items[0].ToString();
                                // set caret position to end of line
                                sourceRTFControl.Select(sourceRTFControl.Text.Length, 0);
                            }

                            if (sourceTextBox != null)
                            {
                                sourceTextBox.Text = drListBoxClassAutoCompleteWords.Items[0].ToString();
                                // set caret position to end of line
                                sourceTextBox.Select(sourceTextBox.Text.Length, 0);
                            }
                        }
                        else if (drListBoxClassAutoCompleteWords.SelectedItems.Count == 0 && drListBoxClassAutoCompleteWords.Items.Count > 1)
                        {// set the first item by default
                            // With several matches and none picked, the first Return or Tab only
                            // selects an item and leaves the popup open; a second press is needed
                            // to accept it.
                            drListBoxClassAutoCompleteWords.SelectedIndex = 0;
                            sourceControl.Focus();
                            return;
                        }
                        Hide();
                    }
                }
            }
            // put the focus again back on the control that sent this event
            sourceControl.Focus();
        }

        private void DRRTFClassAutoCompleteForm_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void drListBoxClassAutoCompleteWords_Click(object sender, EventArgs e)
        {
            // set the source rtf control
            if (sourceRTFControl != null)
            {
                sourceRTFControl.Text = drListBoxClassAutoCompleteWords.Text;
                sourceRTFControl.Select(sourceRTFControl.Text.Length, 0);
                // set caret position to end of line
                Hide();
            }

            // set textbox control
            if (sourceTextBox != null)
            {
                sourceTextBox.Text = drListBoxClassAutoCompleteWords.Text;
                sourceTextBox.Select(sourceTextBox.Text.Length, 0);
                Hide();
            }
        }

        #endregion AutoComplete2

        #region Form Control Size Save/Restore
        private void DRAutoCompleteForm_Load(object sender, EventArgs e)
        {
            // Loading restores the saved size and closing stores it, so the size the user set by
            // dragging the grip is remembered across runs.
            GetSetAutoCompleteFormInitialSize(true);
        }
        private void DRAutoCompleteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            GetSetAutoCompleteFormInitialSize(false);
        }

        /// <summary>
        /// Restore the size of the control from registry or save it to registry.
        /// </summary>
        /// <param name="getInitialSize">true to restore the size, false to save it</param>
        private void GetSetAutoCompleteFormInitialSize(bool getInitialSize)
        {
            try
            {
                if (getInitialSize)
                {
                    // control width and height
                    int width = (int)DeviceRemoverOperations.GetRegistrySetting(
                        @"Controls\AutoCompleteControl", "Width", 300);
                    int height = (int)DeviceRemoverOperations.GetRegistrySetting(
                        @"Controls\AutoCompleteControl", "Height", 90);
                    Size = new Size(width, height);
                }
                else
                {
                    // Stored as DWORD so the int cast on reading matches the stored type.
                    DeviceRemoverOperations.SetRegistrySetting(
                        @"Controls\AutoCompleteControl", "Width", Size.Width, RegistryValueKind.DWord);
                    DeviceRemoverOperations.SetRegistrySetting(
                        @"Controls\AutoCompleteControl", "Height", Size.Height, RegistryValueKind.DWord);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
