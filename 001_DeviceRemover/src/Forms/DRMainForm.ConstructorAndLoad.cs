#region Using directives.

using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRDataStructures;
using DeviceRemover.Properties;

using Microsoft.VisualBasic;
using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;

#endregion

#region Define Global Application NameSpace Constant.

namespace DeviceRemover.Forms
{
    #region Default Class

    internal sealed partial class DRMainForm: DRBaseForm
    {

        #region Main Application Startup and Destruction code sections.

        #region Application Startup.

        #region Public Main Application Startup Procedure.

        #region Device Remover Main Form Constructor.

        public DRMainForm()
        {
            try
            {
                // The hook takes this.Handle, which creates the window handle before
                // InitializeComponent runs; it must be set first so dialogs raised during startup
                // (admin check, errors) are already caught and centred.
                SetApplicationHooks();

                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Main User Interface" + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Form Initialization ...");

                // Assign global error handler.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                // Assign this Form to a global reference for Application Access.
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm = this;

                // Show the Splashscreen when the application is only opened and not just tray icon mode
                DRStartupSplashForm = new DRSplashForm(this);
                // Subscribed before Show so a termination request raised by the splash during
                // startup is not lost.
                DRStartupSplashForm.RequestApplicationTermination += new DRSplashForm.RequestApplicationTerminationDelegate(DRSplashForm_RequestApplicationTermination);
                // Keeps the splash open until FinalizeStartupData sets this back to true and
                // closes it.
                DRStartupSplashForm.FormCanBeClosed = false;

                // Check if Command Line Parameters "/HIDESPLASHSCREEN" is set to disable displaying the Splash Screen Dialog on Startup ... 
                if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/HIDESPLASHSCREEN"))
                {
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Hiding Splash: /HIDESPLASHSCREEN");
                }
                else
                {
                    // In tray mode the splash is never shown, but it is still created so progress
                    // reports and FinalizeStartupData can use it.
                    if (!(DRStaticData.DeviceRemoverEnvironment.StartApplicationInTrayMode))
                    {
                        DRStartupSplashForm.Show();
                    } // if (!(DRStaticData.DeviceRemoverEnvironment.StartApplicationInTrayMode))...else...
                } // if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/HIDESPLASHSCREEN")...else..

                //
                // Clear OSD bar and display the Loading Icon and Message.
                //
                ReportDRApplicationLoadingAndInitializationProgress("User Context Security Check ...", 5);

                //
                // If Command Line Parameter "/OVERRIDEADMINCHECK" is given override the requirement of the User to be in the local Systems "ADMIN" Group ...
                //
                if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/OVERRIDEADMINCHECK"))
                {
                    // Logged only; the admin check is skipped entirely and later privileged calls
                    // run with whatever rights the user has.
                    WriteMessageLog("Overriding User Admin Requirement: /OVERRIDEADMINCHECK ...");
                }
                else
                {
                    // Passing true lets this check end the process, so nothing after it runs for a
                    // non-admin user unless /OVERRIDEADMINCHECK is given.
                    DRStaticMethods.SecurityOperations.IsUserInAdminGroupOptionalTerminateApplication(true);
                }

                //
                // Clear OSD bar and display the Loading Icon and Message.
                //
                ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Components ...", 10);

                // Make all UI Controls on the Main Form visible for referencing ...
                InitializeComponent();

                //
                // Set the WriteMessage RichTextBox as the default ConsoleWriteLine output handlers in the Application.
                //
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverControls.MainLogRichTextBox = drRichTextBoxExDRMessages;

                //
                // Clear OSD bar and display the Loading Icon and Message.
                //
                ReportDRApplicationLoadingAndInitializationProgress("Initializing Core Application Structures ...", 16);

                //
                // Initialize all application and user configuration global data structures and retrieve and store all
                // needed class window reference and other data once at application startup ...
                //
                InitializeApplicationLocalizedData();

                //
                // Refresh the custom OSD Information Display.
                //
                ReportDRApplicationLoadingAndInitializationProgress("Initializing Application Logfiles ...", 30);

                //
                // Load the Device Remover application Debug Log File ...
                //
                InitializeLogFileSystem();

                // From here on WriteMessageLog is used, because the log file system only exists
                // after InitializeLogFileSystem above.
                WriteMessageLog("Starting Application ..." + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - by " + DRStaticData.DeviceRemoverInformation.AssemblyCompany);
                WriteMessageLog("Application Binary MD5 Hash: " + DRStaticData.DeviceRemoverInformation.AssemblyMD5HashString);
                WriteMessageLog("Application Binary SHA1 Hash: " + DRStaticData.DeviceRemoverInformation.AssemblySHA1HashString);

                WriteMessageLog("Starting on Host \"" + DRStaticData.WindowsEnvironment.MachineName + "\" from User \"" + Environment.UserName + "\"");

                WriteMessageLog("Hardware System: " + DRStaticMethods.ProcessorInformation.GetCPUVendorNameString());
                WriteMessageLog("Operating System: " + Environment.OSVersion.VersionString + " " + DRStaticMethods.WindowsInformation.GetProductAndVersionString());
                WriteMessageLog("Installed WDF Version: " + DRStaticData.WindowsEnvironment.InstalledWDFVersion.ToString());

                WriteMessageLog("Operating System Architecture: " + DRStaticMethods.WindowsInformation.GetPlatformLengthString() + " System");
                WriteMessageLog("Operating System Product Type from System: " + DRStaticMethods.WindowsInformation.GetOSFullName());

                // Retrieve and display windows elevation flag options ... (only internal interface available not publicly API ...)
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    WriteMessageLog("Operating System Product Type: [" + DRStaticMethods.WindowsInformation.GetWindowsVistaSevenOrEightProductInfoString() + "]");

                    // NT 6.0 specific check ...
                    try
                    {
                        // Only queried on Vista and later; any failure, including a missing entry
                        // point, is swallowed by the empty catch below so startup goes on.
                        DRWin32API.WindowsElevationFlags windowsElevationFlags;
                        string windowsElevationInformation = string.Empty;

                        // A zero return is the success status; on any other value the flags are
                        // left unread and only the header line is logged.
                        uint retVal = (uint)DRWin32API.NativeInterfaceAPI.RtlQueryElevationFlags(out windowsElevationFlags);

                        if (retVal == (uint)DRWin32API.ApplicationNTStatus.STATUS_SUCCESS)
                        {
                            windowsElevationInformation += "\r\nElevation Enabled: " + DRStaticMethods.BinaryDataOperations.IsFlagSet(windowsElevationFlags, DRWin32API.WindowsElevationFlags.ElevationEnabled).ToString() + "\r\n";
                            windowsElevationInformation += "Virtualization Enabled: " + DRStaticMethods.BinaryDataOperations.IsFlagSet(windowsElevationFlags, DRWin32API.WindowsElevationFlags.VirtEnabled).ToString() + "\r\n";
                            windowsElevationInformation += "Installer Detection Enabled: " + DRStaticMethods.BinaryDataOperations.IsFlagSet(windowsElevationFlags, DRWin32API.WindowsElevationFlags.InstallerDetectEnabled).ToString() + "\r\n";
                        }

                        // Logged even when the query failed, in which case the information part is
                        // empty.
                        WriteMessageLog("Operating System Elevation Flags Information:\r\n" + windowsElevationInformation);
                    } // try
                    catch
                    {
                    } // catch ...
                } // if (OSVersion.IsWindowsVistaOrUpper)

                // Get the current Processors Speed loading the WMI Query object visually ...
                WriteMessageLog("Running on CPU Speed:\r\n" + DRStaticMethods.ProcessorInformation.GetCPUSpeedInformationString() + "\r\n");

                // Get the default Image Runtime version information ...
                WriteMessageLog("Executable default Image .NET Runtime: " + DRStaticData.DeviceRemoverInformation.AssemblyImageRuntimeVersion);

                // Get the actually loaded CLR Runtime version information ...
                WriteMessageLog("Executable loaded .NET Runtime: " + DRStaticData.RuntimeEnvironmentInformation.NETRuntimeVersion);

                WriteMessageLog("Initialize Startup Data ...");

                //
                // Clear OSD bar and display the Loading Icon and Message.
                //
                ReportDRApplicationLoadingAndInitializationProgress("Initalizing Application Startup Data ...", 40);

                //
                // Initialize the startup application core user interface core module ...
                //
                InitializeStartupData();

                //
                // Command Line parameter "/ENABLEPRIVDIALOG" ...
                // 
                if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/ENABLEPRIVDIALOG"))
                {
                    // Only forces the dialog on; without the switch the value from
                    // InitializeStartupData is kept.
                    DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.ShowPrivilegedOperationDialog = true;
                } // if (DRApplicationGlobalData.DeviceRemoverProcess.CommandLine.Contains("/ENABLEPRIVDIALOG"))...


                //
                // Clear OSD bar and display the Loading Icon and Message.
                //
                ReportDRApplicationLoadingAndInitializationProgress("Enabling Application Token Privileges ...", 97);

                //
                // Enable all possible Process Token Privileges for this application ...
                // 
                DRStaticMethods.DeviceRemoverOperations.EnableAllPossibleTokenPrivileges();

                //
                // Enable all possible IPC access for this application - under Windows Vista and up if no UAC prompt is desired ...
                //
                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    ReportDRApplicationLoadingAndInitializationProgress("Adjusting User Interface Privilege Isolation (UIPI) message filter ...", 98);

                    // Allows drag-and-drop and copy-data messages from lower integrity processes
                    // to reach this elevated window under UIPI.
                    DRStaticMethods.SecurityOperations.ChangeProcessWindowMessageFilter(DRWin32API.ChangeWindowMessageFilterFlags.MSGFLT_ADD, DRWin32API.WindowMessages.DROPFILES, DRWin32API.WindowMessages.COPYDATA, DRWin32API.WindowMessages.COPYGLOBALDATA);
                }

