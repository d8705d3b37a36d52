/*
 * Backs up the currently loaded device driver files and the files in the Windows INF directory
 * into a folder the user chooses. Building the file lists, their list views and a per-drive free
 * space table all happens once, from the constructor, while a working form shows progress.
 * BackupFiles then copies every collected path on the UI thread, calling Application.DoEvents so
 * that a second click on the start button can set StopBackup and end the loop. The button's Tag,
 * StopBackup and FormCanBeClosed together tell whether a backup is running, whether it should stop
 * and whether closing is allowed.
 */
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticData;
using DeviceRemover.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.ServiceProcess;

namespace DeviceRemover.Forms
{
    /// <summary>
    /// BAck up Loaded Drivers Form Class.
    /// </summary>
    internal sealed partial class DRBackupLoadedDriversForm : DRBaseForm
    {
        // These are PRIVATE class fields.

        private DRMainForm drMainForm;

        /// <summary>
        /// Progress form shown while the lists are built; it is closed in the finally block of
        /// InitializeStartupData.
        /// </summary>
        private DRDRWorkingForm drdrWorkingForm;

        /// <summary>
        /// Loaded drivers keyed by UIntPtr, with a full path or a bare file name as value; only
        /// tested for null after loading.
        /// </summary>
        private Dictionary<UIntPtr, String> DeviceDrivers;

        /// <summary>
        /// Source paths to copy, keyed and valued by the same path; every entry here is copied by
        /// BackupFiles and counted in the "Total files found" label.
        /// </summary>
        private Dictionary<String, String> ReadyDeviceDrivers;

        /// <summary>
        /// Set by the start button's stop branch and read once per file in BackupFiles; reset to
        /// false when a backup ends.
        /// </summary>
        private bool StopBackup;

        /// <summary>
        /// When false, FormClosing cancels the close; it is false only from the start of a backup
        /// until BackupFiles ends.
        /// </summary>
        private bool FormCanBeClosed;

        /// <summary>
        /// Full path of the INF directory, ending with a separator, whose top-level files are added
        /// to the backup.
        /// </summary>
        private String WindowsInfDirectory;

        /// <summary>
        /// Sum in bytes of the sizes of every file that has a found location, used for the MB label
        /// and for the "Can be used" drive check.
        /// </summary>
        private long ApproxBackupSize;
        
        #region "CONSTRUCTOR FOR DRBackupDriversForm CLASS"

        /// <summary>
        /// Constructor for DRBackupDriversForm Class.
        /// </summary>
        public DRBackupLoadedDriversForm(DRMainForm drmainForm, DRDRWorkingForm drdrwf)
        {
            // Closing is allowed until a backup actually starts.
            FormCanBeClosed = true;
            drdrWorkingForm = drdrwf;
            drMainForm = drmainForm;

            // These call is required by the Windows Form Designer.
            InitializeComponent();
            // The form icon is built from the picture box image, so this must come after
            // InitializeComponent creates that picture box.
            this.Icon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(pictureBoxBackupIcon.Image as Bitmap);

            // We initialize some startup Data:
            InitializeStartupData();
        }

