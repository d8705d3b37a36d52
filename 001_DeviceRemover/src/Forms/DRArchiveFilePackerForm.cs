/*
 * Hosts a window that collects files into a list and builds either a self-extracting executable or
 * a cabinet archive from them through DRSelfExtractingExecutable and DRCabinetFile. Files arrive
 * through an open-file dialog or drag and drop and pass through AddFilesToList. Each file is
 * tracked three ways at once: as a list view item, as an image-list key equal to its full path,
 * and in packgeFilesList, with totalFilesSize kept beside them. Choosing a type and a target path
 * fills the sfxFilePackage and cabCabinetPackage descriptions. The build button copies
 * packgeFilesList into the chosen package and starts its creator, whose finished event restores
 * the form. allowFormClose blocks closing while files load or a package builds, and an ordinary
 * user close only hides the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DeviceRemover.Classes;
using static DeviceRemover.Classes.DRCompressionClass;
using DeviceRemover.Globals;
using DeviceRemover.Properties;

namespace DeviceRemover.Forms
{
  /// <summary>
  /// Owned by DRMainForm, which passes itself in. The instance survives user closes because
  /// FormClosing hides it instead, so the file list and package settings persist between showings.
  /// </summary>
  internal sealed class DRArchiveFilePackerForm : DRBaseForm
  {
    /// <summary>
    /// Owner window: parent of the working windows and error dialogs, target of the pin command,
    /// and holder of the menu item whose check mark follows this window's visibility.
    /// </summary>
    private DRMainForm drMainForm;
    /// <summary>
    /// Running byte sum of the listed files, kept as double so CalculateFileSizeAndCount can divide
    /// it directly. It is increased on add, reduced on single removal and zeroed by Remove all.
    /// </summary>
    private double totalFilesSize;
    /// <summary>
    /// False while files are loading or a package is building, and FormClosing then cancels every
    /// close. The finished handlers and each catch block around a build set it back to true.
    /// </summary>
    private bool allowFormClose;
    /// <summary>
    /// Save-dialog filter of the type the user last checked. It stays null until a radio button
    /// change runs, which is why the Browse handler has a fallback.
    /// </summary>
    private string PackageFileFormat;
    /// <summary>
    /// Receives the target path on every change of the location text box.
    /// </summary>
    private string finalPackageFileLocation;
    /// <summary>
    /// Full paths in the order they were added, in step with the list view items and image-list
    /// keys. It is copied into the chosen package's PackageFiles at build time.
    /// </summary>
    private List<string> packgeFilesList;
    /// <summary>
    /// Description of the cabinet build; its target path follows the location text box and it can
    /// be edited in the details dialog.
    /// </summary>
    private DRCabinetFile.CabinetFilePackage cabCabinetPackage;
    private DRCabinetFile cabCabinetFileCreator;
    /// <summary>
    /// Description of the self-extracting build. Its version-info fields are filled once in
    /// UpdatePackageInformation and can be edited in the details dialog.
    /// </summary>
    private DRSelfExtractingExecutable.SelfExecutableFilePackage sfxFilePackage;
    private DRSelfExtractingExecutable sfxPackageCreator;
    /// <summary>
    /// Progress window of the current build, replaced on each build. The finished handlers and the
    /// catch blocks close it, and it is checked for null first because a build can fail before it
    /// exists.
    /// </summary>
    private DRDRWorkingForm drdrCompressionProgress;
    /// <summary>
    /// Set by the cancel button of the add-files window, checked before each file, and cleared in
    /// AddFilesToList's finally block.
    /// </summary>
    private bool abortFileLoading;
    /// <summary>
    /// Suppresses the duplicate-file prompt, but only for the rest of one AddFilesToList call.
    /// </summary>
    private bool ignoreDuplicateFilesMessage;

    /// <summary>
    /// Container that owns the ImageList and the context menu created with it, released in Dispose.
    /// </summary>
    private IContainer components;
    private DRMenuStripClass drMenuStripClassMainMenu;
    private DRToolStripMenuItemClass drToolStripMenuItemClassFile;
    private DRToolStripMenuItemClass drToolStripMenuItemClassClose;
    private DRToolStripMenuItemClass drToolStripMenuItemClassView;
    private DRToolStripMenuItemClass topmostToolStripMenuItem;
    private DRToolStripMenuItemClass drToolStripMenuItemClassPinFormToParent;
    private DRSplitContainerClass drSplitContainerClassFilesAndOutput;
    private DRTabControlClass drTabControlClassProgressOutput;
    private DRTabPageClass tabPageProgressOutput;
    private DRRichTextBoxExClass drRichTextBoxExClassProgressOutput;
    private DRGroupBoxClass drGroupBoxClassPackageFiles;
    /// <summary>
    /// Its SmallImageList is imageListFileImages, whose keys are full paths and serve as the
    /// duplicate index when adding files.
    /// </summary>
    private DRListViewExClass drListViewExClassArchiveFilesList;
    private DRGroupBoxClass drGroupBoxClassArchivePackageType;
    private DRRadioButtonClass drRadioButtonClassMicrosoftCabinetFile;
    private DRRadioButtonClass drRadioButtonClassSelfExtractingExecutable;
    private DRToolStripSeparatorClass toolStripSeparator1;
    private DRToolStripMenuItemClass gridlinesToolStripMenuItem;
    private DRToolStripMenuItemClass autoscrollProgressOutputWindowToolStripMenuItem;
    private ImageList imageListFileImages;
    private DRContextMenuStripClass drContextMenuStripClassFileToPack;
    private DRToolStripMenuItemClass drToolStripMenuItemClassAddFile;
    private DRToolStripSeparatorClass drToolStripSeparatorClass4;
    private DRToolStripMenuItemClass drToolStripMenuItemClassRemoveFromList;
    private DRToolStripSeparatorClass drToolStripSeparatorClass3;
    private DRToolStripMenuItemClass drToolStripMenuItemClassOpenOnlineSearchFile;
    private DRToolStripMenuItemClass drToolStripMenuItemClassCopyFileProperty;
    private DRToolStripSeparatorClass drToolStripSeparatorClass2;
    private DRToolStripMenuItemClass drToolStripMenuItemClassCopyFileTo;
    private DRToolStripSeparatorClass drToolStripSeparatorClass1;
    private DRToolStripMenuItemClass drToolStripMenuItemClassExecuteFile;
    private DRToolStripSeparatorClass drToolStripSeparatorClass5;
    private DRToolStripMenuItemClass drToolStripMenuItemClassShowFilePropertyDialog;
    private OpenFileDialog openFileDialogAddFileToList;
    private DRToolStripStatusLabelClass drToolStripStatusLabelClassTotalFiles;
    private DRToolStripStatusLabelClass drToolStripStatusLabelClassTotalFilesInfo;
    private DRToolStripStatusLabelClass drToolStripStatusLabelTotalFilesSize;
    private DRToolStripStatusLabelClass drToolStripStatusLabelTotalFilesSizeInfo;
    private DRGroupBoxClass drGroupBoxClassArchiveOptions;
    private DRTextBoxClass drTextBoxClassArchiveLocation;
    private DRButtonClass drButtonClassSetArchiveLocation;
    private DRLabelClass drLabelClassExeArchiveLocation;
    private DRButtonClass drButtonClassBuildOrCancelArchive;
    private SaveFileDialog saveFileDialogArchiveFile;
    private DRButtonClass drButtonClassArchiveDetails;
    private DRLabelClass drLabelClassArchiveDetails;
    private DRRadioButtonClass drRadioButtonClassZIPFile;
    private DRToolStripMenuItemClass drToolStripMenuItemClassRemoveAllFiles;
    private DRToolStripMenuItemClass drToolStripMenuItemClassObjectDetails;
    private DRToolStripMenuItemClass drToolStripMenuItemClassOpenFileLocation;
    private DRCheckBoxClass drCheckBoxClassMakePackageUACAware;
    private DRStatusStripClass drStatusStripClassFileOperations;
    private DRToolStripMenuItemClass drToolStripMenuItemClassBuild;
    private DRToolStripMenuItemClass drToolStripMenuItemClassBuildPackage;
    private DRToolStripMenuItemClass drToolStripMenuItemClassAddFiles;
    private DRToolStripSeparatorClass drToolStripSeparatorClass6;

    /// <summary>
    /// allowFormClose starts true so an untouched window can be closed. InitializeComponent must
    /// run before InitializeStartupData, which writes to the progress text box, adds list view
    /// columns and clicks the pin menu item, all of which the designer code creates.
    /// </summary>
    public DRArchiveFilePackerForm(DRMainForm drmainForm)
    {
      allowFormClose = true;
      drMainForm = drmainForm;
      InitializeComponent();
      InitializeStartupData();
    }

    #region Initialization - De-Initialization

    /// <summary>
    /// Builds list view columns from the public properties of FileInfo and then FileVersionInfo,
    /// and AddFilesToList passes the two objects in that same order so values line up. It creates
    /// both package descriptions and creators and subscribes to their finished events before any
    /// build can start. It also gives the self-extracting package its default captions and
    /// messages.
    /// </summary>
    private void InitializeStartupData()
    {
      Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + @" - Archive File Packer ...";
      DRStaticMethods.ListViewOperations.CreateListViewColumnsFromObjectProperties(drListViewExClassArchiveFilesList, typeof(FileInfo), 100, false);
      DRStaticMethods.ListViewOperations.CreateListViewColumnsFromObjectProperties(drListViewExClassArchiveFilesList, typeof(FileVersionInfo), 100, false);
      WriteProgressMessageLine(@"Starting """ + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + @""" Archive File Packer Interface ...");
      WriteProgressMessageLine(@"Available Packer Interfaces:");
      WriteProgressMessageLine(@"Cabinet file Maker Version: " + DRCabinetFile.LibraryVersionInfo);
      WriteProgressMessageLine(@"Self-Extracting Executable Packer: " + DRSelfExtractingExecutable.LibraryVersionInfo);
      // Written without a line break so that the "finished." written next by
      // WriteProgressMessageLineNoDate completes the same timestamped line.
      WriteProgressMessage(@"Initializing Internal Data Structures ...");
      sfxFilePackage = new DRSelfExtractingExecutable.SelfExecutableFilePackage();
      sfxPackageCreator = new DRSelfExtractingExecutable();
      sfxPackageCreator.SEFCreationFinished += drSfxPackageFileMaker_SEFCreationFinished;
      packgeFilesList = new List<string>();
      sfxFilePackage.PackageCreationMode = DRDataStructures.FileCreationMode.Rename;
      sfxFilePackage.PackageInstallerCaption = "Extracting files Package...";
      sfxFilePackage.PackageFinishMessage = "The Extraction of the files Package has been finished successfully!";
      // The install message embeds the OS version of the machine that builds the package, captured
      // once here per form instance.
      sfxFilePackage.PackageInstallMessage = @"You are about to extract the files Package. The Source Operating System of the files Package was """ +
                                             Environment.OSVersion + " " + DRStaticMethods.WindowsInformation.GetProductAndVersionString() +
                                             " " + DRStaticMethods.WindowsInformation.GetPlatformLengthString() + @""".";
      cabCabinetPackage = new DRCabinetFile.CabinetFilePackage();
      cabCabinetFileCreator = new DRCabinetFile();
      cabCabinetFileCreator.CABCreationFinished += drCabinetFileMaker_CABCreationFinished;
      WriteProgressMessageLineNoDate("finished.");
      WriteProgressMessageLine("Ready ...");
      // Performing the click runs drToolStripMenuItemClassPinFormToParent_Click, so the window
      // starts pinned to the main form exactly as if the user had chosen the menu item.
      drToolStripMenuItemClassPinFormToParent.PerformClick();
    }

    /// <summary>
    /// Runs when the self-extracting package creator reports it has finished. It first undoes the
    /// build setup: closing is allowed again, the form is re-enabled and the progress window
    /// closed, all before the message box or Explorer call can throw. A null Error means success.
    /// Either way the user may open Explorer at the target path, with No as the default button
    /// (Button2).
    /// </summary>
    private void drSfxPackageFileMaker_SEFCreationFinished(DRSelfExtractingExecutable.SelfExecutableFilePackage filePackageInformation, Exception Error)
    {
      try
      {
        allowFormClose = true;
        EndPackageCreation();
        // Null when the build failed before the progress window was created.
        if (drdrCompressionProgress != null)
          drdrCompressionProgress.Close(true);
        const string finalMessage = "The Package Creation has been finished. Please check the Package File! ";
        if (Error == null)
        {
          if (
            DRStaticMethods.ControlOperations.DRMessageBox(Handle, finalMessage + "A Self-Extracting Executable containing all files has been created under:" +
                                                              "\n\n" + "\"" + drTextBoxClassArchiveLocation.Text + "\"" + "\n\n" +
                                                              " on your System." + "\n\n" + "Would you like to open the Package Location?",
                                                          Text, DRWin32API.MessageBoxExFlags.YesNo | DRWin32API.MessageBoxExFlags.Information | DRWin32API.MessageBoxExFlags.Button2) == DialogResult.Yes)
            DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(GetArchiveLocationText());
        }
        else
        {
          if (
            DRStaticMethods.ControlOperations.DRMessageBox(Handle, finalMessage + "The Self-Extracting Executable containing all files could not be created" +
                                                              " on your System. Reason: " + Error.Message + "\n\n" +
                                                              "Would you like to open the Package Location?", Text,
                                                          DRWin32API.MessageBoxExFlags.YesNo | DRWin32API.MessageBoxExFlags.Error |
                                                          DRWin32API.MessageBoxExFlags.Question | DRWin32API.MessageBoxExFlags.Button2) == DialogResult.Yes)
            DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(GetArchiveLocationText());
        }
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    /// <summary>
    /// Reads the target path through the control helper rather than reading Text directly. The
    /// Explorer calls in both finished handlers take the path from here on success.
    /// </summary>
    private string GetArchiveLocationText()
    {
      return DRStaticMethods.ControlOperations.GetControlValueThreadSafe(drTextBoxClassArchiveLocation, "Text").ToString();
    }

    /// <summary>
    /// Counterpart of the self-extracting handler for cabinet builds. On success the message also
    /// shows MakeCabReport, the text the cabinet engine returned for the run.
    /// </summary>
    private void drCabinetFileMaker_CABCreationFinished(DRCabinetFile.CabinetFilePackage filePackageInformation, string MakeCabReport, Exception Error)
    {
      try
      {
        allowFormClose = true;
        EndPackageCreation();
        if (drdrCompressionProgress != null)
          drdrCompressionProgress.Close(true);
        const string finalMessage = "The Package Creation has been finished. Please check the Package File! ";
        if (Error == null)
        {
          if (
            DRStaticMethods.ControlOperations.DRMessageBox(Handle, finalMessage + "A Cabinet(CAB)-File containing all files has been created under:" +
                                                              "\n\n" + "\"" + drTextBoxClassArchiveLocation.Text + "\"" + "\n\n" + " on your System." +
                                                              "\n\n" + "The Engine reported the Process as followed:" + "\n\n" + MakeCabReport + "\n\n" +
                                                              "Would you like to open the Package Location?", Text,
                                                          DRWin32API.MessageBoxExFlags.YesNo | DRWin32API.MessageBoxExFlags.Information | DRWin32API.MessageBoxExFlags.Button2) == DialogResult.Yes)
            DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_NonElevatedIfPossible_ThrowsException(GetArchiveLocationText());
        }
        else
        {
          if (
            DRStaticMethods.ControlOperations.DRMessageBox(Handle, finalMessage + "A Cabinet(CAB)-File containing all files could not be created" +
                                                              " on your System. Reason: " + Error.Message + "\n\n" + "Would you like to open the Package Location?",
                                                          Text, DRWin32API.MessageBoxExFlags.YesNo | DRWin32API.MessageBoxExFlags.Error |
                                                               DRWin32API.MessageBoxExFlags.Question | DRWin32API.MessageBoxExFlags.Button2) == DialogResult.Yes)
            DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_Elevated_ThrowsException(drTextBoxClassArchiveLocation.Text);
        }
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    /// <summary>
    /// Disposing components also releases the ImageList and the context menu that
    /// InitializeComponent created with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    #endregion

    #region Event handler

    /// <summary>
    /// The menu item is labelled Hide. Close goes through DRArchiveFilePackerForm_FormClosing,
    /// which turns a user close into Hide.
    /// </summary>
    private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
    {
      DRStaticMethods.ControlOperations.PinFormToParent(this, drMainForm, drToolStripMenuItemClassPinFormToParent);
    }

    private void topmostToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DRStaticMethods.ControlOperations.ToggleFormTopmost(this, topmostToolStripMenuItem);
    }

    /// <summary>
    /// Keeps the main form's menu check mark in step with this window and copies the main form's
    /// TopMost each time visibility changes.
    /// </summary>
    private void DRArchiveFilePackerForm_VisibleChanged(object sender, EventArgs e)
    {
      drMainForm.drToolStripMenuItemClassArchiveFilePacker.Checked = Visible;
      TopMost = drMainForm.TopMost;
    }

    /// <summary>
    /// Three outcomes. While allowFormClose is false, every close is cancelled. Closes caused by
    /// the owner, Windows shutdown, Application.Exit or Task Manager go through. Any other close,
    /// such as the close box, is cancelled and the window hidden so its list and settings survive.
    /// </summary>
    private void DRArchiveFilePackerForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!allowFormClose)
      {
        e.Cancel = true;
        return;
      }
      if (e.CloseReason == CloseReason.FormOwnerClosing || e.CloseReason == CloseReason.WindowsShutDown
          || e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.TaskManagerClosing)
        return;
      e.Cancel = true;
      Hide();
    }

    private void WriteProgressMessageLineNoDate(string messageText)
    {
      WriteProgressMessageNoDate(messageText + Environment.NewLine);
    }

    private void WriteProgressMessageLine(string messageText)
    {
      WriteProgressMessage(messageText + Environment.NewLine);
    }

    /// <summary>
    /// Every timestamped entry starts with DateTime.Now in the current culture's format followed by
    /// "::" and then the message text.
    /// </summary>
    private void WriteProgressMessage(string messageText)
    {
      drRichTextBoxExClassProgressOutput.AppendText(DateTime.Now + "::" + messageText);
    }

    /// <summary>
    /// Appends raw text. It finishes a line started by WriteProgressMessage without adding a second
    /// timestamp.
    /// </summary>
    private void WriteProgressMessageNoDate(string messageText)
    {
      drRichTextBoxExClassProgressOutput.AppendText(messageText);
    }

    private void gridlinesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      gridlinesToolStripMenuItem.Checked = !gridlinesToolStripMenuItem.Checked;
      drListViewExClassArchiveFilesList.GridLines = gridlinesToolStripMenuItem.Checked;
    }

    /// <summary>
    /// Fires on each append, so with autoscroll checked the newest message stays in view.
    /// </summary>
    private void drRichTextBoxExClassProgressOutput_TextChanged(object sender, EventArgs e)
    {
      if (autoscrollProgressOutputWindowToolStripMenuItem.Checked)
        DRStaticMethods.ControlOperations.ScrollRTFToEnd(drRichTextBoxExClassProgressOutput);
    }

    private void autoscrollMessagesWindowToolStripMenuItem_Click(object sender, EventArgs e)
    {
      autoscrollProgressOutputWindowToolStripMenuItem.Checked = !autoscrollProgressOutputWindowToolStripMenuItem.Checked;
    }

    /// <summary>
    /// Rebuilds the context menu each time it opens, from the single selected item, since
    /// MultiSelect is off. The selected path goes into the menu's Tag and the item itself into the
    /// remove entry's Tag, which the click handlers then read. With nothing selected, both are
    /// cleared and the item-specific entries disabled.
    /// </summary>
    private void drContextMenuStripClassFileToPack_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        // Convert.ToBoolean maps a count of 0 to false and any other count to true, so Remove all
        // is offered whenever the list has items, even without a selection.
        drToolStripMenuItemClassRemoveAllFiles.Enabled = Convert.ToBoolean(drListViewExClassArchiveFilesList.Items.Count);
        if (drListViewExClassArchiveFilesList.SelectedItems.Count > 0)
        {
          ListViewItem navlvi = drListViewExClassArchiveFilesList.SelectedItems[0];
          string navlviFullFileName = navlvi.Tag as string;
          drContextMenuStripClassFileToPack.Enabled = true;
          drContextMenuStripClassFileToPack.Tag = navlviFullFileName;
          drToolStripMenuItemClassExecuteFile.Text = @"Execute """ + navlvi.Text + @""" ...";
          drToolStripMenuItemClassExecuteFile.Enabled = true;
          drToolStripMenuItemClassOpenFileLocation.Text = @"Open file Location for """ + navlvi.Text + @""" ...";
          drToolStripMenuItemClassOpenFileLocation.Enabled = true;
          drToolStripMenuItemClassCopyFileTo.Text = @"Copy file """ + navlvi.Text + @""" to ...";
          drToolStripMenuItemClassCopyFileTo.Enabled = true;
          drToolStripMenuItemClassShowFilePropertyDialog.Text = @"Show Property Dialog for """ + navlvi.Text + @""" ...";
          // Image-list keys are full paths (see AddFilesToList), so the item's own icon is found
          // through its Tag path.
          drToolStripMenuItemClassShowFilePropertyDialog.Image = drListViewExClassArchiveFilesList.SmallImageList.Images[navlviFullFileName];
          drToolStripMenuItemClassShowFilePropertyDialog.Enabled = true;
          drToolStripMenuItemClassObjectDetails.Text = @"Show Object Details for """ + navlvi.Text + @""" ...";
          drToolStripMenuItemClassObjectDetails.Enabled = true;
          drToolStripMenuItemClassRemoveFromList.Text = @"Remove """ + navlvi.Text + @""" from List";
          drToolStripMenuItemClassRemoveFromList.Tag = navlvi;
          drToolStripMenuItemClassRemoveFromList.Enabled = true;
          // Cleared before rebuilding, otherwise entries from earlier openings would pile up in
          // the drop-down.
          drToolStripMenuItemClassOpenOnlineSearchFile.DropDownItems.Clear();
          drToolStripMenuItemClassOpenOnlineSearchFile.Enabled = true;
          drToolStripMenuItemClassCopyFileProperty.DropDownItems.Clear();
          drToolStripMenuItemClassCopyFileProperty.Enabled = true;
          DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(drToolStripMenuItemClassOpenOnlineSearchFile, navlvi,
                                                                             DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine, null);
          DRStaticMethods.ListViewOperations.BuildLVICopyOrSearchDropDownMenu(drToolStripMenuItemClassCopyFileProperty, navlvi,
                                                                             DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard, null);
        }
        else
        {
          drToolStripMenuItemClassOpenOnlineSearchFile.DropDownItems.Clear();
          drToolStripMenuItemClassCopyFileProperty.DropDownItems.Clear();
          drToolStripMenuItemClassOpenOnlineSearchFile.Enabled = false;
          drToolStripMenuItemClassCopyFileProperty.Enabled = false;
          drContextMenuStripClassFileToPack.Tag = null;
          drToolStripMenuItemClassExecuteFile.Text = @"Execute ""N/A"" ...";
          drToolStripMenuItemClassExecuteFile.Enabled = false;
          drToolStripMenuItemClassOpenFileLocation.Text = @"Open file Location for: Nothing Selected";
          drToolStripMenuItemClassOpenFileLocation.Enabled = false;
          drToolStripMenuItemClassCopyFileTo.Text = @"Copy File: Nothing Selected";
          drToolStripMenuItemClassCopyFileTo.Enabled = false;
          drToolStripMenuItemClassShowFilePropertyDialog.Text = @"Show Property Dialog for: Nothing Selected";
          drToolStripMenuItemClassShowFilePropertyDialog.Image = null;
          drToolStripMenuItemClassShowFilePropertyDialog.Enabled = false;
          drToolStripMenuItemClassRemoveFromList.Text = @"Remove ""N/A"" from List";
          drToolStripMenuItemClassRemoveFromList.Tag = null;
          drToolStripMenuItemClassRemoveFromList.Enabled = false;
          drToolStripMenuItemClassObjectDetails.Text = @"Show Object Details for: Nothing Selected";
          drToolStripMenuItemClassObjectDetails.Enabled = false;
        }
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }
    
    /// <summary>
    /// Acts on the path stored in the context menu Tag when the menu opened.
    /// </summary>
    private void drToolStripMenuItemClassCopyFileTo_Click(object sender, EventArgs e)
    {
      try
      {
        DRStaticMethods.FileSystemOperations.BackupFileToFolder(this, drContextMenuStripClassFileToPack.Tag as string, "copied");
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    private void drToolStripMenuItemClassExecuteFile_Click(object sender, EventArgs e)
    {
      try
      {
        DRStaticMethods.ProcessOperations.ExecuteFileWithPrivDlgCheck_Elevated_ThrowsException(drContextMenuStripClassFileToPack.Tag as string, string.Empty);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    private void drToolStripMenuItemClassShowFilePropertyDialog_Click(object sender, EventArgs e)
    {
      try
      {
        DRStaticMethods.FileSystemOperations.ShowFilePropertiesDialog(this, drContextMenuStripClassFileToPack.Tag as string);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    /// <summary>
    /// Removes one file from all three places it is tracked: the list view, the image list keyed by
    /// its path, and packgeFilesList. After that, adding the same path again is no longer treated
    /// as a duplicate.
    /// </summary>
    private void drToolStripMenuItemClassRemoveFromList_Click(object sender, EventArgs e)
    {
      try
      {
        // The Tag is null when the menu opened without a selection.
        if (drToolStripMenuItemClassRemoveFromList.Tag == null)
          return;
        ListViewItem selectedLVI = drToolStripMenuItemClassRemoveFromList.Tag as ListViewItem;
        if (DRMessageBoxClass.Show(@"Do you really want to remove the selected file named """ + selectedLVI.Text + @""" from the List?", Text,
                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                  MessageBoxDefaultButton.Button2) != DialogResult.Yes)
          return;
        // The path comes from the subitem keyed FullName. It must equal the key used for the image
        // list and packgeFilesList, or those removals find nothing.
        string fileNameAndPath = selectedLVI.SubItems[@"FullName"].Text;
        drListViewExClassArchiveFilesList.Items.Remove(selectedLVI);
        imageListFileImages.Images.RemoveByKey(fileNameAndPath);
        packgeFilesList.Remove(fileNameAndPath);
        // The length is read from disk now, so the total shrinks only while the file still exists.
        // For example, adding an unchanged 2048-byte file and then removing it moves
        // totalFilesSize up and back down by 2048.
        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(fileNameAndPath))
        {
          var fileInformation = new FileInfo(fileNameAndPath);
          totalFilesSize -= fileInformation.Length;
          CalculateFileSizeAndCount();
        }
        // Selecting the first remaining item gives the next context-menu opening a target.
        if (drListViewExClassArchiveFilesList.Items.Count != 0)
          drListViewExClassArchiveFilesList.Items[0].Selected = true;
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
      finally
      {
        // Runs in finally so the build button reflects the new count even after an error.
        ToggleArchiveCreatability();
      }
    }

    /// <summary>
    /// Cancel in the dialog adds nothing; otherwise every selected path goes through
    /// AddFilesToList.
    /// </summary>
    private void drToolStripMenuItemClassAddFile_Click(object sender, EventArgs e)
    {
      try
      {
        if (openFileDialogAddFileToList.ShowDialog() != DialogResult.Cancel)
          AddFilesToList(openFileDialogAddFileToList.FileNames);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    /// <summary>
    /// Adds each path that is an existing file not already listed. During the loop the form is
    /// disabled and closing blocked, and a working window with a cancel button is shown.
    /// Application.DoEvents after each file lets that window repaint and lets its cancel reach
    /// abortFileLoading. The finally block restores everything, also after the early return on
    /// cancel or after an exception. An exception ends the whole batch, but files added so far
    /// stay.
    /// </summary>
    private void AddFilesToList(string[] SelectedFiles)
    {
      DRDRWorkingForm drdw = null;
      try
      {
        allowFormClose = false;
        Enabled = false;
        drdw = new DRDRWorkingForm(drMainForm)
                 {
                   ProgressBarMessage = @"Adding Files, please wait ...",
                   ShowCancelButton = true
                 };
        // The lambda only sets a flag and the loop checks it before the next file, so the file
        // being added when cancel is pressed is still completed.
        drdw.CancelButtonPressed +=
          () =>
            {
              abortFileLoading = true;
            };
        drdw.Show(drMainForm);
        foreach (var file in SelectedFiles)
        {
          if (abortFileLoading)
            return;
          // Folders carry no file or version information and cannot be packed as a file.
          if (Directory.Exists(file))
            continue;
          // The image list doubles as the duplicate index because each added file's icon is stored
          // under its full path. Once the user answers Yes, later duplicates are skipped silently,
          // but only until this call ends, since finally clears the flag.
          if (drListViewExClassArchiveFilesList.SmallImageList.Images.ContainsKey(file))
          {
            if (!ignoreDuplicateFilesMessage)
              if (
                DRMessageBoxClass.Show(@"The selected File:" + "\n\n" + "\"" + file + "\"" +
                                      "\n\n" + "is already contained in the List and will not be added! Would you like to ignore future duplicate file Messages?" +
                                      " If you press " + "\"" + "Yes" + "\"" + " the duplicate files will be skipped silently.",
                                      Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                ignoreDuplicateFilesMessage = true;
          }
          else
          {
            try
            {
              if (!drListViewExClassArchiveFilesList.SmallImageList.Images.ContainsKey(file))
              {
                // The icon is turned into a bitmap and then disposed. If extraction or conversion
                // throws, the generic application icon is stored under the same key, so both the
                // duplicate check and the context-menu image lookup still find an entry.
                Icon fileIcon = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(file, SystemIcons.Application);
                var fileIconBmp = fileIcon.ToBitmap();
                fileIcon.Dispose();
                drListViewExClassArchiveFilesList.SmallImageList.Images.Add(file, fileIconBmp);
              }
            }
            catch
            {
              drListViewExClassArchiveFilesList.SmallImageList.Images.Add(file, SystemIcons.Application);
            }
            // FileInfo and FileVersionInfo go in the order their columns were created in
            // InitializeStartupData, and the path is passed as both the second and the third
            // argument.
            var fileInformation = new FileInfo(file);
            FileVersionInfo fileVersionInformation = FileVersionInfo.GetVersionInfo(file);
            ListViewItem lvi = DRStaticMethods.ListViewOperations.CreateListViewItemFromObjectPropertyValues(new object[] {fileInformation, fileVersionInformation},
                                                                                                            file, file, "", false);
            // Only a non-null item is counted. It enters the list view, packgeFilesList and the
            // size total together, which keeps the three in step.
            if (lvi != null)
            {
              drdw.ProgressBarMessage = @"Adding File: " + lvi.Text;
              drListViewExClassArchiveFilesList.Items.Add(lvi);
              packgeFilesList.Add(file);
              // The yellow back colour is set and reset at once, wrapping only the EnsureVisible
              // scroll.
              lvi.BackColor = Color.Yellow;
              lvi.EnsureVisible();
              lvi.BackColor = lvi.ListView.BackColor;
              totalFilesSize += fileInformation.Length;
              CalculateFileSizeAndCount();
            }
          }
          Application.DoEvents();
        }
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
      finally
      {
        Enabled = true;
        allowFormClose = true;
        // Reset here so the next batch prompts about duplicates again and does not start with a
        // pending cancel.
        ignoreDuplicateFilesMessage = false;
        abortFileLoading = false;
        if (drdw != null)
          drdw.Close(true);
        ToggleArchiveCreatability();
      }
    }

    /// <summary>
    /// Shows the item count and totalFilesSize in one unit with two decimals. Up to 1024 stays in
    /// bytes, so 1024 shows as 1,024.00 Bytes in an en-US culture. Below 1048576 it divides by
    /// 1024, so 1536 gives 1.50 Kilo-Bytes. Anything larger divides by 1048576, so 3145728 gives
    /// 3.00 Mega-Bytes and 5 GiB shows as 5,120.00 Mega-Bytes.
    /// </summary>
    private void CalculateFileSizeAndCount()
    {
      drToolStripStatusLabelClassTotalFilesInfo.Text = drListViewExClassArchiveFilesList.Items.Count.ToString();
      if (totalFilesSize <= 1024d)
      {
        drToolStripStatusLabelTotalFilesSizeInfo.Text = totalFilesSize.ToString("N2") + @" Bytes";
        return;
      }
      if (totalFilesSize > 1024d && totalFilesSize < 1048576d)
      {
        drToolStripStatusLabelTotalFilesSizeInfo.Text = (totalFilesSize / 1024d).ToString("N2") + @" Kilo-Bytes";
        return;
      }
      drToolStripStatusLabelTotalFilesSizeInfo.Text = (totalFilesSize / 1048576d).ToString("N2") + @" Mega-Bytes";
    }

    /// <summary>
    /// CheckedChanged fires for the button that becomes unchecked as well, so only the newly
    /// checked one goes on. This button is made checked before the handler is attached, so this
    /// runs only on a later change.
    /// </summary>
    private void drRadioButtonClassSelfExtractingExecutable_CheckedChanged(object sender, EventArgs e)
    {
      if (!drRadioButtonClassSelfExtractingExecutable.Checked)
        return;
      saveFileDialogArchiveFile.Filter = @"Executable files (*.exe)|*.exe";
      // Remembered so the Browse dialog can restore the filter of the current type.
      PackageFileFormat = saveFileDialogArchiveFile.Filter;
      WriteProgressMessageLine(@"New file Format set to: " + drRadioButtonClassSelfExtractingExecutable.Text);
      ModifyTargetArchiveSettings(drRadioButtonClassSelfExtractingExecutable.Tag);
    }

    private void drRadioButtonClassMicrosoftCabinetFile_CheckedChanged(object sender, EventArgs e)
    {
      if (!drRadioButtonClassMicrosoftCabinetFile.Checked)
        return;
      saveFileDialogArchiveFile.Filter = @"Cabinet files (*.cab)|*.cab";
      PackageFileFormat = saveFileDialogArchiveFile.Filter;
      WriteProgressMessageLine(@"New file Format set to: " + drRadioButtonClassMicrosoftCabinetFile.Text);
      ModifyTargetArchiveSettings(drRadioButtonClassMicrosoftCabinetFile.Tag);
    }

    /// <summary>
    /// Swaps the extension of a non-empty target path for the radio button's Tag, so
    /// "C:\out\pkg.exe" with ".cab" becomes "C:\out\pkg.cab". Assigning Text raises TextChanged,
    /// which runs UpdatePackageInformation with the new path. The UAC option is enabled only while
    /// the self-extracting type is checked.
    /// </summary>
    private void ModifyTargetArchiveSettings(object tag)
    {
      if (!string.IsNullOrEmpty(drTextBoxClassArchiveLocation.Text))
        drTextBoxClassArchiveLocation.Text = Path.GetDirectoryName(drTextBoxClassArchiveLocation.Text) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(
          drTextBoxClassArchiveLocation.Text) + tag;
      drCheckBoxClassMakePackageUACAware.Enabled = drRadioButtonClassSelfExtractingExecutable.Checked;
    }

    /// <summary>
    /// PackageFileFormat stays null until the user changes the type, so the fallback repeats the
    /// designer's .exe filter that matches the default self-extracting choice.
    /// </summary>
    private void drButtonClassSetArchiveLocation_Click(object sender, EventArgs e)
    {
      if (PackageFileFormat != null)
        saveFileDialogArchiveFile.Filter = PackageFileFormat;
      else
        saveFileDialogArchiveFile.Filter = @"Executable files (*.exe)|*.exe";
      // The text box is read-only, so only this dialog and ModifyTargetArchiveSettings set the
      // target path.
      if (saveFileDialogArchiveFile.ShowDialog(this) != DialogResult.Cancel)
        drTextBoxClassArchiveLocation.Text = saveFileDialogArchiveFile.FileName;
    }

    private void drTextBoxClassArchiveLocation_TextChanged(object sender, EventArgs e)
    {
      UpdatePackageInformation();
    }

    /// <summary>
    /// Runs on each change of the target path. Both package descriptions get the path, and
    /// SourcesFilesFolderPath gets its directory. The self-extracting version-info fields are
    /// filled only while null, so values from the first path, or values edited in the details
    /// dialog, survive later changes. After "C:\a\pkg.exe", InternalName and OriginalFileName stay
    /// "pkg.exe" even when the path becomes "C:\a\other.exe".
    /// </summary>
    private void UpdatePackageInformation()
    {
      WriteProgressMessageLine(@"New file Location set to: " + drTextBoxClassArchiveLocation.Text);
      ToggleArchiveCreatability();
      finalPackageFileLocation = drTextBoxClassArchiveLocation.Text;
      cabCabinetPackage.PackageTargetCABFilePath = drTextBoxClassArchiveLocation.Text;
      sfxFilePackage.PackageTargetExeFilePath = cabCabinetPackage.PackageTargetCABFilePath;
      var packageDirectory = Path.GetDirectoryName(sfxFilePackage.PackageTargetExeFilePath);
      string filename = Path.GetFileName(sfxFilePackage.PackageTargetExeFilePath);
      string filenamenoext = Path.GetFileNameWithoutExtension(filename);
      sfxFilePackage.PackageTargetExeFilePath = drTextBoxClassArchiveLocation.Text;
      sfxFilePackage.SourcesFilesFolderPath = packageDirectory;
      if (sfxFilePackage.PackageExeCompanyName == null)
        sfxFilePackage.PackageExeCompanyName = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;
      // The creation time and OS version go into the description once, when it is first filled.
      if (sfxFilePackage.PackageExeFileDescription == null)
        sfxFilePackage.PackageExeFileDescription = filenamenoext + @" files Package (Created """ + DateTime.Now + @""" on Windows """ + Environment.OSVersion + " " + DRStaticMethods.WindowsInformation.GetProductAndVersionString() + " " +
                                                   DRStaticMethods.WindowsInformation.GetPlatformLengthString() + @""")" + ".";
      if (sfxFilePackage.PackageExeFileVersion == null)
        sfxFilePackage.PackageExeFileVersion = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;
      if (sfxFilePackage.PackageExeInternalName == null)
        sfxFilePackage.PackageExeInternalName = filename;
      if (sfxFilePackage.PackageExeLegalCopyright == null)
        sfxFilePackage.PackageExeLegalCopyright = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " " + DRStaticData.DeviceRemoverInformation.AssemblyCopyright;
      if (sfxFilePackage.PackageExeOriginalFileName == null)
        sfxFilePackage.PackageExeOriginalFileName = filename;
      if (sfxFilePackage.PackageExeProductName == null)
        sfxFilePackage.PackageExeProductName = DRStaticData.DeviceRemoverInformation.AssemblyTitle + " files Package.";
      if (sfxFilePackage.PackageExeProductVersion == null)
        sfxFilePackage.PackageExeProductVersion = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion;
    }

    /// <summary>
    /// The rule applied wherever the list or the path changes: at least one file and a non-empty
    /// target path. The button's EnabledChanged handler copies the result onto the Build menu item.
    /// </summary>
    private void ToggleArchiveCreatability()
    {
      if (drListViewExClassArchiveFilesList.Items.Count > 0 && !String.IsNullOrEmpty(drTextBoxClassArchiveLocation.Text))
        drButtonClassBuildOrCancelArchive.Enabled = true;
      else
        drButtonClassBuildOrCancelArchive.Enabled = false;
    }

    /// <summary>
    /// Opens a modal property editor on the description of the checked type, and with neither type
    /// checked nothing opens. Afterwards the UAC checkbox is reloaded from sfxFilePackage because
    /// the editor may have changed MakePackageUACAware. Setting Checked raises CheckedChanged,
    /// which writes the same value back.
    /// </summary>
    private void drButtonClassArchiveDetails_Click(object sender, EventArgs e)
    {
      if (drRadioButtonClassSelfExtractingExecutable.Checked)
      {
        var propertyEditor = new DRObjectPropertyEditorForm(this, @"SFX Package Details", "Self-Extracting Executable file Details. You can change the Information to fit your needs.",
                                                            Resources.DRArchive)
                               {
                                 StartPosition = FormStartPosition.CenterParent,
                                 SelectedObject = sfxFilePackage
                               };
        propertyEditor.ShowPropertyDialogModal(this);
      }
      else
        if (drRadioButtonClassMicrosoftCabinetFile.Checked)
        {
          var propertyEditor = new DRObjectPropertyEditorForm(this, @"CAB Package Details", "Cabinet file Details. You can change the Information to fit your needs.",
                                                              Resources.DRArchive)
                                 {
                                   StartPosition = FormStartPosition.CenterParent,
                                   SelectedObject = cabCabinetPackage
                                 };
          propertyEditor.ShowPropertyDialogModal(this);
        }
      drCheckBoxClassMakePackageUACAware.Checked = sfxFilePackage.MakePackageUACAware;
    }

    /// <summary>
    /// After confirmation, clears all three tracked collections and zeroes the size. Image bitmaps
    /// are disposed before the image list is cleared, and BeginUpdate holds repainting until
    /// EndUpdate in finally.
    /// </summary>
    private void drToolStripMenuItemClassRemoveAllFiles_Click(object sender, EventArgs e)
    {
      if (DRMessageBoxClass.Show(@"Do you really want to remove all files from the List?", Text, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
        return;
      try
      {
        drListViewExClassArchiveFilesList.BeginUpdate();
        DRStaticMethods.GraphicsOperations.DisposeImageListImages(imageListFileImages);
        drListViewExClassArchiveFilesList.Items.Clear();
        imageListFileImages.Images.Clear();
        packgeFilesList.Clear();
        totalFilesSize = 0;
      }
      finally
      {
        CalculateFileSizeAndCount();
        drListViewExClassArchiveFilesList.EndUpdate();
        ToggleArchiveCreatability();
      }
    }

    /// <summary>
    /// Only file drops get the Copy effect; other data gets None, so no drop follows. The same two
    /// handlers serve both the form and the list view.
    /// </summary>
    private void DRArchiveFilePackerForm_DragEnter(object sender, DragEventArgs e)
    {
      e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
    }

    private void DRArchiveFilePackerForm_DragDrop(object sender, DragEventArgs e)
    {
      try
      {
        // A FileDrop array can include folders, which AddFilesToList skips.
        var files = e.Data.GetData(DataFormats.FileDrop, false) as string[];
        if (files != null && files.Length > 0)
          AddFilesToList(files);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    private void drRadioButtonClassZIPFile_CheckedChanged(object sender, EventArgs e)
    {
      if (!drRadioButtonClassZIPFile.Checked)
        return;
      saveFileDialogArchiveFile.Filter = @"Zip files (*.zip)|*.zip";
      PackageFileFormat = saveFileDialogArchiveFile.Filter;
      WriteProgressMessageLine(@"New file Format set to: " + drRadioButtonClassZIPFile.Text);
      ModifyTargetArchiveSettings(drRadioButtonClassZIPFile.Tag);
    }

    /// <summary>
    /// A double-click reuses the Object Details menu item.
    /// </summary>
    private void drListViewExClassArchiveFilesList_DoubleClick(object sender, EventArgs e)
    {
      drToolStripMenuItemClassObjectDetails.PerformClick();
    }

    private void drToolStripMenuItemClassObjectDetails_Click(object sender, EventArgs e)
    {
      DRStaticMethods.ListViewOperations.ListViewItemDblClickMessageBox(drListViewExClassArchiveFilesList, this);
    }

    private void drToolStripMenuItemClassOpenFileLocation_Click(object sender, EventArgs e)
    {
      try
      {
        DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_Elevated_ThrowsException(drContextMenuStripClassFileToPack.Tag as string);
      }
      catch (Exception exc)
      {
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    /// <summary>
    /// Checks the two preconditions with a message each, then blocks closing and disables the form
    /// before building the checked package type. Normal completion is handled by the creators'
    /// finished events, and the catch here restores the same state those handlers do.
    /// </summary>
    private void drButtonClassBuildOrCancelArchive_Click(object sender, EventArgs e)
    {
      lock (this)
      {
        if (String.IsNullOrEmpty(drTextBoxClassArchiveLocation.Text))
        {
          DRMessageBoxClass.Show("You must specify a Archive Location/File first before you can create a Archive Package!",
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        if (drListViewExClassArchiveFilesList.Items.Count == 0)
        {
          DRMessageBoxClass.Show("You must add some File(s) to the files List first before you can create a Archive Package!",
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        // Cleared before building. The finished handlers and every catch block along the build
        // path set it back to true.
        allowFormClose = false;
        BeginPackageCreation();
        try
        {
          if (drRadioButtonClassSelfExtractingExecutable.Checked)
            CreateSFXPackage();
          else
            if (drRadioButtonClassMicrosoftCabinetFile.Checked)
              CreateCabinetPackage();
            else
              if (drRadioButtonClassZIPFile.Checked)
              {
              }
        }
        catch (Exception exc)
        {
          allowFormClose = true;
          EndPackageCreation();
          if (drdrCompressionProgress != null)
            drdrCompressionProgress.Close(true);
          DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
        }
      }
    }

    /// <summary>
    /// PackageFiles is cleared first so a second build does not repeat files from the previous one,
    /// then filled from packgeFilesList in list order. The progress window is shown modeless and
    /// owned by this form before CreateCabinetFilePackage is called. It stays open until the
    /// finished handler or the catch closes it.
    /// </summary>
    private void CreateCabinetPackage()
    {
      try
      {
        cabCabinetPackage.PackageFiles.Clear();
        foreach (var file in packgeFilesList)
        {
          cabCabinetPackage.PackageFiles.Add(file);
          Application.DoEvents();
        }
        drdrCompressionProgress = new DRDRWorkingForm(drMainForm)
                                    {
                                      ProgressBarMessage = @"Creating Cabinet Package, please wait ...",
                                      ProgressExtraMessage = @"Packing the Cabinet File, please wait ...",
                                      ProgressExtraMessageColor = Color.Green,
                                      ProgressExtraMessageFont = DRStaticData.GraphicsObjects.FontGenericBoldFont,
                                      ProgressImage = Icon.ToBitmap(),
                                      ShowCancelButton = true
                                    };
        // Each build creates a new progress window and attaches the shared cancel handler to it.
        drdrCompressionProgress.CancelButtonPressed += drdrCompressionProgress_CancelButtonPressed;
        drdrCompressionProgress.Show(this);
        cabCabinetFileCreator.CreateCabinetFilePackage(cabCabinetPackage);
      }
      catch (Exception exc)
      {
        allowFormClose = true;
        EndPackageCreation();
        if (drdrCompressionProgress != null)
          drdrCompressionProgress.Close(true);
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    /// <summary>
    /// Same sequence as CreateCabinetPackage, applied to the self-extracting package and its
    /// creator.
    /// </summary>
    private void CreateSFXPackage()
    {
      try
      {
        sfxFilePackage.PackageFiles.Clear();
        foreach (var file in packgeFilesList)
        {
          sfxFilePackage.PackageFiles.Add(file);
          Application.DoEvents();
        }
        drdrCompressionProgress = new DRDRWorkingForm(drMainForm)
                                    {
                                      ProgressBarMessage = @"Creating SFX-Package, please wait ...",
                                      ProgressExtraMessage = @"Creating SFX-Package, please wait ...",
                                      ProgressExtraMessageColor = Color.Green,
                                      ProgressExtraMessageFont = DRStaticData.GraphicsObjects.FontGenericBoldFont,
                                      ProgressImage = Icon.ToBitmap(),
                                      ShowCancelButton = true
                                    };
        drdrCompressionProgress.CancelButtonPressed += drdrCompressionProgress_CancelButtonPressed;
        drdrCompressionProgress.Show(this);
        sfxPackageCreator.CreateSelfExecutableFilePackage(sfxFilePackage);
      }
      catch (Exception exc)
      {
        allowFormClose = true;
        EndPackageCreation();
        if (drdrCompressionProgress != null)
          drdrCompressionProgress.Close(true);
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    /// <summary>
    /// Asks for confirmation first. On Yes it detaches itself from the progress window so the
    /// prompt cannot come up again, then asks the creator of the checked type to abort. The form
    /// stays disabled until that creator's finished event runs EndPackageCreation.
    /// </summary>
    private void drdrCompressionProgress_CancelButtonPressed()
    {
      try
      {
        if (DRMessageBoxClass.Show(@"Do you really want to abort the Package creation?", Text, MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
          return;
        drdrCompressionProgress.CancelButtonPressed -= drdrCompressionProgress_CancelButtonPressed;
        if (drRadioButtonClassSelfExtractingExecutable.Checked)
          sfxPackageCreator.RequestAbort();
        else
          if (drRadioButtonClassMicrosoftCabinetFile.Checked)
            cabCabinetFileCreator.RequestAbort();
          else
            if (drRadioButtonClassZIPFile.Checked)
            {
            }
      }
      catch (Exception exc)
      {
        allowFormClose = true;
        EndPackageCreation();
        if (drdrCompressionProgress != null)
          drdrCompressionProgress.Close(true);
        DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exc, drMainForm);
      }
    }

    /// <summary>
    /// Sets the button text to &amp;Create, while the designer starts it as &amp;Build. Re-enabling
    /// the form re-enables all of its controls.
    /// </summary>
    private void EndPackageCreation()
    {
      drButtonClassBuildOrCancelArchive.Text = @"&Create";
      Enabled = true;
    }

    /// <summary>
    /// Disabling the whole form leaves the separate progress window, with its own cancel button, as
    /// the place for input during a build.
    /// </summary>
    private void BeginPackageCreation()
    {
      drButtonClassBuildOrCancelArchive.Text = @"&Cancel";
      Enabled = false;
    }

    /// <summary>
    /// Only the self-extracting package carries this setting, and ModifyTargetArchiveSettings
    /// enables the checkbox only for that type.
    /// </summary>
    private void drCheckBoxClassMakePackageUACAware_CheckedChanged(object sender, EventArgs e)
    {
      sfxFilePackage.MakePackageUACAware = drCheckBoxClassMakePackageUACAware.Checked;
    }

    /// <summary>
    /// Keeps the Build menu item (Ctrl+F5) enabled exactly when the button is.
    /// </summary>
    private void drButtonClassBuildOrCancelArchive_EnabledChanged(object sender, EventArgs e)
    {
      drToolStripMenuItemClassBuildPackage.Enabled = drButtonClassBuildOrCancelArchive.Enabled;
    }

    private void drToolStripMenuItemClassAddFiles_Click(object sender, EventArgs e)
    {
      drToolStripMenuItemClassAddFile.PerformClick();
    }

    /// <summary>
    /// Sends the menu command through the button's Click handler, so both paths share its checks.
    /// </summary>
    private void drToolStripMenuItemClassBuildPackage_Click(object sender, EventArgs e)
    {
      drButtonClassBuildOrCancelArchive.PerformClick();
    }
    #endregion

    #region Designer

    /// <summary>
    /// Shared defaults for the designer's menu items: available to the user, not privileged,
    /// generic command type and no TagEx. Callers set images, shortcuts and handlers around this
    /// call.
    /// </summary>
    private static void SetupMenuItem(DRToolStripMenuItemClass menuItem, string name, string text, Size size)
    {
      menuItem.MenuItemAvailableForUser = true;
      menuItem.MenuItemExecutesPrivilegedOperation = false;
      menuItem.MenuItemPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      menuItem.MenuItemPrivilegedCommandTypeStrings = null;
      menuItem.Name = name;
      menuItem.Size = size;
      menuItem.TagEx = null;
      menuItem.Text = text;
    }

    private static void SetupSeparator(DRToolStripSeparatorClass separator, string name, Size size)
    {
      separator.Name = name;
      separator.Size = size;
      separator.TagEx = null;
    }

    /// <summary>
    /// Every button set up here is anchored bottom-right, including Browse and Edit inside the
    /// options group.
    /// </summary>
    private static void SetupButton(DRButtonClass button, string name, string text, Point location, Size size, int tabIndex)
    {
      button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      button.ButtonExecutesPrivilegedOperation = false;
      button.ButtonPrivilegedCommandType = DRDataStructures.PrivilegedCommandType.GenericPrivilegedCommand;
      button.ButtonrivilegedCommandTypeStrings = null;
      button.Cursor = Cursors.Hand;
      button.Location = location;
      button.Name = name;
      button.Size = size;
      button.TabIndex = tabIndex;
      button.TagEx = null;
      button.Text = text;
      button.UseVisualStyleBackColor = true;
    }

    /// <summary>
    /// Each status label gets its own new 9-point Segoe UI font.
    /// </summary>
    private static void SetupStatusLabel(DRToolStripStatusLabelClass label, string name, string text, Size size)
    {
      label.Font = new Font("Segoe UI", 9f);
      label.Name = name;
      label.Size = size;
      label.TagEx = null;
      label.Text = text;
    }

    /// <summary>
    /// Creates every control, then suspends layout while the menus, split panels, group boxes, list
    /// view, context menu, status strip and dialogs are set up and their handlers attached, and
    /// finally resumes layout. The self-extracting radio button is checked before its
    /// CheckedChanged handler is attached, and the target text box gets no text, so neither handler
    /// runs during construction. The list view's SmallImageList is imageListFileImages, which
    /// AddFilesToList uses as its duplicate index.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      var resources = new ComponentResourceManager(typeof(DRArchiveFilePackerForm));
      drMenuStripClassMainMenu = new DRMenuStripClass();
      drToolStripMenuItemClassFile = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassAddFiles = new DRToolStripMenuItemClass();
      drToolStripSeparatorClass6 = new DRToolStripSeparatorClass();
      drToolStripMenuItemClassClose = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassView = new DRToolStripMenuItemClass();
      topmostToolStripMenuItem = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassPinFormToParent = new DRToolStripMenuItemClass();
      toolStripSeparator1 = new DRToolStripSeparatorClass();
      gridlinesToolStripMenuItem = new DRToolStripMenuItemClass();
      autoscrollProgressOutputWindowToolStripMenuItem = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassBuild = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassBuildPackage = new DRToolStripMenuItemClass();
      drSplitContainerClassFilesAndOutput = new DRSplitContainerClass();
      drButtonClassBuildOrCancelArchive = new DRButtonClass();
      drGroupBoxClassArchiveOptions = new DRGroupBoxClass();
      drCheckBoxClassMakePackageUACAware = new DRCheckBoxClass();
      drButtonClassArchiveDetails = new DRButtonClass();
      drLabelClassArchiveDetails = new DRLabelClass();
      drTextBoxClassArchiveLocation = new DRTextBoxClass();
      drButtonClassSetArchiveLocation = new DRButtonClass();
      drLabelClassExeArchiveLocation = new DRLabelClass();
      drGroupBoxClassArchivePackageType = new DRGroupBoxClass();
      drRadioButtonClassZIPFile = new DRRadioButtonClass();
      drRadioButtonClassMicrosoftCabinetFile = new DRRadioButtonClass();
      drRadioButtonClassSelfExtractingExecutable = new DRRadioButtonClass();
      drGroupBoxClassPackageFiles = new DRGroupBoxClass();
      drListViewExClassArchiveFilesList = new DRListViewExClass();
      drContextMenuStripClassFileToPack = new DRContextMenuStripClass(components);
      drToolStripMenuItemClassAddFile = new DRToolStripMenuItemClass();
      drToolStripSeparatorClass4 = new DRToolStripSeparatorClass();
      drToolStripMenuItemClassRemoveFromList = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassRemoveAllFiles = new DRToolStripMenuItemClass();
      drToolStripSeparatorClass3 = new DRToolStripSeparatorClass();
      drToolStripMenuItemClassOpenOnlineSearchFile = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassCopyFileProperty = new DRToolStripMenuItemClass();
      drToolStripSeparatorClass2 = new DRToolStripSeparatorClass();
      drToolStripMenuItemClassCopyFileTo = new DRToolStripMenuItemClass();
      drToolStripSeparatorClass1 = new DRToolStripSeparatorClass();
      drToolStripMenuItemClassExecuteFile = new DRToolStripMenuItemClass();
      drToolStripSeparatorClass5 = new DRToolStripSeparatorClass();
      drToolStripMenuItemClassOpenFileLocation = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassObjectDetails = new DRToolStripMenuItemClass();
      drToolStripMenuItemClassShowFilePropertyDialog = new DRToolStripMenuItemClass();
      imageListFileImages = new ImageList(components);
      drStatusStripClassFileOperations = new DRStatusStripClass();
      drToolStripStatusLabelClassTotalFiles = new DRToolStripStatusLabelClass();
      drToolStripStatusLabelClassTotalFilesInfo = new DRToolStripStatusLabelClass();
      drToolStripStatusLabelTotalFilesSize = new DRToolStripStatusLabelClass();
      drToolStripStatusLabelTotalFilesSizeInfo = new DRToolStripStatusLabelClass();
      drTabControlClassProgressOutput = new DRTabControlClass();
      tabPageProgressOutput = new DRTabPageClass();
      drRichTextBoxExClassProgressOutput = new DRRichTextBoxExClass();
      openFileDialogAddFileToList = new OpenFileDialog();
      saveFileDialogArchiveFile = new SaveFileDialog();
      drMenuStripClassMainMenu.SuspendLayout();
      drSplitContainerClassFilesAndOutput.Panel1.SuspendLayout();
      drSplitContainerClassFilesAndOutput.Panel2.SuspendLayout();
      drSplitContainerClassFilesAndOutput.SuspendLayout();
      drGroupBoxClassArchiveOptions.SuspendLayout();
      drGroupBoxClassArchivePackageType.SuspendLayout();
      drGroupBoxClassPackageFiles.SuspendLayout();
      drContextMenuStripClassFileToPack.SuspendLayout();
      drStatusStripClassFileOperations.SuspendLayout();
      drTabControlClassProgressOutput.SuspendLayout();
      tabPageProgressOutput.SuspendLayout();
      SuspendLayout();

      // main menu
      drMenuStripClassMainMenu.Items.AddRange(new ToolStripItem[] {drToolStripMenuItemClassFile, drToolStripMenuItemClassView, drToolStripMenuItemClassBuild});
      drMenuStripClassMainMenu.Location = new Point(0, 0);
      drMenuStripClassMainMenu.Name = "drMenuStripClassMainMenu";
      drMenuStripClassMainMenu.RenderMode = ToolStripRenderMode.Professional;
      drMenuStripClassMainMenu.Size = new Size(697, 24);
      drMenuStripClassMainMenu.TabIndex = 11;
      drMenuStripClassMainMenu.TagEx = null;

      drToolStripMenuItemClassFile.DropDownItems.AddRange(new ToolStripItem[] {drToolStripMenuItemClassAddFiles, drToolStripSeparatorClass6, drToolStripMenuItemClassClose});
      SetupMenuItem(drToolStripMenuItemClassFile, "drToolStripMenuItemClassFile", "&File", new Size(35, 20));

      drToolStripMenuItemClassAddFiles.Image = Resources.DRAddFile;
      SetupMenuItem(drToolStripMenuItemClassAddFiles, "drToolStripMenuItemClassAddFiles", "&Add File(s) ...", new Size(180, 22));
      drToolStripMenuItemClassAddFiles.ShortcutKeys = Keys.Control | Keys.O;
      drToolStripMenuItemClassAddFiles.Click += drToolStripMenuItemClassAddFiles_Click;

      SetupSeparator(drToolStripSeparatorClass6, "drToolStripSeparatorClass6", new Size(177, 6));

      drToolStripMenuItemClassClose.Image = Resources.DRExit;
      SetupMenuItem(drToolStripMenuItemClassClose, "drToolStripMenuItemClassClose", "&Hide", new Size(180, 22));
      drToolStripMenuItemClassClose.ShortcutKeys = Keys.Control | Keys.W;
      drToolStripMenuItemClassClose.Click += drToolStripMenuItemClassClose_Click;

      drToolStripMenuItemClassView.DropDownItems.AddRange(new ToolStripItem[]
                                                            {
                                                              topmostToolStripMenuItem, drToolStripMenuItemClassPinFormToParent, toolStripSeparator1,
                                                              gridlinesToolStripMenuItem, autoscrollProgressOutputWindowToolStripMenuItem
                                                            });
      SetupMenuItem(drToolStripMenuItemClassView, "drToolStripMenuItemClassView", "&View", new Size(41, 20));

      topmostToolStripMenuItem.Image = Resources.DRTopmost;
      topmostToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
      SetupMenuItem(topmostToolStripMenuItem, "topmostToolStripMenuItem", "&Topmost", new Size(313, 22));
      topmostToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.T;
      topmostToolStripMenuItem.Click += topmostToolStripMenuItem_Click;

      drToolStripMenuItemClassPinFormToParent.Image = Resources.DRPinToParent;
      SetupMenuItem(drToolStripMenuItemClassPinFormToParent, "drToolStripMenuItemClassPinFormToParent", "Pin Form to Parent", new Size(313, 22));
      drToolStripMenuItemClassPinFormToParent.Click += drToolStripMenuItemClassPinFormToParent_Click;

      SetupSeparator(toolStripSeparator1, "toolStripSeparator1", new Size(310, 6));

      gridlinesToolStripMenuItem.Image = Resources.DRGridlines;
      gridlinesToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
      SetupMenuItem(gridlinesToolStripMenuItem, "gridlinesToolStripMenuItem", "&Gridlines", new Size(313, 22));
      gridlinesToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.G;
      gridlinesToolStripMenuItem.Click += gridlinesToolStripMenuItem_Click;

      autoscrollProgressOutputWindowToolStripMenuItem.Checked = true;
      autoscrollProgressOutputWindowToolStripMenuItem.CheckState = CheckState.Checked;
      SetupMenuItem(autoscrollProgressOutputWindowToolStripMenuItem, "autoscrollProgressOutputWindowToolStripMenuItem", "Autoscroll Progress Output Window", new Size(313, 22));
      autoscrollProgressOutputWindowToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.A;
      autoscrollProgressOutputWindowToolStripMenuItem.Click += autoscrollMessagesWindowToolStripMenuItem_Click;

      drToolStripMenuItemClassBuild.DropDownItems.AddRange(new ToolStripItem[] {drToolStripMenuItemClassBuildPackage});
      SetupMenuItem(drToolStripMenuItemClassBuild, "drToolStripMenuItemClassBuild", "&Build", new Size(41, 20));

      drToolStripMenuItemClassBuildPackage.Enabled = false;
      drToolStripMenuItemClassBuildPackage.Image = Resources.DRBuild;
      SetupMenuItem(drToolStripMenuItemClassBuildPackage, "drToolStripMenuItemClassBuildPackage", "&Build", new Size(140, 22));
      drToolStripMenuItemClassBuildPackage.ShortcutKeys = Keys.Control | Keys.F5;
      drToolStripMenuItemClassBuildPackage.Click += drToolStripMenuItemClassBuildPackage_Click;

      // split container
      drSplitContainerClassFilesAndOutput.BorderStyle = BorderStyle.Fixed3D;
      drSplitContainerClassFilesAndOutput.Dock = DockStyle.Fill;
      drSplitContainerClassFilesAndOutput.Location = new Point(0, 24);
      drSplitContainerClassFilesAndOutput.Name = "drSplitContainerClassFilesAndOutput";
      drSplitContainerClassFilesAndOutput.Orientation = Orientation.Horizontal;
      drSplitContainerClassFilesAndOutput.Panel1.Controls.Add(drButtonClassBuildOrCancelArchive);
      drSplitContainerClassFilesAndOutput.Panel1.Controls.Add(drGroupBoxClassArchiveOptions);
      drSplitContainerClassFilesAndOutput.Panel1.Controls.Add(drGroupBoxClassArchivePackageType);
      drSplitContainerClassFilesAndOutput.Panel1.Controls.Add(drGroupBoxClassPackageFiles);
      drSplitContainerClassFilesAndOutput.Panel2.Controls.Add(drStatusStripClassFileOperations);
      drSplitContainerClassFilesAndOutput.Panel2.Controls.Add(drTabControlClassProgressOutput);
      drSplitContainerClassFilesAndOutput.Size = new Size(697, 477);
      drSplitContainerClassFilesAndOutput.SplitterDistance = 308;
      drSplitContainerClassFilesAndOutput.TabIndex = 12;
      drSplitContainerClassFilesAndOutput.TagEx = null;

      SetupButton(drButtonClassBuildOrCancelArchive, "drButtonClassBuildOrCancelArchive", "&Build", new Point(579, 272), new Size(107, 23), 3);
      drButtonClassBuildOrCancelArchive.Enabled = false;
      drButtonClassBuildOrCancelArchive.Image = Resources.DRBuild;
      drButtonClassBuildOrCancelArchive.ImageAlign = ContentAlignment.MiddleLeft;
      drButtonClassBuildOrCancelArchive.Click += drButtonClassBuildOrCancelArchive_Click;
      drButtonClassBuildOrCancelArchive.EnabledChanged += drButtonClassBuildOrCancelArchive_EnabledChanged;

      // archive options
      drGroupBoxClassArchiveOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      drGroupBoxClassArchiveOptions.Controls.Add(drCheckBoxClassMakePackageUACAware);
      drGroupBoxClassArchiveOptions.Controls.Add(drButtonClassArchiveDetails);
      drGroupBoxClassArchiveOptions.Controls.Add(drLabelClassArchiveDetails);
      drGroupBoxClassArchiveOptions.Controls.Add(drTextBoxClassArchiveLocation);
      drGroupBoxClassArchiveOptions.Controls.Add(drButtonClassSetArchiveLocation);
      drGroupBoxClassArchiveOptions.Controls.Add(drLabelClassExeArchiveLocation);
      drGroupBoxClassArchiveOptions.Location = new Point(213, 168);
      drGroupBoxClassArchiveOptions.Name = "drGroupBoxClassArchiveOptions";
      drGroupBoxClassArchiveOptions.Size = new Size(355, 127);
      drGroupBoxClassArchiveOptions.TabIndex = 2;
      drGroupBoxClassArchiveOptions.TabStop = false;
      drGroupBoxClassArchiveOptions.TagEx = null;
      drGroupBoxClassArchiveOptions.Text = "Archive Options:";

      drCheckBoxClassMakePackageUACAware.AutoSize = true;
      drCheckBoxClassMakePackageUACAware.Cursor = Cursors.Hand;
      drCheckBoxClassMakePackageUACAware.Location = new Point(11, 99);
      drCheckBoxClassMakePackageUACAware.Name = "drCheckBoxClassMakePackageUACAware";
      drCheckBoxClassMakePackageUACAware.Size = new Size(241, 17);
      drCheckBoxClassMakePackageUACAware.TabIndex = 8;
      drCheckBoxClassMakePackageUACAware.TagEx = null;
      drCheckBoxClassMakePackageUACAware.Text = "Make Package UAC aware (Vista and Upper)";
      drCheckBoxClassMakePackageUACAware.UseVisualStyleBackColor = true;
      drCheckBoxClassMakePackageUACAware.CheckedChanged += drCheckBoxClassMakePackageUACAware_CheckedChanged;

      SetupButton(drButtonClassArchiveDetails, "drButtonClassArchiveDetails", "Edit ...", new Point(91, 70), new Size(75, 23), 7);
      drButtonClassArchiveDetails.Click += drButtonClassArchiveDetails_Click;

      drLabelClassArchiveDetails.AutoSize = true;
      drLabelClassArchiveDetails.Location = new Point(8, 75);
      drLabelClassArchiveDetails.Name = "drLabelClassArchiveDetails";
      drLabelClassArchiveDetails.Size = new Size(81, 13);
      drLabelClassArchiveDetails.TabIndex = 6;
      drLabelClassArchiveDetails.TagEx = null;
      drLabelClassArchiveDetails.Text = "Archive Details:";

      drTextBoxClassArchiveLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      drTextBoxClassArchiveLocation.EmptyTextMessage = null;
      drTextBoxClassArchiveLocation.Location = new Point(9, 44);
      drTextBoxClassArchiveLocation.Name = "drTextBoxClassArchiveLocation";
      drTextBoxClassArchiveLocation.ReadOnly = true;
      drTextBoxClassArchiveLocation.Size = new Size(337, 20);
      drTextBoxClassArchiveLocation.TabIndex = 5;
      drTextBoxClassArchiveLocation.TagEx = null;
      drTextBoxClassArchiveLocation.TextChanged += drTextBoxClassArchiveLocation_TextChanged;

      SetupButton(drButtonClassSetArchiveLocation, "drButtonClassSetArchiveLocation", "Browse ...", new Point(279, 16), new Size(67, 23), 4);
      drButtonClassSetArchiveLocation.Click += drButtonClassSetArchiveLocation_Click;

      drLabelClassExeArchiveLocation.AutoSize = true;
      drLabelClassExeArchiveLocation.Location = new Point(6, 18);
      drLabelClassExeArchiveLocation.Name = "drLabelClassExeArchiveLocation";
      drLabelClassExeArchiveLocation.Size = new Size(132, 13);
      drLabelClassExeArchiveLocation.TabIndex = 3;
      drLabelClassExeArchiveLocation.TagEx = null;
      drLabelClassExeArchiveLocation.Text = "Archive Creation Location:";

      // archive type
      drGroupBoxClassArchivePackageType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      drGroupBoxClassArchivePackageType.Controls.Add(drRadioButtonClassZIPFile);
      drGroupBoxClassArchivePackageType.Controls.Add(drRadioButtonClassMicrosoftCabinetFile);
      drGroupBoxClassArchivePackageType.Controls.Add(drRadioButtonClassSelfExtractingExecutable);
      drGroupBoxClassArchivePackageType.Location = new Point(7, 168);
      drGroupBoxClassArchivePackageType.Name = "drGroupBoxClassArchivePackageType";
      drGroupBoxClassArchivePackageType.Size = new Size(200, 127);
      drGroupBoxClassArchivePackageType.TabIndex = 1;
      drGroupBoxClassArchivePackageType.TabStop = false;
      drGroupBoxClassArchivePackageType.TagEx = null;
      drGroupBoxClassArchivePackageType.Text = "Archive Type:";

      drRadioButtonClassZIPFile.AutoSize = true;
      drRadioButtonClassZIPFile.Cursor = Cursors.Hand;
      drRadioButtonClassZIPFile.Enabled = false;
      drRadioButtonClassZIPFile.Location = new Point(6, 65);
      drRadioButtonClassZIPFile.Name = "drRadioButtonClassZIPFile";
      drRadioButtonClassZIPFile.Size = new Size(87, 17);
      drRadioButtonClassZIPFile.TabIndex = 2;
      drRadioButtonClassZIPFile.Tag = ".zip";
      drRadioButtonClassZIPFile.TagEx = null;
      drRadioButtonClassZIPFile.Text = "ZIP file (*.zip)";
      drRadioButtonClassZIPFile.UseVisualStyleBackColor = true;
      drRadioButtonClassZIPFile.Visible = false;
      drRadioButtonClassZIPFile.CheckedChanged += drRadioButtonClassZIPFile_CheckedChanged;

      drRadioButtonClassMicrosoftCabinetFile.AutoSize = true;
      drRadioButtonClassMicrosoftCabinetFile.Cursor = Cursors.Hand;
      drRadioButtonClassMicrosoftCabinetFile.Location = new Point(6, 42);
      drRadioButtonClassMicrosoftCabinetFile.Name = "drRadioButtonClassMicrosoftCabinetFile";
      drRadioButtonClassMicrosoftCabinetFile.Size = new Size(157, 17);
      drRadioButtonClassMicrosoftCabinetFile.TabIndex = 1;
      drRadioButtonClassMicrosoftCabinetFile.Tag = ".cab";
      drRadioButtonClassMicrosoftCabinetFile.TagEx = null;
      drRadioButtonClassMicrosoftCabinetFile.Text = "Microsoft Cabinet file (*.cab)";
      drRadioButtonClassMicrosoftCabinetFile.UseVisualStyleBackColor = true;
      drRadioButtonClassMicrosoftCabinetFile.CheckedChanged += drRadioButtonClassMicrosoftCabinetFile_CheckedChanged;

      drRadioButtonClassSelfExtractingExecutable.AutoSize = true;
      drRadioButtonClassSelfExtractingExecutable.Checked = true;
      drRadioButtonClassSelfExtractingExecutable.Cursor = Cursors.Hand;
      drRadioButtonClassSelfExtractingExecutable.Location = new Point(6, 19);
      drRadioButtonClassSelfExtractingExecutable.Name = "drRadioButtonClassSelfExtractingExecutable";
      drRadioButtonClassSelfExtractingExecutable.Size = new Size(182, 17);
      drRadioButtonClassSelfExtractingExecutable.TabIndex = 0;
      drRadioButtonClassSelfExtractingExecutable.TabStop = true;
      drRadioButtonClassSelfExtractingExecutable.Tag = ".exe";
      drRadioButtonClassSelfExtractingExecutable.TagEx = null;
      drRadioButtonClassSelfExtractingExecutable.Text = "Self-Extracting Executable (*.exe)";
      drRadioButtonClassSelfExtractingExecutable.UseVisualStyleBackColor = true;
      drRadioButtonClassSelfExtractingExecutable.CheckedChanged += drRadioButtonClassSelfExtractingExecutable_CheckedChanged;

      // package files
      drGroupBoxClassPackageFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      drGroupBoxClassPackageFiles.Controls.Add(drListViewExClassArchiveFilesList);
      drGroupBoxClassPackageFiles.Location = new Point(4, 3);
      drGroupBoxClassPackageFiles.Name = "drGroupBoxClassPackageFiles";
      drGroupBoxClassPackageFiles.Size = new Size(689, 159);
      drGroupBoxClassPackageFiles.TabIndex = 0;
      drGroupBoxClassPackageFiles.TabStop = false;
      drGroupBoxClassPackageFiles.TagEx = null;
      drGroupBoxClassPackageFiles.Text = "Package Files:";

      drListViewExClassArchiveFilesList.Activation = ItemActivation.OneClick;
      drListViewExClassArchiveFilesList.AllowColumnReorder = true;
      drListViewExClassArchiveFilesList.AllowDrop = true;
      drListViewExClassArchiveFilesList.ContextMenuStrip = drContextMenuStripClassFileToPack;
      drListViewExClassArchiveFilesList.Cursor = Cursors.Hand;
      drListViewExClassArchiveFilesList.Dock = DockStyle.Fill;
      drListViewExClassArchiveFilesList.DontEraseBackground = false;
      drListViewExClassArchiveFilesList.DropDownMenuShowAllowed = false;
      drListViewExClassArchiveFilesList.ForeColor = Color.Green;
      drListViewExClassArchiveFilesList.FullRowSelect = true;
      drListViewExClassArchiveFilesList.HideSelection = false;
      drListViewExClassArchiveFilesList.Location = new Point(3, 16);
      drListViewExClassArchiveFilesList.MouseFromMenuClicked = false;
      drListViewExClassArchiveFilesList.MultiSelect = false;
      drListViewExClassArchiveFilesList.Name = "drListViewExClassArchiveFilesList";
      drListViewExClassArchiveFilesList.ShowItemToolTips = true;
      drListViewExClassArchiveFilesList.Size = new Size(683, 140);
      drListViewExClassArchiveFilesList.SmallImageList = imageListFileImages;
      drListViewExClassArchiveFilesList.TabIndex = 0;
      drListViewExClassArchiveFilesList.TagEx = null;
      drListViewExClassArchiveFilesList.UseCompatibleStateImageBehavior = false;
      drListViewExClassArchiveFilesList.View = View.Details;
      drListViewExClassArchiveFilesList.DoubleClick += drListViewExClassArchiveFilesList_DoubleClick;
      drListViewExClassArchiveFilesList.DragDrop += DRArchiveFilePackerForm_DragDrop;
      drListViewExClassArchiveFilesList.DragEnter += DRArchiveFilePackerForm_DragEnter;

      // context menu
      drContextMenuStripClassFileToPack.Items.AddRange(new ToolStripItem[]
                                                         {
                                                           drToolStripMenuItemClassAddFile, drToolStripSeparatorClass4, drToolStripMenuItemClassRemoveFromList,
                                                           drToolStripMenuItemClassRemoveAllFiles, drToolStripSeparatorClass3, drToolStripMenuItemClassOpenOnlineSearchFile,
                                                           drToolStripMenuItemClassCopyFileProperty, drToolStripSeparatorClass2, drToolStripMenuItemClassCopyFileTo,
                                                           drToolStripSeparatorClass1, drToolStripMenuItemClassExecuteFile, drToolStripSeparatorClass5,
                                                           drToolStripMenuItemClassOpenFileLocation, drToolStripMenuItemClassObjectDetails,
                                                           drToolStripMenuItemClassShowFilePropertyDialog
                                                         });
      drContextMenuStripClassFileToPack.Name = "drContextMenuStripClassFileToBackup";
      drContextMenuStripClassFileToPack.Size = new Size(249, 254);
      drContextMenuStripClassFileToPack.TagEx = null;
      drContextMenuStripClassFileToPack.Opening += drContextMenuStripClassFileToPack_Opening;

      var contextItemSize = new Size(248, 22);
      var contextSeparatorSize = new Size(245, 6);

      drToolStripMenuItemClassAddFile.Image = Resources.DRAddFile;
      SetupMenuItem(drToolStripMenuItemClassAddFile, "drToolStripMenuItemClassAddFile", "Add File(s) ...", contextItemSize);
      drToolStripMenuItemClassAddFile.Click += drToolStripMenuItemClassAddFile_Click;

      SetupSeparator(drToolStripSeparatorClass4, "drToolStripSeparatorClass4", contextSeparatorSize);

      drToolStripMenuItemClassRemoveFromList.Image = Resources.DRExit;
      SetupMenuItem(drToolStripMenuItemClassRemoveFromList, "drToolStripMenuItemClassRemoveFromList", "Remove from List", contextItemSize);
      drToolStripMenuItemClassRemoveFromList.Click += drToolStripMenuItemClassRemoveFromList_Click;

      drToolStripMenuItemClassRemoveAllFiles.Image = Resources.DRExit;
      SetupMenuItem(drToolStripMenuItemClassRemoveAllFiles, "drToolStripMenuItemClassRemoveAllFiles", "Remove all files ...", contextItemSize);
      drToolStripMenuItemClassRemoveAllFiles.Click += drToolStripMenuItemClassRemoveAllFiles_Click;

      SetupSeparator(drToolStripSeparatorClass3, "drToolStripSeparatorClass3", contextSeparatorSize);

      drToolStripMenuItemClassOpenOnlineSearchFile.Image = Resources.DRSearchOnline;
      SetupMenuItem(drToolStripMenuItemClassOpenOnlineSearchFile, "drToolStripMenuItemClassOpenOnlineSearchFile", "Open Search Online for file Property", contextItemSize);

      drToolStripMenuItemClassCopyFileProperty.Image = Resources.DRCopy;
      SetupMenuItem(drToolStripMenuItemClassCopyFileProperty, "drToolStripMenuItemClassCopyFileProperty", "Copy", contextItemSize);

      SetupSeparator(drToolStripSeparatorClass2, "drToolStripSeparatorClass2", contextSeparatorSize);

      drToolStripMenuItemClassCopyFileTo.Image = Resources.DRSave;
      SetupMenuItem(drToolStripMenuItemClassCopyFileTo, "drToolStripMenuItemClassCopyFileTo", "Copy file", contextItemSize);
      drToolStripMenuItemClassCopyFileTo.Click += drToolStripMenuItemClassCopyFileTo_Click;

      SetupSeparator(drToolStripSeparatorClass1, "drToolStripSeparatorClass1", contextSeparatorSize);

      drToolStripMenuItemClassExecuteFile.Image = Resources.DRShield;
      SetupMenuItem(drToolStripMenuItemClassExecuteFile, "drToolStripMenuItemClassExecuteFile", "Execute", contextItemSize);
      drToolStripMenuItemClassExecuteFile.Click += drToolStripMenuItemClassExecuteFile_Click;

      SetupSeparator(drToolStripSeparatorClass5, "drToolStripSeparatorClass5", contextSeparatorSize);

      drToolStripMenuItemClassOpenFileLocation.Image = Resources.DROpenSelectedFolder;
      SetupMenuItem(drToolStripMenuItemClassOpenFileLocation, "drToolStripMenuItemClassOpenFileLocation", "Open file Location", contextItemSize);
      drToolStripMenuItemClassOpenFileLocation.Click += drToolStripMenuItemClassOpenFileLocation_Click;

      drToolStripMenuItemClassObjectDetails.Image = Resources.DRInfo2;
      SetupMenuItem(drToolStripMenuItemClassObjectDetails, "drToolStripMenuItemClassObjectDetails", "Object Details", contextItemSize);
      drToolStripMenuItemClassObjectDetails.Click += drToolStripMenuItemClassObjectDetails_Click;

      SetupMenuItem(drToolStripMenuItemClassShowFilePropertyDialog, "drToolStripMenuItemClassShowFilePropertyDialog", "Show", contextItemSize);
      drToolStripMenuItemClassShowFilePropertyDialog.Click += drToolStripMenuItemClassShowFilePropertyDialog_Click;

      imageListFileImages.ColorDepth = ColorDepth.Depth8Bit;
      imageListFileImages.ImageSize = new Size(16, 16);
      imageListFileImages.TransparentColor = Color.Transparent;

      // status strip
      drStatusStripClassFileOperations.Items.AddRange(new ToolStripItem[]
                                                        {
                                                          drToolStripStatusLabelClassTotalFiles, drToolStripStatusLabelClassTotalFilesInfo,
                                                          drToolStripStatusLabelTotalFilesSize, drToolStripStatusLabelTotalFilesSizeInfo
                                                        });
      drStatusStripClassFileOperations.Location = new Point(0, 139);
      drStatusStripClassFileOperations.Name = "drStatusStripClassFileOperations";
      drStatusStripClassFileOperations.RenderMode = ToolStripRenderMode.Professional;
      drStatusStripClassFileOperations.Size = new Size(693, 22);
      drStatusStripClassFileOperations.TabIndex = 14;
      drStatusStripClassFileOperations.TagEx = null;

      SetupStatusLabel(drToolStripStatusLabelClassTotalFiles, "drToolStripStatusLabelClassTotalFiles", "Total Files:", new Size(63, 17));
      SetupStatusLabel(drToolStripStatusLabelClassTotalFilesInfo, "drToolStripStatusLabelClassTotalFilesInfo", "-", new Size(12, 17));
      drToolStripStatusLabelClassTotalFilesInfo.ForeColor = Color.Green;
      SetupStatusLabel(drToolStripStatusLabelTotalFilesSize, "drToolStripStatusLabelTotalFilesSize", "Total files Size:", new Size(84, 17));
      SetupStatusLabel(drToolStripStatusLabelTotalFilesSizeInfo, "drToolStripStatusLabelTotalFilesSizeInfo", "-", new Size(12, 17));
      drToolStripStatusLabelTotalFilesSizeInfo.ForeColor = Color.FromArgb(0, 0, 192);

      // progress output
      drTabControlClassProgressOutput.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      drTabControlClassProgressOutput.Controls.Add(tabPageProgressOutput);
      drTabControlClassProgressOutput.Cursor = Cursors.Hand;
      drTabControlClassProgressOutput.HotTrack = true;
      drTabControlClassProgressOutput.Location = new Point(0, 0);
      drTabControlClassProgressOutput.Name = "drTabControlClassProgressOutput";
      drTabControlClassProgressOutput.SelectedIndex = 0;
      drTabControlClassProgressOutput.ShowToolTips = true;
      drTabControlClassProgressOutput.Size = new Size(693, 124);
      drTabControlClassProgressOutput.TabIndex = 0;
      drTabControlClassProgressOutput.TagEx = null;

      tabPageProgressOutput.Controls.Add(drRichTextBoxExClassProgressOutput);
      tabPageProgressOutput.Location = new Point(4, 22);
      tabPageProgressOutput.Name = "tabPageProgressOutput";
      tabPageProgressOutput.Padding = new Padding(3);
      tabPageProgressOutput.Size = new Size(685, 98);
      tabPageProgressOutput.TabIndex = 1;
      tabPageProgressOutput.TagEx = null;
      tabPageProgressOutput.Text = "Progress Output:";
      tabPageProgressOutput.UseVisualStyleBackColor = true;

      drRichTextBoxExClassProgressOutput.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      drRichTextBoxExClassProgressOutput.AutoWordSelection = true;
      drRichTextBoxExClassProgressOutput.BackColor = Color.White;
      drRichTextBoxExClassProgressOutput.HideClearTextMenuItem = false;
      drRichTextBoxExClassProgressOutput.HideSelection = false;
      drRichTextBoxExClassProgressOutput.LoadedFileName = null;
      drRichTextBoxExClassProgressOutput.Location = new Point(3, 3);
      drRichTextBoxExClassProgressOutput.Name = "drRichTextBoxExClassProgressOutput";
      drRichTextBoxExClassProgressOutput.ReadOnly = true;
      drRichTextBoxExClassProgressOutput.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
      drRichTextBoxExClassProgressOutput.ShowSelectionMargin = true;
      drRichTextBoxExClassProgressOutput.Size = new Size(679, 82);
      drRichTextBoxExClassProgressOutput.TabIndex = 0;
      drRichTextBoxExClassProgressOutput.TagEx = null;
      drRichTextBoxExClassProgressOutput.Text = "";
      drRichTextBoxExClassProgressOutput.TextChanged += drRichTextBoxExClassProgressOutput_TextChanged;

      // dialogs
      openFileDialogAddFileToList.AddExtension = false;
      openFileDialogAddFileToList.Filter = "All files|*";
      openFileDialogAddFileToList.FilterIndex = 0;
      openFileDialogAddFileToList.Multiselect = true;
      openFileDialogAddFileToList.ShowHelp = true;
      openFileDialogAddFileToList.SupportMultiDottedExtensions = true;

      saveFileDialogArchiveFile.DefaultExt = "exe";
      saveFileDialogArchiveFile.Filter = "Executable files (*.exe)|*.exe";
      saveFileDialogArchiveFile.FilterIndex = 0;
      saveFileDialogArchiveFile.ShowHelp = true;

      // form
      AllowDrop = true;
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(697, 501);
      Controls.Add(drSplitContainerClassFilesAndOutput);
      Controls.Add(drMenuStripClassMainMenu);
      Icon = (Icon)resources.GetObject("$this.Icon");
      Name = "DRArchiveFilePackerForm";
      SizeGripStyle = SizeGripStyle.Show;
      Text = "-";
      VisibleChanged += DRArchiveFilePackerForm_VisibleChanged;
      DragDrop += DRArchiveFilePackerForm_DragDrop;
      DragEnter += DRArchiveFilePackerForm_DragEnter;
      FormClosing += DRArchiveFilePackerForm_FormClosing;

      drMenuStripClassMainMenu.ResumeLayout(false);
      drMenuStripClassMainMenu.PerformLayout();
      drSplitContainerClassFilesAndOutput.Panel1.ResumeLayout(false);
      drSplitContainerClassFilesAndOutput.Panel2.ResumeLayout(false);
      drSplitContainerClassFilesAndOutput.Panel2.PerformLayout();
      drSplitContainerClassFilesAndOutput.ResumeLayout(false);
      drGroupBoxClassArchiveOptions.ResumeLayout(false);
      drGroupBoxClassArchiveOptions.PerformLayout();
      drGroupBoxClassArchivePackageType.ResumeLayout(false);
      drGroupBoxClassArchivePackageType.PerformLayout();
      drGroupBoxClassPackageFiles.ResumeLayout(false);
      drContextMenuStripClassFileToPack.ResumeLayout(false);
      drStatusStripClassFileOperations.ResumeLayout(false);
      drStatusStripClassFileOperations.PerformLayout();
      drTabControlClassProgressOutput.ResumeLayout(false);
      tabPageProgressOutput.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion
  }
}
