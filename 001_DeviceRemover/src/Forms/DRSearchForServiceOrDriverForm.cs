/*
 * Searches the text of the main window's drivers-and-services list and copies matching rows into
 * the result list of the selected search tab. Each tab holds one search, with its own search
 * string and results, and CurrentSelectedTab names the tab that receives results; it is set when a
 * tab is created or selected. The Find button switches between starting and cancelling a search:
 * its Tag marks a running search, and the search loop pumps messages with Application.DoEvents so
 * that a second click can set cancelSearch. A close by the user only hides the form, and showing
 * it creates a first tab if there is none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRStaticData;
using DeviceRemover.Properties;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Forms
{
    internal sealed class DRSearchForServiceOrDriverForm : DRBaseForm
    {
        #region DRSearchForServiceOrDriverForm - Designer Part

        /// <summary>
        /// Owns the image list and the tab context menu, so Dispose releases them with the form.
        /// </summary>
        private IContainer components;

        private DRButtonClass drButtonClassSaveSearchResults;
        private DRToolStripSeparatorClass drToolStripSeparatorClass1;
        private DRToolStripMenuItemClass drToolStripMenuItemClassCloseSearchTab;
        private DRToolStripMenuItemClass drToolStripMenuItemClassNewSearch;
        /// <summary>
        /// Public, unlike the other controls; the code here only disables it during a search and
        /// enables it again afterwards.
        /// </summary>
        public DRCheckBoxClass drCheckBoxClassNoToolTips;
        private DRButtonClass drButtonClassCloseSearchTab;
        private DRContextMenuStripClass drContextMenuStripClassTabContextMenu;
        private DRButtonClass drButtonClassNewSearchTab;
        private DRTabControlClass drTabControlClassServiceOrDriverSearches;
        /// <summary>
        /// During a search the value advances by one per row and wraps at 100, so it shows activity
        /// rather than a percentage.
        /// </summary>
        private DRProgressBarEx drProgressBarExSearchProgress;
        private DRLabelClass drLabelClassSearchProgress;
        private DRLabelClass labelUsageInfo;
        private DRTextBoxClass textBoxSearchString;
        private DRLabelClass labelSearchInfo;
        private DRPictureBoxClass pictureBoxSearchIcon;
        private DRButtonClass buttonHide;
        private DRButtonClass buttonFind;
        private ImageList imageListDRSearchImages;
        private DRCheckBoxClass drCheckBoxClassUseRegularExpressions;

        /// <summary>
        /// Disposes the component container before the base form, and only on an explicit dispose,
        /// not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources =
                new ComponentResourceManager(typeof (DRSearchForServiceOrDriverForm));
            imageListDRSearchImages = new ImageList(components);
            drButtonClassSaveSearchResults = new DRButtonClass();
            drCheckBoxClassNoToolTips = new DRCheckBoxClass();
            drButtonClassCloseSearchTab = new DRButtonClass();
            drButtonClassNewSearchTab = new DRButtonClass();
            drTabControlClassServiceOrDriverSearches = new DRTabControlClass();
            drContextMenuStripClassTabContextMenu = new DRContextMenuStripClass(components);
            drToolStripMenuItemClassNewSearch = new DRToolStripMenuItemClass();
            drToolStripSeparatorClass1 = new DRToolStripSeparatorClass();
            drToolStripMenuItemClassCloseSearchTab = new DRToolStripMenuItemClass();
            drProgressBarExSearchProgress = new DRProgressBarEx();
            drLabelClassSearchProgress = new DRLabelClass();
            labelUsageInfo = new DRLabelClass();
            textBoxSearchString = new DRTextBoxClass();
            labelSearchInfo = new DRLabelClass();
            pictureBoxSearchIcon = new DRPictureBoxClass();
            buttonHide = new DRButtonClass();
            buttonFind = new DRButtonClass();
            drCheckBoxClassUseRegularExpressions = new DRCheckBoxClass();
            drContextMenuStripClassTabContextMenu.SuspendLayout();
            ((ISupportInitialize) (pictureBoxSearchIcon)).BeginInit();
            SuspendLayout();
            // 
            // imageListDRSearchImages
            // 
            imageListDRSearchImages.ImageStream =
                (ImageListStreamer)
                    (resources.GetObject("imageListDRSearchImages.ImageStream"));
            imageListDRSearchImages.TransparentColor = Color.Transparent;
            imageListDRSearchImages.Images.SetKeyName(0, "DRFind.ico");
            // 
            // drButtonClassSaveSearchResults
            // 
            drButtonClassSaveSearchResults.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            drButtonClassSaveSearchResults.ButtonExecutesPrivilegedOperation = false;
            drButtonClassSaveSearchResults.ButtonPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;
            drButtonClassSaveSearchResults.ButtonrivilegedCommandTypeStrings = null;
            drButtonClassSaveSearchResults.Cursor = Cursors.Hand;
            drButtonClassSaveSearchResults.Enabled = false;
            drButtonClassSaveSearchResults.Image = Resources.DRSave;
            drButtonClassSaveSearchResults.ImageAlign = ContentAlignment.MiddleLeft;
            drButtonClassSaveSearchResults.Location = new Point(446, 404);
            drButtonClassSaveSearchResults.Name = "drButtonClassSaveSearchResults";
            drButtonClassSaveSearchResults.Size = new Size(142, 23);
            drButtonClassSaveSearchResults.TabIndex = 26;
            drButtonClassSaveSearchResults.TagEx = null;
            drButtonClassSaveSearchResults.Text = "Save Results ...";
            drButtonClassSaveSearchResults.UseVisualStyleBackColor = true;
            drButtonClassSaveSearchResults.Visible = false;
            drButtonClassSaveSearchResults.Click += drButtonClassSaveSearchResults_Click;
            // 
            // drCheckBoxClassNoToolTips
            // 
            drCheckBoxClassNoToolTips.AutoSize = true;
            drCheckBoxClassNoToolTips.Cursor = Cursors.Hand;
            drCheckBoxClassNoToolTips.Location = new Point(337, 82);
            drCheckBoxClassNoToolTips.Name = "drCheckBoxClassNoToolTips";
            drCheckBoxClassNoToolTips.Size = new Size(125, 18);
            drCheckBoxClassNoToolTips.TabIndex = 25;
            drCheckBoxClassNoToolTips.TagEx = null;
            drCheckBoxClassNoToolTips.Text = "Dont Show Tool Tips";
            drCheckBoxClassNoToolTips.UseVisualStyleBackColor = true;
            // 
            // drButtonClassCloseSearchTab
            // 
            drButtonClassCloseSearchTab.ButtonExecutesPrivilegedOperation = false;
            drButtonClassCloseSearchTab.ButtonPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;
            drButtonClassCloseSearchTab.ButtonrivilegedCommandTypeStrings = null;
            drButtonClassCloseSearchTab.Cursor = Cursors.Hand;
            drButtonClassCloseSearchTab.Enabled = false;
            drButtonClassCloseSearchTab.Image = Resources.DRExit;
            drButtonClassCloseSearchTab.ImageAlign = ContentAlignment.MiddleLeft;
            drButtonClassCloseSearchTab.Location = new Point(160, 77);
            drButtonClassCloseSearchTab.Name = "drButtonClassCloseSearchTab";
            drButtonClassCloseSearchTab.Size = new Size(171, 23);
            drButtonClassCloseSearchTab.TabIndex = 24;
            drButtonClassCloseSearchTab.TagEx = null;
            drButtonClassCloseSearchTab.Text = "Close active Search Tab";
            drButtonClassCloseSearchTab.UseVisualStyleBackColor = true;
            drButtonClassCloseSearchTab.Click += drButtonClassCloseSearchTab_Click;
            // 
            // drButtonClassNewSearchTab
            // 
            drButtonClassNewSearchTab.ButtonExecutesPrivilegedOperation = false;
            drButtonClassNewSearchTab.ButtonPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;
            drButtonClassNewSearchTab.ButtonrivilegedCommandTypeStrings = null;
            drButtonClassNewSearchTab.Cursor = Cursors.Hand;
            drButtonClassNewSearchTab.Image = Resources.DRWindow;
            drButtonClassNewSearchTab.ImageAlign = ContentAlignment.MiddleLeft;
            drButtonClassNewSearchTab.Location = new Point(12, 77);
            drButtonClassNewSearchTab.Name = "drButtonClassNewSearchTab";
            drButtonClassNewSearchTab.Size = new Size(142, 23);
            drButtonClassNewSearchTab.TabIndex = 13;
            drButtonClassNewSearchTab.TagEx = null;
            drButtonClassNewSearchTab.Text = "New Search Tab";
            drButtonClassNewSearchTab.UseVisualStyleBackColor = true;
            drButtonClassNewSearchTab.Click += drButtonClassNewSearchTab_Click;
            // 
            // drTabControlClassServiceOrDriverSearches
            // 
            drTabControlClassServiceOrDriverSearches.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            drTabControlClassServiceOrDriverSearches.Cursor = Cursors.Hand;
            drTabControlClassServiceOrDriverSearches.HotTrack = true;
            drTabControlClassServiceOrDriverSearches.ImageList = imageListDRSearchImages;
            drTabControlClassServiceOrDriverSearches.Location = new Point(12, 106);
            drTabControlClassServiceOrDriverSearches.Name = "drTabControlClassServiceOrDriverSearches";
            drTabControlClassServiceOrDriverSearches.SelectedIndex = 0;
            drTabControlClassServiceOrDriverSearches.ShowToolTips = true;
            drTabControlClassServiceOrDriverSearches.Size = new Size(678, 276);
            drTabControlClassServiceOrDriverSearches.TabIndex = 23;
            drTabControlClassServiceOrDriverSearches.TagEx = null;
            drTabControlClassServiceOrDriverSearches.Selected +=
                drTabControlClassServiceOrDriverSearches_Selected;
            drTabControlClassServiceOrDriverSearches.MouseDown +=
                drTabControlClassServiceOrDriverSearches_MouseDown;
            // 
            // drContextMenuStripClassTabContextMenu
            // 
            drContextMenuStripClassTabContextMenu.Items.AddRange(new ToolStripItem[]
                                                                     {
                                                                         drToolStripMenuItemClassNewSearch,
                                                                         drToolStripSeparatorClass1,
                                                                         drToolStripMenuItemClassCloseSearchTab
                                                                     });
            drContextMenuStripClassTabContextMenu.Name = "drContextMenuStripClassTabContextMenu";
            drContextMenuStripClassTabContextMenu.Size = new Size(165, 54);
            drContextMenuStripClassTabContextMenu.TagEx = null;
            drContextMenuStripClassTabContextMenu.Opening += drContextMenuStripClassTabContextMenu_Opening;
            // 
            // drToolStripMenuItemClassNewSearch
            // 
            drToolStripMenuItemClassNewSearch.Image = Resources.DRWindow;
            drToolStripMenuItemClassNewSearch.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassNewSearch.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassNewSearch.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassNewSearch.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassNewSearch.Name = "drToolStripMenuItemClassNewSearch";
            drToolStripMenuItemClassNewSearch.Size = new Size(164, 22);
            drToolStripMenuItemClassNewSearch.TagEx = null;
            drToolStripMenuItemClassNewSearch.Text = "New Search Tab...";
            drToolStripMenuItemClassNewSearch.Click += drToolStripMenuItemClassNewSearch_Click;
            // 
            // drToolStripSeparatorClass1
            // 
            drToolStripSeparatorClass1.Name = "drToolStripSeparatorClass1";
            drToolStripSeparatorClass1.Size = new Size(161, 6);
            drToolStripSeparatorClass1.TagEx = null;
            // 
            // drToolStripMenuItemClassCloseSearchTab
            // 
            drToolStripMenuItemClassCloseSearchTab.Image = Resources.DRExit;
            drToolStripMenuItemClassCloseSearchTab.MenuItemAvailableForUser = true;
            drToolStripMenuItemClassCloseSearchTab.MenuItemExecutesPrivilegedOperation = false;
            drToolStripMenuItemClassCloseSearchTab.MenuItemPrivilegedCommandType =
                PrivilegedCommandType.GenericPrivilegedCommand;
            drToolStripMenuItemClassCloseSearchTab.MenuItemPrivilegedCommandTypeStrings = null;
            drToolStripMenuItemClassCloseSearchTab.Name = "drToolStripMenuItemClassCloseSearchTab";
            drToolStripMenuItemClassCloseSearchTab.Size = new Size(164, 22);
            drToolStripMenuItemClassCloseSearchTab.TagEx = null;
            drToolStripMenuItemClassCloseSearchTab.Text = "Close Search Tab";
            drToolStripMenuItemClassCloseSearchTab.Click += drToolStripMenuItemClassCloseSearchTab_Click;
            // 
            // drProgressBarExSearchProgress
            // 
            drProgressBarExSearchProgress.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right;
            drProgressBarExSearchProgress.BackColor = Color.Gray;
            drProgressBarExSearchProgress.BorderStyle = BorderStyle.Fixed3D;
            drProgressBarExSearchProgress.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                                                          ((Byte) (0)));
            drProgressBarExSearchProgress.GradientColorBegin = Color.Empty;
            drProgressBarExSearchProgress.GradientColorEnd = Color.Empty;
            drProgressBarExSearchProgress.Location = new Point(121, 408);
            drProgressBarExSearchProgress.Maximum = 100;
            drProgressBarExSearchProgress.Minimum = 0;
            drProgressBarExSearchProgress.Name = "drProgressBarExSearchProgress";
            drProgressBarExSearchProgress.ProgresBarColor = Color.DarkBlue;
            drProgressBarExSearchProgress.ProgressBarMessage = "Search Pending ...";
            drProgressBarExSearchProgress.ProgressDrawMode = DRProgressBarEx.ProgressBarDrawMode.LinearDrawMode;
            drProgressBarExSearchProgress.Size = new Size(319, 19);
            drProgressBarExSearchProgress.TabIndex = 22;
            drProgressBarExSearchProgress.TagEx = null;
            drProgressBarExSearchProgress.Value = 100;
            drProgressBarExSearchProgress.Visible = false;
            // 
            // drLabelClassSearchProgress
            // 
            drLabelClassSearchProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            drLabelClassSearchProgress.AutoSize = true;
            drLabelClassSearchProgress.Font =
                new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte) (0)));
            drLabelClassSearchProgress.Location = new Point(12, 413);
            drLabelClassSearchProgress.Name = "drLabelClassSearchProgress";
            drLabelClassSearchProgress.Size = new Size(103, 14);
            drLabelClassSearchProgress.TabIndex = 21;
            drLabelClassSearchProgress.TagEx = null;
            drLabelClassSearchProgress.Text = "Search Progress:";
            drLabelClassSearchProgress.Visible = false;
            // 
            // labelUsageInfo
            // 
            labelUsageInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelUsageInfo.AutoSize = true;
            labelUsageInfo.Font =
                new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte) (0)));
            labelUsageInfo.Location = new Point(12, 385);
            labelUsageInfo.Name = "labelUsageInfo";
            labelUsageInfo.Size = new Size(561, 14);
            labelUsageInfo.TabIndex = 19;
            labelUsageInfo.TagEx = null;
            labelUsageInfo.Text =
                "Double-Click or press Enter for selected Service/Driver to jump to the Service/Driver in Main Window.";
            // 
            // textBoxSearchString
            // 
            textBoxSearchString.AcceptsTab = true;
            textBoxSearchString.Anchor =
                AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxSearchString.AutoCompleteMode = AutoCompleteMode.Suggest;
            textBoxSearchString.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBoxSearchString.EmptyTextMessage = null;
            textBoxSearchString.Font =
                new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte) (0)));
            textBoxSearchString.ForeColor = Color.Navy;
            textBoxSearchString.Location = new Point(12, 51);
            textBoxSearchString.Name = "textBoxSearchString";
            textBoxSearchString.Size = new Size(576, 20);
            textBoxSearchString.TabIndex = 14;
            textBoxSearchString.TagEx = null;
            textBoxSearchString.KeyDown += textBoxSearchString_KeyDown;
            // 
            // labelSearchInfo
            // 
            labelSearchInfo.Location = new Point(34, 17);
            labelSearchInfo.Name = "labelSearchInfo";
            labelSearchInfo.Size = new Size(484, 31);
            labelSearchInfo.TabIndex = 18;
            labelSearchInfo.TagEx = null;
            labelSearchInfo.Text =
                "Please enter your search text here (Service/Driver Name, Display Name, Description, Type, etc,..). The search is case-insensetive and the use of regular expressions is allowed:";
            // 
            // pictureBoxSearchIcon
            // 
            pictureBoxSearchIcon.Image = Resources.DRDriversAndServices;
            pictureBoxSearchIcon.Location = new Point(12, 15);
            pictureBoxSearchIcon.Name = "pictureBoxSearchIcon";
            pictureBoxSearchIcon.Size = new Size(16, 16);
            pictureBoxSearchIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxSearchIcon.TabIndex = 17;
            pictureBoxSearchIcon.TabStop = false;
            pictureBoxSearchIcon.TagEx = null;
            // 
            // buttonHide
            // 
            buttonHide.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonHide.ButtonExecutesPrivilegedOperation = false;
            buttonHide.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            buttonHide.ButtonrivilegedCommandTypeStrings = null;
            buttonHide.Cursor = Cursors.Hand;
            buttonHide.DialogResult = DialogResult.Cancel;
            buttonHide.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte) (0)));
            buttonHide.Image = Resources.DRExit;
            buttonHide.ImageAlign = ContentAlignment.MiddleLeft;
            buttonHide.Location = new Point(594, 402);
            buttonHide.Name = "buttonHide";
            buttonHide.Size = new Size(96, 25);
            buttonHide.TabIndex = 16;
            buttonHide.TagEx = null;
            buttonHide.Text = "&Hide";
            buttonHide.UseVisualStyleBackColor = true;
            buttonHide.Click += buttonHide_Click;
            // 
            // buttonFind
            // 
            buttonFind.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonFind.ButtonExecutesPrivilegedOperation = false;
            buttonFind.ButtonPrivilegedCommandType = PrivilegedCommandType.GenericPrivilegedCommand;
            buttonFind.ButtonrivilegedCommandTypeStrings = null;
            buttonFind.Cursor = Cursors.Hand;
            buttonFind.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte) (0)));
            buttonFind.Image = Resources.DRSearch;
            buttonFind.ImageAlign = ContentAlignment.MiddleLeft;
            buttonFind.Location = new Point(594, 49);
            buttonFind.Name = "buttonFind";
            buttonFind.Size = new Size(96, 25);
            buttonFind.TabIndex = 15;
            buttonFind.TagEx = null;
            buttonFind.Text = "&Find";
            buttonFind.UseVisualStyleBackColor = true;
            buttonFind.Click += buttonFind_Click;
            // 
            // drCheckBoxClassUseRegularExpressions
            // 
            drCheckBoxClassUseRegularExpressions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            drCheckBoxClassUseRegularExpressions.Cursor = Cursors.Hand;
            drCheckBoxClassUseRegularExpressions.Location = new Point(534, 10);
            drCheckBoxClassUseRegularExpressions.Name = "drCheckBoxClassUseRegularExpressions";
            drCheckBoxClassUseRegularExpressions.Size = new Size(156, 35);
            drCheckBoxClassUseRegularExpressions.TabIndex = 30;
            drCheckBoxClassUseRegularExpressions.TagEx = null;
            drCheckBoxClassUseRegularExpressions.Text = "Use regular expressions search pattern";
            drCheckBoxClassUseRegularExpressions.UseVisualStyleBackColor = true;
            // 
            // DRSearchForServiceOrDriverForm
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonHide;
            ClientSize = new Size(702, 442);
            Controls.Add(drCheckBoxClassUseRegularExpressions);
            Controls.Add(drButtonClassSaveSearchResults);
            Controls.Add(drCheckBoxClassNoToolTips);
            Controls.Add(drButtonClassCloseSearchTab);
            Controls.Add(drButtonClassNewSearchTab);
            Controls.Add(drTabControlClassServiceOrDriverSearches);
            Controls.Add(drProgressBarExSearchProgress);
            Controls.Add(drLabelClassSearchProgress);
            Controls.Add(labelUsageInfo);
            Controls.Add(textBoxSearchString);
            Controls.Add(labelSearchInfo);
            Controls.Add(pictureBoxSearchIcon);
            Controls.Add(buttonHide);
            Controls.Add(buttonFind);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            Name = "DRSearchForServiceOrDriverForm";
            SizeGripStyle = SizeGripStyle.Show;
            Text = "";
            TopMost = true;
            VisibleChanged += DRSearchForServiceOrDriverForm_VisibleChanged;
            FormClosing += DRSearchForServiceOrDriverForm_FormClosing;
            KeyDown += DRSearchForServiceOrDriverForm_KeyDown;
            drContextMenuStripClassTabContextMenu.ResumeLayout(false);
            ((ISupportInitialize) (pictureBoxSearchIcon)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// The main window whose list is searched, whose Find menu item mirrors this form's
        /// visibility and whose TopMost setting is copied.
        /// </summary>
        private DRMainForm drMainForm;

        public DRSearchForServiceOrDriverForm(DRMainForm drmainForm)
        {
            // Stored first so that an error in InitializeStartupData can show its dialog against
            // the main window.
            drMainForm = drmainForm;
            InitializeComponent();
            InitializeStartupData();
        }
        
        private void InitializeStartupData()
        {
            try
            {
                // Any failure while building the title is shown in the standard error dialog
                // instead of stopping construction.
                Text = DeviceRemoverInformation.AssemblyNameAndVersion + " - Search for Service/Driver ...";
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        private void DRSearchForServiceOrDriverForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lets the form really close only when its owner closes, Windows shuts down,
            // Application.Exit is called or the task manager ends it; in any other case the close
            // is cancelled and the form is hidden, keeping its tabs and results for the next
            // showing.
            if ((e.CloseReason != CloseReason.FormOwnerClosing) &&
                (e.CloseReason != CloseReason.WindowsShutDown) &&
                (e.CloseReason != CloseReason.ApplicationExitCall) &&
                (e.CloseReason != CloseReason.TaskManagerClosing))
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Runs both when the form is shown and when it is hidden.
        /// </summary>
        private void DRSearchForServiceOrDriverForm_VisibleChanged(object sender, EventArgs e)
        {
            if (drTabControlClassServiceOrDriverSearches.TabCount == 0)
            {
                // Goes through the New Search Tab handler so that a tab exists and
                // CurrentSelectedTab is set before buttonFind_Click uses it.
                drButtonClassNewSearchTab.PerformClick();
            }
            drMainForm.drToolStripMenuItemClassFindServiceOrDriver.Checked = Visible;
            TopMost = drMainForm.TopMost;
            // Puts the search box first in the tab order.
            textBoxSearchString.TabIndex = 0;
        }
        
        private void buttonHide_Click(object sender, EventArgs e)
        {
            // Close passes through FormClosing, which turns a user close into Hide.
            Close();
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            try
            {
                #region Cancel avtive Search

                // A non-null Tag means a search is running, and this click can arrive only because
                // the loop below calls DoEvents. The click just sets cancelSearch and returns; the
                // running loop sees the flag at its next check and its own finally block restores
                // the controls.
                if (buttonFind.Tag != null)
                {
                    cancelSearch = true;
                    buttonFind.Tag = null;
                    buttonFind.Text = "&Find";
                    buttonFind.Image = Resources.DRSearch;
                    return;
                }

                #endregion

                cancelSearch = false;
                // The Tag marks the search as running and the button becomes a Cancel button until
                // the finally block resets it.
                buttonFind.Tag = new object();
                buttonFind.Text = "&Cancel";
                buttonFind.Image = Resources.DRStop;
                // Adds the entered text to the suggestions the search box offers later.
                textBoxSearchString.AutoCompleteCustomSource.Add(textBoxSearchString.Text);

                if (searchInProgress)
                {
                    DRMessageBoxClass.Show(
                        "Could not start searching. Reason: A search is already in progress.",
                        Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (textBoxSearchString.Text.Trim().Length == 0)
                {
                    DRMessageBoxClass.Show(
                        "Please enter a valid search string!",
                        Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                        (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal);
                    return;
                }

                // Input controls and the tab control are disabled for the whole search, so the
                // user cannot select another tab and change CurrentSelectedTab while results are
                // being added to it.
                searchInProgress = true;
                drCheckBoxClassUseRegularExpressions.Enabled = false;
                textBoxSearchString.Enabled = false;
                drTabControlClassServiceOrDriverSearches.Enabled = false;
                drButtonClassCloseSearchTab.Enabled = false;
                drButtonClassNewSearchTab.Enabled = false;
                drCheckBoxClassNoToolTips.Enabled = false;
                drButtonClassSaveSearchResults.Enabled = false;
                CurrentSelectedTab.ServiceOrDriverPropertiesObject = null;
                // The stored string is shown again when the tab is reselected and is used in the
                // title of the save dialog.
                CurrentSelectedTab.SearchString = textBoxSearchString.Text;
                CurrentSelectedTab.Text = "Search for: " + textBoxSearchString.Text;
                // Pairs with the EndUpdate in the finally block, which runs on every exit from
                // this point on.
                CurrentSelectedTab.FoundServicesOrDriversListView.BeginUpdate();
                CurrentSelectedTab.FoundServicesOrDriversListView.Items.Clear();
                int foundEntrys = 0;
                drProgressBarExSearchProgress.ProgresBarColor = Color.DarkGreen;
                drProgressBarExSearchProgress.Visible = true;
                drLabelClassSearchProgress.Visible = true;
                drButtonClassSaveSearchResults.Visible = true;

                // Each row's subitems are tested in order, and the first match adds a copy of the
                // row and leaves the inner loop, so a row appears at most once. For example, a row
                // whose name is "usbhub" and whose description is "USB Hub" is added once for
                // "usb", and its description is never tested.
                foreach (ListViewItem listViewItem in drMainForm.drListViewExClassDriversAndServices.Items)
                {
                    if (cancelSearch) break;
                    foreach (ListViewItem.ListViewSubItem listviewSubItem in listViewItem.SubItems)
                    {
                        if (cancelSearch) break;
                        if (drCheckBoxClassUseRegularExpressions.Checked)
                        {
                            // The text is used as a case-insensitive pattern; an invalid pattern
                            // throws, and the catch block below reports its message.
                            if (Regex.IsMatch(listviewSubItem.Text, textBoxSearchString.Text, RegexOptions.IgnoreCase))
                            {
                                CurrentSelectedTab.FoundServicesOrDriversListView.Items.Add(DRStaticMethods.ListViewOperations.CopyListViewItem(listViewItem));
                                foundEntrys++;
                                break;
                            }
                        }
                        else
                            if (
                                listviewSubItem.Text.ToUpperInvariant().IndexOf(
                                    textBoxSearchString.Text.ToUpperInvariant(),
                                    StringComparison.InvariantCultureIgnoreCase) != -1)
                            {
                                CurrentSelectedTab.FoundServicesOrDriversListView.Items.Add(DRStaticMethods.ListViewOperations.CopyListViewItem(listViewItem));
                                foundEntrys++;
                                break;
                            }
                        // Shows the subitem being tested and pumps messages so the window repaints
                        // and a Cancel click can be handled.
                        drProgressBarExSearchProgress.ProgressBarMessage = listviewSubItem.Text;
                        Application.DoEvents();
                    }
                    drProgressBarExSearchProgress.ProgressBarMessage = listViewItem.Text;
                    // Wraps from 100 back to 0. The value is 100 when a search starts, so the
                    // first row sets 0, row 101 sets 100 and row 102 sets 0 again.
                    if (drProgressBarExSearchProgress.Value == 100)
                        drProgressBarExSearchProgress.Value = 0;
                    else
                        drProgressBarExSearchProgress.Value = drProgressBarExSearchProgress.Value + 1;
                    Application.DoEvents();
                }
                // The text is selected and focused so the user can type a new search string at
                // once.
                if (foundEntrys == 0)
                {
                    DRMessageBoxClass.Show(
                        "Could not find Services/Drivers with the String \"" + textBoxSearchString.Text +
                        "\".",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                        (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal);
                    textBoxSearchString.SelectAll();
                    textBoxSearchString.Focus();
                }
            }
            catch (Exception exc)
            {
                // The full exception goes to the debug output, and only its message is shown in
                // the dialog.
                DebuggingOperations.OutputDebugStringError("\r\n" + exc + "\r\n");
                DRMessageBoxClass.Show(
                    "Error while searching for Services/Drivers. Reason:\n\n" + exc.Message,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                    (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal);
                textBoxSearchString.SelectAll();
                textBoxSearchString.Focus();
            }
            finally
            {
                // Runs on every exit, including the early returns above, and puts the Find button
                // back in its idle state. cancelSearch stays true until the next search resets it.
                searchInProgress = false;
                cancelSearch = true;
                buttonFind.Text = "&Find";
                buttonFind.Tag = null;
                buttonFind.Image = Resources.DRSearch;
                drProgressBarExSearchProgress.ProgressBarMessage = "Search finished ...";
                drProgressBarExSearchProgress.ProgresBarColor = Color.DarkBlue;
                drProgressBarExSearchProgress.Value = drProgressBarExSearchProgress.Maximum;
                buttonFind.Enabled = true;
                drCheckBoxClassUseRegularExpressions.Enabled = true;
                textBoxSearchString.Enabled = true;
                // Pairs with BeginUpdate on the same list so the list repaints once with all
                // results. The update ends before the tab control is enabled: Mono repaints the
                // controls in it at once, and it paints a list in an update with the layout of its
                // old rows (Index was outside the bounds of the array).
                CurrentSelectedTab.FoundServicesOrDriversListView.EndUpdate();
                drTabControlClassServiceOrDriverSearches.Enabled = true;
                // The close button is enabled only while more than one tab exists, so the last tab
                // cannot be closed.
                if (drTabControlClassServiceOrDriverSearches.TabCount > 1)
                {
                    drButtonClassCloseSearchTab.Enabled = true;
                }
                else
                {
                    drButtonClassCloseSearchTab.Enabled = false;
                }
                drButtonClassNewSearchTab.Enabled = true;
                drCheckBoxClassNoToolTips.Enabled = true;
                // Convert.ToBoolean gives true for any nonzero count, so saving is possible only
                // when the tab has results.
                drButtonClassSaveSearchResults.Enabled =
                    Convert.ToBoolean(CurrentSelectedTab.FoundServicesOrDriversListView.Items.Count);
            }
        }

        /// <summary>
        /// Opens a new tab and runs a search in it for the given text. When the main list is empty,
        /// the main window first switches to its drivers-and-services page.
        /// </summary>
        public void AddSearchTabAndStartSearch(string keywordToSearchFor, bool useRegularExpression)
        {
            if (drMainForm.drListViewExClassDriversAndServices.Items.Count == 0)
            {
                drMainForm.drTabControlDRDevicesListAndTree.SelectedTab =
                    drMainForm.tabPageDriversAndServices;
            }

            if (searchInProgress)
            {
                DRMessageBoxClass.Show(
                    "Could not start searching. Reason: A search is already in progress.",
                    Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Calls the handler directly instead of through PerformClick, so the tab is created
            // and made current before the text is filled in.
            drButtonClassNewSearchTab_Click(null, null);
            textBoxSearchString.Text = keywordToSearchFor;
            textBoxSearchString.Focus();
            textBoxSearchString.SelectAll();
            // The form is shown and the regex option set before the search starts, because the
            // search reads the check box state on each subitem.
            Show();
            drCheckBoxClassUseRegularExpressions.Checked = useRegularExpression;
            buttonFind.PerformClick();
        }

        public void AddSearchTab()
        {
            drButtonClassNewSearchTab.PerformClick();
        }
        
        /// <summary>
        /// Creates a tab, selects it and makes it the target of the next search.
        /// </summary>
        private void drButtonClassNewSearchTab_Click(object sender, EventArgs e)
        {
            try
            {
                DRServiceOrDriverSearchTabPageClass drServiceOrDriverSearchTabPage = new DRServiceOrDriverSearchTabPageClass(drMainForm, this);
                // Index 0 is the find icon that the designer loads into the tab control's image
                // list.
                drServiceOrDriverSearchTabPage.ImageIndex = 0;
                // A new GUID gives every tab a distinct name.
                drServiceOrDriverSearchTabPage.Name = Guid.NewGuid().ToString();
                drServiceOrDriverSearchTabPage.Text = "Search for:";
                drServiceOrDriverSearchTabPage.Cursor = Cursors.Hand;
                drTabControlClassServiceOrDriverSearches.TabPages.Add(drServiceOrDriverSearchTabPage);
                drTabControlClassServiceOrDriverSearches.SelectedTab = drServiceOrDriverSearchTabPage;
                CurrentSelectedTab = drServiceOrDriverSearchTabPage;
                textBoxSearchString.Focus();
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        private void drButtonClassCloseSearchTab_Click(object sender, EventArgs e)
        {
            try
            {
                // Never removes the last tab, so a tab always exists for CurrentSelectedTab.
                if (drTabControlClassServiceOrDriverSearches.TabCount == 0) return;
                if (drTabControlClassServiceOrDriverSearches.TabCount <= 1) return;
                drTabControlClassServiceOrDriverSearches.TabPages.Remove(
                    drTabControlClassServiceOrDriverSearches.SelectedTab);
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        private void drButtonClassSaveSearchResults_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog title shows the search string the tab was searched with.
                ListViewOperations.SaveListViewContent(CurrentSelectedTab.FoundServicesOrDriversListView,
                                                       "Save Search Result for Search String: \"" +
                                                       CurrentSelectedTab.SearchString + "\" ...", "");
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        /// <summary>
        /// Enables the close button and menu item only when more than one tab exists, then makes
        /// the selected tab current and copies its search string back into the search box.
        /// </summary>
        private void drTabControlClassServiceOrDriverSearches_Selected(object sender, TabControlEventArgs e)
        {
            if (drTabControlClassServiceOrDriverSearches.TabCount == 1)
            {
                drToolStripMenuItemClassCloseSearchTab.Enabled = false;
                drButtonClassCloseSearchTab.Enabled = false;
            }
            else
            {
                drToolStripMenuItemClassCloseSearchTab.Enabled = true;
                drButtonClassCloseSearchTab.Enabled = true;
            }
            try
            {
                // If the page is not a search tab, the cast gives null and the next line throws;
                // the error is then shown in the standard error dialog.
                CurrentSelectedTab = e.TabPage as DRServiceOrDriverSearchTabPageClass;
                textBoxSearchString.Text = CurrentSelectedTab.SearchString;
                CurrentSelectedTab.Text = "Search for: " + textBoxSearchString.Text;
                drButtonClassSaveSearchResults.Enabled =
                    Convert.ToBoolean(CurrentSelectedTab.FoundServicesOrDriversListView.Items.Count);
            }
            catch (Exception exc)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
            }
        }

        /// <summary>
        /// Uses the same path as the New Search Tab button.
        /// </summary>
        private void drToolStripMenuItemClassNewSearch_Click(object sender, EventArgs e)
        {
            drButtonClassNewSearchTab.PerformClick();
        }

        /// <summary>
        /// This menu item is disabled while only one tab exists, because the Opening handler checks
        /// the tab count each time the menu opens.
        /// </summary>
        private void drToolStripMenuItemClassCloseSearchTab_Click(object sender, EventArgs e)
        {
            drTabControlClassServiceOrDriverSearches.TabPages.Remove(drTabControlClassServiceOrDriverSearches.SelectedTab);
        }

        /// <summary>
        /// Ctrl+T and Ctrl+N both open a new tab, and Ctrl+W closes the selected tab through the
        /// button, which keeps its guard for the last tab.
        /// </summary>
        private void DRSearchForServiceOrDriverForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.T)
            {
                drButtonClassNewSearchTab.PerformClick();
            }
            else
            if (e.Control && e.KeyCode == Keys.W)
            {
                drButtonClassCloseSearchTab.PerformClick();
            }
            else
            if (e.Control && e.KeyCode == Keys.N)
            {
                drButtonClassNewSearchTab.PerformClick();
            }
        }

        /// <summary>
        /// Null until the first tab is created; set by the new-tab handler and by the Selected
        /// handler.
        /// </summary>
        private DRServiceOrDriverSearchTabPageClass CurrentSelectedTab;
        /// <summary>
        /// True only while the search loop in buttonFind_Click runs.
        /// </summary>
        private bool searchInProgress;
        /// <summary>
        /// Set by a Cancel click and checked before each row and each subitem.
        /// </summary>
        private bool cancelSearch;

        /// <summary>
        /// On a right click, looks for the tab whose header contains the pointer, selects it and
        /// opens the context menu at the cursor, so the menu acts on that tab. Any exception here
        /// is ignored.
        /// </summary>
        private void drTabControlClassServiceOrDriverSearches_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    for (int i = 0; i <= drTabControlClassServiceOrDriverSearches.TabPages.Count - 1; i++)
                    {
                        if (drTabControlClassServiceOrDriverSearches.GetTabRect(i).Contains(e.X, e.Y))
                        {
                            drTabControlClassServiceOrDriverSearches.SelectedTab =
                                drTabControlClassServiceOrDriverSearches.TabPages[i];
                            drContextMenuStripClassTabContextMenu.Show(Cursor.Position);
                            break;
                        }
                        Application.DoEvents();
                    }
                }
            }
// ReSharper disable EmptyGeneralCatchClause
            catch
// ReSharper restore EmptyGeneralCatchClause
            {
            }
        }

        /// <summary>
        /// Enter in the search box acts like the Find button, starting or cancelling a search.
        /// Handled stops the key from being processed further.
        /// </summary>
        private void textBoxSearchString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                buttonFind.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disables Close Search Tab in the menu when only one tab exists, and enables it again
        /// otherwise.
        /// </summary>
        private void drContextMenuStripClassTabContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (drTabControlClassServiceOrDriverSearches.TabCount==1)
            {
                drToolStripMenuItemClassCloseSearchTab.Enabled = false;
                return;
            }
            drToolStripMenuItemClassCloseSearchTab.Enabled = true;
        }
    }
}
