using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using DeviceRemover.Globals;
using DeviceRemover.Classes;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;
using System.IO.Compression;

namespace DeviceRemover.Forms
{

    /// <summary>
    /// Small Form for Registry Export Features
    /// </summary>
    internal sealed class DRExportSystemRegistryHivesForm : DRBaseForm
    {
        /// <summary>
        /// Identifies a registry hive entry shown in the ListView control.
        /// </summary>
        public class KeyIdentifier
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="KeyIdentifier" /> class.
            /// </summary>
            /// <param name="regPredefinedKey">A predefined registry key value.</param>
            /// <param name="isFileSystemObject">
            /// Is this a file system object (<see langword="true" />)
            /// or a registry object (<see langword="false" />)?
            /// </param>
            /// <param name="fileSystemObject">The file system object name.</param>
            public KeyIdentifier(Globals.DRWin32API.HKEY_PredefinedKeys regPredefinedKey, bool isFileSystemObject, string fileSystemObject)
            {
                // Built only in BuildSystemRegistryHiveKeys, where every entry is a registry
                // object with an empty file-system name.
                RegPredefinedKey = regPredefinedKey;
                IsFileSystemObject = isFileSystemObject;
                FileSystemObject = fileSystemObject;
            }

            /// <summary>
            /// Is this a file system object (<see langword="true" />) or
            /// a registry object (<see langword="false" />).
            /// </summary>
            /// <value><see langword="true" /> or <see langword="false" />.</value>
            /// <returns>
            /// <see langword="true" /> or <see langword="false" />.
            /// </returns>
            public bool IsFileSystemObject { get; set; }

            /// <summary>
            /// The file system object name.
            /// </summary>
            /// <value>The object name.</value>
            /// <returns>The object name.</returns>
            public string FileSystemObject { get; set; }

            /// <summary>
            /// Gets or sets the registry key.
            /// </summary>
            /// <value>A predefined registry key value.</value>
            /// <returns>A predefined registry key.</returns>
            public HKEY_PredefinedKeys RegPredefinedKey { get; set; }
        }

        /// <summary>
        /// Registry export mode enumeration.
        /// </summary>
        private enum RegistryExportMode : byte
        {
            /// <summary>
            /// Chosen per hive in CommitExportThreadRegistryKeys from the three format radio
            /// buttons.
            /// </summary>
            ExportBinary = 0,
            ExportTextual = 1,
            ExportBoth = 2,
            ExportSystemConfig = 3
        }

        #region Custom Delegates

        /// <summary>
        /// Custom message box delegate.
        /// </summary>
        /// <param name="text">Message body</param>
        /// <param name="caption">Message caption</param>
        /// <param name="buttons">Message push buttons</param>
        /// <param name="icon">Message icon</param>
        /// <param name="defaultbutton">Message default pushbutton</param>
        /// <returns>Dialog result</returns>
        private delegate DialogResult ShowMessageBoxDelegate(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton);

        /// <summary>
        /// FinishExport delegate procedure
        /// </summary>
        private delegate void FinishExportDelegate();

        #endregion

        #region Form Controls
        private System.ComponentModel.IContainer components;
        private DeviceRemover.Classes.DRListViewClass drListViewClassAvailableRegistryHives;
        private System.Windows.Forms.ColumnHeader columnHeaderHiveKey;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassAvailableRegistryHives;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassHiveExportFormat;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassRegistryStandard;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassWindowsRegistryEditorVersion5;
        private DeviceRemover.Classes.DRGroupBoxClass drGroupBoxClassExportOptions;
        private DeviceRemover.Classes.DRButtonClass buttonClose;
        private DeviceRemover.Classes.DRButtonClass buttonStartStopExport;
        private DeviceRemover.Classes.DRStatusStripClass drStatusStripClassExportStatus;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelStatus;
        private DeviceRemover.Classes.DRToolStripStatusLabelClass toolStripStatusLabelProgressInfo;
        private DeviceRemover.Classes.DRToolStripProgressBarClass toolStripProgressBarProgress;
        private System.Windows.Forms.ImageList imageListKeyImages;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassDoBoth;
        private DeviceRemover.Classes.DRButtonClass drButtonClassSelectExportFolderLocation;
        private DeviceRemover.Classes.DRTextBoxClass drTextBoxClassExportFolderLocation;
        private DeviceRemover.Classes.DRLabelClass drLabelClassExportFolderLocation;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogExportLocation;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassOverwriteExistingFile;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassRenameExistingFile;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassGZCompressTargetFiles;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassRemoveUncompressedAfterExport;
        private DeviceRemover.Classes.DRButtonClass drButtonClassOpenRegistryEditor;
        private DeviceRemover.Classes.DRCheckBoxClass drCheckBoxClassCreateMD5CheckSumFile;
        private DeviceRemover.Classes.DRRadioButtonClass drRadioButtonClassBackupRawSystemRegistryFiles;
        #endregion

        #region Local Variables
        /// <summary>
        /// A reference to the main form.
        /// </summary>
        private DRMainForm drMainForm = null;
        /// <summary>
        /// Contains if teh form can be closed
        /// </summary>
        private bool FormCanBeClosed = false;
        /// <summary>
        /// Contains if the export process should be aborted
        /// </summary>
        private bool AbortExportProcess = false;
        /// <summary>
        /// Contains if the export engine is still running
        /// </summary>
        private bool ExportIsRunning = false;
        /// <summary>
        /// Contains the registry export start time
        /// </summary>
        private System.DateTime ExportStartTime = DateTime.MinValue;
        /// <summary>
        /// Contains the registry export finished time
        /// </summary>
        private System.DateTime ExportFinishedTime = DateTime.MinValue;
        /// <summary>
        /// Finish export procedure timer
        /// </summary>
        private Stopwatch ExportFinishTimer = null;
        /// <summary>
        /// Sanitized machine name to use as Registry backup file extension
        /// </summary>
        private string FileSystemSafeMachineName = string.Empty;
        #endregion