        #region 'INITIALIZE FUNCTIONS
        /// <summary>
        /// Fills the two file lists, ReadyDeviceDrivers, ApproxBackupSize and the drive table; any
        /// exception, including one reported through Exc, ends the build and is shown by the
        /// standard error dialog.
        /// </summary>
        private void InitializeStartupData()
        {
            try
            {
                // Initialize the progress working form:
                if (drdrWorkingForm != null)
                {
                    // The working form gets this form as owner so it shows on top while the lists
                    // are built.
                    drdrWorkingForm.Show(this);
                }
                this.Text = DeviceRemoverInformation.AssemblyNameAndVersion + " - LOaded System Drivers Backup ...";
                
                // Checked before the INF path is built from it; the message tells the user the
                // backup will not run.
                String WindowsDirectory = WindowsEnvironment.WindowsDirectory;
                if (WindowsDirectory == null)
                {
                    DRMessageBoxClass.Show("Could not get the Windows Directory.\nDriver Backing-Up will be aborted!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                }
                // For example "C:\Windows" becomes "C:\Windows\INF\".
                WindowsInfDirectory = WindowsDirectory + Path.DirectorySeparatorChar + "INF\\";
                if (!Directory.Exists(WindowsInfDirectory))
                {
                    DRMessageBoxClass.Show("Could not get the Windows INF files Directory.\nDriver Backing-Up will be aborted!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                }
                // A fresh form never starts in the stopped state.
                StopBackup = false;

                // Build our list files to be total backed up:
                Exception Exc = null;
                // Created before the driver lookup so the count label at the end has a dictionary
                // even when no files were added.
                ReadyDeviceDrivers = new Dictionary<String, String>();
                // This first result is only tested for null; the lists below come from the second
                // call at 784.
                DeviceDrivers = DRStaticMethods.DeviceOperations.GetAllLoadedDeviceDrivers(true, ref Exc);
                if(Exc != null)
                {
                    // An error reported through the ref parameter is rethrown so the outer catch
                    // shows it.
                    throw Exc;
                }
                if (DeviceDrivers == null)
                {
                    DRMessageBoxClass.Show("Could not get the Device Drivers on your System.\nThe Backup-Tool will be closed now!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                }
                else
                {
                    // Get Driver File details:
                    // Adjust Main Form output text control with log information:
                    drMainForm.WriteMessageLog("Building Windows Drivers List....");
                    // Second lookup whose entries fill the driver list view and the backup set.
                    Dictionary<UIntPtr, String> SystemDeviceDrivers = DRStaticMethods.DeviceOperations.GetAllLoadedDeviceDrivers(true, ref Exc);
                    if (Exc != null)
                    {
                        throw Exc;
                    }

                    // Build up our image list with Extensions:
                    foreach (KeyValuePair<UIntPtr, String> kvp in SystemDeviceDrivers)
                    {
                        // Build ImageImages list:
                        String ext = Path.GetExtension(kvp.Value);
                        // One icon per extension, keyed by the extension itself; list items refer
                        // to it by that key at 811, so an extension whose icon could not be made
                        // shows no image.
                        if (!imageListDriverImages.Images.ContainsKey(ext))
                        {
                            // SystemIcons.Application is passed as the fallback icon for files
                            // whose own icon cannot be read.
                            Icon icDriver = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(kvp.Value, SystemIcons.Application);
                            if (icDriver != null)
                            {
                                imageListDriverImages.Images.Add(ext, icDriver.ToBitmap());
                            }
                        }
                        // Shows each file on the working form, and DoEvents lets that form repaint
                        // during the loop.
                        drdrWorkingForm.ProgressBarMessage = "File: " + kvp.Value;
                        Application.DoEvents();
                    }

                    // Build up our List:    
                    foreach (KeyValuePair<UIntPtr, String> kvp in SystemDeviceDrivers)
                    {
                        String ext = Path.GetExtension(kvp.Value);
                        // The file name becomes the first column and the extension the image key
                        // into imageListDriverImages.
                        ListViewItem lvItem = drListViewExClassFoundDeviceDrivers.Items.Add(Path.GetFileName(kvp.Value), ext);
                        try
                        {
                            String filePath = Path.GetDirectoryName(kvp.Value);
                            // A bare name such as "ntfs.sys" has an empty directory part and goes
                            // to the drivers folder lookup in the else branch.
                            if (filePath.Trim().Length != 0)
                            {
                                // File is somewhere on this system, so we can copy it directly.
                                lvItem.SubItems.Add(kvp.Value);

                                // Green items carry their FileInfo in Tag and add their size to
                                // ApproxBackupSize.
                                FileInfo fiFileInfo = new FileInfo(kvp.Value);
                                FileVersionInfo fiVersionInfo = FileVersionInfo.GetVersionInfo(kvp.Value);
                                ApproxBackupSize += fiFileInfo.Length;
                                lvItem.Tag = fiFileInfo;

                                // The tool tip joins the file and version properties;
                                // ShowItemToolTips shows this per item.
                                lvItem.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(fiFileInfo, false, null) + "\r\n" + DRStaticMethods.RuntimeOperations.GetObjectProperties(fiVersionInfo, false, null);
                                // SetToolTip puts the same text on the whole list view, each call
                                // replacing the one before.
                                drToolTipClassBackupFiles.SetToolTip(drListViewExClassFoundDeviceDrivers, lvItem.ToolTipText);
                                lvItem.ForeColor = Color.DarkGreen;
                                
                                // Add Driver File to the Backup, and remove duplicates immediately:
                                ReadyDeviceDrivers.Add(kvp.Value, kvp.Value);
                            }
                            else
                            {
                                // File is probably a system file. We need to find it out in some other place.
                                String strSystemDirectory = WindowsEnvironment.SystemDirectory;
                                // For example "ntfs.sys" is looked for as
                                // "C:\Windows\System32\drivers\ntfs.sys" when that is the system
                                // directory.
                                if(DRStaticMethods.FileSystemOperations.FileSystemObjectExists(strSystemDirectory + "\\drivers\\" + kvp.Value))
                                {
                                    // Only the folder is shown in the Location column here, while
                                    // the dictionary below stores the full path.
                                    lvItem.SubItems.Add(strSystemDirectory + "\\drivers\\");

                                    // No version info is read on this branch, so the tool tip
                                    // lists only file properties.
                                    FileInfo fiFileInfo = new FileInfo(strSystemDirectory + "\\drivers\\" + kvp.Value);
                                    ApproxBackupSize += fiFileInfo.Length;
                                    lvItem.Tag = fiFileInfo;
                                    lvItem.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(fiFileInfo, false, null);
                                    drToolTipClassBackupFiles.SetToolTip(drListViewExClassFoundDeviceDrivers, lvItem.ToolTipText);
                                    lvItem.ForeColor = Color.DarkGreen;
                                    
                                    // Add Driver File to the Backup, and remove duplicates immediately:
                                    ReadyDeviceDrivers.Add( strSystemDirectory + "\\drivers\\" + kvp.Value,  strSystemDirectory + "\\drivers\\" + kvp.Value);
                                }
                                else
                                {
                                    // Unknown file, we cannot use it:
                                    lvItem.SubItems.Add("LOCATION_UNKNOWN_FILE_WILL_BE_EXCLUDED_FROM_BACKUP");
                                    // Red items are neither sized nor added to ReadyDeviceDrivers,
                                    // so they are left out of the backup.
                                    lvItem.Tag = null;
                                    lvItem.ToolTipText = "LOCATION_UNKNOWN_FILE_WILL_BE_EXCLUDED_FROM_BACKUP";
                                    lvItem.ForeColor = Color.Red;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while reading the file, including a key already present
                            // in ReadyDeviceDrivers, marks the row with the exception text; the
                            // row may already hold a Location sub-item from before the failure.
                            lvItem.SubItems.Add("ERROR: " + ex.ToString());
                            lvItem.ToolTipText = "ERROR: " + ex.ToString();
                            lvItem.Tag = null;
                        }
                        // Progress text and message pump run for every driver, also after an
                        // error.
                        drdrWorkingForm.ProgressBarMessage = "File: " + kvp.Value;
                        Application.DoEvents();
                    }
                    // Adjust Main Form output text control with log information:
                    drMainForm.WriteMessageLog("Building Windows Drivers List ... success.");

                    // Adjust Main Form output text control with log information:
                    drMainForm.WriteMessageLog("Building Windows Inf Directory List ...");

                    // Build our list of INF extension files now.
                    // ( Added on September 21, 2009 )
                    String[] FileNames = Directory.GetFiles(WindowsInfDirectory);

                    // Build up our image list with Extensions:
                    foreach (String strFileName in FileNames)
                    {
                        // Build ImageImages list:
                        String ext = Path.GetExtension(strFileName);
                        // Same per-extension icon caching as for drivers, but in the INF image
                        // list.
                        if (!imageListInfImages.Images.ContainsKey(ext))
                        {
                            Icon icInfDriver = DRStaticMethods.GraphicsOperations.GetExeApplicationIcon(strFileName, SystemIcons.Application);
                            if (icInfDriver != null)
                            {
                                imageListInfImages.Images.Add(ext, icInfDriver.ToBitmap());
                            }
                        }
                        drdrWorkingForm.ProgressBarMessage = "File: " + strFileName;
                        Application.DoEvents();
                    }


                    // We have all in all what we need to show in our list now.
                    foreach (String strFileName in FileNames)
                    {
                        // Build up our List:    
                        String ext = Path.GetExtension(strFileName);
                        // Extension again serves as the image key into imageListInfImages.
                        ListViewItem lvItem = drListViewExClassFoundInfFilesOnSystem.Items.Add(Path.GetFileName(strFileName), ext);

                        // File is somewhere on this system, so we can copy it directly.
                        FileInfo fiFileInfo = new FileInfo(strFileName);
                        // Every INF file counts toward the size, since it comes straight from the
                        // directory listing.
                        ApproxBackupSize += fiFileInfo.Length;
                        lvItem.SubItems.Add(Path.GetDirectoryName(strFileName));
                        lvItem.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(fiFileInfo, false, null);
                        // As at 826, the latest text replaces the list view's overall tool tip.
                        drToolTipClassBackupFiles.SetToolTip(drListViewExClassFoundInfFilesOnSystem, lvItem.ToolTipText);

                        // Add Driver File to the Backup:
                        ReadyDeviceDrivers.Add(strFileName, strFileName);
                        // Unlike the driver loop, this loop has no inner try, so a duplicate key
                        // or a file error goes to the outer catch and ends the build.
                        drdrWorkingForm.ProgressBarMessage = "File: " + strFileName;
                        Application.DoEvents();
                    }
                    // Adjust Main Form output text control with log information:
                    drMainForm.WriteMessageLog("Building Windows Inf Directory List... success.");
                }

                // Adjust Backup Info Size:
                labelTotalFilesFounfInfo.Text = ReadyDeviceDrivers.Count.ToString() + " Files";
                // Integer division by 1,000,000 gives decimal megabytes rounded down: 2,500,000
                // bytes shows "2 MB", and anything under 1,000,000 shows "0 MB".
                labelApproxBackupSizeInfo.Text = (ApproxBackupSize / 1000000).ToString() + " MB";

                // Fill up our listview drive space info list.
                // ( Added on September 21, 2009 )
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    // One row per drive, with the root name as the first column and all drive
                    // properties in the tool tip.
                    ListViewItem details = drListViewExClassDrivesSpaceInfo.Items.Add(drive.Name);
                    details.ToolTipText = DRStaticMethods.RuntimeOperations.GetObjectProperties(drive, false, null);
                    // Free space and format are only read directly when the volume is available
                    // and ready.
                    if ((DRStaticMethods.FileSystemOperations.IsVolumeAvailable(drive.Name)) && (drive.IsReady))
                    {
                        // Free space is shown in decimal MB, while the "Can be used" test below
                        // compares raw bytes.
                        details.SubItems.Add((drive.TotalFreeSpace / 1000000).ToString());
                        // For example 500,000,000 free bytes against a 120,000,000 byte backup
                        // gives "Yes"; equal values give "No".
                        if (drive.TotalFreeSpace > ApproxBackupSize)
                        {
                            details.SubItems.Add("Yes");
                        }
                        else
                        {
                            details.SubItems.Add("No");
                        }
                        details.SubItems.Add(drive.DriveType.ToString());
                        details.SubItems.Add(drive.DriveFormat);
                    }
                    else
                    {
                        // for non-ready or unavailable drives, we need to especially. Reason: CD-Rom Drives do not allow
                        // us to get Free bytes infos. So catch an error :-)
                        try
                        {
                            // Each column on this branch is read in its own try so that a property
                            // that throws puts its message in that column and the row keeps its
                            // five columns; free space is shown here in bytes, not MB.
                            details.SubItems.Add(drive.TotalFreeSpace.ToString());
                        }
                        catch (Exception generalEx)
                        {
                            details.SubItems.Add( generalEx.Message);
                        }
                        // The "Can be used" column for these drives always holds the system
                        // message text for this error code.
                        details.SubItems.Add(new Win32Exception(13816).Message);
                        try
                        {
                            details.SubItems.Add(drive.DriveType.ToString());
                        }
                        catch (Exception generalEx)
                        {
                            details.SubItems.Add(generalEx.Message);
                        }
                        try
                        {
                            details.SubItems.Add(drive.DriveFormat);
                        }
                        catch (Exception generalEx)
                        {
                            details.SubItems.Add(generalEx.Message);
                        }
                    }
                    // Keeps the form responsive while each drive is queried.
                    Application.DoEvents();
                }
            }
                
            catch (Exception ex)
            {
                // Reports the error against the main form; the lists keep whatever was added
                // before the failure.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex,drMainForm);
            }
            finally
            {
                // Runs on success and on error, so the working form never stays open after the
                // build.
                if (drdrWorkingForm != null)
                    drdrWorkingForm.Close(true);
            }
        }
        #endregion

        #region 'OTHER CORE FUNCTIONS
        /// <summary>
        /// Copies every path in ReadyDeviceDrivers into the chosen folder, updates status, log and
        /// progress per file, then offers to open the folder; the finally block always returns the
        /// controls to their idle state.
        /// </summary>
        private void BackupFiles()
        {
            // Progress bar maximum; one step per backed up or skipped file.
            int IterationsCount = 0;
            // Bytes of the last single copy, filled by CopyFile through its ref parameter.
            long BytesCopied = 0;
            Exception ex = null;
            // Running total of copied bytes shown in the status strip.
            long BytesCopiedAll = 0;
            try
            {
                buttonStartBackup.Text = "Stop Backup";
                // A non-null Tag is what the start button's click handler reads as "backup
                // running".
                buttonStartBackup.Tag = true;

                // Set Progress Bar Maximum value:
                IterationsCount = ReadyDeviceDrivers.Count;
                // Maximum equals the file count and the value rises by at most one per file, so it
                // cannot pass the maximum.
                drProgressBarClassBackupProgress.Maximum = IterationsCount;
                drProgressBarClassBackupProgress.Value = 0;

                // Only the value is used; key and value hold the same path.
                foreach (KeyValuePair<String, String> kvp in ReadyDeviceDrivers)
                {
                    // Get Backup Driver name:
                    String NewBackupDiverPath = textBoxBackupLocation.Text + Path.DirectorySeparatorChar + Path.GetFileName(kvp.Value);

                    // Break-up:
                    if(StopBackup)
                    {
                        // Stop Backup procedure.
                        FormCanBeClosed = true;
                        drMainForm.WriteMessageLog("The Backup Procedure has been aborted by the User.");
                        DRMessageBoxClass.Show("The Backup Procedure has been aborted by the User.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    try
                    {           
                        // Copy ...
                        // Adjust Main Form output text control with log information:
                        toolStripStatusLabelBackingUpInfo.Text = "Backing-Up file \"" + kvp.Value + "\" ... ";
                        // Pumps messages so the status text shows and a stop click can be handled
                        // during the copy.
                        Application.DoEvents();
                        // With skip selected, an existing target is only logged; otherwise the
                        // copy below creates or replaces it.
                        if ((radioButtonSkipExistingFile.Checked) && (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(NewBackupDiverPath)))
                        {
                            drMainForm.WriteMessageLog("Backing-Up file \"" + NewBackupDiverPath + "\" has been skipped. File already exists."); 
                        }
                        else
                        {
                            // FileMode.Create creates the target or truncates an existing one,
                            // which is how the overwrite option takes effect.
                            if (DRFileSystemOperationsClass.CopyFile(kvp.Value, NewBackupDiverPath, FileMode.Create, ref BytesCopied, ref ex))
                            {
                                // We successfully backed up:
                                BytesCopiedAll += BytesCopied;
                                // Same decimal MB rounding as the size label: 1,999,999 copied
                                // bytes show "1 MB".
                                toolStripStatusLabelBytesCopiedInfo.Text = ((BytesCopiedAll / 1000000)).ToString() + " MB";
                                Application.DoEvents();
                                toolStripStatusLabelBackingUpInfo.Text = "Backing-Up file \"" + kvp.Value + "\" was successfully.";
                                Application.DoEvents();
                                drMainForm.WriteMessageLog("Backing-Up file \"" + kvp.Value + "\" was successfully.");
                                // Setting Compressionflag on a named file.  
                                // This procedure must be done AFTER file closures.
                                // ( Added on September 21, 2009 )
                                if (checkBoxSetCompressionFlag.Checked)
                                {
                                    toolStripStatusLabelBackingUpInfo.Text = "Setting Compression Flag on Back-Up file \"" + NewBackupDiverPath + "\" ...";
                                    drMainForm.WriteMessageLog("Setting Compression Flag on Back-Up file \"" + NewBackupDiverPath + "\" ...");
                                    Exception cex = null;
                                    // Compression is set on the finished target file, after the
                                    // copy has closed it.
                                    if (DRFileSystemOperationsClass.CompressFile(NewBackupDiverPath, ref cex))
                                    {
                                        toolStripStatusLabelBackingUpInfo.Text = "Setting Compression Flag on Back-Up file \"" + NewBackupDiverPath + "\" ... success.";
                                        drMainForm.WriteMessageLog("Setting Compression Flag on Back-Up file \"" + NewBackupDiverPath + "\" ... success.");
                                    }
                                    else
                                    {
                                        // On failure the reason comes from cex as filled by
                                        // CompressFile.
                                        toolStripStatusLabelBackingUpInfo.Text = "Setting Compression Flag on Back-Up file\" " + NewBackupDiverPath + "\" ... failed. Reason: " + cex.Message;
                                        drMainForm.WriteMessageLog("Setting Compression Flag on Back-Up file \"" + NewBackupDiverPath + "\" ... failed. Reason: " + cex.Message);
                                    }
                                }
                                // Cleared so a later failure reports only its own exception.
                                ex = null;
                            }
                            else
                            {
                                // On a failed copy ex holds the reason reported by CopyFile.
                                Application.DoEvents();
                                toolStripStatusLabelBackingUpInfo.Text = "Backing-Up file \"" + kvp.Value + "\" failed. Reason: " + ex.Message;
                                Application.DoEvents();
                                drMainForm.WriteMessageLog("Backing-Up file \"" + kvp.Value + "\" failed. Reason: " + ex.Message);
                                ex = null;
                            }
                        }

                        // Increase Progress Bar:
                        drProgressBarClassBackupProgress.Value += 1;
                    }
                    catch (Exception generalEx)
                    {
                        // An unexpected error on one file is logged and the loop moves to the next
                        // file without stepping the progress bar.
                        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + generalEx.ToString() + "\r\n");
                        drMainForm.WriteMessageLog("Backing-Up file \"" + kvp.Value + " failed. Reason: " + generalEx.Message);
                    }
                    Application.DoEvents();
                }

                // Initialize our message box:
                DRMessageBoxFormEx dmb = new DRMessageBoxFormEx();

                // Finished. Inform User and open explorer window when desired.
                if (dmb.ShowMessageBox("The Backup Procedure has been finished. Please check your Backup Target Location! Do you want it to be opened now?", this.Text, MessageBoxButtons.YesNo, SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK,this) == DialogResult.Yes)
                {
                    // Open our Window Explorer Process:
                    try
                    {
                        // Which shell helper opens the backup folder depends on the Windows
                        // version check.
                        if (WindowsEnvironment.IsWindowsVistaOrUpper)
                        {
                            DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerFolder_NonElevatedIfPossible_ThrowsException(textBoxBackupLocation.Text);
                        }
                        else
                        {
                            // We do NOT need to elevate this command, because it is executed BY the administrative application.
                            DRStaticMethods.ShellProcessOperations.OpenWindowsExplorerAndSelectObject_Elevated_ThrowsException(textBoxBackupLocation.Text);
                        }
                    }
                    catch (Exception generaEx)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + generaEx.ToString() + "\r\n");
                        DRMessageBoxClass.Show("Could not open Backup Location. Reason:\n\n" + generaEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                
            }
            catch(Exception generalEx)
            {
                // Errors outside the per-file try land here; the finally block still restores the
                // controls.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(generalEx, drMainForm);
            }
            finally
            {
                // StopBackup is still true here only when the loop ended by the user's stop.
                if (StopBackup)
                {
                    toolStripStatusLabelBackingUpInfo.Text = "Backup procedure aborted by user.";
                }
                else
                {
                    toolStripStatusLabelBackingUpInfo.Text = "Backup procedure finished.";
                }
                // Resets the stop flag and reopens the form for closing and for the next backup.
                StopBackup = false;
                FormCanBeClosed = true;
                buttonClose.Enabled = true;
                buttonStartBackup.Image = Resources.DRStart;
                buttonStartBackup.Text = "Start Backup";
                buttonStartBackup.Enabled = true;
                groupBoxBackupOptions.Enabled = true;
                buttonBackupLocation.Enabled = true;
                buttonStartBackup.Tag = null;
                drProgressBarClassBackupProgress.Value = 0;
            }
        }
        #endregion

        #endregion
        #region "OTHER EVENTS"

        /// <summary>
        /// The same button starts a backup or, while Tag is set, asks to stop the running one.
        /// </summary>
        private void buttonStartBackup_Click(object sender, EventArgs e)
        {
            if (buttonStartBackup.Tag != null)
            {
                // User wants to abort the Backup Procedure ...
                if (DRMessageBoxClass.Show("Do you really want to skip the Backup Procedure?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Only sets the flag; BackupFiles sees it before its next file.
                    StopBackup = true;
                }
            }
            else
            {
                // Now really start the backup action ... 
                if (DRMessageBoxClass.Show("Do you really want to start the backup operation now?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    // Only configure things ...
                    return;
                }
                // Configure Form so that no violations occur.
                FormCanBeClosed = false;
                // Location, close and options are locked so they cannot change during the copy
                // loop.
                buttonBackupLocation.Enabled = false;
                buttonClose.Enabled = false;
                buttonStartBackup.Image = Resources.DRStop;
                buttonStartBackup.Text = "Stop Backup";
                buttonStartBackup.Tag = true;
                groupBoxBackupOptions.Enabled = false;
                // Do CORE Backup procedure:
                BackupFiles();
            }
        }

        /// <summary>
        /// Goes through FormClosing, which refuses the close while a backup runs.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Start Backup is enabled only once a folder has been chosen, since the button begins
        /// disabled.
        /// </summary>
        private void buttonBackupLocation_Click(object sender, EventArgs e)
        {
            DRBrowseForFolderClass dfbf = new DRBrowseForFolderClass();
            dfbf.DialogCaption = "Please select the folder where you want to place the Backup Drivers:";
            // Location text and state stay unchanged when the dialog is cancelled.
            if (dfbf.ShowDialog(this.Handle))
            {
                textBoxBackupLocation.Text = dfbf.SelectedFolderPath;
                buttonStartBackup.Enabled = true;
                drMainForm.WriteMessageLog("Backup Location set to: \"" + dfbf.SelectedFolderPath + "\"");
            }
        }

        /// <summary>
        /// Cancels closing while a backup runs, otherwise releases the images of all three image
        /// lists.
        /// </summary>
        private void DRBackupDriversForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!FormCanBeClosed)
            {
                // Also covers the Escape key and the title bar close, since both raise
                // FormClosing.
                e.Cancel = true;
                return;
            }
            // Images are released only on a close that goes ahead.
            DRStaticMethods.GraphicsOperations.DisposeImageListImages(imageListBackupImages);
            DRStaticMethods.GraphicsOperations.DisposeImageListImages(imageListDriverImages);
            DRStaticMethods.GraphicsOperations.DisposeImageListImages(imageListInfImages);
        }

        /// <summary>
        /// Logs the new state of the overwrite option; the backup itself only reads the skip
        /// option.
        /// </summary>
        private void radioButtonOverwriteExistingFile_CheckedChanged(object sender, EventArgs e)
        {
            drMainForm.WriteMessageLog("Overwriting of existing files has been set to: " + radioButtonOverwriteExistingFile.Checked.ToString());
        }

        /// <summary>
        /// Logs the new state; BackupFiles reads this radio button's Checked value for each file.
        /// </summary>
        private void radioButtonSkipExistingFile_CheckedChanged(object sender, EventArgs e)
        {
            drMainForm.WriteMessageLog("Skipping of existing files has been set to: " + radioButtonSkipExistingFile.Checked.ToString());
        }

        /// <summary>
        /// Logs the new state; BackupFiles reads the check box after each successful copy.
        /// </summary>
        private void checkBoxSetCompressionFlag_CheckedChanged(object sender, EventArgs e)
        {
            drMainForm.WriteMessageLog("Backup Compression of files has been set to: " + checkBoxSetCompressionFlag.Checked.ToString());
        }
        #endregion

    }
}
