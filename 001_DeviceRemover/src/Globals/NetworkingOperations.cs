using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using Microsoft.VisualBasic.FileIO;	// Required for some operations
using static DeviceRemover.Globals.DRDataStructures; // all available data structures

namespace DeviceRemover.Globals
{
    /// <summary>
    /// This class contains various methods that perform networking related operations.
    /// </summary>
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// This class contains methods that perform file and data network operations.
        /// </summary>
        public sealed class NetworkingOperations
        {

            #region Asynchronous variant

            #region CheckLinkExistance

            /// <summary>
            /// Verifies if a link exists on the target server.
            /// </summary>
            /// <param name="targetUri">The target link.</param>
            /// <returns>True if the link exists, false otherwise</returns>
            public static TriStateResult CheckUrlExists(String targetUri)
            {
                try
                {
                    Uri uriTarget = new Uri(targetUri);
                    return CheckUrlExists(uriTarget);
                }
                catch (Exception)
                {
                    return TriStateResult.False;
                }
            }

            /// <summary>
            /// Verifies if a link exists on the target server.
            /// </summary>
            /// <param name="targetUri">The target link.</param>
            /// <returns>True if the link exists, false otherwise</returns>
            public static TriStateResult CheckUrlExists(Uri targetUri)
            {
                try
                {
                    HttpWebRequest webTargetRequest = WebRequest.Create(targetUri) as HttpWebRequest;
                    webTargetRequest.Method = "HEAD"; // specifies to download only header information

                    HttpWebResponse webTargetResponse = (webTargetRequest.GetResponse()) as HttpWebResponse;
                    int serverAnswer = Convert.ToInt32(webTargetResponse.StatusCode);
                    webTargetResponse.Close();

                    if (serverAnswer >= 100 && serverAnswer < 400)
                        return TriStateResult.True;
                    else if (serverAnswer >= 500 && serverAnswer <= 510)
                        return TriStateResult.False;
                    else
                        return TriStateResult.False;
                }
                catch (WebException webException)
                {
                    if (webException.Response != null)
                        webException.Response.Close();
                    return TriStateResult.False;
                }
                catch
                {
                    return TriStateResult.False;
                }
            }
            #endregion
            #region Transfer files [with download progress]
            #region Variant A: Downloads one single file with indication [Gui-optimized version]