                // Build the File System cache needed for manipulation of Database Files ...
                DRStartupSplashForm.ExtraProgressImage = Resources.DRDatabase;
                DRStartupSplashForm.ExtraProgressMessage = "Generating File System Objects Cache ...";
                // Called through the global MainForm reference, which was set to this form at the
                // start of the constructor.
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 99);

                // Generate needed File System Objects Cache for fast Database Locating ...
                DRStaticMethods.DeviceRemoverOperations.GenerateKnownFileSystemObjectsCache();

                DRStartupSplashForm.ExtraProgressMessage = "Generating File System Objects Cache ... finished.";
                DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.ReportDRApplicationLoadingAndInitializationProgress(DRStartupSplashForm.ExtraProgressMessage, 99);

                // The tray icon is hidden before FinalizeStartupData closes and drops the splash.
                DRStartupSplashForm.HideTrayIconAndBaloon();

                DRStartupSplashForm.ExtraProgressImage = Resources.DRMainIcon;
                DRStartupSplashForm.ExtraProgressMessage = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " Core initalized successfully ...";

                //
                // Finalize all startup data and other ui and other stuff ...
                //
                FinalizeStartupData();
            } // try
            catch (Exception ex)
            {
                // Any startup exception is shown as a dialog and not rethrown, so the form may
                // still be created in a partly initialised state.
                DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
            } // catch ...
        }

        #endregion

        #endregion

        /// <summary>
        /// This method will remove application hooks and bindings etc. to simplify application shutdown ...
        /// </summary>
        private void RemoveApplicationHooks()
        {
            // Remove CBT Hook message ...
            if (MainWindowHook != null)
            {
                // Unsubscribe before removing the hook so no callback reaches this form while the
                // hook is being torn down.
                MainWindowHook.WindowCBTMessageArrived -= new DRWindowHelperClass.WindowCBTMessageArrivedDelegate(MainWindowHook_WindowCBTMessageArrived);
                this.MainWindowHook.RemoveWindowsCBTHook();
            } // if (MainWindowHook != null)...
        }

        /// <summary>
        /// This method will set all application hooks to ensure correct application core operation ...
        /// </summary>
        private void SetApplicationHooks()
        {
            MainWindowHook = new DRWindowHelperClass(this.Handle);
            MainWindowHook.WindowCBTMessageArrived += new DRWindowHelperClass.WindowCBTMessageArrivedDelegate(MainWindowHook_WindowCBTMessageArrived);
            MainWindowHook.SetWindowsCBTHook();
        }

        /// <summary>
        /// Runs for every CBT event on the hooked thread; only HCBT_ACTIVATE of the standard dialog
        /// class "#32770" is acted on, and no message is ever skipped.
        /// </summary>
        private void MainWindowHook_WindowCBTMessageArrived(DRWin32API.CBTHookCodes code, IntPtr wParam, IntPtr lParam, ref bool skipMessage)
        {
            if (code == DRWin32API.CBTHookCodes.HCBT_ACTIVATE)
            {
                // Check if the window that gets activated is a window class with a certain name, if so center it
                if (DRWin32API.User32API.GetClassName(wParam).Equals("#32770"))
                {
                    DRStaticMethods.ControlOperations.CenterWindowToScreenFromHandle(wParam);
                }
            }

            // Always lets the message through; setting this to true would block activation of
            // every window the hook sees.
            skipMessage = false;
        }

        private void FinalizeStartupData()
        {
            // For Splash Screen Behaviors and Command Line Parameter Options ...
            DRStartupSplashForm.FormCanBeClosed = true;
            // FormCanBeClosed must be true first, otherwise the splash refuses to close; the
            // reference is then dropped so later code cannot use it.
            DRStartupSplashForm.Close();
            DRStartupSplashForm = null;

            // Add the Device Ids from the LocalizedData Structure to Main DeviceID textbox so we have some useful autocomplete options again
            textBoxCommand.AutoCompleteCustomSource.AddRange(DRStaticData.DeviceRemoverEnvironment.CommandsAutoCompleteEntriesList.ToArray());
            // Both command boxes share one autocomplete source, so entries added to one appear in
            // the other.
            drToolStripTextBoxApplicationCommand.AutoCompleteCustomSource = textBoxCommand.AutoCompleteCustomSource;

            // Try to minimize our own Console window if embedded through a parent process ...
            IntPtr currentConsoleWindowHandle = DRWin32API.Kernel32API.GetConsoleWindow();

            // GetConsoleWindow returns zero when the process has no console, so the minimise is
            // skipped.
            if (currentConsoleWindowHandle != IntPtr.Zero)
            {
                DRWin32API.User32API.ShowWindowAsync(currentConsoleWindowHandle, DRWin32API.ShowWindowConstants.Minimize);
            } // if (currentConsoleWindowHandle != IntPtr.Zero)...

            // Check for /CHECKFORNEWAPPVERSION Commandline Switch and execute the update check without other startup tasks ...
            if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/CHECKFORNEWAPPVERSION"))
            {
                // With this switch the update check always runs, whatever the startup setting
                // says.
                DRStaticMethods.DeviceRemoverOperations.CheckForNewDeviceRemoverVersion();
            }
            else
            {
                // Check updates every program start if this is enabled permanentely ...
                if (DRStaticData.DeviceRemoverConfiguration.ApplicationConfigurationSettings.CheckForNewDeviceRemoverReleasesOnStartup)
                {
                    DRStaticMethods.DeviceRemoverOperations.CheckForNewDeviceRemoverVersion();
                } // if (DRMain.DeviceRemoverConfiguration.ApplicationConfigurationSettings.CheckForNewDeviceRemoverReleasesOnStartup)...
            } // if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/CHECKFORNEWAPPVERSION")...else..

            // Create a system restore point if the parameter "/CREATESYSTEMRESTOREPOINT" was passed in the command line ...
            if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/CREATESYSTEMRESTOREPOINT"))
            {
                // Windows "2000" (NT 5.0) does not expose an NT5 compatible API for restore point creation ... we can not flag creation "manual" ...

                if (DRStaticData.WindowsEnvironment.IsWindowsW2K)
                {
                    // On Windows 2000 no restore point is created; only a warning is shown and
                    // startup continues.
                    DRMessageBoxClass.Show("You started the Application with the \"/CREATESYSTEMRESTOREPOINT\" Startup Command Line Parameter on a Windows 2000 based System. The Creation of Windows System Restore Points is ony supported on Windows NT-Based Versions above Windows 2000. If you want to Backup your System, please use the Windows Backup Tool or " +
                                     "another reliable Windows Backup Software of your choice.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } // if (DRStaticData.WindowsEnvironment.IsWindowsW2K) ...
                else
                {
                    // Runs before plug-in listing and boot notifications, so the restore point is
                    // taken before any startup folder contents are executed.
                    DRStaticMethods.DeviceRemoverOperations.DeviceRemoverCommands.CreateSystemRestorePoint("Automatic Application Startup Restore Point Creation", false);
                } // else if ...
            } // if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/CREATESYSTEMRESTOREPOINT")...

            // Enlost all loaded Assemblies into Debug Console ...
            try
            {
                Assembly[] allAssemblies = AppDomain.CurrentDomain.GetAssemblies();

                string allAssembliesString = string.Empty;

                foreach (Assembly loadedAssembly in allAssemblies)
                {
                    // String concatenation in a loop; with many assemblies this grows
                    // quadratically but the count is small at startup.
                    allAssembliesString = allAssembliesString + "Assembly: " + loadedAssembly.FullName + "\r\n";

                    // Keep the user interface responsive while the main window is not yet shown ...
                    Application.DoEvents();
                } // foreach ...

                DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Application loaded Assemblies:\n\n" + allAssembliesString + "\r\n");
            } // try ...
            catch
            {
                // Do nothing ...
            } // catch ...

            // Enlist all loaded Plug-Ins into Debug Console ...
            try
            {
                // With no plug-ins loaded nothing is written, not even the header line.
                if (DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Count > 0)
                {
                    DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Application loaded Plug-Ins:");

                    foreach (KeyValuePair<string, DeviceRemoverPlugInObject> plugInPair in DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns)
                    {
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Plug-In Name: " + plugInPair.Value.DRPlugIn_PlugInName);
                        DRStaticMethods.DeviceRemoverOperations.ConsoleWriteLine("Plug-In Description: " + plugInPair.Value.DRPlugIn_PlugInDescription);

                        // Keep the user interface responsive while the main window is not yet shown ...
                        Application.DoEvents();
                    } // foreach ...
                } // if (DRStaticData.DeviceRemoverProcess.ApplicationLoadedPlugIns.Count > 0)...
            } // try ...
            catch
            {
                // Do nothing ...
            } // catch ...

            //
            // Optimize the applications memory layout as the application has completed its startup immediately after fully booting ...
            //
            DRStaticMethods.DebuggingOperations.OptimizeApplicationMemoryLayout();

            // Stop stopwatch and give out messages ...
            DRStaticData.DeviceRemoverDiagnostics.ApplicationStartupFinishTime = DateTime.Now;
            // StartTime, FinishTime and the stopwatch are logged separately; the stopwatch value
            // is the one used for the elapsed figures.
            DRStaticData.DeviceRemoverDiagnostics.StartupStopwatch.Stop();

            WriteMessageLog("Application Startup initiated at: " + DRStaticData.DeviceRemoverDiagnostics.ApplicationStartupStartTime.ToString("T"));
            WriteMessageLog("Application Startup finished at: " + DRStaticData.DeviceRemoverDiagnostics.ApplicationStartupFinishTime.ToString("T"));

            WriteMessageLog("Time elapsed for Application Startup: " + DRStaticMethods.GlobalizationOperations.ReturnTimeSpanTimeInformationNoTicks(DRStaticData.DeviceRemoverDiagnostics.StartupStopwatch.Elapsed));

            // Show expanded statistics on argument ...
            if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SHOWSTARTUPSTATISTICS"))
            {
                WriteMessageLog("Time elapsed for Application Startup Milliseconds: " + DRStaticData.DeviceRemoverDiagnostics.StartupStopwatch.ElapsedMilliseconds.ToString());
                WriteMessageLog("Time elapsed for Application Startup Ticks: " + DRStaticData.DeviceRemoverDiagnostics.StartupStopwatch.ElapsedTicks.ToString());
                // Formatted with three decimals, for example 1234567 prints as 1,234,567.000 in an
                // English culture.
                WriteMessageLog("CPU Cycles needed for Application Startup: " + DRStaticMethods.DebuggingOperations.GetApplicationStartupCPUCycles().ToString("N3"));
            } // if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/SHOWSTARTUPSTATISTICS")...

            // Log the successfull loading of the application to the event logs ...
            DRStaticMethods.OperatingSystemOperations.LogEventToSystemApplicationLogs("Application successfully booted into full operational state at " + DateTime.Now.ToString(), EventLogEntryType.Information);

            // Check and process any sort of "OnMainFormLoaded" Commandline Action ...
            if (DRStaticData.DeviceRemoverNotifications.MainFormLoaded != null)
            {
                // Raised before ApplicationIsBooting is cleared, so handlers still see the
                // application as booting.
                DRStaticData.DeviceRemoverNotifications.MainFormLoaded(this);
            } // if (DRStaticData.DeviceRemoverFlags.MainFormLoaded != null)...

            //
            // Send boot finished notification ...
            //
            if (DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationBootFinished != null)
            {
                // Also raised while ApplicationIsBooting is still true.
                DRStaticData.DeviceRemoverNotifications.DeviceRemoverApplicationBootFinished();
            } // if (DRRemoteFormsManager.ApplicationBootFinished != null)...

            //
            // Update boot information manager ...
            //
            DRStaticData.DeviceRemoverEnvironment.ApplicationIsBooting = false;

            // Execute the contents of the application startup folders if requested ...
            if (DRStaticData.DeviceRemoverEnvironment.ExecuteApplicationStartupFoldersContent == true)
            {
                // The same text is used for the start and "done." log lines so they pair up in the
                // log.
                const string execMessage = "Executing Device Remover StartupExec Folder files ...";

                WriteMessageLog(execMessage);

                // Runs only after booting is marked finished, so executed files see the
                // application as fully up.
                DRStaticMethods.DeviceRemoverOperations.ProcessApplicationExecutableFolders(true);

                WriteMessageLog(execMessage + " done.");
            } // if (DRApplicationGlobalData.DeviceRemoverEnvironment.ExecuteApplicationStartupFoldersContent == true)...

            // Check if a Windows restart was required during this session and boot window accordingly ...
            if (DRStaticMethods.DeviceRemoverOperations.IsGlobalFlagSet(ApplicationGlobalFlags.DR_OPERATING_SYSTEM_MUST_BE_RESTARTED))
            {
                // Button2 makes No the default, so pressing Enter does not reboot.
                if (DRMessageBoxClass.Show("Important Device Remover Core files have been modified and your Operating System must be restarted to make Device Remover work correctly. Do you want to restart your Windows now?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Shutdown Operating System ...
                    DRWin32API.User32API.ExitWindowsEx(DRWin32API.ExitWindows.Reboot, DRWin32API.ShutdownReason.MajorSoftware);
                    // Returns without sending the form to the tray; the reboot request is left to
                    // Windows to carry out.
                    return;
                } // if (DRApplicationGlobalData.DeviceRemoverFlags.OperatingSystemMustBeRestarted)...
            } // if (DRStaticMethods.DeviceRemoverUI.IsGlobalFlagSet(...

            // Check if a restart of this Windows Forms Application was triggered during this session ...
            if (DRStaticMethods.DeviceRemoverOperations.IsGlobalFlagSet(ApplicationGlobalFlags.DR_DEVICEREMOVER_MUST_BE_RESTARTED))
            {
                // Checked only when the Windows restart was declined or not needed; No again is
                // the default.
                if (
                    DRMessageBoxClass.Show(
                                            "Important Device Remover Core files have been modified and your Device Remover must be restarted to make it work correctly. Do you want to restart Device Remover now?",
                                            this.Text,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2
                                          ) ==
                    DialogResult.Yes
                   )
                {
                    // Shutdown the application with the defaults ... 
                    this.ShutdownAndCleanupApplication();
                    // Returns right after shutdown so the tray handling below is not run on a
                    // closing form.
                    return;
                } // if (DRApplicationGlobalData.DeviceRemoverFlags.DeviceRemoverMustBeRebooted == true) ...
            } // if (DRStaticMethods.DeviceRemoverUI.IsGlobalFlagSet(...

            // Check for Command Line Parameters to put the Device Remover Main Window into the Tray ...
            if (DRStaticData.DeviceRemoverEnvironment.StartApplicationInTrayMode)
            {
                // Send the main window to the tray.
                SendMainFormToTray();
            }  // if (DRStaticData.DeviceRemoverEnvironment.StartApplicationInTrayMode)...
        }

        /// <summary>
        /// Starting main form in main programs form load handler to start threads and other stuff safealy ...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DRMainForm_Load(object sender, EventArgs e)
        {
            // Set this applications window handle to the Globals ...
            DRStaticData.DeviceRemoverProcess.DeviceRemoverMainWindowHandle = this.Handle;

            // Preload Plug-Ins if the flag is set ...
            if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/LOADPLUGINSONSTART"))
            {
                // Runs in the Load handler after the constructor, so the splash has already been
                // closed and set to null by FinalizeStartupData.
                ReportDRApplicationLoadingAndInitializationProgress("Preloading Application Plug-Ins ...", 70);
                DRStaticMethods.DeviceRemoverOperations.LoadAndInitializeDeviceRemoverPlugIns();
                ReportDRApplicationLoadingAndInitializationProgress("Preloading Application Plug-Ins ... finished.", 70);
            } // if (DRStaticData.DeviceRemoverProcess.CommandLineUpper.Contains("/LOADPLUGINSONSTART")...

            // Scroll Richtextbox to End ...
            DRStaticMethods.ControlOperations.ScrollRTFToEnd(drRichTextBoxExDRMessages);
        }

        #endregion

        #region Application Event Processing code sections ...

        #region Delegates and Events ...

        // Event Initial Hardware Tree completly Enumerated ...

        /// <summary>
        /// Device Remover Hardware HardwareList filled with main device information.
        /// </summary>
        public event DeviceRemoverHardwareListEnumerationFinishedDelegate DeviceRemoverHardwareListEnumerationFinished;

        // Start Initial Hardware Tree Enumeration ...

        /// <summary>
        /// Device Remover Hardware HardwareList filling started with main device information.
        /// </summary>
        public event DeviceRemoverHardwareListEnumerationStartedDelegate DeviceRemoverHardwareListEnumerationStarted;

        // Event when User Action Operation is finished ...
        public delegate void UserActionOperationFinishedDelegate();

        // Wait till Windows Device Driver signals us ...

        /// <summary>
        /// Raised by code elsewhere in the form; subscribers must expect a null check before each
        /// raise.
        /// </summary>
        public event WindowsDeviceNotificationArrivedDelegate WindowsDeviceNotificationArrived;

        #endregion

        #endregion

        #region Internal flag sections.

        #region Internal flag properties.

        internal bool EnableProcessesThreadRefreshing
        {
            get;
            set;
        }

        #endregion

        #endregion

        #endregion

    }

    #endregion
}

#endregion
