/*
 * Runs the application's update and startup stages. An update check reads a version number from a
 * remote XML file and offers the update dialog on the main form's thread. Committing an update
 * hands the files to an extracted helper process, waits for it and then closes the main form. On
 * startup, LoadAndInitializeDeviceRemoverLibraries extracts native binaries from gzip-compressed
 * embedded resources and loads them, then runs PreloadDeviceRemoverUsedLibraries,
 * PreloadDeviceRemoverUsedControlsAndClasses, PreloadDeviceRemoverCoreFunctionality and
 * PreLinkApplicationPInvokeLayerClasses in that order, reporting progress between them. Shared
 * state lives in DRStaticData: configuration, the main and splash forms, processor bitness and the
 * dictionary of preloaded library handles. Most stages log or swallow their own exceptions so
 * startup goes on, while LoadAndInitializeDeviceIdFilesInternal_ThrowsException and
 * UnpackExternalApplicationAndSystemBinaries_ThrowsException let errors reach their caller.
 */
#region Using Directives

using DeviceRemover.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Management;
using System.Media;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using DeviceRemover.Classes;
using DeviceRemover.Properties;

#endregion

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        #region Device Remover Operations Sub-Class
        public sealed partial class DeviceRemoverOperations
        {
            /// <summary>
            /// Downloads the update XML, takes the value attribute of its first "version" element
            /// and compares it with the assembly version. The object parameter fits
            /// ParameterizedThreadStart, and all dialog work is marshalled to the main form with
            /// Invoke, so the method can run off the UI thread.
            /// </summary>
            private static void CheckForNewDeviceRemoverVersionThread(object parameters)
            {
                // Every failure (network error, bad HTTP status, missing element, malformed
                // version text) ends in the catch below and is only written as a debug warning, so
                // the user sees nothing when the check fails.
                try
                {
                    string updateCheckVersionInformationDialogMessage = string.Empty;
                    string updateFileAddress = DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.SelectedApplicationUpdateServerFullXMLUpdateFileAddress;
                    string webContent = string.Empty;
                    // WebRequest.Create picks the request type from the URI scheme; an address
                    // that is not HTTP or HTTPS makes the cast throw InvalidCastException, which
                    // the catch logs.
                    var updateCheckWebUpdateRequest = (HttpWebRequest)WebRequest.Create(updateFileAddress);

                    // Setup GET method for HTTP request,
                    // use the configured proxy if enabled
                    // and finally fetch the response.
                    updateCheckWebUpdateRequest.Method = "GET";

                    // When the flag is off, the request keeps the default proxy that WebRequest
                    // assigns, which follows the system settings.
                    if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.UseProxyServerForInternetConnection)
                    {
                        var webProxy = new WebProxy(DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ProxyServerIPOrDNSAddress,
                            DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.ProxyServerConnectionPort);
                        updateCheckWebUpdateRequest.Proxy = webProxy;

                        // Host and port are read back from the proxy's Uri, so the log shows what
                        // the request will actually use.
                        DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Using Proxy Configuration for Internet Access and Update Checking:" + "\n" + "Server: " + webProxy.Address.Host + "\n" + "Port: " + webProxy.Address.Port);
                    }
                    else
                        DRStaticMethods.DebuggingOperations.OutputDebugStringDebug("Accessing Internet for Update Checking with System Defaults ...");

                    // GetResponse blocks this thread until the server answers; an error status
                    // such as 404 throws WebException instead of returning a response.
                    WebResponse updateCheckWebResponse = updateCheckWebUpdateRequest.GetResponse();
                    using (var webResponseStreamReader = new StreamReader(updateCheckWebResponse.GetResponseStream()))
                        webContent = webResponseStreamReader.ReadToEnd();
                    // Object initializers assign in the order written, so XmlResolver is already
                    // null when InnerXml parses the text and no external DTD or entity is fetched.
                    var versionXML = new XmlDocument {XmlResolver = null, InnerXml = webContent};

                    var webVersion = new Version(versionXML.GetElementsByTagName("version")[0].Attributes["value"].Value);
                    var currentApplicationVersion = new Version(DRStaticData.DeviceRemoverInformation.AssemblyVersionString);

                    updateCheckVersionInformationDialogMessage += "Local Version: " + currentApplicationVersion + "\r\n";
                    updateCheckVersionInformationDialogMessage += "Remote Version: " + webVersion + "\r\n";

                    // Equal versions end the method silently. Invoke runs the delegate
                    // synchronously on the main form's UI thread, so this thread waits until the
                    // user answers the box.
                    if (webVersion != currentApplicationVersion)
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Invoke((MethodInvoker)delegate
                    {
                        DialogResult startUpdateOrIgnore;
                        // A higher remote version gets the information prompt. Any other
                        // difference means the remote version is lower and gets the warning
                        // prompt. Both prompts default to No (Button2).
                        if (webVersion > currentApplicationVersion)
                            startUpdateOrIgnore = DRMessageBoxClass.Show(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm,
                                "A new Device Remover Version is available online:\n\n" + updateCheckVersionInformationDialogMessage +
                                "\nDo you want to Update to the new Version now?\n\nPlease visit\n\n\"" +
                                Resources.DeviceRemoverProjectURLString +
                                "\"\n\nfor manually downloading the new Version.\n\nPress \"Yes\" to show the Update Dialog\n" +
                                "Press \"No\" to skip the Update Process",
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Text + @" - New Version available ...",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                        else
                            startUpdateOrIgnore = DRMessageBoxClass.Show(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm,
                                "A older Device Remover Version is available online:\n\n" + updateCheckVersionInformationDialogMessage +
                                "\r\nIt is NOT RECOMMENED to downgrade to a older version if your version is up to date and working without any problems compared to the older version. You should only downgrade if the older version was working and this one doesnt work as well as the older did. Do you want to downgrade to the old Version now?\n\nPlease visit\n\n\"" +
                                Resources.DeviceRemoverProjectURLString +
                                "\"\n\nfor manually downloading the older Version.\n\nPress \"Yes\" to show the Update Dialog\n" +
                                "Press \"No\" to skip the Update Process",
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Text + @" - Older Version available ...",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                        // Only Yes does anything; No returns without further action.
                        switch (startUpdateOrIgnore)
                        {
                            case DialogResult.Yes:
                                // PerformClick raises the menu item's Click event, so the update
                                // dialog opens through the same handler as a manual click on that
                                // item.
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.checkForUpdatesToolStripMenuItem.PerformClick();
                                break;
                        }
                    });
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning(exceptionInfo.ToString());
                }
            }

            /// <summary>
            /// Extracts the post-update helper into the temp data folder and starts it. Its
            /// arguments are, in this order: this process id, the temp file, the destination file
            /// and the current command-line parameters. It then waits on a named event, marks the
            /// shutdown as an update shutdown and closes the main form. The form is closed only
            /// after the wait returns.
            /// </summary>
            public static void CommitApplicationUpdatePostProcesses(int processID, string tempFileName,
                                                                    string destinationFileName)
            {
                // A failure in extraction or process start shows the standard error dialog, and
                // the application keeps running because the close comes after these steps.
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog(
                        "Terminating Application and Starting Post Update Process Procedures ...");

                    // Extract Post Update Task binary
                    string postUpdateTaskBinaryFilePath = Path.Combine(
                            DRStaticData.DeviceRemoverConfiguration.ApplicationTempDataFolder,
                            "DeviceRemoverPostUpdateTasks.exe");
                    // The helper is written out from its gzip resource right before it is started,
                    // so it does not need to exist in the temp folder beforehand.
                    ExtractCompressedApplicationByteResource_ThrowsException(postUpdateTaskBinaryFilePath,
                        Resources.DeviceRemoverPostUpdateTasks_exe_gz, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
                    // The using block disposes only this side's Process object after the wait;
                    // disposing does not end the helper process.
                    using (Process driverAndDevicePostUpdateTasksProcess = Process.Start(postUpdateTaskBinaryFilePath,
                    processID.ToString() + @" " + FileSystemOperations.QuoteSpacedPathIfNeeded(tempFileName) + @" "
                    + FileSystemOperations.QuoteSpacedPathIfNeeded(destinationFileName) + @" " +
                    DRStaticData.DeviceRemoverProcess.ProcessCommandLineParameters))
                    {
                        // Wait for the Driver and Device Process to be signaled
                        // that this application has terminated
                        var syncObjMutex = new EventWaitHandle(false,
                                                                              EventResetMode.ManualReset,
                                                                              "8671BCF9-E3EA-423f-81D1-E435884006BB");

                        // Wait for Driver and Device Post-Update Process to terminate
                        syncObjMutex.WaitOne();
                        // The named manual-reset event is opened if it already exists, otherwise
                        // created unsignaled. WaitOne has no timeout, so the UI thread stays
                        // blocked until the process using the same name sets the event. Close then
                        // releases this handle.
                        syncObjMutex.Close();
                    }

                    // Set before Close so the flag is already true while the form's closing code
                    // runs.
                    DRStaticData.DeviceRemoverEnvironment.AppIsShuttingDownForUpdate = true;
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Close();
                }
                catch (Exception exceptionInfo)
                {
                    ShowStandardErrorDialog(exceptionInfo, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }

            /// <summary>
            /// Sends WM_POWERBROADCAST with wParam 11 and lParam zero to the main form's own
            /// window. SendMessage is synchronous, so the form's window procedure has handled the
            /// message when the call returns.
            /// </summary>
            public static void RequestSystemPowerStatusByWMBroadcast()
            {
                try
                {
                    // HandleRef keeps the form reachable for the garbage collector during the
                    // native call; reading Handle creates the window handle if it does not exist
                    // yet. Any exception is written to the message log only.
                    var MainFormHandleRef = new HandleRef(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Handle);
                    DRWin32API.User32API.SendMessage(MainFormHandleRef, (uint) DRWin32API.WindowsMessages.WM_POWERBROADCAST, new IntPtr(11), IntPtr.Zero);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Request for WM_POWERBROADCAST failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// Returns the lowercased full path of each module in the collection. A module whose
            /// FileName throws is left out, each ProcessModule is disposed after it is read, and
            /// null is returned if the enumeration itself fails. With a null result, the Contains
            /// call in PreloadDeviceRemoverUsedLibraries throws and ends that method in its catch.
            /// </summary>
            private static List<string> GetProcessModuleCollectionModuleFileNames(ProcessModuleCollection processModules)
            {
                try
                {
                    var processModuleList = new List<string>();

                    foreach (ProcessModule processModule in processModules)
                    {
                        try
                        {
                            // Lowercasing lets PreloadDeviceRemoverUsedLibraries compare paths
                            // case-insensitively: "C:\Windows\System32\KERNEL32.DLL" is stored as
                            // "c:\windows\system32\kernel32.dll" and matched against the lowered
                            // configured path.
                            processModuleList.Add(processModule.FileName.ToLowerInvariant());
                        }
                        catch(Exception)
                        {}
                        processModule.Dispose();
                        // Pumping the message queue after each module keeps the windows repainting
                        // and responsive while a long module list is walked.
                        Application.DoEvents();
                    }
                    return processModuleList;
                }
                catch(Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Picks the nested types of DRWin32API that are sealed classes carrying
            /// SuppressUnmanagedCodeSecurityAttribute and calls Marshal.Prelink on each of their
            /// P/Invoke methods, so DLL loading and entry-point lookup happen now instead of on
            /// each method's first call.
            /// </summary>
            public static void PreLinkApplicationPInvokeLayerClasses()
            {
                try
                {
                    // GetNestedTypes without binding flags returns only public nested types, so
                    // non-public P/Invoke classes are not pre-linked.
                    Type[] deviceRemoverWin32APIPInvokeTypeCollection = typeof (DRWin32API).GetNestedTypes();

                    foreach (Type pInvokeClass in deviceRemoverWin32APIPInvokeTypeCollection)
                    {
                        // IsDefined with inherit false checks the attribute on the class itself,
                        // not on its base classes.
                        if(pInvokeClass.IsClass && pInvokeClass.IsSealed &&
                           pInvokeClass.IsDefined(typeof(SuppressUnmanagedCodeSecurityAttribute), false))
                        {
                            ConsoleWriteLine("Pre-Linking: " + pInvokeClass.Name + " ...");
                            try
                            {
                                // GetMethods returns public methods, including those inherited
                                // from object; the PinvokeImpl test below passes over every method
                                // that is not an extern import.
                                MethodInfo[] methodCollection = pInvokeClass.GetMethods();

                                foreach (MethodInfo method in methodCollection)
                                {
                                    try
                                    {
                                        // PinvokeImpl is set on extern methods declared with
                                        // DllImport. The per-method catch means a missing DLL or
                                        // entry point for one method does not stop the rest of the
                                        // class.
                                        if ((method.Attributes & MethodAttributes.PinvokeImpl) == MethodAttributes.PinvokeImpl)
                                            Marshal.Prelink(method);
                                    }
                                    catch(Exception)
                                    {}
                                    Application.DoEvents();
                                }
                                ConsoleWriteLine("Pre-Linking: " + pInvokeClass.Name + " ... finished.");
                            }
                            catch
                            {
                                // Reached only when GetMethods or the logging throws, since each
                                // Prelink failure is already caught per method.
                                ConsoleWrite("Pre-Linking: " + pInvokeClass.Name + " ... failed.");
                            }
                        }
                        Application.DoEvents();
                    }
                }
                catch (Exception exceptionInfo)
                {
                    ConsoleWriteLine("Pre-Linking Application PInvoke Layer failed. Reason: " + exceptionInfo.Message);
                }
            }

            /// <summary>
            /// Walks the process and service lists once at startup: it asks for this process's own
            /// command line, refreshes every process, then refreshes every service and every driver
            /// controller before disposing them. All exceptions are swallowed, so a failure here
            /// has no effect on the caller.
            /// </summary>
            public static void PreloadDeviceRemoverCoreFunctionality()
            {
                try
                {
                    // Preload the process info cache with all the runtime process info
                    DRStaticMethods.ProcessOperations.GetProcessCommandLine(DRStaticData.DeviceRemoverProcess.ProcessId);
                    // Process.GetProcesses is a snapshot; any exception from Refresh on a single
                    // process is ignored, and the loop moves on to the next one.
                    Process[] allSystemProcessArray = Process.GetProcesses();
                    foreach(Process process in allSystemProcessArray)
                    {
                        try
                        {
                            process.Refresh();
                        }
                        catch(Exception)
                        {}
                        Application.DoEvents();
                    }
                    // GetServices returns Win32 services and GetDevices returns kernel and
                    // file-system driver services, so the two arrays together cover both kinds.
                    ServiceController[] allSystemServiceArray = ServiceController.GetServices();
                    ServiceController[] allSystemDeviceArray = ServiceController.GetDevices();

                    foreach(ServiceController service in allSystemServiceArray)
                    {
                        try
                        {
                            service.Refresh();
                        }
                        catch(Exception)
                        {}
                    }
                    foreach(ServiceController driver in allSystemDeviceArray)
                    {
                        try
                        {
                            driver.Refresh();
                        }
                        catch(Exception)
                        {}
                    }

                    // Both arrays are disposed through ServiceOperations only after both refresh
                    // loops are done.
                    DRStaticMethods.ServiceOperations.DisposeServiceControllerCollection(allSystemServiceArray);
                    DRStaticMethods.ServiceOperations.DisposeServiceControllerCollection(allSystemDeviceArray);
                }
                catch(Exception)
                {}
            }

            /// <summary>
            /// Creates and disposes one instance of each class in the executing assembly, except
            /// the three forms below, then forces a full collection with pending finalizers in the
            /// finally block. Activator.CreateInstance(Type) needs a public parameterless
            /// constructor, so abstract, static and constructor-less classes throw and are skipped
            /// quietly.
            /// </summary>
            public static void PreloadDeviceRemoverUsedControlsAndClasses()
            {
                try
                {
                    Assembly deviceRemoverAssembly = Assembly.GetExecutingAssembly();
                    Type[] deviceRemoverAssemblyTypes = deviceRemoverAssembly.GetTypes();

                    foreach(Type assemblyType in deviceRemoverAssemblyTypes)
                    {
                        // These three forms are never instantiated here, so no extra main, splash
                        // or command shell form is created.
                        if (assemblyType.IsClass && assemblyType != typeof(DRMainForm) && assemblyType != typeof(DRSplashForm) &&
                            assemblyType != typeof(DRCommandShellForm))
                        {
                            object typeInstance = null;
                            try
                            {
                                // A throwing constructor surfaces as TargetInvocationException
                                // and, like every other creation failure, is swallowed by the
                                // empty catch.
                                typeInstance = Activator.CreateInstance(assemblyType);
                                // For a type that does not implement IDisposable, the as-cast
                                // gives null and the Dispose call throws NullReferenceException
                                // into the empty catch, so only disposable instances are actually
                                // disposed.
                                try
                                {
                                    (typeInstance as IDisposable).Dispose();
                                }
                                catch
                                {}
                                // Dropping the reference leaves the instance unreachable, so the
                                // forced collection in the outer finally can reclaim it.
                                typeInstance = null;
                            }
                            catch
                            {}
                            finally
                            {
                                try
                                {
                                    typeInstance = null;
                                }
                                catch(Exception)
                                {}
                            }
                        }
                        // Pumps messages after each type so the splash form keeps updating during
                        // the loop.
                        Application.DoEvents();
                    }
                }
                catch(Exception)
                {}
                finally
                {
                    // Preload a full GC with pending finalizers
                    DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
                }
            }

            /// <summary>
            /// Reads the registry value DeviceRemoverUsedLibraries as a semicolon-separated list of
            /// DLL paths. Each path that exists and is not yet a module of this process is passed
            /// to LoadLibrarySafe, and each new non-zero handle is recorded with its path in
            /// ApplicationPreloadedPELibraries. All errors are only logged as debug warnings.
            /// </summary>
            public static void PreloadDeviceRemoverUsedLibraries()
            {
                try
                {
                    // The dictionary is replaced before the skip check, so it exists and is empty
                    // after this method even when preloading is skipped.
                    DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries = new Dictionary<IntPtr, string>();
                    // Skip the preloading if the Application Shell Command /SKIPDLLPRELOADING was initially set
                    if(DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SKIPDLLPRELOADING"))
                    {
                        // Contains is a substring test on the command line text, so the switch is
                        // found anywhere in it. Progress stays at 60 when preloading is skipped.
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.DRStartupSplashForm.ReportProgress("Library Preloading skipped by Command Line ...", 60);
                        return;
                    }

                    // The module snapshot is taken once before the loop. A path listed twice is
                    // therefore loaded twice, but the second LoadLibrary call returns the same
                    // handle and the ContainsKey check below keeps it from being added again.
                    List<string> currentProcessModuleCollection = GetProcessModuleCollectionModuleFileNames(Process.GetCurrentProcess().Modules);
                    // GetValue returns the empty-string default when the value is missing. For a
                    // non-string value such as a DWORD, the as-cast gives null and Trim throws,
                    // which ends in the catch.
                    var applicationUsedLibrariesString = DRStaticData.DeviceRemoverConfiguration.ApplicationUserRegistryKey.GetValue("DeviceRemoverUsedLibraries", string.Empty) as string;
                    if(applicationUsedLibrariesString.Trim().Length != 0)
                    {
                        // Preload all shared DLLs listed in the Application configuration if not loaded already
                        string[] applicationUsedLibrariesList = applicationUsedLibrariesString.Split(new[] {';'});
                        // Example: "C:\A\x.dll; C:\B\y.dll;" splits into "C:\A\x.dll", "
                        // C:\B\y.dll" and a trailing empty entry. Trimming restores the second
                        // path, and the empty entry still goes through the same checks.
                        foreach (string dllFilePath in applicationUsedLibrariesList)
                        {
                            string dllFilePathTrimmed = dllFilePath.Trim();
                            string dllFileNameOnly = Path.GetFileName(dllFilePathTrimmed);
                            IntPtr loadlibraryReturnValue = IntPtr.Zero;
                            // The lowercased trimmed path must equal a loaded module's lowercased
                            // full path exactly. A relative path or another spelling of an already
                            // loaded file does not match and is passed to LoadLibrarySafe; Windows
                            // then returns the handle of the loaded module.
                            if (currentProcessModuleCollection.Contains(dllFilePathTrimmed.ToLowerInvariant()) == false && DRStaticMethods.FileSystemOperations.FileSystemObjectExists(dllFilePathTrimmed))
                            {
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.DRStartupSplashForm.ReportProgress("Preloading Library: " + dllFileNameOnly, 60);
                                loadlibraryReturnValue = DRWin32API.Kernel32API.LoadLibrarySafe(dllFilePathTrimmed);
                                // Only non-zero handles are stored, and ContainsKey is checked
                                // first because Dictionary.Add throws on an existing key.
                                if(loadlibraryReturnValue != IntPtr.Zero)
                                    if(DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries.ContainsKey(loadlibraryReturnValue) == false)
                                        DRStaticData.DeviceRemoverProcess.ApplicationPreloadedPELibraries.Add(loadlibraryReturnValue, dllFilePathTrimmed);
                            }
                            Application.DoEvents();
                        }
                    }
                    else
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.DRStartupSplashForm.ReportProgress("No Preloading List for Libraries available ...", 60);
                }
                catch(Exception exceptionInfo)
                {
                    // Non Blocking - just report on Console Log
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not save List with loaded Libraries for Process Module. Reason: " + exceptionInfo.ToString());
                }
            }

            /// <summary>
            /// Runs the ID file extraction and reports progress 55 on success. Any exception is
            /// only logged, so missing PCI or USB ID files never stop startup, and the success
            /// progress is not reported in that case.
            /// </summary>
            public static void LoadAndInitializeDeviceIdFiles()
            {
                try
                {
                    LoadAndInitializeDeviceIdFilesInternal_ThrowsException();
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress("Loading PCI and USB ID files ... success.", 55);
                }
                catch(Exception exceptionInfo)
                {
                    // Non Blocking - just report on Console Log
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Could not load/initialize PCI and USB IDs file. Reason: " + exceptionInfo.ToString());
                }
            }

            /// <summary>
            /// Creates the databases folder, then extracts the PCI and the USB ID file from their
            /// gzip resources, each only when IsFileInDRSubDirectory reports it absent. A file
            /// already present is not rewritten here. Exceptions propagate to the caller.
            /// </summary>
            public static void LoadAndInitializeDeviceIdFilesInternal_ThrowsException()
            {
                // The folder must exist before either extraction writes into it.
                DRStaticMethods.FileSystemOperations.CreateDirectoryOnMissing(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder);

                //Extract IDs if not available (file and compression method need to be good)
                if(DRStaticMethods.FileSystemOperations.IsFileInDRSubDirectory(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder, Resources.pcidatabase_ids) == false)
                    ExtractCompressedApplicationByteResource_ThrowsException(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder, Resources.pcidatabase_ids), Resources.pcidatabase_ids_gz, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);

                if(DRStaticMethods.FileSystemOperations.IsFileInDRSubDirectory(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder, Resources.usbdatabase_ids) == false)
                    ExtractCompressedApplicationByteResource_ThrowsException(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationDatabasesFolder, Resources.usbdatabase_ids), Resources.usbdatabase_ids_gz, DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
            }

            /// <summary>
            /// Checks an existing binary either by trying to load it (ensureByLoadLibrary true) or
            /// by comparing its PE machine type with the running environment. On failure it logs a
            /// warning, shows it, and renames the file to a machine-type and timestamp suffixed
            /// name. Callers check for the file right after this call, so a renamed file takes
            /// their extraction path. Errors end in an error box and are not rethrown.
            /// </summary>
            public static void EnsureApplicationAndBinaryFileCompatibility(string fileName,
                                                                           bool ensureByLoadLibrary)
            {
                try
                {
                    bool pointerSizesMatch = false;
                    var dialogBox = new DRMessageBoxFormEx();
                    // Makes the dialog one and a half times its default height using integer
                    // division: 200 becomes 300, and 201 becomes 301.
                    dialogBox.Height += dialogBox.Height / 2;
                    string newFileName = string.Empty;
                    string fileIncompatibilityNotificationAndNewFilename = string.Empty;

                    // Built before the existence check. Example: "C:\DR\lib\devremlib.dll" becomes
                    // "C:\DR\lib\devremlib.dll.<machine type>_<date-time>", with the timestamp
                    // parts joined by underscores.
                    newFileName = fileName + "." +
                        DRStaticMethods.BinaryImageOperations.GetPEFileMachineType(fileName) + "_" +
                        DRStaticMethods.FileSystemOperations.GetCurrentDateTimeForFileSystemWithSeparator("_");

                    // Only the file name replaces the placeholder in the resource text; the full
                    // new path is appended after it.
                    fileIncompatibilityNotificationAndNewFilename = Resources.FileIncompatibilityAndReplaceString.Replace("%__FILE_NAME__%", Path.GetFileName(fileName)) +
                        "\n\nThe file will be renamed to:\n\n\"" + newFileName + "\"";

                    // A missing file skips every check and rename, and the caller goes on to
                    // extract it.
                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(fileName))
                    {
                        // Both results are negated, so the rename branch below runs when the
                        // library cannot be loaded or the machine type differs from the
                        // environment's.
                        if (ensureByLoadLibrary)
                            pointerSizesMatch = !DRStaticMethods.ProcessOperations.CanLibraryBeLoaded(fileName);
                        else
                            pointerSizesMatch = !DRStaticMethods.BinaryImageOperations.IsPEFileSameMachineTypeLikeDREnvironment(fileName);

                        if (pointerSizesMatch)
                        {
                            // The notice goes to the debug output first, then the warning box
                            // owned by the splash form is shown, and the file is moved only after
                            // that call returns.
                            DRStaticMethods.DebuggingOperations.OutputDebugStringNotification(fileIncompatibilityNotificationAndNewFilename);
                            // Display Warning
                            dialogBox.ShowMessageBox(fileIncompatibilityNotificationAndNewFilename, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Incompatible file usage attempt ...", MessageBoxButtons.OK, SystemIcons.Warning.ToBitmap(), DRWin32API.BeepType.Exclamation, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.SplashForm);
                            // Rename file
                            DRFileSystemOperationsClass.MoveFile(fileName, newFileName);
                        }
                    }
                }
                catch (Exception exceptionInfo)
                {
                    // Any exception in this method, including one from the move, ends in this box;
                    // the caller is not told and continues.
                    DRMessageBoxClass.Show("Error in file compatibility checking stage. Reason: " + exceptionInfo.Message,
                        DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Runs the compatibility check, which may rename an incompatible file away. If the
            /// file then exists, its version info is logged. Otherwise the 32-bit or 64-bit image
            /// is extracted by processor bitness, logged, and the success delegate is called with
            /// the path. The success delegate runs only after an extraction. On any error, the fail
            /// delegate receives the path and the exception, and the exception is rethrown.
            /// </summary>
            private static void UnpackExternalApplicationAndSystemBinaries_ThrowsException(string binaryFilePath,
                                                                                           string binaryFileDescription, byte[] binaryFile32BitImage, byte[] binaryFile64BitImage, Delegate
                                                                                               customActionToPerformOnSuccess, Delegate
                                                                                                                                  customActionToPerformOnFail)
            {
                try
                {
                    // Passing true makes the check try to load the binary instead of comparing
                    // machine types.
                    EnsureApplicationAndBinaryFileCompatibility(binaryFilePath, true);

                    if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(binaryFilePath))
                    {
                        FileVersionInfo binaryFileInformation = FileVersionInfo.GetVersionInfo(binaryFilePath);
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                            (binaryFileDescription + " is available." + "\r\n" +
                             "Binary Info:" + "\r\n" + binaryFileInformation);
                    }
                    else
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                            (binaryFileDescription + " is not available. Extracting from PE Image ...");

                        // Non-32-bit processors get the 64-bit image.
                        if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                            ExtractCompressedApplicationByteResource_ThrowsException(binaryFilePath, binaryFile32BitImage,
                                                                          DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
                        else
                            ExtractCompressedApplicationByteResource_ThrowsException(binaryFilePath, binaryFile64BitImage,
                                                                          DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
                        // GetVersionInfo throws FileNotFoundException if the extracted file is not
                        // there, which sends control to the catch below.
                        FileVersionInfo binaryFileInformation = FileVersionInfo.GetVersionInfo(binaryFilePath);

                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                            (binaryFileDescription + " is not available. Extracting from PE Image ... success.");
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                            (binaryFileDescription + " is available now." + "\r\n" +
                             "Binary Info:" + "\r\n" + binaryFileInformation);

                        // DynamicInvoke needs the argument count to match: the success delegate
                        // must take one parameter (the path) and the fail delegate two (path and
                        // exception), or TargetParameterCountException is thrown.
                        if (customActionToPerformOnSuccess != null)
                            customActionToPerformOnSuccess.DynamicInvoke(new object[] { binaryFilePath });
                    }
                }
                catch (Exception exceptionInfo)
                {
                    // Inform about error and call post-method-delegate, which executes user defined action.
                    if (customActionToPerformOnFail != null)
                        customActionToPerformOnFail.DynamicInvoke(new object[] { binaryFilePath, exceptionInfo });
                    throw exceptionInfo;
                }
            }

            /// <summary>
            /// Drives the library stage of startup. The first part extracts or refreshes
            /// devremlib.dll and loads it, loads imagehlp.dll, unpacks and loads dbghelp.dll and
            /// DIFxAPI.dll, unpacks dpinst.exe and logs the Java runtime library if present. The
            /// later part runs the four preload stages. An error in the first part is shown and
            /// skips the rest of that part, but the preload stages still run.
            /// </summary>
            public static void LoadAndInitializeDeviceRemoverLibraries()
            {
                try
                {
                    FileVersionInfo binaryFileInformation = null;

                    // Load Device Remover Helper Library
                    try
                    {
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                            ("Loading/Extracting Core Libraries ...", 60);

                        // libDir ends with a directory separator so that plain concatenation forms
                        // the library paths.
                        string libDir = DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder + Path.DirectorySeparatorChar;
                        string deviceRemoverInteropLibraryPath = libDir + @"devremlib.dll";

                        // The check comes before the existence test, so an incompatible
                        // devremlib.dll is renamed and then handled by the extraction branch
                        // below.
                        EnsureApplicationAndBinaryFileCompatibility(deviceRemoverInteropLibraryPath, true);

                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(deviceRemoverInteropLibraryPath))
                        {
                            DateTime deviceRemoverInteropLibraryPEFileDateTimeStamp;
                            DateTime builtInDeviceRemoverInteropLibraryPEFileDateTimeStamp;
                            // The PE header time stamp of the file on disk is compared with that
                            // of the embedded image. Example: disk stamp 1000 and embedded stamp
                            // 2000 trigger re-extraction; an equal or newer disk stamp keeps the
                            // disk file.
                            uint deviceRemoverInteropLibraryPEFileTcpTimeStamp = DRStaticMethods.BinaryImageOperations.GetPEFileDateTimeStampFromPEFile(deviceRemoverInteropLibraryPath,
                                                                                                                                   out deviceRemoverInteropLibraryPEFileDateTimeStamp);
                            byte[] deviceRemoverInteropLibraryPEByte = null;
                            // The matching embedded image is decompressed fully into memory only
                            // to read its header time stamp.
                            if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                                deviceRemoverInteropLibraryPEByte = GetDeCompressedResourceBytes(Resources.devremlib_dll_32_gz);
                            else
                                deviceRemoverInteropLibraryPEByte = GetDeCompressedResourceBytes(Resources.devremlib_dll_64_gz);

                            uint builtInDeviceRemoverInteropLibraryPEFileTcpTimeStamp = DRStaticMethods.BinaryImageOperations.GetPEFileDateTimeStampFromPEByteArray(deviceRemoverInteropLibraryPEByte,
                                                                                                                                        out builtInDeviceRemoverInteropLibraryPEFileDateTimeStamp);

                            binaryFileInformation = FileVersionInfo.GetVersionInfo(deviceRemoverInteropLibraryPath);

                            // Version throws when ProductVersion is null or not a plain dotted
                            // number, and that aborts this library section into the inner catch.
                            var deviceRemoverInteropLibraryPEFileVersion = new Version(binaryFileInformation.ProductVersion);

                            // Get the Build-In DevRem Library Version (The last one which was shipped with the application data files) ...
                            GetBuildInDevRemLibVersion();

                            // Only a strictly older disk time stamp replaces the file; the product
                            // version is used just for the log text.
                            if (deviceRemoverInteropLibraryPEFileTcpTimeStamp < builtInDeviceRemoverInteropLibraryPEFileTcpTimeStamp)
                            {
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                                    ("Your current Device Remover Helper Library (" + deviceRemoverInteropLibraryPEFileVersion + ") is outdated. Extracting new from PE Image ...");

                                if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                                    ExtractCompressedApplicationByteResource_ThrowsException(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder, "devremlib.dll"), Resources.devremlib_dll_32_gz,
                                                                  DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
                                else
                                    ExtractCompressedApplicationByteResource_ThrowsException(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder, "devremlib.dll"), Resources.devremlib_dll_64_gz,
                                                                  DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
                            }
                            // Read again so the log shows the version of whatever file is on disk
                            // now, replaced or not.
                            binaryFileInformation = FileVersionInfo.GetVersionInfo(deviceRemoverInteropLibraryPath);

                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                                ("Device Remover Helper Library is available. Version: " + binaryFileInformation.ProductVersion + "\r\n" +
                                 "Binary Info:" + "\r\n" + binaryFileInformation);
                        }
                        else
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                                ("Device Remover Helper Library is not available. Extracting from PE Image ...");

                            if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                                ExtractCompressedApplicationByteResource_ThrowsException(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder, "devremlib.dll"), Resources.devremlib_dll_32_gz,
                                                              DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
                            else
                                ExtractCompressedApplicationByteResource_ThrowsException(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationLibrariesFolder, "devremlib.dll"), Resources.devremlib_dll_64_gz,
                                                              DRCompressionClass.CompressionAlgorithm.GZIP_COMPRESSION, false, string.Empty);
                            binaryFileInformation = FileVersionInfo.GetVersionInfo(deviceRemoverInteropLibraryPath);

                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                                ("Device Remover Helper Library is not available. Extracting from PE Image ... success.");
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                                ("Device Remover Helper Library is available now. Version: " + binaryFileInformation.ProductVersion + "\r\n" +
                                 "Binary Info:" + "\r\n" + binaryFileInformation);
                        }
                        // Both branches end with devremlib.dll on disk, so it is loaded and
                        // recorded among the application's loaded libraries here.
                        DRStaticMethods.ProcessOperations.LoadLibraryAndAddToApplicationLoadedLibraries(deviceRemoverInteropLibraryPath);

                        // imagehlp.dll is loaded by bare name, so Windows' DLL search order
                        // decides which file is used; GetModuleFileName then reports that file's
                        // full path. A zero return means failure, and Win32Exception without
                        // arguments takes the last Win32 error for the message.
                        IntPtr imageHelpLibraryHandle = DRWin32API.Kernel32API.LoadLibrarySafe("imagehlp.dll");
                        if (imageHelpLibraryHandle == IntPtr.Zero)
                        {
                            DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Windows NT Image Helper Library is not available. Reason: " + new Win32Exception().Message);
                        }
                        else
                        {
                            var imageHelpLibPath = new StringBuilder(512);
                            if (DRWin32API.Kernel32API.GetModuleFileName(imageHelpLibraryHandle, imageHelpLibPath, (uint)imageHelpLibPath.Capacity) == 0)
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Windows NT Image Helper Library is not available. Reason: " + new Win32Exception().Message);
                            else
                            {
                                // The resolved full path is used both for the version log and for
                                // the recorded load, so the record names the actual file.
                                binaryFileInformation =
                                    FileVersionInfo.GetVersionInfo(imageHelpLibPath.ToString());
                                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                                    ("Windows NT Image Helper Library is available. Version: " + binaryFileInformation.ProductVersion + "\r\n" +
                                     "Binary Info:" + "\r\n" + binaryFileInformation);

                                // Load imagehlp.dll library into LoadApplicationLibraries
                                DRStaticMethods.ProcessOperations.LoadLibraryAndAddToApplicationLoadedLibraries
                                    (imageHelpLibPath.ToString());
                            }
                        }
                        // FreeLibrary drops only the reference taken by LoadLibrarySafe above;
                        // Windows keeps a module mapped while other loads of it remain.
                        if (imageHelpLibraryHandle != IntPtr.Zero)
                            DRWin32API.Kernel32API.FreeLibrary(imageHelpLibraryHandle);

                        // Load dbghelp.dll library into DeviceRemover Program Folder
                        UnpackExternalApplicationAndSystemBinaries_ThrowsException(libDir + @"dbghelp.dll", "Microsoft Windows Symbolic Debugger Engine", Resources.dbghelp_dll_32_gz, Resources.dbghelp_dll_64_gz,
                            null, null);
                        DRStaticMethods.ProcessOperations.LoadLibraryAndAddToApplicationLoadedLibraries(libDir + @"dbghelp.dll");

                        // Load dpinst.exe executable into DeviceRemover Program Folder - needed for online execution
                        UnpackExternalApplicationAndSystemBinaries_ThrowsException(Path.Combine(DRStaticData.DeviceRemoverConfiguration.ApplicationToolsFolder, @"dpinst.exe"), "Microsoft Windows Driver Package Installer", Resources.dpinst_exe_32_gz,
                            Resources.dpinst_exe_64_gz, null, null);

                        // Load DIFxAPI.dll library into DeviceRemover Program Folder - needed for offline installation
                        UnpackExternalApplicationAndSystemBinaries_ThrowsException(libDir + @"DIFxAPI.dll", "Microsoft Windows Driver Install Frameworks for API library module", Resources.DIFxAPI_dll_32_gz, Resources.DIFxAPI_dll_64_gz, null, null);
                        // DIFxAPI.dll is loaded only after its unpack call has returned without
                        // throwing.
                        DRStaticMethods.ProcessOperations.LoadLibraryAndAddToApplicationLoadedLibraries(libDir + @"DIFxAPI.dll");

                        // The Java runtime library is only inspected and logged, never loaded.
                        if (DRStaticMethods.FileSystemOperations.FileSystemObjectExists(DRStaticData.RuntimeEnvironmentInformation.JavaRuntimeLibrary))
                        {
                            binaryFileInformation = FileVersionInfo.GetVersionInfo(DRStaticData.RuntimeEnvironmentInformation.JavaRuntimeLibrary);
                            ConsoleWriteLine
                                ("Java Runtime Library is available: \r\n" +
                                 DRStaticMethods.RuntimeOperations.GetObjectProperties(binaryFileInformation, true, null) + "\r\n");
                        }
                    }
                    catch (Exception exceptionInfo)
                    {
                        // Shows the error and falls through, so the preload stages below still run
                        // after a failure in the core library section.
                        ShowStandardErrorDialog(exceptionInfo, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                    }
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                        ("Preloading Application used Dlls ...");

                    PreloadDeviceRemoverUsedLibraries();

                    // Both "finished" messages report 63, and every later stage reports 64, so the
                    // progress bar does not advance during the last three stages.
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                        ("Preloading Application used Dlls ... finished.", 63);
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                        ("Loading/Extracting Core Libraries ... finished.", 63);
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                        ("Preloading Device Remover User Interface Controls ...", 64);

                    // Creates instances of the assembly's classes, so it runs after the native
                    // libraries those classes may need have been loaded.
                    PreloadDeviceRemoverUsedControlsAndClasses();

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                        ("Preloading Device Remover User Interface Controls ... finished.", 64);
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                        ("Preloading Device Remover Core Functionality ...", 64);

                    // Swallows all its own errors, so a failure there never reaches this method.
                    PreloadDeviceRemoverCoreFunctionality();

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                        ("Preloading Device Remover Core Functionality ... finished.", 64);
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                        ("Pre-Linking Application PInvoke Layer ... ", 64);

                    // Runs last, after the libraries above are loaded, so Prelink can resolve
                    // their entry points.
                    PreLinkApplicationPInvokeLayerClasses();

                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress
                        ("Pre-Linking Application PInvoke Layer ... finished.", 64);
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog
                        ("Preloading Application used Dlls ... success");
                }
                catch (Exception exceptionInfo)
                {
                    // The four preload methods catch their exceptions internally, so what reaches
                    // here comes mainly from the logging and progress calls.
                    ShowStandardErrorDialog(exceptionInfo, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }
        }
        #endregion
    }
}