        #region Form Base Functions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> if managed resources should be disposed;
        /// otherwise, <see langword="false" />.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the image list created with it, so disposing it releases those
            // resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager drForm = new System.ComponentModel.ComponentResourceManager(typeof(DRExportSystemRegistryHivesForm));
            this.drListViewClassAvailableRegistryHives = new DeviceRemover.Classes.DRListViewClass();
            this.columnHeaderHiveKey = new System.Windows.Forms.ColumnHeader();
            this.imageListKeyImages = new System.Windows.Forms.ImageList(this.components);
            this.drGroupBoxClassAvailableRegistryHives = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drGroupBoxClassHiveExportFormat = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drRadioButtonClassRegistryStandard = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drRadioButtonClassBackupRawSystemRegistryFiles = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drRadioButtonClassDoBoth = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drRadioButtonClassWindowsRegistryEditorVersion5 = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drGroupBoxClassExportOptions = new DeviceRemover.Classes.DRGroupBoxClass();
            this.drCheckBoxClassCreateMD5CheckSumFile = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drCheckBoxClassRemoveUncompressedAfterExport = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drCheckBoxClassGZCompressTargetFiles = new DeviceRemover.Classes.DRCheckBoxClass();
            this.drRadioButtonClassRenameExistingFile = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drRadioButtonClassOverwriteExistingFile = new DeviceRemover.Classes.DRRadioButtonClass();
            this.drButtonClassSelectExportFolderLocation = new DeviceRemover.Classes.DRButtonClass();
            this.drTextBoxClassExportFolderLocation = new DeviceRemover.Classes.DRTextBoxClass();
            this.drLabelClassExportFolderLocation = new DeviceRemover.Classes.DRLabelClass();
            this.buttonClose = new DeviceRemover.Classes.DRButtonClass();
            this.buttonStartStopExport = new DeviceRemover.Classes.DRButtonClass();
            this.drStatusStripClassExportStatus = new DeviceRemover.Classes.DRStatusStripClass();
            this.toolStripStatusLabelStatus = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripStatusLabelProgressInfo = new DeviceRemover.Classes.DRToolStripStatusLabelClass();
            this.toolStripProgressBarProgress = new DeviceRemover.Classes.DRToolStripProgressBarClass();
            this.folderBrowserDialogExportLocation = new System.Windows.Forms.FolderBrowserDialog();
            this.drButtonClassOpenRegistryEditor = new DeviceRemover.Classes.DRButtonClass();
            this.drGroupBoxClassAvailableRegistryHives.SuspendLayout();
            this.drGroupBoxClassHiveExportFormat.SuspendLayout();
            this.drGroupBoxClassExportOptions.SuspendLayout();
            this.drStatusStripClassExportStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // drListViewClassAvailableRegistryHives
            // 
            this.drListViewClassAvailableRegistryHives.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.drListViewClassAvailableRegistryHives.CheckBoxes = true;
            this.drListViewClassAvailableRegistryHives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderHiveKey});
            this.drListViewClassAvailableRegistryHives.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListViewClassAvailableRegistryHives.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewClassAvailableRegistryHives.DontEraseBackground = false;
            this.drListViewClassAvailableRegistryHives.DropDownMenuShowAllowed = false;
            this.drListViewClassAvailableRegistryHives.FullRowSelect = true;
            this.drListViewClassAvailableRegistryHives.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.drListViewClassAvailableRegistryHives.HideSelection = false;
            this.drListViewClassAvailableRegistryHives.Location = new System.Drawing.Point(3, 16);
            this.drListViewClassAvailableRegistryHives.MouseFromMenuClicked = false;
            this.drListViewClassAvailableRegistryHives.MultiSelect = false;
            this.drListViewClassAvailableRegistryHives.Name = "drListViewClassAvailableRegistryHives";
            this.drListViewClassAvailableRegistryHives.NoItemsMessage = null;
            this.drListViewClassAvailableRegistryHives.ShowItemToolTips = true;
            this.drListViewClassAvailableRegistryHives.Size = new System.Drawing.Size(278, 287);
            this.drListViewClassAvailableRegistryHives.SmallImageList = this.imageListKeyImages;
            this.drListViewClassAvailableRegistryHives.TabIndex = 0;
            this.drListViewClassAvailableRegistryHives.TagEx = null;
            this.drListViewClassAvailableRegistryHives.UseCompatibleStateImageBehavior = false;
            this.drListViewClassAvailableRegistryHives.View = System.Windows.Forms.View.Details;
            this.drListViewClassAvailableRegistryHives.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.drListViewClassAvailableRegistryHives_ItemChecked);
            // 
            // columnHeaderHiveKey
            // 
            this.columnHeaderHiveKey.Text = "Hive Key";
            this.columnHeaderHiveKey.Width = 249;
            // 
            // imageListKeyImages
            // 
            this.imageListKeyImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListKeyImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListKeyImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // drGroupBoxClassAvailableRegistryHives
            // 
            this.drGroupBoxClassAvailableRegistryHives.Controls.Add(this.drListViewClassAvailableRegistryHives);
            this.drGroupBoxClassAvailableRegistryHives.Location = new System.Drawing.Point(6, 9);
            this.drGroupBoxClassAvailableRegistryHives.Name = "drGroupBoxClassAvailableRegistryHives";
            this.drGroupBoxClassAvailableRegistryHives.Size = new System.Drawing.Size(284, 306);
            this.drGroupBoxClassAvailableRegistryHives.TabIndex = 1;
            this.drGroupBoxClassAvailableRegistryHives.TabStop = false;
            this.drGroupBoxClassAvailableRegistryHives.TagEx = null;
            this.drGroupBoxClassAvailableRegistryHives.Text = "Available Registry Hives:";
            // 
            // drGroupBoxClassHiveExportFormat
            // 
            this.drGroupBoxClassHiveExportFormat.Controls.Add(this.drRadioButtonClassRegistryStandard);
            this.drGroupBoxClassHiveExportFormat.Controls.Add(this.drRadioButtonClassBackupRawSystemRegistryFiles);
            this.drGroupBoxClassHiveExportFormat.Controls.Add(this.drRadioButtonClassDoBoth);
            this.drGroupBoxClassHiveExportFormat.Controls.Add(this.drRadioButtonClassWindowsRegistryEditorVersion5);
            this.drGroupBoxClassHiveExportFormat.Location = new System.Drawing.Point(296, 9);
            this.drGroupBoxClassHiveExportFormat.Name = "drGroupBoxClassHiveExportFormat";
            this.drGroupBoxClassHiveExportFormat.Size = new System.Drawing.Size(319, 306);
            this.drGroupBoxClassHiveExportFormat.TabIndex = 2;
            this.drGroupBoxClassHiveExportFormat.TabStop = false;
            this.drGroupBoxClassHiveExportFormat.TagEx = null;
            this.drGroupBoxClassHiveExportFormat.Text = "Hive Export Format:";
            // 
            // drRadioButtonClassRegistryStandard
            // 
            this.drRadioButtonClassRegistryStandard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassRegistryStandard.Location = new System.Drawing.Point(6, 122);
            this.drRadioButtonClassRegistryStandard.Name = "drRadioButtonClassRegistryStandard";
            this.drRadioButtonClassRegistryStandard.Size = new System.Drawing.Size(301, 95);
            this.drRadioButtonClassRegistryStandard.TabIndex = 0;
            this.drRadioButtonClassRegistryStandard.TagEx = null;
            this.drRadioButtonClassRegistryStandard.Text = drForm.GetString("drRadioButtonClassRegistryStandard.Text");
            this.drRadioButtonClassRegistryStandard.UseVisualStyleBackColor = true;
            this.drRadioButtonClassRegistryStandard.CheckedChanged += new System.EventHandler(this.drRadioButtonClassExportSystemRegistryModeSelected_CheckedChanged);
            // 
            // drRadioButtonClassBackupRawSystemRegistryFiles
            // 
            this.drRadioButtonClassBackupRawSystemRegistryFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassBackupRawSystemRegistryFiles.Location = new System.Drawing.Point(6, 223);
            this.drRadioButtonClassBackupRawSystemRegistryFiles.Name = "drRadioButtonClassBackupRawSystemRegistryFiles";
            this.drRadioButtonClassBackupRawSystemRegistryFiles.Size = new System.Drawing.Size(307, 77);
            this.drRadioButtonClassBackupRawSystemRegistryFiles.TabIndex = 3;
            this.drRadioButtonClassBackupRawSystemRegistryFiles.TabStop = true;
            this.drRadioButtonClassBackupRawSystemRegistryFiles.TagEx = null;
            this.drRadioButtonClassBackupRawSystemRegistryFiles.Text = drForm.GetString("drRadioButtonClassBackupRawSystemRegistryFiles.Text");
            this.drRadioButtonClassBackupRawSystemRegistryFiles.UseVisualStyleBackColor = true;
            this.drRadioButtonClassBackupRawSystemRegistryFiles.CheckedChanged += new System.EventHandler(this.drRadioButtonClassExportSystemRegistryModeSelected_CheckedChanged);
            // 
            // drRadioButtonClassDoBoth
            // 
            this.drRadioButtonClassDoBoth.Checked = true;
            this.drRadioButtonClassDoBoth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassDoBoth.Location = new System.Drawing.Point(6, 15);
            this.drRadioButtonClassDoBoth.Name = "drRadioButtonClassDoBoth";
            this.drRadioButtonClassDoBoth.Size = new System.Drawing.Size(301, 37);
            this.drRadioButtonClassDoBoth.TabIndex = 2;
            this.drRadioButtonClassDoBoth.TabStop = true;
            this.drRadioButtonClassDoBoth.TagEx = null;
            this.drRadioButtonClassDoBoth.Text = "[Export binary AND textual] formats below. The target Export folders final content" +
                " will  be very large!";
            this.drRadioButtonClassDoBoth.UseVisualStyleBackColor = true;
            this.drRadioButtonClassDoBoth.CheckedChanged += new System.EventHandler(this.drRadioButtonClassExportSystemRegistryModeSelected_CheckedChanged);
            // 
            // drRadioButtonClassWindowsRegistryEditorVersion5
            // 
            this.drRadioButtonClassWindowsRegistryEditorVersion5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassWindowsRegistryEditorVersion5.Location = new System.Drawing.Point(6, 50);
            this.drRadioButtonClassWindowsRegistryEditorVersion5.Name = "drRadioButtonClassWindowsRegistryEditorVersion5";
            this.drRadioButtonClassWindowsRegistryEditorVersion5.Size = new System.Drawing.Size(301, 72);
            this.drRadioButtonClassWindowsRegistryEditorVersion5.TabIndex = 1;
            this.drRadioButtonClassWindowsRegistryEditorVersion5.TagEx = null;
            this.drRadioButtonClassWindowsRegistryEditorVersion5.Text = drForm.GetString("drRadioButtonClassWindowsRegistryEditorVersion5.Text");
            this.drRadioButtonClassWindowsRegistryEditorVersion5.UseVisualStyleBackColor = true;
            this.drRadioButtonClassWindowsRegistryEditorVersion5.CheckedChanged += new System.EventHandler(this.drRadioButtonClassExportSystemRegistryModeSelected_CheckedChanged);
            // 
            // drGroupBoxClassExportOptions
            // 
            this.drGroupBoxClassExportOptions.Controls.Add(this.drCheckBoxClassCreateMD5CheckSumFile);
            this.drGroupBoxClassExportOptions.Controls.Add(this.drCheckBoxClassRemoveUncompressedAfterExport);
            this.drGroupBoxClassExportOptions.Controls.Add(this.drCheckBoxClassGZCompressTargetFiles);
            this.drGroupBoxClassExportOptions.Controls.Add(this.drRadioButtonClassRenameExistingFile);
            this.drGroupBoxClassExportOptions.Controls.Add(this.drRadioButtonClassOverwriteExistingFile);
            this.drGroupBoxClassExportOptions.Controls.Add(this.drButtonClassSelectExportFolderLocation);
            this.drGroupBoxClassExportOptions.Controls.Add(this.drTextBoxClassExportFolderLocation);
            this.drGroupBoxClassExportOptions.Controls.Add(this.drLabelClassExportFolderLocation);
            this.drGroupBoxClassExportOptions.Location = new System.Drawing.Point(6, 321);
            this.drGroupBoxClassExportOptions.Name = "drGroupBoxClassExportOptions";
            this.drGroupBoxClassExportOptions.Size = new System.Drawing.Size(609, 111);
            this.drGroupBoxClassExportOptions.TabIndex = 3;
            this.drGroupBoxClassExportOptions.TabStop = false;
            this.drGroupBoxClassExportOptions.TagEx = null;
            this.drGroupBoxClassExportOptions.Text = "Key Export Options:";
            // 
            // drCheckBoxClassCreateMD5CheckSumFile
            // 
            this.drCheckBoxClassCreateMD5CheckSumFile.AutoSize = true;
            this.drCheckBoxClassCreateMD5CheckSumFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassCreateMD5CheckSumFile.Location = new System.Drawing.Point(343, 52);
            this.drCheckBoxClassCreateMD5CheckSumFile.Name = "drCheckBoxClassCreateMD5CheckSumFile";
            this.drCheckBoxClassCreateMD5CheckSumFile.Size = new System.Drawing.Size(200, 17);
            this.drCheckBoxClassCreateMD5CheckSumFile.TabIndex = 8;
            this.drCheckBoxClassCreateMD5CheckSumFile.TagEx = null;
            this.drCheckBoxClassCreateMD5CheckSumFile.Text = "Create MD5 Checksum File for File(s)";
            this.drCheckBoxClassCreateMD5CheckSumFile.UseVisualStyleBackColor = true;
            // 
            // drCheckBoxClassRemoveUncompressedAfterExport
            // 
            this.drCheckBoxClassRemoveUncompressedAfterExport.AutoSize = true;
            this.drCheckBoxClassRemoveUncompressedAfterExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassRemoveUncompressedAfterExport.Enabled = false;
            this.drCheckBoxClassRemoveUncompressedAfterExport.Location = new System.Drawing.Point(153, 78);
            this.drCheckBoxClassRemoveUncompressedAfterExport.Name = "drCheckBoxClassRemoveUncompressedAfterExport";
            this.drCheckBoxClassRemoveUncompressedAfterExport.Size = new System.Drawing.Size(225, 17);
            this.drCheckBoxClassRemoveUncompressedAfterExport.TabIndex = 7;
            this.drCheckBoxClassRemoveUncompressedAfterExport.TagEx = null;
            this.drCheckBoxClassRemoveUncompressedAfterExport.Text = "Remove uncompressed File(s) after Export";
            this.drCheckBoxClassRemoveUncompressedAfterExport.UseVisualStyleBackColor = true;
            // 
            // drCheckBoxClassGZCompressTargetFiles
            // 
            this.drCheckBoxClassGZCompressTargetFiles.AutoSize = true;
            this.drCheckBoxClassGZCompressTargetFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drCheckBoxClassGZCompressTargetFiles.Location = new System.Drawing.Point(153, 52);
            this.drCheckBoxClassGZCompressTargetFiles.Name = "drCheckBoxClassGZCompressTargetFiles";
            this.drCheckBoxClassGZCompressTargetFiles.Size = new System.Drawing.Size(184, 17);
            this.drCheckBoxClassGZCompressTargetFiles.TabIndex = 6;
            this.drCheckBoxClassGZCompressTargetFiles.TagEx = null;
            this.drCheckBoxClassGZCompressTargetFiles.Text = "GZip Compress Destination File(s)";
            this.drCheckBoxClassGZCompressTargetFiles.UseVisualStyleBackColor = true;
            this.drCheckBoxClassGZCompressTargetFiles.CheckedChanged += new System.EventHandler(this.drCheckBoxClassGZCompressTargetFiles_CheckedChanged);
            // 
            // drRadioButtonClassRenameExistingFile
            // 
            this.drRadioButtonClassRenameExistingFile.AutoSize = true;
            this.drRadioButtonClassRenameExistingFile.Checked = true;
            this.drRadioButtonClassRenameExistingFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassRenameExistingFile.Location = new System.Drawing.Point(9, 51);
            this.drRadioButtonClassRenameExistingFile.Name = "drRadioButtonClassRenameExistingFile";
            this.drRadioButtonClassRenameExistingFile.Size = new System.Drawing.Size(122, 17);
            this.drRadioButtonClassRenameExistingFile.TabIndex = 5;
            this.drRadioButtonClassRenameExistingFile.TabStop = true;
            this.drRadioButtonClassRenameExistingFile.TagEx = null;
            this.drRadioButtonClassRenameExistingFile.Text = "Rename existing File";
            this.drRadioButtonClassRenameExistingFile.UseVisualStyleBackColor = true;
            // 
            // drRadioButtonClassOverwriteExistingFile
            // 
            this.drRadioButtonClassOverwriteExistingFile.AutoSize = true;
            this.drRadioButtonClassOverwriteExistingFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drRadioButtonClassOverwriteExistingFile.Location = new System.Drawing.Point(9, 77);
            this.drRadioButtonClassOverwriteExistingFile.Name = "drRadioButtonClassOverwriteExistingFile";
            this.drRadioButtonClassOverwriteExistingFile.Size = new System.Drawing.Size(127, 17);
            this.drRadioButtonClassOverwriteExistingFile.TabIndex = 4;
            this.drRadioButtonClassOverwriteExistingFile.TagEx = null;
            this.drRadioButtonClassOverwriteExistingFile.Text = "Overwrite existing File";
            this.drRadioButtonClassOverwriteExistingFile.UseVisualStyleBackColor = true;
            // 
            // drButtonClassSelectExportFolderLocation
            // 
            this.drButtonClassSelectExportFolderLocation.ButtonExecutesPrivilegedOperation = false;
            this.drButtonClassSelectExportFolderLocation.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.drButtonClassSelectExportFolderLocation.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassSelectExportFolderLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassSelectExportFolderLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassSelectExportFolderLocation.Location = new System.Drawing.Point(568, 19);
            this.drButtonClassSelectExportFolderLocation.Name = "drButtonClassSelectExportFolderLocation";
            this.drButtonClassSelectExportFolderLocation.Size = new System.Drawing.Size(35, 23);
            this.drButtonClassSelectExportFolderLocation.TabIndex = 2;
            this.drButtonClassSelectExportFolderLocation.TagEx = null;
            this.drButtonClassSelectExportFolderLocation.Text = "...";
            this.drButtonClassSelectExportFolderLocation.UseVisualStyleBackColor = true;
            this.drButtonClassSelectExportFolderLocation.Click += new System.EventHandler(this.drButtonClassExportFolderLocation_Click);
            // 
            // drTextBoxClassExportFolderLocation
            // 
            this.drTextBoxClassExportFolderLocation.EmptyTextMessage = null;
            this.drTextBoxClassExportFolderLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drTextBoxClassExportFolderLocation.Location = new System.Drawing.Point(103, 19);
            this.drTextBoxClassExportFolderLocation.Name = "drTextBoxClassExportFolderLocation";
            this.drTextBoxClassExportFolderLocation.ReadOnly = true;
            this.drTextBoxClassExportFolderLocation.Size = new System.Drawing.Size(459, 20);
            this.drTextBoxClassExportFolderLocation.TabIndex = 1;
            this.drTextBoxClassExportFolderLocation.TagEx = null;
            // 
            // drLabelClassExportFolderLocation
            // 
            this.drLabelClassExportFolderLocation.AutoSize = true;
            this.drLabelClassExportFolderLocation.Location = new System.Drawing.Point(6, 23);
            this.drLabelClassExportFolderLocation.Name = "drLabelClassExportFolderLocation";
            this.drLabelClassExportFolderLocation.Size = new System.Drawing.Size(84, 13);
            this.drLabelClassExportFolderLocation.TabIndex = 0;
            this.drLabelClassExportFolderLocation.TagEx = null;
            this.drLabelClassExportFolderLocation.Text = "Export Location:";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.ButtonExecutesPrivilegedOperation = false;
            this.buttonClose.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonClose.ButtonrivilegedCommandTypeStrings = null;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Image = global::DeviceRemover.Properties.Resources.DRExit;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(489, 438);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(126, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.TagEx = null;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonStartStopExport
            // 
            this.buttonStartStopExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStartStopExport.ButtonExecutesPrivilegedOperation = false;
            this.buttonStartStopExport.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
            this.buttonStartStopExport.ButtonrivilegedCommandTypeStrings = null;
            this.buttonStartStopExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonStartStopExport.Enabled = false;
            this.buttonStartStopExport.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStartStopExport.Image = global::DeviceRemover.Properties.Resources.DRRunCommand;
            this.buttonStartStopExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStartStopExport.Location = new System.Drawing.Point(349, 438);
            this.buttonStartStopExport.Name = "buttonStartStopExport";
            this.buttonStartStopExport.Size = new System.Drawing.Size(126, 23);
            this.buttonStartStopExport.TabIndex = 4;
            this.buttonStartStopExport.TagEx = null;
            this.buttonStartStopExport.Text = "&Start Export";
            this.buttonStartStopExport.UseVisualStyleBackColor = true;
            this.buttonStartStopExport.Click += new System.EventHandler(this.buttonStartStopExport_Click);
            // 
            // drStatusStripClassExportStatus
            // 
            this.drStatusStripClassExportStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelStatus,
            this.toolStripStatusLabelProgressInfo,
            this.toolStripProgressBarProgress});
            this.drStatusStripClassExportStatus.Location = new System.Drawing.Point(0, 471);
            this.drStatusStripClassExportStatus.Name = "drStatusStripClassExportStatus";
            this.drStatusStripClassExportStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.drStatusStripClassExportStatus.ShowItemToolTips = true;
            this.drStatusStripClassExportStatus.Size = new System.Drawing.Size(627, 22);
            this.drStatusStripClassExportStatus.SizingGrip = false;
            this.drStatusStripClassExportStatus.TabIndex = 6;
            this.drStatusStripClassExportStatus.TagEx = null;
            // 
            // toolStripStatusLabelStatus
            // 
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(42, 17);
            this.toolStripStatusLabelStatus.TagEx = null;
            this.toolStripStatusLabelStatus.Text = "Status:";
            this.toolStripStatusLabelStatus.ToolTipText = "Status:";
            // 
            // toolStripStatusLabelProgressInfo
            // 
            this.toolStripStatusLabelProgressInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelProgressInfo.ForeColor = System.Drawing.Color.DarkGreen;
            this.toolStripStatusLabelProgressInfo.Name = "toolStripStatusLabelProgressInfo";
            this.toolStripStatusLabelProgressInfo.Size = new System.Drawing.Size(570, 17);
            this.toolStripStatusLabelProgressInfo.Spring = true;
            this.toolStripStatusLabelProgressInfo.TagEx = null;
            this.toolStripStatusLabelProgressInfo.Text = "Ready to Export Data.";
            this.toolStripStatusLabelProgressInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelProgressInfo.ToolTipText = "Ready to Export Data.";
            this.toolStripStatusLabelProgressInfo.TextChanged += new System.EventHandler(this.toolStripStatusLabelProgressInfo_TextChanged);
            // 
            // toolStripProgressBarProgress
            // 
            this.toolStripProgressBarProgress.AutoToolTip = true;
            this.toolStripProgressBarProgress.Name = "toolStripProgressBarProgress";
            this.toolStripProgressBarProgress.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBarProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolStripProgressBarProgress.TagEx = null;
            this.toolStripProgressBarProgress.Visible = false;
            // 
            // drButtonClassOpenRegistryEditor
            // 
            this.drButtonClassOpenRegistryEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.drButtonClassOpenRegistryEditor.ButtonExecutesPrivilegedOperation = true;
            this.drButtonClassOpenRegistryEditor.ButtonPrivilegedCommandType = DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.RegistryDataModification;
            this.drButtonClassOpenRegistryEditor.ButtonrivilegedCommandTypeStrings = null;
            this.drButtonClassOpenRegistryEditor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drButtonClassOpenRegistryEditor.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drButtonClassOpenRegistryEditor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.drButtonClassOpenRegistryEditor.Location = new System.Drawing.Point(6, 438);
            this.drButtonClassOpenRegistryEditor.Name = "drButtonClassOpenRegistryEditor";
            this.drButtonClassOpenRegistryEditor.Size = new System.Drawing.Size(163, 23);
            this.drButtonClassOpenRegistryEditor.TabIndex = 7;
            this.drButtonClassOpenRegistryEditor.TagEx = null;
            this.drButtonClassOpenRegistryEditor.Text = "&Open Registry Editor";
            this.drButtonClassOpenRegistryEditor.UseVisualStyleBackColor = true;
            this.drButtonClassOpenRegistryEditor.Click += new System.EventHandler(this.drButtonClassOpenRegistryEditor_Click);
            // 
            // DRExportSystemRegistryHivesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 493);
            this.Controls.Add(this.drButtonClassOpenRegistryEditor);
            this.Controls.Add(this.drStatusStripClassExportStatus);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonStartStopExport);
            this.Controls.Add(this.drGroupBoxClassExportOptions);
            this.Controls.Add(this.drGroupBoxClassHiveExportFormat);
            this.Controls.Add(this.drGroupBoxClassAvailableRegistryHives);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRExportSystemRegistryHivesForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRExportSystemRegistryHivesForm_FormClosing);
            this.drGroupBoxClassAvailableRegistryHives.ResumeLayout(false);
            this.drGroupBoxClassHiveExportFormat.ResumeLayout(false);
            this.drGroupBoxClassExportOptions.ResumeLayout(false);
            this.drGroupBoxClassExportOptions.PerformLayout();
            this.drStatusStripClassExportStatus.ResumeLayout(false);
            this.drStatusStripClassExportStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DRExportSystemRegistryHivesForm" /> class.
        /// </summary>
        /// <param name="drmainForm">
        /// An object reference to the main graphical form.
        /// </param>
        /// <seealso cref="DRMainForm" />
        /// <seealso href="DRExportSystemRegistryHivesForm.html"></seealso>
        public DRExportSystemRegistryHivesForm(DRMainForm drmainForm)
        {
            // Set global form reference variables
            drMainForm = drmainForm;
            // Controls must exist before InitializeStartupData sets icons, text and list items on
            // them.
            InitializeComponent();
            InitializeStartupData();
        }

        /// <summary>
        /// Initializes the startup data.
        /// </summary>
        private void InitializeStartupData()
        {
            try
            {
                FormCanBeClosed = false;
                Icon = DRStaticData.GraphicsObjects.RegistryObjectIcon;
                Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - System Registry Export ...";
                // Characters forbidden in file names are replaced with '_'. The result can then be
                // embedded in export names, e.g. HKEY_USERS_<machine>_<time>.bin.
                FileSystemSafeMachineName = DRStaticMethods.FileSystemOperations.CleanStringFromForbiddenFSCharacters(DRStaticData.WindowsEnvironment.MachineName, '_');
                this.folderBrowserDialogExportLocation.Description = Text;
                // This adds image index 0. Every list item built in BuildSystemRegistryHiveKeys
                // refers to index 0, so this must run before that call.
                imageListKeyImages.Images.Add(DRStaticData.GraphicsObjects.RegistryObjectIcon.ToBitmap(), Color.Magenta);
                drButtonClassOpenRegistryEditor.Image = DRStaticData.GraphicsObjects.RegistryObjectIcon.ToBitmap();
                // Set start button tag property to false
                buttonStartStopExport.Tag = false;
                // Reset the Available Registry Hives now
                BuildSystemRegistryHiveKeys();
            }
            catch (Exception ex)
            {
                // Write the exception info to the log
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex,drMainForm);
            }
            finally
            {
                // The form is made closable even when initialization threw. Otherwise FormClosing
                // would cancel every close attempt.
                FormCanBeClosed = true;
            }
        }

        /// <summary>
        /// Builds the list of registry hives.
        /// </summary>
        private void BuildSystemRegistryHiveKeys()
        {
            try
            {
                // Paired with EndUpdate in the finally block, so the list view never stays frozen
                // after an exception.
                drListViewClassAvailableRegistryHives.BeginUpdate();
                // Clear the old data
                drListViewClassAvailableRegistryHives.Items.Clear();
                // Add all recognized registry root keys
                ListViewItem lviRootKey1 = drListViewClassAvailableRegistryHives.Items.Add(Registry.ClassesRoot.Name, Registry.ClassesRoot.Name, 0);
                // Set the tag value to HKCR
                lviRootKey1.Tag = new KeyIdentifier(HKEY_PredefinedKeys.HKEY_CLASSES_ROOT, false, string.Empty);
                // Each item's Tag holds a KeyIdentifier. CommitExport casts the Tag back and
                // relies on it being set for every item.
                ListViewItem lviRootKey2 = drListViewClassAvailableRegistryHives.Items.Add(Registry.CurrentConfig.Name, Registry.CurrentConfig.Name, 0);
                // Set the tag value to HKCC
                lviRootKey2.Tag = new KeyIdentifier(HKEY_PredefinedKeys.HKEY_CURRENT_CONFIG, false, string.Empty);
                ListViewItem lviRootKey3 = drListViewClassAvailableRegistryHives.Items.Add(Registry.CurrentUser.Name, Registry.CurrentUser.Name, 0);
                // Set the tag value to HKCU
                lviRootKey3.Tag = new KeyIdentifier(HKEY_PredefinedKeys.HKEY_CURRENT_USER, false, string.Empty);
                ListViewItem lviRootKey4 = drListViewClassAvailableRegistryHives.Items.Add(Registry.LocalMachine.Name, Registry.LocalMachine.Name, 0);
                // Set the tag value to HKLM
                lviRootKey4.Tag = new KeyIdentifier(HKEY_PredefinedKeys.HKEY_LOCAL_MACHINE, false, string.Empty);
                ListViewItem lviRootKey5 = drListViewClassAvailableRegistryHives.Items.Add(Registry.Users.Name, Registry.Users.Name, 0);
                // Set the tag value to HKU
                lviRootKey5.Tag = new KeyIdentifier(HKEY_PredefinedKeys.HKEY_USERS, false, string.Empty);
                // Raw backup depends on a volume shadow copy, so the option is disabled when the
                // W2K flag is set.
                drRadioButtonClassBackupRawSystemRegistryFiles.Enabled = !DRStaticData.WindowsEnvironment.IsWindowsW2K;
            }
            catch (Exception ex)
            {
                // Write the exception info to the log
                 DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex,drMainForm);
            }
            finally
            {
                drListViewClassAvailableRegistryHives.EndUpdate();
            }
        }

        /// <summary>
        /// Close this form to return to the main form.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">A Event Argument object</param>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enables or disables the export button, depending on
        /// if a registry hive is checked in the ListView.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">A Event Argument object</param>
        private void drListViewClassAvailableRegistryHives_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // Convert.ToBoolean maps a count of 0 to false and any positive count to true. The
            // button is enabled only while at least one hive is checked.
            buttonStartStopExport.Enabled = Convert.ToBoolean(drListViewClassAvailableRegistryHives.CheckedItems.Count);
        }

        /// <summary>
        /// Starts or stops the Registry backup.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">A Event Argument object</param>
        private void buttonStartStopExport_Click(object sender, System.EventArgs e)
        {
            // ExportIsRunning is set by the worker thread. A click while it is true means
            // "cancel", not "start".
            if (ExportIsRunning)
            {
                // Ask the user if he really wants to abort
                if (DRMessageBoxClass.Show("[WARNING!!!]\n\nIf you stop the Export now, your Export files could possibly be corrupted or incomplete! Do you really want to abort the Export procedure?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // Answering No leaves the running export untouched.
                    return;
                }
                // The worker polls this flag between files or hives. The item currently being
                // written finishes first, which is why the wording is "safe finishing".
                AbortExportProcess = true;
                // LockTheExportButton disables the Close button during the abort wait.
                LockTheExportButton(true);
                buttonStartStopExport.Text = "Aborting ...";
                UpdateStatusMessage("Safe finishing current Task and aborting ... please wait ...");
            }
            else
            {
                // Prepare for Export procedure
                PrepareExport();
                // Without an existing Export location there is nothing to do
                if (Directory.Exists(drTextBoxClassExportFolderLocation.Text) == false)
                    return;
                // Start the Export procedure from here
                CommitExport();
            }
        }

        /// <summary>
        /// Prepare the selected key hives for export procedure
        /// </summary>
        private void PrepareExport()
        {
            // PrepareExport only informs the user and reopens the folder picker. The caller
            // re-checks Directory.Exists itself, because returning from here does not stop the
            // export.
            try
            {
                // Check to see if an export location has been selected
                if (Directory.Exists(drTextBoxClassExportFolderLocation.Text) == false)
                {
                    DRMessageBoxClass.Show("Please select a Export location first!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Opens the folder picker immediately so the user can supply a location.
                    drButtonClassSelectExportFolderLocation.PerformClick();
                    return;
                }
                // Check to see if target Export folder is write protected
                TriStateResult folderIsWritable = DRStaticMethods.FileSystemOperations.IsFolderWritable(drTextBoxClassExportFolderLocation.Text);
                // Only a definite False blocks. An unknown result lets the export go ahead.
                if (folderIsWritable == TriStateResult.False)
                {
                    DRMessageBoxClass.Show("Please select a differnt Export location, because this one is write protected!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    drButtonClassSelectExportFolderLocation.PerformClick();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Write the exception info to the log
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex,drMainForm);
            }
        }

        /// <summary>
        /// Commit the export procedure of all checked key hives
        /// </summary>
        private void CommitExport()
        {
            // Contains the available registry data to export
            List<KeyIdentifier> lvkvk = new List<KeyIdentifier>();
            // Contains the selected registry key hives to export
            string sSelectedKeyHives = string.Empty;
            // Contains the selected target export options
            string sSelectedExportOptions = string.Empty;
            // Contains the selected operations summary
            string summary = string.Empty;
            // Are we operating normally or raw system registry hives mode?
            if (drRadioButtonClassBackupRawSystemRegistryFiles.Checked == false)
            {
                // build an information summary about the items to be exported
                summary += "You are about to Export the selected System Key Hives:";
                if (drRadioButtonClassDoBoth.Checked == true)
                {
                    sSelectedExportOptions += "- Binary Registry Standard and Registry Editor Version 5 Textual Key Hive Export\n";
                }
                if (drRadioButtonClassRegistryStandard.Checked == true)
                {
                    sSelectedExportOptions += "- Binary Registry Standard Hive Export\n";
                }
                if (drRadioButtonClassWindowsRegistryEditorVersion5.Checked == true)
                {
                    sSelectedExportOptions += "- Registry Editor Version 5 Textual Key Hive Export\n";
                }
                // Find out what registry keys the user wants to export!
                foreach (ListViewItem t in drListViewClassAvailableRegistryHives.CheckedItems)
                {
                    // Tags are always KeyIdentifier instances set in BuildSystemRegistryHiveKeys.
                    KeyIdentifier kvk = t.Tag as KeyIdentifier;
                    // Add to list of keys to save
                    lvkvk.Add(kvk);
                    // Add to a string of selected keys to export useful for user info
                    sSelectedKeyHives += Convert.ToString(kvk.RegPredefinedKey) + "\r\n";
                    // Keeps the UI responsive while the summary is assembled on the UI thread.
                    Application.DoEvents();
                }

            }
            else
            {
                // In raw mode no hive list is shown. The summary names the source folders instead.
                summary += "You are about to Export the Sytems and Users Raw Registry Data. " +
                    "The System Data is located in \"" + Path.Combine(DRStaticData.WindowsEnvironment.SystemDirectory, "config") +
                        "\" and the User part is located in " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(DRStaticData.UserEnvironmentInformation.UserProfileDirectory);
                sSelectedExportOptions += "- Raw System and User Registry Data\n";
            }
            // Add export file name options ...
            if (drRadioButtonClassRenameExistingFile.Checked == true)
            {
                // Only one of the rename and overwrite radio buttons can be checked, so exactly
                // one of these two lines is added.
                sSelectedExportOptions += "- " + drRadioButtonClassRenameExistingFile.Text + "\r\n";
            }
            if (drRadioButtonClassOverwriteExistingFile.Checked == true)
            {
                sSelectedExportOptions += "- " + drRadioButtonClassOverwriteExistingFile.Text + "\r\n";
            }
            if (drCheckBoxClassGZCompressTargetFiles.Checked == true)
            {
                sSelectedExportOptions += "- " + drCheckBoxClassGZCompressTargetFiles.Text + "\r\n";
            }
            if (drCheckBoxClassRemoveUncompressedAfterExport.Checked == true)
            {
                sSelectedExportOptions += "- " + drCheckBoxClassRemoveUncompressedAfterExport.Text + "\r\n";
            }
            if (drCheckBoxClassCreateMD5CheckSumFile.Checked == true)
            {
                sSelectedExportOptions += "- " + drCheckBoxClassCreateMD5CheckSumFile.Text + "\r\n";
            }
            // Ask the user if he really wants to export this ...
            if (
                DRMessageBoxClass.Show(summary + "\n\n" + sSelectedKeyHives +
                    "\nYour Export options are:\n\n" + sSelectedExportOptions +
                    "\nPlease keep in your mind that the Export procedure will possibly need" +
                    " a long time depending on your Export selections and hive size. Your application" +
                    " or even the complete operating system will slow down or will not respond for some time while" +
                    " creating the Exports. Do you want to continue?", Text, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            // We're ready to export something really needed, so prepare the interface
            UpdateStatusMessage("Preparing for Data Export ...");
            // This mirrors FinishExport. The chain pushes false through every control and
            // FormCanBeClosed, and line 852 then makes the progress bar visible.
            drGroupBoxClassExportOptions.Enabled = FormCanBeClosed = false;
            drGroupBoxClassHiveExportFormat.Enabled = drGroupBoxClassExportOptions.Enabled;
            drButtonClassOpenRegistryEditor.Enabled = drGroupBoxClassHiveExportFormat.Enabled;
            buttonClose.Enabled = drButtonClassOpenRegistryEditor.Enabled;
            toolStripProgressBarProgress.Visible = !buttonClose.Enabled;
            drListViewClassAvailableRegistryHives.Enabled = buttonClose.Enabled;
            buttonStartStopExport.Image = DeviceRemover.Properties.Resources.DRStop;
            buttonStartStopExport.Text = "&Cancel Export";
            // Set start button tag property to true
            buttonStartStopExport.Tag = true;
            // Disable the Window Close button
            DRStaticMethods.ControlOperations.EnableWindowSystemMenu(Handle, SysMenuCommands.SC_CLOSE, MenuFlags.MF_GRAYED);
            // Spawn the export thread
            try
            {
                Thread exportThread = null;
                UpdateStatusMessage("Initializing Commit Export Thread ...");
                // Spawn the Raw Registry Export procedure thread
                if (drRadioButtonClassBackupRawSystemRegistryFiles.Checked == true)
                {
                    // Both thread procedures take the same object parameter. The raw-data
                    // procedure ignores the key list because it copies fixed hive files instead.
                    exportThread = new Thread(new ParameterizedThreadStart(CommitExportThreadSystemRawRegistryData));
                }
                else
                {
                    // Define a thread to handel the system key hives export 
                    exportThread = new Thread(new ParameterizedThreadStart(CommitExportThreadRegistryKeys));
                }
                // Assign a name to the thread
                exportThread.Name = "threadCommitExportThread";
                // Thread will be killed, when main thread exits
                exportThread.IsBackground = true;
                // Start the thread
                exportThread.Start(lvkvk);
                // The thread may already be posting its own status text by now. This message can
                // appear after the worker's first messages.
                UpdateStatusMessage("Starting Commit Export Thread ...");
            }
            catch (Exception ex)
            {
                // Write error message to Debug Console
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(ex.Message);
                // If creating or starting the thread throws, no worker will ever call
                // FinishExport. The UI is therefore restored here before the error is shown.
                FinishExport();
                // Inform User of Error
                ShowMessageBox("Could not finish Export Operation. Reason: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

            /// <summary>
            /// Commit Export Thread Procedure for the Raw System Registry Data
            /// </summary>
            /// <param name="parameters">
            /// Contains a list that contains the names of the selected system key hives
            /// </param>
            private void CommitExportThreadSystemRawRegistryData(object parameters)
        {
            // Create an Application Shutdown Lock Object
            using (new ApplicationShutdownLock(ApplicationShutdownLockReason.CriticalThreadStillRunning, "Registry export/backup operation still running."))
            {
                try
                {
                    // Start a stop watch to take the elapsed time
                    ExportFinishTimer = new Stopwatch();
                    // The stopwatch gives the total export time shown in the final summary.
                    ExportFinishTimer.Start();
                    // Save the registry backup process start time
                    ExportStartTime = DateTime.Now;
                    UpdateStatusMessage("Starting Raw System and User Registry Data Export ...");
                    // Reset the abort flag before starting
                    AbortExportProcess = false;
                    // Both flags are set again on the worker. CommitExport already blocked
                    // closing, and this keeps the state consistent even if the start order
                    // changes.
                    FormCanBeClosed = false;
                    ExportIsRunning = true;
                    List<string> exportedFilesList = new List<string>();
                    // Controls may only be read on the UI thread, so the location and options are
                    // fetched through thread-safe getters.
                    string exportLocation = GetExportLocation();
                    // Get current date and time for file system
                    string fsDTString = DRStaticMethods.FileSystemOperations.GetCurrentDateTimeForFileSystemWithSeparator("_");
                    // Get the export procedure selections made by the user on the form
                    bool renameExistingFile = GetRadioButtonCheckStatus(drRadioButtonClassRenameExistingFile);
                    // The options are read once before copying. Later clicks on the disabled
                    // groups cannot change a running export.
                    bool compressOutputFile = GetCheckBoxCheckStatus(drCheckBoxClassGZCompressTargetFiles);
                    bool removeUncompressedAfterExport = GetCheckBoxCheckStatus(drCheckBoxClassRemoveUncompressedAfterExport);
                    bool doGenerateMD5 = GetCheckBoxCheckStatus(drCheckBoxClassCreateMD5CheckSumFile);   
                    // Now use the Volume ShadowCopy Notifier instance
                    using (DRVSSVolmeShadowCopyClass drSShadowCopy = new DRVSSVolmeShadowCopyClass())
                    { 
                        UpdateStatusMessage("Preparing for Volume Shadow Copy ...");
                        // Check to see if Volume Shadow Copy is supported
                        if (drSShadowCopy.IsVolumeShadowCopySupported == false)
                            throw new Exception("Volume Shadow Copy is not supported on this System. Details: " +
                                new Win32Exception(120).Message);
                        // Inform the user
                        UpdateStatusMessage("Initialzing Volume Shadow Copy Interface ...");
                        // Contains the current root path
                        string rootPath = Path.GetPathRoot(DRStaticData.WindowsEnvironment.WindowsDirectory);
                        // Initialize the volume shadow copy interface
                        if (drSShadowCopy.InitializeVolumeShadowCopyInterface() == false)
                        {
                            // A failed initialization surfaces through LastException to the outer
                            // catch, which reports it and restores the UI.
                            throw drSShadowCopy.LastException;
                        }
                        UpdateStatusMessage("Generating Volume Shadow Copy for \"" + rootPath + 
                            "\", please wait ...");
                        // The snapshot is taken of the volume holding the Windows directory, e.g.
                        // "C:\" for "C:\Windows". The hive files are then read from the snapshot
                        // rather than the live, locked files.
                        if (drSShadowCopy.DoSnapShotVolume(rootPath))
                        {
                            UpdateStatusMessage("Generating Volume Shadow Copy for \"" + rootPath + 
                                "\" ... success.");
                            UpdateStatusMessage("Copying RAW Registry Data using Shadow Copy Volume \"" + 
                                drSShadowCopy.SnapshotProperties.pwszSnapshotDeviceObject + "\", please wait ...");
                            // Copy specials root files from volume shadow copy to target location
                            foreach (string specialFiles in DRStaticMethods.WindowsInformation.GetSystemRegistryFileNames())
                            {
                                // Abort is honoured only between files. A file already being
                                // copied is completed.
                                if (AbortExportProcess == true)
                                    break;
                                UpdateStatusMessage("Processing Registry File\"" + specialFiles + "\", please wait ...");
                                try
                                {
                                    // Target names have no extension, e.g.
                                    // SYSTEM_<machine>_<time>.
                                    string systemStoreFile = Path.Combine(exportLocation, specialFiles + "_" +
                                        FileSystemSafeMachineName + "_" + fsDTString);
                                    // Check weter the destination file needs to be renamed
                                    if (renameExistingFile == true)
                                        systemStoreFile = DRStaticMethods.FileSystemOperations.MakeFileNameUniqueIfNeeded(systemStoreFile);
                                    // This string is used only for the status text. The copy
                                    // itself uses the path on line 967.
                                    string copySourceLocation = "\\Windows\\Systen32\\config\\" + specialFiles;
                                    string copyTargetLocation = DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(systemStoreFile);
                                    UpdateStatusMessage("Backing-Up \"" + copySourceLocation + "\" to " +
                                           copyTargetLocation + ", please wait ...");    
                                    // The source path is relative to the snapshot volume's root,
                                    // not to the live drive.
                                    if (drSShadowCopy.CopyFile("\\Windows\\System32\\config\\" + specialFiles,
                                    systemStoreFile) == false)
                                    {
                                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(
                                            drSShadowCopy.LastException.ToString());
                                        UpdateStatusMessage("Backing-Up \"" + copySourceLocation + "\" to " + copyTargetLocation +
                                             " ... failed. Reason: " + drSShadowCopy.LastException.Message);
                                    }
                                    else
                                    {
                                        UpdateStatusMessage("Backing-Up \"" + copySourceLocation + "\" to " + copyTargetLocation +
                                                 " ... success.");
                                        // A file is counted as exported only after a successful
                                        // copy.
                                        exportedFilesList.Add(systemStoreFile);
                                        // The checksum is created before compression, so it covers
                                        // the raw hive file.
                                        if (doGenerateMD5 == true)
                                            CreateMD5CheckSumFileForFile(systemStoreFile, renameExistingFile, ref exportedFilesList);
                                        if (compressOutputFile == true)
                                            CreateCompressedExportFile(systemStoreFile, "on Binary Registry Data Files", 
                                                renameExistingFile, doGenerateMD5, specialFiles, ref exportedFilesList);
                                        // This removes the uncompressed copy and its .md5. The .gz
                                        // and its own checksum stay in the folder.
                                        if (removeUncompressedAfterExport == true)
                                            RemoveUnNeededExportFiles(new string[] { systemStoreFile, systemStoreFile + ".md5" }, specialFiles);
                                    }
                                }
                                catch (Exception fe)
                                {
                                    // A failure on one file is logged and the loop goes on with
                                    // the next hive file.
                                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(fe.ToString());
                                    UpdateStatusMessage("Backing-Up \"" + specialFiles + "\" ... failed. Reason: " + fe.Message);
                                }
                                // Lets pending UI messages run between file copies.
                                // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                                // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                                if (Application.MessageLoop) Application.DoEvents();
                            }
                        }
                        else
                        {
                            // Inform the user
                            UpdateStatusMessage("Generating Volume Shadow Copy for \"" + rootPath + "\" ... failed.");
                            // Handled later
                            throw drSShadowCopy.LastException;
                        }
                        // Inform the user
                        UpdateStatusMessage("Cleaning Up Volume Shadow Copy named \"" + drSShadowCopy.SnapshotProperties.pwszSnapshotDeviceObject +
                            "\" for \"" + rootPath + "\" ...");
                        // Clean up the shadow copy of the current root volume
                        drSShadowCopy.CleanupSnapshots();
                        // Inform the user
                        UpdateStatusMessage("Releasing Volume Shadow resources ...");
                        // Release volume shadow copy ressources
                        drSShadowCopy.ShudownVolumeShadowCopyInterface();
                        // Reached only after every file has been processed or an abort occurred;
                        // failures before this point leave by exception.
                        UpdateStatusMessage("The Volume Shadow Copy of your Registry Files has been " + 
                            "performed successfully ...");
                    }
                    UpdateStatusMessage("Finishing Raw System and User Registry Data Export ...");
                    // Finish the export procedure  
                    FinishExport();
                    // Contains the final message to show
                    string msgExportDone = string.Empty;
                    // Contains the summary about exported files
                    string exportSummary = string.Empty;
                    // Determine an icon to use in final message-box
                    MessageBoxIcon messageBoxIcon = MessageBoxIcon.Information;
                    // Create an export summary string
                    exportSummary = "Export started: " + this.ExportStartTime.ToString() + "\r\n" +
                    "Export finished: " + this.ExportFinishedTime.ToString() + "\r\n" +
                    "Total Export Time: " + DRStaticMethods.GlobalizationOperations.ReturnTimeSpanTimeInformationNoTicks(ExportFinishTimer.Elapsed) + "\r\n" +
                    "Total files exported: " + exportedFilesList.Count.ToString() + "\r\n" +
                    "Total files size in Folder: " + DRStaticMethods.BinaryDataOperations.ConvertToMBString(DRStaticMethods.FileSystemOperations.GetDirectoryTotalSize(exportLocation)) + " MB" +
                    "\n\nSee application log for more details!";
                    // The abort flag is still the user's value here, because the finally block
                    // that forces it true has not run yet.
                    if (AbortExportProcess == true)
                    {
                        msgExportDone = "The Export has been aborted! Details:" + "\n\n" + exportSummary +
                            "\n\nWould you like to open the Export location?";
                        messageBoxIcon = MessageBoxIcon.Exclamation;
                    }
                    else
                    {
                        msgExportDone = "The Export has been finished! Details:" + "\n\n" + exportSummary +
                            "\n\nWould you like to open the Export location?";
                    }
                    // Inform the user
                    if (ShowMessageBox(msgExportDone, Text, MessageBoxButtons.YesNo,
                        messageBoxIcon, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Open the windows explorer at the current export folder
                        DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(GetExportLocation());
                    }
                    // Shown after the user answers the final dialog.
                    UpdateStatusMessage("Ready to Export ...");
                }
                catch (Exception ex)
                {
                    // Write error message to Debug Console
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(ex.Message);
                    // ShowMessageBox marshals to the UI thread, so this is valid from the worker.
                    ShowMessageBox("Could not finish Export Operation. Reason: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                }
                finally
                {
                    // Tell the engine we've been stopped
                    AbortExportProcess = true;
                    // These run on every exit path. The flag left true here is cleared again at
                    // the start of the next run.
                    FormCanBeClosed = true;
                    ExportIsRunning = false;
                    // This re-enables the Close button that an abort request disabled.
                    LockTheExportButton(false);
                    // Finish export on error
                    FinishExport();
                }
            }
        }

        /// <summary>
        /// Do the actual registry backup/export job in a thread.
        /// </summary>
        /// <param name="parameters">
        /// A list that contains the names of the selected system key hives
        /// </param>
        private void CommitExportThreadRegistryKeys(object parameters)
        {
            // Create an Application Shutdown Lock Object
            using (new ApplicationShutdownLock(ApplicationShutdownLockReason.CriticalThreadStillRunning, "Registry export/backup operation still running."))
            {
                // Same start sequence as the raw-data thread: the timer first, then the flags
                // reset before any abort check.
                try
                {
                    // Start a stop watch to take the elapsed time
                    ExportFinishTimer = new Stopwatch();
                    ExportFinishTimer.Start();
                    // Save the registry backup process start time
                    ExportStartTime = DateTime.Now;
                    UpdateStatusMessage("Starting System Key Hives Export ...");
                    // Reset the abort flag before starting
                    AbortExportProcess = false;
                    // Keeps the form from closing while hives are being written.
                    FormCanBeClosed = false;
                    ExportIsRunning = true;
                    // Unbox the parameter to a list of user selected registry keys
                    List<KeyIdentifier> pExportKeysList = parameters as List<KeyIdentifier>;
                    // This collects every produced file (exports, .gz and .md5) for the final
                    // count.
                    List<string> exportedFilesList = new List<string>();
                    // Determine the target export folder location
                    string exportLocation = GetExportLocation();
                    // Proceed with only the selected keys from user
                    RegistryKey targetKey = null;
                    // Contains the predefined key
                    HKEY_PredefinedKeys regPredefinedKey = default(HKEY_PredefinedKeys);
                    // Enumerate the selected keys list
                    foreach (KeyIdentifier keyIdentifier in pExportKeysList)
                    {
                        // This switch maps the enum value to the managed RegistryKey and the
                        // matching predefined handle used by the native export.
                        HKEY_PredefinedKeys regKeyToExport = keyIdentifier.RegPredefinedKey;
                        // Only perform the operation if we have a valid key
                        if (regKeyToExport >= HKEY_PredefinedKeys.HKEY_CLASSES_ROOT &&
                            regKeyToExport <= HKEY_PredefinedKeys.HKEY_CURRENT_CONFIG)
                        {
                            // Evaluate to registry wrapper
                            switch (regKeyToExport)
                            {
                                // regPredefinedKey always equals the case label, so the native
                                // calls in ExportFile get the same root as targetKey.
                                case HKEY_PredefinedKeys.HKEY_CLASSES_ROOT:
                                    {
                                        targetKey = Registry.ClassesRoot;
                                        regPredefinedKey = HKEY_PredefinedKeys.HKEY_CLASSES_ROOT;
                                        break;
                                    }
                                case HKEY_PredefinedKeys.HKEY_CURRENT_USER:
                                    {
                                        targetKey = Registry.CurrentUser;
                                        regPredefinedKey = HKEY_PredefinedKeys.HKEY_CURRENT_USER;
                                        break;
                                    }
                                case HKEY_PredefinedKeys.HKEY_LOCAL_MACHINE:
                                    {
                                        targetKey = Registry.LocalMachine;
                                        regPredefinedKey = HKEY_PredefinedKeys.HKEY_LOCAL_MACHINE;
                                        break;
                                    }
                                case HKEY_PredefinedKeys.HKEY_USERS:
                                    {
                                        targetKey = Registry.Users;
                                        regPredefinedKey = HKEY_PredefinedKeys.HKEY_USERS;
                                        break;
                                    }
                                case HKEY_PredefinedKeys.HKEY_CURRENT_CONFIG:
                                    {
                                        targetKey = Registry.CurrentConfig;
                                        regPredefinedKey = HKEY_PredefinedKeys.HKEY_CURRENT_CONFIG;
                                        break;
                                    }
                            }
                        }
                        // Inform the user
                        UpdateStatusMessage("Exporting System Key Hive: " + targetKey.Name + " ...");

                        // A fresh timestamp is taken per hive. The .bin and .reg names of one hive
                        // share it, e.g. HKEY_CURRENT_USER_<machine>_<time>.bin and .reg.
                        string currentTime = DRStaticMethods.FileSystemOperations.GetCurrentDateTimeForFileSystemWithSeparator("_");
                        string exportFileName = Path.Combine(exportLocation, targetKey.Name + "_" +
                            this.FileSystemSafeMachineName + "_" + currentTime + ".bin");
                        string exportFileNameTextual = Path.Combine(exportLocation, targetKey.Name + "_" +
                            this.FileSystemSafeMachineName + "_" + currentTime + ".reg");
                        // The options are re-read for every hive through thread-safe getters,
                        // because this code runs off the UI thread.
                        bool renameExistingFile = GetRadioButtonCheckStatus(drRadioButtonClassRenameExistingFile);
                        bool compressOutputFile = GetCheckBoxCheckStatus(drCheckBoxClassGZCompressTargetFiles);
                        bool removeUncompressedAfterExport = GetCheckBoxCheckStatus(drCheckBoxClassRemoveUncompressedAfterExport);
                        bool doGenerateMD5 = GetCheckBoxCheckStatus(drCheckBoxClassCreateMD5CheckSumFile);

                        // Determine what export function we have to use
                        RegistryExportMode whatToExport = RegistryExportMode.ExportBoth;
                        // by default we export both
                        if (GetRadioButtonCheckStatus(drRadioButtonClassDoBoth) == true)
                            whatToExport = RegistryExportMode.ExportBoth;
                        // The radio buttons are mutually exclusive, so at most one of these
                        // assignments wins. ExportBoth is the default if none matches.
                        if (GetRadioButtonCheckStatus(drRadioButtonClassRegistryStandard) == true)
                            whatToExport = RegistryExportMode.ExportBinary;
                        if (GetRadioButtonCheckStatus(drRadioButtonClassWindowsRegistryEditorVersion5) == true)
                            whatToExport = RegistryExportMode.ExportTextual;

                        // Determine if we have to rename the target file if existan
                        if (renameExistingFile == true)
                        {
                            // Uniquifying is done only in rename mode. In overwrite mode an
                            // existing file with the same name is replaced.
                            exportFileName = DRStaticMethods.FileSystemOperations.MakeFileNameUniqueIfNeeded(exportFileName);
                            exportFileNameTextual = DRStaticMethods.FileSystemOperations.MakeFileNameUniqueIfNeeded(exportFileNameTextual);
                        }

                        // export registry
                        switch (whatToExport)
                        {
                            // The binary export runs first, then the textual one. Each call
                            // handles its own compression, checksum and removal.
                            case RegistryExportMode.ExportBoth:
                                {
                                    // Do the actual Export
                                    ExportFile(exportFileName, targetKey, regPredefinedKey, compressOutputFile, removeUncompressedAfterExport, 
                                        renameExistingFile, true, doGenerateMD5, ref exportedFilesList);
                                    // Do the actual Export, now in textual format
                                    ExportFile(exportFileNameTextual, targetKey, regPredefinedKey, compressOutputFile, removeUncompressedAfterExport,
                                        renameExistingFile, false, doGenerateMD5, ref exportedFilesList);
                                    break;
                                }
                            case RegistryExportMode.ExportBinary:
                                {
                                    // Do the actual Export
                                    ExportFile(exportFileName, targetKey, regPredefinedKey, compressOutputFile, removeUncompressedAfterExport,
                                        renameExistingFile, true, doGenerateMD5, ref exportedFilesList);
                                    break;
                                }
                            case RegistryExportMode.ExportTextual:
                                {
                                    // Do the actual Export
                                    ExportFile(exportFileNameTextual, targetKey, regPredefinedKey, compressOutputFile, removeUncompressedAfterExport,
                                        renameExistingFile, false, doGenerateMD5, ref exportedFilesList);
                                    break;
                                }
                        }
                        // Check if the use wants to stop export
                        if (AbortExportProcess == true)
                            break;
                        // The abort is checked after the whole hive is done, so a hive that has
                        // started is always finished.
                        if (Application.MessageLoop) Application.DoEvents();
                    }
                    // Inform the user
                    UpdateStatusMessage("Finishing System Key Hives Export ...");
                    // Finish the export procedure    
                    FinishExport();
                    // Contains the final message to show
                    string msgExportDone = string.Empty;
                    // Contains the summary about exported files
                    string exportSummary = string.Empty;
                    // Determine an icon to use in final message-box
                    MessageBoxIcon messageBoxIcon = MessageBoxIcon.Information;
                    // Create an export summary string
                    exportSummary = "Export started: " + this.ExportStartTime.ToString() + "\r\n" +
                    "Export finished: " + this.ExportFinishedTime.ToString() + "\r\n" +
                    "Total Export Time: " + DRStaticMethods.GlobalizationOperations.ReturnTimeSpanTimeInformationNoTicks(ExportFinishTimer.Elapsed) + "\r\n" +
                    "Total files exported: " + exportedFilesList.Count.ToString() + "\r\n" +
                    "Total files size in Folder: " + DRStaticMethods.BinaryDataOperations.ConvertToMBString(DRStaticMethods.FileSystemOperations.GetDirectoryTotalSize(exportLocation)) + " MB" +
                    "\n\nSee application log for more details!";
                    if (AbortExportProcess == true)
                    {
                        msgExportDone = "The Export has been aborted! Details:" + "\n\n" + exportSummary +
                            "\n\nWould you like to open the Export location?";
                        messageBoxIcon = MessageBoxIcon.Exclamation;
                    }
                    else
                    {
                        msgExportDone = "The Export has been finished! Details:" + "\n\n" + exportSummary +
                            "\n\nWould you like to open the Export location?";
                    }
                    // Inform the user
                    if (ShowMessageBox(msgExportDone, Text, MessageBoxButtons.YesNo,
                        messageBoxIcon, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Open the windows explorer at the current export folder
                        DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(GetExportLocation());
                    }
                    UpdateStatusMessage("Ready to Export ...");
                }
                catch (Exception ex)
                {
                    // Write error message to Debug Console
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(ex.Message);
                    ShowMessageBox("Could not finish Export Operation. Reason: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                }
                finally
                {
                    // Tell the engine we've been stopped
                    AbortExportProcess = true;
                    FormCanBeClosed = true;
                    ExportIsRunning = false;
                    LockTheExportButton(false);
                    // Finish export on error
                    FinishExport();
                }
            }
        }

        /// <summary>
        /// Export the specified registry key to the target file name.
        /// </summary>
        /// <param name="fileName">Target file name.</param>
        /// <param name="targetKey">Contains a registry key to export</param>
        /// <param name="predefinedKey">The predefined environment key to be exported</param>
        /// <param name="createCompressedFile">Create compressed export file on export</param>
        /// <param name="removeUncompressed">Remove export file after compression</param>
        /// <param name="fileRenameNeeded">Rename output file if existing</param>
        /// <param name="createBinaryExport">Export in binary raw format?</param>
        /// <param name="createMD5ChecksumFile">Create a MD5 CheckSum file?</param>
        /// <param name="exportedFilesList">Reference to files exported list</param>
        private void ExportFile(string fileName, RegistryKey targetKey, HKEY_PredefinedKeys predefinedKey, bool createCompressedFile, 
            bool removeUncompressed, bool fileRenameNeeded, bool createBinaryExport,
            bool createMD5ChecksumFile, ref List<string> exportedFilesList)
        {
            // The outer catch keeps one hive's failure from ending the thread. The worker goes on
            // with the next hive.
            try
            {
                // Export only if requested
                if (createBinaryExport == true)
                {
                    // either export using API or using Process!
                    try
                    {
                        // Contains the current date time in file system format
                        string currentTime = string.Empty;
                        string exportDirectory = string.Empty;
                        // Contains the new key subkeys export directory
                        string monotholithicKeyDirectory = string.Empty;
                        // Binary output is a directory per hive, named key_machine_time, holding
                        // one .bin per saved subkey. The fileName argument only supplies the
                        // parent folder.
                        currentTime = DRStaticMethods.FileSystemOperations.GetCurrentDateTimeForFileSystemWithSeparator("_");
                        exportDirectory = Path.GetDirectoryName(fileName);
                        monotholithicKeyDirectory = Path.Combine(exportDirectory, targetKey.Name + "_" +
                            this.FileSystemSafeMachineName + "_" + currentTime);
                        DRStaticMethods.FileSystemOperations.CreateDirectoryOnMissing(monotholithicKeyDirectory);
                        
                        // Check to see if we ask for HKEY_CLASSES_ROOT since this is special
                        // because HKEY_CLASSES_ROOT must be saved in two hives
                        if(predefinedKey == HKEY_PredefinedKeys.HKEY_CLASSES_ROOT)
                        {
                            // HKEY_CLASSES_ROOT is a merged view. It is saved here as
                            // HKLM\SOFTWARE\Classes plus the current user's hive under HKEY_USERS,
                            // keyed by SID.
                            Dictionary<HKEY_PredefinedKeys, string> subKeysMap = new Dictionary<HKEY_PredefinedKeys, string>();
                            // First savable item
                            subKeysMap.Add(HKEY_PredefinedKeys.HKEY_LOCAL_MACHINE, @"SOFTWARE\Classes");
                            // The identity is released in finally even if reading the SID throws.
                            WindowsIdentity identity = WindowsIdentity.GetCurrent();
                            try
                            {
                                // Second savable item
                                subKeysMap.Add(HKEY_PredefinedKeys.HKEY_USERS, identity.User.Value);
                            }
                            finally
                            {
                                identity.Dispose();
                            }
                            // looop thru all subkeys
                            foreach (KeyValuePair<HKEY_PredefinedKeys, string> toSave in subKeysMap)
                            {
                                // Build a export target file name for the HKCR main root key
                                string htsSkKeyExportFileName = Path.Combine(monotholithicKeyDirectory, toSave.Value.Replace(@"\","_")
                                    + ".bin");
                                // Check for existing output and rename if wanted
                                if (fileRenameNeeded == true)
                                    htsSkKeyExportFileName = DRStaticMethods.FileSystemOperations.MakeFileNameUniqueIfNeeded(htsSkKeyExportFileName);
                                UpdateStatusMessage("Exporting Binary Standard Format for \"" + targetKey.Name + "\" to: " + htsSkKeyExportFileName + " ...");
                                // Contains the windows api, export procedure result exception object
                                Exception resultException = null;
                                // This saves the subkey through the native API in standard hive
                                // format. On failure, resultException carries the reason.
                                if (DRStaticMethods.RegistryOperations.ExportRegistryHiveToFileWithAPI(toSave.Key, toSave.Value, RegSaveKeyExFlags.REG_STANDARD_FORMAT,
                                    htsSkKeyExportFileName, false, ref resultException) == true)
                                {
                                    UpdateStatusMessage("Exporting Binary Standard Format for \"" + targetKey.Name + "\" to: " + htsSkKeyExportFileName + " ... success.");
                                    // Save file to list
                                    exportedFilesList.Add(htsSkKeyExportFileName);
                                    // Create a MD5 checksum file if specified
                                    if (createMD5ChecksumFile == true)
                                        CreateMD5CheckSumFileForFile(htsSkKeyExportFileName, fileRenameNeeded, ref exportedFilesList);
                                }
                                else
                                {
                                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(resultException.ToString());
                                    UpdateStatusMessage("Exporting Binary Standard Format for \"" + targetKey.Name + "\" to: " + htsSkKeyExportFileName + " ... failed. Reason: " + resultException.Message);
                                }
                                // compress backup file if wanted
                                if (createCompressedFile == true)
                                    CreateCompressedExportFile(htsSkKeyExportFileName, "on Binary Registry Data", fileRenameNeeded,
                                        createMD5ChecksumFile, targetKey.Name, ref exportedFilesList);
                                // delete uncompressed backup file if wanted
                                if (removeUncompressed == true)
                                    RemoveUnNeededExportFiles(new string[] { htsSkKeyExportFileName, htsSkKeyExportFileName + ".md5" },
                                        targetKey.Name);
                                if (Application.MessageLoop) Application.DoEvents();
                            }
                        }
                        else
                        {
                            // Export all Subkeys of the predefined registry key to a file system export hive
                            foreach (string subKeyName in targetKey.GetSubKeyNames())
                            {
                                // Build a export target file name for the subkey
                                string htsSkKeyExportFileName = Path.Combine(monotholithicKeyDirectory, subKeyName
                                    + ".bin");
                                // Check for existing output and rename if wanted
                                if (fileRenameNeeded == true)
                                    htsSkKeyExportFileName = DRStaticMethods.FileSystemOperations.MakeFileNameUniqueIfNeeded(htsSkKeyExportFileName);
                                UpdateStatusMessage("Exporting Binary Standard Format for \"" + targetKey.Name + "\" to: " + htsSkKeyExportFileName + " ...");
                                // Contains the windows api, export procedure result exception object
                                Exception resultException = null;
                                if (DRStaticMethods.RegistryOperations.ExportRegistryHiveToFileWithAPI(predefinedKey, subKeyName, RegSaveKeyExFlags.REG_STANDARD_FORMAT,
                                    htsSkKeyExportFileName, false, ref resultException) == true)
                                {
                                    UpdateStatusMessage("Exporting Binary Standard Format for \"" + targetKey.Name + "\" to: " + htsSkKeyExportFileName + " ... success.");
                                    // Save file to list
                                    exportedFilesList.Add(htsSkKeyExportFileName);
                                    // Create a MD5 checksum file if generation wanted
                                    if (createMD5ChecksumFile == true)
                                        CreateMD5CheckSumFileForFile(htsSkKeyExportFileName, fileRenameNeeded, ref exportedFilesList);
                                }
                                else
                                {
                                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(resultException.ToString());
                                    UpdateStatusMessage("Exporting Binary Standard Format for \"" + targetKey.Name + "\" to: " + htsSkKeyExportFileName + " ... failed. Reason: " + resultException.Message);
                                }
                                // compress backup file if wanted
                                if (createCompressedFile == true)
                                    CreateCompressedExportFile(htsSkKeyExportFileName, "on Binary Registry Data", fileRenameNeeded,
                                        createMD5ChecksumFile, targetKey.Name, ref exportedFilesList);
                                // delete uncompressed backup file if wanted
                                if (removeUncompressed == true)
                                    RemoveUnNeededExportFiles(new string[] { htsSkKeyExportFileName, htsSkKeyExportFileName + ".md5" }, 
                                        targetKey.Name);
                                if (Application.MessageLoop) Application.DoEvents();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(ex.ToString());
                        UpdateStatusMessage("Exporting Binary Standard Format for \"" + targetKey.Name + "\" to: " + fileName + " ... failed. Reason: " + ex.Message);
                    }
                    // The binary branch never falls through to the textual export. ExportBoth gets
                    // both formats by calling this method twice.
                    return;
                }
                try
                {
                    // New encapsulated WindowsRegEdit5 hive export function
                    Exception resultException = null;
                    // The caller only checks the boolean result of
                    // ExportRegistryRootKeyToFileWithProcess, so exitCode is read back but not
                    // used here.
                    int exitCode = -1;
                    string skExportFileName = fileName;
                    if (fileRenameNeeded == true)
                        skExportFileName = DRStaticMethods.FileSystemOperations.MakeFileNameUniqueIfNeeded(skExportFileName);
                    UpdateStatusMessage("Exporting Textual Format Keys for \"" + targetKey.Name + "\" to: " + skExportFileName + " ...");
                    // The textual .reg file is produced by an external process for the whole root
                    // key, not per subkey.
                    if (DRStaticMethods.RegistryOperations.ExportRegistryRootKeyToFileWithProcess(targetKey, skExportFileName, true, out exitCode, ref resultException) == false)
                    {
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(resultException.ToString());
                        UpdateStatusMessage("Exporting Textual Format Keys for \"" + targetKey.Name + "\" to: " + skExportFileName + " ... failed: Reason: " + resultException.Message);
                    }
                    else
                    {
                        UpdateStatusMessage("Exporting Textual Format Keys for \"" + targetKey.Name + "\" to: " + skExportFileName + " ... success.");
                        exportedFilesList.Add(skExportFileName);
                        // Create a MD5 checksum file if generation wanted
                        if (createMD5ChecksumFile == true)
                            CreateMD5CheckSumFileForFile(skExportFileName, fileRenameNeeded, ref exportedFilesList);
                    }
                    if (createCompressedFile == true)
                        CreateCompressedExportFile(fileName, "on Textual Registry Data", fileRenameNeeded, createMD5ChecksumFile, targetKey.Name, ref exportedFilesList);
                    if (removeUncompressed == true)
                        RemoveUnNeededExportFiles(new string[] { fileName, fileName + ".md5" }, targetKey.Name);
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(ex.ToString());
                    UpdateStatusMessage("Partial Export Operation on Keys for \"" +
                        targetKey.Name + "\" to: " + fileName + " ... failed. Reason: " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(ex.Message);
                UpdateStatusMessage("Error Exporting file: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the compressed export file.
        /// </summary>
        /// <param name="fileName">
        /// The name of the compressed export file to create.
        /// </param>
        /// <param name="exportTypeInfo">
        /// A short export type description.
        /// </param>
        /// <param name="fileRenameNeeded">
        /// if set to <see langword="true" /> [file rename is needed].
        /// </param>
        /// <param name="createMD5ChecksumFile">
        /// Create a MD5 CheckSum file?
        /// </param>
        /// <param name="targetKeyName">
        /// A human readable name for the target key that is being processed.
        /// </param>
        /// <param name="exportedFilesList">
        /// Reference to files exported list
        /// </param>
        private void CreateCompressedExportFile(string fileName, string exportTypeInfo, 
            bool fileRenameNeeded, bool createMD5ChecksumFile, string targetKeyName, ref List<string> exportedFilesList)
        {
            // Build a compressed backup file name based on the same file name, but with the .GZ extension.
            string htsAfterCompression = fileName + ".gz";
            // Check for existing output and rename if wanted
            if (fileRenameNeeded == true)
                htsAfterCompression = DRStaticMethods.FileSystemOperations.MakeFileNameUniqueIfNeeded(htsAfterCompression);
            // The compressed name appends .gz to the full source name, e.g. X.bin becomes
            // X.bin.gz.
            UpdateStatusMessage("Creating compressed Export " + exportTypeInfo + " for \"" + targetKeyName + "\" to: " + htsAfterCompression + " ...");
            // Contains the .NET exception object
            Exception resultException = null;
            if (DRCompressionClass.DRFileCompression.CompressFile(fileName, htsAfterCompression, true,
                DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, CompressionMode.Compress,
                true, ref resultException) == false)
            {
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(resultException.ToString());
                UpdateStatusMessage("Creating compressed Export " + exportTypeInfo + " for \"" + targetKeyName + 
                    "\" to: " + htsAfterCompression + " ... failed. Reason: " + resultException.Message);
                // If compression fails, no checksum is made and the .gz is not listed.
                return;
            }
            UpdateStatusMessage("Creating compressed Export " + exportTypeInfo + " for \"" + targetKeyName + 
                "\" to: " + htsAfterCompression + " ... success.");
            // The .gz gets its own checksum, separate from the one for the uncompressed file.
            exportedFilesList.Add(htsAfterCompression);
            // Create a MD5 checksum file if generation wanted
            if (createMD5ChecksumFile == true)
                CreateMD5CheckSumFileForFile(htsAfterCompression, fileRenameNeeded, ref exportedFilesList);
        }

        /// <summary>
        /// Removes the un needed export files after compression was requested.
        /// </summary>
        /// <param name="filesToRemove">
        /// A array of file names to remove.
        /// </param>
        /// <param name="targetObjectName">
        /// A human readable object name.
        /// </param>
        private void RemoveUnNeededExportFiles(string[] filesToRemove, string targetObjectName)
        {
            // Each name is checked before deletion, so files that were never created (e.g. a .md5
            // when checksums are off) are skipped silently.
            foreach (string currentFileToRemove in filesToRemove)
            {
                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(currentFileToRemove) == true)
                {
                    UpdateStatusMessage("Removing Export File for \"" + targetObjectName +
                        "\" file named " + currentFileToRemove + " ...");
                    if (Kernel32API.DeleteFile(currentFileToRemove) == false)
                    {
                        // The parameterless Win32Exception reads the last Win32 error, so it must
                        // be created right after DeleteFile, before any other native call.
                        System.ComponentModel.Win32Exception win32Ex = new System.ComponentModel.Win32Exception();
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(win32Ex.ToString());
                        UpdateStatusMessage("Removing Export File for \"" + targetObjectName +
                            "\" file named " + currentFileToRemove + " ... failed. Reason: " + win32Ex.Message);
                    }
                    else
                    {
                        UpdateStatusMessage("Removing Export File for \"" + targetObjectName +
                            "\" file named " + currentFileToRemove + " ... success.");
                    }
                }
                if (Application.MessageLoop) Application.DoEvents();
            }
        }

        /// <summary>
        /// Calculates a MD5 CheckSum for a file.
        /// </summary>
        /// <param name="fileName">
        /// A fully qualified file name of the file to calculate
        /// a checksum for.
        /// </param>
        /// <param name="fileRenameNeeded">
        /// if set to <see langword="true" /> [file rename is needed].
        /// </param>
        /// <param name="exportedFilesList">
        /// Reference to files exported list
        /// </param>
        private void CreateMD5CheckSumFileForFile(string fileName, bool fileRenameNeeded, ref List<string> exportedFilesList)
        {
            // The checksum file appends .md5 to the full name, e.g. X.bin.gz becomes X.bin.gz.md5.
            string chkSumFile = fileName + ".md5";
            // Check for existing output and rename if wanted
            if (fileRenameNeeded == true)
                chkSumFile = DRStaticMethods.FileSystemOperations.MakeFileNameUniqueIfNeeded(chkSumFile);
            try
            {
                UpdateStatusMessage("Creating MD5 Checksum File: " + chkSumFile + " for: " + fileName + " ...");
                // Calculate md5 checksum
                string md5CheckSum = DRStaticMethods.SecurityOperations.GenerateCheckSumHashForFile(fileName, ChecksumKindToGenerate.MD5_CSP);
                // Write the md5 checksum to the new md5 checksum file
                StreamWriter stmMD5 = new StreamWriter(chkSumFile);
                try
                {
                    // The file holds one line: the hash in upper-case hex.
                    stmMD5.WriteLine(md5CheckSum.ToUpperInvariant());
                    stmMD5.Flush();
                    // Close the file on disk
                    stmMD5.Close();
                }
                finally
                {
                    // The writer is disposed even if writing throws. Disposing after Close has no
                    // further effect.
                    if (stmMD5 != null)
                        stmMD5.Dispose();
                }
                // Add the checksum file to the exported files list
                exportedFilesList.Add(chkSumFile);
                UpdateStatusMessage("Creating MD5 Checksum File: " + chkSumFile + " for: " + fileName + " ... success.");
            }
            catch(Exception ex)
            {
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(ex.ToString());
                UpdateStatusMessage("Creating MD5 Checksum File: " + chkSumFile + " for: " + fileName + " ... failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Show message box with owner etc ...
        /// </summary>
        /// <param name="text">Info text</param>
        /// <param name="caption">Caption text</param>
        /// <param name="buttons">Message box buttons</param>
        /// <param name="icon">Message box icon</param>
        /// <param name="defaultbutton">Message box default button</param>
        /// <returns>Dialog result</returns>
        private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
        {
            if (drMainForm.InvokeRequired)
            {
                // Called from the worker threads, so this re-enters on the main form's UI thread
                // and blocks the worker until the user answers. Invoke returns the boxed
                // DialogResult, which is cast back here.
                return (DialogResult)drMainForm.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), new object[] { text, caption, buttons, icon, defaultbutton });
            }
            else
            {
                // Write the message to the application log
                drMainForm.WriteMessageLog(text);
                // The buttons, icon and default-button enum values occupy separate bit ranges, so
                // OR-ing them gives one valid flag word for MessageBoxEx. Passing this form's
                // Handle as owner keeps the box above this TopMost dialog.
                return DeviceRemover.Globals.DRWin32API.User32API.MessageBoxEx(Handle, text, caption, (MessageBoxExFlags)((uint)buttons | (uint)icon | (uint)defaultbutton), 0);
            }
        }

        /// <summary>
        /// Finish export procedure, thread safe
        /// </summary>
        private void FinishExport()
        {
            if (buttonStartStopExport.InvokeRequired)
            {
                // Re-runs this method on the button's UI thread. The calling worker waits until
                // every control has been reset.
                buttonStartStopExport.Invoke(new FinishExportDelegate(FinishExport));
            }
            else
            {
                // Stop running timers and save last finished time
                if (ExportFinishTimer.IsRunning)
                    ExportFinishTimer.Stop();
                ExportFinishedTime = DateTime.Now;
                // Unlock the GUI interface
                drGroupBoxClassExportOptions.Enabled = FormCanBeClosed = true;
                drGroupBoxClassHiveExportFormat.Enabled = drGroupBoxClassExportOptions.Enabled;
                drButtonClassOpenRegistryEditor.Enabled = drGroupBoxClassHiveExportFormat.Enabled;
                buttonClose.Enabled = drButtonClassOpenRegistryEditor.Enabled;
                // The marquee bar is the inverse of the Close button, so it is visible only while
                // an export holds the UI locked.
                toolStripProgressBarProgress.Visible = !buttonClose.Enabled;
                drListViewClassAvailableRegistryHives.Enabled = buttonClose.Enabled;
                UpdateStatusMessage("Ready to Export Data.");
                buttonStartStopExport.Image = DeviceRemover.Properties.Resources.DRStart;
                buttonStartStopExport.Text = "&Start Export";
                // Set start button tag property to false
                buttonStartStopExport.Tag = false;
                // Enable the Window Close button
                DRStaticMethods.ControlOperations.EnableWindowSystemMenu(Handle, SysMenuCommands.SC_CLOSE, MenuFlags.MF_BYCOMMAND);
            }
        }

        /// <summary>
        /// Updates the status message thread safe.
        /// </summary>
        /// <param name="statusMessage">
        /// The status message.
        /// </param>
        private void UpdateStatusMessage(string statusMessage)
        {
            // Status updates come from worker threads, so the label is set through the thread-safe
            // helper. Its TextChanged handler also logs the text.
            DRStaticMethods.ControlOperations.SetControlValueThreadSafe(this.toolStripStatusLabelProgressInfo, "Text", statusMessage);
        }

        /// <summary>
        /// Gets the export location thread save.
        /// </summary>
        /// <returns>The export folder location.</returns>
        private string GetExportLocation()
        {
            // The text box is read from worker threads, so the value is fetched on the UI thread.
            return DRStaticMethods.ControlOperations.GetControlValueThreadSafe(this.drTextBoxClassExportFolderLocation, "Text") as string;
        }

        /// <summary>
        /// Locks the export button.
        /// </summary>
        /// <param name="lockButton">
        /// if set to <see langword="true" /> [lock button].
        /// </param>
        private void LockTheExportButton(bool lockButton)
        {
            // Despite the name, this toggles the Close button: true disables it, false enables it.
            DRStaticMethods.ControlOperations.SetControlValueThreadSafe(this.buttonClose, "Enabled", !lockButton);
        }

        /// <summary>
        /// Gets the check box checked status.
        /// </summary>
        /// <param name="checkBox">
        /// The check box to report the checked status for.
        /// </param>
        /// <returns>
        /// CheckBox checked flag.
        /// </returns>
        private bool GetCheckBoxCheckStatus(DRCheckBoxClass checkBox)
        {
            // The helper returns the property as object. The cast unboxes the bool.
            return (bool)DRStaticMethods.ControlOperations.GetControlValueThreadSafe(checkBox, "Checked");
        }

        /// <summary>
        /// Gets the radio button check status.
        /// </summary>
        /// <param name="radioButton">
        /// The radio button instance.
        /// </param>
        /// <returns>
        /// RadioButton checked flag.
        /// </returns>
        private bool GetRadioButtonCheckStatus(DRRadioButtonClass radioButton)
        {
            return (bool)DRStaticMethods.ControlOperations.GetControlValueThreadSafe(radioButton, "Checked");
        }

        /// <summary>
        /// Select the export destination folder location
        /// </summary>
        private void drButtonClassExportFolderLocation_Click(object sender, EventArgs e)
        {
            // The chosen path is validated before it is stored in the read-only text box, which is
            // the only place the workers read the location from.
            if (this.folderBrowserDialogExportLocation.ShowDialog() == DialogResult.OK)
            {
                // Check to see if target Export folder is write protected
                TriStateResult folderIsWritable = DRStaticMethods.FileSystemOperations.IsFolderWritable(folderBrowserDialogExportLocation.SelectedPath);
                if (folderIsWritable == TriStateResult.False)
                {
                    DRMessageBoxClass.Show("Please select a differnt Export location, because this one is write protected!", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Reopens the picker, which repeats until a writable folder is chosen or the
                    // dialog is cancelled.
                    drButtonClassSelectExportFolderLocation.PerformClick();
                    return;
                }
                // Warn the user if the export location is on the system partition!
                if (DRStaticMethods.FileSystemOperations.IsPathDriveVolumeOnSystemPartition(folderBrowserDialogExportLocation.SelectedPath) == TriStateResult.True)
                {
                    // Inform the user
                    if (DRMessageBoxClass.Show("WARNING: The selected folder location \"" + folderBrowserDialogExportLocation.SelectedPath +
                        "\" is located on your system partition. In case of a inacessible system, you wont be able to" +
                            " access these files anymore. Would you like to proceed?", Text, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                }
                // Set the export location
                drTextBoxClassExportFolderLocation.Text = folderBrowserDialogExportLocation.SelectedPath;
            }
        }

        /// <summary>
        /// Do not let the user leave the form until all tasks are finished!
        /// </summary>
        private void DRExportSystemRegistryHivesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This blocks every close path, including the Close button and Alt+F4, while an export
            // or initialization is in progress.
            if (FormCanBeClosed == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Enable or disable the option to remove the uncompressed export file
        /// </summary>
        private void drCheckBoxClassGZCompressTargetFiles_CheckedChanged(object sender, EventArgs e)
        {
            // Removing uncompressed files only makes sense when compressed copies are produced, so
            // the option follows the GZip checkbox.
            drCheckBoxClassRemoveUncompressedAfterExport.Enabled = drCheckBoxClassGZCompressTargetFiles.Checked;
        }

        /// <summary>
        /// Launches the Windows Registry Editor
        /// </summary>
        private void drButtonClassOpenRegistryEditor_Click(object sender, EventArgs e)
        {
            try
            {
                // The /m switch lets another Registry Editor instance start even if one is already
                // open.
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException("Registry Editor with \"/m\" Option (Multiple Instances)",
                     DRStaticData.WindowsEnvironment.WindowsDirectory + System.IO.Path.DirectorySeparatorChar + "regedit.exe", "/m", null);
            }
            catch (Exception ex)
            {
                // Show standard dialog and log this bug
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        #endregion

        /// <summary>
        /// Log message to log file.
        /// </summary>
        private void toolStripStatusLabelProgressInfo_TextChanged(object sender, EventArgs e)
        {
            // Every status text change lands in the main form's log. UpdateStatusMessage therefore
            // also serves as the export log.
            drMainForm.WriteMessageLog(toolStripStatusLabelProgressInfo.Text);
        }

        /// <summary>
        /// Export selection mode code.
        /// </summary>
        private void drRadioButtonClassExportSystemRegistryModeSelected_CheckedChanged(object sender, EventArgs e)
        {
            // The hive list is not used in raw registry data mode
            drGroupBoxClassAvailableRegistryHives.Enabled = sender != drRadioButtonClassBackupRawSystemRegistryFiles;
            // Modify the user interface
            ModifyInterfaceToSelectedExportOption();
        }

        /// <summary>
        /// Modifies the user interface to selected export option.
        /// </summary>
        private void ModifyInterfaceToSelectedExportOption()
        {
            // Raw mode copies fixed files and does not use the hive list, so Start is allowed with
            // nothing checked.
            if (drRadioButtonClassBackupRawSystemRegistryFiles.Checked == true)
            {
                buttonStartStopExport.Enabled = true;
                return;
            }
            // Same rule as the ItemChecked handler. Switching back from raw mode must re-evaluate
            // the checked hives instead of leaving the button enabled.
            buttonStartStopExport.Enabled = Convert.ToBoolean(drListViewClassAvailableRegistryHives.CheckedItems.Count);
        }
    }
}
