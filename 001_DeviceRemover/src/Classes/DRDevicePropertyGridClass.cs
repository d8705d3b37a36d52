/*
 * Shows a selected object in a property grid and, under it, an RTF description pane that is
 * rebuilt whenever the grid selection changes. Setting SelectedObject feeds the grid and switches
 * the toolbar buttons on or off together. The copy menu items send the description box's text to
 * the clipboard through DRStaticMethods.ControlOperations.SetClipboardText and report any
 * exception in a warning box. Double buffering is chosen once, in the constructor, from the global
 * configuration.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    internal partial class DRDevicePropertyGridClass : DRUserControlClass
    {
        private Object selectedObject;
        private Object[] selectedObjects;

        /// <summary>
        /// The setter stores the value, hands it to the grid and then sets the three toolbar
        /// buttons from it. Each button copies the previous one's Enabled value, so all three
        /// always end up in the same state.
        /// </summary>
        internal Object SelectedObject {
            get { return selectedObject; }
            set
            {
                selectedObject = value;

                drPropertyGridClassSelectedDeviceObject.SelectedObject = selectedObject;
                // A non-null object enables all three buttons; null disables all three, and the
                // grid is still given the null.
                if (selectedObject != null)
                {
                    toolStripButtonCopyProperties.Enabled = true;
                    toolStripButtonCopySelectedText.Enabled = toolStripButtonCopyProperties.Enabled;
                    toolStripButtonSyncDevicesList.Enabled = toolStripButtonCopySelectedText.Enabled;
                }
                else
                {
                    toolStripButtonCopyProperties.Enabled = false;
                    toolStripButtonCopySelectedText.Enabled = toolStripButtonCopyProperties.Enabled;
                    toolStripButtonSyncDevicesList.Enabled = toolStripButtonCopySelectedText.Enabled;
                }
            } 
        }

        /// <summary>
        /// Unlike SelectedObject, this setter leaves the toolbar buttons and the selectedObject
        /// field unchanged. The grid shows the properties the array's objects share.
        /// </summary>
        internal Object[] SelectedObjects
        {
            get { return selectedObjects; }
            set
            {
                selectedObjects = value;
                drPropertyGridClassSelectedDeviceObject.SelectedObjects = selectedObjects;
            }
        }

        /// <summary>
        /// The configuration flag is read only here, so changing it later does not affect a control
        /// that already exists.
        /// </summary>
        public DRDevicePropertyGridClass()
        {
            InitializeComponent();

            // To Double Buffer the Properties as the Form
            // may consume large amounts of CPU doing the update "online":
            if (DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls)
            {
                // OptimizedDoubleBuffer paints into an off-screen buffer. AllPaintingInWmPaint
                // skips the separate background erase, which reduces flicker during frequent
                // updates.
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            }
        }

        private void toolStripButtonSyncDevicesList_Click(object sender, EventArgs e)
        {
            // Not used
        }

        private void toolStripButtonCopyProperties_Click(object sender, EventArgs e)
        {
            try
            {
                String propertiesText = "";
                foreach (PropertyTab o in
                    drPropertyGridClassSelectedDeviceObject.PropertyTabs)
                {
                    PropertyTab pt = (PropertyTab)o;
                }
                DRStaticMethods.ControlOperations.SetClipboardText(propertiesText,
                    TextDataFormat.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not copy Data to Clipboard. Reason:\n\n" + ex.Message,
                    DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void toolStripButtonCopySelectedText_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Text that is empty or only whitespace is not copied. Otherwise the full text is copied
        /// without trimming.
        /// </summary>
        private void copyAllDetaildrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (drRichTextBoxExClassPropertyDescription.Text.Trim().Length != 0)
                    DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassPropertyDescription.Text,
                                                         TextDataFormat.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not copy Data to Clipboard. Reason:\n\n" + ex.Message,
                    DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Only the highlighted part is copied, and an empty selection copies nothing.
        /// </summary>
        private void copySelectedDetaildrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (drRichTextBoxExClassPropertyDescription.SelectedText.Length != 0)
                    DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassPropertyDescription.SelectedText,
                                                         TextDataFormat.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not copy Data to Clipboard. Reason:\n\n" + ex.Message,
                    DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds an RTF document with the property name in bold, its description and a "Value:"
        /// line. \cf1 picks colour table entry 1 (red 0, green 128, blue 0), because the table's
        /// leading ";" is entry 0.
        /// </summary>
        private void drPropertyGridClassSelectedDeviceObject_SelectedGridItemChanged(object sender,
            SelectedGridItemChangedEventArgs e)
        {
            try
            {
                // A null value shows the placeholder "No Info available" instead of calling
                // ToString on it.
                if (e.NewSelection.Value != null)
                {
                    // Backslashes are escaped before braces so that the backslashes added for
                    // braces are not doubled again. For example, a{b}\c becomes a\{b\}\\c.
                    String propertyDescription = @"{\rtf1 " +
                                                 @"{\colortbl ;\red0\green128\blue0;\red0\green0\blue255;}" +
                                                 @"{\b " + e.NewSelection.PropertyDescriptor.Name + "} " +
                                                 @"\par \b0 " +
                                                 @"{" + e.NewSelection.PropertyDescriptor.Description + "}" +
                                                 @"\par " +
                                                 @"{\b Value: }" + @"\cf1\b0 " + e.NewSelection.Value.ToString().Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}") +
                                                 @" \b0 " +
                                                 @"\par" +
                                                 @"}";
                    drRichTextBoxExClassPropertyDescription.Rtf = propertyDescription;
                }
                else
                {
                    String propertyDescription = @"{\rtf1 " +
                                                 @"{\colortbl ;\red0\green128\blue0;\red0\green0\blue255;}" +
                                                 @"{\b " + e.NewSelection.PropertyDescriptor.Name + "} " +
                                                 @"\par \b0 " +
                                                 @"{" + e.NewSelection.PropertyDescriptor.Description + "}" +
                                                 @"\par " +
                                                 @"{\b Value: }" + @"\cf1\b0 " + "No Info available" + @" \b0 " +
                                                 @"\par" +
                                                 @"}";
                    drRichTextBoxExClassPropertyDescription.Rtf = propertyDescription;
                }
            }
            catch (Exception ex)
            {
                // The exception text goes to debug output. The name comes from the item's Label
                // when it has no PropertyDescriptor, and placeholders replace the description and
                // value.
                DRStaticMethods.DebuggingOperations.OutputDebugStringDebug(ex.ToString());
                String propertyDescription = @"{\rtf1 " +
                                             @"{\colortbl ;\red0\green128\blue0;\red0\green0\blue255;}" +
                                             @"{\b " + (e.NewSelection.PropertyDescriptor != null ? e.NewSelection.PropertyDescriptor.Name : e.NewSelection.Label) + "} " +
                                             @"\par \b0 " +
                                             @"{" + "No Info available" + "}" +
                                             @"\par " +
                                             @"{\b Value: }" + @"\cf1\b0 " + "No Info available" + @" \b0 " +
                                             @"\par" +
                                             @"}";
                drRichTextBoxExClassPropertyDescription.Rtf = propertyDescription;
            }
        }

        /// <summary>
        /// Like the description menu's "Copy all", this copies from the description box, not from
        /// the grid, and skips text that is only whitespace.
        /// </summary>
        private void copyAllGriddrToolStripMenuItemClass_Click(object sender, EventArgs e)
        {
            try
            {
                if (drRichTextBoxExClassPropertyDescription.Text.Trim().Length != 0)
                    DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassPropertyDescription.Text,
                                                         TextDataFormat.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not copy Data to Clipboard. Reason:\n\n" + ex.Message,
                    DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Also reads the description box's selection, not the grid, and copies nothing when that
        /// selection is empty.
        /// </summary>
        private void copySelectedGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (drRichTextBoxExClassPropertyDescription.SelectedText.Length != 0)
                    DRStaticMethods.ControlOperations.SetClipboardText(drRichTextBoxExClassPropertyDescription.SelectedText,
                                                         TextDataFormat.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not copy Data to Clipboard. Reason:\n\n" + ex.Message,
                    DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void drToolStripClassReadOnlyPropertyOptions_ItemClicked(object sender,
            ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// Convert.ToBoolean(int) is true for any nonzero length, so each item is enabled only when
        /// there is text or a selection. This check uses the untrimmed length, so whitespace-only
        /// text enables "Copy all" even though that handler then copies nothing. Exceptions are
        /// swallowed so the menu still opens.
        /// </summary>
        private void drContextMenuStripClassPropertyDescription_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                copyAllDetaildrToolStripMenuItemClass.Enabled = Convert.ToBoolean(drRichTextBoxExClassPropertyDescription.Text.Length);
                copySelectedDetaildrToolStripMenuItemClass.Enabled = Convert.ToBoolean(drRichTextBoxExClassPropertyDescription.SelectedText.Length);
            }
            catch (Exception)
            {
            }
        }
    }
}
