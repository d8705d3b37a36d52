/*
 * Searches a ListView or TreeView handed to the constructor for entries whose text matches the
 * typed string, either as a case-insensitive substring or as a case-insensitive regular
 * expression, and lists the hits in a results list. The constructor picks the target kind, copies
 * list column headers and removes the unused results tab. Find calls FindItemInControl, which
 * locks the UI, clears old results and runs FindListViewItemsByText or the recursive
 * FindTreeNodesByText. Both loops call Application.DoEvents, so the same button, now labelled
 * Cancel, can set cancelSearch during a run. Double-click or Enter on a hit selects the matching
 * entry in the source control, and a user close only hides the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;

using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// Keeps its search state in three fields shared by the event handlers: cancelSearch plus the
    /// two flags that record which kind of control the constructor accepted.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "DeviceRemover.Forms.DRGenericLVTVSearchForm.#ctor()", Justification = "Jaldetix: I have no other idea how to load the searchform without the innecssairy generation of a new handle for the form with the 'this.Show()' might be a better approch but the form should be a modeless dialog .")]
    internal sealed class DRGenericLVTVSearchForm : DRBaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DRButtonClass drButtonClassClose;
        private DRPictureBoxClass drPictureBoxClassSearchIcon;
        private DRGroupBoxClass drGroupBoxClassFoundListViewItems;
        private DRTextBoxClass drTextBoxClassItemToSearchFor;
        private DRButtonClass drButtonClassStartSearch;
        private DRListViewExClass drListViewClassExSearchFoundListViewItems;
        private DRLabelClass drLabelClassSearchProgress;
        private DRLabelClass labelSearchInfo;
        private DRProgressBarEx drProgressBarExSearchProgress;
        private DRLabelClass labelUsageInfo;
        private DRPictureBoxClass drPictureBoxClassObjectSearchedOn;
        private DRLabelClass drLabelClassObjectBeingSearched;
        private DRTextBoxClass drTextBoxClassObjectBeingSearched;
        private DRButtonClass drButtonClassSaveSearchResults;
        private DRButtonClass drButtonClassClearSearch;
        private DRCheckBoxClass drCheckBoxClassUseRegularExpressions;
        private DRTabControlClass drTabControlClassListTreeResults;
        private DRTabPageClass tabPageListViewResults;
        private DRTabPageClass tabPageTreeViewResults;
        private DRGroupBoxClass drGroupBoxClassFoundTreeViewItems;
        private DRListViewExClass drListViewClassExSearchFoundTreeViewItems;
        private ColumnHeader columnHeaderTreeNodeText;
        private ColumnHeader columnHeaderTreeNodePath;
        private ColumnHeader columnHeaderTreeNodeLevel;
        private ColumnHeader columnHeaderTreeNodeIndex;

        /// <summary>
        /// Set by a second click on the Find button or by a system or owner close, and polled by
        /// both search loops. FindItemInControl's finally resets it, so a cancel request ends only
        /// the current run.
        /// </summary>
        private bool cancelSearch;
        /// <summary>
        /// Set once by the constructor, and used only in FindItemInControl's finally to pick which
        /// results list decides whether Save is enabled.
        /// </summary>
        private bool isListViewSearch;
        /// <summary>
        /// Both flags stay false when the source is not a supported control, and then neither
        /// results list enables Save.
        /// </summary>
        private bool isTreeViewSearch;

        /// <summary>
        /// Passed to GetListViewItemProperties as the row limit when each found list item's tooltip
        /// text is built.
        /// </summary>
        private const int toolTipNumberOfRowsToDisplayForListViewItemToolTip = 80;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose and only when the
            // container exists; the base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRGenericLVTVSearchForm));
            this.drButtonClassClose = new DeviceRemover.Classes.DRButtonClass();
            this.drPictureBoxClassSearchIcon = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drGroupBoxClassFoundListViewItems = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListViewClassExSearchFoundListViewItems = new DeviceRemover.Classes.DRListViewExClass();
            this.drTextBoxClassItemToSearchFor = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassStartSearch = new DeviceRemover.Classes.DRButtonClass();
            this.drLabelClassSearchProgress = new DeviceRemover.Classes.DRLabelClass();
            this.labelSearchInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drProgressBarExSearchProgress = new DeviceRemover.Classes.DRProgressBarEx();
            this.labelUsageInfo = new DeviceRemover.Classes.DRLabelClass();
            this.drPictureBoxClassObjectSearchedOn = new DeviceRemover.Classes.DRPictureBoxClass();
            this.drLabelClassObjectBeingSearched = new DeviceRemover.Classes.DRLabelClass();
            this.drTextBoxClassObjectBeingSearched = new DeviceRemover.Classes.DRTextBoxClass();
            this.drButtonClassSaveSearchResults = new DeviceRemover.Classes.DRButtonClass();
            this.drButtonClassClearSearch = new DeviceRemover.Classes.DRButtonClass();
			this.drCheckBoxClassUseRegularExpressions = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drTabControlClassListTreeResults = new DeviceRemover.Classes.DRTabControlClass();
            this.tabPageListViewResults = new DeviceRemover.Classes.DRTabPageClass();
            this.tabPageTreeViewResults = new DeviceRemover.Classes.DRTabPageClass();
            this.drGroupBoxClassFoundTreeViewItems = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drListViewClassExSearchFoundTreeViewItems = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderTreeNodeText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTreeNodePath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTreeNodeLevel = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTreeNodeIndex = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassSearchIcon)).BeginInit();
            this.drGroupBoxClassFoundListViewItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassObjectSearchedOn)).BeginInit();
            this.drTabControlClassListTreeResults.SuspendLayout();
            this.tabPageListViewResults.SuspendLayout();
            this.tabPageTreeViewResults.SuspendLayout();
            this.drGroupBoxClassFoundTreeViewItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // drButtonClassClose
            // 
            this.drButtonClassClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassClose.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassClose.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.drButtonClassClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassClose.Location = new System.Drawing.Point(461, 387);
            this.drButtonClassClose.Name = "drButtonClassClose";
            this.drButtonClassClose.Size = new System.Drawing.Size(75, 23);
            this.drButtonClassClose.TabIndex = 1;
            this.drButtonClassClose.TagEx = null;
            this.drButtonClassClose.Text = "&Close";
            this.drButtonClassClose.UseVisualStyleBackColor = true;
            this.drButtonClassClose.Click += new System.EventHandler(this.drButtonClassClose_Click);
            // 
            // drPictureBoxClassSearchIcon
            // 
            this.drPictureBoxClassSearchIcon.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drPictureBoxClassSearchIcon.Location = new System.Drawing.Point(11, 9);
            this.drPictureBoxClassSearchIcon.Name = "drPictureBoxClassSearchIcon";
            this.drPictureBoxClassSearchIcon.Size = new System.Drawing.Size(32, 32);
            this.drPictureBoxClassSearchIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassSearchIcon.TabIndex = 2;
            this.drPictureBoxClassSearchIcon.TabStop = false;
            this.drPictureBoxClassSearchIcon.TagEx = null;
            // 
            // drGroupBoxClassFoundListViewItems
            // 
            this.drGroupBoxClassFoundListViewItems.Controls.Add(this.drListViewClassExSearchFoundListViewItems);
            this.drGroupBoxClassFoundListViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassFoundListViewItems.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassFoundListViewItems.Name = "drGroupBoxClassFoundListViewItems";
            this.drGroupBoxClassFoundListViewItems.Size = new System.Drawing.Size(507, 194);
            this.drGroupBoxClassFoundListViewItems.TabIndex = 3;
            this.drGroupBoxClassFoundListViewItems.TabStop = false;
            this.drGroupBoxClassFoundListViewItems.TagEx = null;
            this.drGroupBoxClassFoundListViewItems.Text = "Found Items:";
            // 
            // drListViewClassExSearchFoundListViewItems
            // 
            this.drListViewClassExSearchFoundListViewItems.AllowColumnReorder = true;
            this.drListViewClassExSearchFoundListViewItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewClassExSearchFoundListViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewClassExSearchFoundListViewItems.DontEraseBackground = false;
            this.drListViewClassExSearchFoundListViewItems.DropDownMenuShowAllowed = false;
            this.drListViewClassExSearchFoundListViewItems.FullRowSelect = true;
            this.drListViewClassExSearchFoundListViewItems.HideSelection = false;
            this.drListViewClassExSearchFoundListViewItems.Location = new System.Drawing.Point(3, 16);
            this.drListViewClassExSearchFoundListViewItems.MouseFromMenuClicked = false;
            this.drListViewClassExSearchFoundListViewItems.MultiSelect = false;
            this.drListViewClassExSearchFoundListViewItems.Name = "drListViewClassExSearchFoundListViewItems";
            this.drListViewClassExSearchFoundListViewItems.ShowItemToolTips = true;
            this.drListViewClassExSearchFoundListViewItems.Size = new System.Drawing.Size(501, 175);
            this.drListViewClassExSearchFoundListViewItems.TabIndex = 0;
            this.drListViewClassExSearchFoundListViewItems.TagEx = null;
            this.drListViewClassExSearchFoundListViewItems.UseCompatibleStateImageBehavior = false;
            this.drListViewClassExSearchFoundListViewItems.View = System.Windows.Forms.View.Details;
            this.drListViewClassExSearchFoundListViewItems.DoubleClick += new System.EventHandler(this.drListViewClassExSearchFoundListViewItems_DoubleClick);
            this.drListViewClassExSearchFoundListViewItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drListViewClassExSearchFoundItems_KeyPress);
            // 
            // drTextBoxClassItemToSearchFor
            // 
            this.drTextBoxClassItemToSearchFor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drTextBoxClassItemToSearchFor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.drTextBoxClassItemToSearchFor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.drTextBoxClassItemToSearchFor.EmptyTextMessage = null;
            this.drTextBoxClassItemToSearchFor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassItemToSearchFor.Location = new System.Drawing.Point(11, 47);
            this.drTextBoxClassItemToSearchFor.Name = "drTextBoxClassItemToSearchFor";
            this.drTextBoxClassItemToSearchFor.Size = new System.Drawing.Size(424, 20);
            this.drTextBoxClassItemToSearchFor.TabIndex = 4;
            this.drTextBoxClassItemToSearchFor.TagEx = null;
            this.drTextBoxClassItemToSearchFor.TextChanged += new System.EventHandler(this.drTextBoxClassItemToSearchFor_TextChanged);
            this.drTextBoxClassItemToSearchFor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drTextBoxClassItemToSearchFor_KeyDown);
            // 
            // drButtonClassStartSearch
            // 
            this.drButtonClassStartSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassStartSearch.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassStartSearch.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassStartSearch.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassStartSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassStartSearch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.drButtonClassStartSearch.Enabled = false;
            this.drButtonClassStartSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassStartSearch.Image = global::DeviceRemover.Properties.Resources.DRSearch;
            this.drButtonClassStartSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassStartSearch.Location = new System.Drawing.Point(441, 46);
            this.drButtonClassStartSearch.Name = "drButtonClassStartSearch";
            this.drButtonClassStartSearch.Size = new System.Drawing.Size(94, 23);
            this.drButtonClassStartSearch.TabIndex = 5;
            this.drButtonClassStartSearch.TagEx = null;
            this.drButtonClassStartSearch.Text = "&Find";
            this.drButtonClassStartSearch.UseVisualStyleBackColor = true;
            this.drButtonClassStartSearch.Click += new System.EventHandler(this.drButtonClassStartSearch_Click);
            // 
            // drLabelClassSearchProgress
            // 
            this.drLabelClassSearchProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drLabelClassSearchProgress.AutoSize = true;
            this.drLabelClassSearchProgress.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drLabelClassSearchProgress.Location = new System.Drawing.Point(9, 368);
            this.drLabelClassSearchProgress.Name = "drLabelClassSearchProgress";
            this.drLabelClassSearchProgress.Size = new System.Drawing.Size(103, 14);
            this.drLabelClassSearchProgress.TabIndex = 8;
            this.drLabelClassSearchProgress.TagEx = null;
            this.drLabelClassSearchProgress.Text = "Search Progress:";
            // 
            // labelSearchInfo
            // 
            this.labelSearchInfo.Location = new System.Drawing.Point(49, 9);
            this.labelSearchInfo.Name = "labelSearchInfo";
            this.labelSearchInfo.Size = new System.Drawing.Size(322, 31);
            this.labelSearchInfo.TabIndex = 9;
            this.labelSearchInfo.TagEx = null;
            this.labelSearchInfo.Text = "Please enter your search text here. The search is case-insensetive and the use of " +
                "regular expressions is allowed:";
            // 
            // drProgressBarExSearchProgress
            // 
            this.drProgressBarExSearchProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drProgressBarExSearchProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drProgressBarExSearchProgress.GradientColorBegin = System.Drawing.Color.Empty;
            this.drProgressBarExSearchProgress.GradientColorEnd = System.Drawing.Color.Empty;
            this.drProgressBarExSearchProgress.Location = new System.Drawing.Point(118, 368);
            this.drProgressBarExSearchProgress.Maximum = 0D;
            this.drProgressBarExSearchProgress.Minimum = 0D;
            this.drProgressBarExSearchProgress.Name = "drProgressBarExSearchProgress";
            this.drProgressBarExSearchProgress.ProgressBarMessage = null;
            this.drProgressBarExSearchProgress.ProgressDrawMode = DeviceRemover.Classes.DRProgressBarEx.ProgressBarDrawMode.LinearDrawMode;
            this.drProgressBarExSearchProgress.Size = new System.Drawing.Size(415, 14);
            this.drProgressBarExSearchProgress.TabIndex = 10;
            this.drProgressBarExSearchProgress.TagEx = null;
            this.drProgressBarExSearchProgress.Value = 0D;
            // 
            // labelUsageInfo
            // 
            this.labelUsageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelUsageInfo.AutoSize = true;
            this.labelUsageInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUsageInfo.Location = new System.Drawing.Point(9, 340);
            this.labelUsageInfo.Name = "labelUsageInfo";
            this.labelUsageInfo.Size = new System.Drawing.Size(514, 14);
            this.labelUsageInfo.TabIndex = 11;
            this.labelUsageInfo.TagEx = null;
            this.labelUsageInfo.Text = "Double-Click or press Enter for selected Item to jump to the Object in the search" +
                "ed Window.";
            // 
            // drPictureBoxClassObjectSearchedOn
            // 
            this.drPictureBoxClassObjectSearchedOn.Image = global::DeviceRemover.Properties.Resources.DRWindow;
            this.drPictureBoxClassObjectSearchedOn.Location = new System.Drawing.Point(15, 73);
            this.drPictureBoxClassObjectSearchedOn.Name = "drPictureBoxClassObjectSearchedOn";
            this.drPictureBoxClassObjectSearchedOn.Size = new System.Drawing.Size(32, 32);
            this.drPictureBoxClassObjectSearchedOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassObjectSearchedOn.TabIndex = 12;
            this.drPictureBoxClassObjectSearchedOn.TabStop = false;
            this.drPictureBoxClassObjectSearchedOn.TagEx = null;
            // 
            // drLabelClassObjectBeingSearched
            // 
            this.drLabelClassObjectBeingSearched.AutoSize = true;
            this.drLabelClassObjectBeingSearched.Location = new System.Drawing.Point(54, 83);
            this.drLabelClassObjectBeingSearched.Name = "drLabelClassObjectBeingSearched";
            this.drLabelClassObjectBeingSearched.Size = new System.Drawing.Size(117, 13);
            this.drLabelClassObjectBeingSearched.TabIndex = 13;
            this.drLabelClassObjectBeingSearched.TagEx = null;
            this.drLabelClassObjectBeingSearched.Text = "Object being searched:";
            // 
            // drTextBoxClassObjectBeingSearched
            // 
            this.drTextBoxClassObjectBeingSearched.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.drTextBoxClassObjectBeingSearched.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.drTextBoxClassObjectBeingSearched.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drTextBoxClassObjectBeingSearched.EmptyTextMessage = null;
            this.drTextBoxClassObjectBeingSearched.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassObjectBeingSearched.HideSelection = false;
            this.drTextBoxClassObjectBeingSearched.Location = new System.Drawing.Point(176, 80);
            this.drTextBoxClassObjectBeingSearched.Name = "drTextBoxClassObjectBeingSearched";
            this.drTextBoxClassObjectBeingSearched.ReadOnly = true;
            this.drTextBoxClassObjectBeingSearched.Size = new System.Drawing.Size(360, 20);
            this.drTextBoxClassObjectBeingSearched.TabIndex = 14;
            this.drTextBoxClassObjectBeingSearched.TagEx = null;
            // 
            // drButtonClassSaveSearchResults
            // 
            this.drButtonClassSaveSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drButtonClassSaveSearchResults.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSaveSearchResults.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSaveSearchResults.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSaveSearchResults.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassSaveSearchResults.Enabled = false;
            this.drButtonClassSaveSearchResults.Image = global::DeviceRemover.Properties.Resources.DRSave;
            this.drButtonClassSaveSearchResults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassSaveSearchResults.Location = new System.Drawing.Point(313, 387);
            this.drButtonClassSaveSearchResults.Name = "drButtonClassSaveSearchResults";
            this.drButtonClassSaveSearchResults.Size = new System.Drawing.Size(142, 23);
            this.drButtonClassSaveSearchResults.TabIndex = 27;
            this.drButtonClassSaveSearchResults.TagEx = null;
            this.drButtonClassSaveSearchResults.Text = "Save Results ...";
            this.drButtonClassSaveSearchResults.UseVisualStyleBackColor = true;
            this.drButtonClassSaveSearchResults.Click += new System.EventHandler(this.drButtonClassSaveSearchResults_Click);
            // 
            // drButtonClassClearSearch
            // 
            this.drButtonClassClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassClearSearch.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassClearSearch.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassClearSearch.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassClearSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassClearSearch.Enabled = false;
            this.drButtonClassClearSearch.Location = new System.Drawing.Point(11, 387);
            this.drButtonClassClearSearch.Name = "drButtonClassClearSearch";
            this.drButtonClassClearSearch.Size = new System.Drawing.Size(101, 23);
            this.drButtonClassClearSearch.TabIndex = 28;
            this.drButtonClassClearSearch.TagEx = null;
            this.drButtonClassClearSearch.Text = "Clear Search";
            this.drButtonClassClearSearch.UseVisualStyleBackColor = true;
            this.drButtonClassClearSearch.Click += new System.EventHandler(this.drButtonClassClearSearch_Click);
            // 
            // drCheckBoxClassUseRegularExpressions
            // 
            this.drCheckBoxClassUseRegularExpressions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drCheckBoxClassUseRegularExpressions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassUseRegularExpressions.Location = new System.Drawing.Point(377, 6);
            this.drCheckBoxClassUseRegularExpressions.Name = "drCheckBoxClassUseRegularExpressions";
            this.drCheckBoxClassUseRegularExpressions.Size = new System.Drawing.Size(156, 35);
            this.drCheckBoxClassUseRegularExpressions.TabIndex = 29;
            this.drCheckBoxClassUseRegularExpressions.TagEx = null;
            this.drCheckBoxClassUseRegularExpressions.Text = "Use regular expressions search pattern";
            this.drCheckBoxClassUseRegularExpressions.UseVisualStyleBackColor = true;
            // 
            // drTabControlClassListTreeResults
            // 
            this.drTabControlClassListTreeResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.drTabControlClassListTreeResults.Controls.Add(this.tabPageListViewResults);
            this.drTabControlClassListTreeResults.Controls.Add(this.tabPageTreeViewResults);
            this.drTabControlClassListTreeResults.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drTabControlClassListTreeResults.HotTrack = true;
            this.drTabControlClassListTreeResults.Location = new System.Drawing.Point(15, 111);
            this.drTabControlClassListTreeResults.Name = "drTabControlClassListTreeResults";
            this.drTabControlClassListTreeResults.SelectedIndex = 0;
            this.drTabControlClassListTreeResults.ShowToolTips = true;
            this.drTabControlClassListTreeResults.Size = new System.Drawing.Size(521, 226);
            this.drTabControlClassListTreeResults.TabIndex = 30;
            this.drTabControlClassListTreeResults.TagEx = null;
            // 
            // tabPageListViewResults
            // 
            this.tabPageListViewResults.Controls.Add(this.drGroupBoxClassFoundListViewItems);
            this.tabPageListViewResults.Location = new System.Drawing.Point(4, 22);
            this.tabPageListViewResults.Name = "tabPageListViewResults";
            this.tabPageListViewResults.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageListViewResults.Size = new System.Drawing.Size(513, 200);
            this.tabPageListViewResults.TabIndex = 0;
            this.tabPageListViewResults.TagEx = null;
            this.tabPageListViewResults.Text = "List Search Results:";
            this.tabPageListViewResults.UseVisualStyleBackColor = true;
            // 
            // tabPageTreeViewResults
            // 
            this.tabPageTreeViewResults.Controls.Add(this.drGroupBoxClassFoundTreeViewItems);
            this.tabPageTreeViewResults.Location = new System.Drawing.Point(4, 22);
            this.tabPageTreeViewResults.Name = "tabPageTreeViewResults"; 
            this.tabPageTreeViewResults.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTreeViewResults.Size = new System.Drawing.Size(513, 200);
            this.tabPageTreeViewResults.TabIndex = 1;
            this.tabPageTreeViewResults.TagEx = null;
            this.tabPageTreeViewResults.Text = "Tree Search Results:";
            this.tabPageTreeViewResults.UseVisualStyleBackColor = true;
            // 
            // drGroupBoxClassFoundTreeViewItems
            // 
            this.drGroupBoxClassFoundTreeViewItems.Controls.Add(this.drListViewClassExSearchFoundTreeViewItems);
            this.drGroupBoxClassFoundTreeViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drGroupBoxClassFoundTreeViewItems.Location = new System.Drawing.Point(3, 3);
            this.drGroupBoxClassFoundTreeViewItems.Name = "drGroupBoxClassFoundTreeViewItems";
            this.drGroupBoxClassFoundTreeViewItems.Size = new System.Drawing.Size(507, 194);
            this.drGroupBoxClassFoundTreeViewItems.TabIndex = 4;
            this.drGroupBoxClassFoundTreeViewItems.TabStop = false;
            this.drGroupBoxClassFoundTreeViewItems.TagEx = null;
            this.drGroupBoxClassFoundTreeViewItems.Text = "Found Items:";
            // 
            // drListViewClassExSearchFoundTreeViewItems
            // 
            this.drListViewClassExSearchFoundTreeViewItems.AllowColumnReorder = true;
            this.drListViewClassExSearchFoundTreeViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { 
																																						this.columnHeaderTreeNodeText,
																																						this.columnHeaderTreeNodePath,
																																						this.columnHeaderTreeNodeLevel,
																																						this.columnHeaderTreeNodeIndex
																																					});
            this.drListViewClassExSearchFoundTreeViewItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewClassExSearchFoundTreeViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewClassExSearchFoundTreeViewItems.DontEraseBackground = false;
            this.drListViewClassExSearchFoundTreeViewItems.DropDownMenuShowAllowed = false;
            this.drListViewClassExSearchFoundTreeViewItems.FullRowSelect = true;
            this.drListViewClassExSearchFoundTreeViewItems.HideSelection = false;
            this.drListViewClassExSearchFoundTreeViewItems.Location = new System.Drawing.Point(3, 16);
            this.drListViewClassExSearchFoundTreeViewItems.MouseFromMenuClicked = false;
            this.drListViewClassExSearchFoundTreeViewItems.MultiSelect = false;
            this.drListViewClassExSearchFoundTreeViewItems.Name = "drListViewClassExSearchFoundTreeViewItems";
            this.drListViewClassExSearchFoundTreeViewItems.ShowItemToolTips = true;
            this.drListViewClassExSearchFoundTreeViewItems.Size = new System.Drawing.Size(501, 175);
            this.drListViewClassExSearchFoundTreeViewItems.TabIndex = 0;
            this.drListViewClassExSearchFoundTreeViewItems.TagEx = null;
            this.drListViewClassExSearchFoundTreeViewItems.UseCompatibleStateImageBehavior = false;
            this.drListViewClassExSearchFoundTreeViewItems.View = System.Windows.Forms.View.Details;
            this.drListViewClassExSearchFoundTreeViewItems.DoubleClick += new System.EventHandler(this.drListViewClassExSearchFoundTreeViewItems_DoubleClick);
            this.drListViewClassExSearchFoundTreeViewItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.drListViewClassExSearchFoundTreeViewItems_KeyPress);
            // 
            // columnHeaderTreeNodeText
            // 
            this.columnHeaderTreeNodeText.Text = "Tree Node Text";
            this.columnHeaderTreeNodeText.Width = 131;
            // 
            // columnHeaderTreeNodePath
            // 
            this.columnHeaderTreeNodePath.Text = "Tree Node Full Path";
            this.columnHeaderTreeNodePath.Width = 129;
            // 
            // columnHeaderTreeNodeLevel
            // 
            this.columnHeaderTreeNodeLevel.Text = "Tree Node Level";
            this.columnHeaderTreeNodeLevel.Width = 120;
            // 
            // columnHeaderTreeNodeIndex
            // 
            this.columnHeaderTreeNodeIndex.Text = "Tree Node Index";
            this.columnHeaderTreeNodeIndex.Width = 117;
            // 
            // DRGenericLVTVSearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassClose;
            this.ClientSize = new System.Drawing.Size(548, 422);
            this.Controls.Add(this.drTabControlClassListTreeResults);
            this.Controls.Add(this.drCheckBoxClassUseRegularExpressions);
            this.Controls.Add(this.drButtonClassClearSearch);
            this.Controls.Add(this.drButtonClassSaveSearchResults);
            this.Controls.Add(this.drTextBoxClassObjectBeingSearched);
            this.Controls.Add(this.drLabelClassObjectBeingSearched);
            this.Controls.Add(this.drPictureBoxClassObjectSearchedOn);
            this.Controls.Add(this.labelUsageInfo);
            this.Controls.Add(this.drProgressBarExSearchProgress);
            this.Controls.Add(this.labelSearchInfo);
            this.Controls.Add(this.drLabelClassSearchProgress);
            this.Controls.Add(this.drButtonClassStartSearch);
            this.Controls.Add(this.drTextBoxClassItemToSearchFor);
            this.Controls.Add(this.drPictureBoxClassSearchIcon);
            this.Controls.Add(this.drButtonClassClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DRGenericLVTVSearchForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRGenericLVTVSearchForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassSearchIcon)).EndInit();
            this.drGroupBoxClassFoundListViewItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drPictureBoxClassObjectSearchedOn)).EndInit();
            this.drTabControlClassListTreeResults.ResumeLayout(false);
            this.tabPageListViewResults.ResumeLayout(false);
            this.tabPageTreeViewResults.ResumeLayout(false);
            this.drGroupBoxClassFoundTreeViewItems.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region main functions
        /// <summary>
        /// Set only by the constructor for tree sources. FindTreeNodesByText starts from its Nodes
        /// when called with null, and the tree results double-click resolves node handles against
        /// it.
        /// </summary>
        public TreeView TargetTreeView
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by the constructor for list sources. Find checks it before TargetTreeView, and
        /// the list results double-click scans its Items to find the source of a hit.
        /// </summary>
        public ListView TargetListView
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the controls but sets no target. Once text is typed, Find hits the null-target
        /// branch, and its click handler shows a warning.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "DeviceRemover.Forms.DRGenericLVTVSearchForm.#ctor()", Justification = "Jaldetix: I have no other idea how to load the searchform without the innecssairy generation of a new handle for the form with the 'this.Show()' might be a better approch but the form should be a modeless dialog .")]
        public DRGenericLVTVSearchForm()
        {
            //0) Initialize components:                
            InitializeComponent();
        }

        /// <summary>
        /// Errors in here, including an unsupported source, are caught and shown in the standard
        /// error dialog against the main form, so construction always returns a form.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "DeviceRemover.Forms.DRGenericLVTVSearchForm.#ctor(System.Windows.Forms.Control,System.Windows.Forms.Form,System.String)", Justification = "Jaldetix: I have no other idea how to load the searchform without the innecssairy generation of a new handle for the form with the 'this.Show()' might be a better approch but the form should be a modeless dialog .")]
        public DRGenericLVTVSearchForm(Control sourceControl, Form ownerForm, string objectBeingSearched)
        {
            try
            {
                //0) Initialize components:                
                InitializeComponent();

                //----------------------
                // Set attributes:
                //----------------------
                if (String.IsNullOrEmpty(objectBeingSearched) == true)
                {
                    // A null or empty name is shown as a placeholder, and the placeholder also
                    // ends up in the window title.
                    drTextBoxClassObjectBeingSearched.Text = "Mixed Objects List";
                }
                else
                {
                    drTextBoxClassObjectBeingSearched.Text = objectBeingSearched;
                }
                // For example, an objectBeingSearched of "Disk drives" gives the title "Searching
                // on object: Disk drives".
                this.Text = "Searching on object: " + drTextBoxClassObjectBeingSearched.Text;

                //----------------------
                // Set Owner:
                //----------------------
                if (ownerForm != null)
                {
                    // An owned form closes with its owner. FormClosing then sees FormOwnerClosing
                    // and lets the form really close instead of hiding.
                    this.Owner = ownerForm;
                }

                // Take over the control to be searched on according to its class:
                if (sourceControl is TreeView)
                {
                    // TreeView is tested first. The later branches convert with as, so they set a
                    // target only when the class also derives from TreeView or ListView; otherwise
                    // only the flags change.
                    this.TargetTreeView = sourceControl as TreeView;
                    this.isTreeViewSearch = true;
                    this.isListViewSearch = false;
                }
                else
                    if (sourceControl is DRTreeViewExClass)
                    {
                        this.TargetTreeView = sourceControl as TreeView;
                        this.isTreeViewSearch = true;
                        this.isListViewSearch = false;
                    }
                    else
                        if (sourceControl is ListView)
                        {
                            this.TargetListView = sourceControl as ListView;
                            this.isTreeViewSearch = false;
                            this.isListViewSearch = true;
                        }
                        else
                            if (sourceControl is DRListViewClass)
                            {
                                this.TargetListView = sourceControl as ListView;
                                this.isTreeViewSearch = false;
                                this.isListViewSearch = true;
                            }
                            else
                                if (sourceControl is DRListViewExClass)
                                {
                                    this.TargetListView = sourceControl as ListView;
                                    this.isTreeViewSearch = false;
                                    this.isListViewSearch = true;
                                }
                                else
                                {
                                    // Any other control leaves both targets null, which leads to
                                    // the exception thrown below.
                                    this.isTreeViewSearch = false;
                                    this.isListViewSearch = false;
                                }

                if (this.TargetListView != null)
                {
                    // The results list gets the source's columns because each hit is a copy of a
                    // source item, so sub-items line up under the same headers. The tree tab is
                    // removed so only the list tab remains and is selected.
                    ColumnHeader[] cols = DRStaticMethods.ListViewOperations.CloneListViewColumnHeaders(this.TargetListView, this.components);
                    this.drListViewClassExSearchFoundListViewItems.Columns.AddRange(cols);
                    this.drTabControlClassListTreeResults.TabPages.Remove(this.tabPageTreeViewResults);
                }
                else
                    if (this.TargetTreeView != null)
                {
                    // Removing the list tab leaves the tree results tab as the only and selected
                    // one, and GetSelectedSearchResultsListViewObject depends on that.
                    this.drTabControlClassListTreeResults.TabPages.Remove(this.tabPageListViewResults);
                }
                else
                {
                    // Thrown inside the try so the catch below reports it instead of the caller
                    // receiving it.
                    throw new DRDataStructures.DeviceRemoverException("No source object given to perform search on.");
                }
            }
            catch (Exception ex)
            {
                // Reporting against the main form rather than this one, because this form may not
                // be fully usable after a failed setup.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }

        /// <summary>
        /// The button works as a toggle. FindItemInControl sets its Tag to a marker while a search
        /// runs, and because the search loops pump messages, a second click re-enters this handler
        /// during the search.
        /// </summary>
        private void drButtonClassStartSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.drButtonClassStartSearch.Tag != null)
                {
                    // The running loop sees the flag at its next check and breaks. Clearing Tag
                    // here means a further click starts a new search only after the current one
                    // has unwound.
                    this.cancelSearch = true;
                    this.drButtonClassStartSearch.Tag = null;
                    return;
                }

                // Search occoured through ListViewItems:
                if (this.TargetListView != null)
                {
                    // The list target is checked before the tree target, matching the order the
                    // constructor uses when it removes tabs.
                    this.FindItemInControl(this.TargetListView, this.drTextBoxClassItemToSearchFor.Text);
                }
                else
                    // Search occoured through TreeNodes:
                    if (this.TargetTreeView != null)
                {
                    // The tree search reads TargetTreeView itself; the argument here is used only
                    // for the type and emptiness checks.
                    this.FindItemInControl(this.TargetTreeView, this.drTextBoxClassItemToSearchFor.Text);
                }
                else
                {
                    // Reached only when neither target was set, as with the parameterless
                    // constructor.
                    throw new NullReferenceException("The target object is not a valid refrence to a searchable object.");
                }

                // The search text is added to the box's suggestion list after every completed
                // call, including cancelled searches.
                this.drTextBoxClassItemToSearchFor.AutoCompleteCustomSource.Add(this.drTextBoxClassItemToSearchFor.Text);
            }
            catch (Exception ex)
            {
                // FindItemInControl catches its own errors, so this mainly shows the
                // missing-target case.
                DRMessageBoxClass.Show("Could not find any Items. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs one whole search synchronously on the UI thread. It disables input, clears both
        /// result lists, resets progress, dispatches by control type, and restores every control in
        /// finally, even on error or cancel.
        /// </summary>
        private void FindItemInControl(object targetObject, string textToFind)
        {
            try
            {
                this.drButtonClassStartSearch.Image = DeviceRemover.Properties.Resources.DRStop;
                this.drButtonClassStartSearch.Text = "&Cancel";
                // A fresh object marks "search running" for the Find click handler; its identity
                // does not matter, only that it is non-null.
                this.drButtonClassStartSearch.Tag = new object();
                this.drCheckBoxClassUseRegularExpressions.Enabled = false;

                this.drListViewClassExSearchFoundListViewItems.Enabled = false;
                this.drListViewClassExSearchFoundTreeViewItems.Enabled = false;
                this.drButtonClassSaveSearchResults.Enabled = false;
                // These chained assignments copy false down, so Clear and the search box are
                // disabled too. The loops re-read the box text on every comparison, so the pattern
                // stays fixed for the whole run.
                this.drButtonClassClearSearch.Enabled = drButtonClassSaveSearchResults.Enabled;
                this.drTextBoxClassItemToSearchFor.Enabled = drButtonClassClearSearch.Enabled;

                // BeginUpdate stops repainting while hits are added; the matching EndUpdate calls
                // sit in finally so painting resumes after errors.
                this.drListViewClassExSearchFoundListViewItems.BeginUpdate();
                this.drListViewClassExSearchFoundTreeViewItems.BeginUpdate();
                // Both lists are emptied, so each search replaces earlier results rather than
                // adding to them.
                this.drListViewClassExSearchFoundListViewItems.Items.Clear();
                this.drListViewClassExSearchFoundTreeViewItems.Items.Clear();

                // The bar acts as a looping activity indicator, not a percentage; the loops wrap
                // its value from 100 back to 0.
                this.drProgressBarExSearchProgress.Minimum = 0;
                this.drProgressBarExSearchProgress.Maximum = 100;
                this.drProgressBarExSearchProgress.Value = 0;
                this.drProgressBarExSearchProgress.ProgressBarMessage = "Starting search ...";
                this.drProgressBarExSearchProgress.ProgresBarColor = Color.DarkGreen;

                if (targetObject is ListView)
                {
                    // Check if there are items in that list.
                    ListView targetListView = targetObject as ListView;
                    // An empty source is reported as an error through the catch below rather than
                    // finishing with zero hits.
                    if (targetListView.Items.Count == 0)
                    {
                        throw new Exception("Searching on this object is not possible. Object has no items available that can be searched on.");
                    }

                    this.FindListViewItemsByText(targetListView);
                }
                else
                    if (targetObject is TreeView)
                {
                    // Check if there are out-standing Nodes in that treeview:
                    TreeView targetTreeView = targetObject as TreeView;
                    if (targetTreeView.Nodes.Count == 0)
                    {
                        throw new Exception("Searching on this object is not possible. Object has no nodes available that can be searched on.");
                    }

                    // Search occoured through TreeNodes:
                    // A null node makes the search start at all root nodes of the target tree view.
                    this.FindTreeNodesByText(null);
                }
                else
                {
                    throw new Exception("Searching on this object type is not supported.");
                }

                // The loops only break on cancel, so a cancelled search also ends here and shows
                // "Search finished" with a full bar.
                this.drProgressBarExSearchProgress.ProgressBarMessage = "Search finished ...";
                this.drProgressBarExSearchProgress.ProgresBarColor = Color.DarkBlue;
                this.drProgressBarExSearchProgress.Value = this.drProgressBarExSearchProgress.Maximum;
            }
            catch (Exception ex)
            {
                // On error the bar is reset instead of filled, and the exception text goes to the
                // debug output as well as a system-modal warning.
                this.drProgressBarExSearchProgress.Value = 0;
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                DRMessageBoxClass.Show("Error while searching for object. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal);
            }
            finally
            {
                this.drListViewClassExSearchFoundTreeViewItems.EndUpdate();
                this.drListViewClassExSearchFoundListViewItems.EndUpdate();

                this.drCheckBoxClassUseRegularExpressions.Enabled = true;
                this.drListViewClassExSearchFoundListViewItems.Enabled = true;
                this.drListViewClassExSearchFoundTreeViewItems.Enabled = true;

                this.drButtonClassStartSearch.Text = "&Find";
                this.drButtonClassStartSearch.Tag = null;
                this.drButtonClassStartSearch.Image = DeviceRemover.Properties.Resources.DRSearch;
                // Cleared here so a cancel requested during this run cannot stop the next one.
                this.cancelSearch = false;

                if (this.isListViewSearch == true)
                {
                    // Convert.ToBoolean of a count is false only for 0; for example, 3 hits enable
                    // Save.
                    this.drButtonClassSaveSearchResults.Enabled = Convert.ToBoolean(this.drListViewClassExSearchFoundListViewItems.Items.Count);
                }
                else
                    if (this.isTreeViewSearch == true)
                {
                    this.drButtonClassSaveSearchResults.Enabled = Convert.ToBoolean(this.drListViewClassExSearchFoundTreeViewItems.Items.Count);
                }

                // Clear follows Save, so both are available exactly when the current kind of
                // results list has hits.
                this.drButtonClassClearSearch.Enabled = drButtonClassSaveSearchResults.Enabled;
                this.drTextBoxClassItemToSearchFor.Enabled = true;
            }
        }

        /// <summary>
        /// Checks every sub-item of every source item; in WinForms the first sub-item holds the
        /// item's own text. An item is copied into the results at most once, because the sub-item
        /// loop breaks at its first match.
        /// </summary>
        private void FindListViewItemsByText(ListView targetList)
        {
            // Do not use the built-in search, because it does not what is should ...
            foreach (ListViewItem tempItem in targetList.Items)
            {
                // Checked per item and per sub-item below, so a cancel is noticed within one
                // sub-item comparison.
                if (this.cancelSearch == true)
                {
                    break;
                }

                foreach (ListViewItem.ListViewSubItem subItem in tempItem.SubItems)
                {
                    if (this.cancelSearch == true)
                    {
                        break;
                    }

                    // Strings can regular expressions:
                    // 1. Only regular expressions
                    if (this.drCheckBoxClassUseRegularExpressions.Checked == true)
                    {
                        // The pattern is taken from the box on each call. An invalid pattern makes
                        // Regex.IsMatch throw ArgumentException, which FindItemInControl reports
                        // as a search error.
                        if (Regex.IsMatch(subItem.Text, this.drTextBoxClassItemToSearchFor.Text, RegexOptions.IgnoreCase) == true)
                        {
                            ListViewItem searchTempClone = DRStaticMethods.ListViewOperations.CopyListViewItem(tempItem);
                            searchTempClone.Tag = searchTempClone.GetHashCode();

                            this.drListViewClassExSearchFoundListViewItems.Items.Add(searchTempClone);
                            // The tooltip is built from the copy after it has been added, limited
                            // to the row count in the constant.
                            searchTempClone.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(searchTempClone, toolTipNumberOfRowsToDisplayForListViewItemToolTip);

                            // Stops scanning this item's sub-items, so the progress update and
                            // DoEvents below run only for non-matching sub-items.
                            break;
                        }
                    }
                    else
                    // 2. No regular expressions:
                    // Fallback to *.indexOf(wordSearch)
                    if (subItem.Text.ToUpperInvariant().IndexOf(this.drTextBoxClassItemToSearchFor.Text.ToUpperInvariant(), StringComparison.InvariantCultureIgnoreCase) != -1)
                    {
                        // Substring match with case ignored, so "usb" finds "Generic USB Hub". The
                        // copy is stored, not the source item, so the double-click handler has to
                        // look the source up again by content.
                        ListViewItem searchTempClone = DRStaticMethods.ListViewOperations.CopyListViewItem(tempItem);
                        searchTempClone.Tag = searchTempClone.GetHashCode();

                        this.drListViewClassExSearchFoundListViewItems.Items.Add(searchTempClone);
                        searchTempClone.ToolTipText = DRStaticMethods.ListViewOperations.GetListViewItemProperties(searchTempClone, toolTipNumberOfRowsToDisplayForListViewItemToolTip);

                        break;
                    }

                    // Pumping messages after each sub-item keeps the dialog responsive and lets a
                    // Cancel click be handled mid-item.
                    this.drProgressBarExSearchProgress.ProgressBarMessage = subItem.Text;
                    Application.DoEvents();
                }
                this.drProgressBarExSearchProgress.ProgressBarMessage = tempItem.Text;
                // Wraps at 100. Starting from 0, after 150 items the bar reads 49, because item
                // 101 resets it to 0 and the next 49 items each add 1.
                if (this.drProgressBarExSearchProgress.Value == 100)
                {
                    this.drProgressBarExSearchProgress.Value = 0;
                }
                else
                {
                    this.drProgressBarExSearchProgress.Value++;
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Walks the tree depth-first. Each node is tested, then its children are searched
        /// recursively, then progress advances. A null argument starts at the target tree's root
        /// nodes, and recursion depth equals tree depth.
        /// </summary>
        private void FindTreeNodesByText(TreeNode targetNode)
        {
            foreach (TreeNode tempNode in (targetNode != null ? targetNode.Nodes : this.TargetTreeView.Nodes))
            {
                // Once cancelSearch is set, each recursion level breaks at its next check, because
                // the flag stays true until FindItemInControl's finally.
                if (this.cancelSearch == true)
                {
                    break;
                }

                this.drProgressBarExSearchProgress.ProgressBarMessage = tempNode.Text;
                Application.DoEvents();

                // 1. Only regular expressions
                if (this.drCheckBoxClassUseRegularExpressions.Checked == true)
                {
                    // The regex branch tests only the node text, not its path, with the same
                    // invalid-pattern behaviour as the list search.
                    if (Regex.IsMatch(tempNode.Text, this.drTextBoxClassItemToSearchFor.Text, RegexOptions.IgnoreCase) == true)
                    {
                        // The key combines the full path, level, index and handle. With the
                        // default separator, node "USB" at level 1, index 2 under "Devices" gives
                        // "Devices\USB_1_2_" followed by the handle.
                        string lvItemKey = tempNode.FullPath + "_" + tempNode.Level.ToString() + "_" + tempNode.Index + "_" + tempNode.Handle.ToString();
                        ListViewItem lvItem = this.drListViewClassExSearchFoundTreeViewItems.Items.Add(lvItemKey, tempNode.Text, 0);
                        // The node's window handle is stored so the double-click handler can map
                        // the hit back to the live node with TreeNode.FromHandle.
                        lvItem.Tag = tempNode.Handle;

                        // Sub-items are added in the order of the designer columns: text, full
                        // path, level, index. Each sub-item's Tag repeats its text.
                        lvItem.SubItems.Add(tempNode.FullPath).Tag = tempNode.FullPath;
                        lvItem.SubItems.Add(tempNode.Level.ToString()).Tag = tempNode.Level.ToString();
                        lvItem.SubItems.Add(tempNode.Index.ToString()).Tag = tempNode.Index.ToString();
                    }
                }
                else
                // 2. No regular expressions:
                // Fallback to *.indexOf(wordSearch) 
                if (tempNode.Text.ToUpperInvariant().IndexOf(this.drTextBoxClassItemToSearchFor.Text, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    // Substring branch. Only the node text is upper-cased, but the comparison
                    // ignores case anyway, so "disk" finds "Disk drives".
                    string lvItemKey = tempNode.FullPath + "_" + tempNode.Level.ToString() + "_" + tempNode.Index + "_" + tempNode.Handle.ToString();
                    ListViewItem lvItem = this.drListViewClassExSearchFoundTreeViewItems.Items.Add(lvItemKey, tempNode.Text, 0);
                    lvItem.Tag = tempNode.Handle;

                    lvItem.SubItems.Add(tempNode.FullPath).Tag = tempNode.FullPath;
                    lvItem.SubItems.Add(tempNode.Level.ToString()).Tag = tempNode.Level.ToString();
                    lvItem.SubItems.Add(tempNode.Index.ToString()).Tag = tempNode.Index.ToString();
                }

                // Children are searched whether or not the parent matched, so both a parent and
                // its child can appear as hits.
                this.FindTreeNodesByText(tempNode);

                if (this.drProgressBarExSearchProgress.Value == 100)
                {
                    this.drProgressBarExSearchProgress.Value = 0;
                }
                else
                {
                    this.drProgressBarExSearchProgress.Value++;
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Acts only when exactly one hit is selected. The handler is also called with null
        /// arguments from the Enter key handler and does not use them.
        /// </summary>
        private void drListViewClassExSearchFoundTreeViewItems_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drListViewClassExSearchFoundTreeViewItems.SelectedItems.Count == 1)
                {
                    IntPtr targetHandle = (IntPtr)this.drListViewClassExSearchFoundTreeViewItems.SelectedItems[0].Tag;
                    // Resolves the stored handle against the target tree; if that fails or the
                    // node is gone, the error is reported by the catch below.
                    TreeNode nodeToSelectInTreeView = TreeNode.FromHandle(this.TargetTreeView, targetHandle);
                    
                    this.TargetTreeView.SelectedNode = nodeToSelectInTreeView;
                    nodeToSelectInTreeView.EnsureVisible();
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                DRMessageBoxClass.Show("Error while selecting found object in target view. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal);
            }
        }

        private void drListViewClassExSearchFoundListViewItems_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Hits are copies, so the source item is found by comparing content hashes. A
                // linear scan selects the first source item with the same hash, so rows with
                // identical content always select the first one.
                if (this.drListViewClassExSearchFoundListViewItems.SelectedItems.Count == 1)
                {
                    ListViewItem itemToFind = this.drListViewClassExSearchFoundListViewItems.SelectedItems[0];
                    string hashKeyOfItemToFind = DRStaticMethods.ListViewOperations.GenerateMD5HashForListViewItem(itemToFind);

                    foreach (ListViewItem lvItem in this.TargetListView.Items)
                    {
                        if (hashKeyOfItemToFind == DRStaticMethods.ListViewOperations.GenerateMD5HashForListViewItem(lvItem))
                        {
                            // Mark the parent, if the target listvies is in a tabpage.
                            // Doing so should help the user to recognize the listview in which the listviewitem 
                            // was selected:
                            try
                            {
                                // Exact type comparison, so only TabPage and DRTabPageClass
                                // parents cause the tab switch. Any failure is swallowed so the
                                // item is still selected.
                                if ((this.TargetListView.Parent.GetType() == typeof(TabPage)) || (this.TargetListView.Parent.GetType() == typeof(DRTabPageClass)))
                                {
                                    TabPage parentTabPage = this.TargetListView.Parent as TabPage;
                                    (parentTabPage.Parent as TabControl).SelectedTab = parentTabPage;
                                }
                            }
                            catch {;}
                            lvItem.Selected = true;
                            lvItem.EnsureVisible();
                            return;
                        }
                        // Messages are pumped between comparisons to keep the UI responsive on
                        // large lists.
                        Application.DoEvents();
                    }
                    // No source item had matching content, for example because the source list
                    // changed after the search.
                    throw new DRDataStructures.DeviceRemoverException("Could not find selected object in the target view.");
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
                DRMessageBoxClass.Show("Error while selecting found object in target view. Reason:\n\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal);
            }
        }

        /// <summary>
        /// Close runs the FormClosing handler below, which decides whether the form is hidden or
        /// really closed.
        /// </summary>
        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// An empty box gives length 0 and so disables Find; any typed character enables it.
        /// </summary>
        private void drTextBoxClassItemToSearchFor_TextChanged(object sender, EventArgs e)
        {
            this.drButtonClassStartSearch.Enabled = Convert.ToBoolean(this.drTextBoxClassItemToSearchFor.Text.Length);
        }

        /// <summary>
        /// User closes only hide the form, so it and its results stay available. Owner close,
        /// shutdown, application exit and Task Manager let it close and set cancelSearch so a
        /// running loop stops.
        /// </summary>
        private void DRGenericLVTVSearchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != System.Windows.Forms.CloseReason.FormOwnerClosing
                && e.CloseReason != System.Windows.Forms.CloseReason.WindowsShutDown
                && e.CloseReason != System.Windows.Forms.CloseReason.ApplicationExitCall
                && e.CloseReason != System.Windows.Forms.CloseReason.TaskManagerClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                this.cancelSearch = true;
            }
        }

        /// <summary>
        /// Saves the results list of the visible tab, with the search text in the dialog title.
        /// </summary>
        private void drButtonClassSaveSearchResults_Click(object sender, EventArgs e)
        {
            try
            {
                DRStaticMethods.ListViewOperations.SaveListViewContent(GetSelectedSearchResultsListViewObject(), "Save Search Result for Search String: \"" + this.drTextBoxClassItemToSearchFor.Text + "\" ...", "");
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }

        /// <summary>
        /// Chooses the results list by the selected tab. The constructor removes one tab, so
        /// normally the remaining one is returned; null is returned if neither tab is selected.
        /// </summary>
        private ListView GetSelectedSearchResultsListViewObject()
        {

            if (this.drTabControlClassListTreeResults.SelectedTab == this.tabPageListViewResults)
            {
                return this.drListViewClassExSearchFoundListViewItems;
            }
            else
                if (this.drTabControlClassListTreeResults.SelectedTab == this.tabPageTreeViewResults)
            {
                return this.drListViewClassExSearchFoundTreeViewItems;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Asks first, with No as the default button, and empties only the visible tab's results.
        /// Save and Clear are then both disabled.
        /// </summary>
        private void drButtonClassClearSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (DRMessageBoxClass.Show("Do you really want to delete the search result?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.GetSelectedSearchResultsListViewObject().Items.Clear();
                    this.drButtonClassSaveSearchResults.Enabled = false;
                    this.drButtonClassClearSearch.Enabled = drButtonClassSaveSearchResults.Enabled;
                }
            }
            catch (Exception ex)
            {
                // A failure, such as a null results list, resets the bar and goes to the standard
                // error dialog.
                this.drProgressBarExSearchProgress.Value = 0;
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            }
        }

        /// <summary>
        /// Enter ('\r') jumps to the source item like a double-click. Every key press is marked
        /// handled, not only Enter.
        /// </summary>
        private void drListViewClassExSearchFoundItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.drListViewClassExSearchFoundListViewItems_DoubleClick(null, null);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Same as the list handler, but for tree hits.
        /// </summary>
        private void drListViewClassExSearchFoundTreeViewItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.drListViewClassExSearchFoundTreeViewItems_DoubleClick(null, null);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Return starts a search only when Find is enabled, meaning the box has text. Return is
        /// marked handled either way.
        /// </summary>
        private void drTextBoxClassItemToSearchFor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (drButtonClassStartSearch.Enabled == true)
                {
                    drButtonClassStartSearch.PerformClick();
                }
                e.Handled = true;
            }
        }

    }
    #endregion
}