            /// <summary>
            /// Downloads one file and displays a progress dialog during the download operation.
            /// </summary>
            /// <param name="owner">The parent dialog that owns the download progress dialog.</param>
            /// <param name="downloadDescription">A description what files shall be downloaded.</param>
            /// <param name="internetDownloadPackage">The download package to download.</param>
            /// <param name="downloadFinishedDelegate">A delegate to a method that receives the download success</param>
            public static void DownloadFileWithDownloadProgress(Control owner, String downloadDescription, InternetDownloadPackage internetDownloadPackage, Action<Boolean> downloadFinishedDelegate)
            {
                try
                {
                    if (internetDownloadPackage == null)
                        throw new Exception("The parameter named \"internetDownloadPackage\" cant be null.");

                    List<InternetDownloadPackage> downloadItems = new List<InternetDownloadPackage>();

                    downloadItems.Add(internetDownloadPackage);
                    DownloadFileWithDownloadProgress(owner, downloadDescription, downloadItems, downloadFinishedDelegate);
                }
                catch (Exception ex)
                {
                    if (downloadFinishedDelegate != null && owner != null)
                        owner.Invoke(downloadFinishedDelegate, false);

                    DeviceRemover.Classes.DRMessageBoxClass.Show(owner, "Failed to start the download. Reason: " + ex.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - File download ...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            #endregion
            #region Variant B: Downloads multiple files with indication [Gui-optimized version]

            /// <summary>
            /// Downloads a list of files and displays a progress dialog during the download operation.
            /// </summary>
            /// <param name="owner">The parent dialog that owns the download progress dialog.</param>
            /// <param name="downloadsDescription">A description what files shall be downloaded.</param>
            /// <param name="internetDownloadPackages">A list of download packages that represent download jobs.</param>
            /// <param name="downloadsFinishedDelegate">A delegate to a method that receives the download success</param>
            public static void DownloadFileWithDownloadProgress(Control owner, String downloadsDescription, List<InternetDownloadPackage> internetDownloadPackages, Action<Boolean> downloadsFinishedDelegate)
            {
                DRProgressStatusMessagesForm progressMessagesForm = null;

                try
                {
                    if (owner == null)
                        throw new Exception("The \"owner\" parameter must be a valid object.");
                    if (String.IsNullOrEmpty(downloadsDescription))
                        throw new Exception("The \"downloadsDescription\" must be a valid string.");
                    if (internetDownloadPackages == null || internetDownloadPackages.Count == 0)
                        throw new Exception("The parameter \"internetDownloadPackages\" must be valid and contain at least one valid download package.");

                    progressMessagesForm = new DRProgressStatusMessagesForm();
                    Object[] dynamicParameter = new Object[] { owner, progressMessagesForm, internetDownloadPackages, downloadsFinishedDelegate };

                    #region Setup progress messages form

                    progressMessagesForm.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - File download ...";
                    progressMessagesForm.OperationType = "Downloading files";
                    progressMessagesForm.OperationDescription = downloadsDescription;
                    progressMessagesForm.LockControls(true);
                    progressMessagesForm.Show(owner);
                    progressMessagesForm.BringToFront();
                    progressMessagesForm.ReportOperationStatus(DRDataStructures.OperationProgressStatus.OperationPending);
                    #endregion
                    #region Write initial messages

                    progressMessagesForm.WriteMessageLine("Initializing file download ...");
                    progressMessagesForm.WriteMessageLine("Total downloads in queue: " + internetDownloadPackages.Count.ToString());

                    #endregion
                    #region Spawn download thread

                    Thread downloadFileWithDownloadProgress = new Thread(new ParameterizedThreadStart(DownloadFileWithDownloadProgressThread));
                    downloadFileWithDownloadProgress.Name = "DownloadFileWithDownloadProgressThread";
                    downloadFileWithDownloadProgress.Start(dynamicParameter);

                    #endregion
                }
                catch (Exception ex)
                {
                    if (progressMessagesForm != null)
                        progressMessagesForm.ReportOperationStatus(DRDataStructures.OperationProgressStatus.OperationFailed);
                    if (downloadsFinishedDelegate != null && owner != null)
                        owner.Invoke(downloadsFinishedDelegate, false);

                    DeviceRemover.Classes.DRMessageBoxClass.Show(owner, "Failed to start the downloads. Reason: " + ex.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - File download ...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            #endregion

            // The DownloadFileWithDownloadProgress thread
            private static void DownloadFileWithDownloadProgressThread(object parameters)
            {
                Object[] args = parameters as Object[];

                Control owner = args[0] as Control;
                DRProgressStatusMessagesForm progressStatusMessages = args[1] as DRProgressStatusMessagesForm;
                List<InternetDownloadPackage> downloadQueue = args[2] as List<InternetDownloadPackage>;
                Action<Boolean> downloadsFinishedDelegate = args[3] as Action<Boolean>;

                EventWaitHandle threadSignal = new EventWaitHandle(false, EventResetMode.ManualReset, "DownloadQueueLockEventWaitHandle");
                DRWebClientClass wc = new DRWebClientClass();
                DownloadProgressChangedEventHandler opc = null;
                AsyncCompletedEventHandler oc = null;
                Boolean downloadFailed = false;

                #region Setup WebClient Parameters

                wc.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                wc.ProgressMessagesForm = progressStatusMessages;
                wc.SynchronizationObject = threadSignal;

                #endregion
                #region Setup Net.DownloadProgressChangedEventHandler

                opc = (sender, e) =>
                {
                    try
                    {
                        DRProgressStatusMessagesForm pmf = (sender as DRWebClientClass).ProgressMessagesForm;

                        pmf.WriteMessageNoDate(".");
                        Application.DoEvents();
                    }
                    catch
                    {
                    }
                };

                #endregion

                #region Setup System.ComponentModel.AsyncCompletedEventHandler

                oc = (sender, e) =>
                {
                    try
                    {
                        if (e.Error != null)
                            downloadFailed = true;

                        DRWebClientClass currentWebClient = sender as DRWebClientClass;
                        DRProgressStatusMessagesForm pmf = currentWebClient.ProgressMessagesForm;

                        pmf.WriteMessageLineNoDate("");

                        if (e.Error == null)
                            pmf.WriteMessageLine("The file download from \"" + currentWebClient.Uri.OriginalString + "\" has been completed successfully.");
                        else
                            pmf.WriteMessageLine("The file download from \"" + currentWebClient.Uri.OriginalString + "\" has failed. Reason: " + e.Error.Message);

                        if (currentWebClient.HttpWebResponseInternal != null)
                        {
                            pmf.WriteMessageLine("Total bytes received: " + currentWebClient.TotalBytesDownloaded.ToString());
                            pmf.WriteMessageLine("Transfer status: " + currentWebClient.HttpWebResponseInternal.StatusCode.ToString());
                        }

                        pmf.ReportOperationStatus(DRDataStructures.OperationProgressStatus.OperationInProgress);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        (sender as DRWebClientClass).SynchronizationObject.Set();
                    }
                };

                #endregion
                #region Install event handlers

                wc.DownloadProgressChanged += opc;
                wc.DownloadFileCompleted += oc;

                #endregion

                using (ApplicationShutdownLock applicationShutdownLock = new ApplicationShutdownLock(ApplicationShutdownLockReason.ThreadStillRunning, "File download still running"))
                {
                    try
                    {
                        #region Download all files step by step (download queue approach)

                        // Indicates display to show download operation in progress (like an animated icon, etc)
                        progressStatusMessages.ReportOperationStatus(DRDataStructures.OperationProgressStatus.OperationInProgress);

                        // Run the download loop
                        for (int n = 0; n < downloadQueue.Count; n++)
                        {
                            // Set credentials (if needed, uses system credentials if none are set manually)
                            if (!String.IsNullOrEmpty(downloadQueue[n].UserName) || !String.IsNullOrEmpty(downloadQueue[n].UserPassword))
                                wc.Credentials = new NetworkCredential(downloadQueue[n].UserName, downloadQueue[n].UserPassword);

                            // Write headline for each file download process
                            progressStatusMessages.WriteMessageLine("Starting download from: " + DRStaticMethods.NetworkingOperations.GetLinkHostName(downloadQueue[n].FromAddress));
                            progressStatusMessages.WriteMessageLine("Transfer encoding: " + wc.Encoding.EncodingName);
                            progressStatusMessages.WriteMessageLine("Transfer encoding [IANA]: " + wc.Encoding.WebName);
                            progressStatusMessages.WriteMessageLine("Cache policy: " + wc.CachePolicy.Level.ToString());
                            progressStatusMessages.WriteMessage("Starting file download from \"" + downloadQueue[n].FromAddress + "\" to " + DRStaticMethods.FileSystemOperations.QuoteSpacedPathIfNeeded(downloadQueue[n].ToDestination) + " ...");
                            
                            // Delete existing file
                            if (downloadQueue[n].OverwriteExistingFile && DRStaticMethods.FileSystemOperations.FileSystemObjectExists(downloadQueue[n].ToDestination))
                            {
                                try
                                {
                                    progressStatusMessages.WriteMessage("Deleting previous existing file ...");
                                    System.IO.File.Delete(downloadQueue[n].ToDestination);
                                    progressStatusMessages.WriteMessage("Deleting previous existing file ... success.");
                                }
                                catch(Exception ex)
                                {
                                    progressStatusMessages.WriteMessage("Deleting previous existing file ... failed. Reason: " + ex.Message);
                                }
                            }
                            
                            // Start download
                            threadSignal.Reset();
                            wc.DownloadFileAsync(new Uri(downloadQueue[n].FromAddress), downloadQueue[n].ToDestination);

                            // Wait for download to be ready and hear to the eventwaitconnectionhandle
                            threadSignal.WaitOne();

                            Application.DoEvents();
                        }

                        if (downloadFailed)
                            throw new Exception("One or more file downloads have failed.");

                        // Write the completion message (if no exception has been thrown)
                        progressStatusMessages.WriteMessageLine("All downloads have been finished successfully.");
                        progressStatusMessages.ReportOperationStatus(DRDataStructures.OperationProgressStatus.OperationSuccessfullyFinished);

                        if (downloadsFinishedDelegate != null)
                            owner.Invoke(downloadsFinishedDelegate, true);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        progressStatusMessages.WriteMessageLine("File(s) download failed. Reason: " + ex.Message);
                        progressStatusMessages.ReportOperationStatus(DRDataStructures.OperationProgressStatus.OperationFailed);

                        if (downloadsFinishedDelegate != null)
                            owner.Invoke(downloadsFinishedDelegate, false);
                    }
                    finally
                    {
                        if (wc != null)
                        {
                            if (opc != null)
                                wc.DownloadProgressChanged -= opc;
                            if (oc != null)
                                wc.DownloadFileCompleted -= oc;
                            if (wc.SynchronizationObject != null && wc.SynchronizationObject is IDisposable)
                                (wc.SynchronizationObject as IDisposable).Dispose();

                            wc.Dispose();
                        }

                        progressStatusMessages.LockControls(false);
                    }
                }
            }
            #endregion
            #endregion
            #region Miscellaneous Networking and Interface Helpers

            /// <summary>
            /// Returns the host name part of a specified http:// link
            /// </summary>
            /// <param name="internetLink">The internet link of which to return the host name part of</param>
            /// <returns>The host name as a String</returns>
            public static String GetLinkHostName(String internetLink)
            {
                try
                {
                    Uri hostUri = new Uri(internetLink);
                    return hostUri.GetLeftPart(UriPartial.Authority);
                }
                catch (Exception ex)
                {
                    return "Failed to get hostname. Reason: " + ex.Message;
                }
            }
            #endregion
            #region Old sync variant

            #region Transfer files [withdownload progress]
            #region Downloads one file and displays a progress dialog during the download operation

            /// <summary>
            /// Downloads one file and displays a progress dialog during the download operation.
            /// </summary>
            /// <param name="fromAddress">The URL to download the file from.</param>
            /// <param name="toDestination">The full path to the file to be downloaded.</param>
            /// <param name="userName">The username to access the resources</param>
            /// <param name="userPassword">The password to access the resources</param>
            /// <param name="showDownloadUI">UI displaying operation progress</param>
            /// <param name="overwriteExistingFile">Allow overwriting existing files</param>
            /// <param name="showDownloadSuccessDialog">Show a dialog (true) displaying that the download succeeded.</param>
            public static void DownloadFileWithCredentials(String fromAddress, String toDestination, String userName, String userPassword, Boolean showDownloadUI, Boolean overwriteExistingFile, Boolean showDownloadSuccessDialog)
            {
                try
                {
                    Microsoft.VisualBasic.Devices.Computer myComputer = new Microsoft.VisualBasic.Devices.Computer();

                    myComputer.Network.DownloadFile(fromAddress, toDestination, userName, userPassword, showDownloadUI, 100000, overwriteExistingFile, UICancelOption.ThrowException);

                    if (showDownloadSuccessDialog)
                        DeviceRemover.Classes.DRMessageBoxClass.Show("The download from:\n\n\"" + fromAddress + "\"\n\nto:\n\n\"" + toDestination + "\"\n\nhas been finished successfully.", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    DeviceRemover.Classes.DRMessageBoxClass.Show("Could not download the file:\n\n\"" + fromAddress + "\"\n\nto:\n\n\"" + toDestination + "\"\n\nReason:\n\n" + ex.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            #endregion
            #region Variant A: Downloads one file and displays a progress dialog during the download operation

            /// <summary>
            /// Downloads one file and displays a progress dialog during the download operation.
            /// </summary>
            /// <param name="fromAddress">The URL to download the file from.</param>
            /// <param name="toDestination">The full path to the file to be downloaded</param>
            /// <param name="showDownloadUI">UI displaying operation progress</param>
            /// <param name="overwriteExistingFile">Allow overwriting existing files</param>
            /// <param name="showDownloadSuccessDialog">Show a dialog (true) displaying that the download succeeded.</param>
            public static void DownloadFileNoCredentials(String fromAddress, String toDestination, Boolean showDownloadUI, Boolean overwriteExistingFile, Boolean showDownloadSuccessDialog)
            {
                try
                {
                    DownloadFileWithCredentials(fromAddress, toDestination, String.Empty, String.Empty, showDownloadUI, overwriteExistingFile, showDownloadSuccessDialog);
                }
                catch (Exception ex)
                {
                    DeviceRemover.Classes.DRMessageBoxClass.Show("Could not download the file:\n\n\"" + fromAddress + "\"\n\nto:\n\n\"" + toDestination + "\"\n\nReason:\n\n" + ex.Message, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }
            #endregion
            #endregion

            #region IsComputerNameOrIPLocalIdentifierSync

            /// <summary>
            /// Verifies if a specified computername or IP reflects the local machine or not
            /// </summary>
            /// <param name="computerIdentifier">The name or IP of the computer to be verified</param>
            /// <returns>A tristate variable holding the operation result</returns>
            public static TriStateResult IsComputerNameOrIPLocalIdentifierSync(String computerIdentifier)
            {
                try
                {
                    IPAddress[] hostIps = Dns.GetHostAddresses(computerIdentifier);
                    NetworkInterface[] localInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                    foreach (NetworkInterface ifaceCheck in localInterfaces)
                    {
                        foreach (UnicastIPAddressInformation addresses in ifaceCheck.GetIPProperties().UnicastAddresses)
                        {
                            foreach (IPAddress hostIp in hostIps)
                            {
                                if (addresses.Address.Equals(hostIp))
                                    return TriStateResult.True;

                                // Only a thread with a message loop pumps: under Mono a worker's DoEvents can take the event
                                // that the user interface thread waits for while it scrolls a window, which then waits for ever.
                                if (Application.MessageLoop) Application.DoEvents();
                            }

                            if (Application.MessageLoop) Application.DoEvents();
                        }

                        if (Application.MessageLoop) Application.DoEvents();
                    }

                    return TriStateResult.False;
                }
                catch
                {
                    return TriStateResult.Unknown;
                }
            }
            #endregion
            #region IsRemotePortAvailableSync (automatic precise address family determination version)

            /// <summary>
            /// This function allows to detect if a remote network system is available/has a port available/listening.
            /// </summary>
            /// <param name="remoteSystem">The remote system to check for availability. This can be an IP v4/v6 address or a computer's name.</param>
            /// <param name="portNumber">The remote system's port to check for being available.</param>
            /// <param name="protocolType">The protocol type to use.</param>
            /// <param name="connectionError">This will be assigned an exception instnace when the connection attempt fails.</param>
            /// <returns>If the attempt was successfull and a connection could be established, then the result will be true. False if the connection attempt was as expected refused due to no answer being available. Unknown if the verification attempt failed
            /// and no conclusion can be drawn with this result.</returns>
            public static TriStateResult IsRemotePortAvailableSync(String remoteSystem, Int32 portNumber, ProtocolType protocolType, ref Exception connectionError)
            {
                AddressFamily af = GetAddressFamilyTypeFromAddressString(remoteSystem);
                SocketType so;

                // Determine socket type from PortNr
                if (protocolType == ProtocolType.Tcp)
                    so = SocketType.Stream;
                else if (protocolType == ProtocolType.Udp)
                    so = SocketType.Dgram;
                else
                    so = SocketType.Unknown;

                // Determine address family to use
                if (af == AddressFamily.InterNetwork)
                    return IsRemotePortAvailableSync(remoteSystem, portNumber, AddressFamily.InterNetwork, protocolType, so, 1000, ref connectionError);
                else if (af == AddressFamily.InterNetworkV6)
                    return IsRemotePortAvailableSync(remoteSystem, portNumber, AddressFamily.InterNetworkV6, protocolType, so, 1000, ref connectionError);
                else
                    return IsRemotePortAvailableSync(remoteSystem, portNumber, AddressFamily.InterNetwork, ProtocolType.Tcp, SocketType.Stream, 1000, ref connectionError);
            }

            #endregion
            #region IsRemotePortAvailableSync (internal heavy-lifting)

            /// <summary>
            /// This function allows to detect if a remote network system is available/has a port available/listening.
            /// </summary>
            /// <param name="remoteSystem">The remote system to check for availability. This can be an IP v4/v6 address or a computer's name.</param>
            /// <param name="portNumber">The remote system's port to check for being available.</param>
            /// <param name="connectionTimeOut">Wait the specified time for a connection to go through.</param>
            /// <param name="addressFamily">The address family to use.</param>
            /// <param name="protocolType">The protocol type to use.</param>
            /// <param name="socketType">The type of socket to use.</param>
            /// <param name="connectionError">This will be assigned an exception instnace when the connection attempt fails.</param>
            /// <returns>If the attempt was successfull and a connection could be established, then the result will be true. False if the connection attempt was as expected refused due to no answer being available. Unknown if the verification attempt failed
            /// and no conclusion can be drawn with this result.</returns>
            public static TriStateResult IsRemotePortAvailableSync(String remoteSystem, Int32 portNumber, AddressFamily addressFamily, ProtocolType protocolType, SocketType socketType, Int32 connectionTimeOut, ref Exception connectionError)
            {
                Socket testSocket = null;

                try
                {
                    // Create socket
                    testSocket = new Socket(addressFamily, socketType, protocolType);

                    // Socket configuration
                    testSocket.Blocking = true;
                    testSocket.ReceiveTimeout = connectionTimeOut;
                    testSocket.SendTimeout = testSocket.ReceiveTimeout;

                    // Do connect and verify if the connection was established
                    testSocket.Connect(remoteSystem, portNumber);

                    // Return true if connection could be created successfully, false otherwise
                    return testSocket.Connected ? TriStateResult.True : TriStateResult.False;
                }
                catch (Exception ex)
                {
                    connectionError = ex;
                    return TriStateResult.Unknown;
                }
                finally
                {
                    if (testSocket != null && testSocket.Connected)
                    {
                        try
                        {
                            testSocket.Disconnect(false);
                            testSocket.Shutdown(SocketShutdown.Both);
                            testSocket.Close();
                            testSocket = null;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            #endregion
            #region GetAddressFamilyTypeFromAddressString + IsNetworkIdentifierHostName

            /// <summary>
            /// Parses a string containing an ipv4 or ipv6 address trying to figure out what type of identifier has been provided.
            /// </summary>
            /// <param name="networkIdentifier">The ip v4/v6 address in string format (for example: 10.0.0.1 or fe80::b091:268f:bafe:b5be%8).</param>
            /// <returns>Returns the detected AddressFamily within the string or AddressFamily.Unknown if the induced identifier can't be held.</returns>
            public static AddressFamily GetAddressFamilyTypeFromAddressString(String networkIdentifier)
            {
                try
                {
                    IPAddress ipAddress;

                    // Parse the address identifier and return the inferred address family
                    if (IPAddress.TryParse(networkIdentifier, out ipAddress))
                        return ipAddress.AddressFamily;
                    else
                        return AddressFamily.Unknown;
                }
                catch
                {
                    return AddressFamily.Unknown;
                }
            }

            /// <summary>
            /// Verifies if the induced address identifier is a DNS resolvable address like www.microsoft.com, or if it is an IP v4 or IP v6 address.
            /// </summary>
            /// <param name="networkIdentifier">The address identifier to check on.</param>
            /// <returns>Returns true if the induced address identifier is a name, or else returns false.</returns>
            public static Boolean IsNetworkIdentifierHostName(String networkIdentifier)
            {
                if (DRStaticMethods.NetworkingOperations.GetAddressFamilyTypeFromAddressString(networkIdentifier) == System.Net.Sockets.AddressFamily.Unknown)
                    return true;
                else
                    return false;
            }

            #endregion
            #region IsNetworkConnectionAvailable

            /// <summary>
            /// This method allows to detect if a network connection is available, and which type of network connection is available.
            /// </summary>
            /// <returns>Returns a value of type InternetConnectionStates indicating the network availability. Returns InternetConnectionState.InternetConnectionStateUnknown if the operation has failed.</returns>
            public static DRWin32API.InternetConnectionStates IsNetworkConnectionAvailable()
            {
                DRWin32API.InternetConnectionStates availabilityState = DRWin32API.InternetConnectionStates.InternetConnectionStateUnknown;

                try
                {
                    return DRWin32API.WindowsInternetAPI.InternetGetConnectedState(out availabilityState, 0) ? availabilityState : DRWin32API.InternetConnectionStates.InternetConnectionNoConnection;
                }
                catch
                {
                    return availabilityState;
                }
            }
            #endregion
            #region GetComputerNetworkJoinType

            /// <summary>
            /// Gets the network domain type a computer belongs to (Workgroup, Domain)
            /// </summary>
            /// <param name="machineName">The machine's name to get the information of (null for local machine)</param>
            /// <returns>The join type</returns>
            public static DRWin32API.NetJoinStatus GetComputerNetworkJoinType(String machineName)
            {
                IntPtr domainNameBuffer = IntPtr.Zero;
                DRWin32API.NetJoinStatus domainJoinType;

                try
                {
                    if (DRWin32API.NetworkManagementAPI.NetGetJoinInformation(machineName, out domainNameBuffer, out domainJoinType) != DRWin32API.NetAPI_StatusCodes.NERR_Success)
                        return DRWin32API.NetJoinStatus.NetSetupUnknownStatus;

                    return domainJoinType;
                }
                catch
                {
                    return DRWin32API.NetJoinStatus.NetSetupUnknownStatus;
                }
                finally
                {
                    if (domainNameBuffer != IntPtr.Zero)
                        DRWin32API.NetworkManagementAPI.NetApiBufferFree(domainNameBuffer);
                }
            }
            #endregion
            #endregion
        }
    }
}
