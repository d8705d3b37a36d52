using System;
using System.IO;
using System.Windows.Forms;
using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// The class instantiates a form to display an INI / INF file's Layout and Properties.
    /// </summary>
    internal sealed partial class DRIniInfFileExplorerForm : DRBaseForm
    {
        #region Form Constructors

        /// <summary>
        /// The method constructs a form to display an INI / INF file Layout and Information.
        /// </summary>
        /// <param name="drmainForm">The Main Form from which the method was invoked.</param>
        public DRIniInfFileExplorerForm(DRMainForm drmainForm)
        {
            // Store the Main Form Reference.
            this.drMainForm = drmainForm;
            
            // Required method for Designer support - do not modify the contents of this method with the code editor.
            InitializeComponent();

            // Allow the Form to Complete its Initializations, then Handle Startup Data.
            InitializeStartupData();
        }
        
        #endregion Form Constructors
        
        #region Form Startup Methods

        /// <summary>
        /// The method initializes any data that is required by the main form on start-up.
        /// </summary>
        private void InitializeStartupData()
        {
            // Since the Form is Allocated, safe to Read Parent Properties.
            this.Text = (DeviceRemover.Globals.DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - INI / INF file Explorer ...");

            /* Display Help Message to user. */

            this.driniinfFileExplorerClassSelectedInfIniFile.RichTextBoxINFINIFileContent.Text = "Please select a INI / INF file to load ...";

            // Adjust Open File Dialog Title.
            this.openFileDialogINIINFFile.Title = this.driniinfFileExplorerClassSelectedInfIniFile.RichTextBoxINFINIFileContent.Text;

            /* End of ... Display Help Message to User. */

            /* Set Initial Views Gracefully */

            this.openFileDialogINIINFFile.InitialDirectory = DeviceRemover.Globals.DRStaticData.WindowsEnvironment.WindowsInfDirectory;

            // Runs the same handler as a user click, so the form starts in the state that one
            // click on the Pin Form to Parent item gives. drMainForm is already set at this point.
            this.drToolStripMenuItemClassPinFormToParent.PerformClick();
        }
        
        #endregion Form Startup Methods

        #region DRINIINFFileExplorerForm Class Methods and Events

        #region Form Event Handlers

        /// <summary>
        /// Runs on every show and hide. It keeps the main form's menu check mark equal to this
        /// form's visibility, and it copies TopMost from the main form, overriding any earlier
        /// toggle from the Topmost menu item.
        /// </summary>
        private void DRINIINFFileExplorerForm_VisibleChanged(object sender, EventArgs e)
        {
            // Update Menu State for Tracking Purposes.
            this.drMainForm.drToolStripMenuItemClassINIINFFileExplorer.Checked = this.Visible;

            // Update TopMost Property, if Required.
            this.TopMost = this.drMainForm.TopMost;
        }

        /// <summary>
        /// Only owner closing, Windows shutdown, Application.Exit and Task Manager let the form
        /// close. Every other reason, including the user's close box, is cancelled and the form is
        /// hidden instead, so the same instance can be shown again.
        /// </summary>
        private void DRINIINFFileExplorerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Check to see if closing the form.
            if ((e.CloseReason != CloseReason.FormOwnerClosing) && (e.CloseReason != CloseReason.WindowsShutDown) && (e.CloseReason != CloseReason.ApplicationExitCall) && (e.CloseReason != CloseReason.TaskManagerClosing))
            {
                // Cancel Form Closing due to User Request, so the User may Re-Open it when requried.
                e.Cancel = true;
                // Hiding raises VisibleChanged, which clears the check mark on the main form's
                // menu item.
                this.Hide();
            }
        }
        #endregion Form Event Handlers

        #region Control Event Handlers

        /// <summary>
        /// Close passes through FormClosing, which turns a user close into a hide.
        /// </summary>
        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            // Close the Form to Complete its Operations in other Cases.
            Close();
        }

        /// <summary>
        /// Ctrl+O goes through the button so both entry points share one code path.
        /// </summary>
        private void drToolStripMenuItemClassOpenINIINFFile_Click(object sender, EventArgs e)
        {
            this.drButtonClassOpenINIINFFile.PerformClick();
        }

        /// <summary>
        /// Same path as the Hide button, so Ctrl+W also only hides.
        /// </summary>
        private void drToolStripMenuItemClassCloseWindow_Click(object sender, EventArgs e)
        {
            // Close the Form to Complete its Operations in other Cases.
            Close();
        }

        private void drButtonClassOpenINIINFFile_Click(object sender, EventArgs e)
        {
            this.OpenINIINFFile();
        }
        
        #endregion Control Event Handlers

        #region Private Methods
        
        /// <summary>
        /// The method handles the details of opening an INI / INF file for display.
        /// </summary>
        private void OpenINIINFFile()
        {
            // Any failure, including a bad path or the explorer control failing to load, clears
            // the property grid and shows the message in the content box. The path box may still
            // show the loading text afterwards.
            try
            {
                // Any result other than Cancel is taken as a chosen file.
                if (this.openFileDialogINIINFFile.ShowDialog() != DialogResult.Cancel)
                {
                    /* Use the file selected in the dialog. */
                    string szlocalInfIniFilePath = this.openFileDialogINIINFFile.FileName;

                    /* Extract the file name from the selected path. */
                    string szlocalInfIniFilePathName = Path.GetFileName(szlocalInfIniFilePath);

                    // Placeholder shown while loading. It is replaced by the path only when
                    // loading succeeds.
                    this.drTextBoxClassSelectedINIINFFilePath.Text = "Loading File, please wait ...";

                    /* Initialize and Display INI / INF File Properties. */
                    FileInfo infOrInfLocalFileInfo = new FileInfo(szlocalInfIniFilePath);
                    // The grid is disabled in the designer, so it shows the FileInfo read-only.
                    this.drPropertyGridClassSelectedInfIniFileInformation.SelectedObject = infOrInfLocalFileInfo;
                    
                    /* Load the Selected INI / INF File for Editing. */
                    this.driniinfFileExplorerClassSelectedInfIniFile.INFINIFilePath = szlocalInfIniFilePath;
                    
                    /* Update File Path Display Area */
                    this.drTextBoxClassSelectedINIINFFilePath.Text = szlocalInfIniFilePath;

                    /* Update the StatusStrip Control with File Information. */

                    this.drToolStripStatusLabelClassFileNameInfo.Text = this.drTextBoxClassSelectedINIINFFilePath.Text;
                    // Read after INFINIFilePath is set, so the count belongs to the new file. The
                    // size below uses 1024-based units: 1024 gives "1,024.00 Bytes", 1536 gives
                    // "1.50 KBytes", and 1048576 gives "1.00 MBytes". Separators follow the
                    // current culture.
                    this.drToolStripStatusLabelClassNumberOfSectionsInfo.Text = this.driniinfFileExplorerClassSelectedInfIniFile.InfIniFileSectionsCount.ToString();

                    /* Format File Size as (*.Bytes / *.KBytes / *.MBytes Format) */
                    if ((infOrInfLocalFileInfo.Length) <= (1024))
                        // Size in Bytes.
                        this.drToolStripStatusLabelClassFileSizeInfo.Text = ((double)infOrInfLocalFileInfo.Length).ToString("N2") + " Bytes";
                    else if (((infOrInfLocalFileInfo.Length) > (1024)) && (infOrInfLocalFileInfo.Length) < (1048576))
                        // Size in KBytes.
                        this.drToolStripStatusLabelClassFileSizeInfo.Text = (infOrInfLocalFileInfo.Length / 1024.0).ToString("N2") + " KBytes";
                    else
                        // Size in MBytes.
                        this.drToolStripStatusLabelClassFileSizeInfo.Text = (infOrInfLocalFileInfo.Length / 1048576.0).ToString("N2") + " MBytes";
                }
            }
            catch (Exception ex)
            {
                // Clear Selection since an Error Occurred.
                this.drPropertyGridClassSelectedInfIniFileInformation.SelectedObject = null;
                // Display Information Control Initialization Error Message.
                this.driniinfFileExplorerClassSelectedInfIniFile.RichTextBoxINFINIFileContent.Text = ex.Message;

                // Show Standard Error Dialog.
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, this.drMainForm);
            }
        }

        #endregion Private Methods

        #region Utility Methods

        /// <summary>
        /// Raised by the explorer control when a section is chosen. The name is shown unchanged.
        /// </summary>
        private void driniinfFileExplorerClassSelectedInfIniFile_InfIniFileSectionSelected(String SectionName)
        {
            this.drToolStripStatusLabelClassSelectedSectionInfo.Text = SectionName;
        }

        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            // Defer to Utility Method.
            ControlOperations.PinFormToParent(this, this.drMainForm, this.drToolStripMenuItemClassPinFormToParent);
        }
        
        /// <summary>
        /// The toggle lasts only until the next visibility change, which copies TopMost from the
        /// main form again.
        /// </summary>
        private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Defer to Utility Method.
            ControlOperations.ToggleFormTopmost(this, this.topmostToolStripMenuItem);
        }

        #endregion Utility Methods

        #endregion DRINIINFFileExplorerForm Class Methods and Events
    }
}
