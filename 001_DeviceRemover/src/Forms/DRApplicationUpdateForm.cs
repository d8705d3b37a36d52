using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Cache;
using System.Xml;

using DeviceRemover.Classes;
using DeviceRemover.Properties;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    internal sealed class DRApplicationUpdateForm : DRBaseForm
    {
        /// <summary>
        /// Owning main form; every progress step is logged through it, and after a verified
        /// download its post-update method is invoked by name with the new file paths.
        /// </summary>
        private DRMainForm drMainForm;
        /// <summary>
        /// Filled in HttpWebRequestFinish from the request below; only the version XML check uses
        /// this request and response pair.
        /// </summary>
        private HttpWebResponse httpWebResponse;
        private HttpWebRequest httpWebRequest;

        /// <summary>
        /// Stays null unless the proxy option is on and both port and address pass the check in
        /// InitializeStartupData; every request and WebClient reuses this one instance.
        /// </summary>
        private WebProxy webProxy;

        private Version versionLocalFile;
        private Version versionRemoteFile;

        /// <summary>
        /// Text copied verbatim from the version XML attributes; the exe MD5 is later compared as a
        /// string with the hash of the decompressed download, and the sizes are byte counts
        /// converted to MB for display.
        /// </summary>
        private String stringRemoteExeFileMD5;
        private String stringRemoteExeFileSize;
        private String stringRemoteGZPackedExeFileSize;
        private String stringRemoteDbgFileMD5;
        private String stringRemoteDbgFileSize;
        private String stringRemoteGZPackedDbgFileSize;

        /// <summary>
        /// One WebClient per file; the Abort handler calls CancelAsync on whichever of the two has
        /// been created.
        /// </summary>
        private WebClient webclientExeFileDownloader;
        private WebClient webclientPdbFileDownloader;

        /// <summary>
        /// Base address that file names are appended to by plain string concatenation, so it has to
        /// end with the path separator; it changes whenever the selected server combo box changes.
        /// </summary>
        private String DeviceRemoverRemoteDirectory;
        /// <summary>
        /// Set only by the Abort button; the completion handlers and the backup loop read it and
        /// the completion handlers reset it to false once they have reported the abort.
        /// </summary>
        private Boolean UpdateAborted;
        /// <summary>
        /// Gate checked in FormClosing: false while a backup or download is running, so the window
        /// cannot be closed mid-transfer; set back to true on completion, abort and error.
        /// </summary>
        private Boolean FormCanClose;
        /// <summary>
        /// File name of the running executable with extension; temp files are named from it (for
        /// example App.exe gives App.exe.gz and App.exe.tmp), while the symbol files use the
        /// variant without extension (App.pdb.gz, App.pdb.tmp).
        /// </summary>
        private String DeviceRemoverFileName;
        private String DeviceRemoverFileNameNoExtension;
        /// <summary>
        /// Environment.TickCount in milliseconds captured when the exe download starts;
        /// SetTransferSpeedLabelText divides received bytes by the elapsed milliseconds since this
        /// value.
        /// </summary>
        private Int64 UpdateStartTime;

        /// <summary>
        /// Target folder for the backup copies; starts from configuration and is kept in sync with
        /// the read-only backup location text box through its TextChanged handler.
        /// </summary>
        private String DeviceRemoverBackupFolder;

        private IContainer components;
        /// <summary>
        /// Controls created and laid out in InitializeComponent; the handlers below switch their
        /// Enabled state to walk the dialog through idle, checking, downloading and finished
        /// states.
        /// </summary>
        private DRPictureBoxClass drPictureBoxClassUpdateIcon;
        private DRLabelClass drLabelClassApplicationUpdateInfo;
        private DRLabelClass drLabelClassLocalVersion;
        private DRGroupBoxClass drGroupBoxClassLocalAndRemoteVersionInformation;
        private DRLabelClass drLabelClassRemoteVersion;
        private DRLabelClass drLabelClassRemoteVersionInfo;
        private DRLabelClass drLabelClassLocalVersionInfo;
        private DRGroupBoxClass drGroupBoxClassUpdateProgress;
        private DRProgressBarEx drProgressBarExUpdateProgress;
        private DRGroupBoxClass drGroupBoxClassUpdateInformation;
        private DRButtonClass drButtonClassCheck;
        private DRButtonClass drButtonClassUpdate;
        private DRButtonClass drButtonClassExit;
        private DRButtonClass drButtonClassAbort;
        private DRLabelClass drLabelClassRemoteFileMD5;
        private DRTextBoxClass drTextBoxClassRemoteFileMD5;
        private DRLabelClass drLabelClassRemoteFileSizeInfo;
        private DRLabelClass drLabelClassRemoteFileSize;
        private DRCheckBoxClass drCheckBoxClassUpdateWithSymbols;
        private DRLabelClass drLabelClassRemotePDBSizeInfo;
        private DRLabelClass drLabelClassRemotePDBSize;
        private DRTextBoxClass drTextBoxClassRemotePDBHash;
        private DRLabelClass drLabelClassRemotePDBHash;
        private DRCheckBoxClass drCheckBoxClassForceUpdate;
        private DRTextBoxClass drTextBoxClassLocalMD5Hash;
        private DRLabelClass drLabelClassLocalExeFileMD5Hash;
        private DRTextBoxClass drTextBoxClassUpdateInformation;
        private DRTabControlClass drTabControlClassUpdateInformation;
        private DRTabPageClass tabPageGeneralUpdateInformation;
        private DRTabPageClass tabPageExtendedUpdateOptions;
        private DRComboBoxClass drComboBoxClassAvailableUpdateServers;
        private DRLabelClass drLabelClassAvailableUpdateServers;
        private DRLabelClass drLabelClassSelectedUpdateServer;
        private DRButtonClass drButtonClassCheckServerAvailability;
        private DRGroupBoxClass drGroupBoxClassConnectionCheckResult;
        private DRRichTextBoxExClass drRichTextBoxExClassPingResult;
        private DRComboBoxClass drComboBoxClassSelectedUpdateServer;
        private DRLabelClass drLabelClassTransferSpeedKBs;
        private DRLabelClass drLabelClassTransferSpeedKBsInfo;
        private DRCheckBoxClass drCheckBoxClassBackupOldDRFiles;
        private DRLabelClass drLabelClassBackupLocation;
        private DRTextBoxClass drTextBoxClassBackupFolderLocation;
        private DRButtonClass drButtonClassSelectBackupLocation;
        private FolderBrowserDialog folderBrowserDialogBackupFolder;
        
        /// <summary>
        /// The main form is stored before anything else because InitializeStartupData logs through
        /// it, and InitializeComponent must run first so the controls that startup data writes into
        /// already exist.
        /// </summary>
        public DRApplicationUpdateForm(DRMainForm drmainForm)
        {
            this.drMainForm = drmainForm;

            InitializeComponent();

            InitializeStartupData();
        }

        /// <summary>
        /// Fills labels, proxy and server lists from the static configuration; any exception is
        /// only written to debug output, leaving the form in whatever partly initialised state it
        /// reached.
        /// </summary>
        private void InitializeStartupData()
        {
            try
            {
                // Initiate Control Data:
                this.FormCanClose = true;

                // The title doubles as the caption for every message box this form shows and as
                // the prefix of the startup log entry.
                this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Application Update ...";
                this.drMainForm.WriteMessageLog(this.Text + " initiated.");

                // Prepare Backups folder:
                this.DeviceRemoverBackupFolder = DRStaticData.DeviceRemoverConfiguration.ApplicationBackupsFolder;
                this.drTextBoxClassBackupFolderLocation.Text = this.DeviceRemoverBackupFolder;

                // Initial base address for downloads; it is overwritten as soon as a server is
                // selected in the combo box further down.
                this.DeviceRemoverRemoteDirectory = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.SelectedApplicationUpdateServerFullAddress;
                
                // Prepare/Collect GUI Version Information:
                this.drLabelClassLocalVersionInfo.Text = DRStaticData.DeviceRemoverInformation.AssemblyVersionString;
                // Parsing the label text means a version string that Version cannot parse throws
                // here and ends startup in the catch below.
                this.versionLocalFile = new Version(this.drLabelClassLocalVersionInfo.Text);
                this.DeviceRemoverFileName = Path.GetFileName(DRStaticData.DeviceRemoverProcess.ExecutableFullPath);
                this.DeviceRemoverFileNameNoExtension = Path.GetFileNameWithoutExtension(this.DeviceRemoverFileName);
                this.drTextBoxClassLocalMD5Hash.Text = DRStaticData.DeviceRemoverInformation.AssemblyMD5HashString;
                
                // Set HTTP Proxy if configured:
                if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.UseProxyServerForInternetConnection)
                {
                    // A zero port or a blank address is treated as an invalid proxy; in that case
                    // webProxy stays null, Check and the option boxes are disabled and the user is
                    // told to fix the configuration.
                    if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ProxyServerConnectionPort == 0 || DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ProxyServerIPOrDNSAddress.Trim().Length == 0)
                    {
                        String messageString = "Please check your Proxy Configuration first, there seems to be some invalid Entry (Port or IP/DNS)!";

                        this.drButtonClassCheck.Enabled = false;
                        this.drCheckBoxClassForceUpdate.Enabled = false;
                        this.drCheckBoxClassBackupOldDRFiles.Enabled = false;
                        this.drCheckBoxClassUpdateWithSymbols.Enabled = false;

                        this.drTextBoxClassUpdateInformation.Font = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        this.drTextBoxClassUpdateInformation.ForeColor = Color.Red;
                        this.drTextBoxClassUpdateInformation.Text = messageString;

                        this.drProgressBarExUpdateProgress.ProgressBarMessage = messageString;
                        
                        this.drMainForm.WriteMessageLog(messageString);

                        DRMessageBoxClass.Show(messageString, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The address is trimmed before use, matching the blank check above.
                        this.webProxy = new WebProxy(DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ProxyServerIPOrDNSAddress.Trim(),
                                                DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ProxyServerConnectionPort);
                    }
                }
                
                // now add the available Update servers:
                if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.AvailableApplicationUpdateServers != null)
                {
                    // Both combo boxes receive the same server addresses in the same order, so an
                    // item selected in one can be selected by value in the other.
                    foreach(KeyValuePair<String, Globals.DRDataStructures.UpdateServerEntry> o in DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.AvailableApplicationUpdateServers)
                    {
                        this.drComboBoxClassAvailableUpdateServers.Items.Add(o.Value.ServerAddress);
                        this.drComboBoxClassSelectedUpdateServer.Items.Add(o.Value.ServerAddress);

                        // Lets pending window messages run between items so the form stays
                        // responsive while the lists fill.
                        Application.DoEvents();
                    }
                    
                    // Selecting the default here fires the SelectedIndexChanged handlers, which
                    // copy the selection to the other combo box, rebuild the base address and
                    // reset the interface; the information text set after this block then replaces
                    // the text ResetUpdateInterface wrote.
                    this.drComboBoxClassAvailableUpdateServers.SelectedItem = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.DefaultUpdateServerEntry.ServerAddress;
                    this.drComboBoxClassSelectedUpdateServer.SelectedItem = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.DefaultUpdateServerEntry.ServerAddress;
                }
                else
                {
                    // With no server dictionary there is nothing to pick or ping, so the server
                    // tab controls are disabled.
                    this.drComboBoxClassAvailableUpdateServers.Enabled = false;
                    this.drButtonClassCheckServerAvailability.Enabled = false;
                }

                // finally prepare Update-Tab-GUI-info-text:
                this.drTextBoxClassUpdateInformation.Text = Resources.UpdateInformationString;
            }
            catch (Exception exc)
            {
                // Errors during startup go only to debug output; no message box is shown.
                DRStaticMethods.DebuggingOperations.OutputDebugStringError(exc.ToString());

                return;
            }
        }

        /// <summary>
        /// Close runs FormClosing, which may refuse while FormCanClose is false.
        /// </summary>
        private void drButtonClassExit_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts the asynchronous version check; the result arrives in HttpWebRequestFinish, and
        /// Check stays disabled until one of its outcome branches or the error handler decides the
        /// next state.
        /// </summary>
        private void drButtonClassCheck_Click(Object sender, EventArgs e)
        {
            try
            {
                this.drMainForm.WriteMessageLog("Application Update initialized ...");

                this.drButtonClassCheck.Enabled = false;
                this.drButtonClassAbort.Enabled = true;
                this.drButtonClassUpdate.Enabled = false;

                // The file name is appended directly to the base address, so a base address
                // without a trailing separator yields a wrong URL.
                httpWebRequest = WebRequest.Create(this.DeviceRemoverRemoteDirectory + "deviceremoverupdate.xml") as HttpWebRequest;
                
                // Set HTTP Proxy if configured:
                if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.UseProxyServerForInternetConnection)
                {
                    // Applies the shared proxy; the debug line reads webProxy.Address, so this
                    // branch relies on InitializeStartupData having built the proxy.
                    httpWebRequest.Proxy = webProxy;
                    
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Using Proxy Configuration for Internet Access and Update Checking:" + "\n" +
                                                                                "Server: " + webProxy.Address.Host + "\n" +
                                                                                "Port: " + webProxy.Address.Port);
                }
                else
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Accessing Internet for Update Checking with system defaults ...");
                }

                // Status is shown in both the progress bar and the information box before the
                // request is sent, so the user sees feedback while waiting.
                httpWebRequest.Method = "GET";
                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Connecting Update Server ... please wait, ...";
                this.drTextBoxClassUpdateInformation.Font = DRStaticData.GraphicsObjects.FontGenericRegularFont;
                this.drTextBoxClassUpdateInformation.ForeColor = Color.Black;
                this.drTextBoxClassUpdateInformation.Text = this.drProgressBarExUpdateProgress.ProgressBarMessage;
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                // BeginGetResponse returns at once; the callback runs on a thread-pool thread,
                // which is why HttpWebRequestFinish re-posts itself to the UI thread.
                httpWebRequest.BeginGetResponse(new AsyncCallback(HttpWebRequestFinish), httpWebResponse);
            }
            catch (Exception exc)
            {
                ErrorHandleUserInterface(exc);
            }
        }

        /// <summary>
        /// Callback for the version check: parses the version XML, fills the remote labels and
        /// picks one of three states by comparing remote and local versions; any parse, network or
        /// format error goes to ErrorHandleUserInterface.
        /// </summary>
        private void HttpWebRequestFinish(IAsyncResult result)
        {
            // On a worker thread, control access is not allowed, so the same method is queued to
            // the UI thread with the same async result and this call returns.
            if (this.InvokeRequired)
            {
                try
                {
                    // BeginInvoke throws InvalidOperationException when the window handle no
                    // longer exists, for example after the form closed; the result is then
                    // dropped.
                    this.BeginInvoke(new AsyncCallback(HttpWebRequestFinish), result);
                }
                catch (InvalidOperationException)
                {
                }

                return;
            }

            try
            {
                // Only a completed request is processed; otherwise nothing is shown and the
                // buttons keep their checking state.
                if (result.IsCompleted)
                {
                    String xmlData = String.Empty;

                    // EndGetResponse throws a WebException for failed connections and HTTP error
                    // statuses, which lands in the catch and is shown as an error.
                    httpWebResponse = httpWebRequest.EndGetResponse(result) as HttpWebResponse;

                    // The reader is disposed after reading the whole body, which also closes the
                    // response stream.
                    using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        xmlData = reader.ReadToEnd();
                    }

                    XmlDocument xmlVersionResource = new XmlDocument();
                    // With no resolver, the parser does not fetch external DTDs or entities
                    // referenced by the downloaded document.
                    xmlVersionResource.XmlResolver = null;
                    // Assigning InnerXml parses the text; malformed XML throws an XmlException
                    // into the catch.
                    xmlVersionResource.InnerXml = xmlData;
                    
                    this.drMainForm.WriteMessageLog("Successfully collected Version Information from Server...");
                    
                    // Expected elements: version with value, md5hash with value, size with value
                    // and gzpacked, symbol with hash, size and gzpacked; only the first element of
                    // each name is read, and a missing element or attribute throws into the catch.
                    this.versionRemoteFile = new Version(xmlVersionResource.GetElementsByTagName("version")[0].Attributes["value"].Value);
                    this.stringRemoteExeFileMD5 = xmlVersionResource.GetElementsByTagName("md5hash")[0].Attributes["value"].Value;
                    this.stringRemoteExeFileSize = xmlVersionResource.GetElementsByTagName("size")[0].Attributes["value"].Value;
                    this.stringRemoteGZPackedExeFileSize = xmlVersionResource.GetElementsByTagName("size")[0].Attributes["gzpacked"].Value;
                    this.stringRemoteDbgFileMD5 = xmlVersionResource.GetElementsByTagName("symbol")[0].Attributes["hash"].Value;
                    this.stringRemoteDbgFileSize = xmlVersionResource.GetElementsByTagName("symbol")[0].Attributes["size"].Value;
                    this.stringRemoteGZPackedDbgFileSize = xmlVersionResource.GetElementsByTagName("symbol")[0].Attributes["gzpacked"].Value;
                    
                    this.drLabelClassRemoteVersionInfo.Text = this.versionRemoteFile.ToString();
                    this.drTextBoxClassRemoteFileMD5.Text = this.stringRemoteExeFileMD5;
                    this.drTextBoxClassRemotePDBHash.Text = this.stringRemoteDbgFileMD5;

                    // The byte count is divided by 1,000,000 and the text cut to four characters:
                    // "2345678" becomes 2.345678, shown as "2.34 MB"; with the whole part at ten
                    // or more, "12500000" gives "12.5".
                    String remoteFileSize = Convert.ToDecimal(Convert.ToDecimal(this.stringRemoteExeFileSize) / 1000000).ToString().Substring(0, 4);
                    this.drLabelClassRemoteFileSizeInfo.Text = remoteFileSize + " MB";

                    String remotePDBFileSize = Convert.ToDecimal(Convert.ToDecimal(this.stringRemoteDbgFileSize) / 1000000).ToString().Substring(0, 4);
                    this.drLabelClassRemotePDBSizeInfo.Text = remotePDBFileSize + " MB";

                    // Same version: nothing to download, but the force checkbox is enabled here so
                    // the user can still reinstall the same build.
                    if (this.versionRemoteFile == this.versionLocalFile)
                    {
                        this.drTextBoxClassUpdateInformation.Font = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        this.drTextBoxClassUpdateInformation.ForeColor = Color.Black;

                        this.drButtonClassCheck.Enabled = false;
                        this.drButtonClassExit.Enabled = true;
                        this.drButtonClassUpdate.Enabled = false;
                        this.drButtonClassAbort.Enabled = false;

                        this.drTextBoxClassUpdateInformation.Text = "You are using the most current version of Device Remover. No Update is required.";
                        this.drProgressBarExUpdateProgress.ProgressBarMessage = "You are Up to Date, no Update is required...";
                        // Filling the bar marks the check as finished.
                        this.drProgressBarExUpdateProgress.Value = this.drProgressBarExUpdateProgress.Maximum;
                        this.drMainForm.WriteMessageLog("You are using the most current version of Device Remover. No Update is required.");

                        this.drButtonClassExit.Focus();

                        this.drCheckBoxClassForceUpdate.Enabled = true;

                        // If force was already ticked before this check, Update is enabled
                        // immediately, since the CheckedChanged handler will not fire again.
                        if (this.drCheckBoxClassForceUpdate.Checked)
                            this.drButtonClassUpdate.Enabled = true;

                    }
                    else if (this.versionRemoteFile > this.versionLocalFile)
                    {
                        this.drTextBoxClassUpdateInformation.Font = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        this.drTextBoxClassUpdateInformation.ForeColor = Color.DarkGreen;

                        this.drButtonClassCheck.Enabled = false;
                        this.drButtonClassExit.Enabled = true;
                        this.drButtonClassUpdate.Enabled = true;
                        this.drButtonClassAbort.Enabled = false;
                        
                        // Preselects the symbol download so the pdb matching the new exe is
                        // fetched along with it.
                        this.drCheckBoxClassUpdateWithSymbols.Checked = true;
                        
                        this.drTextBoxClassUpdateInformation.Font = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        this.drTextBoxClassUpdateInformation.Text = "A new version of Device Remover is available:\r\n" +
                                                                    "Remote Exe Version: " + this.versionRemoteFile.ToString() + "\r\n" +
                                                                    "Remote Exe MD5 Hash: " + this.stringRemoteExeFileMD5 + "\r\n" +
                                                                    "Remote Exe file Size: " + remoteFileSize + " MB\r\n" +
                                                                    "Remote Symbol file MD5: " + this.stringRemoteDbgFileMD5 + "\r\n" +
                                                                    "Remote Symbol file Size: " + remotePDBFileSize + " MB";
                        this.drTextBoxClassUpdateInformation.ForeColor = Color.DarkGreen;
                        // The progress bar colour follows the text colour so both show the same
                        // state.
                        this.drProgressBarExUpdateProgress.ProgresBarColor = this.drTextBoxClassUpdateInformation.ForeColor;
                        this.drProgressBarExUpdateProgress.ProgressBarMessage = "New Version available: " + this.versionRemoteFile.ToString();
                        this.drMainForm.WriteMessageLog(this.drTextBoxClassUpdateInformation.Text);

                        this.drButtonClassUpdate.Select();
                        this.drButtonClassUpdate.Focus();

                    }
                    else if (this.versionRemoteFile < this.versionLocalFile)
                    {
                        this.drTextBoxClassUpdateInformation.Font = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        this.drTextBoxClassUpdateInformation.ForeColor = Color.DarkGreen;

                        this.drButtonClassCheck.Enabled = false;
                        this.drButtonClassExit.Enabled = true;
                        this.drButtonClassUpdate.Enabled = true;
                        this.drButtonClassAbort.Enabled = false;
                        
                        this.drCheckBoxClassUpdateWithSymbols.Checked = true;
                        
                        this.drTextBoxClassUpdateInformation.Font = DRStaticData.GraphicsObjects.FontGenericBoldFont;
                        this.drTextBoxClassUpdateInformation.Text = "IMPORTANT NOTICE: You are using a locally installed newer version of Device Remover than is online available on the Internet, but you still can update/downgrade to the older version if you like:" + "\r\n" +
                                                                    "Remote Exe Version: " + this.versionRemoteFile.ToString() + "\r\n" +
                                                                    "Remote Exe MD5 Hash: " + this.stringRemoteExeFileMD5 + "\r\n" +
                                                                    "Remote Exe file Size: " + remoteFileSize + " MB\r\n" +
                                                                    "Remote Symbol file MD5: " + this.stringRemoteDbgFileMD5 + "\r\n" +
                                                                    "Remote Symbol file Size: " + remotePDBFileSize + " MB";
                        this.drTextBoxClassUpdateInformation.ForeColor = Color.DarkGreen;
                        this.drProgressBarExUpdateProgress.ProgresBarColor = this.drTextBoxClassUpdateInformation.ForeColor;
                        this.drProgressBarExUpdateProgress.ProgressBarMessage = "Older Version available: " + this.versionRemoteFile.ToString();
                        this.drMainForm.WriteMessageLog(this.drTextBoxClassUpdateInformation.Text);

                        this.drButtonClassUpdate.Select();
                        this.drButtonClassUpdate.Focus();
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorHandleUserInterface(exc);
            }
        }

        /// <summary>
        /// Shared failure path for the check, update and download handlers: deletes partial temp
        /// files, allows closing again, returns the buttons to the state where a new check can be
        /// started and shows the message in red.
        /// </summary>
        private void ErrorHandleUserInterface(Exception err)
        {
            // Removing the temp files first means a failed run leaves no half-downloaded or
            // half-decompressed file that a later attempt could mistake for its own.
            this.CleanupTemporaryUpdateFiles();

            // Without this, a failure during download would leave FormClosing refusing to close
            // the window.
            this.FormCanClose = true;

            this.drButtonClassCheck.Enabled = true;
            this.drButtonClassExit.Enabled = true;
            this.drButtonClassUpdate.Enabled = false;
            this.drButtonClassAbort.Enabled = false;

            // Server selection is re-enabled because the update click disabled it; the user may
            // want to retry on another server.
            this.drButtonClassCheckServerAvailability.Enabled = true;
            this.drComboBoxClassAvailableUpdateServers.Enabled = true;
            this.drComboBoxClassSelectedUpdateServer.Enabled = true;
            this.drLabelClassTransferSpeedKBsInfo.Text = "-";

            this.drTextBoxClassUpdateInformation.Font = DRStaticData.GraphicsObjects.FontGenericBoldFont;
            this.drTextBoxClassUpdateInformation.ForeColor = Color.Red;
            this.drTextBoxClassUpdateInformation.Text = "Error: " +
                                                        err.Message +
                                                        ". Please visit " + Resources.DeviceRemoverProjectURLString + " for manually downloading the new Files.";
            DRStaticMethods.DebuggingOperations.OutputDebugStringError(err.ToString());
            this.drProgressBarExUpdateProgress.ProgressBarMessage = "Error: " + err.Message;
            DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + err.Message + "\r\n");
            
            // Guarded because this handler can run from any catch, including ones reached before
            // the main form reference is in use.
            if (this.drMainForm != null)
                this.drMainForm.WriteMessageLog("Error: " + err.Message);
            
            this.drButtonClassExit.Focus();
        }
        /// <summary>
        /// Starts the update: asks for privileged-operation consent, locks the options, optionally
        /// backs up current files, then starts the asynchronous exe download whose completion
        /// handler does the rest.
        /// </summary>
        private void drButtonClassUpdate_Click(Object sender, EventArgs e)
        {
            try
            {
                // Cancelling the consent prompt returns before any control is changed, so the
                // dialog stays as HttpWebRequestFinish left it.
                if (DRStaticMethods.SecurityOperations.PromptForPrivilegedExecutionAffirmation(Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverApplicationFilesModification | Globals.DRDataStructures.PrivilegedCommandType.DeviceRemoverProcessModification, new String[] { "DeviceRemoverUpdate" }) == DialogResult.Cancel)
                {
                    return;
                }

                // All options are frozen so the symbol, backup and server choices cannot change
                // while the completion handler still reads them.
                this.drButtonClassCheckServerAvailability.Enabled = false;
                this.drComboBoxClassAvailableUpdateServers.Enabled = false;

                this.drButtonClassAbort.Enabled = true;
                this.drButtonClassUpdate.Enabled = false;
                this.drButtonClassCheck.Enabled = false;
                this.drCheckBoxClassForceUpdate.Enabled = false;
                this.drCheckBoxClassUpdateWithSymbols.Enabled = false;
                this.drCheckBoxClassBackupOldDRFiles.Enabled = false;
                this.drComboBoxClassSelectedUpdateServer.Enabled = false;

                this.drMainForm.WriteMessageLog("Update Procedure started...");

                // Both folders are created before use: the backup writes into one and the download
                // target lies in the other, and the download cannot write into a missing folder.
                DRStaticMethods.FileSystemOperations.CreateDirectoryOnMissing(DRStaticData.DeviceRemoverConfiguration.ApplicationBackupsFolder);
                DRStaticMethods.FileSystemOperations.CreateDirectoryOnMissing(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder);

                // The backup runs synchronously on the UI thread and finishes before the download
                // starts, so the backed-up files are the current ones.
                if (this.drCheckBoxClassBackupOldDRFiles.Checked)
                {
                    BackupCurrentDeviceRemoverFiles();
                }

                webclientExeFileDownloader = new WebClient();
                
                // Packed executable at the selected server; the local copy goes to the temp data
                // folder with a .gz suffix.
                Uri DeviceRemoverURI = new Uri(this.DeviceRemoverRemoteDirectory + "DeviceRemover.exe.gz");
                
                // Bypassing the cache makes each attempt fetch the file from the server instead of
                // a cached copy.
                webclientExeFileDownloader.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
                // Sends the current user's credentials to servers or proxies that ask for
                // authentication.
                webclientExeFileDownloader.UseDefaultCredentials = true;
                
                // Set HTTP Proxy if configured:
                if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.UseProxyServerForInternetConnection)
                {
                    webclientExeFileDownloader.Proxy = webProxy;

                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Using Proxy Configuration for Internet Access and Updating:" + "\n" +
                                                                                "Server: " + webProxy.Address.Host + "\n" +
                                                                                "Port: " + webProxy.Address.Port);
                }
                else
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Accessing Internet for Updating with System Defaults ...");
                }

                // Completion drives symbol download, decompression and verification; progress uses
                // the handler that updates the speed label and the bar.
                webclientExeFileDownloader.DownloadFileCompleted += new AsyncCompletedEventHandler(webclientExeFileDownloader_DownloadFileCompleted);
                webclientExeFileDownloader.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webclientFileDownloader_DownloadProgressChanged);
                // Reference point for the transfer speed shown during this download.
                UpdateStartTime = Environment.TickCount;
                // From here until a completion or error handler resets it, the window cannot be
                // closed.
                this.FormCanClose = false;

                // For an executable named App.exe the target is the temp data folder plus
                // App.exe.gz; cleanup and decompression use the same name.
                webclientExeFileDownloader.DownloadFileAsync(DeviceRemoverURI,
                                                                    Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileName) + ".gz");
            }
            catch (Exception exc)
            {
                ErrorHandleUserInterface(exc);
            }
        }

        /// <summary>
        /// Copies the configured essential files, found in the tools, libraries, configuration,
        /// databases, plug-ins and executable folders, into the backup folder as gzip files, one
        /// subfolder per file name.
        /// </summary>
        private void BackupCurrentDeviceRemoverFiles()
        {
            try
            {
                // Closing, Exit and Abort are blocked during the backup; the finally block
                // restores all of them on every exit path, including the early return on abort.
                this.FormCanClose = false;

                this.drButtonClassAbort.Enabled = false;
                this.drButtonClassExit.Enabled = false;
                this.drButtonClassSelectBackupLocation.Enabled = false;
                this.drTextBoxClassBackupFolderLocation.Enabled = false;
                this.drLabelClassBackupLocation.Enabled = false;

                // Full paths of files that match the essential list, without duplicates.
                List<String> finalFilesList = new List<String>();
                
                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Starting Device Remover files Backup ...";
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                // The user may have picked a new backup location, so it is created here as well.
                DRStaticMethods.FileSystemOperations.CreateDirectoryOnMissing(this.DeviceRemoverBackupFolder);

                // better use an own list ...
                List<String> backupFilesList = new List<string>();

                // Each optional folder is read in its own try block, so a missing or unreadable
                // folder adds nothing and the next folder is still read; GetFiles lists only the
                // top level.
                try
                {
                    backupFilesList.AddRange(Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder));
                }
                catch
                {
                }

                try
                {
                    backupFilesList.AddRange(Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder));
                }
                catch
                {
                }

                try
                {
                    backupFilesList.AddRange(Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationFolder));
                }
                catch
                {
                }

                try
                {
                    backupFilesList.AddRange(Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder));
                }
                catch
                {
                }

                try
                {
                    backupFilesList.AddRange(Directory.GetFiles(DRStaticData.DeviceRemoverConfiguration.ApplicationPlugInsFolder));
                }
                catch
                {
                }

                // The executable folder is read without a guard; a failure here goes to the outer
                // catch and no file is backed up.
                backupFilesList.AddRange(Directory.GetFiles(DRStaticData.DeviceRemoverProcess.ExecutableDirectory));

                // The essential names come through a helper that normalises case, and each
                // candidate is uppercased below, so matching works only if both sides end up in
                // the same case.
                List<String> essentialFilesList = DRStaticMethods.BinaryDataOperations.ConvertTListStringToCaseInvariant(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverAppEssentialFiles, true);

                foreach (String s in backupFilesList)
                {
                    // Only the file name is matched, so an essential name found in several folders
                    // matches in each of them.
                    String filename = Path.GetFileName(s).ToUpperInvariant();

                    if (essentialFilesList.Contains(filename))
                    {
                        // The full path is checked to skip the same file listed twice.
                        if(!finalFilesList.Contains(s))
                        {
                            finalFilesList.Add(s);
                        }
                    }

                    // Leaving here exits through finally, which re-enables the buttons; the caller
                    // still continues with the download afterwards.
                    if (UpdateAborted)
                    {
                        return;
                    }

                    // Keeps the window painting while the list is filtered.
                    Application.DoEvents();
                }

                // Each file is compressed on its own; a failure is logged and the loop moves on to
                // the next file.
                foreach (String f in finalFilesList)
                {
                    try
                    {
                        this.drProgressBarExUpdateProgress.ProgressBarMessage = "Backing-Up and compressing file named \""+ f + "\" to folder named \"" + this.DeviceRemoverBackupFolder + "\" ...";
                        this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                        Exception newExc = null;
                        // DirectoryInfo on a file path gives the last path part as Name, so
                        // C:\App\Tools\x.dll yields x.dll and the copy goes to
                        // backupFolder\x.dll\<timestamp>_x.dll.gz.
                        DirectoryInfo info = new DirectoryInfo(f);

                        // The success message is logged only when CompressFile returns true; a
                        // false return without an exception produces no message for that file.
                        if (Classes.DRCompressionClass.DRFileCompression.CompressFile(f,
                                                            Path.Combine(this.DeviceRemoverBackupFolder + Path.DirectorySeparatorChar + info.Name,
                                                                        DRStaticMethods.FileSystemOperations.GetCurrentDateTimeForFileSystemWithSeparator("_") + "_" + Path.GetFileName(f) + ".gz"),
                                                            true,
                                                            Classes.DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION,
                                                            CompressionMode.Compress,
                                                            true,
                                                            ref newExc))
                        {
                            this.drProgressBarExUpdateProgress.ProgressBarMessage = "Backing-Up and compressing file named \"" + f + "\" to folder named \"" + this.DeviceRemoverBackupFolder + "\" ... success.";
                            this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                        }
                    }
                    catch (Exception exc1)
                    {
                        // A per-file exception is logged with its reason and does not stop the
                        // backup.
                        this.drProgressBarExUpdateProgress.ProgressBarMessage = "Backing-Up and compressing file named \"" + f + "\" to folder named \"" + this.DeviceRemoverBackupFolder + "\" ... failed. Reason: " + exc1.Message;
                        this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                    }

                    Application.DoEvents();
                }

                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Device Remover files Backup ... done.";
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
            }
            catch (Exception exc)
            {
                // Only errors outside the per-file loop reach here, such as reading the executable
                // folder or creating the backup folder.
                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Device Remover files Backup ... failed. Reason: " + exc.Message;
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                return;
            }
            finally
            {
                // Restores closing and the buttons that were disabled at the start, whatever path
                // the backup took.
                this.FormCanClose = true;

                this.drButtonClassAbort.Enabled = true;
                this.drButtonClassExit.Enabled = true;
                this.drButtonClassSelectBackupLocation.Enabled = true;
                this.drTextBoxClassBackupFolderLocation.Enabled = true;
                this.drLabelClassBackupLocation.Enabled = true;
            }
        }

        /// <summary>
        /// Runs after the exe download ends: reports an abort, or downloads symbols, decompresses
        /// both files, hashes the new exe and either hands it to the main form or reports a
        /// mismatch.
        /// </summary>
        private void webclientExeFileDownloader_DownloadFileCompleted(Object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // The server controls are re-enabled first, as both the abort and the continuing
                // path need them back.
                this.drButtonClassCheckServerAvailability.Enabled = true;
                this.drComboBoxClassAvailableUpdateServers.Enabled = true;
                this.drComboBoxClassSelectedUpdateServer.Enabled = true;
                this.drLabelClassTransferSpeedKBsInfo.Text = "-";

                // The abort flag is checked rather than the event arguments, so an abort reported
                // by the button takes this path before anything is decompressed.
                if (this.UpdateAborted)
                {
                    this.FormCanClose = true;
                    // Reset so that the next run does not start out aborted.
                    this.UpdateAborted = false;

                    this.drProgressBarExUpdateProgress.Value = this.drProgressBarExUpdateProgress.Maximum;
                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Update has been aborted!";

                    this.drMainForm.WriteMessageLog("Application " + this.drProgressBarExUpdateProgress.ProgressBarMessage);
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                    this.drTextBoxClassUpdateInformation.Text = this.drProgressBarExUpdateProgress.ProgressBarMessage;

                    this.drButtonClassAbort.Enabled = false;
                    this.drButtonClassCheck.Enabled = true;
                    this.drButtonClassUpdate.Enabled = false;
                    this.drCheckBoxClassForceUpdate.Enabled = true;
                    this.drCheckBoxClassUpdateWithSymbols.Enabled = true;
                    this.drCheckBoxClassBackupOldDRFiles.Enabled = true;

                    String message = "The Update Procedure has been aborted by User Intervention! Please visit " + Resources.DeviceRemoverProjectURLString + " for manually downloading the new Files.";

                    this.drMainForm.WriteMessageLog(message);

                    DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();

                    drMessageBoxForm.ShowMessageBox(message,
                                                this.Text,
                                                MessageBoxButtons.OK,
                                                SystemIcons.Exclamation.ToBitmap(),
                                                Globals.DRWin32API.BeepType.Exclamation, this);
                    // After an abort, Update returns only if force is ticked; otherwise the user
                    // has to run Check again.
                    this.drButtonClassUpdate.Enabled = this.drCheckBoxClassForceUpdate.Checked;

                    return;
                }

                // download symbol file:
                if (this.drCheckBoxClassUpdateWithSymbols.Checked)
                {
                    // Exit and Abort are disabled because the symbol download below cannot be
                    // cancelled through CancelAsync.
                    this.drButtonClassExit.Enabled = false;
                    this.drButtonClassAbort.Enabled = false;

                    this.drLabelClassTransferSpeedKBsInfo.Text = "-";
                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Updating Symbol File(s) from Web. This procedure can't be manually skipped, please wait, ...";
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                    this.drTextBoxClassUpdateInformation.Text = this.drProgressBarExUpdateProgress.ProgressBarMessage;

                    // Lets the message paint before the blocking download below.
                    Application.DoEvents();

                    webclientPdbFileDownloader = new WebClient();

                    // Packed symbol file; saved as the executable's base name plus .pdb.gz in the
                    // temp data folder.
                    Uri DeviceRemoverPdbURI = new Uri(this.DeviceRemoverRemoteDirectory + "DeviceRemover.pdb.gz");

                    webclientPdbFileDownloader.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
                    webclientPdbFileDownloader.UseDefaultCredentials = true;
                    
                    // Set HTTP Proxy if configured:
                    if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.UseProxyServerForInternetConnection)
                    {
                        webclientPdbFileDownloader.Proxy = webProxy;
                        
                        DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Using Proxy Configuration for Internet Access and Updating:" + "\n" +
                                                                                    "Server: " + webProxy.Address.Host + "\n" +
                                                                                    "Port: " + webProxy.Address.Port);
                    }
                    else
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Accessing Internet for Updating with System Defaults ...");
                    }

                    webclientPdbFileDownloader.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webclientPdbFileDownloader_DownloadProgressChanged);
                    webclientPdbFileDownloader.DownloadFileCompleted += new AsyncCompletedEventHandler(webclientPdbFileDownloader_DownloadFileCompleted);

                    // Synchronous call: it returns only after the file is written and throws into
                    // the catch on failure, blocking the UI thread meanwhile.
                    webclientPdbFileDownloader.DownloadFile(DeviceRemoverPdbURI, Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileNameNoExtension) + ".pdb.gz");

                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Updating Symbol File(s) from Web finished successfully.";
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                    this.drTextBoxClassUpdateInformation.Text = this.drProgressBarExUpdateProgress.ProgressBarMessage;
                }

                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Decompressing downloaded Update files ...";
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                #region use own decompression:

                // Receives the exception from CompressFile; it is shared by both decompression
                // calls and thrown when a call returns false.
                Exception newExc = null;

                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Decompressing Device Remover Executable files ...";
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                
                // Same path the exe download wrote to.
                String exeFileGZipToDecompress = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileName) + ".gz";
                
                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Decompressing file: \"" + exeFileGZipToDecompress + "\" ...";
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                // Decompresses App.exe.gz into App.exe.tmp; a false return throws the reported
                // exception into the catch, which deletes the temp files.
                if (!Classes.DRCompressionClass.DRFileCompression.CompressFile(exeFileGZipToDecompress, 
                                                    Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileName) + ".tmp",
                                                    true,
                                                    Classes.DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION,
                                                    CompressionMode.Decompress,
                                                    false,
                                                    ref newExc))
                {
                    throw newExc;
                }

                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Decompressing file: \"" + exeFileGZipToDecompress + "\" ...done.";
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                // also uncompress symbols if needed:
                if (this.drCheckBoxClassUpdateWithSymbols.Checked)
                {
                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Decompressing Device Remover Debugging files ...";
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                    
                    String pdbFileGZipToDecompress = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileNameNoExtension) + ".pdb.gz";
                    
                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Decompressing file: \"" + pdbFileGZipToDecompress + "\" ...";
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                    
                    if (!Classes.DRCompressionClass.DRFileCompression.CompressFile(pdbFileGZipToDecompress,
                                                        Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileNameNoExtension) + ".pdb.tmp",
                                                        true,
                                                        Classes.DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION,
                                                        CompressionMode.Decompress,
                                                        false,
                                                        ref newExc))
                    {
                        throw newExc;
                    }

                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Decompressing file: \"" + pdbFileGZipToDecompress + "\" ...done,";
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                }
                #endregion

                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Decompressing downloaded Update files ... done.";
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                // The bar is filled once both files are decompressed, before verification.
                this.drProgressBarExUpdateProgress.Value = this.drProgressBarExUpdateProgress.Maximum;
                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Update Download completed!";
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                // After download only Exit remains enabled; a new run starts from Check or a
                // server change.
                this.drButtonClassAbort.Enabled = false;
                this.drButtonClassCheck.Enabled = false;
                this.drButtonClassUpdate.Enabled = false;
                this.drButtonClassExit.Enabled = true;

                // The hash is taken over the decompressed .tmp file, so the advertised md5hash
                // must describe the unpacked executable, not the .gz.
                String localMD5 = DRStaticMethods.SecurityOperations.GenerateCheckSumHashForFile(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileName) + ".tmp",
                                                                                                Globals.DRDataStructures.ChecksumKindToGenerate.MD5_CSP);

                // Plain string equality: the helper's hash text and the XML value must match in
                // case and format as well as in content.
                if (localMD5 == this.stringRemoteExeFileMD5)
                {
                    // Closing is allowed again before the message box, which blocks until the user
                    // confirms.
                    this.FormCanClose = true;
                    
                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Download Update files ... success.";
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                    this.drTextBoxClassUpdateInformation.Text = this.drProgressBarExUpdateProgress.ProgressBarMessage;

                    String messageString = String.Empty;
                    messageString += "Your Device Remover has been updated successfully but your Application ";
                    messageString += "must be restarted in order to use the new Version. The Application will ";
                    messageString += "be restarted right after closing this Message Box. If you want a full ";
                    messageString += "Installer, please visit: http://downloads.example";
                    
                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Update applied successfully!";
                    this.drTextBoxClassUpdateInformation.Text = this.drProgressBarExUpdateProgress.ProgressBarMessage;
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                    DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();

                    drMessageBoxForm.ShowMessageBox(messageString,
                                                    this.Text,
                                                    MessageBoxButtons.OK,
                                                    SystemIcons.Information.ToBitmap(),
                                                    Globals.DRWin32API.BeepType.OK, this);

                    try
                    {
                        // Passes the current process id, the new .tmp path and the running
                        // executable path to a main-form method looked up by name; any exception
                        // from this call is swallowed.
                        DRStaticMethods.ControlOperations.InvokeControlMethodThreadSafeInstance(this.drMainForm, "StartApplicationUpdatePostProcesses", new object[] { DRStaticData.DeviceRemoverProcess.ProcessId,
                                                                                                                                                                        Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileName) + ".tmp",
                                                                                                                                                                        DRStaticData.DeviceRemoverProcess.ExecutableFullPath });
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // A hash mismatch keeps the .tmp file, shows both hashes and enables nothing
                    // but Exit.
                    this.FormCanClose = true;
                    
                    String messageString = "The downloaded file seems to be corrupted:\n" +
                                            "\nRemote file MD5: " + this.drTextBoxClassRemoteFileMD5.Text +
                                            "\n\nDownloaded file MD5: " + localMD5 +
                                            "\n\nPlease try again later or visit " + Resources.DeviceRemoverProjectURLString + " for manually downloading the new Files.";

                    this.drProgressBarExUpdateProgress.ProgresBarColor = Color.Red;
                    this.drProgressBarExUpdateProgress.ProgressBarMessage = "Update failed!";
                    this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);
                    this.drTextBoxClassUpdateInformation.ForeColor = Color.Red;
                    this.drTextBoxClassUpdateInformation.Text = messageString;
                    this.drMainForm.WriteMessageLog(messageString);
                    
                    // The box is made taller because this message holds two hashes and a link
                    // line.
                    DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx()
                                                        {
                                                            Height = 400
                                                        };

                    drMessageBoxForm.ShowMessageBox(messageString,
                                                    this.Text,
                                                    MessageBoxButtons.OK,
                                                    SystemIcons.Exclamation.ToBitmap(),
                                                    Globals.DRWin32API.BeepType.Exclamation,
                                                    this);
                }
            }
            catch (Exception exc)
            {
                ErrorHandleUserInterface(exc);
            }
        }

        /// <summary>
        /// Shows percent and kilobytes as the symbol download progresses: 2,500,000 bytes at 40
        /// percent reads "40% downloaded, total KBytes: 2500 ...".
        /// </summary>
        private void webclientPdbFileDownloader_DownloadProgressChanged(Object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // DoEvents before and after the update keeps the window painting while progress
                // events arrive.
                Application.DoEvents();

                // ProgressPercentage runs 0 to 100, matching the bar's Maximum of 100.
                this.drProgressBarExUpdateProgress.Value = e.ProgressPercentage;
                this.drProgressBarExUpdateProgress.ProgressBarMessage = this.drProgressBarExUpdateProgress.Value + "% downloaded, total KBytes: " + (e.BytesReceived / 1000) + " ...";
                this.drTextBoxClassUpdateInformation.Text = this.drProgressBarExUpdateProgress.ProgressBarMessage;

                this.drProgressBarExUpdateProgress.Update();

                Application.DoEvents();
            }
            catch (Exception exc)
            {
                ErrorHandleUserInterface(exc);
            }
        }

        /// <summary>
        /// Completion handler for the symbol download; it allows closing and, if the abort flag is
        /// set, resets the flag and restores all option controls.
        /// </summary>
        private void webclientPdbFileDownloader_DownloadFileCompleted(Object sender, AsyncCompletedEventArgs e)
        {
            this.drLabelClassTransferSpeedKBsInfo.Text = "-";
            this.FormCanClose = true;

            if (this.UpdateAborted)
            {
                this.UpdateAborted = false;

                this.drProgressBarExUpdateProgress.Value = this.drProgressBarExUpdateProgress.Maximum;
                this.drProgressBarExUpdateProgress.ProgressBarMessage = "Update has been aborted!";
                
                this.drMainForm.WriteMessageLog(this.drProgressBarExUpdateProgress.ProgressBarMessage);

                this.drTextBoxClassUpdateInformation.Text = this.drProgressBarExUpdateProgress.ProgressBarMessage;

                this.drButtonClassAbort.Enabled = false;
                this.drButtonClassCheck.Enabled = true;
                this.drButtonClassUpdate.Enabled = false;
                this.drCheckBoxClassForceUpdate.Enabled = true;
                this.drCheckBoxClassUpdateWithSymbols.Enabled = true;
                this.drButtonClassCheckServerAvailability.Enabled = true;
                this.drComboBoxClassAvailableUpdateServers.Enabled = true;
                this.drComboBoxClassSelectedUpdateServer.Enabled = true;
                this.drCheckBoxClassBackupOldDRFiles.Enabled = true;

                String message = "The Update Procedure has been aborted by User Intervention!  Please visit " + Resources.DeviceRemoverProjectURLString + " for manually downloading the new Files.";

                this.drMainForm.WriteMessageLog(message);

                DRMessageBoxFormEx drMessageBoxForm = new DRMessageBoxFormEx();

                drMessageBoxForm.ShowMessageBox(message,
                                                this.Text,
                                                MessageBoxButtons.OK,
                                                SystemIcons.Exclamation.ToBitmap(),
                                                Globals.DRWin32API.BeepType.Exclamation, this);

                // As in the exe handler, Update is enabled after an abort only when force is
                // ticked.
                this.drButtonClassUpdate.Enabled = this.drCheckBoxClassForceUpdate.Checked;

                return;
            }
        }

        /// <summary>
        /// Progress for the exe download: updates the speed label and the bar through Invoke, which
        /// runs each setter on the UI thread and waits for it.
        /// </summary>
        private void webclientFileDownloader_DownloadProgressChanged(Object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                this.drLabelClassTransferSpeedKBsInfo.Invoke(new SetTransferSpeedLabelTextDelegate(SetTransferSpeedLabelText), new object[] { e.BytesReceived });

                this.drProgressBarExUpdateProgress.Invoke(new SetProgressTextDelegate(SetProgressText), new object[] { e.BytesReceived, e.ProgressPercentage });
            }
            catch (Exception exc)
            {
                ErrorHandleUserInterface(exc);
            }
        }

        /// <summary>
        /// Deletes the four temp files (exe .gz and .tmp, pdb .gz and .tmp) that an update run may
        /// have left; each delete has its own guard, so a locked file does not stop the others.
        /// </summary>
        private void CleanupTemporaryUpdateFiles()
        {
            try
            {
                // cleanup files if they exist:
                String ExeTmpFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileName) + ".tmp";
                String PDBTmpFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileNameNoExtension) + ".pdb.tmp";
                String ExeGZFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileName) + ".gz";
                String PDBGZFile = Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder, this.DeviceRemoverFileNameNoExtension) + ".pdb.gz";

                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(ExeTmpFile))
                {
                    try
                    {
                        DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(ExeTmpFile);
                    }
                    catch
                    {
                    }
                }

                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(PDBTmpFile))
                {
                    try
                    {
                        DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(PDBTmpFile);
                    }
                    catch
                    {
                    }
                }

                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(ExeGZFile))
                {
                    try
                    {
                        DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(ExeGZFile);
                    }
                    catch
                    {
                    }
                }

                if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(PDBGZFile))
                {
                    try
                    {
                        DRStaticMethods.FileSystemOperations.DeleteFileSystemObject(PDBGZFile);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Signature used with Invoke to marshal progress values onto the UI thread.
        /// </summary>
        private delegate void SetProgressTextDelegate(Int64 BytesDownloadedLength, Int32 ProgressPercentage);

        /// <summary>
        /// KB is bytes divided by 1000 in integer arithmetic: 1,234,567 bytes at 55 percent shows
        /// "55% downloaded, total KBytes: 1234 ...".
        /// </summary>
        private void SetProgressText(Int64 BytesDownloadedLength, Int32 ProgressPercentage)
        {
            this.drProgressBarExUpdateProgress.Value = ProgressPercentage;
            this.drProgressBarExUpdateProgress.ProgressBarMessage = this.drProgressBarExUpdateProgress.Value + "% downloaded, total KBytes: " + (BytesDownloadedLength / 1000) + " ...";
        }

        private delegate void SetTransferSpeedLabelTextDelegate(Int64 BytesDownlaodedLength);

        /// <summary>
        /// Average transfer speed since the download began, in bytes per millisecond, which equals
        /// kilobytes (1000 bytes) per second.
        /// </summary>
        private void SetTransferSpeedLabelText(Int64 BytesDownlaodedLength)
        {
            try
            {
                // Integer division: 750,000 bytes after 3,000 ms gives "250 KBytes ..."; if no
                // millisecond has passed yet the division by zero throws and the catch shows the
                // not-available text.
                this.drLabelClassTransferSpeedKBsInfo.Text = (BytesDownlaodedLength / (Environment.TickCount - this.UpdateStartTime)).ToString() + " KBytes ...";
            }
            catch
            {
                this.drLabelClassTransferSpeedKBsInfo.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
            }
        }

        /// <summary>
        /// Aborting only sets the flag and cancels the WebClients that exist; the completion
        /// handlers do the reporting and interface reset.
        /// </summary>
        private void drButtonClassAbort_Click(Object sender, EventArgs e)
        {
            try
            {
                // The flag is set before cancelling so it is already true when the cancelled
                // download's completion handler runs.
                this.UpdateAborted = true;

                if (this.webclientExeFileDownloader != null)
                    this.webclientExeFileDownloader.CancelAsync();

                if (this.webclientPdbFileDownloader != null)
                    this.webclientPdbFileDownloader.CancelAsync();
            }
            finally
            {
                // Closing is allowed again even if cancelling throws, so the window is not left
                // unclosable.
                this.FormCanClose = true;
            }
        }

        /// <summary>
        /// Refuses to close while FormCanClose is false; otherwise it clicks Abort so any running
        /// download is cancelled as the window closes.
        /// </summary>
        private void DRApplicationUpdateForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (!this.FormCanClose)
            {
                e.Cancel = true;

                return;
            }

            try
            {
                // PerformClick raises Click only when the button can be selected, so a disabled
                // Abort button makes this do nothing.
                this.drButtonClassAbort.PerformClick();
            }
            catch (Exception exc)
            {
                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Ticking force enables Update and the symbol download together; unticking disables both.
        /// </summary>
        private void drCheckBoxClassForceUpdate_CheckedChanged(Object sender, EventArgs e)
        {
            this.drButtonClassUpdate.Enabled = this.drCheckBoxClassForceUpdate.Checked;
            this.drCheckBoxClassUpdateWithSymbols.Checked = this.drCheckBoxClassForceUpdate.Checked;
        }

        /// <summary>
        /// Pings the server chosen on the extended tab and appends the outcome to the result box;
        /// the reply arrives in pingCheckConnectionState_PingCompleted.
        /// </summary>
        private void drButtonClassCheckServerAvailability_Click(Object sender, EventArgs e)
        {
            try
            {
                // An empty choice is refused with a message before any ping starts.
                if (this.drComboBoxClassAvailableUpdateServers.Text.Trim().Length == 0)
                {
                    DRMessageBoxClass.Show("Please select a Update-Server first!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                String serverToTest = this.drComboBoxClassAvailableUpdateServers.Text;
                this.WriteConnectionCheckResultText("Starting Ping against \"" + serverToTest + "\", please wait ...");

                using (System.Net.NetworkInformation.Ping pinger = new System.Net.NetworkInformation.Ping())
                {
                    // The server name is passed as user state so the completion handler can name
                    // it in its message.
                    pinger.SendAsync(serverToTest, serverToTest);

                    pinger.PingCompleted += new System.Net.NetworkInformation.PingCompletedEventHandler(this.pingCheckConnectionState_PingCompleted);
                }
            }
            catch (Exception exc)
            {
                this.drButtonClassCheckServerAvailability.Enabled = true;
                this.WriteConnectionCheckResultText("Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Writes one of three outcomes (cancelled, failed, or the reply's properties plus TTL) and
        /// re-enables the check button on every path, including the catch.
        /// </summary>
        private void pingCheckConnectionState_PingCompleted(Object sender, System.Net.NetworkInformation.PingCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    this.WriteConnectionCheckResultText("Error: The Ping Operation has been canceled for the Server \"" + e.UserState.ToString() + "\".");
                }
                else if (e.Error != null)
                {
                    this.WriteConnectionCheckResultText("Error: The Ping Operation has failed. Reason: " + e.Error.Message);
                }
                else
                {
                    // Byte arrays and PingOptions are left out of the property dump; the TTL is
                    // read from the options separately and appended.
                    List<Type> excludeTypes = new List<Type>();

                    excludeTypes.Add(typeof(Byte[]));
                    excludeTypes.Add(typeof(System.Net.NetworkInformation.PingOptions));

                    // get Ping properties:
                    String pingReply = DRStaticMethods.RuntimeOperations.GetObjectProperties(e.Reply, false, excludeTypes);
                    
                    // get the PingReplys TTL value additionally:
                    pingReply = pingReply + "\r\n" + "TTL: " + e.Reply.Options.Ttl;

                    this.WriteConnectionCheckResultText("The Ping Operation has been finished for the Server \"" + e.UserState.ToString() + "\". The Result is:\n\n" + pingReply + "\r\n");
                }

                this.drButtonClassCheckServerAvailability.Enabled = true;
            }
            catch (Exception exc)
            {
                this.drButtonClassCheckServerAvailability.Enabled = true;
                this.WriteConnectionCheckResultText("Error Pinging: " + exc.Message);
            }
        }

        /// <summary>
        /// Each message gets a timestamp from DateTime.Now in the current culture's format and goes
        /// both to the result box and to the console.
        /// </summary>
        private void WriteConnectionCheckResultText(String messageToWrite)
        {
            String text = DateTime.Now + " :: " + messageToWrite + "\r\n";

            this.drRichTextBoxExClassPingResult.AppendText(text);

            DRStaticMethods.DeviceRemoverOperations.ConsoleWrite(text);
        }
    
        /// <summary>
        /// On load, more than one running instance blocks the update: every control is disabled
        /// except Exit.
        /// </summary>
        private void DRApplicationUpdateForm_Load(Object sender, EventArgs e)
        {
            // Check if more than one DR process is running:
            if (DRStaticMethods.DeviceRemoverOperations.GetDRRunningInstancesCountByPKTokenHash() > 1)
            {
                // Shown before the controls are disabled, so the user knows why the dialog is
                // inert.
                DRMessageBoxClass.Show("The Application cant be Updated while another Instance of Device Remover " +
                                        "is running. Please close all other running Device Remover Instances and " +
                                        "then try again.",
                                        this.Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);

                DRStaticMethods.ControlOperations.EnableAllControlsOnForm(this, false);

                // Re-enabled after the blanket disable so the dialog can still be closed.
                this.drButtonClassExit.Enabled = true;
            }
        }
    
        /// <summary>
        /// Mirrors the choice on the extended tab into the main tab's combo box, which triggers
        /// that box's handler to switch the server.
        /// </summary>
        private void drComboBoxClassAvailableUpdateServers_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                // Assigning by item works because both boxes were filled with the same addresses.
                this.drComboBoxClassSelectedUpdateServer.SelectedItem = this.drComboBoxClassAvailableUpdateServers.SelectedItem;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches the active server: finds its entry by the combo text, rebuilds the full address
        /// in configuration and copies it into the base address used for all downloads.
        /// </summary>
        private void drComboBoxClassSelectedUpdateServer_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                // The dictionary is indexed by the displayed address, so its keys must equal each
                // entry's ServerAddress; an unknown key throws, the catch swallows it, and the
                // previous base address stays.
                Globals.DRDataStructures.UpdateServerEntry selectedUpdateServerEntry = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.AvailableApplicationUpdateServers[this.drComboBoxClassSelectedUpdateServer.Text];
                DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.BuildApplicationUpdateServerFullAddress(selectedUpdateServerEntry);
                
                this.DeviceRemoverRemoteDirectory = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.SelectedApplicationUpdateServerFullAddress;

                // Results from the previous server no longer apply, so the remote info is cleared
                // and Check is offered again.
                this.ResetUpdateInterface();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the dialog to the state before any check: Check and Exit on, Update and Abort
        /// off, remote fields replaced by the unknown text and a note naming the selected server.
        /// </summary>
        private void ResetUpdateInterface()
        {
            this.drButtonClassCheck.Enabled = true;
            this.drButtonClassExit.Enabled = true;
            this.drButtonClassUpdate.Enabled = false;
            this.drButtonClassAbort.Enabled = false;
            this.drCheckBoxClassUpdateWithSymbols.Enabled = true;
            this.drCheckBoxClassBackupOldDRFiles.Enabled = true;

            this.drButtonClassCheckServerAvailability.Enabled = true;
            this.drComboBoxClassAvailableUpdateServers.Enabled = true;
            
            this.drTextBoxClassUpdateInformation.ForeColor = Color.DarkGreen;
            this.drProgressBarExUpdateProgress.ProgresBarColor = this.drTextBoxClassUpdateInformation.ForeColor;

            // The same placeholder is written to all five remote fields, so a stale hash or size
            // from another server cannot remain visible.
            this.drLabelClassRemoteVersionInfo.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
            this.drLabelClassRemoteFileSizeInfo.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
            this.drTextBoxClassRemoteFileMD5.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
            this.drLabelClassRemotePDBSizeInfo.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;
            this.drTextBoxClassRemotePDBHash.Text = DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;

            this.drTextBoxClassUpdateInformation.Text = "Selected Server is: \"" + this.drComboBoxClassSelectedUpdateServer.Text + "\"" + "\r\n" +
                                                        "Update pending, please click the Check Button.";
            
            this.drProgressBarExUpdateProgress.ProgressBarMessage = "Update pending,...";
        }

        /// <summary>
        /// Each time the form becomes visible, an empty server list disables selection, ping,
        /// backup and Check with a warning.
        /// </summary>
        private void DRApplicationUpdateForm_VisibleChanged(Object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.AvailableApplicationUpdateServers.Count == 0)
                {
                    DRMessageBoxClass.Show("Application Update cant be started. Reason: No Update Servers available. " +
                                            "Please add a valid Update Server on the Applications Options Form.",
                                            this.Text,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);

                    // Each control copies the previous one's Enabled value, so the whole chain
                    // ends up false.
                    this.drComboBoxClassSelectedUpdateServer.Enabled = false;
                    this.drComboBoxClassAvailableUpdateServers.Enabled = this.drComboBoxClassSelectedUpdateServer.Enabled;
                    this.drButtonClassCheckServerAvailability.Enabled = this.drComboBoxClassAvailableUpdateServers.Enabled;
                    this.drCheckBoxClassBackupOldDRFiles.Enabled = this.drButtonClassCheckServerAvailability.Enabled;
                    this.drButtonClassCheck.Enabled = this.drButtonClassCheckServerAvailability.Enabled;
                }
            }
        }

        /// <summary>
        /// Opens the folder dialog at the current backup path; a path the dialog rejects is ignored
        /// and the dialog opens at its default.
        /// </summary>
        private void drButtonClassSelectBackupLocation_Click(Object sender, EventArgs e)
        {
            try
            {
                this.folderBrowserDialogBackupFolder.SelectedPath = this.drTextBoxClassBackupFolderLocation.Text;
            }
            catch
            {
            }

            // Any result other than Cancel copies the chosen path into the text box, whose
            // TextChanged handler updates the backup folder field.
            if (this.folderBrowserDialogBackupFolder.ShowDialog() != DialogResult.Cancel)
                this.drTextBoxClassBackupFolderLocation.Text = this.folderBrowserDialogBackupFolder.SelectedPath;
        }

        /// <summary>
        /// The text box is read-only, so this fires for the dialog and for startup, keeping the
        /// field equal to what is shown.
        /// </summary>
        private void drTextBoxClassBackupFolderLocation_TextChanged(Object sender, EventArgs e)
        {
            this.DeviceRemoverBackupFolder = this.drTextBoxClassBackupFolderLocation.Text;
        }

        /// <summary>
        /// Location controls follow the backup checkbox, each copying the previous Enabled value.
        /// </summary>
        private void drCheckBoxClassBackupOldDRFiles_CheckedChanged(Object sender, EventArgs e)
        {
            this.drTextBoxClassBackupFolderLocation.Enabled = this.drCheckBoxClassBackupOldDRFiles.Checked;
            this.drButtonClassSelectBackupLocation.Enabled = this.drTextBoxClassBackupFolderLocation.Enabled;
            this.drLabelClassBackupLocation.Enabled = this.drButtonClassSelectBackupLocation.Enabled;
        }

        /// <summary>
        /// Disposes the designer component container when disposing explicitly, then the base form.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and places all controls and wires their events: Update, Abort and the force
        /// checkbox start disabled, backup starts ticked, Check is the accept button and Exit the
        /// cancel button, the progress range is 0 to 100, the backup path box is read-only and the
        /// form stays on top.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DRApplicationUpdateForm));
            this.drButtonClassCheck = new DRButtonClass();
            this.drButtonClassUpdate = new DRButtonClass();
            this.drButtonClassExit = new DRButtonClass();
            this.drButtonClassAbort = new DRButtonClass();
            this.drGroupBoxClassUpdateInformation = new DRGroupBoxClass();
            this.drTextBoxClassUpdateInformation = new DRTextBoxClass();
            this.drGroupBoxClassUpdateProgress = new DRGroupBoxClass();
            this.drProgressBarExUpdateProgress = new DRProgressBarEx();
            this.drGroupBoxClassLocalAndRemoteVersionInformation = new DRGroupBoxClass();
            this.drComboBoxClassSelectedUpdateServer = new DRComboBoxClass();
            this.drLabelClassSelectedUpdateServer = new DRLabelClass();
            this.drTextBoxClassLocalMD5Hash = new DRTextBoxClass();
            this.drLabelClassLocalExeFileMD5Hash = new DRLabelClass();
            this.drLabelClassRemotePDBSizeInfo = new DRLabelClass();
            this.drLabelClassRemotePDBSize = new DRLabelClass();
            this.drTextBoxClassRemotePDBHash = new DRTextBoxClass();
            this.drLabelClassRemotePDBHash = new DRLabelClass();
            this.drLabelClassRemoteFileSizeInfo = new DRLabelClass();
            this.drLabelClassRemoteFileSize = new DRLabelClass();
            this.drTextBoxClassRemoteFileMD5 = new DRTextBoxClass();
            this.drLabelClassRemoteFileMD5 = new DRLabelClass();
            this.drLabelClassRemoteVersionInfo = new DRLabelClass();
            this.drLabelClassRemoteVersion = new DRLabelClass();
            this.drLabelClassLocalVersionInfo = new DRLabelClass();
            this.drLabelClassLocalVersion = new DRLabelClass();
            this.drLabelClassApplicationUpdateInfo = new DRLabelClass();
            this.drPictureBoxClassUpdateIcon = new DRPictureBoxClass();
            this.drCheckBoxClassUpdateWithSymbols = new DRCheckBoxClass();
            this.drCheckBoxClassForceUpdate = new DRCheckBoxClass();
            this.drTabControlClassUpdateInformation = new DRTabControlClass();
            this.tabPageGeneralUpdateInformation = new DRTabPageClass();
            this.tabPageExtendedUpdateOptions = new DRTabPageClass();
            this.drGroupBoxClassConnectionCheckResult = new DRGroupBoxClass();
            this.drRichTextBoxExClassPingResult = new DRRichTextBoxExClass();
            this.drButtonClassCheckServerAvailability = new DRButtonClass();
            this.drComboBoxClassAvailableUpdateServers = new DRComboBoxClass();
            this.drLabelClassAvailableUpdateServers = new DRLabelClass();
            this.drLabelClassTransferSpeedKBs = new DRLabelClass();
            this.drLabelClassTransferSpeedKBsInfo = new DRLabelClass();
            this.drCheckBoxClassBackupOldDRFiles = new DRCheckBoxClass();
            this.drLabelClassBackupLocation = new DRLabelClass();
            this.drTextBoxClassBackupFolderLocation = new DRTextBoxClass();
            this.drButtonClassSelectBackupLocation = new DRButtonClass();
            this.folderBrowserDialogBackupFolder = new FolderBrowserDialog();
            this.drGroupBoxClassUpdateInformation.SuspendLayout();
            this.drGroupBoxClassUpdateProgress.SuspendLayout();
            this.drGroupBoxClassLocalAndRemoteVersionInformation.SuspendLayout();
            ((ISupportInitialize)(this.drPictureBoxClassUpdateIcon)).BeginInit();
            this.drTabControlClassUpdateInformation.SuspendLayout();
            this.tabPageGeneralUpdateInformation.SuspendLayout();
            this.tabPageExtendedUpdateOptions.SuspendLayout();
            this.drGroupBoxClassConnectionCheckResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // drButtonClassCheck
            // 
            this.drButtonClassCheck.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.drButtonClassCheck.Cursor = Cursors.Hand;
            this.drButtonClassCheck.Image = Resources.DRSetup;
            this.drButtonClassCheck.ImageAlign = ContentAlignment.MiddleLeft;
            this.drButtonClassCheck.Location = new Point(499, 57);
            this.drButtonClassCheck.Name = "drButtonClassCheck";
            this.drButtonClassCheck.Size = new Size(95, 23);
            this.drButtonClassCheck.TabIndex = 0;
            this.drButtonClassCheck.TagEx = null;
            this.drButtonClassCheck.Text = "&Check";
            this.drButtonClassCheck.UseVisualStyleBackColor = true;
            this.drButtonClassCheck.Click += new EventHandler(this.drButtonClassCheck_Click);
            // 
            // drButtonClassUpdate
            // 
            this.drButtonClassUpdate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.drButtonClassUpdate.Cursor = Cursors.Hand;
            this.drButtonClassUpdate.Enabled = false;
            this.drButtonClassUpdate.Image = Resources.DRConnect;
            this.drButtonClassUpdate.ImageAlign = ContentAlignment.MiddleLeft;
            this.drButtonClassUpdate.Location = new Point(499, 86);
            this.drButtonClassUpdate.Name = "drButtonClassUpdate";
            this.drButtonClassUpdate.Size = new Size(95, 23);
            this.drButtonClassUpdate.TabIndex = 1;
            this.drButtonClassUpdate.TagEx = null;
            this.drButtonClassUpdate.Text = "&Update";
            this.drButtonClassUpdate.UseVisualStyleBackColor = false;
            this.drButtonClassUpdate.Click += new EventHandler(this.drButtonClassUpdate_Click);
            // 
            // drButtonClassExit
            // 
            this.drButtonClassExit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.drButtonClassExit.Cursor = Cursors.Hand;
            this.drButtonClassExit.DialogResult = DialogResult.Cancel;
            this.drButtonClassExit.Image = Resources.DRExit;
            this.drButtonClassExit.ImageAlign = ContentAlignment.MiddleLeft;
            this.drButtonClassExit.Location = new Point(499, 482);
            this.drButtonClassExit.Name = "drButtonClassExit";
            this.drButtonClassExit.Size = new Size(95, 23);
            this.drButtonClassExit.TabIndex = 3;
            this.drButtonClassExit.TagEx = null;
            this.drButtonClassExit.Text = "&Exit";
            this.drButtonClassExit.UseVisualStyleBackColor = true;
            this.drButtonClassExit.Click += new EventHandler(this.drButtonClassExit_Click);
            // 
            // drButtonClassAbort
            // 
            this.drButtonClassAbort.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.drButtonClassAbort.Cursor = Cursors.Hand;
            this.drButtonClassAbort.Enabled = false;
            this.drButtonClassAbort.Image = Resources.DRErrorEventsLog;
            this.drButtonClassAbort.ImageAlign = ContentAlignment.MiddleLeft;
            this.drButtonClassAbort.Location = new Point(499, 115);
            this.drButtonClassAbort.Name = "drButtonClassAbort";
            this.drButtonClassAbort.Size = new Size(95, 23);
            this.drButtonClassAbort.TabIndex = 2;
            this.drButtonClassAbort.TagEx = null;
            this.drButtonClassAbort.Text = "&Abort";
            this.drButtonClassAbort.UseVisualStyleBackColor = true;
            this.drButtonClassAbort.Click += new EventHandler(this.drButtonClassAbort_Click);
            // 
            // drGroupBoxClassUpdateInformation
            // 
            this.drGroupBoxClassUpdateInformation.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.drGroupBoxClassUpdateInformation.Controls.Add(this.drTextBoxClassUpdateInformation);
            this.drGroupBoxClassUpdateInformation.Location = new Point(12, 378);
            this.drGroupBoxClassUpdateInformation.Name = "drGroupBoxClassUpdateInformation";
            this.drGroupBoxClassUpdateInformation.Size = new Size(582, 78);
            this.drGroupBoxClassUpdateInformation.TabIndex = 9;
            this.drGroupBoxClassUpdateInformation.TabStop = false;
            this.drGroupBoxClassUpdateInformation.TagEx = null;
            this.drGroupBoxClassUpdateInformation.Text = "Update Information:";
            // 
            // drTextBoxClassUpdateInformation
            // 
            this.drTextBoxClassUpdateInformation.BackColor = Color.FromArgb(224, 224, 224);
            this.drTextBoxClassUpdateInformation.Dock = DockStyle.Fill;
            this.drTextBoxClassUpdateInformation.EmptyTextMessage = null;
            this.drTextBoxClassUpdateInformation.Location = new Point(3, 16);
            this.drTextBoxClassUpdateInformation.Multiline = true;
            this.drTextBoxClassUpdateInformation.Name = "drTextBoxClassUpdateInformation";
            this.drTextBoxClassUpdateInformation.ReadOnly = true;
            this.drTextBoxClassUpdateInformation.ScrollBars = ScrollBars.Vertical;
            this.drTextBoxClassUpdateInformation.Size = new Size(576, 59);
            this.drTextBoxClassUpdateInformation.TabIndex = 0;
            this.drTextBoxClassUpdateInformation.TagEx = null;
            this.drTextBoxClassUpdateInformation.Text = "-";
            // 
            // drGroupBoxClassUpdateProgress
            // 
            this.drGroupBoxClassUpdateProgress.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.drGroupBoxClassUpdateProgress.Controls.Add(this.drProgressBarExUpdateProgress);
            this.drGroupBoxClassUpdateProgress.Location = new Point(12, 462);
            this.drGroupBoxClassUpdateProgress.Name = "drGroupBoxClassUpdateProgress";
            this.drGroupBoxClassUpdateProgress.Size = new Size(481, 43);
            this.drGroupBoxClassUpdateProgress.TabIndex = 8;
            this.drGroupBoxClassUpdateProgress.TabStop = false;
            this.drGroupBoxClassUpdateProgress.TagEx = null;
            this.drGroupBoxClassUpdateProgress.Text = "Update Progress:";
            // 
            // drProgressBarExUpdateProgress
            // 
            this.drProgressBarExUpdateProgress.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.drProgressBarExUpdateProgress.BackColor = Color.Navy;
            this.drProgressBarExUpdateProgress.BorderStyle = BorderStyle.Fixed3D;
            this.drProgressBarExUpdateProgress.GradientColorBegin = Color.Empty;
            this.drProgressBarExUpdateProgress.GradientColorEnd = Color.Empty;
            this.drProgressBarExUpdateProgress.Location = new Point(9, 16);
            this.drProgressBarExUpdateProgress.Maximum = 100D;
            this.drProgressBarExUpdateProgress.Minimum = 0D;
            this.drProgressBarExUpdateProgress.Name = "drProgressBarExUpdateProgress";
            this.drProgressBarExUpdateProgress.ProgressBarMessage = "Update Pending, please check the Remote Version ...";
            this.drProgressBarExUpdateProgress.ProgressDrawMode = DRProgressBarEx.ProgressBarDrawMode.LinearDrawMode;
            this.drProgressBarExUpdateProgress.Size = new Size(465, 18);
            this.drProgressBarExUpdateProgress.TabIndex = 0;
            this.drProgressBarExUpdateProgress.TagEx = null;
            this.drProgressBarExUpdateProgress.Value = 0D;
            // 
            // drGroupBoxClassLocalAndRemoteVersionInformation
            // 
            this.drGroupBoxClassLocalAndRemoteVersionInformation.BackColor = SystemColors.Control;
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drComboBoxClassSelectedUpdateServer);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassSelectedUpdateServer);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drTextBoxClassLocalMD5Hash);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassLocalExeFileMD5Hash);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassRemotePDBSizeInfo);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassRemotePDBSize);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drTextBoxClassRemotePDBHash);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassRemotePDBHash);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassRemoteFileSizeInfo);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassRemoteFileSize);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drTextBoxClassRemoteFileMD5);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassRemoteFileMD5);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassRemoteVersionInfo);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassRemoteVersion);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassLocalVersionInfo);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Controls.Add(this.drLabelClassLocalVersion);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Dock = DockStyle.Fill;
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Location = new Point(3, 3);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Name = "drGroupBoxClassLocalAndRemoteVersionInformation";
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Size = new Size(460, 180);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.TabIndex = 7;
            this.drGroupBoxClassLocalAndRemoteVersionInformation.TabStop = false;
            this.drGroupBoxClassLocalAndRemoteVersionInformation.TagEx = null;
            this.drGroupBoxClassLocalAndRemoteVersionInformation.Text = "Version Information:";
            // 
            // drComboBoxClassSelectedUpdateServer
            // 
            this.drComboBoxClassSelectedUpdateServer.BackColor = SystemColors.Control;
            this.drComboBoxClassSelectedUpdateServer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.drComboBoxClassSelectedUpdateServer.FormattingEnabled = true;
            this.drComboBoxClassSelectedUpdateServer.Location = new Point(158, 156);
            this.drComboBoxClassSelectedUpdateServer.Name = "drComboBoxClassSelectedUpdateServer";
            this.drComboBoxClassSelectedUpdateServer.Size = new Size(296, 21);
            this.drComboBoxClassSelectedUpdateServer.TabIndex = 21;
            this.drComboBoxClassSelectedUpdateServer.TagEx = null;
            this.drComboBoxClassSelectedUpdateServer.SelectedIndexChanged += new EventHandler(this.drComboBoxClassSelectedUpdateServer_SelectedIndexChanged);
            // 
            // drLabelClassSelectedUpdateServer
            // 
            this.drLabelClassSelectedUpdateServer.AutoSize = true;
            this.drLabelClassSelectedUpdateServer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassSelectedUpdateServer.Location = new Point(6, 159);
            this.drLabelClassSelectedUpdateServer.Name = "drLabelClassSelectedUpdateServer";
            this.drLabelClassSelectedUpdateServer.Size = new Size(147, 13);
            this.drLabelClassSelectedUpdateServer.TabIndex = 20;
            this.drLabelClassSelectedUpdateServer.TagEx = null;
            this.drLabelClassSelectedUpdateServer.Text = "Selected Update Server:";
            // 
            // drTextBoxClassLocalMD5Hash
            // 
            this.drTextBoxClassLocalMD5Hash.BackColor = SystemColors.Control;
            this.drTextBoxClassLocalMD5Hash.BorderStyle = BorderStyle.None;
            this.drTextBoxClassLocalMD5Hash.EmptyTextMessage = null;
            this.drTextBoxClassLocalMD5Hash.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drTextBoxClassLocalMD5Hash.ForeColor = Color.Green;
            this.drTextBoxClassLocalMD5Hash.Location = new Point(143, 37);
            this.drTextBoxClassLocalMD5Hash.Name = "drTextBoxClassLocalMD5Hash";
            this.drTextBoxClassLocalMD5Hash.ReadOnly = true;
            this.drTextBoxClassLocalMD5Hash.Size = new Size(311, 13);
            this.drTextBoxClassLocalMD5Hash.TabIndex = 19;
            this.drTextBoxClassLocalMD5Hash.TagEx = null;
            this.drTextBoxClassLocalMD5Hash.Text = "Unknown";
            // 
            // drLabelClassLocalExeFileMD5Hash
            // 
            this.drLabelClassLocalExeFileMD5Hash.AutoSize = true;
            this.drLabelClassLocalExeFileMD5Hash.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassLocalExeFileMD5Hash.Location = new Point(6, 37);
            this.drLabelClassLocalExeFileMD5Hash.Name = "drLabelClassLocalExeFileMD5Hash";
            this.drLabelClassLocalExeFileMD5Hash.Size = new Size(121, 13);
            this.drLabelClassLocalExeFileMD5Hash.TabIndex = 18;
            this.drLabelClassLocalExeFileMD5Hash.TagEx = null;
            this.drLabelClassLocalExeFileMD5Hash.Text = "Local Exe file MD5:";
            // 
            // drLabelClassRemotePDBSizeInfo
            // 
            this.drLabelClassRemotePDBSizeInfo.AutoSize = true;
            this.drLabelClassRemotePDBSizeInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassRemotePDBSizeInfo.ForeColor = Color.Green;
            this.drLabelClassRemotePDBSizeInfo.Location = new Point(140, 118);
            this.drLabelClassRemotePDBSizeInfo.Name = "drLabelClassRemotePDBSizeInfo";
            this.drLabelClassRemotePDBSizeInfo.Size = new Size(60, 13);
            this.drLabelClassRemotePDBSizeInfo.TabIndex = 17;
            this.drLabelClassRemotePDBSizeInfo.TagEx = null;
            this.drLabelClassRemotePDBSizeInfo.Text = "Unknown";
            // 
            // drLabelClassRemotePDBSize
            // 
            this.drLabelClassRemotePDBSize.AutoSize = true;
            this.drLabelClassRemotePDBSize.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassRemotePDBSize.Location = new Point(6, 117);
            this.drLabelClassRemotePDBSize.Name = "drLabelClassRemotePDBSize";
            this.drLabelClassRemotePDBSize.Size = new Size(135, 13);
            this.drLabelClassRemotePDBSize.TabIndex = 16;
            this.drLabelClassRemotePDBSize.TagEx = null;
            this.drLabelClassRemotePDBSize.Text = "Remote PDB file Size:";
            // 
            // drTextBoxClassRemotePDBHash
            // 
            this.drTextBoxClassRemotePDBHash.BackColor = SystemColors.Control;
            this.drTextBoxClassRemotePDBHash.BorderStyle = BorderStyle.None;
            this.drTextBoxClassRemotePDBHash.EmptyTextMessage = null;
            this.drTextBoxClassRemotePDBHash.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drTextBoxClassRemotePDBHash.ForeColor = Color.Green;
            this.drTextBoxClassRemotePDBHash.Location = new Point(143, 138);
            this.drTextBoxClassRemotePDBHash.Name = "drTextBoxClassRemotePDBHash";
            this.drTextBoxClassRemotePDBHash.ReadOnly = true;
            this.drTextBoxClassRemotePDBHash.Size = new Size(311, 13);
            this.drTextBoxClassRemotePDBHash.TabIndex = 15;
            this.drTextBoxClassRemotePDBHash.TagEx = null;
            this.drTextBoxClassRemotePDBHash.Text = "Unknown";
            // 
            // drLabelClassRemotePDBHash
            // 
            this.drLabelClassRemotePDBHash.AutoSize = true;
            this.drLabelClassRemotePDBHash.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassRemotePDBHash.Location = new Point(6, 137);
            this.drLabelClassRemotePDBHash.Name = "drLabelClassRemotePDBHash";
            this.drLabelClassRemotePDBHash.Size = new Size(137, 13);
            this.drLabelClassRemotePDBHash.TabIndex = 14;
            this.drLabelClassRemotePDBHash.TagEx = null;
            this.drLabelClassRemotePDBHash.Text = "Remote PDB file MD5:";
            // 
            // drLabelClassRemoteFileSizeInfo
            // 
            this.drLabelClassRemoteFileSizeInfo.AutoSize = true;
            this.drLabelClassRemoteFileSizeInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassRemoteFileSizeInfo.ForeColor = Color.Green;
            this.drLabelClassRemoteFileSizeInfo.Location = new Point(140, 78);
            this.drLabelClassRemoteFileSizeInfo.Name = "drLabelClassRemoteFileSizeInfo";
            this.drLabelClassRemoteFileSizeInfo.Size = new Size(60, 13);
            this.drLabelClassRemoteFileSizeInfo.TabIndex = 13;
            this.drLabelClassRemoteFileSizeInfo.TagEx = null;
            this.drLabelClassRemoteFileSizeInfo.Text = "Unknown";
            // 
            // drLabelClassRemoteFileSize
            // 
            this.drLabelClassRemoteFileSize.AutoSize = true;
            this.drLabelClassRemoteFileSize.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassRemoteFileSize.Location = new Point(6, 77);
            this.drLabelClassRemoteFileSize.Name = "drLabelClassRemoteFileSize";
            this.drLabelClassRemoteFileSize.Size = new Size(131, 13);
            this.drLabelClassRemoteFileSize.TabIndex = 12;
            this.drLabelClassRemoteFileSize.TagEx = null;
            this.drLabelClassRemoteFileSize.Text = "Remote Exe file Size:";
            // 
            // drTextBoxClassRemoteFileMD5
            // 
            this.drTextBoxClassRemoteFileMD5.BackColor = SystemColors.Control;
            this.drTextBoxClassRemoteFileMD5.BorderStyle = BorderStyle.None;
            this.drTextBoxClassRemoteFileMD5.EmptyTextMessage = null;
            this.drTextBoxClassRemoteFileMD5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drTextBoxClassRemoteFileMD5.ForeColor = Color.Green;
            this.drTextBoxClassRemoteFileMD5.Location = new Point(143, 98);
            this.drTextBoxClassRemoteFileMD5.Name = "drTextBoxClassRemoteFileMD5";
            this.drTextBoxClassRemoteFileMD5.ReadOnly = true;
            this.drTextBoxClassRemoteFileMD5.Size = new Size(311, 13);
            this.drTextBoxClassRemoteFileMD5.TabIndex = 11;
            this.drTextBoxClassRemoteFileMD5.TagEx = null;
            this.drTextBoxClassRemoteFileMD5.Text = "Unknown";
            // 
            // drLabelClassRemoteFileMD5
            // 
            this.drLabelClassRemoteFileMD5.AutoSize = true;
            this.drLabelClassRemoteFileMD5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassRemoteFileMD5.Location = new Point(6, 97);
            this.drLabelClassRemoteFileMD5.Name = "drLabelClassRemoteFileMD5";
            this.drLabelClassRemoteFileMD5.Size = new Size(133, 13);
            this.drLabelClassRemoteFileMD5.TabIndex = 10;
            this.drLabelClassRemoteFileMD5.TagEx = null;
            this.drLabelClassRemoteFileMD5.Text = "Remote Exe file MD5:";
            // 
            // drLabelClassRemoteVersionInfo
            // 
            this.drLabelClassRemoteVersionInfo.AutoSize = true;
            this.drLabelClassRemoteVersionInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassRemoteVersionInfo.ForeColor = Color.Green;
            this.drLabelClassRemoteVersionInfo.Location = new Point(140, 58);
            this.drLabelClassRemoteVersionInfo.Name = "drLabelClassRemoteVersionInfo";
            this.drLabelClassRemoteVersionInfo.Size = new Size(60, 13);
            this.drLabelClassRemoteVersionInfo.TabIndex = 9;
            this.drLabelClassRemoteVersionInfo.TagEx = null;
            this.drLabelClassRemoteVersionInfo.Text = "Unknown";
            // 
            // drLabelClassRemoteVersion
            // 
            this.drLabelClassRemoteVersion.AutoSize = true;
            this.drLabelClassRemoteVersion.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassRemoteVersion.Location = new Point(6, 57);
            this.drLabelClassRemoteVersion.Name = "drLabelClassRemoteVersion";
            this.drLabelClassRemoteVersion.Size = new Size(125, 13);
            this.drLabelClassRemoteVersion.TabIndex = 7;
            this.drLabelClassRemoteVersion.TagEx = null;
            this.drLabelClassRemoteVersion.Text = "Remote Exe Version:";
            // 
            // drLabelClassLocalVersionInfo
            // 
            this.drLabelClassLocalVersionInfo.AutoSize = true;
            this.drLabelClassLocalVersionInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassLocalVersionInfo.ForeColor = Color.Green;
            this.drLabelClassLocalVersionInfo.Location = new Point(140, 17);
            this.drLabelClassLocalVersionInfo.Name = "drLabelClassLocalVersionInfo";
            this.drLabelClassLocalVersionInfo.Size = new Size(60, 13);
            this.drLabelClassLocalVersionInfo.TabIndex = 8;
            this.drLabelClassLocalVersionInfo.TagEx = null;
            this.drLabelClassLocalVersionInfo.Text = "Unknown";
            // 
            // drLabelClassLocalVersion
            // 
            this.drLabelClassLocalVersion.AutoSize = true;
            this.drLabelClassLocalVersion.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassLocalVersion.Location = new Point(6, 17);
            this.drLabelClassLocalVersion.Name = "drLabelClassLocalVersion";
            this.drLabelClassLocalVersion.Size = new Size(88, 13);
            this.drLabelClassLocalVersion.TabIndex = 6;
            this.drLabelClassLocalVersion.TagEx = null;
            this.drLabelClassLocalVersion.Text = "Local Version:";
            // 
            // drLabelClassApplicationUpdateInfo
            // 
            this.drLabelClassApplicationUpdateInfo.AutoSize = true;
            this.drLabelClassApplicationUpdateInfo.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassApplicationUpdateInfo.ForeColor = Color.Black;
            this.drLabelClassApplicationUpdateInfo.Location = new Point(49, 12);
            this.drLabelClassApplicationUpdateInfo.Name = "drLabelClassApplicationUpdateInfo";
            this.drLabelClassApplicationUpdateInfo.Size = new Size(264, 18);
            this.drLabelClassApplicationUpdateInfo.TabIndex = 5;
            this.drLabelClassApplicationUpdateInfo.TagEx = null;
            this.drLabelClassApplicationUpdateInfo.Text = "Device Remover Application Update";
            // 
            // drPictureBoxClassUpdateIcon
            // 
            this.drPictureBoxClassUpdateIcon.Image = Resources.DRSetup;
            this.drPictureBoxClassUpdateIcon.Location = new Point(10, 6);
            this.drPictureBoxClassUpdateIcon.Name = "drPictureBoxClassUpdateIcon";
            this.drPictureBoxClassUpdateIcon.Size = new Size(32, 32);
            this.drPictureBoxClassUpdateIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            this.drPictureBoxClassUpdateIcon.TabIndex = 4;
            this.drPictureBoxClassUpdateIcon.TabStop = false;
            this.drPictureBoxClassUpdateIcon.TagEx = null;
            // 
            // drCheckBoxClassUpdateWithSymbols
            // 
            this.drCheckBoxClassUpdateWithSymbols.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.drCheckBoxClassUpdateWithSymbols.AutoSize = true;
            this.drCheckBoxClassUpdateWithSymbols.Cursor = Cursors.Hand;
            this.drCheckBoxClassUpdateWithSymbols.Location = new Point(12, 355);
            this.drCheckBoxClassUpdateWithSymbols.Name = "drCheckBoxClassUpdateWithSymbols";
            this.drCheckBoxClassUpdateWithSymbols.Size = new Size(326, 17);
            this.drCheckBoxClassUpdateWithSymbols.TabIndex = 10;
            this.drCheckBoxClassUpdateWithSymbols.TagEx = null;
            this.drCheckBoxClassUpdateWithSymbols.Text = "Download/Update Application Symbols with Application Update";
            this.drCheckBoxClassUpdateWithSymbols.UseVisualStyleBackColor = true;
            // 
            // drCheckBoxClassForceUpdate
            // 
            this.drCheckBoxClassForceUpdate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.drCheckBoxClassForceUpdate.AutoSize = true;
            this.drCheckBoxClassForceUpdate.Cursor = Cursors.Hand;
            this.drCheckBoxClassForceUpdate.Enabled = false;
            this.drCheckBoxClassForceUpdate.Location = new Point(12, 332);
            this.drCheckBoxClassForceUpdate.Name = "drCheckBoxClassForceUpdate";
            this.drCheckBoxClassForceUpdate.Size = new Size(170, 17);
            this.drCheckBoxClassForceUpdate.TabIndex = 11;
            this.drCheckBoxClassForceUpdate.TagEx = null;
            this.drCheckBoxClassForceUpdate.Text = "Allow Update on same Version";
            this.drCheckBoxClassForceUpdate.UseVisualStyleBackColor = true;
            this.drCheckBoxClassForceUpdate.CheckedChanged += new EventHandler(this.drCheckBoxClassForceUpdate_CheckedChanged);
            // 
            // drTabControlClassUpdateInformation
            // 
            this.drTabControlClassUpdateInformation.Controls.Add(this.tabPageGeneralUpdateInformation);
            this.drTabControlClassUpdateInformation.Controls.Add(this.tabPageExtendedUpdateOptions);
            this.drTabControlClassUpdateInformation.Cursor = Cursors.Hand;
            this.drTabControlClassUpdateInformation.HotTrack = true;
            this.drTabControlClassUpdateInformation.Location = new Point(12, 38);
            this.drTabControlClassUpdateInformation.Name = "drTabControlClassUpdateInformation";
            this.drTabControlClassUpdateInformation.SelectedIndex = 0;
            this.drTabControlClassUpdateInformation.ShowToolTips = true;
            this.drTabControlClassUpdateInformation.Size = new Size(474, 212);
            this.drTabControlClassUpdateInformation.TabIndex = 12;
            this.drTabControlClassUpdateInformation.TagEx = null;
            // 
            // tabPageGeneralUpdateInformation
            // 
            this.tabPageGeneralUpdateInformation.BackColor = Color.Transparent;
            this.tabPageGeneralUpdateInformation.Controls.Add(this.drGroupBoxClassLocalAndRemoteVersionInformation);
            this.tabPageGeneralUpdateInformation.Location = new Point(4, 22);
            this.tabPageGeneralUpdateInformation.Name = "tabPageGeneralUpdateInformation";
            this.tabPageGeneralUpdateInformation.Padding = new Padding(3);
            this.tabPageGeneralUpdateInformation.Size = new Size(466, 186);
            this.tabPageGeneralUpdateInformation.TabIndex = 0;
            this.tabPageGeneralUpdateInformation.TagEx = null;
            this.tabPageGeneralUpdateInformation.Text = "General Update Information";
            this.tabPageGeneralUpdateInformation.UseVisualStyleBackColor = true;
            // 
            // tabPageExtendedUpdateOptions
            // 
            this.tabPageExtendedUpdateOptions.BackColor = SystemColors.Control;
            this.tabPageExtendedUpdateOptions.Controls.Add(this.drGroupBoxClassConnectionCheckResult);
            this.tabPageExtendedUpdateOptions.Controls.Add(this.drButtonClassCheckServerAvailability);
            this.tabPageExtendedUpdateOptions.Controls.Add(this.drComboBoxClassAvailableUpdateServers);
            this.tabPageExtendedUpdateOptions.Controls.Add(this.drLabelClassAvailableUpdateServers);
            this.tabPageExtendedUpdateOptions.Location = new Point(4, 22);
            this.tabPageExtendedUpdateOptions.Name = "tabPageExtendedUpdateOptions";
            this.tabPageExtendedUpdateOptions.Padding = new Padding(3);
            this.tabPageExtendedUpdateOptions.Size = new Size(466, 186);
            this.tabPageExtendedUpdateOptions.TabIndex = 1;
            this.tabPageExtendedUpdateOptions.TagEx = null;
            this.tabPageExtendedUpdateOptions.Text = "Extended Update Options";
            // 
            // drGroupBoxClassConnectionCheckResult
            // 
            this.drGroupBoxClassConnectionCheckResult.Controls.Add(this.drRichTextBoxExClassPingResult);
            this.drGroupBoxClassConnectionCheckResult.Location = new Point(9, 55);
            this.drGroupBoxClassConnectionCheckResult.Name = "drGroupBoxClassConnectionCheckResult";
            this.drGroupBoxClassConnectionCheckResult.Size = new Size(451, 125);
            this.drGroupBoxClassConnectionCheckResult.TabIndex = 3;
            this.drGroupBoxClassConnectionCheckResult.TabStop = false;
            this.drGroupBoxClassConnectionCheckResult.TagEx = null;
            this.drGroupBoxClassConnectionCheckResult.Text = "Connection Check Result:";
            // 
            // drRichTextBoxExClassPingResult
            // 
            this.drRichTextBoxExClassPingResult.AutoWordSelection = true;
            this.drRichTextBoxExClassPingResult.BackColor = Color.Silver;
            this.drRichTextBoxExClassPingResult.Dock = DockStyle.Fill;
            this.drRichTextBoxExClassPingResult.ForeColor = Color.Black;
            this.drRichTextBoxExClassPingResult.HideClearTextMenuItem = false;
            this.drRichTextBoxExClassPingResult.HideSelection = false;
            this.drRichTextBoxExClassPingResult.Location = new Point(3, 16);
            this.drRichTextBoxExClassPingResult.Name = "drRichTextBoxExClassPingResult";
            this.drRichTextBoxExClassPingResult.ReadOnly = true;
            this.drRichTextBoxExClassPingResult.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
            this.drRichTextBoxExClassPingResult.ShowSelectionMargin = true;
            this.drRichTextBoxExClassPingResult.Size = new Size(445, 106);
            this.drRichTextBoxExClassPingResult.TabIndex = 0;
            this.drRichTextBoxExClassPingResult.TagEx = null;
            this.drRichTextBoxExClassPingResult.Text = "";
            // 
            // drButtonClassCheckServerAvailability
            // 
            this.drButtonClassCheckServerAvailability.Location = new Point(337, 25);
            this.drButtonClassCheckServerAvailability.Name = "drButtonClassCheckServerAvailability";
            this.drButtonClassCheckServerAvailability.Size = new Size(123, 27);
            this.drButtonClassCheckServerAvailability.TabIndex = 2;
            this.drButtonClassCheckServerAvailability.TagEx = null;
            this.drButtonClassCheckServerAvailability.Text = "Check Selected";
            this.drButtonClassCheckServerAvailability.UseVisualStyleBackColor = true;
            this.drButtonClassCheckServerAvailability.Click += new EventHandler(this.drButtonClassCheckServerAvailability_Click);
            // 
            // drComboBoxClassAvailableUpdateServers
            // 
            this.drComboBoxClassAvailableUpdateServers.DropDownStyle = ComboBoxStyle.DropDownList;
            this.drComboBoxClassAvailableUpdateServers.ForeColor = Color.FromArgb(0, 0, 192);
            this.drComboBoxClassAvailableUpdateServers.FormattingEnabled = true;
            this.drComboBoxClassAvailableUpdateServers.Location = new Point(9, 28);
            this.drComboBoxClassAvailableUpdateServers.Name = "drComboBoxClassAvailableUpdateServers";
            this.drComboBoxClassAvailableUpdateServers.Size = new Size(318, 21);
            this.drComboBoxClassAvailableUpdateServers.TabIndex = 1;
            this.drComboBoxClassAvailableUpdateServers.TagEx = null;
            this.drComboBoxClassAvailableUpdateServers.SelectedIndexChanged += new EventHandler(this.drComboBoxClassAvailableUpdateServers_SelectedIndexChanged);
            // 
            // drLabelClassAvailableUpdateServers
            // 
            this.drLabelClassAvailableUpdateServers.AutoSize = true;
            this.drLabelClassAvailableUpdateServers.Location = new Point(6, 12);
            this.drLabelClassAvailableUpdateServers.Name = "drLabelClassAvailableUpdateServers";
            this.drLabelClassAvailableUpdateServers.Size = new Size(130, 13);
            this.drLabelClassAvailableUpdateServers.TabIndex = 0;
            this.drLabelClassAvailableUpdateServers.TagEx = null;
            this.drLabelClassAvailableUpdateServers.Text = "Available Update Servers:";
            // 
            // drLabelClassTransferSpeedKBs
            // 
            this.drLabelClassTransferSpeedKBs.AutoSize = true;
            this.drLabelClassTransferSpeedKBs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassTransferSpeedKBs.Location = new Point(9, 260);
            this.drLabelClassTransferSpeedKBs.Name = "drLabelClassTransferSpeedKBs";
            this.drLabelClassTransferSpeedKBs.Size = new Size(142, 13);
            this.drLabelClassTransferSpeedKBs.TabIndex = 13;
            this.drLabelClassTransferSpeedKBs.TagEx = null;
            this.drLabelClassTransferSpeedKBs.Text = "Transfer Speed (KB/s): ";
            // 
            // drLabelClassTransferSpeedKBsInfo
            // 
            this.drLabelClassTransferSpeedKBsInfo.AutoSize = true;
            this.drLabelClassTransferSpeedKBsInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drLabelClassTransferSpeedKBsInfo.ForeColor = Color.Green;
            this.drLabelClassTransferSpeedKBsInfo.Location = new Point(146, 260);
            this.drLabelClassTransferSpeedKBsInfo.Name = "drLabelClassTransferSpeedKBsInfo";
            this.drLabelClassTransferSpeedKBsInfo.Size = new Size(11, 13);
            this.drLabelClassTransferSpeedKBsInfo.TabIndex = 14;
            this.drLabelClassTransferSpeedKBsInfo.TagEx = null;
            this.drLabelClassTransferSpeedKBsInfo.Text = "-";
            // 
            // drCheckBoxClassBackupOldDRFiles
            // 
            this.drCheckBoxClassBackupOldDRFiles.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.drCheckBoxClassBackupOldDRFiles.AutoSize = true;
            this.drCheckBoxClassBackupOldDRFiles.Checked = true;
            this.drCheckBoxClassBackupOldDRFiles.CheckState = CheckState.Checked;
            this.drCheckBoxClassBackupOldDRFiles.Cursor = Cursors.Hand;
            this.drCheckBoxClassBackupOldDRFiles.Location = new Point(12, 286);
            this.drCheckBoxClassBackupOldDRFiles.Name = "drCheckBoxClassBackupOldDRFiles";
            this.drCheckBoxClassBackupOldDRFiles.Size = new Size(159, 17);
            this.drCheckBoxClassBackupOldDRFiles.TabIndex = 15;
            this.drCheckBoxClassBackupOldDRFiles.TagEx = null;
            this.drCheckBoxClassBackupOldDRFiles.Text = "Backup old Application Files";
            this.drCheckBoxClassBackupOldDRFiles.UseVisualStyleBackColor = true;
            this.drCheckBoxClassBackupOldDRFiles.CheckedChanged += new EventHandler(this.drCheckBoxClassBackupOldDRFiles_CheckedChanged);
            // 
            // drLabelClassBackupLocation
            // 
            this.drLabelClassBackupLocation.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.drLabelClassBackupLocation.AutoSize = true;
            this.drLabelClassBackupLocation.Location = new Point(27, 310);
            this.drLabelClassBackupLocation.Name = "drLabelClassBackupLocation";
            this.drLabelClassBackupLocation.Size = new Size(91, 13);
            this.drLabelClassBackupLocation.TabIndex = 16;
            this.drLabelClassBackupLocation.TagEx = null;
            this.drLabelClassBackupLocation.Text = "Backup Location:";
            // 
            // drTextBoxClassBackupFolderLocation
            // 
            this.drTextBoxClassBackupFolderLocation.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.drTextBoxClassBackupFolderLocation.BorderStyle = BorderStyle.FixedSingle;
            this.drTextBoxClassBackupFolderLocation.EmptyTextMessage = null;
            this.drTextBoxClassBackupFolderLocation.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.drTextBoxClassBackupFolderLocation.Location = new Point(124, 306);
            this.drTextBoxClassBackupFolderLocation.Name = "drTextBoxClassBackupFolderLocation";
            this.drTextBoxClassBackupFolderLocation.ReadOnly = true;
            this.drTextBoxClassBackupFolderLocation.Size = new Size(322, 20);
            this.drTextBoxClassBackupFolderLocation.TabIndex = 17;
            this.drTextBoxClassBackupFolderLocation.TagEx = null;
            this.drTextBoxClassBackupFolderLocation.TextChanged += new EventHandler(this.drTextBoxClassBackupFolderLocation_TextChanged);
            // 
            // drButtonClassSelectBackupLocation
            // 
            this.drButtonClassSelectBackupLocation.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.drButtonClassSelectBackupLocation.Cursor = Cursors.Hand;
            this.drButtonClassSelectBackupLocation.Location = new Point(452, 305);
            this.drButtonClassSelectBackupLocation.Name = "drButtonClassSelectBackupLocation";
            this.drButtonClassSelectBackupLocation.Size = new Size(34, 23);
            this.drButtonClassSelectBackupLocation.TabIndex = 18;
            this.drButtonClassSelectBackupLocation.TagEx = null;
            this.drButtonClassSelectBackupLocation.Text = "...";
            this.drButtonClassSelectBackupLocation.UseVisualStyleBackColor = true;
            this.drButtonClassSelectBackupLocation.Click += new EventHandler(this.drButtonClassSelectBackupLocation_Click);
            // 
            // DRApplicationUpdateForm
            // 
            this.AcceptButton = this.drButtonClassCheck;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.drButtonClassExit;
            this.ClientSize = new Size(606, 522);
            this.Controls.Add(this.drButtonClassSelectBackupLocation);
            this.Controls.Add(this.drTextBoxClassBackupFolderLocation);
            this.Controls.Add(this.drLabelClassBackupLocation);
            this.Controls.Add(this.drCheckBoxClassBackupOldDRFiles);
            this.Controls.Add(this.drLabelClassTransferSpeedKBsInfo);
            this.Controls.Add(this.drLabelClassTransferSpeedKBs);
            this.Controls.Add(this.drTabControlClassUpdateInformation);
            this.Controls.Add(this.drCheckBoxClassForceUpdate);
            this.Controls.Add(this.drCheckBoxClassUpdateWithSymbols);
            this.Controls.Add(this.drButtonClassCheck);
            this.Controls.Add(this.drButtonClassUpdate);
            this.Controls.Add(this.drButtonClassExit);
            this.Controls.Add(this.drButtonClassAbort);
            this.Controls.Add(this.drGroupBoxClassUpdateInformation);
            this.Controls.Add(this.drGroupBoxClassUpdateProgress);
            this.Controls.Add(this.drLabelClassApplicationUpdateInfo);
            this.Controls.Add(this.drPictureBoxClassUpdateIcon);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRApplicationUpdateForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "-";
            this.TopMost = true;
            this.Load += new EventHandler(this.DRApplicationUpdateForm_Load);
            this.VisibleChanged += new EventHandler(this.DRApplicationUpdateForm_VisibleChanged);
            this.FormClosing += new FormClosingEventHandler(this.DRApplicationUpdateForm_FormClosing);
            this.drGroupBoxClassUpdateInformation.ResumeLayout(false);
            this.drGroupBoxClassUpdateInformation.PerformLayout();
            this.drGroupBoxClassUpdateProgress.ResumeLayout(false);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.ResumeLayout(false);
            this.drGroupBoxClassLocalAndRemoteVersionInformation.PerformLayout();
            ((ISupportInitialize)(this.drPictureBoxClassUpdateIcon)).EndInit();
            this.drTabControlClassUpdateInformation.ResumeLayout(false);
            this.tabPageGeneralUpdateInformation.ResumeLayout(false);
            this.tabPageExtendedUpdateOptions.ResumeLayout(false);
            this.tabPageExtendedUpdateOptions.PerformLayout();
            this.drGroupBoxClassConnectionCheckResult.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
