using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Editor of the application extra tools database: lists the tools, adds, changes and removes
    /// them, and saves the list back to the database, after which the main form's Extra Tools menu
    /// is built again. The database is read each time the window is shown. The window is created
    /// once by the main form and hidden when closed.
    /// </summary>
    internal sealed partial class DRApplicationExtraToolsEditorForm : DRBaseForm
    {
        private readonly DRMainForm drMainForm;
        private List<DRDataStructures.ApplicationExtraTool> extraTools = new List<DRDataStructures.ApplicationExtraTool>();

        public DRApplicationExtraToolsEditorForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();

            Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Application Extra Tools Editor ...";
        }

        /// <summary>
        /// Reads the tools from the database (created empty when it does not exist yet) and lists
        /// them. Throws when the database cannot be read.
        /// </summary>
        internal void LoadExtraToolsDatabase_ThrowsException()
        {
            Exception databaseError = null;
            string databaseFile = DRStaticData.DeviceRemoverConfiguration.ApplicationToolsDatabaseFile;
            List<DRDataStructures.ApplicationExtraTool> loadedTools;

            if (!File.Exists(databaseFile) &&
                !DRStaticMethods.DeviceRemoverOperations.ApplicationExtraToolsDatabase.CreateApplicationExtraToolsDatabase(databaseFile, ref databaseError))
            {
                throw databaseError;
            }

            if (!DRStaticMethods.DeviceRemoverOperations.ApplicationExtraToolsDatabase.LoadApplicationExtraToolsFromDatabase(databaseFile, out loadedTools, ref databaseError))
            {
                throw databaseError;
            }

            extraTools = loadedTools;
            FillExtraToolsList();
        }

        /// <summary>
        /// Writes the tools to the database and builds the main form's Extra Tools menu again.
        /// Throws when the database cannot be written.
        /// </summary>
        internal void SaveExtraToolsDatabase_ThrowsException()
        {
            Exception databaseError = null;

            if (!DRStaticMethods.DeviceRemoverOperations.ApplicationExtraToolsDatabase.SaveApplicationExtraToolsFromDatabase(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsDatabaseFile, extraTools, ref databaseError))
            {
                throw databaseError;
            }

            drMainForm.BuildApplicationExtraToolsMenuItems();
        }

        /// <summary>
        /// Adds a tool with a new id. The file version is read from the executable when it exists.
        /// </summary>
        internal void AddExtraTool(string menuText, string executable, string parameters, string description, string comments)
        {
            DRDataStructures.ApplicationExtraTool extraTool = new DRDataStructures.ApplicationExtraTool();

            extraTool.ToolGuid = Guid.NewGuid();
            extraTool.ToolGuidString = extraTool.ToolGuid.ToString();
            SetExtraToolValues(extraTool, menuText, executable, parameters, description, comments);

            extraTools.Add(extraTool);
            FillExtraToolsList();
        }

        private static void SetExtraToolValues(DRDataStructures.ApplicationExtraTool extraTool, string menuText, string executable, string parameters, string description, string comments)
        {
            extraTool.ToolMenuText = menuText;
            extraTool.ToolExecutable = executable;
            extraTool.ToolExecutableParameters = parameters;
            extraTool.ToolDescription = description;
            extraTool.ToolComments = comments;
            extraTool.ToolFileVersion = File.Exists(executable) ? FileVersionInfo.GetVersionInfo(executable).FileVersion : string.Empty;
        }

        private void FillExtraToolsList()
        {
            drListViewExClassExtraTools.BeginUpdate();

            try
            {
                drListViewExClassExtraTools.Items.Clear();

                foreach (DRDataStructures.ApplicationExtraTool extraTool in extraTools)
                {
                    ListViewItem toolItem = drListViewExClassExtraTools.Items.Add(extraTool.ToolMenuText);
                    toolItem.SubItems.Add(extraTool.ToolExecutable);
                    toolItem.SubItems.Add(extraTool.ToolExecutableParameters);
                    toolItem.Tag = extraTool;
                }
            }
            finally
            {
                drListViewExClassExtraTools.EndUpdate();
            }
        }

        private DRDataStructures.ApplicationExtraTool SelectedExtraTool
        {
            get
            {
                if (drListViewExClassExtraTools.SelectedItems.Count == 0)
                {
                    return null;
                }

                return drListViewExClassExtraTools.SelectedItems[0].Tag as DRDataStructures.ApplicationExtraTool;
            }
        }

        private bool ValidateToolFields()
        {
            if ((drTextBoxClassMenuText.Text.Trim().Length == 0) || (drTextBoxClassExecutable.Text.Trim().Length == 0))
            {
                DRMessageBoxClass.Show(this, "Please enter at least the menu text and the executable of the tool.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private void drListViewExClassExtraTools_SelectedIndexChanged(object sender, EventArgs e)
        {
            DRDataStructures.ApplicationExtraTool extraTool = SelectedExtraTool;

            drButtonClassUpdate.Enabled = (extraTool != null);
            drButtonClassRemove.Enabled = (extraTool != null);

            if (extraTool != null)
            {
                drTextBoxClassMenuText.Text = extraTool.ToolMenuText;
                drTextBoxClassExecutable.Text = extraTool.ToolExecutable;
                drTextBoxClassParameters.Text = extraTool.ToolExecutableParameters;
                drTextBoxClassDescription.Text = extraTool.ToolDescription;
                drTextBoxClassComments.Text = extraTool.ToolComments;
            }
        }

        private void drButtonClassBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialogExecutable.ShowDialog(this) != DialogResult.Cancel)
            {
                drTextBoxClassExecutable.Text = openFileDialogExecutable.FileName;
            }
        }

        private void drButtonClassAdd_Click(object sender, EventArgs e)
        {
            if (ValidateToolFields())
            {
                AddExtraTool(drTextBoxClassMenuText.Text.Trim(), drTextBoxClassExecutable.Text.Trim(), drTextBoxClassParameters.Text.Trim(),
                    drTextBoxClassDescription.Text.Trim(), drTextBoxClassComments.Text.Trim());
            }
        }

        private void drButtonClassUpdate_Click(object sender, EventArgs e)
        {
            DRDataStructures.ApplicationExtraTool extraTool = SelectedExtraTool;

            if ((extraTool != null) && ValidateToolFields())
            {
                SetExtraToolValues(extraTool, drTextBoxClassMenuText.Text.Trim(), drTextBoxClassExecutable.Text.Trim(), drTextBoxClassParameters.Text.Trim(),
                    drTextBoxClassDescription.Text.Trim(), drTextBoxClassComments.Text.Trim());
                FillExtraToolsList();
            }
        }

        private void drButtonClassRemove_Click(object sender, EventArgs e)
        {
            DRDataStructures.ApplicationExtraTool extraTool = SelectedExtraTool;

            if (extraTool != null)
            {
                extraTools.Remove(extraTool);
                FillExtraToolsList();
            }
        }

        private void drButtonClassSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveExtraToolsDatabase_ThrowsException();
                drMainForm.WriteMessageLog("The Application Extra Tools database has been saved (" + extraTools.Count.ToString() + " tools).");
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing only hides the window; unsaved changes are dropped when it is shown again.
        /// </summary>
        private void DRApplicationExtraToolsEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void DRApplicationExtraToolsEditorForm_VisibleChanged(object sender, EventArgs e)
        {
            drMainForm.drToolStripMenuItemClassEditApplicationExtraTools.Checked = Visible;

            if (Visible)
            {
                try
                {
                    LoadExtraToolsDatabase_ThrowsException();
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
                }
            }
        }
    }
}
